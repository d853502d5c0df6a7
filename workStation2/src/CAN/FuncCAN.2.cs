/*
 * Wraps a native CAN adapter library through P/Invoke and builds the byte commands sent over it. A
 * channel is brought up by calling Open, then Init. Frames go out one at a time through Send,
 * which holds a lock. They come back either by polling (ReadPolling, ReadPollingMultiple) or
 * through a background loop started by StartReceive, which raises OnFrameReceived for each frame.
 * ParseCAN sorts frames by ID range: replies in 0x581–0x58F write values into the project's device
 * address table and the oscilloscope series, and IDs 0x701–0x70F bump a heartbeat counter.
 * GetConnectFrameID opens the device, collects station numbers from 0x7xx frames for two seconds
 * through list_ss, then stops the loop and closes the device.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using OxyPlot.Series;
using workStation2.CommonField;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace workStation2.CAN

{
    /// <summary>
    /// CAN类
    /// </summary>
    public class FuncCAN : IDisposable
    {
        /// <summary>
        /// Held by Send so that transmits from several threads never overlap inside the native
        /// library.
        /// </summary>
        private readonly object _lock = new object();
        #region 核心操作
        /// <summary>
        /// Device type passed to the native calls; some calls below pass the literal 4, which is
        /// the same value.
        /// </summary>
        private const uint VCI_USBCAN2 = 4;
        /// <summary>
        /// The native functions report success with 1, so every result is compared against this.
        /// </summary>
        private const uint STATUS_OK = 1;
        [DllImport(dll_name, CallingConvention = CallingConvention.StdCall)]
        static extern uint VCI_OpenDevice(uint DevType, uint can_id, uint Reserved);

        [DllImport(dll_name, CallingConvention = CallingConvention.StdCall)]
        static extern uint VCI_CloseDevice(uint DevType, uint can_id);

        [DllImport(dll_name, CallingConvention = CallingConvention.StdCall)]
        static extern uint VCI_InitCAN(uint DevType, uint can_id, uint channel, ref VCI_INIT_CONFIG pInitConfig);

        [DllImport(dll_name, CallingConvention = CallingConvention.StdCall)]
        static extern uint VCI_StartCAN(uint DevType, uint can_id, uint channel);

        [DllImport(dll_name, CallingConvention = CallingConvention.StdCall)]
        static extern uint VCI_Transmit(uint DevType, uint can_id, uint channel, ref VCI_CAN_OBJ pSend, uint Len);

        /// <summary>
        /// Copies up to Len frames into the unmanaged buffer pReceive, waiting up to WaitTime, and
        /// returns how many it wrote; the callers rely on that count.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.StdCall)]
        static extern uint VCI_Receive(uint DevType, uint can_id, uint channel, IntPtr pReceive, uint Len, int WaitTime);
        /// <summary>
        /// Returns true only when VCI_OpenDevice reports STATUS_OK; both outcomes are written to
        /// the running log.
        /// </summary>
        public bool Open(uint can_id = 0, uint channel = 0)
        {
            if (VCI_OpenDevice(VCI_USBCAN2, can_id, channel) != STATUS_OK)
            {
                Console.WriteLine("CAN打开失败");
                AppState.funcBase.SetRunningLog("CAN打开失败", 2);
                return false;
            }
            else
            {
                Console.WriteLine("CAN打开成功");
                AppState.funcBase.SetRunningLog("CAN打开成功", 2);
                return true;
            }

        }

        /// <summary>
        /// Must follow a successful Open. It applies TIMING0/TIMING1 as the bit timing, filter 1
        /// and mode 0, then starts the channel.
        /// </summary>
        public bool Init(uint can_id = 0, uint channel = 0)
        {
            var config = new VCI_INIT_CONFIG
            {
                AccCode = 0,
                AccMask = 0xFFFFFFFF,
                Filter = 1,
                Timing0 = TIMING0,
                Timing1 = TIMING1,
                Mode = 0
            };

            if (VCI_InitCAN(4, can_id, channel, ref config) != STATUS_OK)
            {
                Console.WriteLine("CAN初始化失败");
                AppState.funcBase.SetRunningLog("CAN初始化失败", 2);
                return false;
            }

            AppState.funcBase.SetRunningLog("CAN初始化成功", 2);
            // Only init success is logged; if VCI_StartCAN fails, the method returns false without
            // a log entry.
            return VCI_StartCAN(4, can_id, channel) == STATUS_OK;
        }

        public bool Send(uint devIndex, uint channel, uint id, byte[] data)
        {
            lock (_lock)
            {
                // Sets RemoteFlag 0 and ExternFlag 0, so every frame sent is a data frame with a
                // standard ID.
                var canObj = new VCI_CAN_OBJ
                {
                    ID = id,
                    TimeStamp = 0,
                    TimeFlag = 0,
                    SendType = 1,
                    RemoteFlag = 0,
                    ExternFlag = 0,
                    DataLen = (byte)data.Length,
                    Data = new byte[8],
                    Reserved = new byte[3]
                };

                // The marshaller expects Data to hold exactly 8 bytes, so the payload goes into a
                // fresh 8-byte array and DataLen carries the real length. A payload longer than 8
                // bytes makes Array.Copy throw.
                Array.Copy(data, canObj.Data, data.Length);

                // Len 1 means exactly one frame per call.
                if (VCI_Transmit(4, devIndex, channel, ref canObj, 1) == STATUS_OK)
                {
                    return true;
                }
                else
                {
                    Console.WriteLine("发送失败");
                    return false;
                }
            }
        }

        /// <summary>
        /// receive_data is expected as hex byte pairs joined by '-', such as
        /// "43-08-20-00-0A-00-00-00". Fewer than 4 pairs in the 0x581–0x58F range are ignored.
        /// </summary>
        public void ParseCAN(uint data_id, string receive_data)
        {
            var CF = AppState.MyProject;
            // Hex form of the frame ID, used only in log text.
            string id_sn = AppState.funcBase.DecConvertHex(data_id.ToString(), 3);
            // 1409–1423 is 0x581–0x58F in decimal.
            if (data_id >= 1409 && data_id <= 1423)
            {
                string[] tempList = receive_data.Split('-');
                if (tempList.Length < 4) return;
                string status1 = tempList[0];
                // Replies whose first byte is 60 or 80 carry no value, so they are only logged.
                if (status1 != "60" && status1 != "80")
                {
                    // The index bytes come little-endian, so pairs 2 and 1 are swapped. For the
                    // sample above, address is "2008", and the bytes after position 4 are reversed
                    // to give hex_value "0000000A". Pair 3 is not used.
                    string address = $@"{tempList[2]}{tempList[1]}";
                    string hex_value = string.Join("", tempList.Skip(4).Reverse());
                    string dec_value = AppState.funcBase.HexConvertDec(hex_value);
                    // The decimal text passes through CalculateNegative before it is stored and
                    // plotted.
                    dec_value = AppState.funcBase.CalculateNegative(dec_value);
                    AppState.funcBase.SetDeviceAddressValue(CF, address, dec_value);
                    AppState.funcBase.SetRunningLog(
                        $"接收成功 ParseCAN  帧ID:{id_sn}  address:{address}   hex_value:{hex_value} dec_value:{dec_value}", 1);
                    // Each oscilloscope channel whose configured address equals this reply gets
                    // one new point.
                    foreach (var entry in CF.Form_os_Setting.dict_address)
                    {
                        // Keys must be numeric strings, and dict_aj_rate needs the same key. Both
                        // lookups run for every entry, not only for matching ones, so a bad key
                        // throws even when the addresses differ.
                        int os_idx = int.Parse(entry.Key);
                        var os_address = entry.Value;
                        var rate = CF.Form_os_Setting.dict_aj_rate[entry.Key];
                        if (address == os_address)
                        {
                            // Throws if dec_value is outside the int range.
                            var cf_dec = int.Parse(dec_value);
                            // X is seconds since CF.os_tsp, taken from millisecond timestamps; a
                            // reading 3500 ms later gives 3.5.
                            double x_value = (AppState.funcBase.GetTimeStamp("ms") - CF.os_tsp) / 1000.0;
                            // Scales the raw value by the channel rate and rounds to 5 decimals;
                            // raw 10 at rate 0.1 gives 1.0.
                            double y_value = Math.Round(cf_dec * rate, 5);
                            // The point is kept in CF.oscilloscope and also added to the plot
                            // series at the same index, so lineSeries must have an entry for
                            // os_idx.
                            CF.oscilloscope.Add(new List<double> { os_idx, x_value, y_value });
                            var series = (DataPointSeries)CF.Form_ShiBoQi.lineSeries[os_idx];
                            series.Points.Add(new OxyPlot.DataPoint(x_value, y_value));

                            Console.WriteLine("OsHandle 地址 " + address + " 16进制值 " + hex_value + " 10进制值" + dec_value);
                        }
                    }
                }
                else
                {
                    AppState.funcBase.SetRunningLog($"接收成功 {id_sn} {receive_data}", 1);
                }
            }
            else if (data_id >= 1793 && data_id <= 1807)
            {
                // A missing or non-numeric stored value parses as 0, so the first heartbeat stores
                // 1.
                int.TryParse(AppState.funcBase.GetDeviceAddressValue(CF, CommonConstants.CanHeartBeatAddress, "", false), out var ct_hb);
                ct_hb += 1;
                AppState.funcBase.SetDeviceAddressValue(CF, CommonConstants.CanHeartBeatAddress, ct_hb.ToString());

            }
            else
            {
                AppState.funcBase.SetRunningLog($"接收成功 {id_sn} {receive_data}", 1);
            }


        }
        /// <summary>
        /// Raised on the receive thread, so handlers run off the UI thread.
        /// </summary>
        public event Action<VCI_CAN_OBJ> OnFrameReceived;



        // 持续接收
        public void StartReceive(uint devIndex = 0, uint channel = 0)
        {
            // Set before the thread starts so the loop does not exit on its first check.
            _running = true;
            _receiveThread = new Thread(() =>
            {
                int size = Marshal.SizeOf(typeof(VCI_CAN_OBJ));
                // One 50-frame buffer is reused for every poll and freed only when the loop ends.
                IntPtr buffer = Marshal.AllocHGlobal(size * 50);

                try
                {
                    while (_running)
                    {
                        // Waits up to 10 ms for up to 50 frames.
                        uint count = VCI_Receive(4, devIndex, channel, buffer, 50, 10);
                        if (count > 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                // Frames lie back to back, so frame i starts i × size bytes into
                                // the buffer.
                                IntPtr current = new IntPtr(buffer.ToInt64() + i * size);
                                VCI_CAN_OBJ frame = Marshal.PtrToStructure<VCI_CAN_OBJ>(current);

                                // 触发事件（确保在后台线程处理）
                                OnFrameReceived?.Invoke(frame);
                            }
                        }
                        // Yields for 1 ms between polls.
                        Thread.Sleep(1);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            });

            // A background thread does not keep the process alive on exit.
            _receiveThread.IsBackground = true;
            _receiveThread.Start();
        }

        // 轮询方式读取单帧
        public VCI_CAN_OBJ? ReadPolling(uint devIndex = 0, uint channel = 0, int waitTime = 5)
        {
            // Returns null when no frame arrives within waitTime.
            int size = Marshal.SizeOf(typeof(VCI_CAN_OBJ));
            IntPtr buffer = Marshal.AllocHGlobal(size);

            try
            {
                uint count = VCI_Receive(VCI_USBCAN2, devIndex, channel, buffer, 1, waitTime);
                if (count == 1)
                {
                    VCI_CAN_OBJ frame = Marshal.PtrToStructure<VCI_CAN_OBJ>(buffer);
                    return frame;
                }

                return null;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
        // 批量读取CAN数据
        public List<VCI_CAN_OBJ> ReadPollingMultiple(uint devIndex = 0, uint channel = 0, int count = 20, int waitTime = 5)
        {
            // Reads up to count frames in one native call and returns an empty list when none
            // arrive.
            var results = new List<VCI_CAN_OBJ>();
            int size = Marshal.SizeOf(typeof(VCI_CAN_OBJ));

            // 一次性分配多个CAN帧的内存
            IntPtr buffer = Marshal.AllocHGlobal(size * count);

            try
            {
                // 读取多个CAN帧
                uint actualCount = VCI_Receive(VCI_USBCAN2, devIndex, channel, buffer, (uint)count, waitTime);

                // 解析所有读取到的CAN帧
                if (actualCount > 0)
                {
                    for (int i = 0; i < actualCount; i++)
                    {
                        IntPtr current = new IntPtr(buffer.ToInt64() + i * size);
                        VCI_CAN_OBJ frame = Marshal.PtrToStructure<VCI_CAN_OBJ>(current);
                        results.Add(frame);
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }

            return results;
        }



        // 停止接收
        public void StopReceive()
        {
            // The loop sees the cleared flag after its current receive (at most 10 ms) and sleep.
            // Join then blocks until the buffer has been freed.
            _running = false;
            _receiveThread?.Join();
        }

        /// <summary>
        /// Stops the receive loop before closing, so the loop never polls a closed device. Only
        /// device index 0 is closed.
        /// </summary>
        public void Dispose()
        {
            StopReceive();
            VCI_CloseDevice(VCI_USBCAN2, 0);
        }
        // VCI_CAN_OBJ结构体定义
        public struct VCI_CAN_OBJ
        {
            /// <summary>
            /// Field order and sizes must match the native frame layout, because whole frames are
            /// copied by Marshal.PtrToStructure.
            /// </summary>
            public uint ID;
            public uint TimeStamp;
            public byte TimeFlag;
            public byte SendType;
            public byte RemoteFlag;
            public byte ExternFlag;
            public byte DataLen;
            /// <summary>
            /// Fixed inline array of 8 bytes; Send always allocates exactly this size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Data;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Reserved;
        }
        /// <summary>
        /// Passed by ref to VCI_InitCAN, so its field order must match the native config layout.
        /// </summary>
        public struct VCI_INIT_CONFIG
        {
            public uint AccCode;
            public uint AccMask;
            public uint Reserved;
            public byte Filter;
            public byte Timing0;
            public byte Timing1;
            public byte Mode;
        }
        #endregion
        /// <summary>
        /// Station numbers filled by OnFrameReceivedHandler during GetConnectFrameID and returned
        /// by it.
        /// </summary>
        private List<uint> list_ss = new List<uint>();
        private Thread _receiveThread;
        private bool _running;
        private const string dll_name = @"Config\ControlCAN_32.dll";


        public bool SendFastCmd(byte[] cmd)
        {
            var CF = AppState.MyProject;
            var oc = CF.object_CAN;
            // Sends through AppState.funcCan to the project's send_data_id, using the project's
            // device and channel.
            bool apply = AppState.funcCan.Send(oc.can_id, oc.can_channel, oc.send_data_id, cmd);
            return apply;
        }
        public void StartDevice()
        {
            // 启动设备
            var CF = AppState.MyProject;
            // The 20 hex digits are parsed in order into 10 bytes: 00 00 01 00 00 00 00 00 00 00.
            // The command is queued rather than sent at once.
            AppState.funcCom.AddFastCmd(CF, GetFastSendCmd("00000100000000000000"));
        }

        /// <summary>
        /// Layout: optional 2-byte data_id header, a command byte, address bytes low first, the
        /// son_index byte, then value bytes low first. For data_id "601", address "2008", value
        /// "01" as a write, the result is 06 01 23 08 20 00 01 00 00 00.
        /// </summary>
        public byte[] GetSendCmd(string data_id, string address, string son_index = "00", string value = "00000000", bool is_read = true, bool pass_head = false)
        {
            List<byte> send_bytes = new List<byte>();

            //判断是否为帧头
            if (!pass_head)
            {
                data_id = data_id.PadLeft(4, '0');
                send_bytes.Add(Convert.ToByte(data_id.Substring(0, 2), 16));
                send_bytes.Add(Convert.ToByte(data_id.Substring(2, 2), 16));
            }
            // 判断操作类型
            if (is_read)
                send_bytes.Add(0x40);
            else
            {

                // Padding to 8 digits means a value of up to 8 digits gives length 4 and selects
                // 0x23.
                value = value.PadLeft(8, '0');
                int length = value.Length / 2;
                if (length == 1) send_bytes.Add(0x2F);
                if (length == 2) send_bytes.Add(0x27);
                if (length == 3) send_bytes.Add(0x2B);
                if (length == 4) send_bytes.Add(0x23);
            }
            // Address bytes are appended low byte first; "2008" gives 08 20.
            for (int i = address.Length - 2; i >= 0; i -= 2)
            {
                byte b = System.Convert.ToByte(address.Substring(i, 2), 16);
                send_bytes.Add(b);
            }
            var b1 = Convert.ToByte(son_index, 16);
            send_bytes.Add(b1);
            for (int j = value.Length - 2; j >= 0; j -= 2)
            {
                byte b = System.Convert.ToByte(value.Substring(j, 2), 16);
                send_bytes.Add(b);
            }
            //判断是否为帧头
            if (!pass_head)
            {
                // With a header, the frame is padded to 10 bytes: 2 header bytes plus 8 data
                // bytes.
                while (send_bytes.Count < 10)
                    send_bytes.Add(0);
            }
            return send_bytes.ToArray();
        }
        /// <summary>
        /// Parses hex pairs in order, or last pair first when reverse is set, then pads with zeros
        /// to at least 8 bytes; longer input is not cut. "0102" reversed gives 02 01 followed by
        /// six zeros.
        /// </summary>
        public byte[] GetFastSendCmd(string value, bool reverse = false)
        {
            List<byte> send_bytes = new List<byte>();
            if (reverse)
            {
                for (int j = value.Length - 2; j >= 0; j -= 2)
                {
                    byte b = System.Convert.ToByte(value.Substring(j, 2), 16);
                    send_bytes.Add(b);
                }
            }
            else
            {
                for (int j = 0; j < value.Length / 2; j++)
                {
                    byte b = System.Convert.ToByte(value.Substring(j * 2, 2), 16);
                    send_bytes.Add(b);
                }
            }


            while (send_bytes.Count < 8)
                send_bytes.Add(0);
            return send_bytes.ToArray();
        }

        public void PreStart(Object_CAN oc)
        {
            // Goes to oc.data_id itself, not to the 0x600-based send ID.
            AppState.funcCan.Send(oc.can_id, oc.can_channel, oc.data_id, new byte[] { 0x10, 0x10 });// Cia301预启动
            AppState.funcBase.SetRunningLog("设备预启动", 2);
        }

        public Object_CAN CreateCANObject(uint can_id, uint can_channel, uint data_id)
        {
            Object_CAN oc = new Object_CAN();
            oc.can_id = can_id;
            oc.can_channel = can_channel;
            oc.data_id = data_id;
            // The node number is turned into hex text and parsed back, then offset by 0x600 for
            // sending and by 0x580 for replies; node 1 gives 0x601 and 0x581.
            oc.send_data_id = 0x600 + Convert.ToUInt32(AppState.funcBase.DecConvertHex(data_id.ToString(), 4), 16);
            oc.receive_data_id = 0x580 + Convert.ToUInt32(AppState.funcBase.DecConvertHex(data_id.ToString(), 4), 16);
            oc.send_data_id_string = AppState.funcBase.DecConvertHex(oc.send_data_id.ToString(), 4);
            oc.data_id_string = AppState.funcBase.DecConvertHex(oc.data_id.ToString(), 4);
            return oc;
        }

        /// <summary>
        /// Bit timing bytes used by Init.
        /// </summary>
        const byte TIMING0 = 0x00; // BTR0
        const byte TIMING1 = 0x1c; // BTR1
        public void ResetMotor(string data_id)
        {
            var CF = AppState.MyProject;

            // Builds a write of "01" to address 2008, sub-index 00, through
            // func_can_new.CreateCmd, and queues it.
            byte[] cmd_5 = AppState.func_can_new.CreateCmd(data_id, "2008", "00", "01", false, false);
            AppState.funcCom.AddFastCmd(CF, cmd_5);
        }
        public async Task<List<uint>> GetConnectFrameID(uint devIndex, uint channel)
        {
            // Subscribes and listens only when both Open and Init succeed; the wait and teardown
            // below run in every case.
            if (AppState.funcCan.Open(devIndex, channel))
                if (AppState.funcCan.Init(devIndex, channel))
                {
                    // Cleared each time so stations from an earlier scan are not reported.
                    list_ss.Clear();
                    AppState.funcCan.OnFrameReceived += OnFrameReceivedHandler;
                    // 开始持续接收
                    AppState.funcCan.StartReceive(devIndex, channel);

                }
            await Task.Delay(2000);
            // The thread is joined before the handler is removed, so no frame reaches list_ss
            // after this point.
            AppState.funcCan.StopReceive();
            Dispose();
            AppState.funcCan.OnFrameReceived -= OnFrameReceivedHandler;
            // When nothing answered, an admin gets station 1 and a debug-mode message; any other
            // user gets an empty list and a notice.
            if (list_ss.Count == 0)
            {
                if (AppState.funcBase.CheckUserLevel(CommonConstants.level_admin))
                {
                    list_ss.Add(1);
                    AppState.funcBase.ShowMessageBox("提示", "进入调试模式");
                }
                else
                {
                    AppState.funcBase.ShowMessageBox("提示", "未检测到可连接设备");
                }

            }



            return list_ss;
        }
        private void OnFrameReceivedHandler(VCI_CAN_OBJ frame)
        {
            // IDs 0x701–0x7FF map to station ID − 0x700, so 0x705 gives 5; repeats are added once.
            if (frame.ID > 0x700 && frame.ID < 0x800)
            {
                uint id = frame.ID - 0x700;
                Console.WriteLine($"GetConnectFrameID 站号{id} 可用");
                if (!list_ss.Contains(id))
                    list_ss.Add(id);
            }
        }
    }
}
