/*
 * Carries Modbus RTU frames over UDP as JSON messages and discovers devices on a /24 network
 * segment. Start opens the shared UdpClient and starts a background listener. It then sends a
 * DEVINF probe to hosts 1–254, waits WaitTimeout milliseconds, stops the listener and returns the
 * addresses that replied. SendAndReceive sends the frame's hex, minus its CRC, as a UART message
 * to the slave endpoint, polls for a reply and returns its data bytes if Check_crc16 accepts them.
 * All state is static and shared across instances, and UpdateSlaveIP must precede
 * StartContinueReceive for send_ip to be set.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace workStation2.Communication.WIFI_UDP
{
    public class FuncWifi : workStation2.Communication.BaseCommunicate.BaseCommunication
    {
        /// <summary>
        /// Holds the first three octets with a trailing dot; probe addresses are formed by
        /// appending the host number.
        /// </summary>
        private static string NetworkSegment = "192.168.0.";
        private static int send_port = 43768;
        private static int listen_port = 53768;
        private static readonly int WaitTimeout = 3000;
        /// <summary>
        /// Changed only through UpdateConnectSate; IsOpen depends on it as well as on udpClient.
        /// </summary>
        public static bool is_connecting = false;
        private static JObject ProbeJson = new JObject();
        /// <summary>
        /// Start does not clear this list and returns the same instance, so repeated scans
        /// accumulate addresses.
        /// </summary>
        private static readonly List<string> FoundDevices = new List<string>();
        private static bool _isListening = true;
        private static string SlaveIp = null;

        public static UdpClient udpClient;
        public static IPEndPoint send_ip;
        public static IPEndPoint receive_ip;

        public override bool IsOpen => udpClient != null && is_connecting;

        public FuncWifi(string Network_Segment, string port)
        {
            UpdateNetworkSegment(Network_Segment);
            UpdatePort(port);
        }
        public List<string> Start()
        {
            ProbeJson["C"] = "DEVINF";
            ProbeJson["D"] = "0";

            // Runs before the listener thread starts, so udpClient exists when the thread polls
            // it.
            StartContinueReceive();
            _isListening = true;

            Thread listenThread = new Thread(new ThreadStart(StartUdpListener))
            {
                IsBackground = true
            };
            listenThread.Start();

            SendUdpProbes();
            // Blocks the caller for the full wait; replies arriving later are not recorded by this
            // scan.
            Thread.Sleep(WaitTimeout);

            _isListening = false;
            // The listener checks the flag at least every 20 ms while idle, so Join returns
            // shortly after it is cleared.
            listenThread.Join();

            return FoundDevices;
        }

        private static void SendUdpProbes()
        {
            byte[] probe = Encoding.UTF8.GetBytes(ProbeJson.ToString());
            // Hosts .0 and .255 are skipped; a send failure for one host is logged and the scan
            // continues.
            for (int i = 1; i <= 254; i++)
            {
                string ip = NetworkSegment + i.ToString();
                try
                {
                    udpClient.Send(probe, probe.Length, ip, send_port);
                    Console.WriteLine($"扫描 {ip}");
                }
                catch
                {
                    Console.WriteLine($"{ip} 发送失败");
                }
            }
        }

        private static void StartUdpListener()
        {
            while (_isListening)
            {
                try
                {
                    // Polls Available so the loop can see _isListening cleared. Receive overwrites
                    // the shared static receive_ip with the sender's endpoint.
                    if (udpClient.Available == 0)
                    {
                        Thread.Sleep(20);
                        continue;
                    }
                    // A device that answers more than once is recorded only once, keyed by the
                    // sender's IP.
                    byte[] rawData = udpClient.Receive(ref receive_ip);
                    string fromIp = receive_ip.Address.ToString();
                    string response = Encoding.UTF8.GetString(rawData);

                    lock (FoundDevices)
                    {
                        if (!FoundDevices.Contains(fromIp))
                        {
                            FoundDevices.Add(fromIp);
                            Console.WriteLine("[发现从站] IP：" + fromIp + " | 回复：" + response);
                        }
                    }
                }
                catch
                {
                    Console.WriteLine($"[错误] {receive_ip} 获取设备信息时出错");
                }
            }
        }

        public void StartContinueReceive()
        {
            if (udpClient == null)
            {
                // The socket is bound locally to send_port and created only once, so later
                // UpdatePort calls do not rebind it.
                udpClient = new UdpClient(send_port);
            }
            if (SlaveIp != null)
                send_ip = new IPEndPoint(IPAddress.Parse(SlaveIp), send_port);
            // listen_port only seeds this endpoint; Receive overwrites it with the sender's
            // address, so replies are in fact read on send_port.
            receive_ip = new IPEndPoint(IPAddress.Any, listen_port);
        }

        public override byte[] SendAndReceive(byte[] cmd)
        {
            try
            {
                // 1. 将 RTU 字节转换为去掉 CRC 的 Hex 字符串
                string hexData = PrepareHexCommand(cmd);

                // 2. 构造 JSON
                JObject uartJson = new JObject
                {
                    ["C"] = "UART",
                    ["D"] = hexData
                };

                byte[] sendBuffer = Encoding.UTF8.GetBytes(uartJson.ToString());

                // 3. UDP 发送
                udpClient.Send(sendBuffer, sendBuffer.Length, send_ip);
                workStation2.CommonField.cf.funcBase.SetRunningLog("已发送 " + uartJson.ToString(), 0, true);

                Console.WriteLine("已发送 " + uartJson.ToString());
                // 4. 等待回复
                int timeout = 0;
                // Polls every 20 ms and gives up after 51 empty polls, about one second; skipped
                // DevInf messages do not advance the counter. A reply from any sender is accepted,
                // and non-JSON input or a missing C field ends in the catch with an empty array.
                while (true)
                {
                    
                    if (udpClient.Available > 0)
                    {
                        byte[] recvBuffer = udpClient.Receive(ref receive_ip);
                        string r1 = Encoding.UTF8.GetString(recvBuffer);
                        var jsonObj = JObject.Parse(r1);
                        if (jsonObj["C"].ToString() == "DevInf")
                        {
                            // 收到设备信息
                            continue;
                        }
                        string fromIP = receive_ip.Address.ToString();
                        Console.WriteLine("[从站回复]  ip: " + fromIP + "  " + r1);

                        // 5. 解析并返回 RTU 字节
                        byte[] res_RTU = ReceiveAndParse(r1, cmd);
                        workStation2.CommonField.cf.funcBase.SetRunningLog("已接收 " + workStation2.CommonField.cf.funcBase.PrintByteArray(res_RTU, true, false), 1, true);
                        return res_RTU;
                    }
                    else
                    {
                        Thread.Sleep(20); // 避免死循环占用CPU
                        timeout++;
                        if (timeout > 50) // 1秒超时
                        {
                            return new byte[0];
                        }
                    }
                }
            }
            catch (Exception)
            {
                return Array.Empty<byte>();
            }
        }


        private string PrepareHexCommand(byte[] modbusRtuFrame)
        {
            string hexData;
            hexData = CommonField.cf.funcBase.PrintByteArray(modbusRtuFrame, true, false);
            // 2. 去掉末尾的 CRC 校验位（两个字节）
            if (hexData.Length >= 5)
            {
                // Drops the last five characters, which removes the final two bytes when the
                // printout uses two hex digits per byte separated by single spaces. For example,
                // 01 03 00 00 00 0A C5 CD becomes 01030000000A.
                hexData = hexData.Substring(0, hexData.Length - 5);
            }
            // 3. 去掉空格
            return hexData.Replace(" ", "");
        }
        private byte[] ReceiveAndParse(string jsonResp, byte[] originalCmd)
        {
            if (string.IsNullOrEmpty(jsonResp))
            {
                return Array.Empty<byte>();
            }
            try
            {
                JObject respJson = JObject.Parse(jsonResp);
                string hexStr = respJson["D"]?.ToString();

                if (string.IsNullOrEmpty(hexStr)) return Array.Empty<byte>();

                // Four hex characters are cut from the end before conversion; the remaining bytes
                // are returned only if Check_crc16 accepts them.
                if (hexStr.Length > 4) // 2 字节 CRC = 4 个 Hex 字符
                {
                    hexStr = hexStr.Substring(0, hexStr.Length - 4);
                }
                else
                {
                    // 数据太短，不够减去CRC的
                    workStation2.CommonField.cf.funcBase.SetRunningLog("BT Warning: Data too short [" + hexStr + "]", 2, true);
                    return Array.Empty<byte>();
                }
                var bytesList = new List<byte>();
                string tempStr = "";

                // 3. Hex 转 Byte
                for (int i = 0; i < hexStr.Length; i++)
                {
                    // Characters are taken in pairs, each converted through HexConvertDec and read
                    // by byte.Parse as decimal text; an unpaired last character is ignored.
                    tempStr += hexStr[i];
                    if (i % 2 == 1)
                    {
                        bytesList.Add(byte.Parse(workStation2.CommonField.cf.funcBase.HexConvertDec(tempStr)));
                        tempStr = "";
                    }
                }

                byte[] resultRTU = bytesList.ToArray();
                // --- 4. CRC 校验 ---
                if (resultRTU.Length > 0)
                {
                    if (CommonField.cf.funcCom.Check_crc16(resultRTU))
                        return resultRTU;
                }
                return Array.Empty<byte>();
            }
            catch (Exception ex)
            {
                workStation2.CommonField.cf.funcBase.SetRunningLog("BT Parse Error: " + ex.Message, 2, true);
                return Array.Empty<byte>();
            }
        }


        public void UpdateNetworkSegment(string network_segment)
        {
            // Only a four-part dotted string updates the segment, keeping the first three parts,
            // so a.b.c.d becomes a.b.c.; anything else leaves the previous segment in place.
            string[] slist = network_segment.Split('.');
            if (slist.Length == 4)
                NetworkSegment = slist[0] + "." + slist[1] + "." + slist[2] + ".";
        }
        public void UpdatePort(string port)
        {
            // Text that does not parse as a number falls back to the default port.
            send_port = int.TryParse(port, out int result) ? result : 43768;
        }

        public void UpdateSlaveIP(string slave_ip)
        {
            SlaveIp = slave_ip;
        }

        public void UpdateConnectSate(bool state)
        {
            is_connecting = state;
        }
    }
}
