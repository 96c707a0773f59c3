namespace DSS.DSSLogger
{
    /// <summary>
    /// The LockingModel value of the logging settings: 1 is LockingAlways, anything else
    /// LockingMinimal.
    /// </summary>
    internal enum LockingModelType
    {
        LockingMinimal,
        LockingAlways,
    }
}
