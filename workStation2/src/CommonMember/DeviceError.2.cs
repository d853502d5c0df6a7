namespace workStation2.CommonMember
{
    /// <summary>
    /// 将错误码查表之后，该类来存储设备的错误信息
    /// </summary>
    public class DeviceError
    {
        /// <summary>
        /// Id
        /// </summary>
        public string id;

        /// <summary>
        /// 设备的故障名称
        /// </summary>
        public string name;

        /// <summary>
        /// 对错误信息的详细描述
        /// </summary>
        public string value;
    }

    /// <summary>
    /// 存储设备错误状态
    /// </summary>
    public class DeviceErrorState
    {
        /// <summary>
        /// 故障设备
        /// </summary>
        public string device;
        /// <summary>
        /// 设备状态
        /// </summary>
        public string device_status;
        /// <summary>
        /// 设备故障表现
        /// </summary>
        public string device_fault_status;
        /// <summary>
        /// 故障原因分析
        /// </summary>
        public string fault_reason;
        /// <summary>
        /// 故障处理方法
        /// </summary>
        public string solve_method;
    }
}
