namespace VRModuleLib.Dictation
{
    /// <summary>
    /// The engine's state changed (the speech recognition editor's VRManager raises it).
    /// </summary>
    public delegate void EngineStateChangeEventHandler(object sender, EngineStateChangeEventArgs e);

    /// <summary>
    /// Playback reached the text that is being played (its start and length).
    /// </summary>
    public delegate void PlaybackEventHandler(object sender, PlaybackEventArgs e);

    /// <summary>
    /// An engine tool (dialog or wizard) closed.
    /// </summary>
    public delegate void EngineToolCloseEventHandler(object sender, EngineToolCloseEventArgs e);
}
