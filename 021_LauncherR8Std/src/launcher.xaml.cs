/*
 * Numeric string ids that the pages pass to Glossary.GetString to fetch localized text. Titles and
 * their _DESC descriptions are paired, for example IDS_DCP_INSTALLATION 20007 with
 * IDS_DCP_INSTALLATION_DESC 20010.
 */
using System.Windows;


namespace LauncherR8Std
{
	public class launcher
	{
        /// <summary>
        /// Values run consecutively from 20001 to 20020, and lookups use only the number, so each
        /// must equal the id used in the glossary data.
        /// </summary>
        public const int IDS_INSTALLATION_GUIDE = 20001;
        public const int IDS_CLIENT_PACKAGE = 20002;
        public const int IDS_INST_GUIDE_FOR_STANDALONE_SYSTEM = 20003;
        public const int IDS_INST_GUIDE_FOR_STANDALONE_SYSTEM_DESC = 20004;
        public const int IDS_DORVETRO_MSI = 20005;
        public const int IDS_OAC_CLIENT_PACKAGE = 20006;
        public const int IDS_DCP_INSTALLATION = 20007;
        public const int IDS_DORVETRO_MSI_DESC = 20008;
        public const int IDS_OAC_CLIENT_PACKAGE_DESC = 20009;
        public const int IDS_DCP_INSTALLATION_DESC = 20010;
        public const int IDS_SERVER_PACKAGE = 20011;
        public const int IDS_WIRELESS_COMMUNICATION_SERVICE = 20012;
        public const int IDS_WCS_DESC = 20013;
        public const int IDS_OTHER_TOOLS = 20014;
        public const int IDS_DORVETRO_DOWNLOADER_TOOL_DPM = 20015;
        public const int IDS_ODTD_DESC = 20016;
        public const int IDS_CITRIX_VD_TITLE = 20017;
        public const int IDS_CITRIX_VD_DESC = 20018;
        public const int IDS_TS_VD_TITLE = 20019;
        public const int IDS_TS_VD_DESC = 20020;
	}
}
