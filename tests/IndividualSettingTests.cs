/*
 * Exercises the individual-setting dialog through its grid "dgvIndividual". The dialog is opened
 * from Form1 for a station row, or built directly for a master or a slave unit type, or fed single
 * cell values through its private validation handler. The tests check which rows each unit type
 * shows, where each row's accepted range ends, that OK keeps values for the next opening, that
 * Cancel asks only after an edit, and that the help menu maps cells to help pages. Message boxes
 * are answered in order by TestSupport.WithDialogs, which also collects their texts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZENRIRIO;

namespace SWL90_UT4.Tests
{
    public class IndividualSettingTests : WorkDirectory
    {
        private static DataGridView Grid(Form dialog)
        {
            return TestSupport.Find<DataGridView>(dialog, "dgvIndividual");
        }

        /// <summary>The dialog as Form1 sets it up for a slave of the given unit type (MODBUS, tree).</summary>
        private static IndividualSetting ForSlave(string unitTypeKey, bool sensor = false)
        {
            return new IndividualSetting
            {
                strParameter = "1",
                strChildType = ResourcesDat.Instance.GetResource(unitTypeKey),
                boSensorType = sensor,
                strOperation = ResourcesDat.Instance.GetResource("NORMAL_STATION"),
                boModbus = true,
            };
        }

        private static IndividualSetting ForMaster()
        {
            return new IndividualSetting { boParent = true, boModbus = true };
        }

        /// <summary>Runs the grid's cell check on a row's text, as leaving the cell does; true when accepted.</summary>
        private static bool Check(IndividualSetting dialog, int row, object text)
        {
            // The event args have no public constructor, so they are built through the non-public
            // one that takes a column index, a row index and the formatted value. Column 0 is the
            // only value column these tests use.
            var e = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { 0, row, text }, null);
            // The private handler is called directly, so the check runs on an unshown dialog
            // without focusing the cell. The handler rejects a value by setting e.Cancel. Any
            // message box it raises must be answered by the caller's WithDialogs steps.
            typeof(IndividualSetting).GetMethod("dgvIndividual_CellValidating", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(dialog, new object[] { Grid(dialog), e });
            return !e.Cancel;
        }

        [Fact]
        public void SlaveSettingsConfirmedWithOkComeBackNextTime()
        {
            var messages = new List<string>();
            object shownAgain = null;
            TestSupport.OnUi(() =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    var stations = TestSupport.Find<DataGridView>(form, "dgvStation");
                    // Row 1 of the station grid gets the R4ML slave unit type and is made the
                    // current cell, because btnIndividual opens the dialog for the current row.
                    stations["colUnitType", 1].Value = ResourcesDat.Instance.GetResource("SWL90_R4ML_SLAVE_RELAY_STATION");
                    stations.CurrentCell = stations[0, 1];
                    var open = TestSupport.Find<Button>(form, "btnIndividual");
                    // The first opening edits row 3 and presses OK. The message box that follows
                    // is answered OK and its text is recorded, giving the single entry expected
                    // below.
                    TestSupport.WithDialogs(open.PerformClick,
                        TestSupport.On<IndividualSetting>(dialog =>
                        {
                            Grid(dialog)[0, 3].Value = "12.5";
                            TestSupport.Find<Button>(dialog, "btnOk").PerformClick();
                        }),
                        TestSupport.Answer(DialogResult.OK, messages));
                    // The second opening for the same row only reads row 3 and cancels. Nothing
                    // was changed, so no discard question appears and messages keeps one entry.
                    TestSupport.WithDialogs(open.PerformClick,
                        TestSupport.On<IndividualSetting>(dialog =>
                        {
                            shownAgain = Grid(dialog)[0, 3].Value;
                            TestSupport.Find<Button>(dialog, "btnCancel").PerformClick();
                        }));
                }
            });
            Assert.Equal("12.5", shownAgain);
            Assert.Equal(new[] { ResourcesDat.Instance.GetResource("MESSAGE_33") }, messages);
        }

        [Fact]
        public void CellChecksAcceptTheirRangeAndRejectPastIt()
        {
            // (dialog, row, text, accepted)
            var cases = new List<Tuple<Func<IndividualSetting>, int, string, bool>>();
            // Each call adds one case per accepted text and one per rejected text, all sharing a
            // dialog factory and a row. Because the factories build a fresh dialog for every case,
            // no earlier edit carries over.
            Action<Func<IndividualSetting>, int, string[], string[]> add = (dialog, row, accepted, rejected) =>
            {
                cases.AddRange(accepted.Select(x => Tuple.Create(dialog, row, x, true)));
                cases.AddRange(rejected.Select(x => Tuple.Create(dialog, row, x, false)));
            };
            Func<IndividualSetting> th1 = () => ForSlave("SWL90_TH1_RELAY_STATION", true);
            Func<IndividualSetting> r4ml = () => ForSlave("SWL90_R4ML_SLAVE_RELAY_STATION");
            // Row 1 of the TH1 sensor has the bounds 01:00 and 99:59. 00:59 and 100:00 lie just
            // past those bounds, and 1:60 and 0130 are refused as well.
            add(th1, 1, new[] { "01:00", "99:59" }, new[] { "00:59", "100:00", "1:60", "0130" });
            add(th1, 2, new[] { "0", "250" }, new[] { "251", "-1", "1.5" });
            add(th1, 11, new[] { "-99.9", "99.9" }, new[] { "100", "x" });
            add(th1, 12, new[] { "-99.9" }, new[] { "-100" });
            add(r4ml, 3, new[] { "0", "999.9" }, new[] { "1000", "-0.1", "1,5" });
            add(r4ml, 11, new[] { "500" }, new string[0]);
            add(ForMaster, 7, new[] { "0.0", "999.9" }, new[] { "1000" });

            var results = new List<bool>();
            var messages = new List<string>();
            TestSupport.OnUi(() =>
            {
                // One OK answer is queued per rejected case and none per accepted case, in case
                // order, matching the single message box each rejection raises.
                TestSupport.WithDialogs(() =>
                {
                    foreach (var c in cases)
                    {
                        using (var dialog = c.Item1())
                        {
                            results.Add(Check(dialog, c.Item2, c.Item3));
                        }
                    }
                }, cases.Where(c => !c.Item4).Select(c => TestSupport.Answer(DialogResult.OK, messages)).ToArray());
            });
            Assert.Equal(cases.Select(c => c.Item4), results);
            // Messages follow the rejected cases in order, fourteen in all: four for TH1 row 1
            // (51), three for row 2 (26), two for row 11 (18), one for row 12 (28), three for R4ML
            // row 3 (6) and one for the master's row 7 (62).
            Assert.Equal(new[] { 51, 51, 51, 51, 26, 26, 26, 18, 18, 28, 6, 6, 6, 62 }.Select(x => ResourcesDat.Instance.GetResource("MESSAGE_" + x)), messages);
        }

        [Fact]
        public void TheUntouchedSendIntervalPassesItsOwnCheck()
        {
            bool accepted = false;
            TestSupport.OnUi(() =>
            {
                using (var dialog = ForSlave("SWL90_TH1_RELAY_STATION", true))
                {
                    dialog.Show();
                    // The dialog is shown first so the grid holds its initial row 1 value. That
                    // value then goes through the same check a user's edit would meet.
                    TestSupport.WithDialogs(() => accepted = Check(dialog, 1, Grid(dialog)[0, 1].Value));
                }
            });
            Assert.True(accepted);
        }

        [Fact]
        public void CancelAsksToDiscardOnlyAfterAChange()
        {
            var messages = new List<string>();
            var results = new List<DialogResult>();
            TestSupport.OnUi(() =>
            {
                using (var unchanged = ForMaster())
                {
                    TestSupport.WithDialogs(() => results.Add(unchanged.ShowDialog()), TestSupport.Click<IndividualSetting>("btnCancel"));
                }
                using (var changed = ForMaster())
                {
                    // After the edit, the first discard question is answered Cancel and the dialog
                    // stays open. The second Cancel click is answered OK and the dialog closes, so
                    // the same question is recorded twice.
                    TestSupport.WithDialogs(() => results.Add(changed.ShowDialog()),
                        TestSupport.On<IndividualSetting>(dialog =>
                        {
                            Grid(dialog)[0, 7].Value = "5.0";
                            TestSupport.Find<Button>(dialog, "btnCancel").PerformClick();
                        }),
                        TestSupport.Answer(DialogResult.Cancel, messages),
                        TestSupport.Click<IndividualSetting>("btnCancel"),
                        TestSupport.Answer(DialogResult.OK, messages));
                }
            });
            Assert.Equal(new[] { DialogResult.Cancel, DialogResult.Cancel }, results.ToArray());
            Assert.Equal(Enumerable.Repeat(ResourcesDat.Instance.GetResource("MESSAGE_32"), 2), messages);
        }

        [Fact]
        public void TheUnitTypeDecidesTheRowsShown()
        {
            var shown = new List<int[]>();
            TestSupport.OnUi(() =>
            {
                foreach (var dialog in new[] { ForMaster(), ForSlave("SWL90_TH1_RELAY_STATION", true), ForSlave("SWL90_PL3_SLAVE_RELAY_STATION"), ForSlave("SWL90_PL3_SLAVE") })
                {
                    using (dialog)
                    {
                        dialog.Show();
                        shown.Add(Grid(dialog).Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => r.Index).ToArray());
                    }
                }
            });
            Assert.Equal(new[] { 3, 4, 5, 6, 7 }, shown[0]);
            Assert.Equal(new[] { 0, 1, 2, 11, 12 }, shown[1]);
            Assert.Equal(new[] { 0, 1, 3, 4, 5, 6, 10 }, shown[2]);
            Assert.Equal(new[] { 0, 1, 3, 6 }, shown[3]);
        }

        [Fact]
        public void TheHelpMenuResolvesTheCellUnderIt()
        {
            // An empty file is created under HelpMenuManager.HelpFileName before the dialog opens,
            // and it is removed in finally even when an assertion fails.
            System.IO.File.WriteAllText(HelpMenuManager.HelpFileName, "");
            try
            {
                TestSupport.OnUi(() =>
                {
                    using (var dialog = ForSlave("SWL90_R4ML_SLAVE_RELAY_STATION"))
                    {
                        dialog.Show();
                        var grid = Grid(dialog);
                        // The dialog's private help manager maps grid objects to help pages. Row
                        // 3's value cell and its row header point at the same page, while row 8
                        // has no entry.
                        var manager = TestSupport.Field<HelpMenuManager>(dialog, "m_HelpMenuManager");
                        var keywords = TestSupport.Field<Dictionary<object, string>>(manager, "m_ControlAndHelpKeyword");
                        Assert.Equal("Keyword/個別設定/無線ﾀｲﾑｱｳﾄ時間(秒).htm", keywords[grid[0, 3]]);
                        Assert.Equal("Keyword/個別設定/無線ﾀｲﾑｱｳﾄ時間(秒).htm", keywords[grid.Rows[3].HeaderCell]);
                        Assert.False(keywords.ContainsKey(grid[0, 8]));

                        ContextMenuStrip menu = grid[0, 3].ContextMenuStrip;
                        Rectangle cell = grid.GetCellDisplayRectangle(0, 3, false);
                        // The menu is opened 5 pixels inside row 3's cell. Converting the menu's
                        // top-left corner back to grid coordinates and hit-testing it must land on
                        // column 0, row 3.
                        menu.Show(grid, new Point(cell.X + 5, cell.Y + 5));
                        var hit = grid.HitTest(grid.PointToClient(new Point(menu.Left, menu.Top)).X, grid.PointToClient(new Point(menu.Left, menu.Top)).Y);
                        Assert.Equal(new[] { 0, 3 }, new[] { hit.ColumnIndex, hit.RowIndex });
                        Assert.Equal(ResourcesDat.Instance.GetResource("OPEN_HELP"), menu.Items[0].Text);
                        menu.Items[0].PerformClick();
                        menu.Close();
                    }
                });
            }
            finally
            {
                System.IO.File.Delete(HelpMenuManager.HelpFileName);
            }
        }
    }
}
