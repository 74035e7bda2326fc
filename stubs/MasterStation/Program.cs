// Stand-in for the radio master station, a device this machine lacks; not part of the program.
// It opens one end of a pseudo-terminal pair and answers the serial frames of ComDialog and
// CommonCom from its own state.
//
// Usage: mono MasterStation.exe PTY [--version HHHH] [--log FILE]
//            [--slave N,FREQUENCY,GROUP,RECORD[,MASTERCOPY]]... [--mute N]...
// A slave answers only while the radio link last set with D000 has its frequency and group.
// The master keeps a copy of each slave's record (equal to RECORD unless MASTERCOPY is given);
// AC copies it into the slave, BC returns the slave's record, RC the master's copy.
// A frame for a muted slave gets no answer at all, as when its radio reply is lost.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace MasterStation
{
    internal class Slave
    {
        public int Frequency;
        public int Group;
        public string Record;
        public string MasterCopy;
    }

    internal static class Program
    {
        private static readonly Dictionary<int, Slave> Slaves = new Dictionary<int, Slave>();
        private static readonly HashSet<int> Muted = new HashSet<int>();
        private static string version = "0400";
        private static int linkFrequency = -1;
        private static int linkGroup = -1;

        private static int Main(string[] args)
        {
            string logPath = null;
            for (int i = 1; i < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--version": version = args[i + 1]; break;
                    case "--log": logPath = args[i + 1]; break;
                    case "--mute": Muted.Add(int.Parse(args[i + 1])); break;
                    case "--slave":
                        string[] f = args[i + 1].Split(',');
                        Slaves[int.Parse(f[0])] = new Slave
                        {
                            Frequency = int.Parse(f[1]),
                            Group = int.Parse(f[2]),
                            Record = f[3],
                            MasterCopy = f.Length > 4 ? f[4] : f[3],
                        };
                        break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }

            using (var port = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                string text;
                while ((text = ReadFrame(port)) != null)
                {
                    if (logPath != null)
                    {
                        File.AppendAllText(logPath, text + "\n");
                    }
                    byte[] reply = Answer(text);
                    port.Write(reply, 0, reply.Length);
                    port.Flush();
                }
            }
            return 0;
        }

        /// <summary>STX, text, ETX, BCC; returns the text, or null at the end of the stream.</summary>
        private static string ReadFrame(Stream port)
        {
            int b;
            while ((b = port.ReadByte()) != 0x02)
            {
                if (b < 0) return null;
            }
            var text = new StringBuilder();
            while ((b = port.ReadByte()) != 0x03)
            {
                if (b < 0) return null;
                text.Append((char)b);
            }
            port.ReadByte();
            return text.ToString();
        }

        private static byte[] Frame(string text)
        {
            byte[] frame = Encoding.ASCII.GetBytes("\u0002" + text + "\u0003\u0000");
            frame[frame.Length - 1] = (byte)frame.Skip(1).Take(frame.Length - 2).Aggregate(0, (x, y) => x ^ y);
            return frame;
        }

        private static string Data(string text)
        {
            return text.Substring(9, Convert.ToInt32(text.Substring(5, 4), 16));
        }

        private static byte[] Answer(string text)
        {
            char command = text[0];
            string station = text.Substring(1, 3);
            int n = station[0] == 'C' ? Convert.ToInt32(station.Substring(1), 16) : 0;
            Slave slave;
            Slaves.TryGetValue(n, out slave);
            bool reachable = slave != null && slave.Frequency == linkFrequency && slave.Group == linkGroup;
            if (station[0] == 'C' && Muted.Contains(n))
            {
                return new byte[0];
            }

            switch (command.ToString() + station[0])
            {
                case "RP":
                    // Master information block: 236 bytes, ASCII hex numbers at fixed offsets.
                    char[] info = Enumerable.Repeat('0', 224).ToArray();
                    Action<int, string> put = (offset, value) => value.CopyTo(0, info, offset - 10, 4);
                    put(0x1A, "0001");
                    put(0x26, "0002");
                    put(0x32, "0003");
                    put(0x7E, version);
                    return Frame("RP10P00E0" + new string(info));
                case "D0":
                    string link = Data(text);
                    linkFrequency = int.Parse(link.Substring(0, 2));
                    linkGroup = int.Parse(link.Substring(2, 2));
                    return Frame("DACKP0000");
                case "T0":
                    return Frame("TACKP0000");
                case "RC":
                    return slave == null ? Frame("RNAKP0000") : Frame(string.Format("R{0}P{1:X4}{2}", station, slave.MasterCopy.Length, slave.MasterCopy));
                case "BC":
                    return reachable ? Frame(string.Format("B{0}P{1:X4}{2}", station, slave.Record.Length, slave.Record)) : Frame("BNAKP0000");
                case "AC":
                    if (reachable) slave.Record = slave.MasterCopy;
                    return Frame(command + (reachable ? "ACK" : "NAK") + station + "P00010");
                case "CC":
                    return Frame(command + (reachable ? "ACK" : "NAK") + station + "P00010");
                default:
                    return Frame(command + "NAKP0000");
            }
        }
    }
}
