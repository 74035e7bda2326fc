/*
 * A modal WinForms dialog asks, for one communication job held in a ComInfo, whether to talk to
 * the parent station or to a child station. If a child is chosen, it also asks whether to reach it
 * over the wired or the wireless path. When the form loads, its texts come from ResourcesDat keys
 * chosen by ComInfo.ComType. Two radio groups drive the dialog: parent versus child on the form
 * itself, and wired versus wireless child inside the group box, which is enabled only while the
 * child option is checked. On Next the choice is written into the shared ComInfo's IsParent and
 * IsWireless and the form closes with DialogResult.OK; Cancel closes it with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENRIRIO
{
	public class ComTypeSelectDialog : Form
	{
        /// <summary>
        /// The caller's ComInfo: ComType is read from it and the selection is written into it, so
        /// the result comes back through this object rather than a return value.
        /// </summary>
        private ComInfo _ComInfo;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lbComment;
        private System.Windows.Forms.RadioButton rbChild;
        private System.Windows.Forms.RadioButton rbParent;
        private System.Windows.Forms.RadioButton rbWirelessChild;
        /// <summary>
        /// As a separate container, the box makes rbChild and rbWirelessChild their own radio
        /// group, independent of rbParent and rbChildSetting on the form.
        /// </summary>
        private System.Windows.Forms.GroupBox gbChildSetting;
        private System.Windows.Forms.RadioButton rbChildSetting;

		public ComTypeSelectDialog( ComInfo ComInfo )
		{
            InitializeComponent();
            // Must be assigned before rbParent.Checked is set below, because that fires
            // rbParent_CheckedChanged, which reads _ComInfo.ComType.
            _ComInfo = ComInfo;

            // Parent is the default; checking it leaves rbChildSetting unchecked, since both share
            // the form as container.
            rbParent.Checked = true;
            // Preselects the wired child so a later switch to the child option already has a
            // sub-choice; both child options stay disabled until rbChildSetting is checked.
            rbChild.Checked = true;

            this.rbChild.Enabled = false;
            this.rbWirelessChild.Enabled = false;
		}

        /// <summary>
        /// Picks one key prefix per ComType; for example, Read uses the WIRELESS_MACHINE_READ_*
        /// keys for the title, the label, the three options and Next. For a ComType outside the
        /// four handled, only the Cancel text is replaced and the designer texts remain.
        /// </summary>
        private void ResourceSet()
        {
            if (_ComInfo.ComType == ComInfo.ComTypes.Write)
            {
                this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_WRITE_TITLE");
                this.lbComment.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_WRITE_COMMENT1");
                this.rbParent.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_WRITE_RB_PALENT");
                this.rbChild.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_WRITE_RB_CHILD");
                this.rbWirelessChild.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_WRITE_RB_WIRELESS");
                this.rbChildSetting.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_WRITE_GB");
                this.btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_WRITE_NEXT");
            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Read)
            {
                this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_READ_TITLE");
                this.lbComment.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_READ_COMMENT1");
                this.rbParent.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_READ_RB_PALENT");
                this.rbChild.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_READ_RB_CHILD");
                this.rbWirelessChild.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_READ_RB_WIRELESS");
                this.rbChildSetting.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_READ_GB");
                this.btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_READ_NEXT");
            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Check)
            {
                this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CHECK_TITLE");
                this.lbComment.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CHECK_COMMENT1");
                this.rbParent.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CHECK_RB_PALENT");
                this.rbChild.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CHECK_RB_CHILD");
                this.rbWirelessChild.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CHECK_RB_WIRELESS");
                this.rbChildSetting.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CHECK_GB");
                this.btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CHECK_NEXT");
            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Test)
            {
                this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_TEST_TITLE");
                this.lbComment.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_TEST_COMMENT1");
                this.rbParent.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_TEST_RB_PALENT");
                this.rbChild.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_TEST_RB_CHILD");
                this.rbWirelessChild.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_TEST_RB_WIRELESS");
                this.rbChildSetting.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_TEST_GB");
                this.btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_TEST_NEXT");
            }

            this.btnCancel.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_BTN_CANCEL");
        }

        private void ComTypeSelectDialog_Load(object sender, System.EventArgs e)
        {
            // 言語リソース設定
            // ----------------------------------------------------------------------
            ResourceSet();
            // ----------------------------------------------------------------------
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Each branch pairs the top-level choice with the sub-choice; for example,
            // rbChildSetting plus rbWirelessChild gives IsParent false and IsWireless true. If no
            // branch matches, the values already in ComInfo are kept and used by the check below.
            if (rbParent.Checked && !rbChildSetting.Checked)
            {
                _ComInfo.IsParent = true;   //無線親機
                _ComInfo.IsWireless = false;
            }
            else if (rbChild.Checked && rbChildSetting.Checked)
            {
                _ComInfo.IsParent = false;  //無線子機（有線）
                _ComInfo.IsWireless = false;
            }
            else if (rbWirelessChild.Checked && rbChildSetting.Checked)
            {
                _ComInfo.IsParent = false;  //無線子機（無線）
                _ComInfo.IsWireless = true;
            }

            // Only Write and Read to the parent ask for confirmation; Check and Test, and any
            // child choice, close straight away with OK.
            if (_ComInfo.IsParent == true)
            {
                if ((_ComInfo.ComType == ComInfo.ComTypes.Write) || (_ComInfo.ComType == ComInfo.ComTypes.Read))
                {
                    string strCaption = "";
                    string strMsg = "";

                    if (_ComInfo.ComType == ComInfo.ComTypes.Write)
                    {
                        strCaption = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_DIALOG_WRITE_TITLE");
                        strMsg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_DIALOG_WRITE_COMMENT");
                    }
                    else if(_ComInfo.ComType == ComInfo.ComTypes.Read)
                    {
                        strCaption = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_DIALOG_READ_TITLE");
                        strMsg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_DIALOG_READ_COMMENT");
                    }


                    // If the user cancels the message box, the return below leaves the dialog open
                    // with no DialogResult set, so another choice can be made.
                    if (DialogResult.OK == MessageBox.Show(strMsg, strCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    return;
                }
            }

            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Fires on both check and uncheck, so Next's text is reset to the per-ComType wording
        /// whenever the parent option changes either way.
        /// </summary>
        private void rbParent_CheckedChanged(object sender, EventArgs e)
        {
            if (_ComInfo.ComType == ComInfo.ComTypes.Write)
            {
                this.btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_WRITE_NEXT");
            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Read)
            {
                this.btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_READ_NEXT");
            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Check)
            {
                this.btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CHECK_NEXT");
            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Test)
            {
                this.btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_TEST_NEXT");
            }

            //無線親機
            if (rbParent.Checked)
            {
                this.rbChild.Enabled = false;
                this.rbWirelessChild.Enabled = false;
            }
        }

        private void rbChildSetting_CheckedChanged(object sender, EventArgs e)
        {
            // While the child option is chosen, Next shows a generic label shared by all ComTypes
            // instead of the per-ComType wording.
            this.btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_BTN_NEXT");

            //無線子機
            if (rbChildSetting.Checked)
            {
                this.rbChild.Enabled = true;
                this.rbWirelessChild.Enabled = true;
            }
        }

        /// <summary>
        /// Designer layout that also wires the Load, Click and CheckedChanged handlers, so none of
        /// the handlers above run before this call.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbComment = new System.Windows.Forms.Label();
            this.rbChild = new System.Windows.Forms.RadioButton();
            this.rbParent = new System.Windows.Forms.RadioButton();
            this.rbWirelessChild = new System.Windows.Forms.RadioButton();
            this.gbChildSetting = new System.Windows.Forms.GroupBox();
            this.rbChildSetting = new System.Windows.Forms.RadioButton();
            this.gbChildSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(232, 174);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 25);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "次へ";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(318, 174);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbComment
            // 
            this.lbComment.AutoSize = true;
            this.lbComment.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.lbComment.Location = new System.Drawing.Point(23, 15);
            this.lbComment.Name = "lbComment";
            this.lbComment.Size = new System.Drawing.Size(238, 14);
            this.lbComment.TabIndex = 0;
            this.lbComment.Text = "設定を○○○○方法を選択してください。";
            // 
            // rbChild
            // 
            this.rbChild.AutoSize = true;
            this.rbChild.Location = new System.Drawing.Point(21, 27);
            this.rbChild.Name = "rbChild";
            this.rbChild.Size = new System.Drawing.Size(220, 16);
            this.rbChild.TabIndex = 0;
            this.rbChild.TabStop = true;
            this.rbChild.Text = "無線子局に設定を○○○\u3000\u3000(USB経由)";
            this.rbChild.UseVisualStyleBackColor = true;
            // 
            // rbParent
            // 
            this.rbParent.AutoSize = true;
            this.rbParent.Location = new System.Drawing.Point(38, 46);
            this.rbParent.Name = "rbParent";
            this.rbParent.Size = new System.Drawing.Size(282, 16);
            this.rbParent.TabIndex = 1;
            this.rbParent.TabStop = true;
            this.rbParent.Text = "無線親局に設定を○○○○(無線親局にUSBを接続)";
            this.rbParent.UseVisualStyleBackColor = true;
            this.rbParent.CheckedChanged += new System.EventHandler(this.rbParent_CheckedChanged);
            // 
            // rbWirelessChild
            // 
            this.rbWirelessChild.AutoSize = true;
            this.rbWirelessChild.Location = new System.Drawing.Point(21, 54);
            this.rbWirelessChild.Name = "rbWirelessChild";
            this.rbWirelessChild.Size = new System.Drawing.Size(315, 16);
            this.rbWirelessChild.TabIndex = 1;
            this.rbWirelessChild.TabStop = true;
            this.rbWirelessChild.Text = "無線子局に無線通信で設定を○○○○\u3000\u3000(無線親局経由)";
            this.rbWirelessChild.UseVisualStyleBackColor = true;
            // 
            // gbChildSetting
            // 
            this.gbChildSetting.Controls.Add(this.rbChild);
            this.gbChildSetting.Controls.Add(this.rbWirelessChild);
            this.gbChildSetting.Location = new System.Drawing.Point(34, 82);
            this.gbChildSetting.Name = "gbChildSetting";
            this.gbChildSetting.Size = new System.Drawing.Size(346, 88);
            this.gbChildSetting.TabIndex = 3;
            this.gbChildSetting.TabStop = false;
            // 
            // rbChildSetting
            // 
            this.rbChildSetting.AutoSize = true;
            this.rbChildSetting.Location = new System.Drawing.Point(38, 81);
            this.rbChildSetting.Name = "rbChildSetting";
            this.rbChildSetting.Size = new System.Drawing.Size(107, 16);
            this.rbChildSetting.TabIndex = 2;
            this.rbChildSetting.TabStop = true;
            this.rbChildSetting.Text = "子局と通信を行う";
            this.rbChildSetting.UseVisualStyleBackColor = true;
            this.rbChildSetting.CheckedChanged += new System.EventHandler(this.rbChildSetting_CheckedChanged);
            // 
            // ComTypeSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 211);
            this.Controls.Add(this.rbChildSetting);
            this.Controls.Add(this.lbComment);
            this.Controls.Add(this.rbParent);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.gbChildSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComTypeSelectDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ComTypeSelectDialog";
            this.Load += new System.EventHandler(this.ComTypeSelectDialog_Load);
            this.gbChildSetting.ResumeLayout(false);
            this.gbChildSetting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
