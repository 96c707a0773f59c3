/*
 * Builds the core of the device settings control. It keeps the connected devices, recognised by
 * their model name, and a table of settings pages for each model; pages are created on demand and
 * looked up by subcategory name. SetControls picks a device to select and fills the model combo
 * boxes, and choosing a model builds its tree, whose node tags name the page to show. Toolbar
 * actions then load from, write to or reset the device through those pages; RecMic pages are
 * written first and then transferred together. The controller's connection events keep the device
 * list current until CloseProcessing unsubscribes, and settings files can be imported into and
 * exported from the pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;

    /// <summary>
    /// デバイス設定UC：機種ごとのページ表、接続中のデバイス、ツールバー
    /// </summary>
    public partial class DeviceSettingUC : SettingUC
    {
        #region 定数
        /// <summary>DS-7000 のモデル名（カスタムファームウェアの確認に使う）</summary>
        private const string ds7000ModelName = Device.ModelNameDS7000;
        /// <summary>RS31 の設定名</summary>
        private const string rs31ModelName = Device.ModelNameRS31;
        /// <summary>RS27/RS28 の設定名（両機種で一つ）</summary>
        private const string rs27ModelName = Device.ModelNameRS27_28;
        #endregion

        #region コントロール
        private System.ComponentModel.IContainer components = null;
        private Panel pnlDeviceList;
        private ToolStrip toolStripDCP;
        private ToolStripSeparator toolStripSeparator1;
        private ComboBox cboDeviceCategory;
        private ToolStrip tspEdit;
        private ToolStripDropDownButton tsrddbLoad;
        private ToolStripMenuItem loadOnlyPageButtonItem;
        private ToolStripMenuItem loadAllPageButtonItem;
        private ToolStripDropDownButton tsrddbUpdate;
        private ToolStripMenuItem updateOnlyPageButtonItem;
        private ToolStripMenuItem updateAllPageButtonItem;
        private ToolStripDropDownButton tsrddbReset;
        private ToolStripMenuItem resetOnlyPageButtonItem;
        private ToolStripMenuItem resetAllPageButtonItem;
        private ToolStripSeparator tsrdSeparaterDS5000;
        private ToolStripButton tsrdbtnSetJobNumber;
        private ToolStripButton tsrdbtnLoad;
        private ToolStripButton tsrdbtnUpdate;
        private ToolStripButton tsrdbtnReset;
        private ToolStripButton tsrdbtnImport;
        private ToolStripButton tsrdbtnExport;
        private Button btnImport;
        private Panel panelButton;
        private Button btnExport;
        private Panel pnlDeviceCategory;
        #endregion

        #region 機種ごとのページ表（キーはサブカテゴリ名、値は作成前は null）
        /// <summary>
        /// Keys are subcategory enum names. A missing or null entry means the page has not been
        /// created yet, so the Hashtable indexer returns null for it rather than throwing.
        /// </summary>
        private Hashtable _hstDS9500 = new Hashtable();
        private Hashtable _hstDS9000 = new Hashtable();
        private Hashtable _hstDS9100 = new Hashtable();
        private Hashtable _hstDS7000 = new Hashtable();
        private Hashtable _hstDS5500 = new Hashtable();
        private Hashtable _hstDS5000 = new Hashtable();
        private Hashtable _hstDS3500 = new Hashtable();
        private Hashtable _hstDS3400 = new Hashtable();
        private Hashtable _hstDS2400 = new Hashtable();
        private Hashtable _hstDS2600 = new Hashtable();
        private Hashtable _hstDS2700 = new Hashtable();
        /// <summary>
        /// The RecMic/DirectRec tables are reached through GetRecMicHashtable rather than by field
        /// name.
        /// </summary>
        private Hashtable _hstPageDR2300 = new Hashtable();
        private Hashtable _hstPageDR2200 = new Hashtable();
        private Hashtable _hstPageDR2100 = new Hashtable();
        private Hashtable _hstPageDR1200 = new Hashtable();
        private Hashtable _hstPageRM4110S = new Hashtable();
        private Hashtable _hstPageRM4100S = new Hashtable();
        private Hashtable _hstPageRM4015P = new Hashtable();
        private Hashtable _hstPageRM4010P = new Hashtable();
        private Hashtable _hstPageRM4000P = new Hashtable();
        /// <summary>
        /// Each foot switch model has its own table. The pedal page each table holds is also kept
        /// in _ucPedalCustomize, which always points at the most recently created one.
        /// </summary>
        private Hashtable _hstFootSwitchRS27 = new Hashtable();
        private Hashtable _hstFootSwitchRS28 = new Hashtable();
        private Hashtable _hstFootSwitchRS31 = new Hashtable();

        /// <summary>RecMic/DirectRec の機種ごとのページ（作成前は null）</summary>
        private Dictionary<DeviceType, DeviceDirectrecCustomizeDetailUC> _dicDevTypeDirectrecCustomize = new Dictionary<DeviceType, DeviceDirectrecCustomizeDetailUC>();
        /// <summary>
        /// These hold the same instances as the RecMic page tables, keyed by type so load, update
        /// and reset can reach a page without casting. The Dictionary indexer throws for a type
        /// whose page was never created, which is why CreateAllPageDataRecmic runs before it is
        /// used.
        /// </summary>
        private Dictionary<DeviceType, DeviceDirectrecRecordingDeatilUC> _dicDevTypeDirectrecRecording = new Dictionary<DeviceType, DeviceDirectrecRecordingDeatilUC>();
        private Dictionary<DeviceType, DeviceDirectrecDirectrecAppDetailUC> _dicDevTypeDirectrecDirectrecApp = new Dictionary<DeviceType, DeviceDirectrecDirectrecAppDetailUC>();

        /// <summary>フットスイッチのペダル設定ページ（表示中のフットスイッチのもの）</summary>
        private SettingDetailUC _ucPedalCustomize;
        #endregion

        #region 状態
        /// <summary>設定を変更した機種</summary>
        private ArrayList _arrEditDeviceList = new ArrayList();
        /// <summary>選択機種のオプション設定</summary>
        private CfgDvDevice cacheDeviceData;
        /// <summary>接続中のデバイス</summary>
        private List<Device> deviceList = new List<Device>();
        /// <summary>レコーダーの機種名（DeviceType の値の順）</summary>
        private List<string> selectDeviceNamelist;
        /// <summary>RecMic/DirectRec の機種名（DeviceType の値 - 200 の順）</summary>
        private List<string> _recMicNameList;
        /// <summary>フットスイッチの機種名（DeviceType の値 - 300 の順）</summary>
        private List<string> footSwitchNameList;
        /// <summary>機種コンボボックスで選んだ機種（未選択は MarkVoiceRecorder）</summary>
        private DeviceType _selectedMelonDevice = DeviceType.MarkVoiceRecorder;
        /// <summary>ジョブ番号設定ダイアログ</summary>
        private JobNumberSettingDialog dlgJobNumber;
        /// <summary>既定で選択するデバイス</summary>
        private Device defaultSelectedDevice;
        /// <summary>デバイスツリーの先頭のデバイスを返すデリゲート</summary>
        private GetDeviceTreeTopDevice GetTopDevice;
        /// <summary>オプションダイアログから開かれたかどうか</summary>
        private bool optionDialog = true;
        #endregion

        #region イベント
        /// <summary>選択機種が変わった</summary>
        public event ChangeSelectDevice ChangeSelectDeviceType;
        /// <summary>ステータスバーに表示する文字列</summary>
        public event SetStatusLabel SetStatusLebelString;
        /// <summary>タイトルに表示する機種名（カスタマイズツールのとき）</summary>
        public event ChangeTitleInfomation ChangeTitle;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceSettingUC()
        {
            InitializeComponent();

            // Both managers live as long as the control; CloseProcessing deletes the import
            // temporary file.
            devInfoManager = new DeviceInformationManager();
            importTempFileManager = new TemporaryFileManager("DeviceSettingImport");
            _arrOverwriteDeviceList = new ArrayList();
            _loadedDeviceList = new HashSet<DeviceType>();

            // The name lists must exist before GetDeviceName or GetDeviceType is used.
            // CreateDeviceList also subscribes to connection events, which stay attached until
            // CloseProcessing removes them.
            CreateDeviceNameList();
            CreateDeviceHash();
            CreateSubCategoryHash();
            CreateDeviceList();
        }

        #region プロパティ
        /// <summary>デバイス情報管理</summary>
        public DeviceInformationManager DeviceInfoManager
        {
            get { return devInfoManager; }
        }

        /// <summary>デバイスカスタマイズツールから使われているかどうか</summary>
        public bool IsDeviceCustomizationTool
        {
            get { return deviceCustomizationTool; }
            set { deviceCustomizationTool = value; }
        }

        /// <summary>オプションダイアログ経由かどうか</summary>
        internal bool isOptionDialog
        {
            get { return optionDialog; }
            set { optionDialog = value; }
        }

        /// <summary>既定で選択するデバイス</summary>
        public Device DefaultSelectedDevice
        {
            // SetControls reads this as its first choice of device to select. When it is null, the
            // tree's top device and then the first connected device are tried.
            set { defaultSelectedDevice = value; }
        }

        /// <summary>デバイスツリーの先頭のデバイスを返すデリゲート</summary>
        public GetDeviceTreeTopDevice TopDevice
        {
            // SetControls calls this delegate only when no default device was given.
            set { GetTopDevice = value; }
        }
        #endregion

        #region 機種名と機種
        /// <summary>
        /// 機種名の一覧を作る。機種名はオプション設定の機種名（デバイス情報管理と同じ文言）。
        /// </summary>
        private void CreateDeviceNameList()
        {
            // Each list's order is its index mapping. A recorder name's index equals its
            // DeviceType value, a RecMic name's index is its offset from DR2300, and a foot switch
            // name's index is its offset from RS31. Reordering an entry therefore changes which
            // model it names in GetDeviceName and GetDeviceType.
            selectDeviceNamelist = new List<string>
            {
                Glossary.GetString(3020), Glossary.GetString(3021), Glossary.GetString(3023), Glossary.GetString(2261),
                Glossary.GetString(2444), Glossary.GetString(1343), Glossary.GetString(2262), Glossary.GetString(2198),
                Glossary.GetString(2239), Glossary.GetString(3024), Glossary.GetString(3022), Glossary.GetString(2263),
                Glossary.GetString(2140),
            };
            _recMicNameList = new List<string>
            {
                Glossary.GetString(2265), Glossary.GetString(2266), Glossary.GetString(2267), Glossary.GetString(2268),
                Glossary.GetString(2505), Glossary.GetString(2506), Glossary.GetString(2507), Glossary.GetString(2508),
                Glossary.GetString(2509),
            };
            footSwitchNameList = new List<string> { Glossary.GetString(3017), Glossary.GetString(3019), Glossary.GetString(3018) };
        }

        /// <summary>機種の名前（一覧にない機種は空文字列）</summary>
        private string GetDeviceName(DeviceType type)
        {
            // Tries the recorder list, then RecMic, then foot switch, each time checking that the
            // value lies inside that list. For example, RS31 plus 1 gives foot switch index 1, the
            // second name. A value outside every list yields an empty string.
            int value = (int)type;
            if (value >= (int)DeviceType.DS9500 && value < selectDeviceNamelist.Count)
            {
                return selectDeviceNamelist[value];
            }
            if (value > (int)DeviceType.MarkDirectrec && value - (int)DeviceType.DR2300 < _recMicNameList.Count)
            {
                return _recMicNameList[value - (int)DeviceType.DR2300];
            }
            if (value > (int)DeviceType.MarkFootSwitch && value - (int)DeviceType.RS31 < footSwitchNameList.Count)
            {
                return footSwitchNameList[value - (int)DeviceType.RS31];
            }
            return "";
        }

        /// <summary>名前の機種（一覧にない名前は MarkVoiceRecorder）</summary>
        private DeviceType GetDeviceType(string name)
        {
            // This is the inverse of GetDeviceName. IndexOf compares whole strings with default
            // equality, so a name that differs only in case falls through to MarkVoiceRecorder.
            // Lists are tried in the same order as in GetDeviceName.
            int index = selectDeviceNamelist.IndexOf(name);
            if (index >= 0)
            {
                return (DeviceType)index;
            }
            index = _recMicNameList.IndexOf(name);
            if (index >= 0)
            {
                return (DeviceType)((int)DeviceType.DR2300 + index);
            }
            index = footSwitchNameList.IndexOf(name);
            if (index >= 0)
            {
                return (DeviceType)((int)DeviceType.RS31 + index);
            }
            return DeviceType.MarkVoiceRecorder;
        }

        /// <summary>機種のデバイスが返すモデル名</summary>
        internal static string[] GetModelNames(DeviceType type)
        {
            // Several types accept more than one model name, such as the DS5000 or RS31 variants;
            // GetTargetDeviceType relies on these arrays to recognise a device. Types not listed
            // get an empty array and so never match.
            switch (type)
            {
                case DeviceType.DS9500: return new[] { Device.ModelNameDS9500 };
                case DeviceType.DS9000: return new[] { Device.ModelNameDS9000 };
                case DeviceType.DS9100: return new[] { Device.ModelNameDS9100 };
                case DeviceType.DS7000: return new[] { Device.ModelNameDS7000 };
                case DeviceType.DS5500: return new[] { Device.ModelNameDS5500 };
                case DeviceType.DS5000: return new[] { Device.ModelNameDS5000, Device.ModelNameDS5000iD };
                case DeviceType.DS3500: return new[] { Device.ModelNameDS3500 };
                case DeviceType.DS3400: return new[] { Device.ModelNameDS3400 };
                case DeviceType.DS2800: return new[] { "DS-2800" };
                case DeviceType.DS2700: return new[] { Device.ModelNameDS2700 };
                case DeviceType.DS2600: return new[] { Device.ModelNameDS2600 };
                case DeviceType.DS2500: return new[] { "DS-2500" };
                case DeviceType.DS2400: return new[] { "DS-2400" };
                case DeviceType.DR2300: return new[] { Device.ModelNameDR2300 };
                case DeviceType.DR2200: return new[] { Device.ModelNameDR2200 };
                case DeviceType.DR2100: return new[] { Device.ModelNameDR2100 };
                case DeviceType.DR1200: return new[] { Device.ModelNameDR1200 };
                case DeviceType.RM4110S: return new[] { Device.ModelNameRM4110S, Device.ModelNameRM4110N };
                case DeviceType.RM4100S: return new[] { Device.ModelNameRM4100S };
                case DeviceType.RM4015P: return new[] { Device.ModelNameRM4015P };
                case DeviceType.RM4010P: return new[] { Device.ModelNameRM4010P, Device.ModelNameRM4010N };
                case DeviceType.RM4000P: return new[] { Device.ModelNameRM4000P };
                case DeviceType.RS31: return new[] { Device.ModelNameRS31, Device.ModelNameRS31H, Device.ModelNameRS31N };
                case DeviceType.RS28: return new[] { Device.ModelNameRS28H, Device.ModelNameRS28N };
                case DeviceType.RS27: return new[] { Device.ModelNameRS27H, Device.ModelNameRS27N };
                default: return new string[0];
            }
        }

        /// <summary>デバイスの機種（モデル名が読めない、どの機種でもないときは false）</summary>
        private bool GetTargetDeviceType(Device targetDevice, out DeviceType targetDeviceType)
        {
            // The model name is read while the device lock is held. The lock is released before
            // the comparison, which needs only the string.
            targetDeviceType = DeviceType.MarkVoiceRecorder;
            string modelName;
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice))
            {
                if (!cs.IsEnable() || targetDevice.GetModelName(out modelName) != ResultCode.SUCCESS)
                {
                    return false;
                }
            }
            // Enum.GetValues returns values in ascending numeric order, and the first type whose
            // array contains the model name ends the search. If two types listed the same name,
            // the lower value would win.
            foreach (DeviceType type in Enum.GetValues(typeof(DeviceType)))
            {
                if (GetModelNames(type).Contains(modelName))
                {
                    targetDeviceType = type;
                    return true;
                }
            }
            return false;
        }

        /// <summary>接続中のデバイスのうち、機種に一致する最初のもの（ない場合は null）</summary>
        private Device GetTargetDevice(DeviceType targetDeviceType)
        {
            // Iterates a snapshot of the list, so an Add or Remove from the connection handler
            // during the loop does not break the enumeration. Each step reads a device's model
            // name under its lock, which is one device query per connected device until a match.
            foreach (Device device in deviceList.ToArray())
            {
                DeviceType type;
                if (GetTargetDeviceType(device, out type) && type == targetDeviceType)
                {
                    return device;
                }
            }
            return null;
        }

        /// <summary>
        /// The DR models, which use the DirectRec tree and pages (Customize, ApplicationControl).
        /// </summary>
        private bool IsRecMic1Type(DeviceType deviceType)
        {
            return deviceType == DeviceType.DR2300 || deviceType == DeviceType.DR2200 || deviceType == DeviceType.DR2100 || deviceType == DeviceType.DR1200;
        }

        /// <summary>
        /// The RM models, which use the RecMic2 tree and pages; these add a Recording page.
        /// </summary>
        private bool IsRecMic2Type(DeviceType deviceType)
        {
            return deviceType == DeviceType.RM4110S || deviceType == DeviceType.RM4100S || deviceType == DeviceType.RM4015P
                || deviceType == DeviceType.RM4010P || deviceType == DeviceType.RM4000P;
        }

        private bool IsRecMic1or2Type(DeviceType deviceType)
        {
            return IsRecMic1Type(deviceType) || IsRecMic2Type(deviceType);
        }
        #endregion

        #region 接続中のデバイス
        /// <summary>接続中のデバイスの一覧を作り、接続と切断を受け取る</summary>
        private void CreateDeviceList()
        {
            // Rebuilds deviceList from scratch. When no controller instance exists, the list stays
            // empty and no event is subscribed.
            DeviceController controller = DeviceController.GetInstance();
            deviceList.Clear();
            if (controller == null)
            {
                return;
            }
            Device[] list;
            controller.GetDeviceList(out list);
            // A null list is treated as empty. Devices whose model name cannot be read, or matches
            // no DeviceType, are left out, so the list holds only recognised models.
            foreach (Device device in list ?? new Device[0])
            {
                DeviceType type;
                if (GetTargetDeviceType(device, out type))
                {
                    deviceList.Add(device);
                }
            }
            // This subscription keeps the control referenced by the controller until
            // CloseProcessing removes it.
            controller.DeviceConnectionNotify += new DeviceController.DelegateDeviceConnectionNotify(deviceControl_DeviceConnectionNotify);
        }

        private void deviceControl_DeviceConnectionNotify(object sender, DeviceController.DeviceConnectEventArgs e)
        {
            // Connect adds the device once, and only if its model is recognised. Disconnect
            // removes it whether or not it was listed. Any other event returns before the toolbar
            // refresh.
            if (e.connectEvent == DeviceController.DeviceConnectEvent.Connect)
            {
                DeviceType type;
                if (!deviceList.Contains(e.targetDevice) && GetTargetDeviceType(e.targetDevice, out type))
                {
                    deviceList.Add(e.targetDevice);
                }
            }
            else if (e.connectEvent == DeviceController.DeviceConnectEvent.Disconnect)
            {
                deviceList.Remove(e.targetDevice);
            }
            else
            {
                return;
            }
            // The refresh is posted with BeginInvoke so it runs on the control's UI thread.
            // BeginInvoke needs a window handle, so before the handle exists the toolbar is not
            // refreshed from here.
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(SetToolButtonEnable));
            }
        }

        /// <summary>ウィンドウ終了時の処理（デバイスの通知を受け取らなくする）</summary>
        public void CloseProcessing()
        {
            // Must be called when the window closes. It detaches the handler added in
            // CreateDeviceList, whatever the controller's state, and deletes the import temporary
            // file.
            DeviceController controller = DeviceController.GetInstance();
            if (controller != null)
            {
                controller.DeviceConnectionNotify -= deviceControl_DeviceConnectionNotify;
            }
            importTempFileManager.Delete();
        }

        /// <summary>デバイスの仕向け（ハンズフリーの設定が使う）を読む</summary>
        private void GetDestinationFromDevice()
        {
            // Uses the first connected device of the selected type. A failed lock, a null link in
            // storageDev.odiDev.systemInfo.system3Info or a failed read leaves DeviceDestination
            // as it was.
            Device targetDevice = GetTargetDevice(_enumDeviceType);
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.Storage))
            {
                if (!cs.IsEnable() || targetDevice.storageDev.odiDev == null || targetDevice.storageDev.odiDev.systemInfo == null
                    || targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
                {
                    return;
                }
                FootPedalSetting footPedal;
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out footPedal) == ResultCode.SUCCESS && footPedal != null)
                {
                    devInfoManager.DeviceDestination = footPedal.DeviceDestination;
                }
            }
        }
        #endregion

        #region ページ表
        /// <summary>機種名ごとにその機種のページ表を持つ</summary>
        private void CreateDeviceHash()
        {
            // Keys are DeviceType names as produced by ToString, the same form SetTreeView parses
            // back. Hashtable.Add throws on a duplicate key, so each type may appear only once.
            _hstDevice = new Hashtable();
            _hstDevice.Add(DeviceType.DS9500.ToString(), _hstDS9500);
            _hstDevice.Add(DeviceType.DS9000.ToString(), _hstDS9000);
            _hstDevice.Add(DeviceType.DS9100.ToString(), _hstDS9100);
            _hstDevice.Add(DeviceType.DS7000.ToString(), _hstDS7000);
            _hstDevice.Add(DeviceType.DS5500.ToString(), _hstDS5500);
            _hstDevice.Add(DeviceType.DS5000.ToString(), _hstDS5000);
            _hstDevice.Add(DeviceType.DS3500.ToString(), _hstDS3500);
            _hstDevice.Add(DeviceType.DS3400.ToString(), _hstDS3400);
            // DS-2500、DS-2800 は DS-2400 のページを使う
            _hstDevice.Add(DeviceType.DS2800.ToString(), _hstDS2400);
            // Because these three keys share one table, a page created while DS2500 is selected is
            // reused for DS2400 and DS2800, and the reverse.
            _hstDevice.Add(DeviceType.DS2500.ToString(), _hstDS2400);
            _hstDevice.Add(DeviceType.DS2400.ToString(), _hstDS2400);
            _hstDevice.Add(DeviceType.DS2700.ToString(), _hstDS2700);
            _hstDevice.Add(DeviceType.DS2600.ToString(), _hstDS2600);
            foreach (DeviceType type in new[] { DeviceType.DR2300, DeviceType.DR2200, DeviceType.DR2100, DeviceType.DR1200,
                DeviceType.RM4110S, DeviceType.RM4100S, DeviceType.RM4015P, DeviceType.RM4010P, DeviceType.RM4000P })
            {
                // The RecMic/DirectRec tables come from GetRecMicHashtable, so this map and that
                // switch return the same instances.
                _hstDevice.Add(type.ToString(), GetRecMicHashtable(type));
            }
            _hstDevice.Add(DeviceType.RS31.ToString(), _hstFootSwitchRS31);
            _hstDevice.Add(DeviceType.RS28.ToString(), _hstFootSwitchRS28);
            _hstDevice.Add(DeviceType.RS27.ToString(), _hstFootSwitchRS27);
        }

        /// <summary>RecMic/DirectRec の機種のページ表（それ以外の機種は null）</summary>
        private Hashtable GetRecMicHashtable(DeviceType devType)
        {
            // Returns the table itself, so a caller that adds pages changes what _hstDevice holds
            // for that type.
            switch (devType)
            {
                case DeviceType.RM4110S: return _hstPageRM4110S;
                case DeviceType.RM4100S: return _hstPageRM4100S;
                case DeviceType.RM4015P: return _hstPageRM4015P;
                case DeviceType.RM4010P: return _hstPageRM4010P;
                case DeviceType.RM4000P: return _hstPageRM4000P;
                case DeviceType.DR2300: return _hstPageDR2300;
                case DeviceType.DR2200: return _hstPageDR2200;
                case DeviceType.DR2100: return _hstPageDR2100;
                case DeviceType.DR1200: return _hstPageDR1200;
                default: return null;
            }
        }

        /// <summary>RecMic2 のページを作る</summary>
        private void CreateRecmic2SubCategory(string strSubCategory)
        {
            // Expects _enumDeviceType to be a RecMic2 type. The new page is stored both in the
            // type-keyed dictionary and in the page table, so both hold the same instance. An
            // unknown subcategory name creates nothing.
            Hashtable hstSubCategory = GetRecMicHashtable(_enumDeviceType);
            SettingDetailUC page = null;
            if (strSubCategory == SubCategoryTypeRecmic2.Recmic2General.ToString())
            {
                // The General page uses DeviceDirectrecCustomizeDetailUC, the same class DirectRec
                // uses for Customize, so both families share _dicDevTypeDirectrecCustomize.
                page = _dicDevTypeDirectrecCustomize[_enumDeviceType] = new DeviceDirectrecCustomizeDetailUC();
            }
            else if (strSubCategory == SubCategoryTypeRecmic2.Recmic2Recording.ToString())
            {
                page = _dicDevTypeDirectrecRecording[_enumDeviceType] = new DeviceDirectrecRecordingDeatilUC();
            }
            else if (strSubCategory == SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString())
            {
                page = _dicDevTypeDirectrecDirectrecApp[_enumDeviceType] = new DeviceDirectrecDirectrecAppDetailUC();
            }
            if (page != null)
            {
                hstSubCategory[strSubCategory] = page;
            }
        }

        /// <summary>DirectRec のページを作る</summary>
        private void CreateDirectrecSubCategory(string strSubCategory)
        {
            // DirectRec has no Recording page, so _dicDevTypeDirectrecRecording gets no entry for
            // DR types.
            Hashtable hstSubCategory = GetRecMicHashtable(_enumDeviceType);
            SettingDetailUC page = null;
            if (strSubCategory == SubCategoryTypeDirectrec.Customize.ToString())
            {
                page = _dicDevTypeDirectrecCustomize[_enumDeviceType] = new DeviceDirectrecCustomizeDetailUC();
            }
            else if (strSubCategory == SubCategoryTypeDirectrec.ApplicationControl.ToString())
            {
                page = _dicDevTypeDirectrecDirectrecApp[_enumDeviceType] = new DeviceDirectrecDirectrecAppDetailUC();
            }
            if (page != null)
            {
                hstSubCategory[strSubCategory] = page;
            }
        }

        /// <summary>RecMic/DirectRec の機種の、まだ作っていないページを作る</summary>
        private void CreateAllPageDataRecmic(string[] subCategories)
        {
            // Only entries that are still null are created, so existing pages and their unsaved
            // values survive. For each new page, _hstSubCategory is switched to this type's table
            // before SetSettingDetailUCData is called for that subcategory, and it is left
            // pointing there afterwards.
            Hashtable hstSubCategory = GetRecMicHashtable(_enumDeviceType);
            foreach (string subCategory in subCategories)
            {
                if (hstSubCategory[subCategory] == null)
                {
                    // The RM models take the RecMic2 builder and every other type takes the
                    // DirectRec builder.
                    if (IsRecMic2Type(_enumDeviceType))
                    {
                        CreateRecmic2SubCategory(subCategory);
                    }
                    else
                    {
                        CreateDirectrecSubCategory(subCategory);
                    }
                    _hstSubCategory = hstSubCategory;
                    SetSettingDetailUCData(subCategory, true, false, true);
                }
            }
        }

        /// <summary>フットスイッチのペダル設定ページを作る</summary>
        private void CreateFootSwitchPage(Hashtable hstFootSwitch, string strSubCtg, SettingDetailUC page)
        {
            // The foot switch models have only the PedalCustomize page. A page built for any other
            // subcategory is disposed instead of stored.
            if (strSubCtg != SubCategoryTypeFootSwitch.PedalCustomize.ToString())
            {
                page.Dispose();
                return;
            }
            // _ucPedalCustomize is replaced each time, so it refers to the last pedal page created
            // across all foot switch models. That page's CategoryChanged event is handled by
            // SettingDetailUC_CategoryChange.
            _ucPedalCustomize = page;
            _ucPedalCustomize.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
            hstFootSwitch[strSubCtg] = _ucPedalCustomize;
        }

        /// <summary>
        /// Each of these three builds its model's pedal page class and hands it to
        /// CreateFootSwitchPage together with the model's own table.
        /// </summary>
        private void CreateFootSwitchRS27SubCategory(string strSubCtg)
        {
            CreateFootSwitchPage(_hstFootSwitchRS27, strSubCtg, new DeviceRS27PedalCustomizeDetailUC());
        }

        private void CreateFootSwitchRS28SubCategory(string strSubCtg)
        {
            CreateFootSwitchPage(_hstFootSwitchRS28, strSubCtg, new DeviceRS28PedalCustomizeDetailUC());
        }

        private void CreateFootSwitchRS31SubCategory(string strSubCtg)
        {
            CreateFootSwitchPage(_hstFootSwitchRS31, strSubCtg, new DeviceRS31PedalCustomizeDetailUC());
        }
        #endregion

        #region 画面
        /// <summary>
        /// ツールバーの文言と機種の一覧を設定し、接続中のデバイス（デバイスツリーの先頭、なければ最初に
        /// 接続されたもの）の機種を選択する。機種の選択で、その機種のツリーとページが表示される。
        /// </summary>
        private void SetControls()
        {
            // Texts come from Glossary, and tooltips use GetStringTrimAccesskey. A leading & makes
            // the next character the item's access key.
            tsrddbLoad.Text = Glossary.GetString(2192);
            tsrddbLoad.Image = Accessor.GetImage("DM_TM_Icon_Load_22");
            tsrddbLoad.ToolTipText = Glossary.GetStringTrimAccesskey(2192);
            tsrddbUpdate.Text = "&" + Glossary.GetString(1161);
            tsrddbUpdate.Image = Accessor.GetImage("DM_TM_Icon_Upload_22");
            tsrddbReset.Text = "&" + Glossary.GetString(1144);
            tsrddbReset.Image = Accessor.GetImage("DM_TM_Icon_Reset_22");
            tsrdbtnSetJobNumber.Text = Glossary.GetString(1399) + "...";
            tsrdbtnSetJobNumber.Image = Accessor.GetImage("DM_TM_Icon_SetJobNumber_22");
            tsrdbtnSetJobNumber.ToolTipText = Glossary.GetString(1399);
            // The All item of the load, update and reset drop-downs shares one text, and so does
            // the Only item.
            foreach (ToolStripMenuItem allItem in new[] { loadAllPageButtonItem, updateAllPageButtonItem, resetAllPageButtonItem })
            {
                allItem.Text = Glossary.GetString(2226);
                allItem.ToolTipText = Glossary.GetStringTrimAccesskey(2226);
            }
            foreach (ToolStripMenuItem onlyItem in new[] { loadOnlyPageButtonItem, updateOnlyPageButtonItem, resetOnlyPageButtonItem })
            {
                onlyItem.Text = Glossary.GetString(2228);
                onlyItem.ToolTipText = Glossary.GetStringTrimAccesskey(2228);
            }
            tsrdbtnLoad.Text = Glossary.GetString(2192);
            tsrdbtnLoad.Image = Accessor.GetImage("DM_TM_Icon_Load_22");
            tsrdbtnUpdate.Text = "&" + Glossary.GetString(1161);
            tsrdbtnUpdate.Image = Accessor.GetImage("DM_TM_Icon_Upload_22");
            tsrdbtnReset.Text = "&" + Glossary.GetString(1144);
            tsrdbtnReset.Image = Accessor.GetImage("DM_TM_Icon_Reset_22");
            tsrdbtnImport.Text = "&" + Glossary.GetString(2172) + "...";
            tsrdbtnImport.Image = Accessor.GetImage("DM_TM_Icon_TB_Import_22");
            tsrdbtnExport.Text = "&" + Glossary.GetString(1039) + "...";
            tsrdbtnExport.Image = Accessor.GetImage("DM_TM_Icon_TB_Export_22");

            // The customization tool shows the DCP tool strip and hides cboDevice; the option
            // dialog does the reverse.
            toolStripDCP.Visible = deviceCustomizationTool;
            cboDevice.Visible = !deviceCustomizationTool;

            // The tree is shown without expand glyphs or root lines; SetTreeView expands every
            // node instead.
            grpTreeView.Visible = false;
            trvSubCategory.ShowPlusMinus = false;
            trvSubCategory.ShowRootLines = false;

            // 選択するデバイス
            Device topDevice = defaultSelectedDevice;
            // The device choice falls through in order: DefaultSelectedDevice, then the tree's top
            // device via GetTopDevice, then the first connected device. If none is found or its
            // model is unknown, the type becomes MarkVoiceRecorder.
            if (topDevice == null && GetTopDevice != null)
            {
                topDevice = GetTopDevice();
            }
            if (topDevice == null && deviceList.Count > 0)
            {
                topDevice = deviceList[0];
            }
            DeviceType type;
            if (topDevice == null || !GetTargetDeviceType(topDevice, out type))
            {
                type = DeviceType.MarkVoiceRecorder;
            }

            cboDeviceMelon.Items.Clear();
            // Recorder names come first, then RecMic names, so an index at or past
            // selectDeviceNamelist.Count is a RecMic model.
            cboDeviceMelon.Items.AddRange(selectDeviceNamelist.Concat(_recMicNameList).ToArray());
            cboDeviceCategory.Items.Clear();

            // Transcriptionist profiles see only foot switches. _intDeviceCorrectionValue holds
            // RS31, the same offset GetDeviceType adds to a foot switch list index.
            if ((Profile == OptionBaseForm.ProfileType.Transcriptionist) || (Profile == OptionBaseForm.ProfileType.TranscriptionistGroup))
            {
                // トランスクリプショニストはフットスイッチ
                _intDeviceCorrectionValue = (int)DeviceType.RS31;
                cboDevice.Items.Clear();
                cboDevice.Items.AddRange(footSwitchNameList.ToArray());
                toolStripDeviceComboBox.Items.Clear();
                toolStripDeviceComboBox.Items.AddRange(footSwitchNameList.ToArray());
                // If the chosen device is not a foot switch, its name is not in the list, so
                // FindStringExact returns -1 and the first foot switch is selected instead.
                // Setting SelectedIndex raises the combo's change event.
                int index = cboDevice.FindStringExact(GetDeviceName(type));
                cboDevice.SelectedIndex = index >= 0 ? index : 0;
            }
            else
            {
                // レコーダーと RecMic/DirectRec のカテゴリ。選択機種のカテゴリを選ぶと、その機種が選択される
                cboDeviceCategory.Items.Add(Glossary.GetString(GUIStringIndex.DEVICE_MELONDRIVE));
                cboDeviceCategory.Items.Add(Glossary.GetString(GUIStringIndex.DEVICE_DIRECTREC));
                toolStripDeviceComboBox.Items.Clear();
                toolStripDeviceComboBox.Items.AddRange(selectDeviceNamelist.ToArray());
                // _selectedMelonDevice is assigned first because the category list was just
                // cleared. Setting index 0 or 1 therefore always changes the selection and raises
                // SelectedIndexChanged at once. RecMic/DirectRec types pick category 1; every
                // other type, including MarkVoiceRecorder, picks category 0.
                _selectedMelonDevice = type;
                cboDeviceCategory.SelectedIndex = IsRecMic1or2Type(type) ? 1 : 0;
            }
        }

        /// <summary>
        /// 機種のツリーを作る（ノードのタグはその機種のサブカテゴリ）。最初のページのノードを選択する。
        /// </summary>
        private void SetTreeView(string strDeviceType)
        {
            // strDeviceType must be an exact DeviceType name, as used for the _hstDevice keys, or
            // Enum.Parse throws. BeginUpdate and EndUpdate keep the tree from repainting while its
            // nodes are rebuilt.
            trvSubCategory.BeginUpdate();
            trvSubCategory.Nodes.Clear();
            DeviceType type = (DeviceType)Enum.Parse(typeof(DeviceType), strDeviceType);
            switch (type)
            {
                case DeviceType.DS9000:
                    SetTreeViewForDS9000();
                    break;
                case DeviceType.DS9100:
                    SetTreeViewForDS9100();
                    break;
                case DeviceType.DS9500:
                    SetTreeViewForDS9500();
                    break;
                case DeviceType.DS7000:
                    // The second argument adds the HandsFree node; among these models, DS3400 is
                    // the one built without it.
                    SetTreeViewForDS(typeof(SubCategoryTypeDS7000), true);
                    break;
                case DeviceType.DS5500:
                    SetTreeViewForDS(typeof(SubCategoryTypeDS5500), true);
                    break;
                case DeviceType.DS5000:
                    SetTreeViewForDS(typeof(SubCategoryTypeDS5000), true);
                    break;
                case DeviceType.DS3500:
                    SetTreeViewForDS(typeof(SubCategoryTypeDS3500), true);
                    break;
                case DeviceType.DS3400:
                    SetTreeViewForDS(typeof(SubCategoryTypeDS3400), false);
                    break;
                // DS2800 and DS2500 share the DS2400 tree, matching their shared page table.
                case DeviceType.DS2800:
                case DeviceType.DS2500:
                case DeviceType.DS2400:
                    SetTreeViewForBasicType(typeof(SubCategoryTypeDS2400));
                    break;
                case DeviceType.DS2600:
                    SetTreeViewForBasicType(typeof(SubCategoryTypeDS2600));
                    break;
                case DeviceType.DS2700:
                    SetTreeViewForBasicType(typeof(SubCategoryTypeDS2700));
                    break;
                // Foot switches get a single pedal node, without an image key, and it is selected
                // at once.
                case DeviceType.RS31:
                case DeviceType.RS28:
                case DeviceType.RS27:
                    TreeNode pedalNode = trvSubCategory.Nodes.Add(Glossary.GetString(2055));
                    pedalNode.Tag = SubCategoryTypeFootSwitch.PedalCustomize;
                    trvSubCategory.SelectedNode = pedalNode;
                    break;
                // Any type other than RecMic/DirectRec ends with an empty tree.
                default:
                    if (IsRecMic2Type(type))
                    {
                        SetTreeViewForRecmic2();
                    }
                    else if (IsRecMic1Type(type))
                    {
                        SetTreeViewForDirectrec();
                    }
                    break;
            }
            trvSubCategory.ExpandAll();
            trvSubCategory.EndUpdate();
        }

        /// <summary>ツリーにノードを加える（タグはサブカテゴリ、イメージはサブカテゴリ名）</summary>
        private static TreeNode AddTreeNode(TreeNodeCollection nodes, string text, object tag, object image)
        {
            // Both image keys use the name of the image value. An image appears only when the
            // tree's image list has a key of that name.
            TreeNode node = nodes.Add(text);
            node.Tag = tag;
            node.ImageKey = image.ToString();
            node.SelectedImageKey = image.ToString();
            return node;
        }

        /// <summary>
        /// DS-9000 と同じ構成のツリー（共通設定、管理者設定、PC リンク）を、機種のサブカテゴリで作る。
        /// </summary>
        private void SetTreeViewForDS(Type subCategoryType, bool handsFree)
        {
            // Every name is parsed against the model's own subcategory enum, so that enum must
            // define each name used here, or Enum.Parse throws. HandsFree is needed only when
            // handsFree is true, and ButtonFunction only outside the customization tool. Group
            // nodes carry the tag of a page beneath them; for example, the root and the common
            // group both open CommonSettingsGeneral.
            Func<string, object> sub = name => Enum.Parse(subCategoryType, name);
            TreeNode root = AddTreeNode(trvSubCategory.Nodes, Glossary.GetString(1770), sub("CommonSettingsGeneral"), sub("StandAlone"));
            TreeNode common = AddTreeNode(root.Nodes, Glossary.GetString(1267), sub("CommonSettingsGeneral"), sub("CommonSettings"));
            // The common General node is selected as the first page.
            trvSubCategory.SelectedNode = AddTreeNode(common.Nodes, Glossary.GetString(1043), sub("CommonSettingsGeneral"), sub("CommonSettingsGeneral"));
            AddTreeNode(common.Nodes, Glossary.GetString(1116), sub("Recording"), sub("Recording"));
            AddTreeNode(common.Nodes, Glossary.GetString(1679), sub("Display"), sub("Display"));
            TreeNode admin = AddTreeNode(root.Nodes, Glossary.GetString(1338), sub("AdministrativeSettingGeneral"), sub("AdministrativeSetting"));
            AddTreeNode(admin.Nodes, Glossary.GetString(1043), sub("AdministrativeSettingGeneral"), sub("AdministrativeSettingGeneral"));
            AddTreeNode(admin.Nodes, Glossary.GetString(1679), sub("AdministrativeSettingDisplay"), sub("AdministrativeSettingDisplay"));
            AddTreeNode(admin.Nodes, Glossary.GetString(2052), sub("Security"), sub("Security"));
            AddTreeNode(admin.Nodes, Glossary.GetString(1613), sub("AuthorList"), sub("AuthorList"));
            AddTreeNode(admin.Nodes, Glossary.GetString(1150), sub("WorktypeList"), sub("WorktypeList"));
            AddTreeNode(admin.Nodes, Glossary.GetStringTrimAccesskey(2051), sub("Folder"), sub("Folder"));
            AddTreeNode(admin.Nodes, Glossary.GetString(1116), sub("Dictation"), sub("Dictation"));
            AddTreeNode(admin.Nodes, Glossary.GetString(1649), sub("Button"), sub("Button"));
            if (handsFree)
            {
                AddTreeNode(admin.Nodes, Glossary.GetString(1703), sub("HandsFree"), sub("HandsFree"));
            }
            // The PC link branch is left out in the customization tool.
            if (!deviceCustomizationTool)
            {
                TreeNode pcLink = AddTreeNode(trvSubCategory.Nodes, Glossary.GetString(1673), sub("ButtonFunction"), sub("PCLink"));
                AddTreeNode(pcLink.Nodes, Glossary.GetString(2075), sub("ButtonFunction"), sub("ButtonFunction"));
            }
        }

        /// <summary>DS-2400/2600/2700 のツリー（基本タイプ、共通設定、PC リンク）</summary>
        private void SetTreeViewForBasicType(Type subCategoryType)
        {
            // The basic models follow the same pattern. Their enum must define Basic, the three
            // CommonSettings names, and PCLinkProgrammableButton when the PC link branch is built.
            Func<string, object> sub = name => Enum.Parse(subCategoryType, name);
            trvSubCategory.SelectedNode = AddTreeNode(trvSubCategory.Nodes, Glossary.GetString(1770), sub("Basic"), sub("Basic"));
            TreeNode common = AddTreeNode(trvSubCategory.Nodes, Glossary.GetString(1267), sub("CommonSettingsGeneral"), sub("CommonSettings"));
            AddTreeNode(common.Nodes, Glossary.GetString(1043), sub("CommonSettingsGeneral"), sub("CommonSettingsGeneral"));
            AddTreeNode(common.Nodes, Glossary.GetString(1116), sub("CommonSettingsRecording"), sub("CommonSettingsRecording"));
            AddTreeNode(common.Nodes, Glossary.GetString(1679), sub("CommonSettingsDisplay"), sub("CommonSettingsDisplay"));
            if (!deviceCustomizationTool)
            {
                TreeNode pcLink = AddTreeNode(trvSubCategory.Nodes, Glossary.GetString(1673), sub("PCLinkProgrammableButton"), sub("PCLink"));
                AddTreeNode(pcLink.Nodes, Glossary.GetString(2075), sub("PCLinkProgrammableButton"), sub("PCLinkProgrammableButton"));
            }
        }

        /// <summary>RecMic2 のツリー（カスタマイズ：一般、録音、アプリケーション制御）</summary>
        private void SetTreeViewForRecmic2()
        {
            // The Customize group node opens the General page because its tag is Recmic2General;
            // its image key comes from Recmic2Customize.
            TreeNode customize = AddTreeNode(trvSubCategory.Nodes, Glossary.GetString(2055), SubCategoryTypeRecmic2.Recmic2General, SubCategoryTypeRecmic2.Recmic2Customize);
            trvSubCategory.SelectedNode = AddTreeNode(customize.Nodes, Glossary.GetString(1057), SubCategoryTypeRecmic2.Recmic2General, SubCategoryTypeRecmic2.Recmic2General);
            AddTreeNode(customize.Nodes, Glossary.GetString(1139), SubCategoryTypeRecmic2.Recmic2Recording, SubCategoryTypeRecmic2.Recmic2Recording);
            AddTreeNode(trvSubCategory.Nodes, Glossary.GetString(2009), SubCategoryTypeRecmic2.Recmic2ApplicationControl, SubCategoryTypeRecmic2.Recmic2ApplicationControl);
        }

        /// <summary>DirectRec のツリー（カスタマイズ、アプリケーション制御）</summary>
        private void SetTreeViewForDirectrec()
        {
            // DirectRec has two top-level pages and selects Customize first.
            trvSubCategory.SelectedNode = AddTreeNode(trvSubCategory.Nodes, Glossary.GetString(2055), SubCategoryTypeDirectrec.Customize, SubCategoryTypeDirectrec.Customize);
            AddTreeNode(trvSubCategory.Nodes, Glossary.GetString(2009), SubCategoryTypeDirectrec.ApplicationControl, SubCategoryTypeDirectrec.ApplicationControl);
        }

        /// <summary>カスタマイズツールのとき、タイトルに選択機種を出す</summary>
        private void ChangeDCPTileString()
        {
            // Sends the name from GetDeviceName, which is empty for a type that is in none of the
            // name lists.
            if (deviceCustomizationTool && ChangeTitle != null)
            {
                ChangeTitle(this, GetDeviceName(_enumDeviceType));
            }
        }

        /// <summary>ツールバーの有効/表示を選択機種とページに合わせる</summary>
        private void SetToolButtonEnable()
        {
            // Runs the load/update, reset, job number and visibility updates in that order. The
            // connection handler also posts this method after the device list changes.
            SetToolLoadUpdateButtonEnable();
            SetToolResetButtonEnable();
            SetToolSetJobNumberButtonEnable();
            SetToolStripButtonVisible();
        }

        /// <summary>読込/書込/初期化のドロップダウンはレコーダーの機種で表示する</summary>
        private void SetToolLoadUpdateResetButtonVisible()
        {
            // Compares enum values numerically: any type from DS9500 up to, but not including,
            // DS9000AC counts as a recorder. A new recorder type has to lie in that range to get
            // these drop-downs.
            bool visible = (int)_enumDeviceType >= (int)DeviceType.DS9500 && (int)_enumDeviceType < (int)DeviceType.DS9000AC;
            tsrddbLoad.Visible = visible;
            tsrddbUpdate.Visible = visible;
            tsrddbReset.Visible = visible;
        }

        /// <summary>ジョブ番号ボタンはレコーダーの機種で表示する</summary>
        private void SetToolJobNumberButtonVisible()
        {
            // Uses the same recorder range as the load, update and reset drop-downs.
            bool visible = (int)_enumDeviceType >= (int)DeviceType.DS9500 && (int)_enumDeviceType < (int)DeviceType.DS9000AC;
            tsrdSeparaterDS5000.Visible = visible;
            tsrdbtnSetJobNumber.Visible = visible;
        }

        /// <summary>セキュリティのページにデバイスを渡す（PIN コードの書き込み先）</summary>
        private void SetSecurityPinCodeTargetDevice(string strSubCtg)
        {
            // The as-cast gives null when the page has not been created or is not the security
            // page. The device passed on is null when no device of the selected type is connected.
            DeviceSecurityDetailUC ucSecurity = _hstSubCategory[strSubCtg] as DeviceSecurityDetailUC;
            if (ucSecurity != null)
            {
                ucSecurity.SetUploadPinCodeTargetDevice(GetTargetDevice(_enumDeviceType));
            }
        }

        /// <summary>RecMic/DirectRec のカスタマイズのページにデバイスを渡す</summary>
        private void SetDirectrecInformationForCustomize(string strSubCtg)
        {
            // Only the page that shows DirectRec information gets the device: Recmic2General for
            // RM types and Customize for DR types.
            if ((IsRecMic2Type(_enumDeviceType) && strSubCtg == SubCategoryTypeRecmic2.Recmic2General.ToString())
                || (IsRecMic1Type(_enumDeviceType) && strSubCtg == SubCategoryTypeDirectrec.Customize.ToString()))
            {
                DeviceDirectrecCustomizeDetailUC ucCustomize = _hstSubCategory[strSubCtg] as DeviceDirectrecCustomizeDetailUC;
                if (ucCustomize != null)
                {
                    ucCustomize.SetDirectrecInformation(GetTargetDevice(_enumDeviceType));
                }
            }
        }

        /// <summary>
        /// 汎用デバイスのページにデバイスの一覧を設定する。汎用デバイス（General）はこの画面の機種の
        /// 一覧になく、そのページもないので、設定するページはない。
        /// </summary>
        private void SetDeviceListforGeneralDevice(string strSubCtg)
        {
            // Execution continues only for the General type with an existing page, and then it
            // just writes a debug log entry.
            if (_enumDeviceType != DeviceType.General || _hstSubCategory[strSubCtg] == null)
            {
                return;
            }
            Log.Output(Log.LogType.Debug, "DeviceSettingUC", "SetDeviceListforGeneralDevice", strSubCtg);
        }

        /// <summary>表示のページの言語の選択肢を、接続中のデバイスが持つ言語にする</summary>
        private void UpdateLanguageListFromDevice(string strSubCtg)
        {
            // Nothing changes when no device of the selected type is connected, so the page keeps
            // its current language choices. Both display page classes are tried, because the
            // DS7000 has its own.
            Device targetDevice = GetTargetDevice(_enumDeviceType);
            if (targetDevice == null)
            {
                return;
            }
            DeviceCommonSettingsDisplayDetailUC ucDisplay = _hstSubCategory[strSubCtg] as DeviceCommonSettingsDisplayDetailUC;
            if (ucDisplay != null)
            {
                ucDisplay.UpdateLanguageList(targetDevice);
            }
            DeviceCommonSettingsDisplayDetailUCForDS7000 ucDisplayDS7000 = _hstSubCategory[strSubCtg] as DeviceCommonSettingsDisplayDetailUCForDS7000;
            if (ucDisplayDS7000 != null)
            {
                ucDisplayDS7000.UpdateLanguageList(targetDevice);
            }
        }

        /// <summary>
        /// フォルダとワークタイプリストのページの読み込みの前後の処理：フォルダのワークタイプの選択肢は
        /// ワークタイプリストから来るので、フォルダの前にワークタイプリストを、ワークタイプリストの後に
        /// フォルダを（作られていれば）デバイスから読み込む。
        /// </summary>
        private void LoadDataFromDevicePrePage(string strSubCtg, DeviceType deviceType, Device targetDevice)
        {
            // Names from SubCategoryTypeDS7000 are used for every model, so each model's enum must
            // name these pages Folder and WorktypeList. For example, with strSubCtg Folder the
            // WorktypeList page is loaded, and for any other subcategory the Folder page is. The
            // other page is loaded only if it already exists and implements ILoadableFromDevice.
            Hashtable hstPages = (Hashtable)_hstDevice[deviceType.ToString()];
            string otherPage = strSubCtg == SubCategoryTypeDS7000.Folder.ToString() ? SubCategoryTypeDS7000.WorktypeList.ToString() : SubCategoryTypeDS7000.Folder.ToString();
            ILoadableFromDevice page = hstPages == null ? null : hstPages[otherPage] as ILoadableFromDevice;
            if (page != null)
            {
                page.LoadDataFromDevice(targetDevice);
            }
        }
        #endregion

        #region デバイスの設定（ページが参照する）
        /// <summary>デバイスの Dictation の設定（デバイスが使えなければ null）</summary>
        internal DictationSetting GetDictationSettingInformation(Device targetDevice)
        {
            return GetSystemInformation(targetDevice, (SystemInformationSinceVer3 info, out DictationSetting setting) => info.GetDictationSetting(out setting));
        }

        /// <summary>デバイスの管理者設定の表示の設定（デバイスが使えなければ null）</summary>
        internal AdvancedDisplaySetting GetAdvancedDisplaySettingInformation(Device targetDevice)
        {
            return GetSystemInformation(targetDevice, (SystemInformationSinceVer3 info, out AdvancedDisplaySetting setting) => info.GetAdvancedDisplaySetting(out setting));
        }

        /// <summary>デバイスの録音の設定（デバイスが使えなければ null）</summary>
        internal BasicRecordingSetting GetBasicRecordingSettingInformation(Device targetDevice)
        {
            return GetSystemInformation(targetDevice, (SystemInformationSinceVer3 info, out BasicRecordingSetting setting) => info.GetBasicRecordingSetting(out setting));
        }

        /// <summary>
        /// A named delegate is needed because Func and Action cannot declare an out parameter.
        /// </summary>
        private delegate ResultCode SystemInformationGetter<T>(SystemInformationSinceVer3 info, out T setting);

        private T GetSystemInformation<T>(Device targetDevice, SystemInformationGetter<T> getter) where T : class
        {
            // Reads while holding the storage lock. A failed lock, or a null link in
            // storageDev.odiDev.systemInfo.system3Info, returns null. A getter that fails is
            // logged, and whatever it left in setting is still returned.
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.Storage))
            {
                if (!cs.IsEnable() || targetDevice.storageDev.odiDev == null || targetDevice.storageDev.odiDev.systemInfo == null
                    || targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
                {
                    return null;
                }
                T setting;
                if (getter(targetDevice.storageDev.odiDev.systemInfo.system3Info, out setting) != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "GetSystemInformation", typeof(T).Name + "の取得に失敗");
                }
                return setting;
            }
        }
        #endregion

        #region 書き込みの確認と結果
        /// <summary>
        /// 親のウィンドウから設定値の保存を要求されたとき（OK など）：選択機種の設定を変更していて、その
        /// 機種が接続されていれば、デバイスに転送するか確認する。設定値は保存してよいので true を返す。
        /// </summary>
        public bool ConfirmUpdate()
        {
            // Asks only when the selected type has been edited and a device of that type is
            // connected; every other case returns at once.
            if (!_arrEditDeviceList.Contains(_enumDeviceType) || GetTargetDevice(_enumDeviceType) == null)
            {
                return true;
            }
            if (MessageBox.Show(Glossary.GetString(3358), Glossary.GetString(2229), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // RecMic/DirectRec use the toolbar's plain update handler. Recorders use the
                // update-all-pages item, so every page is written.
                if (IsRecMic1or2Type(_enumDeviceType))
                {
                    tsrdbtnUpdate_Click(this, EventArgs.Empty);
                }
                else
                {
                    updateAllPageButtonItem_Click(this, EventArgs.Empty);
                }
            }
            // The type is dropped from the edited list whatever the answer, so these edits are not
            // asked about again. The result is always true, so the caller saves the option values
            // either way.
            _arrEditDeviceList.Remove(_enumDeviceType);
            return true;
        }

        /// <summary>結果の一覧に、書き込んだページの結果を加える（変更のないページは加えない）</summary>
        private static void AddUpdateResult(List<DeviceSettingResult.DeviceUpdateResult> resultList, DeviceSettingResult.DeviceUpdateResult[] result)
        {
            // Only the first entry is tested. If it says NoUpdate the whole array is skipped;
            // otherwise every entry is added, including later NoUpdate ones. A null or empty array
            // adds nothing.
            if (result != null && result.Length > 0 && result[0].resultString != "NoUpdate")
            {
                resultList.AddRange(result);
            }
        }

        /// <summary>ページが書いた設定をデバイスに転送して保存する（デバイスが使えなければ false）</summary>
        private bool TransferAllPages(Device targetDevice)
        {
            // The device lock is held for both the transfer and the Flush.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice))
            {
                if (!critical.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "TransferAllPages", "デバイスが存在しない");
                    return false;
                }
                targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();
                targetDevice.Flush();
                return true;
            }
        }

        /// <summary>設定の結果を表示（DS-5000、DS-5500、DS-2×00）</summary>
        private void ShowUpdateResultDS5000(DeviceSettingResult.DeviceUpdateResult[] resultList)
        {
            // Uses the DS-9000 result display.
            ShowUpdateResultDS9000(resultList);
        }

        /// <summary>設定の結果を表示（DS-3500）</summary>
        private void ShowUpdateResultDS3500(DeviceSettingResult.DeviceUpdateResult[] resultList)
        {
            ShowUpdateResultDS9000(resultList);
        }

        /// <summary>RecMic/DirectRec の設定の結果を表示（結果がなければ表示しない）</summary>
        private void ShowUpdateResultRecMic(DeviceSettingResult.DeviceUpdateResult[] resultList)
        {
            // A null or empty list shows nothing, for example after AddUpdateResult has skipped
            // every page.
            if (resultList != null && resultList.Length > 0)
            {
                ShowUpdateResultDS9000(resultList);
            }
        }
        #endregion

        #region ジョブ番号
        /// <summary>ジョブ番号を設定する（ダイアログで入力、小さくするのはデバイスに録音がないときだけ）</summary>
        private void SetJobNumberDS5000(Device targetDevice)
        {
            // Uses the DS-9000 job number procedure.
            SetJobNumberDS9000(targetDevice);
        }

        /// <summary>デバイスの録音のフォルダ（アクティブなメディア）に録音ファイルがあるか探す</summary>
        private bool SearchExtension(Device device, out bool isReject)
        {
            // The local search uses System.IO. The VPN variant below swaps in the client file
            // access calls and runs the same search.
            return SearchDictationFiles(device, Directory.Exists, path => Directory.GetFiles(path), path => Directory.GetDirectories(path), out isReject);
        }

        /// <summary>リモートのデバイスの録音ファイルを探す（クライアントのファイルアクセス経由）</summary>
        private bool SearchExtension_VPN(Device device, out bool isReject)
        {
            return SearchDictationFiles(device, CFAWrapperLib.ClientDeviceDirectory.Exists, CFAWrapperLib.ClientDeviceDirectory.GetFiles,
                CFAWrapperLib.ClientDeviceDirectory.GetDirectories, out isReject);
        }

        /// <summary>
        /// デバイスのボリューム（スマートメディアがアクティブなら 2 番目）の下に録音ファイルがあるか探す。
        /// ボリュームが読めなければ false。
        /// </summary>
        private bool SearchDictationFiles(Device device, Func<string, bool> exists, Func<string, string[]> getFiles, Func<string, string[]> getDirectories, out bool isReject)
        {
            // Returns true when a volume could be searched, and sets isReject when a file with a
            // listed extension is found. Volume 0 is used unless the active media setting is
            // Removal, which picks volume 1.
            isReject = false;
            string[] pathArray = null;
            int deviceVolume = 0;
            using (AutoCriticalSection cs = new AutoCriticalSection(device, DeviceObjectKind.Storage))
            {
                if (!cs.IsEnable())
                {
                    return false;
                }
                BasicGeneralSetting basicGeneralSetting;
                if (device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out basicGeneralSetting) == ResultCode.SUCCESS
                    && basicGeneralSetting != null && basicGeneralSetting.activeMediaSetting == MediaSetting.Removal)
                {
                    deviceVolume = 1;
                }
                // The volume names are read inside the lock, but the file search below runs after
                // the lock is released.
                device.storageDev.GetVolumeName(out pathArray);
            }
            if (pathArray == null || pathArray.Length == 0)
            {
                return false;
            }
            // If the chosen volume is absent, the other one is tried. With two volumes,
            // deviceVolume 1 gives 1 - 1 = 0 and deviceVolume 0 gives 1 - 0 = 1; with a single
            // volume it stays 0. If that volume is missing too, false is returned.
            if (pathArray.Length <= deviceVolume || !exists(pathArray[deviceVolume]))
            {
                deviceVolume = pathArray.Length > 1 ? 1 - Math.Min(deviceVolume, 1) : 0;
                if (!exists(pathArray[deviceVolume]))
                {
                    return false;
                }
            }
            // Extensions are compared with the upper-cased file extension, so .dss and .Dss both
            // count. A file with no extension gives an empty string and never matches.
            string[] extensions = { ".DSS", ".DS2", ".WAV", ".MP3", ".WMA", ".AAC" };
            Stack<string> folders = new Stack<string>();
            folders.Push(pathArray[deviceVolume]);
            // Walks the folders depth first with an explicit stack. The loop stops once a folder
            // contains a matching file, although that folder's subfolders are still pushed first.
            while (folders.Count > 0 && !isReject)
            {
                string folder = folders.Pop();
                isReject = getFiles(folder).Any(file => extensions.Contains(Path.GetExtension(file).ToUpperInvariant()));
                foreach (string subFolder in getDirectories(folder))
                {
                    folders.Push(subFolder);
                }
            }
            return true;
        }
        #endregion

        #region 読込/書込/初期化（RecMic/DirectRec）
        /// <summary>RecMic/DirectRec：デバイスの設定を読み直す</summary>
        private void ReloadRecMic(Device objTargetDevice)
        {
            // These settings are reached through hidDev.directrecDev, so the HID lock is taken;
            // nothing happens if it cannot be held.
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.Hid))
            {
                if (cs.IsEnable() && objTargetDevice.hidDev != null && objTargetDevice.hidDev.directrecDev != null)
                {
                    objTargetDevice.hidDev.directrecDev.LoadRmSettings();
                }
            }
        }

        /// <summary>RecMic2：一般と録音のページをデバイスから読み込む</summary>
        private void LoadAllPageRecmic2(Device objTargetDevice)
        {
            // All three pages are created first so the dictionary indexers below cannot throw
            // KeyNotFoundException. Only General and Recording are loaded from the device.
            CreateAllPageDataRecmic(new[] { SubCategoryTypeRecmic2.Recmic2General.ToString(), SubCategoryTypeRecmic2.Recmic2Recording.ToString(), SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString() });
            _dicDevTypeDirectrecCustomize[_enumDeviceType].LoadDataFromDevice(objTargetDevice);
            _dicDevTypeDirectrecRecording[_enumDeviceType].LoadDataFromDevice(objTargetDevice);
        }

        /// <summary>DirectRec：カスタマイズのページをデバイスから読み込む</summary>
        private void LoadPageDR(Device objTargetDevice)
        {
            // Both DirectRec pages are created, but only Customize is loaded.
            CreateAllPageDataRecmic(new[] { SubCategoryTypeDirectrec.Customize.ToString(), SubCategoryTypeDirectrec.ApplicationControl.ToString() });
            _dicDevTypeDirectrecCustomize[_enumDeviceType].LoadDataFromDevice(objTargetDevice);
        }

        /// <summary>RecMic2：一般と録音のページをデバイスに書き込み、転送する</summary>
        private void UpdateAllPageRecmic2(Device objTargetDevice)
        {
            // The page on screen writes its edits back first, so they are part of what is sent. An
            // absent entry for selectSubCategory gives null and is skipped.
            SettingDetailUC uc = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (uc != null)
            {
                uc.WriteBackOptions();
            }
            CreateAllPageDataRecmic(new[] { SubCategoryTypeRecmic2.Recmic2General.ToString(), SubCategoryTypeRecmic2.Recmic2Recording.ToString(), SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString() });
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            // Pages are written with UpdateLater and then sent together by TransferRecMic; results
            // are shown only if that transfer succeeds. The ApplicationControl page is created but
            // not written here.
            AddUpdateResult(resultList, _dicDevTypeDirectrecCustomize[_enumDeviceType].UpdateDataForDevice(objTargetDevice, UpdateOption.UpdateLater));
            AddUpdateResult(resultList, _dicDevTypeDirectrecRecording[_enumDeviceType].UpdateDataForDevice(objTargetDevice, UpdateOption.UpdateLater));
            if (TransferRecMic(objTargetDevice))
            {
                ShowUpdateResultRecMic(resultList.ToArray());
            }
        }

        /// <summary>DirectRec：カスタマイズのページをデバイスに書き込む</summary>
        private void UpdatePageDR(Device objTargetDevice)
        {
            SettingDetailUC uc = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (uc != null)
            {
                uc.WriteBackOptions();
            }
            DeviceDirectrecCustomizeDetailUC ucCustomize;
            // DirectRec writes with UpdateRmDevice and calls no separate transfer. Nothing is
            // written if the Customize page was never created.
            if (_dicDevTypeDirectrecCustomize.TryGetValue(_enumDeviceType, out ucCustomize) && ucCustomize != null)
            {
                ShowUpdateResultRecMic(ucCustomize.UpdateDataForDevice(objTargetDevice, UpdateOption.UpdateRmDevice));
            }
        }

        /// <summary>RecMic2：一般と録音のページを初期値にして、デバイスに転送する</summary>
        private void ResetAllPageRecmic2(Device objTargetDevice)
        {
            // Works like the RecMic2 update, but each page resets its values instead of writing
            // the current ones. Without a device, nothing is transferred or shown.
            CreateAllPageDataRecmic(new[] { SubCategoryTypeRecmic2.Recmic2General.ToString(), SubCategoryTypeRecmic2.Recmic2Recording.ToString(), SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString() });
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            AddUpdateResult(resultList, _dicDevTypeDirectrecCustomize[_enumDeviceType].ResetDataForDevice(objTargetDevice, UpdateOption.UpdateLater));
            AddUpdateResult(resultList, _dicDevTypeDirectrecRecording[_enumDeviceType].ResetDataForDevice(objTargetDevice, UpdateOption.UpdateLater));
            if (objTargetDevice != null && TransferRecMic(objTargetDevice))
            {
                ShowUpdateResultRecMic(resultList.ToArray());
            }
        }

        /// <summary>DirectRec：カスタマイズのページを初期値にして、デバイスに書き込む</summary>
        private void ResetPageDR(Device objTargetDevice)
        {
            DeviceDirectrecCustomizeDetailUC ucCustomize;
            if (_dicDevTypeDirectrecCustomize.TryGetValue(_enumDeviceType, out ucCustomize) && ucCustomize != null)
            {
                // The reset runs even when objTargetDevice is null; the results are shown only
                // when there is a device.
                DeviceSettingResult.DeviceUpdateResult[] result = ucCustomize.ResetDataForDevice(objTargetDevice, UpdateOption.UpdateRmDevice);
                if (objTargetDevice != null)
                {
                    ShowUpdateResultRecMic(result);
                }
            }
        }

        /// <summary>RecMic のページが書いた設定をデバイスに転送する</summary>
        private bool TransferRecMic(Device objTargetDevice)
        {
            // If the HID lock cannot be held or directrecDev is missing, the failure is logged and
            // false is returned, and the callers then show no results.
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.Hid))
            {
                if (!cs.IsEnable() || objTargetDevice.hidDev.directrecDev == null)
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "TransferRecMic", "デバイスが存在しない");
                    return false;
                }
                objTargetDevice.hidDev.directrecDev.TransferAllPages();
                return true;
            }
        }
        #endregion

        #region 設定ファイル
        /// <summary>機種の設定をファイルに書き出す（拡張子 xml は XML、それ以外はデバイスの形式）</summary>
        private void ExportDeviceSettingFile(DeviceType targetDeviceType, string fileName)
        {
            // 表示中のページの変更を書き出しに含める
            SettingDetailUC ucDetail = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (ucDetail != null)
            {
                ucDetail.WriteBackOptions();
            }
            // Any extension other than .xml, compared case-insensitively, selects the device's
            // binary format. For example, a.XML is written as XML, while a.dat or a name without
            // an extension is written as binary.
            if (string.Equals(Path.GetExtension(fileName), ".xml", StringComparison.OrdinalIgnoreCase))
            {
                WriteSettingFileXML(targetDeviceType, fileName);
            }
            else
            {
                WriteSettingFileBIN(targetDeviceType, fileName);
            }
        }

        /// <summary>
        /// 設定ファイルを機種の設定として読み込み、作成済みのページに表示する。読み込んだ機種は上書き
        /// される機種になる。
        /// </summary>
        private void ImportDeviceSettingFile(DeviceType targetDeviceType, string fileName)
        {
            bool result = string.Equals(Path.GetExtension(fileName), ".xml", StringComparison.OrdinalIgnoreCase)
                ? ReadSettingFileXML(targetDeviceType, fileName)
                : ReadSettingFileBIN(targetDeviceType, fileName);
            // A failed read leaves the pages and the overwrite list untouched.
            if (!result)
            {
                return;
            }
            // Each type is recorded only once in the overwrite list.
            if (!_arrOverwriteDeviceList.Contains(targetDeviceType))
            {
                _arrOverwriteDeviceList.Add(targetDeviceType);
            }
            Hashtable hstPages = (Hashtable)_hstDevice[targetDeviceType.ToString()];
            // Every page already created for the type reloads its options to show the imported
            // values, and null entries are skipped by the as-cast. OnOptionEdited is called
            // afterwards.
            foreach (DictionaryEntry entry in hstPages)
            {
                SettingDetailUC ucDetail = entry.Value as SettingDetailUC;
                if (ucDetail != null)
                {
                    ucDetail.CallLoadOptions();
                }
            }
            OnOptionEdited();
        }

        /// <summary>
        /// DS-9500 の設定を書き出す前に、インポートしたファイルの設定（無線ネットワークなど、レコーダーから
        /// 読めない設定）をデバイスに読み込む。
        /// </summary>
        private void UpdateWirelessNetworkPreProcessDS9500(ref Device device, UpdateOption option)
        {
            // Runs only when an import left a temporary file that still exists. A failed import
            // into the device is logged with the option and result code, and the caller continues.
            if (string.IsNullOrEmpty(importTempFileManager.FileName) || !File.Exists(importTempFileManager.FileName))
            {
                return;
            }
            ResultCode result = device.storageDev.odiDev.systemInfo.system3Info.Import(importTempFileManager.FileName);
            if (result != ResultCode.OK)
            {
                Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateWirelessNetworkPreProcessDS9500", string.Format("Import failed({0}) : {1}", option, result));
            }
        }
        #endregion
    }
}
