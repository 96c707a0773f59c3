/*
 * Holds a separate set of settings objects for each supported recorder model and fills them on
 * request. The constructor first resolves each model's display name through Glossary. It then
 * builds a lookup from display name to DeviceModel and takes the controller returned by
 * DeviceController.GetInstance. Each model's Init...AllData method runs that model's category
 * loaders in a fixed sequence. Every loader passes the model's display name and one of its fields
 * by ref to a shared GetInit... helper, which writes the result back into that field. A single
 * category can therefore be reloaded by calling its own loader, without redoing the rest.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    using GUIResourceLib;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class DeviceInformationManager
    {
        /// <summary>
        /// Controller taken from DeviceController.GetInstance in the constructor; it is assigned
        /// there and not changed in the code shown.
        /// </summary>
        private DeviceController _deviceManager;
        /// <summary>
        /// Dictionary of Device objects keyed by string. The constructor creates it empty and adds
        /// no entries.
        /// </summary>
        private Dictionary<string, Device> _dicVirtualDevice;
        /// <summary>
        /// Maps a model's Glossary display name to its DeviceModel value. Because the keys are
        /// resolved strings rather than fixed literals, any lookup must use the same Glossary text
        /// that was resolved at construction.
        /// </summary>
        private Dictionary<string, DeviceModel> _dicDeviceNameDeviceModel;

        /// <summary>
        /// DS5500 settings, one field per category. Each field is filled by the matching InitDS5500
        /// loader and stays at its default value until that loader runs.
        /// </summary>
        private BasicGeneralSetting ds5500BasicGeneralInfo;
        private BasicPlaybackSetting ds5500BasicPlaybackInfo;
        private BasicRecordingSetting ds5500BasicRecordingInfo;
        private DeviceInformationManager.BasicDisplayWndData ds5500BasicDisplayWndInfo;
        private AdvancedGeneralSetting ds5500AdvancedGeneralInfo;
        private AdvancedDisplaySetting ds5500AdvancedDisplayInfo;
        private SecuritySetting ds5500SecurityInfo;
        private AuthorProfileList ds5500AuthorProfileInfo;
        private DeviceInformationManager.WorktypeListWndData ds5500WorkytpeWndInfo;
        private DeviceInformationManager.FolderPropertyListWithWorktypeID ds5500FolderInfo;
        private DictationSetting ds5500DictationInfo;
        private FunctionButtonSetting ds5500FunctionButtonInfo;
        private DeviceInformationManager.HandsFreeWndData ds5500HansFreeWndInfo;

        /// <summary>
        /// DS5000 settings follow the same thirteen-category layout as the DS5500 group.
        /// </summary>
        private BasicGeneralSetting ds5000BasicGeneralInfo;
        private BasicPlaybackSetting ds5000BasicPlaybackInfo;
        private BasicRecordingSetting ds5000BasicRecordingInfo;
        private DeviceInformationManager.BasicDisplayWndData ds5000BasicDisplayWndInfo;
        private AdvancedGeneralSetting ds5000AdvancedGeneralInfo;
        private AdvancedDisplaySetting ds5000AdvancedDisplayInfo;
        private SecuritySetting ds5000SecurityInfo;
        private AuthorProfileList ds5000AuthorProfileInfo;
        private DeviceInformationManager.WorktypeListWndData ds5000WorkytpeWndInfo;
        private DeviceInformationManager.FolderPropertyListWithWorktypeID ds5000FolderInfo;
        private DictationSetting ds5000DictationInfo;
        private FunctionButtonSetting ds5000FunctionButtonInfo;
        private DeviceInformationManager.HandsFreeWndData ds5000HansFreeWndInfo;

        /// <summary>
        /// DS3400 keeps only three categories: worktypes, folders and function buttons.
        /// </summary>
        private DeviceInformationManager.WorktypeListWndData ds3400WorkytpeWndInfo;
        private DeviceInformationManager.FolderPropertyListWithWorktypeID ds3400FolderInfo;
        private FunctionButtonSetting ds3400FunctionButtonInfo;

        /// <summary>
        /// DS7000 settings use the same thirteen-category layout as DS5500. They are filled by
        /// InitDS7000AllData or by the individual InitDS7000 loaders.
        /// </summary>
        private BasicGeneralSetting ds7000BasicGeneralInfo;
        private BasicPlaybackSetting ds7000BasicPlaybackInfo;
        private BasicRecordingSetting ds7000BasicRecordingInfo;
        private DeviceInformationManager.BasicDisplayWndData ds7000BasicDisplayWndInfo;
        private AdvancedGeneralSetting ds7000AdvancedGeneralInfo;
        private AdvancedDisplaySetting ds7000AdvancedDisplayInfo;
        private SecuritySetting ds7000SecurityInfo;
        private AuthorProfileList ds7000AuthorProfileInfo;
        private DeviceInformationManager.WorktypeListWndData ds7000WorkytpeWndInfo;
        private DeviceInformationManager.FolderPropertyListWithWorktypeID ds7000FolderInfo;
        private DictationSetting ds7000DictationInfo;
        private FunctionButtonSetting ds7000FunctionButtonInfo;
        private DeviceInformationManager.HandsFreeWndData ds7000HansFreeWndInfo;

        /// <summary>
        /// DS9000 settings use the same thirteen-category layout and are filled by the InitDS9000
        /// loaders.
        /// </summary>
        private BasicGeneralSetting ds9000BasicGeneralInfo;
        private BasicPlaybackSetting ds9000BasicPlaybackInfo;
        private BasicRecordingSetting ds9000BasicRecordingInfo;
        private DeviceInformationManager.BasicDisplayWndData ds9000BasicDisplayWndInfo;
        private AdvancedGeneralSetting ds9000AdvancedGeneralInfo;
        private AdvancedDisplaySetting ds9000AdvancedDisplayInfo;
        private SecuritySetting ds9000SecurityInfo;
        private AuthorProfileList ds9000AuthorProfileInfo;
        private DeviceInformationManager.WorktypeListWndData ds9000WorkytpeWndInfo;
        private DeviceInformationManager.FolderPropertyListWithWorktypeID ds9000FolderInfo;
        private DictationSetting ds9000DictationInfo;
        private FunctionButtonSetting ds9000FunctionButtonInfo;
        private DeviceInformationManager.HandsFreeWndData ds9000HansFreeWndInfo;

        /// <summary>
        /// DS9100 settings use the same thirteen-category layout and are filled by the InitDS9100
        /// loaders.
        /// </summary>
        private BasicGeneralSetting ds9100BasicGeneralInfo;
        private BasicPlaybackSetting ds9100BasicPlaybackInfo;
        private BasicRecordingSetting ds9100BasicRecordingInfo;
        private DeviceInformationManager.BasicDisplayWndData ds9100BasicDisplayWndInfo;
        private AdvancedGeneralSetting ds9100AdvancedGeneralInfo;
        private AdvancedDisplaySetting ds9100AdvancedDisplayInfo;
        private SecuritySetting ds9100SecurityInfo;
        private AuthorProfileList ds9100AuthorProfileInfo;
        private DeviceInformationManager.WorktypeListWndData ds9100WorkytpeWndInfo;
        private DeviceInformationManager.FolderPropertyListWithWorktypeID ds9100FolderInfo;
        private DictationSetting ds9100DictationInfo;
        private FunctionButtonSetting ds9100FunctionButtonInfo;
        private DeviceInformationManager.HandsFreeWndData ds9100HansFreeWndInfo;

        /// <summary>
        /// DS9500 settings use the common thirteen categories plus four extra fields declared after
        /// them.
        /// </summary>
        private BasicGeneralSetting ds9500BasicGeneralInfo;
        private BasicPlaybackSetting ds9500BasicPlaybackInfo;
        private BasicRecordingSetting ds9500BasicRecordingInfo;
        private DeviceInformationManager.BasicDisplayWndData ds9500BasicDisplayWndInfo;
        private AdvancedGeneralSetting ds9500AdvancedGeneralInfo;
        private AdvancedDisplaySetting ds9500AdvancedDisplayInfo;
        private SecuritySetting ds9500SecurityInfo;
        private AuthorProfileList ds9500AuthorProfileInfo;
        private DeviceInformationManager.WorktypeListWndData ds9500WorkytpeWndInfo;
        private DeviceInformationManager.FolderPropertyListWithWorktypeID ds9500FolderInfo;
        private DictationSetting ds9500DictationInfo;
        private FunctionButtonSetting ds9500FunctionButtonInfo;
        private DeviceInformationManager.HandsFreeWndData ds9500HansFreeWndInfo;
        /// <summary>
        /// Categories that only the DS9500 group carries: wireless download, network list, advanced
        /// mail and basic email.
        /// </summary>
        private AdvancedWirelessDownload ds9500AdvancedWirelessDownloadWndInfo;
        private AdvancedNetworkList ds9500AdvancedNetworkListInfo;
        private AdvancedMail ds9500AdvancedMailWndInfo;
        private BasicEmail ds9500BasicMailWndInfo;

        /// <summary>
        /// DS3500 settings use the same thirteen-category layout as DS5500.
        /// </summary>
        private BasicGeneralSetting ds3500BasicGeneralInfo;
        private BasicPlaybackSetting ds3500BasicPlaybackInfo;
        private BasicRecordingSetting ds3500BasicRecordingInfo;
        private DeviceInformationManager.BasicDisplayWndData ds3500BasicDisplayWndInfo;
        private AdvancedGeneralSetting ds3500AdvancedGeneralInfo;
        private AdvancedDisplaySetting ds3500AdvancedDisplayInfo;
        private SecuritySetting ds3500SecurityInfo;
        private AuthorProfileList ds3500AuthorProfileInfo;
        private DeviceInformationManager.WorktypeListWndData ds3500WorkytpeWndInfo;
        private DeviceInformationManager.FolderPropertyListWithWorktypeID ds3500FolderInfo;
        private DictationSetting ds3500DictationInfo;
        private FunctionButtonSetting ds3500FunctionButtonInfo;
        private DeviceInformationManager.HandsFreeWndData ds3500HansFreeWndInfo;

        /// <summary>
        /// DS2400 and the similar groups below keep a DeviceBasicData plus general, recording and
        /// display data. They hold no playback, advanced, author, worktype or folder fields.
        /// </summary>
        private DeviceInformationManager.DeviceBasicData ds2400BasicInfo;
        private BasicGeneralSetting ds2400BasicGeneralInfo;
        private BasicRecordingSetting ds2400BasicRecordingSetting;
        private DeviceInformationManager.BasicDisplayWndData ds2400BasicDisplayWndInfo;

        private DeviceInformationManager.DeviceBasicData ds2500BasicInfo;
        private BasicGeneralSetting ds2500BasicGeneralInfo;
        private BasicRecordingSetting ds2500BasicRecordingSetting;
        private DeviceInformationManager.BasicDisplayWndData ds2500BasicDisplayWndInfo;

        private DeviceInformationManager.DeviceBasicData ds2600BasicInfo;
        private BasicGeneralSetting ds2600BasicGeneralInfo;
        private BasicRecordingSetting ds2600BasicRecordingSetting;
        private DeviceInformationManager.BasicDisplayWndData ds2600BasicDisplayWndInfo;

        private DeviceInformationManager.DeviceBasicData ds2700BasicInfo;
        private BasicGeneralSetting ds2700BasicGeneralInfo;
        private BasicRecordingSetting ds2700BasicRecordingSetting;
        private DeviceInformationManager.BasicDisplayWndData ds2700BasicDisplayWndInfo;

        private DeviceInformationManager.DeviceBasicData ds2800BasicInfo;
        private BasicGeneralSetting ds2800BasicGeneralInfo;
        private BasicRecordingSetting ds2800BasicRecordingSetting;
        private DeviceInformationManager.BasicDisplayWndData ds2800BasicDisplayWndInfo;

        /// <summary>
        /// Each of these models keeps a single DirectrecConfigurationInfo, which its private InitDR
        /// loader fills.
        /// </summary>
        private DirectrecConfigurationInfo dr1200ConfigurationInfo;
        private DirectrecConfigurationInfo dr2100ConfigurationInfo;
        private DirectrecConfigurationInfo dr2200ConfigurationInfo;
        private DirectrecConfigurationInfo dr2300ConfigurationInfo;

        /// <summary>
        /// Each of these models pairs a DirectrecConfigurationInfo with a RecordingSetting.
        /// </summary>
        private DirectrecConfigurationInfo RM4000PConfigurationInfo;
        private RecordingSetting RM4000PRecordingSetting;
        private DirectrecConfigurationInfo RM4015PConfigurationInfo;
        private RecordingSetting RM4015PRecordingSetting;
        private DirectrecConfigurationInfo RM4010PConfigurationInfo;
        private RecordingSetting RM4010PRecordingSetting;
        private DirectrecConfigurationInfo RM4100SConfigurationInfo;
        private RecordingSetting RM4100SRecordingSetting;
        private DirectrecConfigurationInfo RM4110SConfigurationInfo;
        private RecordingSetting RM4110SRecordingSetting;

        /// <summary>
        /// Destination Country, exposed through DeviceDestination.
        /// </summary>
        private Country deviceDestination;

        /// <summary>
        /// Fixed user ID strings, one per model in the group above.
        /// </summary>
        private const string USER_ID_RM4000P = "RM_4000P";
        private const string USER_ID_RM4015P = "RM_4015P";
        private const string USER_ID_RM4010P = "RM_4010P";
        private const string USER_ID_RM4100S = "RM_4100S";
        private const string USER_ID_RM4110S = "RM_4110S";
        /// <summary>
        /// Upper bounds on author and worktype entries. The DS7000, DS9000, DS9100 and DS9500
        /// variants allow 20 worktypes instead of the general limit of 10.
        /// </summary>
        private const int authorIDMaxCount = 10;
        private const int worktypeIDMaxCount = 10;
        private const int worktypeIDMaxCountForDS7000 = 20;
        private const int worktypeIDMaxCountForDS9000 = 20;
        private const int worktypeIDMaxCountForDS9100 = 20;
        private const int worktypeIDMaxCountForDS9500 = 20;
        /// <summary>
        /// Inclusive ranges with their defaults. Cue/review speed runs 1 to 5 with default 3.
        /// Contrast runs 1 to 12 with default 6. Priority, further down, runs 0 to 15 with default
        /// 7. Each default lies inside its own range.
        /// </summary>
        private const int cueReviewSpeedMinValue = 1;
        private const int cueReviewSpeedMaxValue = 5;
        private const int contrastMinValue = 1;
        private const int contrastMaxValue = 12;
        private const int priorityMinValue = 0;
        private const int priorityMaxValue = 15;
        private const string ds2400DefaultAuthorID = "DS2400";
        private const int cueReviewSpeedDefaultValue = 3;
        private const int contrastDefaultValue = 6;
        /// <summary>
        /// Counts used for folders (7), PIN authentication (5) and function buttons (3).
        /// </summary>
        private const int folderMaxNum = 7;
        private const int pinAuthenticationDefaultCount = 5;
        private const int functionButtonNum = 3;
        private const int priorityLevalDefaultValue = 7;
        /// <summary>
        /// Maximum lengths, in characters, for author IDs and worktype IDs. Both are 16.
        /// </summary>
        private const int authorIDMaxLength = 16;
        private const int worktypeIDMaxLength = 16;

        /// <summary>
        /// Plain get/set over deviceDestination. The setter accepts any value and has no side
        /// effects.
        /// </summary>
        public Country DeviceDestination
        {
            get { return deviceDestination; }
            set { deviceDestination = value; }
        }

        /// <summary>
        /// Readonly field initializers run before the constructor body, so every display name below
        /// is already resolved when the constructor adds the names as dictionary keys.
        /// </summary>
        private readonly string _deviceNameDS7000 = Glossary.GetString(2261);
        private readonly string _deviceNameDS5500 = Glossary.GetString(2444);
        private readonly string _deviceNameDS5000 = Glossary.GetString(1343);
        private readonly string _deviceNameDS3400 = Glossary.GetString(2198);
        private readonly string _deviceNameDS2800 = Glossary.GetString(2239);
        private readonly string _deviceNameDS2700 = Glossary.GetString(3024);
        private readonly string _deviceNameDS2600 = Glossary.GetString(3022);
        private readonly string _deviceNameDS2500 = Glossary.GetString(2263);
        private readonly string _deviceNameDS2400 = Glossary.GetString(2140);
        private readonly string _deviceNameDR2300 = Glossary.GetString(2265);
        private readonly string _deviceNameDR2200 = Glossary.GetString(2266);
        private readonly string _deviceNameDR2100 = Glossary.GetString(2267);
        private readonly string _deviceNameDR1200 = Glossary.GetString(2268);
        private readonly string _deviceNameRM4000P = Glossary.GetString(2509);
        private readonly string _deviceNameRM4015P = Glossary.GetString(2507);
        private readonly string _deviceNameRM4010P = Glossary.GetString(2508);
        private readonly string _deviceNameRM4100S = Glossary.GetString(2506);
        private readonly string _deviceNameRM4110S = Glossary.GetString(2505);

        /// <summary>
        /// Builds the name-to-model lookup. Dictionary.Add throws ArgumentException on a repeated
        /// key, so construction fails if any two Glossary names used here resolve to the same text.
        /// </summary>
        public DeviceInformationManager()
        {
            // The controller is fetched once and kept for the instance's lifetime.
            _deviceManager = DeviceController.GetInstance();
            // Starts empty. Nothing in the constructor adds entries.
            _dicVirtualDevice = new Dictionary<string, Device>();
            _dicDeviceNameDeviceModel = new Dictionary<string, DeviceModel>();
            // Insertion order only affects enumeration order; lookups by name are unaffected.
            _dicDeviceNameDeviceModel.Add(_deviceNameDS9500, DeviceModel.DS9500);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS9100, DeviceModel.DS9100);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS9000, DeviceModel.DS9000);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS7000, DeviceModel.DS7000);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS5500, DeviceModel.DS5500);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS5000, DeviceModel.DS5000);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS3500, DeviceModel.DS3500);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS3400, DeviceModel.DS3400);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS2800, DeviceModel.DS2400);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS2500, DeviceModel.DS2400);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS2700, DeviceModel.DS2700);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS2600, DeviceModel.DS2600);
            _dicDeviceNameDeviceModel.Add(_deviceNameDS2400, DeviceModel.DS2400);
            _dicDeviceNameDeviceModel.Add(_deviceNameDR2300, DeviceModel.DR2300);
            _dicDeviceNameDeviceModel.Add(_deviceNameDR2200, DeviceModel.DR2200);
            _dicDeviceNameDeviceModel.Add(_deviceNameDR2100, DeviceModel.DR2100);
            _dicDeviceNameDeviceModel.Add(_deviceNameDR1200, DeviceModel.DR1200);
            _dicDeviceNameDeviceModel.Add(_deviceNameRM4000P, DeviceModel.RM4000P);
            _dicDeviceNameDeviceModel.Add(_deviceNameRM4010P, DeviceModel.RM4010P);
            _dicDeviceNameDeviceModel.Add(_deviceNameRM4015P, DeviceModel.RM4015P);
            _dicDeviceNameDeviceModel.Add(_deviceNameRM4100S, DeviceModel.RM4100S);
            _dicDeviceNameDeviceModel.Add(_deviceNameRM4110S, DeviceModel.RM4110S);
        }

        /// <summary>
        /// Each DR model has one category, so its AllData method only forwards to the configuration
        /// loader. Both layers are private to this class.
        /// </summary>
        private void InitDR2300AllData()
        {
            InitDR2300ConfigurationInfo();
        }

        /// <summary>
        /// Passes the DR2300 name and its field by ref, so the helper's result replaces
        /// dr2300ConfigurationInfo.
        /// </summary>
        private void InitDR2300ConfigurationInfo()
        {
            GetInitDRConfigurationInfo(_deviceNameDR2300, ref dr2300ConfigurationInfo);
        }

        private void InitDR2200AllData()
        {
            InitDR2200ConfigurationInfo();
        }

        private void InitDR2200ConfigurationInfo()
        {
            // Same pattern as DR2300, applied to dr2200ConfigurationInfo.
            GetInitDRConfigurationInfo(_deviceNameDR2200, ref dr2200ConfigurationInfo);
        }

        private void InitDR2100AllData()
        {
            InitDR2100ConfigurationInfo();
        }

        private void InitDR2100ConfigurationInfo()
        {
            // Same pattern, applied to dr2100ConfigurationInfo.
            GetInitDRConfigurationInfo(_deviceNameDR2100, ref dr2100ConfigurationInfo);
        }

        private void InitDR1200AllData()
        {
            InitDR1200ConfigurationInfo();
        }

        private void InitDR1200ConfigurationInfo()
        {
            // Same pattern, applied to dr1200ConfigurationInfo.
            GetInitDRConfigurationInfo(_deviceNameDR1200, ref dr1200ConfigurationInfo);
        }

        /// <summary>
        /// Loads all DS5500 categories in sequence, each into its own ds5500 field. If a loader
        /// throws, the categories after it keep their previous values.
        /// </summary>
        public void InitDS5500AllData()
        {
            InitDS5500BasicGeneralSetting();
            InitDS5500BasicPlaybackSetting();
            InitDS5500BasicRecordingSetting();
            InitDS5500BasicDisplayWndData();
            InitDS5500AdvancedGeneralSetting();
            InitDS5500AdvancedDisplaySetting();
            // Security has no separate public DS5500 loader. It is loaded here directly, so
            // refreshing it alone means calling GetInitSecuritySetting with the same arguments.
            GetInitSecuritySetting(_deviceNameDS5500, ref ds5500SecurityInfo, false);
            InitDS5500AuthorProfileList();
            InitDS5500WorktypeList();
            InitDS5500FolderPropertList();
            InitDS5500DictationSetting();
            InitDS5500FunctionButtonSetting();
            InitDS5500HandsFreeSetting();
        }

        /// <summary>
        /// Each DS5500 loader passes the display name, its field by ref and false. That call shape
        /// is the same for every DS loader shown.
        /// </summary>
        public void InitDS5500BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS5500, ref ds5500BasicGeneralInfo, false);
        }

        public void InitDS5500BasicPlaybackSetting()
        {
            GetInitBasicPlaybackSetting(_deviceNameDS5500, ref ds5500BasicPlaybackInfo, false);
        }

        public void InitDS5500BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS5500, ref ds5500BasicRecordingInfo, false);
        }

        public void InitDS5500BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS5500, ref ds5500BasicDisplayWndInfo, false);
        }

        public void InitDS5500AdvancedGeneralSetting()
        {
            GetInitAdvancedGeneralSetting(_deviceNameDS5500, ref ds5500AdvancedGeneralInfo, false);
        }

        public void InitDS5500AdvancedDisplaySetting()
        {
            GetInitAdvancedDisplaySetting(_deviceNameDS5500, ref ds5500AdvancedDisplayInfo, false);
        }

        public void InitDS5500AuthorProfileList()
        {
            GetInitAuthorProfileList(_deviceNameDS5500, ref ds5500AuthorProfileInfo, false);
        }

        /// <summary>
        /// Fills ds5500WorkytpeWndInfo, the worktype list data for this model.
        /// </summary>
        public void InitDS5500WorktypeList()
        {
            GetInitWorktypeList(_deviceNameDS5500, ref ds5500WorkytpeWndInfo, false);
        }

        public void InitDS5500FolderPropertList()
        {
            // Fills ds5500FolderInfo, the folder properties grouped with worktype IDs.
            GetInitFolderPropertList(_deviceNameDS5500, ref ds5500FolderInfo, false);
        }

        public void InitDS5500DictationSetting()
        {
            GetInitDictationSetting(_deviceNameDS5500, ref ds5500DictationInfo, false);
        }

        public void InitDS5500FunctionButtonSetting()
        {
            GetInitFunctionButtonSetting(_deviceNameDS5500, ref ds5500FunctionButtonInfo, false);
        }

        public void InitDS5500HandsFreeSetting()
        {
            GetInitHandsFreeSetting(_deviceNameDS5500, ref ds5500HansFreeWndInfo, false);
        }

        /// <summary>
        /// DS7000 counterpart of InitDS5500AllData, using the same sequence and the same false
        /// argument throughout.
        /// </summary>
        public void InitDS7000AllData()
        {
            InitDS7000BasicGeneralSetting();
            InitDS7000BasicPlaybackSetting();
            InitDS7000BasicRecordingSetting();
            InitDS7000BasicDisplayWndData();
            InitDS7000AdvancedGeneralSetting();
            InitDS7000AdvancedDisplaySetting();
            // As with DS5500, security is loaded inline rather than through its own InitDS7000
            // method.
            GetInitSecuritySetting(_deviceNameDS7000, ref ds7000SecurityInfo, false);
            InitDS7000AuthorProfileList();
            InitDS7000WorktypeList();
            InitDS7000FolderPropertList();
            InitDS7000DictationSetting();
            InitDS7000FunctionButtonSetting();
            InitDS7000HandsFreeSetting();
        }

        public void InitDS7000BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS7000, ref ds7000BasicGeneralInfo, false);
        }

        public void InitDS7000BasicPlaybackSetting()
        {
            GetInitBasicPlaybackSetting(_deviceNameDS7000, ref ds7000BasicPlaybackInfo, false);
        }

        public void InitDS7000BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS7000, ref ds7000BasicRecordingInfo, false);
        }

        public void InitDS7000BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS7000, ref ds7000BasicDisplayWndInfo, false);
        }

        public void InitDS7000AdvancedGeneralSetting()
        {
            GetInitAdvancedGeneralSetting(_deviceNameDS7000, ref ds7000AdvancedGeneralInfo, false);
        }

        public void InitDS7000AdvancedDisplaySetting()
        {
            GetInitAdvancedDisplaySetting(_deviceNameDS7000, ref ds7000AdvancedDisplayInfo, false);
        }

        public void InitDS7000AuthorProfileList()
        {
            GetInitAuthorProfileList(_deviceNameDS7000, ref ds7000AuthorProfileInfo, false);
        }

        public void InitDS7000WorktypeList()
        {
            // Fills ds7000WorkytpeWndInfo. For this model the worktype limit constant is 20.
            GetInitWorktypeList(_deviceNameDS7000, ref ds7000WorkytpeWndInfo, false);
        }

        public void InitDS7000FolderPropertList()
        {
            GetInitFolderPropertList(_deviceNameDS7000, ref ds7000FolderInfo, false);
        }

        public void InitDS7000DictationSetting()
        {
            GetInitDictationSetting(_deviceNameDS7000, ref ds7000DictationInfo, false);
        }

        public void InitDS7000FunctionButtonSetting()
        {
            GetInitFunctionButtonSetting(_deviceNameDS7000, ref ds7000FunctionButtonInfo, false);
        }

        public void InitDS7000HandsFreeSetting()
        {
            GetInitHandsFreeSetting(_deviceNameDS7000, ref ds7000HansFreeWndInfo, false);
        }

        /// <summary>
        /// DS9000 counterpart of InitDS5500AllData. It writes only ds9000 fields.
        /// </summary>
        public void InitDS9000AllData()
        {
            InitDS9000BasicGeneralSetting();
            InitDS9000BasicPlaybackSetting();
            InitDS9000BasicRecordingSetting();
            InitDS9000BasicDisplayWndData();
            InitDS9000AdvancedGeneralSetting();
            InitDS9000AdvancedDisplaySetting();
            // Security for DS9000 is loaded inline, following the same pattern as the other
            // models.
            GetInitSecuritySetting(_deviceNameDS9000, ref ds9000SecurityInfo, false);
            InitDS9000AuthorProfileList();
            InitDS9000WorktypeList();
            InitDS9000FolderPropertList();
            InitDS9000DictationSetting();
            InitDS9000FunctionButtonSetting();
            InitDS9000HandsFreeSetting();
        }

        public void InitDS9000BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS9000, ref ds9000BasicGeneralInfo, false);
        }

        public void InitDS9000BasicPlaybackSetting()
        {
            GetInitBasicPlaybackSetting(_deviceNameDS9000, ref ds9000BasicPlaybackInfo, false);
        }

        public void InitDS9000BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS9000, ref ds9000BasicRecordingInfo, false);
        }

        public void InitDS9000BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS9000, ref ds9000BasicDisplayWndInfo, false);
        }

        public void InitDS9000AdvancedGeneralSetting()
        {
            GetInitAdvancedGeneralSetting(_deviceNameDS9000, ref ds9000AdvancedGeneralInfo, false);
        }

        public void InitDS9000AdvancedDisplaySetting()
        {
            GetInitAdvancedDisplaySetting(_deviceNameDS9000, ref ds9000AdvancedDisplayInfo, false);
        }

        public void InitDS9000AuthorProfileList()
        {
            GetInitAuthorProfileList(_deviceNameDS9000, ref ds9000AuthorProfileInfo, false);
        }

        public void InitDS9000WorktypeList()
        {
            // Fills ds9000WorkytpeWndInfo. For this model the worktype limit constant is 20.
            GetInitWorktypeList(_deviceNameDS9000, ref ds9000WorkytpeWndInfo, false);
        }

        public void InitDS9000FolderPropertList()
        {
            GetInitFolderPropertList(_deviceNameDS9000, ref ds9000FolderInfo, false);
        }

        public void InitDS9000DictationSetting()
        {
            GetInitDictationSetting(_deviceNameDS9000, ref ds9000DictationInfo, false);
        }

        public void InitDS9000FunctionButtonSetting()
        {
            GetInitFunctionButtonSetting(_deviceNameDS9000, ref ds9000FunctionButtonInfo, false);
        }

        public void InitDS9000HandsFreeSetting()
        {
            GetInitHandsFreeSetting(_deviceNameDS9000, ref ds9000HansFreeWndInfo, false);
        }

        /// <summary>
        /// DS9100 counterpart of InitDS5500AllData. It runs the same thirteen steps in the same
        /// sequence.
        /// </summary>
        public void InitDS9100AllData()
        {
            InitDS9100BasicGeneralSetting();
            InitDS9100BasicPlaybackSetting();
            InitDS9100BasicRecordingSetting();
            InitDS9100BasicDisplayWndData();
            InitDS9100AdvancedGeneralSetting();
            InitDS9100AdvancedDisplaySetting();
            // Security for DS9100 is loaded inline, following the same pattern as the other
            // models.
            GetInitSecuritySetting(_deviceNameDS9100, ref ds9100SecurityInfo, false);
            InitDS9100AuthorProfileList();
            InitDS9100WorktypeList();
            InitDS9100FolderPropertList();
            InitDS9100DictationSetting();
            InitDS9100FunctionButtonSetting();
            InitDS9100HandsFreeSetting();
        }

        public void InitDS9100BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS9100, ref ds9100BasicGeneralInfo, false);
        }

        public void InitDS9100BasicPlaybackSetting()
        {
            GetInitBasicPlaybackSetting(_deviceNameDS9100, ref ds9100BasicPlaybackInfo, false);
        }

        public void InitDS9100BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS9100, ref ds9100BasicRecordingInfo, false);
        }

        public void InitDS9100BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS9100, ref ds9100BasicDisplayWndInfo, false);
        }

        public void InitDS9100AdvancedGeneralSetting()
        {
            GetInitAdvancedGeneralSetting(_deviceNameDS9100, ref ds9100AdvancedGeneralInfo, false);
        }

        public void InitDS9100AdvancedDisplaySetting()
        {
            GetInitAdvancedDisplaySetting(_deviceNameDS9100, ref ds9100AdvancedDisplayInfo, false);
        }

        public void InitDS9100AuthorProfileList()
        {
            GetInitAuthorProfileList(_deviceNameDS9100, ref ds9100AuthorProfileInfo, false);
        }

        public void InitDS9100WorktypeList()
        {
            // Fills ds9100WorkytpeWndInfo. For this model the worktype limit constant is 20.
            GetInitWorktypeList(_deviceNameDS9100, ref ds9100WorkytpeWndInfo, false);
        }

        public void InitDS9100FolderPropertList()
        {
            GetInitFolderPropertList(_deviceNameDS9100, ref ds9100FolderInfo, false);
        }

        /// <summary>
        /// Fills ds9100DictationInfo by passing the DS9100 display name and the field by ref to the
        /// shared dictation helper.
        /// </summary>
        public void InitDS9100DictationSetting()
        {
            GetInitDictationSetting(_deviceNameDS9100, ref ds9100DictationInfo, false);
        }
    }
}
