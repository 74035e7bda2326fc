/*
 * Shows one device's per-unit settings as a single-column grid with one row per enumRow value,
 * filled from public properties the caller sets before showing the dialog. On Load it gives empty
 * properties their defaults and turns the integer settings into display texts. It then builds
 * combo cells, and decides which rows are visible or read-only from the parent, sensor, MODBUS and
 * mesh flags and from the child type text. Finally it writes the values into the grid and keeps a
 * snapshot of them. CellValidating checks typed text row by row, and CellClick opens combo lists.
 * OK copies the grid back into the properties, mapping some combo texts to 0 or 1, and FormClosing
 * asks for confirmation or warns about edits that differ from the snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace ZENRIRIO
{
    /// <summary>
    /// 個別設定ダイアログ
    /// </summary>
    public partial class IndividualSetting : Form
    {
        #region Enum
        /// <summary>
        /// 個別設定一覧表のインデックス
        /// </summary>
        private enum enumRow
        {
            /// <summary>
            /// 動作
            /// </summary>
            EN_OPERATION,
            /// <summary>
            /// 無線送信間隔
            /// </summary>
            EN_SEND_INTERVAL,
            /// <summary>
            /// 無線タイムアウト(分)
            /// </summary>
            EN_ERROR_TIMEOUT_SENSOR,
            /// <summary>
            /// 無線タイムアウト(秒)
            /// </summary>
            EN_ERROR_TIMEOUT_LEGACY,
            /// <summary>
            /// エラー時のデータ
            /// </summary>
            EN_ERROR_DATA,
            /// <summary>
            /// エラー端子出力
            /// </summary>
            EN_ERROR_OUTPUT,
            /// <summary>
            /// 無線出力電力
            /// </summary>
            EN_OUTPUT_ELEC,
            /// <summary>
            /// 配線エラー判定時間
            /// </summary>
            EN_WIRE_TIMEOUT,
            /// <summary>
            /// ユニット動作点
            /// </summary>
            EN_UNIT_OPERATE_SET,
            /// <summary>
            /// 電池駆動メッシュ方式
            /// </summary>
            EN_BATTERY_DRIVEMESH_SYSTEM,
            /// <summary>
            /// 出力機能切替
            /// </summary>
            EN_OUTPUT_FUNCTION_SWICH,
            /// <summary>
            /// 温度データオフセット
            /// </summary>
            EN_TEMP_OFFSET,
            /// <summary>
            /// 湿度データオフセット
            /// </summary>
            EN_HUMID_OFFSET,
        };
        #endregion

        #region Const
        /// <summary>
        /// タイムアウトの最小値
        /// </summary>
        private const float m_TimeOutMin = 0.0F;
        /// <summary>
        /// タイムアウトの最大値
        /// </summary>
        private const float m_TimeOutMax = 999.9F;
        #endregion

        #region 親局種類文字定義
        /// <summary>
        /// ダイアログボックスの共通名称
        /// </summary>
        private string strDialogCommonTitle = ResourcesDat.Instance.GetResource("SWL90_UTILITY");
        #endregion

        #region 子局種類文字定義
        /// <summary>
        /// 親局
        /// </summary>
        private string strMaster = ResourcesDat.Instance.GetResource("SWL90_MASTER_STATION");
        /// <summary>
        /// SWL90-R4ML
        /// </summary>
        private string strR4ML = ResourcesDat.Instance.GetResource("SWL90_R4ML_SLAVE_RELAY_STATION");
        /// <summary>
        /// SN001(ルータ)
        /// </summary>
        private string strSN001_Router = ResourcesDat.Instance.GetResource("SWL90_TH1_RELAY_STATION");
        /// <summary>
        /// SN001(終端)
        /// </summary>
        private string strSN001_EndDevice = ResourcesDat.Instance.GetResource("SWL90_TH1E_SLAVE");
        /// <summary>
        /// SN001(ルータ)(システム情報)
        /// </summary>
        private string strSN001_RouterSystem = ResourcesDat.Instance.GetResource("SWL90_TH1_RELAY_STATION_SYS_INFO");
        /// <summary>
        /// SN001(終端)(システム情報)
        /// </summary>
        private string strSN001_EndDeviceSystem = ResourcesDat.Instance.GetResource("SWL90_TH1_SLAVE_STATION_SYS_INFO");
        /// <summary>
        /// 【m_strPL3_Router】
        /// 子局・中継局タイプ(PL3ルータ)
        /// </summary>
        private string m_strPL3_Router = ResourcesDat.Instance.GetResource("SWL90_PL3_SLAVE_RELAY_STATION");

        /// <summary>
        /// 【m_strPL3_EndDevice】
        /// 子局・中継局タイプ(PL3子機)
        /// </summary>
        private string m_strPL3_EndDevice = ResourcesDat.Instance.GetResource("SWL90_PL3_SLAVE");
        #endregion

        #region 変数宣言
        /// <summary>
        /// 【strOperation】
        /// 動作
        /// </summary>
        public string strOperation { get; set; }
        /// <summary>
        /// 【strParameter】
        /// 子局番号
        /// </summary>
        public string strParameter { get; set; }
        /// <summary>
        /// 【strChildType】
        /// ユニットタイプ
        /// </summary>
        public string strChildType { get; set; }
        /// <summary>
        /// 【strSendInterval】
        /// 無線送信間隔
        /// </summary>
        public string strSendInterval { get; set; }
        /// <summary>
        /// エラータイムアウト
        /// </summary>
        public string strErrorTimeout { get; set; }
        /// <summary>
        /// エラー時のデータ
        /// </summary>
        public string strErrorData { get; set; }
        /// <summary>
        /// エラー端子出力
        /// </summary>
        public string strErrorOutput { get; set; }
        /// <summary>
        /// 無線出力電力
        /// </summary>
        public string strOutputElec { get; set; }
        /// <summary>
        /// 【strParentSendInterval】
        /// 親局送信間隔
        /// </summary>
        public string strParentSendInterval { get; set; }
        /// <summary>
        /// 【strDelayTimer】
        /// 遅延タイマ
        /// </summary>
        public string strDelayTimer { get; set; }
        /// <summary>
        /// 【strIODelay】
        /// 入出力点遅延時間
        /// </summary>
        public string strIODelay { get; set; }
        /// <summary>
        /// 【strWireTimeout】
        /// 配線エラー判定時間
        /// </summary>
        public string strWireTimeout { get; set; }
        /// <summary>
        /// 【strUnitOperateSet】
        /// ユニット動作点
        /// </summary>
        public string strUnitOperateSet;
        /// <summary>
        /// 【intUnitOperateSet】
        /// ユニット動作点
        /// </summary>
        public int intUnitOperateSet { get; set; }
        /// <summary>
        /// 【strBatteryDriveMeshSystem】
        /// 電池駆動メッシュ方式
        /// </summary>
        private string strBatteryDriveMeshSystem;
        /// <summary>
        /// 【intBatteryDriveMeshSystem】
        /// 電池駆動メッシュ方式
        /// </summary>
        public int intBatteryDriveMeshSystem { get; set; }
        /// <summary>
        /// 【strOutputFunctionSwich】
        /// 出力機能切替
        /// </summary>
        private string strOutputFunctionSwich;
        /// <summary>
        /// 【intOutputFunctionSwich】
        /// 出力機能切替
        /// </summary>
        public int intOutputFunctionSwich { get; set; }
        /// <summary>
        /// 【strTempOffset】
        /// 温度データオフセット
        /// </summary>
        public string strTempOffset { get; set; }
        /// <summary>
        /// 【strHumidOffset】
        /// 湿度データオフセット
        /// </summary>
        public string strHumidOffset { get; set; }
        /// <summary>
        /// 【boParent】
        /// 親局選択フラグ
        /// </summary>
        public bool boParent { get; set; }
        /// <summary>
        /// 【boSensorType】
        /// センサタイプ選択
        /// </summary>
        public bool boSensorType { get; set; }
        /// <summary>
        /// 【boMesh】
        /// メッシュタイプ選択
        /// </summary>
        public bool boMesh { get; set; }
        /// <summary>
        /// 【boPulse】
        /// パルスタイプ選択
        /// </summary>
        public bool boPulse { get; set; }
        /// <summary>
        /// 【boModbus】
        /// MODBUSタイプ選択
        /// </summary>
        public bool boModbus { get; set; }
        /// <summary>
        ///【th1】
        /// TH1選択
        /// </summary>
        private bool boTh1 = false;
        /// <summary>
        ///【boPL3】
        /// PL3選択
        /// </summary>
        private bool boPL3 = false;
        #endregion

        #region クラス変数
        /// <summary>
        /// 各行の初期値
        /// </summary>
        private List<string> _InitValues = new List<string>();
        /// <summary>
        /// ツールチップ
        /// </summary>
        private ToolTip ToolTip;
        #endregion

        #region ヘルプキーワード
        /// <summary>
        /// ヘルプメニュー管理クラス
        /// </summary>
        private HelpMenuManager m_HelpMenuManager = null;
        /// <summary>
        /// 行ヘッダーインデックスとヘルプキーワードを結びつける辞書
        /// </summary>
        Dictionary<int, string> m_RowIndexAndKeywordHeader = new Dictionary<int, string>()
        {
            {0, "Keyword/個別設定/動作.htm"},
            {1, "Keyword/個別設定/無線送信間隔(分秒).htm"},
            {2, "Keyword/個別設定/無線タイムアウト時間(分).htm"},
            {3, "Keyword/個別設定/無線ﾀｲﾑｱｳﾄ時間(秒).htm"},
            {4, "Keyword/個別設定/ｴﾗｰ時のﾃﾞｰﾀ.htm"},
            {5, "Keyword/個別設定/ｴﾗｰ端子出力.htm"},
            {6, "Keyword/個別設定/無線出力電力.htm"},
            {7, "Keyword/個別設定/エラー遅延時間(パソコン～親局間).htm"},
            {9, "Keyword/個別設定/電池駆動メッシュ方式.htm"},
            {10, "Keyword/個別設定/出力機能切り替え.htm"},
            {11, "Keyword/個別設定/温度データオフセット(℃).htm"},
            {12, "Keyword/個別設定/湿度データオフセット.htm"},

        };
        /// <summary>
        /// 行 と ヘルプキーワードを結びつける辞書
        /// </summary>
        Dictionary<int, string> m_RowIndexAndKeywordData = new Dictionary<int, string>()
        {
            {0, "Keyword/個別設定/動作.htm"},
            {1, "Keyword/個別設定/無線送信間隔(分秒).htm"},
            {2, "Keyword/個別設定/無線タイムアウト時間(分).htm"},
            {3, "Keyword/個別設定/無線ﾀｲﾑｱｳﾄ時間(秒).htm"},
            {4, "Keyword/個別設定/ｴﾗｰ時のﾃﾞｰﾀ.htm"},
            {5, "Keyword/個別設定/ｴﾗｰ端子出力.htm"},
            {6, "Keyword/個別設定/無線出力電力.htm"},
            {7, "Keyword/個別設定/エラー遅延時間(パソコン～親局間).htm"},
            {9, "Keyword/個別設定/電池駆動メッシュ方式.htm"},
            {10, "Keyword/個別設定/出力機能切り替え.htm"},
            {11, "Keyword/個別設定/温度データオフセット(℃).htm"},
            {12, "Keyword/個別設定/湿度データオフセット.htm"},

        };
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IndividualSetting()
        {
            // Builds the designer controls first; SetResource and the grid setup below use
            // lblParameter, btnCancel and dgvIndividual, which exist only after this call.
            InitializeComponent();

            // Replaces the designer's fixed captions with resource texts, so the title, both
            // labels and the Cancel caption follow the loaded resources.
            SetResource();

            // The grid gets exactly one unnamed column; every later dgvIndividual[0, row] access,
            // the width of 239 set in Load and the tooltips all refer to this column 0.
            dgvIndividual.Columns.Add("", "");
            // Adds one row per enumRow member, 13 in all, so row N is the setting of enum value N
            // (EN_OPERATION is row 0, EN_HUMID_OFFSET row 12); Load, CellValidating and
            // btnOk_Click all index rows by these numbers.
            dgvIndividual.Rows.Add(Enum.GetValues(typeof(enumRow)).Length);

            // Clears the pulse flag at construction; a caller can still set it afterwards, as long
            // as it does so before the dialog is shown.
            boPulse = false;
        }
        #endregion

        #region SetResource
        /// <summary>
        /// リソースをフォームにセットする
        /// </summary>
        private void SetResource()
        {
            // The designer sets the title and captions to fixed Japanese text; these lines swap
            // them for resource texts, while btnOk keeps its designer caption "OK".
            this.Text = ResourcesDat.Instance.GetResource("PERSONAL_SETTINGS");                                                            /* 個別設定                 */
            lblParameter.Text = ResourcesDat.Instance.GetResource("SLAVE_STATION_NUMBER");                                                 /* 子局番号                 */
            lblChildType.Text = ResourcesDat.Instance.GetResource("UNIT_TYPE");                                                            /* ユニットタイプ           */
            btnCancel.Text = ResourcesDat.Instance.GetResource("CANCEL_STRING");                                                           /* キャンセル               */
        }
        #endregion

        #region IndividualSetting_Load 個別設定画面ロード時処理
        /// <summary>
        /// 個別設定画面ロード時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndividualSetting_Load(object sender, EventArgs e)
        {
            // Row header captions follow the enumRow order, from row 0 to row 12, so a new enum
            // member needs a caption line here at its matching index.
            dgvIndividual.Rows[0].HeaderCell.Value = ResourcesDat.Instance.GetResource("BEHAVIOR");                                              /* 動作                               */
            dgvIndividual.Rows[1].HeaderCell.Value = ResourcesDat.Instance.GetResource("WIRELESS_TRANSMISSION_INTERVAL_MINSEC");                 /* 無線送信間隔(分:秒)                 */
            dgvIndividual.Rows[2].HeaderCell.Value = ResourcesDat.Instance.GetResource("RADIO_TIME_OUT_PERIOD");                                 /* 無線タイムアウト(分)                 */
            dgvIndividual.Rows[3].HeaderCell.Value = ResourcesDat.Instance.GetResource("RADIO_TIME_OUT_PERIOD_SEC_POLLING");                     /* 無線ﾀｲﾑｱｳﾄ時間(秒)                 */
            dgvIndividual.Rows[4].HeaderCell.Value = ResourcesDat.Instance.GetResource("ERROR_DATA");                                            /* エラー時のデータ                     */
            dgvIndividual.Rows[5].HeaderCell.Value = ResourcesDat.Instance.GetResource("THE_OUTPUT_OF_THE_ERROR_TERMINAL");                      /* エラー端子出力                       */
            dgvIndividual.Rows[6].HeaderCell.Value = ResourcesDat.Instance.GetResource("RADIO_OUTPUT_POWER");                                     /* 無線出力電力                         */
            dgvIndividual.Rows[7].HeaderCell.Value = ResourcesDat.Instance.GetResource("ERROR_DELAY_TIME");                                      /* エラー遅延時間(パソコン～親局間))        */
            // Row 8 gets a caption, but neither help dictionary has key 8 and SetToolTip sets no
            // tip for it, so this row has no help link or tooltip.
            dgvIndividual.Rows[8].HeaderCell.Value = ResourcesDat.Instance.GetResource("UNIT_OPERATION_POINT");                                  /* ユニット動作点                       */
            dgvIndividual.Rows[9].HeaderCell.Value = ResourcesDat.Instance.GetResource("BATTER_MESH_METHOD");                                    /* 電池駆動メッシュ方式                 */
            dgvIndividual.Rows[10].HeaderCell.Value = ResourcesDat.Instance.GetResource("OUTPUT_FUNC_SWITCH");                                   /* 出力機能切替                         */
            dgvIndividual.Rows[11].HeaderCell.Value = ResourcesDat.Instance.GetResource("TEMPERATURE_OFFSET");                                   /* 温度データオフセット                 */
            dgvIndividual.Rows[12].HeaderCell.Value = ResourcesDat.Instance.GetResource("HUMIDITY_OFFSET");                                      /* 湿度データオフセット                 */

            // 行の高さ設定
            foreach (int rownum in Enum.GetValues(typeof(enumRow)))
            {
                // Each row gets one fifteenth of the grid's client height by integer division; for
                // a client height of 510 pixels every row is 34 pixels, so the 13 rows fit with
                // space to spare.
                DataGridViewRow dr = this.dgvIndividual.Rows[rownum];
                Size sz = this.dgvIndividual.ClientSize;
                dr.Height = sz.Height / 15;
                // Sets a 14-point font on every row; rows 4, 6, 8, 9 and 10 are set back to 11
                // points further down after their combo cells are built, so this loop must run
                // before those lines.
                this.dgvIndividual.Rows[rownum].DefaultCellStyle.Font = new Font(this.dgvIndividual.Font.Name, 14);
            }

            // 行ヘッダー フォントサイズ
            this.dgvIndividual.RowHeadersDefaultCellStyle.Font = new Font(this.dgvIndividual.RowHeadersDefaultCellStyle.Font.FontFamily, 11F);

            // 行ヘッダー 幅指定
            this.dgvIndividual.RowHeadersWidth = 240;
            // With the 240-pixel row header, the single data column brings the total to 479
            // pixels, inside the 481-pixel grid width set in the designer.
            this.dgvIndividual.Columns[0].Width = 239;

            // どこにもセットしていない場合は規定値をセット
            strSendInterval = string.IsNullOrEmpty(strSendInterval) ? ("01:00") : strSendInterval;
            // Each default applies only when the caller left the property null or empty, and any
            // value passed in is kept; an unset send interval shows as "01:00", which is 60
            // seconds and passes bCheckMinute_Second, and an unset error timeout shows as "0".
            strErrorTimeout = string.IsNullOrEmpty(strErrorTimeout) ? ("0") : strErrorTimeout;
            if (boParent == true)
            {
                // A parent defaults to the bit-clear/word-hold text, which only the parent's
                // error-data list below offers, and a child station defaults to the plain clear
                // text that both lists contain, so the default always matches an item of the combo
                // cell built for that case.
                strErrorData = string.IsNullOrEmpty(strErrorData) ? (ResourcesDat.Instance.GetResource("BIT_CLEAR_WORD_HOLD")) : strErrorData;
            }
            else
            {
                strErrorData = string.IsNullOrEmpty(strErrorData) ? (ResourcesDat.Instance.GetResource("CLEAR_STRING_HALF_SIZE")) : strErrorData;
            }
            // The b-contact default is one of the three error-output choices given to row 5 in
            // both branches below.
            strErrorOutput = string.IsNullOrEmpty(strErrorOutput) ? (ResourcesDat.Instance.GetResource("B_CONTACT")) : strErrorOutput;
            // "10mW" equals the middle entry of the power list built below for row 6.
            strOutputElec = string.IsNullOrEmpty(strOutputElec) ? ("10mW") : strOutputElec;
            strParentSendInterval = string.IsNullOrEmpty(strParentSendInterval) ? ("01") : strParentSendInterval;
            strDelayTimer = string.IsNullOrEmpty(strDelayTimer) ? ("1") : strDelayTimer;
            strIODelay = string.IsNullOrEmpty(strIODelay) ? ("01") : strIODelay;
            // "0.0" lies inside the 0.0 to 999.9 range that CellValidating checks for row 7.
            strWireTimeout = string.IsNullOrEmpty(strWireTimeout) ? ("0.0") : strWireTimeout;
            // Integer settings become combo texts: 0 picks the first choice and any other value
            // the second; btnOk_Click maps back with 0 for the first text and 1 otherwise, so an
            // incoming 5 returns as 1.
            if (intUnitOperateSet == 0)
            {
                strUnitOperateSet = ResourcesDat.Instance.GetResource("SLAVE_STATION"); /* 子局               */
            }
            else
            {
                strUnitOperateSet = ResourcesDat.Instance.GetResource("SLAVE_RELAY_STATION"); /* 子局/中継局        */
            }

            // Same 0-or-other mapping for the battery mesh setting, using the two texts that row
            // 9's combo cell lists.
            if (intBatteryDriveMeshSystem == 0)
            {
                strBatteryDriveMeshSystem = ResourcesDat.Instance.GetResource("START_UP_MESH");        /* 起動毎メッシュ構築   */
            }
            else
            {
                strBatteryDriveMeshSystem = ResourcesDat.Instance.GetResource("MOTION_MESH");          /* 動作毎メッシュ構築   */
            }

            // Same mapping for the output function switch, using the two texts of row 10's combo
            // cell.
            if (intOutputFunctionSwich == 0)
            {
                strOutputFunctionSwich = ResourcesDat.Instance.GetResource("ERROR_OUTPUT");            /* 異常時伝送出力       */
            }
            else
            {
                strOutputFunctionSwich = ResourcesDat.Instance.GetResource("ALARM_OUTPUT_TRANSIENT");  /* 異常出力             */
            }

            // Offsets default to "0", which lies inside the -99.9 to 99.9 range checked for rows
            // 11 and 12.
            strTempOffset = string.IsNullOrEmpty(strTempOffset) ? ("0") : strTempOffset;
            strHumidOffset = string.IsNullOrEmpty(strHumidOffset) ? ("0") : strHumidOffset;


            // 【m_strPL3_Router】 子局・中継局タイプがPL3ルータ はPL3とする。
            // 【m_strPL3_EndDevice】 子局・中継局タイプがPL3子機 はPL3とする。
            if (strChildType == m_strPL3_Router || strChildType == m_strPL3_EndDevice)
            {
                // The type flags come from exact string comparison with resource texts, so the
                // caller must pass strChildType as the very text these resources return; any other
                // text leaves boPL3 and boTh1 false. Both flags must be set before the visibility
                // block below reads them.
                boPL3 = true;
            }

            // SN001の場合TH1フラグを立てる
            if (strChildType == strSN001_Router || strChildType == strSN001_EndDevice || strChildType == strSN001_RouterSystem || strChildType == strSN001_EndDeviceSystem)
            {
                // Any of the four SN001 texts sets boTh1, and in the visibility block below that
                // hides rows 3 to 10.
                boTh1 = true;
            }

            // 動作選択一覧作成(親局以外)
            if (boParent == false)
            {
                // Only non-parent stations get a combo cell in row 0; for a parent the row keeps
                // its plain text cell, is hidden and gets no value.
                DataGridViewComboBoxCell cbc1 = new DataGridViewComboBoxCell();
                cbc1.Items.AddRange(new object[] {
                    ResourcesDat.Instance.GetResource("NORMAL_STATION"),                                                                             /* 通常局           */
                    ResourcesDat.Instance.GetResource("RESERVED_STATION") });                                                                        /* 予約局           */
                // Assigning a new cell object to dgvIndividual[column, row] replaces that row's
                // default text cell with the combo cell.
                dgvIndividual[0, 0] = cbc1;
            }
            // エラー時のデータ一覧作成
            DataGridViewComboBoxCell cbc2 = new DataGridViewComboBoxCell();
            // Parents choose among four error-data modes; child stations choose only between clear
            // and hold.
            if (boParent == true)
            {
                cbc2.Items.AddRange(new object[] {
                    ResourcesDat.Instance.GetResource("CLEAR_STRING_HALF_SIZE"),                                                                         /* クリア           */
                    ResourcesDat.Instance.GetResource("HOLD_STRING_HALF_SIZE"),                                                                          /* ホールド         */
                    ResourcesDat.Instance.GetResource("BIT_CLEAR_WORD_HOLD"),                                                                            /* bitクリアワードホールド      */
                    ResourcesDat.Instance.GetResource("WORD_CLEAR_BIT_HOLD") });                                                                         /* ワードクリアbitホールド      */
            }
            else
            {
                cbc2.Items.AddRange(new object[] {
                    ResourcesDat.Instance.GetResource("CLEAR_STRING_HALF_SIZE"),                                                                         /* クリア           */
                    ResourcesDat.Instance.GetResource("HOLD_STRING_HALF_SIZE") });                                                                       /* ホールド         */
            }
            dgvIndividual[0, 4] = cbc2;
            // Combo rows use an 11-point font, overriding the 14 points set by the loop above.
            dgvIndividual.Rows[4].DefaultCellStyle.Font = new Font(this.dgvIndividual.Font.Name, 11);

            // エラー端子出力選択一覧作成(親局以外)
            if (boParent == false)
            {
                DataGridViewComboBoxCell cbc3 = new DataGridViewComboBoxCell();
                cbc3.Items.AddRange(new object[] {
                    ResourcesDat.Instance.GetResource("LIVE_SIGNAL"),                                                                                /* 活線信号         */
                    ResourcesDat.Instance.GetResource("A_CONTACT"),                                                                                  /* a接点            */
                    ResourcesDat.Instance.GetResource("B_CONTACT") });                                                                               /* b接点            */
                // Both this branch and the parent branch below give row 5 the same three choices;
                // only one of them runs, depending on boParent.
                dgvIndividual[0, 5] = cbc3;
            }

            // エラー端子出力選択一覧作成(親局)
            if (boParent == true)
            {
                DataGridViewComboBoxCell cbc8 = new DataGridViewComboBoxCell();
                cbc8.Items.AddRange(new object[] {
                    ResourcesDat.Instance.GetResource("LIVE_SIGNAL"),                                                                                /* 活線信号         */
                    ResourcesDat.Instance.GetResource("A_CONTACT"),                                                                                  /* a接点            */
                    ResourcesDat.Instance.GetResource("B_CONTACT") });                                                                               /* b接点            */
                dgvIndividual[0, 5] = cbc8;
            }
            // 無線出力電力一覧作成
            DataGridViewComboBoxCell cbc4 = new DataGridViewComboBoxCell();
            // The power levels are fixed literals, not resources, so strOutputElec must equal one
            // of these three texts exactly.
            cbc4.Items.AddRange(new object[] {
                "1mW",
                "10mW",
                "20mW" });
            dgvIndividual[0, 6] = cbc4;
            dgvIndividual.Rows[6].DefaultCellStyle.Font = new Font(this.dgvIndividual.Font.Name, 11);

            // ユニット動作点一覧作成
            DataGridViewComboBoxCell cbc5 = new DataGridViewComboBoxCell();
            cbc5.Items.AddRange(new object[] {
                ResourcesDat.Instance.GetResource("SLAVE_STATION"),
                ResourcesDat.Instance.GetResource("SLAVE_RELAY_STATION") });
            // Row 8 always gets the two unit-operation choices; its value comes from
            // intUnitOperateSet through strUnitOperateSet above.
            dgvIndividual[0, 8] = cbc5;
            dgvIndividual.Rows[8].DefaultCellStyle.Font = new Font(this.dgvIndividual.Font.Name, 11);

            // 電池駆動メッシュ方式一覧作成
            DataGridViewComboBoxCell cbc6 = new DataGridViewComboBoxCell();
            cbc6.Items.AddRange(new object[] {
                ResourcesDat.Instance.GetResource("START_UP_MESH"),
                ResourcesDat.Instance.GetResource("MOTION_MESH") });
            dgvIndividual[0, 9] = cbc6;
            dgvIndividual.Rows[9].DefaultCellStyle.Font = new Font(this.dgvIndividual.Font.Name, 11);

            // 出力機能切替一覧作成
            DataGridViewComboBoxCell cbc7 = new DataGridViewComboBoxCell();
            cbc7.Items.AddRange(new object[] {
                ResourcesDat.Instance.GetResource("ERROR_OUTPUT"),
                ResourcesDat.Instance.GetResource("ALARM_OUTPUT_TRANSIENT") });
            dgvIndividual[0, 10] = cbc7;
            dgvIndividual.Rows[10].DefaultCellStyle.Font = new Font(this.dgvIndividual.Font.Name, 11);

            // 個別設定の表示設定　非表示設定
            {
                // 動作 は親局毎に表示
                dgvIndividual.Rows[0].Visible = !boParent;

                //【m_strPL3_Router】
                // 無線送信間隔(分秒) は 親局・PL3以外のSWL90-AM4,SWL90-T4旧型,SWL90-R4Lにてパルス・アナログの場合のみ表示、それ以外は表示しない
                dgvIndividual.Rows[1].Visible = (!boParent && boModbus);

                //無線送信間隔(分秒) と 無線タイムアウト(分) が重複表示できないので個別に対応。
                if (!boParent && !boTh1 && !boPL3)
                {
                    // 配置がIVMⅢオプション特性設定画面の無線送信間隔 に似ているのでReadonlyの体裁に合わせる。
                    dgvIndividual.Rows[1].ReadOnly = true;
                    // A non-parent unit that is neither TH1 nor PL3 sees row 1 as read-only and
                    // grey; both the normal and the selection back colors are set so the cell
                    // looks the same when focused.
                    dgvIndividual[0, 1].Style.BackColor = Color.LightGray;
                    dgvIndividual[0, 1].Style.SelectionBackColor = Color.LightGray;
                }

                //無線タイムアウト(分) 親局以外のデバイスのセンサタイプはタイムアウト(分)を表示
                //【m_strPL3_Router】
                dgvIndividual.Rows[2].Visible = (boSensorType == true && boParent == false && boPL3 == false);

                // 無線タイムアウト(秒)は センサタイプ以外の場合に表示
                dgvIndividual.Rows[3].Visible = !boSensorType;

                // TH1が選択されている場合、すべてのコンボボックスは非表示にする(TH1個別設定画面は、無線送信間隔のみ表示)
                if (boTh1 == true)
                {
                    // For TH1 types rows 3 to 10 are all hidden, overriding the row 3 rule above;
                    // rows 11 and 12 are handled only in the else branch, so for TH1 they keep
                    // their default visibility.
                    dgvIndividual.Rows[3].Visible = false;
                    dgvIndividual.Rows[4].Visible = false;
                    dgvIndividual.Rows[5].Visible = false;
                    dgvIndividual.Rows[6].Visible = false;
                    dgvIndividual.Rows[7].Visible = false;
                    dgvIndividual.Rows[8].Visible = false;
                    dgvIndividual.Rows[9].Visible = false;
                    dgvIndividual.Rows[10].Visible = false;
                }
                else
                {
                    // エラー遅延時間は親局のみ表示
                    dgvIndividual.Rows[7].Visible = boParent;

                    // ユニット動作点は子局のみ表示
                    dgvIndividual.Rows[8].Visible = boSensorType;

                    // エラー時のデータは一般AI(MODBUS)のみ表示
                    dgvIndividual.Rows[4].Visible = boModbus;

                    // ユニット動作点は表示しない(ロジックで非表示タイプの場合は使用しないので表示しない)
                    dgvIndividual.Rows[8].Visible = false;

                    // 電池駆動メッシュ方式は新型のみ表示
                    dgvIndividual.Rows[9].Visible = (boMesh == true && boPL3 == true);

                    // 出力機能切替はSWL90-AM4（PL3）のみ表示
                    dgvIndividual.Rows[10].Visible = (strChildType == m_strPL3_Router); // SWL90-AM4(PL3)

                    // オフセットもどき
                    if (boParent == true || boPL3 == true || boModbus == false)
                    {
                        // Offset rows are hidden for parents, for PL3 types and for units that are
                        // not MODBUS; in every other case they stay visible but read-only.
                        dgvIndividual.Rows[11].Visible = false;
                        dgvIndividual.Rows[12].Visible = false;
                    }
                    else
                    {
                        // ReadOnly with matching grey back and selection colors gives the offset
                        // rows the same read-only look as row 1.
                        dgvIndividual.Rows[11].ReadOnly = true;
                        dgvIndividual[0, 11].Style.BackColor = Color.LightGray;
                        dgvIndividual[0, 11].Style.SelectionBackColor = Color.LightGray;

                        dgvIndividual.Rows[12].ReadOnly = true;
                        dgvIndividual[0, 12].Style.BackColor = Color.LightGray;
                        dgvIndividual[0, 12].Style.SelectionBackColor = Color.LightGray;
                    }
                }
            }

            // Only null falls back to the master station text; an empty string is not null and
            // shows as empty.
            if (strChildType == null)
            {
                // 子局種別が入っていない場合は親局とする
                txtChildType.Text = strMaster;
            }
            else
            {
                txtChildType.Text = strChildType;
            }

            // 個別設定の表示値を初期化
            txtParameter.Text = strParameter;
            // Values are written after the combo cells and the visibility rules are in place, so
            // each combo value lands in a cell whose item list already exists.
            dgvIndividual[0, 1].Value = strSendInterval;
            // The one error-timeout value goes to row 2 for sensor types and to row 3 otherwise;
            // btnOk_Click reads it back from the same row with the same test, and the other row
            // gets no value.
            if (boSensorType == true)
            {
                dgvIndividual[0, 2].Value = strErrorTimeout;
            }
            else
            {
                dgvIndividual[0, 3].Value = strErrorTimeout;
            }
            if (boParent == false)
            {
                // Row 0 is filled only for non-parent stations, which matches the combo cell
                // created above.
                dgvIndividual[0, 0].Value = strOperation;
            }
            dgvIndividual[0, 4].Value = strErrorData;
            dgvIndividual[0, 5].Value = strErrorOutput;
            dgvIndividual[0, 6].Value = strOutputElec;
            dgvIndividual[0, 7].Value = strWireTimeout;
            dgvIndividual[0, 8].Value = strUnitOperateSet;
            dgvIndividual[0, 9].Value = strBatteryDriveMeshSystem;
            dgvIndividual[0, 10].Value = strOutputFunctionSwich;
            dgvIndividual[0, 11].Value = strTempOffset;
            dgvIndividual[0, 12].Value = strHumidOffset;

            // PL3 types other than the PL3 router hide rows 4 and 5 again here, after the
            // visibility block, which overrides the MODBUS rule for row 4 and the default
            // visibility of row 5.
            if (boPL3 == true && strChildType != m_strPL3_Router) //SWL90-AM4
            {
                dgvIndividual.Rows[4].Visible = false;
                dgvIndividual.Rows[5].Visible = false;
            }


            // 個別設定画面のヘルプリンク設定
            SetHelp();

            // 個別設定画面のツールチップ設定
            SetToolTip();

            //---------------------
            // InitValues
            //---------------------
            for (int rowIndex = 0; rowIndex < dgvIndividual.RowCount; rowIndex++)
            {
                // The snapshot is taken last, once every value is in place, so FormClosing
                // compares later edits with exactly what the user first saw; Convert.ToString
                // turns a null cell value into an empty string, so an unset cell and an empty one
                // compare equal.
                _InitValues.Add(Convert.ToString(dgvIndividual[0, rowIndex].Value));
            }

        }
        #endregion


        #region SetHelp
        /// <summary>
        /// ヘルプ初期化
        /// </summary>
        private void SetHelp()
        {
            // ヘルプメニュー管理クラスの作成
            if (m_HelpMenuManager == null)
            {
                // The manager is created only on the first call; later calls reuse it and reset it
                // with Clear before the grid cells are registered again.
                m_HelpMenuManager = new HelpMenuManager(this);
            }

            // ヘルプメニュー管理クラスを初期化する
            m_HelpMenuManager.Clear();

            // DataGridViewにヘルプ処理を追加する
            SetHelpDataGridView();
        }
        #endregion

        #region SetHelpDataGridView
        /// <summary>
        /// ヘルプ初期化(DataGridView)
        /// </summary>
        private void SetHelpDataGridView()
        {
            //対象のDataGridViewに含まれるすべてのセルコントロールに処理を反映させる
            for (int rowIndex = 0; rowIndex < dgvIndividual.RowCount; rowIndex++)
            {
                // Header cells and data cells are registered from two dictionaries with identical
                // entries; a row index missing from them, such as 8, gets no help link.
                if (m_RowIndexAndKeywordHeader.ContainsKey(rowIndex))
                {
                    m_HelpMenuManager.SetHelpControl(dgvIndividual.Rows[rowIndex].HeaderCell, m_RowIndexAndKeywordHeader[rowIndex]);
                }

                if (m_RowIndexAndKeywordData.ContainsKey(rowIndex))
                {
                    //ヘッダーは表示項目のみにフォーカスがあたるようにする
                    for (int colIndex = 0; colIndex < dgvIndividual.ColumnCount; colIndex++)
                    {
                        // The inner loop covers every column, and since the grid has a single
                        // column, the cell at column 0 is the only data cell registered for each
                        // row.
                        m_HelpMenuManager.SetHelpControl(dgvIndividual[colIndex, rowIndex], m_RowIndexAndKeywordData[rowIndex]);
                    }
                }
            }
        }
        #endregion

        #region SetToolTip
        /// <summary>
        /// ツールチップ設定
        /// </summary>
        private void SetToolTip()
        {
            // A new ToolTip is assigned to the field each time this runs; the texts below are set
            // on each cell's own ToolTipText.
            ToolTip = new ToolTip();

            // All tips go on column 0, the grid's only column.
            int intColumn = 0;

            // 動作
            dgvIndividual[intColumn, 0].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_BEHAVIOR");                                  /* 動作設定                 */
            // 無線送信間隔(分秒)
            dgvIndividual[intColumn, 1].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_WIRELESS_TRANSMISSION_INTERVAL_MINSEC");    /* 無線送信間隔(分:秒)          */
            // 無線タイムアウト(分)
            dgvIndividual[intColumn, 2].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_RADIO_TIME_OUT_PERIOD");                    /* 無線タイムアウト時間(分)        */
            // 無線ﾀｲﾑｱｳﾄ時間(秒)
            dgvIndividual[intColumn, 3].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_RADIO_TIME_OUT_PERIOD_SEC_POLLING");         /* 無線ﾀｲﾑｱｳﾄ時間(秒)        */
            // ｴﾗｰ時のﾃﾞｰﾀ
            dgvIndividual[intColumn, 4].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_ERROR_DATA");                                /* エラー時のデータ       */
            // ｴﾗｰ端子出力
            dgvIndividual[intColumn, 5].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_ERROR_DELAY_TIME");
            // 無線出力電力
            dgvIndividual[intColumn, 6].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_RADIO_OUTPUT_POWER");                       /* 無線出力電力      */
            // エラー遅延時間(ﾊﾟｿｺﾝ～親局間)
            dgvIndividual[intColumn, 7].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_ERROR_DELAYED_TIME");
            // 電池駆動メッシュ方式
            dgvIndividual[intColumn, 9].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_BATTER_MESH_METHOD");
            // 出力機能切替
            dgvIndividual[intColumn, 10].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_OUTPUT_FUNC_SWITCH");
            // 温度オフセット
            dgvIndividual[intColumn, 11].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_TEMPERATURE_OFFSET");
            // 湿度オフセット
            dgvIndividual[intColumn, 12].ToolTipText = ResourcesDat.Instance.GetResource("TOOL_TIP_HUMIDITY_OFFSET");

        }
        #endregion

        /// <summary>
        /// 個別設定一覧のセルの入力チェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvIndividual_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Dispatches on the row of the cell being left. Rows 0, 4, 5, 6, 8, 9 and 10 fall to
            // the default case and are not checked. Setting e.Cancel keeps focus in the cell until
            // the text is corrected.
            switch (e.RowIndex)
            {
                // 無線タイムアウト(秒)
                case (int)enumRow.EN_ERROR_TIMEOUT_LEGACY:
                    // Row 3 takes seconds as a decimal: "12.5" passes, while "-0.1" and "1000"
                    // fall outside 0.0 to 999.9 and show MESSAGE_6.
                    try
                    {
                        string str = e.FormattedValue.ToString();
                        // float.Parse uses the current culture and, with its default styles,
                        // accepts a thousands separator, so "1,5" can parse as 15; the comma test
                        // below rejects such text even when the number is in range, and text that
                        // does not parse lands in the catch with the same message.
                        float value = float.Parse(str);
                        // 異常値の場合、メッセージを表示し、元の値にする
                        if (value < m_TimeOutMin ||
                            value > m_TimeOutMax ||
                            str.IndexOf(",") != -1)
                        {
                            MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_6"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); /* 入力値が正しくありません  */
                            e.Cancel = true;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_6"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); /* 入力値が正しくありません  */
                        e.Cancel = true;
                    }
                    break;

                // 無線タイムアウト(分)
                case (int)enumRow.EN_ERROR_TIMEOUT_SENSOR:
                    try
                    {
                        string str = e.FormattedValue.ToString();
                        // Row 2 takes whole minutes from 0 to 250: "2.5" and "abc" throw in
                        // int.Parse and land in the catch, "251" fails the range test, and both
                        // cases show MESSAGE_26.
                        int value = int.Parse(str);
                        // 異常値の場合、メッセージを表示し、元の値にする
                        if (value < 0 ||
                            value > 250)
                        {
                            MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_26"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);   /* 入力値が正しくありません(0-250)  */
                            e.Cancel = true;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_26"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);   /* 入力値が正しくありません(0-250) */
                        e.Cancel = true;
                    }
                    break;

                // 無線送信間隔
                case (int)enumRow.EN_SEND_INTERVAL:
                    {
                        string str = e.FormattedValue.ToString();
                        // Row 1 must be minutes:seconds adding up to 60 to 5999 seconds; anything
                        // else shows MESSAGE_51.
                        if (true == this.bCheckMinute_Second(str))
                        {
                            // OK
                        }
                        else
                        {
                            MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_51"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);   /* 入力値が正しくありません  */
                            e.Cancel = true;
                        }
                    }
                    break;

                // 温度オフセット もどき
                case (int)enumRow.EN_TEMP_OFFSET:
                    // Offsets are checked only when the child type is the SN001 router or
                    // end-device text; for any other type, null included, the handler leaves
                    // without a check.
                    if (strChildType == null || (strChildType != strSN001_Router &&
                                                 strChildType != strSN001_EndDevice))
                    {
                        break;
                    }
                    try
                    {
                        string str = e.FormattedValue.ToString();
                        // The accepted range is -99.9 to 99.9 inclusive, with both bounds parsed
                        // from text by the same culture rules as the input; "-12.3" passes and
                        // "100" shows MESSAGE_18.
                        float value = float.Parse(str);
                        // 異常値の場合、メッセージを表示し、元の値にする
                        float fMinTempOffset = float.Parse("-99.9");
                        float fMaxTempOffset = float.Parse("99.9");

                        if (value < fMinTempOffset || fMaxTempOffset < value)
                        {
                            MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_18"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_18"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    break;

                // 湿度オフセット もどき
                case (int)enumRow.EN_HUMID_OFFSET:
                    // The humidity offset uses the same type gate and range as the temperature
                    // offset, with MESSAGE_28 instead.
                    if (strChildType == null || (strChildType != strSN001_Router &&
                                                 strChildType != strSN001_EndDevice))
                    {
                        break;
                    }
                    try
                    {
                        string str = e.FormattedValue.ToString();
                        float value = float.Parse(str);
                        // 異常値の場合、メッセージを表示し、元の値にする
                        float fMinHumidOffset = float.Parse("-99.9");
                        float fMaxHumidOffset = float.Parse("99.9");

                        if (value < fMinHumidOffset || fMaxHumidOffset < value)
                        {
                            MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_28"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_28"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    break;

                // エラー遅延時間
                case (int)enumRow.EN_WIRE_TIMEOUT:
                    // Only column 0 is checked; any other column index leaves the handler.
                    if (e.ColumnIndex != 0)
                    {
                        break;
                    }
                    try
                    {
                        string strWireTimeout = e.FormattedValue.ToString();
                        // Row 7 uses the same 0.0 to 999.9 range and comma rule as row 3, but
                        // shows its own message, MESSAGE_62.
                        float wired = float.Parse(strWireTimeout);
                        // 異常値の場合、メッセージを表示し、元の値にする
                        if (wired < m_TimeOutMin ||
                            wired > m_TimeOutMax ||
                            strWireTimeout.IndexOf(",") != -1)
                        {
                            MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_62"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); /* 入力値が正しくありません  */
                            e.Cancel = true;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_62"), strDialogCommonTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); /* 入力値が正しくありません  */
                        e.Cancel = true;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// OKボタンクリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // 個別設定画面で変更された内容を受け取る
            if (boParent == false)
            {
                // Each setting is read back from the same row index Load wrote it to, and row 0
                // only for non-parent stations, the only ones that got a value there.
                strOperation = dgvIndividual[0, 0].Value.ToString();
            }
            strSendInterval = dgvIndividual[0, 1].Value.ToString();
            if (boSensorType == true)
            {
                // Mirrors Load: sensor types keep the timeout in row 2, all others in row 3.
                strErrorTimeout = dgvIndividual[0, 2].Value.ToString();
            }
            else
            {
                strErrorTimeout = dgvIndividual[0, 3].Value.ToString();
            }
            strErrorData = dgvIndividual[0, 4].Value.ToString();
            strErrorOutput = dgvIndividual[0, 5].Value.ToString();
            strOutputElec = dgvIndividual[0, 6].Value.ToString();
            strWireTimeout = dgvIndividual[0, 7].Value.ToString();

            // Combo texts turn back into integers: the first choice gives 0 and any other text
            // gives 1, the reverse of the mapping in Load.
            intUnitOperateSet = dgvIndividual[0, 8].Value.ToString() == ResourcesDat.Instance.GetResource("SLAVE_STATION") ? 0 : 1;            /* 子局 */
            intBatteryDriveMeshSystem = dgvIndividual[0, 9].Value.ToString() == ResourcesDat.Instance.GetResource("START_UP_MESH") ? 0 : 1;        /* 起動毎メッシュ構築 */
            intOutputFunctionSwich = dgvIndividual[0, 10].Value.ToString() == ResourcesDat.Instance.GetResource("ERROR_OUTPUT") ? 0 : 1;           /* 異常時伝送出力 */

            // Offsets are read back even when their rows are hidden, and then they keep the value
            // Load wrote.
            strTempOffset = dgvIndividual[0, 11].Value.ToString();
            strHumidOffset = dgvIndividual[0, 12].Value.ToString();

            // btnOk also has DialogResult OK set in the designer; either way FormClosing takes its
            // OK branch, and by then the properties above already hold the grid values.
            DialogResult = DialogResult.OK;
        }

        #region 入力チェック処理
        /// <summary>
        /// 入力チェック処理
        /// </summary>
        /// <remarks>
        /// 引数文字列(分:秒)が60秒以上5999秒以内の入力可能な値であるかをチェックします
        /// </remarks>
        /// <param name="strTarget">分:秒の文字列</param>
        /// <returns>true:OK false:NG</returns>
        private bool bCheckMinute_Second(string strTarget)
        {
            //-----------------
            // local
            //-----------------
            bool flag = false;
            // The split keeps empty parts, so "1:" gives two parts and fails TryParse on the empty
            // one, while "1:2:3" gives three and fails the length test.
            string[] seps = { ":" };

            //-----------------
            // main
            //-----------------
            // 文字列を分割
            string[] arraySplitMinute = strTarget.Split(seps, StringSplitOptions.None);

            // 入力値初期化
            int minute = 0;
            int second = 0;
            int intGetSeconde = 0;

            // Both parts must parse as integers; "01:30" gives minute 1 and second 30.
            if (2 == arraySplitMinute.Length && true == int.TryParse(arraySplitMinute[0], out minute) && true == int.TryParse(arraySplitMinute[1], out second))
            {
                // Seconds must be 0 to 59 and minutes 0 to 99.
                if (0 <= second && 60 > second && 0 <= minute && 100 > minute)
                {
                    // "01:30" gives 90 seconds and passes; "00:59" gives 59 and fails the lower
                    // bound; "99:59" gives 5999, the largest total the range check above allows.
                    intGetSeconde = (second + (minute * 60));

                    // 60以上5999秒以内であることを確認する
                    if (intGetSeconde >= 60 && intGetSeconde <= 5999)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else
                {
                    flag = false;                                                                                                               /* 入力値が正しくありません        */
                }
            }
            else
            {
                flag = false;                                                                                                                   /* 入力値が正しくありません        */
            }
            return (flag);
        }
        /// <summary>
        /// 入力チェック処理
        /// </summary>
        /// <remarks>
        /// 引数文字列(分:秒)が5999秒以内の入力可能な値であるかをチェックします
        /// </remarks>
        /// <param name="strTarget">分:秒の文字列</param>
        /// <returns>true:OK false:NG</returns>
        private bool bCheckMinute_SecondFromZero(string strTarget)
        {
            //-----------------
            // local
            //-----------------
            bool flag = false;
            string[] seps = { ":" };

            //-----------------
            // main
            //-----------------
            // 文字列を分割
            string[] arraySplitMinute = strTarget.Split(seps, StringSplitOptions.None);

            // 入力値初期化
            int minute = 0;
            int second = 0;
            int intGetSeconde = 0;

            // Uses the same split and parse rules as bCheckMinute_Second; only the lower bound on
            // the total differs.
            if (2 == arraySplitMinute.Length && true == int.TryParse(arraySplitMinute[0], out minute) && true == int.TryParse(arraySplitMinute[1], out second))
            {
                if (0 <= second && 60 > second && 0 <= minute && 100 > minute)
                {
                    // "00:00" gives 0 seconds and passes here, unlike in bCheckMinute_Second;
                    // since minutes stop at 99 and seconds at 59, the total never exceeds 5999
                    // once the range check above passes.
                    intGetSeconde = (second + (minute * 60));

                    // 5999秒以内であることを確認する
                    if (intGetSeconde <= 5999)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else
                {
                    flag = false;                                                                                                               /* 入力値が正しくありません        */
                }
            }
            else
            {
                flag = false;                                                                                                                   /* 入力値が正しくありません        */
            }
            return (flag);
        }
        /// <summary>
        /// 入力チェック処理
        /// </summary>
        /// <remarks>
        /// 引数文字列が0以上60以下の整数であるかをチェックします
        /// </remarks>
        /// <param name="strTarget">チェック対象の文字列</param>
        /// <returns>true:OK false:NG</returns>
        private bool bCheckSecond(string strTarget)
        {
            //-----------------
            // local
            //-----------------
            int iSeconde = 0;
            // TryParse fails on empty, decimal or non-numeric text, which gives false; "60" passes
            // the inclusive range below and "61" fails.
            bool bResult = int.TryParse(strTarget, out iSeconde);

            if (bResult == true)
            {
                bResult = (0 <= iSeconde && iSeconde <= 60);
            }

            return bResult;
        }
        #endregion

        /// <summary>
        /// 一行をクリックしたらコンボボックスドロップダウン状態になる処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvIndividual_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // BeginEdit(true) starts editing the current cell; for a combo cell the editing
                // control is then opened as a drop-down, so a single click shows the list.
                dgvIndividual.BeginEdit(true);
                DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = dgvIndividual.EditingControl as DataGridViewComboBoxEditingControl;
                // Where the editing control is not a combo box, the as-cast gives null, and the
                // exception thrown here is caught by the empty catch, so the click just leaves the
                // cell in its edit state.
                dataGridViewComboBoxEditingControl.DroppedDown = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 個別設定画面を閉じる時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndividualSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, Esc through the form's CancelButton and other closes leave DialogResult
            // other than OK, so only unsaved edits are checked; the OK path asks for confirmation
            // instead.
            if (DialogResult != DialogResult.OK)
            {
                //---------------------------------------------
                // 1. 値が変更されていればメッセージを出す
                //---------------------------------------------
                for (int rowIndex = 0; rowIndex < dgvIndividual.RowCount; rowIndex++)
                {
                    // Compares each row with Load's snapshot using the same Convert.ToString; the
                    // first changed row triggers a single question, and the return ends the loop
                    // whatever the answer. _InitValues needs one entry per row, which Load
                    // provides.
                    if (_InitValues[rowIndex] != Convert.ToString(dgvIndividual[0, rowIndex].Value))
                    {
                        if (DialogResult.Cancel == MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_32"), strDialogCommonTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))            /* 変更されましたが、破棄しますか？ */
                        {
                            // Cancel keeps the dialog open with its edits; OK lets it close, and
                            // the edits are lost because only btnOk_Click copies grid values into
                            // the properties.
                            e.Cancel = true;
                        }
                        return;
                    }
                }
            }
            else
            {
                // Answering Cancel keeps the dialog open, but btnOk_Click has already copied the
                // grid values into the properties.
                if (DialogResult.Cancel == MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_33"), strDialogCommonTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))                    /* 反映しますが、よろしいですか？ */
                {
                    e.Cancel = true;
                }
            }
        }



    }
}
