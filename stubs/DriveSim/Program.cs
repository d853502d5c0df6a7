// Stand-in for the motor drive that workStation2 configures and updates: a simulated drive, run as a
// separate program (not compiled into workStation2). It keeps a memory of 65536 16-bit holding
// registers (all 0 unless preset) and answers, from that memory:
//   - Modbus RTU (03, 06, 10) on a pseudo-terminal linked as a serial port name (--port), plus the
//     bootloader commands and the YMODEM firmware transfer of src/Update/UpdateYmodemNew.cs
//     (SerialLink.cs);
//   - Modbus TCP (MBAP, unit id = station) on 127.0.0.1:<port> (--tcp).
// Every frame received and sent is logged in hex to stdout. It runs until SIGTERM or SIGINT, then
// removes the port link. Serial use from Mono needs stubs/ptyshim/ptyshim.so preloaded in the client.
//
// Options (a number is hex with a 0x prefix, otherwise decimal):
//   --port <path>        link a new pty as <path>, e.g. /dev/ttyUSB9 (a stale symlink there is replaced)
//   --tcp <port>         Modbus TCP server on 127.0.0.1:<port>
//   --station <n>        station number / unit id answered (default 1)
//   --set <addr>=<value> preset a holding register, repeatable, e.g. --set 0x2000=1500
//   --axes <n>           on the serial port only the T800 axis selects 0..n-1 (writes to 2011) are
//                        answered; a higher axis gets no answer
//   --image-out <path>   where the firmware received by YMODEM is written (trimmed to the sent size)
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

namespace DriveSim
{
    internal static class Program
    {
        /// <summary>
        /// 保持寄存器 (地址 0..65535)
        /// </summary>
        public static readonly ushort[] registers = new ushort[65536];

        /// <summary>
        /// 站号 (RTU 从站地址, TCP 的 unit id)
        /// </summary>
        public static byte station = 1;

        /// <summary>
        /// 固件接收后写入的路径
        /// </summary>
        public static string image_out;

        /// <summary>
        /// 应答的选轴数 (--axes): 串口上写 2011 的轴号不小于它时不应答
        /// </summary>
        public static int axes = int.MaxValue;

        private static int Main(string[] args)
        {
            string port = null;
            int tcp_port = 0;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--port": port = value; i++; break;
                    case "--tcp": tcp_port = ParseNumber(value); i++; break;
                    case "--station": station = (byte)ParseNumber(value); i++; break;
                    case "--image-out": image_out = value; i++; break;
                    case "--axes": axes = ParseNumber(value); i++; break;
                    case "--set":
                        string[] pair = value.Split('=');
                        registers[ParseNumber(pair[0])] = (ushort)ParseNumber(pair[1]);
                        i++;
                        break;
                    default:
                        Console.Error.WriteLine("usage: DriveSim.exe [--port /dev/ttyUSB9] [--tcp 5020] [--station 1] [--set 0x2000=1500]... [--axes 4] [--image-out fw.bin]");
                        return 2;
                }
            }
            if (port == null && tcp_port == 0)
            {
                Console.Error.WriteLine("DriveSim: give --port and/or --tcp");
                return 2;
            }

            SerialLink serial = null;
            if (port != null)
            {
                serial = new SerialLink(port);
                serial.Start();
            }
            if (tcp_port != 0)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, tcp_port);
                listener.Start();
                new Thread(() => AcceptTcp(listener)) { IsBackground = true }.Start();
                Log($"Modbus TCP on 127.0.0.1:{tcp_port}, unit id {station}");
            }
            Log("ready");

            UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) });
            serial?.Stop();
            Log("stopped");
            return 0;
        }

        private static int ParseNumber(string s)
        {
            s = s.Trim();
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return Convert.ToInt32(s.Substring(2), 16);
            return int.Parse(s);
        }

        /// <summary>
        /// 带时间戳输出一行日志
        /// </summary>
        public static void Log(string text)
        {
            Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {text}");
        }

        public static string Hex(byte[] data, int offset, int count)
        {
            return BitConverter.ToString(data, offset, count).Replace('-', ' ');
        }

        public static string Hex(byte[] data)
        {
            return Hex(data, 0, data.Length);
        }

        /// <summary>
        /// 处理一个 Modbus PDU (功能码 + 数据), 返回应答 PDU; 不支持的功能码返回异常应答
        /// </summary>
        public static byte[] HandlePdu(byte[] pdu)
        {
            byte fc = pdu[0];
            if (fc != 0x03 && fc != 0x06 && fc != 0x10)
                return new byte[] { (byte)(fc | 0x80), 0x01 };
            if (pdu.Length < 5)
                return new byte[] { (byte)(fc | 0x80), 0x03 };
            int address = pdu[1] << 8 | pdu[2];
            int count = pdu[3] << 8 | pdu[4];
            lock (registers)
            {
                if (fc == 0x03)
                {
                    if (count < 1 || count > 125 || pdu.Length != 5)
                        return new byte[] { (byte)(fc | 0x80), 0x03 };
                    if (address + count > registers.Length)
                        return new byte[] { (byte)(fc | 0x80), 0x02 };
                    byte[] reply = new byte[2 + count * 2];
                    reply[0] = fc;
                    reply[1] = (byte)(count * 2);
                    for (int k = 0; k < count; k++)
                    {
                        reply[2 + k * 2] = (byte)(registers[address + k] >> 8);
                        reply[3 + k * 2] = (byte)registers[address + k];
                    }
                    return reply;
                }
                if (fc == 0x06)
                {
                    if (pdu.Length != 5)
                        return new byte[] { (byte)(fc | 0x80), 0x03 };
                    registers[address] = (ushort)count;
                    Log($"  reg 0x{address:X4} = 0x{count:X4} ({count})");
                    return (byte[])pdu.Clone();
                }
                // 0x10: 地址, 数量, 字节数, 数据
                if (count < 1 || count > 123 || pdu.Length < 6 || pdu[5] != count * 2 || pdu.Length != 6 + count * 2)
                    return new byte[] { (byte)(fc | 0x80), 0x03 };
                if (address + count > registers.Length)
                    return new byte[] { (byte)(fc | 0x80), 0x02 };
                for (int k = 0; k < count; k++)
                {
                    registers[address + k] = (ushort)(pdu[6 + k * 2] << 8 | pdu[7 + k * 2]);
                    Log($"  reg 0x{address + k:X4} = 0x{registers[address + k]:X4} ({registers[address + k]})");
                }
                return new byte[] { fc, pdu[1], pdu[2], pdu[3], pdu[4] };
            }
        }

        private static void AcceptTcp(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => ServeTcp(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Modbus TCP: MBAP 头 (事务号, 协议号 0, 长度, unit id) + PDU
        /// </summary>
        private static void ServeTcp(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                byte[] head = new byte[7];
                try
                {
                    while (ReadExactly(stream, head, 7))
                    {
                        int length = head[4] << 8 | head[5];
                        if (length < 2)
                            break;
                        byte[] pdu = new byte[length - 1];
                        if (!ReadExactly(stream, pdu, pdu.Length))
                            break;
                        if (head[2] != 0 || head[3] != 0 || head[6] != station)
                        {
                            Log($"TCP rx {Hex(head)} {Hex(pdu)}  (protocol id or unit id not ours: no answer)");
                            continue;
                        }
                        Log($"TCP rx {Hex(head)} {Hex(pdu)}");
                        byte[] reply = HandlePdu(pdu);
                        byte[] frame = new byte[7 + reply.Length];
                        frame[0] = head[0];
                        frame[1] = head[1];
                        frame[4] = (byte)((reply.Length + 1) >> 8);
                        frame[5] = (byte)(reply.Length + 1);
                        frame[6] = head[6];
                        Array.Copy(reply, 0, frame, 7, reply.Length);
                        stream.Write(frame, 0, frame.Length);
                        Log($"TCP tx {Hex(frame)}");
                    }
                }
                catch (Exception ex)
                {
                    Log("TCP client: " + ex.Message);
                }
            }
        }

        private static bool ReadExactly(NetworkStream stream, byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                    return false;
                done += n;
            }
            return true;
        }
    }
}
