/*
 * Builds and exchanges STX-framed ASCII messages over a SerialPortEx. CreateFrame wraps a command
 * text in STX, ETX and an XOR check byte, and both public methods send such a frame and then read
 * a reply of fixed or announced size. GetChiledDataForParent expects a port that is already open;
 * it reads a 10-byte header and then the length that header announces. bSendTestComand opens and
 * closes the port itself and inspects only three bytes of a 12-byte reply.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ZENRIRIO
{
    /// <summary>
    /// 親局との共通通信処理
    /// </summary>
    public static class CommonCom
    {
        /// <summary>
        /// 親局が保持している子局データを取得する
        /// </summary>
        /// <param name="port">オープン済みのシリアルポート</param>
        /// <param name="slave">子局番号</param>
        /// <param name="dbData">受信データ(ヘッダ + データ + ETX + BCC)</param>
        /// <returns>応答が子局番号を返さない場合は false</returns>
        public static bool GetChiledDataForParent(SerialPortEx port, int slave, ref byte[] dbData)
        {
            // The slave number is sent as two upper-case hex digits, so slave 10 gives the text
            // RC0AP0000; a number above 255 gives more digits and a longer frame.
            byte[] sendBuffer = CreateFrame(string.Format("RC{0:X2}P0000", slave));
            byte[] header = new byte[0x0A];
            // Discarding first keeps stale bytes from being read as the header of this reply.
            port.DiscardInBuffer();
            port.Write(sendBuffer, 0, sendBuffer.Length);
            port.Read(header, 0, header.Length);

            // 応答の子局番号を確認
            if (("C" + slave.ToString("X2")) != Encoding.ASCII.GetString(header, 2, 3))
            {
                return false;
            }

            // データ長 + ETX + BCC
            int dataLength = Convert.ToInt32(Encoding.ASCII.GetString(header, 6, 4), 16) + 0x02;
            // Header bytes 6 to 9 hold the data length as four hex characters, plus 2 for ETX and
            // BCC; for 0010 this reads 16 + 2 = 18 more bytes.
            byte[] data = new byte[dataLength];
            port.Read(data, 0, dataLength);

            // The returned record is the header followed by the read bytes, 10 + 18 = 28 bytes in
            // that example, and Form1 cuts the data out between offset 10 and the last two bytes.
            List<byte> record = new List<byte>(header);
            record.AddRange(data);
            dbData = record.ToArray();
            return true;
        }

        /// <summary>
        /// ケーブルで接続しているユニットに通信テストコマンドを送信する
        /// </summary>
        /// <param name="port">ポート名設定済み、クローズ状態のシリアルポート</param>
        /// <returns>ACK応答なら true</returns>
        public static bool bSendTestComand(SerialPortEx port)
        {
            byte[] sendBuffer = CreateFrame("T000P0000");
            byte[] resultBuffer = new byte[12];
            port.ReadTimeout = 30000;
            port.WriteTimeout = 30000;
            // The port must be closed on entry because it is opened here; the finally block closes
            // it even when the write or read throws, for example on the 30-second timeouts.
            port.Open();
            try
            {
                port.DiscardInBuffer();
                port.Write(sendBuffer, 0, sendBuffer.Length);
                port.Read(resultBuffer, 0, resultBuffer.Length);
            }
            finally
            {
                port.Close();
            }
            // Only bytes 2 to 4 of the reply are compared with the ACK characters, and the other
            // nine bytes are ignored.
            return resultBuffer[2] == 0x41 && resultBuffer[3] == 0x43 && resultBuffer[4] == 0x4B;
        }

        /// <summary>
        /// STX + テキスト + ETX + BCC の電文を作成する
        /// </summary>
        private static byte[] CreateFrame(string text)
        {
            List<byte> frame = new List<byte>();
            frame.Add(0x02);
            frame.AddRange(Encoding.ASCII.GetBytes(text));
            frame.Add(0x03);
            // BCC = STXの次からETXまでのXOR
            byte bcc = 0;
            // The XOR starts at index 1, so STX is left out and ETX is included; for the text A
            // the frame 02 41 03 gets BCC 0x41 ^ 0x03 = 0x42.
            for (int i = 1; i < frame.Count; i++)
            {
                bcc ^= frame[i];
            }
            frame.Add(bcc);
            return frame.ToArray();
        }
    }
}
