namespace ZENRIRIO
{
    partial class ComDetailSelectDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbComennt1 = new System.Windows.Forms.Label();
            this.tbSlaveNumber = new System.Windows.Forms.TextBox();
            this.lbSlaveNumber = new System.Windows.Forms.Label();
            this.tlpSettingPar = new System.Windows.Forms.TableLayoutPanel();
            this.lbFrequencyChannel = new System.Windows.Forms.Label();
            this.lbGroupPreference = new System.Windows.Forms.Label();
            this.lbCommunicationTopology = new System.Windows.Forms.Label();
            this.cbFrequencyChannel = new System.Windows.Forms.ComboBox();
            this.cbGroupPreference = new System.Windows.Forms.ComboBox();
            this.cbCommunicationTopology = new System.Windows.Forms.ComboBox();
            this.lbSetting2 = new System.Windows.Forms.Label();
            this.lbSetting1 = new System.Windows.Forms.Label();
            this.lbComennt2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.cbSlaveNumber = new System.Windows.Forms.ComboBox();
            this.tlpSettingPar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbComennt1
            // 
            this.lbComennt1.AutoSize = true;
            this.lbComennt1.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.lbComennt1.Location = new System.Drawing.Point(20, 20);
            this.lbComennt1.Name = "lbComennt1";
            this.lbComennt1.Size = new System.Drawing.Size(255, 14);
            this.lbComennt1.TabIndex = 0;
            this.lbComennt1.Text = "無線で設定を○○○詳細内容を選択します";
            // 
            // tbSlaveNumber
            // 
            this.tbSlaveNumber.Location = new System.Drawing.Point(119, 128);
            this.tbSlaveNumber.Name = "tbSlaveNumber";
            this.tbSlaveNumber.Size = new System.Drawing.Size(242, 19);
            this.tbSlaveNumber.TabIndex = 1;
            this.tbSlaveNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSlaveNumber_KeyPress);
            // 
            // lbSlaveNumber
            // 
            this.lbSlaveNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSlaveNumber.AutoSize = true;
            this.lbSlaveNumber.Location = new System.Drawing.Point(46, 131);
            this.lbSlaveNumber.Name = "lbSlaveNumber";
            this.lbSlaveNumber.Size = new System.Drawing.Size(67, 12);
            this.lbSlaveNumber.TabIndex = 0;
            this.lbSlaveNumber.Text = "子局番号  : ";
            // 
            // tlpSettingPar
            // 
            this.tlpSettingPar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpSettingPar.ColumnCount = 2;
            this.tlpSettingPar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.18182F));
            this.tlpSettingPar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.81818F));
            this.tlpSettingPar.Controls.Add(this.lbFrequencyChannel, 0, 0);
            this.tlpSettingPar.Controls.Add(this.lbGroupPreference, 0, 1);
            this.tlpSettingPar.Controls.Add(this.lbCommunicationTopology, 0, 2);
            this.tlpSettingPar.Controls.Add(this.cbFrequencyChannel, 1, 0);
            this.tlpSettingPar.Controls.Add(this.cbGroupPreference, 1, 1);
            this.tlpSettingPar.Controls.Add(this.cbCommunicationTopology, 1, 2);
            this.tlpSettingPar.Location = new System.Drawing.Point(43, 199);
            this.tlpSettingPar.Name = "tlpSettingPar";
            this.tlpSettingPar.RowCount = 3;
            this.tlpSettingPar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpSettingPar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpSettingPar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpSettingPar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSettingPar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSettingPar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSettingPar.Size = new System.Drawing.Size(220, 98);
            this.tlpSettingPar.TabIndex = 2;
            // 
            // lbFrequencyChannel
            // 
            this.lbFrequencyChannel.AutoSize = true;
            this.lbFrequencyChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFrequencyChannel.Location = new System.Drawing.Point(3, 0);
            this.lbFrequencyChannel.Name = "lbFrequencyChannel";
            this.lbFrequencyChannel.Size = new System.Drawing.Size(100, 32);
            this.lbFrequencyChannel.TabIndex = 0;
            this.lbFrequencyChannel.Text = "周波数チャンネル";
            this.lbFrequencyChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbGroupPreference
            // 
            this.lbGroupPreference.AutoSize = true;
            this.lbGroupPreference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbGroupPreference.Location = new System.Drawing.Point(3, 32);
            this.lbGroupPreference.Name = "lbGroupPreference";
            this.lbGroupPreference.Size = new System.Drawing.Size(100, 32);
            this.lbGroupPreference.TabIndex = 1;
            this.lbGroupPreference.Text = "グループ設定";
            this.lbGroupPreference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCommunicationTopology
            // 
            this.lbCommunicationTopology.AutoSize = true;
            this.lbCommunicationTopology.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCommunicationTopology.Location = new System.Drawing.Point(3, 64);
            this.lbCommunicationTopology.Name = "lbCommunicationTopology";
            this.lbCommunicationTopology.Size = new System.Drawing.Size(100, 34);
            this.lbCommunicationTopology.TabIndex = 2;
            this.lbCommunicationTopology.Text = "通信トポロジ";
            this.lbCommunicationTopology.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFrequencyChannel
            // 
            this.cbFrequencyChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrequencyChannel.FormattingEnabled = true;
            this.cbFrequencyChannel.Location = new System.Drawing.Point(109, 7);
            this.cbFrequencyChannel.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.cbFrequencyChannel.Name = "cbFrequencyChannel";
            this.cbFrequencyChannel.Size = new System.Drawing.Size(108, 20);
            this.cbFrequencyChannel.TabIndex = 0;
            // 
            // cbGroupPreference
            // 
            this.cbGroupPreference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroupPreference.FormattingEnabled = true;
            this.cbGroupPreference.Location = new System.Drawing.Point(109, 39);
            this.cbGroupPreference.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.cbGroupPreference.Name = "cbGroupPreference";
            this.cbGroupPreference.Size = new System.Drawing.Size(108, 20);
            this.cbGroupPreference.TabIndex = 1;
            // 
            // cbCommunicationTopology
            // 
            this.cbCommunicationTopology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCommunicationTopology.FormattingEnabled = true;
            this.cbCommunicationTopology.Location = new System.Drawing.Point(109, 71);
            this.cbCommunicationTopology.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.cbCommunicationTopology.Name = "cbCommunicationTopology";
            this.cbCommunicationTopology.Size = new System.Drawing.Size(108, 20);
            this.cbCommunicationTopology.TabIndex = 2;
            // 
            // lbSetting2
            // 
            this.lbSetting2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSetting2.AutoSize = true;
            this.lbSetting2.Location = new System.Drawing.Point(28, 170);
            this.lbSetting2.Name = "lbSetting2";
            this.lbSetting2.Size = new System.Drawing.Size(235, 12);
            this.lbSetting2.TabIndex = 3;
            this.lbSetting2.Text = "②設定を○○○○無線パラメータを選択します。";
            // 
            // lbSetting1
            // 
            this.lbSetting1.AutoSize = true;
            this.lbSetting1.Location = new System.Drawing.Point(28, 52);
            this.lbSetting1.Name = "lbSetting1";
            this.lbSetting1.Size = new System.Drawing.Size(178, 12);
            this.lbSetting1.TabIndex = 1;
            this.lbSetting1.Text = "①通信確認を行う子局を選択します";
            // 
            // lbComennt2
            // 
            this.lbComennt2.AutoSize = true;
            this.lbComennt2.Location = new System.Drawing.Point(41, 68);
            this.lbComennt2.Name = "lbComennt2";
            this.lbComennt2.Size = new System.Drawing.Size(320, 36);
            this.lbComennt2.TabIndex = 2;
            this.lbComennt2.Text = "設定を○○○○する子局番号を設定してください。\r\n複数の子局を○○○○する場合、「1,3,6」のようにカンマで区切るか\r\n「1-6」のようにハイフンで範囲を選択してください。";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(342, 315);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(256, 315);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 25);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "次へ";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Location = new System.Drawing.Point(23, 315);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(80, 25);
            this.btnTest.TabIndex = 3;
            this.btnTest.Text = "通信テスト";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // cbSlaveNumber
            // 
            this.cbSlaveNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSlaveNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSlaveNumber.FormattingEnabled = true;
            this.cbSlaveNumber.Location = new System.Drawing.Point(119, 128);
            this.cbSlaveNumber.Name = "cbSlaveNumber";
            this.cbSlaveNumber.Size = new System.Drawing.Size(121, 20);
            this.cbSlaveNumber.TabIndex = 0;
            // 
            // ComDetailSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 352);
            this.Controls.Add(this.tlpSettingPar);
            this.Controls.Add(this.cbSlaveNumber);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.tbSlaveNumber);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.lbSlaveNumber);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbComennt2);
            this.Controls.Add(this.lbSetting1);
            this.Controls.Add(this.lbSetting2);
            this.Controls.Add(this.lbComennt1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComDetailSelectDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ComTypeSelectDialog2";
            this.Load += new System.EventHandler(this.ComDetailSelectDialog_Load);
            this.tlpSettingPar.ResumeLayout(false);
            this.tlpSettingPar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbComennt1;
        private System.Windows.Forms.TableLayoutPanel tlpSettingPar;
        private System.Windows.Forms.Label lbFrequencyChannel;
        private System.Windows.Forms.Label lbGroupPreference;
        private System.Windows.Forms.Label lbCommunicationTopology;
        private System.Windows.Forms.ComboBox cbFrequencyChannel;
        private System.Windows.Forms.ComboBox cbGroupPreference;
        private System.Windows.Forms.ComboBox cbCommunicationTopology;
        private System.Windows.Forms.Label lbSetting2;
        private System.Windows.Forms.Label lbSetting1;
        private System.Windows.Forms.Label lbComennt2;
        private System.Windows.Forms.TextBox tbSlaveNumber;
        private System.Windows.Forms.Label lbSlaveNumber;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.ComboBox cbSlaveNumber;
    }
}
