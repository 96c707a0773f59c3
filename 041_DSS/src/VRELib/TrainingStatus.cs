namespace VRELib
{
    /// <summary>
    /// Whether the speaker profile still needs training before the editor can be used.
    /// </summary>
    public enum TrainingStatus
    {
        free = 0,
        needIncremental = 1,
    }
}
