namespace DSS.App.DORVETROExpress
{
    /// <summary>
    /// The exit codes the main window sets for what happens after the start: negative, apart from
    /// EXITCODE's codes, so they show none of its messages (the window tells them itself).
    /// Succeed is EXITCODE_NONE; a cancel by the user is -65535.
    /// </summary>
    public static class ErrorCode
    {
        public const int Succeed = 0;
        public const int ERR_SYSTEM = -1;
        public const int Fail_FileAccess_DORVETROFileAccess = -2;
        public const int Fail_FileAccess_DORVETROFileAccess_NotFile = -3;
        public const int Fail_NoSelectableDevice_Speaker = -4;
        public const int Fail_NoSelectableDevice_Microphone = -5;
        public const int Fail_UseExpress_Readonly = -6;
        public const int Fail_UseExpress_Readonly_LockFile = -7;
        public const int Error_Initialize_CancelAccount = -65535;
    }
}
