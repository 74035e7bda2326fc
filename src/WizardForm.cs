/*
 * Runs a multi-page setup wizard inside a dialog and, when the wizard finishes, writes the
 * collected settings to a Shift-JIS CSV file with an MD5 hash written into its first line. Pages
 * are added to a list and shown one at a time inside a panel. The Next handler validates and
 * stores the current page's input, picks the next page (branching on the chosen protocol), and
 * pushes the page it leaves onto a history stack that the Back handler pops. Pages added through
 * AddPage share one selection-result object and one defaults table with the form, so the values a
 * page stores are the ones the branching and the CSV export later read. A grid on the left lists
 * the navigable pages with arrow rows between them and highlights the current one, and the closing
 * handler asks for confirmation whenever IsCrossButtonClick is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using System.Diagnostics;
using SWL90_UT4;

namespace ZENRIRIO
{
    /// <summary>
    /// ウィザードフォーム用クラス。
    /// </summary>
    public partial class WizardForm : Form
    {
        #region 定数

        /// <summary>
        /// ウィザードテンポラリファイル名
        /// </summary>
        public const string WizardTempFileName = "WizardTemp.csv";

        #endregion

        #region プライベート関数

        /// <summary>
        /// 現在表示中のページインデックス
        /// </summary>
        private int _CurrentPageIndex;

        #endregion

        #region フィールド

        /// <summary>
        /// 画面固有のコントロール定義を保持
        /// </summary>
        private List<BasePage> _Pages;
        /// <summary>
        /// History of pages left through Next, with the most recent on top. Back pops it, so going
        /// back retraces the branch actually taken (from RCPage back to FPSPage rather than
        /// MSAPage, for example), and an empty stack means no earlier page exists.
        /// </summary>
        private Stack<BasePage> _PageHistory;
        /// <summary>
        /// One result object passed to every page in AddPage; GetNextPage and CSVWriter read the
        /// values found in it after each page's ValueHold call.
        /// </summary>
        private SelectionResult selectionResult;

        /// <summary>
        /// フォームの×ボタン操作時の終了確認メッセージを表示するか
        /// </summary>
        public bool IsCrossButtonClick;

        /// <summary>
        /// メッセージボックスのタイトル
        /// (共通的なもののみ保持)
        /// </summary>
        public string DialogCommonTitleErr;
        /// <summary>
        /// Caption for the exit confirmation shown in WizardForm_FormClosing.
        /// </summary>
        public string DialogCommonTitleConfirmation;

        /// <summary>
        /// csvデータ
        /// </summary>
        private Dictionary<SWL90_UT4.Form1.ENUM_PARAMETER, parameter> csvData;

        #endregion

        #region 画面

        /// <summary>
        /// 通信プロトコル選択画面
        /// </summary>
        private CommunicationProtocol CPPage;

        /// <summary>
        /// RS485通信条件設定画面
        /// </summary>
        private RS485Communication RCPage;

        /// <summary>
        /// MODBUS設定：自局アドレス画面
        /// </summary>
        private MODBUSSelfStationAddress MSAPage;

        /// <summary>
        /// フリープロトコル拡張機能有無画面
        /// </summary>
        private FreeProtocolSelecting FPSPage;

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// ページの追加
        /// </summary>
        /// <param name="page">画面情報</param>
        /// <param name="navigateCaption">左端タブ表示名称</param>
        /// <param name="isNavigateVisible">左端タブへの表示有無</param>
        private void AddPage(BasePage page, string navigateCaption, bool isNavigateVisible = true)
        {
            // 結果格納用の値を渡す
            page.selectionResult = this.selectionResult;

            // 値を渡す
            page.NavigateCaption = navigateCaption;
            // Every page added here gets the same selectionResult and csvData references. The
            // order of AddPage calls fixes each page's index in _Pages, which decides the default
            // next page in GetNextPage and which page counts as last in btnFormNext_Click and
            // UpdateNavigateButton.
            page.NavigateVisible = isNavigateVisible;
            // The dictionary is shared by reference with the form, and CSVWriter reads this same
            // table for names, parent and child defaults.
            page.DefaultParams = csvData;

            // ページを非表示にし、ページ一覧に保持しておく
            pagePanel.Controls.Add(page);
            // All pages sit in pagePanel at once; only their visibility changes, and UpdatePage
            // shows the current one.
            page.Visible = false;
            _Pages.Add(page);
        }

        /// <summary>
        /// 次へボタンイベント
        /// 次の画面へ遷移
        /// 最終画面の場合はCSV書込み後、ウィザードを終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFormNext_Click(object sender, EventArgs e)
        {
            // 共通メッセージデータ
            string message = "";

            // 最終ページ取得
            int lastPageNumber = _Pages.Count - 1;

            // Order matters: CheckValue must pass before ValueHold stores the input, and ValueHold
            // must run before GetNextPage, because the branch out of the protocol page reads the
            // value just stored in selectionResult. Any exception that escapes this block is
            // reported as a screen-move error.
            try
            {
                // 次へボタンクリック時の画面部品情報取得
                BasePage currentPage = _Pages[_CurrentPageIndex];

                // 次画面への遷移可能か入力チェック(継承先で判定)
                if (!currentPage.CheckValue(ref message))
                {
                    // On validation failure the page's message is shown and the wizard stays on
                    // the same page; nothing is stored or pushed.
                    MessageBox.Show(message, DialogCommonTitleErr, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 次画面遷移可能=入力チェックOK → 値の保持実行
                currentPage.ValueHold();

                //　次画面への遷移のため、現在の値を確定し、結果格納用の変数に保持
                if (_CurrentPageIndex != lastPageNumber)
                {
                    // 次に遷移するページ情報取得
                    BasePage nextPage = GetNextPage(_CurrentPageIndex);

                    //　現在のページから次のページへ遷移
                    nextPage.ScreenMove();

                    // The page being left is pushed only after ScreenMove on the next page
                    // returns, so an exception there leaves the history and the index unchanged.
                    this._PageHistory.Push(currentPage);
                    // The index is looked up by reference, so branch targets returned by
                    // GetNextPage, which may skip pages, map to their real positions in _Pages.
                    _CurrentPageIndex = _Pages.IndexOf(nextPage);
                    UpdatePage();
                }
                else
                {
                    //  UT4CSVファイルの出力
                    if (!CSVWriter())
                    {
                        // When the export fails, CSVWriter has already shown its error, so the
                        // wizard stays open on the last page.
                        return;
                    }

                    // Clearing the flag lets WizardForm_FormClosing skip its confirmation for this
                    // close.
                    this.IsCrossButtonClick = false;
                    // The caller sees OK only after the CSV has been written and hashed.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch
            {
                MessageBox.Show(ResourcesDat.Instance.GetResource("WIZARD_ERR_SCREEN_MOVE")
                                , DialogCommonTitleErr
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Error
                                );
            }
        }

        /// <summary>
        /// 戻るボタンイベント
        /// 入力履歴から前画面へ遷移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFormBack_Click_1(object sender, EventArgs e)
        {
            // Back uses only the history stack, not the page index, so it returns to exactly the
            // page the user came from.
            try
            {
                // 現在画面が1画面目の場合には処理を抜ける
                if (this._PageHistory.Count == 0)
                {
                    // Nothing to go back to; UpdateNavigateButton also hides the button at index
                    // 0.
                    return;
                }

                //　1つ前の画面を表示
                BasePage prevPage = this._PageHistory.Pop();
                this._CurrentPageIndex = _Pages.IndexOf(prevPage);
                UpdatePage();
            }
            catch
            {
                MessageBox.Show(ResourcesDat.Instance.GetResource("WIZARD_ERR_SCREEN_MOVE")
                                , DialogCommonTitleErr
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Error
                                );
            }
        }

        /// <summary>
        /// キャンセルボタンイベント
        /// 終了処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFormCancel_Click(object sender, EventArgs e)
        {
            // This close runs through WizardForm_FormClosing like the title-bar button, so the
            // confirmation appears whenever IsCrossButtonClick is set.
            Close();
        }

        /// <summary>
        /// CSVファイル作成
        /// </summary>
        private bool CSVWriter()
        {
            // Writes the file in two passes: first the full content behind a placeholder first
            // line, then the MD5 of everything after that line is computed and written over the
            // start of the placeholder. If any step throws, the method shows an error and returns
            // false.
            try
            {
                //  UT4CSVファイルが存在していればリードオンリー属性を解除
                if (File.Exists(WizardTempFileName))
                {
                    FileAttributes fi = File.GetAttributes(WizardTempFileName);
                    // A read-only file from an earlier run would make the StreamWriter open fail,
                    // so only the read-only flag is cleared and other attributes are kept.
                    File.SetAttributes(WizardTempFileName, fi & (~FileAttributes.ReadOnly));
                }

                //  ウィザードの入力結果からUT4CSVファイルを作成
                using (StreamWriter writer = new StreamWriter(WizardTempFileName, false, Encoding.GetEncoding("shift_jis")))
                {
                    // Mono's default NewLine is LF; the first line must end in CR LF as on Windows.
                    writer.NewLine = "\r\n";
                    //  ハッシュ値書き込み用のダミー行書き込み
                    string dummy = "00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000\"";
                    // Placeholder that lets the hash be written later at offset 0 without shifting
                    // the rest of the file. It ends in a quote followed by CR LF.
                    writer.WriteLine(dummy);

                    //  パラメータの見出し行を作る
                    StringBuilder parameterTitle = new StringBuilder();
                    StringBuilder stationTitle = new StringBuilder();
                    // Header row 1 holds the sheet name, Parent, then Child1 to Child64. Each cell
                    // is quoted and followed by a comma, so the row ends with a trailing comma.
                    parameterTitle.Append("\"SheetName=Sheet1\",\"Parent\",");
                    // Header row 2 holds the sensor-name label, the master-station label, then the
                    // slave-station label with its number appended for 1 to 64.
                    stationTitle.Append("\"SENSORNAME\",\"" + ResourcesDat.Instance.GetResource("MASTER_STATION") + "\",");
                    // heading runs from 1 to 64, giving 64 child columns to match the 64 child
                    // values written on most data rows.
                    for (int heading = 1; heading < 65; heading++)
                    {
                        string parameterXX = "\"Child" + heading + "\",";
                        parameterTitle.Append(parameterXX);
                        string stationXX = "\"" + ResourcesDat.Instance.GetResource("SLAVE_STATION") + heading + "\",";
                        stationTitle.Append(stationXX);
                    }
                    // Both header strings are kept because title1 is written again in the trailer.
                    string title1 = parameterTitle.ToString();
                    string title2 = stationTitle.ToString();
                    // Rows after the first end in a bare LF written explicitly, not through
                    // NewLine.
                    writer.Write(title1);
                    writer.Write("\n");
                    writer.Write(title2);
                    writer.Write("\n");

                    //  エクスポート対象リスト作成
                    var namelist = Enum.GetNames(typeof(SelectionResult.UT4_ENUM_PARAMETER)).ToList();

                    //  これより下はデータの書き込み
                    //  各パラメータのデータを書き込む
                    foreach (var key in csvData.Keys)
                    {
                        StringBuilder parameter = new StringBuilder();
                        // No data row is written for the enum's zero value or for the sensor-name
                        // and parameter-number entries.
                        if (key != default(SWL90_UT4.Form1.ENUM_PARAMETER) &&
                            key != SWL90_UT4.Form1.ENUM_PARAMETER.ENUM_PSENSORNAME &&
                            key != SWL90_UT4.Form1.ENUM_PARAMETER.ENUM_PARAMETER_NUMBER)
                        {
                            //  最初にパラメータ名称を書き込む
                            parameter.Append("\"" + csvData[key].name + "\"");
                            parameter.Append(",");

                            //  対象enumが存在したらCSVを書き換えながら出力する
                            var roopNoStr = Convert.ToString(key);
                            // A key takes wizard results only when its enum name, from
                            // Convert.ToString, also names a member of UT4_ENUM_PARAMETER. The
                            // match is by name, not by numeric value.
                            if (namelist.Exists(x => x == roopNoStr))
                            {
                                //  対象パラメータのウィザード結果の格納
                                SelectionResult.UT4_ENUM_PARAMETER ut4no = (SelectionResult.UT4_ENUM_PARAMETER)Enum.Parse(typeof(SelectionResult.UT4_ENUM_PARAMETER), roopNoStr);
                                // Parent column: P104 always gets "0", unit-ID keys take their
                                // entry from ut4UnitID, and every other matched key takes its
                                // wizard value.
                                if (ut4no == SelectionResult.UT4_ENUM_PARAMETER.ENUM_P104)
                                {
                                    parameter.Append("\"0\"");
                                    parameter.Append(",");
                                }
                                else if (SelectionResult.UT4_ENUM_PARAMETER.ENUM_P201_Unid <= ut4no && ut4no <= SelectionResult.UT4_ENUM_PARAMETER.ENUM_P264_Unid)
                                {
                                    // Reached when the value lies numerically between
                                    // ENUM_P201_Unid and ENUM_P264_Unid, so this test depends on
                                    // those members keeping their order in that enum.
                                    parameter.Append("\"" + selectionResult.ut4UnitID[ut4no] + "\"");
                                    parameter.Append(",");
                                }
                                else
                                {
                                    parameter.Append("\"" + selectionResult.wizardUT4[ut4no] + "\"");
                                    parameter.Append(",");
                                }


                                //  通常64個を書き変え書き込む
                                switch (ut4no)
                                {
                                    case SelectionResult.UT4_ENUM_PARAMETER.ENUM_P103:
                                    case SelectionResult.UT4_ENUM_PARAMETER.ENUM_P107_C1:
                                    case SelectionResult.UT4_ENUM_PARAMETER.ENUM_P106:
                                    case SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE:
                                    case SelectionResult.UT4_ENUM_PARAMETER.ENUM_P141_bAud:
                                    case SelectionResult.UT4_ENUM_PARAMETER.ENUM_P141_bLEn:
                                    case SelectionResult.UT4_ENUM_PARAMETER.ENUM_P141_Pari:
                                    case SelectionResult.UT4_ENUM_PARAMETER.ENUM_P141_SToP:
                                    case SelectionResult.UT4_ENUM_PARAMETER.ENUM_P141_T:
                                        // These keys repeat their single wizard value in all 64
                                        // child columns; for example, ENUM_P141_bAud writes the
                                        // same value 65 times on its row, once as parent and 64
                                        // times as children.
                                        for (int rep = 0; rep < 64; rep++)
                                        {
                                            //  値出力
                                            parameter.Append("\"" + selectionResult.wizardUT4[ut4no] + "\"");
                                            parameter.Append(",");
                                        }
                                        break;

                                    //  ドメインID特別処理
                                    case SelectionResult.UT4_ENUM_PARAMETER.ENUM_P104:
                                        //  ドメインIDは親と子で異なる値を入れるので特別処理
                                        foreach (var kvp in selectionResult.ut4UnitID)
                                        {
                                            //  値出力
                                            parameter.Append("\"" + kvp.Value + "\"");
                                            // Child columns here come from every entry of
                                            // ut4UnitID in its enumeration order, so their number
                                            // equals that dictionary's count rather than a fixed
                                            // 64.
                                            parameter.Append(",");
                                        }
                                        break;

                                    default:
                                        // Every other matched key, the unit-ID keys included,
                                        // fills its 64 children from the defaults' childlen value
                                        // rather than from the wizard.
                                        for (int dummyParameter = 0; dummyParameter < 64; dummyParameter++)
                                        {
                                            parameter.Append("\"" + csvData[key].childlen + "\"");
                                            parameter.Append(",");
                                        }
                                        break;

                                }
                            }
                            //  エクスポート対象外パラメータの場合既定の値を利用
                            else
                            {
                                //  既定の親の値を書き込む
                                parameter.Append("\"" + csvData[key].parent + "\"");
                                // Keys with no UT4_ENUM_PARAMETER member keep the defaults
                                // entirely: the parent value, then 64 copies of childlen.
                                parameter.Append(",");

                                //  通常64個を書き変え書き込む
                                for (int parameterxx = 0; parameterxx < 64; parameterxx++)
                                {
                                    //  値出力
                                    parameter.Append("\"" + csvData[key].childlen + "\"");
                                    parameter.Append(",");
                                }
                            }

                            //  改行入力
                            writer.Write(parameter.ToString());
                            // Each data row ends with a trailing comma and a bare LF; rows follow
                            // the enumeration order of csvData.
                            writer.Write("\n");
                        }
                    }
                    //  ファイルに改行と見出し行を入力
                    writer.Write("\n");
                    // The trailer is a blank line, the first header row repeated, a version line,
                    // then the creation time.
                    writer.Write(title1);
                    writer.Write("\n");

                    //バージョンを表記
                    FileVersionInfo ver = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    // The version is the resource prefix plus major.minor.build of the executing
                    // assembly's product version, such as 1.2.3; the revision part is left out.
                    string version = ResourcesDat.Instance.GetResource("SWL90_UTILITY_VERSION") + ver.ProductMajorPart.ToString() + "." + ver.ProductMinorPart.ToString() + "." + ver.ProductBuildPart.ToString();
                    writer.Write(version);
                    writer.Write("\n");

                    //作成日時
                    // Local time to the millisecond. This last line has no line break after it.
                    string datetime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff");
                    writer.Write(datetime);

                    // The file is closed before it is reopened for hashing. Nothing after the
                    // first line may change from here on, or the stored hash would no longer
                    // match.
                    writer.Close();

                    //以下、ファイルに対してハッシュ値貼り付け
                    FileStream fsmd5 = new FileStream(WizardTempFileName,
                                        System.IO.FileMode.Open,
                                        System.IO.FileAccess.Read,
                                        System.IO.FileShare.ReadWrite);
                    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

                    //改行を読み飛ばして指定
                    byte[] lastchar = new byte[2];
                    // Skips past the first line. lastchar holds the last two bytes read, and the
                    // test stops once the first is CR (13) or the second is LF (10). For a line
                    // ending in quote CR LF, reading CR gives (quote, 13) and does not stop; the
                    // next read gives (13, 10). Either that test or the limit of dummy.Length + 2
                    // bytes ends the loop right after the LF.
                    for (int count = 0; count < dummy.Length + 2; count++)
                    {
                        if (13 == lastchar[0] || 10 == lastchar[1])
                        {
                            break;
                        }
                        lastchar[0] = lastchar[1];
                        lastchar[1] = (byte)fsmd5.ReadByte();
                    }

                    //md5計算
                    byte[] crypt = md5.ComputeHash(fsmd5);
                    // ComputeHash read from the current position to the end, so the digest covers
                    // everything after the first line and none of the placeholder.
                    md5.Clear();
                    fsmd5.Close();

                    //md5文字列変換
                    StringBuilder md5hash = new StringBuilder();
                    foreach (byte data in crypt)
                    {
                        // Lowercase hex, two digits per byte, giving 32 characters for the 16-byte
                        // MD5.
                        md5hash.Append(data.ToString("x2"));
                    }

                    //md5を末尾に付与
                    md5hash.Append("\r\n\"");

                    //書き込みStream作成
                    FileStream fs = new FileStream(WizardTempFileName,
                                        System.IO.FileMode.Open, System.IO.FileAccess.Write,
                                        System.IO.FileShare.ReadWrite);

                    //書き込み位置を先頭にSeek
                    fs.Seek(0, System.IO.SeekOrigin.Begin);

                    //文字指定と改行
                    using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("shift_jis"), 1024))
                    {
                        // Writes a quote, 32 hex digits, CR LF and a quote, 36 single-byte
                        // characters, from offset 0. The remaining placeholder bytes stay as they
                        // were and nothing after the first line is touched, so the hash still
                        // matches. Disposing sw also closes fs.
                        sw.Write("\"");
                        sw.Write(md5hash);
                    }

                    // After this, File.SetAttributes replaces every attribute with ReadOnly alone;
                    // the next run clears that flag before writing.
                    fsmd5.Close();

                    //ファイルをリードオンリーにする
                    File.SetAttributes(WizardTempFileName, FileAttributes.ReadOnly);
                }

            }
            catch
            {
                MessageBox.Show(ResourcesDat.Instance.GetResource("WIZARD_ERR_CSV_WRITER")
                                , DialogCommonTitleErr
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Error
                                );
                // False tells btnFormNext_Click to keep the wizard open.
                return false;
            }
            return true;
        }

        /// <summary>
        /// フォームクローズイベント(フォームの×ボタン操作)処理
        /// タイトルバーの×ボタンが押下されたら処理に入る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //　×ボタン操作かどうか
            if (IsCrossButtonClick)
            {
                //　×ボタン操作の場合は終了確認を表示する
                DialogResult result = MessageBox.Show(ResourcesDat.Instance.GetResource("WIZARD_END_CONFIRMATION")
                            , DialogCommonTitleConfirmation
                            , MessageBoxButtons.OKCancel
                            , MessageBoxIcon.Question
                            );
                // OK confirms the exit and reports Cancel to the caller; any other answer keeps
                // the form open.
                if (result == DialogResult.OK)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    // This stops the close. The flag is set back to true below on every pass, so
                    // the next close asks again unless a successful finish clears it first.
                    e.Cancel = true;
                }
            }

            //　×ボタン操作の初期化
            IsCrossButtonClick = true;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 次へ/始めへボタンを更新する。
        /// 
        /// 「戻る」ボタンは先頭の場合は非表示にする。
        /// また、最後のページの場合だけ「次へ」ボタンを「完了」に変更する。
        /// </summary>
        private void UpdateNavigateButton()
        {
            // Uses _CurrentPageIndex, not the history. Back is hidden at index 0, and Next shows
            // the finish caption only at the last index, which is also the index btnFormNext_Click
            // treats as the end.
            int lastPageNumber = _Pages.Count - 1;
            this.btnFormBack.Visible = (_CurrentPageIndex != 0);
            this.btnFormNext.Text = (_CurrentPageIndex == lastPageNumber) ? ResourcesDat.Instance.GetResource("WIZARD_COMPLETED_BUTTON") : ResourcesDat.Instance.GetResource("WIZARD_NEXT_BUTTON");
        }

        /// <summary>
        /// 現在画面から次に表示するページを取得
        /// </summary>
        /// <param name="currentPage">現在の画面ページ番号</param>
        /// <returns>次に表示するページのフォームクラス</returns>
        private BasePage GetNextPage(int currentPage)
        {
            // 引数がコレクションの最後以上の数だとnullを返す
            if (currentPage >= _Pages.Count)
            {
                // btnFormNext_Click calls this only when the current index is not the last one.
                return null;
            }

            // コレクションからフォームクラスを取得
            BasePage page = _Pages[currentPage];

            // nextPageを呼ぶとページコレクションのインデックスが1増えてしまうので
            // 次のページを呼び出したいときにはここでインデックスを加算させて対応すること
            int nextPage = currentPage + 1;

            // 加算させた時点で、コレクション数以上だったら処理を抜ける
            if (nextPage >= _Pages.Count)
            {
                return null;
            }

            // The default is the next page in list order; the checks below override it for the
            // protocol branch and the pages after it.
            BasePage returnPage = _Pages[nextPage];

            // The protocol page branches on the ENUM_P142_oPE value already stored by ValueHold.
            // Exactly "MODBUS", compared case-sensitively, leads to MSAPage; any other value leads
            // to FPSPage. Both of those pages then lead to RCPage.
            if (page == this.CPPage)
            {
                // 規定プロトコルページにいるときの遷移先を取得するための処理
                // 通信プロトコルがMODBUS以外ならば → 次のページはフリープロトコル有効/無効選択となる
                // 通信プロトコルがMODBUSならば → 次のページは自局アドレス設定画面となる
                String cpeOPEMode = selectionResult.wizardUT4[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE];

                if (cpeOPEMode != "MODBUS")
                {
                    returnPage = this.FPSPage;
                }
                else
                {
                    returnPage = this.MSAPage;
                }
            }
            else if (page == this.MSAPage || page == this.FPSPage)
            {
                // この分岐は、page == this.MSAPage
                // または、page == this.FPSPageのときにヒットする
                // つまり、前のページがMSAPage
                // または、FPSPageのときは次のページは
                // RCPageに固定できるので、その処理を記述
                returnPage = this.RCPage;
            }

            return returnPage;
        }

        /// <summary>
        /// ナビゲートの制御
        /// </summary>
        private void InitializeNavigate()
        {
            //　左端のナビゲーションボタンを制御するよう対象がvisibleのものだけ抽出
            var visibleList = _Pages.Where(x => x.NavigateVisible == true).ToList();

            //　間を↓で区切る、そのため配列要素数にするため配列要素数を2倍にしているが、
            //  最後尾の↓は表示制御しないので一つ減らす
            int pageCount = visibleList.Count();
            // Names go on even rows with an arrow row between each pair, so n navigable pages give
            // 2n - 1 rows. For example, 4 pages give 7 rows: 0, 2, 4 and 6 hold names and 1, 3 and
            // 5 hold arrows. With no navigable page the count would be -1.
            int gridLength = pageCount * 2 - 1;

            //  要素数がたくさんあることを考慮して高さを計算する
            dgvPageName.RowTemplate.Height = dgvPageName.Height / gridLength;
            // RowTemplate is set before RowCount so the new rows take this height. Integer
            // division fits every row without scrolling; at the designer height, 445 / 7 = 63.
            dgvPageName.RowCount = gridLength;

            //  それぞれに表示
            for (int index = 0; index < gridLength; index++)
            {
                //  0行目,2行目,4行目はページ名を表示、奇数行にだけ矢印を表示
                if (index % 2 == 0)
                {
                    dgvPageName.Rows[index].Cells[this.colPageName.Index].Value = visibleList[index / 2].NavigateCaption;
                }
                else
                {
                    dgvPageName.Rows[index].Cells[this.colPageName.Index].Value = "          ↓";
                }

                //  初期化時には●は表示しない
                dgvPageName.Rows[0].Cells[this.colMark.Index].Value = "";
            }

            // UpdateNavigate then sets the highlight and the mark on each name row.
            UpdateNavigate();
        }

        /// <summary>
        /// 現在のページを表示するようナビゲーションされる画面を遷移させる
        /// </summary>
        private void UpdateNavigate()
        {
            //　左端のナビゲーションボタンを制御するよう対象がvisibleのものだけ抽出
            var visibleList = _Pages.Where(x => x.NavigateVisible == true).ToList();

            //　今見ている画面がvisibleでなかったら、表示対象の左端タブ配列を検索して要素番号を特定する
            BasePage currentPage = _Pages[_CurrentPageIndex];
            BasePage navigatePage = currentPage;
            // A page hidden from the grid is shown as the nearest earlier navigable page in
            // _Pages. For example, with A (shown), B (hidden) and C (shown), being on B highlights
            // A. If no earlier page is navigable, the grid is left unchanged.
            if (!currentPage.NavigateVisible)
            {
                BasePage refPage = _Pages.TakeWhile(x => x != currentPage).LastOrDefault(x => x.NavigateVisible);
                if (refPage == null)
                {
                    return;
                }
                navigatePage = refPage;
            }

            //　現在のページと一致するインデックスを取得
            int index = visibleList.IndexOf(navigatePage);

            //　クリックできないように目の前にあるglidから選択
            dgvPageName.Focus();
            // Selecting column 0 of row 1, an arrow row, keeps the selection off the name rows.
            dgvPageName.CurrentCell = dgvPageName[0, 1];

            //　奇数行は矢印のため、条件分岐用変数と条件分岐が合致したときのみ染色
            for (int i = 0, k = 0; i < dgvPageName.RowCount; i += 2, k++)
            {
                // k counts name rows (row i = 2k), so it lines up with indexes in visibleList. The
                // matching row is painted orange with a ● mark; every other name row is reset to
                // white with no mark.
                if (k == index)
                {
                    dgvPageName.Rows[i].DefaultCellStyle.BackColor = Color.Orange;
                    dgvPageName.Rows[i].Cells[colMark.Index].Value = "●";

                }
                else
                {
                    dgvPageName.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    dgvPageName.Rows[i].Cells[colMark.Index].Value = "";
                }
            }
        }

        /// <summary>
        /// ウィザードフォームの表示更新を行う。
        /// </summary>
        /// <remarks>
        /// ページ番号変更時、内包する画面の更新が必要になるため
        /// このメソッドで更新を行う。
        /// </remarks>
        private void UpdatePage()
        {
            // Only the current page is visible; all others are hidden on each call.
            for (int i = 0; i < _Pages.Count; i++)
            {
                _Pages[i].Visible = (i == _CurrentPageIndex);
            }

            // タイトルを更新する。
            this.Text = _Pages[_CurrentPageIndex].title;

            // ナビゲートの表示を更新する。
            UpdateNavigate();

            // ボタンのテキストを更新する。
            UpdateNavigateButton();
        }

        /// <summary>
        /// ロード時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardForm_Load(object sender, EventArgs e)
        {
            // Replaces the designer's fixed button captions with resource strings when the form
            // loads.
            this.SetResource();
        }

        /// <summary>
        /// リソースから、表示文字列をセットする
        /// </summary>
        private void SetResource()
        {
            btnFormBack.Text = ResourcesDat.Instance.GetResource("WIZARD_BACK_BUTTON");
            btnFormCancel.Text = ResourcesDat.Instance.GetResource("WIZARD_CANCEL_BUTTON");
            // UpdateNavigateButton later overwrites this text with the finish caption when the
            // last page is current.
            btnFormNext.Text = ResourcesDat.Instance.GetResource("WIZARD_NEXT_BUTTON");
        }

        #endregion

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container of designer-created components before the base form disposes
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvPageName = new System.Windows.Forms.DataGridView();
            this.pagePanel = new System.Windows.Forms.Panel();
            this.tlpButton = new System.Windows.Forms.TableLayoutPanel();
            this.btnFormCancel = new System.Windows.Forms.Button();
            this.btnFormNext = new System.Windows.Forms.Button();
            this.btnFormBack = new System.Windows.Forms.Button();
            this.colMark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPageName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpBase.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPageName)).BeginInit();
            this.tlpButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpBase.BackColor = System.Drawing.Color.White;
            this.tlpBase.ColumnCount = 2;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBase.Controls.Add(this.panel1, 0, 0);
            this.tlpBase.Controls.Add(this.pagePanel, 1, 0);
            this.tlpBase.Controls.Add(this.tlpButton, 1, 1);
            this.tlpBase.Location = new System.Drawing.Point(3, 2);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 2;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpBase.Size = new System.Drawing.Size(781, 480);
            this.tlpBase.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dgvPageName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 30);
            this.panel1.Name = "panel1";
            this.tlpBase.SetRowSpan(this.panel1, 2);
            this.panel1.Size = new System.Drawing.Size(194, 447);
            this.panel1.TabIndex = 0;
            // 
            // dgvPageName
            // 
            this.dgvPageName.AllowUserToAddRows = false;
            this.dgvPageName.AllowUserToDeleteRows = false;
            this.dgvPageName.AllowUserToResizeColumns = false;
            this.dgvPageName.AllowUserToResizeRows = false;
            this.dgvPageName.BackgroundColor = System.Drawing.Color.White;
            this.dgvPageName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPageName.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPageName.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvPageName.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPageName.ColumnHeadersVisible = false;
            this.dgvPageName.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMark,
            this.colPageName});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPageName.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPageName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPageName.GridColor = System.Drawing.Color.White;
            this.dgvPageName.Location = new System.Drawing.Point(0, 0);
            this.dgvPageName.MultiSelect = false;
            this.dgvPageName.Name = "dgvPageName";
            this.dgvPageName.ReadOnly = true;
            this.dgvPageName.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvPageName.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dgvPageName.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPageName.RowTemplate.Height = 21;
            this.dgvPageName.Size = new System.Drawing.Size(192, 445);
            this.dgvPageName.TabIndex = 0;
            this.dgvPageName.TabStop = false;
            // 
            // pagePanel
            // 
            this.pagePanel.BackColor = System.Drawing.Color.White;
            this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePanel.Location = new System.Drawing.Point(201, 0);
            this.pagePanel.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Size = new System.Drawing.Size(580, 440);
            this.pagePanel.TabIndex = 0;
            // 
            // tlpButton
            // 
            this.tlpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpButton.BackColor = System.Drawing.Color.White;
            this.tlpButton.ColumnCount = 6;
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpButton.Controls.Add(this.btnFormCancel, 5, 0);
            this.tlpButton.Controls.Add(this.btnFormNext, 3, 0);
            this.tlpButton.Controls.Add(this.btnFormBack, 1, 0);
            this.tlpButton.Location = new System.Drawing.Point(203, 443);
            this.tlpButton.Name = "tlpButton";
            this.tlpButton.RowCount = 1;
            this.tlpButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpButton.Size = new System.Drawing.Size(575, 34);
            this.tlpButton.TabIndex = 0;
            // 
            // btnFormCancel
            // 
            this.btnFormCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFormCancel.Location = new System.Drawing.Point(478, 3);
            this.btnFormCancel.Name = "btnFormCancel";
            this.btnFormCancel.Size = new System.Drawing.Size(94, 23);
            this.btnFormCancel.TabIndex = 3;
            this.btnFormCancel.Text = "キャンセル";
            this.btnFormCancel.UseVisualStyleBackColor = true;
            this.btnFormCancel.Click += new System.EventHandler(this.btnFormCancel_Click);
            // 
            // btnFormNext
            // 
            this.btnFormNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFormNext.Location = new System.Drawing.Point(393, 3);
            this.btnFormNext.Name = "btnFormNext";
            this.btnFormNext.Size = new System.Drawing.Size(69, 23);
            this.btnFormNext.TabIndex = 2;
            this.btnFormNext.Text = "次へ";
            this.btnFormNext.UseVisualStyleBackColor = true;
            this.btnFormNext.Click += new System.EventHandler(this.btnFormNext_Click);
            // 
            // btnFormBack
            // 
            this.btnFormBack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFormBack.Location = new System.Drawing.Point(308, 3);
            this.btnFormBack.Name = "btnFormBack";
            this.btnFormBack.Size = new System.Drawing.Size(69, 23);
            this.btnFormBack.TabIndex = 1;
            this.btnFormBack.Text = "戻る";
            this.btnFormBack.UseVisualStyleBackColor = true;
            this.btnFormBack.Click += new System.EventHandler(this.btnFormBack_Click_1);
            // 
            // colMark
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.DarkSlateGray;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.DarkSlateGray;
            this.colMark.DefaultCellStyle = dataGridViewCellStyle3;
            this.colMark.HeaderText = "";
            this.colMark.Name = "colMark";
            this.colMark.ReadOnly = true;
            this.colMark.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colMark.Width = 20;
            // 
            // colPageName
            // 
            this.colPageName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ScrollBar;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colPageName.DefaultCellStyle = dataGridViewCellStyle4;
            this.colPageName.HeaderText = "";
            this.colPageName.Name = "colPageName";
            this.colPageName.ReadOnly = true;
            this.colPageName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // WizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 482);
            this.Controls.Add(this.tlpBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardForm";
            this.Text = "Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardForm_FormClosing);
            this.Load += new System.EventHandler(this.WizardForm_Load);
            this.tlpBase.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPageName)).EndInit();
            this.tlpButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// pagePanel hosts the pages, dgvPageName is the navigation grid (colMark holds the ● and
        /// colPageName holds names and arrows), and tlpButton holds Back, Next and Cancel.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private System.Windows.Forms.Panel pagePanel;
        private System.Windows.Forms.DataGridView dgvPageName;
        private System.Windows.Forms.TableLayoutPanel tlpButton;
        private System.Windows.Forms.Button btnFormCancel;
        private System.Windows.Forms.Button btnFormNext;
        private System.Windows.Forms.Button btnFormBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMark;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPageName;
    }
}
