/*
 * Wizard page that collects the RS485 serial settings: baud rate, data bits, parity, stop bits and
 * a reply timeout in milliseconds. The constructor builds the controls, fills the fixed choices
 * and preselects defaults. The Load handler then replaces the designer label texts with resource
 * strings. ValueHold copies the current choices as text into the shared selection result under the
 * P141 parameter keys, so those entries hold nothing from this page until ValueHold has run.
 */
#region Using Directives

using System;
using SWL90_UT4;

#endregion

namespace ZENRIRIO
{
  /// <summary>
  /// RS485通信条件
  /// </summary>
  public class RS485Communication : BasePage
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ComboBox cbBaudRate;
    private System.Windows.Forms.ComboBox cbDataBits;
    private System.Windows.Forms.ComboBox cbParity;
    private System.Windows.Forms.ComboBox cbStopBits;
    private System.Windows.Forms.NumericUpDown nudTimeout;

    #region ●コンストラクタ
    public RS485Communication()
    {
      InitializeComponent();

      // The items are plain strings and ValueHold stores each combo's Text, so the saved values
      // are exactly these strings, for example "9600".
      cbBaudRate.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
      cbDataBits.Items.AddRange(new object[] { "7", "8" });
      // The parity choices are localized resource texts, so the stored parity value is whatever
      // text the loaded Resources.dat supplies for each choice.
      cbParity.Items.AddRange(new object[] {
        ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_PARITY_NONE"),
        ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_PARITY_ODD"),
        ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_PARITY_EVEN") });
      cbStopBits.Items.AddRange(new object[] { "1", "2" });

      // 9600bps、8bit、パリティなし、ストップビット1を初期選択とする
      cbBaudRate.SelectedIndex = 0;
      cbDataBits.SelectedIndex = 1;
      cbParity.SelectedIndex = 0;
      cbStopBits.SelectedIndex = 0;

      //Wizard画面のタイトルセット
      title = ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_TITLE1");
      numberTitle = ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_TITLE2");
    }
    #endregion

    #region ●値一時保存
    /// <summary>
    /// 値の一時保存
    /// </summary>
    public override void ValueHold()
    {
      // Every combo is a DropDownList with an index set in the constructor, and the spinner is
      // bounded to 1–9999, so each stored value is one of the listed items or a number in that
      // range.
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P141_bAud] = cbBaudRate.Text;     //ボーレート
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P141_bLEn] = cbDataBits.Text;     //データ長
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P141_Pari] = cbParity.Text;       //パリティ
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P141_SToP] = cbStopBits.Text;     //ストップビット
      // Convert.ToString of the decimal Value gives plain digits, such as "1000" for the default.
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P141_T] = Convert.ToString(nudTimeout.Value);    //応答タイムアウト
    }
    #endregion

    private void RS485Communication_Load(object sender, EventArgs e)
    {
      // The labels are filled on Load rather than in the constructor, so the designer's fixed
      // texts remain until the page first loads.
      SetResource();
    }

    private void SetResource()
    {
      label1.Text = ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_BAUD_RATE");
      label2.Text = ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_DATA_BITS");
      label3.Text = ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_PARITY");
      label4.Text = ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_STOP_BITS");
      label5.Text = ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_TIMEOUT");
      label6.Text = ResourcesDat.Instance.GetResource("WIZARD_RS485_COMMUNICATION_MS");
    }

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
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.cbBaudRate = new System.Windows.Forms.ComboBox();
      this.cbDataBits = new System.Windows.Forms.ComboBox();
      this.cbParity = new System.Windows.Forms.ComboBox();
      this.cbStopBits = new System.Windows.Forms.ComboBox();
      this.nudTimeout = new System.Windows.Forms.NumericUpDown();
      ((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(31, 26);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(53, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "ボーレート";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(31, 56);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(41, 12);
      this.label2.TabIndex = 0;
      this.label2.Text = "データ長";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(31, 86);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(41, 12);
      this.label3.TabIndex = 0;
      this.label3.Text = "パリティ";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(31, 116);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(65, 12);
      this.label4.TabIndex = 0;
      this.label4.Text = "ストップビット";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(31, 146);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(89, 12);
      this.label5.TabIndex = 0;
      this.label5.Text = "応答タイムアウト";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(200, 146);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(17, 12);
      this.label6.TabIndex = 0;
      this.label6.Text = "ms";
      // 
      // cbBaudRate
      // 
      this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbBaudRate.FormattingEnabled = true;
      this.cbBaudRate.Location = new System.Drawing.Point(130, 23);
      this.cbBaudRate.Name = "cbBaudRate";
      this.cbBaudRate.Size = new System.Drawing.Size(100, 20);
      this.cbBaudRate.TabIndex = 1;
      // 
      // cbDataBits
      // 
      this.cbDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbDataBits.FormattingEnabled = true;
      this.cbDataBits.Location = new System.Drawing.Point(130, 53);
      this.cbDataBits.Name = "cbDataBits";
      this.cbDataBits.Size = new System.Drawing.Size(100, 20);
      this.cbDataBits.TabIndex = 2;
      // 
      // cbParity
      // 
      this.cbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbParity.FormattingEnabled = true;
      this.cbParity.Location = new System.Drawing.Point(130, 83);
      this.cbParity.Name = "cbParity";
      this.cbParity.Size = new System.Drawing.Size(100, 20);
      this.cbParity.TabIndex = 3;
      // 
      // cbStopBits
      // 
      this.cbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbStopBits.FormattingEnabled = true;
      this.cbStopBits.Location = new System.Drawing.Point(130, 113);
      this.cbStopBits.Name = "cbStopBits";
      this.cbStopBits.Size = new System.Drawing.Size(100, 20);
      this.cbStopBits.TabIndex = 4;
      // 
      // nudTimeout
      // 
      this.nudTimeout.Location = new System.Drawing.Point(130, 144);
      this.nudTimeout.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
      this.nudTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.nudTimeout.Name = "nudTimeout";
      this.nudTimeout.Size = new System.Drawing.Size(60, 19);
      this.nudTimeout.TabIndex = 5;
      this.nudTimeout.Value = new decimal(new int[] { 1000, 0, 0, 0 });
      // 
      // RS485Communication
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.nudTimeout);
      this.Controls.Add(this.cbStopBits);
      this.Controls.Add(this.cbParity);
      this.Controls.Add(this.cbDataBits);
      this.Controls.Add(this.cbBaudRate);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Name = "RS485Communication";
      this.Load += new System.EventHandler(this.RS485Communication_Load);
      ((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
