using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZENRIRIO;

namespace SWL90_UT4.Tests
{
    public class WizardTests : WorkDirectory
    {
        internal static BasePage CurrentPage(Form wizard)
        {
            return TestSupport.Find<Panel>(wizard, "pagePanel").Controls.Cast<BasePage>().Single(p => p.Visible);
        }

        internal static void Next(Form wizard)
        {
            TestSupport.Find<Button>(wizard, "btnFormNext").PerformClick();
        }

        /// <summary>
        /// Goes through every page as a user would: the protocol radio button, the MODBUS address
        /// or the extension choice, RS485 defaults, tree, the slave count, then addresses per row
        /// (row 0 is the master) and Complete.
        /// </summary>
        internal static TestSupport.Step RunWizard(string protocolButton, int slaves, params string[][] addresses)
        {
            return TestSupport.On<WizardForm>(wizard =>
            {
                TestSupport.Find<RadioButton>(CurrentPage(wizard), protocolButton).Checked = true;
                Next(wizard);
                if (CurrentPage(wizard) is MODBUSSelfStationAddress)
                {
                    TestSupport.Find<TextBox>(CurrentPage(wizard), "tbSelfStationAddress").Text = "1";
                }
                Next(wizard);
                Assert.IsType<RS485Communication>(CurrentPage(wizard));
                Next(wizard);
                Assert.IsType<CommunicationTopology>(CurrentPage(wizard));
                Next(wizard);
                TestSupport.Find<NumericUpDown>(CurrentPage(wizard), "nudChildStationCount").Value = slaves;
                Next(wizard);
                SetAddresses(CurrentPage(wizard), addresses);
                Next(wizard);
            });
        }

        internal static void SetAddresses(BasePage page, string[][] addresses)
        {
            var grid = TestSupport.Find<DataGridView>(page, "dgvAddress");
            for (int row = 0; row < addresses.Length; row++)
            {
                grid[1, row].Value = addresses[row].Length;
                for (int i = 0; i < addresses[row].Length; i++)
                {
                    grid[2 + i, row].Value = addresses[row][i];
                }
            }
        }

        [Fact]
        public void ModbusWizardWritesTheEnteredValuesToWizardTempCsv()
        {
            TestSupport.OnUi(() =>
            {
                var csvData = new Dictionary<Form1.ENUM_PARAMETER, parameter>();
                foreach (Form1.ENUM_PARAMETER key in Enum.GetValues(typeof(Form1.ENUM_PARAMETER)))
                {
                    csvData[key] = new parameter { name = key.ToString().Substring(5), parent = "0", childlen = "0" };
                }
                using (var wizard = new WizardForm(csvData))
                {
                    TestSupport.WithDialogs(() => Assert.Equal(DialogResult.OK, wizard.ShowDialog()),
                        RunWizard("cbMODBUS", 2, new string[0], new[] { "10" }, new[] { "11", "12" }));
                }
            });

            byte[] bytes = File.ReadAllBytes(WizardForm.WizardTempFileName);
            Assert.True((File.GetAttributes(WizardForm.WizardTempFileName) & FileAttributes.ReadOnly) != 0);
            string text = Encoding.GetEncoding("shift_jis").GetString(bytes);
            string[] lines = text.Split('\n');
            using (var md5 = MD5.Create())
            {
                string hash = string.Concat(md5.ComputeHash(bytes, 131, bytes.Length - 131).Select(b => b.ToString("x2")));
                Assert.Equal("\"" + hash + "\r", lines[0]);
            }
            Assert.StartsWith("\"SheetName=Sheet1\",\"Parent\",\"Child1\",", lines[2]);
            Func<string, string> row = name => lines.Single(l => l.StartsWith("\"" + name + "\","));
            Assert.Equal("\"P107_C1\"," + string.Concat(Enumerable.Repeat("\"33\",", 65)), row("P107_C1"));
            Assert.Equal("\"P142_oPE\"," + string.Concat(Enumerable.Repeat("\"MODBUS\",", 65)), row("P142_oPE"));
            Assert.StartsWith("\"P143\",\"1\",", row("P143"));
            Assert.StartsWith("\"P399\",\"2\",", row("P399"));
            Assert.StartsWith("\"P201_Unid\",\"1\",", row("P201_Unid"));
            Assert.StartsWith("\"P401_St\",\"10\",\"0\",", row("P401_St"));
            Assert.StartsWith("\"P401_Unid\",\"1\",", row("P401_Unid"));
            Assert.StartsWith("\"P403_St\",\"12\",", row("P403_St"));
            Assert.StartsWith("\"P403_Unid\",\"2\",", row("P403_Unid"));
            Assert.StartsWith("\"P104\",\"0\",\"1\",\"2\",", row("P104"));
        }
    }
}
