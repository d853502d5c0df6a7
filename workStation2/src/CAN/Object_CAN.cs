namespace workStation2.CAN
{
    /// <summary>
    /// CAN对象类：
    /// 用于表示一个CAN通信对象，包含通道及发送和接收数据的标识符等属性
    /// </summary>
    public class Object_CAN
    {
        /// <summary>
        /// CAN标识符：用于标识一个CAN通信对象
        /// </summary>
        public uint can_id;

        /// <summary>
        /// CAN通道：用于标识一个CAN通信对象的通道
        /// </summary>
        public uint can_channel;

        /// <summary>
        /// 数据标识符：用于标识一个数据包
        /// </summary>
        public uint data_id;

        /// <summary>
        /// 发送数据标识符：用于标识一个发送数据包
        /// </summary>
        public uint send_data_id;

        /// <summary>
        /// 接收数据标识符：用于标识一个接收数据包
        /// </summary>
        public uint receive_data_id;

        /// <summary>
        /// 发送数据标识符字符串：用于标识一个发送数据包
        /// </summary>
        public string send_data_id_string;

        /// <summary>
        /// 接收数据标识符字符串：用于标识一个接收数据包
        /// </summary>
        public string data_id_string;
    }
}
