/*
 * Shows and edits a device's author list and its author-prompt options, and moves that data
 * between the controls, the parent's stored device settings and a connected device. The parent
 * DeviceSettingUC picks the mode. When its IsDeviceCustomizationTool is set (isDCP), the rows come
 * straight from the device profile and listDCPPartWnd edits them. Otherwise the rows are rebuilt
 * from the workflow author cache, and the user ticks which authors go to the device. LoadOptions
 * fetches authorProfileData and LoadDeviceInfoData fills the controls; WriteBackOptions reverses
 * this through WriteDeviceInfoData, while the ILoadableFromDevice methods read or write the device
 * under an AutoCriticalSection. _blnDataLoading is shared by the loaders and the change handlers,
 * so that values set from code are not handled as user edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DSS.GUIControlLib.OptionDialog;
using DSS.GUIResourceLib;
using DSS.DeviceOperation;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Implements ILoadableFromDevice so the parent can pull this page's data from a device, push
    /// it back, or reset it. The ordinary load, validate and save steps come from SettingDetailUC
    /// overrides.
    /// </summary>
    public class DeviceAuthorListDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// Workflow author configuration read from CacheOptionManager. In DM mode its
        /// arrAuthorIDList is index-aligned with the list view rows, and WriteBackSelectedAuthorID
        /// relies on that alignment when it maps checked rows to IDs and priorities.
        /// </summary>
        private OptionManagement.CfgWfAuthor cacheWorkflowAuthor;
        /// <summary>
        /// Editor placed beside the list in DM mode; its link click jumps to the workflow author
        /// category.
        /// </summary>
        private AuthorListDMParts listDMPartsWnd;
        /// <summary>
        /// Editor used in DCP mode. It works directly on lvwAuthorList and reports default changes
        /// through ChangeDefault.
        /// </summary>
        private AuthorWorktypeListDCPParts listDCPPartWnd;
        /// <summary>
        /// Working copy of the device author profile. LoadOptions, device reads and resets replace
        /// it, and WriteBackOptions stores it per device name through DeviceInfoManager.
        /// </summary>
        private AuthorProfileList authorProfileData;
        /// <summary>
        /// Becomes true once LoadWorkflowAuthor has finished. While the author group is locked,
        /// InputValue_Changed uses it to undo a check toggle, and clears it during the undo so the
        /// nested ItemChecked event does not flip the item back again.
        /// </summary>
        private bool _blnLoadAuthorIDList;
        /// <summary>
        /// Snapshot of the last workflow author list seen. CheckWorkflowAuthorInfoChange compares
        /// it with the cache, and SetAuthorIDListByWorkflow builds the rows from it.
        /// </summary>
        private ArrayList _arrWorkflowAuthor;
        /// <summary>
        /// ID of the default author without the marker suffix; empty when there is no default.
        /// </summary>
        private string defaultAuthorID = "";
        /// <summary>
        /// Marker appended to the default row's text: a glossary string wrapped in parentheses.
        /// RemoveDefaultStr strips it again by length.
        /// </summary>
        private string defaultStr = "(" + DSS.GUIResourceLib.Glossary.GetString(1972) + ")";
        /// <summary>
        /// Row index of the default author, or -1 for none. When written to the device profile, -1
        /// becomes 0xFFFF.
        /// </summary>
        private Int32 defaultAuthorNumber = -1;
        /// <summary>
        /// Device-name strings from the glossary, filled once in the constructor.
        /// </summary>
        private readonly List<string> deviceList;
        /// <summary>
        /// Set by SetControls from the parent's IsDeviceCustomizationTool. It selects which editing
        /// model SetDefaultAuthorID, WriteDeviceInfoData, LoadDeviceInfoData and UpdateDataToDevice
        /// follow.
        /// </summary>
        private bool isDCP;
        /// <summary>
        /// Optional email page. It is told about author check changes, and asked whether an author
        /// ID is used by a mail profile; every use checks it for null first.
        /// </summary>
        private DeviceAdministrativeSettingsEmailDetailUC advancedMailInstance;

        /// <summary>
        /// Write-only; the owner assigns it. LoadOptions also hands it to the DCP editor for one
        /// device name.
        /// </summary>
        public DeviceAdministrativeSettingsEmailDetailUC AdvancedMailInstance
        {
            set { this.advancedMailInstance = value; }
        }

        private DeviceCommonSettingsEmailDetailUC commonMailInstance;

        /// <summary>
        /// Write-only counterpart for the common email page. InputValue_Changed notifies it only
        /// when both mail pages are set.
        /// </summary>
        public DeviceCommonSettingsEmailDetailUC CommonMailInstance
        {
            set { this.commonMailInstance = value; }
        }

        private System.ComponentModel.IContainer components;
        private LockGroupBox grpAuthorList;
        private System.Windows.Forms.Button btnSetasDefault;
        private System.Windows.Forms.ListView lvwAuthorList;
        private System.Windows.Forms.Label lblAuthorList;
        private LockGroupBox grpAuthorSelect;
        private System.Windows.Forms.Label lblPowerSupply;
        private System.Windows.Forms.CheckBox chkPowerSupply;
        private System.Windows.Forms.Panel panelListParts;
        private System.Windows.Forms.Label lblFilterDictations;
        private System.Windows.Forms.CheckBox chkFilterDictations;

        /// <summary>
        /// Builds both list editors up front and sizes them to panelListParts. The panel is then
        /// emptied, so that SetControls can add the one editor that fits the mode.
        /// </summary>
        public DeviceAuthorListDetailUC()
        {
            // 初期化
            InitializeComponent();

            // Defaults to true, and is taken from the parent's isOptionDialog only when a
            // DeviceSettingUC parent is already set at this point.
            var designMode = true;
            if (this.parentSettingUC != null)
            {
                if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    designMode = ((DeviceSettingUC)this.parentSettingUC).isOptionDialog;
                }
            }
            // AUTHORリストの編集コントロール
            this.listDMPartsWnd = new AuthorListDMParts(designMode);
            // A link click in the DM editor switches the dialog to the workflow author category
            // through OnLinkClickWorkflowAuthor.
            this.listDMPartsWnd.LinkClickAuthor += new AuthorListDMParts.LinkClickWorkflowAuthor(this.OnLinkClickWorkflowAuthor);
            this.listDMPartsWnd.Width = this.panelListParts.Width;
            this.listDMPartsWnd.Height = this.panelListParts.Height;
            this.listDMPartsWnd.Font = this.Font;
            // AUTHORリストの編集コントロール
            this.listDCPPartWnd = new AuthorWorktypeListDCPParts(AuthorWorktypeListDCPParts.ListType.Author, this.lvwAuthorList, this.authorProfileData);
            // Keeps defaultAuthorNumber and defaultAuthorID in step when the DCP editor picks a
            // new default.
            this.listDCPPartWnd.ChangeDefault += new AuthorWorktypeListDCPParts.ChangeDefaultIDNumber(this.ChangeDefaultIDForDCP);
            this.listDCPPartWnd.Width = this.panelListParts.Width;
            this.listDCPPartWnd.Height = this.panelListParts.Height;
            this.listDMPartsWnd.Font = this.Font;
            //popup時 オプションありとなしの表示のし分け
            this.listDCPPartWnd.OptionEdited += this.OnOptionEdited;
            // Row selection changes are forwarded to the DCP editor. This subscription is made in
            // both modes.
            this.lvwAuthorList.SelectedIndexChanged += this.listDCPPartWnd.ListSelectedIndexChanged;
            // Leaves the panel empty so that the Count == 0 check in SetControls adds exactly one
            // editor.
            this.panelListParts.Controls.Clear();

            this._blnLoadAuthorIDList = false;

            this.deviceList = new List<string>();
            this.deviceList.Add(DSS.GUIResourceLib.Glossary.GetString(1343));// DS5000
            this.deviceList.Add(DSS.GUIResourceLib.Glossary.GetString(2198));// DS6000
            this.deviceList.Add(DSS.GUIResourceLib.Glossary.GetString(2261));// DS7000
            this.deviceList.Add(DSS.GUIResourceLib.Glossary.GetString(2262));// DS8000
            this.deviceList.Add(DSS.GUIResourceLib.Glossary.GetString(2444));// DS5500
            this.deviceList.Add(DSS.GUIResourceLib.Glossary.GetString(3021));// DS9000
            this.deviceList.Add(DSS.GUIResourceLib.Glossary.GetString(3023));// DS9100
            this.deviceList.Add(DSS.GUIResourceLib.Glossary.GetString(3020));// DS9500

            // Adds the list view to grpAuthorList.ExecudeControls, after InitializeComponent has
            // loaded that collection from resources.
            this.grpAuthorList.ExecudeControls.Add(this.lvwAuthorList);
        }

        /// <summary>
        /// Applies the mode, texts, columns and visibility each time SetEachProfileSettings runs.
        /// isDCP is recomputed from the parent on every call.
        /// </summary>
        private void SetControls()
        {
            this.isDCP = false;
            var designMode = true;
            if (this.parentSettingUC != null)
            {
                if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    var depWork = (DeviceSettingUC)this.parentSettingUC;
                    // Both lock group boxes get CheckControlView from the parent's
                    // IsDeviceCustomizationTool.
                    this.grpAuthorList.CheckControlView = depWork.IsDeviceCustomizationTool;
                    this.grpAuthorSelect.CheckControlView = depWork.IsDeviceCustomizationTool;
                    if (depWork.IsDeviceCustomizationTool)
                    {
                        this.isDCP = true;
                    }

                    designMode = depWork.isOptionDialog;
                }
            }
            this.grpAuthorList.Text = DSS.GUIResourceLib.Glossary.GetString(1613);
            // The explanatory label uses a different glossary text in each mode.
            if (this.isDCP == true)
            {
                this.lblAuthorList.Text = DSS.GUIResourceLib.Glossary.GetString(1470);
            }
            else
            {
                this.lblAuthorList.Text = DSS.GUIResourceLib.Glossary.GetString(1860);
            }
            this.btnSetasDefault.Text = DSS.GUIResourceLib.Glossary.GetString(1861);

            this.grpAuthorSelect.Text = DSS.GUIResourceLib.Glossary.GetString(1615);
            this.chkPowerSupply.Text = DSS.GUIResourceLib.Glossary.GetString(1616);
            this.lblPowerSupply.Text = DSS.GUIResourceLib.Glossary.GetString(1614);
            this.chkFilterDictations.Text = DSS.GUIResourceLib.Glossary.GetString(2567);
            this.lblFilterDictations.Text = DSS.GUIResourceLib.Glossary.GetString(2568);

            // AUTHORリスト
            this.lvwAuthorList.Columns.Clear();
            this.lvwAuthorList.Columns.Add(DSS.GUIResourceLib.Glossary.GetString(1004), 150);
            this.lvwAuthorList.Columns.Add(DSS.GUIResourceLib.Glossary.GetString(1109), -2);

            // The editor is added only while the panel is empty, so a later call keeps whichever
            // editor was added first.
            if (this.panelListParts.Controls.Count == 0)
            {
                if (this.isDCP == true)
                {
                    this.panelListParts.Controls.Add(this.listDCPPartWnd);
                    // DCP mode hides the checkboxes. CheckUpdateData then treats every row as
                    // selected.
                    this.lvwAuthorList.CheckBoxes = false;
                }
                else
                {
                    this.listDMPartsWnd.ChangeWndCondition(designMode);
                    this.panelListParts.Controls.Add(this.listDMPartsWnd);
                    // In DM mode the checkboxes choose which workflow authors are sent to the
                    // device.
                    this.lvwAuthorList.CheckBoxes = true;
                }
            }

            // The filter option is shown only for three of the device names. For all others it is
            // hidden, and the prompt group shrinks from its designer height of 200 to 128.
            if (this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(3021)
                || this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(3023)
                || this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(3020))
            {
                this.chkFilterDictations.Visible = true;
                this.lblFilterDictations.Visible = true;
            }
            else
            {
                this.chkFilterDictations.Visible = false;
                this.lblFilterDictations.Visible = false;
                this.grpAuthorSelect.Size = new Size(520, 128);
            }

            this.AddLockCheckedEvent(this.Controls);
        }

        /// <summary>
        /// The base check runs first; when it fails, nothing is written and false is returned. A
        /// DeviceSettingUC parent then gets the controls copied into authorProfileData, which is
        /// stored under DeviceName.
        /// </summary>
        public override bool WriteBackOptions()
        {
            var logTrace = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, logTrace, "Method Invoked.");
            try
            {
                if (!(base.WriteBackOptions()))
                {
                    return false;
                }
                if (this.parentSettingUC != null)
                {
                    if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
                    {
                        var depWork = (DeviceSettingUC)this.parentSettingUC;

                        this.WriteDeviceInfoData(ref this.authorProfileData);
                        depWork.DeviceInfoManager.SetAuthorProfileList(this.DeviceName, this.authorProfileData);

                        //email
                        if ((this.authorProfileData.activeAuthorProfileList != 0xFFFF) &&
                            this.advancedMailInstance != null)
                        {
                            this.advancedMailInstance.SetProfileAuthorOnlyNotExistAuthor(this.authorProfileData.activeAuthorProfileList);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, and the method still returns true.
                Log.Output(Log.LogType.Error, logTrace, string.Empty, ex);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the device list from checked rows only, taking the ID and priority from
        /// cacheWorkflowAuthor at the same index. Example: rows A, B and C with B unchecked, and
        /// defaultAuthorID "C", give IDs [A, C], count 2 and active index 1. A default that is not
        /// among the checked rows gives 0xFFFF.
        /// </summary>
        private void WriteBackSelectedAuthorID(ref AuthorProfileList authodProfileInfo)
        {
            var authorIDList = new List<string>();
            var priorityList = new List<byte>();

            for (Int32 ii = 0; ii < this.lvwAuthorList.Items.Count; ii++)
            {
                if (this.lvwAuthorList.Items[ii].Checked)
                {
                    authorIDList.Add(((OptionManagement.CfgWfAuthorID)this.cacheWorkflowAuthor.arrAuthorIDList[ii]).strId);
                    // The workflow priority is cast down to a byte for the device list.
                    priorityList.Add((byte)((OptionManagement.CfgWfAuthorID)this.cacheWorkflowAuthor.arrAuthorIDList[ii]).uiPriority);
                }
            }

            authodProfileInfo.authorIDList = authorIDList.ToArray();
            authodProfileInfo.priorityLevelList = priorityList.ToArray();
            authodProfileInfo.numOfAuthorProfileList = (UInt16)(authodProfileInfo.authorIDList.Length);

            // This local shadows the field of the same name, so the field's row index is left as
            // it was. The index here is a position in the filtered list, not a row index.
            Int32 defaultAuthorNumber = authorIDList.IndexOf(this.defaultAuthorID);
            if (defaultAuthorNumber == -1)
            {
                defaultAuthorNumber = 0xFFFF;
            }
            authodProfileInfo.activeAuthorProfileList = (UInt16)defaultAuthorNumber;
        }

        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// _blnDataLoading stays raised while controls are filled, so the change handlers ignore
        /// those changes. Each recognised device name maps to its own DeviceInfoManager getter. An
        /// unrecognised name leaves authorProfileData as it was.
        /// </summary>
        protected override void LoadOptions()
        {
            var logTrace = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, logTrace, "Method Invoked.");
            try
            {
                this._blnDataLoading = true;

                // ワークフロー予約用AUTHOR取得
                this.cacheWorkflowAuthor = null;

                if (this.parentSettingUC != null)
                {
                    if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
                    {
                        var depWork = (DeviceSettingUC)this.parentSettingUC;
                        if (this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(1343))// DS5000
                        {
                            depWork.DeviceInfoManager.GetDS5000AuthorProfileList(out this.authorProfileData);

                        }
                        else if (this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(2198))// DS6000
                        {
                            depWork.DeviceInfoManager.GetDS3400AuthorProfileList(out this.authorProfileData);
                        }
                        else if (this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(2261))// DS7000
                        {
                            depWork.DeviceInfoManager.GetDS7000AuthorProfileList(out this.authorProfileData);
                        }
                        else if (this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(2262))// DS8000
                        {
                            depWork.DeviceInfoManager.GetDS3500AuthorProfileList(out this.authorProfileData);
                        }
                        else if (this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(2444))// DS5500
                        {
                            depWork.DeviceInfoManager.GetDS5500AuthorProfileList(out this.authorProfileData);
                        }
                        else if (this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(3021))// DS9000
                        {
                            depWork.DeviceInfoManager.GetDS9000AuthorProfileList(out this.authorProfileData);
                        }
                        else if (this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(3023))// DS9100
                        {
                            depWork.DeviceInfoManager.GetDS9100AuthorProfileList(out this.authorProfileData);
                        }
                        else if (this.DeviceName == DSS.GUIResourceLib.Glossary.GetString(3020))// DS9500
                        {
                            depWork.DeviceInfoManager.GetDS9500AuthorProfileList(out this.authorProfileData);
                            // For this one device name the DCP editor also gets both mail pages.
                            this.listDCPPartWnd.AdvancedMailInstance = this.advancedMailInstance;
                            this.listDCPPartWnd.CommonMailInstance = this.commonMailInstance;
                        }

                        // DCPの場合はプロパティに保持された状態を見るので、再度画面をレイアウト
                        if (depWork.IsDeviceCustomizationTool)
                        {
                            this.LoadDeviceInfoData(this.authorProfileData);
                            this.listDCPPartWnd.authorProfileInfo = this.authorProfileData;
                            this._blnDataLoading = false;
                            return;
                        }

                        // In DM mode, LoadDeviceInfoData rebuilds the rows from the workflow cache
                        // and then applies the device's checks and default.
                        this.LoadDeviceInfoData(this.authorProfileData);
                    }
                }

                this._blnDataLoading = false;

                // Common
                base.LoadOptions();
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, logTrace, string.Empty, ex);
            }
        }

        /// <summary>
        /// Clears and refills the rows from the _arrWorkflowAuthor snapshot, with the ID as the
        /// item text and the priority as the second column. Checks and the default marker are
        /// applied afterwards by SetAuthorIDListByDeviceData.
        /// </summary>
        private void SetAuthorIDListByWorkflow()
        {
            this.lvwAuthorList.Items.Clear();
            // ワークフローAUTHOR者の情報をリストに設定

            for (int ii = 0; ii < this._arrWorkflowAuthor.Count; ii++)
            {

                var cfgAuthorID = (OptionManagement.CfgWfAuthorID)this._arrWorkflowAuthor[ii];
                this.lvwAuthorList.Items.Add(cfgAuthorID.strId);
                
                var priority = cfgAuthorID.uiPriority;
                this.lvwAuthorList.Items[ii].SubItems.Add(priority.ToString());
            }
        }

        /// <summary>
        /// Marks which workflow rows are in the device's list and selects the default row. Call it
        /// right after SetAuthorIDListByWorkflow, while the row texts still carry no marker.
        /// </summary>
        private void SetAuthorIDListByDeviceData(AuthorProfileList authorList)
        {
            var defaultAuthorID = "";
            // 0xFFFF (no default) is larger than any list length, so this leaves defaultAuthorID
            // empty. Example: IDs [A, B] with active index 1 give "B".
            if (authorList.authorIDList.Length > authorList.activeAuthorProfileList)
            {
                defaultAuthorID = authorList.authorIDList[authorList.activeAuthorProfileList];
            }

            var isIncludeDefaultAuthor = false;
            // ListViewAuthorを先頭から確認
            for (int ii = 0; ii < this.lvwAuthorList.Items.Count; ii++)
            {
                var viewAuthorID = this.lvwAuthorList.Items[ii].Text;
                // デバイスのAUTHOR情報がWFAUTHORに存在するかどうか
                if (authorList.authorIDList.Any(x => x == viewAuthorID))
                {
                    this.lvwAuthorList.Items[ii].Checked = true;
                }
                else
                {
                    this.lvwAuthorList.Items[ii].Checked = false;
                }
                if (viewAuthorID == defaultAuthorID)
                {
                    isIncludeDefaultAuthor = true;
                    this.SetDefaultAuthorID(ii);
                }
            }

            // When the device's default is not among the rows, row 0 becomes the default. With no
            // rows, -1 clears the default state instead.
            if (isIncludeDefaultAuthor == false)
            {
                // デバイスで設定しているデフォルトAUTHORがワークフローに存在しない場合
                // 先頭の情報をデフォルトにする。
                if (this.lvwAuthorList.Items.Count == 0)
                {
                    // 1件もない場合
                    this.SetDefaultAuthorID(-1);
                }
                else
                {
                    this.SetDefaultAuthorID(0);
                }
            }

        }

        /// <summary>
        /// Public entry that lets the parent reload this page.
        /// </summary>
        public override void CallLoadOptions()
        {
            LoadOptions();
        }

        /// <summary>
        /// Runs this page's own check, with message boxes, before the base check. A false result
        /// stops the base check.
        /// </summary>
        protected override bool CheckForLack()
        {
            if (!this.CheckUpdateData(true))
            {
                return false;
            }

            return base.CheckForLack();
        }

        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        /// <summary>
        /// Refreshes cacheWorkflowAuthor from CacheOptionManager. When the snapshot comparison
        /// finds a change, ApplySetting is run with the loading flag lowered, and the flag is
        /// raised again afterwards to restore the caller's loading state.
        /// </summary>
        private void LoadWorkflowAuthor()
        {
            // Without a cache manager, both the cache and _blnLoadAuthorIDList are left as they
            // are.
            if (this.CacheOptionManager == null)
            {
                // 設定オプションが更新されていない場合はキャッシュ情報を取得しない
                return;
            }
            this.CacheOptionManager.GetCfgWfAuthor(out this.cacheWorkflowAuthor);

            // cacheWorkflowAuthor is reset to null by both callers before this step and is read
            // again from the cache just above.
            if (this.CheckWorkflowAuthorInfoChange(this.cacheWorkflowAuthor.arrAuthorIDList))
            {
                // ログイン中のユーザーのAUTHOR情報を更新
                this._blnDataLoading = false;
                ApplySetting();
                this._blnDataLoading = true;
            }

            // From here on, a locked author group reverts user check toggles in
            // InputValue_Changed.
            this._blnLoadAuthorIDList = true;
        }

        /// <summary>
        /// Compares the stored snapshot with the cache list and replaces the snapshot, using a
        /// shallow ArrayList copy, whenever it reports a change. The first call only takes the
        /// snapshot and reports no change. Example: snapshot [A:1, B:2] against cache [A:1, B:3]
        /// returns true.
        /// </summary>
        private bool CheckWorkflowAuthorInfoChange(ArrayList arrCacheAuthorList)
        {
            if(this._arrWorkflowAuthor == null)
            {
                this._arrWorkflowAuthor = (ArrayList)arrCacheAuthorList.Clone();
                return false;
            }

            // A different count counts as a change without comparing entries.
            if (this._arrWorkflowAuthor.Count != arrCacheAuthorList.Count)
            {
                this._arrWorkflowAuthor = (ArrayList)arrCacheAuthorList.Clone();

                return true;
            }

            // With equal counts this is reached only when both lists are empty.
            if (this._arrWorkflowAuthor.Count == 0 
                || arrCacheAuthorList.Count == 0)
            {
                return false;
            }

            // Entries are compared by position on ID and priority, so a reordered list counts as
            // changed.
            for (int ii = 0; ii < arrCacheAuthorList.Count; ii++)
            {
                var cfgAuthorIDCache = (OptionManagement.CfgWfAuthorID)arrCacheAuthorList[ii];
                var cfgAuthorID = (OptionManagement.CfgWfAuthorID)this._arrWorkflowAuthor[ii];

                if (cfgAuthorID.strId != cfgAuthorIDCache.strId
                   || cfgAuthorID.uiPriority != cfgAuthorIDCache.uiPriority)
                {
                    this._arrWorkflowAuthor = (ArrayList)arrCacheAuthorList.Clone();

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies only the ID and priority arrays, as clones, plus the count, into dst. A null
        /// source array becomes an empty array, and the count always follows the ID array's length.
        /// All other fields of dst are left untouched.
        /// </summary>
        private void WriteAuthorListInfo(AuthorProfileList srcAuthorProfile, ref AuthorProfileList dstAuthorProfile)
        {
            if (srcAuthorProfile.authorIDList != null)
            {
                dstAuthorProfile.authorIDList = (string[])srcAuthorProfile.authorIDList.Clone();
            }
            else
            {
                dstAuthorProfile.authorIDList = new string[0];
            }
            dstAuthorProfile.numOfAuthorProfileList = Convert.ToUInt16(dstAuthorProfile.authorIDList.Length);
            if (srcAuthorProfile.priorityLevelList != null)
            {
                dstAuthorProfile.priorityLevelList = (byte[])srcAuthorProfile.priorityLevelList.Clone();
            }
            else
            {
                dstAuthorProfile.priorityLevelList = new byte[0];
            }
        }

 

        /// <summary>
        /// Copies the controls into the profile. In DCP mode only the count and default index come
        /// from the rows, and the ID and priority arrays are left to the caller. In DM mode the
        /// lists are rebuilt from the checked rows. A null profile is left alone.
        /// </summary>
        private void WriteDeviceInfoData(ref AuthorProfileList authorProfileInfo)
        {
            if (authorProfileInfo == null)
            {
                return;
            }

            if (this.isDCP == true)
            {
                authorProfileInfo.numOfAuthorProfileList = (UInt16)this.lvwAuthorList.Items.Count;

                if (this.defaultAuthorNumber != -1)
                {
                    // The row index is used directly as the device's active index; -1 maps to
                    // 0xFFFF.
                    authorProfileInfo.activeAuthorProfileList = (UInt16)this.defaultAuthorNumber;
                }
                else
                {
                    authorProfileInfo.activeAuthorProfileList = 0xFFFF;
                }
            }
            else
            {
                WriteBackSelectedAuthorID(ref authorProfileInfo);
            }

            // Both lock states come from the group boxes' ControlLocked, which the user can
            // toggle.
            if (this.grpAuthorList.ControlLocked)
            {
                authorProfileInfo.authorProfileLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            }
            else
            {
                authorProfileInfo.authorProfileLockSetting = DSS.DeviceOperation.LockSetting.UnLock;
            }

            if (this.chkPowerSupply.Checked)
            {
                authorProfileInfo.promptSetting = DSS.DeviceOperation.OnOffSetting.On;
            }
            else
            {
                authorProfileInfo.promptSetting = DSS.DeviceOperation.OnOffSetting.Off;
            }


            // A device that reports the filter as Unsupported keeps that value; only On and Off
            // are rewritten.
            if (authorProfileInfo.enableFilterSetting != DSS.DeviceOperation.OnOffSetting.Unsupported)
            {
                if (this.chkFilterDictations.Checked)
                {
                    authorProfileInfo.enableFilterSetting = DSS.DeviceOperation.OnOffSetting.On;
                }
                else
                {
                    authorProfileInfo.enableFilterSetting = DSS.DeviceOperation.OnOffSetting.Off;
                }
            }

            if (this.grpAuthorSelect.ControlLocked)
            {
                authorProfileInfo.promptLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            }
            else
            {
                authorProfileInfo.promptLockSetting = DSS.DeviceOperation.LockSetting.UnLock;
            }
        }

        /// <summary>
        /// Shows a profile in the controls. In DCP mode the rows are the profile's own IDs and
        /// priorities. In DM mode the rows come from the workflow cache, and the profile only
        /// decides checks and the default. A null profile changes nothing.
        /// </summary>
        private void LoadDeviceInfoData(AuthorProfileList authorProfileInfo)
        {
            if (authorProfileInfo == null)
            {
                return;
            }


            if (this.isDCP == true)
            {
                this.lvwAuthorList.Items.Clear();
                if ((authorProfileInfo.authorIDList != null) && (authorProfileInfo.priorityLevelList != null))
                {
                    // Rows pair IDs with priorities by position and stop at the shorter array.
                    for (int ii = 0; ii < authorProfileInfo.authorIDList.Length && ii < authorProfileInfo.priorityLevelList.Length; ii++)
                    {
                        this.lvwAuthorList.Items.Add(authorProfileInfo.authorIDList[ii]);
                        this.lvwAuthorList.Items[ii].SubItems.Add(authorProfileInfo.priorityLevelList[ii].ToString());

                        if (authorProfileInfo.activeAuthorProfileList == ii)
                        {
                            // If the active index points past the rows, defaultAuthorID keeps its
                            // previous value.
                            this.defaultAuthorID = authorProfileInfo.authorIDList[ii];
                        }
                    }
                }
                // Resetting to -1 before the loop means SetDefaultAuthorID neither returns early
                // on an equal index nor strips a marker from a stale row.
                this.defaultAuthorNumber = -1;
                for (int ii = 0; ii < this.lvwAuthorList.Items.Count; ii++)
                {
                    if (this.lvwAuthorList.Items[ii].SubItems[0].Text == this.defaultAuthorID)
                    {
                        this.SetDefaultAuthorID(ii);
                    }
                }
            }
            else
            {
                // ワークフロー予約用AUTHOR取得
                this.cacheWorkflowAuthor = null;
                this.LoadWorkflowAuthor();
                this.SetAuthorIDListByWorkflow();
                this.SetAuthorIDListByDeviceData(authorProfileInfo);

                // AUTHOR情報のロックを確認
                if (authorProfileInfo.authorProfileLockSetting == DSS.DeviceOperation.LockSetting.Lock)
                {
                    // A locked author list is drawn in gray text.
                    this.lvwAuthorList.ForeColor = SystemColors.GrayText;
                }
            }

            if (authorProfileInfo.authorProfileLockSetting == DSS.DeviceOperation.LockSetting.Lock)
            {
                this.grpAuthorList.ControlLocked = true;
            }
            else
            {
                this.grpAuthorList.ControlLocked = false;
            }

            // Anything other than On, including Unsupported, leaves the checkbox unchecked.
            // Setting chkPowerSupply also drives the filter controls' enabled state through its
            // handler.
            if (authorProfileInfo.promptSetting == DSS.DeviceOperation.OnOffSetting.On)
            {
                this.chkPowerSupply.Checked = true;
            }
            else
            {
                this.chkPowerSupply.Checked = false;
            }

            if (authorProfileInfo.enableFilterSetting == DSS.DeviceOperation.OnOffSetting.On)
            {
                this.chkFilterDictations.Checked = true;
            }
            else
            {
                this.chkFilterDictations.Checked = false;
            }

            if (authorProfileInfo.promptLockSetting == DSS.DeviceOperation.LockSetting.Lock)
            {
                this.grpAuthorSelect.ControlLocked = true;
            }
            else
            {
                this.grpAuthorSelect.ControlLocked = false;
            }
        }
        /// <summary>
        /// Handles the DCP editor's default change. The ID is looked up in
        /// authorProfileData.authorIDList at the new index, so the editor must keep that array
        /// aligned with the rows. -1 clears the default.
        /// </summary>
        private void ChangeDefaultIDForDCP(object sender, AuthorWorktypeListDCPParts.ChangeDefaultEventArgs e)
        {
            this.defaultAuthorNumber = e.NewDefaultIDNumber;
            if (e.NewDefaultIDNumber != -1)
            {
                this.defaultAuthorID = this.authorProfileData.authorIDList[e.NewDefaultIDNumber];
            }
            else
            {
                this.defaultAuthorID = "";
            }
        }

        /// <summary>
        /// Moves the default marker to another row and records the new index and ID. In DCP mode an
        /// out-of-range or unchanged index is ignored, and the profile's active index follows the
        /// change. Example: rows "A" and "B(x)" with default 1, then a call with 0, gives "A(x)"
        /// and "B", defaultAuthorID "A", and active index 0.
        /// </summary>
        private void SetDefaultAuthorID(Int32 newDefaultIndex)
        {
            if (this.isDCP == true)
            {
                if (newDefaultIndex < 0)
                {
                    return;
                }
                if (newDefaultIndex >= this.lvwAuthorList.Items.Count)
                {
                    return;
                }
                if (newDefaultIndex == this.defaultAuthorNumber)
                {
                    return;
                }

                var keyDefault = "(" + DSS.GUIResourceLib.Glossary.GetString(1972) + ")";
                var workStr = "";
                for (Int32 ii = 0; ii < this.lvwAuthorList.Items.Count; ii++)
                {
                    if (ii == this.defaultAuthorNumber)
                    {
                        workStr = this.lvwAuthorList.Items[ii].Text;
                        // The old default loses its marker only when its text ends with that exact
                        // marker.
                        if (workStr.Substring(workStr.Length - keyDefault.Length).CompareTo(keyDefault) == 0)
                        {
                            workStr = workStr.Substring(0, workStr.Length - keyDefault.Length);
                            this.lvwAuthorList.Items[ii].Text = workStr;
                        }
                    }

                    if (ii == newDefaultIndex)
                    {
                        workStr = this.lvwAuthorList.Items[ii].Text;
                        // The marker is stripped before the ID is recorded, so defaultAuthorID
                        // never includes it.
                        workStr = this.RemoveDefaultStr(workStr);

                        this.defaultAuthorID = workStr;

                        workStr += keyDefault;
                        this.lvwAuthorList.Items[ii].Text = workStr;
                    }
                }

                this.defaultAuthorNumber = newDefaultIndex;
                if (this.authorProfileData != null)
                {
                    if (newDefaultIndex == -1)
                    {
                        this.authorProfileData.activeAuthorProfileList = 0xFFFF;
                    }
                    else
                    {
                        this.authorProfileData.activeAuthorProfileList = (UInt16)newDefaultIndex;
                    }
                }
            }
            else
            {
                // DM mode: an index past the rows is ignored. A negative index clears the stored
                // default but leaves the row texts alone.
                if (newDefaultIndex >= this.lvwAuthorList.Items.Count)
                {
                    return;
                }

                if (newDefaultIndex < 0)
                {
                    this.defaultAuthorNumber = -1;
                    this.defaultAuthorID = "";
                    return;
                }
                else
                {
                    // Every row's text is rewritten. Calling this with the current index strips
                    // the marker and adds it again, so the text comes out unchanged.
                    this.defaultAuthorID = "";
                    for (Int32 ii = 0; ii < this.lvwAuthorList.Items.Count; ii++)
                    {
                        var workStr = this.lvwAuthorList.Items[ii].Text;

                        // 以前のデフォルトの情報を戻す
                        if (ii == this.defaultAuthorNumber)
                        {
                            workStr = this.RemoveDefaultStr(workStr);
                        }

                        // 選択箇所が強制デフォルトになる
                        if (ii == newDefaultIndex)
                        {
                            this.defaultAuthorID = workStr;
                            workStr += this.defaultStr;
                            // Making a row the default also checks it. This raises ItemChecked,
                            // which is handled only when no load is in progress.
                            this.lvwAuthorList.Items[ii].Checked = true;
                        }

                        this.lvwAuthorList.Items[ii].Text = workStr;
                    }
                }

                this.defaultAuthorNumber = newDefaultIndex;
            }
        }

        /// <summary>
        /// Validates the list before saving or sending. When there are rows and some selection, a
        /// default must be set. In checkbox mode the default row must also be checked, and the user
        /// may be offered to check it. With showErrMessage false no dialog is shown, and an
        /// unchecked default simply fails.
        /// </summary>
        private bool CheckUpdateData(bool showErrMessage)
        {
            var isSelected = false;
            if (this.lvwAuthorList.CheckBoxes)
            {
                for (int ii = 0; ii < this.lvwAuthorList.Items.Count; ii++)
                {
                    if (this.lvwAuthorList.Items[ii].Checked)
                    {
                        isSelected = true;
                        break;
                    }
                }
            }
            else
            {
                // Without checkboxes (DCP mode) every row counts as selected.
                isSelected = true;
            }

            if (isSelected && this.lvwAuthorList.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(this.defaultAuthorID) || this.defaultAuthorNumber == -1)
                {
                    if (showErrMessage)
                    {
                        System.Windows.Forms.MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(2037), DSS.GUIResourceLib.Glossary.GetString(1028), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    return false;
                }
            }

            if (this.lvwAuthorList.CheckBoxes)
            {

                // Only reachable without a default when there are no rows or no checked row; that
                // case passes.
                if (this.defaultAuthorNumber == -1)
                {
                    return true;
                }
                if (isSelected)
                {
                    if (!this.lvwAuthorList.Items[this.defaultAuthorNumber].Checked)
                    {
                        // Starts as No, so the silent path falls into the failure branch.
                        DialogResult result = System.Windows.Forms.DialogResult.No;
                        if (showErrMessage)
                        {
                            result = System.Windows.Forms.MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(2039), DSS.GUIResourceLib.Glossary.GetString(1913), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        }
                        if (result == DialogResult.Yes)
                        {
                            // Accepting checks the default row, which fires ItemChecked and the
                            // handling that follows.
                            this.lvwAuthorList.Items[this.defaultAuthorNumber].Checked = true;
                        }
                        else
                        {
                            if (showErrMessage)
                            {
                                System.Windows.Forms.MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(2037), DSS.GUIResourceLib.Glossary.GetString(1028), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the author profile from the device while holding its SystemInfo section. Null
        /// means the section could not be taken or the device's info chain is incomplete.
        /// </summary>
        private AuthorProfileList GetDeviceInformation(Device targetDevice)
        {
            using (var autoLock = new AutoCriticalSection(targetDevice, DeviceObjectKind.SystemInfo))
            {
                if (!autoLock.IsEnable())
                {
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

                Log.Output(Log.LogType.Info, "DeviceAuthorListDetailUC", "GetDeviceInformation", "Administrative Settings - Author情報をデバイスから取得する");

                AuthorProfileList authorProfileList;

                var retCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out authorProfileList);
                // A failed read is only logged; the out value is returned as it came back, and
                // callers test only for null.
                if (retCode != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceAuthorListDetailUC", "GetDeviceInformation", "Administrative Settings - Author情報の取得に失敗");
                }

                return authorProfileList;
            }
        }

        /// <summary>
        /// Chooses the DCP or DM read from the parent's IsDeviceCustomizationTool. A null device
        /// does nothing, and exceptions are logged.
        /// </summary>
        public void LoadDataFromDevice(Device targetDevice)
        {
            var logTrace = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, logTrace, "Method Invoked.");
            try
            {
                if (targetDevice == null)
                {
                    return;
                }

                if (this.parentSettingUC != null)
                {
                    if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
                    {
                        var depWork = (DeviceSettingUC)this.parentSettingUC;
                        if (depWork.IsDeviceCustomizationTool)
                        {
                            this.LoadDataFromDeviceForDCP(targetDevice);
                        }
                        else
                        {
                            // SkipOnOptionEdit is raised around the DM read;
                            // GetDeviceNameSettingDefaultID checks it to stay silent while this
                            // runs.
                            this.SkipOnOptionEdit = true;
                            this.LoadDataFromDeviceDM(targetDevice);
                            this.SkipOnOptionEdit = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, logTrace, string.Empty, ex);
            }
        }

        /// <summary>
        /// Sends the page's settings to the device. If validation fails, no device call is made and
        /// a single NoUpdate result with an empty name is returned. Null comes back for a null
        /// device, for a parent other than DeviceSettingUC, and after a logged exception.
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            var logTrace = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, logTrace, "Method Invoked.");
            DeviceSettingResult.DeviceUpdateResult[] retResults = null;
            try
            {
                if (targetDevice == null)
                {
                    return null;
                }
                if (!this.CheckUpdateData(false))
                {
                    List<DeviceSettingResult.DeviceUpdateResult> listResults
                    = new List<DeviceSettingResult.DeviceUpdateResult>();
                    DeviceSettingResult.DeviceUpdateResult result;
                    result = new DeviceSettingResult.DeviceUpdateResult(string.Empty, DeviceSettingResult.DeviceUpdateResult.UpdateResult.NoUpdate);
                    listResults.Add(result);
                    return listResults.ToArray();
                }

                if (this.parentSettingUC != null)
                {
                    if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
                    {
                        var depWork = (DeviceSettingUC)this.parentSettingUC;

                        // This dispatch uses the isDCP field set by SetControls, while the other
                        // device entry points read the parent's flag.
                        if (this.isDCP)
                        {
                            return this.UpdateDataToDeviceForDCP(targetDevice, option);
                        }
                        else
                        {
                            retResults = this.UpdateDataToDeviceDM(targetDevice, option);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, logTrace, string.Empty, ex);
            }
            return retResults;
        }

        /// <summary>
        /// Restores the initial author profile, then writes it to the device in the matching mode.
        /// Null comes back when the parent is not a DeviceSettingUC or an exception was logged.
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(Device targetDevice, UpdateOption option)
        {
            var logTrace = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, logTrace, "Method Invoked.");
            DeviceSettingResult.DeviceUpdateResult[] retResults = null;
            try
            {
                if (this.parentSettingUC != null)
                {
                    if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
                    {
                        var deviceSetting = (DeviceSettingUC)this.parentSettingUC;
                        if (deviceSetting.IsDeviceCustomizationTool)
                        {
                            retResults = this.ResetDataForDCP(targetDevice, option);
                        }
                        else
                        {
                            retResults = this.ResetDataForDM(targetDevice, option);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, logTrace, string.Empty, ex);
            }
            return retResults;
        }

        /// <summary>
        /// Order matters: the device profile is read and kept, the workflow cache is seeded from it
        /// if empty, the controls are filled, and then the options are saved. The loading flag
        /// stays raised so that the filled controls do not count as edits.
        /// </summary>
        private void LoadDataFromDeviceDM(Device targetDevice)
        {
            AuthorProfileList authorInfo = null;

            this._blnDataLoading = true;
            authorInfo = this.GetDeviceInformation(targetDevice);
            if (authorInfo == null)
            {
                this._blnDataLoading = false;
                return;
            }
            this.authorProfileData = authorInfo;

            // ワークフローAUTHOR情報をデバイスから取得した情報へ書き換える
            this.WriteBackWorkflowAuthorFromDevice(authorInfo);

            // デバイス情報を画面に反映する
            this.LoadDeviceInfoData(this.authorProfileData);

            // Optionを更新する

            this.WriteBackOptions();

            this._blnDataLoading = false;
            return;
        }

        /// <summary>
        /// Seeds the workflow author cache from the device, but only when a cache object exists and
        /// holds no authors; an existing list is kept. The entries are taken from the first
        /// numOfAuthorProfileList IDs and priorities.
        /// </summary>
        private void WriteBackWorkflowAuthorFromDevice(AuthorProfileList authorInfo)
        {
            if (authorInfo == null)
            {
                return;
            }

            if (this.cacheWorkflowAuthor == null)
            {
                return;
            }

            if (this.cacheWorkflowAuthor.arrAuthorIDList.Count != 0)
            {
                //すでに書かれているものがあれば変更しない
                return;
            }

            var workflowAuthor = new ArrayList();
            for (int ii = 0; ii < authorInfo.numOfAuthorProfileList; ii++)
            {
                var workflowAuthorID = new OptionManagement.CfgWfAuthorID();
                workflowAuthorID.strId = authorInfo.authorIDList[ii];
                workflowAuthorID.uiPriority = (UInt32)authorInfo.priorityLevelList[ii];
                workflowAuthor.Add(workflowAuthorID);
            }
            this.cacheWorkflowAuthor.arrAuthorIDList = workflowAuthor;
        }

        /// <summary>
        /// Strips the marker by cutting its length off the end, on the assumption that
        /// SetDefaultAuthorID put it there. Example: "A" plus the marker becomes "A". Text without
        /// the marker is returned unchanged.
        /// </summary>
        private string RemoveDefaultStr(string targetString)
        {
            var cutString = targetString;
            if (cutString.Contains(this.defaultStr))
            {
                cutString = cutString.Substring(0, cutString.Length - this.defaultStr.Length);
            }

            return cutString;
        }

        /// <summary>
        /// Starts from the device's current profile and changes only the groups the device reports
        /// as unlocked, with one result per group. The author group is rebuilt from the checked
        /// rows. The prompt group also needs prompt support, and the filter is changed only where
        /// it is supported.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceDM(Device targetDevice, UpdateOption option)
        {
            AuthorProfileList authorInfo = this.GetDeviceInformation(targetDevice);
            if (authorInfo == null)
            {
                return this.GetUpdateResultListForNoData();
            }

            List<DeviceSettingResult.DeviceUpdateResult> listResults = new List<DeviceSettingResult.DeviceUpdateResult>();

            DeviceSettingResult.DeviceUpdateResult result;
            // A locked author list on the device keeps the device's own IDs and is reported as
            // LockFail.
            if (authorInfo.authorProfileLockSetting != DSS.DeviceOperation.LockSetting.Lock)
            {
                this.WriteBackSelectedAuthorID(ref authorInfo);
                result = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1613), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1613), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            listResults.Add(result);

            if (authorInfo.promptLockSetting != DSS.DeviceOperation.LockSetting.Lock)
            {
                if (authorInfo.promptSetting != DSS.DeviceOperation.OnOffSetting.Unsupported)
                {
                    if (this.chkPowerSupply.Checked)
                    {
                        authorInfo.promptSetting = DSS.DeviceOperation.OnOffSetting.On;
                    }
                    else
                    {
                        authorInfo.promptSetting = DSS.DeviceOperation.OnOffSetting.Off;
                    }

                    if (authorInfo.enableFilterSetting != DSS.DeviceOperation.OnOffSetting.Unsupported)
                    {
                        if (this.chkFilterDictations.Checked)
                        {
                            authorInfo.enableFilterSetting = DSS.DeviceOperation.OnOffSetting.On;
                        }
                        else
                        {
                            authorInfo.enableFilterSetting = DSS.DeviceOperation.OnOffSetting.Off;
                        }
                    }

                    result = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1615), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1615), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1615), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            listResults.Add(result);

            Log.Output(Log.LogType.Info, "DeviceAuthorListDetailUC", "UpdateDataToDeviceDM", "Administrative Settings - Author情報をデバイスに設定する");

            ResultCode retCode = ResultCode.SUCCESS;
            using (var autoLock = new AutoCriticalSection(targetDevice, DeviceObjectKind.SystemInfo))
            {
                if (!autoLock.IsEnable())
                {
                    // Failing to take the device lock is treated as a write failure below.
                    retCode = ResultCode.SupReclock_err;
                }
                else
                {
                    // The third argument is true when the profile's author lock is UnLock.
                    bool isLock = (authorInfo.authorProfileLockSetting == DSS.DeviceOperation.LockSetting.UnLock);
                    retCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(authorInfo, option, isLock);
                }
            }

            // A write failure is logged and reported as failed results instead of Success.
            if (retCode != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceAuthorListDetailUC", "UpdateDataToDeviceDM", "Administrative Settings - Author情報の設定に失敗");
                return this.GetUpdateResultListForNoData();
            }
            return listResults.ToArray();
        }

        /// <summary>
        /// Loads the initial profile from DeviceInfoManager, shows it, saves it to the options, and
        /// then sends it to the device. The loading flag stays raised through the whole sequence.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataForDM(Device targetDevice, UpdateOption option)
        {
            if (this.parentSettingUC != null)
            {
                if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    var depWork = (DeviceSettingUC)this.parentSettingUC;
                    depWork.DeviceInfoManager.GetInitAuthorProfileList(this.DeviceName, ref this.authorProfileData, depWork.IsDeviceCustomizationTool);
                }
            }

            this._blnDataLoading = true;
            this.LoadDeviceInfoData(this.authorProfileData);
            this.WriteBackOptions();

            var results = this.UpdateDataToDevice(targetDevice, option);
            this._blnDataLoading = false;
            return results;
        }

        /// <summary>
        /// Renames an author in the stored device profile by replacing every exact match of
        /// oldAuthorID with newAuthorID, then stores the profile again. The list view rows are not
        /// refreshed here.
        /// </summary>
        public void SetAuthorID(string oldAuthorID, string newAuthorID, ArrayList authorIDList)
        {
            if (this.parentSettingUC != null)
            {
                if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    var depWork = (DeviceSettingUC)this.parentSettingUC;
                    depWork.DeviceInfoManager.GetAuthorProfileList(this.DeviceName, out this.authorProfileData);

                    for (Int32 ii = 0; ii < this.authorProfileData.authorIDList.Count(); ii++)
                    {
                        if (this.authorProfileData.authorIDList[ii] == oldAuthorID)
                        {
                            this.authorProfileData.authorIDList[ii] = newAuthorID;
                        }
                    }
                    // デバイスのAUTHORLISTの編集者IDを更新する
                    depWork.DeviceInfoManager.SetAuthorProfileList(this.DeviceName, this.authorProfileData);
                }
            }
        }

        /// <summary>
        /// デバイスに設定するデータが無い場合のUpdateResult情報の作成
        /// </summary>
        /// <returns>UpdateReslt</returns>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            // Both groups are reported as UnSupportFail. The same list is used when the device
            // read or the device write fails.
            List<DeviceSettingResult.DeviceUpdateResult> listResults = new List<DeviceSettingResult.DeviceUpdateResult>();

            DeviceSettingResult.DeviceUpdateResult result;

            result = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1613), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            listResults.Add(result);
            result = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1615), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            listResults.Add(result);
            return listResults.ToArray();
        }

        /// <summary>
        /// Returns DeviceName when the item just unchecked is the default row, which lets the
        /// caller refuse the change. An item that is checked, a load in progress, or a raised
        /// SkipOnOptionEdit gives an empty string.
        /// </summary>
        private string GetDeviceNameSettingDefaultID(ListViewItem item)
        {
            // デバイスに変更ありの場合は確認しない
            if (item.Checked)
            {
                return string.Empty;
            }
            // カテゴリー読み込み中は強制初期化時は処理をしない
            if (!this._blnDataLoading && !this.SkipOnOptionEdit)
            {
                var cutString = item.Text;
                cutString = this.RemoveDefaultStr(cutString);
                foreach (ListViewItem listItem in this.lvwAuthorList.Items)
                {
                    // The item is itself one of the rows, so this matches whenever the item's text
                    // carries the marker.
                    if ((item.Text.Contains(this.defaultStr)) &&
                        (item.Text == listItem.Text))
                    {
                        return this.DeviceName;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns false when the item was just unchecked and the email page has a mail profile for
        /// that author ID; otherwise true.
        /// </summary>
        private bool CheckAuthorDisable(ListViewItem item)
        {
            if ((item.Checked == false) && 
                (this.advancedMailInstance != null) &&
                this.advancedMailInstance.IsExistMailProfileAuthorID(item.Text))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// DCP read: shows the device profile, copies its ID and priority arrays into
        /// authorProfileData, saves the options, and then refreshes the editor's buttons.
        /// </summary>
        private void LoadDataFromDeviceForDCP(Device targetDevice)
        {
            AuthorProfileList authorInfo = this.GetDeviceInformation(targetDevice);
            if (authorInfo == null)
            {
                return;
            }
            this.LoadDeviceInfoData(authorInfo);
            this.WriteAuthorListInfo(authorInfo, ref this.authorProfileData);

            this.WriteBackOptions();

            if (this.listDCPPartWnd != null)
            {
                this.listDCPPartWnd.UpdateButtonCondition();
            }
        }

        /// <summary>
        /// The author group is always reported as Success, and the prompt group as Success unless
        /// it is unsupported. The device profile is then overlaid with the page's arrays, followed
        /// by the page's count, default, locks and prompt settings. The device's lock states do not
        /// stop this write.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(Device targetDevice, UpdateOption option)
        {
            AuthorProfileList authorInfo = this.GetDeviceInformation(targetDevice);
            if (authorInfo == null)
            {
                return this.GetUpdateResultListForNoData();
            }

            List<DeviceSettingResult.DeviceUpdateResult> listResults = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult result;
            result = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1613), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            listResults.Add(result);
            if (authorInfo.promptSetting != DSS.DeviceOperation.OnOffSetting.Unsupported)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1615), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1615), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            listResults.Add(result);

            // The arrays must be copied first, because in DCP mode WriteDeviceInfoData sets only
            // the count and the default and never touches the arrays.
            this.WriteAuthorListInfo(this.authorProfileData, ref authorInfo);
            this.WriteDeviceInfoData(ref authorInfo);

            Log.Output(Log.LogType.Info, "DeviceAuthorListDetailUC", "UpdateDataToDeviceForDCP", "Administrative Settings - Author情報をデバイスに設定する");

            ResultCode retCode = ResultCode.SUCCESS;
            using (var autoLock = new AutoCriticalSection(targetDevice, DeviceObjectKind.SystemInfo))
            {
                if (!autoLock.IsEnable())
                {
                    retCode = ResultCode.SupReclock_err;
                }
                else
                {
                    // The third argument is always true on this path.
                    retCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(authorInfo, option, true);
                }
            }

            if (retCode != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceAuthorListDetailUC", "UpdateDataToDeviceForDCP", "Administrative Settings - Author情報の設定に失敗");
                return this.GetUpdateResultListForNoData();
            }
            return listResults.ToArray();
        }

        /// <summary>
        /// Unlike the DM reset, this sends the data to the device before saving the options, and it
        /// does not raise the loading flag.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataForDCP(Device targetDevice, UpdateOption option)
        {
            if (this.parentSettingUC != null)
            {
                if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    var depWork = (DeviceSettingUC)this.parentSettingUC;
                    depWork.DeviceInfoManager.GetInitAuthorProfileList(this.DeviceName, ref this.authorProfileData, depWork.IsDeviceCustomizationTool);
                }
            }

            this.LoadDeviceInfoData(this.authorProfileData);
            var results = this.UpdateDataToDevice(targetDevice, option);
            this.WriteBackOptions();

            if (this.listDCPPartWnd != null)
            {
                this.listDCPPartWnd.UpdateButtonCondition();
            }
            return results;
        }

        /// <summary>
        /// Handles a row check toggle in order: ignore it during loads; undo it when the list is
        /// locked; refuse unchecking the default or an author used by a mail profile; otherwise
        /// tell the mail pages and apply. Each forced re-check runs with the loading flag raised,
        /// so the nested ItemChecked is ignored.
        /// </summary>
        private void InputValue_Changed(object sender, ItemCheckedEventArgs e)
        {
            if (this._blnDataLoading)
            {
                // カテゴリーの読み込み中は処理しない
                return;
            }

            if (this.grpAuthorList.ControlLocked)
            {
                if (this._blnLoadAuthorIDList)
                {
                    this._blnLoadAuthorIDList = false;
                    // Flipping Checked raises ItemChecked again. With _blnLoadAuthorIDList false,
                    // that nested call returns without flipping back.
                    e.Item.Checked = !e.Item.Checked;
                    this._blnLoadAuthorIDList = true;
                }
                return;
            }
            if (!string.IsNullOrEmpty(this.GetDeviceNameSettingDefaultID(e.Item)))
            {
                // The glossary text is formatted with the device name returned for the default
                // row.
                System.Windows.Forms.MessageBox.Show(
                    String.Format(DSS.GUIResourceLib.Glossary.GetString(2240), this.GetDeviceNameSettingDefaultID(e.Item)), 
                    DSS.GUIResourceLib.Glossary.GetString(1613), 
                    System.Windows.Forms.MessageBoxButtons.OK, 
                    System.Windows.Forms.MessageBoxIcon.Information);
                this._blnDataLoading = true;
                e.Item.Checked = true;
                this._blnDataLoading = false;
                return;
            }

            if(!this.CheckAuthorDisable(e.Item))
            {
                System.Windows.Forms.MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(2671), DSS.GUIResourceLib.Glossary.GetString(1613), 
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this._blnDataLoading = true;
                e.Item.Checked = true;
                this._blnDataLoading = false;
                return;
            }

            // num is the number of checked rows above this one, which is the item's position among
            // the checked authors. Example: rows A (checked), B (unchecked) and C (just checked)
            // give 1 for C.
            ushort num = 0;
            for(int i = 0; i < e.Item.Index; i++)
            {
                if(this.lvwAuthorList.Items[i].Checked)
                {
                    num++;
                }
            }

            // The mail pages are told only when both are set.
            if (this.advancedMailInstance != null && this.commonMailInstance != null)
            {
                this.advancedMailInstance.SetCheckProfileData(num, e.Item.Text, e.Item.Checked);
                this.commonMailInstance.SetCheckProfileData(num, e.Item.Text, e.Item.Checked);
            }

            this.ApplySetting();
            
        }

        /// <summary>
        /// Handles the filter checkbox, whose change is applied as it is.
        /// </summary>
        private void InputValue_Changed(object sender, EventArgs e)
        {
            this.ApplySetting();
        }

        /// <summary>
        /// MultiSelect is off, so the only case handled is exactly one selected row; no selection
        /// does nothing.
        /// </summary>
        private void btnSetasDefault_Click(object sender, EventArgs e)
        {
            if (this.lvwAuthorList.SelectedItems.Count != 1)
            {
                return;
            }
            this.SetDefaultAuthorID(this.lvwAuthorList.SelectedItems[0].Index);
            this.ApplySetting();
        }

        /// <summary>
        /// Asks the base to switch from this device sub-category to the workflow author category.
        /// </summary>
        private void OnLinkClickWorkflowAuthor(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnChangeCategory(OptionBaseForm.CategoryType.Device.ToString(), DeviceSettingUC.SubCategoryTypeDS5000.AuthorList.ToString(),
                                 OptionBaseForm.CategoryType.Workflow.ToString(), WorkflowSettingUC.SubCategoryType.Author.ToString(),
                                 null );
        }

        /// <summary>
        /// The filter controls are enabled only while the prompt is on; the designer creates them
        /// disabled.
        /// </summary>
        private void chkPowerSupply_CheckedChanged(object sender, EventArgs e)
        {
            this.chkFilterDictations.Enabled = this.chkPowerSupply.Checked;
            this.lblFilterDictations.Enabled = this.chkPowerSupply.Checked;
            this.ApplySetting();
        }

        /// <summary>
        /// Disposes the designer container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires ItemChecked and both CheckedChanged handlers, and loads each
        /// group's ExecudeControls from resources before the constructor adds the list view.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DSS.GUIControlLib.OptionDialog.DeviceAuthorListDetailUC));
            this.grpAuthorList = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.panelListParts = new System.Windows.Forms.Panel();
            this.btnSetasDefault = new System.Windows.Forms.Button();
            this.lvwAuthorList = new System.Windows.Forms.ListView();
            this.lblAuthorList = new System.Windows.Forms.Label();
            this.grpAuthorSelect = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.lblFilterDictations = new System.Windows.Forms.Label();
            this.chkFilterDictations = new System.Windows.Forms.CheckBox();
            this.lblPowerSupply = new System.Windows.Forms.Label();
            this.chkPowerSupply = new System.Windows.Forms.CheckBox();
            this.grpAuthorList.SuspendLayout();
            this.grpAuthorSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAuthorList
            // 
            this.grpAuthorList.Controls.Add(this.panelListParts);
            this.grpAuthorList.Controls.Add(this.btnSetasDefault);
            this.grpAuthorList.Controls.Add(this.lvwAuthorList);
            this.grpAuthorList.Controls.Add(this.lblAuthorList);
            this.grpAuthorList.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpAuthorList.ExecudeControls")));
            this.grpAuthorList.Location = new System.Drawing.Point(16, 8);
            this.grpAuthorList.Name = "grpAuthorList";
            this.grpAuthorList.Size = new System.Drawing.Size(520, 272);
            this.grpAuthorList.TabIndex = 0;
            this.grpAuthorList.TabStop = false;
            this.grpAuthorList.Text = "grpAuthorList";
            // 
            // panelListParts
            // 
            this.panelListParts.Location = new System.Drawing.Point(282, 88);
            this.panelListParts.Name = "panelListParts";
            this.panelListParts.Size = new System.Drawing.Size(230, 165);
            this.panelListParts.TabIndex = 3;
            // 
            // btnSetasDefault
            // 
            this.btnSetasDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetasDefault.AutoSize = true;
            this.btnSetasDefault.Location = new System.Drawing.Point(152, 232);
            this.btnSetasDefault.Name = "btnSetasDefault";
            this.btnSetasDefault.Size = new System.Drawing.Size(122, 27);
            this.btnSetasDefault.TabIndex = 2;
            this.btnSetasDefault.Text = "btnSetasDefault";
            this.btnSetasDefault.UseVisualStyleBackColor = true;
            this.btnSetasDefault.Click += new System.EventHandler(this.btnSetasDefault_Click);
            // 
            // lvwAuthorList
            // 
            this.lvwAuthorList.CheckBoxes = true;
            this.lvwAuthorList.FullRowSelect = true;
            this.lvwAuthorList.GridLines = true;
            this.lvwAuthorList.HideSelection = false;
            this.lvwAuthorList.Location = new System.Drawing.Point(15, 88);
            this.lvwAuthorList.MultiSelect = false;
            this.lvwAuthorList.Name = "lvwAuthorList";
            this.lvwAuthorList.Size = new System.Drawing.Size(265, 136);
            this.lvwAuthorList.TabIndex = 1;
            this.lvwAuthorList.UseCompatibleStateImageBehavior = false;
            this.lvwAuthorList.View = System.Windows.Forms.View.Details;
            this.lvwAuthorList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.InputValue_Changed);
            // 
            // lblAuthorList
            // 
            this.lblAuthorList.Location = new System.Drawing.Point(16, 24);
            this.lblAuthorList.Name = "lblAuthorList";
            this.lblAuthorList.Size = new System.Drawing.Size(485, 53);
            this.lblAuthorList.TabIndex = 0;
            this.lblAuthorList.Text = "lblAuthorList";
            // 
            // grpAuthorSelect
            // 
            this.grpAuthorSelect.Controls.Add(this.lblFilterDictations);
            this.grpAuthorSelect.Controls.Add(this.chkFilterDictations);
            this.grpAuthorSelect.Controls.Add(this.lblPowerSupply);
            this.grpAuthorSelect.Controls.Add(this.chkPowerSupply);
            this.grpAuthorSelect.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpAuthorSelect.ExecudeControls")));
            this.grpAuthorSelect.Location = new System.Drawing.Point(16, 296);
            this.grpAuthorSelect.Name = "grpAuthorSelect";
            this.grpAuthorSelect.Size = new System.Drawing.Size(520, 200);
            this.grpAuthorSelect.TabIndex = 1;
            this.grpAuthorSelect.TabStop = false;
            this.grpAuthorSelect.Text = "grpAuthorSelect";
            // 
            // lblFilterDictations
            // 
            this.lblFilterDictations.Enabled = false;
            this.lblFilterDictations.Location = new System.Drawing.Point(53, 134);
            this.lblFilterDictations.Name = "lblFilterDictations";
            this.lblFilterDictations.Size = new System.Drawing.Size(463, 60);
            this.lblFilterDictations.TabIndex = 3;
            this.lblFilterDictations.Text = "lblFilterDictations";
            // 
            // chkFilterDictations
            // 
            this.chkFilterDictations.AutoSize = true;
            this.chkFilterDictations.Enabled = false;
            this.chkFilterDictations.Location = new System.Drawing.Point(43, 111);
            this.chkFilterDictations.Name = "chkFilterDictations";
            this.chkFilterDictations.Size = new System.Drawing.Size(127, 19);
            this.chkFilterDictations.TabIndex = 2;
            this.chkFilterDictations.Text = "chkFilterDictations";
            this.chkFilterDictations.UseVisualStyleBackColor = true;
            this.chkFilterDictations.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // lblPowerSupply
            // 
            this.lblPowerSupply.Location = new System.Drawing.Point(24, 48);
            this.lblPowerSupply.Name = "lblPowerSupply";
            this.lblPowerSupply.Size = new System.Drawing.Size(492, 60);
            this.lblPowerSupply.TabIndex = 1;
            this.lblPowerSupply.Text = "lblPowerSupply";
            // 
            // chkPowerSupply
            // 
            this.chkPowerSupply.AutoSize = true;
            this.chkPowerSupply.Location = new System.Drawing.Point(16, 24);
            this.chkPowerSupply.Name = "chkPowerSupply";
            this.chkPowerSupply.Size = new System.Drawing.Size(117, 19);
            this.chkPowerSupply.TabIndex = 0;
            this.chkPowerSupply.Text = "chkPowerSupply";
            this.chkPowerSupply.UseVisualStyleBackColor = true;
            this.chkPowerSupply.CheckedChanged += new System.EventHandler(this.chkPowerSupply_CheckedChanged);
            // 
            // DeviceAuthorListDetailUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpAuthorSelect);
            this.Controls.Add(this.grpAuthorList);
            this.Name = "DeviceAuthorListDetailUC";
            this.grpAuthorList.ResumeLayout(false);
            this.grpAuthorList.PerformLayout();
            this.grpAuthorSelect.ResumeLayout(false);
            this.grpAuthorSelect.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
