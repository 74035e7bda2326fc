/*
 * Collects the slave numbers and the wireless parameters (frequency channel, group and topology)
 * for one communication run, then writes the choices back into a ComInfo shared with the caller.
 * The constructor fills the combo boxes and preselects the values already held in ComInfo. The
 * Load handler then relabels and hides controls according to ComType and the wireless and parent
 * flags. btnNext_Click validates the slave entry through SlaveEntryCheck, copies the selections
 * into ComInfo and closes with OK, asking for confirmation first in Write and Read mode.
 * btnTest_Click opens a second instance of this dialog in Test mode on a copy of the settings,
 * then runs a test either over the serial port or through ComDialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENRIRIO
{
    public partial class ComDetailSelectDialog : Form
    {
        /// <summary>
        /// Shared with the caller: btnNext_Click and SlaveEntryCheck write results into this
        /// object, so the opener reads the choices from it after DialogResult.OK.
        /// </summary>
        ComInfo _ComInfo;

        public ComDetailSelectDialog(ComInfo ComInfo)
        {
            InitializeComponent();
            _ComInfo = ComInfo;

            //Items追加
            for (int i = 24; i <= 38; i++)
            {
                // Fifteen channels, 24 through 38, are added as int items; btnNext_Click later
                // reads them back with Convert.ToInt32 on the displayed Text.
                cbFrequencyChannel.Items.Add(i);
            }
            for (int i = 0; i <= 15; i++)
            {
                // Sixteen group numbers, 0 through 15, added the same way.
                cbGroupPreference.Items.Add(i);
            }
            for (int i = 1; i <= _ComInfo.SlaveCount; i++)
            {
                // One entry per slave, from 1 to SlaveCount; if SlaveCount is zero or less, the
                // list stays empty and no slave can be picked.
                cbSlaveNumber.Items.Add(i);
            }
            // The topology items are the resource strings themselves, so btnNext_Click recognises
            // tree by comparing the displayed text with the same resource.
            cbCommunicationTopology.Items.Add(ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_MESHU"));
            cbCommunicationTopology.Items.Add(ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_TREE"));

            //初期設定
            cbFrequencyChannel.SelectedItem = ComInfo.Frequency;
            // Like the frequency line above, preselection matches the stored number against the
            // int items added earlier.
            cbGroupPreference.SelectedItem = ComInfo.GroupNo;
            // Slave 1 is preselected in the combo box, which is the slave input for the
            // single-slave modes.
            cbSlaveNumber.SelectedItem = 1;
            // Topology is selected by resource text rather than by index, mirroring the comparison
            // in btnNext_Click.
            if (ComInfo.IsTree)
            {
                cbCommunicationTopology.SelectedItem = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_TREE");
            }
            else
            {
                cbCommunicationTopology.SelectedItem = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_MESHU");
            }
        }

        /// <summary>
        /// Called from the Load handler, after the constructor, so its texts replace the designer's
        /// placeholder texts. Each ComType branch sets the title, prompts and Next caption, and
        /// chooses which slave input is shown. The common block and the final wired, non-parent
        /// block run afterwards and can override what a branch did.
        /// </summary>
        private void ResourceSet()
        {
            if (_ComInfo.ComType == ComInfo.ComTypes.Write)
            {
                // Write accepts several slaves, so the free-text box stays visible and the
                // single-choice combo box, which sits at the same position, is hidden.
                cbSlaveNumber.Visible = false;

                if (_ComInfo.IsWireless)
                {
                    //無線確認
                    this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_WRITE_TITLE1");
                    lbComennt1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_WRITE_COMMENT1");
                }
                else
                {
                    //有線確認
                    this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_WRITE_TITLE2");
                    lbComennt1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_WRITE_COMMENT3");
                }
                lbComennt2.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_WRITE_COMMENT2");
                lbSetting1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_WRITE_SETTING1");
                lbSetting2.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_WRITE_SETTING2");
                btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_WRITE_NEXT");

            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Read)
            {
                // Read uses the same layout rule as Write: multi-slave text entry, with the combo
                // box hidden.
                cbSlaveNumber.Visible = false;

                if (_ComInfo.IsWireless)
                {
                    //無線確認
                    this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_READ_TITLE1");
                    lbComennt1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_READ_COMMENT1");
                }
                else
                {
                    //有線確認
                    this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_READ_TITLE2");
                    lbComennt1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_READ_COMMENT3");
                }
                lbComennt2.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_READ_COMMENT2");
                lbSetting1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_READ_SETTING1");
                lbSetting2.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_READ_SETTING2");
                btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_READ_NEXT");

            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Check)
            {
                //親子局番号は不許可
                tbSlaveNumber.Visible = false;
                lbComennt2.Visible = false;
                // Check picks one slave from the combo box, so the text box and its multi-entry
                // hint are hidden and the form is shortened to 340.
                this.Height = 340;

                if (_ComInfo.IsWireless)
                {
                    //無線確認
                    this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_VERIFICATION_TITLE1");
                    lbComennt1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_VERIFICATION_COMMENT1");
                }
                else
                {
                    //有線確認
                    this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_VERIFICATION_TITLE2");
                    lbComennt1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_VERIFICATION_COMMENT2");
                }
                lbSetting1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_VERIFICATION_SETTING1");
                lbSetting2.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_VERIFICATION_SETTING2");
                btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_VERIFICATION_NEXT");

            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Test)
            {
                //親子局番号は不許可
                tbSlaveNumber.Visible = false;
                lbComennt2.Visible = false;
                //通信テストボタンは不許可
                btnTest.Visible = false;
                // Test mode also hides btnTest, so a test dialog opened from btnTest_Click cannot
                // open a further nested one.
                this.Height = 340;

                if (_ComInfo.IsWireless)
                {
                    //無線確認
                    this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_TEST_TITLE1");
                    lbComennt1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_TEST_COMMENT1");
                }
                else
                {
                    //有線確認
                    this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_TEST_TITLE2");
                    lbComennt1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_TEST_COMMENT2");
                }
                lbSetting1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_TEST_SETTING1");
                lbSetting2.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_TEST_SETTING2");
                btnNext.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_TEST_NEXT");
            }

            //共通部分
            btnCancel.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_BTN_CANCEL");
            btnTest.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_BTN_TEST");
            lbFrequencyChannel.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_LABEL1");
            lbGroupPreference.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_LABEL2");
            lbCommunicationTopology.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_LABEL3");
            lbSlaveNumber.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_LABEL4");

            //無線表示/ペアリングでない場合は無線・ペアリング項目非表示
            if (!_ComInfo.IsParent && !_ComInfo.IsWireless)
            {
                // Applied last, so for a wired, non-parent setup it overrides every branch above:
                // the parameter table goes, the combo box is shown for one slave, and the form
                // shrinks to 190.
                tlpSettingPar.Visible = false;
                lbSetting2.Visible = false;
                cbSlaveNumber.Visible = true;
                tbSlaveNumber.Visible = false;
                lbComennt2.Visible = false;
                this.Height = 190;

                // Both slave controls move up into the space left by the hidden hint label.
                lbSlaveNumber.Location = new System.Drawing.Point(41, 68);
                cbSlaveNumber.Location = new System.Drawing.Point(114, 68);
            }
        }

        private void ComDetailSelectDialog_Load(object sender, EventArgs e)
        {
            ResourceSet();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            string ErrMsg = "";
            // On success, SlaveEntryCheck also stores the parsed list in _ComInfo.SlaveNumbersInt;
            // on failure, the dialog stays open and nothing below is written.
            if (!SlaveEntryCheck(ref ErrMsg))
            {
                MessageBox.Show(ErrMsg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The combo items are ints, so Text holds their decimal form and converts back
            // directly.
            _ComInfo.Frequency = Convert.ToInt32(cbFrequencyChannel.Text);
            _ComInfo.GroupNo = Convert.ToInt32(cbGroupPreference.Text);
            if (cbCommunicationTopology.Text == ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_TREE"))
            {
                _ComInfo.IsTree = true;
            }
            else
            {
                _ComInfo.IsTree = false;
            }

            //無線確認・テスト時はご選択内容をみて次へ
            if (_ComInfo.ComType == ComInfo.ComTypes.Check || _ComInfo.ComType == ComInfo.ComTypes.Test)
            {
                // Check and Test close immediately with OK; Write and Read ask for confirmation
                // first.
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            string title = "";
            string message = "";
            if (_ComInfo.ComType == ComInfo.ComTypes.Write)
            {
                title = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_DIALOG_WRITE_TITLE");
                message = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_DIALOG_WRITE_COMMENT");
            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Read)
            {
                title = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_DIALOG_READ_TITLE");
                message = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_DIALOG_READ_COMMENT");
            }

            // Declining keeps the dialog open, but the frequency, group, topology and slave list
            // written above remain in _ComInfo.
            if (DialogResult.OK == MessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Builds a separate Test-mode ComInfo from the values stored in _ComInfo, not from the
            // current combo selections, so choices not yet applied by Next are not used. The
            // nested dialog writes its own choices into this copy.
            ComInfo CI = new ComInfo();
            CI.ComType = ComInfo.ComTypes.Test;
            CI.Frequency = _ComInfo.Frequency;
            CI.GroupNo = _ComInfo.GroupNo;
            CI.IsTree = _ComInfo.IsTree;
            CI.IsParent = _ComInfo.IsParent;
            CI.IsWireless = _ComInfo.IsWireless;
            CI.PortName = _ComInfo.PortName;
            CI.SerialPort = _ComInfo.SerialPort;
            CI.SlaveCount = _ComInfo.SlaveCount;
            CI.SlaveNumbersInt = _ComInfo.SlaveNumbersInt;
            CI.ScreenChildOperation = _ComInfo.ScreenChildOperation;
            CI.ScreenChildUnitType = _ComInfo.ScreenChildUnitType;
            CI.RelaySteps = _ComInfo.RelaySteps;
            CI.ScreenChildData = _ComInfo.ScreenChildData;
            CI.ScreenChildIsPL3 = _ComInfo.ScreenChildIsPL3;
            // The nested dialog runs in Test mode: it takes one slave from the combo box, and when
            // closed with OK it writes frequency, group, topology and SlaveNumbersInt into CI.
            using (ComDetailSelectDialog phocwd = new ComDetailSelectDialog(CI))
            {
                phocwd.ShowDialog();
                // Cancelling the nested dialog ends the test without any message.
                if (phocwd.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                //ペアリング設定でない場合はシンプルに通信テストを行う
                if (!CI.IsWireless)
                {
                    // Sets the port name on CI's port object from the stored name before the test
                    // command is sent.
                    CI.SerialPort.PortName = _ComInfo.PortName;

                    //Test
                    try
                    {
                        // A false result and a thrown exception both show the same error text;
                        // only the exception path closes the port here, and only if it is still
                        // open.
                        if (CommonCom.bSendTestComand(CI.SerialPort))
                        {
                            MessageBox.Show(ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_COMMENT1"),
                                 ResourcesDat.Instance.GetResource("SWL90_UTILITY"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_ERR1"),
                                ResourcesDat.Instance.GetResource("SWL90_UTILITY"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    catch (Exception phoce)
                    {
                        MessageBox.Show(ResourcesDat.Instance.GetResource("WIRELESS_MACHINE2_ERR1") + phoce.Message,
                           ResourcesDat.Instance.GetResource("SWL90_UTILITY"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        if (CI.SerialPort.IsOpen)
                        {
                            CI.SerialPort.Close();
                        }
                    }
                    return;
                }

                // Wireless path: ComDialog receives CI, and the checks below read CI.SettingResult
                // after it closes.
                using (ComDialog CD = new ComDialog(CI))
                {
                    CD.ShowDialog();
                    // WarningCancel ends the test silently.
                    if (CD.Result == ComDialog.ComResult.WarningCancel)
                    {
                        return;
                    }

                    //結果チェック
                    if (CI.SettingResult[CI.SlaveNumbersInt[0]] == ComInfo.ResultType.AbnormalFailure
                        || CI.SettingResult[CI.SlaveNumbersInt[0]] == ComInfo.ResultType.TimeOutFailure
                        || CD.DialogResult == DialogResult.Abort)
                    {
                        // Only the first entry of SlaveNumbersInt is inspected; in Test mode the
                        // nested dialog produces exactly one slave, taken from the combo box.
                        MessageBox.Show(ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR9"), ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR_TITLE1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    //設定成功
                    MessageBox.Show(ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_SUCCESS1"), ResourcesDat.Instance.GetResource("SWL90_UTILITY_VERSION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Parses the slave entry into a list and returns false, with a resource message in msg, at
        /// the first problem. The source is the combo box in Check and Test mode or for a wired,
        /// non-parent setup, matching the control ResourceSet shows; otherwise it is the text box.
        /// Example: "1,3-5" gives 1, 3, 4, 5.
        /// </summary>
        private bool SlaveEntryCheck(ref string msg)
        {
            try
            {
                string SlaveNumber = "";
                if ((_ComInfo.ComType == ComInfo.ComTypes.Check || _ComInfo.ComType == ComInfo.ComTypes.Test) || (!_ComInfo.IsParent && !_ComInfo.IsWireless))
                {
                    SlaveNumber = cbSlaveNumber.Text;
                }
                else
                {
                    SlaveNumber = tbSlaveNumber.Text;
                }
                if (string.IsNullOrEmpty(SlaveNumber))
                {
                    msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR1");
                    return false;
                }
                // Each comma segment is either a single number or a range; an empty segment, as in
                // "1,,2" or a trailing comma, fails TryParse and gives ERR2.
                string[] sr = SlaveNumber.Split(',');

                //登録リスト
                List<int> ListSlaveNumbers = new List<int>();

                foreach (string str in sr)
                {
                    // The test IndexOf > 0 treats a leading hyphen as a sign: "-3" goes to the
                    // single-number branch, parses as -3 and fails the 1..64 range check.
                    if (str.IndexOf("-") > 0)
                    {
                        //ハイフンの複数入力
                        if (str.Length - str.Replace("-", "").Length != 1)
                        {
                            // Counting the removed characters catches input like "1-2-3", which
                            // has two hyphens.
                            msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR2");
                            return false;
                        }

                        int fIndex = str.IndexOf("-");
                        string sSt = str.Substring(0, fIndex);
                        // For "3-5", fIndex is 1, giving "3" and "5"; an input like "5-" leaves an
                        // empty end that fails to parse.
                        string sEd = str.Substring(fIndex + 1);
                        int iSt = 0, iEd = 0;
                        if (!Int32.TryParse(sSt, out iSt))
                        {
                            msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR2");
                            return false;
                        }
                        if (!Int32.TryParse(sEd, out iEd))
                        {
                            msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR2");
                            return false;
                        }
                        // Reversed ranges such as "5-3" are rejected rather than swapped; "3-3"
                        // yields just 3.
                        if (iSt > iEd)
                        {
                            msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR2");
                            return false;
                        }

                        // Both ends are bound to 1..64 before the loop, so one segment adds at
                        // most 64 numbers; the tighter SlaveCount bound is checked later.
                        if (iSt < 1 || 64 < iSt ||
                            iEd < 1 || 64 < iEd)
                        {
                            msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR4");
                            return false;
                        }

                        for (int i = iSt; i <= iEd; i++)
                        {
                            ListSlaveNumbers.Add(i);
                        }
                    }
                    else
                    {
                        int iNo = 0;
                        if (!Int32.TryParse(str, out iNo))
                        {
                            msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR2");
                            return false;
                        }
                        if (iNo < 1 || 64 < iNo)
                        {
                            msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR4");
                            return false;
                        }

                        ListSlaveNumbers.Add(iNo);
                    }
                }

                // The second pass checks the combined list: any number above SlaveCount gives
                // ERR5, and a repeat, as in "2,1-3", gives ERR6.
                HashSet<int> hs = new HashSet<int>();
                foreach (int SlaveNumber2 in ListSlaveNumbers)
                {
                    //範囲チェック
                    if (_ComInfo.SlaveCount < SlaveNumber2)
                    {
                        msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR5");
                        return false;
                    }
                    //重複チェック
                    if (!hs.Add(SlaveNumber2))
                    {
                        msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR6");
                        return false;
                    }
                }
                // Written only after all checks pass, in entry order with ranges expanded.
                _ComInfo.SlaveNumbersInt = ListSlaveNumbers;
                return true;
            }
            catch
            {
                // Any unexpected exception is reported as the same format error, ERR2.
                msg = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_ERR2");
                return false;
            }
        }

        private void tbSlaveNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, backspace (8), comma and hyphen and swallows every other typed
            // key; the format itself is checked only in SlaveEntryCheck.
            if (!(('0' <= e.KeyChar && e.KeyChar <= '9'))
                 && e.KeyChar != 8 && e.KeyChar != ',' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }
    }
}
