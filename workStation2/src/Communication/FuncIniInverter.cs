using System.Collections.Generic;
using workStation2.CommonField;
using static workStation2.CommonMember.MFC;

namespace workStation2.Communication
{
    /// <summary>
    /// 变频器连接后的初始化：读出决定显示精度的参数，并按其值调整功能码的小数位
    /// </summary>
    public static class FuncIniInverter
    {
        /// <summary>
        /// 连接时读取加减速时间单位（P0.19，地址 F013）、机型代码（FF01）和 FD06；
        /// 它们的应答分别由 SetDeviceAddressValue 和 HandleReceive 交给下面两个方法
        /// </summary>
        public static void IniInverter(MyProject mp)
        {
            foreach (string address in new[] { "F013", "FF01", "FD06" })
                cf.funcCom.AddFastCmd(mp, cf.CommManager.GetCommunicationCommand(new List<string> { address }));
        }

        /// <summary>
        /// 按机型代码调整电机额定电流的小数位，与输出电流 D0.04 一致
        /// </summary>
        public static void IniDriverMotor(string value)
        {
            MyProject mp = cf.MyProject;
            if (mp == null || !cf.dict_self_learning.ContainsKey(mp.DeviceType) || !cf.dict_func_node_object.ContainsKey(mp.DeviceType)) return;
            Dictionary<string, FunCode> dict = cf.dict_func_node_object[mp.DeviceType];
            string address_current = cf.dict_self_learning[mp.DeviceType].address_current;
            if (!dict.ContainsKey("D0.04") || string.IsNullOrEmpty(address_current) || !cf.dict_func_address[mp.DeviceType].ContainsKey(address_current)) return;
            string func_no = cf.dict_func_address[mp.DeviceType][address_current];
            if (dict.ContainsKey(func_no)) dict[func_no].dot_position = dict["D0.04"].dot_position;
        }

        /// <summary>
        /// 加减速时间单位 P0.19：0 为 1s，1 为 0.1s，2 为 0.01s，即加速时间 P0.17 和减速时间 P0.18 的小数位
        /// </summary>
        public static void IniAccelerationAndDecelerationTime(string value)
        {
            MyProject mp = cf.MyProject;
            if (mp == null || !cf.dict_func_node_object.ContainsKey(mp.DeviceType) || !int.TryParse(value, out int dot_position)) return;
            foreach (string func_no in new[] { "P0.17", "P0.18" })
            {
                if (cf.dict_func_node_object[mp.DeviceType].ContainsKey(func_no))
                    cf.dict_func_node_object[mp.DeviceType][func_no].dot_position = dot_position;
            }
        }
    }
}
