namespace workStation2
{
    /// <summary>
    /// 宏参数窗口（cf.FormMacroParameters）
    /// </summary>
    public class FormMacroParameters : BaseForm
    {
    }
}
