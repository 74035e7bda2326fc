using System.Windows.Forms;
using Xunit;
using ZENRIRIO;

namespace SWL90_UT4.Tests
{
    public class WizardPageTests
    {
        public WizardPageTests()
        {
            TestSupport.LoadResources();
        }

        [Fact]
        public void ModbusSelfStationAddressAcceptsOnly1To247()
        {
            var page = new MODBUSSelfStationAddress { selectionResult = new SelectionResult() };
            var box = TestSupport.Find<TextBox>(page, "tbSelfStationAddress");
            string msg;
            var rejected = new[] { "", "ADDRESS1", "12a", "ADDRESS2", "0", "ADDRESS3", "248", "ADDRESS3" };
            for (int i = 0; i < rejected.Length; i += 2)
            {
                box.Text = rejected[i];
                msg = "";
                Assert.False(page.CheckValue(ref msg), rejected[i]);
                Assert.Equal(ResourcesDat.Instance.GetResource("WIZARD_ERR_MODBUS_SELF_STATION_" + rejected[i + 1]), msg);
            }

            box.Text = "247";
            msg = "";
            Assert.True(page.CheckValue(ref msg));
            page.ValueHold();
            Assert.Equal("247", page.selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P143]);
        }
    }
}
