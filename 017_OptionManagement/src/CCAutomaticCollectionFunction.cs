namespace OptionManagement
{
    /// <summary>
    /// Values of CfgWfAutoCollection.uiAutomaticCollectionActivateAutomaticCollectionFunction:
    /// automatic collection off (0) or on.
    /// </summary>
    public enum CCAutomaticCollectionFunction : uint
    {
        AutomaticCollectionActivate = 1,
    }
}
