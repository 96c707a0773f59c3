/*
 * Declares Glossary as partial and adds the ID enum to it, so other declarations of Glossary can
 * contribute further members; the enum holds ids from 918000 to 918017.
 */
namespace Minoza.Audio.Resource.GUIResource
{
    public partial class Glossary
    {
        /// <summary>
        /// Text ids of the settings tool.
        /// </summary>
        public enum ID
        {
            /// <summary>
            /// Every member has an explicit value, so reordering members changes no number, and an
            /// (int) cast gives the id.
            /// </summary>
            ID_Port = 918000,
            ID_UpdatingHttpsBindingFailedMsg = 918001,
            ID_General = 918002,
            ID_OptionSetting = 918003,
            ID_Backup = 918004,
            ID_AdvancedDownload = 918005,
            ID_DeviceManagement = 918006,
            ID_Logging = 918007,
            ID_File = 918008,
            ID_Help = 918009,
            ID_Language = 918010,
            ID_Exit = 918011,
            ID_LegalNotices = 918012,
            ID_VersionInformationMenu = 918013,
            ID_Trademarks = 918014,
            ID_ThirdPartySoftware = 918015,
            ID_OK = 918016,
            ID_Cancel = 918017,
        }
    }
}
