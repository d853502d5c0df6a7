using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace workStation2.Tests
{
    /// <summary>
    /// The simulated drive (stubs/DriveSim) as a test's device: started on a pseudo-terminal named
    /// port and/or a Modbus TCP port on 127.0.0.1, stopped with SIGTERM so it removes its link.
    /// Its registers are read back over its Modbus TCP port; its frame log is kept in Lines.
    /// </summary>
    sealed class Drive : IDisposable
    {
        public static string RepoRoot => Path.GetFullPath(Path.Combine(App.Root, "..", "..", "..", "..", ".."));
        readonly Process process;
        public readonly List<string> Lines = new List<string>();
        public readonly int TcpPort;

        public Drive(string port = "/dev/ttyUSB7", int tcp_port = 15020, params string[] options)
        {
            TcpPort = tcp_port;
            string args = Path.Combine(RepoRoot, "stubs", "DriveSim", "bin", "Debug", "net48", "DriveSim.exe") + " --tcp " + tcp_port
                + (port != null ? " --port " + port : "") + " " + string.Join(" ", options);
            process = new Process { StartInfo = new ProcessStartInfo("mono", args) { UseShellExecute = false, RedirectStandardOutput = true } };
            var ready = new ManualResetEventSlim();
            process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data == null) return;
                lock (Lines) Lines.Add(e.Data);
                if (e.Data.Contains("ready")) ready.Set();
            };
            process.Start();
            process.BeginOutputReadLine();
            if (!ready.Wait(15000)) throw new TimeoutException("DriveSim did not start");
        }

        /// <summary>Holding registers read over Modbus TCP (function 03, unit 1).</summary>
        public ushort[] Read(int address, int count = 1)
        {
            using (var client = new TcpClient("127.0.0.1", TcpPort))
            {
                NetworkStream stream = client.GetStream();
                byte[] request = { 0, 1, 0, 0, 0, 6, 1, 3, (byte)(address >> 8), (byte)address, 0, (byte)count };
                stream.Write(request, 0, request.Length);
                byte[] reply = new byte[9 + 2 * count];
                int read = 0;
                while (read < reply.Length) read += stream.Read(reply, read, reply.Length - read);
                var values = new ushort[count];
                for (int i = 0; i < count; i++) values[i] = (ushort)(reply[9 + 2 * i] << 8 | reply[10 + 2 * i]);
                return values;
            }
        }

        /// <summary>Writes a holding register over Modbus TCP (function 06, unit 1).</summary>
        public void Write(int address, int value)
        {
            using (var client = new TcpClient("127.0.0.1", TcpPort))
            {
                NetworkStream stream = client.GetStream();
                byte[] request = { 0, 1, 0, 0, 0, 6, 1, 6, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
                stream.Write(request, 0, request.Length);
                stream.Read(new byte[12], 0, 12);
            }
        }

        /// <summary>Whether a line of the frame log, after the first skip lines, holds text.</summary>
        public bool Logged(string text, int skip = 0)
        {
            lock (Lines) return Lines.Skip(skip).Any(l => l.Contains(text));
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                Process.Start("kill", "-TERM " + process.Id).WaitForExit();
                if (!process.WaitForExit(5000)) process.Kill();
            }
            process.Dispose();
        }
    }
}
