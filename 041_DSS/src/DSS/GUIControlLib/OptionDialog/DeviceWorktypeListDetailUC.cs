using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// デバイス設定Administrator一覧の画面
    /// </summary>
    public partial class DeviceWorktypeListDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        #region private 変数
        /// <summary>
        /// Authorのリンク押下時に遷移するためのキャッシュデータ
        /// </summary>
        private OptionManagement.CfgWfWorktype cacheWorkflowWorktype;

        /// <summary>
        /// DMの利用する一覧を表示するウィンドウ
        /// </summary>
        private WorktypeListDMParts listDMPartsWnd;

        /// <summary>
        /// DCPが利用する一覧を表示するウィンドウ
        /// </summary>
        private AuthorWorktypeListDCPParts listDCPPartWnd;

        /// <summary>
        /// 機器情報ファイルから取得した情報（一覧更新用）
        /// </summary>
        private DeviceInformationManager.WorktypeListWndData worktypeListWndData;

        /// <summary>
        /// Set to true only at the end of LoadWorkflowWorktype. When the list group is locked,
        /// InputValue_Changed clears it for a moment while undoing a check toggle, so that the
        /// nested ItemChecked event raised by the undo returns early instead of flipping the item
        /// back again.
        /// </summary>
        private bool _blnLoadWorktypeIDList;

        /// <summary>
        /// ワークフロー情報から取得したWorkType情報
        /// </summary>
        private ArrayList _arrWorkflowWorktype;

        /// <summary>
        /// 最大登録数
        /// </summary>
        private int maxWorktypeCount;

        /// <summary>
        /// DCP版かどうか
        /// </summary>
        private bool isDCP;
        #endregion

        /// <summary>
        /// DefaultNameとして設定する文字列
        /// </summary>
        private string defaultWorktypeID = "";

        /// <summary>
        /// Default名の数
        /// </summary>
        private int defaultWorktypeNumber = -1;

        /// <summary>
        /// 一覧リストの右に存在する「(既定)」文字列
        /// </summary>
        private string defaultStr = "(" + Glossary.GetString(1972) + ")";

        #region 処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceWorktypeListDetailUC()
        {
            // Must run first, because the rest of the constructor reads panelListParts and
            // lvwWorktypeList, which the designer code creates.
            this.InitializeComponent();
            bool isOptionDialogForWorklist = true;
            // If no DeviceSettingUC parent is available, the DM parts window is built for the
            // option-dialog layout (true). SetControls later calls ChangeWndCondition with the
            // parent's actual value.
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                isOptionDialogForWorklist = ((DeviceSettingUC)this.parentSettingUC).isOptionDialog;
            }
            this.listDMPartsWnd = new WorktypeListDMParts(isOptionDialogForWorklist);
            // A link click in the DM parts window ends in OnLinkClickWorkflowWorktype, which
            // switches the dialog to the workflow worktype page.
            this.listDMPartsWnd.LinkClickWorktype += new WorktypeListDMParts.LinkClickWorkflowWorktype(this.OnLinkClickWorkflowWorktype);
            // Both parts windows take the panel's size so that either one fills panelListParts
            // when SetControls adds it.
            this.listDMPartsWnd.Width = this.panelListParts.Width;
            this.listDMPartsWnd.Height = this.panelListParts.Height;
            this.listDMPartsWnd.Font = this.Font;

            //DCP用の表示する
            this.listDCPPartWnd = new AuthorWorktypeListDCPParts(AuthorWorktypeListDCPParts.ListType.Worktype, this.lvwWorktypeList, this.worktypeListWndData);
            // worktypeListWndData has not been assigned yet when the DCP parts window is built, so
            // LoadOptions later hands the loaded data over through listDCPPartWnd.worktypeWndInfo.
            // ChangeDefault keeps defaultWorktypeNumber and defaultWorktypeID in step with default
            // changes made inside the parts window.
            this.listDCPPartWnd.ChangeDefault += new AuthorWorktypeListDCPParts.ChangeDefaultIDNumber(this.ChangeDefaultIDForDCP);
            this.listDCPPartWnd.Width = this.panelListParts.Width;
            this.listDCPPartWnd.Height = this.panelListParts.Height;
            this.listDMPartsWnd.Font = this.Font;
            // Edits made inside the DCP parts window are forwarded to the base class's
            // OnOptionEdited handler.
            this.listDCPPartWnd.OptionEdited += OnOptionEdited;
            // Every selection change in the shared list view is also passed to the DCP parts
            // window, so that window follows the currently selected row.
            this.lvwWorktypeList.SelectedIndexChanged += new EventHandler(this.listDCPPartWnd.ListSelectedIndexChanged);
            // The panel starts empty. SetControls adds exactly one parts window, and only while
            // the panel is still empty.
            this.panelListParts.Controls.Clear();

            // No workflow worktypes have been loaded yet, so the locked-list undo in
            // InputValue_Changed stays inactive until LoadWorkflowWorktype runs.
            this._blnLoadWorktypeIDList = false;
            // Adds the list view to the group's ExecudeControls collection, on top of the entries
            // the designer loaded from the resource file.
            this.grpWorktypeList.ExecudeControls.Add(lvwWorktypeList);
        }

        /// <summary>
        /// 各コントロールの設定
        /// </summary>
        private void SetControls()
        {
            // Defaults to DM mode with the option-dialog layout. Both are overridden only when the
            // parent is a DeviceSettingUC.
            this.isDCP = false;
            bool isOptionDialog = true;
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                // Both group boxes get CheckControlView from the same flag that selects DCP mode,
                // so the two groups always match.
                this.grpSelectWorktype.CheckControlView = settinguc.IsDeviceCustomizationTool;
                this.grpWorktypeList.CheckControlView = settinguc.IsDeviceCustomizationTool;
                // DCPの設定を参照する
                if (settinguc.IsDeviceCustomizationTool)
                {
                    this.isDCP = true;
                }
                isOptionDialog = settinguc.isOptionDialog;
            }
            // デバイスによって登録数が異なる
            if ((this.DeviceName == Glossary.GetString(2261)) || // DF
                 (this.DeviceName == Glossary.GetString(3021)) || // DF2
                 (this.DeviceName == Glossary.GetString(3023)) || // DF2S
                    (this.DeviceName == Glossary.GetString(3020)) || // DF3
                    (this.DeviceName == Glossary.GetString(2262)) || // DS7000
                    (this.DeviceName == Glossary.GetString(2444)) // MC
                )
            {
                // The six device names tested here are the same six that IsExtendWorktypeList
                // tests, so maxWorktypeCount is 20 exactly when the list is extended. Both lists
                // must be changed together.
                this.maxWorktypeCount = 20;
            }
            else
            {
                this.maxWorktypeCount = 10;
            }

            this.grpWorktypeList.Text = Glossary.GetString(1150); //Administrator一覧
            if (this.isDCP)
            {
                this.lblWorktypeList.Text = Glossary.GetString(1478); //DCP
            }
            else
            {
                if (this.IsExtendWorktypeList())
                {
                    // The glossary text is a format string whose placeholder receives
                    // maxWorktypeCount, which is 20 on this branch.
                    this.lblWorktypeList.Text = string.Format(Glossary.GetString(2325), this.maxWorktypeCount);
                }
                else
                {
                    this.lblWorktypeList.Text = Glossary.GetString(1863); //デバイスに登録済みの上10個
                }
            }
            this.btnSetasDefault.Text = Glossary.GetString(1861); //既定値に設定
            this.grpSelectWorktype.Text = Glossary.GetString(1866); //Authorを選択するメニューの表示設定
            this.chkShowWortype.Text = Glossary.GetString(1867); //Authorを選択するメニューを表示する
            this.lblSelectWorktype.Text = Glossary.GetString(1868); //「Authorを選択するメニューの表示設定」は、DCPからのジョブ起動時の設定になります。フォルダに対してAuthorが指定されており、Authorを選択するメニューの表示設定が「表示しない」の場合、デバイスへのログイン時に指定されたAuthorのDefaultナビゲータが自動で表示されます。

            //ヘッダ情報
            this.lvwWorktypeList.Columns.Clear();
            // In WinForms, a column width of -2 makes the column size itself to its header text.
            this.lvwWorktypeList.Columns.Add(Glossary.GetString(1151), -2);

            // Because the panel is filled only while empty, the first SetControls call fixes which
            // parts window is shown. A later call with a different isDCP value changes the
            // checkbox setting only if the panel was still empty.
            if (this.panelListParts.Controls.Count == 0)
            {
                if (this.isDCP)
                {
                    this.panelListParts.Controls.Add(this.listDCPPartWnd);
                    // The DCP list has no checkboxes. CheckUpdateData relies on
                    // lvwWorktypeList.CheckBoxes to decide which validation rules apply.
                    this.lvwWorktypeList.CheckBoxes = false;
                }
                else
                {
                    // The DM parts window is switched to the layout that matches the parent's
                    // isOptionDialog before it is shown.
                    this.listDMPartsWnd.ChangeWndCondition(isOptionDialog);
                    this.panelListParts.Controls.Add(this.listDMPartsWnd);
                    this.lvwWorktypeList.CheckBoxes = true;
                }
            }
            // The maximum is passed to the DCP parts window in both modes, even though that window
            // is only shown in DCP mode.
            this.listDCPPartWnd.WorktypeMaximum = this.maxWorktypeCount;

            // AddLockCheckedEvent is given the whole control tree of this control.
            this.AddLockCheckedEvent(this.Controls);

            if (this.isDCP)
            {
                // This name list differs from the 20-slot list in its last entry. Only DCP mode
                // with a matching device sets IsNotSupportBarcode, and nothing here sets it back
                // to false.
                if ((this.DeviceName == Glossary.GetString(2261)) || // DF
                     (this.DeviceName == Glossary.GetString(3021)) || // DF2
                     (this.DeviceName == Glossary.GetString(3023)) || // DF2S
                        (this.DeviceName == Glossary.GetString(3020)) || // DF3
                        (this.DeviceName == Glossary.GetString(2262)) || // DS7000
                        (this.DeviceName == Glossary.GetString(2198))
                    )
                {
                    this.listDCPPartWnd.IsNotSupportBarcode = true;
                }
            }
        }

        /// <summary>
        /// 設定画面の値を、デバイス情報に書き戻します。
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // 値の反映を行う
            if (!base.WriteBackOptions())
            {
                // If base validation or write-back fails, the device information is left as it
                // was.
                return false;
            }

            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // デバイス情報を取得する
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                // The control values are first folded into the cached worktypeListWndData and then
                // stored in DeviceInfoManager under this device's name. The stored copy is what
                // later loads and SetWorktype read back.
                this.WriteDeviceInfoData(ref this.worktypeListWndData);
                // デバイス情報管理構造体に書き戻す
                settinguc.DeviceInfoManager.SetWorktypeList(this.DeviceName, this.worktypeListWndData);
            }

            return true;
        }

        /// <summary>
        /// チェックした値を反映させる
        /// </summary>
        /// <param name="worktypeWndInfo"></param>
        private void WriteBackSelectedWorktypeID(ref DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
        {
            //選択されたWorktypeリスト一つ一つを、機器のオブジェクトに設定する
            List<OptionManagement.CfgWfWorktypeID> listWorktypeId = new List<OptionManagement.CfgWfWorktypeID>();
            // Item i of the list view is mapped to cacheWorkflowWorktype.arrWorktypeIDList[i].
            // This depends on SetWorktypeIDListByWorkflow having filled the list in the same order
            // from the same workflow data.
            for (int i = 0; i < this.lvwWorktypeList.Items.Count; i++)
            {
                if (this.lvwWorktypeList.Items[i].Checked)
                {
                    listWorktypeId.Add((OptionManagement.CfgWfWorktypeID)this.cacheWorkflowWorktype.arrWorktypeIDList[i]);
                }
            }

            // リストが作られてそれを設定する
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                // The ref data is reset to its initial values for this device first. Everything
                // below then rebuilds the name, barcode and option-item arrays from the checked
                // items only.
                settinguc.DeviceInfoManager.GetInitWorktypeList(this.DeviceName, ref worktypeWndInfo, settinguc.IsDeviceCustomizationTool);
            }

            // workTypeList is a reference to worktypeWndInfo.worktypeDataInfo, so the assignments
            // that follow change the caller's data.
            WorkTypeList workTypeList = worktypeWndInfo.worktypeDataInfo;
            worktypeWndInfo.worktypeDescriptionList = new string[listWorktypeId.Count];
            workTypeList.workTypeNameList = new string[listWorktypeId.Count];
            workTypeList.barcodeOptionList = new DSS.DeviceOperation.BarcodeOption[listWorktypeId.Count];
            workTypeList.optionItemDataList = new OptionItemData[listWorktypeId.Count];

            // The default index starts as ushort.MaxValue and stays there if the default ID is not
            // among the checked items. Example: with A, B and C checked and default B, it becomes
            // 1.
            workTypeList.activeWorkTypeList = ushort.MaxValue;
            // The entry count equals the number of checked items, and every array above is sized
            // to match it.
            workTypeList.workTypeListEntry = (ushort)listWorktypeId.Count;
            
            for (int i = 0; i < listWorktypeId.Count; i++)
            {
                OptionManagement.CfgWfWorktypeID worktypeId = listWorktypeId[i];
                workTypeList.workTypeNameList[i] = worktypeId.strId;
                // The match uses defaultWorktypeID, which holds the ID without the defaultStr
                // suffix. The list item text is not used here.
                if (worktypeId.strId == this.defaultWorktypeID)
                {
                    workTypeList.activeWorkTypeList = (ushort)i;
                }
                worktypeWndInfo.worktypeDescriptionList[i] = worktypeId.strDescription;
                // uiBarcode 1 maps to OFF and 2 maps to Single. Any other value leaves the slot at
                // the array's default element.
                if (worktypeId.uiBarcode == 1)
                {
                    workTypeList.barcodeOptionList[i] = BarcodeOption.OFF;
                }
                else if (worktypeId.uiBarcode == 2)
                {
                    workTypeList.barcodeOptionList[i] = BarcodeOption.Single;
                }

                OptionItemData itemData = new OptionItemData();
                // Each worktype has exactly 10 option-item slots. Slots beyond the workflow's item
                // count get an empty label and default text, and their other per-slot fields stay
                // as the new OptionItemData holds them.
                for (int j = 0; j < 10; j++)
                {
                    if (j >= worktypeId.arrOptionItemList.Count)
                    {
                        itemData.labelList[j] = string.Empty;
                        itemData.defaultList[j] = string.Empty;
                        continue;
                    }
                    OptionManagement.CfgWfOptionItem item = (OptionManagement.CfgWfOptionItem)worktypeId.arrOptionItemList[j];
                    itemData.labelList[j] = item.strLabel;
                    if (item.uiEnable == 1)
                    {
                        itemData.inputList[j] = DSS.DeviceOperation.OnOffSetting.ON;
                    }
                    else
                    {
                        itemData.inputList[j] = DSS.DeviceOperation.OnOffSetting.OFF;
                    }
                    // uiInitDisplay 2 maps to Input, 3 to Choice, and anything else to Nothing.
                    // WriteBackWorkflowWorkTypeFromDevice uses the reverse mapping, with Nothing
                    // turning into 1.
                    if (item.uiInitDisplay == 2)
                    {
                        itemData.inputButtonDefaultList[j] = DSS.DeviceOperation.InputButtonDefault.Input;
                    }
                    else if (item.uiInitDisplay == 3)
                    {
                        itemData.inputButtonDefaultList[j] = DSS.DeviceOperation.InputButtonDefault.Choice;
                    }
                    else
                    {
                        itemData.inputButtonDefaultList[j] = DSS.DeviceOperation.InputButtonDefault.Nothing;
                    }
                    // Convert.ToByte throws OverflowException for values outside 0 to 255, so scan
                    // start and end positions must fit in a byte.
                    itemData.barcordStartDigitsList[j] = System.Convert.ToByte(item.uiScanStart);
                    itemData.barcordStopDigitsList[j] = System.Convert.ToByte(item.uiScanEnd);
                    itemData.defaultList[j] = item.strDefault;
                }
                workTypeList.optionItemDataList[i] = itemData;
            }
        }

        /// <summary>
        /// DeviceSetting.cs側から呼ばれ、各デバイス毎の画面設定
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // SetControls runs here so that isDCP, maxWorktypeCount and the visible parts window
            // are set before LoadOptions fills the controls.
            this.SetControls();
        }

        /// <summary>
        /// WorkflowSetting側から呼ばれ、オプション値を読込設定する。
        /// </summary>
        protected override void LoadOptions()
        {
            // While _blnDataLoading is true, the ItemChecked handler ignores checks made by the
            // code, so loading does not trigger validation messages or ApplySetting.
            this._blnDataLoading = true;
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                // デバイス情報を取得する
                settinguc.DeviceInfoManager.GetWorktypeList(this.DeviceName, out this.worktypeListWndData);
                // DCP mode returns early and so skips base.LoadOptions. DM mode falls through to
                // it.
                if (this.isDCP)
                {
                    this.LoadDeviceInfoData(this.worktypeListWndData);
                    // The DCP parts window gets the data object that was just loaded, so its edits
                    // go into the same data that WriteBackOptions later stores.
                    this.listDCPPartWnd.worktypeWndInfo = this.worktypeListWndData;
                    this._blnDataLoading = false;
                    return;
                }
                this.LoadDeviceInfoData(this.worktypeListWndData);
            }
            // This clears the loading flag before base.LoadOptions, both when there is no
            // DeviceSettingUC parent and on the DM path.
            this._blnDataLoading = false;
            base.LoadOptions();
        }

        /// <summary>
        /// Authorを設定する
        /// </summary>
        private void SetWorktypeIDListByWorkflow()
        {
            // The list is rebuilt from _arrWorkflowWorktype, the snapshot taken by
            // CheckWorkflowWortypeInfoChange, so LoadWorkflowWorktype must have run first.
            this.lvwWorktypeList.Items.Clear();
            int cnt = 0;
            // Only devices without the extended list are capped. Example: 15 workflow worktypes on
            // a 10-slot device show the first 10. Extended devices show every workflow worktype,
            // with no cap at 20 here.
            if (!this.IsExtendWorktypeList() && this._arrWorkflowWorktype.Count > 10)
            {
                cnt = 10;
            }
            else
            {
                cnt = this._arrWorkflowWorktype.Count;
            }
            for (int i = 0; i < cnt; i++)
            {
                OptionManagement.CfgWfWorktypeID item = (OptionManagement.CfgWfWorktypeID)this._arrWorkflowWorktype[i];
                // The items hold plain IDs without the defaultStr suffix.
                // SetWorktypeIDListByDeviceData relies on this when it compares names.
                this.lvwWorktypeList.Items.Add(item.strId);
            }
        }

        /// <summary>
        /// 機器値よりAuthor一覧を作成する
        /// </summary>
        private void SetWorktypeIDListByDeviceData(WorkTypeList worktypeList)
        {
            // The device default is read only when activeWorkTypeList is a valid index. The
            // ushort.MaxValue value written for "no default" is past any array length, so the
            // default stays empty.
            string defaultWorktypeId = string.Empty;
            if (worktypeList.workTypeNameList.Length > worktypeList.activeWorkTypeList)
            {
                defaultWorktypeId = worktypeList.workTypeNameList[worktypeList.activeWorkTypeList];
            }
            bool isCheckDefault = false;
           
            for (int i = 0; i < this.lvwWorktypeList.Items.Count; i++)
            {
                string viewWorktypeID = this.lvwWorktypeList.Items[i].Text;
                // An item is checked exactly when its ID appears anywhere in the device's name
                // list. The device's order does not matter.
                if (worktypeList.workTypeNameList.Any(x => x == viewWorktypeID))
                {
                    this.lvwWorktypeList.Items[i].Checked = true;
                }
                else
                {
                    this.lvwWorktypeList.Items[i].Checked = false;
                }

                // When the device default is shown, SetDefaultWorktypeID appends the suffix and
                // checks that item.
                if (viewWorktypeID == defaultWorktypeId)
                {
                    isCheckDefault = true;
                    this.SetDefaultWorktypeID(i);
                }
            }
            // If the device default is not among the shown items, the first item becomes the
            // default. An empty list clears the default with -1. Example: device default "X" is
            // absent from the workflow IDs, so item 0 is marked.
            if (!isCheckDefault)
            {
                if (this.lvwWorktypeList.Items.Count == 0)
                {
                    this.SetDefaultWorktypeID(-1);
                }
                else
                {
                    this.SetDefaultWorktypeID(0);
                }
            }
        }

        /// <summary>
        /// デバイスプロファイル設定の表示を更新
        /// </summary>
        public override void CallLoadOptions()
        {
            // This public entry point just reruns LoadOptions, so the controls are refilled from
            // the data stored in DeviceInfoManager.
            this.LoadOptions();
        }

        /// <summary>
        /// 値の検査
        /// </summary>
        /// <returns>true:正常、false:異常</returns>
        protected override bool CheckForLack()
        {
            // WorktypeList　既定値の判定
            if (!this.CheckUpdateData(true))
            {
                // CheckUpdateData is run with messages on. It may show dialogs, and it may check
                // the default item if the user accepts.
                return false;
            }
            return base.CheckForLack();
        }

        /// <summary>
        /// 値の検査
        /// </summary>
        /// <returns></returns>
        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        /// <summary>
        /// Workflowからワークタイプを読み込む
        /// </summary>
        private void LoadWorkflowWorktype()
        {
            // Without a cache manager, cacheWorkflowWorktype stays as the caller left it.
            // LoadDeviceInfoData sets it to null just before the call, and _blnLoadWorktypeIDList
            // is not set.
            if(this.CacheOptionManager == null)
            {
                return;
            }
            // The workflow worktypes are fetched again on every load.
            this.CacheOptionManager.GetCfgWfWorktype(out this.cacheWorkflowWorktype);
            //ローカル値の取得
            if (this.CheckWorkflowWortypeInfoChange(this.cacheWorkflowWorktype.arrWorktypeIDList))
            {
                // If the workflow worktypes changed since the last snapshot, ApplySetting runs
                // with the loading flag cleared for the call. The flag is then set to true,
                // whatever it was before.
                this._blnDataLoading = false;
                this.ApplySetting();
                this._blnDataLoading = true;
            }

            // From here on, InputValue_Changed can undo toggles while the list group is locked.
            this._blnLoadWorktypeIDList = true;
        }

        /// <summary>
        /// 指定されたWorkflowワークタイプが前回取得値から変更されているか？
        /// </summary>
        /// <param name="arrCacheWorktypeList"></param>
        /// <returns>true:変更されている false:変更されていない</returns>
        private bool CheckWorkflowWortypeInfoChange(ArrayList arrCacheWorktypeList)
        {
            //初回の場合は、情報をバックアップして戻る
            if (this._arrWorkflowWorktype == null)
            {
                // On the first call the snapshot is only taken and no change is reported.
                // ArrayList.Clone copies the list but not the elements it holds.
                this._arrWorkflowWorktype = (ArrayList)arrCacheWorktypeList.Clone();
                return false;
            }

            //ワークタイプ数が違う場合は、情報をバックアップして戻る
            if (this._arrWorkflowWorktype.Count != arrCacheWorktypeList.Count)
            {
                // A different count means the worktypes changed. The snapshot is replaced so the
                // next call compares against the new data.
                this._arrWorkflowWorktype = (ArrayList)arrCacheWorktypeList.Clone();
                return true;
            }

            //ワークタイプ数が同じだった場合、
            //  １．ワークタイプの情報が変更されていないかチェック
            //  ２．ラベル情報が設定されていないかチェック
            if (this._arrWorkflowWorktype.Count != 0 && arrCacheWorktypeList.Count != 0)
            {
                // Items are compared by position: first ID, description and barcode, then the
                // option-item count, then each option item's fields. The first difference
                // refreshes the snapshot and returns true.
                for (int i = 0; i < arrCacheWorktypeList.Count; i++)
                {
                    OptionManagement.CfgWfWorktypeID cacheWorktypeItem = (OptionManagement.CfgWfWorktypeID)arrCacheWorktypeList[i];
                    OptionManagement.CfgWfWorktypeID currentWorktypeItem = (OptionManagement.CfgWfWorktypeID)this._arrWorkflowWorktype[i];

                    //ワークタイプ情報が変更されているかチェック
                    if (currentWorktypeItem.strId != cacheWorktypeItem.strId ||
                            currentWorktypeItem.strDescription != cacheWorktypeItem.strDescription ||
                            currentWorktypeItem.uiBarcode != cacheWorktypeItem.uiBarcode)
                    {
                        this._arrWorkflowWorktype = (ArrayList)arrCacheWorktypeList.Clone();
                        return true;
                    }

                    //入力項目数が異なる場合、情報を変更する
                    ArrayList cacheOptionItems = (ArrayList)cacheWorktypeItem.arrOptionItemList.Clone();
                    ArrayList currentOptionItems = (ArrayList)currentWorktypeItem.arrOptionItemList.Clone();
                    if (cacheOptionItems.Count != currentOptionItems.Count)
                    {
                        this._arrWorkflowWorktype = (ArrayList)arrCacheWorktypeList.Clone();
                        return true;
                    }

                    //入力項目の値が変更されているかチェックする
                    for (int j = 0; j < cacheOptionItems.Count; j++)
                    {
                        OptionManagement.CfgWfOptionItem cacheOption = (OptionManagement.CfgWfOptionItem)cacheOptionItems[j];
                        OptionManagement.CfgWfOptionItem currentOption = (OptionManagement.CfgWfOptionItem)currentOptionItems[j];
                        if (currentOption.strDefault != cacheOption.strDefault ||
                                currentOption.strLabel != cacheOption.strLabel ||
                                currentOption.strValueInputLastTime != cacheOption.strValueInputLastTime ||
                                currentOption.uiEnable != cacheOption.uiEnable ||
                                currentOption.uiInitDisplay != cacheOption.uiInitDisplay ||
                                currentOption.uiScanEnd != cacheOption.uiScanEnd ||
                                currentOption.uiScanStart != cacheOption.uiScanStart)
                        {
                            this._arrWorkflowWorktype = (ArrayList)arrCacheWorktypeList.Clone();
                            return true;
                        }
                    }
                }
            }
            // Reached when the counts are equal and no field differs, including when both lists
            // are empty.
            return false;
        }

        /// <summary>
        /// ワークタイプリストDCPの情報を上書きする
        /// </summary>
        /// <param name="srcWorktype"></param>
        /// <param name="dstWorktype"></param>
        private void WriteAuthorListInfo(DeviceInformationManager.WorktypeListWndData srcWorktype, ref DeviceInformationManager.WorktypeListWndData dstWorktype)
        {
            // Each array is copied from the source, and a null source array becomes an empty
            // array. Array.Clone copies only the array, so OptionItemData elements are shared with
            // the source.
            if (srcWorktype.worktypeDataInfo.workTypeNameList != null)
            {
                dstWorktype.worktypeDataInfo.workTypeNameList = (string[])srcWorktype.worktypeDataInfo.workTypeNameList.Clone();
            }
            else
            {
                dstWorktype.worktypeDataInfo.workTypeNameList = new string[0];
            }
            // The entry count is recomputed from the copied names. Example: 3 names give
            // workTypeListEntry 3. The default index, lock and prompt fields of the destination
            // are left untouched.
            dstWorktype.worktypeDataInfo.workTypeListEntry = System.Convert.ToUInt16(dstWorktype.worktypeDataInfo.workTypeNameList.Length);
            if (srcWorktype.worktypeDataInfo.barcodeOptionList != null)
            {
                dstWorktype.worktypeDataInfo.barcodeOptionList = (BarcodeOption[])srcWorktype.worktypeDataInfo.barcodeOptionList.Clone();
            }
            else
            {
                dstWorktype.worktypeDataInfo.barcodeOptionList = new BarcodeOption[0];
            }
            if (srcWorktype.worktypeDataInfo.optionItemDataList != null)
            {
                dstWorktype.worktypeDataInfo.optionItemDataList = (OptionItemData[])srcWorktype.worktypeDataInfo.optionItemDataList.Clone();
            }
            else
            {
                dstWorktype.worktypeDataInfo.optionItemDataList = new OptionItemData[0];
            }
            if (srcWorktype.worktypeDescriptionList != null)
            {
                dstWorktype.worktypeDescriptionList = (string[])srcWorktype.worktypeDescriptionList.Clone();
            }
            else
            {
                dstWorktype.worktypeDescriptionList = new string[0];
            }
        }

        #region UC処理とデバイス情報の連携
        /// <summary>
        /// 各コントロールの値を、デバイス情報に書き戻す
        /// </summary>
        /// <param name="worktypeWndInfo"></param>
        private void WriteDeviceInfoData(ref DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
        {
            // A null target means nothing was loaded, so there is nothing to write.
            if(worktypeWndInfo == null)
            {
                return;
            }

            // In DCP mode the name arrays are maintained by the parts window and
            // WriteAuthorListInfo. Here only the entry count and the default index are written
            // from the list view.
            if (this.isDCP)
            {
                // Listの数を書き戻す
                worktypeWndInfo.worktypeDataInfo.workTypeListEntry = (ushort)this.lvwWorktypeList.Items.Count;
                // Defaultの順番
                if (this.defaultWorktypeNumber != -1)
                {
                    // A default index of -1 is stored as ushort.MaxValue, which
                    // SetWorktypeIDListByDeviceData treats as having no default.
                    worktypeWndInfo.worktypeDataInfo.activeWorkTypeList = (ushort)this.defaultWorktypeNumber;
                }
                else
                {
                    worktypeWndInfo.worktypeDataInfo.activeWorkTypeList = ushort.MaxValue;
                }
            }
            else
            {
                // In DM mode the whole name, barcode and option-item data is rebuilt from the
                // checked items.
                this.WriteBackSelectedWorktypeID(ref worktypeWndInfo);
            }

            // Admistratorリストのロックを書き戻す
            if (this.grpWorktypeList.ControlLocked)
            {
                // Each lock setting mirrors its group box's ControlLocked state.
                // LoadDeviceInfoData does the reverse.
                worktypeWndInfo.worktypeDataInfo.workTypeLockSetting = LockSetting.Lock;
            }
            else
            {
                worktypeWndInfo.worktypeDataInfo.workTypeLockSetting = LockSetting.Unlock;
            }

            // 画面表示ON/OFF設定を書き戻す
            if (this.chkShowWortype.Checked)
            {
                // The prompt setting written here comes straight from the checkbox.
                worktypeWndInfo.worktypeDataInfo.promptSetting = OnOffSetting.ON;
            }
            else
            {
                worktypeWndInfo.worktypeDataInfo.promptSetting = OnOffSetting.OFF;
            }

            // 画面表示ON/OFFロックを書き戻す
            if (this.grpSelectWorktype.ControlLocked)
            {
                worktypeWndInfo.worktypeDataInfo.promptLockSetting = LockSetting.Lock;
            }
            else
            {
                worktypeWndInfo.worktypeDataInfo.promptLockSetting = LockSetting.Unlock;
            }
        }

        /// <summary>
        /// デバイスから取得した値をチェックして、各コントロールに値を設定する
        /// </summary>
        /// <param name="worktypeWndInfo"></param>
        private void LoadDeviceInfoData(DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
        {
            // Null means no data was loaded, so the controls keep their current values.
            if (worktypeWndInfo == null)
            {
                return;
            }

            // In DCP mode the list shows the device names directly. defaultWorktypeID is taken
            // from the entry at activeWorkTypeList, and it keeps its earlier value if no index
            // matches.
            if (this.isDCP)
            {
                // Listの値を設定
                this.lvwWorktypeList.Items.Clear();
                if (worktypeWndInfo.worktypeDataInfo.workTypeNameList != null)
                {
                    for (int i = 0; i < worktypeWndInfo.worktypeDataInfo.workTypeNameList.Length; i++)
                    {
                        this.lvwWorktypeList.Items.Add(worktypeWndInfo.worktypeDataInfo.workTypeNameList[i]);
                        if (worktypeWndInfo.worktypeDataInfo.activeWorkTypeList == i)
                        {
                            this.defaultWorktypeID = worktypeWndInfo.worktypeDataInfo.workTypeNameList[i];
                        }
                    }
                }
                // Resetting to -1 before the loop keeps SetDefaultWorktypeID from ignoring the
                // call as "same as current default", and it makes the call free to append the
                // suffix to the matching item.
                this.defaultWorktypeNumber = -1;
                for (int i = 0; i < this.lvwWorktypeList.Items.Count; i++)
                {
                    if (this.lvwWorktypeList.Items[i].Text == this.defaultWorktypeID)
                    {
                        this.SetDefaultWorktypeID(i);
                    }
                }
            }
            else
            {
                // Clearing the cache forces LoadWorkflowWorktype to read fresh workflow worktypes,
                // which SetWorktypeIDListByWorkflow then shows.
                this.cacheWorkflowWorktype = null;
                this.LoadWorkflowWorktype();

                // Authorの設定
                this.SetWorktypeIDListByWorkflow();
                // The checks and the default are set after the list has been built from the
                // workflow, because they are looked up by item text.
                this.SetWorktypeIDListByDeviceData(worktypeWndInfo.worktypeDataInfo);
                if (worktypeWndInfo.worktypeDataInfo.workTypeLockSetting == LockSetting.Lock)
                {
                    // A list locked on the device is drawn in grey text. This branch does not
                    // restore the colour when the list is unlocked.
                    this.lvwWorktypeList.ForeColor = SystemColors.GrayText;
                }
            }

            // Administrator一覧のロック値
            if (worktypeWndInfo.worktypeDataInfo.workTypeLockSetting == LockSetting.Lock)
            {
                // The lock and prompt values below apply in both modes.
                this.grpWorktypeList.ControlLocked = true;
            }
            else
            {
                this.grpWorktypeList.ControlLocked = false;
            }

            // 画面表示
            if (worktypeWndInfo.worktypeDataInfo.promptSetting == OnOffSetting.ON)
            {
                this.chkShowWortype.Checked = true;
            }
            else
            {
                this.chkShowWortype.Checked = false;
            }

            // Administrator選択ロック値
            if (worktypeWndInfo.worktypeDataInfo.promptLockSetting == LockSetting.Lock)
            {
                this.grpSelectWorktype.ControlLocked = true;
            }
            else
            {
                this.grpSelectWorktype.ControlLocked = false;
            }
        }

        /// <summary>
        /// Raised by the DCP parts window. The new index points into worktypeListWndData's name
        /// list, and -1 means there is no default.
        /// </summary>
        private void ChangeDefaultIDForDCP(object sender, AuthorWorktypeListDCPParts.ChangeDefaultEventArgs e)
        {
            this.defaultWorktypeNumber = e.NewDefaultIDNumber;
            // The ID is read from the cached data, not from the list view, so it holds no
            // defaultStr suffix.
            if (e.NewDefaultIDNumber != -1)
            {
                this.defaultWorktypeID = this.worktypeListWndData.worktypeDataInfo.workTypeNameList[e.NewDefaultIDNumber];
            }
            else
            {
                this.defaultWorktypeID = string.Empty;
            }
        }

        /// <summary>
        /// 指定したリストアイテムの位置を、デフォルトにする
        /// </summary>
        /// <param name="newDefaultIndex">デフォルトにするアイテムの位置</param>
        private void SetDefaultWorktypeID(int newDefaultIndex)
        {
            if (this.isDCP)
            {
                // In DCP mode, an index outside the list or equal to the current default is
                // ignored. Clearing the default is therefore not possible on this path.
                if ((newDefaultIndex < 0) || (this.lvwWorktypeList.Items.Count <= newDefaultIndex))
                {
                    return;
                }
                if (newDefaultIndex == this.defaultWorktypeNumber)
                {
                    return;
                }

                // Built the same way as defaultStr.
                string defaultStrForAdjust = "(" + Glossary.GetString(1972) + ")";

                for (int i = 0; i < this.lvwWorktypeList.Items.Count; i++)
                {
                    string trimStr = string.Empty;
                    // The old default loses its suffix only if its text ends with it.
                    if (i == this.defaultWorktypeNumber)
                    {
                        trimStr = this.lvwWorktypeList.Items[i].Text;
                        if (trimStr.Substring(trimStr.Length - defaultStrForAdjust.Length).CompareTo(defaultStrForAdjust) == 0)
                        {
                            trimStr = trimStr.Substring(0, trimStr.Length - defaultStrForAdjust.Length);
                            this.lvwWorktypeList.Items[i].Text = trimStr;
                        }
                    }
                    // The new default is stored as a plain ID and shown with the suffix. Example:
                    // with "A", "B"+suffix and default 1, choosing 0 gives "A"+suffix, "B", and
                    // defaultWorktypeID "A".
                    if (i == newDefaultIndex)
                    {
                        trimStr = this.lvwWorktypeList.Items[i].Text;
                        trimStr = this.RemoveDefaultStr(trimStr);
                        this.defaultWorktypeID = trimStr;
                        trimStr = trimStr + defaultStrForAdjust;
                        this.lvwWorktypeList.Items[i].Text = trimStr;
                    }
                }
                this.defaultWorktypeNumber = newDefaultIndex;

                // The index is also written into the cached data, so WriteBackOptions and the DCP
                // parts window see the new default.
                if (this.worktypeListWndData != null && this.worktypeListWndData.worktypeDataInfo != null)
                {
                    if (newDefaultIndex == -1)
                    {
                        this.worktypeListWndData.worktypeDataInfo.activeWorkTypeList = ushort.MaxValue;
                    }
                    else
                    {
                        this.worktypeListWndData.worktypeDataInfo.activeWorkTypeList = (ushort)newDefaultIndex;
                    }
                }
            }
            else
            {
                //例外整理
                if (newDefaultIndex >= this.lvwWorktypeList.Items.Count)
                {
                    // In DM mode an index past the end is ignored. A negative index clears the
                    // default without touching any item text.
                    return;
                }

                if (newDefaultIndex < 0)
                {
                    this.defaultWorktypeNumber = -1;
                    this.defaultWorktypeID = string.Empty;
                    return;
                }

                //Default指定を行う
                //①以前のDefault指定を外す
                //②指定したりすとを、Defaultにする
                this.defaultWorktypeID = string.Empty;
                // Every item's text is rewritten. The old default has its suffix removed, and the
                // new default gets the suffix and is checked.
                for (int i = 0; i < this.lvwWorktypeList.Items.Count; i++)
                {
                    string trimStr = this.lvwWorktypeList.Items[i].Text;
                    //①以前のDefault指定を外す
                    if (i == this.defaultWorktypeNumber)
                    {
                        trimStr = this.RemoveDefaultStr(trimStr);
                    }

                    //②指定したりすとを、Defaultにする
                    if (i == newDefaultIndex)
                    {
                        // The text has already had any old suffix removed when this item was the
                        // previous default, so the stored ID is plain. Choosing the current
                        // default again removes the suffix and adds it back.
                        this.defaultWorktypeID = trimStr;
                        trimStr = trimStr + this.defaultStr;
                        // Setting Checked raises ItemChecked, and InputValue_Changed handles it
                        // unless data is loading.
                        this.lvwWorktypeList.Items[i].Checked = true;
                    }
                    this.lvwWorktypeList.Items[i].Text = trimStr;
                }

                //新Default指定順番を記載する
                this.defaultWorktypeNumber = newDefaultIndex;
            }
        }

        /// <summary>
        /// 一覧リストの情報を更新可能かチェックして、エラーメッセージをだす
        /// </summary>
        /// <param name="showErrMessage">エラーメッセージを表示するかどうか：true表示　false非表示</param>
        /// <returns>true:チェックは問題ない（通過できる）　false:まずい</returns>
        private bool CheckUpdateData(bool showErrMessage)
        {
            //一覧情報がから　かつ　既定値の設定がない場合はエラー
            bool checkUpdateData = false;
            // With checkboxes (DM mode), "has data" means at least one item is checked. Without
            // checkboxes (DCP mode), the list always counts as having data.
            if (this.lvwWorktypeList.CheckBoxes)
            {
                for (int i = 0; i < this.lvwWorktypeList.Items.Count; i++)
                {
                    if (this.lvwWorktypeList.Items[i].Checked)
                    {
                        checkUpdateData = true;
                        break;
                    }
                }
            }
            else
            {
                //比較対象は、チェックボックスの場合存在するので、チェックボックスを使わない場合は情報が存在するとみなす
                checkUpdateData = true;
            }
            // A non-empty list with data needs a default. If none is set, the error text is shown
            // when messages are enabled and the check fails.
            if (checkUpdateData && this.lvwWorktypeList.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(this.defaultWorktypeID) || this.defaultWorktypeNumber == -1)
                {
                    if(showErrMessage)
                    {
                        MessageBox.Show(Glossary.GetString(2038), Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return false;
                }
            }

            //既定値が拒否されている場合は、許可するかチェックを行う
            if (this.lvwWorktypeList.CheckBoxes)
            {
                // With no default set, there is nothing to compare against, so the check passes.
                if (this.defaultWorktypeNumber == -1)
                {
                    return true;
                }
                // A default that is not checked would not be sent to the device. With messages on,
                // the user is asked whether to check it. With messages off, the result stays No
                // and the check fails.
                if (checkUpdateData && this.lvwWorktypeList.Items[this.defaultWorktypeNumber].Checked == false)
                {
                    DialogResult result = DialogResult.No;
                    if(showErrMessage)
                    {
                        result = MessageBox.Show(Glossary.GetString(2040), Glossary.GetString(1913), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }
                    if (result == DialogResult.Yes)
                    {
                        // Checking the item here raises ItemChecked, which runs InputValue_Changed
                        // and ApplySetting.
                        this.lvwWorktypeList.Items[this.defaultWorktypeNumber].Checked = true;
                    }
                    else
                    {
                        if(showErrMessage)
                        {
                            MessageBox.Show(Glossary.GetString(2038), Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 20ワークタイプをサポートするデバイスかどうか？
        /// </summary>
        /// <returns>true：サポート/false：対応していない</returns>
        private bool IsExtendWorktypeList()
        {
            // This list must match the device names in SetControls, which give the 20-slot
            // maximum.
            if ((this.DeviceName == Glossary.GetString(2261)) || // DF
                 (this.DeviceName == Glossary.GetString(3021)) || // DF2
                 (this.DeviceName == Glossary.GetString(3023)) || // DF2S
                     (this.DeviceName == Glossary.GetString(3020)) || // DF3
                     (this.DeviceName == Glossary.GetString(2262)) || // DS7000
                     (this.DeviceName == Glossary.GetString(2444)) // MC
                   )
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 機器のワークタイプリストを読み込む
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        private WorkTypeList GetDeviceInformation(Device targetDevice)
        {
            // The device is locked for the whole read. Failing to get the lock, or any missing
            // link down to system3Info, returns null, and callers then report the setting as
            // unsupported.
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.DeviceObjectKind_All))
            {
                if (!cs.IsEnable())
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
                Log.Output(Log.LogType.Info, "DeviceWorktypeListDetailUC", "GetDeviceInformation", "Administrative Settings - WorktypeList情報をデバイスから取得する");

                WorkTypeList workTypeInfo;
                // A failed read is logged, and workTypeInfo is returned as the call left it.
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out workTypeInfo) != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceWorktypeListDetailUC", "GetDeviceInformation", "Administrative Settings - WorktypeList情報の取得に失敗");
                }
                return workTypeInfo;
            }
        }
        #endregion
        #endregion

        #region ILoadableFromDevice メンバ

        /// <summary>
        /// 状態を読み込み、デバイスから取得するデータを読み込みます。
        /// </summary>
        /// <param name="targetDevice">状態を読み込むデバイスのインスタンス</param>
        public void LoadDataFromDevice(DSS.DeviceOperation.Device targetDevice)
        {
            // With a null device or no DeviceSettingUC parent, nothing is loaded.
            if (targetDevice == null)
            {
                return;
            }
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                // The mode is chosen from the parent's flag, not from isDCP, although SetControls
                // sets isDCP from the same flag.
                if (settinguc.IsDeviceCustomizationTool)
                {
                    this.LoadDataFromDeviceForDCP(targetDevice);
                }
                else
                {
                    // SkipOnOptionEdit is set around the DM load so that the item handlers skip
                    // their default and folder checks while the code fills the list.
                    SkipOnOptionEdit = true;
                    this.LoadDataFromDeviceDM(targetDevice);
                    SkipOnOptionEdit = false;
                }
            }
        }

        private void LoadDataFromDeviceForDCP(DSS.DeviceOperation.Device targetDevice)
        {
            // If the device cannot be read, the stored data and the controls stay unchanged.
            WorkTypeList workTypeInfo = this.GetDeviceInformation(targetDevice);
            if (workTypeInfo == null)
            {
                return;
            }

            DeviceInformationManager.WorktypeListWndData deviceWorktypeWndData = new DeviceInformationManager.WorktypeListWndData();
            deviceWorktypeWndData.worktypeDataInfo = workTypeInfo;
            // The device returns no descriptions, so an array of nulls sized by the entry count
            // stands in for them.
            deviceWorktypeWndData.worktypeDescriptionList = new string[workTypeInfo.workTypeListEntry];
            this.LoadDeviceInfoData(deviceWorktypeWndData);
            // The controls are filled from device data first. The name, barcode, option-item and
            // description arrays are then copied into the cached data, while its lock and prompt
            // fields stay as they were until WriteBackOptions.
            this.WriteAuthorListInfo(deviceWorktypeWndData, ref this.worktypeListWndData);
            // WriteBackOptions writes the control values (entry count, default, locks, prompt)
            // into the cached data and stores it for this device.
            this.WriteBackOptions();
            if (this.listDCPPartWnd != null)
            {
                this.listDCPPartWnd.UpdateButtonCondition();
            }
        }

        /// <summary>
        /// 規定文字と句を削除して一覧情報を返す
        /// </summary>
        /// <param name="targetString">除去元の文字列</param>
        /// <returns>処理結果文字列</returns>
        private string RemoveDefaultStr(string targetString)
        {
            // If the text contains the suffix anywhere, the last defaultStr.Length characters are
            // cut off. This assumes the suffix sits at the end, where SetDefaultWorktypeID puts
            // it. Example: "B" plus defaultStr gives "B".
            string trimStr = targetString;
            if (trimStr.Contains(this.defaultStr))
            {
                trimStr = trimStr.Substring(0, trimStr.Length - this.defaultStr.Length);
            }
            return trimStr;
        }

        #region IUpdatableToDevice メンバ

        /// <summary>
        /// デバイス情報を設定する。
        /// </summary>
        /// <param name="targetDevice">状態を読み込むデバイスのインスタンス</param>
        /// <returns>結果ステータス</returns>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            if (targetDevice == null)
            {
                return null;
            }
            // The check runs without messages. A failure returns a single NoUpdate result with an
            // empty name, and the device is not touched.
            if (!this.CheckUpdateData(false))
            {
                List<DeviceSettingResult.DeviceUpdateResult> noupdResultList = new List<DeviceSettingResult.DeviceUpdateResult>();
                DeviceSettingResult.DeviceUpdateResult noupdResult = new DeviceSettingResult.DeviceUpdateResult("", DeviceSettingResult.DeviceUpdateResult.UpdateResult.NoUpdate);
                noupdResultList.Add(noupdResult);
                return noupdResultList.ToArray();
            }

            DeviceSettingResult.DeviceUpdateResult[] additionalResult = null;

            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                // The DCP path returns its own results. Without a DeviceSettingUC parent, null is
                // returned.
                if (this.isDCP)
                {
                    return this.UpdateDataToDeviceForDCP(targetDevice, option);
                }
                else
                {
                    additionalResult = this.UpdateDataToDeviceDM(targetDevice, option);
                }
            }

            return additionalResult;
        }

        #endregion

        #region resetモード更新

        /// <summary>
        /// リセット可能関数
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(Device targetDevice, UpdateOption option)
        {
            // Like LoadDataFromDevice, this chooses the reset path from the parent's flag. Without
            // a parent it returns null.
            DeviceSettingResult.DeviceUpdateResult[] additionalResult = null;

            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                if (settinguc.IsDeviceCustomizationTool)
                {
                    additionalResult = this.ResetDataForDCP(targetDevice, option);
                }
                else
                {
                    additionalResult = this.ResetDataForDM(targetDevice, option);
                }
            }

            return additionalResult;
        }
        #endregion

        #region データ操作
        /// <summary>
        /// DM向け更新
        /// </summary>
        /// <param name="targetDevice"></param>
        private void LoadDataFromDeviceDM(DSS.DeviceOperation.Device targetDevice)
        {
            // The loading flag stays set until the end, so checks set while rebuilding the list do
            // not run the item handlers.
            this._blnDataLoading = true;
            WorkTypeList workTypeInfo = null;
            workTypeInfo = this.GetDeviceInformation(targetDevice);
            if (workTypeInfo == null)
            {
                this._blnDataLoading = false;
                return;
            }

            // worktypeListWndData must already exist, normally from LoadOptions. Its device list
            // is replaced by the one just read.
            this.worktypeListWndData.worktypeDataInfo = workTypeInfo;
            // The workflow cache is seeded from the device only if that cache is present but
            // empty.
            this.WriteBackWorkflowWorkTypeFromDevice(workTypeInfo);
            this.LoadDeviceInfoData(this.worktypeListWndData);

            // The merged result is stored in DeviceInfoManager.
            this.WriteBackOptions();
            this._blnDataLoading = false;
        }

        /// <summary>
        /// 機器内情報からWorkflowの方が空っぽの場合に、機器情報を書き戻す
        /// </summary>
        /// <param name="workTypeInfo"></param>
        private void WriteBackWorkflowWorkTypeFromDevice(WorkTypeList workTypeInfo)
        {
            // Runs only when there is device data, a cache object and an empty workflow list, so
            // existing workflow worktypes are not overwritten.
            if (workTypeInfo == null)
            {
                return;
            }
            if (this.cacheWorkflowWorktype == null)
            {
                return;
            }
            if (this.cacheWorkflowWorktype.arrWorktypeIDList.Count != 0)
            {
                return;
            }

            ArrayList arrWorktypeIDList = new ArrayList();
            // Reads workTypeListEntry entries, so the device's name, barcode and option arrays
            // must each hold at least that many elements.
            for (int i = 0; i < workTypeInfo.workTypeListEntry; i++)
            {
                OptionManagement.CfgWfWorktypeID workTypeID = new OptionManagement.CfgWfWorktypeID();
                workTypeID.strId = workTypeInfo.workTypeNameList[i];
                // This is the reverse of the barcode mapping in WriteBackSelectedWorktypeID. Other
                // values leave uiBarcode at its initial value.
                if (workTypeInfo.barcodeOptionList[i] == BarcodeOption.OFF)
                {
                    workTypeID.uiBarcode = 1;
                }
                else if (workTypeInfo.barcodeOptionList[i] == BarcodeOption.Single)
                {
                    workTypeID.uiBarcode = 2;
                }
                // The device holds no descriptions, so each seeded worktype gets an empty one.
                workTypeID.strDescription = string.Empty;

                ArrayList arrOptionItemList = new ArrayList();
                // Only slots with a non-empty label become option items, so the list is packed.
                // Example: labels only in slots 2, 5 and 9 give three items, at positions 0, 1 and
                // 2.
                for (int j = 0; j < 10; j++)
                {
                    OptionManagement.CfgWfOptionItem optItem = new OptionManagement.CfgWfOptionItem();
                    if (workTypeInfo.optionItemDataList[i].labelList[j].Length != 0)
                    {
                        optItem.strLabel = workTypeInfo.optionItemDataList[i].labelList[j];
                        if (workTypeInfo.optionItemDataList[i].inputList[j] == OnOffSetting.ON)
                        {
                            optItem.uiEnable = 1;
                        }
                        else
                        {
                            optItem.uiEnable = 0;
                        }
                        if (workTypeInfo.optionItemDataList[i].inputButtonDefaultList[j] == InputButtonDefault.Input)
                        {
                            // Input maps to 2, Choice to 3, and anything else to 1.
                            optItem.uiInitDisplay = 2;
                        }
                        else if (workTypeInfo.optionItemDataList[i].inputButtonDefaultList[j] == InputButtonDefault.Choice)
                        {
                            optItem.uiInitDisplay = 3;
                        }
                        else
                        {
                            optItem.uiInitDisplay = 1;
                        }
                        optItem.uiScanStart = workTypeInfo.optionItemDataList[i].barcordStartDigitsList[j];
                        optItem.uiScanEnd = workTypeInfo.optionItemDataList[i].barcordStopDigitsList[j];
                        optItem.strDefault = workTypeInfo.optionItemDataList[i].defaultList[j];
                        arrOptionItemList.Add(optItem);
                    }
                }
                workTypeID.arrOptionItemList = arrOptionItemList;
                arrWorktypeIDList.Add(workTypeID);
            }
            this.cacheWorkflowWorktype.arrWorktypeIDList = arrWorktypeIDList;
        }

        /// <summary>
        /// 機器にデータが存在しない時の操作結果一覧を作成する
        /// </summary>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            // Two UnSupportFail results are returned, one for the list group and one for the
            // prompt group, matching the two results a normal update produces.
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();

            DeviceSettingResult.DeviceUpdateResult addResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1150), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(addResult);
            addResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1866), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(addResult);

            return resultList.ToArray();
        }

        /// <summary>
        /// 一覧リスト設定時の対応チェック
        /// </summary>
        /// <param name="item"></param>
        private string GetDeviceNameSettingDefaultID(ListViewItem item)
        {
            // チェックが入れられたら、、、
            if (item.Checked)
            {
                // Checking an item never triggers the message. Only unchecking is examined.
                return string.Empty;
            }
            // While data is loading or SkipOnOptionEdit is set, no device name is returned, so
            // code-driven unchecks go through.
            if (!_blnDataLoading && !SkipOnOptionEdit)
            {
                string targetStr = item.Text;
                targetStr = this.RemoveDefaultStr(targetStr);
                // The item itself is in the list, so this returns DeviceName exactly when the
                // unchecked item's text carries the default suffix.
                foreach (ListViewItem apearItem in this.lvwWorktypeList.Items)
                {
                    if (item.Text.Contains(this.defaultStr) && item.Text == apearItem.Text)
                    {
                        return this.DeviceName;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// DM向け更新
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceDM(Device targetDevice, UpdateOption option)
        {
            // If the device cannot be read, both settings are reported as unsupported and nothing
            // is written.
            WorkTypeList workTypeInfo = this.GetDeviceInformation(targetDevice);
            if (workTypeInfo == null)
            {
                return (GetUpdateResultListForNoData());
            }

            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult addResult;

            // If the list is locked on the device, the list is reported as LockFail and the
            // device's list is left as it was. Otherwise the checked items are written into the
            // device's list.
            if (workTypeInfo.workTypeLockSetting != LockSetting.Lock)
            {
                DeviceInformationManager.WorktypeListWndData worktypeWndData = new DeviceInformationManager.WorktypeListWndData();
                worktypeWndData.worktypeDataInfo = workTypeInfo;
                this.WriteBackSelectedWorktypeID(ref worktypeWndData);

                addResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1150), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                addResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1150), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(addResult);

            if (workTypeInfo.promptLockSetting != LockSetting.Lock)
            {
                //未設定の場合は、OFFにする->初期値設定は、初期化処理に入っているので、ここで入れなくてよい。
                if (workTypeInfo.promptSetting != (OnOffSetting)0xFA)
                {
                    // If the device reports 0xFA for the prompt setting, the prompt is left
                    // unchanged and reported as UnSupportFail. Otherwise it is set from the
                    // checkbox.
                    if (this.chkShowWortype.Checked)
                    {
                        workTypeInfo.promptSetting = OnOffSetting.ON;
                    }
                    else
                    {
                        workTypeInfo.promptSetting = OnOffSetting.OFF;
                    }

                    addResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1866), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    addResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1866), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                addResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1866), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(addResult);

            // The per-setting results are final before the write. A failed lock or a failed
            // SetWorkTypeList is only logged and does not change them.
            Log.Output(Log.LogType.Info, "DeviceWorktypeListDetailUC", "UpdateDataToDeviceForDM", "Administrative Settings - WorktypeList情報をデバイスに設定する");
            DSS.DeviceOperation.ResultCode dsResult = (ResultCode)0;
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.DeviceObjectKind_All))
            {
                if (!cs.IsEnable())
                {
                    dsResult = (ResultCode)(-99974);
                }
                else
                {
                    // The changed workTypeInfo, covering both the list and the prompt, is written
                    // in one call while the device is locked.
                    dsResult = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(workTypeInfo, option);
                }
            }

            if (dsResult != DSS.DeviceOperation.ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceWorktypeListDetailUC", "UpdateDataToDeviceForDM", "Administrative Settings - WorktypeList情報の設定に失敗");
            }
            return resultList.ToArray();
        }

        /// <summary>
        /// 機器に登録されている適正値に戻す対応
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataForDM(Device targetDevice, UpdateOption option)
        {
            // The cached data is reset to this device's initial values, shown in the controls and
            // stored. UpdateDataToDevice then sends it, including its CheckUpdateData gate.
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                settinguc.DeviceInfoManager.GetInitWorktypeList(this.DeviceName, ref this.worktypeListWndData, settinguc.IsDeviceCustomizationTool);
            }
            this.LoadDeviceInfoData(this.worktypeListWndData);
            this.WriteBackOptions();

            return this.UpdateDataToDevice(targetDevice, option);
        }

        /// <summary>
        /// Authorをセットする。
        /// </summary>
        /// <param name="oldWorktype">変更元のAuthor</param>
        /// <param name="newWorktype">変更先のAuthor</param>
        /// <param name="worktypeList">最大Author数</param>
        public void SetWorktype(string oldWorktype, string newWorktype, ArrayList worktypeList)
        {
            // Every entry equal to oldWorktype is renamed to newWorktype in the stored list for
            // this device. The list view is not refreshed here.
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                // This replaces the cached worktypeListWndData with the stored copy before
                // renaming.
                settinguc.DeviceInfoManager.GetWorktypeList(this.DeviceName, out this.worktypeListWndData);
                for (int i = 0; i < this.worktypeListWndData.worktypeDataInfo.workTypeNameList.Count(); i++)
                {
                    if (this.worktypeListWndData.worktypeDataInfo.workTypeNameList[i] == oldWorktype)
                    {
                        this.worktypeListWndData.worktypeDataInfo.workTypeNameList[i] = newWorktype;
                    }
                }
                settinguc.DeviceInfoManager.SetWorktypeList(this.DeviceName, this.worktypeListWndData);
            }
        }

        /// <summary>
        ///　指定されたWorktypeリストの項目が、デバイスフォルダに指定されているかどうか
        /// </summary>
        /// <param name="item"></param>
        private void CheckDeviceFolderWorktype(ListViewItem item)
        {
            // Checks made by the code itself are not examined.
            if (this._blnDataLoading || SkipOnOptionEdit)
            {
                return;
            }
            // An item that a device folder still uses is checked again, and the user is told which
            // device it belongs to. The re-check raises ItemChecked again, and that nested call
            // sees a checked item, so it only applies settings.
            if (this.IsExistDeviceFolderWorktype(item.Text))
            {
                //一旦指定したAuthorを見える状態にして、警告する
                item.Checked = true;
                MessageBox.Show(
                    string.Format(Glossary.GetString(2255), this.DeviceName),
                    Glossary.GetString(1150),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 指定されたAuthorが、デバイスフォルダに設定されているかどうか
        /// </summary>
        /// <param name="worktypeId"></param>
        /// <returns></returns>
        private bool IsExistDeviceFolderWorktype(string worktypeId)
        {
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceInformationManager.FolderPropertyListWithWorktypeID folderListProp;
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                settinguc.DeviceInfoManager.GetFolderPropertList(this.DeviceName, out folderListProp);
                // Compares against the folder's assigned IDs for this device using the item's full
                // text.
                return folderListProp.assignedWorkTypeIDList.Any(x => x == worktypeId);
            }
            return false;
        }

        /// <summary>
        /// DCPデータ向け更新
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(Device targetDevice, UpdateOption option)
        {
            // If the device cannot be read, both settings are reported as unsupported.
            WorkTypeList workTypeInfo = this.GetDeviceInformation(targetDevice);
            if (workTypeInfo == null)
            {
                return (GetUpdateResultListForNoData());
            }

            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult addResult;

            // The write starts from the device's own list. The arrays edited in the cached data
            // are copied over it, and then the count, default, locks and prompt are taken from the
            // controls.
            DeviceInformationManager.WorktypeListWndData worktypeWndData = new DeviceInformationManager.WorktypeListWndData();
            worktypeWndData.worktypeDataInfo = workTypeInfo;
            worktypeWndData.worktypeDescriptionList = new string[workTypeInfo.workTypeListEntry];
            this.WriteAuthorListInfo(this.worktypeListWndData, ref worktypeWndData);
            this.WriteDeviceInfoData(ref worktypeWndData);

            // In DCP mode the list is always reported as Success, because lock state is not
            // checked before writing.
            addResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1150), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            resultList.Add(addResult);

            // 機器から値取れないので設定しない
            if (workTypeInfo.promptSetting == (OnOffSetting)0xFA)
            {
                addResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1866), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            else
            {
                addResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1866), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            resultList.Add(addResult);


            Log.Output(Log.LogType.Info, "DeviceWorktypeListDetailUC", "UpdateDataToDeviceForDCP", "Administrative Settings - WorktypeList情報をデバイスに設定する");
            DSS.DeviceOperation.ResultCode dsResult = (ResultCode)0;
            // Written while the device is locked. A failed lock or a failed write is logged only,
            // and the returned results do not change.
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.DeviceObjectKind_All))
            {
                if (!cs.IsEnable())
                {
                    dsResult = (ResultCode)(-99974);
                }
                else
                {
                    dsResult = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(worktypeWndData.worktypeDataInfo, option);
                }
            }
            if (dsResult != DSS.DeviceOperation.ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceWorktypeListDetailUC", "UpdateDataToDeviceForDCP", "Administrative Settings - WorktypeList情報の設定に失敗");
            }

            return resultList.ToArray();
        }

        /// <summary>
        /// 機器に登録されている適正値に戻す対応
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataForDCP(Device targetDevice, UpdateOption option)
        {
            // The order differs from DM: the data is reset and shown, sent to the device, and only
            // then stored through WriteBackOptions. The DCP buttons are refreshed last.
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settinguc = (DeviceSettingUC)this.parentSettingUC;
                settinguc.DeviceInfoManager.GetInitWorktypeList(this.DeviceName, ref this.worktypeListWndData, settinguc.IsDeviceCustomizationTool);
            }
            this.LoadDeviceInfoData(this.worktypeListWndData);

            DeviceSettingResult.DeviceUpdateResult[] resultList = this.UpdateDataToDevice(targetDevice, option);
            this.WriteBackOptions();
            if (this.listDCPPartWnd != null)
            {
                this.listDCPPartWnd.UpdateButtonCondition();
            }

            return resultList;
        }
        #endregion
        #endregion

        #region　Event動作
        /// <summary>
        /// 一覧のラジオを押下した時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputValue_Changed(object sender, ItemCheckedEventArgs e)
        {
            // Checks set by loading code are ignored here.
            if (_blnDataLoading)
            {
                return;
            }

            // When the list group is locked, every user toggle is undone. Example: the user
            // unchecks A, A is checked again, and the nested event returns early because
            // _blnLoadWorktypeIDList is false at that moment. Before workflow worktypes are
            // loaded, the toggle stays.
            if (this.grpWorktypeList.ControlLocked)
            {
                //_blnLoadWorktypeIDList変数は、ローカル変数の情報を取得した時にのみ"true"になる
                if (this._blnLoadWorktypeIDList)
                {
                    this._blnLoadWorktypeIDList = false;

                    e.Item.Checked = (!e.Item.Checked);
                    this._blnLoadWorktypeIDList = true;
                }
                return;
            }

            //特定デバイスのAuthorにDefaultが設定されていた場合は、操作させずメッセージを表示する。
            if (!string.IsNullOrEmpty(this.GetDeviceNameSettingDefaultID(e.Item)))
            {
                // Unchecking the default item shows a message naming the device and checks the
                // item again, so the default cannot be deselected here.
                MessageBox.Show(
                    string.Format(Glossary.GetString(2241), this.GetDeviceNameSettingDefaultID(e.Item)),
                    Glossary.GetString(1150),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                // Re-checking raises a nested ItemChecked event, which runs ApplySetting for the
                // checked item.
                e.Item.Checked = true;
            }

            // Only an item that is still unchecked is tested against device folders.
            if (!e.Item.Checked)
            {
                this.CheckDeviceFolderWorktype(e.Item);
            }

            // ApplySetting runs for every change that is not undone by the lock branch.
            this.ApplySetting();
        }

        /// <summary>
        /// 設定が変更された。
        /// </summary>
        private void InputValue_Changed(object sender, System.EventArgs e)
        {
            // Shared by the prompt checkbox, whose change is applied straight away.
            this.ApplySetting();
        }

        /// <summary>
        /// 既定値に設定押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetasDefault_Click(object sender, System.EventArgs e)
        {
            //クイック一覧でだされたものをデフォルトに設定する
            if (this.lvwWorktypeList.SelectedItems.Count != 1)
            {
                // MultiSelect is off, so this returns only when nothing is selected.
                return;
            }
            // The selected index becomes the default. In DM mode this also checks that item.
            this.SetDefaultWorktypeID(this.lvwWorktypeList.SelectedItems[0].Index);
            this.ApplySetting();
        }

        /// <summary>
        /// リンクが押下されたら、Authorに遷移する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLinkClickWorkflowWorktype(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Switches the dialog from the device's worktype list page to the workflow's worktype
            // page.
            this.OnChangeCategory(OptionBaseForm.CategoryType.Device.ToString(), DeviceSettingUC.SubCategoryTypeDS5000.WorktypeList.ToString(), OptionBaseForm.CategoryType.Workflow.ToString(), WorkflowSettingUC.SubCategoryType.Worktype.ToString(), null);
        }
        #endregion
    }
}
