namespace VRModuleLib.Dictation
{
    /// <summary>
    /// The dictation sources (microphone, recorder ...) of the engine's speaker profiles.
    /// </summary>
    public static class DictationSource
    {
        /// <summary>
        /// The name the engine gives the dictation source.
        /// </summary>
        public static string GetFriendlyName(uint nDictationSource)
        {
            return new DNSTools.ZalmeroEngineControl().DictationSourceNameGet((DNSTools.ZalmeroDictationSourceConstants)nDictationSource);
        }
    }
}
