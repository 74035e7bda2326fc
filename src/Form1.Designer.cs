namespace SWL90_UT4
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // 保持している個別設定
                foreach (ZENRIRIO.IndividualSetting setting in individualSettings.Values)
                {
                    setting.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lbPort = new System.Windows.Forms.Label();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.btnWizard = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnIndividual = new System.Windows.Forms.Button();
            this.dgvStation = new System.Windows.Forms.DataGridView();
            this.colStation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colRelaySteps = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStation)).BeginInit();
            this.SuspendLayout();
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.Location = new System.Drawing.Point(12, 15);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(53, 12);
            this.lbPort.TabIndex = 0;
            this.lbPort.Text = "接続ポート";
            // 
            // cbPort
            // 
            this.cbPort.Location = new System.Drawing.Point(90, 12);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(200, 20);
            this.cbPort.TabIndex = 1;
            // 
            // btnWizard
            // 
            this.btnWizard.Location = new System.Drawing.Point(12, 44);
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.Size = new System.Drawing.Size(90, 25);
            this.btnWizard.TabIndex = 2;
            this.btnWizard.Text = "ウィザード";
            this.btnWizard.UseVisualStyleBackColor = true;
            this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(108, 44);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(90, 25);
            this.btnWrite.TabIndex = 3;
            this.btnWrite.Text = "書込み";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(204, 44);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(90, 25);
            this.btnRead.TabIndex = 4;
            this.btnRead.Text = "読出し";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(300, 44);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(90, 25);
            this.btnCheck.TabIndex = 5;
            this.btnCheck.Text = "確認";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(396, 44);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(90, 25);
            this.btnTest.TabIndex = 6;
            this.btnTest.Text = "テスト";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnIndividual
            // 
            this.btnIndividual.Location = new System.Drawing.Point(492, 44);
            this.btnIndividual.Name = "btnIndividual";
            this.btnIndividual.Size = new System.Drawing.Size(90, 25);
            this.btnIndividual.TabIndex = 7;
            this.btnIndividual.Text = "個別設定";
            this.btnIndividual.UseVisualStyleBackColor = true;
            this.btnIndividual.Click += new System.EventHandler(this.btnIndividual_Click);
            // 
            // dgvStation
            // 
            this.dgvStation.AllowUserToAddRows = false;
            this.dgvStation.AllowUserToDeleteRows = false;
            this.dgvStation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvStation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStation,
            this.colUnitType,
            this.colRelaySteps,
            this.colResult});
            this.dgvStation.Location = new System.Drawing.Point(12, 78);
            this.dgvStation.MultiSelect = false;
            this.dgvStation.Name = "dgvStation";
            this.dgvStation.RowHeadersVisible = false;
            this.dgvStation.Size = new System.Drawing.Size(720, 380);
            this.dgvStation.TabIndex = 8;
            // 
            // colStation
            // 
            this.colStation.HeaderText = "局";
            this.colStation.Name = "colStation";
            this.colStation.ReadOnly = true;
            this.colStation.Width = 80;
            // 
            // colUnitType
            // 
            this.colUnitType.HeaderText = "ユニットタイプ";
            this.colUnitType.Name = "colUnitType";
            this.colUnitType.Width = 250;
            // 
            // colRelaySteps
            // 
            this.colRelaySteps.HeaderText = "中継段数";
            this.colRelaySteps.Name = "colRelaySteps";
            this.colRelaySteps.Width = 80;
            // 
            // colResult
            // 
            this.colResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colResult.HeaderText = "結果";
            this.colResult.Name = "colResult";
            this.colResult.ReadOnly = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 470);
            this.Controls.Add(this.dgvStation);
            this.Controls.Add(this.btnIndividual);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnWizard);
            this.Controls.Add(this.cbPort);
            this.Controls.Add(this.lbPort);
            this.Name = "Form1";
            this.Text = "SWL90ユーティリティ";
            ((System.ComponentModel.ISupportInitialize)(this.dgvStation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Button btnWizard;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnIndividual;
        private System.Windows.Forms.DataGridView dgvStation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStation;
        private System.Windows.Forms.DataGridViewComboBoxColumn colUnitType;
        private System.Windows.Forms.DataGridViewComboBoxColumn colRelaySteps;
        private System.Windows.Forms.DataGridViewTextBoxColumn colResult;
    }
}
