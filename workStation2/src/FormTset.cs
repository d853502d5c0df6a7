namespace workStation2
{
    /// <summary>
    /// 测试窗口（cf.form_test）
    /// </summary>
    public class FormTset : BaseForm
    {
    }
}
