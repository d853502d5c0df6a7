namespace workStation2.CommonMember
{
    /// <summary>
    /// 从ini文化中加载自学习的地址数据
    /// </summary>
    public class SelfLearningObject
    {
        /// <summary>
        /// 额定功率地址
        /// </summary>
        public string address_power;
        /// <summary>
        /// The private backing fields below are never read or written by this class; only the
        /// public fields carry the addresses.
        /// </summary>
        private string _address_power;

        /// <summary>
        /// 额定电压地址
        /// </summary>
        public string address_voltage;
        private string _address_voltage;

        /// <summary>
        /// 额定电流地址
        /// </summary>
        public string address_current;
        private string _address_current;

        /// <summary>
        /// 额定频率地址
        /// </summary>
        public string address_frequency;
        private string _address_frequency;

        /// <summary>
        /// 额定转速地址
        /// </summary>
        public string address_speed;
        private string _address_speed;

        /// <summary>
        /// 电机类型地址
        /// </summary>
        public string address_motor_type;
        /// <summary>
        /// Unlike the others, this backing field is public, so it shows up as a second public
        /// member beside address_motor_type.
        /// </summary>
        public string _address_motor_type;
    }
}
