/*
 * Sends Modbus TCP requests over one TcpClient and reads the replies. It also builds and parses
 * Modbus TCP frames. Open connects using the IP and port given to SetConnectionInfo, which must be
 * called first. SendAndReceive then wraps the command in a 7-byte MBAP header, writes it, and
 * blocks until the full reply arrives, unless the command is already a complete TCP frame. The
 * static frame builders use the same static transaction counter as SendAndReceive, so ids run in
 * sequence across every instance. The hex-string helpers parse function 03 requests and responses
 * without any connection.
 */
using System;
using System.IO;
using System.Net.Sockets;
using workStation2.Communication.BaseCommunicate;
using workStation2.CommonField;
using workStation2.CommonMethod;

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
        /// Shared by all instances and by the static builders. The counter is incremented before
        /// use, so the first id is 1. After 65535 it wraps to 0 in the default unchecked context.
        /// </summary>
        private static ushort _transactionId = 0;

        public override string ConnectType => "Modbus_TCP";
        /// <summary>
        /// TcpClient.Connected reports the state as of the last socket operation, so a peer that
        /// dropped silently still shows as open until a send or read fails.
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
        // 获取TcpClient实例
        public TcpClient GetTcpClient()
        {
            return _client;
        }

        public override void Open()
        {
            // Open throws before any socket work if SetConnectionInfo has not supplied an IP.
            if (string.IsNullOrEmpty(_ip)) throw new InvalidOperationException("IP not set");
            try
            {
                // An existing connection is closed first, so calling Open again reconnects instead
                // of leaking the old socket.
                if (_client != null && _client.Connected) Close();
                _client = new TcpClient();
                // Both timeouts are 3000 ms. A reply slower than that makes the stream read throw,
                // and SendAndReceive catches, logs and turns that into an empty result.
                _client.SendTimeout = 3000;
                _client.ReceiveTimeout = 3000;
                _client.Connect(_ip, _port);
                _stream = _client.GetStream();
                cf.funcBase.SetRunningLog($"Modbus TCP Connected: {_ip}:{_port}", 1);
            }
            catch (Exception ex)
            {
                cf.funcBase.SetRunningLog($"TCP Connect Error: " + ex.Message, 3);
                // The error is logged at level 3 and then rethrown, so the caller must handle a
                // failed connect.
                throw;
            }
        }

        public override void Close()
        {
            // Errors while closing are swallowed. The fields are nulled so IsOpen and
            // CheckPhysicalDisconnect report the connection as closed afterwards.
            try { _stream?.Close(); _client?.Close(); _stream = null; _client = null; } catch { }
        }

        public override bool CheckPhysicalDisconnect()
        {
            if (_client == null) return true;
            return !_client.Connected;
        }

        static ushort GetNextTid() => ++_transactionId;

        /// <summary>
        /// 发送并接收（等待响应）
        /// </summary>
        public override byte[] SendAndReceive(byte[] cmd)
        {
            // Returns an empty array, never null, when not connected, when the reply is too short,
            // and on any exception. Callers therefore test Length rather than null.
            if (_client == null || !_client.Connected) return Array.Empty<byte>();
            try
            {
                byte[] frame;
                // A command of 12 or more bytes whose bytes 2 and 3 are zero (the protocol id) and
                // whose MBAP length matches its size is treated as a finished frame and sent as is.
                bool isFullTcpFrame = cmd.Length >= 12 && cmd[2] == 0x00 && cmd[3] == 0x00 && ((cmd[4] << 8) | cmd[5]) == cmd.Length - 6;
                // Example: a 12-byte frame from ReadHoldingRegisters has bytes 4–5 equal to
                // 0x0006, which is 12 − 6, so it goes out unchanged with its own transaction id.
                if (isFullTcpFrame)
                {
                    frame = cmd;
                }
                else
                {
                    // A command of 4 to 255 bytes loses its first byte and its last two bytes, and
                    // the rest becomes the PDU. Example: an 8-byte RTU read command gives a 5-byte
                    // PDU, MBAP length 6, and a 12-byte frame. Commands outside that size range
                    // are used whole as the PDU.
                    bool isRtuFrame = cmd.Length >= 4 && cmd.Length <= 255;
                    byte[] pdu;
                    if (isRtuFrame)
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

                    var tid = GetNextTid();
                    // The MBAP length counts the unit id byte plus the PDU.
                    ushort length = (ushort)(1 + pdu.Length);
                    byte[] mbap = BuildMbapHeader(tid, length);
                    frame = new byte[mbap.Length + pdu.Length];
                    Buffer.BlockCopy(mbap, 0, frame, 0, mbap.Length);
                    Buffer.BlockCopy(pdu, 0, frame, mbap.Length, pdu.Length);
                }

                Send(_client, frame);
                byte[] response = Receive(_client);
                // Nine bytes is the 7-byte MBAP plus the function code and one more byte. Anything
                // shorter is reported as empty.
                if (response == null || response.Length < 9) return Array.Empty<byte>();
                return response;
            }
            catch (Exception ex)
            {
                cf.funcBase.SetRunningLog($"TCP Comm Error: " + ex.Message, 3);
                return Array.Empty<byte>();
            }
        }

        /// <summary>
        /// Unlike SendAndReceive, the bytes are always treated as a bare PDU and no reply is read.
        /// Failures are ignored silently.
        /// </summary>
        public override void SendOnly(byte[] pdu)
        {
            if (!IsOpen) return;
            try
            {
                var tid = GetNextTid();
                ushort length = (ushort)(1 + pdu.Length);
                byte[] mbap = BuildMbapHeader(tid, length);
                byte[] frame = new byte[mbap.Length + pdu.Length];
                Buffer.BlockCopy(mbap, 0, frame, 0, mbap.Length);
                Buffer.BlockCopy(pdu, 0, frame, mbap.Length, pdu.Length);
                Send(_client, frame);
            }
            catch { }
        }

        /// <summary>
        /// Bytes 0–1 hold the transaction id and bytes 2–3 the zero protocol id, both big-endian.
        /// Bytes 4–5 hold the length.
        /// </summary>
        private static byte[] BuildMbapHeader(ushort transactionId, ushort length)
        {
            byte[] header = new byte[7];
            header[0] = (byte)(transactionId >> 8);
            header[1] = (byte)(transactionId & 0xFF);
            header[2] = 0x00;
            header[3] = 0x00;
            header[4] = (byte)(length >> 8);
            header[5] = (byte)(length & 0xFF);
            header[6] = 0x01; // 从机地址（固定1）
            return header;
        }

        /// <summary>
        /// 发送TCP Modbus帧
        /// </summary>
        public static void Send(TcpClient client, byte[] frame)
        {
            // When the client is not connected nothing is written and nothing is logged.
            if (client.Connected)
            {
                NetworkStream stream = client.GetStream();
                stream.Write(frame, 0, frame.Length);
                string tmp = "发送 " + cf.funcBase.PrintByteArray(frame);
                cf.funcBase.SetRunningLog(tmp, 0);
                Console.WriteLine(tmp);
            }
        }

        /// <summary>
        /// 接收TCP Modbus响应
        /// </summary>
        public static byte[] Receive(TcpClient client)
        {
            // The 6 bytes up to the MBAP length are read first, then reads repeat until the
            // whole frame has arrived.
            byte[] buffer = new byte[256];
            NetworkStream stream = client.GetStream();
            ReadFull(stream, buffer, 0, 6);

            // The frame length is taken from the MBAP length at bytes 4 and 5, plus the 6 bytes
            // before it. A length of 7 gives 13 bytes.
            int actualLength = ((buffer[4] << 8) | buffer[5]) + 6;
            // The 256-byte buffer grows only for frames longer than that, up to 65535 + 6 bytes.
            if (actualLength > buffer.Length) Array.Resize(ref buffer, actualLength);
            ReadFull(stream, buffer, 6, actualLength - 6);
            byte[] response = new byte[actualLength];
            Array.Copy(buffer, response, actualLength);

            cf.funcBase.SetRunningLog("接收 " + cf.funcBase.PrintByteArray(response), 0);

            return response;
        }

        /// <summary>
        /// Loops because NetworkStream.Read may return fewer bytes than asked for. A read of 0
        /// means the peer closed, and is thrown as IOException.
        /// </summary>
        private static void ReadFull(NetworkStream stream, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = stream.Read(buffer, offset, count);
                if (n == 0) throw new IOException("Connection closed by peer");
                offset += n;
                count -= n;
            }
        }

        /// <summary>
        /// 创建读取保持寄存器（功能码03）的ModbusTCP报文
        /// </summary>
        /// <param name="startAddress">起始寄存器地址</param>
        /// <param name="quantity">读取数量</param>
        /// <returns>Modbus TCP 完整报文</returns>
        public static byte[] ReadHoldingRegisters(ushort startAddress, ushort quantity)
        {
            // Example: startAddress 0x1234 and quantity 2 give 00 tid 00 00 00 06 01 03 12 34 00
            // 02. The length is fixed at 6, one unit id byte plus the 5-byte PDU.
            UInt16 tid = GetNextTid();
            byte[] modbusPdu = new byte[5];
            modbusPdu[0] = 0x03;
            modbusPdu[1] = (byte)(startAddress >> 8);
            modbusPdu[2] = (byte)(startAddress & 0xFF);
            modbusPdu[3] = (byte)(quantity >> 8);
            modbusPdu[4] = (byte)(quantity & 0xFF);

            byte[] mbap = BuildMbapHeader(tid, 6);
            byte[] frame = new byte[mbap.Length + modbusPdu.Length];
            Buffer.BlockCopy(mbap, 0, frame, 0, mbap.Length);
            Buffer.BlockCopy(modbusPdu, 0, frame, mbap.Length, modbusPdu.Length);

            return frame;
        }

        /// <summary>
        /// 创建读取输入寄存器（功能码04）的ModbusTCP报文
        /// </summary>
        /// <param name="startAddress">起始寄存器地址</param>
        /// <param name="quantity">读取数量</param>
        /// <returns>Modbus TCP 完整报文</returns>
        public static byte[] ReadInputRegisters(ushort startAddress, ushort quantity)
        {
            // Same 12-byte layout as ReadHoldingRegisters, with function code 0x04.
            UInt16 tid = GetNextTid();
            byte[] modbusPdu = new byte[5];
            modbusPdu[0] = 0x04;
            modbusPdu[1] = (byte)(startAddress >> 8);
            modbusPdu[2] = (byte)(startAddress & 0xFF);
            modbusPdu[3] = (byte)(quantity >> 8);
            modbusPdu[4] = (byte)(quantity & 0xFF);

            byte[] mbap = BuildMbapHeader(tid, 6);
            byte[] frame = new byte[12];
            Buffer.BlockCopy(mbap, 0, frame, 0, 7);
            Buffer.BlockCopy(modbusPdu, 0, frame, 7, 5);

            return frame;
        }

        /// <summary>
        /// 创建写入单个保持寄存器（功能码06）的ModbusTCP报文
        /// </summary>
        /// <param name="registerAddress">寄存器地址</param>
        /// <param name="value">要写入的值</param>
        /// <returns>Modbus TCP 完整报文</returns>
        public static byte[] WriteSingleRegister(ushort registerAddress, ushort value)
        {
            // Same 12-byte layout, with function code 0x06 and the value in place of the quantity.
            UInt16 tid = GetNextTid();
            byte[] modbusPdu = new byte[5];
            modbusPdu[0] = 0x06;
            modbusPdu[1] = (byte)(registerAddress >> 8);
            modbusPdu[2] = (byte)(registerAddress & 0xFF);
            modbusPdu[3] = (byte)(value >> 8);
            modbusPdu[4] = (byte)(value & 0xFF);

            byte[] mbap = BuildMbapHeader(tid, 6);
            byte[] frame = new byte[12];
            Buffer.BlockCopy(mbap, 0, frame, 0, 7);
            Buffer.BlockCopy(modbusPdu, 0, frame, 7, 5);

            return frame;
        }

        /// <summary>
        /// 创建写入多个保持寄存器（功能码16/0x10）的完整Modbus TCP报文
        /// </summary>
        /// <param name="startAddress">起始寄存器地址</param>
        /// <param name="values">要写入的寄存器值数组</param>
        /// <returns>Modbus TCP 完整报文</returns>
        public static byte[] WriteMultipleRegisters(ushort startAddress, ushort[] values)
        {
            // Example: three values give dataLength 6, a 12-byte PDU (6 header bytes plus data),
            // MBAP length 13 and a 19-byte frame. Byte 5 holds the byte count, and byte 3 is the
            // high byte of the register count.
            UInt16 tid = GetNextTid();
            int dataLength = values.Length * 2;
            byte[] modbusPdu = new byte[6 + dataLength];

            modbusPdu[0] = 0x10;
            modbusPdu[1] = (byte)(startAddress >> 8);
            modbusPdu[2] = (byte)(startAddress & 0xFF);
            modbusPdu[3] = (byte)(values.Length >> 8);
            modbusPdu[4] = (byte)(values.Length & 0xFF);
            modbusPdu[5] = (byte)dataLength;

            int index = 6;
            foreach (ushort val in values)
            {
                modbusPdu[index++] = (byte)(val >> 8);
                modbusPdu[index++] = (byte)(val & 0xFF);
            }

            ushort protocolLength = (ushort)(1 + modbusPdu.Length);
            byte[] mbap = BuildMbapHeader(tid, protocolLength);
            byte[] frame = new byte[mbap.Length + modbusPdu.Length];
            Buffer.BlockCopy(mbap, 0, frame, 0, mbap.Length);
            Buffer.BlockCopy(modbusPdu, 0, frame, mbap.Length, modbusPdu.Length);

            return frame;
        }


        /// <summary>
        /// 从十六进制字符串中提取Modbus地址信息（起始地址+寄存器数量）
        /// 适用于Modbus功能码03（读保持寄存器）的请求报文
        /// </summary>
        /// <param name="modbusTcpHex">带空格的十六进制Modbus报文，例如："00 01 00 00 00 06 01 03 B7 48 00 01"</param>
        /// <returns>
        /// 返回元组 (StartAddress decimal, RegisterCount decimal)
        /// StartAddress: 起始地址（十进制）
        /// RegisterCount: 寄存器数量（十进制）
        /// </returns>
        /// <exception cref="ArgumentException">报文格式非法或不是读保持寄存器报文时抛出异常</exception>
        public static (int StartAddress, int RegisterCount) GetModbusAddressInfo(string modbusTcpHex)
        {
            // 1. 清理空格，转换为字节数组
            string cleanHex = modbusTcpHex.Replace(" ", "").Trim();
            // Convert.ToByte throws FormatException on any non-hex character, so bad input raises
            // an exception here rather than an ArgumentException.
            if (cleanHex.Length % 2 != 0)
                throw new ArgumentException("十六进制字符串长度必须为偶数");

            byte[] bytes = new byte[cleanHex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                string hexByte = cleanHex.Substring(i * 2, 2);
                bytes[i] = Convert.ToByte(hexByte, 16);
            }

            // 2. 基础校验
            if (bytes.Length < 12)
                throw new ArgumentException($"报文长度不足 12 字节，当前长度：{bytes.Length}");

            // Modbus功能码在索引7（第8个字节）
            byte functionCode = bytes[7];
            // Example from the summary: "… 01 03 B7 48 00 01" gives StartAddress 0xB748 = 46920
            // and RegisterCount 1.
            if (functionCode != 0x03)
                throw new ArgumentException($"仅支持功能码 03，当前功能码：{functionCode:X2}");

            // 3. 提取起始地址（索引8、9）
            int startAddress = (bytes[8] << 8) | bytes[9];

            // 4. 提取寄存器数量（索引10、11）
            int registerCount = (bytes[10] << 8) | bytes[11];

            // 5. 返回结果
            return (startAddress, registerCount);
        }



        /// <summary>
        /// 解析Modbus TCP功能码03响应报文
        /// </summary>
        /// <param name="responseHex">Modbus响应报文十六进制字符串(带空格)</param>
        /// <returns>解析后的保持寄存器值数组（失败返回空数组）</returns>
        public static int[] ParseModbus03Response(string responseHex)
        {
            // 1. 空值检查
            if (string.IsNullOrEmpty(responseHex))
            {
                // Null, empty or malformed input gives an empty array instead of an exception. A
                // wrong function code is swallowed the same way. With an odd number of hex digits
                // the last digit is ignored, because of integer division.
                return new int[0];
            }

            try
            {
                // 2. 清除空格并转换为字节数组
                string cleanHex = responseHex.Replace(" ", "").Trim();
                byte[] bytes = new byte[cleanHex.Length / 2];

                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = Convert.ToByte(cleanHex.Substring(i * 2, 2), 16);
                }

                // 3. 调用实际解析逻辑
                return ParseModbus03ResponseFromBytes(bytes);
            }
            catch
            {
                // 4. 任何异常都返回空数组（不抛出）
                return new int[0];
            }
        }

        /// <summary>
        /// 解析Modbus功能码03（读保持寄存器）响应数据帧
        /// </summary>
        /// <param name="bytes">完整的Modbus TCP响应字节数组</param>
        /// <returns>解析后的寄存器值数组（十进制）</returns>
        /// <exception cref="ArgumentException">报文格式非法或功能码错误时抛出异常</exception>
        private static int[] ParseModbus03ResponseFromBytes(byte[] bytes)
        {
            // 1. 基础长度检查
            if (bytes.Length < 9)
                throw new ArgumentException("响应报文长度无效");

            // 2. 功能码检查（Index 7）
            if (bytes[7] != 0x03)
                throw new ArgumentException("仅支持功能码 03 响应");

            // 3. 获取数据字节数（Index 8）
            int dataBytesCount = bytes[8];

            // 4. 计算寄存器数量（每个寄存器2字节）
            int registerCount = dataBytesCount / 2;
            // The byte count at index 8 is halved, so an odd count drops its last byte. Example:
            // "00 01 00 00 00 05 01 03 02 00 64" has count 2, which gives one register of 0x0064 =
            // 100.
            int[] registers = new int[registerCount];

            // 5. 解析每个寄存器值（从Index 9开始，每两个字节为一个值）
            for (int i = 0; i < registerCount; i++)
            {
                // If the frame is shorter than 9 plus the byte count, the index goes out of range
                // and the method throws. The string overload turns that into an empty array.
                int offset = 9 + i * 2;
                registers[i] = (bytes[offset] << 8) | bytes[offset + 1];
            }

            return registers;
        }
    }
}
