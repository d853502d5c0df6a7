namespace workStation2.CommonMember
{
    /// <summary>
    /// 参数对比的响应数据结构
    /// </summary>
    public class Compare
    {
        /// <summary>
        /// 功能码
        /// </summary>
        public string id;

        /// <summary>
        /// 名称
        /// </summary>
        public string name;

        /// <summary>
        /// 值
        /// </summary>
        public string value;

        /// <summary>
        /// Default value of the function code, kept beside value so the two can be compared.
        /// </summary>
        public string default_value;

    }
}
