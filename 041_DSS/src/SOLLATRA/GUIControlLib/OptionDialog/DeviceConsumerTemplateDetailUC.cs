/*
 * Edits a list of folder names in a one-column grid on a settings panel and keeps them in two
 * places: the template element inside the cached device's element table, and the folder table of a
 * connected device. LoadOptions finds the template element and fills the grid. WriteBackOptions
 * copies every row back into that element and saves the cached device. UpdateDataToDevice pushes
 * the non-blank names to the device, and LoadDataFromDevice reads them back and saves them to the
 * cache. SetControls has to build the rows before any load, because ChangeControlStatus clears the
 * grid and adds fresh empty rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SOLLATRA.GUIResourceLib;
using OptionManagement;
using DSS.GUIControlLib;
using DSS.GUIControlLib.OptionDialog;

namespace SOLLATRA.GUIControlLib.OptionDialog
{
    public partial class DeviceConsumerTemplateDetailUC : SettingDetailUC
    {
        /// <summary>
        /// 最大フォルダ数
        /// </summary>
        private const int FOLDER_COUNT = 10;

        /// <summary>
        /// フォルダの最大バイト数(Pro1)
        /// </summary>
        private const int FOLDER_MAX_BYTE_P1 = 8;

        /// <summary>
        /// デバイスに設定するDataに相当
        /// </summary>
        private CfgDvElmtTemplate _objCfgDvElmtTemplate = null;
        /// <summary>
        /// Key under which LoadOptions found the template element in hstElementList.
        /// WriteBackOptions stores the edited element back under this key, so it is null until a
        /// template has been found.
        /// </summary>
        private string _strHashtableKey = null;

        /// <summary>
        /// TEXT_CONTROL and TEXT_ID are matched by index for SetControlText: the control at
        /// position n gets the glossary text with the id at position n.
        /// </summary>
        private readonly Control[] TEXT_CONTROL = null;
        private readonly int[] TEXT_ID = null;
        private readonly int[] FOLDER_NAME_P1 = null;

        /// <summary>
        /// Byte limit used by the cell-edit check. ChangeControlStatus sets it only for one device
        /// name; otherwise it keeps its earlier value, which is 0 unless set before.
        /// </summary>
        private int _FODLER_MAX_BYTE;

        public DeviceConsumerTemplateDetailUC()
        {
            InitializeComponent();
            // These readonly arrays are filled after InitializeComponent because grpFolderName
            // exists only once that has run.
            TEXT_CONTROL = new Control[] { this.grpFolderName, };
            TEXT_ID = new int[]
            {
                1055,
            };
            FOLDER_NAME_P1 = new int[]
            {
                2108,
                2198,
                2199,
                2215,
                2170,
                2329,
                2269,
                2186,
                2283,
                2017,
            };
        }

        protected override void SetEachProfileSettings()
        {
            // Each profile change rebuilds the grid's column and rows.
            this.SetControls();
        }

        /// <summary>
        /// 各コントロールにオプション情報を適用
        /// </summary>
        private void SetControls()
        {
            // Gives grpFolderName the glossary text 1055.
            this.SetControlText(TEXT_CONTROL, TEXT_ID);

            DataGridViewTextBoxColumn columnsText = new DataGridViewTextBoxColumn();
            columnsText.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Clearing before adding keeps exactly one fill-width column, even when SetControls
            // runs more than once.
            this.dgrdFodlerName.Columns.Clear();
            this.dgrdFodlerName.Columns.Add(columnsText);

            // With adding and deleting turned off, the grid keeps the FOLDER_COUNT rows that
            // ChangeControlStatus creates.
            this.dgrdFodlerName.AllowUserToAddRows = false;
            this.dgrdFodlerName.AllowUserToDeleteRows = false;

            ChangeControlStatus();

            // From here on, every cell edit goes through the byte-limit check in
            // dgrdFodlerName_CellValueChanged and then ApplySetting.
            this.dgrdFodlerName.CellValueChanged += new DataGridViewCellEventHandler(dgrdFodlerName_CellValueChanged);
        }

        /// <summary>
        /// 機種情報に合わせてコントロールを初期化
        /// </summary>
        private void ChangeControlStatus()
        {
            // The 8-byte limit applies only when DeviceName equals glossary string 2434.
            if (DeviceName == Glossary.GetString(2434))
            {
                this._FODLER_MAX_BYTE = FOLDER_MAX_BYTE_P1;
            }

            // Clear followed by Add(10) leaves ten empty rows. Any names already shown are
            // dropped, so the grid must be filled again after this.
            this.dgrdFodlerName.Rows.Clear();
            this.dgrdFodlerName.Rows.Add(FOLDER_COUNT);
        }

        /// <summary>
        /// オプションの設定
        /// </summary>
        /// <returns>True:正常に完了</returns>
        public override bool WriteBackOptions()
        {
            bool WriteBackResult = false;
            // Without a cached device or a loaded template element, nothing is written and the
            // method returns false.
            if (this.cacheDevice != null && this._objCfgDvElmtTemplate != null)
            {
                // Folder names are stored only when the base write succeeds.
                WriteBackResult = base.WriteBackOptions();
                if (WriteBackResult == true)
                {
                    
                    ArrayList arrFolderNames = new ArrayList();
                    for (int i = 0; i < this.dgrdFodlerName.RowCount; i++)
                    {
                        string tmpKey = this.dgrdFodlerName[0, i].Value as string;
                        // An empty cell becomes an empty string, so the list always has one entry
                        // per row (ten), blanks included. GetValidFolderCount works differently
                        // and drops blanks.
                        if (tmpKey == null) { tmpKey = string.Empty; }
                        arrFolderNames.Add(tmpKey);
                    }
                    this._objCfgDvElmtTemplate.arrFolderNameList = arrFolderNames;

                    Hashtable hasttext = cacheDevice.hstElementList;
                    // The element goes back under the key LoadOptions found, and the table is
                    // assigned back to the cached device before it is saved.
                    hasttext[this._strHashtableKey] = this._objCfgDvElmtTemplate;
                    cacheDevice.hstElementList = hasttext;

                    // The final result is true only when SetCfgDvDevice returns NORMAL.
                    WriteBackResult = (CacheOptionManager.SetCfgDvDevice(cacheDevice) == Return.NORMAL);
                }
            }

            return WriteBackResult;
        }

        /// <summary>
        /// オプションのロード
        /// </summary>
        protected override void LoadOptions()
        {
            if (this.cacheDevice == null) { return; }

            // While _blnDataLoading is true the cell-change handler returns at once, so loaded
            // names are not trimmed and do not trigger ApplySetting.
            this._blnDataLoading = true;
            // Only the first CfgDvElmtTemplate found in the table is used; the loop stops there.
            foreach (System.Collections.DictionaryEntry item in this.cacheDevice.hstElementList)
            {
                if (item.Value is CfgDvElmtTemplate)
                {
                    this._objCfgDvElmtTemplate = (CfgDvElmtTemplate)item.Value;
                    this._strHashtableKey = item.Key.ToString();
                    break;
                }
            }
            if (this._objCfgDvElmtTemplate != null)
            {
                if (this._objCfgDvElmtTemplate.arrFolderNameList != null)
                {
                    // ArrayList.ToArray(typeof(string)) throws InvalidCastException if any entry
                    // is not a string.
                    string[] arrFolderNames = (string[])this._objCfgDvElmtTemplate.arrFolderNameList.ToArray(typeof(string));
                    this.SetDataGridViewRows(dgrdFodlerName, arrFolderNames);
                }

            }
            else
            {
                // With no template element, the grid keeps its empty rows and WriteBackOptions
                // will later return false.
                Log.Output(Log.LogType.Error,
                    "DeviceConsumerTemplateDetailUC",
                    "LoadOptions",
                    string.Format("OptionManagerに/Device/{0}/ElementType=2のXML情報がない",
                                DeviceName)
                );
            }
            // The flag is cleared before base.LoadOptions, so changes made by the base class reach
            // the handler.
            this._blnDataLoading = false;

            base.LoadOptions();
        }

        /// <summary>
        /// データグリッドビューにデータを設定(Resourceで指定)
        /// </summary>
        /// <param name="dgv">設定する先のデータグリッドビュー</param>
        /// <param name="id">設定するシート名のResource.Id配列</param>
        private void SetDataGridViewRows(DataGridView dgv, int[] id)
        {
            #region パラメーターチェック
            // GetUpperBound(0) is Length - 1. An empty array gives -1, so every row is blanked.
            // With 3 ids and 10 rows, rows 0 to 2 get glossary strings and rows 3 to 9 become
            // empty.
            int indexUpperId = id.GetUpperBound(0);
            #endregion

            // The loop runs over the grid's rows, not over the array, so extra ids are ignored and
            // missing ones become blank rows.
            for (int counter = 0; counter < dgv.RowCount; counter++)
            {
                if (counter <= indexUpperId)
                {
                    dgv[0, counter].Value = Glossary.GetString(id[counter]);
                }
                else
                {
                    dgv[0, counter].Value = string.Empty;
                }
            }
            return;
        }

        /// <summary>
        /// データグリッドビューにデータを設定(文字列をそのまま設定)
        /// </summary>
        /// <param name="dgv">設定する先のデータグリッドビュー</param>
        /// <param name="str">設定するシート名の文字配列</param>
        private void SetDataGridViewRows(DataGridView dgv, string[] str)
        {
            #region パラメーターチェック
            // Same rule as the id overload: with 12 names and 10 rows, names 10 and 11 are not
            // shown; with 4 names, rows 4 to 9 are cleared.
            int indexUpperStr = str.GetUpperBound(0);
            #endregion

            for (int counter = 0; counter < dgv.RowCount; counter++)
            {
                if (counter <= indexUpperStr)
                {
                    dgv[0, counter].Value = str[counter];
                }
                else
                {
                    dgv[0, counter].Value = string.Empty;
                }
            }
            return;
        }

        /// <summary>
        /// 設定されている空白以外の文字数とその一覧を取得
        /// </summary>
        /// <param name="dgv">値が設定されているDataGridView</param>
        /// <param name="data">空白以外のデータ配列</param>
        /// <returns>空白以外の個数</returns>
        private int GetValidFolderCount(DataGridView dgv, out string[] data)
        {
            // data stays null when no row has a non-blank name; the count returned is 0 then, so
            // callers never index it.
            data = null;
            ArrayList temp = new ArrayList();
            int validCount = 0;

            string folderName = string.Empty;
            for (int pos = 0; pos < dgv.RowCount; pos++)
            {
                if (dgv[0, pos].Value == null)
                {
                    continue;
                }

                folderName = dgv[0, pos].Value.ToString();
                // Whitespace-only names are skipped, but kept names are not trimmed, and the gaps
                // close up. Rows "A", "  ", null, "B" give a count of 2 and data {"A", "B"}.
                if (folderName.Trim().Length > 0)
                {
                    temp.Add(folderName);
                    validCount++;
                }
            }

            if (temp.Count > 0)
            {
                data = new string[temp.Count];
                for (int i = 0; i < temp.Count; i++)
                {
                    data[i] = temp[i].ToString();
                }
            }

            // validCount always equals temp.Count.
            return validCount;
        }

        /// <summary>
        /// 制御側へ情報設定
        /// </summary>
        /// <param name="targetDevice">制御用デバイス</param>
        /// <param name="option">更新オプション</param>
        internal void UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // フォルダテンプレート情報取得
            FolderTableInfo folderTableInfo = this.GetDeviceInformation(targetDevice);
            // Nothing is sent when the device's folder table cannot be read.
            if (folderTableInfo == null) { return; }
            string[] targetFolders;
            ResultCode result;

            int temp = this.GetValidFolderCount(this.dgrdFodlerName, out targetFolders);
            // The count is set first, on its own, while the names are still the ones the device
            // returned; the names are written in a second pass.
            folderTableInfo.folderTemplateEntry = (UInt16)temp;

            // 情報をデバイスへ設定
            Log.Output(Log.LogType.Info,
                "DeviceConsumerTemplateDetailUC",
                "UpdateDataToDevice",
                "Template情報をデバイスへ設定する"
            );
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.COMPLETE))
            {
                // If the device lock is not available, no set is attempted and the result records
                // the conflict.
                if (!cs.IsEnable())
                {
                    result = ResultCode.REQ_CONFLICT_HIRESO_SEQUENCE_E;
                }
                else
                {
                    result =
                        targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetFolderTableInfo(
                            folderTableInfo, option
                        );
                }
            }

            // A failed first set is logged only at Debug level, and the method still goes on to
            // re-read the table.
            if (result != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Debug, "DeviceConsumerTemplateDetailUC",
                "UpdateDataToDevice", "Template情報の設定に失敗");
            }

            // 再度取得
            folderTableInfo = this.GetDeviceInformation(targetDevice);

            // The table is read again so the names go into the list the device returns for the new
            // count.
            if (folderTableInfo == null) { return; }

            // Names are written only when the device reports the same entry count that was sent;
            // otherwise the second set is skipped.
            if (temp == folderTableInfo.folderTemplateEntry)
            {
                for (int i = 0; i < temp; i++)
                {
                    // This assumes folderTemplateList has at least temp slots. targetFolders is
                    // non-null here, because temp > 0 means GetValidFolderCount filled it.
                    folderTableInfo.folderTemplateList[i] = targetFolders[i];
                }

                // 情報をデバイスへ設定
                Log.Output(Log.LogType.Info,
                    "DeviceConsumerTemplateDetailUC",
                    "UpdateDataToDevice",
                    "Template情報をデバイスへ設定する"
                );
                using (AutoCriticalSection cs = new AutoCriticalSection(
                        targetDevice, DeviceObjectKind.COMPLETE))
                {
                    // The second set takes its own lock, with the same conflict result if the lock
                    // is not available.
                    if (!cs.IsEnable())
                    {
                        result = ResultCode.REQ_CONFLICT_HIRESO_SEQUENCE_E;
                    }
                    else
                    {
                        result =
                            targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetFolderTableInfo(
                                folderTableInfo, option
                            );
                    }
                }

                if (result != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Debug, "DeviceConsumerTemplateDetailUC",
                    "UpdateDataToDevice", "Template情報の設定に失敗");
                }
            }
        }

        /// <summary>
        /// デバイスからの情報読込
        /// </summary>
        /// <param name="targetDevice">制御デバイス</param>
        public void LoadDataFromDevice(Device targetDevice)
        {
            FolderTableInfo folderTableInfo = this.GetDeviceInformation(targetDevice);
            if (folderTableInfo == null) { return; }

            // The grid shows the device's names, padded with empty rows or cut to the grid's row
            // count.
            this.SetDataGridViewRows(this.dgrdFodlerName, folderTableInfo.folderTemplateList);

            // The names read from the device are saved straight into the cached options.
            this.WriteBackOptions();
        }

        /// <summary>
        /// デバイスからTemplate情報を取得
        /// </summary>
        /// <param name="targetDevice">制御デバイス</param>
        /// <returns>取得元のTemplate情報</returns>
        private FolderTableInfo GetDeviceInformation(Device targetDevice)
        {
            // All reads happen while the lock is held. A null return covers an unavailable lock, a
            // missing odiDev, systemInfo or classicSystemInfo, and a failed read; every caller
            // treats null as "do nothing".
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.COMPLETE))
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

                if (targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info,
                    "DeviceConsumerTemplateDetailUC",
                    "GetDeviceInformation",
                    "Template情報をデバイスから取得する"
                );

                FolderTableInfo folderTableInfo;

                ResultCode result =
                            targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetFolderTableInfo(
                                out folderTableInfo
                            );
                // Only a failed read is logged as an error; the other null returns are silent.
                if (result != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceConsumerTemplateDetailUC",
                        "GetDeviceInformation", "Template情報の取得に失敗");
                    return null;
                }

                return folderTableInfo;
            }
        }

        private void dgrdFodlerName_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Edits made while loading skip both the byte check and ApplySetting.
            if (this._blnDataLoading) { return; }

            // The check uses the current cell, not the cell named in e.
            if (this.dgrdFodlerName.CurrentCell != null &&
                this.dgrdFodlerName.CurrentCell.Value != null)
            {
                string buf = this.dgrdFodlerName.CurrentCell.Value.ToString();
                StringCheck.CheckStringResult SCresult
                            = StringCheck.CheckMaxByteCountForString(buf, 0, this._FODLER_MAX_BYTE);
                // The value is replaced only when the check changed it. The assignment raises this
                // handler again, where the shortened value compares equal and the loop stops.
                if (buf.CompareTo(SCresult.resultCheckStr) != 0)
                {
                    this.dgrdFodlerName.CurrentCell.Value = SCresult.resultCheckStr;
                }
            }
            // ApplySetting runs even when there is no current cell or its value is null.
            ApplySetting();
        }
    }
}
