namespace DSS.DSSLogger
{
    /// <summary>
    /// Raised by LogRegistry after it has loaded changed settings.
    /// </summary>
    internal delegate void RegistryChange();
}
