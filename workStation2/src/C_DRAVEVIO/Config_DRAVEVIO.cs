namespace workStation2.C_DRAVEVIO
{
    /// <summary>
    /// DRAVEVIO 的配置：密码保护解除后多久自动恢复（DRAVEVIO.RecoverPasswordProtected 按秒计）
    /// </summary>
    public class Config_DRAVEVIO
    {
        public int ProtectedTime { get; set; } = 30;
    }
}
