namespace OptionManagement
{
    /// <summary>
    /// What an adaptation of the speech engine's user profile takes in
    /// </summary>
    public enum AdaptationMode
    {
        AllAdaptation,
        VocabularyAdaptation,
        AcousticAdaptation
    }
}
