/*
 * Hides and reshows pages of a TabControl by keeping each page found at construction, plus a
 * visibility flag. On every change it rebuilds the control's page list. Construct it after the
 * pages are added, since later pages are not tracked. Indexes follow construction order, not
 * current tab positions, and an index outside that range throws.
 */
using System.Windows.Forms;

public class TabPageManager
{
    //クラス内変数定義
    TabPageInfo[] _tabPageInfos;      //各タブページの状態を保持する配列
    TabControl _tabControl;           //管理対象のTabControl

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="crl">管理対象のTabControl</param>
    public TabPageManager(TabControl crl)
    {
        //クラス変数にTabControl情報をセット
        _tabControl = crl;

        //クラス変数に各タブページの状態を保持するためのインスタンス生成
        _tabPageInfos = new TabPageInfo[_tabControl.TabPages.Count];

        //各タブページ情報初期化
        for (int i = 0; i < _tabControl.TabPages.Count; i++)
        {
            // Every page starts visible because every page is in the control at this point.
            _tabPageInfos[i] = new TabPageInfo(_tabControl.TabPages[i], true);
        }
    }

    /// <summary>
    /// TabPageの表示非表示を切り替える
    /// </summary>
    public void ChangeTabPageVisible(int index, bool v)
    {
        //現在の表示状態と表示状態にしようとする状態が同じであれば
        //何もしないでここで処理終了
        if (_tabPageInfos[index].Visible == v)
        {
            // Returning here avoids clearing and rebuilding when nothing changes.
            return;
        }

        //クラス変数に値をセット
        _tabPageInfos[index].Visible = v;

        //TabControlの描画を一時中断
        _tabControl.SuspendLayout();

        //格納されている全てのTabPageを削除
        _tabControl.TabPages.Clear();

        //非表示でないTabページを再度TabControlに格納
        for (int i = 0; i < _tabPageInfos.Length; i++)
        {
            // Rebuilding in stored order puts a page back in its original slot: with A,B,C, hiding
            // B gives A,C, and showing it again gives A,B,C.
            if (_tabPageInfos[i].Visible)
            {
                _tabControl.TabPages.Add(_tabPageInfos[i].TabPage);
            }
        }

        //TabControlの描画を再開
        _tabControl.ResumeLayout();
    }

    /// <summary>
    /// TabPageの現在の状態を持つクラス
    /// </summary>
    private class TabPageInfo
    {
        //メンバ変数
        public TabPage TabPage;    //タブページ
        public bool Visible;       //表示状態

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="page">管理対象のタブページ</param>
        /// <param name="v">TabPageの表示状態</param>
        public TabPageInfo(TabPage page, bool v)
        {
            TabPage = page;
            Visible = v;
        }
    }
}
