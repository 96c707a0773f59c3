// Part of the stand-in for the native mail module (see SOLLATRAMailModule.cs).
namespace SOLLATRA.Mail.EMail
{
    /// <summary>
    /// Result codes the e-mail back-ends report when a module call fails: a message that could not
    /// be deleted, and a message whose UID could not be read.
    /// </summary>
    internal static class SOLLATRAMailModuleError
    {
        public const EnumSOLLATRAMailResult E_DSSMAIL_HEADERERR = EnumSOLLATRAMailResult.EImapDeleteMessageError;
        public const EnumSOLLATRAMailResult E_DSSMAIL_HARDERROR = EnumSOLLATRAMailResult.EImapGetMessageUIDError;
    }
}
