namespace DSS.DSSLogger
{
    /// <summary>
    /// The logging components. The name of each is the name of its log file and of its subkey
    /// under the Logging key (see LogRegistry). The SOLLATRA names (SOLLATRA.SOLLATRALogger) log
    /// through here, so their members stand here too.
    /// </summary>
    public enum ComponentType
    {
        Undefined = -1,
        None = 0,
        DictationModule,
        TranscriptionModule,
        ApplicationModule,
        Dictation,
        Transcription,
        DictationToolBar,
        PlaybackControl,
        PlaybackControlWindow,
        PlayerControl,
        PLAYER,
        DirectRecordingWindow,
        TranscribeBar,
        Notification,
        NotificationManager,
        EmailFTP,
        Option,
        OptionManager,
        SERVER_PROCESS,
        Service,
        Dll,
        DssOperator,
        UpdateManager,
        DSS_UpdateManager,
        VoiceRecognition,
        VR,
        SCPClient,
        ProfileConverter,
        FileDownloader,
        Jcs,
        CAP,
        COMMON,
        Common,
        cmpUserInterface,
        cmpDBAdaptor,
        IF,
        DSSMAIL,
        DSSOUTLOOK,
        FTP,
        VelviVikSystem,
        SYSMON,
        Others,
    }
}
