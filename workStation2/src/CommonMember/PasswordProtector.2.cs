namespace workStation2.CommonMember
{
    /// <summary>
    /// 密码保护器
    /// </summary>
    public class PasswordProtector
    {
    }
}
