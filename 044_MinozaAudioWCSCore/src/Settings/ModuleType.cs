namespace Minoza.Audio.WCSCore.Settings
{
    /// <summary>
    /// The program that hosts the core. WCS must stay 0: the plug-in loader reads the value as a
    /// number to choose the install key.
    /// </summary>
    public enum ModuleType
    {
        /// <summary>Wireless Communication Service (the Windows service).</summary>
        WCS = 0,

        /// <summary>Wireless Downloader (the tray program).</summary>
        WD,

        /// <summary>Remote use; a download destination must then be a UNC path.</summary>
        Remote,

        /// <summary>No module chosen yet.</summary>
        Undefine,

        /// <summary>The logger's name for WCS.</summary>
        WIRELESS_COMMUNICATION_SERVICE = WCS,
    }
}
