using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZENRIRIO;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SWL90_UT4.Tests
{
    /// <summary>
    /// Loads Resources.dat as Program.Main does and finds controls by their designer names.
    /// </summary>
    internal static class TestSupport
    {
        public static readonly string ResourcePath =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources.dat");

        public static void LoadResources()
        {
            Assert.True(ResourcesDat.Instance.Initialize(ResourcePath));
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }
    }
}
