/*
 * Provides the User Settings category of the options dialog as a tree of sub categories, each
 * backed by a detail page that is created only when it is first shown. The constructor prepares
 * the page table and the tree area, SetEachProfileSettings then fills the tree for the current
 * Profile, and selecting a node routes its tag string through ChangeSubCategory to the base class.
 * One string serves as the table key, the node tag and the image key for each sub category. Link
 * requests from the pages either select a node here or are passed up to the parent dialog.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Category for Setting about UserSettings
    /// </summary>
    public partial class UserSettingsSettingUC : SettingUC
    {
        /// <summary>
        /// Set when the Keyboard page is first built in ChangeSubCategory, and stored in the page
        /// table under the Keybord key.
        /// </summary>
        private UserSettingsKeyboardDetailUC _ucKeyboard;
        /// <summary>
        /// Member names are used as strings throughout, so "Keybord" as spelled is the actual key
        /// text; renaming a member changes the table, tag and image keys together.
        /// </summary>
        public enum SubCategoryType
        {
            General,
            Keybord,
            PlaybackControl,
            TranscribeBar,
            RecordingBar
        }

        #region Public Methods
        //constructor
        public UserSettingsSettingUC()
        {
            // Runs first so the designer wiring of the AfterSelect handler is in place before the
            // tree is prepared.
            InitializeComponent();

            InitializeUserSettingsSettingUC();

            return;
        }
        private void InitializeUserSettingsSettingUC()
        {
            // The page table is filled before the tree is set up; the tree itself is only
            // populated later by SetEachProfileSettings.
            CreateSubCategoryHash();
            InitTreeView();
            return;
        }
        private void InitTreeView()
        {
            // The group box only marks out the space: the tree takes its size and location and is
            // shown in its place.
            this.grpTreeView.Visible = false;
            this.trvSubCategory.Size = this.grpTreeView.Size;
            this.trvSubCategory.Location = this.grpTreeView.Location;
            // The tree is fully expanded under a single root, so expander glyphs and root lines
            // are turned off.
            this.trvSubCategory.ShowPlusMinus = false;
            this.trvSubCategory.ShowRootLines = false;

            // Stored in a base-class field as the name of the General member, matching the General
            // key used by the table and the node tags.
            _strDefaultSubCategory = SubCategoryType.General.ToString();

            return;
        }
        private void SetTreeView()
        {
            // BeginUpdate stops redrawing while the nodes are added; the EndUpdate at the end of
            // the method allows it again.
            this.trvSubCategory.BeginUpdate();

            TreeNode node;

            node = this.trvSubCategory.Nodes.Add(Glossary.GetString(DisplayTextID.ApplicationSetting));
            // The root is also tagged General, so selecting it opens the same page as its first
            // child.
            node.Tag = SubCategoryType.General;
            // Unlike the children, the root's image key is the localized ApplicationSetting text,
            // which matches the key given to its image in CreateTreeViewImageList.
            node.ImageKey  = Glossary.GetString(DisplayTextID.ApplicationSetting);
            node.SelectedImageKey = Glossary.GetString(DisplayTextID.ApplicationSetting);

            node.Nodes.Add(Glossary.GetString(DisplayTextID.General));
            //apply to sub node status icon also
            node.LastNode.Tag = SubCategoryType.General;
            // Child image keys are the enum names, matching the keys in CreateTreeViewImageList.
            node.LastNode.ImageKey = SubCategoryType.General.ToString();
            node.LastNode.SelectedImageKey = SubCategoryType.General.ToString();

            node.Nodes.Add(Glossary.GetString(DisplayTextID.Keyboard));
            //apply to sub node status icon also
            node.LastNode.Tag = SubCategoryType.Keybord;
            node.LastNode.ImageKey = SubCategoryType.Keybord.ToString();
            node.LastNode.SelectedImageKey = SubCategoryType.Keybord.ToString();

            node.Nodes.Add(Glossary.GetString(DisplayTextID.PlaybackControl));
            //apply to sub node status icon also
            node.LastNode.Tag = SubCategoryType.PlaybackControl;
            node.LastNode.ImageKey = SubCategoryType.PlaybackControl.ToString();
            node.LastNode.SelectedImageKey = SubCategoryType.PlaybackControl.ToString();

            // Exactly one bar page is offered: Transcriptionist and TranscriptionistGroup get
            // Transcribe Bar, and every other profile gets Recording Bar.
            if (Profile == OptionBaseForm.ProfileType.Transcriptionist || Profile == OptionBaseForm.ProfileType.TranscriptionistGroup)
            {
                node.Nodes.Add(Glossary.GetString(DisplayTextID.TranscribeBar));
                //apply to sub node status icon also
                node.LastNode.Tag = SubCategoryType.TranscribeBar;
                node.LastNode.ImageKey = SubCategoryType.TranscribeBar.ToString();
                node.LastNode.SelectedImageKey = SubCategoryType.TranscribeBar.ToString();
            }
            else
            {
                node.Nodes.Add(Glossary.GetString(DisplayTextID.RecordingBar));
                //apply to sub node status icon also
                node.LastNode.Tag = SubCategoryType.RecordingBar;
                node.LastNode.ImageKey = SubCategoryType.RecordingBar.ToString();
                node.LastNode.SelectedImageKey = SubCategoryType.RecordingBar.ToString();
            }

            this.trvSubCategory.ExpandAll();
            // The General child is selected first; its tag reaches ChangeSubCategory through
            // trvSubCategory_AfterSelect.
            this.trvSubCategory.SelectedNode = node.FirstNode;

            this.trvSubCategory.EndUpdate();

            return;
        }
        #endregion

        #region OptionUC abstraction
        /// <summary>
        /// To set Detail Setting UC controls into hashtable
        /// </summary>
        protected override void CreateSubCategoryHash()
        {
            // Clearing first keeps a repeated call from adding the same key twice.
            _hstSubCategory.Clear();
            // At construction _ucKeyboard has not yet been assigned, so this entry starts out null
            // until ChangeSubCategory builds the page.
            _hstSubCategory.Add(SubCategoryType.Keybord.ToString(), _ucKeyboard);
            base.CreateSubCategoryHash();
            return;
        }
        /// <summary>
        /// Create ImageList to show Image in TreeView
        /// </summary>
        protected override void CreateTreeViewImageList()
        {
            // A new list is built on each call, with the root image keyed by localized text and
            // the others by enum name.
            _imglstTreeImages = new ImageList();
            _imglstTreeImages.ColorDepth = ColorDepth.Depth32Bit;
            _imglstTreeImages.Images.Clear();
            _imglstTreeImages.Images.Add(Glossary.GetString(DisplayTextID.ApplicationSetting), Accessor.GetImage("DM_TM_Icon_UserSettings_22"));
            _imglstTreeImages.Images.Add(SubCategoryType.General.ToString(), Accessor.GetImage("DM_TM_Icon_General_22"));
            _imglstTreeImages.Images.Add(SubCategoryType.Keybord.ToString(), Accessor.GetImage("DM_TM_Icon_Keyboad_22"));
            _imglstTreeImages.Images.Add(SubCategoryType.PlaybackControl.ToString(), Accessor.GetImage("DM_TM_Icon_PlaybackControl_22"));
            _imglstTreeImages.Images.Add(SubCategoryType.TranscribeBar.ToString(), Accessor.GetImage("DM_TM_Icon_TranscribeBar_22"));
            // Recording Bar reuses the Transcribe Bar icon resource.
            _imglstTreeImages.Images.Add(SubCategoryType.RecordingBar.ToString(), Accessor.GetImage("DM_TM_Icon_TranscribeBar_22"));

            base.CreateTreeViewImageList();

            return;
        }
        /// <summary>
        /// Build the sub category tree for the current profile.
        /// </summary>
        public override void SetEachProfileSettings()
        {
            SetTreeView();
            return;
        }
        /// <summary>
        /// Show the detail settings of the given sub category, creating them on first use
        /// </summary>
        public override void ChangeSubCategory(string strSubCtg)
        {
            // Each page is built on its first selection: General, Keyboard, Playback Control,
            // and the Transcribe Bar or Recording Bar page the profile's tree shows.
            if (_hstSubCategory[strSubCtg] == null)
            {
                // Picks the page type by comparing the key with each enum name; the first
                // selection of "PlaybackControl", for example, builds a
                // UserSettingsPlaybackControlDetailUC.
                SettingDetailUC page;
                if (strSubCtg == UserSettingsSettingUC.SubCategoryType.General.ToString())
                {
                    page = new UserSettingsGeneralDetailUC();
                }
                else if (strSubCtg == UserSettingsSettingUC.SubCategoryType.Keybord.ToString())
                {
                    // The field is assigned as well, so the class keeps a direct reference to the
                    // Keyboard page.
                    _ucKeyboard = new UserSettingsKeyboardDetailUC();
                    page = _ucKeyboard;
                }
                else if (strSubCtg == UserSettingsSettingUC.SubCategoryType.PlaybackControl.ToString())
                {
                    page = new UserSettingsPlaybackControlDetailUC();
                }
                else if (strSubCtg == UserSettingsSettingUC.SubCategoryType.TranscribeBar.ToString())
                {
                    page = new UserSettingsTranscribeBarDetailUC();
                }
                else if (strSubCtg == UserSettingsSettingUC.SubCategoryType.RecordingBar.ToString())
                {
                    page = new UserSettingsRecordingBarDetailUC();
                }
                else
                {
                    // A key no page belongs to: the base shows nothing for it.
                    base.ChangeSubCategory(strSubCtg);
                    // Returning here keeps the base call below from running a second time.
                    return;
                }
                // Storing the page means a later selection with the same key finds a value and
                // skips creation.
                _hstSubCategory[strSubCtg] = page;
                // Lets the page's link requests reach SettingUC_CategoryChanged.
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);

                #region common
                SettingDetailUC ucSD = (SettingDetailUC)_hstSubCategory[strSubCtg];
                // The option manager and profile values are copied before
                // CallSetEachProfileSettings, so the page builds itself for the current profile.
                ucSD.CacheOptionManager = this.CacheOptionManager;
                ucSD.CheckApply += new CheckEventHandler(OnCheckApply);
                ucSD.OptionEdited += new SimpleEventHandler(this.OnOptionEdited);
                ucSD.Profile = Profile;
                ucSD.ProfileName = ProfileName;
                ucSD.CallSetEachProfileSettings();

                // Added to the panel once, at creation; later selections reuse the control that is
                // already there.
                pnlSubCategory.Controls.Add(ucSD);
                #endregion
            }

            // Runs for every key, both for a page just built and for one already cached.
            base.ChangeSubCategory(strSubCtg);

            return;
        }
        #endregion

        #region Private methods
        private void trvSubCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every node added by SetTreeView has a tag, so its enum name reaches
            // ChangeSubCategory; a node without a tag is ignored.
            if (e.Node.Tag != null)
                this.ChangeSubCategory(e.Node.Tag.ToString());

            return;
        }
        //Call for Change Category From Link Setting
        private void SettingUC_CategoryChanged(object sender, CategoryChangeEventArgs objArgs)
        {
            //Link Setting처럼 자신을 콜하는 설정에게 세팅 값을 넘겨주기 위함, 이외에는 부모옵션 오픈창에 뿌려줄 목적
            if (OptionBaseForm.CategoryType.UserSettings.ToString() == objArgs.DestinationCategory)
            {
                // The node is looked up from the destination sub category string; if none is
                // found, nothing happens.
                TreeNode node = FindSubCategoryNode(objArgs.DestinationSubCategory);
                if (node != null)
                {
                    // Selecting the node goes through AfterSelect, so the destination page is
                    // created if it did not yet exist.
                    trvSubCategory.SelectedNode = node;
                    if (objArgs.SourceCategory != null && objArgs.SourceSubCategory != null)
                    {
                        // Read back by the node's tag string, the same key under which the page
                        // was stored.
                        SettingDetailUC ucSetting = (SettingDetailUC)_hstSubCategory[node.Tag.ToString()];
                        if (ucSetting != null)
                        {
                            // The page is given the category and sub category it was linked from,
                            // and its return button is shown and kept visible.
                            ucSetting.SetReturnCategory(objArgs.SourceCategory, objArgs.SourceSubCategory);
                            ucSetting.ShowLinkReturnButton();
                            ucSetting.KeepLinkReturnButtonVisible = true;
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
                //Raise to Parent to change other Category
                OnCategoryChanged(sender, objArgs);
            }
            // Requests for other categories were handed to the parent through OnCategoryChanged,
            // for example a link from the Keyboard page to a different category.
            return;
        }
        #endregion
        #region Helper
        internal CommonMethods.HelpTopic GetHelpContextID()
        {
            // Common is the value only if neither branch below assigns a topic.
            CommonMethods.HelpTopic iRet = CommonMethods.HelpTopic.Common;

            // Typist and AuthorGroup use the DM topic family; every other profile uses the TM
            // family.
            if (Profile == OptionBaseForm.ProfileType.Typist || Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                // A sub category without its own branch keeps this category-level topic; for
                // example, a Typist with TranscribeBar selected gets DM_OPT_USERSETTINGS.
                iRet = CommonMethods.HelpTopic.DM_OPT_USERSETTINGS;
                if (_strSelectedSubCtg.Equals(SubCategoryType.General.ToString()))
                {
                    iRet = CommonMethods.HelpTopic.DM_OPT_USERSETTINGS_GENERAL;
                }
                else if (_strSelectedSubCtg.Equals(SubCategoryType.Keybord.ToString()))
                {
                    iRet = CommonMethods.HelpTopic.DM_OPT_USERSETTINGS_KEYBOARD;
                }
                else if (_strSelectedSubCtg.Equals(SubCategoryType.PlaybackControl.ToString()))
                {
                    iRet = CommonMethods.HelpTopic.DM_OPT_USERSETTINGS_PLAYCTRL;
                }
                else if (_strSelectedSubCtg.Equals(SubCategoryType.RecordingBar.ToString()))
                {
                    iRet = CommonMethods.HelpTopic.DM_OPT_USERSETTINGS_RECBAR;
                }
            }
            else
            {
                // Here RecordingBar has no branch, so it falls back to TM_OPT_USERSETTINGS.
                iRet = CommonMethods.HelpTopic.TM_OPT_USERSETTINGS;
                if (_strSelectedSubCtg.Equals(SubCategoryType.General.ToString()))
                {
                    iRet = CommonMethods.HelpTopic.TM_OPT_USERSETTINGS_GENERAL;
                }
                else if (_strSelectedSubCtg.Equals(SubCategoryType.Keybord.ToString()))
                {
                    iRet = CommonMethods.HelpTopic.TM_OPT_USERSETTINGS_KEYBOARD;
                }
                else if (_strSelectedSubCtg.Equals(SubCategoryType.PlaybackControl.ToString()))
                {
                    iRet = CommonMethods.HelpTopic.TM_OPT_USERSETTINGS_PLAYCTRL;
                }
                else if (_strSelectedSubCtg.Equals(SubCategoryType.TranscribeBar.ToString()))
                {
                    iRet = CommonMethods.HelpTopic.TM_OPT_USERSETTINGS_TRANSBAR;
                }
            }

            return iRet;
        }
        
        #endregion
    }
}
