/*
 * Wizard page for choosing a tree or mesh communication topology. The constructor checks Tree,
 * sets the titles from resources, and points the picture box at an explanatory image found on
 * disk. ValueHold writes the resource text for the chosen topology into selectionResult.wizardUT4
 * under ENUM_P106. SetResource uses the same resource keys for the button labels.
 */
#region Using Directives

using System;
using System.IO;
using System.Windows.Forms;
using SWL90_UT4;

#endregion

namespace ZENRIRIO
{
  /// <summary>
  /// 通信トポロジー
  /// </summary>
  public class CommunicationTopology : BasePage
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private ZENRIRIO.Page.LinePitchLabel label2;
    private System.Windows.Forms.RadioButton cbTree;
    private System.Windows.Forms.RadioButton cbMesh;
    private System.Windows.Forms.PictureBox pbImage;

    #region ●コンストラクタ
    public CommunicationTopology()
    {
      InitializeComponent();

      // Tree is the default, so after construction one of the two mutually exclusive buttons is
      // always checked.
      cbTree.Checked = true;
      cbMesh.Checked = false;

      //Wizard画面のタイトルセット
      title = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_TOPOLOGY_TITLE1");
      numberTitle = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_TOPOLOGY_TITLE2");

      // The image files are tried in order: jpg, then png, then bmp. The first one that exists is
      // used. The paths are relative, so File.Exists resolves them against the process's current
      // directory, not the executable's folder.
      string fileName = "";

      pbImage.SizeMode = PictureBoxSizeMode.Zoom;

      if (File.Exists("./image./MeshTree.jpg"))
      {
        fileName = "./image./MeshTree.jpg";
      }
      else if(File.Exists("./image./MeshTree.png"))
      {
        fileName = "./image./MeshTree.png";
      }
      else if (File.Exists("./image./MeshTree.bmp"))
      {
        fileName = "./image./MeshTree.bmp";
      }

      pbImage.ImageLocation = fileName;
    }
    #endregion

    #region ●値一時保存
    /// <summary>
    /// 値の一時保存
    /// </summary>
    public override void ValueHold()
    {
      // If neither button were checked, ENUM_P106 would keep its previous value.
      if(cbTree.Checked == true)
      {
        selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P106] = ResourcesDat.Instance.GetResource("TREE_STRING");
      }
      else if(cbMesh.Checked == true)
      {
        selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P106] = ResourcesDat.Instance.GetResource("MESH_STRING");
      }
    }
    #endregion

    private void CommunicationTopology_Load(object sender, EventArgs e)
    {
      SetResource();
    }

    private void SetResource()
    {
      // The labels use the keys TREE_STRING and MESH_STRING, the same ones ValueHold stores. So
      // the saved value equals the text shown on the chosen button.
      cbMesh.Text = ResourcesDat.Instance.GetResource("MESH_STRING");
      cbTree.Text = ResourcesDat.Instance.GetResource("TREE_STRING");
      label1.Text = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_TOPOLOGY_COMMUNICATION_TOPOLOGY");
      label2.Text = ResourcesDat.Instance.GetResource("WIZARD_COMMUNICATION_TOPOLOGY_COMMENT");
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
      this.pbImage = new System.Windows.Forms.PictureBox();
      this.cbMesh = new System.Windows.Forms.RadioButton();
      this.cbTree = new System.Windows.Forms.RadioButton();
      this.label2 = new ZENRIRIO.Page.LinePitchLabel();
      this.label1 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
      this.SuspendLayout();
      // 
      // pbImage
      // 
      this.pbImage.Location = new System.Drawing.Point(14, 216);
      this.pbImage.Name = "pbImage";
      this.pbImage.Size = new System.Drawing.Size(550, 200);
      this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pbImage.TabIndex = 7;
      this.pbImage.TabStop = false;
      // 
      // cbMesh
      // 
      this.cbMesh.AutoSize = true;
      this.cbMesh.Location = new System.Drawing.Point(111, 44);
      this.cbMesh.Name = "cbMesh";
      this.cbMesh.Size = new System.Drawing.Size(56, 16);
      this.cbMesh.TabIndex = 2;
      this.cbMesh.Text = "メッシュ";
      this.cbMesh.UseVisualStyleBackColor = true;
      // 
      // cbTree
      // 
      this.cbTree.AutoSize = true;
      this.cbTree.Location = new System.Drawing.Point(111, 22);
      this.cbTree.Name = "cbTree";
      this.cbTree.Size = new System.Drawing.Size(49, 16);
      this.cbTree.TabIndex = 1;
      this.cbTree.Text = "ツリー";
      this.cbTree.UseVisualStyleBackColor = true;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("MS UI Gothic", 10.5F);
      this.label2.LinePitch = 5;
      this.label2.Location = new System.Drawing.Point(28, 84);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(417, 120);
      this.label2.TabIndex = 0;
      this.label2.Text = "・ツリーを選択するケース\r\n\u3000応答速度を求める場合、中継経路が一本しかない場合、\r\n\u3000及び経路の切り替えができない場合\r\n・メッシュを選択するケース\r\n\u3000通信経路が2本以上存在し、経路の切り替えが可能かつ、\r\n\u3000応答速度を求めない(温度、電力量などのサンプリング周期が長い)場合";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(29, 23);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(76, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "通信トポロジー";
      // 
      // CommunicationTopology
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.pbImage);
      this.Controls.Add(this.cbMesh);
      this.Controls.Add(this.cbTree);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Name = "CommunicationTopology";
      this.Load += new System.EventHandler(this.CommunicationTopology_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
