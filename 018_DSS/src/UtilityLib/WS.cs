namespace DSS.UtilityLib
{
    /// <summary>
    /// Window styles.
    /// </summary>
    public enum WS : uint
    {
        WS_POPUP = 0x80000000,
    }
}
