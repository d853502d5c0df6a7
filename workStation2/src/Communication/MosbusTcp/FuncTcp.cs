/*
 * Implements a Modbus TCP client transport over a TcpClient. SetConnectionInfo must supply the
 * endpoint before Open, which connects with 3-second send and receive timeouts. SendAndReceive
 * accepts either a ready-made MBAP frame or an RTU-style frame, which it turns into a bare PDU and
 * wraps in a 7-byte MBAP header. It then writes the frame and reads whole response frames until
 * one echoes the request's transaction id. Static helpers build function 03 and 06 request frames
 * and parse function-03 requests and responses from hex text. One static transaction-id counter is
 * shared by every instance and by those helpers.
 */
using System;
using System.Net.Sockets;
using workStation2.Communication.BaseCommunicate;
using workStation2.CommonField;

namespace workStation2.Communication.MosbusTcp
{
    public class FuncTcp : BaseCommunication
    {
        private TcpClient _client;
        private NetworkStream _stream;
        private readonly MyProject _myProject;
        private string _ip;
        private int _port;
        /// <summary>
        /// Incremented before each use, so the first id is 1; in an unchecked context it wraps from
        /// 65535 to 0.
        /// </summary>
        private static ushort _transactionId;

        public override string ConnectType => "Modbus_TCP";
        /// <summary>
        /// TcpClient.Connected reflects the last socket operation, so a peer that dropped may still
        /// read as open until a send or receive fails.
        /// </summary>
        public override bool IsOpen => _client != null && _client.Connected;

        public FuncTcp(MyProject mp)
        {
            _myProject = mp ?? throw new ArgumentNullException(nameof(mp));
        }

        public void SetConnectionInfo(string ip, int port)
        {
            _ip = ip;
            _port = port;
        }

        public TcpClient GetTcpClient()
        {
            return _client;
        }

        public override void Open()
        {
            // Only the IP is checked; the port is whatever SetConnectionInfo last stored, or 0 if
            // it was never called.
            if (string.IsNullOrEmpty(_ip)) throw new InvalidOperationException("IP not set");
            try
            {
                // Reconnecting releases the previous client and stream before replacing them.
                if (_client != null && _client.Connected) Close();
                _client = new TcpClient();
                _client.SendTimeout = 3000; // 3000 毫秒 = 3 秒
                _client.ReceiveTimeout = 3000;
                _client.Connect(_ip, _port);
                _stream = _client.GetStream();
                CommonField.cf.funcBase.SetRunningLog($"Modbus TCP Connected: {_ip}:{_port}", 1, true);
            }
            catch (Exception ex)
            {
                CommonField.cf.funcBase.SetRunningLog("TCP Connect Error: " + ex.Message, 3, true);
                // The failure is logged and then rethrown, so callers still see why the connect
                // failed.
                throw;
            }
        }

        public override void Close()
        {
            try
            {
                _stream?.Close();
                _client?.Close();
                // Nulling both fields makes IsOpen false and CheckPhysicalDisconnect true after
                // Close.
                _stream = null;
                _client = null;
            }
            catch { }
        }

        public override bool CheckPhysicalDisconnect()
        {
            if (_client == null) return true;
            return !_client.Connected;
        }

        private static ushort GetNextTid() => ++_transactionId;

        public override byte[] SendAndReceive(byte[] cmd)
        {
            // Callers get an empty array, not an exception, both here and on any later failure, so
            // an empty result means no usable reply.
            if (_client == null || !_client.Connected)
            {
                return Array.Empty<byte>();
            }
            try
            {
                // A frame passes through untouched when it has at least 12 bytes, a zero protocol
                // id and a length field equal to its size minus 6. For example, a 12-byte request
                // with length bytes 00 06 satisfies 6 == 12 - 6.
                byte[] modbusTcpFrame;

                // 【关键判断】：不要完全信任调用者传入的"原始PDU"
                if (cmd.Length >= 12 && cmd[2] == 0x00 && cmd[3] == 0x00 && ((cmd[4] << 8) | cmd[5]) == cmd.Length - 6)
                {
                    // 极大概率是：调用者已经拼好了 MBAP 头！
                    modbusTcpFrame = cmd;
                }
                else
                {
                    // 这是一个假设：看起来像是一个 RTU 帧，去掉地址和 CRC 得到 PDU
                    bool shouldStripAddress = cmd.Length >= 4 && cmd.Length <= 255;

                    byte[] pdu;

                    // Frames of 4 to 255 bytes are treated as RTU: the leading address byte and
                    // the two trailing CRC bytes are dropped. For example, the 8-byte 01 03 00 00
                    // 00 0A plus CRC becomes the 5-byte PDU 03 00 00 00 0A. Other sizes are sent
                    // as the PDU itself.
                    if (shouldStripAddress)
                    {
                        int pduLength = cmd.Length - 3;
                        if (pduLength <= 0) return Array.Empty<byte>();

                        pdu = new byte[pduLength];
                        Array.Copy(cmd, 1, pdu, 0, pduLength);
                    }
                    else
                    {
                        pdu = cmd;
                    }

                    ushort tid = GetNextTid();
                    // The length field counts the unit byte plus the PDU, so a 5-byte PDU gives 6
                    // and a 12-byte frame.
                    ushort len = (ushort)(1 + pdu.Length);
                    byte[] mbap = BuildMbapHeader(tid, len);

                    modbusTcpFrame = new byte[mbap.Length + pdu.Length];
                    Buffer.BlockCopy(mbap, 0, modbusTcpFrame, 0, mbap.Length);
                    Buffer.BlockCopy(pdu, 0, modbusTcpFrame, mbap.Length, pdu.Length);
                }

                Send(_client, modbusTcpFrame);
                byte[] response = Receive(_client);
                // Replies whose first two bytes differ from the request's transaction id are
                // skipped, for example replies left unread by SendOnly. A reply shorter than 9
                // bytes (MBAP, function code and one more byte) counts as failure.
                while (response != null && response.Length >= 7 && (response[0] != modbusTcpFrame[0] || response[1] != modbusTcpFrame[1]))
                    response = Receive(_client);
                if (response == null || response.Length < 9) return Array.Empty<byte>();
                return response;
            }
            catch (Exception ex)
            {
                // With ReceiveTimeout set, a silent device surfaces here as an I/O exception after
                // about 3 seconds.
                CommonField.cf.funcBase.SetRunningLog("TCP Comm Error: " + ex.Message, 3, true);
                return Array.Empty<byte>();
            }
        }

        public override void SendOnly(byte[] pdu)
        {
            // Expects a bare PDU, with no RTU or MBAP detection, and leaves any reply in the
            // stream for the next SendAndReceive to discard by transaction id.
            if (!IsOpen) return;
            try
            {
                ushort tid = GetNextTid();
                ushort len = (ushort)(1 + pdu.Length);
                byte[] mbap = BuildMbapHeader(tid, len);

                byte[] fullFrame = new byte[mbap.Length + pdu.Length];
                Buffer.BlockCopy(mbap, 0, fullFrame, 0, mbap.Length);
                Buffer.BlockCopy(pdu, 0, fullFrame, mbap.Length, pdu.Length);

                Send(_client, fullFrame);
                // 不 Read，不等待
            }
            catch
            {
                // 忽略
            }
        }

        // --- 静态传包工具方法 ---

        private static byte[] BuildMbapHeader(ushort transactionId, ushort length)
        {
            // The transaction id and the length are written big-endian, the protocol id is 0 and
            // the unit id is always 1.
            byte[] mbap = new byte[7];
            mbap[0] = (byte)(transactionId >> 8);
            mbap[1] = (byte)transactionId;
            mbap[2] = 0x00;
            mbap[3] = 0x00;
            mbap[4] = (byte)(length >> 8);
            mbap[5] = (byte)length;
            mbap[6] = 0x01; // Unit ID 默认 01
            return mbap;
        }

        public static void Send(TcpClient client, byte[] frame)
        {
            if (client.Connected)
            {
                // Writes through the client's own stream rather than _stream; when the client is
                // not connected, nothing is written or logged.
                NetworkStream stream = client.GetStream();
                stream.Write(frame, 0, frame.Length);
                string log = $"发送 {CommonField.cf.funcBase.PrintByteArray(frame, true, false)}";
                CommonField.cf.funcBase.SetRunningLog(log, 0, true);
                Console.WriteLine(log);
            }
        }

        public static byte[] Receive(TcpClient client)
        {
            // 返回带 MBAP 头的完整帧
            NetworkStream stream = client.GetStream();
            byte[] buffer = new byte[7];
            // The whole frame is returned, including the MBAP header; an empty array means the
            // stream ended part-way through.
            if (!ReadExactly(stream, buffer, 0, 7)) return Array.Empty<byte>();
            // The MBAP length field counts the unit byte plus the PDU, so the frame is 6 + length bytes.
            int dataLength = ((buffer[4] << 8) | buffer[5]) + 6;

            // For example, a length field of 00 17 (23) gives a 29-byte frame, of which 22 bytes
            // remain after the header.
            byte[] full_respon = new byte[dataLength];
            Array.Copy(buffer, full_respon, 7);
            if (!ReadExactly(stream, full_respon, 7, dataLength - 7)) return Array.Empty<byte>();
            CommonField.cf.funcBase.SetRunningLog("接收 " + CommonField.cf.funcBase.PrintByteArray(full_respon, true, false), 0, true);
            return full_respon;
        }

        private static bool ReadExactly(NetworkStream stream, byte[] target, int offset, int count)
        {
            while (count > 0)
            {
                // Read can return fewer bytes than requested, so the loop advances until count is
                // met; 0 means the peer closed the connection.
                int n = stream.Read(target, offset, count);
                if (n <= 0) return false;
                offset += n;
                count -= n;
            }
            return true;
        }

        public static byte[] ReadHoldingRegisters(ushort startAddress, ushort quantity)
        {
            // Only builds the frame and does not send it, but it still consumes a transaction id.
            // For example, start 0x0010 and quantity 2 end in 00 06 01 03 00 10 00 02.
            ushort tid = GetNextTid();
            byte[] pdu = new byte[]
            {
                0x03, // 功能码
                (byte)(startAddress >> 8), (byte)startAddress,
                (byte)(quantity >> 8), (byte)quantity
            };

            byte[] mbap = BuildMbapHeader(tid, (ushort)(pdu.Length + 1));
            byte[] frame = new byte[mbap.Length + pdu.Length];
            Buffer.BlockCopy(mbap, 0, frame, 0, mbap.Length);
            Buffer.BlockCopy(pdu, 0, frame, mbap.Length, pdu.Length);
            return frame;
        }

        public static byte[] WriteSingleRegister(ushort registerAddress, ushort value)
        {
            ushort tid = GetNextTid();
            byte[] pdu = new byte[]
            {
                0x06,
                (byte)(registerAddress >> 8), (byte)registerAddress,
                (byte)(value >> 8), (byte)value
            };

            byte[] mbap = BuildMbapHeader(tid, (ushort)(pdu.Length + 1));
            // A fixed size of 12 is valid because this PDU is always 5 bytes.
            byte[] frame = new byte[12];
            Buffer.BlockCopy(mbap, 0, frame, 0, 7);
            Buffer.BlockCopy(pdu, 0, frame, 7, 5);
            return frame;
        }

        /// <summary>
        /// 从 Modbus TCP 的 16 进制字符串中提取起始地址和长度
        /// 前提：必须是 Function Code 03 (Read Holding Registers) 的请求报文
        /// </summary>
        /// <param name="modbusTcpHex">完整的 16 进制字符串 (包含MBAP头)</param>
        /// <returns>(startAddress, length)</returns>
        public static (int startAddress, int length) GetModbusAddressInfo(string modbusTcpHex)
        {
            // Non-hex characters make Convert.ToByte throw; address and quantity are read
            // big-endian at byte indexes 8–9 and 10–11, after the function code at index 7.
            string cleanHex = modbusTcpHex.Replace(" ", "").Trim();
            if (cleanHex.Length % 2 != 0) throw new ArgumentException("十六进制字符串长度必须为偶数");

            byte[] bytes = new byte[cleanHex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                string hex = cleanHex.Substring(i * 2, 2);
                bytes[i] = Convert.ToByte(hex, 16);
            }

            if (bytes.Length < 12) throw new ArgumentException($"报文长度不足 12 字节，当前长度：{bytes.Length}");

            byte functionCode = bytes[7];
            if (functionCode != 0x03) throw new ArgumentException($"仅支持功能码 03，当前功能码：{functionCode:X2}");

            int startAddress = (bytes[8] << 8) | bytes[9];
            int length = (bytes[10] << 8) | bytes[11];

            return (startAddress, length);
        }



        /// <summary>
        /// 解析 Modbus 响应：Function 03 (Read Holding Registers)
        /// 忽略 MBAP 头，只提取寄存器数值
        /// </summary>
        /// <param name="responseHex">响应的16进制字符串（包含MBAP头和功能码03）</param>
        /// <returns>解析后的寄存器值数组（int[]）</returns>
        public static int[] ParseModbus03Response(string responseHex)
        {
            // Any parse failure, including a byte count larger than the data present, yields an
            // empty array; an odd trailing hex character is ignored.
            if (string.IsNullOrEmpty(responseHex)) return new int[0];

            try
            {
                // 清洗数据
                string cleanHex = responseHex.Replace(" ", "").Trim();

                // 转换 Hex 字符串 -> Byte[]
                byte[] bytes = new byte[cleanHex.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = Convert.ToByte(cleanHex.Substring(i * 2, 2), 16);
                }

                // 执行解析
                return ParseModbus03ResponseFromBytes(bytes);
            }
            catch
            {
                return new int[0];
            }
        }

        /// <summary>
        /// 核心解析逻辑：切掉 MBAP 头，只取 PDU 数据
        /// </summary>
        private static int[] ParseModbus03ResponseFromBytes(byte[] bytes)
        {
            // 长度检查：MBAP(7) + FC(1) + ByteCount(1) + Data(?)
            // 至少要有 9 字节才能知道长度
            if (bytes.Length < 9)
                throw new ArgumentException("响应报文长度无效");

            // 校验功能码 (0x03)，这是 MBAP 头之后的第一个字节
            if (bytes[7] != 0x03)
                throw new ArgumentException("仅支持功能码 03 响应");

            // 获取数据字节数 (MBAP(7) + FC(1)) = 8， 所以第 9 个字节 (索引 8) 是 Byte Count
            int byteCount = bytes[8];

            // 计算寄存器数量 (Byte Count / 2)
            int registerCount = byteCount / 2;

            // 创建结果数组
            int[] registerValues = new int[registerCount];

            // 开始解析：数据从索引 9 开始
            for (int i = 0; i < registerCount; i++)
            {
                // Byte count 4 gives two registers, read big-endian from indexes 9–10 and 11–12;
                // an odd byte count drops its last byte.
                int offset = 9 + i * 2;
                registerValues[i] = (bytes[offset] << 8) | bytes[offset + 1];
            }

            return registerValues;
        }


    }



}
