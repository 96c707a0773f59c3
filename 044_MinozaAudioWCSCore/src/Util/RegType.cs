namespace Minoza.Audio.WCSCore.Util
{
    /// <summary>
    /// The registry hive RegistryAccessor reads and writes.
    /// </summary>
    public enum RegType
    {
        HKEY_LOCAL_MACHINE,
        HKEY_CURRENT_USER,
    }
}
