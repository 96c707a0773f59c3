/*
 * Wizard page that picks the author ID to use in the program and on a connected device. Initialize
 * resets state and calls LoadOptions, which fills a combo box from the cached author list or, if
 * that list is empty, fills a text box with a cleaned log-on ID. LoadDataFromDevice can then
 * rebuild the controls from what the device reports: a single author ID for the five named models,
 * or an author profile list with a lock flag for any other model. Retain and EnablesButtonNext
 * decide whether Next is allowed. WriteBackOptions captures the chosen ID and, while
 * IsRegisterOption is true, moves it to the front of the shared _arrAuthorListByOptions and saves
 * that list back through CacheOptionManager.
 */
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;


namespace DSS.GUIControlLib.Wizard
{
    /// <summary>
    /// HostNameの選択を行うコントロール
    /// </summary>
    public partial class UserNameControl : MainControlBase
    {
        /// <summary>
        /// Priority given to an ID that has no stored priority: text-box entries before device data
        /// arrives, combo values missing from the stored list, and IDs read from the five named
        /// models.
        /// </summary>
        const uint DefaultPriorityLevel = 7;//プライオリティ void

        /// <summary>
        /// ロック表示用PictureBoxの画像ファイルの名前。
        /// </summary>
        protected const string CONTROL_LOCK_IMAGE = "security";

        /// <summary>
        /// アプリケーションの初期配置可能最大AuthorID数
        /// </summary>
        private const int MAX_APP_AUTHOR_LIST_COUNT = 10;

        /// <summary>
        /// アプリケーションの初期配置可能最小AuthorID数
        /// </summary>
        private const int MIN_APP_AUTHOR_LIST_COUNT = 0;

        /// <summary>
        /// Author IDの最大文字数
        /// </summary>
        public const ushort AUTHORID_MAX_LEN = 16;

        /// <summary>
        /// Device Name
        /// </summary>
        private const string ds2800ModelName = "DS-2800";
        /// <summary>
        /// Each model-name constant is compared with GetModelName output by exact, case-sensitive
        /// equality in GetConnectedDevicePattarn.
        /// </summary>
        private const string ds2500ModelName = "DS-2500";
        private const string ds2400ModelName = "DS-2400";
        private const string ds2700ModelName = "DS-2700";
        private const string ds2600ModelName = "DS-2600";

        /// <summary>
        /// AuthorIDの初期値
        /// </summary>
        private const string DEFAULT_AUTHOR_ID_DS2800 = "DS2800";
        /// <summary>
        /// When a named model reports its matching constant here (a DS-2500 reporting "DS2500"),
        /// GetDeviceInfo counts the device as having no author ID.
        /// </summary>
        private const string DEFAULT_AUTHOR_ID_DS2500 = "DS2500";
        private const string DEFAULT_AUTHOR_ID_DS2400 = "DS2400";
        private const string DEFAULT_AUTHOR_ID_DS2700 = "DS2700";
        private const string DEFAULT_AUTHOR_ID_DS2600 = "DS2600";


        /// <summary>
        /// Filled by LoadOptions and then read by the device, write-back and list methods, so
        /// Initialize must run before them; at most MAX_APP_AUTHOR_LIST_COUNT entries decide the
        /// "list full" branches.
        /// </summary>
        private ArrayList _arrAuthorListByOptions;      // 設定XMLから取得したリスト。作者名リストの「${AuthorList}」部分が追加
        /// <summary>
        /// Priority paired with the text-box value; Initialize resets it to DefaultPriorityLevel
        /// and SetGUIByDeviceInfo replaces it with the device's priority.
        /// </summary>
        private uint _textBoxIDPriorityLevel;
        /// <summary>
        /// Null after Initialize until WriteBackOptions stores the chosen ID here.
        /// </summary>
        private CfgWfAuthorID _deviceSetAuthorIDInfo;
        /// <summary>
        /// True after Initialize; cleared when the device holds several IDs, or one ID while the
        /// stored list is full. When false, WriteBackOptions skips saving and GetAuthorIDList
        /// returns the stored list unchanged.
        /// </summary>
        public bool IsRegisterOption 
        {
            get;
            private set;
        }

        /// <summary>
        /// Get AuthorIDInfo in this control.
        /// </summary>
        public CfgWfAuthorID AuthorIDInfo
        {
            get
            {
                // A new object is built for the text-box case and for combo values missing from
                // the list; a matching stored entry is returned as that same list element.
                CfgWfAuthorID authorIDInfo = new CfgWfAuthorID();
                if (this.textBoxAuthorID.Visible)
                {
                    authorIDInfo.strId = this.textBoxAuthorID.Text;
                    authorIDInfo.uiPriority = _textBoxIDPriorityLevel;
                }
                else
                {
                    // Combo items are the strId strings added by LoadOptions or
                    // SetGUIByDeviceAuthorNothing, so the cast holds.
                    string id = (string)this.comboBoxAuthorID.SelectedItem;
                    bool flg = false;
                    foreach (CfgWfAuthorID info in _arrAuthorListByOptions)
                    {
                        // The first entry whose strId matches wins and keeps its stored priority.
                        // A log-on ID that SetGUIByDeviceAuthorNothing inserted at the top matches
                        // nothing, so it gets priority 7.
                        if (id.Equals(info.strId))
                        {
                            flg = true;
                            authorIDInfo = info;
                            break;
                        }
                    }
                    if (!flg)
                    {
                        authorIDInfo.strId = id;
                        authorIDInfo.uiPriority = DefaultPriorityLevel;
                    }
                }
                return authorIDInfo;
            }
        }


        /// <summary>
        /// 接続されているデバイスに対して指定したAuthorID
        /// </summary>
        public CfgWfAuthorID DeviceSetAuthorIDInfo
        {
            get
            {
                return _deviceSetAuthorIDInfo;
            }

            private
            set
            {
                _deviceSetAuthorIDInfo = value;
            }
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public UserNameControl()
            : base()
        {
            InitializeComponent();

            // 文言を入れる
            this.lblDescription.Text = Glossary.GetString(4101);              // 状態表示ラベル（機器の状態表示）
            // Label texts come from the glossary by ID, replacing the placeholder texts set by the
            // designer.
            this.lblDescriptionDetail.Text = Glossary.GetString(4677);        // Author IDの概要
            this.labelNote.Text = Glossary.GetString(4102) + Glossary.GetString(3481);                // 注
            this.labelNoteContent.Text = Glossary.GetString(4103);            // Author ID注：説明

            // 初期化
            Image image = Accessor.GetImage(CONTROL_LOCK_IMAGE);
            if (image != null)
            {
                // The image is scaled to the picture box's 16x16 size. If it is not found, the box
                // stays empty, and it is hidden either way until a device reports a lock.
                Bitmap bitmap = new Bitmap(image, pictureBoxLocked.Size);
                pictureBoxLocked.Image = bitmap;
            }

            // 鍵マークは隠しておく
            this.pictureBoxLocked.Visible = false;
        }

        #region オーバーライド


        /// <summary>
        /// Initializes
        /// </summary>
        public override void Initialize()
        {
            // Initialize clears per-run state: no setting applied, no device ID captured, a
            // default description, an editable text box and registration enabled.
            AppliesSetting = false;

            // アプリケーション用Authorリストをオプションから取得
            DeviceSetAuthorIDInfo = null;
            this.lblDeviceDescription.Text = Glossary.GetString(4693);
            _textBoxIDPriorityLevel = DefaultPriorityLevel;
            this.textBoxAuthorID.ReadOnly = false;

            IsRegisterOption = true;

            // IsLoading is raised only while LoadOptions fills the controls.
            IsLoading = true;
            LoadOptions();
            IsLoading = false;
        }

        protected override void LoadOptions()
        {
            CfgWfAuthor authorList;
            // アプリケーションが保持したままのオプションをXMLから取得
            if (CacheOptionManager.GetCfgWfAuthor(out authorList) != Return.OK || authorList == null)
            {
                // On failure the list field and the controls are left as they were.
                WriteErrorLog(MethodBase.GetCurrentMethod(), "OptionManagerにWorkflow/AutohorのXML情報がない");
                return;
            }

            // The list from the cache is kept in the field, and WriteBackOptions later edits that
            // field and writes it back.
            _arrAuthorListByOptions = authorList.arrAuthorIDList;

            comboBoxAuthorID.Items.Clear();
            foreach (CfgWfAuthorID info in _arrAuthorListByOptions)
            {
                comboBoxAuthorID.Items.Add(info.strId);
            }

            // コンボボックスに要素がある場合
            if (comboBoxAuthorID.Items.Count > 0)
            {
                // The first stored ID is preselected. The combo is moved onto the text box's
                // position because the designer places the two controls at different heights.
                comboBoxAuthorID.SelectedIndex = 0;
                this.textBoxAuthorID.Visible = false;
                this.comboBoxAuthorID.Visible = true;
                this.comboBoxAuthorID.Location = this.textBoxAuthorID.Location;
                
                // コンボボックスに要素がある場合次へボタンは有効
                OnOptionFilled(true);

                // Comboboxにフォーカスを与える
                this.comboBoxAuthorID.Focus();
            }
            else
            {
                //初回は登録するAuthor IDがないため、OSのLogOn IDをデフォルト値にする
                string authorId = GetLogOnID();
                // An empty log-on ID leaves the text box blank and Next disabled until the user
                // types.
                if (string.IsNullOrEmpty(authorId))
                {
                    this.textBoxAuthorID.Clear();
                    OnOptionFilled(false);
                }
                else
                {
                    this.textBoxAuthorID.Text = authorId;
                    OnOptionFilled(true);
                }
                this.comboBoxAuthorID.Visible = false;

                //Textboxにフォーカスを与える
                this.textBoxAuthorID.Focus();
            }
        }


        /// <summary>
        /// Empties both controls, makes the text box editable again and shows just one of the two;
        /// callers fill the shown control afterwards. Clearing non-empty text raises TextChanged,
        /// which runs EnablesButtonNext while the combo still holds its old items.
        /// </summary>
        private void SetControlAuthorID(bool visibleTextBox)
        {
            this.textBoxAuthorID.Clear();
            this.comboBoxAuthorID.Items.Clear();
            this.textBoxAuthorID.ReadOnly = false;

            if (visibleTextBox)
            {
                this.textBoxAuthorID.Visible = true;
                this.comboBoxAuthorID.Visible = false;
                //Textboxにフォーカスを与える
                this.textBoxAuthorID.Focus();
            }
            else
            {
                this.textBoxAuthorID.Visible = false;
                this.comboBoxAuthorID.Visible = true;
                //Comboboxにフォーカスを与える
                this.comboBoxAuthorID.Focus();
            }
        }

        /// <summary>
        /// logon IDを取得し,加工して返す　
        /// 小文字を大文字に変換し、アルファベット以外は削除する
        /// </summary>
        /// <returns>Author ID 初期値として機器に書かれる文字列</returns>
        private string GetLogOnID()
        {
            // GetUserName's result is cleaned to form the default author ID.
            string userName = AppEnvironment.GetUserName();
            if (string.IsNullOrEmpty(userName))
            {
                return string.Empty;
            }



            // [^\w] removes every character that is not a word character (letters, digits,
            // underscore), so "user.name-1" becomes "username1". If the regex runs longer than the
            // 1.5 s timeout, it throws.
            string formatedName = Regex.Replace(userName, @"[^\w]", "", RegexOptions.None, TimeSpan.FromSeconds(1.5));

            // The 16 limit counts bytes in Encoding.Default, not characters; longer names are cut
            // to the first 16 bytes before being upper-cased, so "username1" ends as "USERNAME1".
            byte[] baName = System.Text.Encoding.Default.GetBytes(formatedName);
            if (baName.Length > AUTHORID_MAX_LEN)
            {
                formatedName = System.Text.Encoding.Default.GetString(baName, 0, AUTHORID_MAX_LEN);
                formatedName = formatedName.ToUpper();
            }
            else
            {
                formatedName = formatedName.ToUpper();
            }
            return formatedName;
        }


        /// <summary>
        /// 接続デバイスの種類を取得する。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private ConnectedDeviceType GetConnectedDevicePattarn(Device targetDevice)
        {
            // Any model name other than the five constants maps to OTHERS, which sends
            // GetDeviceInfo down the profile-list path.
            string modelname_;
            targetDevice.GetModelName(out modelname_);
            if (modelname_.Equals(ds2800ModelName))
            {
                return ConnectedDeviceType.DS2800;
            }
            else if (modelname_.Equals(ds2500ModelName))
            {
                return ConnectedDeviceType.DS2500;
            }
            else if (modelname_.Equals(ds2400ModelName))
            {
                return ConnectedDeviceType.DS2400;
            }
            else if (modelname_.Equals(ds2700ModelName))
            {
                return ConnectedDeviceType.DS2700;
            }
            else if (modelname_.Equals(ds2600ModelName))
            {
                return ConnectedDeviceType.DS2600;
            }
            return ConnectedDeviceType.OTHERS;
        }

        private string GetDeviceAuthorIDForDS2800_2500_2400(Device currentDevice)
        {
            string authorId;
            // Reads the device's single author ID through the out parameter and returns it as is.
            currentDevice.GetAuthorID(out authorId);

            return authorId;
        }

        /// <summary>
        /// 機種ごとに出てくるデフォルトのAuthor IDか
        /// </summary>
        private bool IsDefaultIDForDS2800_2500_2400(string authorID, ConnectedDeviceType connectDeviceType)
        {
            // Compares the reported ID with the default constant for its own model only; any other
            // type returns false.
            switch (connectDeviceType)
            {
                case ConnectedDeviceType.DS2800:
                    return authorID == DEFAULT_AUTHOR_ID_DS2800;
                case ConnectedDeviceType.DS2500:
                    return authorID == DEFAULT_AUTHOR_ID_DS2500;
                case ConnectedDeviceType.DS2400:
                    return authorID == DEFAULT_AUTHOR_ID_DS2400;
                case ConnectedDeviceType.DS2700:
                    return authorID == DEFAULT_AUTHOR_ID_DS2700;
                case ConnectedDeviceType.DS2600:
                    return authorID == DEFAULT_AUTHOR_ID_DS2600;
                default:
                    return false;
            }
        }

        private CfgWfAuthorID GetDefaultDeviceAuthorIDfromAuthorProfileList(AuthorProfileList authorList)
        {
            // authorIDList and priorityLevelList are parallel, and activeAuthorProfileList indexes
            // both. With index 2, the result is authorIDList[2] with priorityLevelList[2]. An
            // empty list returns null.
            if (authorList.authorIDList.Count() > 0)
            {
                ushort index = authorList.activeAuthorProfileList;
                CfgWfAuthorID activeAuthorID = new CfgWfAuthorID()
                {
                    strId = authorList.authorIDList[index],
                    uiPriority = (uint)(authorList.priorityLevelList[index])
                };
                return activeAuthorID;
            }

            return null;
        }

        /// <summary>
        /// ２０１２発売のAuthorリストを習得する
        /// </summary>
        /// <returns>Device Authorリストの取得</returns>
        private AuthorProfileList GetDeviceAuthorProfileList(Device targetDevice)
        {
            // AuthorProfileListはオブジェクト取得商数防止のため、プロパティ情報でnull判定を入れる
            if (targetDevice.storageDev.odiDev == null) return null;
            // Each link in storageDev.odiDev.systemInfo.system3Info is checked, and any missing
            // link returns null before the device is queried.
            if (targetDevice.storageDev.odiDev.systemInfo == null) return null;
            if (targetDevice.storageDev.odiDev.systemInfo.system3Info == null) return null;

            Log.Output(Log.LogType.Info, "UserNameControl","GetDeviceAuthorProfileList", "Author情報をデバイスから取得する");
            AuthorProfileList authorList;
            // デバイスの情報を取得する
            DeviceOperation.ResultCode rc = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out authorList);
            // A failed read is only logged; whatever value the out parameter holds is still
            // returned.
            if (rc != DeviceOperation.ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "UserNameControl", "GetDeviceAuthorProfileList", "Author情報の取得に失敗");
            }

            return authorList;
        }

        // device情報を探す
        public void LoadDataFromDevice(Device targetDevice)
        {
            var method = MethodBase.GetCurrentMethod();

            try
            {
                // Without a device, only the description changes; the controls keep what
                // LoadOptions set.
                if (targetDevice == null)
                {
                    SetDescriptionString(false);
                    return;
                }

                // Device reads run inside an AutoCriticalSection on the SYSTEM object. If it
                // cannot be entered, the method returns with controls and description untouched.
                using (var critical = new AutoCriticalSection(targetDevice, DeviceObjectKind.SYSTEM))
                {
                    if (!critical.IsEnable())
                    {
                        return;
                    }

                    // Device type is resolved first, then counts, active ID and lock are gathered,
                    // and both the controls and the description are rebuilt from them.
                    ConnectedDeviceType DeviceDisplayPattern = GetConnectedDevicePattarn(targetDevice);

                    int deviceAuthorCount;
                    CfgWfAuthorID deviceDefaultAuthorInfo;
                    bool isLockedAuthorID;
                    GetDeviceInfo(targetDevice, DeviceDisplayPattern, out deviceAuthorCount, out deviceDefaultAuthorInfo, out isLockedAuthorID);

                    SetGUIByDeviceInfo(deviceAuthorCount, deviceDefaultAuthorInfo, isLockedAuthorID);
                    SetDescriptionString(true, isLockedAuthorID, deviceAuthorCount);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the device calls are logged and swallowed, so the page keeps
                // whatever state it had reached.
                WriteErrorLog(method, ex.Message);
            }
        }

        private void SetGUIByDeviceInfo(int deviceAuthorCount, CfgWfAuthorID deviceDefaultAuthorInfo, bool isLocked)
        {

            // The lock icon follows the device lock flag in every branch.
            this.pictureBoxLocked.Visible = isLocked;

            // Zero device IDs falls back to the stored list and log-on ID.
            if (deviceAuthorCount == 0)
            {
                SetGUIByDeviceAuthorNothing();
                return;
            }

            // 条件１つのときのため
            if (deviceAuthorCount == 1)
            {
                // One device ID: the text box shows it with its priority. Setting Text raises
                // TextChanged, so the ID goes through the same string check as typed input.
                SetControlAuthorID(true);
                this.textBoxAuthorID.Text = deviceDefaultAuthorInfo.strId;
                _textBoxIDPriorityLevel = deviceDefaultAuthorInfo.uiPriority;
                
                if (isLocked)
                {
                    this.textBoxAuthorID.ReadOnly = true;
                }

                // With the stored list already at 10, the device's ID is shown but not added to
                // the options.
                if (_arrAuthorListByOptions.Count == MAX_APP_AUTHOR_LIST_COUNT)
                {
                    IsRegisterOption = false;
                    return;
                }
                return;
            }

                    // Two or more device IDs: the active one is shown read-only whatever the lock
                    // state, and nothing is registered.
                    SetControlAuthorID(true);
                    this.textBoxAuthorID.Text = deviceDefaultAuthorInfo.strId;
                    _textBoxIDPriorityLevel = deviceDefaultAuthorInfo.uiPriority;
            this.textBoxAuthorID.ReadOnly = true;
                    IsRegisterOption = false;
            return;
        }

        private void SetGUIByDeviceAuthorNothing()
        {
            // Empty stored list: text box with the log-on ID, which may be blank.
            if (_arrAuthorListByOptions.Count == 0)
            {
                SetControlAuthorID(true);
                this.textBoxAuthorID.Text = GetLogOnID();
                    
                    
                //最大件数に達しているので新たな登録失敗になる
            }
                else if (_arrAuthorListByOptions.Count == MAX_APP_AUTHOR_LIST_COUNT)
                {
                    // Full list: the stored IDs are offered as they are and the log-on ID is not
                    // added, so the list cannot grow past 10.
                    SetControlAuthorID(false);
                    foreach (CfgWfAuthorID authorID_Value in _arrAuthorListByOptions)
                    {
                        this.comboBoxAuthorID.Items.Add(authorID_Value.strId);
                    }
                    this.comboBoxAuthorID.SelectedIndex = 0;
                }
                else
                {
                    // Otherwise the combo offers the stored IDs plus the log-on ID. With ["A","B"]
                    // and log-on "B", index 1 is selected; with log-on "C", the combo becomes
                    // ["C","A","B"] with index 0 selected.
                    SetControlAuthorID(false);
                        string logOnID = GetLogOnID();
                    bool exist = false;
                    int selectIndex = 0;
                    for(int readIndex =0; readIndex<_arrAuthorListByOptions.Count; readIndex++)
                        {
                        var authorInfo = (CfgWfAuthorID)_arrAuthorListByOptions[readIndex];
                        this.comboBoxAuthorID.Items.Add(authorInfo.strId);
                        if (authorInfo.strId.Equals(logOnID))
                            {
                                exist = true;
                            // If the log-on ID appears more than once, the last match is selected.
                            selectIndex = readIndex;
                            }
                        }
                    if (!exist)
                        {
                        selectIndex = 0;
                            this.comboBoxAuthorID.Items.Insert(0, logOnID);
                        }
                    this.comboBoxAuthorID.SelectedIndex = selectIndex; 
                }
            }


        private void GetDeviceInfo(Device targetDevice, ConnectedDeviceType DeviceDisplayPattern,  out int deviceAuthorCount, out CfgWfAuthorID deviceDefaultAuthorInfo, out bool isLockedAuthorID)
        {

            // Out values start as count 0, empty info and unlocked before any branch runs.
            deviceDefaultAuthorInfo = new CfgWfAuthorID();
            isLockedAuthorID = false;
            deviceAuthorCount = 0;


            // none is -1 and OTHERS is 5, so this range covers all five named models (0 to 4), and
            // only OTHERS reaches the profile list.
            if (ConnectedDeviceType.none < DeviceDisplayPattern && DeviceDisplayPattern < ConnectedDeviceType.OTHERS)
            {
                string deviceAuthorId = GetDeviceAuthorIDForDS2800_2500_2400(targetDevice);
                // These models hold one ID, so the count is 0 or 1, always with the default
                // priority.
                if (IsDefaultIDForDS2800_2500_2400(deviceAuthorId, DeviceDisplayPattern))
                {// 表示個数０
                    deviceAuthorCount = 0;
                    deviceDefaultAuthorInfo.strId = string.Empty;
                    deviceDefaultAuthorInfo.uiPriority = DefaultPriorityLevel;;
                }
                else
                {
                    deviceAuthorCount = 1;
                    deviceDefaultAuthorInfo.strId = deviceAuthorId;
                    deviceDefaultAuthorInfo.uiPriority = DefaultPriorityLevel;;
                }

                isLockedAuthorID = false; // ロック機能のない機種はロックはない
            }
            else
            {
                AuthorProfileList deviceAuthorList = GetDeviceAuthorProfileList(targetDevice);
                if (deviceAuthorList != null)
                {
                    deviceAuthorCount = deviceAuthorList.authorIDList.Count();
                    // The active entry is null when the device list is empty, but the count is
                    // then 0, so SetGUIByDeviceInfo never reads it.
                    deviceDefaultAuthorInfo = GetDefaultDeviceAuthorIDfromAuthorProfileList(deviceAuthorList);
                }

                // Locked only when the profile list was read and its lock setting is ON.
                isLockedAuthorID = deviceAuthorList != null && deviceAuthorList.authorProfileLockSetting == LockSetting.ON;
            }
        }


        /// <summary>
        /// 画面上部に「この機器の設定」か「Softwareの設定」かを書く
        /// </summary>
        private void SetDescriptionString(bool existDevice, bool isLocked = false, int deviceAuthorCount = 0)
        {
            // Glossary 4693 is used without a device, or when the device is locked or holds
            // several IDs; 4692 is used only for an unlocked device with zero or one ID.
            if (existDevice)
            {
                if (isLocked || deviceAuthorCount > 1)
                {
                    lblDeviceDescription.Text = Glossary.GetString(4693);
                }
                else
                {
                    lblDeviceDescription.Text = Glossary.GetString(4692);
                }
            }
            else
            {
                lblDeviceDescription.Text = Glossary.GetString(4693);
            }
        }
        /// <summary>
        ///     Retain. 
        /// </summary>
        /// <returns>true: success; false: fail;</returns>
        public override bool Retain()
        {
            // AppliesSetting mirrors whether Next is allowed, so a page that cannot proceed is
            // never applied.
            if (!this.EnablesButtonNext())
            {
                AppliesSetting = false;
                return false;
            }

            AppliesSetting = true;
            return true;
        }

        /// <summary>
        /// Writes back options.
        /// </summary>
        public override bool WriteBackOptions()
        {
            // When the base declines, this returns true with nothing captured or saved.
            if (!base.WriteBackOptions())
            {
                return true;
            }

            // The chosen ID is captured before the registration check, so DeviceSetAuthorIDInfo is
            // set even when the options are not updated.
            DeviceSetAuthorIDInfo = this.AuthorIDInfo;

            if (!IsRegisterOption)
            {
                return true;
            }

            //--OptionManagement.exeのデータ更新

            CfgWfAuthor localCfgWfAuthor;

            // Any existing entry with the same ID is removed and the loop stops at once, so the
            // list is not enumerated again after the change.
            foreach (var item in _arrAuthorListByOptions)
            {
                var deviceSetInfo = (CfgWfAuthorID)item;
                if (DeviceSetAuthorIDInfo.strId.Equals(deviceSetInfo.strId))
                {
                    _arrAuthorListByOptions.Remove(item);
                    break;
                }
            }

            // UIで入力された内容に更新
            _arrAuthorListByOptions.Insert(0, DeviceSetAuthorIDInfo);
            // オプションエクセルに書き込むためOptionManagementから取得
            if (CacheOptionManager.GetCfgWfAuthor(out localCfgWfAuthor) != Return.OK || localCfgWfAuthor == null)
            {
                // On this failure the in-memory list has already been reordered, but nothing is
                // saved.
                WriteErrorLog(MethodBase.GetCurrentMethod(), "OptionManagerにWorkflow/AutohorのXML情報がない");
                return false;
            }

            // The cached author config is given the reordered list and passed to SetCfgWfAuthor.
            localCfgWfAuthor.arrAuthorIDList = _arrAuthorListByOptions;

            WriteBackAuthorList(localCfgWfAuthor);

            return true;
        }

        private bool WriteBackAuthorList(CfgWfAuthor localCfgWfAuthor)
        {
            // GUIで登録した内容をオプションに書き込む
            Return ret = CacheOptionManager.SetCfgWfAuthor(localCfgWfAuthor);
            // Only Return.OK counts as success.
            if (ret != Return.OK)
            {
                return false;
            }

            return true;
        }

        // 「次へ」ボタンのEnableの切替を行う
        public bool EnablesButtonNext()
        {
            // Any combo items enable Next whether or not the combo is shown; otherwise Next needs
            // non-empty text. OnOptionFilled is raised with the same value that is returned.
            if (comboBoxAuthorID.Items.Count > 0)
            {
                OnOptionFilled(true);
                return true;
            }
            else
            {
                if (string.IsNullOrEmpty(textBoxAuthorID.Text))
                {
                    OnOptionFilled(false);
                    return false;
                }
                else
                {
                    OnOptionFilled(true);
                    return true;
                }
            }
        }

        public List<string> GetAuthorIDList()
        {
            List<string> set = new List<string>();
            // The order built here puts the GUI choice first, matching the order WriteBackOptions
            // saves.
            if (IsRegisterOption)
            {
            if (_arrAuthorListByOptions.Count == 0)
            {
                // An empty stored list yields just the text-box value.
                set.Add(this.textBoxAuthorID.Text);
            }
            else
            {
                foreach (CfgWfAuthorID item in _arrAuthorListByOptions)
                {
                    set.Add(item.strId);
                }

                string selectStr = GetAuthorIDFromGUI();

                // The selection is moved to the front and the loop breaks, so the changed list is
                // not enumerated further. With stored [A,B,C] and "C" chosen, the result is
                // [C,A,B].
                foreach (string id in set)
                {
                    if (selectStr.Equals(id))
                    {
                        set.Remove(id);
                        set.Insert(0, id);//リストの先頭に移動
                        break;
                    }
                }
                // set is non-empty here. A choice absent from the stored list is added on top, so
                // "D" with [A,B,C] gives [D,A,B,C].
                if (!selectStr.Equals(set[0]))
                {
                    set.Insert(0, selectStr);
                }
            }
        }
            else
            {
                // When not registering, the stored IDs are returned in order and the GUI value is
                // not added.
                foreach (CfgWfAuthorID item in _arrAuthorListByOptions)
                {
                    set.Add(item.strId);
                }
            }
            return set;
        }

        /// <summary>
        /// チェックロック設定用にGUI上の値を返す
        /// </summary>
        /// <returns></returns>
        public string GetAuthorIDFromGUI()
        {
            // Reads whichever control is visible; in the combo case it returns the selected item's
            // string.
            if(this.textBoxAuthorID.Visible)
            {
                return this.textBoxAuthorID.Text;
            }
            else
            {
                return this.comboBoxAuthorID.SelectedItem.ToString();
            }
        }

        #endregion

        #region イベントハンドラ
        private void textBoxAuthorID_TextChanged(object sender, EventArgs e)
        {
            // The check returns a corrected string and a caret position. Writing Text raises
            // TextChanged again, and the handler writes back only when the checked string differs
            // from the current text.
            StringCheck.CheckStringResult result = DSS.UtilityLib.StringCheck.CheckVer3AuthorIDString(textBoxAuthorID.Text, textBoxAuthorID.SelectionStart);
            if (result.resultCheckStr.CompareTo(textBoxAuthorID.Text) != 0)
            {
                textBoxAuthorID.Text = result.resultCheckStr;
                textBoxAuthorID.SelectionStart = result.resultSelectStart;
                textBoxAuthorID.SelectionLength = result.resultSelectLen;
            }
            // Next is re-evaluated after every edit, including programmatic ones.
            EnablesButtonNext();
        }

        #endregion

        /// <summary>
        /// 接続デバイスの種類
        /// </summary>
        private enum ConnectedDeviceType
        {
            /// <summary>
            /// GetDeviceInfo relies on this numeric order: every value strictly between none and
            /// OTHERS takes the single-ID path, so a model added in that range would be treated the
            /// same way.
            /// </summary>
            none = -1,
            DS2800 = 0,
            DS2500 = 1,
            DS2400 = 2,
            DS2600 = 3,
            DS2700 = 4,
            OTHERS = 5,
        }
    }
}
