/*
 * Starts the application: it turns on visual styles, loads the display strings from Resources.dat
 * next to the executable, shows a warning listing any missing resource keys, and then runs Form1
 * as the main window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ZENRIRIO;

namespace SWL90_UT4
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 表示文字列の読込
            ResourcesDat.Instance.Initialize(Path.Combine(Application.StartupPath, "Resources.dat"));
            List<string> notFoundKeys = new List<string>();
            // A false result only raises the warning, and startup continues with whatever keys did
            // load.
            if (!ResourcesDat.Instance.CheckResourceKeys(ref notFoundKeys))
            {
                MessageBox.Show(string.Join("\r\n", notFoundKeys), "Resources.dat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            Application.Run(new Form1());
        }
    }
}
