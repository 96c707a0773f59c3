/*
 * Hosts the device settings page of the option dialog, where a combo box picks one of nine device
 * types and a tree lists that type's subcategory pages beside some general user-setting pages.
 * Construction builds the per-type page tables, the tree and the list of connected devices, and
 * subscribes to connection, mode-change and button notifications. Choosing a type in the combo
 * runs ConfirmUpdate, then ChangeDevice: the current pages are written back, the next type's page
 * table is swapped into the base class's _hstSubCategory and the tree is rebuilt. Selecting a tree
 * node runs ChangeSubCategory, which creates pages on demand; the first visit to a type's device
 * pages also loads them from the connected device. Toolbar Load, Update, Reset, Import and Export
 * move settings between those pages, the option cache, XML files and the device. The shared state
 * across all of this is _enumDeviceType, selectSubCategory, _hstSubCategory, deviceList and
 * _arrEditDeviceList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using DSS.DSSLogger;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// デバイス設定コントロールクラス
    /// </summary>
    public partial class ExpressRecSettingUC : DeviceSettingBaseUC
    {
        // DeviceModelName
        private const string rm4110SModelName = "RM-4110S";
        /// <summary>
        /// Model-name strings matched exactly against Device.GetModelName results, both in
        /// GetTargetDevice and in the switch inside GetDeviceTypeByModelName. Each string stands
        /// for one ExpressDeviceType member, so adding a model needs a new constant, a new enum
        /// member and new cases in both methods.
        /// </summary>
        private const string rm4100SModelName = "RM-4100S";
        private const string rm4015PModelName = "RM-4015P";
        private const string rm4010PModelName = "RM-4010P";
        private const string rm4000PModelName = "RM-4000P";
        private const string dr2300ModelName = "DR-2300";
        private const string dr2200ModelName = "DR-2200";
        private const string dr2100ModelName = "DR-2100";
        private const string dr1200ModelName = "DR-1200";

        #region TreeView用定数
        /// <summary>
        /// Key given to the General node in the parameterless SetTreeView. SetEachProfileSettings
        /// finds the node by this key and selects it, but only when exactly one node carries the
        /// key.
        /// </summary>
        private const string TREEVIEW_DEFAULT_SELECT_NODE = "TREEVIEW_DEFAULT_SELECT_NODE";
        /// <summary>
        /// Key put on the first device-specific node: the Customize node for the DR group, or the
        /// General child node for the RM group. TreeNodeCollection keys need not be unique, so
        /// rebuilding the tree does not fail on a repeated key.
        /// </summary>
        private const string TREEVIEW_DEVICE_SETTING_FIRST_SELECT_NODE = "TREEVIEW_DEVICE_SETTING_FIRST_SELECT_NODE";
        #endregion

        /// <summary>
        /// Copied into WorkflowDirectRecordingDetailUC.TopMost at the moment ChangeSubCategory
        /// creates that page. Setting TopMost after that page exists does not reach it.
        /// </summary>
        private bool topMost = false;
        private bool instructionComment;

        /// <summary>
        /// 各デバイス毎情報の親情報
        /// </summary>
        private Hashtable _hstDevice = new Hashtable();
        
        /// <summary>
        /// 各サブカテゴリ毎情報
        /// </summary>
        UserSettingsGeneralDetailUC _ucGeneralDetailUC;
        /// <summary>
        /// General pages stay null until ChangeSubCategory creates them on first selection.
        /// CreateSubCategoryHash copies the current field values into _hstSubCategory, so at
        /// construction those entries hold null. ChangeSubCategory then sets both the field and the
        /// hashtable entry.
        /// </summary>
        UserSettingsPlaybackControlDetailUC _ucPlaybackControl;
        WorkflowDirectRecordingDetailUC _ucDirectRecording;


        /// <summary>
        /// DirectRECデバイス毎情報
        /// </summary>
        private Hashtable _hstPageRM4110S = new Hashtable();
        /// <summary>
        /// One table per device type, each mapping subcategory names (enum ToString values) to that
        /// type's page control. _hstDevice reaches these tables by the enum name and
        /// GetRecMicHashtable by enum value. Their values start as null and are filled when a page
        /// is first created.
        /// </summary>
        private Hashtable _hstPageRM4100S = new Hashtable();
        private Hashtable _hstPageRM4015P = new Hashtable();
        private Hashtable _hstPageRM4010P = new Hashtable();
        private Hashtable _hstPageRM4000P = new Hashtable();
        private Hashtable _hstPageDR2300 = new Hashtable();
        private Hashtable _hstPageDR2200 = new Hashtable();
        private Hashtable _hstPageDR2100 = new Hashtable();
        private Hashtable _hstPageDR1200 = new Hashtable();

        /// <summary>
        /// Page instances per device type. CreatePageHashTableForRecmic2 and
        /// CreatePageHashTableForDirectrec add an entry with a null value, so TryGetValue succeeds
        /// but yields null until the page is created. Callers such as LoadAllPageRecmic2 therefore
        /// call CreateAllPageData first.
        /// </summary>
        private Dictionary<ExpressDeviceType, DeviceDirectrecCustomizeDetailUC> _dicDevTypeDirectrecCustomize = new Dictionary<ExpressDeviceType, DeviceDirectrecCustomizeDetailUC>();
        /// <summary>
        /// Only RM types get an entry here, because CreatePageHashTableForDirectrec never adds DR
        /// types. TryGetValue on a DR type returns false, so the RM load, update and reset paths
        /// skip the recording page for DR types.
        /// </summary>
        private Dictionary<ExpressDeviceType, DeviceDirectrecRecordingDeatilUC> _dicDevTypeDirectrecRecording = new Dictionary<ExpressDeviceType, DeviceDirectrecRecordingDeatilUC>();
        private Dictionary<ExpressDeviceType, DeviceDirectrecDirectrecAppDetailUC> _dicDevTypeDirectrecDirectrecApp = new Dictionary<ExpressDeviceType, DeviceDirectrecDirectrecAppDetailUC>();


        /// <summary>
        /// 遅延要求系UCのインスタンス
        /// </summary>
        UserSettingsRecordingBarDetailUC _ucRecordingBar;
        /// <summary>
        /// Lazily fetches the playback-control configuration from CacheOptionManager on the first
        /// get and then keeps returning the cached object. If the manager leaves the out value
        /// null, the next get tries again; once a value is held, a later change to
        /// CacheOptionManager is not seen.
        /// </summary>
        public OptionManagement.CfgUsPlaybackControl CommonUsPlaybackControl
        {
            get
            {
                if (_objCfgUsPlaybackControl == null)
                {
                    CacheOptionManager.GetCfgUsPlaybackControl(out _objCfgUsPlaybackControl);
                }

                return _objCfgUsPlaybackControl;
            }
        }
        

        /// <summary>
        /// 再生コントロール設定キャッシュ
        /// </summary>
        OptionManagement.CfgUsPlaybackControl _objCfgUsPlaybackControl;

        /// <summary>
        /// 最前面で全く触らず使うプロパティ
        /// </summary>
        public bool TopMost
        {
            // Write-only. It stores the flag that ChangeSubCategory hands to the direct recording
            // page when that page is created, so it has to be set before that page is first shown.
            set
            {
                topMost = value;
            }
        }

        /// <summary>
        /// オプションダイアログ経由かどうか
        /// </summary>
        private bool optionDialog = true;

        /// <summary>
        /// オプションダイアログ経由かどうかを返す
        /// </summary>
        internal bool isOptionDialog
        {
            get
            {
                return optionDialog;
            }
            set
            {
                optionDialog = value;
            }
        }

        #region デバイス

        /// <summary>
        /// Connected devices that GetTargetDeviceType accepts. CreateDeviceList fills it, a Connect
        /// notification appends to it unless an equal device is already present, and a DisConnect
        /// notification removes the first equal entry. GetTargetDevice scans it in order, so when
        /// two devices share a model, the earlier one wins.
        /// </summary>
        private List<Device> deviceList = new List<Device>();

        /// <summary>
        /// 選択中の機種名
        /// </summary>
        private ExpressDeviceType _enumDeviceType;

        /// <summary>
        /// 選択中のサブカテゴリー名
        /// </summary>
        private string selectSubCategory;

        /// <summary>
        /// Device types whose device pages have already been loaded automatically on the first
        /// visit in trvSubCategory_AfterSelect. Nothing in this class removes entries, so that
        /// automatic load happens at most once per type for the life of the control.
        /// </summary>
        private HashSet<ExpressDeviceType> _loadedDeviceList = new HashSet<ExpressDeviceType>();

        /// <summary>
        /// デバイス固有キャッシュ
        /// </summary>
        private OptionManagement.CfgDvDevice cacheDeviceData;

        /// <summary>
        /// デフォルトで選択されているデバイス
        /// </summary>
        private Device defaultSelectedDevice;

        /// <summary>
        /// Supplied through TopDevice. SetControls calls it to choose the initial combo type when
        /// DefaultSelectedDevice has not been set, and InitTreeView uses the same order of
        /// precedence.
        /// </summary>
        public delegate Device GetDeviceTreeTopDevice();
        /// <summary>
        /// ツリー上のデバイスを取得するデリゲート
        /// </summary>
        private GetDeviceTreeTopDevice GetTopDevice;

        /// <summary>
        /// サブカテゴリ
        /// </summary>
        public enum SubCategoryType
        {
            /// <summary>
            /// The ToString names of these members are the keys of the general pages in
            /// _hstSubCategory and the Tags of the general tree nodes. Renaming a member changes
            /// those keys.
            /// </summary>
            General = 0,
            PlaybackControl,
            DirectRecording,
            RecordingBar
        }

        /// <summary>
        /// DirectRecの機種(HID系）
        /// </summary>
        public enum ExpressDeviceType
        {
            /// <summary>
            /// ToString names key _hstDevice and are compared by string in SetTreeView(string). The
            /// DR members form the group that IsRecMic1Type accepts and the RM members the group
            /// that IsRecMic2Type accepts. DR2300 has the value 0, so it is what
            /// default(ExpressDeviceType) yields.
            /// </summary>
            DR2300,
            DR2200,
            DR2100,
            DR1200,
            RM4110S,
            RM4100S,
            RM4015P,
            RM4010P,
            RM4000P
        }

        /// <summary>
        /// サブカテゴリ(Recmic1 = Directrec / Recmic2 = 既存IF)
        /// </summary>
        public enum SubCategoryTypeDirectrec
        {
            /// <summary>
            /// Page keys and node Tags for DR types. RemoveDeviceSettingsInHstSubCategory clears
            /// these names from _hstSubCategory before another type's pages are inserted.
            /// </summary>
            Customize,
            ApplicationControl
        }

        /// <summary>
        /// Page keys and node Tags for RM types. Recmic2Customize serves only as an image key: the
        /// parent node that uses it is tagged Recmic2General, so selecting the parent opens the
        /// General page just like its first child does.
        /// </summary>
        public enum SubCategoryTypeRecmic2
        {
            Recmic2Customize,
            Recmic2General,
            Recmic2Recording,
            Recmic2ApplicationControl,
        }

        /// <summary>
        /// デバイスタイプとデバイス名のMap
        /// </summary>
        private Dictionary<ExpressDeviceType, string> DeviceNameMap;

        /// <summary>
        /// 編集済みデバイスリスト
        /// </summary>
        private ArrayList _arrEditDeviceList = new ArrayList();

        /// <summary>
        /// ジョブ番号設定ダイアログ
        /// </summary>
        private JobNumberSettingDialog dlgJobNumber;

        /// <summary>
        /// 機種変更失敗時に前の機種を再選択中かどうか
        /// </summary>
        private bool errReselectPrevDevice;

        /// <summary>
        /// デバイスタイプのゲッター
        /// </summary>
        public ExpressDeviceType SelectedDevice
        {
            get
            {
                return _enumDeviceType;
            }
        }

        /// <summary>
        /// 編集済みデバイスリストのゲッター
        /// </summary>
        public ArrayList EditDeviceList
        {
            // Returns the live list rather than a copy, holding boxed ExpressDeviceType values.
            // Adding or removing entries from outside changes whether ConfirmUpdate prompts for a
            // transfer.
            get
            {
                return _arrEditDeviceList;
            }
        }


        #endregion

        #region Constructor
        /// <summary>
        /// ExpressRecSettingUCクラスのコンストラクタ
        /// </summary>
        public ExpressRecSettingUC()
        {
            // Must come first, because InitializeDeviceSettingUC works with trvSubCategory,
            // grpTreeView and cboDevice, which InitializeComponent creates.
            InitializeComponent();
            topMost = false;

            // デバイス設定画面固有の設定です。
            InitializeDeviceSettingUC();
        }
        #endregion

        /// <summary>
        /// 遅延要求通知を受け取るか設定するSet
        /// </summary>
        public bool InstructionComment
        {
            set
            {
                instructionComment = value;
            }
        }

        /// <summary>
        /// Always reports false; the setter discards its value.
        /// </summary>
        public bool IsDeviceCustomizationTool { get { return false; } set { } }

        public Device DefaultSelectedDevice
        {
            set
            {
                defaultSelectedDevice = value;
            }
        }

        /// <summary>
        /// Internal setter for the delegate that SetControls and InitTreeView use as a fallback
        /// source of the initial device.
        /// </summary>
        internal GetDeviceTreeTopDevice TopDevice
        {
            set
            {
                GetTopDevice = value;
            }
        }

        /// <summary>
        /// ユーザ設定LoadToolS押下時処理
        /// </summary>
        override public void CallLoadOptions()
        {
            // Requires a selected combo item, since SelectedItem is dereferenced. When the
            // selected display name equals one glossary entry, a different glossary entry is used
            // as the lookup name in the option cache instead.
            string xmlDeviceName = cboDevice.SelectedItem.ToString();
            if (xmlDeviceName.CompareTo(Glossary.GetString(3616)) == 0)
            {
                xmlDeviceName = Glossary.GetString(3625);
            }

            // Cleared before the lookup, so when CacheOptionManager is null every page keeps its
            // old cache and this field stays null, rather than holding data for the previously
            // selected device.
            cacheDeviceData = null;
            if (CacheOptionManager != null)
            {
                CacheOptionManager.GetCfgDvDevice(xmlDeviceName, out cacheDeviceData);
                // Hashtableを参照し、顕在化しているUCは処理可能状態になっているのでデータをいれる
                foreach (DictionaryEntry o in _hstSubCategory)
                {
                    SettingDetailUC ucTarget = (SettingDetailUC)o.Value;
                    if (ucTarget != null)
                    {
                        ucTarget.cacheDevice = cacheDeviceData;
                    }
                }
            }

            // Runs after every existing page has been given the device cache.
            base.CallLoadOptions();
        }

        #region 初期化関連メソッド

        /// <summary>
        /// コンストラクタ呼び出し時に呼ばれる共通の初期化作業
        /// </summary>
        void Initialize()
        {
            // Repeats the constructor's setup steps except CreateDeviceHash, so it depends on
            // _hstDevice and DeviceNameMap already existing. Because CreateDeviceList attaches
            // handlers with +=, each call adds another set of notification handlers.
            CreateSubCategoryHash();
            InitTreeView();

            CreateDeviceList();     // Deviceを表示するときに毎回Device情報をとるのは冗長なので専用のListに格納する

            SetToolItemEvent();
        }

        /// <summary>
        /// デバイスタイプに対するデバイス名を返す
        /// </summary>
        /// <param name="type">デバイスタイプ</param>
        /// <returns>デバイス名</returns>
        public string GetDeviceName(ExpressDeviceType type)
        {
            // Returns an empty string for a type that has no entry in the map. DeviceNameMap is
            // built in CreateDeviceHash, which must have run before this is called.
            if (DeviceNameMap.ContainsKey(type))
            {
                return DeviceNameMap[type];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// デバイス名に対するデバイスタイプを返す
        /// </summary>
        /// <param name="name">デバイス名</param>
        /// <returns>デバイスタイプ</returns>
        public ExpressDeviceType GetDeviceType(string name)
        {
            // Reverse lookup by display name, taking the first pair whose value matches. When
            // nothing matches, FirstOrDefault yields a default KeyValuePair whose Key is the
            // enum's zero value; for example, GetDeviceType("x") returns DR2300.
            return DeviceNameMap.Where(x => x.Value == name).FirstOrDefault().Key;
        }

        /// <summary>
        /// ウィンドウ終了時の処理
        /// </summary>
        public void CloseProcessing()
        {
            // Undoes the subscriptions made in CreateDeviceList and in the Connect handler. A
            // device is unsubscribed only if its critical section reports IsEnable, and devices
            // already dropped from deviceList are not visited.
            for (int ii = 0; ii < deviceList.Count; ii++)
            {
                using (AutoCriticalSection cs = new AutoCriticalSection(deviceList[ii]))
                {
                    if (cs.IsEnable())
                    {
                        deviceList[ii].ModeChangeNotify -= this.DeviceControl_ModeChangeNotify;
                        // Detaches the button handler only from devices recorded in
                        // _buttonEventDirectrecList, and removes them from that list.
                        ReleaseDirectrecButtonNofity(deviceList[ii]);
                    }
                }
            }
            // The controller-level connection handler is detached last, after the per-device
            // handlers.
            DeviceController cnt = DeviceController.GetInstance();
            if (cnt != null)
            {
                cnt.DeviceConnectionNotify -= this.deviceControl_DeviceConnectionNotify;
            }
        }
        /// <summary>
        /// 親のWindowから設定値の保存を要求された場合(OKボタン押下など)に呼ばれる
        /// </summary>
        public void ConfirmUpdate()
        {
            // Acts only when the selected type is marked as edited. OnOptionEdited sets that mark,
            // and the toolbar update and reset handlers clear it.
            bool isExist = false;
            foreach (ExpressDeviceType deviceType in _arrEditDeviceList)
            {
                if (_enumDeviceType == deviceType)
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                return;
            }

            // If no connected device matches the selected type, GetTargetDevice returns null, and
            // the body below runs only when the critical section reports IsEnable.
            var objDevice = GetTargetDevice(_enumDeviceType);
            using (AutoCriticalSection cs = new AutoCriticalSection(objDevice))
            {
                if (cs.IsEnable())
                {
                    DeviceTypeKind typeKind;
                    // A RECMIC-kind device must be in HAVE mode and not waiting (WAIT_DM). A
                    // DIRECTREC-kind device passes without a mode check. Any other kind returns
                    // here and leaves the type marked as edited.
                    if (objDevice.GetType(out typeKind) == Device.StatusCode.STATUS_SUCCESS)
                    {
                        if (typeKind == DeviceTypeKind.DEVICE_TYPE_RECMIC)
                        {
                            // Haveモードであるかディレクトリの存在チェック
                            uint usMode = 0;
                            objDevice.GetMode(out usMode);
                            // The mode is a bit set. For example, a mode with the HAVE bit set and
                            // the WAIT_DM bit clear passes; if the HAVE bit is clear, the masked
                            // value is 0, which satisfies the <= 0 test, and the method returns.
                            if (((usMode & (uint)Device.CommunicationMode.MODE_COMMUNICATION_HAVE) <= 0) || ((usMode & (uint)Device.CommunicationMode.MODE_COMMUNICATION_WAIT_DM) > 0))
                            {
                                // 未接続
                                return;
                            }
                        }
                        else if (typeKind == DeviceTypeKind.DEVICE_TYPE_DIRECTREC)
                        {
                            // 何もしない
                        }
                        else
                        {
                            // デバイスでない
                            return;
                        }
                        // 特定デバイスでのファイル転送
                        DialogResult resultMessage = MessageBox.Show(Glossary.GetString(3358), Glossary.GetString(2229), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        // 転送完了後ツールバー転送ボタン押下
                        if (resultMessage == DialogResult.Yes)
                        {
                            // On Yes, only a DIRECTREC-kind device is sent the settings, by
                            // running the toolbar Update handler. A RECMIC-kind device reaches the
                            // prompt, but answering Yes sends nothing from here.
                            if (typeKind == DeviceTypeKind.DEVICE_TYPE_DIRECTREC)
                            {
                                tsrdbtnUpdate_Click(this, new EventArgs());
                            }
                        }
                        // The edited mark is removed whatever the answer was, so the prompt does
                        // not appear again for this type until another edit sets the mark.
                        if (_arrEditDeviceList.Contains(_enumDeviceType))
                        {
                            _arrEditDeviceList.Remove(_enumDeviceType);
                        }
                    }
                }
            }
        }
        #endregion

        #region 設定画面操作メソッド

        /// <summary>
        /// Device固有の初期化作業
        /// </summary>
        private void InitializeDeviceSettingUC()
        {
            // Builds _hstDevice and DeviceNameMap. GetDeviceName, GetDeviceType, SetControls and
            // the combo handler all rely on these.
            CreateDeviceHash();
            // Resets the page tables to null placeholders for every device type and fills the base
            // subcategory table.
            CreateSubCategoryHash();
            // Runs during construction, when Profile may not yet hold the final profile;
            // SetEachProfileSettings later builds the tree contents for the profile.
            InitTreeView();

            // Subscribes to notifications for each accepted device; CloseProcessing is the
            // counterpart that detaches them.
            CreateDeviceList();     // Deviceを表示するときに毎回Device情報をとるのは冗長なので専用のListに格納する

            SetToolItemEvent();
        }

        /// <summary>
        /// ツールバーのイベント設定を行う
        /// </summary>
        private void SetToolItemEvent()
        {
            // Attaches the enter and leave handlers to each drop-down button, its two menu items
            // and the Set Job Number button. Each call adds another set, so this should run once
            // per instance.
            tsrddbLoad.MouseEnter += new EventHandler(toolStripMenu_MouseEnter);
            tsrddbLoad.MouseLeave += new EventHandler(toolStripMenu_MouseLeave);
            loadOnlyPageButtonItem.MouseEnter += new EventHandler(toolStripMenu_MouseEnter);
            loadOnlyPageButtonItem.MouseLeave += new EventHandler(toolStripMenu_MouseLeave);
            loadAllPageButtonItem.MouseEnter += new EventHandler(toolStripMenu_MouseEnter);
            loadAllPageButtonItem.MouseLeave += new EventHandler(toolStripMenu_MouseLeave);

            tsrddbUpdate.MouseEnter += new EventHandler(toolStripMenu_MouseEnter);
            tsrddbUpdate.MouseLeave += new EventHandler(toolStripMenu_MouseLeave);
            updateOnlyPageButtonItem.MouseEnter += new EventHandler(toolStripMenu_MouseEnter);
            updateOnlyPageButtonItem.MouseLeave += new EventHandler(toolStripMenu_MouseLeave);
            updateAllPageButtonItem.MouseEnter += new EventHandler(toolStripMenu_MouseEnter);
            updateAllPageButtonItem.MouseLeave += new EventHandler(toolStripMenu_MouseLeave);

            tsrddbReset.MouseEnter += new EventHandler(toolStripMenu_MouseEnter);
            tsrddbReset.MouseLeave += new EventHandler(toolStripMenu_MouseLeave);
            resetOnlyPageButtonItem.MouseEnter += new EventHandler(toolStripMenu_MouseEnter);
            resetOnlyPageButtonItem.MouseLeave += new EventHandler(toolStripMenu_MouseLeave);
            resetAllPageButtonItem.MouseEnter += new EventHandler(toolStripMenu_MouseEnter);
            resetAllPageButtonItem.MouseLeave += new EventHandler(toolStripMenu_MouseLeave);

            tsrdbtnSetJobNumber.MouseEnter += new EventHandler(toolStripMenu_MouseEnter);
            tsrdbtnSetJobNumber.MouseLeave += new EventHandler(toolStripMenu_MouseLeave);
        }

        /// <summary>
        /// DeviceList作成を行う
        /// </summary>
        private void CreateDeviceList()
        {
            // Clearing the two lists does not detach handlers that an earlier call attached.
            // CloseProcessing detaches them by walking deviceList, so it has to run before the
            // list is rebuilt.
            DeviceController cnt = DeviceController.GetInstance();
            deviceList.Clear();
            _buttonEventDirectrecList.Clear();
            // An empty array keeps the loop below valid when there is no controller instance.
            Device[] list = new Device[0];
            if (cnt != null)
            {
                cnt.GetDeviceList(out list);//更新対象デバイスの配列が返される
            }


            foreach (Device d in list)
            {
                ExpressDeviceType deviceType;
                // Keeps only devices that GetTargetDeviceType maps to a type: USB-kind devices,
                // which it maps to RM4010P, and devices with one of the known model names.
                if (GetTargetDeviceType(d, out deviceType))
                {
                    deviceList.Add(d);
                }
            }
            if (cnt != null)
            {
                // Connect and disconnect events keep deviceList current after this initial scan.
                cnt.DeviceConnectionNotify += new DeviceController.DelegateDeviceConnectionNotify(deviceControl_DeviceConnectionNotify);
            }
            for (int ii = 0; ii < deviceList.Count; ii++)
            {
                // Mode changes can prompt a type switch and refresh the toolbar through
                // DeviceControl_ModeChangeNotify.
                deviceList[ii].ModeChangeNotify += new Device.DelegateModeChangeNotify(DeviceControl_ModeChangeNotify);
            }
            foreach(Device objDevice in deviceList)
            {
                // Subscribes button notifications for each listed device whose critical section
                // reports IsEnable.
                SetRecMicButtonNotifyEvent(objDevice);
            }
            if (cnt != null)
            {
                // Called last, after every handler is attached.
                cnt.StartDeviceNotify();
            }

        }

        /// <summary>
        /// REC MIC通知を受け取る
        /// </summary>
        /// <param name="objDevice"></param>
        private void SetRecMicButtonNotifyEvent(Device objDevice)
        {
            // When GetTargetDeviceType fails it leaves DR2300 in the out value, and every enum
            // member belongs to one of the two groups, so the group check below passes for any
            // device; the IsEnable check is what can skip a device.
            ExpressDeviceType deviceType;
            GetTargetDeviceType(objDevice, out deviceType);
            if (!IsRecMic1or2Type(deviceType))
            {
                return;
            }
            using (AutoCriticalSection cs = new AutoCriticalSection(objDevice))
            {
                if (!cs.IsEnable())
                {
                    return;
                }
                // Recording the device lets DeviceControl_ButtonEventNotify ignore devices that
                // are not subscribed and lets ReleaseDirectrecButtonNofity detach only what was
                // attached. Subscribing the same device twice would add the handler twice; the
                // Connect handler avoids this by returning for devices already in deviceList.
                objDevice.ButtonEventNotify += new Device.DelegateButtonEventNotify(this.DeviceControl_ButtonEventNotify);
                _buttonEventDirectrecList.Add(objDevice);
            }
        }
        /// <summary>
        /// Devices whose ButtonEventNotify currently has this control's handler attached.
        /// </summary>
        private List<Device> _buttonEventDirectrecList = new List<Device>();
        public delegate void DirectrecButtonNotifyKindSettingEventHandler(Device objDevice);
        /// <summary>
        /// REC MIC通知解除
        /// </summary>
        /// <param name="objDevice"></param>
        private void ReleaseDirectrecButtonNofity(Device objDevice)
        {
            // A new delegate instance for the same instance method compares equal to the attached
            // one, so -= removes the earlier subscription. List.Remove drops only the first
            // occurrence.
            if (_buttonEventDirectrecList.Contains(objDevice))
            {
                objDevice.ButtonEventNotify -= new Device.DelegateButtonEventNotify(this.DeviceControl_ButtonEventNotify);
                _buttonEventDirectrecList.Remove(objDevice);
            }
        }

        /// <summary>
        /// TreeViewの初期化
        /// </summary>
        private void InitTreeView()
        {
            // デザインモードではTrue、ランタイムモードではFalse。
            //   デザイナ上でPanel上にTreeViewを置くと、
            //   Locationはうまく設定できるが、Sizeが設定できない。
            //   Panel外にTreeViewを置くとSize/Locationともにうまく
            //   指定できる。為に、SubCategoryTreeViewSettingPanelの
            //   上にTreeViewがあっても問題ないようにコントロールの
            //   Visibleを解除して、CategoryTreeViewと同位置に同サイズで
            //   コントロールを配置する。
            grpTreeView.Visible = false;

            // The tree takes the hidden group box's size and position, and the device combo is
            // lined up with the tree's left edge and width.
            trvSubCategory.Size = grpTreeView.Size;
            trvSubCategory.Location = grpTreeView.Location;
            cboDevice.Left = trvSubCategory.Left;
            cboDevice.Width = trvSubCategory.Width;

            // Plus/minus buttons and root lines are hidden, because SetTreeView expands every
            // node.
            trvSubCategory.ShowPlusMinus = false;
            trvSubCategory.ShowRootLines = false;

            // For Instructor and AuthorGroup profiles, DefaultSelectedDevice takes precedence over
            // the GetTopDevice delegate, the same order that SetControls uses.
            if (Profile == OptionBaseForm.ProfileType.Instructor || Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                Device selectedDevice = null;

                if (defaultSelectedDevice != null)
                {
                    selectedDevice = defaultSelectedDevice;
                }
                else if (GetTopDevice != null)
                {
                    selectedDevice = GetTopDevice();
                }
            }
        }

        /// <summary>
        /// TreeViewにDevice情報をセットします。
        /// </summary>
        /// <param name="strDeviceName"></param>
        private void SetTreeView(string strDeviceName)
        {
            // Rebuilds only the device part of the tree. The root is found by a glossary key and
            // its children are cleared, or a new root is added. The subtree is chosen by comparing
            // strDeviceName with enum names such as "RM4010P", not display names; an unmatched
            // name leaves the root empty and the selection null.
            trvSubCategory.BeginUpdate();

            TreeNode defaultSelectedNode = null;

            // searchAllChildren is true, and the first match becomes the device root.
            TreeNode[] nodes = trvSubCategory.Nodes.Find(Glossary.GetString(2810), true);
            TreeNode rootNode;
            if (nodes.Length != 0)
            {
                nodes[0].Nodes.Clear();
                rootNode = nodes[0];
            }
            else
            {
                rootNode = trvSubCategory.Nodes.Add(Glossary.GetString(2810), Glossary.GetString(2810));
            }
            // The five RM types get the three-node Recmic2 layout; the four DR types get the
            // two-node layout below.
            if (strDeviceName == ExpressDeviceType.RM4110S.ToString() || strDeviceName == ExpressDeviceType.RM4100S.ToString()
                || strDeviceName == ExpressDeviceType.RM4015P.ToString() || strDeviceName == ExpressDeviceType.RM4010P.ToString() || strDeviceName == ExpressDeviceType.RM4000P.ToString())
            {
                defaultSelectedNode = SetTreeViewForRecmic2(rootNode);
            }
            else if (strDeviceName == ExpressDeviceType.DR2300.ToString() || strDeviceName == ExpressDeviceType.DR2200.ToString()
                || strDeviceName == ExpressDeviceType.DR2100.ToString() || strDeviceName == ExpressDeviceType.DR1200.ToString())
            {
                defaultSelectedNode = SetTreeViewForDirectrec(rootNode);
            }

            // Expanding after the nodes are built keeps the whole device subtree visible, since
            // the plus/minus buttons are hidden.
            trvSubCategory.ExpandAll();

            // Setting SelectedNode in code raises AfterSelect, which runs ChangeSubCategory for
            // the default page, even inside BeginUpdate. A null selection raises no event.
            trvSubCategory.SelectedNode = (TreeNode)defaultSelectedNode;

            trvSubCategory.EndUpdate();
        }

        /// <summary>
        /// Depth-first search. It checks the direct children first and then recurses into each
        /// child, returning true at the first hit.
        /// </summary>
        private bool ContainsNode(TreeNode searchNode, TreeNodeCollection nodeCollection)
        {
            if (nodeCollection.Contains(searchNode))
            {
                return true;
            }
            foreach (TreeNode node in nodeCollection)
            {
                if (node.Nodes != null && ContainsNode(searchNode, node.Nodes))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// TreeViewにメニュー情報をセットします
        /// </summary>
        private void SetTreeView()
        {
            // Adds a new root on every call without clearing, so calling SetEachProfileSettings
            // twice gives two roots; the Nodes.Find check there then finds two matches and selects
            // nothing.
            trvSubCategory.BeginUpdate();

            // The root has no Tag, so selecting it is ignored by trvSubCategory_AfterSelect.
            TreeNode rootNode = trvSubCategory.Nodes.Add(Glossary.GetString(1163));
            rootNode.Nodes.Add(TREEVIEW_DEFAULT_SELECT_NODE, Glossary.GetString(1057));
            rootNode.LastNode.Tag = SubCategoryType.General;
            rootNode.Nodes.Add(Glossary.GetString(1165));
            rootNode.LastNode.Tag = SubCategoryType.PlaybackControl;
            rootNode.Nodes.Add(Glossary.GetString(2399));
            rootNode.LastNode.Tag = SubCategoryType.DirectRecording;
            rootNode.Nodes.Add(Glossary.GetString(4569));
            rootNode.LastNode.Tag = SubCategoryType.RecordingBar;

            trvSubCategory.ExpandAll();
            trvSubCategory.EndUpdate();
        }

        /// <summary>
        /// ツリービュー生成（Recmic1）
        /// </summary>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        private TreeNode SetTreeViewForDirectrec(TreeNode parentNode)
        {
            // The Customize node is returned so that SetTreeView(string) selects it, and that
            // selection opens the Customize page.
            TreeNode customizeNode = parentNode.Nodes.Add(TREEVIEW_DEVICE_SETTING_FIRST_SELECT_NODE, Glossary.GetString(2055));
            customizeNode.Tag = SubCategoryTypeDirectrec.Customize;
            customizeNode.ImageKey = SubCategoryTypeDirectrec.Customize.ToString();
            customizeNode.SelectedImageKey = SubCategoryTypeDirectrec.Customize.ToString();

            TreeNode applicationControl = parentNode.Nodes.Add(Glossary.GetString(2009));
            applicationControl.Tag = SubCategoryTypeDirectrec.ApplicationControl;
            applicationControl.ImageKey = SubCategoryTypeDirectrec.ApplicationControl.ToString();
            applicationControl.SelectedImageKey = SubCategoryTypeDirectrec.ApplicationControl.ToString();
            return customizeNode;
        }

        /// <summary>
        /// ツリービュー生成（Recmic2）
        /// </summary>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        private TreeNode SetTreeViewForRecmic2(TreeNode parentNode)
        {
            // Builds the parent node with General and Recording children, plus an
            // ApplicationControl node at the parent's level. The General child is returned as the
            // default selection.
            TreeNode defaultSelectedNode = null;
            {
                // Tagged Recmic2General, so clicking the parent opens the same page as its General
                // child, while its image uses the Recmic2Customize key.
                TreeNode customizeNode = parentNode.Nodes.Add(Glossary.GetString(2055));
                customizeNode.Tag = SubCategoryTypeRecmic2.Recmic2General;
                customizeNode.ImageKey = SubCategoryTypeRecmic2.Recmic2Customize.ToString();
                customizeNode.SelectedImageKey = SubCategoryTypeRecmic2.Recmic2Customize.ToString();

                customizeNode.Nodes.Add(TREEVIEW_DEVICE_SETTING_FIRST_SELECT_NODE, Glossary.GetString(1057));
                customizeNode.LastNode.Tag = SubCategoryTypeRecmic2.Recmic2General;
                customizeNode.LastNode.ImageKey = SubCategoryTypeRecmic2.Recmic2General.ToString();
                customizeNode.LastNode.SelectedImageKey = SubCategoryTypeRecmic2.Recmic2General.ToString();
                // Captured here because LastNode changes once the Recording child is added below.
                defaultSelectedNode = customizeNode.LastNode;

                customizeNode.Nodes.Add(Glossary.GetString(1139));
                customizeNode.LastNode.Tag = SubCategoryTypeRecmic2.Recmic2Recording;
                customizeNode.LastNode.ImageKey = SubCategoryTypeRecmic2.Recmic2Recording.ToString();
                customizeNode.LastNode.SelectedImageKey = SubCategoryTypeRecmic2.Recmic2Recording.ToString();

                TreeNode applicationControl = parentNode.Nodes.Add(Glossary.GetString(2009));
                applicationControl.Tag = SubCategoryTypeRecmic2.Recmic2ApplicationControl;
                applicationControl.ImageKey = SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString();
                applicationControl.SelectedImageKey = SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString();
            }
            return defaultSelectedNode;
        }

        /// <summary>
        /// Controlについてデータセットを行う
        /// </summary>
        private void SetControls()
        {
            // Sets the text, image and tooltip of each toolbar item from the glossary, then fills
            // the device combo and selects the initial type. Selecting that type raises
            // SelectedIndexChanged, which runs the whole device-change path.
            tsrddbLoad.Text = Glossary.GetString(2192);
            tsrddbLoad.Image = Accessor.GetImage("DM_TM_Icon_Load_22");
            tsrddbLoad.ToolTipText = Glossary.GetStringTrimAccesskey(2192);

            // A leading "&" makes the next character the access key in WinForms item text. The
            // tooltip is not set for these items.
            tsrddbUpdate.Text = "&" + Glossary.GetString(1161);
            tsrddbUpdate.Image = Accessor.GetImage("DM_TM_Icon_Upload_22");

            tsrddbReset.Text = "&" + Glossary.GetString(1144);
            tsrddbReset.Image = Accessor.GetImage("DM_TM_Icon_Reset_22");

            tsrdbtnSetJobNumber.Text = Glossary.GetString(1399) + "...";
            tsrdbtnSetJobNumber.Image = Accessor.GetImage("DM_TM_Icon_SetJobNumber_22");
            tsrdbtnSetJobNumber.ToolTipText = Glossary.GetString(1399);

            loadAllPageButtonItem.Text = Glossary.GetString(2226);
            loadAllPageButtonItem.ToolTipText = Glossary.GetStringTrimAccesskey(2226);
            loadOnlyPageButtonItem.Text = Glossary.GetString(2228);
            loadOnlyPageButtonItem.ToolTipText = Glossary.GetStringTrimAccesskey(2228);

            updateAllPageButtonItem.Text = Glossary.GetString(2226);
            updateAllPageButtonItem.ToolTipText = Glossary.GetStringTrimAccesskey(2226);
            updateOnlyPageButtonItem.Text = Glossary.GetString(2228);
            updateOnlyPageButtonItem.ToolTipText = Glossary.GetStringTrimAccesskey(2228);

            resetAllPageButtonItem.Text = Glossary.GetString(2226);
            resetAllPageButtonItem.ToolTipText = Glossary.GetStringTrimAccesskey(2226);
            resetOnlyPageButtonItem.Text = Glossary.GetString(2228);
            resetOnlyPageButtonItem.ToolTipText = Glossary.GetStringTrimAccesskey(2228);

            tsrdbtnLoad.Text = Glossary.GetString(2192);
            tsrdbtnLoad.Image = Accessor.GetImage("DM_TM_Icon_Load_22");
            tsrdbtnLoad.ToolTipText = Glossary.GetStringTrimAccesskey(2192);

            tsrdbtnUpdate.Text = "&" + Glossary.GetString(1161);
            tsrdbtnUpdate.Image = Accessor.GetImage("DM_TM_Icon_Upload_22");

            tsrdbtnReset.Text = "&" + Glossary.GetString(1144);
            tsrdbtnReset.Image = Accessor.GetImage("DM_TM_Icon_Reset_22");

            tsrdbtnImport.Text = "&" + Glossary.GetString(2172) + "...";
            tsrdbtnImport.Image = Accessor.GetImage("DM_TM_Icon_TB_Import_22");
            tsrdbtnImport.ToolTipText = Glossary.GetString(2978);

            tsrdbtnExport.Text = "&" + Glossary.GetString(1039) + "...";
            tsrdbtnExport.Image = Accessor.GetImage("DM_TM_Icon_TB_Export_22");
            tsrdbtnExport.ToolTipText = Glossary.GetString(2979);

            // Builds _recMicNameList before the combo is filled.
            InitDeviceList();
            #region 自作ツールでのみ使用するため、OptionDialogでは使用しない

                //Device削除ボタン
                btnImport.Visible = false;
                // The standalone Import and Export buttons stay hidden in the option dialog;
                // import and export go through the toolbar buttons.
                btnExport.Visible = false;


            #endregion

            cboDevice.Visible = true;
            tspEdit.Visible = true;
            // Items are cleared and refilled in DeviceNameMap's enumeration order, so combo
            // indexes follow the map rather than the enum.
            cboDevice.Items.Clear();

            foreach (string deviceName in DeviceNameMap.Values)
            {
                // デバイス選択リストボックスにデバイスの型番を格納する。
                cboDevice.Items.Add(deviceName);
            }
            // DefaultSelectedDevice wins over the GetTopDevice delegate; with neither, no device
            // is used.
            Device topDevice = null;
            if (defaultSelectedDevice != null)
            {
                topDevice = defaultSelectedDevice;
            }
            else if (GetTopDevice != null)
            {
                topDevice = GetTopDevice();
            }
            // Fallback type when there is no device at all. When a device is present but
            // GetTargetDeviceType rejects it, that method's own first assignment leaves DR2300,
            // not RM4010P.
            ExpressDeviceType type = ExpressDeviceType.RM4010P;

            if (topDevice != null)
            {
                GetTargetDeviceType(topDevice, out type);
            }
            // Set before SelectedIndex changes, because cboDevice_SelectedIndexChanged reads
            // _enumDeviceType as the previous type. On the first run the previous and next types
            // are therefore the same.
            _enumDeviceType = type;

            string name = GetDeviceName(_enumDeviceType);
            // FindString returns the first item that starts with the text, ignoring case, or -1.
            // On -1, index 0 is selected. After Items.Clear the index is -1, so either assignment
            // raises SelectedIndexChanged.
            int index2 = cboDevice.FindString(name);
            if (index2 >= 0)
            {
                cboDevice.SelectedIndex = index2;
            }
            else
            {
                cboDevice.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// REC MIC PiP1,2リスト
        /// </summary>
        List<string> _recMicNameList;
        private void InitDeviceList()
        {
            #region 機種ステータスライン

            // Holds the same nine glossary entries that CreateDeviceHash places in DeviceNameMap.
            _recMicNameList = new List<string>()
            {
                Glossary.GetString(3617),
                Glossary.GetString(3618),
                Glossary.GetString(3619),
                Glossary.GetString(3620),
                Glossary.GetString(4574),
                Glossary.GetString(4575),
                Glossary.GetString(4576),
                Glossary.GetString(4577),
                Glossary.GetString(4578)
            };

            #endregion
        }

        /// <summary>
        /// デバイスページ単位で保持しているHashTableにデバイスType/ページを格納する
        /// </summary>
        private void CreateDeviceHash()
        {
            // Hashtable.Add throws on a duplicate key, so the table is cleared before the nine
            // entries are added.
            _hstDevice.Clear();
            _hstDevice.Add(ExpressDeviceType.RM4110S.ToString(), _hstPageRM4110S);
            _hstDevice.Add(ExpressDeviceType.RM4100S.ToString(), _hstPageRM4100S);
            _hstDevice.Add(ExpressDeviceType.RM4015P.ToString(), _hstPageRM4015P);
            _hstDevice.Add(ExpressDeviceType.RM4010P.ToString(), _hstPageRM4010P);
            _hstDevice.Add(ExpressDeviceType.RM4000P.ToString(), _hstPageRM4000P);
            _hstDevice.Add(ExpressDeviceType.DR2300.ToString(), _hstPageDR2300);
            _hstDevice.Add(ExpressDeviceType.DR2200.ToString(), _hstPageDR2200);
            _hstDevice.Add(ExpressDeviceType.DR2100.ToString(), _hstPageDR2100);
            _hstDevice.Add(ExpressDeviceType.DR1200.ToString(), _hstPageDR1200);

            //DeviceTypeとDeviceNameの対応Mapの作成
            DeviceNameMap = new Dictionary<ExpressDeviceType, string>();
            // The display names in this map feed the combo items, GetDeviceName and the reverse
            // lookup in GetDeviceType; that reverse lookup finds the intended type only when the
            // names are distinct.
            DeviceNameMap.Add(ExpressDeviceType.RM4110S, Glossary.GetString(4574));
            DeviceNameMap.Add(ExpressDeviceType.RM4100S, Glossary.GetString(4575));
            DeviceNameMap.Add(ExpressDeviceType.RM4015P, Glossary.GetString(4576));
            DeviceNameMap.Add(ExpressDeviceType.RM4010P, Glossary.GetString(4577));
            DeviceNameMap.Add(ExpressDeviceType.RM4000P, Glossary.GetString(4578));
            DeviceNameMap.Add(ExpressDeviceType.DR2300, Glossary.GetString(3617));
            DeviceNameMap.Add(ExpressDeviceType.DR2200, Glossary.GetString(3618));
            DeviceNameMap.Add(ExpressDeviceType.DR2100, Glossary.GetString(3619));
            DeviceNameMap.Add(ExpressDeviceType.DR1200, Glossary.GetString(3620));
        }

        /// <summary>
        /// ツリー親を変更した際に呼ばれる想定のCreateSubCategoyHash
        /// </summary>
        protected override void CreateSubCategoryHash()
        {
            // Clearing also drops any device-specific entries; ChangeDevice and
            // ChangeDeviceInHstSubCategory put them back for the selected type.
            _hstSubCategory.Clear();

            _hstSubCategory.Add(SubCategoryType.General.ToString(), _ucGeneralDetailUC);
            _hstSubCategory.Add(SubCategoryType.PlaybackControl.ToString(), _ucPlaybackControl);
            _hstSubCategory.Add(SubCategoryType.DirectRecording.ToString(), _ucDirectRecording);
            _hstSubCategory.Add(SubCategoryType.RecordingBar.ToString(), _ucRecordingBar);

            // Dictionary.Add throws on duplicate keys, so the dictionaries are emptied before the
            // nine types are added again. A second run replaces any created page references with
            // null.
            _dicDevTypeDirectrecCustomize.Clear();
            _dicDevTypeDirectrecRecording.Clear();
            _dicDevTypeDirectrecDirectrecApp.Clear();

            // Creates null placeholders for every type up front, so later lookups find an entry
            // whose value is null until the page exists.
            CreatePageHashTableForRecmic2(ExpressDeviceType.RM4110S);
            CreatePageHashTableForRecmic2(ExpressDeviceType.RM4100S);
            CreatePageHashTableForRecmic2(ExpressDeviceType.RM4015P);
            CreatePageHashTableForRecmic2(ExpressDeviceType.RM4010P);
            CreatePageHashTableForRecmic2(ExpressDeviceType.RM4000P);
            CreatePageHashTableForDirectrec(ExpressDeviceType.DR2300);
            CreatePageHashTableForDirectrec(ExpressDeviceType.DR2200);
            CreatePageHashTableForDirectrec(ExpressDeviceType.DR2100);
            CreatePageHashTableForDirectrec(ExpressDeviceType.DR1200);

            // Called after both the general entries and the per-type tables are in place.
            base.CreateSubCategoryHash();
        }

        /// <summary>
        /// HashTableを作成（Recmic2）
        /// </summary>
        /// <param name="deviceType"></param>
        private void CreatePageHashTableForRecmic2(ExpressDeviceType deviceType)
        {
            // Placeholders are null. The hashtable below copies the current value (null) at Add
            // time, so later changes to the dictionary do not reach it; CreateRecmic2SubCategory
            // therefore writes the new page to both.
            _dicDevTypeDirectrecCustomize.Add(deviceType, null);
            _dicDevTypeDirectrecRecording.Add(deviceType, null);
            _dicDevTypeDirectrecDirectrecApp.Add(deviceType, null);

            // GetRecMicHashtable returns the field instance for the type, so clearing it here also
            // clears what _hstDevice refers to.
            Hashtable hstSubCategoryRecmic2 = GetRecMicHashtable(deviceType);
            hstSubCategoryRecmic2.Clear();
            hstSubCategoryRecmic2.Add(SubCategoryTypeRecmic2.Recmic2General.ToString(), _dicDevTypeDirectrecCustomize[deviceType]);
            hstSubCategoryRecmic2.Add(SubCategoryTypeRecmic2.Recmic2Recording.ToString(), _dicDevTypeDirectrecRecording[deviceType]);
            hstSubCategoryRecmic2.Add(SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString(), _dicDevTypeDirectrecDirectrecApp[deviceType]);
        }

        /// <summary>
        /// HashTableを作成（Recmic1）
        /// </summary>
        /// <param name="deviceType"></param>
        private void CreatePageHashTableForDirectrec(ExpressDeviceType deviceType)
        {
            // DR types get only the Customize and ApplicationControl pages and no recording page.
            _dicDevTypeDirectrecCustomize.Add(deviceType, null);
            _dicDevTypeDirectrecDirectrecApp.Add(deviceType, null);

            Hashtable hstSubCategoryRecmic2 = GetRecMicHashtable(deviceType);
            hstSubCategoryRecmic2.Clear();
            hstSubCategoryRecmic2.Add(SubCategoryTypeDirectrec.Customize.ToString(), _dicDevTypeDirectrecCustomize[deviceType]);
            hstSubCategoryRecmic2.Add(SubCategoryTypeDirectrec.ApplicationControl.ToString(), _dicDevTypeDirectrecDirectrecApp[deviceType]);
        }
        /// <summary>
        /// 権限変更時の処理（Optionに依存する部分をここに記述）
        /// </summary>
        public override void SetEachProfileSettings()
        {

            // Rebuilt from the current CacheOptionManager each time the profile-dependent setup
            // runs.
            devInfoManager = new DeviceInformationManager(CacheOptionManager);
            // Order matters. SetTreeView adds the general root; SetControls then selects a combo
            // item, which runs ChangeDevice and builds and selects the device subtree; the block
            // below finally moves the selection to the General node.
            SetTreeView();
            SetControls();

            // 各権限での初期表示メニューの設定
            {
                // Exactly one match is required, so a tree holding a duplicate General node (after
                // a second call) keeps whatever selection it already has.
                TreeNode[] nodes = trvSubCategory.Nodes.Find(TREEVIEW_DEFAULT_SELECT_NODE, true);
                if (nodes != null && nodes.Length == 1)
                {
                    trvSubCategory.SelectedNode = nodes[0];
                }
            }
        }
        #endregion

        protected override void OnOptionEdited()
        {
            // Marks the selected type as edited so that ConfirmUpdate later offers a transfer. The
            // check keeps each type in the list at most once.
            bool isExist = false;
            foreach (ExpressDeviceType deviceType in _arrEditDeviceList)
            {
                if (_enumDeviceType == deviceType)
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                // Edits made on the ApplicationControl page of either group do not mark the type
                // as edited, because the comparison uses the group's own enum name.
                if (IsRecMic1Type(_enumDeviceType))
                {
                    if (selectSubCategory != SubCategoryTypeDirectrec.ApplicationControl.ToString())
                    {
                        _arrEditDeviceList.Add(_enumDeviceType);
                    }
                }
                else if (IsRecMic2Type(_enumDeviceType))
                {
                    if (selectSubCategory != SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString())
                    {
                        _arrEditDeviceList.Add(_enumDeviceType);
                    }
                }
            }
            // Device pages are wired to this override in SetSettingDetailUCData. General pages are
            // wired directly to base.OnOptionEdited in ChangeSubCategory, so their edits never
            // mark a device type.
            base.OnOptionEdited();
        }

        /// <summary>
        /// 編集済みデバイスリストをクリアする
        /// </summary>
        public void ClearEditDeviceList()
        {
            _arrEditDeviceList.Clear();
        }

        private bool ChangeDevice(ExpressDeviceType prevDevice, ExpressDeviceType nextDevice)
        {
                // ChangeDevice前に毎回SettingDetailUCに対してWriteBackを行う。
            foreach (DictionaryEntry d in _hstSubCategory)
            {
                // Every created page is written back before the switch. The first page whose
                // WriteBackOptions returns false is logged, and false is returned with the old
                // pages still in place; the combo handler then restores the previous type.
                if (d.Value != null && !((SettingDetailUC)d.Value).WriteBackOptions())
                {
                    // 設定ファイルのWriteBackに失敗
                    Log.Output(Log.LogType.Error, d.Value.GetType().Name, "WriteBackOptions", "OptionManagerへの設定に失敗");
                    return false;
                }
            }
            // Takes the next type's page table by enum name. All nine names are keys, so the cast
            // yields a table for any defined type.
            Hashtable hstDeviceCategory = (Hashtable)_hstDevice[nextDevice.ToString()];//ChangeDevice前は、新しいdeviceをいれる
            ChangeDeviceInHstSubCategory(hstDeviceCategory);
            // Refreshes each created page for the new type, with blnCreated true.
            // SetSettingDetailUCData reads _enumDeviceType, so the caller must already have set it
            // to the next type.
            foreach (DictionaryEntry d in _hstSubCategory)
            {
                if(d.Value != null)
                    SetSettingDetailUCData((string)d.Key, true, false);
            }

            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "ChangeDevice", String.Format("Previous Device {0} : Next Device {1}", prevDevice, nextDevice));
            // Rebuilding the tree selects the new type's default node, which goes through
            // AfterSelect and ChangeSubCategory.
            SetTreeView(nextDevice.ToString());
            return true;
        }

        /// <summary>
        /// 現在の選択カテゴリを変更する
        /// </summary>
        /// <param name="strSubCtg">変更する選択カテゴリの名前</param>
        override public void ChangeSubCategory(string strSubCtg)
        {
            bool blnCreateFlg = false;
            bool blnDeviceDetailFlg = false;

            // blnDeviceDetailFlg is true only when the requested name is a page of the current
            // type's group; general names such as "General" leave it false.
            if (IsRecMic1Type(_enumDeviceType))
            {

                blnDeviceDetailFlg = strSubCtg == SubCategoryTypeDirectrec.Customize.ToString() || strSubCtg == SubCategoryTypeDirectrec.ApplicationControl.ToString();

            }
            else if (IsRecMic2Type(_enumDeviceType))
            {
                blnDeviceDetailFlg = strSubCtg == SubCategoryTypeRecmic2.Recmic2General.ToString() || strSubCtg == SubCategoryTypeRecmic2.Recmic2Recording.ToString() || strSubCtg == SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString();
            }


            // After ChangeDevice, the device entries in _hstSubCategory are copies of the current
            // type's table, so a null entry means the page has not been created for this type yet.
            if (_hstSubCategory[strSubCtg] == null)
            {
                if (strSubCtg == SubCategoryType.PlaybackControl.ToString())
                {
                    // nullならInstanceをここで生成する
                    _ucPlaybackControl = new UserSettingsPlaybackControlDetailUC(null);
                    _hstSubCategory[strSubCtg] = _ucPlaybackControl;

                    _ucPlaybackControl.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
                    pnlSubCategory.Controls.Add((SettingDetailUC)_hstSubCategory[strSubCtg]);
                }
                else if (strSubCtg == SubCategoryType.DirectRecording.ToString())
                {
                    // nullならInstanceをここで生成する
                    _ucDirectRecording = new WorkflowDirectRecordingDetailUC();
                    // Copies topMost at creation; later changes to TopMost do not reach this page.
                    _ucDirectRecording.TopMost = topMost;
                    _hstSubCategory[strSubCtg] = _ucDirectRecording;
                    pnlSubCategory.Controls.Add((SettingDetailUC)_hstSubCategory[strSubCtg]);
                }
                else if (strSubCtg == SubCategoryType.General.ToString())
                {
                    _ucGeneralDetailUC = new UserSettingsGeneralDetailUC();
                    _hstSubCategory[strSubCtg] = _ucGeneralDetailUC;
                    pnlSubCategory.Controls.Add((SettingDetailUC)_hstSubCategory[strSubCtg]);
                }
                else if (strSubCtg == SubCategoryType.RecordingBar.ToString())
                {
                    // Reading the property fills the playback configuration cache on first use,
                    // and that object is handed to the recording-bar page.
                    OptionManagement.CfgUsPlaybackControl objCfgUsPlaybackControl = CommonUsPlaybackControl;

                    _ucRecordingBar = new UserSettingsRecordingBarDetailUC(objCfgUsPlaybackControl);
                    _hstSubCategory[strSubCtg] = _ucRecordingBar;

                    _ucRecordingBar.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
                    pnlSubCategory.Controls.Add((SettingDetailUC)_hstSubCategory[strSubCtg]);
                }
                else if (blnDeviceDetailFlg)
                {
                    switch (_enumDeviceType)
                    {
                        case ExpressDeviceType.RM4110S:
                        case ExpressDeviceType.RM4100S:
                        case ExpressDeviceType.RM4015P:
                        case ExpressDeviceType.RM4010P:
                        case ExpressDeviceType.RM4000P:
                            // 機種固有機能
                            Hashtable hstSubCategoryRecMic = GetRecMicHashtable(_enumDeviceType);

                            // The per-type table normally mirrors the _hstSubCategory entry just
                            // tested, so this is null for the same pages.
                            if (hstSubCategoryRecMic[strSubCtg] == null)
                            {
                                // CreateRecmic2SubCategory stores the new page in the type's
                                // table. ChangeDeviceInHstSubCategory then copies that table into
                                // _hstSubCategory again so the new page appears under strSubCtg,
                                // and only then is it added to the device panel.
                                CreateRecmic2SubCategory(strSubCtg);
                                blnCreateFlg = true;  //デバイス情報を設定するフラグを用意してTrueを指定
                                ChangeDeviceInHstSubCategory(hstSubCategoryRecMic);
                                pnlSubCategory2.Controls.Add((SettingDetailUC)_hstSubCategory[strSubCtg]);
                            }
                            break;
                        case ExpressDeviceType.DR2300:
                        case ExpressDeviceType.DR2200:
                        case ExpressDeviceType.DR2100:
                        case ExpressDeviceType.DR1200:
                            // 機種固有機能
                            Hashtable hstSubCategoryDirectrec = GetRecMicHashtable(_enumDeviceType);

                            if (hstSubCategoryDirectrec[strSubCtg] == null)
                            {
                                CreateDirectrecSubCategory(strSubCtg);
                                blnCreateFlg = true;  //デバイス情報を設定するフラグを用意してTrueを指定
                                ChangeDeviceInHstSubCategory(hstSubCategoryDirectrec);
                                pnlSubCategory2.Controls.Add((SettingDetailUC)_hstSubCategory[strSubCtg]);
                            }
                            break;
                    }
                }

                // General pages are wired here: they get the option manager, the CheckApply and
                // OptionEdited handlers, the profile, and their profile-specific setup. Device
                // pages are wired in SetSettingDetailUCData instead.
                if (!blnDeviceDetailFlg)
                {
                    SettingDetailUC ucSetting = (SettingDetailUC)_hstSubCategory[strSubCtg];

                    ucSetting.CacheOptionManager = CacheOptionManager;
                    ucSetting.CheckApply += new CheckEventHandler(OnCheckApply);
                    // Goes to the base handler directly, bypassing this class's override, so edits
                    // on general pages do not mark a device type as edited.
                    ucSetting.OptionEdited += new SimpleEventHandler(base.OnOptionEdited);
                    ucSetting.Profile = this.Profile;
                    ucSetting.ProfileName = this.ProfileName;
                    ucSetting.CallSetEachProfileSettings();
                }
            }


            // Only one panel is visible at a time: the device-page panel for device pages, the
            // general panel otherwise.
            pnlSubCategory2.Visible = blnDeviceDetailFlg;
            pnlSubCategory.Visible = !blnDeviceDetailFlg;

            if (blnDeviceDetailFlg)
            {
                SetToolButtonEnable();

                // blnCreateFlg is true only when the page was just created, which makes
                // SetSettingDetailUCData attach handlers and load options once.
                SetSettingDetailUCData(strSubCtg, blnCreateFlg, true);
            }

            base.ChangeSubCategory(strSubCtg);
        }

        private void SetSettingDetailUCData(string strSubCtg, bool blnCreated, bool visible)
        {
            // Guards against the base table not yet existing.
            if (_hstSubCategory == null)
            {
                return;
            }
            // Two glossary-based substitutions may replace this display name before it is used as
            // the key in the option cache.
            string strDeviceName = GetDeviceName(_enumDeviceType);
            if (strDeviceName.CompareTo(Glossary.GetString(1031)) == 0 || strDeviceName.CompareTo(Glossary.GetString(1033)) == 0)
            {
                strDeviceName = Glossary.GetString(1430);
            }
            if (strDeviceName.CompareTo(Glossary.GetString(1387)) == 0)
            {
                strDeviceName = Glossary.GetString(1385);
            }
            // The device cache is fetched again only when there is none or its strName differs
            // from the lookup name. Moving between pages of the same type therefore reuses one
            // cache object.
            if ((cacheDeviceData == null || cacheDeviceData.strName.CompareTo(strDeviceName) != 0))
            {
                cacheDeviceData = null;
                if (CacheOptionManager != null)
                {
                    CacheOptionManager.GetCfgDvDevice(strDeviceName, out cacheDeviceData);
                }
            }
            SettingDetailUC ucTarget = (SettingDetailUC)_hstSubCategory[strSubCtg];
            if (ucTarget == null)
            {
                Log.Output(Log.LogType.Debug, "ExpressRecSettingUC", "SetSettingDetailUCData", "設定するSettingUCのインスタンスがnul");
                return;
            }

            // The page receives the display name from GetDeviceName, not the substituted cache
            // name.
            ucTarget.DeviceName = GetDeviceName(_enumDeviceType);
            ucTarget.cacheDevice = cacheDeviceData;
            ucTarget.parentSettingUC = this;

            {
                // When the page is the group's customize page, it is also given the current target
                // device, which may be null.
                SetDirectrecInformationForCustomize(strSubCtg);
            }
            // True for newly created pages and for every page during ChangeDevice. The handlers
            // are attached with +=, so each such call adds another subscription to the page.
            if (blnCreated == true)
            {
                ucTarget.CacheOptionManager = CacheOptionManager;
                ucTarget.CheckApply += new CheckEventHandler(OnCheckApply);
                ucTarget.OptionEdited += new SimpleEventHandler(this.OnOptionEdited);
                ucTarget.Profile = Profile;
                ucTarget.ProfileName = ProfileName;
                ucTarget.CallSetEachProfileSettings();
                ucTarget.CallLoadOptions();
                ucTarget.SkipOnOptionEdit = true;
                ucTarget.SkipOnOptionEdit = false;
            }
        }

        private void CreateRecmic2SubCategory(string strSubCategory)
        {
            // The page is created for _enumDeviceType, not for a type passed in, so callers must
            // have set that field to the intended type. An unknown subcategory name creates
            // nothing.
            Hashtable hstSubCategoryRecmic2 = GetRecMicHashtable(_enumDeviceType);
            if (strSubCategory == SubCategoryTypeRecmic2.Recmic2General.ToString())  // 拡張設定
            {
                _dicDevTypeDirectrecCustomize[_enumDeviceType] = new DeviceDirectrecCustomizeDetailUC();
                hstSubCategoryRecmic2[strSubCategory] = _dicDevTypeDirectrecCustomize[_enumDeviceType];
            }
            else if (strSubCategory == SubCategoryTypeRecmic2.Recmic2Recording.ToString())  // 録音
            {
                _dicDevTypeDirectrecRecording[_enumDeviceType] = new DeviceDirectrecRecordingDeatilUC();
                hstSubCategoryRecmic2[strSubCategory] = _dicDevTypeDirectrecRecording[_enumDeviceType];
            }
            else if (strSubCategory == SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString())  // アプリ制御設定
            {
                _dicDevTypeDirectrecDirectrecApp[_enumDeviceType] = new DeviceDirectrecDirectrecAppDetailUC();
                hstSubCategoryRecmic2[strSubCategory] = _dicDevTypeDirectrecDirectrecApp[_enumDeviceType];
            }
        }

        /// <summary>
        /// 該当のサブカテゴリを作る（Recmic1）
        /// </summary>
        /// <param name="strSubCategory"></param>
        private void CreateDirectrecSubCategory(string strSubCategory)
        {
            // Same rule as the RM version: it works on _enumDeviceType. Names other than Customize
            // and ApplicationControl create nothing.
            Hashtable hstSubCategoryRecmic1 = GetRecMicHashtable(_enumDeviceType);

            if (strSubCategory == SubCategoryTypeDirectrec.Customize.ToString())  // カスタマイズ
            {
                _dicDevTypeDirectrecCustomize[_enumDeviceType] = new DeviceDirectrecCustomizeDetailUC();
                hstSubCategoryRecmic1[strSubCategory] = _dicDevTypeDirectrecCustomize[_enumDeviceType];
            }
            else if (strSubCategory == SubCategoryTypeDirectrec.ApplicationControl.ToString()) // アプリケーション制御
            {
                _dicDevTypeDirectrecDirectrecApp[_enumDeviceType] = new DeviceDirectrecDirectrecAppDetailUC();
                hstSubCategoryRecmic1[strSubCategory] = _dicDevTypeDirectrecDirectrecApp[_enumDeviceType];
            }
        }

        /// <summary>
        /// HashTableからRecmic機種毎のサブカテゴリ情報一式を取得する
        /// </summary>
        /// <param name="devType">デバイスType</param>
        /// <returns>当該デバイスのHashtable、取得失敗ならNull</returns>
        private Hashtable GetRecMicHashtable(ExpressDeviceType devType)
        {
            // Maps each defined type to its own page table field.
            Hashtable hstSubCategoryRecmic2;
            switch (devType)
            {
                case ExpressDeviceType.RM4110S:
                    hstSubCategoryRecmic2 = _hstPageRM4110S;
                    break;
                case ExpressDeviceType.RM4100S:
                    hstSubCategoryRecmic2 = _hstPageRM4100S;
                    break;
                case ExpressDeviceType.RM4015P:
                    hstSubCategoryRecmic2 = _hstPageRM4015P;
                    break;
                case ExpressDeviceType.RM4010P:
                    hstSubCategoryRecmic2 = _hstPageRM4010P;
                    break;
                case ExpressDeviceType.RM4000P:
                    hstSubCategoryRecmic2 = _hstPageRM4000P;
                    break;
                case ExpressDeviceType.DR2300:
                    hstSubCategoryRecmic2 = _hstPageDR2300;
                    break;
                case ExpressDeviceType.DR2200:
                    hstSubCategoryRecmic2 = _hstPageDR2200;
                    break;
                case ExpressDeviceType.DR2100:
                    hstSubCategoryRecmic2 = _hstPageDR2100;
                    break;
                case ExpressDeviceType.DR1200:
                    hstSubCategoryRecmic2 = _hstPageDR1200;
                    break;
                // Reached only for values cast outside the enum; callers such as ChangeSubCategory
                // index the result directly.
                default:
                    hstSubCategoryRecmic2 = null;
                    break;
            }
            return hstSubCategoryRecmic2;
        }

        /// <summary>
        /// ツールバーのEnable状態を切り替える
        /// </summary>
        private void SetToolButtonEnable()
        {
            // Load/Update Enableチェック
            SetToolLoadUpdateButtonEnable();
            // Load/Update first, then Reset, then Set Job Number, and visibility last, since
            // visibility does not depend on enabled state.
            SetToolResetButtonEnable();
            SetToolSetJobNumberButtonEnable();

            // ツールバーの表示制御
            SetToolStripButtonVisible();
        }

        /// <summary>
        /// ツールバーのLoad/UpdateのEnableチェック
        /// </summary>
        private void SetToolLoadUpdateButtonEnable()
        {
            // Starts enabled. It ends disabled when the critical section fails, when a RECMIC-kind
            // device is not in HAVE mode or is waiting (WAIT_DM), or when the device is USB-kind.
            // If GetType itself fails, the buttons stay enabled.
            bool blnEnable = true;

            Device objTargetDevice = GetTargetDevice(_enumDeviceType);
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice))
            {
                if (cs.IsEnable())
                {
                    DeviceTypeKind udtDeviceTypeKind;
                    // A DIRECTREC-kind device passes both branches and keeps the buttons enabled.
                    if (objTargetDevice.GetType(out udtDeviceTypeKind) == Device.StatusCode.STATUS_SUCCESS)
                    {
                        if (udtDeviceTypeKind == DeviceTypeKind.DEVICE_TYPE_RECMIC)
                        {
                            // Haveモードであるかディレクトリの存在チェック
                            uint usMode = 0;
                            objTargetDevice.GetMode(out usMode);
                            // The same mode rule as ConfirmUpdate: the HAVE bit must be set and
                            // the WAIT_DM bit clear.
                            if (((usMode & (uint)Device.CommunicationMode.MODE_COMMUNICATION_HAVE) <= 0) || ((usMode & (uint)Device.CommunicationMode.MODE_COMMUNICATION_WAIT_DM) > 0))
                            {
                                // 未接続
                                blnEnable = false;
                            }
                        }
                        else if (udtDeviceTypeKind == DeviceTypeKind.DEVICE_TYPE_USB)
                        {
                            // USBデバイスは対象外
                            blnEnable = false;
                        }
                    }
                }
                else
                {
                    blnEnable = false;
                }
            }

            // Both the drop-down buttons and the plain buttons follow the same flag, whichever set
            // is visible.
            tsrddbLoad.Enabled = blnEnable;
            tsrddbUpdate.Enabled = blnEnable;
            tsrdbtnLoad.Enabled = blnEnable;
            tsrdbtnUpdate.Enabled = blnEnable;

        }

        /// <summary>
        /// ツールバーのResetのEnableチェック
        /// </summary>
        private void SetToolResetButtonEnable()
        {
            // Reset is enabled only on pages that hold device data: Customize for DR types, and
            // General or Recording for RM types. It stays disabled on ApplicationControl pages.
            bool blnEnable = false;
            switch (_enumDeviceType)
            {
                case ExpressDeviceType.DR2300:
                case ExpressDeviceType.DR2200:
                case ExpressDeviceType.DR2100:
                case ExpressDeviceType.DR1200:
                    if (selectSubCategory == SubCategoryTypeDirectrec.Customize.ToString())
                    {
                        blnEnable = true;
                    }
                    break;
                case ExpressDeviceType.RM4110S:
                case ExpressDeviceType.RM4100S:
                case ExpressDeviceType.RM4015P:
                case ExpressDeviceType.RM4010P:
                case ExpressDeviceType.RM4000P:
                    //これらの機種は「既存機能」はResetボタンが不要
                    //判定条件を「拡張設定」へ変更
                    if (selectSubCategory == SubCategoryTypeRecmic2.Recmic2General.ToString() || selectSubCategory == SubCategoryTypeRecmic2.Recmic2Recording.ToString())
                    {
                        blnEnable = true;
                    }
                    break;
            }
            tsrddbReset.Enabled = blnEnable;
            tsrdbtnReset.Enabled = blnEnable;
        }

        /// <summary>
        /// ツールバーのSetJobNumberのEnableチェック
        /// </summary>
        private void SetToolSetJobNumberButtonEnable()
        {
            // This method always leaves the Set Job Number button disabled.
            bool blnEnable = false;


            tsrdbtnSetJobNumber.Enabled = blnEnable;
        }

        /// <summary>
        /// ツールバーのVisible状態を切り替える
        /// </summary>
        private void SetToolStripButtonVisible()
        {
            // The group decides which buttons are shown; the final branch runs only for values
            // outside both groups.
            if (IsRecMic1Type(_enumDeviceType))
            {
                SetToolDirectrecButtonVisible();
            }
            else if (IsRecMic2Type(_enumDeviceType))
            {
                SetToolRecmic2ButtonVisible();
            }
            else
            {
                // Hides the plain buttons, and SetToolLoadUpdateResetButtonVisible then hides the
                // drop-down buttons as well.
                bool buttonVisivle = false;
                tsrdbtnLoad.Visible = buttonVisivle;
                tsrdbtnUpdate.Visible = buttonVisivle;
                tsrdbtnReset.Visible = buttonVisivle;
                tsrdbtnImport.Visible = buttonVisivle;
                tsrdbtnExport.Visible = buttonVisivle;
                // 機種固有の設定は何もみせない

                SetToolLoadUpdateResetButtonVisible();
            }
        }

        /// <summary>
        /// Directrecによる記録のツールバーを表示する
        /// </summary>
        private void SetToolDirectrecButtonVisible()
        {
            // The drop-down buttons and Set Job Number are always hidden for DR types. The five
            // plain buttons are first shown, then overridden below according to the selected page.
            bool buttonVisivle = true; ;
            tsrddbLoad.Visible = !buttonVisivle;
            tsrddbUpdate.Visible = !buttonVisivle;
            tsrddbReset.Visible = !buttonVisivle;
            tsrdbtnSetJobNumber.Visible = !buttonVisivle;
            tsrdbtnLoad.Visible = buttonVisivle;
            tsrdbtnUpdate.Visible = buttonVisivle;
            tsrdbtnReset.Visible = buttonVisivle;
            tsrdbtnImport.Visible = buttonVisivle;
            tsrdbtnExport.Visible = buttonVisivle;

            // On Customize, Load, Update and Reset are shown and Import and Export hidden; on any
            // other page, for example ApplicationControl, the reverse holds.
            bool writeFileButtonVisible = false;
            if (selectSubCategory == SubCategoryTypeDirectrec.Customize.ToString())
            {
                writeFileButtonVisible = true;
            }
            else
            {
                writeFileButtonVisible = false;
            }

            // These assignments override the ones above, so only the page-based choice takes
            // effect.
            tsrdbtnLoad.Visible = writeFileButtonVisible;
            tsrdbtnUpdate.Visible = writeFileButtonVisible;
            tsrdbtnReset.Visible = writeFileButtonVisible;
            tsrdbtnImport.Visible = !writeFileButtonVisible;
            tsrdbtnExport.Visible = !writeFileButtonVisible;
        }

        /// <summary>
        /// Recmic2による記録のツールバーを表示する
        /// </summary>
        private void SetToolRecmic2ButtonVisible()
        {
            // Same layout rule as the DR version, with the General and Recording pages counting as
            // device-data pages.
            bool buttonVisivle = true;
            tsrddbLoad.Visible = !buttonVisivle;
            tsrddbUpdate.Visible = !buttonVisivle;
            tsrddbReset.Visible = !buttonVisivle;
            tsrdbtnSetJobNumber.Visible = !buttonVisivle;

            tsrdbtnLoad.Visible = buttonVisivle;
            tsrdbtnUpdate.Visible = buttonVisivle;
            tsrdbtnReset.Visible = buttonVisivle;
            tsrdbtnImport.Visible = buttonVisivle;
            tsrdbtnExport.Visible = buttonVisivle;

            bool writeFileButtonVisible = false;
            // The parent customize node is tagged Recmic2General as well, so it also shows Load,
            // Update and Reset.
            if (selectSubCategory == SubCategoryTypeRecmic2.Recmic2General.ToString() || selectSubCategory == SubCategoryTypeRecmic2.Recmic2Recording.ToString())
            {
                writeFileButtonVisible = true;
            }
            else
            {
                writeFileButtonVisible = false;
            }


            tsrdbtnLoad.Visible = writeFileButtonVisible;
            tsrdbtnUpdate.Visible = writeFileButtonVisible;
            tsrdbtnReset.Visible = writeFileButtonVisible;

            tsrdbtnImport.Visible = !writeFileButtonVisible;
            tsrdbtnExport.Visible = !writeFileButtonVisible;
        }

        /// <summary>
        /// ツールバーのLoad・Update・ResetボタンのVisible状態を切り替える
        /// </summary>
        private void SetToolLoadUpdateResetButtonVisible()
        {
            // Every case falls through to the shared break and leaves all three flags false, so
            // the drop-down buttons end hidden for any type.
            bool loadButtonVisivle = false;
            bool updateButtonVisivle = false;
            bool resetButtonVisivle = false;
            switch (_enumDeviceType)
            {
                case ExpressDeviceType.DR2300:
                case ExpressDeviceType.DR2200:
                case ExpressDeviceType.DR2100:
                case ExpressDeviceType.DR1200:
                case ExpressDeviceType.RM4110S:
                case ExpressDeviceType.RM4100S:
                case ExpressDeviceType.RM4015P:
                case ExpressDeviceType.RM4010P:
                case ExpressDeviceType.RM4000P:
                default:

                    break;
            }

            // Assigned after the switch, hiding all three drop-down buttons.
            tsrddbLoad.Visible = loadButtonVisivle;
            tsrddbUpdate.Visible = updateButtonVisivle;
            tsrddbReset.Visible = resetButtonVisivle;
        }

        /// <summary>
        /// 機種変更確認メッセージ表示中かどうか
        /// </summary>
        private bool messageShowing;

        /// <summary>
        /// 機種表示を変更する
        /// </summary>
        /// <param name="targetType">変更先の機種のタイプ</param>
        /// <returns></returns>
        private bool ChangeViewDeviceType(ExpressDeviceType targetType)
        {
            // Connect and mode-change notifications can arrive while the modal message box is
            // pumping messages; this flag makes any nested call return false instead of stacking
            // prompts.
            if(messageShowing)
            {
                return false;
            }
            // The flag is cleared on both the Yes and the No path below.
            messageShowing = true;
            DialogResult resultMessage = MessageBox.Show(Glossary.GetString(1576), Glossary.GetString(2229), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // OKなら機種コンボボックスを変更
            if (resultMessage == DialogResult.Yes)
            {
                // 対象コンボボックスを変更する
                string targetName = GetDeviceName(targetType);
                // Selecting the new index raises SelectedIndexChanged, which runs ConfirmUpdate
                // and ChangeDevice. True is returned on Yes even if the name is not found and
                // nothing changes.
                int index = cboDevice.FindString(targetName);
                if (index >= 0)
                {
                    cboDevice.SelectedIndex = index;
                }
                messageShowing = false;
                return true;
            }
            else
            {
                // キャンセルなら何もしない
                messageShowing = false;
                return false;
            }
        }

        /// <summary>
        /// Enabled states saved by CommonSettingsGeneral_startReConnect and restored by
        /// DeviceReconnected. blnReConnecting tells the Connect handler that a restore is pending.
        /// </summary>
        bool blnLoadEnable;
        bool blnUpdateEnable;
        bool blnResetEnable;
        bool blnSetJobNumberEnable;
        bool blnReConnecting;
        /// <summary>
        /// 接続モード通知を受けてツールボタンを元に戻す
        /// </summary>
        private void DeviceReconnected()
        {
            // Restores only the four items that were saved; the plain tool buttons are not
            // touched.
            blnReConnecting = false;
            //通常有効の設定に戻す
            tsrddbLoad.Enabled = blnLoadEnable;
            tsrddbUpdate.Enabled = blnUpdateEnable;
            tsrddbReset.Enabled = blnResetEnable;
            tsrdbtnSetJobNumber.Enabled = blnSetJobNumberEnable;
        }
        /// <summary>
        /// 再接続前にデバイス操作ボタンを無効にする
        /// </summary>
        private void CommonSettingsGeneral_startReConnect(object sender, EventArgs e)
        {
            //再接続直前ボタンの状態を保持し、処理が終わったら戻す

            //現在の状態を保存
            blnLoadEnable = tsrddbLoad.Enabled;
            // Saves the current states before disabling the items, so that DeviceReconnected
            // returns them to their previous states rather than to enabled.
            blnUpdateEnable = tsrddbUpdate.Enabled;
            blnResetEnable = tsrddbReset.Enabled;
            blnSetJobNumberEnable = tsrdbtnSetJobNumber.Enabled;
            //一時的に操作不可にする
            tsrddbLoad.Enabled = false;
            tsrddbUpdate.Enabled = false;
            tsrddbReset.Enabled = false;
            tsrdbtnSetJobNumber.Enabled = false;

            //再接続フラグをtrueにする
            blnReConnecting = true;
        }

        /// <summary>
        /// Device接続/切断イベント発生時の処理
        /// </summary>
        /// <param name="Sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void deviceControl_DeviceConnectionNotify(object Sender, DeviceController.DeviceConnectEventArgs e)
        {
            // For a newly connected device, runs under its critical section. A device already in
            // deviceList, or one whose section reports no IsEnable, returns at once, which also
            // skips the toolbar refresh at the end.
            if (e.connectEvent == DeviceController.DeviceConnectEvent.Connect)    //新しいデバイスが認識された
            {
                using (AutoCriticalSection cs = new AutoCriticalSection(e.targetDevice))
                {
                    if (!cs.IsEnable())
                    {
                        return;
                    }

                    // Uses Equals, so a device object equal to a listed one counts as already
                    // known.
                    for (int ii = 0; ii < deviceList.Count; ii++)
                    {
                        if (deviceList[ii].Equals(e.targetDevice))
                        {
                            return;
                        }
                    }
                    // The new device is listed and its mode changes are followed even when its
                    // type is not recognised; GetTargetDevice matches only known model names
                    // anyway.
                    deviceList.Add(e.targetDevice);
                    e.targetDevice.ModeChangeNotify += new Device.DelegateModeChangeNotify(DeviceControl_ModeChangeNotify);
                    ExpressDeviceType deviceType = ExpressDeviceType.DR2300;
                    // The out value is overwritten by GetTargetDeviceType, so the DR2300
                    // initialiser above has no effect on the result.
                    bool isTargetDevice = GetTargetDeviceType(e.targetDevice, out deviceType);
                    bool isSameDevice = _enumDeviceType == deviceType;
                    uint mode = 0;
                    e.targetDevice.GetMode(out mode);
                    DeviceTypeKind deviceType2;
                    e.targetDevice.GetType(out deviceType2);

                    // A RECMIC-kind device counts as a target only in HAVE mode with an accessible
                    // storage device; otherwise no type-switch prompt is shown.
                    if (deviceType2 == DeviceTypeKind.DEVICE_TYPE_RECMIC)
                    {
                        if ((mode & (uint)Device.CommunicationMode.MODE_COMMUNICATION_HAVE) == 0)
                        {
                            // Haveモードでない
                            isTargetDevice = false;
                        }
                        else
                        {
                            // A nested critical section on the storage device checks that it can
                            // be accessed.
                            using (AutoCriticalSection cs2 = new AutoCriticalSection(e.targetDevice.storageDev))
                            {
                                if (!cs2.IsEnable())
                                {
                                    isTargetDevice = false;
                                }
                            }
                        }
                    }

                    // 接続したデバイスが操作対象デバイスか判定する
                    if (isTargetDevice && !isSameDevice)
                    {
                        // Offers to switch the combo to the new device's type only when that type
                        // differs from the one shown.
                        ChangeViewDeviceType(deviceType);
                    }

                    // Subscribes to button notifications; the duplicate check above ensures this
                    // happens once per device.
                    SetRecMicButtonNotifyEvent(e.targetDevice);
                }
                // Runs outside the critical section. It restores the toolbar state saved before a
                // reconnection once a device connects again.
                if (blnReConnecting)
                {
                    DeviceReconnected();
                }
            }
            else if (e.connectEvent == DeviceController.DeviceConnectEvent.DisConnect)    //デバイスが切り離された
            {
                // An open job number dialog is told about the removal first.
                if (dlgJobNumber != null)
                {
                    dlgJobNumber.RemoveDeviceNotify(e.targetDevice);
                }
                // Removes only the first equal entry, then stops.
                for (int ii = 0; ii < deviceList.Count; ii++)
                {
                    if (deviceList[ii].Equals(e.targetDevice))
                    {
                        deviceList.RemoveAt(ii);
                        break;
                    }
                }
                // For Instructor and AuthorGroup profiles, maps the removed device's model name to
                // a type and checks whether another listed device still has that type.
                if (Profile == OptionBaseForm.ProfileType.Instructor || Profile == OptionBaseForm.ProfileType.AuthorGroup)
                {
                    ExpressDeviceType rmcDeviceType = ExpressDeviceType.RM4010P;
                    string strModel = "";
                    if ((e.targetDevice.GetModelName(out strModel) == Device.StatusCode.STATUS_SUCCESS) && GetDeviceTypeByModelName(strModel, out rmcDeviceType))
                    {
                        bool deviceExist = false;
                        for (int ii = 0; ii < deviceList.Count; ii++)
                        {
                            ExpressDeviceType deviceType = ExpressDeviceType.DR2300;
                            if (GetTargetDeviceType(deviceList[ii], out deviceType))
                            {
                                if (deviceType == rmcDeviceType)
                                {
                                    deviceExist = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Detaches the button handler only if this device was subscribed.
                ReleaseDirectrecButtonNofity(e.targetDevice);
            }
            // ツールバーの状態を変更する
            SetToolButtonEnable();
            // Refreshes the customize page with whichever device now matches the selected type;
            // after a disconnect this may be null.
            SetDirectrecInformationForCustomize(selectSubCategory);
        }

        /// <summary>
        /// DeviceModeChangeイベント通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceControl_ModeChangeNotify(object sender, Device.ModeChangeEventArgs e)
        {
            // The sender is cast directly, so the event must come from a Device.
            Device objDevice = (Device)sender;
            ExpressDeviceType deviceType = ExpressDeviceType.DR2300;
            // Resolves the type before taking the lock; GetTargetDeviceType takes its own critical
            // section inside.
            bool isTargetDevice = GetTargetDeviceType(objDevice, out deviceType);            
            bool isSameDevice = _enumDeviceType == deviceType;
            uint mode = 0;
            // The mode and kind are read under the device's critical section; if it is not
            // available, the handler returns without refreshing the toolbar.
            using (AutoCriticalSection cs = new AutoCriticalSection(objDevice))
            {
                if (!cs.IsEnable())
                {
                    return;
                }
                objDevice.GetMode(out mode);

                DeviceTypeKind deviceType2;
                objDevice.GetType(out deviceType2);
                if (deviceType2 == DeviceTypeKind.DEVICE_TYPE_RECMIC)
                {
                    if ((mode & (uint)Device.CommunicationMode.MODE_COMMUNICATION_HAVE) == 0)
                    {
                        // Haveモードでない
                        isTargetDevice = false;
                    }
                    else
                    {
                        using (AutoCriticalSection cs2 = new AutoCriticalSection(objDevice.storageDev))
                        {
                            if (!cs2.IsEnable())
                            {
                                isTargetDevice = false;
                            }
                        }
                    }
                }
            }
            // The prompt is shown after the using block ends, so the device's critical section is
            // not held while the modal message box waits.
            if (isTargetDevice && !isSameDevice)
            {
                ChangeViewDeviceType(deviceType);
            }
            SetToolButtonEnable();
        }
        /// <summary>
        /// デバイスボタンイベント通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceControl_ButtonEventNotify(object sender, ButtonEventArgs e)
        {
            // Forwards a device button press to the open customize page, but only for presses of
            // the SpecifiedFunction kind, from a device subscribed through
            // SetRecMicButtonNotifyEvent and of the selected type.
            Device objDevice = (Device)sender;
            if (objDevice == null)
            {
                return;
            }

            // Every other kind of button event is ignored.
            if (e.EventType != ButtonNotifyEventKind.SpecifiedFunction)
            {
                return;
            }
            if (!_buttonEventDirectrecList.Contains(objDevice))
            {
                return;
            }
            ExpressDeviceType deviceType = ExpressDeviceType.DR2300;
            if (!GetTargetDeviceType(objDevice, out deviceType))
            {
                return;
            }
            if (!IsRecMic1or2Type(deviceType))
            {
                Log.Output(Log.LogType.Debug, "ExpressRecSettingUC", "DeviceControl_ButtonEventNotify", "想定外のデバイスからボタン通知が来た");
                return;
            }

            // Presses from a device of another type are dropped, because only the selected type's
            // pages are shown.
            if (_enumDeviceType != deviceType)
            {
                return;
            }

            // The page is looked up in the type's own table under the base's selected subcategory.
            // Only DeviceDirectrecCustomizeDetailUC pages, which serve DR Customize and RM
            // General, receive the press.
            Hashtable hstSubCategoryRecmic = GetRecMicHashtable(deviceType);
            SettingDetailUC ucDetail = (SettingDetailUC)hstSubCategoryRecmic[_strSelectedSubCtg];
            if (ucDetail is DeviceDirectrecCustomizeDetailUC)
            {
                ((ucDetail as DeviceDirectrecCustomizeDetailUC)).ButtonEventNotify(objDevice, e.ButtonMessage);
            }
        }

        #region toolStrip_Event

        /// <summary>
        /// 選択機種と一致するデバイスを返す
        /// </summary>
        /// <returns>一致するデバイス</returns>
        private Device GetTargetDevice(ExpressDeviceType targetDeviceType)
        {
            // Returns the first device in deviceList whose model name equals the selected type's
            // model string, or null. A USB-kind device that GetTargetDeviceType maps to RM4010P is
            // found here only if its model name equals that type's model string.
            Device returnDevice = null;
            List<string> modelNameList = new List<string>();
            bool usbDevice = false;

            switch (targetDeviceType)
            {
                case ExpressDeviceType.RM4110S:
                    modelNameList.Add(rm4110SModelName);
                    break;
                case ExpressDeviceType.RM4100S:
                    modelNameList.Add(rm4100SModelName);
                    break;
                case ExpressDeviceType.RM4015P:
                    modelNameList.Add(rm4015PModelName);
                    break;
                case ExpressDeviceType.RM4010P:
                    modelNameList.Add(rm4010PModelName);
                    break;
                case ExpressDeviceType.RM4000P:
                    modelNameList.Add(rm4000PModelName);
                    break;
                case ExpressDeviceType.DR2300:
                    modelNameList.Add(dr2300ModelName);
                    break;
                case ExpressDeviceType.DR2200:
                    modelNameList.Add(dr2200ModelName);
                    break;
                case ExpressDeviceType.DR2100:
                    modelNameList.Add(dr2100ModelName);
                    break;
                case ExpressDeviceType.DR1200:
                    modelNameList.Add(dr1200ModelName);
                    break;
            }

            bool exitFlag = false;
            // exitFlag stops both loops at the first match.
            for (int count = 0; count < deviceList.Count && !exitFlag; count++)
            {
                if (usbDevice)
                {
                    DeviceTypeKind kind;
                    if (deviceList[count].GetType(out kind) == Device.StatusCode.STATUS_SUCCESS)
                    {
                        if (kind == DeviceTypeKind.DEVICE_TYPE_USB)
                        {
                            returnDevice = deviceList[count];
                            exitFlag = true;
                        }
                    }
                }
                else
                {
                    string modelName = "";
                    // Exact string comparison; a device whose name matches none of the type's
                    // model strings is skipped.
                    deviceList[count].GetModelName(out modelName);
                    for (int modelCount = 0; modelCount < modelNameList.Count && !exitFlag; modelCount++)
                    {
                        if (modelName.CompareTo(modelNameList[modelCount]) == 0)
                        {
                            returnDevice = deviceList[count];
                            exitFlag = true;
                        }
                    }
                }
            }
            return returnDevice;
        }

        /// <summary>
        /// Device取得して適切なDeviceTypeを返す
        /// </summary>
        /// <param name="targetDevice">Deviceのインスタンス</param>
        /// <param name="targetDeviceType">機種タイプ</param>
        /// <returns>成否</returns>
        private bool GetTargetDeviceType(Device targetDevice, out ExpressDeviceType targetDeviceType)
        {
            // Returns false with DR2300 when the critical section is unavailable or the model name
            // cannot be read. A USB-kind device returns true with RM4010P whatever its model name
            // is.
            targetDeviceType = ExpressDeviceType.DR2300;
            string modelName = "";
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice))
            {
                if (!cs.IsEnable())
                {
                    return false;
                }
                {
                    DeviceTypeKind kind;
                    if (targetDevice.GetType(out kind) == Device.StatusCode.STATUS_SUCCESS)
                    {
                        // USB devices are shown with the RM4010P settings pages.
                        if (kind == DeviceTypeKind.DEVICE_TYPE_USB)
                        {
                            // RM4010Pの設定情報を表示
                            {
                                targetDeviceType = ExpressDeviceType.RM4010P;
                                return true;
                            }
                        }
                    }
                }
                {
                    // モデル名をとる
                    Device.StatusCode result = targetDevice.GetModelName(out modelName);

                    // A failed model-name read means the object is not treated as a supported
                    // device.
                    if (result != Device.StatusCode.STATUS_SUCCESS)
                    {
                        //モデルネームが取れないのはデバイスじゃない。
                        return false;
                    }
                }

                // GetDeviceTypeByModelName sets RM4010P before matching, so an unknown model
                // returns false with RM4010P while a lock failure returns false with DR2300.
                return GetDeviceTypeByModelName(modelName, out targetDeviceType);
            }
        }
        /// <summary>
        /// モデル名からデバイスタイプに変換する
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="targetDeviceType"></param>
        /// <returns></returns>
        private bool GetDeviceTypeByModelName(string modelName, out ExpressDeviceType targetDeviceType)
        {
            // Maps an exact, case-sensitive model string to a type. Unknown or null names leave
            // RM4010P in the out value and return false.
            targetDeviceType = ExpressDeviceType.RM4010P;
            bool isTargetDevice = false;
            // A C# switch on a string compares ordinally and sends null to no case, so null simply
            // returns false.
            switch (modelName)
            {
                case rm4110SModelName:
                    targetDeviceType = ExpressDeviceType.RM4110S;
                    isTargetDevice = true;
                    break;
                case rm4100SModelName:
                    targetDeviceType = ExpressDeviceType.RM4100S;
                    isTargetDevice = true;
                    break;
                case rm4015PModelName:
                    targetDeviceType = ExpressDeviceType.RM4015P;
                    isTargetDevice = true;
                    break;
                case rm4010PModelName:
                    targetDeviceType = ExpressDeviceType.RM4010P;
                    isTargetDevice = true;
                    break;
                case rm4000PModelName:
                    targetDeviceType = ExpressDeviceType.RM4000P;
                    isTargetDevice = true;
                    break;
                case dr2300ModelName:
                    targetDeviceType = ExpressDeviceType.DR2300;
                    isTargetDevice = true;
                    break;
                case dr2200ModelName:
                    targetDeviceType = ExpressDeviceType.DR2200;
                    isTargetDevice = true;
                    break;
                case dr2100ModelName:
                    targetDeviceType = ExpressDeviceType.DR2100;
                    isTargetDevice = true;
                    break;
                case dr1200ModelName:
                    targetDeviceType = ExpressDeviceType.DR1200;
                    isTargetDevice = true;
                    break;
            }
            return isTargetDevice;
        }

        /// <summary>
        /// デバイスへのDataTransfer結果を表示する
        /// </summary>
        private void ShowUpdateResult(DeviceSettingResult.DeviceUpdateResult[] resultList)
        {
            // Nothing is shown for a null or empty array.
            if (resultList == null || resultList.Length == 0)
            {
                return;
            }
            bool exitFlg = false; //表示フラグ

            // Past the guard above, this condition always holds, so the dialog is always created
            // with the flag true.
            if (resultList != null && resultList.Length != 0)
            {
                exitFlg = true;
            }

            // The dialog follows the parent form's TopMost, so ParentForm must be set; using
            // disposes the dialog after ShowDialog returns.
            using (DeviceSettingResult result = new DeviceSettingResult(exitFlg, resultList.ToArray()))
            {
                result.CreateControl();
                result.TopMost = ParentForm.TopMost;

                result.ShowDialog();
            }
        }

        #endregion

        #region デバイス個別設定Page

        /// <summary>
        /// 渡されたデバイスでカスタマイズページに情報を渡す
        /// </summary>
        /// <param name="subCategory"></param>
        private void SetDirectrecInformationForCustomize(string subCategory)
        {
            // Only the group's customize page receives device information: Recmic2General for RM
            // types and Customize for DR types.
            bool updateFlag = false;
            // RECマイク連動・RECマイク2
            if (IsRecMic2Type(_enumDeviceType))
            {
                if (subCategory == SubCategoryTypeRecmic2.Recmic2General.ToString())
                {
                    updateFlag = true;
                }
            }
            // RECマイク連動・RECマイク1
            if (IsRecMic1Type(_enumDeviceType))
            {
                // カスタマイズ
                if (subCategory == SubCategoryTypeDirectrec.Customize.ToString())
                {
                    updateFlag = true;
                }
            }
            if (updateFlag)
            {
                // Direct cast. Under these two keys the Create methods only ever store
                // DeviceDirectrecCustomizeDetailUC, and a null entry means the page has not been
                // created yet.
                DeviceDirectrecCustomizeDetailUC ucDetail = (DeviceDirectrecCustomizeDetailUC)_hstSubCategory[subCategory];

                Device objTargetDevice = GetTargetDevice(_enumDeviceType);
                if (ucDetail != null)
                {
                    ucDetail.SetDirectrecInformation(objTargetDevice);
                }
                
            }
        }
        /// <summary>
        /// 機種タイプがRECマイク連動機能対象か返す
        /// </summary>
        /// <param name="deviceType">機種タイプ</param>
        /// <returns>成否</returns>
        private static bool IsRecMic1or2Type(ExpressDeviceType deviceType)
        {
            // True for all nine defined members and false only for values outside the enum.
            if (IsRecMic1Type(deviceType) || IsRecMic2Type(deviceType))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The four DR types, which use the two-page Directrec layout.
        /// </summary>
        private static bool IsRecMic1Type(ExpressDeviceType deviceType)
        {
            switch (deviceType)
            {
                case ExpressDeviceType.DR2300:
                case ExpressDeviceType.DR2200:
                case ExpressDeviceType.DR2100:
                case ExpressDeviceType.DR1200:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The five RM types, which use the three-page Recmic2 layout.
        /// </summary>
        private static bool IsRecMic2Type(ExpressDeviceType deviceType)
        {
            switch (deviceType)
            {
                case ExpressDeviceType.RM4110S:
                case ExpressDeviceType.RM4100S:
                case ExpressDeviceType.RM4015P:
                case ExpressDeviceType.RM4010P:
                case ExpressDeviceType.RM4000P:
                    return true;
                default:
                    return false;
            }
        }
        #region 各機種へのLoad/Update/Reset処理

        /// <summary>
        /// RECマイク連動・RECマイク2のLoad処理
        /// </summary>
        /// <param name="objTargetDevice">デバイス</param>
        private void LoadAllPageRecmic2(Device objTargetDevice)
        {
            // 各pageで使用するUCインスタンスを作成（既に作成済みである場合はスキップされる）
            CreateAllPageDataRecmic2(_enumDeviceType);

            // Creating all pages first replaces the null placeholders, so TryGetValue yields
            // usable instances. Customize and Recording are read from the device, while
            // ApplicationControl is filled from local options in trvSubCategory_AfterSelect.
            DeviceDirectrecCustomizeDetailUC uc;
            if (_dicDevTypeDirectrecCustomize.TryGetValue(_enumDeviceType, out uc))
            {
                // tsrdbtnLoad_Click calls ReloadRecMic first, so the device's directrec object has
                // fresh settings before the pages read from it.
                uc.LoadDataFromDevice(objTargetDevice);
            }

            DeviceDirectrecRecordingDeatilUC ucRecording;
            if (_dicDevTypeDirectrecRecording.TryGetValue(_enumDeviceType, out ucRecording))
            {
                ucRecording.LoadDataFromDevice(objTargetDevice);
            }
        }

        /// <summary>
        /// RECマイク連動・RECマイク1(DirectREC)のLoad処理
        /// </summary>
        /// <param name="objTargetDevice">デバイス</param>
        private void LoadPageDR(Device objTargetDevice)
        {
            // 各pageで使用するUCインスタンスを作成（既に作成済みである場合はスキップされる）
            CreateAllPageDataRecmic1(_enumDeviceType);

            // Only the Customize page is read from a DR device.
            DeviceDirectrecCustomizeDetailUC uc;
            if (_dicDevTypeDirectrecCustomize.TryGetValue(_enumDeviceType, out uc))
            {
                uc.LoadDataFromDevice(objTargetDevice);
            }
        }

        /// <summary>
        /// RECマイク1,2共通 : デバイスをリロードする
        /// </summary>
        /// <param name="objTargetDevice">デバイス</param>
        private void ReloadRecMic(Device objTargetDevice)
        {
            // Locks the HID object and asks the device's directrec object to reload its settings.
            // It returns quietly when the lock fails or either object is missing.
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.DEVICE_OBJECT_HID))
            {
                if (!cs.IsEnable())
                {
                    return;
                }
                if (objTargetDevice.hidDev == null)
                {
                    return;
                }

                if (objTargetDevice.hidDev.directrecDev == null)
                {
                    return;
                }
                // Runs before the page loads in tsrdbtnLoad_Click.
                objTargetDevice.hidDev.directrecDev.LoadRmSettings();
            }
        }

        /// <summary>
        /// RECマイク連動・RECマイク2のUpdate処理
        /// </summary>
        /// <param name="objTargetDevice">デバイス</param>
        private void UpdateAllPageRecmic2(Device objTargetDevice)
        {
            // もしFocusがSubCategoryUIにある場合、
            // WriteBackを完全にしてからUpdateを行わないと
            // 最後の一回の値がUpdateされないという
            // 判定になるためここでWriteBackを明示的に呼び出す
            SettingDetailUC uc = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            // Commits the value still held by the focused control into the option cache before the
            // device copy is built; the result of WriteBackOptions is not checked.
            if (uc != null)
            {
                uc.WriteBackOptions();
            }

            // カスタマイズ
            CreateAllPageDataRecmic2(_enumDeviceType);
            DeviceDirectrecCustomizeDetailUC ucCustomize;
            DeviceSettingResult.DeviceUpdateResult[] updateResultCus = null;
            // Not_Enable_Lost_Data is passed for RM updates, while DR updates pass
            // Enable_Lost_Data.
            if (_dicDevTypeDirectrecCustomize.TryGetValue(_enumDeviceType, out ucCustomize))
            {
                updateResultCus = ucCustomize.UpdateDataForDevice(objTargetDevice, UpdateOption.Not_Enable_Lost_Data);
            }

            DeviceDirectrecRecordingDeatilUC ucRecording;
            DeviceSettingResult.DeviceUpdateResult[] updateResultRec= null;
            if (_dicDevTypeDirectrecRecording.TryGetValue(_enumDeviceType, out ucRecording))
            {
                updateResultRec = ucRecording.UpdateDataForDevice(objTargetDevice, UpdateOption.Not_Enable_Lost_Data);
            }

            // All pages are transferred after both pages have prepared their updates. When the HID
            // section fails or directrecDev is null, the method returns before showing any result.
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.DEVICE_OBJECT_HID))
            {
                if (!cs.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateAllPageRecmic2", "デバイスが存在しない");
                    return;
                }
                if (objTargetDevice.hidDev.directrecDev == null)
                {
                    return;
                }
                objTargetDevice.hidDev.directrecDev.TransferAllPages();
            }

            List<DeviceSettingResult.DeviceUpdateResult> rsltList = new List<DeviceSettingResult.DeviceUpdateResult>();
            // An array is dropped entirely when its first entry reads "NoUpdate", which requires
            // non-empty arrays. For example, Customize returning [NoUpdate] and Recording
            // returning two entries gives a two-entry dialog.
            if (updateResultCus != null && updateResultCus[0].resultString != "NoUpdate")
            {
                rsltList.AddRange((DeviceSettingResult.DeviceUpdateResult[])updateResultCus);
            }

            if (updateResultRec != null && updateResultRec[0].resultString != "NoUpdate")
            {
                rsltList.AddRange((DeviceSettingResult.DeviceUpdateResult[])updateResultRec);
            }
            // An empty list leads ShowUpdateResult to show nothing.
            DeviceSettingResult.DeviceUpdateResult[] updateResultAry = rsltList.ToArray();
            ShowUpdateResult(updateResultAry);
        }

        /// <summary>
        /// RECマイク連動・RECマイク1(DirectREC)のUpdate処理
        /// </summary>
        /// <param name="objTargetDevice">デバイス</param>
        private void UpdatePageDR(Device objTargetDevice)
        {
            // The DR update changes only the Customize page, does not call TransferAllPages, and
            // shows that page's results as they are returned.
            DeviceSettingResult.DeviceUpdateResult[] updateResult = null;

            // もしFocusがSubCategoryUIにある場合、
            // WriteBackを完全にしてからUpdateを行わないと
            // 最後の一回の値がUpdateされないという
            // 判定になるためここでWriteBackを明示的に呼び出す
            SettingDetailUC uc = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (uc != null)
            {
                uc.WriteBackOptions();
            }

            // カスタマイズ
            DeviceDirectrecCustomizeDetailUC ucCustomize;
            if (_dicDevTypeDirectrecCustomize.TryGetValue(_enumDeviceType, out ucCustomize))
            {
                // DR updates use Enable_Lost_Data.
                updateResult = ucCustomize.UpdateDataForDevice(objTargetDevice, UpdateOption.Enable_Lost_Data);
            }

            ShowUpdateResult(updateResult);
        }

        /// <summary>
        /// RECマイク連動・RECマイク2のReset処理
        /// </summary>
        /// <param name="objTargetDevice">デバイス</param>
        private void ResetAllPageRecmic2(Device objTargetDevice)
        {
            // Mirrors UpdateAllPageRecmic2 with ResetDataForDevice. The device is checked for null
            // only after both pages have run their reset.
            DeviceSettingResult.DeviceUpdateResult[] updateResultCus = null;
            DeviceSettingResult.DeviceUpdateResult[] updateResultRec = null;

            // カスタマイズ
            CreateAllPageDataRecmic2(_enumDeviceType);
            DeviceDirectrecCustomizeDetailUC ucCustomize;
            if (_dicDevTypeDirectrecCustomize.TryGetValue(_enumDeviceType, out ucCustomize))
            {
                updateResultCus = ucCustomize.ResetDataForDevice(objTargetDevice, UpdateOption.Not_Enable_Lost_Data);
            }
            DeviceDirectrecRecordingDeatilUC ucRecording;
            if (_dicDevTypeDirectrecRecording.TryGetValue(_enumDeviceType, out ucRecording))
            {
                updateResultRec = ucRecording.ResetDataForDevice(objTargetDevice, UpdateOption.Not_Enable_Lost_Data);
            }
            // Without a device, the pages have been reset but nothing is transferred and no result
            // is shown.
            if (objTargetDevice == null)
            {
                return;

            }
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.DEVICE_OBJECT_HID))
            {
                if (!cs.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateAllPageRecmic2", "デバイスが存在しない");
                    return;
                }

                if (objTargetDevice.hidDev.directrecDev == null)
                {
                    return;

                }

                objTargetDevice.hidDev.directrecDev.TransferAllPages();
            }

            List<DeviceSettingResult.DeviceUpdateResult> rsltList = new List<DeviceSettingResult.DeviceUpdateResult>();
            // The same "NoUpdate" filter on the first entry as in UpdateAllPageRecmic2.
            if (updateResultCus != null && updateResultCus[0].resultString != "NoUpdate")
            {
                rsltList.AddRange((DeviceSettingResult.DeviceUpdateResult[])updateResultCus);
            }

            if (updateResultRec != null && updateResultRec[0].resultString != "NoUpdate")
            {
                rsltList.AddRange((DeviceSettingResult.DeviceUpdateResult[])updateResultRec);
            }
            DeviceSettingResult.DeviceUpdateResult[] updateResultAry = rsltList.ToArray();

            ShowUpdateResult(updateResultAry);
        }

        /// <summary>
        /// RECマイク連動・RECマイク1(DirectREC)のReset処理
        /// </summary>
        /// <param name="objTargetDevice">デバイス</param>
        private void ResetPageDR(Device objTargetDevice)
        {
            // The DR reset covers only the Customize page; results are shown only when a device
            // was found.
            DeviceSettingResult.DeviceUpdateResult[] updateResult = null;

            // カスタマイズ
            DeviceDirectrecCustomizeDetailUC ucCustomize;
            if (_dicDevTypeDirectrecCustomize.TryGetValue(_enumDeviceType, out ucCustomize))
            {
                updateResult = ucCustomize.ResetDataForDevice(objTargetDevice, UpdateOption.Enable_Lost_Data);
            }
            // A null device skips the result dialog even if the page returned results.
            if (objTargetDevice != null)
            {
                ShowUpdateResult(updateResult);
            }
        }
        #endregion

        /// <summary>
        /// デバイス別サブカテゴリに該当するページのUCのインスタンスを取得する（無い場合はNull）
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="subCategory"></param>
        /// <returns></returns>
        private SettingDetailUC GetRecMicSubCatPage(ExpressDeviceType deviceType, string subCategory)
        {
            // Returns null for types outside both groups, for names not in the type's group, and
            // for pages still held as null placeholders.
            if (!IsRecMic1or2Type(deviceType))
            {
                return null;
            }

            // Only dictionary contents are consulted here, not the per-type hashtables.
            SettingDetailUC ucPage = null;
            if (IsRecMic2Type(deviceType))
            {
                if (subCategory == SubCategoryTypeRecmic2.Recmic2General.ToString())
                {
                    DeviceDirectrecCustomizeDetailUC uc;
                    if (_dicDevTypeDirectrecCustomize.TryGetValue(deviceType, out uc))
                    {
                        ucPage = uc;
                    }
                }
                else if (subCategory == SubCategoryTypeRecmic2.Recmic2Recording.ToString())
                {
                    DeviceDirectrecRecordingDeatilUC uc;
                    if (_dicDevTypeDirectrecRecording.TryGetValue(deviceType, out uc))
                    {
                        ucPage = uc;
                    }
                }
                else if (subCategory == SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString())
                {
                    DeviceDirectrecDirectrecAppDetailUC uc;
                    if (_dicDevTypeDirectrecDirectrecApp.TryGetValue(deviceType, out uc))
                    {
                        ucPage = uc;
                    }
                }
            }
            else if (IsRecMic1Type(deviceType))
            {
                if (subCategory == SubCategoryTypeDirectrec.Customize.ToString())
                {
                    DeviceDirectrecCustomizeDetailUC uc;
                    if (_dicDevTypeDirectrecCustomize.TryGetValue(deviceType, out uc))
                    {
                        ucPage = uc;
                    }
                }
                else if (subCategory == SubCategoryTypeDirectrec.ApplicationControl.ToString())
                {
                    DeviceDirectrecDirectrecAppDetailUC uc;
                    if (_dicDevTypeDirectrecDirectrecApp.TryGetValue(deviceType, out uc))
                    {
                        ucPage = uc;
                    }
                }
            }
            return ucPage;
        }


        /// <summary>
        /// デバイス別サブカテゴリを作成する（Recmic1）
        /// </summary>
        /// <param name="deviceType"></param>
        private void CreateAllPageDataRecmic1(ExpressDeviceType deviceType)
        {
            // Makes sure both DR pages exist; pages that already exist are left as they are.
            CreatePageDataRecmic1(deviceType, SubCategoryTypeDirectrec.Customize.ToString());
            CreatePageDataRecmic1(deviceType, SubCategoryTypeDirectrec.ApplicationControl.ToString());
        }

        /// <summary>
        /// デバイス別サブカテゴリを作成する（Recmic1）
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="subCategoryName"></param>
        private void CreatePageDataRecmic1(ExpressDeviceType deviceType, string subCategoryName)
        {
            // Creates the page only when missing. CreateDirectrecSubCategory uses _enumDeviceType,
            // so deviceType must equal it for the lookup and the creation to refer to the same
            // type.
            if (GetRecMicSubCatPage(deviceType, subCategoryName) == null)
            {
                CreateDirectrecSubCategory(subCategoryName);
                Hashtable hstSubCategoryRecmic1 = GetRecMicHashtable(deviceType);

                // Copies the updated table into _hstSubCategory again so the new page can be
                // reached by name, then adds it to the device panel.
                ChangeDeviceInHstSubCategory(hstSubCategoryRecmic1);
                pnlSubCategory2.Controls.Add((SettingDetailUC)_hstSubCategory[subCategoryName]);
                SetSettingDetailUCData(subCategoryName, true, false);
            }
        }

        /// <summary>
        /// デバイス別サブカテゴリを作成する（Recmic2）
        /// </summary>
        /// <param name="deviceType"></param>
        private void CreateAllPageDataRecmic2(ExpressDeviceType deviceType)
        {
            // Makes sure all three RM pages exist before load, update or reset touches them.
            CreatePageDataRecmic2(deviceType, SubCategoryTypeRecmic2.Recmic2General.ToString());
            CreatePageDataRecmic2(deviceType, SubCategoryTypeRecmic2.Recmic2Recording.ToString());
            CreatePageDataRecmic2(deviceType, SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString());
        }

        /// <summary>
        /// デバイス別サブカテゴリを作成する（Recmic2）
        /// </summary>
        private void CreatePageDataRecmic2(ExpressDeviceType deviceType, string subCategoryName)
        {
            // Same rule as CreatePageDataRecmic1: a new page is created, wired, and loaded with
            // options only when missing.
            if (GetRecMicSubCatPage(deviceType, subCategoryName) == null)
            {
                CreateRecmic2SubCategory(subCategoryName);
                Hashtable hstSubCategoryRecmic2 = GetRecMicHashtable(deviceType);

                ChangeDeviceInHstSubCategory(hstSubCategoryRecmic2);
                pnlSubCategory2.Controls.Add((SettingDetailUC)_hstSubCategory[subCategoryName]);
                SetSettingDetailUCData(subCategoryName, true, false);
            }
        }

        /// <summary>
        /// _hstSubCategoryにデバイス個別のサブカテゴリ情報を差し込む
        /// </summary>
        /// <param name="hstAddSubCategory">差し込む情報一式</param>
        private void ChangeDeviceInHstSubCategory(Hashtable hstAddSubCategory)
        {
            // Removes every device subcategory key of both groups first, so Add cannot hit a
            // duplicate, and then copies the given table. Values are copied, so pages created
            // later need another call to appear.
            RemoveDeviceSettingsInHstSubCategory();
            foreach (DictionaryEntry o in hstAddSubCategory)
            {
                // Device page names do not overlap the general SubCategoryType names, so general
                // pages survive the swap.
                _hstSubCategory.Add(o.Key, o.Value);
            }
        }

        /// <summary>
        /// _hstSubCategoryからデバイス個別のサブカテゴリを削除する
        /// </summary>
        private void RemoveDeviceSettingsInHstSubCategory()
        {
            // Both enums are cleared whatever the current type is; keys that are absent, such as
            // Recmic2Customize, are skipped by ContainsKey.
            foreach (SubCategoryTypeDirectrec subCtg in Enum.GetValues(typeof(SubCategoryTypeDirectrec)))
            {
                string strSubCtgName = subCtg.ToString();
                if (_hstSubCategory.ContainsKey(strSubCtgName))
                {
                    _hstSubCategory.Remove(strSubCtgName);
                }
            }

            foreach (SubCategoryTypeRecmic2 subCtg in Enum.GetValues(typeof(SubCategoryTypeRecmic2)))
            {
                string strSubCtgName = subCtg.ToString();
                if (_hstSubCategory.ContainsKey(strSubCtgName))
                {
                    _hstSubCategory.Remove(strSubCtgName);
                }
            }
        }

        #endregion

        #region SGT-2006 開催機能

        /// <summary>
        /// DS7000ICか判定する
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <returns>成否</returns>
        private bool CheckCustomizedDS7000(Device device)
        {
            // Returns true when the recorder reports the SupportedRecordingMode.DSS_PRO bit, and
            // false when the ODD section, the storage, ODI or recorder-info objects, or the
            // support info are missing.
            using (AutoCriticalSection cs = new AutoCriticalSection(device, DeviceObjectKind.DEVICE_OBJECT_ODD))
            {
                if (!cs.IsEnable())
                {
                    return false;
                }

                if (device.storageDev != null &&
                    device.storageDev.odiDev != null &&
                    device.storageDev.odiDev.recorderInfo != null)
                {
                    //レコーダー情報を取得
                    RecordSupportInfo tempRecordSupportInfo = null;
                    device.storageDev.odiDev.recorderInfo.GetRecordSupportInfo(out tempRecordSupportInfo);

                    if (tempRecordSupportInfo != null)
                    {
                        //ビットが立っていればテンプレート生成に対応
                        if ((tempRecordSupportInfo.recMode & (uint)RecorderInfo.SupportedRecordingMode.DSS_PRO) > 0)
                        {
                            //DS7000IC
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 指定フォーマットを取得する
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private List<string> GetSupportFormatList(Device device)
        {
            // Turns the recorder's format bit sets into extension names. For example, the MP3High
            // and WMAPro bits with DS2 in supportDSS give ["MP3", "WMA", "DS2"]. The list is empty
            // when no bit matches.
            using (AutoCriticalSection cs = new AutoCriticalSection(device, DeviceObjectKind.DEVICE_OBJECT_ODD))
            {
                if (!cs.IsEnable())
                {
                    return null;
                }

                List<string> formatlist = new List<string>();

                if (device.storageDev == null)
                {
                    return null;
                }
                //レコーダー情報を取得
                RecorderCoreInfo recordCoreInfo = null;
                device.storageDev.odiDev.recorderInfo.GetRecorderCoreInfo(out recordCoreInfo);

                if (recordCoreInfo == null)
                {
                    return null;
                }
                // Each test requires all bits of the flag, via (value & flag) == flag, rather than
                // any one bit.
                uint uVoiceFormat = recordCoreInfo.voiceFolderFormatEx;

                if ((uVoiceFormat & (uint)RecorderCoreInfo.SupportedRecordingFileFormat.AAC) == (uint)RecorderCoreInfo.SupportedRecordingFileFormat.AAC)
                {
                    formatlist.Add("AAC");
                }

                if ((uVoiceFormat & (uint)RecorderCoreInfo.SupportedRecordingFileFormat.AA) == (uint)RecorderCoreInfo.SupportedRecordingFileFormat.AA)
                {
                    formatlist.Add("AA");
                }

                if ((uVoiceFormat & (uint)RecorderCoreInfo.SupportedRecordingFileFormat.MP3High) == (uint)RecorderCoreInfo.SupportedRecordingFileFormat.MP3High)
                {
                    formatlist.Add("MP3");
                }

                // MP3 and MP3High both map to one "MP3" entry; the Contains check stops a second
                // one.
                if ((uVoiceFormat & (uint)RecorderCoreInfo.SupportedRecordingFileFormat.MP3) == (uint)RecorderCoreInfo.SupportedRecordingFileFormat.MP3 && !formatlist.Contains("MP3"))
                {
                    formatlist.Add("MP3");
                }

                if ((uVoiceFormat & (uint)RecorderCoreInfo.SupportedRecordingFileFormat.OggVorbis) == (uint)RecorderCoreInfo.SupportedRecordingFileFormat.OggVorbis && !formatlist.Contains("OGG"))
                {
                    formatlist.Add("OGG");
                }

                // The four WMA variants collapse into a single "WMA" entry in the same way.
                if ((uVoiceFormat & (uint)RecorderCoreInfo.SupportedRecordingFileFormat.WMAVBR) == (uint)RecorderCoreInfo.SupportedRecordingFileFormat.WMAVBR && !formatlist.Contains("WMA"))
                {
                    formatlist.Add("WMA");
                }

                if ((uVoiceFormat & (uint)RecorderCoreInfo.SupportedRecordingFileFormat.WMAPro) == (uint)RecorderCoreInfo.SupportedRecordingFileFormat.WMAPro && !formatlist.Contains("WMA"))
                {
                    formatlist.Add("WMA");
                }

                if ((uVoiceFormat & (uint)RecorderCoreInfo.SupportedRecordingFileFormat.WMAHigh) == (uint)RecorderCoreInfo.SupportedRecordingFileFormat.WMAHigh && !formatlist.Contains("WMA"))
                {
                    formatlist.Add("WMA");
                }

                if ((uVoiceFormat & (uint)RecorderCoreInfo.SupportedRecordingFileFormat.WMA) == (uint)RecorderCoreInfo.SupportedRecordingFileFormat.WMA && !formatlist.Contains("WMA"))
                {
                    formatlist.Add("WMA");
                }

                // DSS and DS2 come from a separate bit set and are each added at most once.
                if (recordCoreInfo.supportDSS != (uint)RecorderCoreInfo.SupportDssFormat.None)
                {
                    if ((recordCoreInfo.supportDSS & (uint)RecorderCoreInfo.SupportDssFormat.DSS) > 0)
                    {
                        formatlist.Add("DSS");
                    }
                    if ((recordCoreInfo.supportDSS & (uint)RecorderCoreInfo.SupportDssFormat.DS2) > 0)
                    {
                        formatlist.Add("DS2");
                    }
                }
                if (formatlist == null) return null;
                return formatlist;
            }
        }
        /// <summary>
        /// フォーマットを検索する
        /// </summary>
        /// <param name="device"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool SearchExtension(Device device, out bool message)
        {
            // Picks volume 1 when the active media is SMARTMEDIA and volume 0 otherwise, and falls
            // back to the other index if that path is missing. Returns false when no usable path
            // or format list exists. message becomes true when any file with a supported extension
            // exists in the folder tree.
            string[] pathArray = null;
            uint nVolumeNum = 0;
            int deviceVolume = 0;
            message = false;
            using (AutoCriticalSection cs = new AutoCriticalSection(device, DeviceObjectKind.DEVICE_OBJECT_ODD))
            {
                if (cs.IsEnable())
                {
                    BasicGeneralSetting basicGeneralSetting = null;
                    device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out basicGeneralSetting);
                    // Example: pathArray ["E:\", "F:\"] with SMARTMEDIA active selects "F:\"; if
                    // that folder is missing, "E:\" is tried.
                    if (basicGeneralSetting != null && basicGeneralSetting.activeMediaSetting == MediaSetting.SMARTMEDIA)
                    {
                        deviceVolume = 1;
                    }
                    device.storageDev.GetVolumeNum(ref nVolumeNum);
                    device.storageDev.GetVolumeName(ref pathArray);
                }
            }
            // Without volume names there is nothing to search.
            if (pathArray == null || pathArray.Length == 0)
            {
                return false;
            }
            string targetPath = pathArray[deviceVolume].ToUpper();
            // The fallback runs once; if the other volume is missing too, the result is false.
            if (!Directory.Exists(targetPath))
            {
                if (deviceVolume == 0)
                {
                    deviceVolume = 1;
                }
                else if (deviceVolume == 1)
                {
                    deviceVolume = 0;
                }
                if (pathArray.Length <= deviceVolume)
                {
                    return false;
                }
                targetPath = pathArray[deviceVolume].ToUpper();
                if (!Directory.Exists(targetPath))
                {
                    return false;
                }
            }

            // A null format list means the recorder information could not be read.
            List<string> formatlist = GetSupportFormatList(device);
            if (formatlist == null) return false;

            foreach (var format in formatlist)
            {
                // Stops at the first matching file. The "*.FMT" pattern is searched through all
                // subdirectories.
                if (Directory.EnumerateFiles(targetPath, "*." + format, SearchOption.AllDirectories).Any())
                {
                    message = true;
                    break;
                }
            }
            return true;
        }
        /// <summary>
        /// フォーマットを検索する
        /// </summary>
        /// <param name="device"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool SearchExtension_VPN(Device device, out bool message)
        {
            // Same volume choice as SearchExtension, but directory checks and listings go through
            // CFAWrapperLib.ClientDeviceDirectory instead of System.IO.
            string[] pathArray = null;
            uint nVolumeNum = 0;
            int deviceVolume = 0;
            message = false;
            using (AutoCriticalSection cs = new AutoCriticalSection(device, DeviceObjectKind.DEVICE_OBJECT_ODD))
            {
                if (cs.IsEnable())
                {
                    BasicGeneralSetting basicGeneralSetting = null;
                    device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out basicGeneralSetting);
                    if (basicGeneralSetting != null && basicGeneralSetting.activeMediaSetting == MediaSetting.SMARTMEDIA)
                    {
                        deviceVolume = 1;
                    }
                    device.storageDev.GetVolumeNum(ref nVolumeNum);
                    device.storageDev.GetVolumeName(ref pathArray);
                }
            }
            if (pathArray == null || pathArray.Length == 0)
            {
                return false;
            }
            string targetPath = pathArray[deviceVolume].ToUpper();
            // The existence check uses the wrapper library, so it reflects what that library
            // reports for the device path.
            if (!CFAWrapperLib.ClientDeviceDirectory.Exists(targetPath))
            {
                if (deviceVolume == 0)
                {
                    deviceVolume = 1;
                }
                else if (deviceVolume == 1)
                {
                    deviceVolume = 0;
                }
                if (pathArray.Length <= deviceVolume)
                {
                    return false;
                }
                targetPath = pathArray[deviceVolume].ToUpper();
                if (!CFAWrapperLib.ClientDeviceDirectory.Exists(targetPath))
                {
                    return false;
                }
            }

            List<string> formatlist = GetSupportFormatList(device);
            if (formatlist == null) return false;

            for (int i = 0; i < formatlist.Count; i++)
            {
                // Turns names into the dotted upper-case form Path.GetExtension returns; for
                // example, "DS2" becomes ".DS2".
                formatlist[i] = "." + formatlist[i].ToUpper();
            }

            // message reflects whether a file was found; the return value only says the search
            // could run.
            if (SearchFile(targetPath, formatlist))
            {
                message = true;
            }
            return true;
        }
        /// <summary>
        /// 指定のサブフォルダまで含めてファイルを検索する
        /// </summary>
        /// <param name="path">パス</param>
        /// <param name="extensions">拡張子リスト</param>
        /// <returns></returns>
        private bool SearchFile(string path, List<string> extensions)
        {
            //サブフォルダのファイルを検索する
            foreach (string target in CFAWrapperLib.ClientDeviceDirectory.GetFiles(path))
            {
                // List.Contains compares ordinally and is case-sensitive, so a file ending ".ds2"
                // does not match ".DS2".
                string extention = Path.GetExtension(target);
                if (extensions.Contains(extention))
                {
                    return true;
                }
            }

            // Files in the current folder are checked before any subfolder, and the first hit ends
            // the recursion.
            foreach (string folder in CFAWrapperLib.ClientDeviceDirectory.GetDirectories(path))
            {
                if (SearchFile(folder, extensions))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Dictationの情報取得（要デバイス接続）
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        internal DictationSetting GetDictationSettingInformation(Device targetDevice)
        {
            // Reads the dictation settings under the ODD section and returns null when the section
            // or an object on the chain is missing. When the read fails, the error is logged and
            // whatever the out value holds is returned.
            DictationSetting dictationSetting = null;
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.DEVICE_OBJECT_ODD))
            {
                if (!cs.IsEnable())
                {
                    //デバイス接続取得失敗
                    return null;
                }
                // storageDev itself is dereferenced here, and the later links in the chain are
                // checked one by one.
                if (targetDevice.storageDev.odiDev == null)
                {
                    return null;
                }
                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return null;
                }
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
                {
                    return null;
                }
                Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "GetDictationSettingInformation", "Adnubustrative Settings - Dictation情報をデバイスから取得する");
                // The status is logged but does not change the return value.
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out dictationSetting) != Device.StatusCode.STATUS_SUCCESS)
                {
                    //Dictation取得失敗
                    Log.Output(Log.LogType.Error, "ExpressRecSettingUC", "GetDictationSettingInformation", "Adnubustrative Settings - Dictation情報の取得に失敗");
                }
                return dictationSetting;
            }
        }

        /// <summary>
        /// Advanced Display情報の取得（要デバイス接続）
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <returns></returns>
        internal AdvancedDisplaySetting GetAdvancedDisplaySettingInformation(Device targetDevice)
        {
            // Same pattern as GetDictationSettingInformation, for the advanced display settings.
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.DEVICE_OBJECT_ODD))
            {
                if (!cs.IsEnable())
                {
                    //デバイス接続取得失敗
                    return null;
                }
                if (targetDevice.storageDev.odiDev == null)
                {
                    return null;
                }
                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return null;
                }
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
                {
                    return null;
                }
                Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "GetAdvancedDisplaySettingInformation", "Administrative Settings - AdvancedDisplay情報をデバイスから取得する");
                AdvancedDisplaySetting advancedDisplaySetting = null;
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out advancedDisplaySetting) != Device.StatusCode.STATUS_SUCCESS)
                {
                    //AdvancedDisplay取得失敗
                    Log.Output(Log.LogType.Error, "ExpressRecSettingUC", "GetAdvancedDisplaySettingInformation", "Administrative Settings - AdvancedDisplay情報の取得に失敗");
                }
                return advancedDisplaySetting;
            }
        }

        /// <summary>
        /// デバイスの"Recording設定"情報を取得する
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <returns></returns>
        internal BasicRecordingSetting GetBasicRecordingSettingInformation(Device targetDevice)
        {
            // Same pattern again, for the basic recording settings; a failed read is logged and
            // the out value is returned.
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.DEVICE_OBJECT_ODD))
            {
                if (!cs.IsEnable())
                {
                    //デバイス接続取得失敗
                    return null;
                }
                if (targetDevice.storageDev.odiDev == null)
                {
                    return null;
                }
                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return null;
                }
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
                {
                    return null;
                }
                Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "GetBasicRecordingSettingInformation", "Common Settings - Recording情報をデバイスから取得する");
                BasicRecordingSetting result = null;
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out result) != Device.StatusCode.STATUS_SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "ExpressRecSettingUC", "GetBasicRecordingSettingInformation", "Common Settings - Recording情報の取得に失敗");
                }
                return result;
            }
        }

        #region SettingData書き出し/比較(要デバイス接続)

        /// <summary>
        /// テキストファイルに指定の機種のデータを書き込む処理
        /// </summary>
        /// <param name="writeDeviceType"></param>
        /// <param name="writeFilePath"></param>
        /// <param name="targetDevice"></param>
        private void WriteSettingDataToTextFile(ExpressDeviceType writeDeviceType, string writeFilePath, Device targetDevice)
        {
        }

        /// <summary>
        /// 設定ファイルと接続機器の設定データを比較
        /// </summary>
        /// <param name="targetDeviceType"></param>
        /// <param name="targetFilePath"></param>
        /// <returns></returns>
        public bool CompareSettingData(ExpressDeviceType targetDeviceType, string targetFilePath)
        {
            // An empty or null path returns false at once.
            if (String.IsNullOrEmpty(targetFilePath))
            {
                return false;
            }

            // もしFocusがSubCategoryUIにある場合、
            // WriteBackを完全にしてからUpdateを行わないと
            // 最後の一回の値がUpdateされないという
            // 判定になるためここでWriteBackを明示的に呼び出す
            SettingDetailUC uc = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (uc != null)
            {
                uc.WriteBackOptions();
            }

            // The result stays false on every path, so the only effect for a caller is the
            // write-back of the selected page above.
            bool isSameData = false;

            return isSameData;
        }
        #endregion

        #endregion
        #region HELP_CONTEXT_ID機種毎(国)

        /// <summary>
        /// HelpContextIDを返す
        /// </summary>
        /// <returns></returns>
        internal CommonMethods.HelpTopic GetHelpContextID()
        {
            // Starts from Common. Instructor and AuthorGroup profiles get the device-common topic,
            // narrowed to the customize or application-control topic by the selected page; every
            // other profile gets TM_OPT_DEVICE.
            CommonMethods.HelpTopic HelpContextID = CommonMethods.HelpTopic.Common;

            if (Profile == OptionBaseForm.ProfileType.Instructor || Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                HelpContextID = CommonMethods.HelpTopic.DM_OPT_DEVICE_COMMON;
                
                //RM
                if (IsRecMic2Type(_enumDeviceType))
                {
                    // selectSubCategory must already be set by a tree selection, since Equals is
                    // called on it. An RM Recording page keeps the device-common topic.
                    if (selectSubCategory.Equals(SubCategoryTypeRecmic2.Recmic2General.ToString()))
                    {
                        HelpContextID = CommonMethods.HelpTopic.DM_OPT_DRII_CUSTOMIZE;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString()))
                    {
                        HelpContextID = CommonMethods.HelpTopic.DM_OPT_DRII_APPCTRL;
                    }
                }
                //DR
                else if (IsRecMic1Type(_enumDeviceType))
                {
                    if (selectSubCategory.Equals(SubCategoryTypeDirectrec.Customize.ToString()))
                    {
                        HelpContextID = CommonMethods.HelpTopic.DM_OPT_DRII_CUSTOMIZE;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDirectrec.ApplicationControl.ToString()))
                    {
                        HelpContextID = CommonMethods.HelpTopic.DM_OPT_DRII_APPCTRL;
                    }
                }
            }
            else
            {
                // Profiles other than Instructor and AuthorGroup always get this topic, whatever
                // page is shown.
                HelpContextID = CommonMethods.HelpTopic.TM_OPT_DEVICE;
            }
            return HelpContextID;
        }

        #endregion

        private void trvSubCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Nodes without a Tag, such as the roots, are ignored.
            if (e.Node.Tag != null)
            {
                // Set before ChangeSubCategory, because SetToolButtonEnable and OnOptionEdited
                // read selectSubCategory while the page is being switched.
                selectSubCategory = e.Node.Tag.ToString();
                ChangeSubCategory(e.Node.Tag.ToString());
                // True only for pages of the current type's group, which are the pages backed by
                // the device.
                bool enableFlag = false;

                if (IsRecMic1Type(_enumDeviceType))
                {
                    enableFlag = selectSubCategory == SubCategoryTypeDirectrec.Customize.ToString() || selectSubCategory == SubCategoryTypeDirectrec.ApplicationControl.ToString();
                }
                else if (IsRecMic2Type(_enumDeviceType))
                {
                    enableFlag = selectSubCategory == SubCategoryTypeRecmic2.Recmic2General.ToString() || selectSubCategory == SubCategoryTypeRecmic2.Recmic2Recording.ToString() || selectSubCategory == SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString();
                }

                // The type is recorded before the load starts, so a failed or skipped load (no
                // device connected) is not retried on later visits.
                if (enableFlag && !_loadedDeviceList.Contains(_enumDeviceType))
                {
                    // Marking happens before the Load click handler runs.
                    _loadedDeviceList.Add(_enumDeviceType);
                    if (IsRecMic1or2Type(_enumDeviceType))
                    {
                        tsrdbtnLoad_Click(this, new EventArgs());
                        // The ApplicationControl page is not read from the device, so it is filled
                        // from the local option cache instead.
                        if (selectSubCategory == SubCategoryTypeDirectrec.ApplicationControl.ToString() ||
                            selectSubCategory == SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString())
                        {
                            //アプリケーションコントロールタブをローカル情報から初期化する
                            DeviceDirectrecDirectrecAppDetailUC appUC = null;
                            if (_dicDevTypeDirectrecDirectrecApp.TryGetValue(_enumDeviceType, out appUC))
                            {
                                appUC.CallLoadOptions();
                            }
                        }
                    }
                }
            }
        }

        private void SettingUC_CategoryChanged(object sender, CategoryChangeEventArgs objArgs)
        {
            // Links to another user-settings page are handled here by selecting its node; links to
            // other categories are passed up through OnCategoryChanged.
            if (OptionBaseForm.CategoryType.UserSettings.ToString() == objArgs.DestinationCategory)
            {
                TreeNode target = FindSubCategoryNode(objArgs.DestinationSubCategory);

                if (target != null)
                {
                    // Selecting the node raises AfterSelect, which runs ChangeSubCategory before
                    // the return link is set up.
                    trvSubCategory.SelectedNode = target;
                    if (objArgs.SourceCategory != null && objArgs.SourceSubCategory != null)
                    {
                        SettingDetailUC ucTarget = (SettingDetailUC)_hstSubCategory[target.Tag.ToString()];
                        if (ucTarget != null)
                        {
                            ucTarget.SetReturnCategory(objArgs.SourceCategory, objArgs.SourceSubCategory);
                            ucTarget.ShowLinkReturnButton();
                            ucTarget.KeepLinkReturnButtonVisible = true;

                            // Controls.Find searches nested controls; the first match gets focus,
                            // and then the tab order moves one step forward from it.
                            Control[] targetControl = ucTarget.Controls.Find(objArgs.FocusControlName, true);
                            if (targetControl.Length != 0)
                            {
                                targetControl[0].Focus();
                                ucTarget.ProcessForwardTab();
                            }
                        }
                    }
                    else
                    {
                        ((SettingDetailUC)sender).KeepLinkReturnButtonVisible = false;
                    }
                }
            }
            else
            {
                // Passed upward so the owning dialog can change category.
                OnCategoryChanged(sender, objArgs);
            }
        }

        private void cboDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set when a failed change restores the previous selection; swallowing that one event
            // stops the restore from running ChangeDevice again.
            if (errReselectPrevDevice)
            {
                errReselectPrevDevice = false;
                return;
            }
            // Runs while _enumDeviceType still names the previous type, so the transfer prompt
            // refers to the device being left.
            ConfirmUpdate();
            // Both page tables are captured before the type changes, so the pages of the old type
            // can be hidden afterwards.
            Hashtable hstPrev = (Hashtable)_hstDevice[_enumDeviceType.ToString()];

            Hashtable hstNext = (Hashtable)_hstDevice[GetDeviceType(cboDevice.Text).ToString()];

            ExpressDeviceType selectDeviceType = _enumDeviceType;
            // Set before ChangeDevice, because SetSettingDetailUCData inside it reads
            // _enumDeviceType. Unknown combo text maps to DR2300 through GetDeviceType.
            _enumDeviceType = (ExpressDeviceType)GetDeviceType(cboDevice.Text);
            // _strSelectedDeviceを確定させる前にChangeDeviceを実行する「機種コンボボックス値を再選択しなおす」の判定のため
            if (!ChangeDevice(selectDeviceType, (ExpressDeviceType)GetDeviceType(cboDevice.Text)))
            {
                // エラー発生時は機種を戻す
                errReselectPrevDevice = true;
                // The type goes back to the previous value, and the combo is reselected under the
                // guard flag.
                _enumDeviceType = selectDeviceType;
                string device2Name = GetDeviceName(_enumDeviceType);
                // FindString matches by prefix and ignores case, as in SetControls.
                cboDevice.SelectedIndex = cboDevice.FindString(device2Name);
                return;
            }


            // 前回と取得したサブカテゴリ情報が異なる場合は
            // 前回のサブカテゴリデータを非表示にする
            if (hstPrev != hstNext)
            {
                // Reference comparison: the old type's pages are hidden only when the new type
                // uses a different table.
                foreach (DictionaryEntry d in hstPrev)
                {
                    if (d.Value != null)
                    {
                        ((SettingDetailUC)d.Value).Visible = false;
                    }
                }
            }
            if (Profile == OptionBaseForm.ProfileType.Transcriptionist || Profile == OptionBaseForm.ProfileType.TranscriptionistGroup)
            {
                // Transcriptionist profiles also remember the chosen display name in the option
                // manager.
                CacheOptionManager.strSelectedDevice = cboDevice.SelectedItem.ToString();
            }

            // ツールバーの状態を変更する
            SetToolButtonEnable();
        }

        #region toolStripButton_Event
        /// <summary>
        /// ツールボタンのLoadAllPageボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loadAllPageButtonItem_Click(object sender, EventArgs e)
        {
            // Shows the wait cursor, logs the request and dispatches on the selected type; neither
            // group's case carries out any action here.
            Cursor.Current = Cursors.WaitCursor;

            // Returns when no listed device matches the selected type.
            if (GetTargetDevice(_enumDeviceType) == null)
            {
                return;
            }

            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "loadAllPageButtonItem_Click", String.Format("デバイス{0}のAllPage Load処理", _enumDeviceType.ToString()));
            // The switch covers all nine types, and every case simply breaks.
            switch (_enumDeviceType)
            {
                case ExpressDeviceType.DR2300:
                case ExpressDeviceType.DR2200:
                case ExpressDeviceType.DR2100:
                case ExpressDeviceType.DR1200:
                    break;
                case ExpressDeviceType.RM4110S:
                case ExpressDeviceType.RM4100S:
                case ExpressDeviceType.RM4015P:
                case ExpressDeviceType.RM4010P:
                case ExpressDeviceType.RM4000P:
                    break;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// ツールボタンのLoadOnlyPageボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loadOnlyPageButtonItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (GetTargetDevice(_enumDeviceType) == null)
            {
                return;
            }
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "loadOnlyPageButtonItem_Click", String.Format("デバイス{0}のOnlyPage Load処理", _enumDeviceType.ToString()));
            switch (_enumDeviceType)
            {
                case ExpressDeviceType.DR2300:
                case ExpressDeviceType.DR2200:
                case ExpressDeviceType.DR2100:
                case ExpressDeviceType.DR1200:
                    break;
                case ExpressDeviceType.RM4110S:
                case ExpressDeviceType.RM4100S:
                case ExpressDeviceType.RM4015P:
                case ExpressDeviceType.RM4010P:
                case ExpressDeviceType.RM4000P:
                    break;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// ツールボタンのUpdateAllPageボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateAllPageButtonItem_Click(object sender, EventArgs e)
        {

            // Like the load items, this logs and dispatches without a transfer, but it clears the
            // edited mark when a device is present.
            Cursor.Current = Cursors.WaitCursor;

            if (GetTargetDevice(_enumDeviceType) == null)
            {
                return;
            }
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "updateAllPageButtonItem_Click", String.Format("デバイス{0}のAllPage Update処理", _enumDeviceType.ToString()));
            switch (_enumDeviceType)
            {
                case ExpressDeviceType.DR2300:
                case ExpressDeviceType.DR2200:
                case ExpressDeviceType.DR2100:
                case ExpressDeviceType.DR1200:
                    break;
                case ExpressDeviceType.RM4110S:
                case ExpressDeviceType.RM4100S:
                case ExpressDeviceType.RM4015P:
                case ExpressDeviceType.RM4010P:
                case ExpressDeviceType.RM4000P:
                    break;
            }

            Cursor.Current = Cursors.Default;

            // Clearing the mark keeps ConfirmUpdate from prompting again for this type.
            if (_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }

        /// <summary>
        /// ツールボタンのUpdateOnlyPageボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateOnlyPageButtonItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (GetTargetDevice(_enumDeviceType) == null)
            {
                return;
            }
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "updateOnlyPageButtonItem_Click", String.Format("デバイス{0}のOnlyPage Update処理", _enumDeviceType.ToString()));
            switch (_enumDeviceType)
            {
                case ExpressDeviceType.DR2300:
                case ExpressDeviceType.DR2200:
                case ExpressDeviceType.DR2100:
                case ExpressDeviceType.DR1200:
                    break;
                case ExpressDeviceType.RM4110S:
                case ExpressDeviceType.RM4100S:
                case ExpressDeviceType.RM4015P:
                case ExpressDeviceType.RM4010P:
                case ExpressDeviceType.RM4000P:
                    break;
            }

            Cursor.Current = Cursors.Default;
            if (_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }

        /// <summary>
        /// ツールボタンのResetAllPageボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resetAllPageButtonItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The matching device is looked up but the result is not kept, and the edited mark is
            // cleared even when no device is connected.
            GetTargetDevice(_enumDeviceType);
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "resetAllPageButtonItem_Click", String.Format("デバイス{0}のAllPage Reset処理", _enumDeviceType.ToString()));
            switch (_enumDeviceType)
            {
                case ExpressDeviceType.DR2300:
                case ExpressDeviceType.DR2200:
                case ExpressDeviceType.DR2100:
                case ExpressDeviceType.DR1200:
                    break;
                case ExpressDeviceType.RM4110S:
                case ExpressDeviceType.RM4100S:
                case ExpressDeviceType.RM4015P:
                case ExpressDeviceType.RM4010P:
                case ExpressDeviceType.RM4000P:
                    break;
            }
            Cursor.Current = Cursors.Default;
            if (_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }


        /// <summary>
        /// ツールボタンのResetOnlyPageボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resetOnlyPageButtonItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Logs and clears the edited mark for the selected type.
            GetTargetDevice(_enumDeviceType);
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "resetOnlyPageButtonItem_Click", String.Format("デバイス{0}のOnlyPage Update処理", _enumDeviceType.ToString()));
            Cursor.Current = Cursors.Default;
            if (_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }
        #endregion

        #region toolStripMenu_Event

        private void toolStripDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is copied as it is, so both combo boxes must list device names in the same
            // order; -1 clears cboDevice's selection.
            cboDevice.SelectedIndex = toolStripDeviceComboBox.SelectedIndex;
        }

        /// <summary>
        /// MenuStripのツールバーを開いた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenu_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// MenuStripのツールバーを閉じた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenu_MouseLeave(object sender, EventArgs e)
        {
        }

        #endregion
        #region toolStrip Event

        /// <summary>
        /// ツールボタンのSetJobNumberボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsrdbtnSetJobNumber_Click(object sender, EventArgs e)
        {
            // Looks up the device and logs the request.
            GetTargetDevice(_enumDeviceType);
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "tsrdbtnSetJobNumber_Click", String.Format("デバイス{0}のSet Job Number処理", _enumDeviceType.ToString()));
        }
        /// <summary>
        /// ツールボタンのLoadボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsrdbtnLoad_Click(object sender, EventArgs e)
        {
            // Loads the selected type's pages from the matching device, first reloading the
            // device's own settings. It returns with no effect when no device matches.
            Cursor.Current = Cursors.WaitCursor;
            Device objTargetDevice = GetTargetDevice(_enumDeviceType);
            if (objTargetDevice == null)
            {
                return;
            }
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "tsrdbtnLoad_Click", String.Format("デバイス{0}のLoad処理", _enumDeviceType.ToString()));
            // The reload must come first, so that the pages read current device data.
            ReloadRecMic(objTargetDevice);
            // RM types load Customize and Recording; DR types load Customize only.
            if (IsRecMic2Type(_enumDeviceType))
            {
                LoadAllPageRecmic2(objTargetDevice);
            }
            else if (IsRecMic1Type(_enumDeviceType))
            {
                LoadPageDR(objTargetDevice);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// ツールボタンのUpdateボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsrdbtnUpdate_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Without a matching device, nothing is sent and the edited mark is kept, so
            // ConfirmUpdate can still ask later.
            Device objTargetDevice = GetTargetDevice(_enumDeviceType);
            if (objTargetDevice == null)
            {
                return;
            }
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "tsrdbtnUpdate_Click", String.Format("デバイス{0}のUpdate処理", _enumDeviceType.ToString()));
            if (IsRecMic2Type(_enumDeviceType))
            {
                UpdateAllPageRecmic2(objTargetDevice);
            }
            else if (IsRecMic1Type(_enumDeviceType))
            {
                UpdatePageDR(objTargetDevice);
            }
            Cursor.Current = Cursors.Default;

            // A successful dispatch clears the mark, which is also what ConfirmUpdate relies on
            // after answering Yes.
            if (_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }

        /// <summary>
        /// ツールボタンのResetボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsrdbtnReset_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // No null check here; ResetAllPageRecmic2 and ResetPageDR deal with a missing device
            // themselves.
            Device objTargetDevice = GetTargetDevice(_enumDeviceType);
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "tsrdbtnReset_Click", String.Format("デバイス{0}のReset処理", _enumDeviceType.ToString()));
            if (IsRecMic2Type(_enumDeviceType))
            {
                ResetAllPageRecmic2(objTargetDevice);
            }
            else if (IsRecMic1Type(_enumDeviceType))
            {
                ResetPageDR(objTargetDevice);
            }
            // Marks the type as edited and notifies the base class (unless the ApplicationControl
            // page is selected); the lines below then remove the mark again, so only the base
            // notification remains.
            OnOptionEdited();
            Cursor.Current = Cursors.Default;
            if (_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }
        /// <summary>
        /// ツールボタンのImportボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsrdbtnImport_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "tsrdbtnImport_Click", String.Format("デバイス{0}のImport処理", _enumDeviceType.ToString()));
            // Only files that exist can be chosen, and the filter offers XML files.
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = Glossary.GetString(1753) + "(*.xml)|*.xml";
            openFileDlg.CheckFileExists = true;
            openFileDlg.CheckPathExists = true;

            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                DirectrecSettingFile deviceSettingManager = new DirectrecSettingFile();
                String ext = Path.GetExtension(openFileDlg.FileName);
                bool bSuccess = false;

                // Only a ".xml" extension, in any case, is loaded; any other extension leaves
                // bSuccess false and shows the error message.
                if (ext.ToLower() == ".xml")
                {
                    // 入力データをキャッシュにコミットする
                    SettingDetailUC ucDetailSetting2 = (SettingDetailUC)_hstSubCategory[_strSelectedSubCtg];
                    if (ucDetailSetting2 != null)
                    {
                        ucDetailSetting2.WriteBackOptions();
                    }
                    // The selected page is written back first, so the values being edited are in
                    // the cache before the file is loaded into CacheOptionManager.
                    bSuccess = deviceSettingManager.LoadDeviceSettingElement(openFileDlg.FileName, CacheOptionManager);
                }
                if (bSuccess)
                {
                    // Looks up the device cache with the combo's display name as it stands,
                    // without the glossary substitutions used in SetSettingDetailUCData.
                    string strDeviceName = cboDevice.SelectedItem.ToString();
                    CacheOptionManager.GetCfgDvDevice(strDeviceName, out cacheDeviceData);
                    // Iterates a clone because assigning _hstSubCategory[o.Key] while enumerating
                    // the original would invalidate the Hashtable enumerator.
                    foreach (DictionaryEntry o in (Hashtable)_hstSubCategory.Clone())
                    {
                        SettingDetailUC ucDetailSetting = (SettingDetailUC)o.Value;
                        if (ucDetailSetting != null)
                        {
                            ucDetailSetting.cacheDevice = cacheDeviceData;
                            ucDetailSetting.CallLoadOptions();
                            _hstSubCategory[o.Key] = ucDetailSetting;
                        }
                    }
                    OnOptionEdited();
                }
                else
                {
                    // Shown both for a failed load and for a file that is not XML.
                    MessageBox.Show(Glossary.GetString(1951), Glossary.GetString(2394), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            openFileDlg.Dispose();
        }

        /// <summary>
        /// ツールボタンのExportボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsrdbtnExport_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.Info, "ExpressRecSettingUC", "tsrdbtnExport_Click", String.Format("デバイス{0}のExport処理", _enumDeviceType.ToString()));
            // Writes the selected page's device element to an XML file chosen by the user.
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Filter = Glossary.GetString(1753) + "(*.xml)|*.xml";

            {
                if (saveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    // 入力データをキャッシュにコミットする
                    SettingDetailUC ucDetailSetting = (SettingDetailUC)_hstSubCategory[_strSelectedSubCtg];
                    // The selected page must exist, since WriteBackOptions is called on it without
                    // a null check.
                    ucDetailSetting.WriteBackOptions();

                    OptionManagement.CfgDvDevice csDevice = null;
                    OptionManagement.CfgDvElement csElement = null;
                    Type cfgElement = null;
                    // An element type is chosen only for the application-control page. For any
                    // other page cfgElement stays null, no element's type equals it, and no file
                    // is written.
                    if (ucDetailSetting is DeviceDirectrecDirectrecAppDetailUC)
                    {
                        cfgElement = typeof(OptionManagement.CfgDvElmtDRDirectrec);
                    }
                    csDevice = cacheDeviceData;
                    if (csDevice != null)
                    {
                        foreach (DictionaryEntry o in csDevice.hstElementList)
                        {
                            // Takes the first element in the device cache whose exact runtime type
                            // matches; derived types do not match.
                            if (o.Value.GetType() == cfgElement)
                            {
                                csElement = (OptionManagement.CfgDvElement)o.Value;
                                break;
                            }
                        }
                    }
                    // Writing needs both the device cache and the matching element.
                    if (csDevice != null && csElement != null)
                    {
                        // ファイル書込
                        DirectrecSettingFile deviceSettingManager = new DirectrecSettingFile();
                        deviceSettingManager.SaveDeviceSettingElement(saveFileDlg.FileName, _strSelectedSubCtg, csDevice, csElement);
                    }

                }
            }

            saveFileDlg.Dispose();
        }
        #endregion

        private void SettingDetailUC_CategoryChange(object sender, CategoryChangeEventArgs objArgs)
        {
            // Passes the category change on unchanged.
            OnCategoryChanged(sender, objArgs);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
        }

        private void tsrddbLoad_DropDownClosed(object sender, EventArgs e)
        {
            // Enables the only-page load item again whenever the load drop-down closes.
            if (loadOnlyPageButtonItem.Enabled == false)
            {
                loadOnlyPageButtonItem.Enabled = true;
            }
        }

        private void tsrddbUpdate_DropDownClosed(object sender, EventArgs e)
        {
            // Same rule for the update drop-down's only-page item.
            if (updateOnlyPageButtonItem.Enabled == false)
            {
                updateOnlyPageButtonItem.Enabled = true;
            }
        }
    }
}
