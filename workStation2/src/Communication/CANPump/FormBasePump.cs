namespace workStation2
{
    /// <summary>
    /// 一台抽水机的视图的基类
    /// </summary>
    public class FormBasePump : BaseForm
    {
        /// <summary>
        /// 用收到的值刷新自己；各抽水机视图覆盖它
        /// </summary>
        public virtual void UpdateSelf()
        {
        }
    }
}
