/*
 * Drives the USBCAN2 device directly for the pump link. Connect opens a channel, initialises and
 * starts it with 200 ms pauses, subscribes ParseCAN to the shared FuncBaseCAN frame event once,
 * and starts a background receive thread. Each received frame becomes a hex string that
 * ParseCANPump decodes into an address and value stored on the project. CloseCAN undoes this in
 * reverse. cf.flag_pump_can_is_open and is_subscribe stop a second Connect from reopening or
 * subscribing again.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using workStation2.CAN;
using workStation2.CommonField;
using workStation2.Communication.CAN;
using workStation2.C_DRAVEVIO;
using workStation2.Language;
using System.Windows.Forms;
using workStation2.CommonMethod;
namespace workStation2.Communication.CANPump
{
    public class FuncCANPump
    {
        public bool is_subscribe = false;

        /// <summary>
        /// Returns true only when the native call reports STATUS_OK; channel is not used.
        /// </summary>
        public bool Close(uint can_id=0, uint channel=0)
        {
            return FuncBaseCAN.VCI_CloseDevice(FuncBaseCAN.VCI_USBCAN2, can_id) == FuncBaseCAN.STATUS_OK;
        }
        public bool Open(uint can_id = 0, uint channel = 0)
        {
            // The channel argument goes into the native Reserved parameter.
            if (FuncBaseCAN.VCI_OpenDevice(FuncBaseCAN.VCI_USBCAN2, can_id, channel) == FuncBaseCAN.STATUS_OK)
            {
                Console.WriteLine($"CAN打开成功");
                cf.funcBase.SetRunningLog($"CAN打开成功", 2, true);
                return true;
            }
            else
            {
                Console.WriteLine($"CAN打开失败");
                cf.funcBase.SetRunningLog($"CAN打开失败", 2, true);
                return false;
            }
        }
        /// <summary>
        /// Configures and then starts the channel. It returns false if either step fails, and logs
        /// every outcome at level 2.
        /// </summary>
        public bool Init(uint can_id = 0, uint channel = 0)
        {
            FuncBaseCAN.VCI_INIT_CONFIG init = new FuncBaseCAN.VCI_INIT_CONFIG
            {
                AccCode = 0x00000000,
                AccMask = 0xFFFFFFFF,
                Filter = 1,
                Timing0 = 0x01,
                Timing1 = 0x1C,
                Mode = 0
            };
            if (FuncBaseCAN.VCI_InitCAN(FuncBaseCAN.VCI_USBCAN2, can_id, channel, ref init) != FuncBaseCAN.STATUS_OK)
            {
                Console.WriteLine($"CAN初始化失败");
                cf.funcBase.SetRunningLog($"CAN初始化失败", 2, true);
                return false;
            }
            else
            {
                Console.WriteLine($"CAN初始化成功");
                cf.funcBase.SetRunningLog($"CAN初始化成功", 2, true);
                if (FuncBaseCAN.VCI_StartCAN(FuncBaseCAN.VCI_USBCAN2, can_id, channel) != FuncBaseCAN.STATUS_OK)
                {
                    Console.WriteLine($"CAN启动失败");
                    cf.funcBase.SetRunningLog($"CAN启动失败", 2, true);
                    return false;
                }
                else
                {
                    Console.WriteLine($"CAN启动成功");
                    cf.funcBase.SetRunningLog($"CAN启动成功", 2, true);
                    return true;
                }

            }
        }

        /// <summary>
        /// Reads the son index from the frame ID. Example: ID 1409 becomes "0581", then "00000581",
        /// so son_index is "81". The address is the first two data bytes and the value is the next
        /// two, for example "40-60-12-34" gives address "4060" and value "1234". A frame with fewer
        /// than four data bytes throws on the indexing; the receive loop's per-frame catch prints
        /// that error.
        /// </summary>
        public void ParseCANPump(uint data_id, string receive_data)
        {
            string send_data_id = FuncMath.DecConvertHex(data_id.ToString(), 4).PadLeft(8, '0');
            string data_id_first_part = send_data_id.Substring(0, 4);
            string son_index = send_data_id.Substring(6, 2);
            string data_id_second_part = send_data_id.Substring(4, 2);
            string[] receive_arr = receive_data.Split('-');
            string receive_address = receive_arr[0] + receive_arr[1];
            string receive_address_value = FuncMath.HexConvertDec(receive_address);
            string receive_value = receive_arr[2] + receive_arr[3];
            MyProject mp = CommonField.cf.MyProject;

            CommonField.cf.funcBase.SetRunningLog("接收 " + send_data_id + " " + receive_data, 1, true);

            // Stores the value in decimal form, keyed by the hex address as received with no byte
            // reordering.
            CommonField.cf.funcBase.SetDeviceAddressValue(mp, receive_address, FuncMath.HexConvertDec(receive_value), son_index);
        }

        /// <summary>
        /// Same mapping as FuncCANNew.CreateCANObject: data_id 1 gives 1537 (0x601) for sending and
        /// 1409 (0x581) for receiving.
        /// </summary>
        public Object_CAN CreateCANObjectPump(uint can_id, uint can_channel, uint data_id)
        {
            Object_CAN oc = new Object_CAN();
            oc.can_id = can_id;
            oc.can_channel = can_channel;
            oc.data_id = data_id;
            oc.send_data_id = 1536U + data_id;
            oc.receive_data_id = 1408U + data_id;
            oc.send_data_id_string = cf.funcBase.DecConvertHex(oc.send_data_id.ToString(), 4);
            oc.data_id_string = cf.funcBase.DecConvertHex(oc.data_id.ToString(), 4);
            return oc;
        }

        /// <summary>
        /// Clears the open flag and stops the loop before unsubscribing and closing, so no further
        /// frames are dispatched to ParseCAN.
        /// </summary>
        public async Task CloseCAN(uint can_id, uint can_channel)
        {
            cf.flag_pump_can_is_open = false;
            cf.FuncBaseCAN._running = false;
            cf.FuncBaseCAN.OnFrameReceived -= ParseCAN;
            cf.FuncBaseCAN.Dispose();
            is_subscribe = false;
            // Lets the receive loop see _running cleared before the final close. Each pass waits
            // at most 10 ms in VCI_Receive plus a 1 ms sleep.
            await Task.Delay(50);
            bool flag = Close(can_id, can_channel);
            if (flag) Console.WriteLine("关闭CAN成功");
            else Console.WriteLine("关闭CAN失败");
        }

        public async Task Connect(uint can_id, uint can_channel, uint data_id, bool pass_pre_start = false)
        {
            MyProject mp = cf.MyProject;
            Object_CAN oc = cf.MyProject.object_CAN = CreateCANObjectPump(can_id, can_channel, data_id);
            // The flag is set before Open is tried, so after a failed open later calls skip
            // opening until CloseCAN clears it.
            if (!cf.flag_pump_can_is_open)
            {
                BaseLanguage bsl = bc.SystemLanguageObject;
                cf.flag_pump_can_is_open = true;
                if (Open(can_id, can_channel))
                {
                    await Task.Delay(200);
                    if (Init(can_id, can_channel))
                    {
                        await Task.Delay(200);
                        if (!is_subscribe)
                        {

                            is_subscribe = true;
                            Console.WriteLine($"OpenCan 开始订阅");
                            cf.FuncBaseCAN.OnFrameReceived += ParseCAN;
                            Console.WriteLine($"99999 CAN线程启动");
                            StartReceive(can_id, can_channel);
                            cf.MainForm.ConnectToolStripMenuItem_Click(null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The length check keeps BitConverter.ToString within the 8-byte array; the frame then
        /// goes to ParseCANPump.
        /// </summary>
        public void ParseCAN(FuncBaseCAN.VCI_CAN_OBJ frame)
        {
            if (frame.DataLen > frame.Data.Length) return;
            ParseCANPump(frame.ID, BitConverter.ToString(frame.Data, 0, (int)frame.DataLen) ?? "");
        }

        /// <summary>
        /// Starts a new background thread every time it is called; its loop stops only when
        /// cf.FuncBaseCAN._running is false.
        /// </summary>
        public void StartReceive(uint devIndex = 0, uint channel = 0)
        {
            Console.WriteLine(111111111);
            cf.FuncBaseCAN._running = true;
            cf.FuncBaseCAN._receiveThread = new Thread(() =>
            {
                // 分配非托管缓冲区
                int structSize = Marshal.SizeOf(typeof(FuncBaseCAN.VCI_CAN_OBJ));
                // One unmanaged buffer holds 50 frames, matching the Len passed to VCI_Receive,
                // and is freed in the finally block when the loop ends.
                IntPtr pBuffer = Marshal.AllocHGlobal(structSize * 50);
                try
                {
                    while (cf.FuncBaseCAN._running)
                    {
                        // Asks for up to 50 frames with a 10 ms wait; result is the count actually
                        // written into the buffer.
                        uint result = FuncBaseCAN.VCI_Receive(FuncBaseCAN.VCI_USBCAN2, devIndex, channel, pBuffer, 50, 10);
                        if (result != 0)
                        {
                            for (int i = 0; i < result; i++)
                            {
                                try
                                {
                                    // Frames are laid out back to back, so frame i starts i ×
                                    // structSize bytes in.
                                    IntPtr current = IntPtr.Add(pBuffer, i * structSize);
                                    FuncBaseCAN.VCI_CAN_OBJ frame = Marshal.PtrToStructure<FuncBaseCAN.VCI_CAN_OBJ>(current);
                                    cf.FuncBaseCAN.ThisReceive(frame);
                                }
                                catch (Exception ex) 
                                {
                                    Console.WriteLine(ex.Message);
                                }
                            }
                        }
                        Thread.Sleep(1); // 降低 CPU 占用
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(pBuffer);
                }
            });
            // A background thread does not keep the process alive after the main window closes.
            cf.FuncBaseCAN._receiveThread.IsBackground = true;
            cf.FuncBaseCAN._receiveThread.Start();
        }

        /// <summary>
        /// Queues six commands built by Func_pumps.GetCmd onto the project's CommonCmd list, one
        /// for each address string from 1000 to 8000. All use the same receive address and
        /// target_index padded to two digits, so 1 becomes "01".
        /// </summary>
        public void GetRunningParams(MyProject mp,int target_index=1)
        {
            byte[] cmd;
            cmd = Func_pumps.GetCmd(CommonField.cf.form_Pumps.can_receive_address, target_index.ToString().PadLeft(2, '0'), "1000", true, "1");
            mp.CommonCmd.Add(cmd);

            cmd = Func_pumps.GetCmd(CommonField.cf.form_Pumps.can_receive_address, target_index.ToString().PadLeft(2, '0'), "3000", true, "1");
            mp.CommonCmd.Add(cmd);
            cmd = Func_pumps.GetCmd(CommonField.cf.form_Pumps.can_receive_address, target_index.ToString().PadLeft(2, '0'), "7000", true, "1");
            mp.CommonCmd.Add(cmd);

            cmd = Func_pumps.GetCmd(CommonField.cf.form_Pumps.can_receive_address, target_index.ToString().PadLeft(2, '0'), "7003", true, "1");
            mp.CommonCmd.Add(cmd);
            cmd = Func_pumps.GetCmd(CommonField.cf.form_Pumps.can_receive_address, target_index.ToString().PadLeft(2, '0'), "7004", true, "1");
            mp.CommonCmd.Add(cmd);
            cmd = Func_pumps.GetCmd(CommonField.cf.form_Pumps.can_receive_address, target_index.ToString().PadLeft(2, '0'), "8000", true, "1");
            mp.CommonCmd.Add(cmd);
        }
    }
}
