namespace Minoza.Audio.WCSCore.Util
{
    /// <summary>
    /// The registry hive RegistryAccessor reads and writes.
    /// </summary>
    public enum RegType
    {
        HKEY_LOCAL_MACHINE,
        HKEY_CURRENT_USER,

        /// <summary>The settings tool's names of the two hives.</summary>
        LOCAL_MACHINE = HKEY_LOCAL_MACHINE,
        CurrentUser = HKEY_CURRENT_USER,
    }
}
