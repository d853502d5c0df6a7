/*
 * Runs a Modbus RTU exchange through a local Bluetooth bridge. The code starts a helper
 * executable, connects to it over TCP on the loopback address, and trades newline-terminated JSON
 * messages whose "C" is "UART" and whose "D" holds the frame as a hex string. SendAndReceive takes
 * the CRC off the outgoing frame and writes one line, then reads one line back. It trims the
 * reply, decodes it to bytes and checks its CRC. The client, stream and reader stay open across
 * calls until Close, so Open must succeed first. A lost link sets the project's IsOpen to false,
 * and a reply that passes its CRC check sets ComDisconnectTime back to 0.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using workStation2.Communication.BaseCommunicate;
using workStation2.CommonField;
using workStation2.Language;

namespace workStation2.CommonMethod
{
    public class FuncBlueTooth : BaseCommunication
    {
        public Process process;
        private string _exe_path;
        private string _ip = "127.0.0.1"; // 本地回环地址
        private int _port = bc.CommunicationBlueToothPort;

        public TcpClient client;
        private NetworkStream _stream;
        private StreamReader _reader;
        private readonly MyProject _myProject;

        public override string ConnectType => "Bluetooth";
        public override bool IsOpen => client != null && client.Connected;

        public FuncBlueTooth(MyProject mp)
        {
            _myProject = mp ?? throw new ArgumentNullException(nameof(mp));
        }

        public FuncBlueTooth()
        {
            // If reading cf.MyProject throws, the project stays null, and the disconnect and reset
            // handlers then skip their project updates.
            try { _myProject = cf.MyProject; } catch { _myProject = null; }
        }

        public void IniMain()
        {
            BaseLanguage bl = bc.SystemLanguageObject;
            string str_path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            // The bridge executable is found in the BTL folder next to the running application.
            _exe_path = str_path + "\\BTL\\ZALDEREL.exe";
            // The port is taken from the settings each time the bridge is started, as the bridge
            // takes it, so a port changed in FormSetting reaches both.
            _port = bc.CommunicationBlueToothPort;

            // 启动进程
            process = new Process
            {
                StartInfo = new ProcessStartInfo { FileName = _exe_path, UseShellExecute = false, CreateNoWindow = false }
            };
            process.Start();
            // The connect attempt waits one second after the process starts. If that attempt
            // fails, it is only logged, and the client is left unconnected.
            System.Threading.Thread.Sleep(1000);

            EstablishTcpConnection();
        }

        private void EstablishTcpConnection()
        {
            try
            {
                // This returns early when a live connection exists, so a repeated call never
                // replaces a working link.
                if (client != null && client.Connected) return;
                client = new TcpClient();
                client.SendTimeout = 3000;
                // With these 3000 ms limits, a reply that takes longer makes the read throw.
                // SendAndReceive catches that exception and closes the link.
                client.ReceiveTimeout = 3000;
                client.Connect(_ip, _port);
                _stream = client.GetStream();
                _reader = new StreamReader(_stream, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                cf.funcBase.SetRunningLog("Bluetooth TCP Connect Failed: " + ex.Message, 3, true);
            }
        }

        public override void Open()
        {
            if (client != null && client.Connected) return;
            // A bridge process that was never started or has exited is launched again. Otherwise
            // only the TCP link is rebuilt.
            if (process == null || process.HasExited) IniMain();
            else EstablishTcpConnection();

            // Both connect paths swallow their own errors, so this check is where a failed connect
            // becomes an exception for the caller.
            if (client == null || !client.Connected)
                throw new InvalidOperationException("Bluetooth connection failed.");
        }

        public override void Close()
        {
            try
            {
                // Close leaves the bridge process running. It clears the fields so that the next
                // Open builds a new client and reader.
                _stream?.Close();
                client?.Close();
                _stream = null;
                _reader = null;
                client = null;
                cf.funcBase.SetRunningLog("Bluetooth TCP Link Closed.", 3, true);
            }
            catch { }
        }

        public override bool CheckPhysicalDisconnect()
        {
            // This returns true when no client exists at all.
            return !(client?.Connected ?? false);
        }

        public override byte[] SendAndReceive(byte[] modbusRtuFrame)
        {
            // Every failure in this method returns an empty array rather than throwing.
            if (client == null || !client.Connected)
            {
                HandleDisconnect();
                return Array.Empty<byte>();
            }

            try
            {
                // 1. 剥离 CRC 并转 Hex String
                string hexCmd = PrepareHexCommand(modbusRtuFrame);

                // 2. 构造 JSON
                var msg = new JObject { ["C"] = "UART", ["D"] = hexCmd };

                // 3. 发送 TCP
                string jsonResp = Send(msg.ToString());

                // 4. 解析响应
                return ReceiveAndParse(jsonResp, modbusRtuFrame);
            }
            catch (Exception ex)
            {
                cf.funcBase.SetRunningLog("BT Comm Exception: " + ex.Message, 3, true);
                HandleDisconnect();
                // Dropping the link keeps a late reply from being read as the next answer.
                Close();
                return Array.Empty<byte>();
            }
        }

        public override void SendOnly(byte[] pdu)
        {
            if (client != null && client.Connected)
            {
                try
                {
                    // 直接写入，不等待响应
                    string hex = cf.funcBase.PrintByteArray(pdu, true, false).Replace(" ", "");
                    var msg = new JObject { ["C"] = "UART", ["D"] = hex };
                    byte[] data = Encoding.UTF8.GetBytes(msg.ToString() + "\n");
                    _stream.Write(data, 0, data.Length);
                    _stream.Flush();
                }
                catch { }
            }
        }

        public string Send(string message)
        {
            NetworkStream ns = client.GetStream();
            // A new writer is made on each call, and AutoFlush sends each line at once.
            StreamWriter writer = new StreamWriter(ns, Encoding.UTF8) { AutoFlush = true };
            // The reader is cached in _reader, so text it has already buffered carries over to
            // later calls. A new reader is made only when none exists or the stream has changed.
            if (_reader == null || _stream != ns)
            {
                _stream = ns;
                _reader = new StreamReader(ns, Encoding.UTF8);
            }
            StreamReader reader = _reader;

            string message_send = cf.funcBase.PurifyString(message, false);
            writer.WriteLine(message_send);
            cf.funcBase.SetRunningLog("发送: " + message_send, 0, true);

            // ReadLine blocks until a newline or the receive timeout. It returns null if the peer
            // closed the stream, and ReceiveAndParse treats null as a timeout.
            string message_receive = reader.ReadLine();
            cf.funcBase.SetRunningLog("接收: " + message_receive, 1, true);
            return message_receive;
        }

        /// <summary>
        /// 解析 JSON 响应，处理超时与错误
        /// </summary>
        private byte[] ReceiveAndParse(string jsonResp, byte[] originalCmd)
        {
            // An empty or null reply is logged as a timeout but does not mark the project closed.
            if (string.IsNullOrEmpty(jsonResp))
            {
                HandleTimeoutOrDisconnect();
                return Array.Empty<byte>();
            }

            try
            {
                JObject jsonObj = JObject.Parse(jsonResp);
                string hexResp = jsonObj["D"]?.ToString();
                // A reply with no "D" field returns empty without any log entry.
                if (string.IsNullOrEmpty(hexResp)) return Array.Empty<byte>();

                // 去掉末尾4个字符
                if (hexResp.Length > 4)
                    hexResp = hexResp.Substring(0, hexResp.Length - 4);
                else
                {
                    cf.funcBase.SetRunningLog($"BT Warning: Data too short [{hexResp}]", 2, true);
                    return Array.Empty<byte>();
                }

                // Hex 转 Byte
                List<byte> bytesList = new List<byte>();
                string str_temp = "";
                // The loop takes characters in pairs, so "0A1B" gives "0A" and "1B", and each pair
                // is parsed as a byte through HexConvertDec. An odd trailing character is dropped,
                // and a non-hex pair throws into the catch below.
                for (int i = 0; i < hexResp.Length; i++)
                {
                    str_temp += hexResp[i];
                    if (i % 2 == 1)
                    {
                        bytesList.Add(byte.Parse(cf.funcBase.HexConvertDec(str_temp)));
                        str_temp = "";
                    }
                }
                byte[] respBytes = bytesList.ToArray();

                // CRC 校验
                if (respBytes.Length > 0 && cf.funcCom.Check_crc16(respBytes))
                {
                    // Only a reply that passes the CRC check sets the disconnect counter back to
                    // zero.
                    ResetDisconnectTimer();
                    return respBytes;
                }
                else
                {
                    cf.funcBase.SetRunningLog("BT CRC Check Failed", 2, true);
                    // A CRC failure is logged both as a CRC failure and as a receive timeout.
                    HandleTimeoutOrDisconnect();
                    return Array.Empty<byte>();
                }
            }
            catch (Exception ex)
            {
                cf.funcBase.SetRunningLog("BT Parse Error: " + ex.Message, 2, true);
                return Array.Empty<byte>();
            }
        }

        private string PrepareHexCommand(byte[] modbusRtuFrame)
        {
            string hex = cf.funcBase.PrintByteArray(modbusRtuFrame, true, false);
            // With two hex digits per byte and one space between bytes, an 8-byte frame prints as
            // 23 characters. Cutting 5 characters drops the last two bytes, and removing the
            // spaces leaves "010300000002". Frames shorter than 5 characters are sent whole.
            if (hex.Length >= 5)
                hex = hex.Substring(0, hex.Length - 5); // 去掉末尾的 CRC
            return hex.Replace(" ", "");
        }

        private void HandleDisconnect()
        {
            // The project is marked closed here, but the TCP fields are left untouched.
            if (_myProject != null) _myProject.IsOpen = false;
            cf.funcBase.SetRunningLog("BT Connection Lost.", 3, true);
        }

        private void HandleTimeoutOrDisconnect()
        {
            // This handler only writes a log line and changes no state.
            cf.funcBase.SetRunningLog("BT Receive Timeout.", 2, true);
        }

        private void ResetDisconnectTimer()
        {
            if (_myProject != null) _myProject.ComDisconnectTime = 0;
        }
    }
}
