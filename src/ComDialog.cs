/*
 * Runs one serial session with a master unit on a BackgroundWorker and records a result for each
 * selected slave in the shared ComInfo. The constructor seeds every slave's result and wires the
 * worker, and Load sets the texts and starts it. DoWork opens the port, checks the master's
 * version, can verify slave data and warn about flagged slaves, then sends a setup frame, loops
 * over the slaves with a write, read or test frame, sends a restore frame and closes the port.
 * ProgressChanged updates the counter, and RunWorkerCompleted maps the ComResult to a DialogResult
 * and closes the form. FormClosing blocks every close until that handler has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace ZENRIRIO
{
    /// <summary>
    /// Modal progress dialog: the caller reads Result and DialogResult after it closes, and the
    /// per-slave outcomes from ComInfo.SettingResult and ReadOutDatas.
    /// </summary>
    public class ComDialog : Form
    {
        #region プライベートメンバ変数

        /// <summary>
        /// Same object that Load passes to RunWorkerAsync, so writes made by the worker land in the
        /// caller's ComInfo.
        /// </summary>
        private ComInfo _ComInfo;
        /// <summary>
        /// Stays false until RunWorkerCompleted, so ComDialog_FormClosing cancels any close the
        /// user tries while the worker runs.
        /// </summary>
        private bool _CanClosing;
        /// <summary>
        /// Used only inside DoWork, which opens it once per run and closes it in the finally block.
        /// </summary>
        private SerialPortEx _SerialPort = new SerialPortEx();
        private BackgroundWorker _BackgroundWorker = new BackgroundWorker();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lbComment1;
        private System.Windows.Forms.Label lbComment2;
        private System.Windows.Forms.Label lbReport;

        #endregion


        #region パブリックメンバ変数

        /// <summary>
        /// Holds the worker's ComResult; it is set in RunWorkerCompleted just before Close.
        /// </summary>
        public ComResult Result { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// The parameter and _ComInfo are the same object, so resetting SettingResult through
        /// either name replaces the caller's previous results.
        /// </summary>
        public ComDialog(ComInfo ComInfo)
        {
            this.InitializeComponent();
            _ComInfo = ComInfo;

            //結果初期化
            ComInfo.SettingResult = new Dictionary<int, ComInfo.ResultType>();
            // A fresh dictionary each time, so data read in an earlier run is not carried over.
            _ComInfo.ReadOutDatas = new Dictionary<int, byte[]>();
            foreach (int childNo in _ComInfo.SlaveNumbersInt)
            {
                // Every slave starts as TimeOutFailure and keeps it if the worker returns early or
                // stops before reaching it. A duplicate number in SlaveNumbersInt makes Add throw
                // here.
                ComInfo.SettingResult.Add(childNo, ComInfo.ResultType.TimeOutFailure);
            }
            
            // Shows "0/N" right away, with N being the number of selected slaves.
            UpdateReport(0);

            //バックグラウンドワーカー初期化
            _BackgroundWorker.WorkerReportsProgress = true;
            // Both flags are required: ReportProgress and CancelAsync throw
            // InvalidOperationException when the matching flag is false.
            _BackgroundWorker.WorkerSupportsCancellation = true;
            _BackgroundWorker.DoWork += new DoWorkEventHandler(_BackgroundWorker_DoWork);
            _BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_BackgroundWorker_RunWorkerCompleted);
            _BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_BackgroundWorker_ProgressChanged);
        }
        #endregion


        #region イベント処理

        /// <summary>
        /// CancelAsync only sets CancellationPending. The worker checks it before the slave loop
        /// and after each slave, so a serial read already under way finishes or times out first.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //バックグラウンドワーカー中止
            _BackgroundWorker.CancelAsync();
            //中止中の表示を行う
            lbComment1.Text = ResourcesDat.Instance.GetResource("CANCEL_MESSAGE");
            //中止ボタンを無効にする
            btnCancel.Enabled = false;
        }

        //リソース設定
        private void ResourceSet()
        {
            // Write and Read keep the counter labels visible. Test and every other type hide them
            // and shrink the form.
            if (_ComInfo.ComType == ComInfo.ComTypes.Write)
            {
                this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CONFIRMATION_WRITE_TITLE");
                lbComment1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CONFIRMATION_WRITE_COMMENT1");
            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Read)
            {
                this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CONFIRMATION_READ_TITLE");
                lbComment1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CONFIRMATION_READ_COMMENT1");
            }
            else if (_ComInfo.ComType == ComInfo.ComTypes.Test)
            {
                this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CONFIRMATION_TEST_TITLE");
                lbComment1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CONFIRMATION_TEST_COMMENT1");
                lbComment2.Visible = false;
                lbReport.Visible = false;
                this.Size = new System.Drawing.Size(300, 120);
            }
            else
            {
                // This branch covers Check and any other ComType value.
                this.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CONFIRMATION_CHECK_TITLE");
                lbComment1.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CONFIRMATION_CHECK_COMMENT1");
                lbComment2.Visible = false;
                lbReport.Visible = false;
                this.Size = new System.Drawing.Size(300, 120);
            }
            // Set for every type, even where lbComment2 has just been hidden.
            lbComment2.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CONFIRMATION_COMMENT");
            btnCancel.Text = ResourcesDat.Instance.GetResource("WIRELESS_MACHINE_CONFIRMATION_CANCEL");
        }

        /// <summary>
        /// ResourceSet runs before the worker starts, so the texts are in place before the first
        /// progress report.
        /// </summary>
        private void ComDialog_Load(object sender, EventArgs e)
        {
            ResourceSet();

            _BackgroundWorker.RunWorkerAsync(_ComInfo);
        }

        //バックグラウンドワーカー(別スレッド)
        private void _BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //引数の取得
            ComInfo _ComInfo = e.Argument as ComInfo;
            // The worker itself is read back from sender so the loop can poll CancellationPending
            // and call ReportProgress.
            BackgroundWorker _BwSelf = sender as BackgroundWorker;

            //  タイムアウト値設定
            if (_ComInfo.ComType == ComInfo.ComTypes.Test)
            {
                // Timeouts are in milliseconds: 30 s for a lighting test and 60 s for the other
                // types. A read that gets no reply in time throws, and the run ends as Abort.
                _SerialPort.ReadTimeout = 30000;
                _SerialPort.WriteTimeout = 30000;
            }
            else
            {
                _SerialPort.ReadTimeout = 60000;
                _SerialPort.WriteTimeout = 60000;
            }

            //  正常終了を仮セット
            e.Result = ComResult.OK;

            // Any exception in this block, thrown on purpose or by the port, sets e.Result to
            // Abort.
            try
            {
                //  ポートオープン
                _SerialPort.PortName = _ComInfo.PortName;
                _SerialPort.Open();

                //機種、バージョン番取得
                byte[] commandBuf = {0x02, 0x52, 0x50, 0x31, 0x30,
                               0x50, 0x30, 0x30, 0x30, 0x30, 0x03, 0x00};

                // The last byte is a checksum over the frame built by BccCalculation, so the frame
                // must be complete before this call.
                commandBuf[commandBuf.Length - 1] = BccCalculation(commandBuf.Length, commandBuf);

                //応答電文バッファ
                byte[] masterInfoBuffer = new byte[236];
                // Discarding first ensures the read that follows receives the reply to this frame
                // and not leftover bytes.
                _SerialPort.DiscardInBuffer();
                _SerialPort.Write(commandBuf, 0, commandBuf.Length);
                // 親局より応答受信
                _SerialPort.Read(masterInfoBuffer, 0, masterInfoBuffer.Length);

                // Reads four ASCII hex characters starting at pos and parses them. For example,
                // the characters "0400" give 0x0400 = 1024.
                Func<int, UInt16> hex = pos =>
                {
                    string buf;
                    buf = ((char)masterInfoBuffer[pos++]).ToString();
                    buf += ((char)masterInfoBuffer[pos++]).ToString();
                    buf += ((char)masterInfoBuffer[pos++]).ToString();
                    buf += ((char)masterInfoBuffer[pos++]).ToString();

                    return Convert.ToUInt16(buf, 16);
                };

                //  バージョンチェック
                //  1024未満だったら異常終了
                if (hex(0x7E) < 1024)
                {
                    //  異常終了を仮セット
                    e.Result = ComResult.VersionErr;
                    // Returning here skips the restore frame. The finally block still closes the
                    // port, and every slave keeps TimeOutFailure.
                    return;
                }

                //親局タイマー番号、国コード、スクリーン番号を保存しておく。(異常終了時に元の値に戻すため)
                UInt16 tmrNo = hex(0x32),
                       cntryNo = hex(0x1A),
                       scrnNo = hex(0x26);


                //　親局の子局データと比較
                if (_ComInfo.ComType == ComInfo.ComTypes.Write)
                {
                    // For Write only, each selected slave's data held by the master is checked
                    // against ScreenChildData before anything is sent. One mismatch stops the
                    // whole run.
                    foreach (int slave in _ComInfo.SlaveNumbersInt)
                    {
                        byte[] dbData = null;

                        // A false return is turned into an exception, so the run ends as Abort and
                        // not as a mismatch.
                        if (CommonCom.GetChiledDataForParent(_SerialPort, slave, ref dbData) == false)
                        {
                            throw (new Exception());
                        }

                        // Indexing ScreenChildIsPL3 and ScreenChildData throws if the slave has no
                        // entry, which also ends the run as Abort.
                        if (ComVerify.Verify(_ComInfo.ScreenChildIsPL3[slave], dbData, _ComInfo.ScreenChildData[slave]) == false)
                        {
                            e.Result = ComResult.UnitAndUtilityMisMatchData;
                            return;
                        }
                    }
                }

                //設定対象子局以外、本体以外の接続検出
                List<int> notOperation = new List<int>();
                List<int> notUnitType = new List<int>();
                // Sorts slaves into two lists: those whose ScreenChildOperation is 1 and those
                // whose ScreenChildUnitType is not 90. A slave with no entry in either dictionary
                // throws, and the run aborts.
                foreach (int address in _ComInfo.SlaveNumbersInt)
                {
                    if (_ComInfo.ScreenChildOperation[address] == 1)
                    {
                        notOperation.Add(address);
                    }

                    if (_ComInfo.ScreenChildUnitType[address] != 90)
                    {
                        notUnitType.Add(address);
                    }
                }

                // Union removes duplicates, so a slave in both lists is counted once.
                var warningChildList = notOperation.Union(notUnitType).ToList();

                if (warningChildList.Count() > 0)
                {
                    // For Check and Test, any flagged slave shows an error and ends the run as
                    // WarningCancel. For Write and Read, the user chooses whether to go on.
                    if ((_ComInfo.ComType == ComInfo.ComTypes.Check) || (_ComInfo.ComType == ComInfo.ComTypes.Test))
                    {
                        // MessageBox must run on the UI thread. Invoke blocks the worker until the
                        // box is closed.
                        this.Invoke(new Action(() =>
                            {
                                MessageBox.Show(ResourcesDat.Instance.GetResource("MESSAGE_103"), ResourcesDat.Instance.GetResource("MASSAGE_TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        ));
                        e.Result = ComResult.WarningCancel;
                        return;
                    }
                    else
                    {
                        // Sorted ascending so the warning lists addresses in order.
                        warningChildList.Sort();

                        //警告表示用文字列を作成する
                        StringBuilder warningMsg = new StringBuilder();
                        warningMsg.AppendLine(ResourcesDat.Instance.GetResource("MESSAGE_102"));
                        foreach (int address in warningChildList)
                        {
                            warningMsg.AppendFormat("{0}{1}\r\n", ResourcesDat.Instance.GetResource("SLAVE_STATION"), address);
                        }

                        DialogResult result = DialogResult.OK;
                        // The closure assigns result on the UI thread. Invoke returns only after
                        // that, so the value read below is the user's choice.
                        this.Invoke(new Action(() =>
                            {
                                result = MessageBox.Show(warningMsg.ToString(), ResourcesDat.Instance.GetResource("MASSAGE_TITLE_WARNING"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            }
                        ));

                        if (result == DialogResult.Cancel)
                        {
                            e.Result = ComResult.WarningCancel;
                            return;
                        }
                    }
                }

                // False only when every selected slave is flagged. In that case neither the setup
                // frame nor the restore frame is sent.
                bool isSendMessage = (warningChildList.Count != _ComInfo.SlaveNumbersInt.Count);

                int isTree = (_ComInfo.IsTree) ? 1 : 0;
                // Frequency 5, GroupNo 12 and tree mode give "D000P0006051201". A value above 99
                // produces three digits and lengthens the frame.
                string str = string.Format("D000P0006{0:D2}{1:D2}{2:D2}", _ComInfo.Frequency, _ComInfo.GroupNo, isTree);
                byte[] strByte = Encoding.ASCII.GetBytes(str);
                byte[] byte_stx = new byte[1] { 0x02 };
                byte[] byte_etx = new byte[2] { 0x03, 0x00 };
                var en_bytearray = new List<byte>(byte_stx.Length + strByte.Length + byte_etx.Length);
                en_bytearray.AddRange(byte_stx);
                en_bytearray.AddRange(strByte);
                en_bytearray.AddRange(byte_etx);
                byte[] sendBuffer = en_bytearray.ToArray();
                sendBuffer[sendBuffer.Length - 1] = BccCalculation(sendBuffer.Length, sendBuffer);

                // Reused by the restore exchange further down.
                byte[] bytResultBuffer = new byte[12];
                if (isSendMessage)
                {
                    // 親局にメッセージ送信
                    _SerialPort.DiscardInBuffer();
                    _SerialPort.Write(sendBuffer, 0, sendBuffer.Length);
                    // 親局より応答受信（12 byte）
                    _SerialPort.Read(bytResultBuffer, 0, 12);
                    // Bytes 2 to 4 of the reply must match a fixed three-byte pattern. Anything
                    // else throws, the restore frame is skipped, and the run aborts.
                    if (bytResultBuffer[2] != 0x41 || bytResultBuffer[3] != 0x43 || bytResultBuffer[4] != 0x4B)
                    {
                        throw (new Exception());
                    }
                }

                List<int> slaveNoInt = _ComInfo.SlaveNumbersInt;

                //設定順序の変更チェック
                if ((_ComInfo.ComType == ComInfo.ComTypes.Write) && _ComInfo.IsTree)
                {
                    // In tree mode, a Write goes to the slaves with the most relay steps first,
                    // with ties broken by address. For example, steps {3:1, 5:2, 7:2} give the
                    // order 5, 7, 3. Only slaves that have a RelaySteps entry are included.
                    var q = from slave in _ComInfo.RelaySteps
                            where slaveNoInt.Contains(slave.Key)
                            orderby slave.Value descending, slave.Key
                            select slave.Key;
                    slaveNoInt = q.ToList();
                }

                // Set when a slave exchange throws. The exception is raised again only after the
                // restore frame has been sent.
                bool slaveFailed = false;
                // If cancel was pressed before this point, every slave is marked Stop without
                // being contacted.
                if (_BwSelf.CancellationPending == false)
                {
                    int progress = 1;
                    foreach (int slaveAddress in slaveNoInt)
                    {
                        // Passes a count and not a percentage. UpdateReport shows it as
                        // "count/total".
                        _BwSelf.ReportProgress(progress);

                        ComInfo.ResultType result = ComInfo.ResultType.Success;

                        // A slave flagged in both lists is recorded as UnitTypeFailure and is
                        // never contacted.
                        if (notUnitType.IndexOf(slaveAddress) > -1)
                        {
                            result = ComInfo.ResultType.UnitTypeFailure;
                        }
                        else if (notOperation.IndexOf(slaveAddress) > -1)
                        {
                            result = ComInfo.ResultType.OperationFailure;
                        }
                        else
                        {
                            // A slave that times out or throws ends the loop; the run ends as
                            // Abort after the restore frame below.
                            try
                            {
                                // Each case sends one frame for this slave and gets Success or
                                // AbnormalFailure from the reply.
                                switch (_ComInfo.ComType)
                                {
                                    case ComInfo.ComTypes.Write:

                                        #region 書込み処理

                                        isTree = (_ComInfo.IsTree) ? 1 : 0;
                                        // The address is written as two uppercase hex digits:
                                        // slave 10 gives "AC0A" followed by the same fields as the
                                        // setup frame.
                                        str = string.Format("AC{0:X2}P0006{1:D2}{2:D2}{3:D2}", slaveAddress, _ComInfo.Frequency, _ComInfo.GroupNo, isTree);
                                        strByte = Encoding.ASCII.GetBytes(str);
                                        byte_stx = new byte[1] { 0x02 };
                                        byte_etx = new byte[2] { 0x03, 0x00 };
                                        en_bytearray = new List<byte>(byte_stx.Length + strByte.Length + byte_etx.Length);
                                        en_bytearray.AddRange(byte_stx);
                                        en_bytearray.AddRange(strByte);
                                        en_bytearray.AddRange(byte_etx);
                                        sendBuffer = en_bytearray.ToArray();
                                        sendBuffer[sendBuffer.Length - 1] = BccCalculation(sendBuffer.Length, sendBuffer);

                                        // 親局にメッセージ送信
                                        byte[] writeResultBuffer = new byte[16];
                                        _SerialPort.DiscardInBuffer();
                                        _SerialPort.Write(sendBuffer, 0, sendBuffer.Length);
                                        // 親局より応答受信
                                        _SerialPort.Read(writeResultBuffer, 0, 16);
                                        // The same fixed pattern check as the setup reply, but
                                        // here a mismatch marks only this slave as failed.
                                        if (writeResultBuffer[2] != 0x41 || writeResultBuffer[3] != 0x43 || writeResultBuffer[4] != 0x4B)
                                        {
                                            result = ComInfo.ResultType.AbnormalFailure;
                                        }
                                        else
                                        {
                                            result = ComInfo.ResultType.Success;
                                        }

                                        #endregion

                                        break;
                                    case ComInfo.ComTypes.Read:
                                    case ComInfo.ComTypes.Check:

                                        #region 読出し処理

                                        isTree = (_ComInfo.IsTree) ? 1 : 0;
                                        // Only the leading "BC" differs from the write frame.
                                        // Check uses the same exchange as Read, so the master's
                                        // reply data is stored for Check too.
                                        str = string.Format("BC{0:X2}P0006{1:D2}{2:D2}{3:D2}", slaveAddress, _ComInfo.Frequency, _ComInfo.GroupNo, isTree);
                                        strByte = Encoding.ASCII.GetBytes(str);
                                        byte_stx = new byte[1] { 0x02 };
                                        byte_etx = new byte[2] { 0x03, 0x00 };
                                        en_bytearray = new List<byte>(byte_stx.Length + strByte.Length + byte_etx.Length);
                                        en_bytearray.AddRange(byte_stx);
                                        en_bytearray.AddRange(strByte);
                                        en_bytearray.AddRange(byte_etx);
                                        sendBuffer = en_bytearray.ToArray();
                                        sendBuffer[sendBuffer.Length - 1] = BccCalculation(sendBuffer.Length, sendBuffer);

                                        // 親局にメッセージ送信
                                        byte[] readHeaderBuffer = new byte[0x0A];
                                        _SerialPort.DiscardInBuffer();
                                        _SerialPort.Write(sendBuffer, 0, sendBuffer.Length);
                                        // 親局よりヘッダ部分のみを受信する
                                        _SerialPort.Read(readHeaderBuffer, 0, 0x0A);
                                        // The 10-byte header is read first, because the length of
                                        // the rest of the reply is only known from it.
                                        string strRead = Encoding.ASCII.GetString(readHeaderBuffer);
                                        int dataLength = 0;

                                        // Characters 2 to 4 of the header must be "C" plus the
                                        // slave's two hex digits. Slave 10 expects "C0A". Any
                                        // other reply counts as AbnormalFailure.
                                        if (("C" + slaveAddress.ToString("X2")) == strRead.Substring(2, 3))
                                        {
                                            // データ長を取得し、データ長分の情報を取得する
                                            string dataLengthHex = ((char)readHeaderBuffer[6]).ToString();
                                            dataLengthHex += ((char)readHeaderBuffer[7]).ToString();
                                            dataLengthHex += ((char)readHeaderBuffer[8]).ToString();
                                            dataLengthHex += ((char)readHeaderBuffer[9]).ToString();
                                            // The four hex characters at header positions 6 to 9
                                            // give the data length. Two more bytes are added for
                                            // ETX and BCC, so "0010" means 16 + 2 = 18 bytes are
                                            // read.
                                            dataLength = Convert.ToInt32(dataLengthHex, 16) + 0x02;//データ長 + ETX（0x03）+ BCC

                                            byte[] readDataBuffer = new byte[dataLength];
                                            // The timeout is the only bound on this read. A short
                                            // reply throws, which ends the slave loop.
                                            _SerialPort.Read(readDataBuffer, 0, dataLength);

                                            // ヘッダ部分とDATA部分を連結する
                                            List<byte> commandByteArray = new List<byte>();
                                            commandByteArray.AddRange(readHeaderBuffer);
                                            commandByteArray.AddRange(readDataBuffer);

                                            //受信データを保存しておく
                                            this._ComInfo.ReadOutDatas[slaveAddress] = commandByteArray.ToArray();
                                            result = ComInfo.ResultType.Success;
                                        }
                                        else
                                        {
                                            // 該当子局なし応答の場合、異常終了
                                            result = ComInfo.ResultType.AbnormalFailure;
                                        }

                                        #endregion

                                        break;
                                    case ComInfo.ComTypes.Test:

                                        #region 点灯テスト処理

                                        isTree = (_ComInfo.IsTree) ? 1 : 0;
                                        // Only the leading "CC" differs from the write frame.
                                        str = string.Format("CC{0:X2}P0006{1:D2}{2:D2}{3:D2}", slaveAddress, _ComInfo.Frequency, _ComInfo.GroupNo, isTree);
                                        strByte = Encoding.ASCII.GetBytes(str);
                                        byte_stx = new byte[1] { 0x02 };
                                        byte_etx = new byte[2] { 0x03, 0x00 };
                                        en_bytearray = new List<byte>(byte_stx.Length + strByte.Length + byte_etx.Length);
                                        en_bytearray.AddRange(byte_stx);
                                        en_bytearray.AddRange(strByte);
                                        en_bytearray.AddRange(byte_etx);
                                        sendBuffer = en_bytearray.ToArray();
                                        sendBuffer[sendBuffer.Length - 1] = BccCalculation(sendBuffer.Length, sendBuffer);

                                        // 親局にメッセージ送信
                                        byte[] testResultBuffer = new byte[16];
                                        _SerialPort.DiscardInBuffer();
                                        _SerialPort.Write(sendBuffer, 0, sendBuffer.Length);
                                        // 親局より応答受信
                                        _SerialPort.Read(testResultBuffer, 0, 16);
                                        if (testResultBuffer[2] != 0x41 || testResultBuffer[3] != 0x43 || testResultBuffer[4] != 0x4B)
                                        {
                                            result = ComInfo.ResultType.AbnormalFailure;
                                        }
                                        else
                                        {
                                            result = ComInfo.ResultType.Success;
                                        }

                                        #endregion

                                        break;
                                    default:
                                        // Reached only if ComType holds a value outside the four
                                        // named members.
                                        result = ComInfo.ResultType.AbnormalFailure;
                                        break;
                                }
                            }
                            catch (Exception)
                            {
                                // Leaves the loop at once. This slave and every later slave keep
                                // TimeOutFailure, and the restore frame still goes out before the
                                // run aborts.
                                slaveFailed = true;
                                break;
                            }
                        }

                        // Overwrites the TimeOutFailure default with this slave's outcome.
                        _ComInfo.SettingResult[slaveAddress] = result;

                        if (_BwSelf.CancellationPending)
                        {
                            // progress is still the 1-based position of the slave just handled, so
                            // indexing from it marks only the later slaves. With 5 slaves and
                            // cancel seen after the second, indices 2 to 4 become Stop.
                            for (int i = progress; i < slaveNoInt.Count; i++)
                            {
                                _ComInfo.SettingResult[slaveNoInt[i]] = ComInfo.ResultType.Stop;
                            }
                            break;
                        }

                        progress++;
                    }
                }
                else
                {
                    // Cancelled before the loop, so every selected slave is marked Stop.
                    for (int i = 0; i < slaveNoInt.Count; i++)
                    {
                        _ComInfo.SettingResult[slaveNoInt[i]] = ComInfo.ResultType.Stop;
                    }
                }

                // タイマー番等を元の値に戻す
                str = string.Format("D000P0006{0:D2}{1:D2}{2:D2}", tmrNo, cntryNo, scrnNo);
                // Rebuilds a frame in the setup-frame layout, carrying the three values parsed
                // from the master's first reply instead of the user's settings.
                strByte = Encoding.ASCII.GetBytes(str);
                byte_stx = new byte[1] { 0x02 };
                byte_etx = new byte[2] { 0x03, 0x00 };
                en_bytearray = new List<byte>(byte_stx.Length + strByte.Length + byte_etx.Length);
                en_bytearray.AddRange(byte_stx);
                en_bytearray.AddRange(strByte);
                en_bytearray.AddRange(byte_etx);
                sendBuffer = en_bytearray.ToArray();
                sendBuffer[sendBuffer.Length - 1] = BccCalculation(sendBuffer.Length, sendBuffer);

                // Sent only when the setup frame was sent, including after a cancel or a failed
                // slave. Failures thrown earlier in the try block skip it.
                if (isSendMessage)
                {
                    // 親局にメッセージ送信
                    _SerialPort.DiscardInBuffer();
                    _SerialPort.Write(sendBuffer, 0, sendBuffer.Length);
                    // 親局より応答受信（12 byte）
                    _SerialPort.Read(bytResultBuffer, 0, 12);
                    if (bytResultBuffer[2] != 0x41 || bytResultBuffer[3] != 0x43 || bytResultBuffer[4] != 0x4B)
                    {
                        throw (new Exception());
                    }
                }

                // Raised after the restore exchange so that the restore frame goes out first, and
                // the run still ends as Abort.
                if (slaveFailed)
                {
                    throw (new Exception());
                }
            }
            catch (Exception)
            {
                //  異常終了を仮セット
                e.Result = ComResult.Abort;
            }
            finally
            {
                //  ポートクローズ
                try
                {
                    // Errors from closing the port are ignored so they cannot replace the result
                    // already in e.Result.
                    if (_SerialPort.IsOpen)
                    {
                        _SerialPort.Close();
                    }
                }
                catch
                {
                }
            }
        }

        //進捗表示
        private void _BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage carries the slave count sent by ReportProgress.
            UpdateReport(e.ProgressPercentage);
        }

        //中止データ設定
        private void _BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Every path in DoWork leaves a ComResult in e.Result, because its own catch handles
            // all exceptions.
            ComResult com_result = (ComResult)e.Result;
            // Must be set before Close, or FormClosing cancels the close. Mono closes a modal
            // form as soon as DialogResult is set, so it comes before that too.
            _CanClosing = true;

            //バックグラウンドワーカーの結果によりダイアログの戻り値を設定する
            if (e.Cancelled)
            {
                // DoWork here does not set e.Cancel, so a run stopped with the Cancel button
                // arrives with its ComResult, and its slaves show Stop.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            else if (com_result == ComResult.Abort)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
            else if (com_result == ComResult.VersionErr)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
            else if (com_result == ComResult.UnitAndUtilityMisMatchData)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
            else
            {
                // OK, WarningCancel and a run stopped by the user all end up here.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }

            Result = com_result;
            this.Close();
        }

        //クローズ確認
        private void ComDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close, including the title-bar button, until _CanClosing is true.
            if (!_CanClosing)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region プライベートメソッド

        //進捗情報更新
        private void UpdateReport(int count)
        {
            // The total is the number of selected slaves. In Write tree mode it can differ from
            // the number actually contacted, since that order comes from RelaySteps.
            lbReport.Text = string.Format("{0}/{1}", count, _ComInfo.SlaveNumbersInt.Count);
        }

        //BCC計算
        private byte BccCalculation(int length, byte[] telegram)
        {
            // XORs every byte from index 1 up to length − 2. It skips the leading start byte and
            // the last slot, which receives the result. For example, {0x02, 0x10, 0x01, 0x03,
            // 0x00} gives 0x10 ^ 0x01 ^ 0x03 = 0x12.
            byte BccCode = telegram[1];
            for (int i = 2; i < length - 1; i++)
            {
                BccCode = (byte)(BccCode ^ telegram[i]);
            }
            return BccCode;
        }

        #endregion

        #region デザイナ

        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The titles and label texts set here are replaced by ResourceSet and UpdateReport before
        /// the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbComment1 = new System.Windows.Forms.Label();
            this.lbComment2 = new System.Windows.Forms.Label();
            this.lbReport = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(192, 65);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbComment1
            // 
            this.lbComment1.AutoSize = true;
            this.lbComment1.Location = new System.Drawing.Point(20, 20);
            this.lbComment1.Name = "lbComment1";
            this.lbComment1.Size = new System.Drawing.Size(174, 24);
            this.lbComment1.TabIndex = 2;
            this.lbComment1.Text = "子局に設定を○○○○しています。\r\nしばらくおまちください。";
            // 
            // lbComment2
            // 
            this.lbComment2.AutoSize = true;
            this.lbComment2.Location = new System.Drawing.Point(42, 60);
            this.lbComment2.Name = "lbComment2";
            this.lbComment2.Size = new System.Drawing.Size(63, 12);
            this.lbComment2.TabIndex = 3;
            this.lbComment2.Text = "子局台数 : ";
            // 
            // lbReport
            // 
            this.lbReport.AutoSize = true;
            this.lbReport.Location = new System.Drawing.Point(109, 60);
            this.lbReport.Name = "lbReport";
            this.lbReport.Size = new System.Drawing.Size(35, 12);
            this.lbReport.TabIndex = 4;
            this.lbReport.Text = "64/64";
            // 
            // ComDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 102);
            this.Controls.Add(this.lbReport);
            this.Controls.Add(this.lbComment2);
            this.Controls.Add(this.lbComment1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ComTypeSelectDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ComDialog_FormClosing);
            this.Load += new System.EventHandler(this.ComDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// 結果
        /// </summary>
        public enum ComResult
        {
            OK,
            Cancel,
            Abort,
            VersionErr,
            UnitAndUtilityMisMatchData,
            EncryptKeyEnabled,
            WarningCancel,
        }
    }

    /// <summary>
    /// Carries a session's inputs (port, slave list, radio settings and per-slave screen data) and
    /// its outputs (SettingResult and ReadOutDatas) between the caller and ComDialog.
    /// </summary>
    public class ComInfo
    {
        /// <summary>
        /// 親か子
        /// </summary>
        public bool IsParent { get; set; }

        /// <summary>
        /// 無線か有線か
        /// </summary>
        public bool IsWireless { get; set; }

        /// <summary>
        /// 対象台数
        /// </summary>
        public List<int> SlaveNumbersInt { get; set; }

        /// <summary>
        /// 子局台数
        /// </summary>
        public int SlaveCount { get; set; }

        /// <summary>
        /// グループ番号
        /// </summary>
        public int GroupNo { get; set; }

        /// <summary>
        /// 無線の周波数
        /// </summary>
        public int Frequency { get; set; }

        /// <summary>
        /// 中継器を考慮した接続方法
        /// </summary>
        public bool IsTree { get; set; }

        /// <summary>
        /// 通信結果
        /// </summary>
        public Dictionary<int, ResultType> SettingResult { get; set; }

        /// <summary>
        /// シリアルポート情報
        /// </summary>
        public SerialPortEx SerialPort { get; set; }

        /// <summary>
        /// シリアルポート名
        /// </summary>
        public string PortName { get; set; }

        /// <summary>
        /// 通信方法
        /// </summary>
        public ComTypes ComType { get; set; }

        /// <summary>
        /// 通信種別
        /// </summary>
        public enum ComTypes
        {
            /// <summary>
            /// 書込＆確認
            /// </summary>
            Write,

            /// <summary>
            /// 読込
            /// </summary>
            Read,

            /// <summary>
            /// 確認
            /// </summary>
            Check,

            /// <summary>
            /// イルミ
            /// </summary>
            Test,
        }

        /// <summary>
        /// 通信結果
        /// 0 = 設定成功
        /// 1 = 設定異常
        /// 2 = 設定タイムアウト
        /// 3 = 停止
        /// 4 = 接続検出
        /// 5 = 設定対象外
        /// </summary>
        public enum ResultType
        {
            /// <summary>
            /// 設定成功
            /// </summary>
            Success,

            /// <summary>
            /// 設定異常
            /// </summary>
            AbnormalFailure,

            /// <summary>
            /// 設定タイムアウト
            /// </summary>
            TimeOutFailure,

            /// <summary>
            /// 停止
            /// </summary>
            Stop,

            /// <summary>
            /// 接続検出
            /// </summary>
            UnitTypeFailure,

            /// <summary>
            /// 設定対象外
            /// </summary>
            OperationFailure,
        }

        /// <summary>
        /// 読み出しデータ
        /// </summary>
        public Dictionary<int, byte[]> ReadOutDatas { get; set; }

        /// <summary>
        /// 子局中継段数
        /// </summary>
        public Dictionary<int, int> RelaySteps { get; set; }

        /// <summary>
        /// 子局配下タグ用
        /// </summary>
        public Dictionary<int, byte[]> ScreenChildData { get; set; }

        /// <summary>
        /// 子局配下タグ用
        /// </summary>
        public Dictionary<int, bool> ScreenChildIsPL3 { get; set; }

        /// <summary>
        /// 子局配下タグ用
        /// </summary>
        public Dictionary<int, int> ScreenChildOperation { get; set; }

        /// <summary>
        /// 子局配下タグ用
        /// </summary>
        public Dictionary<int, int> ScreenChildUnitType { get; set; }

        /// <summary>
        /// Only the two dictionaries read for every slave are created here. The caller must assign
        /// SlaveNumbersInt and the other collections the chosen ComType reads, and a missing key
        /// ends a run as Abort.
        /// </summary>
        public ComInfo()
        {
            ScreenChildOperation = new Dictionary<int, int>();
            ScreenChildUnitType = new Dictionary<int, int>();
        }
    }
}
