/*
 * Builds Modbus RTU request frames from hex text, computes and checks their CRC-16, groups
 * register addresses into contiguous read blocks, and hands commands to the project's queues.
 * One-off reads and writes go into mp.FastCmd, while the polling list mp.CommonCmd is replaced as
 * a whole. The frame builders feed HandleSendMsg, which parses the hex text and appends the CRC
 * low byte first. Monitor polling runs from GetRunningParams through GetContinueAddressList into
 * GetCommonCmd, and CAN connections read one address per command. Device-type lookups go through
 * the global cf dictionaries keyed by mp.DeviceType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using workStation2.CommonField;
using workStation2.CommonMember;

namespace workStation2.CommonMethod
{
    /// <summary>
    /// Modbus RTU 指令层：拼帧、CRC16、地址分组，并把指令交给工程的指令队列
    /// （CommunicationManager 轮询 mp.CommonCmd / mp.FastCmd，由 mp.CommunicationChannel 收发）
    /// </summary>
    public class FuncCom
    {
        #region 帧与校验
        /// <summary>
        /// Modbus CRC-16（多项式 0xA001，初值 0xFFFF）
        /// </summary>
        public ushort Crc16(byte[] data, int length)
        {
            // Each byte is XORed into the low end, then eight shift rounds fold in 0xA001 whenever
            // the bit shifted out is 1. Only the first length bytes count, so a caller can
            // checksum a frame without its trailing CRC, and a zero length returns 0xFFFF.
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>
        /// 校验一帧末尾两个字节（低字节在前）是否为其前面内容的CRC
        /// </summary>
        public bool Check_crc16(byte[] frame)
        {
            // With fewer than three bytes there is no data in front of the two CRC bytes, so such
            // frames are rejected along with null.
            if (frame == null || frame.Length < 3) return false;
            // The CRC is recomputed over everything except the last two bytes and compared low
            // byte then high byte, the same order HandleSendMsg uses when appending it.
            ushort crc = Crc16(frame, frame.Length - 2);
            return frame[frame.Length - 2] == (byte)(crc & 0xFF) && frame[frame.Length - 1] == (byte)(crc >> 8);
        }

        /// <summary>
        /// 把 "01 03 20 00 00 02" 这样的16进制文本转成字节，add_crc 为 true 时在末尾加CRC
        /// </summary>
        public byte[] HandleSendMsg(string cmd, bool add_crc = false)
        {
            string hex = cf.funcBase.PurifyString(cmd, true);
            List<byte> bytes = new List<byte>();
            // Hex digits are taken two at a time. An odd trailing digit is dropped because the
            // loop needs a full pair, and a non-hex pair makes Convert.ToByte throw.
            for (int i = 0; i + 1 < hex.Length; i += 2)
                bytes.Add(Convert.ToByte(hex.Substring(i, 2), 16));
            if (add_crc)
            {
                // The CRC covers only the parsed bytes and is appended low byte first, the order
                // Check_crc16 expects.
                ushort crc = Crc16(bytes.ToArray(), bytes.Count);
                bytes.Add((byte)(crc & 0xFF));
                bytes.Add((byte)(crc >> 8));
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// 单寄存器指令：站号 功能码 地址 值（读为数量，写为值），带CRC。
        /// 如站号 "1"、功能码 6、地址 "2000"、值 "1" 得到 01 06 20 00 00 01 + CRC
        /// </summary>
        public byte[] create_com_cmd(MyProject mp, int func, string address, string value)
        {
            // value is hex text padded to four digits, and only its first four digits are sent, as
            // high byte then low byte. address needs at least four characters or Substring throws.
            // mp.Station is also parsed as hex text, so "10" becomes byte 0x10.
            string data = value.PadLeft(4, '0');
            string text = mp.Station.PadLeft(2, '0') + " " + func.ToString("X2") + " " + address.Substring(0, 2) + " " + address.Substring(2, 2)
                + " " + data.Substring(0, 2) + " " + data.Substring(2, 2);
            return HandleSendMsg(text, true);
        }

        /// <summary>
        /// 32位功能码写指令（0x10，两个寄存器，低字在前，与参数编辑相同）：值 100000（000186A0）写到 F015
        /// 得到 01 10 F0 15 00 02 04 86 A0 00 01 + CRC
        /// </summary>
        public byte[] create_com_cmd_32(MyProject mp, string address, string value)
        {
            // value is decimal text turned into eight hex digits. Digits 4–7 (the low word) are
            // sent before digits 0–3 (the high word), and 00 02 04 means two registers and four
            // data bytes.
            string data = cf.funcBase.DecConvertHex(value, 8);
            string text = mp.Station.PadLeft(2, '0') + " 10 " + address.Substring(0, 2) + " " + address.Substring(2, 2) + " 00 02 04 "
                + data.Substring(4, 2) + " " + data.Substring(6, 2) + " " + data.Substring(0, 2) + " " + data.Substring(2, 2);
            return HandleSendMsg(text, true);
        }
        #endregion

        #region 指令队列
        /// <summary>
        /// 压入快速指令队列（设置/读取参数）
        /// </summary>
        public void AddFastCmd(MyProject mp, byte[] cmd)
        {
            mp.FastCmd.Add(cmd);
        }

        /// <summary>
        /// 把连续的地址分成组，每组可以用一条指令读完；组长不超过 bc.CommunicationAddressLimit。
        /// 32位功能码（长度 2）的高字地址一起读（显示时由地址和地址+1拼出数值）。
        /// is_continue 为 false 时每个地址单独成组（CAN 一次只能读一个对象）
        /// </summary>
        public List<List<string>> GetContinueAddressList(List<string> address_list, bool is_continue = true)
        {
            List<List<string>> result = new List<List<string>>();
            // Without grouping, the input order and duplicates are kept and double-word codes get
            // no partner address.
            if (!is_continue)
            {
                foreach (string address in address_list) result.Add(new List<string> { address });
                return result;
            }
            int limit = bc.CommunicationAddressLimit;
            List<int> numbers = new List<int>();
            foreach (string address in address_list)
            {
                // Addresses are hex text converted to integers so neighbours can be found by +1. A
                // double-word code also adds its high word at address+1, so both halves land in
                // the same read.
                int number = int.Parse(cf.funcBase.HexConvertDec(address));
                numbers.Add(number);
                if (IsDoubleWord(address)) numbers.Add(number + 1);
            }
            // Distinct drops repeats, including a high word that was also listed on its own, and
            // sorting brings neighbours together whatever the input order.
            List<int> sorted = numbers.Distinct().OrderBy(a => a).ToList();
            List<string> group = null;
            // The value -2 keeps last+1 away from any real address, and the group == null test
            // opens the first group anyway.
            int last = -2;
            foreach (int address in sorted)
            {
                // A new group starts at a gap or when the current group has reached limit. With
                // limit 2, the addresses 2000, 2001, 2002 and 2005 give [2000, 2001], [2002] and
                // [2005].
                if (group == null || address != last + 1 || group.Count >= limit)
                {
                    group = new List<string>();
                    result.Add(group);
                }
                group.Add(cf.funcBase.DecConvertHex(address.ToString(), 4));
                last = address;
            }
            return result;
        }

        /// <summary>
        /// 地址是否属于当前型号的32位功能码
        /// </summary>
        private bool IsDoubleWord(string address)
        {
            // The project comes from cf.MyProject, not from a parameter. A missing type, address
            // or function code yields false, so an unknown address counts as one register, and
            // only a length of 2 counts as a double word.
            MyProject mp = cf.MyProject;
            return mp != null && cf.dict_func_address != null && cf.dict_func_address.ContainsKey(mp.DeviceType)
                && cf.dict_func_address[mp.DeviceType].TryGetValue(address.ToUpper(), out string func_no)
                && cf.dict_func_node_object[mp.DeviceType].TryGetValue(func_no, out MFC.FunCode fc) && fc.length == 2;
        }

        /// <summary>
        /// 用分好组的地址生成轮询指令，替换工程当前的轮询列表
        /// </summary>
        public void GetCommonCmd(MyProject mp, List<List<string>> address_groups)
        {
            // One command is built per group, in group order, and the previous polling list is
            // discarded rather than merged.
            mp.CommonCmd = address_groups.Select(group => cf.CommManager.GetCommunicationCommand(group)).ToList();
        }

        /// <summary>
        /// 监视列表（运行状态、故障和关注的功能码）的轮询指令
        /// </summary>
        public void GetRunningParams(MyProject mp)
        {
            // The pump connection builds its own polling list and bypasses the Modbus grouping.
            if (mp.ConnType == bc.ConnPump)
            {
                cf.FuncCANPump.GetRunningParams(mp);
                return;
            }
            // Without a monitor list, the current CommonCmd is left unchanged.
            if (mp.ListMonitor == null) return;
            // A CAN read needs the node FormCAN's connect puts on the project; until then nothing
            // is polled (the connect starts the monitor).
            if (mp.ConnType == bc.ConnCan && mp.object_CAN == null) return;
            // The CAN heartbeat row is filled from heartbeat frames, not read.
            List<string> address_list = mp.ListMonitor.Select(m => m.address).Where(a => !string.IsNullOrEmpty(a) && a != bc.CanHeartBeatAddress).ToList();
            // CAN reads one address per command, so grouping is turned off for it, while other
            // connections read contiguous blocks.
            GetCommonCmd(mp, GetContinueAddressList(address_list, mp.ConnType != bc.ConnCan));
        }

        /// <summary>
        /// 读取一批功能码：指令进入快速队列，并显示进度条（is_export 时读完后保存CSV）
        /// </summary>
        public void GetFuncFastCmd(List<List<string>> address_groups, MyProject mp, bool is_export)
        {
            GetFuncFastCmd(address_groups, null, mp, is_export);
        }

        /// <summary>
        /// special_addresses 与 address_groups 一一对应时，CAN 用它作为对象的子索引
        /// </summary>
        public void GetFuncFastCmd(List<List<string>> address_groups, List<string> special_addresses, MyProject mp, bool is_export)
        {
            List<byte[]> list_cmd = new List<byte[]>();
            for (int i = 0; i < address_groups.Count; i++)
            {
                // Only CAN with a matching special address builds an object read directly. The
                // group's first address is the object index, special_addresses[i] becomes a
                // two-digit hex sub-index, and the value field is zero. Groups past the end of
                // special_addresses fall back to GetCommunicationCommand.
                if (mp.ConnType == bc.ConnCan && special_addresses != null && i < special_addresses.Count)
                    list_cmd.Add(cf.func_can_new.CreateCmd(mp.object_CAN.send_data_id_string, address_groups[i][0], cf.funcBase.DecConvertHex(special_addresses[i], 2), "00000000", true));
                else
                    list_cmd.Add(cf.CommManager.GetCommunicationCommand(address_groups[i]));
            }
            // An empty batch returns before list_func_code_cmd or the progress bar is touched.
            if (list_cmd.Count == 0) return;
            // The progress bar counts the replies to exactly these commands.
            mp.list_func_code_cmd = list_cmd;
            foreach (byte[] cmd in list_cmd) AddFastCmd(mp, cmd);
            cf.ProgressBarName = is_export ? "ExportFunctionCode" : "ReadFunctionCode";
            cf.funcBase.ProgressBar_show(list_cmd.Count, cf.ProgressBarName, is_export);
        }

        /// <summary>
        /// 发送一条指令并等待应答，应答按普通接收处理（写入缓存）。
        /// 未连接过的工程没有通道，就在工程自己的串口上收发
        /// </summary>
        public void SerialPortSend(MyProject mp, byte[] cmd)
        {
            // A project without a channel gets a new Modbus485 channel on every call.
            var channel = mp.CommunicationChannel ?? new Communication.Modbus485.FuncComNew(mp);
            byte[] reply = channel.SendAndReceive(cmd);
            // A null or empty reply is ignored, so nothing is passed to HandleReceive.
            if (reply != null && reply.Length > 0) cf.CommManager.HandleReceive(mp, cmd, reply);
        }

        /// <summary>
        /// 读出串口缓冲区里已收到的全部字节
        /// </summary>
        public byte[] receive_data(MyProject mp)
        {
            int length = mp.SerialPort.BytesToRead;
            // Mono's SerialPort.Read waits for ReadTimeout when asked for nothing.
            if (length == 0) return new byte[0];
            byte[] buffer = new byte[length];
            // Read may return fewer bytes than were requested, and Take trims the buffer to the
            // bytes actually read.
            int read = mp.SerialPort.Read(buffer, 0, length);
            return buffer.Take(read).ToArray();
        }

        public bool Check_serial_port_open(MyProject mp)
        {
            return mp.IsOpen;
        }
        #endregion

        #region 设备地址
        /// <summary>
        /// 运行状态地址：BLDC 为 2100，其他为 3000；不查运行状态的设备用心跳
        /// </summary>
        public string GetRunAddress(string device_type)
        {
            // Devices on the no-check list use the heartbeat address. For all other devices, the
            // choice comes from cf.funcBase.IsBLDC(), not from device_type.
            if (bc.list_no_check_run_status_device.Contains(device_type)) return bc.CanHeartBeatAddress;
            return cf.funcBase.IsBLDC() ? "2100" : "3000";
        }

        /// <summary>
        /// 启停命令地址（命令值 1 正转运行 … 8 点动停止）
        /// </summary>
        public string GetStartAndStopAddress(MyProject mp, string device_type)
        {
            // The address is fixed, and mp and device_type do not affect it.
            return "2000";
        }

        /// <summary>
        /// 通信频率设定地址（单位 0.01%）
        /// </summary>
        public string GetFrequencyAddress(MyProject mp, string device_type)
        {
            return "1000";
        }

        /// <summary>
        /// 某型号的监视地址：监视表中的地址、运行状态和故障代码
        /// </summary>
        public List<string> Get_address_list(string device_type)
        {
            List<string> address_list = new List<string>();
            // Monitor-table keys come first, followed by the run-status address and 8000. A type
            // missing from the table yields only those two, and duplicates are not removed here.
            if (cf.dict_func_monitor != null && cf.dict_func_monitor.ContainsKey(device_type))
                address_list.AddRange(cf.dict_func_monitor[device_type].Keys);
            address_list.Add(GetRunAddress(device_type));
            address_list.Add("8000");
            return address_list;
        }

        /// <summary>
        /// 多传（T800）切换轴：把轴号写到 2011，得到指令文本
        /// </summary>
        public string ChangeT800Axis(MyProject mp, int axis)
        {
            // The axis is written as four hex digits with function 06 to register 2011. Station
            // "1" with axis 3 gives "01 06 20 11 00 03", and no CRC is added.
            string value = cf.funcBase.DecConvertHex(axis.ToString(), 4);
            return mp.Station.PadLeft(2, '0') + " 06 20 11 " + value.Substring(0, 2) + " " + value.Substring(2, 2);
        }

        /// <summary>
        /// 恢复出厂设置：向本型号名为“恢复出厂设置”的功能码写 1
        /// </summary>
        public void ResetDevice(MyProject mp)
        {
            // The function code is looked up by its display name in the current language, so the
            // lookup works only if that text matches the name table.
            string name = bc.SystemLanguageObject.GetProperty("recover_factory_setting");
            if (!cf.dict_func_name.ContainsKey(mp.DeviceType) || !cf.dict_func_name[mp.DeviceType].ContainsKey(name))
            {
                cf.funcBase.SetRunningLog("ResetDevice " + mp.DeviceType + " 没有功能码 " + name, 2, true);
                return;
            }
            // The lookup goes from name to function number, then to node, then to address. The
            // write uses function 06 with the value 0001.
            string address = cf.dict_func_node_object[mp.DeviceType][cf.dict_func_name[mp.DeviceType][name]].address;
            AddFastCmd(mp, create_com_cmd(mp, 6, address, "0001"));
        }
        #endregion
    }
}
