/*
 * Wraps a native CAN adapter library through P/Invoke to open, initialise and start a channel,
 * send standard or extended frames, and receive frames either on a background thread that raises
 * OnFrameReceived or through a single polling call. Callers must Open and then Init, which also
 * starts the channel, before StartReceive or Send. Send and SendPump share _lock, and a failed
 * transmit clears _running, which ends the receive loop. ParseCAN takes a frame ID and its bytes
 * as a dash-separated hex string and turns them into device address values, oscilloscope points, a
 * heartbeat count or a new station tab. GetConnectFrameID finds stations by listening for IDs
 * above 1792 and collecting their offsets into list_ss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace workStation2.CAN
{
    /// <summary>
    /// Dispose stops the receive thread and then closes device index 0.
    /// </summary>
    public class FuncCAN : IDisposable
    {
        #region CAN参数
        // ControlCAN.h 中定义
        public const uint VCI_USBCAN2 = 4;

        // ControlCAN.h 中定义常量
        public const uint STATUS_OK = 1;

        // ControlCAN.h 中定义结构体
        [StructLayout(LayoutKind.Sequential)]
        public struct VCI_CAN_OBJ
        {
            /// <summary>
            /// OnFrameReceivedHandler subtracts 1792 from this value to get a station number.
            /// </summary>
            public uint ID;
            public uint TimeStamp;
            public byte TimeFlag;
            public byte SendType;
            public byte RemoteFlag;
            public byte ExternFlag;
            /// <summary>
            /// Number of valid bytes in Data. Send and SendPump set it from the input length.
            /// </summary>
            public byte DataLen;
            /// <summary>
            /// Marshalled inline as exactly 8 bytes. Send and SendPump always allocate an 8-byte
            /// array for it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Data;
            /// <summary>
            /// Marshalled inline as 3 bytes and left zero when sending.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Reserved;
        }

        /// <summary>
        /// Passed by ref to VCI_InitCAN with sequential layout, so field order sets the byte layout
        /// the native side reads and must not be changed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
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
        #region 定义参数
        /// <summary>
        /// CAN时间
        /// </summary>
        public long can_init_time = 0;
        /// <summary>
        /// CAN时间2
        /// </summary>
        public long can_open_time = 0;

        /// <summary>
        /// Created by StartReceive. StopReceive waits on it with Join.
        /// </summary>
        private Thread _receiveThread;
        /// <summary>
        /// Loop flag for the receive thread. StartReceive sets it true. StopReceive, a failed Send
        /// and a failed SendPump clear it.
        /// </summary>
        private bool _running;

        private const string dll_name = @"Config\ControlCAN.dll";

        /// <summary>
        /// Serialises Send and SendPump so that only one VCI_Transmit runs at a time. It is public,
        /// so outside code can take it too.
        /// </summary>
        public readonly object _lock = new object();

        /// <summary>
        /// 接收到帧时触发
        /// </summary>
        public event Action<VCI_CAN_OBJ> OnFrameReceived;
        #endregion

        #region ControlCAN.dll函数
        /// <summary>
        /// All six imports load the same library with StdCall. VCI_Receive's result is used as a
        /// frame count, and the others are checked against STATUS_OK.
        /// </summary>
        [DllImport(@"Config\ControlCAN.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_OpenDevice(uint DevType, uint can_id, uint Reserved);

        [DllImport(@"Config\ControlCAN.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_CloseDevice(uint DevType, uint can_id);

        [DllImport(@"Config\ControlCAN.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_InitCAN(uint DevType, uint can_id, uint channel, ref VCI_INIT_CONFIG pInitConfig);

        [DllImport(@"Config\ControlCAN.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_StartCAN(uint DevType, uint can_id, uint channel);

        /// <summary>
        /// Len is the number of frames at pSend. Callers here always pass 1 with a single struct by
        /// ref.
        /// </summary>
        [DllImport(@"Config\ControlCAN.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_Transmit(uint DevType, uint can_id, uint channel, ref VCI_CAN_OBJ pSend, uint Len);

        /// <summary>
        /// pReceive is an unmanaged buffer with room for Len frames. The return value is how many
        /// frames were filled, and they are read back with Marshal.PtrToStructure.
        /// </summary>
        [DllImport(@"Config\ControlCAN.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_Receive(uint DevType, uint can_id, uint channel, IntPtr pReceive, uint Len, int WaitTime);
        #endregion

        /// <summary>
        /// Both timing fields are reset before closing, so they read 0 even if the close fails.
        /// channel is unused because VCI_CloseDevice takes only the device index.
        /// </summary>
        public bool Close(uint can_id = 0, uint channel = 0)
        {
            can_init_time = 0;
            can_open_time = 0;
            if (VCI_CloseDevice(VCI_USBCAN2, can_id) == STATUS_OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The channel argument is passed as the native Reserved parameter. Success and failure are
        /// both written to the console and the running log.
        /// </summary>
        public bool Open(uint can_id = 0, uint channel = 0)
        {
            if (VCI_OpenDevice(VCI_USBCAN2, can_id, channel) == STATUS_OK)
            {
                Console.WriteLine("CAN打开成功");
                CommonField.cf.funcBase.SetRunningLog("CAN打开成功", 2, true);

                return true;
            }
            else
            {
                Console.WriteLine("CAN打开失败");

                CommonField.cf.funcBase.SetRunningLog("CAN打开失败", 2, true);
                return false;
            }
        }
        /// <summary>
        /// Configures the channel with an accept-all filter and the 500k timing, then starts it. It
        /// returns false at the first step that fails, so true means init and start both succeeded.
        /// It must follow a successful Open on the same device index.
        /// </summary>
        public bool Init(uint can_id = 0, uint channel = 0)
        {
            VCI_INIT_CONFIG config = new VCI_INIT_CONFIG
            {
                AccCode = 0, // 接收所有帧
                AccMask = 0xFFFFFFFF,  // 验收码: 0x00000000。屏蔽码: 0xFFFFFFFF。验收屏蔽码计算规则可以参考 ZLGCAN 系列接口卡信息的“滤波设置说明”。
                Filter = 1,          // 1 表示单滤波，0 表示双滤波
                Timing0 = 0x00,       // 波特率:500k  BTR0
                Timing1 = 0x1C,       // 波特率:500k  BTR1
                Mode = 0           // 0 表示正常模式（相当于正常节点），1 表示只听模式（只接收，不影响总线），2 自发自收模式（环回模式）
            };

            if (VCI_InitCAN(VCI_USBCAN2, can_id, channel, ref config) != STATUS_OK)
            {
                Console.WriteLine("CAN初始化失败");
                CommonField.cf.funcBase.SetRunningLog("CAN初始化失败", 2, true);
                return false;
            }
            else
            {
                Console.WriteLine("CAN初始化成功");
                CommonField.cf.funcBase.SetRunningLog("CAN初始化成功", 2, true);
            }

            if (VCI_StartCAN(VCI_USBCAN2, can_id, channel) != STATUS_OK)
            {
                Console.WriteLine("CAN启动失败");
                CommonField.cf.funcBase.SetRunningLog("CAN启动失败", 2, true);
                return false;
            }
            else
            {
                Console.WriteLine("CAN启动成功");
                CommonField.cf.funcBase.SetRunningLog("CAN启动成功", 2, true);
                return true;
            }
        }

        /// <summary>
        /// 发送多个数据
        /// </summary>
        /// <param name="devIndex"></param>
        /// <param name="channel"></param>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Send(uint devIndex, uint channel, uint id, byte[] data)
        {
            // Held for the whole build-and-transmit, so concurrent Send and SendPump calls never
            // interleave.
            lock (_lock)
            {
                // Builds a standard 11-bit frame. Data longer than 8 bytes makes Array.Copy throw,
                // and an empty array sends a zero-length frame.
                VCI_CAN_OBJ frame = new VCI_CAN_OBJ
                {
                    ID = id,
                    TimeStamp = 0,
                    TimeFlag = 0,
                    SendType = 1, // 正常发送
                    RemoteFlag = 0,
                    ExternFlag = 0, // 标准帧
                    DataLen = (byte)data.Length,
                    Data = new byte[8],
                    Reserved = new byte[3]
                };

                // Bytes past DataLen stay zero in the fixed 8-byte buffer.
                Array.Copy(data, frame.Data, data.Length);
                if (VCI_Transmit(VCI_USBCAN2, devIndex, channel, ref frame, 1) == STATUS_OK)
                {
                    return true;
                }
                else
                {
                    Console.WriteLine("发送失败");
                    // Clearing the flag makes a running receive loop exit after its current
                    // VCI_Receive. The thread is not joined here.
                    _running = false; // 通讯断开后,停止接收线程,这时的作用相当于其它项目的断开后关闭端口可以让读线程直接退出
                    return false;
                }
            }
        }


        #region 请求的解析
        /// <summary>
        /// Dispatches on the frame ID. IDs 1409–1423 (0x581–0x58F, the same 0x580 + station form as
        /// receive_data_id from CreateCANObject) carry address replies. IDs 1793–1807 (0x701–0x70F)
        /// announce stations. Any other ID is only logged. receive_data is split on '-' into
        /// two-digit hex fields.
        /// </summary>
        public void ParseCAN(uint data_id, string receive_data)
        {
            MyProject mp = CommonField.cf.MyProject;

            // Used only in log messages.
            string frame_data_id = CommonField.cf.funcBase.DecConvertHex(data_id.ToString(), 3);

            // 接收数据后重置通讯计时
            CommonField.cf.CommManager?.data_timer?.ResetTimer();

            if (data_id >= 1409 && data_id <= 1423)
            {
                string[] strArray = receive_data.Split('-');
                // Frames with fewer than 4 fields return without logging. Value bytes start at
                // field 4.
                if (strArray.Length<4) return;
                string flag_type = strArray[0];

                // A first byte of 60 (write acknowledged) or 80 (abort) carries no value here, so
                // the frame is only logged.
                if (flag_type != "60" && flag_type != "80")
                {
                    // Fields 2 and 1 are joined in that order, so fields '16' and '10' give the
                    // address '1016'.
                    string addr = strArray[2] + strArray[1];
                    string flag_minus = "0";
                    // Used as the width for sign conversion when the address has no configured
                    // function code.
                    int default_len = 1;

                    // An empty lookup result keeps default_len at 1.
                    string real_mean = CommonMethod.FuncDictionary.GetValue(CommonField.cf.dict_func_address, mp.DeviceType, addr);
                    if (!string.IsNullOrEmpty(real_mean))
                    {
                        // 查特征码 目的是确定实际意义
                        CommonMember.MFC.FunCode fc = CommonField.cf.dict_func_node_object[mp.DeviceType][real_mean];

                        default_len = fc.length; // 长度是  取配置地址时特征码的长度   后续运行时感觉
                    }

                    // Every field after the fourth is reversed and then joined, which turns byte
                    // order into one hex string. For example, fields 2A-01-00-00 become
                    // "0000012A".
                    string value_str = string.Join("", strArray.Skip(4).Reverse());  // 这个是地址处的原始16机制字符串值
                    string value_str_dec = CommonField.cf.funcBase.HexConvertDec(value_str);
                    // Only for address 1016, a decimal value above 100 sets flag_minus to "1"
                    // before sign conversion. long.Parse throws if HexConvertDec returns text that
                    // is not a number.
                    if (long.Parse(value_str_dec) > 100 && addr == "1016") flag_minus = "1";
                    value_str_dec = CommonField.cf.funcBase.CalculateNegative(value_str_dec, true, default_len);
                    //  此处地址 是上位机发送 再接收的地址   字符串   举例  1011

                    CommonField.cf.funcBase.SetDeviceAddressValue(mp,addr, value_str_dec, flag_minus);

                    CommonField.cf.funcBase.SetRunningLog($"接收成功 ParseCAN  帧ID:{frame_data_id}  address:{addr}   {receive_data}   hex_value:{value_str} dec_value:{value_str_dec}");

                    // 给监视窗口写数据
                    if (CommonField.cf.flag_show_oscilloscope)
                    {
                        // Every configured trace whose address equals this reply gets a point.
                        // Keys are trace indexes as strings and must also exist in dict_aj_rate,
                        // or the indexer throws.
                        foreach (var item in mp.Form_os_Setting.dict_address)
                        {
                            int line_index = int.Parse(item.Key);
                            string aj_addr = item.Value;

                            var aj_rate = mp.Form_os_Setting.dict_aj_rate[item.Key];

                            if (addr == aj_addr)
                            {
                                // int.Parse throws on non-numeric text or on a value outside int
                                // range, which ends the rest of this loop.
                                int new_dec = int.Parse(value_str_dec);

                                // Divides by 1000.0 to turn a millisecond difference into seconds,
                                // so 2500 becomes 2.5.
                                double timestamp = (CommonField.cf.funcBase.GetTimeStamp("ms") - mp.os_tsp) / 1000.0;
                                // The scaled value is rounded to 5 decimals, so 298 with a rate of
                                // 0.1 gives 29.8.
                                double dec_value = Math.Round(new_dec * aj_rate, 5);
                                // Each entry is stored as [trace index, seconds, scaled value].
                                mp.oscilloscope.Add(new List<double>()
                                {
                                     line_index ,
                                     timestamp,
                                     dec_value
                                });

                                OxyPlot.Series.DataPointSeries series = mp.Form_ShiBoQi.lineSeries[line_index] as OxyPlot.Series.DataPointSeries;
                                // Locks the plot model's SyncRoot when the series is attached, so
                                // adding a point does not race with OxyPlot rendering. A series
                                // that is not attached is locked on itself.
                                lock (series.PlotModel != null ? series.PlotModel.SyncRoot : series)
                                    series.Points.Add(new OxyPlot.DataPoint(timestamp, dec_value));

                                Console.WriteLine("OsHandle 地址 " + addr + " 16进制值 " + value_str + " 10进制值" + value_str_dec);
                            }
                        }

                        // Refreshes the monitor once after all traces have been checked, not once
                        // per match.
                        CommonField.cf.CommManager.UpdateMonitor(mp);
                    }
                }
                else
                {
                    CommonField.cf.funcBase.SetRunningLog($"接收成功 {frame_data_id} {receive_data}");
                }
            }
            // 站号发现的帧解析
            else if (data_id>=1793 && data_id <=1807)
            {
                // Station number from the ID, so 1795 − 1792 gives 3.
                uint device_id = data_id - 1792;

                // Only the station that mp.object_CAN targets increments the heartbeat counter. A
                // stored value that is missing or not a number parses as 0, so the count restarts
                // at 1.
                if (device_id == mp.object_CAN.data_id)
                {
                    // 心跳 + 1
                    // 获取
                    int.TryParse(CommonField.cf.funcBase.GetDeviceAddressValue(mp, CommonField.bc.CanHeartBeatAddress, "", false, "0"), out int h);
                    h++;
                    CommonField.cf.funcBase.SetDeviceAddressValue(mp, CommonField.bc.CanHeartBeatAddress, h.ToString(), "0");
                }
                // While a scan runs, any station not already in list_scanned_station gets a tab.
                // This method does not add to that list.
                if (CommonField.cf .form_main_can.flag_scan_station)
                {
                    // 调用前检查
                    if (!CommonField.cf.form_main_can.list_scanned_station.Contains(device_id))
                    {
                        CommonField.cf.form_main_can.CreateTabPage(device_id.ToString());
                    }
                }
                CommonField.cf.funcBase.SetRunningLog($"接收成功 {frame_data_id} {receive_data}", 3, true);
            }
            else
            {
                CommonField.cf.funcBase.SetRunningLog($"接收成功 {frame_data_id} {receive_data}");
            }
           
        }

        #endregion
        /// <summary>
        /// Starts a background thread that polls VCI_Receive for up to 50 frames with a 10 ms wait
        /// per call. It raises OnFrameReceived on that thread for each frame, so handlers run off
        /// the UI thread. Open and Init must succeed first.
        /// </summary>
        public void StartReceive(uint devIndex = 0, uint channel = 0)
        {
            Console.WriteLine(111111111);
            _running = true;
            _receiveThread = new Thread(() =>
            {
                // Size of one marshalled frame, used both to size the buffer and to step through
                // it.
                int frameSize = Marshal.SizeOf(typeof(VCI_CAN_OBJ));
                const int maxCount = 50;
                // Reused by every VCI_Receive call on this thread.
                IntPtr buffer = Marshal.AllocHGlobal(frameSize * maxCount); // 准备够大的buffer
                try
                {
                    while (_running)
                    {
                        // The result is the number of frames written, and only that many are read.
                        uint receivedCount = VCI_Receive(VCI_USBCAN2, devIndex, channel, buffer, maxCount, 10);

                        if (receivedCount > 0)
                        {

                            for (int i = 0; i < receivedCount; i++)
                            {
                                try
                                {
                                    // Frame i starts at buffer + i * frameSize because the frames
                                    // are laid out back to back.
                                    IntPtr currentPtr = IntPtr.Add(buffer, i * frameSize);
                                    VCI_CAN_OBJ frame = Marshal.PtrToStructure<VCI_CAN_OBJ>(currentPtr);
                                    // Handlers run synchronously, so a slow handler delays the
                                    // next VCI_Receive.
                                    OnFrameReceived?.Invoke(frame); // 自己定义的事件
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.Message);
                                    // 单个帧处理异常不影响其他帧
                                }
                            }
                        }
                        // Keeps the loop from spinning at full speed when each call returns at
                        // once.
                        Thread.Sleep(1);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer); // 无论如何都释放内存
                }
            });
            // Marked as a background thread so it does not keep the process alive at exit.
            _receiveThread.IsBackground = true;
            _receiveThread.Start();
        }

        /// <summary>
        /// 轮训模式 读多个数据
        /// </summary>
        /// <param name="can_id"></param>
        /// <param name="channel"></param>
        /// <param name="count"> 设置读取帧的最大个数</param>
        /// <param name="waitTime">等待时间 ms</param>
        /// <returns>CAN对象集合</returns>
        public List<VCI_CAN_OBJ> ReadPollingMultiple(uint can_id = 0, uint channel = 0, int count = 20, int waitTime = 5)
        {
            List<VCI_CAN_OBJ> list = new List<VCI_CAN_OBJ>();

            int objSize = Marshal.SizeOf(typeof(VCI_CAN_OBJ));
            IntPtr ptr = Marshal.AllocHGlobal(objSize * count);

            try
            {
                // A single call with a wait of up to waitTime and at most count frames. Unlike
                // StartReceive, this does not loop.
                uint receivedCount = FuncCAN.VCI_Receive(FuncCAN.VCI_USBCAN2, can_id, channel, ptr, (uint)count, waitTime);

                if (receivedCount > 0)
                {
                    for (int i = 0; i < receivedCount; i++)
                    {
                        // Steps through the buffer the same way as StartReceive, using a 64-bit
                        // address.
                        IntPtr currentPtr = new IntPtr(ptr.ToInt64() + i * objSize);
                        VCI_CAN_OBJ item = Marshal.PtrToStructure<VCI_CAN_OBJ>(currentPtr);
                        list.Add(item);
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            // Returns an empty list when no frames were received.
            return list;
        }


        /// <summary>
        /// The loop sees the cleared flag after its current receive and handlers finish. This must
        /// not be called from an OnFrameReceived handler, because Join would then wait on its own
        /// thread.
        /// </summary>
        public void StopReceive()
        {
            _running = false;
            _receiveThread?.Join(); // 等待线程结束
        }

        /// <summary>
        /// Unlike Close, this does not reset can_init_time or can_open_time.
        /// </summary>
        public void Dispose()
        {
            StopReceive();
            VCI_CloseDevice(VCI_USBCAN2, 0); // 区分设备
        }


        /// <summary>
        /// Queues the 10 bytes 00 00 01 00 00 00 00 00 00 00 from GetFastSendCmd. The input is
        /// already longer than 8 bytes, so no padding is added.
        /// </summary>
        public void StartDevice()
        {
            MyProject mp = CommonField.cf.MyProject;

            CommonField.cf.funcCom.AddFastCmd(mp, GetFastSendCmd("00000100000000000000"));
        }

        /// <summary>
        /// Parses pairs of hex digits into bytes, then pads with zeros to at least 8 bytes, keeping
        /// longer input whole. With reverse set, pairs are read from the end, so "0102" gives 02 01
        /// 00 00 00 00 00 00. A string of odd length loses its last character in forward mode and
        /// its first in reverse mode. A pair that is not hex makes Convert.ToByte throw.
        /// </summary>
        public byte[] GetFastSendCmd(string value ,bool reverse = false)
        {
            List<byte> result = new List<byte>();

            if (reverse)
            {
                // 从末尾开始处理
                for (int i = value.Length - 2; i >= 0; i -= 2)
                {
                    string part = value.Substring(i, 2);
                    byte b = Convert.ToByte(part, 16);
                    result.Add(b);
                }
            }
            else
            {
                // 从开头顺序处理
                for (int i = 0; i < value.Length / 2; i++)
                {
                    string part = value.Substring(i * 2, 2);
                    byte b = Convert.ToByte(part, 16);
                    result.Add(b);
                }
            }

            // 可选：补足 8 字节
            while (result.Count < 8)
                result.Add(0x00);


            return result.ToArray();
        }

        /// <summary>
        /// 启动前准备  预启动 
        /// 目前没区分 预启动 启动 暂停
        /// </summary>
        public void PreStart(Object_CAN oc)
       {
            // send pre start  可以取消 预启动

            CommonField.cf.funcCan.Send(oc.can_id, oc.can_channel, oc.data_id, new byte[2] { 0x10, 0x10 });
            // The log entry is written whether or not the Send succeeded. The frame ID used is
            // oc.data_id itself, not send_data_id.
            CommonField.cf.funcBase.SetRunningLog("设备预启动", 2, true);

        }

        /// <summary>
        /// 创建 CAN 设备对象
        /// </summary>
        /// <param name="can_id"></param>
        /// <param name="can_channel"></param>
        /// <param name="data_id"></param>
        /// <returns></returns>
        public Object_CAN CreateCANObject(uint can_id,uint can_channel, uint data_id)
        {

            // Derives frame IDs from the station. For data_id 3, send_data_id is 0x603 (1539) and
            // receive_data_id is 0x583 (1411), which falls inside the 1409–1423 range that
            // ParseCAN treats as replies.
            Object_CAN oc = new Object_CAN();
            oc.can_id = can_id;
            oc.can_channel = can_channel;
            oc.data_id = data_id;
            // uint.Parse(data_id.ToString()) returns data_id unchanged.
            oc.send_data_id = (uint)0x600 + uint.Parse(data_id.ToString());
            oc.receive_data_id = (uint)0x580 + uint.Parse(data_id.ToString());
            oc.send_data_id_string = CommonField.cf.funcBase.DecConvertHex(oc.send_data_id.ToString(), 4);
            oc.data_id_string = CommonField.cf.funcBase.DecConvertHex(oc.data_id.ToString(),4);
            return oc;
        }

        /// <summary>
        /// Stations found by the probe. OnFrameReceivedHandler fills it on the receive thread, and
        /// GetConnectFrameID reads it, with no lock between them.
        /// </summary>
        List<uint> list_ss = new List<uint>();

        /// <summary>
        /// 探测目标多设备 ID
        /// </summary>
        /// <param name="devIndex"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        public async Task<List<uint>> GetConnectFrameID(uint devIndex, uint channel)
        {
            // Stays false if Open or Init fails. The wait loop then exits after its first second
            // with an empty list, or with [1] when CheckUserLevel(2) holds.
            bool receiving = false;
            if (CommonField.cf.funcCan.Open(devIndex,channel))
            {
                await Task.Delay(200);
                if (CommonField.cf.funcCan.Init(devIndex, channel))
                {
                    await Task.Delay(200);

                    // Cleared before the handler is attached, so results from an earlier probe are
                    // discarded.
                    list_ss.Clear();

                    // Subscribes this instance's handler to cf.funcCan's event, so results land in
                    // this instance's list_ss.
                    CommonField.cf.funcCan.OnFrameReceived += OnFrameReceivedHandler;
                    CommonField.cf.funcCan.StartReceive(devIndex, channel);
                    receiving = true;
                }
         
            }

            // This checks once a second. It ends once a station has been seen, when
            // CheckUserLevel(2) holds and station 1 is added, or when receiving never started.
            while(true)
            {
                await Task.Delay(1000);

                // 如果是管理员 不探测 默认返回 1
                if (CommonField.cf.funcBase.CheckUserLevel(2) && list_ss.Count == 0) list_ss.Add(1);

                // 1 秒之后 注销 接收
                if (list_ss.Count > 0 || !receiving) break;
            }

            // 锁释放
            CommonField.cf.funcCan.StopReceive();

            // Stops the thread again and closes device index 0.
            Dispose();          // Dispose()是关闭设备
            // Unsubscribing happens after the thread has stopped, so no late frame reaches the
            // handler.
            CommonField.cf.funcCan.OnFrameReceived -= OnFrameReceivedHandler;
            CommonField.cf.func_can_new.CloseCAN(devIndex, channel);
            // Returns the field itself, so a later probe clears the list the caller is holding.
            return list_ss;

        }

        /// <summary>
        /// Accepts IDs 1793–2047 (0x701–0x7FF) and records ID − 1792, so 0x705 gives 5. Duplicates
        /// are ignored. This range is wider than the 1793–1807 that ParseCAN handles.
        /// </summary>
        void OnFrameReceivedHandler(VCI_CAN_OBJ frame)
        {
            try
            {
                // 不需要非得等待读到帧 硬件连接上就可以发送  收到响应帧才是为了转译帧响应的数据

                if (frame.ID > 1792 && frame.ID < 2048)
                {
                    uint id = frame.ID - 1792;

                    Console.WriteLine($"GetConnectFrameID 站号{id} 可用");

                    if (!list_ss.Contains(id)) list_ss.Add(id);

                }

            }
            catch { }

        }

        void Update()
        {
        }

        /// <summary>
        /// 以扩展帧发送数据
        /// </summary>
        /// <param name="devIndex"></param>
        /// <param name="channel"></param>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SendPump(uint devIndex, uint channel, uint id, byte[] data)
        {
            // Works like Send, except ExternFlag 1 sends id as a 29-bit extended identifier. The
            // same 8-byte limit and failure handling apply.
            lock (_lock)
            {
                VCI_CAN_OBJ frame = new VCI_CAN_OBJ
                {
                    ID = id,
                    TimeStamp = 0,
                    TimeFlag = 0,
                    SendType = 1, // 正常发送
                    RemoteFlag = 0,
                    ExternFlag = 1, // 扩展帧
                    DataLen = (byte)data.Length,
                    Data = new byte[8],
                    Reserved = new byte[3]
                };

                Array.Copy(data, frame.Data, data.Length);
                if (VCI_Transmit(VCI_USBCAN2, devIndex, channel, ref frame, 1) != STATUS_OK)
                {
                    Console.WriteLine("发送失败");
                    _running = false;
                    return false;
                }
                return true;
            }
        }
    }


    /// <summary>
    /// Filled by CreateCANObject. The derived numeric and string IDs are set only there and do not
    /// follow later changes to data_id.
    /// </summary>
    public class Object_CAN
    {
        /// <summary>
        /// can ID  （连接驱动器的设备编号  根据设备的 拨码编号  比如 01  或者  3）
        /// </summary>
        public uint can_id;
        /// <summary>
        ///   CAN 通道号
        /// </summary>
        public uint can_channel;

        /// <summary>
        ///  CANopen 站号   1-255    简写   站号
        /// </summary>
        public uint data_id;
        // 发送的数据的ID 是 0x600 自定义   + data id
        public uint send_data_id;
        // 接收的数据的ID 是 0x580 自定义   + data id
        public uint receive_data_id;

        // 发送的数据的ID 是 600 自定义   + data id  的 16 机制字符串
        public string send_data_id_string;
        // data id  的 16 机制字符串
        public string data_id_string;


    }


   
}
