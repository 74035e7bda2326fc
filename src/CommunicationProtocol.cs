/*
 * Wizard page for choosing the communication protocol from three radio buttons: MODBUS and two
 * free-protocol modes. The constructor preselects MODBUS and fills the titles from ResourcesDat.
 * On Load, the bracket image and localized texts replace the designer values. ValueHold maps the
 * checked button to a protocol string and stores it in selectionResult.wizardUT4 under
 * ENUM_P142_oPE. If the protocol differs from the stored one, it clears the saved addresses first.
 */
#region Using Directives

using System;
using SWL90_UT4;

#endregion

namespace ZENRIRIO
{
  /// <summary>
  /// 通信プロトコル
  /// </summary>
  public class CommunicationProtocol : BasePage
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.RadioButton cbMODBUS;
    private System.Windows.Forms.RadioButton cbFreeProtocolTD;
    private System.Windows.Forms.RadioButton cbFreeProtocolSED;
    private ZENRIRIO.Page.LinePitchLabel label2;
    private ZENRIRIO.Page.LinePitchLabel label3;
    private System.Windows.Forms.PictureBox pbKakko;

    #region ●コンストラクタ
    public CommunicationProtocol()
    {
      InitializeComponent();

      // The three radio buttons share one container, so they are mutually exclusive. Starting with
      // MODBUS checked means one button is always checked when ValueHold runs.
      cbMODBUS.Checked = true;
      cbFreeProtocolTD.Checked = false;
      cbFreeProtocolSED.Checked = false;

      //Wizard画面のタイトルセット
      title = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_PROTOCOL_TITLE1");
      numberTitle = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_PROTOCOL_TITLE2");
    }
    #endregion

    #region ●値一時保存
    /// <summary>
    /// 値の一時保存
    /// </summary>
    public override void ValueHold()
    {
      // This stays empty only if no button is checked.
      string strProtocol = "";

      //ラジオボタンの値取得
      if (cbMODBUS.Checked == true)
      {
        // MODBUS is stored as a literal. The two free-protocol values come from resources, so they
        // follow the loaded resource text.
        strProtocol = "MODBUS";
      }
      else if (cbFreeProtocolTD.Checked == true)
      {
        strProtocol = ResourcesDat.Instance.GetResource("FREE_PROTOCOL_TIME_OUT_DETECTION");
      }
      else if (cbFreeProtocolSED.Checked == true)
      {
        strProtocol = ResourcesDat.Instance.GetResource("FREE_PROTOCOL_SOF_EOF_DETECTION");
      }
      //プロトコル方式が変更になった場合はSWL31-UT関連の通信番地、アドレス設定はクリアしておく
      if (strProtocol != selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE])
      {
        // This runs only on a change. For example, if "MODBUS" was stored and the time-out free
        // protocol is now chosen, ClearAddress receives the new protocol string. If the selection
        // is unchanged, the existing address settings are kept.
        selectionResult.ClearAddress(strProtocol);
      }
      // The value is written after the comparison, so the next ValueHold compares against this
      // choice.
      selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE] = strProtocol;
    }
    #endregion

    private void CommunicationProtocol_Load(object sender, EventArgs e)
    {
      // The image and texts are set on Load rather than in the constructor.
      this.pbKakko.Image = SWL90_UT4.Properties.Resources.括弧;
      SetResource();
    }

    private void SetResource()
    {
      // These calls overwrite the Japanese texts from InitializeComponent with resource texts for
      // the current language.
      cbMODBUS.Text = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_PROTOCOL_MODBUS");
      cbFreeProtocolTD.Text = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_PROTOCOL_TIME_OUT");
      cbFreeProtocolSED.Text = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_PROTOCOL_SOF_EOF");
      label1.Text = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_PROTOCOL_COMMUNICATION_PROTOCOL");
      label2.Text = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_PROTOCOL_COMMENT1");
      label3.Text = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_PROTOCOL_COMMENT2");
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
      this.pbKakko = new System.Windows.Forms.PictureBox();
      this.label3 = new ZENRIRIO.Page.LinePitchLabel();
      this.label2 = new ZENRIRIO.Page.LinePitchLabel();
      this.cbFreeProtocolSED = new System.Windows.Forms.RadioButton();
      this.cbFreeProtocolTD = new System.Windows.Forms.RadioButton();
      this.cbMODBUS = new System.Windows.Forms.RadioButton();
      this.label1 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pbKakko)).BeginInit();
      this.SuspendLayout();
      // 
      // pbKakko
      // 
      this.pbKakko.Location = new System.Drawing.Point(165, 222);
      this.pbKakko.Name = "pbKakko";
      this.pbKakko.Size = new System.Drawing.Size(11, 100);
      this.pbKakko.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pbKakko.TabIndex = 4;
      this.pbKakko.TabStop = false;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("MS UI Gothic", 10.5F);
      this.label3.LinePitch = 5;
      this.label3.Location = new System.Drawing.Point(182, 223);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(322, 100);
      this.label3.TabIndex = 0;
      this.label3.Text = "・マスタスレーブ方式\r\n・半二重通信\r\n・オープンプロトコル\r\n・上位マスタユニットの応答待ちタイムアウトの調整可能。\r\n・伝文サイズが299byte以下";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("MS UI Gothic", 10.5F);
      this.label2.LinePitch = 5;
      this.label2.Location = new System.Drawing.Point(97, 110);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(330, 100);
      this.label2.TabIndex = 0;
      this.label2.Text = "・市販のMODBUSユニットと接続の場合、\r\n\u3000又は当社無線子局、増設ユニットの入出力監視制御を\r\n\u3000行いたい場合はMODBUS-RTUを選択してください。\r\n・市販のRS485ユニットと接続し、\r\n\u3000下記の条件を満たす場合はフリープロトコルにしてください";
      // 
      // cbFreeProtocolSED
      // 
      this.cbFreeProtocolSED.AutoSize = true;
      this.cbFreeProtocolSED.Location = new System.Drawing.Point(100, 68);
      this.cbFreeProtocolSED.Name = "cbFreeProtocolSED";
      this.cbFreeProtocolSED.Size = new System.Drawing.Size(170, 16);
      this.cbFreeProtocolSED.TabIndex = 3;
      this.cbFreeProtocolSED.Text = "フリープロトコル(SoF/EoF検知)";
      this.cbFreeProtocolSED.UseVisualStyleBackColor = true;
      // 
      // cbFreeProtocolTD
      // 
      this.cbFreeProtocolTD.AutoSize = true;
      this.cbFreeProtocolTD.Location = new System.Drawing.Point(100, 46);
      this.cbFreeProtocolTD.Name = "cbFreeProtocolTD";
      this.cbFreeProtocolTD.Size = new System.Drawing.Size(177, 16);
      this.cbFreeProtocolTD.TabIndex = 2;
      this.cbFreeProtocolTD.Text = "フリープロトコル(タイムアウト検知)";
      this.cbFreeProtocolTD.UseVisualStyleBackColor = true;
      // 
      // cbMODBUS
      // 
      this.cbMODBUS.AutoSize = true;
      this.cbMODBUS.Location = new System.Drawing.Point(100, 24);
      this.cbMODBUS.Name = "cbMODBUS";
      this.cbMODBUS.Size = new System.Drawing.Size(100, 16);
      this.cbMODBUS.TabIndex = 1;
      this.cbMODBUS.Text = "MODBUS-RTU";
      this.cbMODBUS.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(18, 25);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(73, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "通信プロトコル";
      // 
      // CommunicationProtocol
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.pbKakko);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.cbFreeProtocolSED);
      this.Controls.Add(this.cbFreeProtocolTD);
      this.Controls.Add(this.cbMODBUS);
      this.Controls.Add(this.label1);
      this.Name = "CommunicationProtocol";
      this.Size = new System.Drawing.Size(580, 400);
      this.Load += new System.EventHandler(this.CommunicationProtocol_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pbKakko)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
