/*
 * Checks Form1 on its own. The resource file must hold every key the program checks, and a new
 * form must show the master row, slave 1 and the localized title. A finished wizard must change
 * the row count and the protocol field. The constructor reloads resources through TestSupport
 * before each test.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using ZENRIRIO;

namespace SWL90_UT4.Tests
{
    public class Form1Tests
    {
        public Form1Tests()
        {
            TestSupport.LoadResources();
        }

        [Fact]
        public void ResourcesHoldEveryListedKey()
        {
            var missing = new List<string>();
            Assert.True(ResourcesDat.Instance.CheckResourceKeys(ref missing), string.Join(",", missing));
        }

        [Fact]
        public void Form1ShowsTheMasterAndSlave1()
        {
            TestSupport.OnUi(() =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    var grid = TestSupport.Find<DataGridView>(form, "dgvStation");
                    // There are two rows: the master in row 0 and slave 1 in row 1, whose label is
                    // the slave text followed by the number.
                    Assert.Equal(2, grid.RowCount);
                    Assert.Equal(ResourcesDat.Instance.GetResource("MASTER_STATION"), grid[0, 0].Value);
                    Assert.Equal(ResourcesDat.Instance.GetResource("SLAVE_STATION") + "1", grid[0, 1].Value);
                    Assert.Equal(ResourcesDat.Instance.GetResource("SWL90_UTILITY"), form.Text);
                }
            });
        }

        [Fact]
        public void ACompletedWizardChangesSlaveCountAndProtocol()
        {
            using (new WorkDirectory())
            {
                TestSupport.OnUi(() =>
                {
                    using (var form = new Form1())
                    {
                        form.Show();
                        TestSupport.WithDialogs(() => TestSupport.Find<Button>(form, "btnWizard").PerformClick(),
                            WizardTests.RunWizard("cbFreeProtocolTD", 3));
                        // Three slaves from the wizard plus the master row give 4.
                        Assert.Equal(4, TestSupport.Find<DataGridView>(form, "dgvStation").RowCount);
                        // This reads Form1's private protocol field, which holds the localized
                        // protocol text, not a resource key.
                        Assert.Equal(ResourcesDat.Instance.GetResource("FREE_PROTOCOL_TIME_OUT_DETECTION"), TestSupport.Field<string>(form, "protocol"));
                    }
                });
            }
        }
    }
}
