namespace workStation2.CommonMember
{
    /// <summary>
    /// 自定义重要参数类
    /// </summary>
    public class Care
    {
        /// <summary>
        /// 功能码
        /// </summary>
        public string id;

        /// <summary>
        /// 参数名称
        /// </summary>
        public string name;

        /// <summary>
        /// 参数值
        /// </summary>
        public string value;

        /// <summary>
        /// 最小值
        /// </summary>
        public string min_value;

        /// <summary>
        /// 最大值
        /// </summary>
        public string max_value;

        /// <summary>
        /// 默认值
        /// </summary>
        public string default_value;

        /// <summary>
        /// 单位
        /// </summary>
        public string unit;

        /// <summary>
        /// 断电是否写保护;0为不保护；1为保护
        /// </summary>
        public string change_count;

        /// <summary>
        /// 功能码属性
        /// </summary>
        public string method;

        /// <summary>
        /// 功能说明
        /// </summary>
        public string desc;
    }
}
