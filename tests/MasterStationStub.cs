using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace SWL90_UT4.Tests
{
    /// <summary>
    /// Starts socat (a pseudo-terminal pair) and the stand-in master station from stubs/ on one
    /// end; PortPath is the other end, the path a user types into Form1's port box. The test
    /// process needs stubs/ptyserial.so preloaded (run-tests.sh does that).
    /// </summary>
    internal sealed class MasterStationStub : IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), "master-" + Guid.NewGuid().ToString("N"));
        private readonly Process socat;
        private readonly Process simulator;

        public string PortPath { get { return Path.Combine(directory, "port"); } }
        private string LogPath { get { return Path.Combine(directory, "frames.log"); } }

        /// <param name="options">Simulator options, e.g. "--slave", "1,33,0,DATA1".</param>
        public MasterStationStub(params string[] options)
        {
            Directory.CreateDirectory(directory);
            string master = Path.Combine(directory, "master");
            socat = Start("socat", "-d -d pty,raw,echo=0,link=" + master + " pty,raw,echo=0,link=" + PortPath);
            for (int i = 0; i < 100 && !(File.Exists(master) && File.Exists(PortPath)); i++) Thread.Sleep(50);
            string exe = Path.Combine(TestSupport.Directory, "MasterStation.exe");
            simulator = Start("mono", string.Join(" ", new[] { exe, master, "--log", LogPath }.Concat(options)));
            Thread.Sleep(1000);
        }

        /// <summary>Texts of the frames the master received, in order (e.g. "BC01P0006330001").</summary>
        public string[] Frames
        {
            get { return File.Exists(LogPath) ? File.ReadAllLines(LogPath) : new string[0]; }
        }

        private static Process Start(string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardError = true };
            var process = Process.Start(info);
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            return process;
        }

        public void Dispose()
        {
            foreach (var process in new[] { simulator, socat })
            {
                try { if (!process.HasExited) process.Kill(); process.WaitForExit(5000); } catch (InvalidOperationException) { }
            }
            Directory.Delete(directory, true);
        }
    }
}
