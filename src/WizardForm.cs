using System.ComponentModel;
using System.Management;
using System.Windows.Forms;
using System.Media;
using Swl20UtilityCsClassLibrary;

namespace ZENRIRIO
{
    /* WizardForm *************************************************************/
    /// <summary>
    /// Wizardフォームです。
    /// </summary>
    public partial class WizardForm : Form
    {
        /* フィールド *****************************************************/
        /// <summary>
        /// 現在のページ番号です。
        /// </summary>
        private int _CurrentPageIndex;

        /// <summary>
        /// 一時ファイル名です。
        /// </summary>
        public const string WizardTempFileName = "WizardTemp.csv";

        /* プロパティ *****************************************************/
        /// <summary>
        /// Wizardの入力データです。
        /// </summary>
        public WizardData WizardData { get; private set; }

        #region Designer generated code
        /// <summary>
        /// Container the designer uses for components that must be disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private System.Windows.Forms.Panel pagePanel;
        /// <summary>
        /// Lists the wizard pages, one row each.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvPageName;
        private System.Windows.Forms.TableLayoutPanel tlpButton;
        /// <summary>
        /// Back, Next and Cancel buttons, placed in tlpButton, move between or leave the wizard
        /// pages.
        /// </summary>
        private System.Windows.Forms.Button btnFormCancel;
        private System.Windows.Forms.Button btnFormNext;
        private System.Windows.Forms.Button btnFormBack;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Holds the marker that flags the current page row.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colMark;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPageName;
        #endregion
    }
}
