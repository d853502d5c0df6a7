namespace workStation2.CommonField
{
    /// <summary>
    /// 界面主题（cf.CurrentTheme），由公司配置选择
    /// </summary>
    public enum Theme
    {
        None,
        Default,
        SEW
    }
}
