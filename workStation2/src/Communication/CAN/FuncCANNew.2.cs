/*
 * Adapts CAN hardware to the common channel interface. CreateCmd turns hex strings into a frame: a
 * two-byte id, a command byte, a little-endian index, a sub-index and a little-endian value.
 * Connect builds a per-node Object_CAN and stores it on the project. On first success it opens and
 * initialises the device, subscribes PreseCan to received frames once, and starts receiving.
 * Incoming frames reach PreseCan as hex text and are passed on to funcCan.ParseCAN. The overridden
 * send and receive members are empty, so traffic goes through funcCan.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using workStation2.Language;

namespace workStation2.Communication.CAN
{
    public class FuncCANNew : Communication.BaseCommunicate.BaseCommunication
    {
        private BaseLanguage bsl;
        
        // CAN 硬件设备全局状态缓存
        private bool can_is_open = false;
        private bool is_subscribe = false;
        /// <summary>
        /// This field initializer runs before the constructor, so the language table looked up
        /// there is the user's language at the time the object is created.
        /// </summary>
        private string language_name = CommonField.cf.User.language_name;
        
        public bool flag_speed_start = false;
        public bool flag_can_is_open = false;

        public FuncCANNew()
        {
            bsl = CommonField.cf.dict_language[language_name];
        }

        public override byte[] SendAndReceive(byte[] data)
        {
            return new byte[0];
        }

        public override void SendOnly(byte[] data)
        {
        }

        // --- 十六进制指令组装器 --- //
        public byte[] CreateCmd(string data_id, string address, string son_index = "00", string value = "00000000", bool is_read = true, bool pass_head = false)
        {
            List<byte> result = new List<byte>();

            // With pass_head set, the id bytes and the padding to 10 bytes are both left out, so a
            // default call yields the 8 data bytes alone.
            if (!pass_head)
            {
                data_id = data_id.PadLeft(4, '0');
                result.Add(Convert.ToByte(data_id.Substring(0, 2), 16));
                result.Add(Convert.ToByte(data_id.Substring(2, 2), 16));
            }

            // 指令类型
            if (is_read)
            {
                // A read always appends the value bytes as well. The default "00000000"
                // contributes four zero bytes, and a read value is not padded.
                result.Add(0x40);
            }
            else
            {
                // Worked example: CreateCmd("601", "6040", "00", "0F", false). The id becomes
                // "0601" and gives 06 01. The value "0000000F" has 4 bytes, so the command byte is
                // 23. The address gives 40 60, the sub-index gives 00, and the value gives 0F 00
                // 00 00. That makes 10 bytes.
                value = value.PadLeft(8, '0');
                int lengthBytes = value.Length / 2;
                switch (lengthBytes)
                {
                    case 1:
                        result.Add(0x2f);
                        break;
                    case 2:
                        result.Add(0x27);
                        break;
                    case 3:
                        result.Add(0x2b);
                        break;
                    case 4:
                        result.Add(0x23);
                        break;
                }
            }

            // 地址反解
            for (int i = address.Length - 2; i >= 0; i = i - 2)
            {
                byte str = Convert.ToByte(address.Substring(i, 2), 16);
                result.Add(str);
            }

            byte son_index_byte = Convert.ToByte(son_index, 16);
            result.Add(son_index_byte);

            // 数据写法反解
            for (int i = value.Length - 2; i >= 0; i = i - 2)
            {
                byte str = Convert.ToByte(value.Substring(i, 2), 16);
                result.Add(str);
            }

            if (!pass_head)
            {
                // With the header included, frames shorter than 10 bytes are padded with zeros.
                // Longer frames are left unchanged.
                while (result.Count < 10)
                {
                    result.Add(0x00);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// 建立 CAN 连接：创建通讯对象并挂到工程上，首次调用时打开、初始化设备并订阅接收
        /// </summary>
        public void Connect(uint can_id, uint can_channel, uint data_id)
        {
            MyProject myProject = CommonField.cf.MyProject;
            // A new Object_CAN replaces the project's object on every call, even when the device
            // is already open.
            workStation2.CAN.Object_CAN can_object_CAN = myProject.object_CAN = CreateCANObject(can_id, can_channel, data_id);
            if (!can_is_open)
            {
                // The flag is set only after Open and Init succeed, so a failed attempt is retried
                // by later calls.
                if (CommonField.cf.funcCan.Open(can_id, can_channel))
                {
                    if (CommonField.cf.funcCan.Init(can_id, can_channel))
                    {
                        can_is_open = true;
                        CommonField.cf.form_main_can.uiButton_open_can.Text = bsl.GetProperty("turn_off");
                        // is_subscribe ensures PreseCan is attached only once, so a reopen does
                        // not deliver each frame to the handler twice.
                        if (!is_subscribe)
                        {
                            is_subscribe = true;
                            Console.WriteLine("OpenCan 开始订阅");
                            CommonField.cf.funcCan.OnFrameReceived += PreseCan;
                        }
                        CommonField.cf.funcCan.StartReceive(can_id, can_channel);
                        // The main form's connect menu handler is called directly with null
                        // arguments after receiving starts.
                        CommonField.cf.MainForm.ConnectToolStripMenuItem_Click(null, null);
                    }
                }
            }
            // PreStart runs on every call with the new object, even when opening or initialising
            // the device failed.
            CommonField.cf.funcCan.PreStart(can_object_CAN);
        }

        /// <summary>
        /// This overload passes straight to funcCan.Send. It does not override the base Send().
        /// </summary>
        public void Send(uint devIndex, uint channel, uint id, byte[] data)
        {
            CommonField.cf.funcCan.Send(devIndex, channel, id, data);
        }

        public override byte[] Receive()
        {
            return new byte[0];
        }

        public override void Handle()
        {
        }

        /// <summary>
        /// 建立一组通讯序列实体打包（Object_CAN）
        /// </summary>
        public workStation2.CAN.Object_CAN CreateCANObject(uint can_id, uint can_channel, uint data_id)
        {
            workStation2.CAN.Object_CAN can_object = new workStation2.CAN.Object_CAN();
            can_object.can_id = can_id;
            can_object.can_channel = can_channel;
            can_object.data_id = data_id;
            // 1536 is 0x600 and 1408 is 0x580; the node id is added as a number. For data_id 5
            // this gives 1541 to send and 1413 to receive.
            can_object.send_data_id = 1536 + data_id;
            can_object.receive_data_id = 1408 + data_id;
            // Both string forms are produced by DecConvertHex from the decimal text of the ids,
            // with 4 as the width argument.
            can_object.send_data_id_string = CommonField.cf.funcBase.DecConvertHex(can_object.send_data_id.ToString(), 4);
            can_object.data_id_string = CommonField.cf.funcBase.DecConvertHex(can_object.data_id.ToString(), 4);
            return can_object;
        }

        /// <summary>
        /// 接收帧回调：将帧数据转成十六进制字符串后交给解析
        /// </summary>
        public void PreseCan(workStation2.CAN.FuncCAN.VCI_CAN_OBJ frame)
        {
            // BitConverter.ToString yields uppercase, dash-separated pairs of the first DataLen
            // bytes. For example, the bytes 43 41 give "43-41".
            CommonField.cf.funcCan.ParseCAN(frame.ID, BitConverter.ToString(frame.Data, 0, (int)frame.DataLen) ?? "");
        }
    }
}
