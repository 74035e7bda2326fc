/*
 * Tests three helpers: TabPageManager hiding a tab and restoring it at its old place, ResourcesDat
 * parsing quoted values, and LinePitchLabel height with extra line pitch. Dispose reloads the
 * program resources after each test, because the resource test loads its own temporary file into
 * the shared instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZENRIRIO;
using ZENRIRIO.Page;

namespace SWL90_UT4.Tests
{
    public class HelperTests : IDisposable
    {
        public void Dispose()
        {
            TestSupport.LoadResources();
        }

        [Fact]
        public void TabPagesComeBackInTheirOriginalOrder()
        {
            TestSupport.OnUi(() =>
            {
                using (var tabs = new TabControl())
                {
                    tabs.TabPages.AddRange(new[] { new TabPage("0"), new TabPage("1"), new TabPage("2") });
                    var manager = new TabPageManager(tabs);
                    // Index 1 refers to the original position, and restoring it puts "1" back
                    // between "0" and "2" rather than at the end.
                    manager.ChangeTabPageVisible(1, false);
                    Assert.Equal(new[] { "0", "2" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                    manager.ChangeTabPageVisible(1, true);
                    Assert.Equal(new[] { "0", "1", "2" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                }
            });
        }

        [Fact]
        public void ResourceLinesKeepQuotedCommasAndLineBreaks()
        {
            string file = Path.GetTempFileName();
            try
            {
                // Each line is a key, a quoted value and then a comma; a comma inside the quotes
                // stays in the value, and the written backslash-r backslash-n becomes a real line
                // break.
                File.WriteAllLines(file, new[] { "A,\"x,y\",", "B,\"1\\r\\n2\",", "C,\"after the last comma\"" });
                Assert.True(ResourcesDat.Instance.Initialize(file));
                Assert.Equal("x,y", ResourcesDat.Instance.GetResource("A"));
                Assert.Equal("1\r\n2", ResourcesDat.Instance.GetResource("B"));
                // A value with no comma after it, like C, reads as empty, the same as a missing
                // key.
                Assert.Equal("", ResourcesDat.Instance.GetResource("C"));
                Assert.Equal("", ResourcesDat.Instance.GetResource("MISSING"));

                // A failed Initialize returns false and keeps the values that were already loaded.
                Assert.False(ResourcesDat.Instance.Initialize(file + ".missing"));
                Assert.Equal("x,y", ResourcesDat.Instance.GetResource("A"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void LinePitchLabelGrowsByLineHeightPlusPitchPerLine()
        {
            TestSupport.OnUi(() =>
            {
                using (var label = new LinePitchLabel { AutoSize = true, Font = new Font("IPAGothic", 10.5F), Text = "a\r\nb\r\nc" })
                using (var bitmap = new Bitmap(1, 1))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    float lineHeight = graphics.MeasureString("a", label.Font).Height;
                    label.LinePitch = 5;
                    // Each of the three lines adds the measured line height plus the pitch,
                    // truncated to int before multiplying by three, so raising the pitch from 5 to
                    // 10 adds exactly 15 pixels.
                    Assert.Equal(3 * (int)(lineHeight + 5), label.Height);
                    label.LinePitch = 10;
                    Assert.Equal(3 * (int)(lineHeight + 10), label.Height);
                }
            });
        }
    }
}
