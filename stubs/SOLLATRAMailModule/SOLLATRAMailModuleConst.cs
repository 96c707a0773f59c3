// Part of the stand-in for the native mail module (see SOLLATRAMailModule.cs).
namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// メールモジュールの定数
    /// </summary>
    internal static class SOLLATRAMailModuleConst
    {
        public const uint LMEM_ZEROINIT = 0x0040;
    }
}
