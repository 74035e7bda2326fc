/*
 * Label that draws its own text, splitting Text into lines and adding LinePitch pixels below each
 * line. OnPaint and GetAutoSize measure lines the same way. GetAutoSize measures on a 1x1 bitmap,
 * making the width that of the widest line and the height the sum of line heights plus pitches.
 * When AutoSize is on, GetPreferredSize and SetBoundsCore both use that size. Changing LinePitch
 * resizes the label and then repaints it. Alignment is fixed at top-left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENRIRIO.Page
{
  /// <summary>
  /// 行ピッチ有りのラベル
  /// </summary>
  public class LinePitchLabel : Label
  {
    [EditorBrowsable(EditorBrowsableState.Never),
     Browsable(false)]
    private ContentAlignment _TextAlign = ContentAlignment.TopLeft;
    /// <summary>
    /// Reads always return TopLeft and writes are ignored, which matches OnPaint drawing from the
    /// top-left corner.
    /// </summary>
    public new ContentAlignment TextAlign
    {
      get { return (_TextAlign); }
      set{}//無効
    }

    /// <summary>
    /// 【外部公開】
    /// 行ピッチ
    /// </summary>
    private int _LinePitch;
    public int LinePitch
    {
      get
      {
        return _LinePitch;
      }
      set
      {
        // The size is recalculated before invalidating, so the repaint happens at the new height.
        _LinePitch = value;
        ResizeForAutoSize();
        this.Invalidate();
      }
    }

    /// <summary>
    /// 描画イベント処理
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      SolidBrush forBrush = new SolidBrush(this.ForeColor); //フォアブラシ
      SolidBrush backBrush = new SolidBrush(this.BackColor); //背景ブラシ

      // The separator "\r\n" is listed first, so a CRLF counts as one line break, not two.
      string[] lines = this.Text.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
      //描画位置
      Point pos = new Point();

      int width = 0;
      foreach (string line in lines)
      {
        // 指定されたフォントでの行の幅、高さを取得する
        SizeF lineSize = e.Graphics.MeasureString(line, Font);
        e.Graphics.DrawString(line, Font, forBrush, pos);

        //描画位置Yを行高さ＆ピッチ行加算
        pos.Y += (int)(lineSize.Height + LinePitch);

        if (width < lineSize.Width + e.ClipRectangle.X)
        {
          width = (int)(lineSize.Width + e.ClipRectangle.X);
        }
      }

      forBrush.Dispose();
      backBrush.Dispose();
    }
    /// <summary>
    /// AutoSizeプロパティがTrueの場合は、指定されたサイズでコントロールを自動的に調整します。
    /// </summary>
    private void ResizeForAutoSize()
    {
      if (this.AutoSize == true)
      {
        // The current size is passed with the Size flag, so the SetBoundsCore override replaces it
        // with the computed size.
        SetBoundsCore(this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Size);
      }
    }

    /// <summary>
    /// スケール調整
    /// </summary>
    /// <returns>自動サイズ</returns>
    private Size GetAutoSize()
    {
      Size size = new Size();
      using (Bitmap bmp = new Bitmap(1, 1))
      {
        string[] lines = this.Text.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
        Graphics g = Graphics.FromImage(bmp);
        Point pos = new Point();

        int width = 0;
        foreach (string line in lines)
        {
          // 指定されたフォントでの行の幅、高さを取得する
          SizeF lineSize = g.MeasureString(line, Font);

          //描画位置Yを行高さ＆ピッチ行加算
          pos.Y += (int)(lineSize.Height + LinePitch);

          // The width is the widest line, truncated. The height includes the pitch after the last
          // line as well. Three lines of height 14 with a pitch of 5 give 57.
          if (width < (int)lineSize.Width)
          {
            width = (int)lineSize.Width;
          }
        }
        g.Dispose();

        size.Width = width;
        size.Height = pos.Y;
      }

      return size;
    }

    /// <summary>
    /// コントロールが自動サイズを決定する際に使用するサイズを設定します。
    /// </summary>
    public override Size GetPreferredSize(Size proposedSize)
    {
      // proposedSize is ignored, so the preferred size never wraps to fit a constraint.
      return GetAutoSize();
    }

    /// <summary>
    /// この Control の境界を設定します。 
    /// </summary>
    protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
    {
      // Calls that only move the label leave its size alone. Any call that sets the size while
      // AutoSize is on is overridden with the measured size.
      if (AutoSize == true && (specified & BoundsSpecified.Size) != 0)
      {
        Size PreferredSize = GetAutoSize();
        width = PreferredSize.Width;
        height = PreferredSize.Height;
      }
      base.SetBoundsCore(x, y, width, height, specified);
    }
  }
}
