/*
 * Adapts the CAN link to BaseCommunication and builds 10-byte command frames whose first two bytes
 * carry a CAN ID. Connect creates the project's Object_CAN, then opens, initialises and subscribes
 * through cf.funcCan once. SendAndReceive splits the ID off the front of a frame and sends the
 * remainder. Incoming frames reach ParseCAN, which forwards the ID and hyphenated hex data to
 * cf.funcCan.ParseCAN. The can_is_open and is_subscribe flags keep the open and subscribe steps
 * from repeating until UpdateCanOpenState resets them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using workStation2.CAN;
using workStation2.CommonField;
using workStation2.Communication.BaseCommunicate;
using workStation2.Language;

namespace workStation2.Communication.CAN
{
    public class FuncCANNew : BaseCommunication
    {
        private BaseLanguage bsl;

        /// <summary>
        /// Reports the project's open flag, not the state of this object's can_is_open.
        /// </summary>
        public override bool IsOpen => CommonField.cf.MyProject.IsOpen;
        private bool can_is_open = false;
        private bool is_subscribe = false;
        public bool can_is_inited = false;
        public long can_init_time = 0;

        public bool flag_speed_start = false;
        public bool flag_can_is_open = false;
        public bool flag_thread_start = false;
        public bool flag_change_receipt = false;

        public FuncCANNew() 
        {
            bsl = bc.SystemLanguageObject;

        }

        /// <summary>
        /// The first two bytes are read as a big-endian hex ID: a frame starting 06 01 gives
        /// 0x0601, which is 1537. The bytes after them are the payload. It returns an empty array
        /// because nothing is read back here.
        /// </summary>
        public override byte[] SendAndReceive(byte[] data)
        {
            MyProject mp = cf.MyProject;
            Object_CAN oc = mp.object_CAN;
            string extract_data_str = cf.funcBase.PrintByteArray(data, true);
            var extract_data_arr = extract_data_str.Split(' ');

            uint can_data_id = uint.Parse(cf.funcBase.HexConvertDec((extract_data_arr[0] + extract_data_arr[1]).PadLeft(4, '0')));

            // The two ID bytes are dropped so only the payload goes on the wire.
            data = data.Skip(2).ToArray();
            CommonField.cf.func_can_new.Send(oc.can_id, oc.can_channel, can_data_id, data);
            CommonField.cf.funcBase.SetRunningLog($"SerialPortSend {cf.funcBase.getNowTime(0)}  ID: {cf.funcBase.DecConvertHex(can_data_id.ToString(), 4)} 发送命令: {cf.funcBase.PrintByteArray(data, true)}", 0, true);
            return new byte[] { };
        }

        public override void SendOnly(byte[] data)
        {
            return;
        }

        /// <summary>
        /// Builds the frame from data_id (2 bytes), a command byte, the address bytes in reverse
        /// order, the son_index byte and the value bytes in reverse order. Example: CreateCmd("1",
        /// "6040") gives 00 01 40 40 60 00 00 00 00 00.
        /// </summary>
        public byte[] CreateCmd(string data_id, string address, string son_index = "00", string value="00000000", bool is_read = true, bool pass_head = false)
        {
            address = address.ToUpper();
            List<byte> list_byte = new List<byte>();
            if (!pass_head)
            {
                data_id = data_id.PadLeft(4,'0');
                list_byte.Add(Convert.ToByte(data_id.Substring(0, 2), 16));
                list_byte.Add(Convert.ToByte(data_id.Substring(2, 2), 16));
            }
            // For reads the value bytes are still appended; with the default value they are four
            // zeros.
            if (is_read) list_byte.Add(0x40);
            else 
            {
                // Padding to at least eight digits means an eight-digit value gives byte_num 4 and
                // command byte 0x23.
                value = value.PadLeft(8, '0');
                int byte_num = value.Length / 2;
                switch (byte_num)
                {
                    case 1:
                        list_byte.Add(0x2f);
                        break;
                    case 2:
                        list_byte.Add(0x27);
                        break;
                    case 3:
                        list_byte.Add(0x2B);
                        break;
                    case 4:
                        list_byte.Add(0x23);
                        break;
                }
            }
            // Walks the hex string two digits at a time from the end, so "6040" is emitted as 40
            // 60.
            for (int i = address.Length-2; i >= 0; i -= 2)
            {
                byte byteValue = Convert.ToByte(address.Substring(i, 2), 16);
                list_byte.Add(byteValue);
            }
            byte son_index_value = Convert.ToByte(son_index, 16);
            list_byte.Add(son_index_value);

            for (int i = value.Length - 2; i >= 0; i -= 2)
            {
                byte byteValue = Convert.ToByte(value.Substring(i, 2), 16);
                list_byte.Add(byteValue);
            }
            // Only frames with the ID header are padded; with pass_head the caller gets the
            // unpadded body.
            if (!pass_head)
            {
                while (list_byte.Count < 10) list_byte.Add(0);
            }
            return list_byte.ToArray();
        }

        /// <summary>
        /// Object_CAN is replaced on every call, but opening happens only while can_is_open is
        /// false. can_is_open is set before the attempt, so later calls skip opening until
        /// UpdateCanOpenState(false) clears it. The 200 ms pauses separate open, init and
        /// subscribe.
        /// </summary>
        public async Task Connect(uint can_id, uint can_channel, uint data_id, bool pass_pre_start = false)
        {
            MyProject mp = cf.MyProject;
            Object_CAN oc = cf.MyProject.object_CAN = CreateCANObject(can_id, can_channel, data_id);
            if (!can_is_open)
            {
                can_is_open = true;
                cf.form_main_can.uiButton_open_can.Text = bsl.GetProperty("turn_off");

                if (cf.funcCan.Open(can_id, can_channel))
                {
                    await Task.Delay(200);
                    if (cf.funcCan.Init(can_id, can_channel)) 
                    {
                        await Task.Delay(200);
                        if (!is_subscribe) 
                        {
                            is_subscribe = true;
                            Console.WriteLine($"OpenCan 开始订阅");
                            // Guarded by is_subscribe so ParseCAN is attached once and frames are
                            // not handled twice.
                            cf.funcCan.OnFrameReceived += ParseCAN;
                            Console.WriteLine($"99999 CAN线程启动");
                            cf.funcCan.StartReceive(can_id, can_channel);
                            cf.MainForm.ConnectToolStripMenuItem_Click(null, null);
                        }
                        
                    }
                }
            }
            // PreStart runs even when the device was already open, unless the caller opts out.
            if (!pass_pre_start) 
            {
                cf.funcCan.PreStart(oc);
            }
            
        }

        public void CloseCAN(uint can_id, uint can_channel)
        {
            bool flag = cf.funcCan.Close(can_id, can_channel);
            if (flag) Console.WriteLine("关闭CAN成功");
            else Console.WriteLine("关闭CAN失败");
        }

        public void Send(uint devIndex,uint channel, uint id, byte[] data)
        {
            bool flag = cf.funcCan.Send(devIndex, channel, id, data);
        }

        public void SendPump(uint devIndex, uint channel, uint id, byte[] data)
        {
            bool flag = cf.funcCan.SendPump(devIndex, channel, id, data);
        }
        public override byte[] Receive()
        {
            return new byte[0];
        }
        public override void Handle()
        {
                    
        }

        /// <summary>
        /// Example: data_id 1 gives send_data_id 1537 (0x601) and receive_data_id 1409 (0x581).
        /// Their hex strings are padded to four digits.
        /// </summary>
        public Object_CAN CreateCANObject(uint can_id,uint can_channel, uint data_id)
        {
            Object_CAN oc = new Object_CAN();
            oc.can_id = can_id;
            oc.can_channel = can_channel;
            oc.data_id = data_id;
            // 1536 and 1408 are 0x600 and 0x580 plus the station.
            oc.send_data_id = 1536U + data_id;
            oc.receive_data_id = 1408U + data_id;
            oc.send_data_id_string = cf.funcBase.DecConvertHex(oc.send_data_id.ToString(), 4);
            oc.data_id_string = cf.funcBase.DecConvertHex(oc.data_id.ToString(), 4);
            return oc;
        }

        public void ParseCAN(FuncCAN.VCI_CAN_OBJ frame)
        {
            // Rejects a DataLen above the buffer length, so the BitConverter.ToString call that
            // follows cannot read past the 8 data bytes.
            if (frame.DataLen > frame.Data.Length) return;
            // Data is passed as hyphen-separated hex, for example "40-40-60-00".
            CommonField.cf.funcCan.ParseCAN(frame.ID, BitConverter.ToString(frame.Data, 0, (int)frame.DataLen) ?? "");
        }

        /// <summary>
        /// Both flags move together, so passing false lets the next Connect reopen the device and
        /// subscribe again.
        /// </summary>
        public void UpdateCanOpenState(bool state)
        {
            can_is_open = state;
            is_subscribe = state;
        }

    }
}
