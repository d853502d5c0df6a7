namespace workStation2.CommonMember
{
    /// <summary>
    /// 功能码的修改记录
    /// </summary>
    public class ModifyRecord
    {
        /// <summary>
        /// 修改的时间
        /// </summary>
        public string change_time;

        /// <summary>
        /// 功能码的编号
        /// </summary>
        public string id;

        /// <summary>
        /// 修改的参数
        /// </summary>
        public string modify_item;

        /// <summary>
        /// 功能码的名称
        /// </summary>
        public string name;

        /// <summary>
        /// 新的数据
        /// </summary>
        public string value;

        /// <summary>
        /// 修改前的数据
        /// </summary>
        public string old_value;

        /// <summary>
        /// 修改的次数
        /// </summary>
        public int change_count;
    }
}
