using System.Drawing;

namespace SWL90_UT4.Properties
{
    /// <summary>
    /// Images embedded in the assembly. The original art of 括弧 is missing, so it is a blank
    /// 11x100 placeholder (Properties/括弧.png).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap 括弧
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("SWL90_UT4.Properties.括弧.png")); }
        }
    }
}
