// Stand-in for BTL\ZALDEREL.exe, the Bluetooth bridge host program that workStation2 starts
// (src/CommonMethod/FuncBlueTooth.cs, no arguments) and talks to over TCP 127.0.0.1. Instead of a
// Bluetooth link to a drive it relays to the simulated drive (stubs/DriveSim) over Modbus TCP.
// One JSON object a line each way:
//   request {"C":"UART","D":"<hex of the RTU frame without its CRC>"}
//   reply   {"C":"UART","D":"<hex of the RTU reply with its CRC, then 2 more bytes (00 00)>"}
//           "D" is empty when the drive does not answer within 1 s.
// Each request is sent to the drive as Modbus TCP (unit id = the RTU station) and the drive's reply
// is turned back into RTU with its CRC.
// Listening port: environment BTL_PORT, else [Communication] CommunicationBlueToothPort of
// ../Config/user.ini beside this exe's folder. Drive: 127.0.0.1:DRIVESIM_TCP_PORT (default 5020).
// It logs each line to stdout and ends when the process that started it ends (or when killed).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ZALDEREL
{
    internal static class Program
    {
        [DllImport("libc")]
        private static extern int getppid();

        private static int drive_port;
        private static int transaction;

        private static int Main()
        {
            int port = ReadPort();
            drive_port = int.Parse(Environment.GetEnvironmentVariable("DRIVESIM_TCP_PORT") ?? "5020");
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"[ZALDEREL] 127.0.0.1:{port} -> drive 127.0.0.1:{drive_port}");

            // 启动它的程序结束后退出
            int parent = getppid();
            new Thread(() =>
            {
                while (getppid() == parent)
                    Thread.Sleep(1000);
                Environment.Exit(0);
            }) { IsBackground = true }.Start();

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// 监听端口: 环境变量 BTL_PORT, 否则 ../Config/user.ini 的 [Communication] CommunicationBlueToothPort
        /// </summary>
        private static int ReadPort()
        {
            string env = Environment.GetEnvironmentVariable("BTL_PORT");
            if (!string.IsNullOrEmpty(env))
                return int.Parse(env);
            // 程序以 "...\\BTL\\ZALDEREL.exe" 启动; Mono 下本 exe 的位置里仍带着反斜杠
            string self = Assembly.GetEntryAssembly().Location.Replace('\\', '/');
            string ini = Path.Combine(Path.GetDirectoryName(self), "..", "Config", "user.ini");
            string section = "";
            foreach (string raw in File.ReadAllLines(ini))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("["))
                    section = line.Trim('[', ']');
                else if (section == "Communication" && eq > 0 && line.Substring(0, eq).Trim() == "CommunicationBlueToothPort")
                    return int.Parse(line.Substring(eq + 1).Trim());
            }
            throw new InvalidDataException("no [Communication] CommunicationBlueToothPort in " + ini);
        }

        private static void Serve(TcpClient client)
        {
            TcpClient drive = null;
            using (client)
            {
                try
                {
                    StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                    StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        Console.WriteLine("[ZALDEREL] rx " + line);
                        Match m = Regex.Match(line, "\"D\"\\s*:\\s*\"([0-9A-Fa-f]*)\"");
                        byte[] reply = m.Success ? Relay(FromHex(m.Groups[1].Value), ref drive) : new byte[0];
                        string d = reply.Length > 0 ? BitConverter.ToString(reply).Replace("-", "") + "0000" : "";
                        string answer = "{\"C\":\"UART\",\"D\":\"" + d + "\"}";
                        writer.WriteLine(answer);
                        Console.WriteLine("[ZALDEREL] tx " + answer);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[ZALDEREL] client: " + ex.Message);
                }
                drive?.Close();
            }
        }

        /// <summary>
        /// RTU 帧 (站号 + PDU, 无 CRC) 转 Modbus TCP 发给驱动器, 应答转回带 CRC 的 RTU 帧; 无应答返回空
        /// </summary>
        private static byte[] Relay(byte[] rtu, ref TcpClient drive)
        {
            if (rtu.Length < 2)
                return new byte[0];
            int tid = Interlocked.Increment(ref transaction) & 0xFFFF;
            byte[] request = new byte[6 + rtu.Length];
            request[0] = (byte)(tid >> 8);
            request[1] = (byte)tid;
            request[4] = (byte)(rtu.Length >> 8);
            request[5] = (byte)rtu.Length;
            Array.Copy(rtu, 0, request, 6, rtu.Length);
            try
            {
                if (drive == null)
                {
                    drive = new TcpClient();
                    drive.Connect(IPAddress.Loopback, drive_port);
                    drive.ReceiveTimeout = 1000;
                }
                NetworkStream stream = drive.GetStream();
                stream.Write(request, 0, request.Length);
                byte[] head = ReadExactly(stream, 7);
                byte[] pdu = ReadExactly(stream, (head[4] << 8 | head[5]) - 1);
                return DriveSim.ModbusCrc.Frame(head[6], pdu);
            }
            catch (Exception ex)
            {
                // 超时或断开: 关闭连接, 下次重连, 以免迟到的应答错位
                Console.WriteLine("[ZALDEREL] drive: " + ex.Message);
                drive?.Close();
                drive = null;
                return new byte[0];
            }
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                    throw new IOException("drive closed the connection");
                done += n;
            }
            return buffer;
        }

        private static byte[] FromHex(string hex)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return data;
        }
    }
}
