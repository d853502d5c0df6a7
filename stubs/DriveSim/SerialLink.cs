// Part of the simulated drive (stand-in for the drive's RS-485/serial port and its bootloader; see
// Program.cs). A pseudo-terminal stands in for the cable: the master side is kept here in raw
// mode, the slave side is linked as the port name given with --port. On it the drive answers:
//   - Modbus RTU frames (03, 06, 10; another function gets exception 01), framed by expected length,
//     or by a 20 ms gap when the length is not known; a bad CRC, another station or the select of
//     an axis beyond --axes gets no answer;
//   - bootloader commands 40 41 42 <axis> <cmd> 59 5A 5B (optionally followed by their CRC), which
//     it acknowledges by echoing the 8 command bytes (01 boot, 04 high speed, 02 update mode);
//   - the key '1' (one or more 0x31 bytes, then a gap): starts a YMODEM receive and sends one 'C'
//     (the program reads all pending bytes and wants a lone 43, so it is not repeated);
//   - YMODEM (as sent by src/Update/UpdateYmodemNew.cs): block 0 (name NUL size) gets ACK 'C',
//     each SOH/STX block in order gets ACK, a bad CRC/complement or a block out of order gets NAK,
//     EOT gets ACK 'C' and the file (trimmed to the size from block 0) is written to --image-out;
//     an empty block 0 after that, or any other frame, goes back to Modbus, and so do a CAN and
//     10 s without a good block (a transfer the program gave up).
// The baud rate the port's user sets is only logged: a pty does not pace bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Mono.Unix.Native;

namespace DriveSim
{
    /// <summary>
    /// 串口侧: pty 上的 Modbus RTU, 引导程序命令和 YMODEM 接收
    /// </summary>
    internal class SerialLink
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int openpty(out int master, out int slave, byte[] name, IntPtr termp, IntPtr winp);
        [DllImport("libc", SetLastError = true)]
        private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)]
        private static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")]
        private static extern uint cfgetospeed(byte[] termios);
        [DllImport("libc", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buffer, UIntPtr count);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buffer, UIntPtr count);

        private const byte SOH = 0x01, STX = 0x02, EOT = 0x04, ACK = 0x06, NAK = 0x15, CAN = 0x18, C = 0x43;

        private readonly string link;
        private int master, slave;
        private volatile bool running;
        private Thread thread;
        private readonly List<byte> buffer = new List<byte>();
        private DateTime last_rx = DateTime.Now;
        private uint speed;

        // YMODEM 接收状态
        private bool ymodem;
        private bool started;
        private bool ended;
        private int expected;
        private DateTime last_good;
        private string file_name;
        private int file_size;
        private readonly List<byte> file_data = new List<byte>();

        public SerialLink(string link)
        {
            this.link = link;
        }

        /// <summary>
        /// 打开 pty, 主端设为 raw, 从端链接为串口名, 启动接收线程
        /// </summary>
        public void Start()
        {
            byte[] name = new byte[256];
            if (openpty(out master, out slave, name, IntPtr.Zero, IntPtr.Zero) != 0)
                throw new IOException("openpty failed, errno " + Marshal.GetLastWin32Error());
            string slave_name = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            byte[] termios = new byte[64];
            tcgetattr(master, termios);
            cfmakeraw(termios);
            tcsetattr(master, 0, termios);

            if (Syscall.lstat(link, out Stat st) == 0)
            {
                if ((st.st_mode & FilePermissions.S_IFMT) != FilePermissions.S_IFLNK)
                    throw new IOException(link + " exists and is not a symlink");
                Syscall.unlink(link);
            }
            if (Syscall.symlink(slave_name, link) != 0)
                throw new IOException($"symlink {link} -> {slave_name} failed: {Stdlib.GetLastError()}");
            Program.Log($"serial: {link} -> {slave_name}, station {Program.station}");

            running = true;
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// 停止接收并删除链接
        /// </summary>
        public void Stop()
        {
            running = false;
            thread.Join(500);
            if (Syscall.lstat(link, out Stat st) == 0 && (st.st_mode & FilePermissions.S_IFMT) == FilePermissions.S_IFLNK)
                Syscall.unlink(link);
        }

        private void Run()
        {
            byte[] chunk = new byte[4096];
            PollFd[] fds = { new PollFd { fd = master, events = 1 } };
            while (running)
            {
                if (poll(fds, 1, 10) > 0 && (fds[0].revents & 1) != 0)
                {
                    int n = (int)read(master, chunk, (UIntPtr)chunk.Length);
                    for (int i = 0; i < n; i++)
                        buffer.Add(chunk[i]);
                    last_rx = DateTime.Now;
                    CheckSpeed();
                    Process();
                    continue;
                }
                // 间隔: Modbus 帧 20 ms, YMODEM 块 1 s
                double idle = (DateTime.Now - last_rx).TotalMilliseconds;
                if (buffer.Count > 0 && idle > (ymodem ? 1000 : 20))
                    Gap();
                // 10 s 没有收到正确的块则放弃接收
                if (ymodem && (DateTime.Now - last_good).TotalMilliseconds > 10000)
                {
                    Program.Log("serial: YMODEM: no good block for 10 s, back to Modbus");
                    ymodem = false;
                }
            }
        }

        /// <summary>
        /// 取出所有完整的帧并处理
        /// </summary>
        private void Process()
        {
            while (buffer.Count > 0)
            {
                if (ymodem)
                {
                    // 结束后只接受空的块 0, 其它内容回到 Modbus
                    if (ended && !(buffer[0] == SOH && (buffer.Count < 2 || buffer[1] == 0x00)))
                    {
                        Program.Log("serial: YMODEM session over, back to Modbus");
                        ymodem = false;
                        continue;
                    }
                    int lead = 0;
                    while (lead < buffer.Count && buffer[lead] != SOH && buffer[lead] != STX && buffer[lead] != EOT && buffer[lead] != CAN)
                        lead++;
                    if (lead > 0)
                    {
                        Program.Log($"RTU rx {Program.Hex(Take(lead))}  (not a YMODEM block: ignored)");
                        continue;
                    }
                    int need = buffer[0] == SOH ? 133 : buffer[0] == STX ? 1029 : 1;
                    if (buffer.Count < need)
                        return;
                    OnBlock(Take(need));
                }
                else
                {
                    int need = ModbusLength();
                    if (need == 0 || buffer.Count < need)
                        return;
                    byte[] frame = Take(need);
                    if (frame[0] == 0x40 && frame[1] == 0x41 && frame[2] == 0x42 && frame[5] == 0x59 && frame[6] == 0x5A && frame[7] == 0x5B)
                        OnBootCommand(frame);
                    else
                        OnModbus(frame);
                }
            }
        }

        /// <summary>
        /// 按功能码得到的帧长度, 0 表示尚不知道 (等待更多字节或间隔)
        /// </summary>
        private int ModbusLength()
        {
            if (buffer.Count >= 3 && buffer[0] == 0x40 && buffer[1] == 0x41 && buffer[2] == 0x42)
            {
                if (buffer.Count < 8)
                    return 0;
                if (buffer.Count >= 10 && ModbusCrc.Check(buffer, 10))
                    return 10;
                return 8;
            }
            if (buffer.Count < 2)
                return 0;
            switch (buffer[1])
            {
                case 0x03:
                case 0x06:
                    return 8;
                case 0x10:
                    return buffer.Count < 7 ? 0 : 9 + buffer[6];
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 间隔到了仍有未成帧的字节
        /// </summary>
        private void Gap()
        {
            byte[] frame = Take(buffer.Count);
            if (ymodem)
            {
                Program.Log($"RTU rx {Program.Hex(frame)}  (incomplete block: NAK)");
                Send(new[] { NAK });
                return;
            }
            if (Array.TrueForAll(frame, b => b == 0x31))
            {
                Program.Log($"RTU rx {Program.Hex(frame)}  (key '1': YMODEM receive)");
                ymodem = true;
                started = false;
                ended = false;
                last_good = DateTime.Now;
                Send(new[] { C });
                return;
            }
            OnModbus(frame);
        }

        private void OnModbus(byte[] frame)
        {
            string text = "RTU rx " + Program.Hex(frame);
            if (frame.Length < 4 || !ModbusCrc.Check(frame, frame.Length))
            {
                Program.Log(text + "  (bad CRC: no answer)");
                return;
            }
            if (frame[0] != Program.station)
            {
                Program.Log(text + $"  (station {frame[0]}: no answer)");
                return;
            }
            if (frame[1] == 0x06 && (frame[2] << 8 | frame[3]) == 0x2011 && (frame[4] << 8 | frame[5]) >= Program.axes)
            {
                Program.Log(text + "  (no such axis: no answer)");
                return;
            }
            Program.Log(text);
            byte[] pdu = new byte[frame.Length - 3];
            Array.Copy(frame, 1, pdu, 0, pdu.Length);
            Send(ModbusCrc.Frame(Program.station, Program.HandlePdu(pdu)));
        }

        /// <summary>
        /// 引导命令 40 41 42 轴号 命令 59 5A 5B: 回送命令本身作为应答
        /// </summary>
        private void OnBootCommand(byte[] frame)
        {
            string what = frame[4] == 0x01 ? "enter boot" : frame[4] == 0x02 ? "enter update mode" : frame[4] == 0x04 ? "high speed" : "command";
            Program.Log($"RTU rx {Program.Hex(frame)}  (bootloader: axis {frame[3]:X2}, {what} {frame[4]:X2})");
            byte[] reply = new byte[8];
            Array.Copy(frame, reply, 8);
            Send(reply);
        }

        private void OnBlock(byte[] frame)
        {
            if (frame[0] == CAN)
            {
                Program.Log("RTU rx 18  (CAN: transfer cancelled, back to Modbus)");
                ymodem = false;
                return;
            }
            if (frame[0] == EOT)
            {
                if (!started || ended)
                {
                    Program.Log("RTU rx 04  (EOT)");
                    Send(new[] { ACK });
                    return;
                }
                byte[] image = file_data.ToArray();
                if (file_size >= 0 && file_size < image.Length)
                    Array.Resize(ref image, file_size);
                Program.Log($"RTU rx 04  (EOT: \"{file_name}\" complete, {image.Length} bytes)");
                if (Program.image_out != null)
                {
                    File.WriteAllBytes(Program.image_out, image);
                    Program.Log("  image written to " + Program.image_out);
                }
                ended = true;
                last_good = DateTime.Now;
                Send(new[] { ACK, C });
                return;
            }

            int size = frame.Length - 5;
            int block = frame[1];
            string text = $"RTU rx {Program.Hex(frame)}  ({(frame[0] == SOH ? "SOH" : "STX")} block {block}";
            if ((frame[1] ^ frame[2]) != 0xFF || Crc16Xmodem(frame, 3, size) != (frame[3 + size] << 8 | frame[4 + size]))
            {
                Program.Log(text + ": bad complement or CRC, NAK)");
                Send(new[] { NAK });
                return;
            }
            if (!started || ended)
            {
                if (block != 0)
                {
                    Program.Log(text + ": block 0 expected, NAK)");
                    Send(new[] { NAK });
                    return;
                }
                int end = Array.IndexOf(frame, (byte)0, 3, size);
                if (end < 0)
                    end = 3 + size;
                if (end == 3)
                {
                    Program.Log(text + ": empty, end of batch)");
                    ymodem = false;
                    Send(new[] { ACK });
                    return;
                }
                file_name = Encoding.ASCII.GetString(frame, 3, end - 3);
                int digits = end + 1;
                while (digits < 3 + size && frame[digits] >= (byte)'0' && frame[digits] <= (byte)'9')
                    digits++;
                file_size = digits > end + 1 ? int.Parse(Encoding.ASCII.GetString(frame, end + 1, digits - end - 1)) : -1;
                file_data.Clear();
                started = true;
                ended = false;
                expected = 1;
                last_good = DateTime.Now;
                Program.Log(text + $": file \"{file_name}\", {file_size} bytes)");
                Send(new[] { ACK, C });
                return;
            }
            if (block == expected)
            {
                for (int i = 0; i < size; i++)
                    file_data.Add(frame[3 + i]);
                expected = (expected + 1) & 0xFF;
                last_good = DateTime.Now;
                Program.Log(text + ")");
                Send(new[] { ACK });
            }
            else if (block == ((expected + 255) & 0xFF))
            {
                Program.Log(text + ": repeat of the last block, ACK)");
                Send(new[] { ACK });
            }
            else
            {
                Program.Log(text + $": block {expected} expected, NAK)");
                Send(new[] { NAK });
            }
        }

        private void Send(byte[] data)
        {
            write(master, data, (UIntPtr)data.Length);
            Program.Log("RTU tx " + Program.Hex(data));
        }

        private byte[] Take(int count)
        {
            byte[] frame = buffer.GetRange(0, count).ToArray();
            buffer.RemoveRange(0, count);
            return frame;
        }

        /// <summary>
        /// 记录端口使用者设置的波特率 (pty 不按波特率收发)
        /// </summary>
        private void CheckSpeed()
        {
            byte[] termios = new byte[64];
            if (tcgetattr(master, termios) != 0)
                return;
            uint now = cfgetospeed(termios);
            if (now == speed)
                return;
            speed = now;
            string baud = now == 13 ? "9600" : now == 14 ? "19200" : now == 15 ? "38400" : now == 4097 ? "57600" : now == 4098 ? "115200" : "code " + now;
            Program.Log("serial: port user set " + baud + " baud");
        }

        /// <summary>
        /// CRC-16/XMODEM (初值 0, 多项式 1021, 高字节在前)
        /// </summary>
        private static ushort Crc16Xmodem(byte[] data, int offset, int count)
        {
            ushort crc = 0;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int k = 0; k < 8; k++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }
}
