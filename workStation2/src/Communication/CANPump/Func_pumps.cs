using System;

namespace workStation2
{
    /// <summary>
    /// CAN抽水机的命令。与 FuncCANNew.CreateCmd 一样帧 ID 在数据前面（扩展帧，4 字节，高字节在前），
    /// 其后 4 个数据字节：地址高、低字节，值高、低字节，与 FuncCANPump.ParseCANPump 解析的回复排列相同。
    /// 帧 ID 的 8 位 16 进制是：CAN 地址(4 位) + 读 03 / 写 06(2 位) + 抽水机号(2 位，回复 ID 的末字节，
    /// ParseCANPump 用它作站号)。
    /// Example: GetCmd("1800", "01", "1000", true, "1") gives 18 00 03 01 10 00 00 01.
    /// </summary>
    public class Func_pumps
    {
        public static byte[] GetCmd(string can_address, string target_index, string address, bool is_read, string value)
        {
            string hex = can_address.PadLeft(4, '0') + (is_read ? "03" : "06") + target_index.PadLeft(2, '0')
                + address.PadLeft(4, '0') + value.PadLeft(4, '0');
            byte[] cmd = new byte[hex.Length / 2];
            for (int i = 0; i < cmd.Length; i++)
                cmd[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return cmd;
        }
    }
}
