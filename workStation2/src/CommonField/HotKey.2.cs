namespace workStation2.CommonField
{
    /// <summary>
    /// 快捷键
    /// </summary>
    public partial class HotKey
    {
    }
}
