using System.Collections.Generic;

namespace FendaRix
{
    /// <summary>
    /// The keys of the 6.4 profile and where each stands in the profile XML (Resources/6401.xml).
    /// A key is the module ("DM_" for AuthorInformation, "TM_" for TranscriptionInformation)
    /// followed by the element path joined by "_"; an attribute ends in its name.
    /// </summary>
    internal static class R6ProfileMap
    {
        /// <summary>
        /// Settings at a fixed place.
        /// </summary>
        internal static Dictionary<string, string> KeyXPathMap = new Dictionary<string, string>
        {
            { "DM_UserSetting_PlaybackControl_AutoBackspace_Second", "/Profile/AuthorInformation/UserSetting/PlaybackControl/AutoBackspace/Second" },
            { "DM_UserSetting_PlaybackControl_WindingSpeed_Level1_rate", "/Profile/AuthorInformation/UserSetting/PlaybackControl/WindingSpeed/Level1[$rate]" },
            { "DM_UserSetting_PlaybackControl_WindingSpeed_Level2_rate", "/Profile/AuthorInformation/UserSetting/PlaybackControl/WindingSpeed/Level2[$rate]" },
            { "DM_UserSetting_PlaybackControl_WindingSpeed_Level3_rate", "/Profile/AuthorInformation/UserSetting/PlaybackControl/WindingSpeed/Level3[$rate]" },
            { "DM_UserSetting_PlaybackControl_WindingSpeed_Level4_rate", "/Profile/AuthorInformation/UserSetting/PlaybackControl/WindingSpeed/Level4[$rate]" },
            { "DM_FolderDesign_FolderList_DownloadTray_Attribultes_Name", @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""2""]/Attribultes/Name" },
            { "DM_FolderDesign_FolderList_FolderA_Attribultes_Name", @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""3""]/Attribultes/Name" },
            { "DM_FolderDesign_FolderList_FolderB_Attribultes_Name", @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""4""]/Attribultes/Name" },
            { "DM_FolderDesign_FolderList_FolderC_Attribultes_Name", @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""5""]/Attribultes/Name" },
            { "DM_FolderDesign_FolderList_FolderD_Attribultes_Name", @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""6""]/Attribultes/Name" },
            { "DM_FolderDesign_FolderList_FolderE_Attribultes_Name", @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""7""]/Attribultes/Name" },
            { "DM_FolderDesign_FolderList_FolderF_Attribultes_Name", @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""8""]/Attribultes/Name" },
            { "DM_FolderDesign_FolderList_FolderG_Attribultes_Name", @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""9""]/Attribultes/Name" },
            { "TM_UserSetting_PlaybackControl_AutoBackspace_Second", "/Profile/TranscriptionInformation/UserSetting/PlaybackControl/AutoBackspace/Second" },
            { "TM_UserSetting_PlaybackControl_WindingSpeed_Level1_rate", "/Profile/TranscriptionInformation/UserSetting/PlaybackControl/WindingSpeed/Level1[$rate]" },
            { "TM_UserSetting_PlaybackControl_WindingSpeed_Level2_rate", "/Profile/TranscriptionInformation/UserSetting/PlaybackControl/WindingSpeed/Level2[$rate]" },
            { "TM_UserSetting_PlaybackControl_WindingSpeed_Level3_rate", "/Profile/TranscriptionInformation/UserSetting/PlaybackControl/WindingSpeed/Level3[$rate]" },
            { "TM_UserSetting_PlaybackControl_WindingSpeed_Level4_rate", "/Profile/TranscriptionInformation/UserSetting/PlaybackControl/WindingSpeed/Level4[$rate]" },
            { "TM_FolderDesign_FolderList_DownloadTray_Attribultes_Name", @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""102""]/Attribultes/Name" },
            { "TM_FolderDesign_FolderList_FolderA_Attribultes_Name", @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""103""]/Attribultes/Name" },
            { "TM_FolderDesign_FolderList_FolderB_Attribultes_Name", @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""104""]/Attribultes/Name" },
            { "TM_FolderDesign_FolderList_FolderC_Attribultes_Name", @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""105""]/Attribultes/Name" },
            { "TM_FolderDesign_FolderList_FolderD_Attribultes_Name", @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""106""]/Attribultes/Name" },
            { "TM_FolderDesign_FolderList_FolderE_Attribultes_Name", @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""107""]/Attribultes/Name" },
            { "TM_FolderDesign_FolderList_FolderF_Attribultes_Name", @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""108""]/Attribultes/Name" },
            { "TM_FolderDesign_FolderList_FolderG_Attribultes_Name", @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""109""]/Attribultes/Name" },
        };

        /// <summary>
        /// Lists whose items are numbered in the keys.
        /// </summary>
        internal static Dictionary<string, string> ParentXPathMap = new Dictionary<string, string>
        {
            { "DM_FolderDesign_FolderList", "/Profile/AuthorInformation/FolderDesign/FolderList" },
            { "DM_Workflow_Author_AuthorList_AuthorIDList", "/Profile/AuthorInformation/Workflow/Author/AuthorList/AuthorIDList" },
            { "DM_Workflow_Receive_ReceivedDocument_ExtensionList", "/Profile/AuthorInformation/Workflow/Receive/ReceivedDocument/ExtensionList" },
            { "TM_FolderDesign_FolderList", "/Profile/TranscriptionInformation/FolderDesign/FolderList" },
            { "TM_Workflow_Receive_ReceivedDictation_ExtensionList", "/Profile/TranscriptionInformation/Workflow/Receive/ReceivedDictation/ExtensionList" },
        };

        /// <summary>
        /// The values of the list items; "{0}" takes the item's number.
        /// </summary>
        internal static Dictionary<string, string> CustomXPathMap = new Dictionary<string, string>
        {
            { "DM_FolderDesign_FolderList_CustomFolder[{0}]_Attribultes_Name", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[{0}]/Attribultes/Name" },
            { "DM_FolderDesign_FolderList_CustomFolder[{0}]_parent", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[{0}][$parent]" },
            { "DM_FolderDesign_FolderList_CustomFolder[{0}]_type", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[{0}][$type]" },
            { "TM_FolderDesign_FolderList_CustomFolder[{0}]_Attribultes_Name", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[{0}]/Attribultes/Name" },
            { "TM_FolderDesign_FolderList_CustomFolder[{0}]_parent", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[{0}][$parent]" },
            { "TM_FolderDesign_FolderList_CustomFolder[{0}]_type", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[{0}][$type]" },
            { "DM_Workflow_Author_AuthorList_AuthorIDList_AuthorID[{0}]_Id", "/Profile/AuthorInformation/Workflow/Author/AuthorList/AuthorIDList/AuthorID[{0}]/Id" },
            { "DM_Workflow_Author_AuthorList_AuthorIDList_AuthorID[{0}]_Priority", "/Profile/AuthorInformation/Workflow/Author/AuthorList/AuthorIDList/AuthorID[{0}]/Priority" },
            { "DM_Workflow_Author_AuthorList_AuthorIDList_AuthorID[{0}]_TransferToDevice", "/Profile/AuthorInformation/Workflow/Author/AuthorList/AuthorIDList/AuthorID[{0}]/TransferToDevice" },
            { "DM_Workflow_Author_AuthorList_AuthorIDList_AuthorID[{0}]_Notification", "/Profile/AuthorInformation/Workflow/Author/AuthorList/AuthorIDList/AuthorID[{0}]/Notification" },
            { "DM_Workflow_Receive_ReceivedDocument_ExtensionList_Extension[{0}]", "/Profile/AuthorInformation/Workflow/Receive/ReceivedDocument/ExtensionList/Extension[{0}]" },
            { "DM_Workflow_Receive_ReceivedDocument_ExtensionList_Extension[{0}]_enable", "/Profile/AuthorInformation/Workflow/Receive/ReceivedDocument/ExtensionList/Extension[{0}][$enable]" },
            { "TM_Workflow_Receive_ReceivedDictation_ExtensionList_Extension[{0}]", "/Profile/TranscriptionInformation/Workflow/Receive/ReceivedDictation/ExtensionList/Extension[{0}]" },
            { "TM_Workflow_Receive_ReceivedDictation_ExtensionList_Extension[{0}]_enable", "/Profile/TranscriptionInformation/Workflow/Receive/ReceivedDictation/ExtensionList/Extension[{0}][$enable]" },
        };
    }
}
