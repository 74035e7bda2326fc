/*
 * Wizard page for the radio frequency channel, group number and child station count. The
 * constructor fills the two drop-down lists with integer ranges and sets the defaults and titles.
 * CheckValue rejects empty, non-numeric or out-of-range entries and returns a resource message for
 * the first failure. ValueHold compares the new count with the stored one and clears the saved
 * addresses if it changed. It then stores all three values as text in selectionResult.wizardUT4.
 * The lists are DropDownList style, so users pick only from the added items.
 */
#region Using Directives

using System;
using SWL90_UT4;

#endregion

namespace ZENRIRIO
{
  /// <summary>
  /// 周波数・グループ№・台数
  /// </summary>
  public class FrequencyGroupCount : BasePage
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private ZENRIRIO.Page.LinePitchLabel label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox cbFrequency;
    private System.Windows.Forms.ComboBox cbGroupNo;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.NumericUpDown nudChildStationCount;
    private System.Windows.Forms.Label label6;

    #region ●コンストラクタ
    public FrequencyGroupCount()
    {
      InitializeComponent();

      // Fifteen frequency items are added, 0x18 to 0x26, which show as 24 to 38. They are boxed
      // ints, so Text shows them in decimal and CheckValue parses them back as decimal.
      for (int i = 0x18; i <= 0x26; i++)
      {
        cbFrequency.Items.Add(i);
      }
      // Sixteen group numbers are added, 0 to 15.
      for (int i = 0x00; i <= 0x0f; i++)
      {
        cbGroupNo.Items.Add(i);
      }

      // SelectedItem matches by value equality. The boxed 0x21 selects the item shown as "33", and
      // 0x00 selects "0".
      cbFrequency.SelectedItem = 0x21;
      cbGroupNo.SelectedItem = 0x00;

      // The designer limits this control to the range 1 to 64.
      nudChildStationCount.Value = 0x01;

      //Wizard画面のタイトルセット
      title = ResourcesDat.Instance.GetResource("WIZARD_FREQUENCY_GROUP_COUNT_TITLE_1");
      numberTitle = ResourcesDat.Instance.GetResource("WIZARD_FREQUENCY_GROUP_COUNT_TITLE_2");
    }
    #endregion

    #region ●値チェック
    /// <summary>
    /// 値のチェック
    /// </summary>
    public override bool CheckValue(ref string msg)
    {
      int frequency;
      int groupNo;
      int count;

      // The checks run in order: empty, then unparseable, then out of range. Only the first
      // failing check sets msg.
      if (cbFrequency.Text == "")
      {
        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_FREQUENCY_GROUP_COUNT1");
        return false;
      }
      if (cbGroupNo.Text == "")
      {
        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_FREQUENCY_GROUP_COUNT2");
        return false;
      }
      if (nudChildStationCount.Text == "")
      {
        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_FREQUENCY_GROUP_COUNT3");
        return false;
      }
      // Evaluation short-circuits, so after one parse fails the later ones are skipped. Any
      // failure gives message 4.
      if (Int32.TryParse(cbFrequency.Text, out frequency) == false ||
          Int32.TryParse(cbGroupNo.Text, out groupNo) == false ||
          Int32.TryParse(nudChildStationCount.Text, out count) == false)
      {
        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_FREQUENCY_GROUP_COUNT4");
        return false;
      }

      // This is the same 24 to 38 range the list was filled with.
      if (frequency < 0x18 || 0x26 < frequency)
      {
        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_FREQUENCY_GROUP_COUNT5");
        return false;
      }
      if (groupNo < 0x00 || 0x0f < groupNo)
      {
        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_FREQUENCY_GROUP_COUNT6");
        return false;
      }
      // The check accepts 1 to 99.
      if (count < 0x01 || 0x63 < count)
      {
        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_FREQUENCY_GROUP_COUNT7");
        return false;
      }
      
      return true;
    }
    #endregion

    #region ●値一時保存
    /// <summary>
    /// 値の一時保存
    /// </summary>
    public override void ValueHold()
    {
      int childStationCount = 0;
      // If the stored count is missing or not numeric, TryParse fails and nothing is cleared. For
      // example, if "3" is stored and the control now shows 5, the int 3 is compared with decimal
      // 5, they differ, and the addresses are cleared.
      if (Int32.TryParse(selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P399], out childStationCount) == true)
      {
        if (childStationCount != nudChildStationCount.Value)
        {
          //子局台数が変更されている場合は各通信番地をクリアしておく
          string protocol = selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE];
          // The stored protocol is passed, not the one on the protocol page, so the clearing
          // follows the value already saved.
          selectionResult.ClearAddress(protocol);
        }
      }

      // Frequency and group are saved as their displayed decimal text, for example "33" and "0".
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P107_C1] = cbFrequency.Text;         //周波数
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P103] = cbGroupNo.Text;              //グループNo
      // Convert.ToString on the decimal uses the current culture. A whole value such as 5 becomes
      // "5".
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P399] = Convert.ToString(nudChildStationCount.Value);    //台数
    }
    #endregion

    /// <summary>
    /// 次に進むボタンが押された場合の制御
    /// </summary>
    public override void ScreenMove()
    {
    }

    private void FrequencyGroupCountLoad(object sender, EventArgs e)
    {
      // The localized texts replace the designer values when the page loads.
      SetResource();
    }

    private void SetResource()
    {
      label1.Text = ResourcesDat.Instance.GetResource("WIZARD_FREQUENCY_GROUP_COUNT_FREQUENCY");
      label2.Text = ResourcesDat.Instance.GetResource("WIZARD_FREQUENCY_GROUP_COUNT_GROUP");
      label3.Text = ResourcesDat.Instance.GetResource("WIZARD_FREQUENCY_GROUP_COUNT_COMMENT");
      label4.Text = ResourcesDat.Instance.GetResource("WIZARD_FREQUENCY_GROUP_COUNT_COUNT");
      label5.Text = ResourcesDat.Instance.GetResource("WIZARD_FREQUENCY_GROUP_COUNT_TABLE");
      label6.Text = ResourcesDat.Instance.GetResource("WIZARD_FREQUENCY_GROUP_COUNT_CH");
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
      this.nudChildStationCount = new System.Windows.Forms.NumericUpDown();
      this.label5 = new System.Windows.Forms.Label();
      this.cbGroupNo = new System.Windows.Forms.ComboBox();
      this.cbFrequency = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new ZENRIRIO.Page.LinePitchLabel();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.nudChildStationCount)).BeginInit();
      this.SuspendLayout();
      // 
      // nudChildStationCount
      // 
      this.nudChildStationCount.Location = new System.Drawing.Point(94, 168);
      this.nudChildStationCount.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
      this.nudChildStationCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.nudChildStationCount.Name = "nudChildStationCount";
      this.nudChildStationCount.Size = new System.Drawing.Size(44, 19);
      this.nudChildStationCount.TabIndex = 3;
      this.nudChildStationCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(144, 170);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(17, 12);
      this.label5.TabIndex = 0;
      this.label5.Text = "台";
      // 
      // cbGroupNo
      // 
      this.cbGroupNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbGroupNo.FormattingEnabled = true;
      this.cbGroupNo.Location = new System.Drawing.Point(94, 53);
      this.cbGroupNo.Name = "cbGroupNo";
      this.cbGroupNo.Size = new System.Drawing.Size(100, 20);
      this.cbGroupNo.TabIndex = 2;
      // 
      // cbFrequency
      // 
      this.cbFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFrequency.FormattingEnabled = true;
      this.cbFrequency.Location = new System.Drawing.Point(94, 23);
      this.cbFrequency.Name = "cbFrequency";
      this.cbFrequency.Size = new System.Drawing.Size(100, 20);
      this.cbFrequency.TabIndex = 1;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(31, 170);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(53, 12);
      this.label4.TabIndex = 0;
      this.label4.Text = "子局台数";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("MS UI Gothic", 10.5F);
      this.label3.LinePitch = 5;
      this.label3.Location = new System.Drawing.Point(31, 90);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(344, 60);
      this.label3.TabIndex = 0;
      this.label3.Text = "同一エリアで複数セットの920MHz帯無線を誤使用の場合は\r\n混信防止の為、「周波数」と「グループNo」が重複しないよう\r\n設定してください。";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(31, 56);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(57, 12);
      this.label2.TabIndex = 0;
      this.label2.Text = "グループNo";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(31, 26);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(41, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "周波数";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(200, 26);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(21, 12);
      this.label6.TabIndex = 4;
      this.label6.Text = "CH";
      // 
      // FrequencyGroupCount
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.label6);
      this.Controls.Add(this.nudChildStationCount);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.cbGroupNo);
      this.Controls.Add(this.cbFrequency);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Name = "FrequencyGroupCount";
      this.Load += new System.EventHandler(this.FrequencyGroupCountLoad);
      ((System.ComponentModel.ISupportInitialize)(this.nudChildStationCount)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
