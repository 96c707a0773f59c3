namespace DNSTools
{
    /// <summary>
    /// Engine control members reached through ZalmeroEngineControl besides those of IZalmeroEngine.
    /// </summary>
    public interface IZalmeroEngineControlAuto8
    {
        /// <summary>
        /// The directory that holds the speakers unless another one is chosen.
        /// </summary>
        string DefaultSpeakerDirectory { get; }

        /// <summary>
        /// The dictation sources the speaker at the given path was created for.
        /// </summary>
        IZalmeroDictationSourceConstantsCollection get_DictationSources(string Speaker);

        /// <summary>
        /// The engine version the speaker at the given path was saved with.
        /// </summary>
        void SpeakerGetVersion(string Speaker, ref short MajorNum, ref short MinorNum, ref short BuildNum, ref short EngineClass);

        string MyCommandsActiveState { get; }
    }
}
