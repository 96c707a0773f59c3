namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Text ids of the folder settings and routing dialogs.
    /// </summary>
    public static class GlossaryKey
    {
        public const int FolderSettingsDialogText = 930000;
        public const int ButtonOk = 930001;
        public const int ButtonCancel = 930002;
        public const int ButtonApply = 930003;
        public const int ButtonNew = 930004;
        public const int ButtonNewSuffix = 930005;
        public const int ButtonAdd = 930006;
        public const int ButtonRemove = 930007;
        public const int FolderSettingsMsgCreateFolderErrNameNull = 930008;
        public const int FolderSettingsMsgCreateFolderErrLocation = 930009;
        public const int FolderSettingsMsgCreateFolderErrPathTooLong = 930010;
        public const int FolderSettingsMsgCreateFolderErrPathOverlaped = 930011;
        public const int FolderSettingsMsgCreateFolderErrPathNotFound = 930012;
        public const int MsgAdvancedDownloadFolderMayChanged = 930013;
        public const int MsgAdvancedSpecificRulesWarningSpecificFolderMayChanged = 930014;
        public const int FolderSettingsMsgDuplicateChildFolderName = 930015;
        public const int ErrorExceptionSimple = 930016;
        public const int FolderSettingsMsgRenameFolderErrFailed = 930017;
        public const int FolderSettingsMsgCreateFolderErrFailed = 930018;
        public const int FolderSettingsMsgExistsFileInRemovedFolder = 930019;
        public const int FolderSettingsErrCreateFolderNotFound = 930020;
        public const int FolderSettingsMsgConfirmDeleteCustomFolder = 930021;
        public const int FolderSettingsMsgConfirmDeleteSubFolder = 930022;
        public const int FolderSettingsMsgDelFolderErrOffline = 930023;
    }
}
