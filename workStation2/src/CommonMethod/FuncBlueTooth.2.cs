/*
 * Bridges Modbus RTU frames to a separate executable in the BTL folder beside the application,
 * which this class starts and then talks to over a local TCP socket. Open starts that process when
 * none is running, then waits one second and connects; otherwise it only reconnects TCP, and it
 * throws if no connected socket results. SendAndReceive strips the outgoing CRC, wraps the hex
 * text in a JSON object with C set to UART, exchanges one newline-terminated line, and
 * ReceiveAndParse decodes the reply and checks its CRC. A lost link clears MyProject.IsOpen, while
 * a good reply zeroes ComDisconnectTime and advances the active progress bar.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using workStation2.Communication.BaseCommunicate;
using workStation2.Language;

namespace workStation2.CommonMethod
{
    public class FuncBlueTooth : BaseCommunication
    {
        /// <summary>
        /// IniMain and Open check this handle to choose between starting the executable and only
        /// reconnecting TCP; Exit_process waits on it and disposes it.
        /// </summary>
        public Process process;
        private string _exe_path;
        private string _ip = "127.0.0.1";
        private int _port = workStation2.CommonField.CommonConstants.ConnPort;
        public TcpClient client;
        private Chinese language;
        /// <summary>
        /// Set by EstablishTcpConnection and used by SendOnly and Close, whereas Send takes its own
        /// stream from client.
        /// </summary>
        private NetworkStream _stream;
        
        private readonly MyProject _myProject;

        // 实现 BaseCommunication 抽象属性
        public override string ConnectType => "Bluetooth";

        // 实现连接状态属性
        public override bool IsOpen => client != null && client.Connected;

        public FuncBlueTooth(MyProject mp)
        {
            // A null project is rejected here, unlike the parameterless constructor, which
            // tolerates one.
            _myProject = mp ?? throw new ArgumentNullException(nameof(mp));
        }

        public FuncBlueTooth()
        {
            // If reading AppState.MyProject throws, _myProject stays null, and HandleDisconnect
            // and ResetDisconnectTimer then skip their project updates.
            try
            {
                _myProject = workStation2.CommonField.AppState.MyProject;
            }
            catch
            {
                _myProject = null;
            }
        }

        public void IniMain()
        {
            string languageType = workStation2.CommonField.AppState.User.language_name;
            BaseLanguage myLanguage = workStation2.CommonField.AppState.dict_language[languageType];
            string directory = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            _exe_path = directory + "\\BTL\\ZALDEREL.exe";

            // A still-running process is reused, so a second call never launches another copy.
            if (process != null && !process.HasExited)
            {
                // 如果进程还在运行但 TCP 断开了，尝试重连
                if (client == null || !client.Connected)
                    EstablishTcpConnection();
                return;
            }

            process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = _exe_path,
                    UseShellExecute = false,
                    CreateNoWindow = false
                }
            };

            process.Start();
            // The one-second pause gives the launched process time to start listening before the
            // connect attempt.
            Thread.Sleep(1000);
            EstablishTcpConnection();
        }

        private void EstablishTcpConnection()
        {
            try
            {
                if (client != null && client.Connected) return;
                // A fresh TcpClient is made on each attempt, and the 3-second timeouts bound how
                // long Send can block in ReadLine.
                client = new TcpClient();
                client.SendTimeout = 3000; client.ReceiveTimeout = 3000;
                client.Connect(_ip, _port);
                _stream = client.GetStream();
            }
            catch (Exception ex)
            {
                // A failed connect is only logged, so callers must test client afterwards, as Open
                // does.
                workStation2.CommonField.AppState.funcBase.SetRunningLog("Bluetooth TCP Connect Failed: " + ex.Message, 3, true);
            }
        }

        // 实现 BaseCommunication 抽象方法
        public override void Open()
        {
            if (client != null && client.Connected) return;
            
            // 如果之前没启动过，或者被手动关闭了
            if (process == null || process.HasExited)
            {
                IniMain();
            }
            else 
            {
                // 重新连接 TCP
                EstablishTcpConnection();
            }

            // Both branches above may leave no connected client, and the throw reports that to the
            // caller instead of failing silently.
            if (client == null || !client.Connected)
                 throw new InvalidOperationException("Bluetooth connection failed.");
        }

        public override void Close()
        {
            try
            {
                // Nulling the fields makes IsOpen and CheckPhysicalDisconnect report disconnected,
                // but the process keeps running, so a later Open only reconnects TCP.
                _stream?.Close();
                client?.Close();
                _stream = null;
                client = null;
                workStation2.CommonField.AppState.funcBase.SetRunningLog("Bluetooth TCP Link Closed.", 1, true);
            }
            catch { }
        }

        public override bool CheckPhysicalDisconnect()
        {
            if (client == null) return true; // 未初始化，视为断开
            // TcpClient.Connected reflects the state as of the last socket operation, so a
            // silently dropped peer shows up only after a send or receive fails.
            return !client.Connected;
        }

        public override byte[] SendAndReceive(byte[] modbusRtuFrame)
        {
            if (client == null || !client.Connected)
            {
                // An empty array is the failure result that callers receive for every error path
                // in this method.
                HandleDisconnect();
                return Array.Empty<byte>();
            }

            // Example: the frame 01 03 00 00 00 02 C4 0B goes out as
            // {"C":"UART","D":"010300000002"}, without its two CRC bytes.
            try
            {
                // 1. 准备数据 (去掉CRC)
                string hexCmd = PrepareHexCommand(modbusRtuFrame);

                // 2. 构建 JSON
                JObject jobj = new JObject { ["C"] = "UART", ["D"] = hexCmd };
                
                // 3. 发送接收
                string jsonResp = Send(jobj.ToString());
                
                // 4. 解析
                return ReceiveAndParse(jsonResp, modbusRtuFrame);
            }
            catch (Exception ex)
            {
                workStation2.CommonField.AppState.funcBase.SetRunningLog("BT Comm Exception: " + ex.Message, 3, true);
                // Any exception, including an IOException from the receive timeout, clears IsOpen
                // through HandleDisconnect.
                HandleDisconnect();
                return Array.Empty<byte>();
            }
        }

        public override void SendOnly(byte[] pdu)
        {
            if (client != null && client.Connected)
            {
                try
                {
                    // Unlike PrepareHexCommand, nothing is trimmed here, so the whole pdu is sent,
                    // and no reply is read.
                    string hexCmd = workStation2.CommonField.AppState.funcBase.PrintByteArray(pdu, true, false).Replace(" ", "");
                    JObject jobj = new JObject { ["C"] = "UART", ["D"] = hexCmd };
                    // The trailing newline ends the message, matching the line-based WriteLine and
                    // ReadLine exchange in Send.
                    byte[] data = Encoding.UTF8.GetBytes(jobj.ToString() + "\n");
                    _stream.Write(data, 0, data.Length);
                    _stream.Flush();
                }
                catch { }
            }
        }

        // 底层收发
        public string Send(string message) {
            // A new writer and reader wrap the same socket stream on each call, and one request
            // line is answered by exactly one reply line.
            NetworkStream networkStream = client.GetStream();
            StreamWriter sw = new StreamWriter(networkStream, Encoding.UTF8) { AutoFlush = true };
            StreamReader sr = new StreamReader(networkStream, Encoding.UTF8);
            string data = workStation2.CommonField.AppState.funcBase.PurifyString(message, false);
            sw.WriteLine(data);
            string s = sr.ReadLine();
            Console.WriteLine("[返回结果]：" + s + "\n");
            return s;
        }

        // ================== 解析逻辑 ==================
        private byte[] ReceiveAndParse(string jsonResp, byte[] originalCmd)
        {
            // A null reply, which ReadLine returns when the stream has ended, is only logged and
            // does not clear IsOpen.
            if (string.IsNullOrEmpty(jsonResp)) 
            {
                HandleTimeoutOrDisconnect();
                return Array.Empty<byte>();
            }

            try
            {
                JObject jObj = JObject.Parse(jsonResp);
                string hexString = jObj["D"]?.ToString();
                if (string.IsNullOrEmpty(hexString)) return Array.Empty<byte>();

                // Example: a D value of 18 hex characters keeps its first 14, which decode to 7
                // bytes; values of 4 characters or fewer are rejected.
                if (hexString.Length > 4) 
                    hexString = hexString.Substring(0, hexString.Length - 4);
                else {
                    workStation2.CommonField.AppState.funcBase.SetRunningLog("BT Warning: Data too short [" + hexString + "]", 2, true);
                    return Array.Empty<byte>();
                }

                List<byte> bytes = new List<byte>();
                string tempStr = "";
                // Characters are paired and a byte is emitted at each odd index, so a trailing
                // unpaired character is dropped.
                for (int i = 0; i < hexString.Length; i++)
                {
                    tempStr += hexString[i];
                    if (i % 2 == 1) { 
                        bytes.Add(byte.Parse(workStation2.CommonField.AppState.funcBase.HexConvertDec(tempStr)));
                        tempStr = ""; 
                    }
                }
                
                byte[] result = bytes.ToArray();
                
                // CRC 校验
                if (result.Length > 0 && workStation2.CommonField.AppState.funcCom.Check_crc16(result))
                {
                    ResetDisconnectTimer(); // 通信正常，重置超时
                    UpdateProgressBar(originalCmd);
                    return result;
                }
                else
                {
                    workStation2.CommonField.AppState.funcBase.SetRunningLog("BT CRC Check Failed", 2, true);
                    HandleTimeoutOrDisconnect();
                    return Array.Empty<byte>();
                }
            }
            catch(Exception ex)
            {
                 // A bad hex pair or malformed JSON ends up here and is logged without any
                 // disconnect handling.
                 workStation2.CommonField.AppState.funcBase.SetRunningLog("BT Parse Error: " + ex.Message, 2, true);
                 return Array.Empty<byte>();
            }
        }

        private string PrepareHexCommand(byte[] modbusRtuFrame)
        {
            string hexCmd = workStation2.CommonField.AppState.funcBase.PrintByteArray(modbusRtuFrame, true, false);
            // This drops the last five characters, which for space-separated two-digit hex are the
            // final two CRC bytes and the space before them.
            if (hexCmd.Length >= 5) hexCmd = hexCmd.Substring(0, hexCmd.Length - 5);
            return hexCmd.Replace(" ", "");
        }

        private void UpdateProgressBar(byte[] cmd)
        {
            // The update needs both the dictionary and a current bar name, and the named entry's
            // "value" must hold a boxed int for the cast.
            if (workStation2.CommonField.AppState.dict_progress_base_value != null && !string.IsNullOrEmpty(workStation2.CommonField.AppState.ProgressBarName))
            { 
                if(workStation2.CommonField.AppState.dict_progress_base_value.ContainsKey(workStation2.CommonField.AppState.ProgressBarName))
                {
                    Dictionary<string, object> dict = workStation2.CommonField.AppState.dict_progress_base_value[workStation2.CommonField.AppState.ProgressBarName];
                    
                    // UI 线程安全
                    if (workStation2.CommonField.AppState.MainForm != null && workStation2.CommonField.AppState.MainForm.InvokeRequired) 
                        workStation2.CommonField.AppState.MainForm.Invoke((Action)(() => {
                            int val = (int)dict["value"];
                            dict["value"] = val + 1;
                        }));
                    else 
                    {
                        int val = (int)dict["value"];
                        dict["value"] = val + 1;
                    }
                }
            }
        }

        private void HandleDisconnect()
        {
            // Clearing IsOpen on the project marks the link as down.
            if (_myProject != null) _myProject.IsOpen = false;
            workStation2.CommonField.AppState.funcBase.SetRunningLog("BT Connection Lost.", 3, true);
        }

        private void HandleTimeoutOrDisconnect()
        {
            workStation2.CommonField.AppState.funcBase.SetRunningLog("BT Receive Timeout.", 2, true);
        }

        /// <summary>
        /// Zeroing ComDisconnectTime records that a reply passed its CRC check.
        /// </summary>
        private void ResetDisconnectTimer()
        {            
            if (_myProject != null) _myProject.ComDisconnectTime = 0;
        }
        
        public void Exit_process() {
            // The process gets up to 3 seconds to exit on its own before it is killed; the TCP
            // link is not closed here.
            process.WaitForExit(3000);
            if (!process.HasExited) process.Kill();
            process.Dispose();
            Console.WriteLine("主程序退出");
            // Reading a pending key is wrapped in a try because the application may have no
            // console.
            try { if (Console.KeyAvailable) Console.ReadKey(true); } catch { }
        }
    }
}
