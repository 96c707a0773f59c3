using System;

namespace DSS.UtilityLib
{
    /// <summary>
    /// Windows version that AppEnvironment.GetOSVersion reports: the release in the low byte, the
    /// service pack number in the second byte (SP1 to SP8) and x64 as a flag of its own, so a
    /// release is combined with at most one service pack and x64.
    /// </summary>
    [Flags]
    public enum OSVersion
    {
        Unknown = 0,
        Windows31 = 1,
        Windows95 = 2,
        Windows95OSR2 = 3,
        Windows95OSR25 = 4,
        Windows98 = 5,
        Windows98SE = 6,
        WindowsMe = 7,
        WindowsNT3 = 8,
        WindowsNT4 = 9,
        Windows2000 = 10,
        WindowsXP = 11,
        WindowsServer2003 = 12,
        WindowsServer2003R2 = 13,
        WindowsVista = 14,
        WindowsServerLonghorn = 15,

        SP1 = 0x100,
        SP2 = 0x200,
        SP3 = 0x300,
        SP4 = 0x400,
        SP5 = 0x500,
        SP6 = 0x600,
        SP7 = 0x700,
        SP8 = 0x800,

        x64 = 0x10000,
    }
}
