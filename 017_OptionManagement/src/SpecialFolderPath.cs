/*
 * Names shell folder numbers as public const ints and holds no state or logic. Because each value
 * is const, it is compiled into the calling code, so a changed value needs its callers rebuilt.
 */
namespace OptionManagement
{
    /// <summary>
    /// Shell special folder numbers (CSIDL) passed to SHGetSpecialFolderPath
    /// </summary>
    public class SpecialFolderPath
    {
        public const int MyDocumentsFolder = 0x0005;
        public const int DesktopDirectory = 0x0010;
        public const int Templates = 0x0015;
        public const int AppDataFolder = 0x001a;
        public const int LocalApplicationDataFolder = 0x001c;
        public const int CommonApplicationDataFolder = 0x0023;
        public const int ProgramFilesFolder = 0x0026;
        public const int UserProfile = 0x0028;
    }
}
