namespace DSS.UtilityLib
{
    /// <summary>
    /// The program this process is, as AppEnvironment.GetComponentType tells it from the name of
    /// the executable.
    /// </summary>
    public enum ComponentType
    {
        Unknown = 0,
        DictationModule,
        TranscriptionModule,
        PlaybackControl,
        Notification,
    }
}
