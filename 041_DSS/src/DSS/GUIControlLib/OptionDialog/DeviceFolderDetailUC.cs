using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OpDeviceIF = DSS.DeviceOperation;


namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// 設定=> デバイス=> 管理者設定ページのコントロールクラス
    /// フォルダーファイルタブのプロパティを操作する
    /// </summary>
    public partial class DeviceFolderDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// Keys are boxed Int32 folder indices from 0 up to the folder count minus one, and values
        /// are DeviceFolderDataClass objects or their subclasses. Because each child node's Tag
        /// holds the same boxed int, _hstProperties[node.Tag] and _hstProperties[i] find the same
        /// entry, as Hashtable compares keys with Equals. Count is also the number of entries
        /// written to the device.
        /// </summary>
        private System.Collections.Hashtable _hstProperties;
        /// <summary>
        /// Loaded once in the constructor with silver made transparent, and shared by
        /// pictureBoxLocked and checkBoxLockProperty through SetControls.
        /// </summary>
        private readonly Image lockImage;
        /// <summary>
        /// When this or its arrWorktypeIDList is null, LoadWorkTypeListFromCacheData returns an
        /// empty array, and outside the device customization tool LoadDeviceInfoData then offers
        /// only the blank work type. LoadOptions resets it to null on each load.
        /// </summary>
        private OptionManagement.CfgWfWorktype
            cacheWorkflowWorktype = null;
        /// <summary>
        /// Cached folder property list together with the work type IDs, taken from the parent's
        /// DeviceInfoManager by LoadDeviceInfoManagerData, ResetDataImpl or SetWorktype.
        /// WriteDeviceInfoData rewrites its arrays in place from _hstProperties before
        /// WriteBackOptions hands it back to the manager.
        /// </summary>
        private DeviceInformationManager.FolderPropertyListWithWorktypeID
            folderPropertyData = null;
        /// <summary>
        /// Index of the folder that was selected when WriteBackOptions last ran, or -1 for the root
        /// node or no folder. LoadDeviceInfoManagerData uses it to reselect that folder after
        /// rebuilding the tree.
        /// </summary>
        private int lastSelectTreeTag = -1;

        /// <summary>
        /// Created on the first CreateTreeImageList call and reused afterwards; its images are
        /// cleared and added again on every call.
        /// </summary>
        private ImageList treeImageList = null;

        /// <summary>
        /// Keys for treeImageList. SetTreeImageList looks up indices by these keys, so if an image
        /// failed to load, IndexOfKey returns -1 for that key and the node gets no icon from the
        /// list.
        /// </summary>
        private const string treeRootIconString = "DeviceRootIcon";
        private const string treeFolderAIconString = "FolderAIcon";
        private const string treeFolderBIconString = "FolderBIcon";
        private const string treeFolderCIconString = "FolderCIcon";
        private const string treeFolderDIconString = "FolderDIcon";
        private const string treeFolderEIconString = "FolderEIcon";
        private const string treeFolderFIconString = "FolderFIcon";
        private const string treeFolderGIconString = "FolderGIcon";

        /// <summary>
        /// Values 0 to 6 match the Int32 Tag stored on each folder node. SetTreeImageList switches
        /// on them to pick the folder icon, so only the first seven folders get a folder icon.
        /// </summary>
        enum treeFolderTag
        {
            FolderA = 0,
            FolderB = 1,
            FolderC = 2,
            FolderD = 3,
            FolderE = 4,
            FolderF = 5,
            FolderG = 6
        }

        #region コンストラクタ

        /// <summary>
        /// メインコンストラクタ
        /// </summary>
        public DeviceFolderDetailUC()
        {
            // Created once here. Later loads call Clear instead of replacing the table, so the
            // reference stays the same for the object's whole life.
            _hstProperties = new System.Collections.Hashtable();

            // Builds the designer controls and wires the AfterSelect, PropertyValueChanged and
            // CheckedChanged handlers that drive the rest of the class.
            InitializeComponent();

            // Kept hidden until RedrawFolderProperty finds a locked folder outside the device
            // customization tool.
            pictureBoxLocked.Visible = false;
            // The image is cast to Bitmap on the next line so MakeTransparent can turn silver
            // pixels transparent; the cast throws InvalidCastException if the resource is some
            // other Image type.
            lockImage = GUIResourceLib.Accessor.GetImage("security");

            //ロック画像の透過色(シルバー)
            ((Bitmap)lockImage).MakeTransparent(Color.Silver);
        }

        #endregion

        #region Private関数

        /// <summary>
        /// Runs from SetEachProfileSettings. It applies localized texts and the lock image, fixes
        /// the checkbox size, builds the tree icons, and chooses between the lock checkbox
        /// (customization tool) and the read-only lock icon (everything else).
        /// </summary>
        private void SetControls()
        {
            // Captions come from the glossary by numeric ID, so the designer texts are only
            // placeholders until this runs.
            grpFolderDesign.Text = GUIResourceLib.Glossary.GetString(1693);
            lblComment.Text = GUIResourceLib.Glossary.GetString(1878);
            lblFolderTree.Text = GUIResourceLib.Glossary.GetString(1695);
            lblFolderProperty.Text = GUIResourceLib.Glossary.GetString(1694);

            pictureBoxLocked.Image = lockImage;
            checkBoxLockProperty.Image = lockImage;
            checkBoxLockProperty.Text = GUIResourceLib.Glossary.GetString(1342);
            // AutoSize is switched on so the control measures a width that fits the localized text
            // plus the image, then switched off so that width is kept while Height is set by hand
            // to 28. With AutoSize left on, the control would recompute Height.
            checkBoxLockProperty.AutoSize = true;
            Int32 width = checkBoxLockProperty.Width;
            checkBoxLockProperty.AutoSize = false;
            checkBoxLockProperty.Width = width;
            checkBoxLockProperty.Height = 28;
            // Puts the label right after the lock icon: with the designer's icon at x 216 and
            // width 14 the label starts at 230. The image set above can resize the icon because
            // its SizeMode is AutoSize, and the label follows that width.
            lblFolderProperty.Left = pictureBoxLocked.Bounds.X + pictureBoxLocked.Bounds.Width;
            // Hides the grid's sort and page buttons, leaving only the property list and the
            // description pane.
            pgrdFolderProperty.ToolbarVisible = false;

            // The image list is rebuilt on every profile switch because the root icon depends on
            // DeviceName.
            CreateTreeImageList();

            //DCP用
            //親UCがDeviceSettingUCだった場合で、デバイスに合わせた「プロパティのロック」表示切り替えを行う
            bool isDeviceCustomizationTool = false;
            // This is an exact type comparison, so a subclass of DeviceSettingUC does not count as
            // that parent here or anywhere else in this class.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                isDeviceCustomizationTool = ((DeviceSettingUC)parentSettingUC).
                    IsDeviceCustomizationTool;
            }

            // In customization tool mode the lock is editable through the checkbox, so the icon is
            // not needed there.
            if (isDeviceCustomizationTool)
            {
                pictureBoxLocked.Visible = false;
                checkBoxLockProperty.Visible = true;
            }
            else
            {
                // Outside the tool the checkbox is hidden and its space goes to the grid.
                checkBoxLockProperty.Visible = false;
                // With the designer positions the checkbox bottom is 370 + 28 = 398 and the grid
                // bottom is 96 + 265 = 361, so the grid grows by 37 to 302. On a second call both
                // bottoms are already 398, so the grid does not grow again.
                if (checkBoxLockProperty.Bounds.Bottom > pgrdFolderProperty.Bounds.Bottom)
                {
                    pgrdFolderProperty.Height += checkBoxLockProperty.Bounds.Bottom
                                                 - pgrdFolderProperty.Bounds.Bottom;
                }
            }
            AddLockCheckedEvent(Controls);
            // Gives the grid's description pane a fixed height of 85 pixels.
            ChangePropertyGridDescriptionHeight(pgrdFolderProperty, 85);
        }

        /// <summary>
        /// PropertyGridのDescription(説明)部のサイズを変更する
        /// </summary>
        /// <param name="propertyGrid">変更対象のPropertyGrid</param>
        /// <param name="descriptionHeight">Descriptionのheightに設定する値</param>
        private void ChangePropertyGridDescriptionHeight(PropertyGrid propertyGrid,
            int descriptionHeight)
        {
            try
            {
                if (propertyGrid == null)
                {
                    return;
                }

                //PropertyGridのDescription部分のDocCommentクラスのheight値を変更する
                foreach (Control control in propertyGrid.Controls)
                {
                    if (control.GetType().Name == "DocComment")
                    {
                        control.GetType().BaseType.GetField("userSized",
                                System.Reflection.BindingFlags.NonPublic |
                                System.Reflection.BindingFlags.Instance)
                            .SetValue(control, true);
                        control.Height = descriptionHeight;

                        return;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Fills treeImageList with one root icon and seven folder icons under the key constants,
        /// then attaches the list to the tree. 32-bit depth keeps the icons' alpha channel.
        /// </summary>
        private void CreateTreeImageList()
        {
            if (treeImageList == null)
            {
                treeImageList = new ImageList();
                treeImageList.ColorDepth = ColorDepth.Depth32Bit;
            }
            // Cleared so repeated calls start from an empty list instead of adding another set of
            // images.
            treeImageList.Images.Clear();

            Image image;
            //デバイスルートアイコン
            if ((DeviceName == GUIResourceLib.Glossary.GetString(2444)) ||
                (DeviceName == GUIResourceLib.Glossary.GetString(1343)) ||
                (DeviceName == GUIResourceLib.Glossary.GetString(2198)))
            {
                image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DS_5000_22");
            }
            else
            {
                image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DS_7000_22");
            }

            // A resource that returns null is skipped, which leaves that key out of the list.
            if (image != null)
            {
                treeImageList.Images.Add(treeRootIconString,
                                         image);
            }

            //フォルダAアイコン
            image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderA_22");
            if (image != null)
            {
                treeImageList.Images.Add(treeFolderAIconString,
                                         image);
            }

            //フォルダBアイコン
            image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderB_22");
            if (image != null)
            {
                treeImageList.Images.Add(treeFolderBIconString,
                                         image);
            }


            //フォルダCアイコン
            image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderC_22");
            if (image != null)
            {
                treeImageList.Images.Add(treeFolderCIconString,
                                         image);
            }

            //フォルダDアイコン
            image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderD_22");
            if (image != null)
            {
                treeImageList.Images.Add(treeFolderDIconString,
                                         image);
            }

            //フォルダEアイコン
            image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderE_22");
            if (image != null)
            {
                treeImageList.Images.Add(treeFolderEIconString,
                                         image);
            }

            //フォルダFアイコン
            image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderF_22");
            if (image != null)
            {
                treeImageList.Images.Add(treeFolderFIconString,
                                         image);
            }

            //フォルダGアイコン
            image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderG_22");
            if (image != null)
            {
                treeImageList.Images.Add(treeFolderGIconString,
                                         image);
            }

            trvFolderTree.ImageList = treeImageList;
        }

        /// <summary>
        /// プロファイルの設定情報をデバイスに書き出す
        /// </summary>
        /// <returns>エラーチェックに成功したらtrue,失敗したらfalseを返す</returns>
        public override bool WriteBackOptions()
        {
            if (trvFolderTree.SelectedNode != null)
            {
                if (trvFolderTree.SelectedNode.Tag == null)
                {
                    lastSelectTreeTag = -1;
                }
                else
                {
                    // Unboxes the Int32 Tag that LoadDeviceInfoManagerData placed on each folder
                    // node.
                    lastSelectTreeTag = (int)trvFolderTree.SelectedNode.Tag;
                }
            }

            if (!base.WriteBackOptions())
            {
                return false;
            }

            //自分に親がいて、DeviceSettingUCだった場合
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parentDeviceSettingPage = (DeviceSettingUC)parentSettingUC;

                // Rewrites the cached arrays from the current grid objects. If folderPropertyData
                // is null, the method returns and the setter below receives null.
                WriteDeviceInfoData(ref folderPropertyData);

                // Each branch pairs one glossary device name with its own DeviceInfoManager
                // setter, and the same name-to-method pairing is repeated in every loader below.
                if (DeviceName == GUIResourceLib.Glossary.GetString(2198))
                {//DS3400
                    parentDeviceSettingPage.DeviceInfoManager.SetDS3400FolderPropertList(folderPropertyData);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(1343))
                {//DS5000
                    parentDeviceSettingPage.DeviceInfoManager.SetDS5000FolderPropertList(folderPropertyData);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2262))
                {//DS3500
                    parentDeviceSettingPage.DeviceInfoManager.SetDS3500FolderPropertList(folderPropertyData);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2261))
                {//DS7000
                    parentDeviceSettingPage.DeviceInfoManager.SetDS7000FolderPropertList(folderPropertyData);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3021))
                {//DS9000
                    parentDeviceSettingPage.DeviceInfoManager.SetDS9000FolderPropertList(folderPropertyData);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3023))
                {//DS9100
                    parentDeviceSettingPage.DeviceInfoManager.SetDS9100FolderPropertList(
                        folderPropertyData);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3020))
                {//DS9500
                    parentDeviceSettingPage.DeviceInfoManager.SetDS9500FolderPropertList(
                        folderPropertyData);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2444))
                {//DS5500
                    parentDeviceSettingPage.DeviceInfoManager.SetDS5500FolderPropertList(
                        folderPropertyData);
                }
            }

            return true;
        }

        /// <summary>
        /// プロファイル毎の設定
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// Returns the blank entry followed by the cached work type IDs, or an empty array when
        /// there is no cache. LoadDeviceInfoData uses the result as a filter on the device's work
        /// type names.
        /// </summary>
        private string[] LoadWorkTypeListFromCacheData()
        {
            List<string> workTypeList = new List<string>();
            if (cacheWorkflowWorktype != null &&
                cacheWorkflowWorktype.arrWorktypeIDList != null)
            {
                workTypeList = CreateWorktypeList(cacheWorkflowWorktype);
            }
            return workTypeList.ToArray();
        }

        /// <summary>
        /// ワークフロー制御のプロファイルからワークタイプリストを作成する
        /// </summary>
        /// <param name="wfWorktype">ワークフロー制御のプロファイル情報</param>
        /// <returns>先頭に文字列が空のワークタイプリスト</returns>
        private List<string> CreateWorktypeList(OptionManagement.CfgWfWorktype wfWorktype)
        {
            List<string> workTypeList = new List<string>();
            int maxWorkTypeNum = wfWorktype.arrWorktypeIDList.Count;

            //DS-5000やDS-3400の場合は、最大10件となる
            if (DeviceName == GUIResourceLib.Glossary.GetString(1343) ||
                DeviceName == GUIResourceLib.Glossary.GetString(2198))
            {
                if (maxWorkTypeNum > 10)
                {
                    maxWorkTypeNum = 10;
                }
            }

            //空の文字を先頭に追加する
            workTypeList.Add(string.Empty);

            //ワークタイプリストを作成する
            int i = 1;
            // i counts the IDs added so far plus one, so the loop stops once maxWorkTypeNum IDs
            // are in the list.
            foreach (OptionManagement.CfgWfWorktypeID worktypeID in wfWorktype.arrWorktypeIDList)
            {
                if (i > maxWorkTypeNum)
                {
                    break;
                }
                workTypeList.Add(worktypeID.strId);
                i++;
            }

            return workTypeList;
        }

        /// <summary>
        /// プロファイルオブジェクトから設定情報を読み込む
        /// </summary>
        protected override void LoadOptions()
        {
            _blnDataLoading = true;

            //DTV-1415 対応 DSS起動1回目でデバイスカスタマイズツールに設定の否定に失敗する。
            cacheWorkflowWorktype = null;

            //自分に親がいて、DeviceSettingUCだった場合
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parentDeviceSettingPage = (DeviceSettingUC)parentSettingUC;

                //デバイス情報を先に読み込む
                LoadDeviceInfoManagerData();

                _blnDataLoading = false;// 以下の関数からもこの変数を参照しているため、
                                       // 先に false を代入(最後に代入するとBase.LoadOptions()が呼ばれない為
            }
            // Covers the path without a DeviceSettingUC parent, where the flag was not yet
            // cleared.
            _blnDataLoading = false;

            base.LoadOptions();
        }

        /// <summary>
        /// デバイスのプロパティ情報を読み込む
        /// </summary>
        private void LoadDeviceInfoManagerData()
        {
            DeviceInformationManager.WorktypeListWndData worktypeListInfo = null;
            //自分に親がいて、DeviceSettingUCだった場合
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parentDeviceSettingPage = (DeviceSettingUC)parentSettingUC;

                if (DeviceName == GUIResourceLib.Glossary.GetString(2198))
                {//DS3400
                    parentDeviceSettingPage.DeviceInfoManager.GetDS3400FolderPropertList(
                        out folderPropertyData);
                    parentDeviceSettingPage.DeviceInfoManager.GetDS3400WorktypeList(
                        out worktypeListInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(1343))
                {//DS5000
                    parentDeviceSettingPage.DeviceInfoManager.GetDS5000FolderPropertList(
                        out folderPropertyData);
                    parentDeviceSettingPage.DeviceInfoManager.GetDS5000WorktypeList(
                        out worktypeListInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2262))
                {//DS3500
                    parentDeviceSettingPage.DeviceInfoManager.GetDS3500FolderPropertList(
                        out folderPropertyData);
                    parentDeviceSettingPage.DeviceInfoManager.GetDS3500WorktypeList(
                        out worktypeListInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2261))
                {//DS7000
                    parentDeviceSettingPage.DeviceInfoManager.GetDS7000FolderPropertList(
                        out folderPropertyData);
                    parentDeviceSettingPage.DeviceInfoManager.GetDS7000WorktypeList(
                        out worktypeListInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3021))
                {//DS9000
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9000FolderPropertList(
                        out folderPropertyData);
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9000WorktypeList(
                        out worktypeListInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3023))
                {//DS9100
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9100FolderPropertList(
                        out folderPropertyData);
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9100WorktypeList(
                        out worktypeListInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3020))
                {//DS9500
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9500FolderPropertList(
                        out folderPropertyData);
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9500WorktypeList(
                        out worktypeListInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2444))
                {//DS5500
                    parentDeviceSettingPage.DeviceInfoManager.GetDS5500FolderPropertList(
                        out folderPropertyData);
                    parentDeviceSettingPage.DeviceInfoManager.GetDS5500WorktypeList(
                        out worktypeListInfo);
                }
            }

            // If no manager getter ran and no earlier value exists, there is nothing to show, so
            // the tree and hashtable keep their current contents.
            if (folderPropertyData == null)
            {
                return;
            }

            // Both are cleared before rebuilding; otherwise Hashtable.Add would throw
            // ArgumentException on the first repeated index key.
            _hstProperties.Clear();
            trvFolderTree.Nodes.Clear();
            // The root node has no Tag, and RedrawFolderProperty treats a null Tag as "no folder
            // selected".
            TreeNode rootNode = (TreeNode)trvFolderTree.Nodes.Add(DeviceName);
            for (Int32 i = 0; i < folderPropertyData.folderProperty.numOfEntry; i++)
            {
                DeviceFolderDataClass deviceFolderData = null;
                // Every device name in the voice recognition set is also in the high encryption
                // set, so this check has to come first; with the order reversed, the voice
                // recognition type would never be chosen.
                if (IsVoiceRecognitionSupportedDevice())
                {
                    deviceFolderData = new DeviceFolderDataClassVoiceRecognitionType();
                }
                else if (IsHighEncryptionDevice())
                {
                    deviceFolderData = new DeviceFolderDataClassSelectEncryptionType();
                }
                else
                {
                    deviceFolderData = new DeviceFolderDataClass();
                }

                // Placeholders only, used so the index keys exist; LoadDeviceInfoData replaces
                // each entry with a filled object.
                _hstProperties.Add(i, deviceFolderData);

                // Indices 0 to 6 get glossary default names and any higher index gets an empty
                // string. LoadDeviceInfoData then overwrites the text with the device's folder
                // name.
                string nodeName = GetOptionFolderName(i);

                TreeNode childNode = (TreeNode)rootNode.Nodes.Add(nodeName);
                // The boxed index serves as the hashtable key, the icon selector in
                // SetTreeImageList and the value saved into lastSelectTreeTag.
                childNode.Tag = i;
            }

            LoadDeviceInfoData(folderPropertyData, worktypeListInfo.worktypeDataInfo);

            SetTreeImageList();

            // Expanded before selection. Setting SelectedNode below raises AfterSelect, which
            // calls RedrawFolderProperty for the chosen node. A saved index can be used directly
            // as a position in rootNode.Nodes because each child sits at the position equal to its
            // Tag.
            trvFolderTree.ExpandAll();

            //ツリー上の前回の選択位置に移動する
            if (lastSelectTreeTag == -1)
            {
                //RootNodeを選択する
                trvFolderTree.SelectedNode = rootNode;
            }
            else
            {
                //さらにその子供のNodeを選択することで、TreeView上のフルパスをPropertyGrid上に表示する
                trvFolderTree.SelectedNode = rootNode.Nodes[lastSelectTreeTag];
            }
        }

        /// <summary>
        /// プロファイルの設定情報を読み込む
        /// </summary>
        public override void CallLoadOptions()
        {
            // Public entry that lets the owning dialog reload this page through the protected
            // LoadOptions.
            this.LoadOptions();
        }

        /// <summary>
        /// 未入力箇所がないかチェックする
        /// </summary>
        /// <returns>エラーがあったらfalseを返す</returns>
        protected override bool CheckForLack()
        {
            return base.CheckForLack();
        }

        /// <summary>
        /// 値のチェックを行う
        /// </summary>
        /// <returns>エラーがあったらfalseを返す</returns>
        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        /// <summary>
        /// デバイスのプロパティ情報を書き込む
        /// </summary>
        /// <param name="folderPropertyWithID">FolderPropertyListクラス</param>
        private void WriteDeviceInfoData(
            ref DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropertyWithID)
        {
            if (folderPropertyWithID == null)
            {
                return;
            }

            // The old encryption formats are read before the array is replaced below, so folders
            // that already use OMDC_ENCRYPTION_EXTERN can be identified afterwards.
            OpDeviceIF.EncryptionFormat[] orgEncryptionFormatList =
                    ((DeviceInformationManager.FolderPropertyListWithWorktypeID)
                            folderPropertyWithID.Clone()).folderProperty.encryptionFormatList;

            //WorktypeListを取得
            DeviceInformationManager.WorktypeListWndData worktypeListWndInfo = null;

            //自分に親がいて、DeviceSettingUCだった場合
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parentDeviceSettingPage = (DeviceSettingUC)parentSettingUC;

                if (DeviceName == GUIResourceLib.Glossary.GetString(2198))
                {//DS3400
                    parentDeviceSettingPage.DeviceInfoManager.GetDS3400WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(1343))
                {//DS5000
                    parentDeviceSettingPage.DeviceInfoManager.GetDS5000WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2262))
                {//DS3500
                    parentDeviceSettingPage.DeviceInfoManager.GetDS3500WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2261))
                {//DS7000
                    parentDeviceSettingPage.DeviceInfoManager.GetDS7000WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3021))
                {//DS9000
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9000WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3023))
                {//DS9100
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9100WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3020))
                {//DS9500
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9500WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2444))
                {//DS5500
                    parentDeviceSettingPage.DeviceInfoManager.GetDS5500WorktypeList(
                        out worktypeListWndInfo);
                }
            }

            //デバイスデータを設定する
            folderPropertyWithID.folderProperty.numOfEntry = (ushort)_hstProperties.Count;

            //領域確保
            folderPropertyWithID.folderProperty.assignedWorkTypeList = new Int32[
                folderPropertyWithID.folderProperty.numOfEntry];

            // Fresh arrays start with each enum's zero value and null strings, so any slot that
            // SetFolderPropertyToDeviceData does not write keeps those defaults.
            folderPropertyWithID.folderProperty.deleteLockFlgList = new OpDeviceIF.LockSetting[
                folderPropertyWithID.folderProperty.numOfEntry];

            folderPropertyWithID.folderProperty.encryptionflgList = new OpDeviceIF.OnOffSetting[
                folderPropertyWithID.folderProperty.numOfEntry];

            folderPropertyWithID.folderProperty.encryptionFormatList = new OpDeviceIF.EncryptionFormat[
                folderPropertyWithID.folderProperty.numOfEntry];

            folderPropertyWithID.folderProperty.encryptionPasswardList = new string[
                folderPropertyWithID.folderProperty.numOfEntry];

            folderPropertyWithID.folderProperty.folderNameList = new string[
                folderPropertyWithID.folderProperty.numOfEntry];

            folderPropertyWithID.folderProperty.folderPropertyList = new OpDeviceIF.EnableSetting[
                folderPropertyWithID.folderProperty.numOfEntry];

            folderPropertyWithID.folderProperty.folderPropertyLockSettingList = new OpDeviceIF.LockSetting[
                folderPropertyWithID.folderProperty.numOfEntry];

            folderPropertyWithID.assignedWorkTypeIDList = new string[
                folderPropertyWithID.folderProperty.numOfEntry];

            // Walks indices 0 up to Count minus one, which match the hashtable keys added by
            // LoadDeviceInfoManagerData.
            for (Int32 i = 0; i < _hstProperties.Count; i++)
            {
                DeviceFolderDataClass deviceFolderData =
                    (DeviceFolderDataClass)_hstProperties[i];

                //設定対象以外の拡張暗号形式は、現在の値を設定する
                if (orgEncryptionFormatList[i] == OpDeviceIF.EncryptionFormat.OMDC_ENCRYPTION_EXTERN)
                {
                    // Putting EXTERN back first makes SetFolderPropertyToDeviceData skip the
                    // encryption type for this folder, so a format set outside this page survives
                    // the rewrite.
                    folderPropertyWithID.folderProperty.encryptionFormatList[i] = orgEncryptionFormatList[i];
                }

                // The work type list from the manager is used to turn each folder's work type name
                // into the index stored on the device.
                SetFolderPropertyToDeviceData(folderPropertyWithID, i,
                    worktypeListWndInfo.worktypeDataInfo, deviceFolderData);
            }
        }

        /// <summary>
        /// 「フォルダのプロパティ」を読み込む
        /// </summary>
        /// <param name="folderPropertyData">FolderPropertyList型データ</param>
        /// <param name="workTypeInfo">WorkTypeList型データ</param>
        private void LoadDeviceInfoData(DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropertyData,
            OpDeviceIF.WorkTypeList workTypeInfo)
        {
            if (folderPropertyData == null)
            {
                return;
            }
            bool isDeviceCustomizationTool = false;
            OpDeviceIF.DictationSetting dictationSetting = null; //ここでDSSモードを取っておく

            //自分に親がいて、DeviceSettingUCだった場合
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parentDeviceSettingPage = (DeviceSettingUC)parentSettingUC;
                // In customization tool mode, every work type name from the device is offered;
                // otherwise names are filtered against the cache below.
                isDeviceCustomizationTool = parentDeviceSettingPage.IsDeviceCustomizationTool;

                //親がDeviceSettingUCの場合は、親からDeviceManagedInformationManagerClassを取得
                //親がDeviceSettingUCということは、現在のUCクラスはDM用とも言えるので、
                if (parentDeviceSettingPage.DeviceInfoManager != null)
                {
                    //それに合わせた、DeviceManagedInformationManagerClassを使用
                    if (DeviceName == GUIResourceLib.Glossary.GetString(2198))
                    {//DS3400
                        parentDeviceSettingPage.DeviceInfoManager.
                            GetDS3400DictationSetting(out dictationSetting);
                    }
                    else if (DeviceName == GUIResourceLib.Glossary.GetString(1343))
                    {//DS5000
                        parentDeviceSettingPage.DeviceInfoManager.
                            GetDS5000DictationSetting(out dictationSetting);
                    }
                    else if (DeviceName == GUIResourceLib.Glossary.GetString(2262))
                    {//DS3500
                        parentDeviceSettingPage.DeviceInfoManager.
                            GetDS3500DictationSetting(out dictationSetting);
                    }
                    else if (DeviceName == GUIResourceLib.Glossary.GetString(2261))
                    {//DS7000
                        parentDeviceSettingPage.DeviceInfoManager.
                            GetDS7000DictationSetting(out dictationSetting);
                    }
                    else if (DeviceName == GUIResourceLib.Glossary.GetString(3021))
                    {//DS9000
                        parentDeviceSettingPage.DeviceInfoManager.
                            GetDS9000DictationSetting(out dictationSetting);
                    }
                    else if (DeviceName == GUIResourceLib.Glossary.GetString(3023))
                    {//DS9100
                        parentDeviceSettingPage.DeviceInfoManager.
                            GetDS9100DictationSetting(out dictationSetting);
                    }
                    else if (DeviceName == GUIResourceLib.Glossary.GetString(3020))
                    {//DS9500
                        parentDeviceSettingPage.DeviceInfoManager.
                            GetDS9500DictationSetting(out dictationSetting);
                    }
                    else if (DeviceName == GUIResourceLib.Glossary.GetString(2444))
                    {//DS5500
                        parentDeviceSettingPage.DeviceInfoManager.GetDS5500DictationSetting(out dictationSetting);
                    }
                }
            }

            //ワークタイプリスト作成
            List<string> workTypeList = new List<string>();
            // The blank entry at the front is the "no work type" choice and is also what a folder
            // falls back to.
            workTypeList.Add("");

            if (workTypeInfo != null && workTypeInfo.workTypeNameList != null)
            {
                // デバイスカスタマイズツールの場合は問答無用でデバイスから取ってくるワークタイプを使用して良い
                if (isDeviceCustomizationTool)
                {
                    workTypeList.AddRange(workTypeInfo.workTypeNameList);
                }
                else
                {
                    // デバイスから取ってくるワークタイプは最大ワークタイプ数が固定のためキャッシュしているワークタイプで再構成、
                    // キャッシュしているワークタイプに有ったら使用する
                    string[] cachedWorkTypeNameList = LoadWorkTypeListFromCacheData();
                    // Keeps device order but drops any name that is not in the cached list. For
                    // example, device names A, B, C with cache "", B, C give the choice list "",
                    // B, C.
                    foreach (string workflowID in workTypeInfo.workTypeNameList)
                    {
                        if (cachedWorkTypeNameList.Any(x => x == workflowID))
                        {
                            workTypeList.Add(workflowID);
                        }
                    }
                }
            }

            for (Int32 i = 0; (i < folderPropertyData.folderProperty.numOfEntry) &&
                              (i < _hstProperties.Count); i++)
            {
                //デバイスデータから設定する場合は、Propertyの数だけ作成する
                DeviceFolderDataClass folderData = null;
                if (IsVoiceRecognitionSupportedDevice())
                {
                    folderData = new DeviceFolderDataClassVoiceRecognitionType();
                }
                else if (IsHighEncryptionDevice())
                {
                    folderData = new DeviceFolderDataClassSelectEncryptionType();
                }
                else
                {
                    folderData = new DeviceFolderDataClass();
                }

                //先にワークタイプの設定
                folderData.parentDetailUCClass = this;
                // Each folder gets its own copy of the shared choice list, assigned before
                // WorkType is set further down.
                folderData.strWorkTypeNames = workTypeList.ToArray();

                //プロパティの有効無効
                if ((Int32)folderPropertyData.folderProperty.folderPropertyList[i] == 0)
                {
                    //Enabled
                    folderData.Enabled = true;
                }
                else
                {
                    // Only the raw value 0 counts as enabled; any other value loads as disabled.
                    folderData.Enabled = false;
                }

                //フォルダー名
                folderData.FolderName = folderPropertyData.folderProperty.folderNameList[i];

                //ツリーの文字列更新
                trvFolderTree.Nodes[0].Nodes[i].Text = folderData.FolderName;

                //ワークタイプの初期設定(空にしておく)
                folderData.WorkType = "";

                // The ID is used only if this index exists in assignedWorkTypeIDList and the name
                // is one of the offered choices; otherwise WorkType stays blank. An empty ID
                // matches the blank entry and also gives a blank WorkType.
                if (i < folderPropertyData.assignedWorkTypeIDList.Length)
                {
                    //デバイスから取得した情報からワークタイプの設定
                    //ワークタイプリストに存在しない場合は、初期設定のままとする
                    string workflowID = folderPropertyData.assignedWorkTypeIDList[i];
                    if (workTypeList.Any(x => x == workflowID))
                    {
                        {
                            folderData.WorkType = workflowID;
                        }
                    }
                }

                //AutoLock
                if (folderPropertyData.folderProperty.deleteLockFlgList[i] ==
                    OpDeviceIF.LockSetting.DSSW_LOCK_ON)
                {
                    // deleteLockFlgList carries the per-folder automatic lock, shown as AutoLock.
                    folderData.AutoLock = true;
                }
                else
                {
                    folderData.AutoLock = false;
                }

                //Encryption
                if ((folderPropertyData.folderProperty.encryptionflgList[i] ==
                     OpDeviceIF.OnOffSetting.DSSW_ENCRYPTION_ON) &&
                    (dictationSetting.dssModeSetting != OpDeviceIF.DSSMode.OMD_DSS_OFF))
                {
                    // A folder shows as encrypted only when its flag is on and the DSS mode is not
                    // OMD_DSS_OFF. For a format other than DOC or AEP, EncryptionType is left
                    // unassigned here.
                    folderData.Encryption = true;

                    //EncryptionType
                    if (folderPropertyData.folderProperty.encryptionFormatList[i] == OpDeviceIF.EncryptionFormat.OMDC_ENCRYPTION_DOC)
                    {
                        folderData.EncryptionType = GUIResourceLib.Glossary.GetString(2292);
                    }
                    else if (folderPropertyData.folderProperty.encryptionFormatList[i] ==
                             OpDeviceIF.EncryptionFormat.OMDC_ENCRYPTION_AEP)
                    {
                        folderData.EncryptionType = GUIResourceLib.Glossary.GetString(2293);
                    }
                }
                else
                {
                    folderData.Encryption = false;
                    // Glossary entry 1271 is the value the PropertyValueChanged handler treats as
                    // "no encryption", so a folder that is not encrypted, or is encrypted while
                    // DSS is off, loads with that choice.
                    folderData.EncryptionType = GUIResourceLib.Glossary.GetString(1271);

                }

                //Password
                folderData.Password = folderPropertyData.folderProperty.encryptionPasswardList[i];

                //EditEncrypt
                if (dictationSetting.dssModeSetting == OpDeviceIF.DSSMode.OMD_DSS_OFF)
                {
                    // With DSS mode off, editEncryption is false, and otherwise true; it is set
                    // separately from Encryption.
                    folderData.editEncryption = false;
                }
                else
                {
                    folderData.editEncryption = true;
                }

                if (folderPropertyData.folderProperty.folderPropertyLockSettingList[i] ==
                    OpDeviceIF.LockSetting.DSSW_LOCK_ON)
                {
                    // lockedData controls whether RedrawFolderProperty disables the grid or ticks
                    // the lock checkbox for this folder.
                    folderData.lockedData = true;
                }
                else
                {
                    folderData.lockedData = false;
                }

                // Only the raw value 0 loads as off; any other stored value loads as on.
                if ((Int32)folderPropertyData.folderProperty.voiceRecognitionPropertyList[i]
                    == 0)
                {
                    folderData.VoiceRecognition = false;
                }
                else
                {
                    folderData.VoiceRecognition = true;
                }

                // Overwrites the placeholder at the same key, so the tree Tag for this index now
                // reaches the filled object.
                _hstProperties[i] = folderData;
            }
        }

        /// <summary>
        /// プロパティ画面を再描画する
        /// </summary>
        /// <param name="tag">プロパティ対象のクラスのハッシュキー</param>
        private void RedrawFolderProperty(object tag)
        {
            SuspendLayout();
            //DCP用の値にするためにここに移動
            //親UCがDeviceSettingUCだった場合で、デバイスに合わせた「プロパティのロック」表示切り替えを行う
            bool isDeviceCustomizationTool = false;
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                isDeviceCustomizationTool = ((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool;
            }

            // Stays false for the root node, which hides the icon or clears the checkbox.
            bool lockedData = false;
            if (tag == null)
            {
                //フォルダツリーのRootNodeが選択状態の時
                pgrdFolderProperty.Enabled = false;
                pgrdFolderProperty.SelectedObject = null;

                //DCP用
                if (isDeviceCustomizationTool)
                {
                    this.checkBoxLockProperty.Enabled = false;
                }
            }
            else
            {
                // The hashtable lookup works because Tag is the same boxed index that was used as
                // the key.
                pgrdFolderProperty.SelectedObject = _hstProperties[tag];

                DeviceFolderDataClass data = (DeviceFolderDataClass)_hstProperties[tag];

                lockedData = data.lockedData;

                //DCP用
                //DCPの場合で、機種情報をロードし終わっていて
                //デバイスプロパティの「プロパティのロック」がチェックの時
                //デバイスプロパティ全体を編集禁止にしない
                if (!isDeviceCustomizationTool)
                {
                    if (data.lockedData)
                    {
                        pgrdFolderProperty.Enabled = false;
                    }
                    else
                    {
                        pgrdFolderProperty.Enabled = true;
                    }
                }
                else
                {
                    pgrdFolderProperty.Enabled = true;
                    this.checkBoxLockProperty.Enabled = true;
                }
            }

            //ロック項目があるどうか
            //DCPの場合
            if (isDeviceCustomizationTool)
            {
                // Assigning Checked raises CheckedChanged when the value changes, and that handler
                // writes the same value back to the selected folder and calls ApplySetting.
                this.checkBoxLockProperty.Checked = lockedData;
            }
            else
            {
                pictureBoxLocked.Visible = lockedData;
            }
            ResumeLayout();
        }

        /// <summary>
        /// フォルダツリーの各フォルダ名を再描画する
        /// </summary>
        private void RedrawTreeViewAllFolderName()
        {
            if (trvFolderTree.Nodes == null || trvFolderTree.Nodes.Count == 0)
            {
                return;
            }

            TreeNode parentNode = trvFolderTree.Nodes[0];
            if (parentNode.Nodes == null)
            {
                return;
            }

            for (Int32 i = 0; (i < _hstProperties.Count) && (i < parentNode.Nodes.Count); i++)
            {
                DeviceFolderDataClass data = (DeviceFolderDataClass)_hstProperties[i];
                parentNode.Nodes[i].Text = data.FolderName;
            }
        }

        /// <summary>
        /// Looks up icon indices by key: the root node gets the device icon, and each child gets
        /// the folder icon chosen by its Int32 Tag. Nothing is done until both the nodes and the
        /// image list exist.
        /// </summary>
        private void SetTreeImageList()
        {
            if (trvFolderTree.Nodes == null || trvFolderTree.Nodes.Count == 0 || trvFolderTree.ImageList == null)
            {
                return;
            }

            //デバイス名ノード
            Int32 imageIndex = trvFolderTree.ImageList.Images.IndexOfKey(treeRootIconString);
            // Using the same index for normal and selected states keeps the icon unchanged when
            // the node is selected.
            trvFolderTree.Nodes[0].ImageIndex = imageIndex;
            trvFolderTree.Nodes[0].SelectedImageIndex = imageIndex;

            //フォルダ名ノード
            if (trvFolderTree.Nodes[0].Nodes == null)
            {
                return;
            }

            for (Int32 i = 0; i < trvFolderTree.Nodes[0].Nodes.Count; i++)
            {
                TreeNode node = trvFolderTree.Nodes[0].Nodes[i];

                //フォルダツリーのアイコン設定
                imageIndex = -1;

                //Tag値が設定されていないフォルダノードがなくなることを前提として実装する。
                //このUCの使用されるケースでは起こりえないと思われるので、
                //フォルダアイコンが設定されていないノードはツリー上に現れえない。

                if (node.Tag != null && node.Tag.GetType() == typeof(Int32))
                {
                    // Tags 0 to 6 map to the A to G icon keys. A higher tag, a non-Int32 tag or a
                    // missing key leaves imageIndex at -1.
                    switch ((Int32)node.Tag)
                    {
                        case (Int32)treeFolderTag.FolderA:
                            imageIndex = trvFolderTree.ImageList.Images.IndexOfKey(
                                treeFolderAIconString);
                            break;

                        case (Int32)treeFolderTag.FolderB:
                            imageIndex = trvFolderTree.ImageList.Images.IndexOfKey(
                                treeFolderBIconString);
                            break;

                        case (Int32)treeFolderTag.FolderC:
                            imageIndex = trvFolderTree.ImageList.Images.IndexOfKey(
                                treeFolderCIconString);
                            break;

                        case (Int32)treeFolderTag.FolderD:
                            imageIndex = trvFolderTree.ImageList.Images.IndexOfKey(
                                treeFolderDIconString);
                            break;

                        case (Int32)treeFolderTag.FolderE:
                            imageIndex = trvFolderTree.ImageList.Images.IndexOfKey(
                                treeFolderEIconString);
                            break;

                        case (Int32)treeFolderTag.FolderF:
                            imageIndex = trvFolderTree.ImageList.Images.IndexOfKey(
                                treeFolderFIconString);
                            break;

                        case (Int32)treeFolderTag.FolderG:
                            imageIndex = trvFolderTree.ImageList.Images.IndexOfKey(
                                treeFolderGIconString);
                            break;
                    }
                }

                node.ImageIndex = imageIndex;
                node.SelectedImageIndex = imageIndex;
            }
        }
        #endregion

        /// <summary>
        /// フォルダ名を入力チェックする
        /// </summary>
        /// <param name="folderName">入力したフォルダ名</param>
        /// <returns>入力文字がエラーの時false</returns>
        public bool CheckInputFolderName(string folderName)
        {
            if (UtilityLib.StringCheck.CheckVer3DeviceFolderNameString(folderName, 0).resultCheckStr.CompareTo(folderName) != 0)
            {
                return false;     //エラー時
            }

            if (folderName.Length == 0)
            {
                return false;
            }

            if (folderName.Trim() == "")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Public entry to ApplySetting for callers outside this class.
        /// </summary>
        public void CallApplySetting()
        {
            ApplySetting();
        }

        //DS5000・DS5500・DS9000系（DS9000/DS9100/DS9500）・DS3500・DS7000で、
        //拡張暗号以外の取り扱いが各フォルダーで異なっている項目か否かを判定する
        private bool IsHighEncryptionDevice()
        {
            if (DeviceName == GUIResourceLib.Glossary.GetString(1343) ||
                DeviceName == GUIResourceLib.Glossary.GetString(2261) ||
                DeviceName == GUIResourceLib.Glossary.GetString(3021) ||
                DeviceName == GUIResourceLib.Glossary.GetString(3023) ||
                DeviceName == GUIResourceLib.Glossary.GetString(3020) ||
                DeviceName == GUIResourceLib.Glossary.GetString(2262) ||
                DeviceName == GUIResourceLib.Glossary.GetString(2444))
            {
                return true;
            }

            return false;
        }

        //DS9000系（DS9000/DS9100/DS9500）・DS3500・DS7000で、
        //音声認識の取り扱いが各フォルダーで異なっている項目か否かを判定する
        private bool IsVoiceRecognitionSupportedDevice()
        {
            if (DeviceName == GUIResourceLib.Glossary.GetString(2261) ||
                DeviceName == GUIResourceLib.Glossary.GetString(3021) ||
                DeviceName == GUIResourceLib.Glossary.GetString(3023) ||
                DeviceName == GUIResourceLib.Glossary.GetString(3020) ||
                DeviceName == GUIResourceLib.Glossary.GetString(2262))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// For high encryption devices, the type string alone decides the result: the 2292 entry
        /// gives 1, the 2293 entry gives 2, and anything else gives 0, whatever the encryption flag
        /// is. For other devices, only the flag counts, through BoolToUint.
        /// </summary>
        private uint EncryptionDataToUint(bool encryption, string encryptionType)
        {
            uint uintEncryptionData = 0;
            //DS5000/DS7000/DS9000系/DS3500
            if (IsHighEncryptionDevice())
            {
                if (encryptionType == GUIResourceLib.Glossary.GetString(2292))
                {
                    uintEncryptionData = 1;
                }
                else if (encryptionType == GUIResourceLib.Glossary.GetString(2293))
                {
                    uintEncryptionData = 2;
                }
            }
            //それ以外なら普通に0/1
            else
            {
                uintEncryptionData = BoolToUint(encryption);
            }
            return uintEncryptionData;
        }

        /// <summary>
        /// Reverse of EncryptionDataToUint for the high encryption case: 1 gives the 2292 entry, 2
        /// gives the 2293 entry, and any other value gives the no-encryption entry 1271.
        /// </summary>
        private string UintToEncryptionString(uint value)
        {
            string encryptionType = GUIResourceLib.Glossary.GetString(1271);
            //DS5000/DS7000/DS9000系/DS3500
            if (value == 1)
            {
                encryptionType = GUIResourceLib.Glossary.GetString(2292);
            }
            else if (value == 2)
            {
                encryptionType = GUIResourceLib.Glossary.GetString(2293);
            }

            return encryptionType;
        }

        //暗号化有無判定
        private bool UintToBoolForEncryption(uint encryptionValue)
        {
            // Values 1 and 2 both count as encrypted, matching the two type codes from
            // EncryptionDataToUint; 0 and anything else count as not encrypted.
            if (encryptionValue == 1)
            {
                return true;
            }
            else if (encryptionValue == 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// デバイスに設定されているワークフローIDを変更する
        /// </summary>
        /// <param name="oldWorktype">変更前のワークフローID</param>
        /// <param name="newWorktype">変更後のワークフローID</param>
        /// <param name="worktypeList">ワークタイプリスト</param>
        public void SetWorktype(string oldWorktype, string newWorktype, ArrayList worktypeList)
        {
            for (int i = 0; i < _hstProperties.Count; i++)
            {
                DeviceFolderDataClass folderData = (DeviceFolderDataClass)_hstProperties[i];
                // The new choice list goes in before WorkType changes, so newWorktype is already
                // among the choices when it is assigned. ToArray(typeof(string)) throws
                // InvalidCastException if the ArrayList holds a non-string.
                folderData.strWorkTypeNames = (string[])worktypeList.ToArray(typeof(string)); // 事前にWrite
                if (folderData.WorkType.Equals(oldWorktype))
                {
                    folderData.WorkType = newWorktype;
                }
            }

            // CSDCP-1394 対応 : ここまでの WriteBackOptions() でデバイスに反映されるのはDCPのみ
            // WF-Mでのデバイスからのワークフロー情報変更受信時には下記処理が実施されない為、
            // DMモードへ変更時にキャッシュに残っているDCPのフォルダーのプロパティが使用されていた為。
            // 対応として用意してある手段としては、WriteBackOptions()ではデバイスに反映されない状態で
            // キャッシュのみ行われているプロパティを取得して、ワークフローIDのみ変更をかけて再度
            // キャッシュに書き込みを行うことで現在表示している値は正しく、最終保存でデバイスに反映が行われる。
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parentDeviceSettingPage = (DeviceSettingUC)parentSettingUC;
                //  読み込み
                parentDeviceSettingPage.DeviceInfoManager.GetFolderPropertList(DeviceName, out folderPropertyData);
                // 変更
                for (int i = 0; i < folderPropertyData.assignedWorkTypeIDList.Length; i++)
                {
                    if (folderPropertyData.assignedWorkTypeIDList[i].Equals(oldWorktype))
                    {
                        folderPropertyData.assignedWorkTypeIDList[i] = newWorktype;
                    }
                };
                // 書き込み
                parentDeviceSettingPage.DeviceInfoManager.SetFolderPropertList(DeviceName, folderPropertyData);
            }
        }

        #region ILoadableFromDevice メンバ

        /// <summary>
        /// デバイスからフォルダのプロパティ情報を読み込む
        /// </summary>
        /// <param name="targetDevice">デバイス情報</param>
        private OpDeviceIF.FolderPropertyList GetDeviceInformation(
            OpDeviceIF.Device targetDevice)
        {

            using (OpDeviceIF.AutoCriticalSection writeDeviceSection = new OpDeviceIF.AutoCriticalSection(targetDevice, OpDeviceIF.DeviceObjectKind.DEVICE_OBJ_SYSTEMINFO))
            {
                if (!writeDeviceSection.IsEnable())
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

                // Logs before the device call so a hang or failure can be placed in the log.
                Log.Output(Log.LogType.Info, "DeviceFolderDetailUC", "GetDeviceInformation",
                           "Administrative Settings - Folder情報をデバイスから取得する");

                OpDeviceIF.FolderPropertyList folderPropertyList;
                ResultCode ret = targetDevice.storageDev.odiDev.systemInfo.
                                          system3Info.GetFolderPropertyList(out folderPropertyList);
                if (ret != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceFolderDetailUC", "GetDeviceInformation",
                               "Administrative Settings - Folder情報の取得に失敗");
                }
                return folderPropertyList;
            }
        }

        /// <summary>
        /// Same pattern as GetDeviceInformation, but for the device's work type list. Callers treat
        /// a null result as "no work type mapping".
        /// </summary>
        private OpDeviceIF.WorkTypeList GetDeviceWorkTypeList(
            OpDeviceIF.Device targetDevice)
        {

            using (OpDeviceIF.AutoCriticalSection writeDeviceSection = new OpDeviceIF.AutoCriticalSection(targetDevice, OpDeviceIF.DeviceObjectKind.DEVICE_OBJ_SYSTEMINFO))
            {
                if (!writeDeviceSection.IsEnable())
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

                Log.Output(Log.LogType.Info, "DeviceFolderDetailUC", "GetDeviceWorkTypeList",
                           "Administrative Settings - WorktypeList情報をデバイスから取得する");

                OpDeviceIF.WorkTypeList workTypeList = null;
                ResultCode ret = targetDevice.storageDev.odiDev.systemInfo.
                                          system3Info.GetWorkTypeList(out workTypeList);
                if (ret != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceFolderDetailUC", "GetDeviceWorkTypeList",
                               "Administrative Settings - WorktypeList情報の取得に失敗");
                }

                return workTypeList;
            }
        }

        /// <summary>
        /// デバイスから情報を読み込み、GUI上に表示する
        /// </summary>
        /// <param name="targetDevice">操作対象のデバイス</param>
        public void LoadDataFromDevice(OpDeviceIF.Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool)
                {
                    //DCP
                    LoadDataFromDeviceImpl(targetDevice);
                }
                else
                {
                    //DM機器
                    SkipOnOptionEdit = true;
                    LoadDataFromDeviceImpl(targetDevice);
                    SkipOnOptionEdit = false;
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// GUIから入力された情報をデバイスに書き込む
        /// </summary>
        /// <param name="targetDevice">操作対象のデバイス</param>
        /// <param name="option">MMUpdateDM()の規定で動作を指定</param>
        public DeviceSettingResult.DeviceUpdateResult[]
            UpdateDataToDevice(OpDeviceIF.Device targetDevice, UpdateOption option)
        {
            if (targetDevice == null)
            {
                return null;
            }

            DeviceSettingResult.DeviceUpdateResult[] updateResultArray = null;

            //DCP用
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool)
                {
                    updateResultArray = UpdateDataToDeviceForDCP(targetDevice, option);
                }
                else
                {
                    updateResultArray = UpdateDataToDeviceForDM(targetDevice, option);
                }
            }

            return updateResultArray;
        }

        /// <summary>
        /// デバイスに設定されている値が書き換わる可能性のある要素をまとめてリセットする
        /// </summary>
        /// <param name="targetDevice">操作対象のデバイス</param>
        /// <param name="option">MMUpdateDM()の規定で動作を指定</param>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(OpDeviceIF.Device targetDevice, UpdateOption option)
        {
            DeviceSettingResult.DeviceUpdateResult[] updateResultArray = null;

            //DCP用
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parentDeviceSettingPage = (DeviceSettingUC)parentSettingUC;

                updateResultArray = ResetDataImpl(targetDevice, option);
            }

            return updateResultArray;
        }

        /// <summary>
        /// フォルダプロパティで設定したデータをデバイスデータに設定する
        /// </summary>
        /// <param name="folderPropertyListInfo">設定対象のデバイスデータ</param>
        /// <param name="folderCount">読み込むフォルダのIndex</param>
        /// <param name="workTypeInfo">ワークタイプ情報</param>
        /// <param name="deviceFolderData">現在設定されているフォルダの情報</param>
        private void SetFolderPropertyToDeviceData(
            DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropertyListInfo,
            Int32 folderCount,
            OpDeviceIF.WorkTypeList workTypeInfo,
            DeviceFolderDataClass deviceFolderData)
        {
            //プロパティ設定
            if (deviceFolderData.Enabled)
            {
                folderPropertyListInfo.folderProperty.folderPropertyList[folderCount] =
                    OpDeviceIF.EnableSetting.DSSW_ENABLE;
            }
            else
            {
                folderPropertyListInfo.folderProperty.folderPropertyList[folderCount] =
                    OpDeviceIF.EnableSetting.DSSW_DISABLE;
            }

            //名称設定
            folderPropertyListInfo.folderProperty.folderNameList[folderCount] =
                deviceFolderData.FolderName;

            //ワークタイプ設定
            folderPropertyListInfo.folderProperty.assignedWorkTypeList[folderCount] = -1;
            // Defaults are -1 and an empty ID for "no work type"; they stay that way when WorkType
            // is blank, the list is null or no name matches.
            folderPropertyListInfo.assignedWorkTypeIDList[folderCount] = "";
            if (workTypeInfo != null && deviceFolderData.WorkType != "")
            {
                // Linear search over the first workTypeListEntry names; the first exact match
                // gives both the ID and its position. For example, names W1, W2, W3 with WorkType
                // W2 store index 1 and ID W2.
                for (Int32 j = 0; j < workTypeInfo.workTypeListEntry; j++)
                {
                    string id = workTypeInfo.workTypeNameList[j];
                    if (id.CompareTo(deviceFolderData.WorkType) == 0)
                    {
                        folderPropertyListInfo.assignedWorkTypeIDList[folderCount] =
                            id;
                        folderPropertyListInfo.folderProperty.assignedWorkTypeList[folderCount] = j;
                        break;
                    }
                }
            }

            //AutoLock設定
            if (deviceFolderData.AutoLock)
            {
                folderPropertyListInfo.folderProperty.deleteLockFlgList[folderCount] =
                    OpDeviceIF.LockSetting.DSSW_LOCK_ON;
            }
            else
            {
                folderPropertyListInfo.folderProperty.deleteLockFlgList[folderCount] =
                    OpDeviceIF.LockSetting.DSSW_LOCK_OFF;
            }

            //Encryption設定
            if (deviceFolderData.Encryption)
            {
                // The flag follows Encryption alone. The DSS-mode check is done later by the DM
                // and customization tool write paths.
                folderPropertyListInfo.folderProperty.encryptionflgList[folderCount] =
                    OpDeviceIF.OnOffSetting.DSSW_ENCRYPTION_ON;
            }
            else
            {
                folderPropertyListInfo.folderProperty.encryptionflgList[folderCount] =
                    OpDeviceIF.OnOffSetting.DSSW_ENCRYPTION_OFF;
            }

            //拡張暗号がキャッシュに存在した場合は優先さする
            if (folderPropertyListInfo.folderProperty.encryptionFormatList[folderCount] !=
                OpDeviceIF.EncryptionFormat.OMDC_ENCRYPTION_EXTERN)
            {
                //EncryptionType設定
                if (deviceFolderData.EncryptionType == GUIResourceLib.Glossary.GetString(2292))
                {
                    // Reached only when the slot is not EXTERN. A type string other than the 2292
                    // or 2293 entry leaves the slot as it was, which for a freshly allocated array
                    // is the enum's zero value.
                    folderPropertyListInfo.folderProperty.encryptionFormatList[folderCount] =
                        OpDeviceIF.EncryptionFormat.OMDC_ENCRYPTION_DOC;
                }
                else if (deviceFolderData.EncryptionType == GUIResourceLib.Glossary.GetString(2293))
                {
                    folderPropertyListInfo.folderProperty.encryptionFormatList[folderCount] =
                        OpDeviceIF.EncryptionFormat.OMDC_ENCRYPTION_AEP;
                }
            }

            //Password設定
            folderPropertyListInfo.folderProperty.encryptionPasswardList[folderCount] =
                deviceFolderData.Password;

            //Lock設定
            if (deviceFolderData.lockedData)
            {
                // The grid's lock is written here; the DM path overwrites it with lock off
                // afterwards.
                folderPropertyListInfo.folderProperty.
                    folderPropertyLockSettingList[folderCount] =
                        OpDeviceIF.LockSetting.DSSW_LOCK_ON;
            }
            else
            {
                folderPropertyListInfo.folderProperty.folderPropertyLockSettingList[folderCount] =
                        OpDeviceIF.LockSetting.DSSW_LOCK_OFF;
            }

            //VoiceRecognition設定
            if (deviceFolderData.VoiceRecognition)
            {
                // voiceRecognitionPropertyList is not reallocated by the callers, so this writes
                // into the array that came from the cache or the device.
                folderPropertyListInfo.folderProperty.voiceRecognitionPropertyList[folderCount] =
                    OpDeviceIF.VoiceRecognitionSetting.OMD_VOICE_RECOGNITION_ON;
            }
            else
            {
                folderPropertyListInfo.folderProperty.voiceRecognitionPropertyList[folderCount] =
                    OpDeviceIF.VoiceRecognitionSetting.OMD_VOICE_RECOGNITION_OFF;
            }
        }

        /// <summary>
        /// Used when the device's folder list cannot be read: every folder in the hashtable gets an
        /// UnSupportFail entry named by its default folder name.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            List<DeviceSettingResult.DeviceUpdateResult> updateResult =
                new List<DeviceSettingResult.DeviceUpdateResult>();

            for (Int32 i = 0; i < _hstProperties.Count; i++)
            {
                string folderName = GetOptionFolderName(i);

                DeviceSettingResult.DeviceUpdateResult deviceUpdateResult =
                        new DeviceSettingResult.DeviceUpdateResult(folderName,
                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                updateResult.Add(deviceUpdateResult);
            }

            return updateResult.ToArray();
        }

        /// <summary>
        /// Maps indices 0 to 6 to the glossary default folder names 1035 to 1041 in order. Any
        /// other index returns an empty string, so an eighth folder would have no default name.
        /// </summary>
        private string GetOptionFolderName(int folderCount)
        {
            string folderName = "";
            switch (folderCount)
            {
                case 0:
                    folderName = GUIResourceLib.Glossary.GetString(1035);           //フォルダ A
                    break;
                case 1:
                    folderName = GUIResourceLib.Glossary.GetString(1036);           //フォルダ B
                    break;
                case 2:
                    folderName = GUIResourceLib.Glossary.GetString(1037);           //フォルダ C
                    break;
                case 3:
                    folderName = GUIResourceLib.Glossary.GetString(1038);           //フォルダ D
                    break;
                case 4:
                    folderName = GUIResourceLib.Glossary.GetString(1039);           //フォルダ E
                    break;
                case 5:
                    folderName = GUIResourceLib.Glossary.GetString(1040);           //フォルダ F
                    break;
                case 6:
                    folderName = GUIResourceLib.Glossary.GetString(1041);           //フォルダ G
                    break;
            }

            return folderName;
        }

        /// <summary>
        /// デバイスから情報を読み込み、GUI上に表示する
        /// 引数なしのメソッドが無いので、ILoadableFromDeviceインタフェースの
        /// 関数を追加でOverrideしている関数
        /// </summary>
        /// <param name="targetDevice">対象機器</param>
        private void LoadDataFromDeviceImpl(OpDeviceIF.Device targetDevice)
        {
            DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropertyListInfo =
                new DeviceInformationManager.FolderPropertyListWithWorktypeID();

            folderPropertyListInfo.folderProperty =
                GetDeviceInformation(targetDevice);

            if (folderPropertyListInfo.folderProperty == null)
            {
                return;
            }

            // May be null, in which case GetWorktypeIDList leaves every ID null and
            // LoadDeviceInfoData offers only the blank choice.
            OpDeviceIF.WorkTypeList workTypeInfo = GetDeviceWorkTypeList(targetDevice);
            //ワークタイプIDを取得する
            GetWorktypeIDList(workTypeInfo, folderPropertyListInfo);

            LoadDeviceInfoData(folderPropertyListInfo, workTypeInfo);

            //デバイスの値から表示を更新する
            if (trvFolderTree != null && trvFolderTree.SelectedNode != null)
            {
                RedrawFolderProperty(trvFolderTree.SelectedNode.Tag);
            }
            RedrawTreeViewAllFolderName();

            //デバイスの値から設定を更新する
            WriteBackOptions();
        }

        /// <summary>
        /// 現在設定中のワークタイプIDを取得する
        /// </summary>
        /// <param name="workTypeInfo">ワークタイプ情報</param>
        /// <param name="folderPropertyWithID">ワークタイプIDを設定するフォルダプロパティクラス</param>
        private void GetWorktypeIDList(OpDeviceIF.WorkTypeList workTypeInfo,
            DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropertyWithID)
        {
            //領域確保
            folderPropertyWithID.assignedWorkTypeIDList = new string[
                folderPropertyWithID.folderProperty.numOfEntry];

            if (workTypeInfo != null)
            {
                Int32[] propWorkType = folderPropertyWithID.folderProperty.assignedWorkTypeList;

                for (Int32 i = 0; i < folderPropertyWithID.folderProperty.numOfEntry; i++)
                {
                    Int32 worktypeIndex = propWorkType[i];
                    if (worktypeIndex < 0 || worktypeIndex >= workTypeInfo.workTypeNameList.Length)
                    {
                        folderPropertyWithID.assignedWorkTypeIDList[i] = String.Empty;
                    }
                    else
                    {
                        string worktypeID = workTypeInfo.workTypeNameList[worktypeIndex];
                        folderPropertyWithID.assignedWorkTypeIDList[i] = worktypeID;
                    }
                }
            }
        }

        /// <summary>
        /// 管理者操作モードのデータをデバイスに反映する。
        /// </summary>
        /// <param name="targetDevice">操作対象のデバイス</param>
        /// <param name="option">UpdateOption型のenumを使用する。</param>
        /// <returns>更新結果の一覧</returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(OpDeviceIF.Device targetDevice, UpdateOption option)
        {
            //現在のフォルダ設定をデバイスから取得
            DeviceInformationManager.FolderPropertyListWithWorktypeID
                devicePropertyWithID = new DeviceInformationManager.FolderPropertyListWithWorktypeID();

            // A null read means nothing can be compared or written, so every folder is reported as
            // UnSupportFail.
            devicePropertyWithID.folderProperty = GetDeviceInformation(targetDevice);

            if (devicePropertyWithID.folderProperty == null)
            {
                return GetUpdateResultListForNoData();
            }

            //領域確保
            devicePropertyWithID.assignedWorkTypeIDList = new string[
                devicePropertyWithID.folderProperty.numOfEntry];

            //比較元の取得
            OpDeviceIF.FolderPropertyList
                orgDevicePropertyList = (OpDeviceIF.FolderPropertyList)(
                    devicePropertyWithID.folderProperty.Clone());

            //ディクテーション設定の取得
            OpDeviceIF.DictationSetting currentDictationSetting =
                ((DeviceSettingUC)parentSettingUC).GetDictationSettingInformation(targetDevice);

            List<DeviceSettingResult.DeviceUpdateResult> updateResult =
                new List<DeviceSettingResult.DeviceUpdateResult>();

            DeviceSettingResult.DeviceUpdateResult deviceUpdateResult;

            //ワークタイプ情報の取得
            OpDeviceIF.WorkTypeList workTypeInfo = GetDeviceWorkTypeList(targetDevice);

            //デバイスに設定する文字列を作成する
            devicePropertyWithID.folderProperty.numOfEntry = (ushort)_hstProperties.Count;

            //領域確保
            devicePropertyWithID.folderProperty.assignedWorkTypeList = new Int32[
                devicePropertyWithID.folderProperty.numOfEntry];

            devicePropertyWithID.folderProperty.deleteLockFlgList = new OpDeviceIF.LockSetting[
                devicePropertyWithID.folderProperty.numOfEntry];

            devicePropertyWithID.folderProperty.encryptionflgList = new OpDeviceIF.OnOffSetting[
                devicePropertyWithID.folderProperty.numOfEntry];

            devicePropertyWithID.folderProperty.encryptionFormatList = new OpDeviceIF.EncryptionFormat[
                devicePropertyWithID.folderProperty.numOfEntry];

            devicePropertyWithID.folderProperty.encryptionPasswardList = new string[
                devicePropertyWithID.folderProperty.numOfEntry];

            devicePropertyWithID.folderProperty.folderNameList = new string[
                devicePropertyWithID.folderProperty.numOfEntry];

            devicePropertyWithID.folderProperty.folderPropertyList = new OpDeviceIF.EnableSetting[
                devicePropertyWithID.folderProperty.numOfEntry];

            devicePropertyWithID.folderProperty.folderPropertyLockSettingList = new OpDeviceIF.LockSetting[
                devicePropertyWithID.folderProperty.numOfEntry];

            //ここでまとめてデバイスに設定する
            for (Int32 i = 0; i < _hstProperties.Count; i++)
            {
                //エラーメッセージ出力用
                string folderName = GetOptionFolderName(i);

                //比較元のデータがロックされていた場合、変更を加えたとしてもデバイスに反映されない。
                //そのため、比較元データがロックされていた場合、他のデータはすべて比較元のデータを扱うようにする。
                //そして、そのフォルダのみはDeviceUpdateResultを返す。
                if (orgDevicePropertyList.numOfEntry > i &&
                    orgDevicePropertyList.folderPropertyLockSettingList[i] ==
                    OpDeviceIF.LockSetting.DSSW_LOCK_ON)
                {
                    devicePropertyWithID.folderProperty.assignedWorkTypeList[i] =
                        orgDevicePropertyList.assignedWorkTypeList[i];
                    devicePropertyWithID.folderProperty.deleteLockFlgList[i] =
                        orgDevicePropertyList.deleteLockFlgList[i];
                    devicePropertyWithID.folderProperty.encryptionflgList[i] =
                        orgDevicePropertyList.encryptionflgList[i];
                    devicePropertyWithID.folderProperty.encryptionFormatList[i] =
                        orgDevicePropertyList.encryptionFormatList[i];

                    //領域が存在していない可能性がある(DS-3400などでは存在してない)
                    if (orgDevicePropertyList.encryptionPasswardList != null &&
                        orgDevicePropertyList.encryptionPasswardList[i] != null)
                    {
                        // Some devices have no password array, so an empty string is written
                        // instead of indexing a missing array.
                        devicePropertyWithID.folderProperty.encryptionPasswardList[i] =
                            orgDevicePropertyList.encryptionPasswardList[i];
                    }
                    else
                    {
                        devicePropertyWithID.folderProperty.encryptionPasswardList[i] = "";
                    }

                    devicePropertyWithID.folderProperty.folderNameList[i] =
                        orgDevicePropertyList.folderNameList[i];
                    devicePropertyWithID.folderProperty.folderPropertyList[i] =
                        orgDevicePropertyList.folderPropertyList[i];
                    devicePropertyWithID.folderProperty.folderPropertyLockSettingList[i] =
                        orgDevicePropertyList.folderPropertyLockSettingList[i];

                    //ロックされていた場合は、更新に失敗したものとして扱う
                    deviceUpdateResult =
                        new DeviceSettingResult.DeviceUpdateResult(
                                folderName,
                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);

                    updateResult.Add(deviceUpdateResult);

                    continue;
                }

                //現在の暗号形式
                OpDeviceIF.EncryptionFormat orgEncryptionFormat =
                    orgDevicePropertyList.encryptionFormatList[i];

                //設定対象以外の拡張暗号形式は、現在の値を設定する
                if (orgEncryptionFormat == OpDeviceIF.EncryptionFormat.OMDC_ENCRYPTION_EXTERN)
                {
                    // Copying EXTERN in first makes SetFolderPropertyToDeviceData leave this
                    // folder's format alone.
                    devicePropertyWithID.folderProperty.encryptionFormatList[i] =
                        orgEncryptionFormat;
                }

                DeviceFolderDataClass deviceFolderData =
                    (DeviceFolderDataClass)_hstProperties[i];

                SetFolderPropertyToDeviceData(devicePropertyWithID, i, workTypeInfo,
                    deviceFolderData);

                //ロックは解除した状態で出力する
                devicePropertyWithID.folderProperty.folderPropertyLockSettingList[i] =
                    OpDeviceIF.LockSetting.DSSW_LOCK_OFF;

                // The lock slot was just forced off, so this path never writes the grid's lock.
                // The result is reset so the Success fallback can tell whether an earlier check
                // already set a failure.
                deviceUpdateResult = null;

                // When DSS mode is off, a folder the grid marks as encrypted gets the device's
                // original flag back and is reported as DSSClassicFail; the rest of its new values
                // are still written.
                if (currentDictationSetting != null &&
                    currentDictationSetting.dssModeSetting == OpDeviceIF.DSSMode.OMD_DSS_OFF &&
                    devicePropertyWithID.folderProperty.encryptionflgList[i] ==
                    OpDeviceIF.OnOffSetting.DSSW_ENCRYPTION_ON)
                {
                    devicePropertyWithID.folderProperty.encryptionflgList[i] =
                        orgDevicePropertyList.encryptionflgList[i];

                    deviceUpdateResult =
                        new DeviceSettingResult.DeviceUpdateResult(
                                folderName,
                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.DSSClassicFail);
                }

                //現在のデバイスがDS-5000の場合の限定処理
                //高暗号が設定されていたとしても、拡張暗号を設定する。
                //とりあえずここの処理は残しておかないと、不具合になるケースがあるので残しています。
                //現在のところ、デバイスカスタマイズツールではこの処理は使用するケースはありえない。
                //デバイスカスタマイズツールでのみ使われる公開メソッドにて、DS-5000を処理することはない為。
                else if (DeviceName == GUIResourceLib.Glossary.GetString(1343) &&
                         devicePropertyWithID.folderProperty.encryptionFormatList[i] ==
                         OpDeviceIF.EncryptionFormat.OMDC_ENCRYPTION_EXTERN &&
                         deviceFolderData.EncryptionType == GUIResourceLib.Glossary.GetString(2293))
                {
                    // For the glossary device 1343, a folder whose current format is EXTERN and
                    // whose grid type is the 2293 entry is reported as unsupported. The EXTERN
                    // format itself was kept above.
                    deviceUpdateResult =
                        new DeviceSettingResult.DeviceUpdateResult(
                                folderName,
                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportHighEncryptionFail);
                }

                // This test is separate from the chain above, so a voice recognition failure
                // replaces a DSSClassicFail or high encryption result for the same folder. For
                // example, a folder failing both the DSS check and this check is reported only as
                // UnSupportVoiceRecognitionNo.
                if (IsVoiceRecognitionSupportedDevice() &&
                    devicePropertyWithID.folderProperty.voiceRecognitionPropertyList[i] ==
                    OpDeviceIF.VoiceRecognitionSetting.OMD_VOICE_RECOGNITION_INVALID &&
                    !deviceFolderData.VoiceRecognition)
                {
                    deviceUpdateResult =
                        new DeviceSettingResult.DeviceUpdateResult(
                                folderName,
                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportVoiceRecognitionNo);
                }
                else if (deviceUpdateResult == null)
                {
                    deviceUpdateResult =
                        new DeviceSettingResult.DeviceUpdateResult(
                            folderName,
                            DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                updateResult.Add(deviceUpdateResult);
            }

            Log.Output(Log.LogType.Info, "DeviceFolderDetailUC", "UpdateDataToDeviceForDM",
                       "Administrative Settings - Folder情報をデバイスに設定する");

            ResultCode retFolderProp = ResultCode.SUCCESS;

            // The write takes the same SYSTEMINFO critical section as the reads; the using block
            // releases it as soon as the call returns.
            using (OpDeviceIF.AutoCriticalSection writeDeviceSection = new OpDeviceIF.AutoCriticalSection(targetDevice, OpDeviceIF.DeviceObjectKind.DEVICE_OBJ_SYSTEMINFO))
            {
                if (!writeDeviceSection.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceFolderDetailUC", "UpdateDataToDeviceForDM",
                               "Administrative Settings - Folder情報の設定に失敗");
                    // If the section cannot be taken, the per-folder results built above are
                    // returned as they are.
                    return updateResult.ToArray();
                }

                retFolderProp = targetDevice.storageDev.odiDev.systemInfo.
                                             system3Info.SetFolderPropertyList(
                                                 devicePropertyWithID.folderProperty, option);
            }

            if (retFolderProp != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceFolderDetailUC", "UpdateDataToDeviceForDM",
                           "Administrative Settings - Folder情報の設定に失敗");
            }
            return updateResult.ToArray();
        }

        /// <summary>
        /// デバイスカスタマイズツールのデータをデバイスに反映する。
        /// </summary>
        /// <param name="targetDevice">操作対象のデバイス</param>
        /// <param name="option">UpdateOption型のenumを使用する。</param>
        /// <returns>更新結果の一覧</returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(OpDeviceIF.Device targetDevice, UpdateOption option)
        {
            //現在のフォルダ設定をデバイスから取得
            DeviceInformationManager.FolderPropertyListWithWorktypeID
                devicePropertyWithID = new DeviceInformationManager.FolderPropertyListWithWorktypeID();

            devicePropertyWithID.folderProperty = GetDeviceInformation(targetDevice);

            if (devicePropertyWithID.folderProperty == null)
            {
                return GetUpdateResultListForNoData();
            }

            //領域確保
            devicePropertyWithID.assignedWorkTypeIDList = new string[
                devicePropertyWithID.folderProperty.numOfEntry];

            List<DeviceSettingResult.DeviceUpdateResult> updateResult =
                new List<DeviceSettingResult.DeviceUpdateResult>();

            //比較元の取得
            DeviceInformationManager.FolderPropertyListWithWorktypeID beforeDevicePropertyWithID
                 = new DeviceInformationManager.FolderPropertyListWithWorktypeID();
            // The encryption flag and format checks below look at this copy from before the write;
            // the voice recognition check looks at the list after WriteDeviceInfoData.
            beforeDevicePropertyWithID.folderProperty = (OpDeviceIF.FolderPropertyList)(
                devicePropertyWithID.folderProperty.Clone());

            //ディクテーション設定の取得
            OpDeviceIF.DictationSetting currentDictationSetting =
                ((DeviceSettingUC)parentSettingUC).GetDictationSettingInformation(targetDevice);

            //GUIの設定値をデバイスプロパティに設定する
            WriteDeviceInfoData(ref devicePropertyWithID);
            DeviceSettingResult.DeviceUpdateResult deviceUpdateResult;

            //更新内容確認
            for (Int32 i = 0; i < _hstProperties.Count; i++)
            {
                //処理を続行するかどうか
                bool isContinue = true;

                string folderName = GetOptionFolderName(i);

                DeviceFolderDataClass deviceFolderData =
                    (DeviceFolderDataClass)_hstProperties[i];

                // With DSS mode off, a folder that was already encrypted on the device is reported
                // as DSSClassicFail; the value written is not changed.
                if (currentDictationSetting != null &&
                    currentDictationSetting.dssModeSetting == OpDeviceIF.DSSMode.OMD_DSS_OFF)
                {
                    if (beforeDevicePropertyWithID.folderProperty.encryptionflgList[i] ==
                        OpDeviceIF.OnOffSetting.DSSW_ENCRYPTION_ON)
                    {
                        isContinue = false;

                        deviceUpdateResult =
                            new DeviceSettingResult.DeviceUpdateResult(
                                    folderName,
                                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.DSSClassicFail);

                        updateResult.Add(deviceUpdateResult);
                    }
                }

                //現在のデバイスがDS-5000の場合の限定処理
                //高暗号が設定されていたとしても、拡張暗号を設定する。
                if (DeviceName == GUIResourceLib.Glossary.GetString(1343) &&
                    beforeDevicePropertyWithID.folderProperty.encryptionFormatList[i] ==
                    OpDeviceIF.EncryptionFormat.OMDC_ENCRYPTION_EXTERN &&
                    deviceFolderData.EncryptionType == GUIResourceLib.Glossary.GetString(2293))
                {

                    isContinue = false;

                    deviceUpdateResult =
                        new DeviceSettingResult.DeviceUpdateResult(
                                folderName,
                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportHighEncryptionFail);

                    updateResult.Add(deviceUpdateResult);
                }

                if (IsVoiceRecognitionSupportedDevice() &&
                    devicePropertyWithID.folderProperty.voiceRecognitionPropertyList[i] ==
                    OpDeviceIF.VoiceRecognitionSetting.OMD_VOICE_RECOGNITION_INVALID &&
                    !deviceFolderData.VoiceRecognition)
                {

                    isContinue = false;

                    deviceUpdateResult =
                        new DeviceSettingResult.DeviceUpdateResult(
                                folderName,
                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportVoiceRecognitionNo);

                    updateResult.Add(deviceUpdateResult);
                }

                // isContinue stays true only if none of the three checks fired, so Success never
                // appears next to a failure for the same folder.
                if (isContinue)
                {
                    deviceUpdateResult =
                        new DeviceSettingResult.DeviceUpdateResult(
                            folderName,
                            DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);

                    updateResult.Add(deviceUpdateResult);
                }
            }

            Log.Output(Log.LogType.Info, "DeviceFolderDetailUC", "UpdateDataToDeviceForDCP",
                       "Administrative Settings - Folder情報をデバイスに設定する");

            ResultCode retFolderProp = ResultCode.SUCCESS;
            using (OpDeviceIF.AutoCriticalSection writeDeviceSection = new OpDeviceIF.AutoCriticalSection(targetDevice, OpDeviceIF.DeviceObjectKind.DEVICE_OBJ_SYSTEMINFO))
            {
                if (!writeDeviceSection.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceFolderDetailUC", "UpdateDataToDeviceForDCP",
                               "Administrative Settings - Folder情報の設定に失敗");
                    return updateResult.ToArray();
                }

                retFolderProp = targetDevice.storageDev.odiDev.systemInfo.
                                             system3Info.SetFolderPropertyList(
                                                 devicePropertyWithID.folderProperty, option);
            }

            if (retFolderProp != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceFolderDetailUC", "UpdateDataToDeviceForDCP",
                           "Administrative Settings - Folder情報の設定に失敗");
            }

            return updateResult.ToArray();
        }

        /// <summary>
        /// Asks the manager for the initial folder list for DeviceName (passing the tool flag) and
        /// for the work type list. It resolves IDs, loads them into the grid objects and redraws.
        /// Then it writes the result to the device through UpdateDataToDevice and finally stores it
        /// in the cache with WriteBackOptions. The values are loaded before the device write so the
        /// device receives the reset values rather than the previous edits.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(
                OpDeviceIF.Device targetDevice, UpdateOption option)
        {
            //WorktypeListを取得
            DeviceInformationManager.WorktypeListWndData worktypeListWndInfo = null;

            //自分に親がいて、DeviceSettingUCだった場合
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parentDeviceSettingPage = (DeviceSettingUC)parentSettingUC;

                // Replaces folderPropertyData through the ref parameter, so the reset values
                // become the working cache object.
                parentDeviceSettingPage.DeviceInfoManager.GetInitFolderPropertList(DeviceName,
                    ref folderPropertyData, parentDeviceSettingPage.IsDeviceCustomizationTool);

                if (DeviceName == GUIResourceLib.Glossary.GetString(2198))
                {//DS3400
                    parentDeviceSettingPage.DeviceInfoManager.GetDS3400WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(1343))
                {//DS5000
                    parentDeviceSettingPage.DeviceInfoManager.GetDS5000WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2262))
                {//DS3500
                    parentDeviceSettingPage.DeviceInfoManager.GetDS3500WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2261))
                {//DS7000
                    parentDeviceSettingPage.DeviceInfoManager.GetDS7000WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3021))
                {//DS9000
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9000WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3023))
                {//DS9100
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9100WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(3020))
                {//DS9500
                    parentDeviceSettingPage.DeviceInfoManager.GetDS9500WorktypeList(
                        out worktypeListWndInfo);
                }
                else if (DeviceName == GUIResourceLib.Glossary.GetString(2444))
                {//DS5500
                    parentDeviceSettingPage.DeviceInfoManager.GetDS5500WorktypeList(
                        out worktypeListWndInfo);
                }
            }

            // Fills assignedWorkTypeIDList from the reset indices before LoadDeviceInfoData
            // matches those IDs against the choice list.
            GetWorktypeIDList(worktypeListWndInfo.worktypeDataInfo, folderPropertyData);

            LoadDeviceInfoData(folderPropertyData, worktypeListWndInfo.worktypeDataInfo);

            //デバイスの値から表示を更新する
            RedrawFolderProperty(trvFolderTree.SelectedNode.Tag);
            RedrawTreeViewAllFolderName();

            // The write reads the grid objects just reloaded from the reset values.
            DeviceSettingResult.DeviceUpdateResult[] updateResultArray = UpdateDataToDevice(targetDevice, option);

            //デバイスの値から設定を更新する
            WriteBackOptions();

            return updateResultArray;
        }

        #endregion

        //ツリーのハイライトが変更された時は、プロパティも変更するようにイベントを編集
        private void trvFolderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RedrawFolderProperty(e.Node.Tag);
        }

        //PropertyGridのイベントハンドラ
        //プロパティ変更時のイベント
        private void pgrdFolderProperty_PropertyValueChanged(object s,
            PropertyValueChangedEventArgs e)
        {
            //暗号化有無
            if (e.ChangedItem.PropertyDescriptor.Name == "Encryption")
            {
                // Only switching encryption on is checked; switching it off needs no password.
                if (System.Convert.ToBoolean(e.ChangedItem.Value))
                {//暗号化有効にされた
                    DeviceFolderDataClass deviceFolderData =
                        (DeviceFolderDataClass)_hstProperties[trvFolderTree.SelectedNode.Tag];
                    //入力値をチェック
                    //※入力値として無効な値を入力し、そのまま、再度有効の方を操作した場合
                    //  current_changeは最初に無効を操作した時と全く同じ値が取ってこれる為
                    //  propertyがnullの時はcastエラーが起こる
                    //  (入力されている物は最初のものではなく、メソッド内部に存在するメンバ)
                    //ここはとりあえずパスワードの入力チェックを行っている

                    //パスワードの入力が空だった場合
                    if (string.IsNullOrEmpty(deviceFolderData.Password))
                    {
                        SuspendLayout();
                        //暗号無しに戻す
                        deviceFolderData.Encryption = false;
                        // Assigning SelectedObject again makes the grid re-read the object, so the
                        // reverted value appears at once.
                        pgrdFolderProperty.SelectedObject = deviceFolderData;

                        //警告メッセージ
                        MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(1313),
                                        DSS.GUIResourceLib.Glossary.GetString(1028),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ResumeLayout();
                    }
                }
            }
            else if (e.ChangedItem.PropertyDescriptor.Name == "EncryptionType")
            {
                // Encryption is derived from the chosen type: the 1271 entry sets it to false and
                // any other choice sets it to true.
                DeviceFolderDataClass deviceFolderData =
                    (DeviceFolderDataClass)_hstProperties[trvFolderTree.SelectedNode.Tag];

                //暗号化有無
                if (e.ChangedItem.Value.ToString() == GUIResourceLib.Glossary.GetString(1271))
                {
                    //値なし
                    deviceFolderData.Encryption = false;
                }
                else
                {
                    //値あり
                    deviceFolderData.Encryption = true;
                }

                //暗号化タイプ
                //値がNoneでなかった場合
                if (e.ChangedItem.Value.ToString() != GUIResourceLib.Glossary.GetString(1271))
                {
                    //パスワード
                    //入力値をチェック
                    //※入力値として無効な値を入力し、そのまま、再度有効の方を操作した場合
                    //  current_changeは最初に無効を操作した時と全く同じ値が取ってこれる為
                    //  propertyがnullの時はcastエラーが起こる
                    //  (入力されている物は最初のものではなく、メソッド内部に存在するメンバ)
                    //ここはとりあえずパスワードの入力チェックを行っている
                    //DS-5000にはNoneが表示されないので暗号化切り替え処理は行わない
                    //パスワードの入力が空だった場合
                    if (String.IsNullOrEmpty(deviceFolderData.Password))
                    {
                        // The type goes back to the no-encryption entry when there is no password,
                        // and a warning is shown.
                        SuspendLayout();
                        //暗号無しに戻す
                        deviceFolderData.EncryptionType =
                            GUIResourceLib.Glossary.GetString(1271);
                        pgrdFolderProperty.SelectedObject = deviceFolderData;

                        //警告メッセージ
                        MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(1313),
                                        DSS.GUIResourceLib.Glossary.GetString(1028),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ResumeLayout();
                    }
                }
            }
            else if (e.ChangedItem.PropertyDescriptor.Name == "FolderName")
            {
                //入力フォルダ名の文字チェック
                if (!CheckInputFolderName((string)e.ChangedItem.Value))
                {
                    //警告メッセージを表示
                    MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(1352),
                                    DSS.GUIResourceLib.Glossary.GetString(2051),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    //旧文字列に書き換えて保存文字列OK
                    DeviceFolderDataClass deviceFolderData =
                        (DeviceFolderDataClass)pgrdFolderProperty.SelectedObject;
                    // The grid has already written the rejected name into the object, so it is
                    // replaced with e.OldValue before the grid refreshes.
                    deviceFolderData.FolderName = (string)e.OldValue;
                    pgrdFolderProperty.SelectedObject = deviceFolderData;
                    return;
                }

                //フォルダ名を保存
                trvFolderTree.SelectedNode.Text = e.ChangedItem.Value.ToString();
            }

            //再設定の為
            ApplySetting();
        }

        //ロックのチェックのイベントハンドラ
        //DCP用
        private void checkBoxLockProperty_CheckedChanged(object sender, EventArgs e)
        {
            if (trvFolderTree != null && trvFolderTree.SelectedNode != null && trvFolderTree.SelectedNode.Tag != null)
            {
                DeviceFolderDataClass deviceFolderData =
                    (DeviceFolderDataClass)_hstProperties[trvFolderTree.SelectedNode.Tag];

                deviceFolderData.lockedData = checkBoxLockProperty.Checked;
            }

            ApplySetting();
        }
    }
}
