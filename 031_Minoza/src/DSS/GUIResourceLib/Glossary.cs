/*
 * Collects text ids in the partial class Glossary, as int constants directly on the class plus one
 * nested enum or static class per screen group. Two numbering schemes sit side by side. The
 * six-digit ids keep each group to its own thousand (900xxx, 901xxx, 903xxx, 905xxx, 906xxx), so a
 * value chosen inside a group's own thousand cannot equal another group's value. In the small ids
 * of Id, StringId and LANGID, the value is the number spelled in the member name, and such numbers
 * can repeat across groups: StringId.SID_2030 and DispParam.LANCod_2030 are both 2030. Every value
 * is written out, so declaration order never affects a number.
 */
namespace DSS.GUIResourceLib
{
    public partial class Glossary
    {
        /// <summary>
        /// Text ids named straight on the glossary.
        /// </summary>
        public const int FILEINFO = 900000;
        /// <summary>
        /// Together with FILEINFO, these top-level constants run without gaps from 900000 to
        /// 900026. As public const fields, their values are compiled into each caller, so a changed
        /// value takes effect only in code that is rebuilt.
        /// </summary>
        public const int CP_DESC_DICTATE_AUTHOR = 900001;
        public const int CP_DESC_DICTATE_WORKTYPE = 900002;
        public const int ODMSEXPRESS_SETTING = 900003;
        public const int LEGAL_NOTICE = 900004;
        public const int TRADEMARKS = 900005;
        public const int THIRD_PARTY_SOFTWARE = 900006;
        public const int COLON = 900007;
        public const int USER_ID = 900008;
        public const int COMPANY_NAME = 900009;
        public const int LICENSE_KEY = 900010;
        public const int EXPRESS_TRIAL_LICENSE_INFO = 900011;
        public const int ABOUT_DORVETRO = 900012;
        public const int REMOTE_REC = 900013;
        public const int REMOTE_PLAYBACK = 900014;
        public const int VERSION = 900015;
        public const int LICENSE_MESSAGE = 900016;
        public const int WARNING = 900017;
        public const int COMMON_WARNING_MESSAGE = 900018;
        public const int OK = 900019;
        public const int CATEGORY_USER_SETTING = 900020;
        public const int CATEGORY_GENERAL_SETTINGS = 900021;
        public const int CATEGORY_PLAYBACK_CONTROL = 900022;
        public const int CATEGORY_TRANSCRIBE_BAR = 900023;
        public const int CONFIRM_CHANGE_TRANSCRIBED = 900024;
        public const int CONFIRM_RENAME_LOCKED = 900025;
        /// <summary>
        /// This is the last member of the first run; no member takes 900027 through 900109.
        /// </summary>
        public const int IDMS_STATUSBAR_FILE_DELETEING = 900026;

        /// <summary>
        /// Text ids of the main-window kit's own dialogs (DSS.GUIControlLib).
        /// </summary>
        public const int DLG_CONFIRM_SAVE_MESSAGE = 900110;
        /// <summary>
        /// Starting from DLG_CONFIRM_SAVE_MESSAGE at 900110, this second run of top-level constants
        /// continues without gaps to 900144.
        /// </summary>
        public const int DLG_RECORDING_END_MESSAGE = 900111;
        public const int DLG_PENDING = 900112;
        public const int DLG_FINISHED = 900113;
        public const int DLG_FINISH_TITLE = 900114;
        public const int DLG_FILE_NAME = 900115;
        public const int DLG_SAVE_FOLDER = 900116;
        public const int DLG_SEND_DICTATION = 900117;
        public const int DLG_SEND_RECEIVE_TITLE = 900118;
        public const int DLG_STOP = 900119;
        public const int DLG_MAIL_STATUS_INIT = 900120;
        public const int DLG_MAIL_STATUS_CONNECTING = 900121;
        public const int DLG_MAIL_STATUS_SENDING = 900122;
        public const int DLG_MAIL_STATUS_RECEIVING = 900123;
        public const int DLG_MAIL_STATUS_FINISHED = 900124;
        public const int DLG_MAIL_STATUS_CAUTION = 900125;
        public const int DLG_MAIL_STATUS_FAILED = 900126;
        public const int DLG_MAIL_STATUS_CANCELLING = 900127;
        public const int DLG_SEND_EMAIL_TITLE = 900128;
        public const int DLG_MAIL_TO = 900129;
        public const int DLG_MAIL_CC = 900130;
        public const int DLG_MAIL_BCC = 900131;
        public const int DLG_MAIL_SUBJECT = 900132;
        public const int DLG_MAIL_BODY = 900133;
        public const int DLG_JOB_DATA_TITLE = 900134;
        public const int DLG_AUTHOR_ID = 900135;
        public const int DLG_WORKTYPE_ID = 900136;
        public const int DLG_PRIORITY = 900137;
        public const int DLG_COMMENT = 900138;
        public const int DLG_FILE_NAME_TOO_LONG = 900139;
        public const int DLG_NOT_ITEM_MESSAGE = 900140;
        public const int DLG_EXPORT_FORMAT = 900141;
        public const int DLG_DO_NOT_EXPORT = 900142;
        public const int DLG_YES = 900143;
        /// <summary>
        /// DLG_NO closes the run at 900144, so a new dialog id would take 900145, well below the ID
        /// enum's first value of 901000.
        /// </summary>
        public const int DLG_NO = 900144;

        /// <summary>
        /// Text ids of the option and device screens.
        /// </summary>
        public enum ID
        {
            /// <summary>
            /// The enum's underlying type is int, so a member must be cast to get its id:
            /// (int)ID.UTK01309 is 901000. Its name differs only by case from the static class Id
            /// below, and C# keeps the two apart: ID names this enum and Id names the int
            /// constants.
            /// </summary>
            UTK01309 = 901000,
            STRID_START_SETUP_WIZARD_WELCOME_DM = 901001,
            STRID_START_SETUP_WIZARD_MAIN_USER_NAME_DM = 901002,
            STRID_START_SETUP_WIZARD_FINISH_DM = 901003,
            STRID_INFO_NODEVICE = 901004,
            VRM_Common_Reset = 901005,
            VRM_MainMenu_EditMenu_FontMenu_FontDialog = 901006,
            VRM_MainMenu_EditMenu_FontMenu_FontSize = 901007,
            VRM_MainMenu_ToolsMenu_UserFrameworkMenu = 901008,
            SETTING_GENERAL = 901009,
            SETTING_PLAYBAR_DM = 901010,
            SETTING_SPEECH_RECOGNITION = 901011,
            SETTING_TEXT_CORRECTION = 901012,
            SETTING_EMAIL = 901013,
            SETTING_HANDS_FREE_RECORDING = 901014,
            SETTING_NOTIFICATION = 901015,
            SETTING_CATEGORY_USERSETTINGS = 901016,
            SETTING_PLAYBACK_CONTROL = 901017,
            WRORKFLOW_DIRECT_RECORDING = 901018,
            SETTING_RECORDING_BAR = 901019,
            SETTING_TRANSCRIBE_BAR = 901020,
            TranscribeEndStatus_Title = 901021,
            TranscribeEndStatus_Message = 901022,
            TranscribeEndStatus_Pending = 901023,
            TranscribeEndStatus_Finished = 901024,
            FileSelection_OpenNextFile = 901025,
            Common_Cancel = 901026,
            Manual_GetManualInfoInvalidError = 901027,
            Common_TranscriptionManager = 901028,
            FileOperation_ViewItem = 901029,
            FileOperation_Jump = 901030,
            FileOperation_Delete = 901031,
            DLG_FUNC_BTN_OPTION_NEW = 901032,
            DLG_FUNC_BTN_OPTION_STOP = 901033,
            DLG_FUNC_BTN_OPTION_PLAY = 901034,
            RECORDING_FORMAT = 901035,
            MIC_VOL = 901036,
            VCVA_MODE = 901037,
            /// <summary>
            /// NONE is an ordinary member with the value 901038, not the enum's zero value.
            /// default(ID) is 0, which matches no member.
            /// </summary>
            NONE = 901038,
            MENU_CMD_PWR = 901039,
            DLG_FUNC_BTN_OPTION_REV = 901040,
            DLG_FUNC_BTN_OPTION_FF = 901041,
            DLG_FUNC_BTN_OPTION_INDEX = 901042,
            DLG_FUNC_BTN_OPTION_REW = 901043,
            Start_Reply_Delete = 901044,
            DLG_FUNC_BTN_OPTION_REC = 901045,
            DCT_LINE_INSERT = 901046,
            SLIDE_SW_ERASE = 901047,
            TRANSCRIBE_REPLY = 901048,
            Start_Reply_Delete_DWS = 901049,
            Start_Reply_Delete_DWS_Instruction = 901050,
            Start_Reply_Delete_DSS = 901051,
            Start_Reply_Delete_SR = 901052,
            DLG_OPTION_SLIDE_SW_SLIDE_SW = 901053,
            MAIN_BTN = 901054,
            DVR_TYPE_DS3500 = 901055,
            DVR_TYPE_A = 901056,
            SLIDE_SW_NEW = 901057,
            SLIDE_SW_REC = 901058,
            SLIDE_SW_STOP = 901059,
            SLIDE_SW_PLAY = 901060,
            SLIDE_SW_REW = 901061,
            DVR_TYPE_B = 901062,
            SLIDE_SW_FF = 901063,
            DVR_TYPE_C = 901064,
            USE_SLIDE_SW = 901065,
            BackLight = 901066,
            ON = 901067,
            OFF = 901068,
            LEDMode = 901069,
            DisplayContrast = 901070,
            Light = 901071,
            Dark = 901072,
            Date = 901073,
            DMY = 901074,
            MDY = 901075,
            YMD = 901076,
            UsePCSettings = 901077,
            ClockFormat = 901078,
            Format12Hours = 901079,
            Format24Hours = 901080,
            Language = 901081,
            DiskStationHQ_DS5500 = 901082,
            SLIDE_SW_REW_TAG = 901083,
            DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING = 901084,
            BUTTON = 901085,
            DLG_FUNC_BTN_OPTION_F1 = 901086,
            DLG_FUNC_BTN_OPTION_F2 = 901087,
            DLG_FUNC_BTN_OPTION_F3 = 901088,
            NEW_TAG = 901089,
            STOP_TAG = 901090,
            REC_TAG = 901091,
            PLAY_TAG = 901092,
            DVR_TYPE_DS7000 = 901093,
            DVR_TYPE_DS5500 = 901094,
            DVR_TYPE_DS3400 = 901095,
            DVR_TYPE_DS5000 = 901096,
            DiskStationHQ_DS3400XS = 901097,
            DiskStationHQ_DS5000 = 901098,
            SMP3A_DS2400 = 901099,
            EDR_DS2500 = 901100,
            LE_DS2800 = 901101,
            /// <summary>
            /// The language names take 901102 to 901112. Japanese is the only one of them without
            /// the Name suffix.
            /// </summary>
            Japanese = 901102,
            EnglishName = 901103,
            FrenchName = 901104,
            GermanName = 901105,
            ItalianName = 901106,
            SpanishName = 901107,
            ThaiName = 901108,
            VietnameseName = 901109,
            IndonesianName = 901110,
            MalaysianName = 901111,
            PhilippinesTagalogName = 901112,
            ID_OPTIONMWI_DELETE_NETWTITLE = 901113,
            /// <summary>
            /// The first block of the enum runs without gaps from 901000 to 901114. The next member
            /// jumps to 901800, leaving 901115 to 901799 unassigned.
            /// </summary>
            ID_OPTIONMWI_DELETE_NETWORK_MESSAGE = 901114,
            SETTING_CATEGORY_FOLDERDESIGN = 901800,
            SETTING_CATEGORY_WORKFLOW = 901801,
            SETTING_CATEGORY_EMAILFTP = 901802,
            SETTING_CATEGORY_DEVICE = 901803,
            OPTION_DIALOG_TITLE = 901804,
            WORKFLOW_TRANSCRIPTION = 901805,
            WORKFLOW_AUTO_CLASSIFICATION = 901806,
            /// <summary>
            /// The enum skips 901807 just above and 901809 just below. Casting either number to ID
            /// therefore gives a value with no named member: Enum.IsDefined returns false for it,
            /// and ToString returns the bare number.
            /// </summary>
            WORKFLOW_REAL_TIME_VR = 901808,
            FOLDERDESIGN_NEW_FOLDER = 901810,
            FOLDERDESIGN_ADD_FOLDER = 901811,
            FOLDERDESIGN_REMOVE_FOLDER = 901812,
            KEYBOARD_SETTING_TITLE = 901813,
            EMAILWIZARD_SELECT_MAIL_TYPE = 901814,
            EMAILWIZARD_POP3 = 901815,
            EMAILWIZARD_IMAP = 901816,
            EMAILWIZARD_WEBMAIL = 901817,
            EMAILWIZARD_OUTLOOK = 901818,
            EMAILWIZARD_OAUTH = 901819,
            EMAILWIZARD_PROFILE_NAME = 901820,
            EMAILWIZARD_ADDRESS = 901821,
            EMAILWIZARD_PASSWORD = 901822,
            EMAILWIZARD_OUTLOOK_INBOX = 901823,
            PROFILE_PROTOCOL = 901824,
            PROFILE_DEFAULT = 901825,
            PROFILE_ADD = 901826,
            PROFILE_MODIFY = 901827,
            PROFILE_DELETE = 901828,
            PROFILE_SET_DEFAULT = 901829,
            PROFILE_DELETE_CONFIRM = 901830,
            PROFILE_SERVER = 901831,
            WORKTYPE_PROPERTY_TITLE = 901832,
            WORKTYPE_PROPERTY_ID = 901833,
            WORKTYPE_PROPERTY_DESCRIPTION = 901834,
            WORKTYPE_PROPERTY_BARCODE = 901835,
            WORKTYPE_PROPERTY_OPTION_ITEMS = 901836,
            WORKTYPE_PROPERTY_LABEL = 901837,
            WORKTYPE_PROPERTY_DEFAULT = 901838,
            WORKTYPE_PROPERTY_INPUT = 901839,
            WORKTYPE_PROPERTY_INIT_DISPLAY = 901840,
            WORKTYPE_PROPERTY_DISPLAY_DEFAULT = 901841,
            WORKTYPE_PROPERTY_DISPLAY_PREVIOUS = 901842,
            WORKTYPE_PROPERTY_DISPLAY_BLANK = 901843,
            WORKTYPE_PROPERTY_ENTER_ID = 901844,
            WORKTYPE_PROPERTY_ID_EXISTS = 901845,
            TEMPLATE_ASSOCIATION_TITLE = 901846,
            TEMPLATE_ASSOCIATION_FILE = 901847,
            TEMPLATE_ASSOCIATION_BROWSE = 901848,
            TEMPLATE_ASSOCIATION_AUTHOR = 901849,
            TEMPLATE_ASSOCIATION_WORKTYPE = 901850,
            TEMPLATE_ASSOCIATION_ANY = 901851,
            TEMPLATE_ASSOCIATION_SELECT_FILE = 901852,
            TEMPLATE_ASSOCIATION_EXISTS = 901853,
            TEMPLATE_ASSOCIATION_FILTER = 901854,
            FTPWIZARD_COLON = 901855,
            FTPWIZARD_FTP_DELETE = 901856,
            FTPWIZARD_FTP_TERMINALDELETE = 901857,
            FTPWIZARD_LOGON_ID = 901858,
            FTPWIZARD_LOGON_INFO = 901859,
            FTPWIZARD_DETAIL_SETTINGS = 901860,
            FTPWIZARD_NETWORK_ADDRESS = 901861,
            FTPWIZARD_NETWORK_DIRECTORY = 901862,
            FTPWIZARD_NETWORK_INFOR_CONNECT = 901863,
            FTPWIZARD_NETWORK_PASSIVE = 901864,
            FTPWIZARD_NETWORK_PATH_RECEIVE = 901865,
            FTPWIZARD_NETWORK_PATH_SEND = 901866,
            FTPWIZARD_NETWORK_PORT = 901867,
            FTPWIZARD_NETWORK_SERVER = 901868,
            FTPWIZARD_PASS = 901869,
            FTPWIZARD_PROTOCOL = 901870,
            FTPWIZARD_TEST_CONNECTION = 901871,
            PLAYBACK_AUTO_BACKSPACE = 901872,
            PLAYBACK_AUTO_BACKSPACE_SECONDS = 901873,
            PLAYBACK_WINDING_SPEED = 901874,
            PLAYBACK_LEVEL = 901875,
            PLAYBACK_RATE = 901876,
            PLAYBACK_AFTER_SECONDS = 901877,
            PLAYBACK_CUE_REVIEW = 901878,
            TRANSCRIBEBAR_COUNTER = 901879,
            TRANSCRIBEBAR_SHOW_LENGTH = 901880,
            TRANSCRIBEBAR_SHOW_REMAINING = 901881,
            RECBAR_ALWAYS_ON_TOP_GROUP = 901882,
            RECBAR_ALWAYS_ON_TOP = 901883,
            RECBAR_BUTTONS = 901884,
            RECBAR_BUTTON_VOLUME = 901885,
            RECBAR_BUTTON_SPEED = 901886,
            RECBAR_BUTTON_NOISE_CANCEL = 901887,
            RECBAR_BUTTON_TONE = 901888,
            RECBAR_BUTTON_CHANNEL = 901889,
            RECBAR_BUTTON_INDEX_MARK = 901890,
            RECBAR_BUTTON_PROPERTY_VIEW = 901891,
            RECBAR_BUTTON_VIEW_MODE = 901892,
            /// <summary>
            /// The setup-wizard ids restart at 901900 after RECBAR_BUTTON_VIEW_MODE at 901892, so
            /// 901893 to 901899 stay free.
            /// </summary>
            SETUP_WIZARD_TITLE = 901900,
            SETUP_WIZARD_SKIP = 901901,
            SETUP_WIZARD_CLOSE_CONFIRM = 901902,
            SETUP_WIZARD_DICTATION_METHOD = 901903,
            SETUP_WIZARD_DICTATION_METHOD_DESCRIPTION = 901904,
            SETUP_WIZARD_DICTATION_METHOD_EMAIL = 901905,
            SETUP_WIZARD_DICTATION_METHOD_FTP = 901906,
            SETUP_WIZARD_DICTATION_METHOD_NONE = 901907,
            SETUP_WIZARD_EMAIL = 901908,
            SETUP_WIZARD_FTP = 901909,
            SETUP_WIZARD_DRAGON_PROFILE = 901910,
            SETUP_WIZARD_DRAGON_PROFILE_DESCRIPTION = 901911,
            SETUP_WIZARD_DRAGON_TEMPLATE = 901912,
            SETUP_WIZARD_DRAGON_TEMPLATE_DESCRIPTION = 901913,
            SETUP_WIZARD_WELCOME_DESCRIPTION = 901914,
            SETUP_WIZARD_WELCOME_SETUP_DEVICE = 901915,
            SETUP_WIZARD_FINISH_DESCRIPTION = 901916,
            SETUP_WIZARD_DEVICE_DISCONNECTED = 901917,
            /// <summary>
            /// This is the highest member of the enum, at 901918.
            /// </summary>
            SETUP_WIZARD_DEVICE = 901918,
        }

        /// <summary>
        /// Text ids of the device settings.
        /// </summary>
        public static class Id
        {
            /// <summary>
            /// Each value is the number written after DSS0D in the name (DSS0D1091 is 1091), and
            /// the members are not sorted. None of these values equals a StringId, LANGID or
            /// DispParam value. Small numbers like these have no reserved thousand, though, so a
            /// new one has to be checked against those groups by hand.
            /// </summary>
            public const int DSS0D1091 = 1091;
            public const int DSS0D2399 = 2399;
            public const int DSS0D2400 = 2400;
            public const int DSS0D1724 = 1724;
            public const int DSS0D2401 = 2401;
            public const int DSS0D1004 = 1004;
            public const int DSS0D1728 = 1728;
            public const int DSS0D1676 = 1676;
            public const int DSS0D1635 = 1635;
            public const int DSS0D1768 = 1768;
            public const int DSS0D2402 = 2402;
            public const int DSS0D2403 = 2403;
            public const int DSS0D1109 = 1109;
            public const int DSS0D1031 = 1031;
            public const int DSS0D1843 = 1843;
            public const int DSS0D1505 = 1505;
            public const int DSS0D1503 = 1503;
            public const int DSS0D1428 = 1428;
            public const int DSS0D1009 = 1009;
            public const int DSS0D1490 = 1490;
            public const int DSS0D1990 = 1990;
            public const int DSS0D2068 = 2068;
            public const int DSS0D1153 = 1153;
        }

        /// <summary>
        /// Text ids of the workflow screens.
        /// </summary>
        public static class StringEnum
        {
            /// <summary>
            /// The workflow constants run without gaps from 903000 to 903042, 43 in all.
            /// </summary>
            public const int AUDIO_CAPTURE = 903000;
            public const int FILE_NAME = 903001;
            public const int SAVE_FOLDER = 903002;
            public const int FORMAT = 903003;
            public const int ATTRIBUTE = 903004;
            /// <summary>
            /// StringEnum.REC is 903005, while Constant.dictionaryKeyNameEnum.REC is a separate
            /// constant with the value 915000, so the qualifying class decides which id is used.
            /// </summary>
            public const int REC = 903005;
            public const int CLOSE = 903006;
            public const int WAV_FILE = 903007;
            public const int DSSPRO_FILE = 903008;
            public const int DSS_FILE = 903009;
            public const int WINDOWS_MEDIA_FILE = 903010;
            /// <summary>
            /// The sample-format members are not ordered by rate or channel count; each takes the
            /// next number as listed. For example, MONAURAL__8_BIT__8KHZ is 903011 and
            /// MONAURAL__8_BIT__32KHZ is 903024.
            /// </summary>
            public const int MONAURAL__8_BIT__8KHZ = 903011;
            public const int STEREO__8_BIT__8KHZ = 903012;
            public const int MONAURAL__16_BIT__32KHZ = 903013;
            public const int STEREO__16_BIT__32KHZ = 903014;
            public const int STEREO__16_BIT__44KHZ = 903015;
            public const int STEREO__16_BIT__48KHZ = 903016;
            public const int MONAURAL__8_BIT__48KHZ = 903017;
            public const int STEREO__24_BIT__48KHZ = 903018;
            public const int STEREO__8_BIT__48KHZ = 903019;
            public const int STEREO__8_BIT__44KHZ = 903020;
            public const int MONAURAL__16_BIT__44KHZ = 903021;
            public const int STEREO__8_BIT__32KHZ = 903022;
            public const int MONAURAL__8_BIT__44KHZ = 903023;
            public const int MONAURAL__8_BIT__32KHZ = 903024;
            public const int DSS_1 = 903025;
            public const int DSS_PRO_ROOM_IN = 903026;
            public const int DSSPRO_ROOMOUT = 903027;
            public const int CD_QUALITY_VBR = 903028;
            public const int DVD_QUALITY_VBR = 903029;
            public const int PC_QUALITY_VBR = 903030;
            public const int CD_QUALITY_CBR = 903031;
            public const int FM_QUALITY_CBR = 903032;
            public const int StandardAudio = 903033;
            public const int CASSETTE_HIGH_CBR = 903034;
            public const int CASSETTE_NORMAL_CBR = 903035;
            public const int EX_WAV = 903036;
            public const int EX_DD2 = 903037;
            public const int EX_DSS = 903038;
            public const int EX_WMA = 903039;
            public const int FILE_NAME_IS_TOO_LONG = 903040;
            public const int CAUTION = 903041;
            public const int CAN_NOT_USE_THIS_FILE_NAME = 903042;
        }

        /// <summary>
        /// Text ids of the speech recognition screens.
        /// </summary>
        public static class StringId
        {
            /// <summary>
            /// Each value is the number after SID_ in the name, so SID_2032 is 2032. The list is
            /// unsorted, with SID_2185 declared before SID_2184. Many of these numbers are also
            /// DispParam values, such as 2030, 2187 and 2220, so an int on its own does not show
            /// which constant it came from.
            /// </summary>
            public const int SID_2032 = 2032;
            public const int SID_2220 = 2220;
            public const int SID_2219 = 2219;
            public const int SID_2187 = 2187;
            public const int SID_2030 = 2030;
            public const int SID_2048 = 2048;
            public const int SID_2189 = 2189;
            public const int SID_2056 = 2056;
            public const int SID_2057 = 2057;
            public const int SID_2197 = 2197;
            public const int SID_2392 = 2392;
            public const int SID_2117 = 2117;
            public const int SID_2338 = 2338;
            public const int SID_2045 = 2045;
            public const int SID_2162 = 2162;
            public const int SID_2163 = 2163;
            public const int SID_2300 = 2300;
            public const int SID_2203 = 2203;
            /// <summary>
            /// SID_1105, SID_1106, SID_1058, SID_1057 and SID_1994 are the only values below 2000
            /// in this class.
            /// </summary>
            public const int SID_1105 = 1105;
            public const int SID_2202 = 2202;
            public const int SID_1106 = 1106;
            public const int SID_1058 = 1058;
            public const int SID_2443 = 2443;
            public const int SID_2444 = 2444;
            public const int SID_2138 = 2138;
            public const int SID_2024 = 2024;
            public const int SID_2986 = 2986;
            public const int SID_2209 = 2209;
            public const int SID_2179 = 2179;
            public const int SID_2174 = 2174;
            public const int SID_2180 = 2180;
            public const int SID_2181 = 2181;
            public const int SID_2182 = 2182;
            public const int SID_2432 = 2432;
            public const int SID_2434 = 2434;
            public const int SID_2435 = 2435;
            public const int SID_2436 = 2436;
            public const int SID_2437 = 2437;
            public const int SID_2438 = 2438;
            public const int SID_2099 = 2099;
            public const int SID_1057 = 1057;
            public const int SID_1994 = 1994;
            public const int SID_2183 = 2183;
            public const int SID_2185 = 2185;
            public const int SID_2184 = 2184;
        }

        /// <summary>
        /// Text ids of the property items.
        /// </summary>
        public static class StringItemIndex
        {
            /// <summary>
            /// The property-item constants run without gaps from 905000 to 905031, 32 in all. Names
            /// such as _rDefalut, ap_system_sound and aw_must_restart are spelled as shown and must
            /// be used that way.
            /// </summary>
            public const int aw_must_restart = 905000;
            public const int tr_must_restart = 905001;
            public const int DictationColorConf = 905002;
            public const int HighPriority = 905003;
            public const int New = 905004;
            public const int InProgress = 905005;
            public const int Pending = 905006;
            public const int Finished = 905007;
            public const int Other = 905008;
            public const int _rDefalut = 905009;
            public const int DictationColorInfo = 905010;
            public const int SystemSound = 905011;
            public const int ap_system_sound = 905012;
            public const int LanguageSelectionConf = 905013;
            public const int SelectingLanguages = 905014;
            /// <summary>
            /// The color names take 905015 to 905030 in the listed order, with Black first and Aqua
            /// last, and CaptionConf follows them at 905031.
            /// </summary>
            public const int Black = 905015;
            public const int White = 905016;
            public const int Brown = 905017;
            public const int Green = 905018;
            public const int Olive = 905019;
            public const int DarkBlue = 905020;
            public const int Purple = 905021;
            public const int Teal = 905022;
            public const int Silver = 905023;
            public const int Gray = 905024;
            public const int Red = 905025;
            public const int Lime = 905026;
            public const int Yellow = 905027;
            public const int Blue = 905028;
            public const int Fuchsia = 905029;
            public const int Aqua = 905030;
            public const int CaptionConf = 905031;
        }

        /// <summary>
        /// Text ids of the resource keys.
        /// </summary>
        public static class ResKey
        {
            /// <summary>
            /// These are six constants running from 906000 to 906005 without gaps, so the next free
            /// number in this thousand is 906006.
            /// </summary>
            public const int ID_DS2300 = 906000;
            public const int ID_DS50 = 906001;
            public const int ID_WS320M = 906002;
            public const int ID_WS331M = 906003;
            public const int ID_WS210S = 906004;
            public const int ID_WS200S = 906005;
        }

        /// <summary>
        /// Text ids of the editor menus; the number is the one in the name.
        /// </summary>
        public static class LANGID
        {
            /// <summary>
            /// Each value is the digits of the name without the leading zero, so SDS_0945 is 945
            /// and SDS_0900 is 900. The members are not sorted.
            /// </summary>
            public const int SDS_0945 = 945;
            public const int SDS_0900 = 900;
            public const int SDS_0232 = 232;
            public const int SDS_0233 = 233;
        }
    }
}
