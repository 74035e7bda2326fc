/*
 * Drives WizardForm end to end as a modal dialog whose steps are queued with
 * TestSupport.WithDialogs. Helpers find the one visible page, press Next or Back, fill the address
 * grid and close without confirmation. The tests cover the CSV written by a finished MODBUS run,
 * one-byte free-protocol address limits, Back following the path actually taken, rejected pages
 * storing nothing, and the Cancel confirmation. Values chosen on the pages land in
 * WizardData.wizardUT4, which the tests read during or after the run.
 */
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
            // Pages are children of pagePanel and only the current one is visible. Single throws
            // if no page, or more than one, is visible.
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
                // The self-address page appears only after the MODBUS choice. Other protocols lead
                // to their own page, which is passed here with its defaults.
                if (CurrentPage(wizard) is MODBUSSelfStationAddress)
                {
                    TestSupport.Find<TextBox>(CurrentPage(wizard), "tbSelfStationAddress").Text = "1";
                }
                Next(wizard);
                Assert.IsType<RS485Communication>(CurrentPage(wizard));
                Next(wizard);
                Assert.IsType<CommunicationTopology>(CurrentPage(wizard));
                Next(wizard);
                // Callers pass one addresses entry per slave plus the master's entry in row 0.
                TestSupport.Find<NumericUpDown>(CurrentPage(wizard), "nudChildStationCount").Value = slaves;
                Next(wizard);
                SetAddresses(CurrentPage(wizard), addresses);
                Next(wizard);
            });
        }

        internal static void Back(Form wizard)
        {
            TestSupport.Find<Button>(wizard, "btnFormBack").PerformClick();
        }

        /// <summary>Closes the wizard without the end confirmation.</summary>
        internal static void Leave(WizardForm wizard)
        {
            wizard.IsCrossButtonClick = false;
            wizard.Close();
        }

        internal static void SetAddresses(BasePage page, string[][] addresses)
        {
            var grid = TestSupport.Find<DataGridView>(page, "dgvAddress");
            // EndEdit commits any cell still being edited before the values are written, so a
            // pending edit cannot overwrite them.
            grid.EndEdit();
            for (int row = 0; row < addresses.Length; row++)
            {
                // Column 1 holds how many addresses the row has, and columns 2 onward hold the
                // addresses. An empty array sets a count of 0.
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
                Dictionary<Form1.ENUM_PARAMETER, parameter> csvData;
                // csvData is read from a fresh Form1's private field and outlives the form's
                // disposal, giving the wizard the same parameter table Form1 would pass.
                using (var form = new Form1()) csvData = TestSupport.Field<Dictionary<Form1.ENUM_PARAMETER, parameter>>(form, "csvData");
                using (var wizard = new WizardForm(csvData))
                {
                    TestSupport.WithDialogs(() => Assert.Equal(DialogResult.OK, wizard.ShowDialog()),
                        RunWizard("cbMODBUS", 2, new string[0], new[] { "10" }, new[] { "11", "12" }));
                }
            });

            byte[] bytes = File.ReadAllBytes(WizardForm.WizardTempFileName);
            Assert.True((File.GetAttributes(WizardForm.WizardTempFileName) & FileAttributes.ReadOnly) != 0);
            // Lines are split on '\n' alone, so each keeps its trailing '\r', which the hash-line
            // comparison includes.
            string text = Encoding.GetEncoding("shift_jis").GetString(bytes);
            string[] lines = text.Split('\n');
            using (var md5 = MD5.Create())
            {
                string hash = string.Concat(md5.ComputeHash(bytes, 131, bytes.Length - 131).Select(b => b.ToString("x2")));
                Assert.Equal("\"" + hash + "\r", lines[0]);
            }
            Assert.StartsWith("\"SheetName=Sheet1\",\"Parent\",\"Child1\",", lines[2]);
            // Picks the one line whose first quoted field is the given parameter name. Single
            // fails if that name is missing or repeated.
            Func<string, string> row = name => lines.Single(l => l.StartsWith("\"" + name + "\","));
            // These rows hold the same value in each of their 65 value columns.
            Assert.Equal("\"P107_C1\"," + string.Concat(Enumerable.Repeat("\"33\",", 65)), row("P107_C1"));
            Assert.Equal("\"P142_oPE\"," + string.Concat(Enumerable.Repeat("\"MODBUS\",", 65)), row("P142_oPE"));
            // P143 holds the self address 1 typed by RunWizard, and P399 holds the slave count 2.
            Assert.StartsWith("\"P143\",\"1\",", row("P143"));
            Assert.StartsWith("\"P399\",\"2\",", row("P399"));
            Assert.StartsWith("\"P201_Unid\",\"1\",", row("P201_Unid"));
            // The entered addresses are numbered in order. 10 goes to P401 with unit id 1, and 12,
            // the third address, goes to P403 with unit id 2. Only the first value column is
            // filled, so the next one reads 0.
            Assert.StartsWith("\"P401_St\",\"10\",\"0\",", row("P401_St"));
            Assert.StartsWith("\"P401_Unid\",\"1\",", row("P401_Unid"));
            Assert.StartsWith("\"P403_St\",\"12\",", row("P403_St"));
            Assert.StartsWith("\"P403_Unid\",\"2\",", row("P403_Unid"));
            Assert.StartsWith("\"P104\",\"0\",\"1\",\"2\",", row("P104"));
        }

        [Fact]
        public void OneByteFreeProtocolAddressesStopAtFF()
        {
            var messages = new List<string>();
            SelectionResult result = null;
            TestSupport.OnUi(() =>
            {
                using (var wizard = new WizardForm(new Dictionary<Form1.ENUM_PARAMETER, parameter>()))
                {
                    result = wizard.WizardData;
                    TestSupport.WithDialogs(() => Assert.Equal(DialogResult.OK, wizard.ShowDialog()),
                        TestSupport.On<WizardForm>(w =>
                        {
                            TestSupport.Find<RadioButton>(CurrentPage(w), "cbFreeProtocolTD").Checked = true;
                            Next(w);
                            // The free-protocol button leads to the page offering rbAddress1Byte.
                            // The four Next presses then pass that page, RS485, the topology page
                            // and the slave-count page, ending on the address page.
                            TestSupport.Find<RadioButton>(CurrentPage(w), "rbAddress1Byte").Checked = true;
                            for (int page = 0; page < 4; page++) Next(w);
                            // "100" is refused with a message box and the page stays, so the next
                            // queued step finds the same address grid.
                            SetAddresses(CurrentPage(w), new[] { new string[0], new[] { "100" } });
                            Next(w);
                        }),
                        TestSupport.Answer(DialogResult.OK, messages),
                        TestSupport.On<WizardForm>(w =>
                        {
                            // Addresses are read as hexadecimal here. 100 is 256, past one byte,
                            // while FF is 255, which is accepted and stored in decimal.
                            SetAddresses(CurrentPage(w), new[] { new string[0], new[] { "FF" } });
                            Next(w);
                        }));
                }
            });
            Assert.Equal(new[] { ResourcesDat.Instance.GetResource("WIZARD_ERR_DESTINATION_ADDRESS2") }, messages);
            Assert.Equal("1", result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_ALEn]);
            Assert.Equal("255", result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P401_St]);
            Assert.Equal("1", result.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P401_Unid]);
        }

        [Fact]
        public void BackReturnsToThePageActuallyVisited()
        {
            var visited = new List<string>();
            string protocolRowMark = null;
            TestSupport.OnUi(() =>
            {
                using (var wizard = new WizardForm(new Dictionary<Form1.ENUM_PARAMETER, parameter>()))
                {
                    Action<Form> note = w => visited.Add(CurrentPage(w).GetType().Name);
                    TestSupport.WithDialogs(() => wizard.ShowDialog(), TestSupport.On<WizardForm>(w =>
                    {
                        // With no protocol clicked, the first Next lands on the MODBUS
                        // self-address page, so MODBUS is the preselected choice.
                        Next(w);
                        note(w);
                        protocolRowMark = Convert.ToString(TestSupport.Find<DataGridView>(w, "dgvPageName")[0, 0].Value);
                        TestSupport.Find<TextBox>(CurrentPage(w), "tbSelfStationAddress").Text = "5";
                        Next(w);
                        note(w);
                        Back(w);
                        note(w);
                        Back(w);
                        note(w);
                        TestSupport.Find<RadioButton>(CurrentPage(w), "cbFreeProtocolSED").Checked = true;
                        // Switching to the free protocol changes the path: Next goes to
                        // FreeProtocolSelecting and then RS485. Back then returns to
                        // FreeProtocolSelecting, not to the MODBUS page visited earlier.
                        Next(w);
                        Next(w);
                        Back(w);
                        note(w);
                        // Leave closes without the confirmation, so no answer is queued after this
                        // step.
                        Leave(w);
                    }));
                }
            });
            Assert.Equal(new[] { "MODBUSSelfStationAddress", "RS485Communication", "MODBUSSelfStationAddress", "CommunicationProtocol", "FreeProtocolSelecting" }, visited);
            Assert.Equal("●", protocolRowMark);
        }

        [Fact]
        public void AFailedCheckKeepsThePageAndStoresNothing()
        {
            var messages = new List<string>();
            var pages = new List<string>();
            var stored = new List<string>();
            TestSupport.OnUi(() =>
            {
                using (var wizard = new WizardForm(new Dictionary<Form1.ENUM_PARAMETER, parameter>()))
                {
                    var values = wizard.WizardData.wizardUT4;
                    // Each retry notes the current page, refills the address grid and presses
                    // Next. The next queued answer takes the message box that the rejection
                    // raises.
                    Action<WizardForm, string[][]> retry = (w, addresses) =>
                    {
                        pages.Add(CurrentPage(w).GetType().Name);
                        SetAddresses(CurrentPage(w), addresses);
                        Next(w);
                    };
                    TestSupport.WithDialogs(() => wizard.ShowDialog(),
                        TestSupport.On<WizardForm>(w =>
                        {
                            Next(w);
                            TestSupport.Find<TextBox>(CurrentPage(w), "tbSelfStationAddress").Text = "5";
                            // The three Next presses pass RS485 and the topology page and reach
                            // FrequencyGroupCount. There, clearing the frequency selection makes
                            // the following Next fail.
                            for (int page = 0; page < 3; page++) Next(w);
                            TestSupport.Find<ComboBox>(CurrentPage(w), "cbFrequency").SelectedIndex = -1;
                            Next(w);
                        }),
                        TestSupport.Answer(DialogResult.OK, messages),
                        TestSupport.On<WizardForm>(w =>
                        {
                            pages.Add(CurrentPage(w).GetType().Name);
                            // P107_C1 is still empty after the failed check, which shows the page
                            // stored nothing.
                            stored.Add(values[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P107_C1]);
                            TestSupport.Find<ComboBox>(CurrentPage(w), "cbFrequency").SelectedIndex = 0;
                            Next(w);
                            // The address page rejects three inputs in turn: an empty address,
                            // 248, and 7 entered on both the master row and the slave row.
                            retry(w, new[] { new string[0], new[] { "" } });
                        }),
                        TestSupport.Answer(DialogResult.OK, messages),
                        TestSupport.On<WizardForm>(w => retry(w, new[] { new string[0], new[] { "248" } })),
                        TestSupport.Answer(DialogResult.OK, messages),
                        TestSupport.On<WizardForm>(w => retry(w, new[] { new[] { "7" }, new[] { "7" } })),
                        TestSupport.Answer(DialogResult.OK, messages),
                        TestSupport.On<WizardForm>(w =>
                        {
                            // P401_St still reads 0, the MODBUS unused marker, because no address
                            // was ever accepted.
                            stored.Add(values[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P401_St]);
                            Leave(w);
                        }));
                }
            });
            Assert.Equal(new[] { "FREQUENCY_GROUP_COUNT1", "DESTINATION_ADDRESS1", "DESTINATION_ADDRESS2", "DESTINATION_ADDRESS3" }
                .Select(x => ResourcesDat.Instance.GetResource("WIZARD_ERR_" + x)), messages);
            Assert.Equal(new[] { "FrequencyGroupCount", "DestinationAddress", "DestinationAddress", "DestinationAddress" }, pages);
            Assert.Equal(new[] { "", "0" }, stored);
        }

        [Fact]
        public void CancelAsksBeforeClosingAndReportsCancel()
        {
            var messages = new List<string>();
            var result = DialogResult.None;
            TestSupport.OnUi(() =>
            {
                using (var wizard = new WizardForm(new Dictionary<Form1.ENUM_PARAMETER, parameter>()))
                {
                    TestSupport.WithDialogs(() => result = wizard.ShowDialog(),
                        TestSupport.Click<WizardForm>("btnFormCancel"),
                        TestSupport.Answer(DialogResult.Cancel, messages),
                        TestSupport.Click<WizardForm>("btnFormCancel"),
                        TestSupport.Answer(DialogResult.OK, messages));
                }
            });
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(Enumerable.Repeat(ResourcesDat.Instance.GetResource("WIZARD_END_CONFIRMATION"), 2), messages);
        }
    }
}
