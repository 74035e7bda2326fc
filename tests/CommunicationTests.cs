/*
 * Drives Form1's Write, Read, Check and Test buttons end to end against a MasterStationStub,
 * answering each dialog with TestSupport steps queued in the order the dialogs appear. Each test
 * opens Form1, runs the wizard for a slave count, points cbPort at the stub and sets every slave
 * row's unit type. It then checks the colResult cells and the frames the stub recorded. UI work
 * runs inside TestSupport.OnUi, and the frame assertions run afterwards while the stub is still
 * inside its using block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZENRIRIO;

namespace SWL90_UT4.Tests
{
    /// <summary>
    /// Write / Read / Check / Test from Form1 against the stand-in master station.
    /// </summary>
    public class CommunicationTests : WorkDirectory
    {
        /// <summary>
        /// This is a resource key, not display text; SetCell looks it up before writing the cell.
        /// </summary>
        private static readonly string R4ML = "SWL90_R4ML_SLAVE_RELAY_STATION";

        /// <summary>Form1 after a wizard run for the slave count, with the port and unit types set.</summary>
        private static Form1 OpenForm1(MasterStationStub master, int slaves)
        {
            var form = new Form1();
            form.Show();
            // The wizard must finish before the loop below runs, because it sets how many slave
            // rows exist; rows 1 to slaves follow the master in row 0.
            TestSupport.WithDialogs(() => TestSupport.Find<Button>(form, "btnWizard").PerformClick(),
                WizardTests.RunWizard("cbMODBUS", slaves));
            TestSupport.Find<ComboBox>(form, "cbPort").Text = master.PortPath;
            for (int slave = 1; slave <= slaves; slave++) SetCell(form, "colUnitType", slave, R4ML);
            return form;
        }

        private static DataGridView Grid(Form1 form)
        {
            return TestSupport.Find<DataGridView>(form, "dgvStation");
        }

        private static void SetCell(Form1 form, string column, int row, string resourceKey)
        {
            // The cell receives the localized text, which is the same string a user would pick
            // from the list.
            Grid(form)[column, row].Value = ResourcesDat.Instance.GetResource(resourceKey);
        }

        private static string Result(Form1 form, int slave)
        {
            // Convert.ToString turns a null cell into an empty string, so an untouched row
            // compares as "".
            return Convert.ToString(Grid(form)["colResult", slave].Value);
        }

        /// <summary>
        /// Clicks a communication button, keeps the master as target, types the slave list and
        /// confirms; further steps answer what follows (warnings, the abort message).
        /// </summary>
        private static void Run(Form1 form, string button, string slaves, params TestSupport.Step[] more)
        {
            // Only Write and Read raise a confirmation before and after the detail dialog and take
            // a free-text slave list; Check and Test take one slave from a combo, so slaves must
            // then parse as a single integer.
            bool confirm = button == "btnWrite" || button == "btnRead";
            var steps = new List<TestSupport.Step> { TestSupport.Click<ComTypeSelectDialog>("btnNext") };
            if (confirm) steps.Add(TestSupport.Answer(DialogResult.OK));
            steps.Add(TestSupport.On<ComDetailSelectDialog>(dialog =>
            {
                // For example, "1-2" or "1,2" works for Write and Read, but only a single number
                // like "1" works for Check and Test, because int.Parse throws on a list.
                if (confirm) TestSupport.Find<TextBox>(dialog, "tbSlaveNumber").Text = slaves;
                else TestSupport.Find<ComboBox>(dialog, "cbSlaveNumber").SelectedItem = int.Parse(slaves);
                TestSupport.Find<Button>(dialog, "btnNext").PerformClick();
            }));
            if (confirm) steps.Add(TestSupport.Answer(DialogResult.OK));
            // Extra steps answer whatever dialogs come after the standard ones, in the order
            // given.
            steps.AddRange(more);
            TestSupport.WithDialogs(() => TestSupport.Find<Button>(form, button).PerformClick(), steps.ToArray());
        }

        [Fact]
        public void ReadKeepsEachRecordAndATreeWriteSendsItBackDeepestFirst()
        {
            // The last field of each --slave argument is the record that slave holds, and a
            // successful read shows it after "Success".
            using (var master = new MasterStationStub("--slave", "1,33,0,ALPHA", "--slave", "2,33,0,BRAVO"))
            {
                TestSupport.OnUi(() =>
                {
                    using (var form = OpenForm1(master, 2))
                    {
                        Run(form, "btnRead", "1-2");
                        Assert.Equal("Success ALPHA", Result(form, 1));
                        Assert.Equal("Success BRAVO", Result(form, 2));

                        // Slave 2 gets one relay step between the read and the write, so the write
                        // runs with a relay step that the read did not have.
                        Grid(form)["colRelaySteps", 2].Value = "1";
                        Run(form, "btnWrite", "1,2");
                        Assert.Equal("Success", Result(form, 1));
                        Assert.Equal("Success", Result(form, 2));
                    }
                });
                // The frames are read after the form is disposed, so they include everything both
                // runs sent.
                var frames = master.Frames;
                // Each slave gets exactly one AC frame and one RC frame, and the AC frames must
                // arrive in the reverse order of the RC frames.
                Assert.Equal(new[] { "AC02P0006330001", "AC01P0006330001" }, frames.Where(f => f.StartsWith("AC")));
                Assert.Equal(new[] { "RC01P0000", "RC02P0000" }, frames.Where(f => f.StartsWith("RC")));
            }
        }

        [Fact]
        public void CheckAndLampTestReachOneSlave()
        {
            using (var master = new MasterStationStub("--slave", "1,33,0,ALPHA"))
            {
                TestSupport.OnUi(() =>
                {
                    using (var form = OpenForm1(master, 1))
                    {
                        Run(form, "btnCheck", "1");
                        Assert.Equal("Success", Result(form, 1));
                        Run(form, "btnTest", "1");
                        Assert.Equal("Success", Result(form, 1));
                    }
                });
                // Assert.Contains only requires each frame to appear, not a particular order.
                Assert.Contains("BC01P0006330001", master.Frames);
                Assert.Contains("CC01P0006330001", master.Frames);
            }
        }

        [Fact]
        public void DetailDialogTestButtonRunsTheWiredOrTheRadioTest()
        {
            using (var master = new MasterStationStub("--slave", "1,33,0,ALPHA"))
            {
                var messages = new List<string>();
                TestSupport.OnUi(() =>
                {
                    using (var form = OpenForm1(master, 1))
                    {
                        // The first run keeps the parent path, clicks Test and then Next in the
                        // detail dialog, records the message box that follows and cancels, so no
                        // read is performed.
                        TestSupport.WithDialogs(() => TestSupport.Find<Button>(form, "btnRead").PerformClick(),
                            TestSupport.Click<ComTypeSelectDialog>("btnNext"),
                            TestSupport.Answer(DialogResult.OK),
                            TestSupport.Click<ComDetailSelectDialog>("btnTest"),
                            TestSupport.Click<ComDetailSelectDialog>("btnNext"),
                            TestSupport.Answer(DialogResult.OK, messages),
                            TestSupport.Click<ComDetailSelectDialog>("btnCancel"));

                        // The second run picks rbChildSetting and rbWirelessChild before Next,
                        // then repeats the same detail-dialog steps.
                        TestSupport.WithDialogs(() => TestSupport.Find<Button>(form, "btnRead").PerformClick(),
                            TestSupport.On<ComTypeSelectDialog>(dialog =>
                            {
                                TestSupport.Find<RadioButton>(dialog, "rbChildSetting").Checked = true;
                                TestSupport.Find<RadioButton>(dialog, "rbWirelessChild").Checked = true;
                                TestSupport.Find<Button>(dialog, "btnNext").PerformClick();
                            }),
                            TestSupport.Click<ComDetailSelectDialog>("btnTest"),
                            TestSupport.Click<ComDetailSelectDialog>("btnNext"),
                            TestSupport.Answer(DialogResult.OK, messages),
                            TestSupport.Click<ComDetailSelectDialog>("btnCancel"));
                    }
                });
                Assert.Equal(new[] { "WIRELESS_MACHINE2_COMMENT1", "WIRELESS_MACHINE_SUCCESS1" }.Select(ResourcesDat.Instance.GetResource), messages);
                // The exact list shows that no RC read frame was sent in either run.
                Assert.Equal(new[] { "T000P0000", "RP10P0000", "D000P0006330001", "CC01P0006330001", "D000P0006030102" }, master.Frames);
            }
        }

        [Fact]
        public void UnreachableSlavesFailAlone()
        {
            // Slave 2 is on another frequency, slave 3 another group, slave 4 the master lacks.
            using (var master = new MasterStationStub("--slave", "1,33,0,ALPHA", "--slave", "2,30,0,BRAVO", "--slave", "3,33,5,CHARLIE"))
            {
                TestSupport.OnUi(() =>
                {
                    using (var form = OpenForm1(master, 4))
                    {
                        // A single read covers slaves 1 to 4, and each unreachable slave is marked
                        // in its own row while slave 1 still succeeds.
                        Run(form, "btnRead", "1-4");
                        Assert.Equal("Success ALPHA", Result(form, 1));
                        Assert.Equal(new[] { "AbnormalFailure", "AbnormalFailure", "AbnormalFailure" }, new[] { 2, 3, 4 }.Select(x => Result(form, x)));
                    }
                });
            }
        }

        [Fact]
        public void ALostReplyEndsTheRunAfterTheMasterGetsItsSettingsBack()
        {
            // With --mute added, the Test run below ends in TimeOutFailure and raises exactly one
            // message.
            using (var master = new MasterStationStub("--slave", "1,33,0,ALPHA", "--mute", "1"))
            {
                var messages = new List<string>();
                TestSupport.OnUi(() =>
                {
                    using (var form = OpenForm1(master, 1))
                    {
                        Run(form, "btnTest", "1", TestSupport.Answer(DialogResult.OK, messages));
                        Assert.Equal("TimeOutFailure", Result(form, 1));
                    }
                });
                Assert.Equal(new[] { "Abort" }, messages);
                // A D000 frame is still sent after the CC01 frame whose reply was lost, and
                // nothing follows it.
                Assert.Equal(new[] { "RP10P0000", "D000P0006330001", "CC01P0006330001", "D000P0006030102" }, master.Frames);
            }
        }

        [Fact]
        public void WriteSkipsReservedAndUnregisteredSlavesAfterTheWarning()
        {
            using (var master = new MasterStationStub("--slave", "1,33,0,ALPHA", "--slave", "2,33,0,BRAVO", "--slave", "3,33,0,CHARLIE"))
            {
                var warnings = new List<string>();
                TestSupport.OnUi(() =>
                {
                    using (var form = OpenForm1(master, 3))
                    {
                        // The read comes first, because a write with no prior read stops with
                        // UnitAndUtilityMisMatchData, as the last write test below shows.
                        Run(form, "btnRead", "1-3");
                        SetCell(form, "colUnitType", 3, "UNREGISTERED");
                        // Slave 2's row is made current before btnIndividual is clicked; the
                        // dialog's first cell then gets the reserved-station text, and the message
                        // box that follows is answered OK.
                        Grid(form).CurrentCell = Grid(form)[0, 2];
                        TestSupport.WithDialogs(() => TestSupport.Find<Button>(form, "btnIndividual").PerformClick(),
                            TestSupport.On<IndividualSetting>(dialog =>
                            {
                                TestSupport.Find<DataGridView>(dialog, "dgvIndividual")[0, 0].Value = ResourcesDat.Instance.GetResource("RESERVED_STATION");
                                TestSupport.Find<Button>(dialog, "btnOk").PerformClick();
                            }),
                            TestSupport.Answer(DialogResult.OK));

                        // Exactly one message is recorded for the whole write, and slaves 2 and 3
                        // each get their own failure result.
                        Run(form, "btnWrite", "1-3", TestSupport.Answer(DialogResult.OK, warnings));
                        Assert.Equal("Success", Result(form, 1));
                        Assert.Equal("OperationFailure", Result(form, 2));
                        Assert.Equal("UnitTypeFailure", Result(form, 3));
                    }
                });
                Assert.StartsWith(ResourcesDat.Instance.GetResource("MESSAGE_102"), warnings.Single());
                // Only one AC frame is sent for the three listed slaves.
                Assert.Equal(new[] { "AC01P0006330001" }, master.Frames.Where(f => f.StartsWith("AC")));
            }
        }

        [Fact]
        public void AnOldMasterStopsTheRunBeforeAnySetting()
        {
            // With this --version argument, the run stops after the single RP10 frame with a
            // VersionErr message, and the row reads TimeOutFailure.
            using (var master = new MasterStationStub("--version", "03FF", "--slave", "1,33,0,ALPHA"))
            {
                var messages = new List<string>();
                TestSupport.OnUi(() =>
                {
                    using (var form = OpenForm1(master, 1))
                    {
                        Run(form, "btnRead", "1", TestSupport.Answer(DialogResult.OK, messages));
                        Assert.Equal("TimeOutFailure", Result(form, 1));
                    }
                });
                Assert.Equal(new[] { "VersionErr" }, messages);
                Assert.Equal(new[] { "RP10P0000" }, master.Frames);
            }
        }

        [Fact]
        public void WriteSendsNothingUnlessTheMastersCopyEqualsTheReadRecord()
        {
            // The master's copy of slave 2 differs from what slave 2 holds.
            using (var master = new MasterStationStub("--slave", "1,33,0,ALPHA", "--slave", "2,33,0,BRAVO,BRAVX"))
            {
                var messages = new List<string>();
                TestSupport.OnUi(() =>
                {
                    using (var form = OpenForm1(master, 2))
                    {
                        // A write before any read, and a write after reading slaves 1-2, both
                        // raise UnitAndUtilityMisMatchData, and neither sends an AC frame.
                        Run(form, "btnWrite", "1", TestSupport.Answer(DialogResult.OK, messages));
                        Run(form, "btnRead", "1-2");
                        Run(form, "btnWrite", "1-2", TestSupport.Answer(DialogResult.OK, messages));
                    }
                });
                Assert.Equal(new[] { "UnitAndUtilityMisMatchData", "UnitAndUtilityMisMatchData" }, messages);
                Assert.DoesNotContain(master.Frames, f => f.StartsWith("AC"));
            }
        }

        [Fact]
        public void SlaveListErrorsKeepTheDialogOpen()
        {
            var messages = new List<string>();
            TestSupport.OnUi(() =>
            {
                // The dialog is built directly from a ComInfo, with no Form1 or stub; the Write
                // type gives it the free-text slave list, and with SlaveCount 8 the entry "9" is
                // rejected.
                var comInfo = new ComInfo { ComType = ComInfo.ComTypes.Write, IsParent = true, SlaveCount = 8, Frequency = 33 };
                using (var dialog = new ComDetailSelectDialog(comInfo))
                {
                    var steps = new List<TestSupport.Step>();
                    // Each entry is rejected in turn and maps to the final assertion: "" gives
                    // ERR1; "1-2-3", "3-1" and "1,,2" give ERR2; "0" and "1-65" give ERR4; "9"
                    // gives ERR5; and "1-3,2", which names 2 twice, gives ERR6.
                    foreach (var entry in new[] { "", "1-2-3", "3-1", "1,,2", "0", "1-65", "9", "1-3,2" })
                    {
                        steps.Add(TestSupport.On<ComDetailSelectDialog>(d =>
                        {
                            TestSupport.Find<TextBox>(d, "tbSlaveNumber").Text = entry;
                            TestSupport.Find<Button>(d, "btnNext").PerformClick();
                        }));
                        // Each rejection raises one message box, which is recorded and answered
                        // OK, and the dialog stays open for the next entry.
                        steps.Add(TestSupport.Answer(DialogResult.OK, messages));
                    }
                    steps.Add(TestSupport.Click<ComDetailSelectDialog>("btnCancel"));
                    // Cancel must be the dialog's result, and SlaveNumbersInt stays null because
                    // no entry was accepted.
                    TestSupport.WithDialogs(() => Assert.Equal(DialogResult.Cancel, dialog.ShowDialog()), steps.ToArray());
                }
                Assert.Null(comInfo.SlaveNumbersInt);
            });
            Assert.Equal(new[] { "ERR1", "ERR2", "ERR2", "ERR2", "ERR4", "ERR4", "ERR5", "ERR6" }.Select(x => ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_" + x)), messages);
        }
    }
}
