/*
 * Base UserControl for wizard pages. It holds state that the host and pages share:
 * selectionResult, default parameters, two titles, and the navigation caption and visibility. It
 * also declares three virtual hooks. Pages override CheckValue to validate input, ValueHold to
 * write their choices into selectionResult, and ScreenMove to react to moving on. Subclasses
 * dereference selectionResult inside ValueHold, so it must be assigned before that call.
 */
#region Using Directives

using System.Collections.Generic;
using System.Windows.Forms;
using SWL90_UT4;

#endregion

namespace ZENRIRIO
{
  public class BasePage : UserControl
  {
    private System.ComponentModel.IContainer components = null;

    #region ●プロパティ
    public SelectionResult selectionResult { get; set; }
    public Dictionary<Form1.ENUM_PARAMETER, parameter> DefaultParams { get; set; }
    public string title { get; set; }
    public string numberTitle { get; set; }
    public string NavigateCaption { get; set; }
    public bool NavigateVisible { get; set; }
    #endregion

    #region ●コンストラクタ
    public BasePage()
    {
      InitializeComponent();

      // Every page starts with navigation visible; a subclass constructor runs after this and can
      // change it.
      NavigateVisible = true;
    }
    #endregion

    #region ●値チェック用
    /// <summary>
    /// 値のチェック
    /// </summary>
    public virtual bool CheckValue(ref string msg)
    {
      // By default any input passes and msg is left as it was. Overrides return false with msg set
      // to a resource text.
      return (true);
    }
    #endregion

    #region ●値一時保存用
    /// <summary>
    /// 値の一時保存
    /// </summary>
    public virtual void ValueHold()
    {
    }

    /// <summary>
    /// 次に進むボタンが押された場合の制御
    /// </summary>
    public virtual void ScreenMove()
    {
    }
    #endregion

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
      this.SuspendLayout();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Name = "BasePage";
      this.Size = new System.Drawing.Size(580, 440);
      this.ResumeLayout(false);
    }
  }
}
