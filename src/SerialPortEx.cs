/*
 * Serial port whose Read fills exactly count bytes, one ReadByte call at a time, blocking until
 * all arrive.
 */
using System.IO.Ports;

namespace ZENRIRIO
{
    public class SerialPortEx : SerialPort
    {
        public int Read(byte[] buffer, int offset, int count)
        {
            int i = 0;
            for (; i < count; i++)
            {
                buffer[offset + i] = (byte)this.ReadByte();
            }
            return i;
        }
    }
}
