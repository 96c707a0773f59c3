/*
 * Supplies the Modify, Add, Remove, Up and Down buttons for a ListView owned by the caller, which
 * shows either author IDs or worktypes, and keeps the caller's data object in step with its rows.
 * Each click handler branches on ListType, opens a property dialog or a confirmation, edits the
 * list view rows and rebuilds the parallel arrays of AuthorProfileList or WorktypeListWndData at
 * the same indices. The index of the default entry is tracked in the data, its row text carries
 * defaultStr, and ChangeDefault is raised whenever that index moves; OptionEdited is raised after
 * every change. For author lists, changes are also forwarded to the two email detail controls when
 * they are set. Button state is recomputed from the selection and the row count, and the owner has
 * to route the list view's selection changes to ListSelectedIndexChanged for that to follow the
 * user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

using DSS.DeviceOperation;
using OptionManagement;
using BarcodeOption = DSS.DeviceOperation.BarcodeOption;

using DSS.GUIResourceLib;
using System.Xml.Serialization;

using DSS.GUIControlLib.OptionDialog;
using static DSS.GUIControlLib.OptionDialog.DeviceInformationManager;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class AuthorWorktypeListDCPParts : UserControl
    {
        #region Private Const Variable
        /// <summary>
        /// Caps the author list at 10 rows in SetAddButtonEnables and btnAdd_Click, and also bounds
        /// the option item loops in GetOptionWorktypeData and SetOptionWorktypeData and the "no
        /// usable default" test in AddAuthorID and AddWorktypeID, so changing it changes all of
        /// these at once.
        /// </summary>
        private const int AuthorIdMaxCount = 10;

        // The values the settings file keeps for a worktype and its option items, as
        // DeviceInformationManager and UpdateDeviceInformation read them: the barcode 1 = off,
        // 2 = on; an item's input 0 = off, 1 = on; its initial display 1 = the default value on
        // top, 2 = the previously entered value, 3 = blank.
        private const uint XmlBarcodeOff = 1;
        private const uint XmlBarcodeOn = 2;
        private const uint XmlInputOff = 0;
        private const uint XmlInputOn = 1;
        private const uint XmlInitDisplayOnTop = 1;
        private const uint XmlInitDisplayPreviousEntered = 2;
        private const uint XmlInitDisplayBlank = 3;
        #endregion

        /// <summary>
        /// Fixed by the constructor; every button handler and SetAddButtonEnables branch on it, so
        /// Author rows are edited against AuthorProfileList and Worktype rows against
        /// WorktypeListWndData.
        /// </summary>
        public enum ListType
        {
            Author,
            Worktype
        }

        /// <summary>
        /// Carries the row index that now holds the default entry; the remove methods send -1 when
        /// the last row is gone and no default is left.
        /// </summary>
        public class ChangeDefaultEventArgs : EventArgs
        {
            /// <summary>
            /// Stays -1 only if a caller passes -1; the constructor always overwrites it.
            /// </summary>
            private int defaultNumber = -1;

            public ChangeDefaultEventArgs(int newDefaultNumber)
            {
                defaultNumber = newDefaultNumber;
            }

            public int NewDefaultIDNumber
            {
                get 
                {
                    return defaultNumber;
                }
            }
        }

        /// <summary>
        /// Signature of ChangeDefault; handlers receive this control as sender.
        /// </summary>
        public delegate void ChangeDefaultIDNumber(object sender, ChangeDefaultEventArgs e);


        #region Member Variables
        /// <summary>
        /// List type (need for button action)
        /// </summary>
        private ListType listTypeData = ListType.Author;

        /// <summary>
        /// ListView instance
        /// </summary>
        private ListView listViewIDList;

        /// <summary>
        /// AuthorProfileList data
        /// </summary>
        private AuthorProfileList authorProfileListData;

        /// <summary>
        /// WorktypeList data
        /// </summary>
        private WorktypeListWndData worktypeListWndData;

        /// <summary>
        /// Metadata Option Change Event Handler
        /// </summary>
        private SimpleEventHandler _dgtOptionEdited = null;

        /// <summary>
        /// Worktype 最大登録数(機種依存)
        /// </summary>
        private int worktypeMaximum;

        /// <summary>
        /// Device does not support Bar Code option.
        /// </summary>
        private bool isNotSupportBarcode = false;

        /// <summary>
        /// 発信者固定アドレスの情報を持たせた
        /// </summary>
        private DeviceAdministrativeSettingsEmailDetailUC advancedMailInstance;

        /// <summary>
        /// 共通情報取得の情報をもたせた
        /// </summary>
        private DeviceCommonSettingsEmailDetailUC commonMailInstance;

        /// <summary>
        /// Raised through NotifyChangeDefaultID whenever an add, remove or move changes which index
        /// holds the default; editing the default row's own values does not raise it.
        /// </summary>
        public event ChangeDefaultIDNumber ChangeDefault;

        #endregion

        #region Properties

        /// <summary>
        /// Author ID List Info
        /// </summary>
        public AuthorProfileList authorProfileInfo
        {
            // Setting author data drops any worktype data, so only one data object is held at a
            // time, and the buttons are re-evaluated right away.
            set
            {
                authorProfileListData = value;
                worktypeListWndData = null;

                UpdateButtonCondition();
            }
        }

        /// <summary>
        /// Workryte List Info
        /// </summary>
        public WorktypeListWndData worktypeWndInfo
        {
            // Setting worktype data drops any author data, so later author methods see null, and
            // the buttons are re-evaluated right away.
            set
            {
                worktypeListWndData = value;
                authorProfileListData = null;

                UpdateButtonCondition();
            }
        }

        /// <summary>
        /// The Add cap for worktype lists; it starts at 0, and with 0 SetAddButtonEnables turns Add
        /// off at every row count, so it has to be set before worktypes can be added.
        /// </summary>
        public int WorktypeMaximum
        {
            get
            {
                return this.worktypeMaximum;
            }
            set
            {
                this.worktypeMaximum = value;
            }
        }

        /// <summary>
        /// Passed as the second argument to every WorktypeProperty dialog this control opens;
        /// author lists ignore it.
        /// </summary>
        public bool IsNotSupportBarcode
        {
            set
            {
                this.isNotSupportBarcode = value;
            }
        }

        /// <summary>
        /// When set, author ID edits, additions, removals and moves are forwarded to it, and
        /// CheckAuthorRemove asks it whether an ID may be removed; null skips all of that.
        /// </summary>
        public DeviceAdministrativeSettingsEmailDetailUC AdvancedMailInstance
        {
            get
            {
                return advancedMailInstance;
            }
            set
            {
                advancedMailInstance = value;
            }
        }

        /// <summary>
        /// When set, receives the same author ID edits, additions, removals and moves; unlike
        /// AdvancedMailInstance it never blocks a removal.
        /// </summary>
        public DeviceCommonSettingsEmailDetailUC CommonMailInstance
        {
            get
            {
                return commonMailInstance;
            }
            set
            {
                commonMailInstance = value;
            }
        }

        #endregion

        /// <summary>
        /// The accessors only combine handlers into _dgtOptionEdited; OnOptionEdited invokes them
        /// after each change the buttons make.
        /// </summary>
        public event SimpleEventHandler OptionEdited
        {
            add
            {
                _dgtOptionEdited += value;
            }
            remove
            {
                _dgtOptionEdited -= value;
            }
        }

        /// <summary>
        /// Parenthesised glossary text appended to the default row's text; ModifyAuthorID and
        /// ModifyWorktypeID reapply it after an edit, and CheckAuthorRemove strips the same string
        /// before looking an ID up.
        /// </summary>
        private string defaultStr = "(" + Glossary.GetString(1972) + ")";

        /// <summary>
        /// The list view stays owned by the caller and is only read and edited here. targetData is
        /// matched by exact runtime type, so a derived type or any other object leaves both data
        /// fields null; the buttons are then set for the list view's current state.
        /// </summary>
        public AuthorWorktypeListDCPParts(ListType type, ListView targetListView, object targetData)
        {
            InitializeComponent();

            this.listTypeData = type;
            // Stored as given; a null list view makes SetButtonEnable turn the row buttons off and
            // every click handler return early.
            this.listViewIDList = targetListView;
            if (targetData != null)
            {
                if (targetData.GetType() == typeof(AuthorProfileList))
                {
                    authorProfileListData = (AuthorProfileList)targetData;
                }
                else if (targetData.GetType() == typeof(WorktypeListWndData))
                {
                    worktypeListWndData = (WorktypeListWndData)targetData;
                }
            }

            UpdateButtonCondition();
        }

        /// <summary>
        /// Does nothing without subscribers; otherwise wraps the index and calls the handlers
        /// synchronously, before the calling method goes on.
        /// </summary>
        protected void NotifyChangeDefaultID(int newDefaultIDNumber)
        {
            if (ChangeDefault != null)
            {
                ChangeDefaultEventArgs param = new ChangeDefaultEventArgs(newDefaultIDNumber);
                ChangeDefault(this, param);
            }
        }

        #region Private Methods
        /// <summary>
        /// Recomputes Modify, Remove, Up and Down from the first selected row; Add is left to
        /// SetAddButtonEnables. Example: with 3 rows and row 2 selected, Modify, Remove and Up turn
        /// on and Down off; with a single row, Up and Down are both off.
        /// </summary>
        private void SetButtonEnable()
        {
            // Without a list view or a selection, every button that acts on a row is turned off.
            if ((listViewIDList == null) ||
                (listViewIDList.SelectedItems == null) ||
                (listViewIDList.SelectedItems.Count == 0))
            {
                btnModify.Enabled = false;
                btnRemove.Enabled = false;
                btnUp.Enabled = false;
                btnDown.Enabled = false;

                return;
            }

            btnModify.Enabled = true;
            btnRemove.Enabled = true;

            // One row can move in neither direction, whatever is selected.
            if (listViewIDList.Items.Count <= 1)
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;

                return;
            }

            // Only the first selected row counts, matching the handlers, which always act on
            // SelectedItems[0].
            int selectedIndex = listViewIDList.Items.IndexOf(listViewIDList.SelectedItems[0]);
            if (selectedIndex <= 0)
            {
                btnUp.Enabled = false;
            }
            else
            {
                btnUp.Enabled = true;
            }

            if (selectedIndex >= (listViewIDList.Items.Count - 1))
            {
                btnDown.Enabled = false;
            }
            else
            {
                btnDown.Enabled = true;
            }
        }

        /// <summary>
        /// Addボタンの表示状態を設定する
        /// </summary>
        private void SetAddButtonEnables()
        {
            if (listViewIDList == null)
            {
                return;
            }

            // The cap depends on list type: AuthorIdMaxCount for authors and WorktypeMaximum for
            // worktypes. Example: with WorktypeMaximum 5 and 5 rows, Add turns off; removing one
            // turns it back on through btnRemove_Click.
            int enableAddMaxCount = 0;

            if (this.listTypeData == ListType.Author)
            {
                // AddAuthorIDのAddManagerRegisteredWindowProfile()内ですでに10件登録済みかのチェック処理をしており、ここでは8件(10件-2件のプロファイル)までしか
                // AddAuthorIDには来れないため、AddボタンのEnebleの判定値は10固定とする
                enableAddMaxCount = AuthorIdMaxCount;
            }
            else if (this.listTypeData == ListType.Worktype)
            {
                enableAddMaxCount = this.worktypeMaximum;
            }
            else
            {
                return;
            }

            // Compares the list view row count, not the data arrays, so both have to stay the same
            // length.
            if (listViewIDList.Items.Count >= enableAddMaxCount)
            {
                btnAdd.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = true;
            }
        }
        #endregion


        #region Event Methods
        /// <summary>
        /// Public so the owner can refresh all five buttons after filling or clearing the list view
        /// itself; the constructor and both data setters call it as well.
        /// </summary>
        public void UpdateButtonCondition()
        {
            SetButtonEnable();

            SetAddButtonEnables();
        }

        /// <summary>
        /// Several edit methods call this before they update the data arrays, so a handler running
        /// at that moment sees the new row text but the old data.
        /// </summary>
        protected void OnOptionEdited()
        {
            if (_dgtOptionEdited != null)
            {
                _dgtOptionEdited();
            }
        }

        /// <summary>
        /// Opens AuthorPropertyDialog on the row's current ID and priority and, on OK, writes the
        /// result to the row, to both author arrays at the same index and to the mail controls. The
        /// row index is used as the array index, so rows and authorIDList must be in the same
        /// order.
        /// </summary>
        protected void ModifyAuthorID(ListViewItem targetItem)
        {
            if (targetItem == null)
                return;

            int targetIndex = listViewIDList.Items.IndexOf(targetItem);
            if (targetIndex < 0)
                return;

            AuthorPropertyDialog frmID = new AuthorPropertyDialog();
            frmID.StartPosition = FormStartPosition.CenterParent;
            // The old ID is kept so the mail controls can be told which ID became which.
            string modifyId = authorProfileListData.authorIDList[targetIndex];
            frmID.AuthorID = modifyId;
            frmID.PriorityLevel = authorProfileListData.priorityLevelList[targetIndex];
            // The dialog receives every ID except the edited one; for index 1 of A, B, C it gets A
            // and C.
            ArrayList list = new ArrayList();
            for (int i = 0; i < authorProfileListData.authorIDList.Length; i++)
            {
                if (i != targetIndex)
                {
                    list.Add(authorProfileListData.authorIDList[i] as string);
                }
            }
            frmID.AuthorIDList = list;

            if (frmID.ShowDialog() == DialogResult.OK)
            {
                // The default row keeps its marker after the edit; SubItems[0] is the row's main
                // text and SubItems[1] its priority column.
                if (authorProfileListData.activeAuthorProfileList == targetIndex)
                {
                    targetItem.SubItems[0].Text = frmID.AuthorID + defaultStr;
                }
                else
                {
                    targetItem.SubItems[0].Text = frmID.AuthorID;
                }
                targetItem.SubItems[1].Text = frmID.PriorityLevel.ToString();

                OnOptionEdited();

                //Update Author Profile
                authorProfileListData.authorIDList[targetIndex] = frmID.AuthorID;
                // Priority is stored back as a byte, the element type of priorityLevelList.
                authorProfileListData.priorityLevelList[targetIndex] = (byte)frmID.PriorityLevel;

                // Reselects and focuses the edited row so it stays the target of the next button
                // press.
                this.listViewIDList.Items[targetIndex].Focused = true;
                this.listViewIDList.Items[targetIndex].Selected = true;

                // 「本機のメール関連機能の設定」のプロファイル情報を引数に持たせたものを取得
                if (advancedMailInstance != null)
                {
                    this.advancedMailInstance.SetModifyAuthorID(modifyId, frmID.AuthorID);
                }

                // 「共通情報取得」のprofile情報を引数に渡したものを取得
                if (commonMailInstance != null)
                {
                    this.commonMailInstance.SetModifyAuthorID(modifyId, frmID.AuthorID);
                }
            }

            // Disposed whether or not OK was chosen.
            frmID.Dispose();
        }

        /// <summary>
        /// Opens an empty AuthorPropertyDialog with every current ID and, on OK, appends a row and
        /// one entry at the end of each author array. Arrays have fixed length, so each is copied
        /// into a List, extended and replaced.
        /// </summary>
        protected void AddAuthorID()
        {
            AuthorPropertyDialog frmID = new AuthorPropertyDialog();
            frmID.StartPosition = FormStartPosition.CenterParent;
            ArrayList list = new ArrayList();
            for (int i = 0; i < authorProfileListData.authorIDList.Length; i++)
            {
                list.Add(authorProfileListData.authorIDList[i] as string);
            }
            frmID.AuthorIDList = list;

            if (frmID.ShowDialog() == DialogResult.OK)
            {
                // The row is added before the data so that item.Index, the new last index, can
                // serve as the default index below.
                ListViewItem item = listViewIDList.Items.Add(frmID.AuthorID);
                item.SubItems.Add(frmID.PriorityLevel.ToString());

                OnOptionEdited();

                //Add new Author ID
                if (authorProfileListData != null)
                {
                    List<string> stringList = new List<string>();
                    stringList.AddRange(authorProfileListData.authorIDList);
                    stringList.Add(frmID.AuthorID);

                    List<byte> byteList = new List<byte>();
                    byteList.AddRange(authorProfileListData.priorityLevelList);
                    byteList.Add((byte)frmID.PriorityLevel);

                    authorProfileListData.authorIDList = stringList.ToArray();
                    authorProfileListData.priorityLevelList = byteList.ToArray();
                    // Kept equal to the length of authorIDList after each rebuild.
                    authorProfileListData.numOfAuthorProfileList = (ushort)stringList.Count;

                    // With no usable default (0xffff after all rows were removed, or any value of
                    // 10 or more), the new row becomes the default. Example: on an empty list the
                    // first added row gets index 0, the marker and ChangeDefault with 0.
                    if ((authorProfileListData.activeAuthorProfileList < 0) || (authorProfileListData.activeAuthorProfileList >= AuthorIdMaxCount))
                    {
                        authorProfileListData.activeAuthorProfileList = (ushort)item.Index;
                        // Builds the same marker as defaultStr.
                        item.Text = item.Text + "(" + Glossary.GetString(1972) + ")";

                        // default のインデックスを通知
                        NotifyChangeDefaultID(authorProfileListData.activeAuthorProfileList);
                    }

                    // 「本機のメール関連機能の設定」のプロファイル情報を引数に持たせたものを取得
                    if (advancedMailInstance != null)
                    {
                        this.advancedMailInstance.SetAddAuthorID(frmID.AuthorID);
                    }

                    // 「共通情報取得」の情報を引数に渡したものを取得
                    if (commonMailInstance != null)
                    {
                        this.commonMailInstance.SetAddAuthorID(frmID.AuthorID);
                    }

                }
            }

            // Only the row buttons are refreshed here; btnAdd_Click rechecks Add afterwards.
            SetButtonEnable();

            frmID.Dispose();
        }

        /// <summary>
        /// Removes the row and the entries at the same index from both author arrays, then repairs
        /// the default index so it still points at the same author, or at row 0 when the default
        /// itself was removed.
        /// </summary>
        protected void RemoveAuthorID(ListViewItem targetItem)
        {
            // -1 when the row is not in the list view; the data arrays are then left as they are.
            int removeIndex = listViewIDList.Items.IndexOf(targetItem);

            //Remove Author ID
            if ((authorProfileListData != null) && (removeIndex != -1))
            {
                List<string> stringList = new List<string>();
                stringList.AddRange(authorProfileListData.authorIDList);
                stringList.RemoveAt(removeIndex);
                List<byte> byteList = new List<byte>();
                byteList.AddRange(authorProfileListData.priorityLevelList);
                byteList.RemoveAt(removeIndex);

                authorProfileListData.authorIDList = stringList.ToArray();
                authorProfileListData.priorityLevelList = byteList.ToArray();
                authorProfileListData.numOfAuthorProfileList = (ushort)stringList.Count;
            }

            listViewIDList.Items.Remove(targetItem);

            OnOptionEdited();

            // Removing the default sets 0xffff, then row 0 becomes default if any rows remain and
            // its text gets the marker; with none left ChangeDefault gets -1. Removing a row above
            // the default shifts it down by one: default 3, remove 1, default 2. Removing a row
            // below the default changes nothing.
            if (authorProfileListData != null)
            {
                if (removeIndex == authorProfileListData.activeAuthorProfileList)
                {
                    authorProfileListData.activeAuthorProfileList = 0xffff;
                    if (authorProfileListData.authorIDList.Length != 0)
                    {
                        authorProfileListData.activeAuthorProfileList = 0;
                        ListViewItem item = listViewIDList.Items[0];
                        item.Text = item.Text + "(" + Glossary.GetString(1972) + ")";

                        NotifyChangeDefaultID(0);
                    }
                    else
                    {
                        NotifyChangeDefaultID(-1);
                    }
                }
                else if (removeIndex < authorProfileListData.activeAuthorProfileList)
                {
                    authorProfileListData.activeAuthorProfileList--;

                    NotifyChangeDefaultID((int)authorProfileListData.activeAuthorProfileList);
                }
            }

            SetButtonEnable();
        }

        /// <summary>
        /// Swaps the row with the one above it in the list view and in both author arrays; returns
        /// at once for the first row or a row not in the list.
        /// </summary>
        protected void UpAuthorID(ListViewItem targetItem)
        {
            int targetIndex = listViewIDList.Items.IndexOf(targetItem);

            if (targetIndex <= 0)
                return;

            // targetItem is still the row at targetIndex during the first assignment, so a clone
            // of it is placed above and the original row is then overwritten by the former upper
            // row; the clone carries the text, default marker included.
            ListViewItem tempItem = listViewIDList.Items[targetIndex - 1] as ListViewItem;

            listViewIDList.Items[targetIndex - 1] = (ListViewItem)targetItem.Clone();
            listViewIDList.Items[targetIndex] = tempItem;

            OnOptionEdited();

            // Remove-and-insert on neighbouring entries is a swap; numOfAuthorProfileList is
            // unchanged.
            if (authorProfileListData != null)
            {
                List<string> stringList = new List<string>();
                stringList.AddRange(authorProfileListData.authorIDList);
                string target = stringList[targetIndex];
                stringList.RemoveAt(targetIndex);
                stringList.Insert(targetIndex - 1, target);

                List<byte> byteList = new List<byte>();
                byteList.AddRange(authorProfileListData.priorityLevelList);
                byte target2 = byteList[targetIndex];
                byteList.RemoveAt(targetIndex);
                byteList.Insert(targetIndex - 1, target2);

                authorProfileListData.authorIDList = stringList.ToArray();
                authorProfileListData.priorityLevelList = byteList.ToArray();

                // The default index follows its author: if the moved row was default it becomes
                // targetIndex - 1, and if the row above was default it becomes targetIndex.
                // Example: default 1, moving row 2 up makes default 2.
                if (targetIndex == authorProfileListData.activeAuthorProfileList)
                {
                    authorProfileListData.activeAuthorProfileList = (ushort)(targetIndex - 1);
                    NotifyChangeDefaultID(targetIndex - 1);
                }
                else if (targetIndex - 1 == authorProfileListData.activeAuthorProfileList)
                {
                    authorProfileListData.activeAuthorProfileList = (ushort)(targetIndex);
                    NotifyChangeDefaultID(targetIndex);
                }
            }

            // Selection goes to the clone at the new position, so repeated Up presses keep moving
            // the same entry.
            this.listViewIDList.Items[targetIndex - 1].Focused = true;
            this.listViewIDList.Items[targetIndex - 1].Selected = true;

            SetButtonEnable();
        }

        /// <summary>
        /// Mirror of UpAuthorID one row down; returns at once for the last row.
        /// </summary>
        protected void DownAuthorID(ListViewItem targetItem)
        {
            int targetIndex = listViewIDList.Items.IndexOf(targetItem);

            if (targetIndex >= (listViewIDList.Items.Count - 1))
                return;

            ListViewItem tempItem = listViewIDList.Items[targetIndex + 1] as ListViewItem;

            listViewIDList.Items[targetIndex + 1] = (ListViewItem)targetItem.Clone();
            listViewIDList.Items[targetIndex] = tempItem;

            OnOptionEdited();

            if (authorProfileListData != null)
            {
                List<string> stringList = new List<string>();
                stringList.AddRange(authorProfileListData.authorIDList);
                string target = stringList[targetIndex];
                stringList.RemoveAt(targetIndex);
                stringList.Insert(targetIndex + 1, target);

                List<byte> byteList = new List<byte>();
                byteList.AddRange(authorProfileListData.priorityLevelList);
                byte target2 = byteList[targetIndex];
                byteList.RemoveAt(targetIndex);
                byteList.Insert(targetIndex + 1, target2);

                authorProfileListData.authorIDList = stringList.ToArray();
                authorProfileListData.priorityLevelList = byteList.ToArray();

                // Example: default 0, moving row 0 down makes default 1; if row 1 was the default
                // instead, it becomes 0.
                if (targetIndex == authorProfileListData.activeAuthorProfileList)
                {
                    authorProfileListData.activeAuthorProfileList = (ushort)(targetIndex + 1);
                    NotifyChangeDefaultID(targetIndex + 1);
                }
                else if (targetIndex + 1 == authorProfileListData.activeAuthorProfileList)
                {
                    authorProfileListData.activeAuthorProfileList = (ushort)(targetIndex);
                    NotifyChangeDefaultID(targetIndex);
                }
            }

            // Selection follows the moved entry to its new row.
            this.listViewIDList.Items[targetIndex + 1].Focused = true;
            this.listViewIDList.Items[targetIndex + 1].Selected = true;

            SetButtonEnable();
        }

        /// <summary>
        /// 削除しようとしている送信元アドレスが固定アドレス設定に使用されているかどうかをチェックする。
        /// </summary>
        /// <returns>true:使用されていない、false：使用されている</returns>
        private bool CheckAuthorRemove(String removeAuthorId)
        {
            // デフォルトの場合は、authorIdの最後に"（初期値）"という文字が追記されているため、その文字を削除する
            String defaultId = "(" + Glossary.GetString(1972) + ")";
            // The row text passed in may carry the default marker, so it is stripped first;
            // otherwise the default author's ID would not match. Example: "X" followed by
            // defaultStr becomes "X".
            removeAuthorId = removeAuthorId.Replace(defaultId, "");

            // 本機のメール関連機能の設定情報を取得
            // 固定アドレスとして設定されているauthorIdを取得して、比較する
            if (advancedMailInstance != null)
            {
                // Only AdvancedMailInstance is asked; without it a removal is always allowed.
                bool isContain = advancedMailInstance.IsExistMailProfileAuthorID(removeAuthorId);

                // 使用されているか？
                if (isContain == true)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region  Worktype Methods
        /// <summary>
        /// WorkTypeの各情報から 一つのWorkTypeの情報を抽出する。
        /// </summary>
        /// <param name="worktypeWndInfo"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected CfgWfWorktypeID GetOptionWorktypeData(WorktypeListWndData worktypeWndInfo, int index)
        {
            // Converts the entry at index of the parallel worktype arrays into one CfgWfWorktypeID
            // for the property dialog, the reverse of SetOptionWorktypeData.
            CfgWfWorktypeID editOption = new CfgWfWorktypeID();
            editOption.strId = worktypeWndInfo.worktypeDataInfo.workTypeNameList[index];
            // A barcode value that is neither Off nor On leaves uiBarcode as the CfgWfWorktypeID
            // constructor set it.
            if (worktypeWndInfo.worktypeDataInfo.barcodeOptionList[index] == BarcodeOption.Off)
            {
                editOption.uiBarcode = XmlBarcodeOff;
            }
            else if (worktypeWndInfo.worktypeDataInfo.barcodeOptionList[index] == BarcodeOption.On)
            {
                editOption.uiBarcode = XmlBarcodeOn;
            }

            editOption.strDescription = worktypeWndInfo.worktypeDescriptionList[index];

            OptionItemData optionItemDataWndInfo = worktypeWndInfo.worktypeDataInfo.optionItemDataList[index];
            ArrayList ItemList = new ArrayList();
            // Reads option item slots 0 to 9, so the option lists need at least 10 entries. Slots
            // with a null or empty label are skipped, so the result holds only filled slots,
            // packed together: labels in slots 0 and 3 give a two-item list.
            for (int indexItem = 0; indexItem < AuthorIdMaxCount; indexItem++)
            {
                CfgWfOptionItem optionItem = new CfgWfOptionItem();
                if (!string.IsNullOrEmpty(optionItemDataWndInfo.labelList[indexItem]))
                {
                    optionItem.strLabel = optionItemDataWndInfo.labelList[indexItem];
                    optionItem.strDefault = optionItemDataWndInfo.defaultList[indexItem];
                    //uiEnable
                    if (optionItemDataWndInfo.inputList[indexItem] == DeviceOperation.OnOffSetting.On)
                    {
                        optionItem.uiEnable = XmlInputOn;
                    }
                    else
                    {
                        optionItem.uiEnable = XmlInputOff;
                    }
                    //uiInitDisplay
                    if (optionItemDataWndInfo.inputButtonDefaultList[indexItem] == DeviceOperation.InputButtonDefault.OnTop)
                    {
                        optionItem.uiInitDisplay = XmlInitDisplayOnTop;
                    }
                    else if (optionItemDataWndInfo.inputButtonDefaultList[indexItem] == DeviceOperation.InputButtonDefault.PreviousEntered)
                    {
                        optionItem.uiInitDisplay = XmlInitDisplayPreviousEntered;
                    }
                    else if (optionItemDataWndInfo.inputButtonDefaultList[indexItem] == DeviceOperation.InputButtonDefault.Blank)
                    {
                        optionItem.uiInitDisplay = XmlInitDisplayBlank;
                    }

                    // Barcode Number
                    optionItem.uiScanStart = optionItemDataWndInfo.barcordStartDigitsList[indexItem];
                    optionItem.uiScanEnd = optionItemDataWndInfo.barcordStopDigitsList[indexItem];
                    ItemList.Add(optionItem);
                }
            }
            editOption.arrOptionItemList = ItemList;

            return editOption;
        }

        /// <summary>
        /// 編集テーブルの各情報に 1つのWorkTypeの情報を反映する
        /// </summary>
        /// <param name="optionWorktypeID"></param>
        /// <param name="index"></param>
        /// <param name="worktypeWndInfo"></param>
        protected void SetOptionWorktypeData(CfgWfWorktypeID optionWorktypeID, int index, ref WorktypeListWndData worktypeWndInfo)
        {
            // For each of the four arrays, an index inside the array overwrites that entry;
            // otherwise the value is appended at the end, whatever index was passed, and a null
            // array starts empty. Example: arrays of length 3 and index 3 grow to length 4.
            if (worktypeWndInfo.worktypeDataInfo.workTypeNameList != null && index < worktypeWndInfo.worktypeDataInfo.workTypeNameList.Length)
            {
                worktypeWndInfo.worktypeDataInfo.workTypeNameList[index] = optionWorktypeID.strId;
            }
            else
            {
                List<String> workTypeNameList = new List<string>();
                if (worktypeWndInfo.worktypeDataInfo.workTypeNameList != null)
                {
                    workTypeNameList.AddRange(worktypeWndInfo.worktypeDataInfo.workTypeNameList);
                }
                workTypeNameList.Add(optionWorktypeID.strId);
                worktypeWndInfo.worktypeDataInfo.workTypeNameList = workTypeNameList.ToArray();
            }


            if (worktypeWndInfo.worktypeDescriptionList != null && index < worktypeWndInfo.worktypeDescriptionList.Length)
            {
                worktypeWndInfo.worktypeDescriptionList[index] = optionWorktypeID.strDescription;
            }
            else
            {
                List<String> workTypeDescriptionList = new List<string>();
                if (worktypeWndInfo.worktypeDescriptionList != null)
                {
                    workTypeDescriptionList.AddRange(worktypeWndInfo.worktypeDescriptionList);
                }
                workTypeDescriptionList.Add(optionWorktypeID.strDescription);
                worktypeWndInfo.worktypeDescriptionList = workTypeDescriptionList.ToArray();
            }

            if (worktypeWndInfo.worktypeDataInfo.barcodeOptionList != null && index < worktypeWndInfo.worktypeDataInfo.barcodeOptionList.Length)
            {
                // On overwrite, a barcode value other than Off or On keeps the old entry.
                if (optionWorktypeID.uiBarcode == XmlBarcodeOff)
                {
                    worktypeWndInfo.worktypeDataInfo.barcodeOptionList[index] = BarcodeOption.Off;
                }
                else if (optionWorktypeID.uiBarcode == XmlBarcodeOn)
                {
                    worktypeWndInfo.worktypeDataInfo.barcodeOptionList[index] = BarcodeOption.On;
                }
            }
            else
            {
                List<BarcodeOption> barcodeOptionList = new List<BarcodeOption>();
                if (worktypeWndInfo.worktypeDataInfo.barcodeOptionList != null)
                {
                    barcodeOptionList.AddRange(worktypeWndInfo.worktypeDataInfo.barcodeOptionList);
                }
                // On append an unknown barcode value falls back to Off, so this array still grows
                // by one like the others.
                if (optionWorktypeID.uiBarcode == XmlBarcodeOff)
                {
                    barcodeOptionList.Add(BarcodeOption.Off);
                }
                else if (optionWorktypeID.uiBarcode == XmlBarcodeOn)
                {
                    barcodeOptionList.Add(BarcodeOption.On);
                }
                else
                {
                    barcodeOptionList.Add(BarcodeOption.Off);
                }
                worktypeWndInfo.worktypeDataInfo.barcodeOptionList = barcodeOptionList.ToArray();
            }


            // The item data is always rebuilt from a new OptionItemData, so slots the dialog
            // result doesn't fill keep what that constructor gives them, not their old values.
            List<OptionItemData> optionItemDataList = new List<OptionItemData>();
            if (worktypeWndInfo.worktypeDataInfo.optionItemDataList != null)
            {
                optionItemDataList.AddRange(worktypeWndInfo.worktypeDataInfo.optionItemDataList);
            }
            OptionItemData optionItemDataWndInfo = new OptionItemData();
            if (optionWorktypeID.arrOptionItemList != null)
            {
                // Copies at most 10 items and no more than the dialog returned.
                for (int indexItem = 0; (indexItem < AuthorIdMaxCount) && (indexItem < optionWorktypeID.arrOptionItemList.Count); indexItem++)
                {
                    CfgWfOptionItem optionItem = (CfgWfOptionItem)optionWorktypeID.arrOptionItemList[indexItem];
                    optionItemDataWndInfo.labelList[indexItem] = optionItem.strLabel;
                    optionItemDataWndInfo.defaultList[indexItem] = optionItem.strDefault;

                    //uiEnable
                    if (optionItem.uiEnable == XmlInputOn)
                    {
                        optionItemDataWndInfo.inputList[indexItem] = DeviceOperation.OnOffSetting.On;
                    }
                    else
                    {
                        optionItemDataWndInfo.inputList[indexItem] = DeviceOperation.OnOffSetting.Off;
                    }

                    //uiInitDisplay
                    if (optionItem.uiInitDisplay == XmlInitDisplayOnTop)
                    {
                        optionItemDataWndInfo.inputButtonDefaultList[indexItem] = DeviceOperation.InputButtonDefault.OnTop;
                    }
                    else if (optionItem.uiInitDisplay == XmlInitDisplayPreviousEntered)
                    {
                        optionItemDataWndInfo.inputButtonDefaultList[indexItem] = DeviceOperation.InputButtonDefault.PreviousEntered;
                    }
                    else if (optionItem.uiInitDisplay == XmlInitDisplayBlank)
                    {
                        optionItemDataWndInfo.inputButtonDefaultList[indexItem] = DeviceOperation.InputButtonDefault.Blank;
                    }


                    // Barcode Number
                    optionItemDataWndInfo.barcordStartDigitsList[indexItem] = (byte)optionItem.uiScanStart;
                    optionItemDataWndInfo.barcordStopDigitsList[indexItem] = (byte)optionItem.uiScanEnd;
                }
            }
            // Replace at index or append, by the same rule as the other arrays.
            if (index < optionItemDataList.Count)
            {
                optionItemDataList[index] = optionItemDataWndInfo;
            }
            else
            {
                optionItemDataList.Add(optionItemDataWndInfo);
            }
            worktypeWndInfo.worktypeDataInfo.optionItemDataList = optionItemDataList.ToArray();
        }

        #endregion

        #region Workflow Event Methods
        /// <summary>
        /// 選択中のWorkTypeID情報の内容を元に編集する
        /// </summary>
        /// <param name="targetItem"></param>
        protected void ModifyWorktypeID(ListViewItem targetItem)
        {
            if (targetItem == null)
                return;

            int targetIndex = listViewIDList.Items.IndexOf(targetItem);
            if (targetIndex < 0)
                return;

            // Opens a WorktypeProperty dialog on the row's worktype and, on OK, writes the result
            // back through SetOptionWorktypeData and refreshes the row text.
            WorktypeProperty frmWorktype = new WorktypeProperty(true, isNotSupportBarcode);
            frmWorktype.StartPosition = FormStartPosition.CenterParent;
            // Other names go into WorkTypeIDs and the entry at targetIndex is converted for
            // editing; for A, B, C and index 1 WorkTypeIDs gets A and C.
            for (int i = 0; i < worktypeListWndData.worktypeDataInfo.workTypeNameList.Length; i++)
            {
                if (i != targetIndex)
                {
                    frmWorktype.WorkTypeIDs.Add(worktypeListWndData.worktypeDataInfo.workTypeNameList[i]);
                }
                else
                {
                    frmWorktype.CfgWfWorktypeID = GetOptionWorktypeData(worktypeListWndData, targetIndex);
                }
            }

            if (frmWorktype.ShowDialog() == DialogResult.OK)
            {
                if (worktypeListWndData != null)
                {
                    SetOptionWorktypeData(frmWorktype.CfgWfWorktypeID, targetIndex, ref worktypeListWndData);

                }

                // Row text is rebuilt from the stored name, with the marker when this row is the
                // default; only the name is shown, so description and option changes appear in the
                // data alone.
                if (worktypeListWndData.worktypeDataInfo.activeWorkTypeList == targetIndex)
                {
                    targetItem.Text = worktypeListWndData.worktypeDataInfo.workTypeNameList[targetIndex] + defaultStr;
                }
                else
                {
                    targetItem.Text = worktypeListWndData.worktypeDataInfo.workTypeNameList[targetIndex];
                }

                OnOptionEdited();
            }

            // Disposed whether or not OK was chosen.
            frmWorktype.Dispose();
        }

        /// <summary>
        /// 編集表に登録されている情報を元に新規WorkTypeIDを追加する
        /// </summary>
        protected void AddWorktypeID()
        {
            // Opens an empty WorktypeProperty dialog with every current name and, on OK, appends a
            // row and one entry to each worktype array.
            WorktypeProperty frmWorktype = new WorktypeProperty(true, isNotSupportBarcode);
            frmWorktype.StartPosition = FormStartPosition.CenterParent;
            for (int i = 0; i < worktypeListWndData.worktypeDataInfo.workTypeNameList.Length; i++)
            {
                frmWorktype.WorkTypeIDs.Add(worktypeListWndData.worktypeDataInfo.workTypeNameList[i]);
            }

            if (frmWorktype.ShowDialog() == DialogResult.OK)
            {
                CfgWfWorktypeID cfgWfWorktypeID = frmWorktype.CfgWfWorktypeID;
                // The row is added first so Count - 1 is its index; while rows and arrays are the
                // same length that index equals the old array length, so SetOptionWorktypeData
                // appends to each array.
                ListViewItem item = listViewIDList.Items.Add(cfgWfWorktypeID.strId);

                OnOptionEdited();

                //Add new Worktype ID
                if (worktypeListWndData != null)
                {
                    SetOptionWorktypeData(cfgWfWorktypeID, listViewIDList.Items.Count - 1, ref worktypeListWndData);
                    // Entry count kept equal to the name array length.
                    worktypeListWndData.worktypeDataInfo.workTypeListEntry = (ushort)worktypeListWndData.worktypeDataInfo.workTypeNameList.Length;

                    // Same rule as authors: without a usable default the new row becomes default,
                    // gets the marker and ChangeDefault is raised with its index.
                    if ((worktypeListWndData.worktypeDataInfo.activeWorkTypeList < 0) ||
                        (worktypeListWndData.worktypeDataInfo.activeWorkTypeList >= AuthorIdMaxCount))
                    {
                        worktypeListWndData.worktypeDataInfo.activeWorkTypeList = (ushort)item.Index;
                        item.Text = item.Text + "(" + Glossary.GetString(1972) + ")";

                        // default のインデックスを通知
                        NotifyChangeDefaultID(worktypeListWndData.worktypeDataInfo.activeWorkTypeList);

                    }
                }
            }

            SetButtonEnable();
            frmWorktype.Dispose();

        }

        /// <summary>
        /// 選択されているワークタイプ番号を削除する
        /// </summary>
        /// <param name="targetItem"></param>
        protected void RemoveWorktypeID(ListViewItem targetItem)
        {
            // Drops the entry at the row's index from all four arrays and the row from the list
            // view, then repairs activeWorkTypeList the same way RemoveAuthorID does. Each
            // RemoveAt uses the same index, so every array must be as long as the row count.
            int removeIndex = listViewIDList.Items.IndexOf(targetItem);

            //Remove Worktype ID
            if ((worktypeListWndData != null) && (worktypeListWndData.worktypeDataInfo != null) && (removeIndex != -1))
            {
                List<String> removeWorkTypeIdList = new List<string>();
                removeWorkTypeIdList.AddRange(worktypeListWndData.worktypeDataInfo.workTypeNameList);
                removeWorkTypeIdList.RemoveAt(removeIndex);
                List<BarcodeOption> barcodeOptionList = new List<BarcodeOption>();
                barcodeOptionList.AddRange(worktypeListWndData.worktypeDataInfo.barcodeOptionList);
                barcodeOptionList.RemoveAt(removeIndex);
                List<OptionItemData> optionItemDataList = new List<OptionItemData>();
                optionItemDataList.AddRange(worktypeListWndData.worktypeDataInfo.optionItemDataList);
                optionItemDataList.RemoveAt(removeIndex);
                List<String> workTypeDescriptionList = new List<string>();
                workTypeDescriptionList.AddRange(worktypeListWndData.worktypeDescriptionList);
                workTypeDescriptionList.RemoveAt(removeIndex);

                worktypeListWndData.worktypeDataInfo.workTypeNameList = removeWorkTypeIdList.ToArray();
                worktypeListWndData.worktypeDataInfo.barcodeOptionList = barcodeOptionList.ToArray();
                worktypeListWndData.worktypeDataInfo.optionItemDataList = optionItemDataList.ToArray();
                worktypeListWndData.worktypeDescriptionList = workTypeDescriptionList.ToArray();
                // Entry count kept equal to the remaining number of names.
                worktypeListWndData.worktypeDataInfo.workTypeListEntry = (ushort)removeWorkTypeIdList.Count;
            }

            listViewIDList.Items.Remove(targetItem);

            OnOptionEdited();

            if (worktypeListWndData != null)
            {
                if (worktypeListWndData.worktypeDataInfo != null)
                {
                    // Example: with 3 rows and default 0, removing row 0 makes the former row 1
                    // the default at index 0, adds its marker and raises ChangeDefault with 0.
                    if (removeIndex == worktypeListWndData.worktypeDataInfo.activeWorkTypeList)
                    {
                        worktypeListWndData.worktypeDataInfo.activeWorkTypeList = 0xffff;

                        // The remaining count is read from the description array, which after the
                        // removal has the same length as the other three.
                        if (worktypeListWndData.worktypeDescriptionList.Length != 0)
                        {
                            worktypeListWndData.worktypeDataInfo.activeWorkTypeList = 0;
                            ListViewItem item = listViewIDList.Items[0];
                            item.Text = item.Text + "(" + Glossary.GetString(1972) + ")";

                            NotifyChangeDefaultID(0);
                        }
                        else
                        {
                            NotifyChangeDefaultID(-1);
                        }

                    }
                    else if (removeIndex < worktypeListWndData.worktypeDataInfo.activeWorkTypeList)
                    {
                        worktypeListWndData.worktypeDataInfo.activeWorkTypeList--;

                        NotifyChangeDefaultID((int)worktypeListWndData.worktypeDataInfo.activeWorkTypeList);
                    }
                }
            }

            SetButtonEnable();
        }

        /// <summary>
        /// 選択されているWorkTypeの編集設定情報を、ひとつ上の位置と入れ替える
        /// </summary>
        /// <param name="targetItem"></param>
        protected void UpWorktypeID(ListViewItem targetItem)
        {
            // Same swap as UpAuthorID, applied to the four worktype arrays.
            int targetIndex = listViewIDList.Items.IndexOf(targetItem);

            if (targetIndex <= 0)
                return;

            ListViewItem tempItem = listViewIDList.Items[targetIndex - 1] as ListViewItem;

            listViewIDList.Items[targetIndex - 1] = (ListViewItem)targetItem.Clone();
            listViewIDList.Items[targetIndex] = tempItem;

            OnOptionEdited();

            if (worktypeListWndData != null)
            {
                // Each array moves its entry from targetIndex to targetIndex - 1; leaving one
                // unmoved would pair a name with another worktype's barcode, options or
                // description.
                List<string> workTypeNameList = new List<string>();
                workTypeNameList.AddRange(worktypeListWndData.worktypeDataInfo.workTypeNameList);
                string workTypeNameListTarget = workTypeNameList[targetIndex];
                workTypeNameList.RemoveAt(targetIndex);
                workTypeNameList.Insert(targetIndex - 1, workTypeNameListTarget);

                List<BarcodeOption> barcodeOptionList = new List<BarcodeOption>();
                barcodeOptionList.AddRange(worktypeListWndData.worktypeDataInfo.barcodeOptionList);
                BarcodeOption barcodeOptionTarget = barcodeOptionList[targetIndex];
                barcodeOptionList.RemoveAt(targetIndex);
                barcodeOptionList.Insert(targetIndex - 1, barcodeOptionTarget);

                List<OptionItemData> optionItemDataList = new List<OptionItemData>();
                optionItemDataList.AddRange(worktypeListWndData.worktypeDataInfo.optionItemDataList);
                OptionItemData optionItemDataTarget = optionItemDataList[targetIndex];
                optionItemDataList.RemoveAt(targetIndex);
                optionItemDataList.Insert(targetIndex - 1, optionItemDataTarget);

                List<string> workTypeDescriptionList = new List<string>();
                workTypeDescriptionList.AddRange(worktypeListWndData.worktypeDescriptionList);
                string workTypeDescriptionListListTarget = workTypeDescriptionList[targetIndex];
                workTypeDescriptionList.RemoveAt(targetIndex);
                workTypeDescriptionList.Insert(targetIndex - 1, workTypeDescriptionListListTarget);

                worktypeListWndData.worktypeDataInfo.workTypeNameList = workTypeNameList.ToArray();
                worktypeListWndData.worktypeDataInfo.barcodeOptionList = barcodeOptionList.ToArray();
                worktypeListWndData.worktypeDataInfo.optionItemDataList = optionItemDataList.ToArray();
                worktypeListWndData.worktypeDescriptionList = workTypeDescriptionList.ToArray();

                // The default follows its worktype: moving the default row up lowers the index by
                // one, and moving the row below the default raises it by one.
                if (targetIndex == worktypeListWndData.worktypeDataInfo.activeWorkTypeList)
                {
                    worktypeListWndData.worktypeDataInfo.activeWorkTypeList = (ushort)(targetIndex - 1);
                    NotifyChangeDefaultID(targetIndex - 1);
                }
                else if (targetIndex - 1 == worktypeListWndData.worktypeDataInfo.activeWorkTypeList)
                {
                    worktypeListWndData.worktypeDataInfo.activeWorkTypeList = (ushort)(targetIndex);
                    NotifyChangeDefaultID(targetIndex);
                }
            }

            this.listViewIDList.Items[targetIndex - 1].Focused = true;
            this.listViewIDList.Items[targetIndex - 1].Selected = true;

            SetButtonEnable();
        }

        /// <summary>
        /// 選択されているWorkTypeの編集設定情報を、ひとつ下の位置と入れ替える
        /// </summary>
        /// <param name="targetItem"></param>
        protected void DownWorktypeID(ListViewItem targetItem)
        {
            // Mirror of UpWorktypeID one row down; returns at once for the last row.
            int targetIndex = listViewIDList.Items.IndexOf(targetItem);

            if (targetIndex >= (listViewIDList.Items.Count - 1))
                return;

            ListViewItem tempItem = listViewIDList.Items[targetIndex + 1] as ListViewItem;

            listViewIDList.Items[targetIndex + 1] = (ListViewItem)targetItem.Clone();
            listViewIDList.Items[targetIndex] = tempItem;

            OnOptionEdited();

            if (worktypeListWndData != null)
            {
                List<string> workTypeNameList = new List<string>();
                workTypeNameList.AddRange(worktypeListWndData.worktypeDataInfo.workTypeNameList);
                string workTypeNameListTarget = workTypeNameList[targetIndex];
                workTypeNameList.RemoveAt(targetIndex);
                workTypeNameList.Insert(targetIndex +1, workTypeNameListTarget);


                List<BarcodeOption> barcodeOptionList = new List<BarcodeOption>();
                barcodeOptionList.AddRange(worktypeListWndData.worktypeDataInfo.barcodeOptionList);
                BarcodeOption barcodeOptionTarget = barcodeOptionList[targetIndex];
                barcodeOptionList.RemoveAt(targetIndex);
                barcodeOptionList.Insert(targetIndex + 1, barcodeOptionTarget);


                List<OptionItemData> optionItemDataList = new List<OptionItemData>();
                optionItemDataList.AddRange(worktypeListWndData.worktypeDataInfo.optionItemDataList);
                OptionItemData optionItemDataTarget = optionItemDataList[targetIndex];
                optionItemDataList.RemoveAt(targetIndex);
                optionItemDataList.Insert(targetIndex + 1, optionItemDataTarget);


                List<string> workTypeDescriptionList = new List<string>();
                workTypeDescriptionList.AddRange(worktypeListWndData.worktypeDescriptionList);
                string workTypeDescriptionListListTarget = workTypeDescriptionList[targetIndex];
                workTypeDescriptionList.RemoveAt(targetIndex);
                workTypeDescriptionList.Insert(targetIndex + 1, workTypeDescriptionListListTarget);


                worktypeListWndData.worktypeDataInfo.workTypeNameList = workTypeNameList.ToArray();
                worktypeListWndData.worktypeDataInfo.barcodeOptionList = barcodeOptionList.ToArray();
                worktypeListWndData.worktypeDataInfo.optionItemDataList = optionItemDataList.ToArray();
                worktypeListWndData.worktypeDescriptionList = workTypeDescriptionList.ToArray();



                // Example: default 2, moving row 2 down makes default 3; if row 3 was the default
                // instead, it becomes 2.
                if (targetIndex == worktypeListWndData.worktypeDataInfo.activeWorkTypeList)
                {
                    worktypeListWndData.worktypeDataInfo.activeWorkTypeList = (ushort)(targetIndex + 1);
                    NotifyChangeDefaultID(targetIndex + 1);
                }
                else if (targetIndex + 1 == worktypeListWndData.worktypeDataInfo.activeWorkTypeList)
                {
                    worktypeListWndData.worktypeDataInfo.activeWorkTypeList = (ushort)(targetIndex);
                    NotifyChangeDefaultID(targetIndex);
                }
            }

            this.listViewIDList.Items[targetIndex + 1].Focused = true;
            this.listViewIDList.Items[targetIndex + 1].Selected = true;

            SetButtonEnable();
        }

        #endregion


        #region Components Events
        /// <summary>
        /// Replaces the designer captions with glossary texts; Modify, Add and Remove get a
        /// trailing ellipsis because each opens a dialog or a confirmation.
        /// </summary>
        void AuthorListDCPParts_Load(object sender, EventArgs e)
        {
            // modify
            btnModify.Text = Glossary.GetString(2375) + "...";
            // add
            btnAdd.Text = Glossary.GetString(2376) + "...";
            // remove
            btnRemove.Text = Glossary.GetString(2377) + "...";
            // up
            btnUp.Text = Glossary.GetString(2378);
            // down
            btnDown.Text = Glossary.GetString(2379);
        }

        /// <summary>
        /// Logs the call, returns without a selection and dispatches on list type; any exception is
        /// caught and logged so it doesn't leave the click handler.
        /// </summary>
        void btnModify_Click(object sender, EventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            try
            {
                if ((listViewIDList == null) || (listViewIDList.SelectedItems.Count <= 0))
                {
                    return;
                }

                if (this.listTypeData == ListType.Author)
                {
                    // Author ID変更
                    ModifyAuthorID(listViewIDList.SelectedItems[0]);
                }
                else if (this.listTypeData == ListType.Worktype)
                {
                    // Workflow編集
                    ModifyWorktypeID(listViewIDList.SelectedItems[0]);
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, method, string.Empty, ex);
            }
        }

        /// <summary>
        /// Checks the cap again before opening the dialog; at the cap it only turns Add off and
        /// returns.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            try
            {
                if (listViewIDList == null)
                {
                    return;
                }

                if (this.listTypeData == ListType.Author)
                {
                    if (listViewIDList.Items.Count >= AuthorIdMaxCount)
                    {
                        SetAddButtonEnables();
                        return;
                    }
                    // Author ID追加
                    AddAuthorID();
                }
                else if (this.listTypeData == ListType.Worktype)
                {
                    if (listViewIDList.Items.Count >= this.worktypeMaximum)
                    {
                        SetAddButtonEnables();
                        return;
                    }
                    // Workflow追加
                    AddWorktypeID();
                }
                else
                {
                    return;
                }

                // The row count may have grown, so Add is rechecked; the add methods refresh the
                // row buttons themselves.
                SetAddButtonEnables();
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, method, string.Empty, ex);
            }
        }

        /// <summary>
        /// For authors, a removal blocked by CheckAuthorRemove or cancelled at the confirmation
        /// leaves list and data untouched; otherwise the mail controls are updated first and
        /// RemoveAuthorID follows.
        /// </summary>
        void btnRemove_Click(object sender, EventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            try
            {
                if ((listViewIDList == null) || (listViewIDList.SelectedItems.Count <= 0))
                {
                    return;
                }

                if (this.listTypeData == ListType.Author)
                {
                    // countryCode 37 China用に、固定Toアドレスで使用されている場合は削除できない様に表示を行う。
                    // メールプロファイルの認証IDが固定アドレスに設定されているか
                    if (advancedMailInstance != null)
                    {
                        // Checked before the confirmation, so a blocked ID shows only the
                        // information message.
                        bool exceptional = CheckAuthorRemove(listViewIDList.SelectedItems[0].Text);
                        if (exceptional == false)
                        {
                            MessageBox.Show(Glossary.GetString(2672),
                            Glossary.GetString(1613),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    if (MessageBox.Show(
                        string.Format(Glossary.GetString(1282), Glossary.GetString(1004)),
                        Glossary.GetString(1003),
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // メールプロファイルの認証IDを削除したときインプットソース(フロント)で指定されている発信元が同時に削除されるよう修正
                    if (advancedMailInstance != null)
                    {
                        // The mail controls get the row index before RemoveAuthorID deletes the
                        // row, while SelectedItems[0] still refers to it.
                        advancedMailInstance.SetProfileListRemove(listViewIDList.SelectedItems[0].Index, null);
                    }

                    // メールプロファイル取得情報の設定
                    if (commonMailInstance != null)
                    {
                        commonMailInstance.SetProfileListRemove(listViewIDList.SelectedItems[0].Index, null);
                    }

                    // Author ID削除
                    RemoveAuthorID(listViewIDList.SelectedItems[0]);
                }
                else if (this.listTypeData == ListType.Worktype)
                {
                    if (MessageBox.Show(
                        string.Format(Glossary.GetString(1282), Glossary.GetString(1151)),
                        Glossary.GetString(1151),
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // Workflow削除
                    RemoveWorktypeID(listViewIDList.SelectedItems[0]);
                }
                else
                {
                    return;
                }

                // Removal lowers the row count, so Add may turn back on.
                SetAddButtonEnables();
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, method, string.Empty, ex);
            }
        }

        /// <summary>
        /// For authors, both mail controls get the selected row's text and index and those of the
        /// row above before UpAuthorID swaps them; worktype rows go straight to UpWorktypeID.
        /// </summary>
        void btnUp_Click(object sender, EventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            try
            {
                if ((listViewIDList == null) || (listViewIDList.SelectedItems.Count <= 0))
                {
                    return;
                }

                if (this.listTypeData == ListType.Author)
                {
                    // メールプロファイルの認証ID順序の呼び出し
                    if (advancedMailInstance != null)
                    {
                        // Index - 1 relies on Up being off for row 0 through SetButtonEnable; an
                        // exception here is caught below and no move happens. Texts are passed as
                        // displayed, so the default row's text includes the marker.
                        advancedMailInstance.SetProfileListUp(listViewIDList.SelectedItems[0].Text, listViewIDList.SelectedItems[0].Index, listViewIDList.Items[listViewIDList.SelectedItems[0].Index - 1].Text, listViewIDList.SelectedItems[0].Index - 1);
                    }

                    // メールプロファイル取得情報順序の設定
                    if (commonMailInstance != null)
                    {
                        // The common control takes both directions through one method, while
                        // AdvancedMailInstance has separate Up and Down methods.
                        commonMailInstance.SetProfileListUpDown(listViewIDList.SelectedItems[0].Text, listViewIDList.SelectedItems[0].Index, listViewIDList.Items[listViewIDList.SelectedItems[0].Index - 1].Text, listViewIDList.SelectedItems[0].Index - 1);
                    }

                    // Author IDを上に移動
                    UpAuthorID(listViewIDList.SelectedItems[0]);
                }
                else if (this.listTypeData == ListType.Worktype)
                {
                    // Workflow上移動
                    UpWorktypeID(listViewIDList.SelectedItems[0]);
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, method, string.Empty, ex);
            }
        }

        /// <summary>
        /// Mirror of btnUp_Click, passing the row below to the mail controls before DownAuthorID
        /// swaps.
        /// </summary>
        void btnDown_Click(object sender, EventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            try
            {
                if ((listViewIDList == null) || (listViewIDList.SelectedItems.Count <= 0))
                {
                    return;
                }

                if (this.listTypeData == ListType.Author)
                {
                    // メールプロファイルの認証ID順序の呼び出し
                    if (advancedMailInstance != null)
                    {
                        // Index + 1 relies on Down being off for the last row through
                        // SetButtonEnable.
                        advancedMailInstance.SetProfileListDown(listViewIDList.SelectedItems[0].Text, listViewIDList.SelectedItems[0].Index, listViewIDList.Items[listViewIDList.SelectedItems[0].Index + 1].Text, listViewIDList.SelectedItems[0].Index + 1);
                    }

                    // メールプロファイル取得情報順序の設定
                    if (commonMailInstance != null)
                    {
                        commonMailInstance.SetProfileListUpDown(listViewIDList.SelectedItems[0].Text, listViewIDList.SelectedItems[0].Index, listViewIDList.Items[listViewIDList.SelectedItems[0].Index + 1].Text, listViewIDList.SelectedItems[0].Index + 1);
                    }
                    // Author IDを下に移動
                    DownAuthorID(listViewIDList.SelectedItems[0]);
                }
                else if (this.listTypeData == ListType.Worktype)
                {
                    // Workflowを下に移動
                    DownWorktypeID(listViewIDList.SelectedItems[0]);
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, method, string.Empty, ex);
            }
        }

        /// <summary>
        /// Nothing in this class subscribes this; the owner wires the list view's selection change
        /// to it so the row buttons follow the selection.
        /// </summary>
        public void ListSelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtonEnable();
        }
        #endregion

    }
}
