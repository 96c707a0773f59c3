/*
 * Edits a device's job data settings: two ten-row grids of author IDs and worktype IDs, each row
 * an enable checkbox plus an ID of up to 16 characters, and a priority spin box. LoadOptions fills
 * the grids from one of two sources. When the parent DeviceSettingUC runs as the customization
 * tool, the source is a DeviceInformationManager record; otherwise it is the CfgDvElmtTmpJobData
 * element of the cached device. WriteBackOptions sends the grid contents back the same way.
 * LoadDataFromDevice and UpdateDataToDevice read and write the same three tables on a live device
 * through classicSystemInfo, inside an AutoCriticalSection. Grid event handlers filter typed IDs,
 * reject duplicates, clear the other boxes when one is checked and call ApplySetting, while
 * ArrangeList removes duplicates and closes gaps before checks and device writes.
 */
using System;
using System.Collections . Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System . Windows . Forms;
using DSS.GUIResourceLib;
using DSS.DeviceOperation;
using OptionManagement;
using System.Diagnostics;
using System.Globalization;

namespace DSS . GUIControlLib.OptionDialog
{
    public partial class DeviceJobDataDetailUC:SettingDetailUC
    {
        /// <summary>
        /// Set once the TextChanged filter has been attached to the author grid's editing control,
        /// so later EditingControlShowing events do not add it a second time.
        /// </summary>
        private bool authorIDTextChangedEvent = false;
        /// <summary>
        /// Same once-only flag for the filter on the worktype grid's editing control.
        /// </summary>
        private bool worktypeIDTextChangeEvent = false;
        /// <summary>
        /// The CfgDvElmtTmpJobData found in cacheDevice.hstElementList by LoadOptions and edited in
        /// place by SetDataToCacheDeviceJobData; null when LoadOptions found none, and then
        /// WriteBackOptions skips the element update.
        /// </summary>
        private CfgDvElmtTmpJobData cacheDeviceJobData = null;
        /// <summary>
        /// Hashtable key of that element, used to store it back. It is not reset when no element is
        /// found, but then cacheDeviceJobData is null and the key is not read.
        /// </summary>
        private string casheElementKey = "";
        /// <summary>
        /// Record fetched from DeviceSettingUC.DeviceInfoManager in customization-tool mode;
        /// LoadOptions shows it in the grids and WriteBackOptions writes the grids into this same
        /// object before handing it back.
        /// </summary>
        private DeviceInformationManager.JobDatabaseWndData jobDatabaseWndDataInfo = null;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceJobDataDetailUC()
        {
            // The designer adds no grid columns or rows; they are built later by SetControls,
            // called from SetEachProfileSettings.
            InitializeComponent();
        }
        #endregion

		#region 設定画面再表示処理
		/// <summary>
		/// 設定画面を再表示
		/// </summary>
		private void SetControls()
		{
			//ラベル名称更新
			lblMessage . Text = Glossary. GetString(2098);
			// Group titles come from the glossary; 1009 also labels the duplicate author ID
			// message in dgrdAuthorID_CellValueChanged.
			grpAuthorID . Text = Glossary. GetString(1009);
			grpWorktype . Text = Glossary. GetString(1174);
			grpPriorityLevel . Text = Glossary. GetString(1132);

            // Columns and rows are rebuilt from scratch on each call, so anything shown before is
            // gone and the grids stay blank until data is loaded again.
            dgrdAuthorID . Columns. Clear();
            dgrdWorktype . Columns. Clear();

            dgrdAuthorID . Rows. Clear();
            dgrdWorktype . Rows. Clear();

            // Column 0 is the enable checkbox and column 1 the ID text; every other method in this
            // class addresses cells by these two indexes.
            DataGridViewCheckBoxColumn chkAuthorID = new DataGridViewCheckBoxColumn();
            chkAuthorID . Width = 30;
            dgrdAuthorID . Columns. Add(chkAuthorID);
            DataGridViewTextBoxColumn txtAuthorID = new DataGridViewTextBoxColumn();
            txtAuthorID . AutoSizeMode = DataGridViewAutoSizeColumnMode. Fill;
            // IDs are capped at 16 characters while typing; the TextChanged filters apply their
            // own checks on top of this limit.
            txtAuthorID . MaxInputLength = 16;
            dgrdAuthorID . Columns. Add(txtAuthorID);

            DataGridViewCheckBoxColumn chkWorktype = new DataGridViewCheckBoxColumn();
            chkWorktype . Width = 30;
            dgrdWorktype . Columns. Add(chkWorktype);
            DataGridViewTextBoxColumn txtWorktype = new DataGridViewTextBoxColumn();
            txtWorktype . AutoSizeMode = DataGridViewAutoSizeColumnMode. Fill;
            txtWorktype . MaxInputLength = 16;
            dgrdWorktype . Columns. Add(txtWorktype);

            // Ten fixed rows per grid bound how many IDs can be shown or saved, since the load
            // methods only fill rows that already exist.
            dgrdAuthorID . Rows. Add( 10 );
            dgrdWorktype . Rows. Add( 10 );
            // Turning off user row adding after Rows.Add drops the blank new-row entry, so
            // Rows.Count is exactly ten and each row index is a real slot.
            dgrdAuthorID . AllowUserToAddRows = false;
            dgrdAuthorID . AllowUserToDeleteRows = false;
            dgrdWorktype . AllowUserToAddRows = false;
            dgrdWorktype . AllowUserToDeleteRows = false;

        }
		#endregion

        #region オーバーライドメソッド

        /// <summary>
        /// 親クラスから保存ボタンが押された時のイベントハンドラ---選択状態を保存
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions ( )
        {
            // Base validation runs first; if it fails nothing is saved and false is returned.
            if (base.WriteBackOptions() == false)
            {
                return false;
            }

            // The type test is exact, so a subclass of DeviceSettingUC takes the option-manager
            // path below instead.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DSS.GUIControlLib.OptionDialog.DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;
                if (deviceSettingUC . IsDeviceCustomizationTool == true)
                {
                    // Grid contents are written into the record LoadOptions fetched; if that
                    // record or any of its tables is null, WriteDeviceInfoData leaves it as it is
                    // and the unchanged record is handed back.
                    WriteDeviceInfoData ( ref jobDatabaseWndDataInfo );
                    // The device name picks the DeviceInfoManager slot that receives the record,
                    // using the same two glossary strings LoadOptions uses to fetch it.
                    if ( DeviceName == Glossary.GetString(2430) )
                    {
                        deviceSettingUC . DeviceInfoManager . SetDS4000JobDatabaseWndData ( jobDatabaseWndDataInfo );
                    }
                    else if ( DeviceName == Glossary.GetString(2431) )
                    {
                        deviceSettingUC . DeviceInfoManager . SetDS3300JobDatabaseWndData ( jobDatabaseWndDataInfo );
                    }
                    else
                    {
                        // Any other device name reports failure without storing anything.
                        return false;
                    }
                    return true;
                }
            }

            // Stays false when there is no cached device or no option manager, so the save counts
            // as failed.
            bool retval = false;

            if (cacheDevice != null)
            {
                if (cacheDeviceJobData != null)
                {
                    // Copies the grids into cacheDeviceJobData, and into a CfgDvElmtBasic if there
                    // is one, before the element is put back.
                    SetDataToCacheDeviceJobData();

                    // The table is read through the property, updated under the key LoadOptions
                    // recorded, and assigned back through the property.
                    Hashtable hstElementListTemp = cacheDevice.hstElementList;
                    hstElementListTemp[casheElementKey] = cacheDeviceJobData;
                    cacheDevice.hstElementList = hstElementListTemp;
                }
                
                if (CacheOptionManager != null)
                {
                    // True only when the option manager returns SET_SUCCEED for the whole device;
                    // the element edits above are already in cacheDevice whether or not this call
                    // succeeds.
                    retval = ((IOptionManager)CacheOptionManager).SetCfgDvDevice(cacheDevice) == Return.SET_SUCCEED;
                }
            }

            return retval;
        }


        /// <summary>
        /// settingUCのデータをCacheDataにセットする
        /// </summary>
        private void SetDataToCacheDeviceJobData()
        {
            // Both the cached device and its job data element are required; if either is null,
            // nothing is changed.
            if (cacheDevice == null)
            {
                return;
            }
            if (cacheDeviceJobData == null)
            {
                return;
            }

            //共通情報データを取得
            CfgDvElmtBasic cfgDvElmtBasic = null;
            string cfgDvElmtBasicKey = "";
            // The first CfgDvElmtBasic entry is used. If there is none, the key stays an empty
            // string and nothing is written back below.
            foreach (DictionaryEntry entry in cacheDevice.hstElementList)
            {
                // Exact type comparison, so a subclass of CfgDvElmtBasic is not picked.
                if (entry.Value.GetType() == typeof(CfgDvElmtBasic))
                {
                    cfgDvElmtBasic = (CfgDvElmtBasic)entry.Value;
                    cfgDvElmtBasicKey = entry.Key.ToString();
                    break;
                }
            }

            //Author ID
            ArrayList arrAuthorIdList = new ArrayList();
            // Rows with null or empty text are skipped, so the list keeps the filled rows in grid
            // order with gaps closed. Example: rows A (checked), empty, B give [A enabled, B
            // disabled].
            for (int i = 0; i < dgrdAuthorID.Rows.Count; i++)
            {
                if (dgrdAuthorID.Rows[i].Cells[1].Value != null && !string.IsNullOrEmpty(dgrdAuthorID.Rows[i].Cells[1].Value.ToString()))
                {
                    CfgDvId cfgDvId = new CfgDvId();
                    cfgDvId.strId = dgrdAuthorID.Rows[i].Cells[1].Value.ToString();

                    // A null checkbox value counts as unchecked.
                    if (dgrdAuthorID.Rows[i].Cells[0].Value != null && ((bool)dgrdAuthorID.Rows[i].Cells[0].Value) == true)
                    {
                        cfgDvId.uiIdEnable = BoolToUint(true);

                        //cfgDvElmtBasicの方が古ければ上書きする
                        if (cfgDvElmtBasic != null && cfgDvElmtBasic.strAuthorID != dgrdAuthorID.Rows[i].Cells[1].Value.ToString())
                        {
                            // A checked row whose ID differs from the basic element's author ID
                            // replaces that ID and zeroes its transfer value; if several rows are
                            // checked, the last checked row wins.
                            cfgDvElmtBasic.uiAuthorIDTransferValue = 0;
                            cfgDvElmtBasic.strAuthorID = dgrdAuthorID.Rows[i].Cells[1].Value.ToString();
                        }
                    }
                    else
                    {
                        cfgDvId.uiIdEnable = BoolToUint(false);
                    }
                    arrAuthorIdList.Add(cfgDvId);
                }
            }

            // The list transfer value is zeroed only when no list was stored or the new list
            // differs in length, order, ID text or enable flag.
            if (CompareCfgDvIdList(cacheDeviceJobData.arrAuthorIdList, arrAuthorIdList) == false)
            {
                cacheDeviceJobData.uiAuthorIdListTransferValue = 0;
            }
            // The new list always replaces the stored one, even when the two are equal.
            cacheDeviceJobData.arrAuthorIdList = arrAuthorIdList;

            //Worktype
            ArrayList arrWorkTypeIdList = new ArrayList();
            // Worktypes follow the same rules as author IDs, but no field of the basic element is
            // touched.
            for (int i = 0; i < dgrdWorktype.Rows.Count; i++)
            {
                if (dgrdWorktype.Rows[i].Cells[1].Value != null && !string.IsNullOrEmpty(dgrdWorktype.Rows[i].Cells[1].Value.ToString()))
                {
                    CfgDvId cfgDvId = new CfgDvId();
                    cfgDvId.strId = dgrdWorktype.Rows[i].Cells[1].Value.ToString();

                    if (dgrdWorktype.Rows[i].Cells[0].Value != null && ((bool)dgrdWorktype.Rows[i].Cells[0].Value) == true)
                    {
                        cfgDvId.uiIdEnable = BoolToUint(true);
                    }
                    else
                    {
                        cfgDvId.uiIdEnable = BoolToUint(false);
                    }
                    arrWorkTypeIdList.Add(cfgDvId);
                }
            }

            if (CompareCfgDvIdList(cacheDeviceJobData.arrWorkTypeIdList, arrWorkTypeIdList) == false)
            {
                cacheDeviceJobData.uiWorkTypeIdListTransferValue = 0;
            }
            cacheDeviceJobData.arrWorkTypeIdList = arrWorkTypeIdList;

            // Priority uses the same pattern: a changed value zeroes its transfer value. The spin
            // box range is 0 to 15.
            if (cacheDeviceJobData.uiPriorityLevel != (uint)updwnPriorityLevel.Value)
            {
                cacheDeviceJobData.uiPriorityLevelTransferValue = 0;
            }
            cacheDeviceJobData.uiPriorityLevel = (uint)updwnPriorityLevel.Value;

            // This runs only when a basic element was found.
            if (cfgDvElmtBasic != null)
            {
                Hashtable hstElementListTemp = cacheDevice.hstElementList;
                hstElementListTemp[cfgDvElmtBasicKey] = cfgDvElmtBasic;
                cacheDevice.hstElementList = hstElementListTemp;
            }
        }

        /// <summary>
        /// Order-sensitive comparison of two CfgDvId lists. It returns false when the stored list
        /// is null, when the counts differ, or at the first index where strId or uiIdEnable differ,
        /// so [A,B] against [B,A] is false. guiList is always built by the caller.
        /// </summary>
        private bool CompareCfgDvIdList(ArrayList cacheList, ArrayList guiList)
        {
            if (cacheList == null)
            {
                return false;
            }

            if (cacheList . Count != guiList . Count)
            {
                return false;
            }

            for (int i = 0; i < cacheList . Count; i++)
            {
                if (((CfgDvId)cacheList[i]).strId != ((CfgDvId)guiList[i]).strId)
                {
                    return false;
                }
                if (((CfgDvId)cacheList[i]).uiIdEnable != ((CfgDvId)guiList[i]).uiIdEnable)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
		/// 各オプション別設定を行う
		/// </summary>
		protected override void SetEachProfileSettings()
		{
			//設定画面再表示処理
			SetControls();
		}

		/// <summary>
		/// メインフォームのeSetting[]からオプションの読込
		/// </summary>
		protected override void LoadOptions()
		{
			// The loading flag is raised for the whole load and lowered again on every return
			// path.
			_blnDataLoading = true;

            // Cleared first so that a device without a job data element makes WriteBackOptions
            // skip the element update rather than reuse the previous device's element.
            cacheDeviceJobData = null;

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DSS.GUIControlLib.OptionDialog.DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;
                if (deviceSettingUC.IsDeviceCustomizationTool == true)
                {
                    // An unknown device name loads nothing and leaves jobDatabaseWndDataInfo as it
                    // was.
                    if (DeviceName == Glossary.GetString(2430))
                    {
                        deviceSettingUC.DeviceInfoManager.GetDS4000JobDatabaseWndData ( out jobDatabaseWndDataInfo );
                        LoadDeviceInfoData ( jobDatabaseWndDataInfo );
                    }
                    else if (DeviceName == Glossary.GetString(2431))
                    {
                        deviceSettingUC.DeviceInfoManager.GetDS3300JobDatabaseWndData ( out jobDatabaseWndDataInfo );
                        LoadDeviceInfoData ( jobDatabaseWndDataInfo );
                    }
                    // This path returns without calling base.LoadOptions, as does the
                    // missing-device path below.
                    _blnDataLoading = false;
                    return;
                }
            }

            if (cacheDevice == null)
            {
                _blnDataLoading = false;
                return;
            }

            // Takes the first CfgDvElmtTmpJobData in the table's enumeration order, which for a
            // Hashtable is not insertion order.
            foreach (DictionaryEntry entry in cacheDevice.hstElementList)
            {
                if (entry.Value.GetType() == typeof(CfgDvElmtTmpJobData))
                {
                    cacheDeviceJobData = (CfgDvElmtTmpJobData)entry.Value;
                    casheElementKey = entry.Key.ToString();
                    break;
                }
            }

            if (cacheDeviceJobData != null)
            {
                SetDataFromCacheDeviceJobData();
            }
            else
            {
                // Without the element the grids keep whatever they held, and only an error is
                // logged.
                Log.Output(Log.LogType.Error , "DeviceJobDataDetailUC", "LoadOptions", string . Format ( "OptionManagerに/Device/{0}/ElementType=11のXML情報がない" , DeviceName ));
            }

			// The flag is lowered before base.LoadOptions runs.
			_blnDataLoading = false;

			base.LoadOptions();


		}

        /// <summary>
        /// CacheDataをGUIにセットする
        /// </summary>
        private void SetDataFromCacheDeviceJobData()
        {
            if (cacheDevice != null && cacheDeviceJobData != null)
            {

                //Author ID
                for (int i = 0; i < dgrdAuthorID.Rows.Count; i++)
                {
                    // Only as many stored IDs as there are rows (ten) are shown; the remaining
                    // rows are blanked and unchecked so nothing from an earlier load is left.
                    if (i < cacheDeviceJobData.arrAuthorIdList.Count)
                    {
                        CfgDvId cfgDvId = (CfgDvId)cacheDeviceJobData.arrAuthorIdList[i];

                        // Stored IDs go through the same checker used for typed text, with cursor
                        // position 0, and the checked result is shown instead of the raw value.
                        DSS.UtilityLib.StringCheck.CheckStringResult retFlg = DSS.UtilityLib.StringCheck.CheckAuthorIDString(cfgDvId.strId, 0);
                        // Each assignment raises CellValueChanged, so the duplicate check and
                        // ApplySetting also run during loading.
                        dgrdAuthorID.Rows[i].Cells[1].Value = retFlg.resultCheckStr;

                        // Setting a box to true makes the CellValueChanged handler clear the other
                        // boxes, so if several stored IDs are enabled, the last one loaded stays
                        // checked.
                        if (UintToBool(cfgDvId . uiIdEnable))
                        {
                            dgrdAuthorID.Rows[i].Cells[0].Value = true;
                        }
                        else
                        {
                            dgrdAuthorID.Rows[i].Cells[0].Value = false;
                        }
                    }
                    else
                    {
                        dgrdAuthorID.Rows[i].Cells[0].Value = false;
                        dgrdAuthorID.Rows[i].Cells[1].Value = "";
                    }
                }

                //Worktype
                for (int i = 0; i < dgrdWorktype.Rows.Count; i++)
                {
                    if (i < cacheDeviceJobData.arrWorkTypeIdList.Count)
                    {
                        CfgDvId cfgDvId = (CfgDvId)cacheDeviceJobData.arrWorkTypeIdList[i];

                        DSS.UtilityLib.StringCheck.CheckStringResult retFlg = DSS.UtilityLib.StringCheck.CheckWorktypeIDString(cfgDvId.strId, 0);
                        dgrdWorktype.Rows[i].Cells[1].Value = retFlg.resultCheckStr;

                        if (UintToBool(cfgDvId . uiIdEnable))
                        {
                            dgrdWorktype.Rows[i].Cells[0].Value = true;
                        }
                        else
                        {
                            dgrdWorktype.Rows[i].Cells[0].Value = false;
                        }
                    }
                    else
                    {
                        dgrdWorktype.Rows[i].Cells[0].Value = false;
                        dgrdWorktype.Rows[i].Cells[1].Value = "";
                    }
                }

                //Priority
                updwnPriorityLevel.Value = cacheDeviceJobData.uiPriorityLevel;
            }
        }

        /// <summary>
        /// Shows an error and blocks saving when a grid has IDs but none checked; CheckUpdateData
        /// also reorders the grids and removes duplicate IDs as a side effect.
        /// </summary>
        protected override bool CheckForLack()
        {
            // AuthorIDのリストとWorktypeIDのリストに有効な項目がない場合、MessageBoxで表示して戻る
            bool authorExist = CheckUpdateData(true);
            if (authorExist == false)
            {
                return false;
            }

            return base.CheckForLack();
        }

        /// <summary>
        /// Adds no checks of its own.
        /// </summary>
        protected override bool CheckValue()
        {
            //最终返回正常保存结果
            return base.CheckValue();
        }

        #endregion

        #region Authorリスト、WorkTypeリスト設定 関数オーバーライド
        /// <summary>
        /// Copies the grids into a JobDatabaseWndData record in place: both ID lists, the checked
        /// row index in each, the checked worktype text and the priority. If the record or any of
        /// its tables is null, it returns without changes.
        /// </summary>
        private void WriteDeviceInfoData ( ref DeviceInformationManager.JobDatabaseWndData jobDatabaseWnd )
        {
            if ( jobDatabaseWnd == null || jobDatabaseWnd . authorTable == null || jobDatabaseWnd . JobDataInfo == null || jobDatabaseWnd . worktypeTable == null )
            {
                return;
            }
            List<string> authorIdList = new List<string>();

                // Collection stops at the first empty row, so IDs below a gap are dropped: rows A,
                // empty, B give just [A] with entry count 1. ArrangeList closes such gaps, but it
                // is not called here.
                for ( int i = 0; i < dgrdAuthorID . Rows . Count; i++ )
                {
                    if(!( dgrdAuthorID . Rows[i].Cells[1].Value != null 
                        && dgrdAuthorID . Rows[i].Cells[1].Value . ToString () != "" ))
                        break;

                    authorIdList . Add ( dgrdAuthorID . Rows[i].Cells[1].Value . ToString () );
                }

                // The entry count equals the list length and bounds the search for the checked row
                // below.
                jobDatabaseWnd . authorTable . authorIDEntry = (ushort)authorIdList . Count;
                jobDatabaseWnd . authorTable . authorIDList = authorIdList . ToArray ();

            jobDatabaseWnd . JobDataInfo . authorIDNumber = 255; // No Set
            // Only rows within the entry count are searched, and a later checked row overwrites an
            // earlier one, so the stored index is the last checked filled row.
            for ( int i = 0; i < dgrdAuthorID . Rows . Count && i < jobDatabaseWnd . authorTable . authorIDEntry; i++ )
            {
                if ( dgrdAuthorID . Rows[i].Cells[0].Value != null && ( bool )dgrdAuthorID . Rows[i].Cells[0].Value == true )
                {
                    // The row index is stored as a byte; with ten rows it is at most 9.
                    jobDatabaseWnd . JobDataInfo . authorIDNumber = (byte)i;
                }
            }

            // Worktypes are collected with the same stop-at-first-empty-row rule.
            List<string> workTypeIdList = new List<string>();
                for ( int i = 0; i < dgrdWorktype . Rows . Count; i++ )
                {
                    if(!( dgrdWorktype . Rows[i].Cells[1].Value != null 
                        && dgrdWorktype . Rows[i].Cells[1].Value . ToString () != "" ))
                        break;

                    workTypeIdList . Add ( dgrdWorktype . Rows[i].Cells[1].Value . ToString () );
                }

                jobDatabaseWnd . worktypeTable . workTypeIDEntry = (ushort)workTypeIdList . Count;
                jobDatabaseWnd . worktypeTable . workTypeIDList = workTypeIdList . ToArray ();

            jobDatabaseWnd . JobDataInfo . workTypeIDNumber = 255; // No Set
            for ( int i = 0; i < dgrdWorktype . Rows . Count && i < jobDatabaseWnd . worktypeTable . workTypeIDEntry; i++ )
            {
                if ( dgrdWorktype . Rows[i].Cells[0].Value != null && ( bool )dgrdWorktype . Rows[i].Cells[0].Value == true )
                {
                    jobDatabaseWnd . JobDataInfo . workTypeIDNumber = (byte)i;
                    if ( dgrdWorktype . Rows[i].Cells[1] != null )
                    {
                        // The checked worktype's text is also copied into the job info; with no
                        // checked row the previous workTypeID is kept.
                        jobDatabaseWnd . JobDataInfo . workTypeID = dgrdWorktype . Rows[i].Cells[1].Value . ToString ();
                    }
                }
            }

            // A stored priority of 250 is kept as is, and then the spin box value is not written.
            if ( jobDatabaseWnd . JobDataInfo . priorityLevel != 250 )
            {
                jobDatabaseWnd . JobDataInfo . priorityLevel = (byte)updwnPriorityLevel . Value;
            }
        }

        /// <summary>
        /// Fills the grids from a JobDatabaseWndData record; if the record or any of its tables is
        /// null, the grids are not touched.
        /// </summary>
        private void LoadDeviceInfoData ( DeviceInformationManager.JobDatabaseWndData jobDatabaseWnd )
        {
            if ( jobDatabaseWnd == null || jobDatabaseWnd . authorTable == null || jobDatabaseWnd . JobDataInfo == null || jobDatabaseWnd . worktypeTable == null )
            {
                return;
            }
            // Open edits are ended before the cells are rewritten.
            dgrdAuthorID . EndEdit ();
            dgrdWorktype . EndEdit ();

            for ( int i = 0; i < dgrdAuthorID.Rows.Count; i++ )
            {
                dgrdAuthorID . Rows[i].Cells[1].Value = "";
            }

            for ( int i = 0; i < dgrdWorktype.Rows.Count; i++ )
            {
                dgrdWorktype . Rows[i].Cells[1].Value = "";
            }

            // The first authorIDEntry rows receive the table's IDs and the rest are blanked;
            // entries past the tenth row are not shown.
            for ( int i = 0; i < dgrdAuthorID.Rows.Count; i++ )
            {
                if ( i < jobDatabaseWnd . authorTable . authorIDEntry )
                {
                    dgrdAuthorID . Rows[i].Cells[1].Value = jobDatabaseWnd . authorTable . authorIDList[i];
                }
                else
                {
                    dgrdAuthorID . Rows[i].Cells[1].Value = "";
                }
            }

            int authorIDIndex;
            // 255 means no selection and becomes -1, which matches no row, so every box is
            // unchecked; otherwise only the row at that index is checked. Example: authorIDNumber
            // 2 checks row 2 only.
            if ( jobDatabaseWnd . JobDataInfo . authorIDNumber == 255 )
            {
                authorIDIndex = -1;
            }
            else
            {
                authorIDIndex = jobDatabaseWnd . JobDataInfo . authorIDNumber;
            }
            for ( int i = 0; i < dgrdAuthorID . Rows . Count; i++ )
            {
                if ( authorIDIndex == i )
                {
                    dgrdAuthorID . Rows[i].Cells[0].Value = true;
                }
                else
                {
                    dgrdAuthorID . Rows[i].Cells[0].Value = false;
                }
            }

            // Worktype IDs and their selection are loaded by the same rules.
            for ( int i = 0; i < dgrdWorktype . Rows . Count; i++ )
            {
                if ( i < jobDatabaseWnd . worktypeTable . workTypeIDEntry )
                {
                    dgrdWorktype . Rows[i].Cells[1].Value = jobDatabaseWnd . worktypeTable . workTypeIDList[i];
                }
                else
                {
                    dgrdWorktype . Rows[i].Cells[1].Value = "";
                }
            }

            int worktypeIDIndex;
            if ( jobDatabaseWnd . JobDataInfo . workTypeIDNumber == 255 )
            {
                worktypeIDIndex = -1;
            }
            else
            {
                worktypeIDIndex = jobDatabaseWnd . JobDataInfo . workTypeIDNumber;
            }
            for ( int i = 0; i < dgrdWorktype . Rows . Count; i++ )
            {
                if ( worktypeIDIndex == i )
                {
                    dgrdWorktype . Rows[i].Cells[0].Value = true;
                }
                else
                {
                    dgrdWorktype . Rows[i].Cells[0].Value = false;
                }
            }

            // A priority of 250 leaves the spin box at its current value, matching
            // WriteDeviceInfoData.
            if ( jobDatabaseWnd . JobDataInfo . priorityLevel != 250 )
            {
                updwnPriorityLevel . Value = jobDatabaseWnd . JobDataInfo . priorityLevel;
            }
        }
        #endregion

        #region 格納したリストの整理 関数
        /// <summary>
        /// Removes duplicate IDs and closes gaps in both grids; CheckUpdateData relies on this so
        /// that row 0 shows whether a list is empty.
        /// </summary>
        private void ArrangeAllList()
        {
            ArrangeList(dgrdAuthorID);
            ArrangeList(dgrdWorktype);
        }

        private void ArrangeList(DataGridView dataGridControl)
        {
            // Ends the current edit so the text being typed takes part in the comparison.
            dataGridControl.EndEdit();

            // Each row from the bottom up is compared with every row above it; a non-empty ID
            // already present higher up is cleared and unchecked, so the topmost copy stays.
            // Example: A, B, A clears row 2. CompareTo uses the current culture's comparison.
            for (int i = dataGridControl.Rows.Count - 1; i > 0; i--)
            {
                for (int j = 0; j < i; j++)
                {
                    string firstData = "";
                    if (dataGridControl.Rows[i].Cells[1].Value != null)
                    {
                        firstData = dataGridControl.Rows[i].Cells[1].Value.ToString();
                    }
                    string secondData = "";
                    if (dataGridControl.Rows[j].Cells[1].Value != null)
                    {
                        secondData = dataGridControl.Rows[j].Cells[1].Value.ToString();
                    }
                    if (firstData != "" && firstData.CompareTo(secondData) == 0)
                    {
                        Trace.WriteLine("*** Remove Same ID : " + i.ToString() + ", " + firstData);
                        dataGridControl.Rows[i].Cells[1].Value = "";
                        if ( dataGridControl . Rows[i].Cells[0].Value != null && ( bool )dataGridControl . Rows[i].Cells[0].Value )
                        {
                            dataGridControl . Rows[i].Cells[0].Value = false;
                        }
                    }
                }
            }

            // j2 ends as the index of the first empty row after rows are moved up, or as the row
            // count when no row is empty; rows from there on are unchecked at the end.
            int j2 = 0;

            int i2 = 0;
            // Each empty row pulls up the next filled row below it, moving its text and, if set,
            // its check. Example: empty, A (checked), empty, B becomes A (checked), B, empty,
            // empty, with j2 = 2.
            while (i2 < dataGridControl.Rows.Count)
            {
                if (dataGridControl.Rows[i2].Cells[1].Value == null || dataGridControl.Rows[i2].Cells[1].Value.ToString() == "")
                {
                    int k;
                    for (k = i2 + 1; k < dataGridControl.Rows.Count; k++)
                    {
                        if (dataGridControl.Rows[k].Cells[1].Value != null && dataGridControl.Rows[k].Cells[1].Value.ToString() != "")
                        {
                            Trace.WriteLine("*** " + i2.ToString() + " : " + k.ToString() + " , " + dataGridControl.Rows[k].Cells[1].Value.ToString());
                            string authorIDText = dataGridControl.Rows[k].Cells[1].Value.ToString();
                            dataGridControl.Rows[k].Cells[1].Value = "";
                            dataGridControl.Rows[i2].Cells[1].Value = authorIDText;

                            if ( dataGridControl . Rows[k].Cells[0].Value != null && (bool)dataGridControl.Rows[k].Cells[0].Value)
                            {
                                dataGridControl . Rows[i2].Cells[0].Value = true;
                                dataGridControl . Rows[k].Cells[0].Value = false;
                            }
                            break;
                        }
                    }
                    // No filled row remains below, so nothing more can move up.
                    if (k == dataGridControl.Rows.Count)
                    {
                        break;
                    }
                }
                i2++;
                j2 = i2;
            }

            // Empty trailing rows never keep a check, so a check on its own does not count as a
            // selected ID in CheckUpdateData.
            for (int i = j2; i < dataGridControl.Rows.Count; i++)
            {
                if ( dataGridControl . Rows[i].Cells[0].Value != null && ( bool )dataGridControl . Rows[i].Cells[0].Value )
                {
                    dataGridControl . Rows[i].Cells[0].Value = false;
                }
            }
        }

        #endregion

        #region デバイスより取得設定 関数オーバーライド
        //=============================================================
        // デバイスより取得設定  関数オーバーライド
        //=============================================================
        /// <summary>
        /// デバイスからjobdataInfo, authorIDInfo, worktypeIDInfoを取得
        /// </summary>
		/// <param name="jobDataInfo">JobDatabaseInfo取得用</param>
		/// <param name="authorIDInfo">AuthorIDTable取得用</param>
		/// <param name="worktypeIDInfo">WorkTypeIDTable取得用</param>
        /// <returns>取得できたらTrue、取得できない場合はFalse</returns>
        private bool GetDeviceInformation(Device targetDevice, out JobDatabaseInfo jobDataInfo, out AuthorIDTable authorIDInfo, out WorkTypeIDTable worktypeIDInfo)
        {
            // Outputs are set to null first so they have a defined value on every early return.
            jobDataInfo = null;
            authorIDInfo = null;
            worktypeIDInfo = null;

            //取得する
            using (AutoCriticalSection autoCS = new AutoCriticalSection(targetDevice, DeviceObjectKind.Storage))
            {
                // If the critical section is not available, or any link in the chain down to
                // classicSystemInfo is missing, nothing is read and false is returned.
                if (autoCS.IsEnable() == false)
                {
                    return false;
                }
                if (targetDevice.storageDev.odiDev == null)
                {
                    return false;
                }
                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return false;
                }
                if (targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo == null)
                {
                    return false;
                }

                // All three reads are tried even if an earlier one fails; any failure makes the
                // result false, while outputs of successful reads stay set.
                bool retVal = true;
                ResultCode ret = ResultCode.SUCCESS;

                Log.Output(Log.LogType.Info, "DeviceJobDataDetailUC", "GetDeviceInformation", "Template - JobData情報のJobDataをデバイスから取得する");
                ret = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetJobDatabaseInfo(out jobDataInfo);
                if (ret != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceJobDataDetailUC", "GetDeviceInformation", "Template - JobData情報のJobDataの取得に失敗");
                    retVal = false;
                }

                Log.Output(Log.LogType.Info, "DeviceJobDataDetailUC", "GetDeviceInformation", "Template - JobData情報のAuthorIDをデバイスから取得する");
                ret = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetAuthorIDTable(out authorIDInfo);
                if (ret != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceJobDataDetailUC", "GetDeviceInformation", "Template - JobData情報のAuthorIDの取得に失敗");
                    retVal = false;
                }

                Log.Output(Log.LogType.Info, "DeviceJobDataDetailUC", "GetDeviceInformation", "Template - JobData情報のWorktypeIDをデバイスから取得する");
                ret = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetWorkTypeIDTable(out worktypeIDInfo);
                if (ret != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceJobDataDetailUC", "GetDeviceInformation", "Template - JobData情報のWorktypeIDの取得に失敗");
                    retVal = false;
                }

                // Returning inside the using block still disposes the critical section.
                return retVal;
            }
        }

        /// <summary>
        /// デバイスよりセッティングデータを取得
        /// </summary>
		public void LoadDataFromDevice(Device targetDevice)
        {
            JobDatabaseInfo jobDataInfo;
            AuthorIDTable authorIDInfo;
            WorkTypeIDTable worktypeIDInfo;

            //デバイスから情報を取得
            bool retGA = GetDeviceInformation(targetDevice, out jobDataInfo, out authorIDInfo, out worktypeIDInfo);
            if (retGA == false)
            {
                return; //取得できない、前回の情報で上書きするため、ここで設定を抜ける 
            }
            // The device data is copied with Clone into a new record that is shown in the grids;
            // this record is not stored in jobDatabaseWndDataInfo.
            DeviceInformationManager.JobDatabaseWndData jobDatabaseWnd = new DeviceInformationManager.JobDatabaseWndData();
            jobDatabaseWnd . JobDataInfo = (JobDatabaseInfo)jobDataInfo.Clone();
            jobDatabaseWnd . authorTable = (AuthorIDTable)authorIDInfo.Clone();
            jobDatabaseWnd . worktypeTable = (WorkTypeIDTable)worktypeIDInfo.Clone();
            // Filling the grids comes before WriteBackOptions, so the saved settings are the
            // values read from the device; WriteBackOptions's result is not checked.
            LoadDeviceInfoData ( jobDatabaseWnd );

            //取得して来たデータをセッティングデータとして、プロフィールに保存しておく
            WriteBackOptions();
        }
		#endregion

        #region デバイスへ設定設定 関数オーバーライド
        //=============================================================
        // デバイスへ設定設定  関数オーバーライド
        //=============================================================
        
        /// <summary>
        /// セッティングデータをデバイスに設定
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // Reorders the grids and checks for a checked entry without showing any messages; a
            // failed check reports a single NoUpdate result with an empty name.
            if (CheckUpdateData(false) == false)
            {
                List<DeviceSettingResult.DeviceUpdateResult> results = new List<DeviceSettingResult.DeviceUpdateResult>();
                DeviceSettingResult.DeviceUpdateResult result = new DeviceSettingResult.DeviceUpdateResult("", DeviceSettingResult.DeviceUpdateResult.UpdateResult.NoUpdate);
                results.Add(result);
                return results.ToArray();
            }            

            JobDatabaseInfo jobDataInfo;
            AuthorIDTable authorIDInfo;
            WorkTypeIDTable worktypeIDInfo;

            //デバイスから情報を取得
            bool retGA = GetDeviceInformation(targetDevice, out jobDataInfo, out authorIDInfo, out worktypeIDInfo);
            // A failed device read returns null instead of a result array, as do the later paths.
            if (retGA == false)
            {
                return null;
            }
            // The grids are written over a copy of the current device data, so fields the grids do
            // not cover keep the device's values.
            DeviceInformationManager.JobDatabaseWndData jobDatabaseWnd = new DeviceInformationManager.JobDatabaseWndData();
            jobDatabaseWnd . JobDataInfo = (JobDatabaseInfo)jobDataInfo.Clone();
            jobDatabaseWnd . authorTable = (AuthorIDTable)authorIDInfo.Clone();
            jobDatabaseWnd . worktypeTable = (WorkTypeIDTable)worktypeIDInfo.Clone();

            //GUIから設定
            WriteDeviceInfoData ( ref jobDatabaseWnd );

            // The firmware version is checked only for the device named by glossary string 2430.
            if ( DeviceName == Glossary.GetString(2430) )
            {
                string controlPanelBindingFirmwareVersion = "";
                string plcVersion = "";
                // If the version cannot be read, the underscore check is skipped.
                ResultCode resultCode = targetDevice.GetVersion( out controlPanelBindingFirmwareVersion, out plcVersion );
                if ( resultCode == ResultCode.SUCCESS )
                {
                    // The version is parsed with the invariant culture; text it cannot parse skips
                    // the check. For example "1.08" is below 1.09 and triggers the underscore check.
                    double plcVersionNum;
                    if ( double.TryParse ( controlPanelBindingFirmwareVersion , NumberStyles.Float , CultureInfo.InvariantCulture , out plcVersionNum ) && plcVersionNum < 1.09 )
                    {
                        bool derive = false;
                        // Any author ID containing an underscore blocks the whole update on older
                        // firmware, with an error message and a NoUpdate result.
                        for ( int index = 0; index < jobDatabaseWnd . authorTable . authorIDList . Length; index++ )
                        {
                            int authorIndex = jobDatabaseWnd . authorTable . authorIDList[index] . IndexOf ( '_' );
                            if ( authorIndex >= 0 )
                            {
                                derive = true;
                                break;
                            }
                        }
                        if ( derive == true )
                        {
                            MessageBox.Show ( Glossary.GetString(3321) , Glossary.GetString(1038) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                            List<DeviceSettingResult.DeviceUpdateResult> results = new List<DeviceSettingResult.DeviceUpdateResult>();
                            DeviceSettingResult.DeviceUpdateResult result = new DeviceSettingResult.DeviceUpdateResult("", DeviceSettingResult.DeviceUpdateResult.UpdateResult.NoUpdate);
                            results.Add(result);
                            return results.ToArray();
                        }
                    }
                }
            }

            //デバイスに設定する
            ResultCode ret = ResultCode.SUCCESS;
            // A second critical section is taken for the writes; if it is not available, an error
            // is logged and null is returned.
            using (AutoCriticalSection autoCS = new AutoCriticalSection(targetDevice, DeviceObjectKind.Storage))
            {
                if (autoCS.IsEnable() == false)
                {
                    Log.Output(Log.LogType.Error, "DeviceJobDataDetailUC", "UpdateDataToDevice", "Template - デバイスが存在しない");
                    return null;
                }

                Log.Output(Log.LogType.Info, "DeviceJobDataDetailUC", "UpdateDataToDevice", "Template - JobData情報のJobDataをデバイスに設定する");

                // Write failures are only logged; the remaining writes still run, and the method
                // returns null whatever the outcome.
                ret = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetAuthorIDTable(jobDatabaseWnd.authorTable, option);
                if (ret != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceJobDataDetailUC", "UpdateDataToDevice", "Template - JobData情報のJobDataの設定に失敗");
                }

                Log.Output(Log.LogType.Info, "DeviceJobDataDetailUC", "UpdateDataToDevice", "Template - JobData情報のAuthorIDをデバイスに設定する");

                ret = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetWorkTypeIDTable(jobDatabaseWnd.worktypeTable, option);
                if (ret != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceJobDataDetailUC", "UpdateDataToDevice", "Template - JobData情報のAuthorIDの設定に失敗");
                }

                // Flush runs only with UpdateOption.All, after the two table writes and before the
                // job info write.
                if ( option == UpdateOption.All )
                {
                    targetDevice.Flush();
                }

                Log.Output(Log.LogType.Info, "DeviceJobDataDetailUC", "UpdateDataToDevice", "Template - JobData情報のWorktypeIDをデバイスに設定する");

                // The job info, whose author and worktype numbers are indexes into the two tables,
                // is written last.
                ret = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetJobDatabaseInfo(jobDatabaseWnd.JobDataInfo, option);
                if (ret != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceJobDataDetailUC", "UpdateDataToDevice", "Template - JobData情報のWorktypeIDの設定に失敗");
                }

            }
            return null;        
        }
        #endregion

        #region 情報更新共通処理
        //=============================================================
        // 情報更新共通処理  関数
        //=============================================================

        /// <summary>
        /// AuthorIDTable、WorkTypeIDTableの情報を取得、または設定する場合の先頭の確認
        /// </summary>
		/// <param name="showErrMessage">Messageの表示を行うかどうか</param>
        /// <returns>できる場合True、出来ない場合False</returns>
        private bool CheckUpdateData ( bool showErrMessage )
        {
            //対象チェック
            ArrangeAllList();//アレンジリスト

            // Because ArrangeAllList has closed the gaps, a filled row 0 means the list has at
            // least one ID.
            bool authorExist = false;
            bool worktypeExist = false;

            if (dgrdAuthorID.Rows[0].Cells[1].Value != null && dgrdAuthorID.Rows[0].Cells[1].Value.ToString() != "")
            {
                authorExist = true;
            }
            if (dgrdWorktype.Rows[0].Cells[1].Value != null && dgrdWorktype.Rows[0].Cells[1].Value.ToString() != "")
            {
                worktypeExist = true;
            }

            bool authorEnable = false;
            bool worktypeEnable = false;

            // Checked boxes are looked for only when IDs exist; after ArrangeList only filled rows
            // can be checked.
            if (authorExist == true)
            {
                for (int i = 0; i < dgrdAuthorID.Rows.Count; i++)
                {
                    if (dgrdAuthorID.Rows[i].Cells[0].Value != null && (bool)dgrdAuthorID.Rows[i].Cells[0].Value)
                    {
                        authorEnable = true;
                    }
                }
            }
            if (worktypeExist == true)
            {
                for (int i = 0; i < dgrdWorktype.Rows.Count; i++)
                {
                    if (dgrdWorktype.Rows[i].Cells[0].Value != null && (bool)dgrdWorktype.Rows[i].Cells[0].Value)
                    {
                        worktypeEnable = true;
                    }
                }
            }

            // A list with IDs but none checked fails, with authors tested first; an empty list
            // passes. Example: authors A, B with no check give message 2929 when showErrMessage is
            // true and return false without testing worktypes.
            if (authorExist == true && authorEnable == false)
            {
                if (showErrMessage)
                {
                    MessageBox.Show(Glossary.GetString(2929), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            if (worktypeExist == true && worktypeEnable == false)
            {
                if (showErrMessage)
                {
                    MessageBox.Show(Glossary.GetString(2930), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            // Passes when both lists are empty, or when each non-empty list has a checked row.
            return true;
        }
        #endregion

        #region dgrdAuthorID
        /// <summary>
        /// Checkbox cells have no editing control, so this attaches the filter to the text editor
        /// only; the flag keeps it from being attached again when editing starts later.
        /// </summary>
        private void dgrdAuthorID_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgrdAuthorID.EditingControl != null && authorIDTextChangedEvent == false)
            {
                //TexBoxにイベント追加
                dgrdAuthorID.EditingControl.TextChanged += new EventHandler(AuthorIDEditingControl_TextChanged);
                authorIDTextChangedEvent = true; 
            }
        }

        /// <summary>
        /// Filters the author ID being typed: the checker gets the text and cursor position, and if
        /// its result differs, the text and selection are replaced with the checker's values.
        /// </summary>
        private void AuthorIDEditingControl_TextChanged(object sender, EventArgs e)
        {
            if (dgrdAuthorID.EditingControl != null)
            {
                //カーソル位置を保存
                TextBox textTemp = (TextBox)dgrdAuthorID.EditingControl;
                int saveCursor = textTemp.SelectionStart;

                DSS.UtilityLib.StringCheck.CheckStringResult ret = DSS.UtilityLib.StringCheck.CheckAuthorIDString(textTemp.Text, saveCursor);
                // Setting Text raises TextChanged again; the text stops changing once the checker
                // returns it unchanged.
                if (textTemp.Text.CompareTo(ret.resultCheckStr) != 0)
                {
                    textTemp.Text = ret.resultCheckStr; //元の値と違えば、戻りをセットする
                    textTemp.SelectionStart = ret.resultSelectStart;
                    textTemp.SelectionLength = ret.resultSelectLen;
                }
            }
        }

        private void dgrdWorktype_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgrdWorktype.EditingControl != null && worktypeIDTextChangeEvent == false)
            {
                //TexBoxにイベント追加
                dgrdWorktype.EditingControl.TextChanged += new EventHandler(WorktypeIDEditingControl_TextChanged);
                worktypeIDTextChangeEvent = true; 
            }
        }

        /// <summary>
        /// Same filter for worktype IDs, using CheckWorktypeIDString.
        /// </summary>
        private void WorktypeIDEditingControl_TextChanged(object sender, EventArgs e)
        {
            if (dgrdWorktype.EditingControl != null)
            {
                //カーソル位置を保存
                TextBox textTemp = (TextBox)dgrdWorktype.EditingControl;
                int saveCursor = textTemp.SelectionStart;

                DSS.UtilityLib.StringCheck.CheckStringResult ret = DSS.UtilityLib.StringCheck.CheckWorktypeIDString(textTemp.Text, saveCursor);
                if (textTemp.Text.CompareTo(ret.resultCheckStr) != 0)
                {
                    textTemp.Text = ret.resultCheckStr; //元の値と違えば、戻りをセットする
                    textTemp.SelectionStart = ret.resultSelectStart;
                    textTemp.SelectionLength = ret.resultSelectLen;
                }
            }
        }

        /// <summary>
        /// CheckBox値を変更したタイミングでCurrentCellDirtyを確定
        /// 確定した場合、すぐにCellValueChanged実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgrdAuthorID_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Only checkbox edits in column 0 are committed at once; text edits stay open until
            // the cell is left.
            if (dgrdAuthorID.IsCurrentCellDirty == true)
            {
                if (dgrdAuthorID.CurrentCellAddress.X == 0)
                {
                    dgrdAuthorID.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// Runs for both columns whenever a cell value changes, including values set by code.
        /// </summary>
        private void dgrdAuthorID_CellValueChanged( object sender , DataGridViewCellEventArgs e )
        {
            // A null or empty value returns at once, so clearing a cell skips the rest and does
            // not call ApplySetting.
            if ( dgrdAuthorID . Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && 
                ! dgrdAuthorID . Rows[e.RowIndex].Cells[e.ColumnIndex].Value . Equals ( string . Empty ) )
            {
                string checkValue = dgrdAuthorID . Rows[e.RowIndex].Cells[e.ColumnIndex].Value . ToString ();
                // The new value is compared with the ID text of every other row. On a match, error
                // 2885, formatted with the grid's label, is shown and this cell is emptied; that
                // raises this handler again with an empty value, which returns at once.
                for ( int i = 0; i < dgrdAuthorID.RowCount; i++ )
                {
                    if ( i != e.RowIndex && dgrdAuthorID . Rows[i].Cells[1].Value != null && checkValue . Equals ( dgrdAuthorID . Rows[i].Cells[1].Value . ToString () ) )
                    {
                        string messageContent = string . Format ( Glossary . GetString ( 2885 ) , Glossary . GetString ( 1009 ) );
                        MessageBox.Show ( messageContent , Glossary . GetString ( 1009 ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                        dgrdAuthorID . Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string . Empty;
                        return ;
                    }
                }
            }
            else
            {
                return ;
            }

            //用户在一个时间点上，只能选用一个数据，所以如果检查CheckBox发生变化
            //其他的CheckValue置为False
            if ( e . ColumnIndex == 0 && dgrdAuthorID . Rows[e.RowIndex].Cells[0].ValueType == typeof ( bool ) )
            {
                // When a box is set to true, every other checked box in the grid is cleared, so
                // one row stays checked; each cleared box raises this handler again with false,
                // which clears nothing more.
                if ( dgrdAuthorID . Rows[e.RowIndex].Cells[0].Value != null && ( bool )dgrdAuthorID . Rows[e.RowIndex].Cells[0].Value )
                {
                    for ( int i = 0; i < dgrdAuthorID.RowCount; i++ )
                    {
                        if ( i != e.RowIndex && dgrdAuthorID . Rows[i].Cells[0].Value != null && ( bool )dgrdAuthorID . Rows[i].Cells[0].Value )
                        {
                            dgrdAuthorID . Rows[i].Cells[0].Value = false;
                        }
                    }
                }
            }

            // Reached for accepted ID text and for checkbox changes.
            ApplySetting ();
        }
        #endregion

        #region dgrdWorktype
        /// <summary>
        /// CheckBox値を変更したタイミングでCurrentCellDirtyを確定
        /// 確定した場合、すぐにCellValueChanged実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgrdWorktype_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Same immediate commit for the worktype checkboxes.
            if (dgrdWorktype.IsCurrentCellDirty == true)
            {
                if (dgrdWorktype.CurrentCellAddress.X == 0)
                {
                    dgrdWorktype.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// Same duplicate check and single-check rule as the author grid, with 2786 as the message
        /// label.
        /// </summary>
        private void dgrdWorktype_CellValueChanged( object sender , DataGridViewCellEventArgs e )
        {
            if ( dgrdWorktype . Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && 
                ! dgrdWorktype . Rows[e.RowIndex].Cells[e.ColumnIndex].Value . Equals ( string . Empty ) )
            {
                string checkValue = dgrdWorktype . Rows[e.RowIndex].Cells[e.ColumnIndex].Value . ToString ();
                for ( int i = 0; i < dgrdWorktype.RowCount; i++ )
                {
                    if ( i != e.RowIndex && dgrdWorktype . Rows[i].Cells[1].Value != null && checkValue . Equals ( dgrdWorktype . Rows[i].Cells[1].Value . ToString () ) )
                    {
                        string messageContent = string . Format ( Glossary . GetString ( 2885 ) , Glossary . GetString ( 2786 ) );
                        MessageBox.Show ( messageContent , Glossary . GetString ( 2786 ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                        dgrdWorktype . Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string . Empty;
                        return ;
                    }
                }
            }
            else
            {
                return ;
            }

              //用户在一个时间点上，只能选用一个数据，所以如果检查CheckBox发生变化
            //其他的CheckValue置为False
            if ( e . ColumnIndex == 0 && dgrdWorktype . Rows[e.RowIndex].Cells[0].ValueType == typeof ( bool ) )
            {
                if ( dgrdWorktype . Rows[e.RowIndex].Cells[0].Value != null && ( bool )dgrdWorktype . Rows[e.RowIndex].Cells[0].Value )
                {
                    for ( int i = 0; i < dgrdWorktype.RowCount; i++ )
                    {
                        if ( i != e.RowIndex && dgrdWorktype . Rows[i].Cells[0].Value != null && ( bool )dgrdWorktype . Rows[i].Cells[0].Value )
                        {
                            dgrdWorktype . Rows[i].Cells[0].Value = false;
                        }
                    }
                }
            }
            ApplySetting ();
        }
        #endregion

        #region updwnPriorityLevel
        /// <summary>
        /// Runs for typed text as well as arrow-button changes.
        /// </summary>
        private void updwnPriorityLevel_TextChanged ( object sender , EventArgs e )
        {
            ApplySetting ();
        }
        #endregion
    }
}
