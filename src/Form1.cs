/*
 * Main window that holds the wizard results, a station grid and per-station state, and runs every
 * radio operation from them. The grid row index equals the station number: row 0 is the master and
 * rows 1 to slaveCount are slaves, and individualSettings and readOutDatas use the same numbers as
 * keys. Communicate copies the fields and each slave row into a ComInfo and shows the type, detail
 * and communication dialogs in that order. It then writes the per-station results back to the grid
 * and keeps any read data so the next run can pass it on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZENRIRIO;

namespace SWL90_UT4
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public partial class Form1 : Form
    {
        #region フィールド

        /// <summary>
        /// パラメータシートの既定値(ウィザードのCSV出力に使用)
        /// </summary>
        private Dictionary<ENUM_PARAMETER, parameter> csvData = new Dictionary<ENUM_PARAMETER, parameter>();

        /// <summary>
        /// 周波数
        /// </summary>
        private int frequency = 33;

        /// <summary>
        /// グループNo
        /// </summary>
        private int groupNo = 0;

        /// <summary>
        /// ツリー方式か
        /// </summary>
        private bool isTree = true;

        /// <summary>
        /// 子局台数
        /// </summary>
        private int slaveCount = 1;

        /// <summary>
        /// 通信プロトコル
        /// </summary>
        private string protocol = "MODBUS";

        /// <summary>
        /// 子局から最後に読み出したデータ
        /// </summary>
        private Dictionary<int, byte[]> readOutDatas = new Dictionary<int, byte[]>();

        /// <summary>
        /// 局ごとの個別設定(0 = 親局)
        /// </summary>
        private Dictionary<int, IndividualSetting> individualSettings = new Dictionary<int, IndividualSetting>();

        /// <summary>
        /// ユニットタイプのリソースキー(未登録を除く)
        /// </summary>
        private static readonly string[] UnitTypeKeys = {
            "SWL90_R4ML_SLAVE_RELAY_STATION",
            "SWL90_TH1_RELAY_STATION",
            "SWL90_TH1E_SLAVE",
            "SWL90_TH1_RELAY_STATION_SYS_INFO",
            "SWL90_TH1_SLAVE_STATION_SYS_INFO",
            "SWL90_PL3_SLAVE_RELAY_STATION",
            "SWL90_PL3_SLAVE" };

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Order matters: InitializeComponent creates the columns before their item lists are
        /// filled, and UNREGISTERED, the value that UpdateStationRows writes into new slave rows,
        /// is added to the unit type list before any row exists.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // パラメータシートは ENUM_PARAMETER の全項目、既定値は "0"
            foreach (ENUM_PARAMETER key in Enum.GetValues(typeof(ENUM_PARAMETER)))
            {
                // Each entry's name is the enum member name without the ENUM_ prefix, so ENUM_P103
                // becomes P103. A member name shorter than five characters would make Substring
                // throw. Both the parent and child values start as 0.
                csvData[key] = new parameter { name = key.ToString().Substring("ENUM_".Length), parent = "0", childlen = "0" };
            }

            UtilFunction.SetDoubleBuffering(dgvStation, true);
            SetResource();
            // The combo lists hold resource texts, not keys, and IsUnitType compares against these
            // same texts; UNREGISTERED comes last as the one entry outside UnitTypeKeys.
            colUnitType.Items.AddRange(UnitTypeKeys.Select(x => ResourcesDat.Instance.GetResource(x)).ToArray());
            colUnitType.Items.Add(ResourcesDat.Instance.GetResource("UNREGISTERED"));
            // Relay steps are offered as the strings 0 to 5, and Communicate converts the chosen
            // string back to an int.
            colRelaySteps.Items.AddRange(Enumerable.Range(0, 6).Select(x => x.ToString()).ToArray());

            // 接続ポート(デバイス名の COMn)
            try
            {
                foreach (string deviceName in UtilFunction.GetDeviceNames())
                {
                    // Only the first COMn in each device name is taken, so a name ending in (COM3)
                    // adds COM3; names without a COMn are skipped.
                    Match match = Regex.Match(deviceName, @"COM\d+");
                    if (match.Success)
                    {
                        cbPort.Items.Add(match.Value);
                    }
                }
            }
            catch (NotImplementedException)
            {
                // WMIがない環境(Mono)ではポート名を直接入力する
            }
            // When no ports are found the box stays empty, and whatever text is typed into it is
            // what Communicate uses as the port name.
            if (cbPort.Items.Count > 0)
            {
                cbPort.SelectedIndex = 0;
            }

            // Creates the master row plus the default single slave row.
            UpdateStationRows();
        }

        #endregion

        #region 画面

        private void SetResource()
        {
            this.Text = ResourcesDat.Instance.GetResource("SWL90_UTILITY");
            lbPort.Text = ResourcesDat.Instance.GetResource("THE_CONNECTION_PORT");
            btnWizard.Text = ResourcesDat.Instance.GetResource("MAIN_WIZARD");
            btnWrite.Text = ResourcesDat.Instance.GetResource("WRITE_TO_THE_RADIO");
            btnRead.Text = ResourcesDat.Instance.GetResource("READ_FROM_THE_RADIO");
            btnCheck.Text = ResourcesDat.Instance.GetResource("MAIN_CHECK");
            btnTest.Text = ResourcesDat.Instance.GetResource("MAIN_TEST");
            btnIndividual.Text = ResourcesDat.Instance.GetResource("PERSONAL_SETTINGS");
            colStation.HeaderText = ResourcesDat.Instance.GetResource("MAIN_STATION");
            colUnitType.HeaderText = ResourcesDat.Instance.GetResource("UNIT_TYPE");
            colRelaySteps.HeaderText = ResourcesDat.Instance.GetResource("RELAY_NUMBER_OF_STAGES");
            colResult.HeaderText = ResourcesDat.Instance.GetResource("MAIN_RESULT");
        }

        /// <summary>
        /// 親局1行 + 子局台数分の行にする(既存の行の値は残す)
        /// </summary>
        private void UpdateStationRows()
        {
            // The master row is created only once. Its unit type and relay cells are replaced by
            // plain text cells so they show the master text instead of the combo lists, and the
            // whole row is read-only.
            if (dgvStation.RowCount == 0)
            {
                int row = dgvStation.Rows.Add();
                dgvStation[colStation.Index, row].Value = ResourcesDat.Instance.GetResource("MASTER_STATION");
                dgvStation[colUnitType.Index, row] = new DataGridViewTextBoxCell { Value = ResourcesDat.Instance.GetResource("SWL90_MASTER_STATION") };
                dgvStation[colRelaySteps.Index, row] = new DataGridViewTextBoxCell();
                dgvStation.Rows[row].ReadOnly = true;
            }
            // Rows are only removed or appended at the end. Going from 3 slaves to 1 removes rows
            // 2 and 3. Going from 1 to 3 appends rows 2 and 3 with UNREGISTERED and relay step 0,
            // while row 1 keeps its values.
            while (dgvStation.RowCount > slaveCount + 1)
            {
                dgvStation.Rows.RemoveAt(dgvStation.RowCount - 1);
            }
            while (dgvStation.RowCount < slaveCount + 1)
            {
                int slave = dgvStation.Rows.Add();
                // The label appends the row index, which is also the station number.
                dgvStation[colStation.Index, slave].Value = ResourcesDat.Instance.GetResource("SLAVE_STATION") + slave;
                dgvStation[colUnitType.Index, slave].Value = ResourcesDat.Instance.GetResource("UNREGISTERED");
                dgvStation[colRelaySteps.Index, slave].Value = "0";
            }
        }

        private string UnitType(int slave)
        {
            // Convert.ToString turns a null cell value into an empty string, so an empty cell
            // matches no unit type.
            return Convert.ToString(dgvStation[colUnitType.Index, slave].Value);
        }

        private bool IsUnitType(int slave, params string[] keys)
        {
            // Matching is by displayed text: the station matches when its cell text equals the
            // resource text of any one of the given keys.
            return keys.Any(x => ResourcesDat.Instance.GetResource(x) == UnitType(slave));
        }

        #endregion

        #region ボタン

        private void btnWizard_Click(object sender, EventArgs e)
        {
            // The fields change only when the wizard ends with OK. A value that int.Parse cannot
            // read throws here, before the remaining fields are set.
            using (WizardForm wizard = new WizardForm(csvData))
            {
                if (wizard.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Dictionary<SelectionResult.UT4_ENUM_PARAMETER, string> values = wizard.WizardData.wizardUT4;
                frequency = int.Parse(values[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P107_C1]);
                groupNo = int.Parse(values[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P103]);
                // Any value other than the tree resource text counts as not tree, which
                // btnIndividual_Click passes on as mesh.
                isTree = values[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P106] == ResourcesDat.Instance.GetResource("TREE_STRING");
                slaveCount = int.Parse(values[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P399]);
                protocol = values[SelectionResult.UT4_ENUM_PARAMETER.ENUM_P142_oPE];
            }
            // The rows follow the new slave count, and existing rows keep their unit type and
            // relay step.
            UpdateStationRows();
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            Communicate(ComInfo.ComTypes.Write);
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            Communicate(ComInfo.ComTypes.Read);
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            Communicate(ComInfo.ComTypes.Check);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            Communicate(ComInfo.ComTypes.Test);
        }

        /// <summary>
        /// 通信種別選択 → 詳細選択 → 通信 を行い、子局ごとの結果を表示する
        /// </summary>
        private void Communicate(ComInfo.ComTypes comType)
        {
            // A ComInfo with a new SerialPortEx is built on every call, so no port object carries
            // over between operations.
            ComInfo comInfo = new ComInfo();
            comInfo.ComType = comType;
            comInfo.Frequency = frequency;
            comInfo.GroupNo = groupNo;
            comInfo.IsTree = isTree;
            comInfo.SlaveCount = slaveCount;
            comInfo.PortName = cbPort.Text;
            comInfo.SerialPort = new SerialPortEx();
            comInfo.RelaySteps = new Dictionary<int, int>();
            comInfo.ScreenChildData = new Dictionary<int, byte[]>();
            comInfo.ScreenChildIsPL3 = new Dictionary<int, bool>();
            // Slave numbers start at 1 and are used directly as grid row indices.
            for (int slave = 1; slave <= slaveCount; slave++)
            {
                comInfo.RelaySteps[slave] = Convert.ToInt32(dgvStation[colRelaySteps.Index, slave].Value);
                // Any registered unit type is sent as 90, and UNREGISTERED as 0.
                comInfo.ScreenChildUnitType[slave] = IsUnitType(slave, UnitTypeKeys) ? 90 : 0;
                // A slave counts as 1 only when it has a kept individual setting whose operation
                // text is the reserved station text; every other slave counts as 0.
                comInfo.ScreenChildOperation[slave] = individualSettings.ContainsKey(slave) &&
                    individualSettings[slave].strOperation == ResourcesDat.Instance.GetResource("RESERVED_STATION") ? 1 : 0;
                comInfo.ScreenChildIsPL3[slave] = IsUnitType(slave, "SWL90_PL3_SLAVE_RELAY_STATION", "SWL90_PL3_SLAVE");
                // A slave with no earlier read data gets an empty array, so every slave has an
                // entry.
                comInfo.ScreenChildData[slave] = readOutDatas.ContainsKey(slave) ? readOutDatas[slave] : new byte[0];
            }

            // Cancelling either selection dialog ends the operation before anything is sent. Both
            // dialogs receive the same comInfo.
            using (ComTypeSelectDialog typeDialog = new ComTypeSelectDialog(comInfo))
            {
                if (typeDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            using (ComDetailSelectDialog detailDialog = new ComDetailSelectDialog(comInfo))
            {
                if (detailDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            using (ComDialog comDialog = new ComDialog(comInfo))
            {
                // The grid is updated however the dialog closes, so any results present in comInfo
                // are shown even after an abort.
                comDialog.ShowDialog(this);

                // The result keys are station numbers and are used as row indices.
                foreach (KeyValuePair<int, ComInfo.ResultType> result in comInfo.SettingResult)
                {
                    dgvStation[colResult.Index, result.Key].Value = result.Value.ToString();
                }
                if (comType == ComInfo.ComTypes.Read)
                {
                    foreach (KeyValuePair<int, byte[]> record in comInfo.ReadOutDatas)
                    {
                        // The stored record keeps the full header, data, ETX and BCC layout. The
                        // shown text for a 28-byte record is bytes 10 to 25, which is 16
                        // characters. A record shorter than 12 bytes would make GetString throw.
                        readOutDatas[record.Key] = record.Value;
                        // DATA部(ヘッダ10byteとETX、BCCの間)
                        dgvStation[colResult.Index, record.Key].Value += " " + Encoding.ASCII.GetString(record.Value, 10, record.Value.Length - 12);
                    }
                }
                // On Abort, comDialog.Result is shown as an error after the results have already
                // been written to the grid.
                if (comDialog.DialogResult == DialogResult.Abort)
                {
                    MessageBox.Show(comDialog.Result.ToString(), ResourcesDat.Instance.GetResource("MASSAGE_TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 選択中の局の個別設定
        /// </summary>
        private void btnIndividual_Click(object sender, EventArgs e)
        {
            // Without a current cell nothing happens; the cell's row picks the station, with 0
            // being the master.
            if (dgvStation.CurrentCell == null)
            {
                return;
            }
            int station = dgvStation.CurrentCell.RowIndex;
            IndividualSetting kept;
            individualSettings.TryGetValue(station, out kept);
            // Editing is done on a new instance that receives copied values, so a cancelled dialog
            // leaves the kept setting untouched.
            IndividualSetting dialog = new IndividualSetting();
            if (kept != null)
            {
                CopySettings(kept, dialog);
            }
            // The master gets no child type. A slave gets its number and unit type, and its sensor
            // flag is set only for the four TH1 unit types.
            if (station == 0)
            {
                dialog.boParent = true;
                dialog.strChildType = null;
            }
            else
            {
                dialog.strParameter = station.ToString();
                dialog.strChildType = UnitType(station);
                dialog.boSensorType = IsUnitType(station, "SWL90_TH1_RELAY_STATION", "SWL90_TH1E_SLAVE",
                                                 "SWL90_TH1_RELAY_STATION_SYS_INFO", "SWL90_TH1_SLAVE_STATION_SYS_INFO");
                // A kept operation is carried over; only a slave without one yet starts as a
                // normal station.
                dialog.strOperation = dialog.strOperation ?? ResourcesDat.Instance.GetResource("NORMAL_STATION");
            }
            // The mesh and MODBUS flags are taken from the current form fields each time the
            // dialog opens, not from the kept instance.
            dialog.boMesh = !isTree;
            // Only the exact text MODBUS counts as MODBUS.
            dialog.boModbus = protocol == "MODBUS";

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // On OK the new instance replaces the kept one, which is then disposed; the form's
                // Dispose disposes whatever is left in individualSettings.
                individualSettings[station] = dialog;
                kept?.Dispose();
            }
            else
            {
                dialog.Dispose();
            }
        }

        /// <summary>
        /// 個別設定の値を引き継ぐ
        /// </summary>
        private static void CopySettings(IndividualSetting from, IndividualSetting to)
        {
            // Only these values carry over. The station number, child type, sensor, parent, mesh
            // and MODBUS flags are set after copying by btnIndividual_Click, or left at their
            // defaults.
            to.strOperation = from.strOperation;
            to.strSendInterval = from.strSendInterval;
            to.strErrorTimeout = from.strErrorTimeout;
            to.strErrorData = from.strErrorData;
            to.strErrorOutput = from.strErrorOutput;
            to.strOutputElec = from.strOutputElec;
            to.strParentSendInterval = from.strParentSendInterval;
            to.strDelayTimer = from.strDelayTimer;
            to.strIODelay = from.strIODelay;
            to.strWireTimeout = from.strWireTimeout;
            to.intUnitOperateSet = from.intUnitOperateSet;
            to.intBatteryDriveMeshSystem = from.intBatteryDriveMeshSystem;
            to.intOutputFunctionSwich = from.intOutputFunctionSwich;
            to.strTempOffset = from.strTempOffset;
            to.strHumidOffset = from.strHumidOffset;
        }

        #endregion
    }
}
