/*
 * Wizard page that asks whether the free protocol uses an address extension and records the answer
 * as a code. The constructor checks the none option, so one choice is always selected, and it sets
 * the page titles from resources. The Load handler replaces the designer texts with resource
 * texts. ValueHold turns the checked option into a one-character code and stores it under
 * ENUM_P142_ALEn in the shared selectionResult, overwriting any earlier value.
 */
#region Using Directives

using System;
using SWL90_UT4;

#endregion

namespace ZENRIRIO
{
  /// <summary>
  /// フリープロトコル拡張機能有無
  /// </summary>
  public class FreeProtocolSelecting : BasePage
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.RadioButton rbNone;
    private System.Windows.Forms.RadioButton rbAddress1Byte;
    private System.Windows.Forms.RadioButton rbAddress2Byte;
    private ZENRIRIO.Page.LinePitchLabel label2;

    #region ●コンストラクタ
    public FreeProtocolSelecting()
    {
      InitializeComponent();

      // 拡張機能なしを初期選択とする
      rbNone.Checked = true;

      //Wizard画面のタイトルセット
      title = ResourcesDat.Instance.GetResource("WIZARD_FREE_PROTOCOL_SELECTING_TITLE1");
      numberTitle = ResourcesDat.Instance.GetResource("WIZARD_FREE_PROTOCOL_SELECTING_TITLE2");
    }
    #endregion

    #region ●値一時保存
    /// <summary>
    /// 値の一時保存
    /// </summary>
    public override void ValueHold()
    {
      // "0":拡張機能なし "1":アドレス1byte "2":アドレス2byte
      string strExtension = "0";
      // The address options are tested in order, and the code stays 0 only when neither is
      // checked, which also covers the none option.
      if (rbAddress1Byte.Checked == true)
      {
        strExtension = "1";
      }
      else if (rbAddress2Byte.Checked == true)
      {
        strExtension = "2";
      }
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_ALEn] = strExtension;
    }
    #endregion

    private void FreeProtocolSelecting_Load(object sender, EventArgs e)
    {
      SetResource();
    }

    private void SetResource()
    {
      // The designer texts are overwritten here each time the page loads.
      label1.Text = ResourcesDat.Instance.GetResource("WIZARD_FREE_PROTOCOL_SELECTING_EXTENSION");
      rbNone.Text = ResourcesDat.Instance.GetResource("WIZARD_FREE_PROTOCOL_SELECTING_NONE");
      rbAddress1Byte.Text = ResourcesDat.Instance.GetResource("WIZARD_FREE_PROTOCOL_SELECTING_ADDRESS_1BYTE");
      rbAddress2Byte.Text = ResourcesDat.Instance.GetResource("WIZARD_FREE_PROTOCOL_SELECTING_ADDRESS_2BYTE");
      label2.Text = ResourcesDat.Instance.GetResource("WIZARD_FREE_PROTOCOL_SELECTING_COMMENT");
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
      this.rbNone = new System.Windows.Forms.RadioButton();
      this.rbAddress1Byte = new System.Windows.Forms.RadioButton();
      this.rbAddress2Byte = new System.Windows.Forms.RadioButton();
      this.label2 = new ZENRIRIO.Page.LinePitchLabel();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(18, 25);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(77, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "拡張機能";
      // 
      // rbNone
      // 
      this.rbNone.AutoSize = true;
      this.rbNone.Location = new System.Drawing.Point(100, 24);
      this.rbNone.Name = "rbNone";
      this.rbNone.Size = new System.Drawing.Size(100, 16);
      this.rbNone.TabIndex = 1;
      this.rbNone.Text = "なし";
      this.rbNone.UseVisualStyleBackColor = true;
      // 
      // rbAddress1Byte
      // 
      this.rbAddress1Byte.AutoSize = true;
      this.rbAddress1Byte.Location = new System.Drawing.Point(100, 46);
      this.rbAddress1Byte.Name = "rbAddress1Byte";
      this.rbAddress1Byte.Size = new System.Drawing.Size(150, 16);
      this.rbAddress1Byte.TabIndex = 2;
      this.rbAddress1Byte.Text = "アドレスあり(1byte)";
      this.rbAddress1Byte.UseVisualStyleBackColor = true;
      // 
      // rbAddress2Byte
      // 
      this.rbAddress2Byte.AutoSize = true;
      this.rbAddress2Byte.Location = new System.Drawing.Point(100, 68);
      this.rbAddress2Byte.Name = "rbAddress2Byte";
      this.rbAddress2Byte.Size = new System.Drawing.Size(150, 16);
      this.rbAddress2Byte.TabIndex = 3;
      this.rbAddress2Byte.Text = "アドレスあり(2byte)";
      this.rbAddress2Byte.UseVisualStyleBackColor = true;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("MS UI Gothic", 10.5F);
      this.label2.LinePitch = 5;
      this.label2.Location = new System.Drawing.Point(97, 110);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(330, 60);
      this.label2.TabIndex = 0;
      this.label2.Text = "・アドレスあり(1byte)の場合、宛先アドレスは01～FFです。\r\n・アドレスあり(2byte)の場合、宛先アドレスは0001～FFFFです。";
      // 
      // FreeProtocolSelecting
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.label2);
      this.Controls.Add(this.rbAddress2Byte);
      this.Controls.Add(this.rbAddress1Byte);
      this.Controls.Add(this.rbNone);
      this.Controls.Add(this.label1);
      this.Name = "FreeProtocolSelecting";
      this.Load += new System.EventHandler(this.FreeProtocolSelecting_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
