namespace DSS.DeviceOperation
{
    using System;
    using interop.SoltaRel;

    public enum DeviceStatus
    {
        Ready,          // 接続されていて、使用可能である。
        Busy,           // 接続されているが、デバイスが使用中である。
        NoConnect,      // デバイスが接続されていない、または使用できない状態。
    }

    enum WtsInfoClass
    {
        WTSInitialProgram,
        WTSApplicationName,
        WTSWorkingDirectory,
        WTSOEMId,
        WTSSessionId,
        WTSUserName,
        WTSWinStationName,
        WTSDomainName,
        WTSConnectState,
        WTSClientBuildNumber,
        WTSClientName,
        WTSClientDirectory,
        WTSClientProductId,
        WTSClientHardwareId,
        WTSClientAddress,
        WTSClientDisplay,
        WTSClientProtocolType
    }

    /// <summary>
    /// フォルダ名称
    /// </summary>
    public enum DeviceVoiceFolderNo : int
    {
        /// <summary>
        /// NoSpecify sits outside the folder range 1..7, so range checks against
        /// FolderA..FolderEndNo exclude it.
        /// </summary>
        NoSpecify = 65535,
        FolderA = 1,
        FolderB = 2,
        FolderC = 3,
        FolderD = 4,
        FolderE = 5,
        FolderF = 6,
        FolderG = 7,

        /// <summary>
        /// FolderEndNo aliases FolderG (both 7); ToString on value 7 may return either name, so do
        /// not rely on the name.
        /// </summary>
        FolderEndNo = 7,
    }
    /// <summary>
    /// Device Type
    /// </summary>
    public enum DeviceTypeKind
    {
        MinozaDVR          = 1,
        MinozaDirectrec    = 2,
        MinozaFootSwitch   = 4,
        MinozaGeneral      = 16,
        Media               = 32,
        /// <summary>
        /// All is 1|2|4 (DVR, Directrec, foot switch); AllEx adds General and Media: 7|16|32 = 55.
        /// </summary>
        All                 = 7,
        AllEx               = 55,

        // Other names the callers give these values, and the kinds they name that the list above lacks
        NONE = 0, RECORDER = MinozaDVR, DvrDevice = MinozaDVR, Debian = MinozaDVR, Microphone = MinozaDirectrec,
        FootSwitch = MinozaFootSwitch, General = MinozaGeneral,
        DICSCANNER = 64, REMOTEANDDOWNLOADER = 128, SONY_WMPlayer_v2_Device = 256,
        // Names 041's device tree sorter gives the kinds (no kind, the voice recorder), and the
        // rewritable recorder it sorts first
        DKIND_NA = NONE, DKIND_VOICERECORD = MinozaDVR, DKIND_KOUKARECORD = 512,
        // The network recorder 041's device settings command passes over (a Linux device on the LAN)
        LAN_DEV = 1024,
        // the names the device settings screens give these values
        DS2600 = 513,
        Max = 514,
        PORTABLE = 515,
        SERIAL = 516,
        UNKNOWN = NONE,
        USB = 517,
        // the name the Express window gives a foot switch (a foot switch is one only in its standalone mode)
        FOOTSWITCH_ONLY_MODE = MinozaFootSwitch,
    }
}
