using System.Collections.Generic;

namespace workStation2
{
    /// <summary>
    /// CAN抽水机窗口：抽水机的视图列表，和命令发往的 CAN 地址（Func_pumps.GetCmd 的帧 ID 高 16 位）
    /// </summary>
    public class Form_pumps : BaseForm
    {
        /// <summary>
        /// 每台抽水机一个视图，CommunicationManager.UpdateMonitor 逐个刷新
        /// </summary>
        public List<FormBasePump> pumps = new List<FormBasePump>();

        /// <summary>
        /// 抽水机接收命令的 CAN 地址，4 位 16 进制
        /// </summary>
        public string can_receive_address = "";
    }
}
