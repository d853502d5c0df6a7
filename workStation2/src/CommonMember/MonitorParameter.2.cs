namespace workStation2.CommonMember
{
    /// <summary>
    /// Holds one monitored value with its function code, address and decimal point position, all as
    /// read; only dot_position is numeric.
    /// </summary>
    public class MonitorParameter
    {
        /// <summary>
        /// 监视参数的名称
        /// </summary>
        public string name;

        /// <summary>
        /// 监视参数的值
        /// </summary>
        public string value;

        /// <summary>
        /// 监视参数对应的功能码
        /// </summary>
        public string func_no;

        /// <summary>
        /// 监视参数在通信里的地址
        /// </summary>
        public string address;

        /// <summary>
        /// 监视参数的小数点位置
        /// </summary>
        public int dot_position;
    }
}
