using System;

namespace DSS.UtilityLib
{
    /// <summary>
    /// Internet Explorer version that AppEnvironment.GetIEVersion reports: the release in the low
    /// byte and the service pack number (SP1 to SP4) in the second byte.
    /// </summary>
    [Flags]
    public enum IEVersion
    {
        Unknown = 0,
        InternetExplorer3_pre = 1,
        InternetExplorer4 = 2,
        InternetExplorer401 = 3,
        InternetExplorer5 = 4,
        InternetExplorer501 = 5,
        InternetExplorer55 = 6,
        InternetExplorer6 = 7,
        InternetExplorer7 = 8,
        InternetExplorer7_later = 9,

        SP1 = 0x100,
        SP2 = 0x200,
        SP3 = 0x300,
        SP4 = 0x400,
    }
}
