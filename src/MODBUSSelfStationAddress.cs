/*
 * Wizard page for the MODBUS self-station address of the master. CheckValue accepts only a plain
 * decimal from 1 to 247 and reports through msg which rule failed. ValueHold stores the text under
 * ENUM_P143 in the shared selectionResult. The constructor sets the page titles and the Load
 * handler sets the label texts from resources.
 */
#region Using Directives

using System;
using System.Globalization;
using SWL90_UT4;

#endregion

namespace ZENRIRIO
{
  /// <summary>
  /// MODBUS設定：自局アドレス
  /// </summary>
  public class MODBUSSelfStationAddress : BasePage
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox tbSelfStationAddress;
    private ZENRIRIO.Page.LinePitchLabel label2;

    #region ●コンストラクタ
    public MODBUSSelfStationAddress()
    {
      InitializeComponent();

      //Wizard画面のタイトルセット
      title = ResourcesDat.Instance.GetResource("WIZARD_MODBUS_SELF_STATION_ADDRESS_TITLE1");
      numberTitle = ResourcesDat.Instance.GetResource("WIZARD_MODBUS_SELF_STATION_ADDRESS_TITLE2");
    }
    #endregion

    #region ●値チェック
    /// <summary>
    /// 値のチェック
    /// </summary>
    public override bool CheckValue(ref string msg)
    {
      int address;

      // The checks run in order and each has its own message key: empty text first, then
      // non-decimal text, then the range.
      if (tbSelfStationAddress.Text == "")
      {
        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_MODBUS_SELF_STATION_ADDRESS1");
        return false;
      }
      // 10進数のみ(符号、空白は不可)
      if (Int32.TryParse(tbSelfStationAddress.Text, NumberStyles.None, null, out address) == false)
      {
        // Reached when the text holds anything but digits, because NumberStyles.None rejects
        // signs, spaces and separators; +5 and a leading space both fail here.
        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_MODBUS_SELF_STATION_ADDRESS2");
        return false;
      }
      // With at most three characters typed, 0 and 248 to 999 fail here, and 007 passes as 7.
      if (address < 1 || 247 < address)
      {
        msg = ResourcesDat.Instance.GetResource("WIZARD_ERR_MODBUS_SELF_STATION_ADDRESS3");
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
      // The text is stored as typed, not as the parsed number, so 007 stays 007.
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P143] = tbSelfStationAddress.Text;    //自局アドレス
    }
    #endregion

    private void MODBUSSelfStationAddress_Load(object sender, EventArgs e)
    {
      SetResource();
    }

    private void SetResource()
    {
      label1.Text = ResourcesDat.Instance.GetResource("WIZARD_MODBUS_SELF_STATION_ADDRESS_ADDRESS");
      label2.Text = ResourcesDat.Instance.GetResource("WIZARD_MODBUS_SELF_STATION_ADDRESS_COMMENT");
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
      this.tbSelfStationAddress = new System.Windows.Forms.TextBox();
      this.label2 = new ZENRIRIO.Page.LinePitchLabel();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(31, 26);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(65, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "自局アドレス";
      // 
      // tbSelfStationAddress
      // 
      this.tbSelfStationAddress.Location = new System.Drawing.Point(124, 23);
      this.tbSelfStationAddress.MaxLength = 3;
      this.tbSelfStationAddress.Name = "tbSelfStationAddress";
      this.tbSelfStationAddress.Size = new System.Drawing.Size(60, 19);
      this.tbSelfStationAddress.TabIndex = 1;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("MS UI Gothic", 10.5F);
      this.label2.LinePitch = 5;
      this.label2.Location = new System.Drawing.Point(31, 70);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(344, 40);
      this.label2.TabIndex = 0;
      this.label2.Text = "無線親局のMODBUS自局アドレスを\r\n1～247の10進数で入力してください。";
      // 
      // MODBUSSelfStationAddress
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.label2);
      this.Controls.Add(this.tbSelfStationAddress);
      this.Controls.Add(this.label1);
      this.Name = "MODBUSSelfStationAddress";
      this.Load += new System.EventHandler(this.MODBUSSelfStationAddress_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
