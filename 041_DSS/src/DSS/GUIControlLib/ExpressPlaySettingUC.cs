/*
 * User-settings panel for Express playback, with three sub-pages (general, playback control and
 * transcribe bar) that are created only when first requested. The constructor registers the three
 * keys with null pages in _hstSubCategory. SetEachProfileSettings then fills the tree, and
 * AfterSelect routes each tagged node to ChangeSubCategory. On first request, ChangeSubCategory
 * builds the page, stores it, adds it to pnlSubCategory and wires its events before deferring to
 * the base class. The playback-control and transcribe-bar pages share one CfgUsPlaybackControl,
 * loaded once from CacheOptionManager. Link jumps inside user settings are resolved here; all
 * other categories are passed upward through OnCategoryChanged.
 */
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using OptionManagement;
using DSS.GUIControlLib.OptionDialog;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// ユーザー設定表示／操作ユーザ制御
    /// </summary>
    public partial class ExpressPlaySettingUC : SettingUC
    {
        #region メンバー変数

        #region サブUC格納変数
        /// <summary>
        /// リーダー全般サブUC格納変数
        /// </summary>
        private UserSettingsGeneralDetailUC _ucGeneralDetailUC;

        /// <summary>
        /// 再生操作画面サブUC格納変数
        /// </summary>
        private UserSettingsPlaybackControlDetailUC _ucPlaybackControl;

        /// <summary>
        /// 再生バー画面サブUC格納変数
        /// </summary>
        private UserSettingsTranscribeBarDetailUC _ucTranscribeBar;
        #endregion

        /// <summary>
        /// 再生操作設定オブジェクト
        /// </summary>
        private CfgUsPlaybackControl _objCfgUsPlaybackControl;

        /// <summary>
        /// リーダー画面を最前面表示するかどうか
        /// </summary>
        private bool topMost;

        /// <summary>
        /// 再生時にコメントを開くかどうか
        /// </summary>
        private bool instructionComment;
        #endregion

        /// <summary>
        /// サブカテゴリ指定子列挙体
        /// </summary>
        public enum SubCategoryType
        {
            /// <summary>
            /// リーダー全般
            /// </summary>
            General,
            /// <summary>
            /// 再生操作画面
            /// </summary>
            PlaybackControl,
            /// <summary>
            /// 再生バー画面
            /// </summary>
            TranscribeBar,
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExpressPlaySettingUC()
        {
            // Initialize runs after InitializeComponent because it resizes and moves
            // trvSubCategory and grpTreeView, which the designer creates.
            this.InitializeComponent();
            // 内部の初期化
            this.Initialize();
            this.topMost = false;
        }

        /// <summary>
        /// ユーザー再生操作設定取得プロパティ
        /// </summary>
        public CfgUsPlaybackControl CommonUsPlaybackControl
        {
            get
            {
                // Loaded on first access through the ref argument and kept in the field
                // afterwards. Both the playback-control and transcribe-bar pages therefore receive
                // the same object.
                if (this._objCfgUsPlaybackControl == null)
                {
                    this.CacheOptionManager.GetCfgUsPlaybackControl(ref this._objCfgUsPlaybackControl);
                }
                return this._objCfgUsPlaybackControl;
            }
        }

        /// <summary>
        /// 最前面表示フラグ
        /// </summary>
        public bool TopMost
        {
            set
            {
                this.topMost = value;
            }
        }

        /// <summary>
        /// コメント開くフラグ
        /// </summary>
        public bool InstructionComment
        {
            set
            {
                this.instructionComment = value;
            }
        }

        #region 内部メソッド

        /// <summary>
        /// 初期化 
        /// 主にカテゴリ選択ツリーの表示サイズの設定などを行う
        /// </summary>
        private void Initialize()
        {
            // カテゴリ格納配列作成
            this.CreateSubCategoryHash();

            // 選択ツリー初期化
            this.InitTreeView();
        }

        /// <summary>
        /// カテゴリ選択ツリー初期化
        /// </summary>
        private void InitTreeView()
        {
            // Expressではサブカテゴリーを選択させない
            this.grpTreeView.Visible = false;
            // The group box is hidden, and the tree takes over its size and position.
            this.trvSubCategory.Size = this.grpTreeView.Size;
            this.trvSubCategory.Location = this.grpTreeView.Location;

            // ツリーの+-は非表示に
            this.trvSubCategory.ShowPlusMinus = false;

            // ツリーの接続線は非表示に
            this.trvSubCategory.ShowRootLines = false;

            // This value is an English literal, not one of the enum-name keys stored in
            // _hstSubCategory.
            this._strDefaultSubCategory = "Playback Control"; // ツールヘルプ用に英語のまま
        }

        /// <summary>
        /// カテゴリ選択ツリー設定
        /// </summary>
        private void SetTreeView()
        {
            // 登録前にコントロールの描画を抑止する
            this.trvSubCategory.BeginUpdate();

            // ユーザー設定
            TreeNode insertedNode = this.trvSubCategory.Nodes.Add(GUIResourceLib.Glossary.GetString(Glossary.CATEGORY_USER_SETTING));

            // ユーザー設定>リーダー全般設定
            insertedNode.Nodes.Add(GUIResourceLib.Glossary.GetString(Glossary.CATEGORY_GENERAL_SETTINGS));
            // The Tag holds the enum value. AfterSelect turns it into a string with ToString, such
            // as "General", which matches the keys added in CreateSubCategoryHash.
            insertedNode.LastNode.Tag = SubCategoryType.General;

            // ユーザー設定>再生操作表示設定
            insertedNode.Nodes.Add(GUIResourceLib.Glossary.GetString(Glossary.CATEGORY_PLAYBACK_CONTROL));
            insertedNode.LastNode.Tag = SubCategoryType.PlaybackControl;

            // ユーザー設定>再生バー表示設定
            insertedNode.Nodes.Add(GUIResourceLib.Glossary.GetString(Glossary.CATEGORY_TRANSCRIBE_BAR));
            insertedNode.LastNode.Tag = SubCategoryType.TranscribeBar;

            // Drawing is suppressed from BeginUpdate until EndUpdate. Selecting FirstNode picks
            // the General page, and the untagged root node is never the initial selection.
            this.trvSubCategory.ExpandAll();
            this.trvSubCategory.SelectedNode = insertedNode.FirstNode;
            this.trvSubCategory.EndUpdate();
        }

        /// <summary>
        /// カテゴリ名詳細情報格納配列作成
        /// </summary>
        protected override void CreateSubCategoryHash()
        {
            // Clearing first means that calling this again does not add duplicate keys. During
            // construction the three fields are still null, so every key starts with a null page,
            // which ChangeSubCategory reads as "not built yet".
            this._hstSubCategory.Clear();

            this._hstSubCategory.Add(SubCategoryType.General.ToString(), this._ucGeneralDetailUC);
            this._hstSubCategory.Add(SubCategoryType.PlaybackControl.ToString(), this._ucPlaybackControl);
            this._hstSubCategory.Add(SubCategoryType.TranscribeBar.ToString(), this._ucTranscribeBar);

            base.CreateSubCategoryHash();
        }
        #endregion

        #region 入力画面制御
        /// <summary>
        /// プロファイルによる設定項目の利用非利用制御
        /// </summary>
        public override void SetEachProfileSettings()
        {
            // In this panel, applying profile settings means only filling the category tree.
            this.SetTreeView();
        }
        #endregion

        #region 詳細表示UC取得生成
        /// <summary>
        /// 詳細UCを遅延作成
        /// ノードの選択時に、該当するサブカテゴリーの
        /// 詳細UCを作成提示する
        /// </summary>
        /// <param name="strSubCtg">表示したい詳細UCのサブカテゴリー</param>
        public override void ChangeSubCategory(string strSubCtg)
        {
            // A null entry means the page has not been built. Each page goes through this block
            // once, so its handlers are never subscribed twice.
            if (this._hstSubCategory[strSubCtg] == null)
            {
                // カテゴリ画面作成
                if (strSubCtg == SubCategoryType.PlaybackControl.ToString())
                {
                    // ユーザー設定>再生操作設定
                    CfgUsPlaybackControl objCfgUsPlaybackControl = this.CommonUsPlaybackControl;

                    this._ucPlaybackControl = new UserSettingsPlaybackControlDetailUC(objCfgUsPlaybackControl);
                    this._hstSubCategory[strSubCtg] = this._ucPlaybackControl;
                    this._ucPlaybackControl.CategoryChanged += this.SettingUC_CategoryChanged;
                    // The page goes into pnlSubCategory, and the table entry now points at the new
                    // instance, so later lookups skip this branch.
                    this.pnlSubCategory.Controls.Add((SettingDetailUC)this._hstSubCategory[strSubCtg]);
                }

                else if (strSubCtg == SubCategoryType.General.ToString())
                {
                    // ユーザー設定>一般設定
                    this._ucGeneralDetailUC = new UserSettingsGeneralDetailUC();
                    this._hstSubCategory[strSubCtg] = this._ucGeneralDetailUC;
                    this._ucGeneralDetailUC.CategoryChanged += this.SettingUC_CategoryChanged;
                    this.pnlSubCategory.Controls.Add((SettingDetailUC)this._hstSubCategory[strSubCtg]);
                }
                else if (strSubCtg == SubCategoryType.TranscribeBar.ToString())
                {
                    // ユーザー設定>再生バー表示設定
                    CfgUsPlaybackControl objTranscribeBar = this.CommonUsPlaybackControl;

                    // Built over the same CfgUsPlaybackControl instance that the playback-control
                    // page uses.
                    this._ucTranscribeBar = new UserSettingsTranscribeBarDetailUC(objTranscribeBar);
                    this._hstSubCategory[strSubCtg] = this._ucTranscribeBar;
                    this._ucTranscribeBar.CategoryChanged += this.SettingUC_CategoryChanged;
                    this.pnlSubCategory.Controls.Add((SettingDetailUC)this._hstSubCategory[strSubCtg]);
                }

                // Wiring shared by whichever page was just built: the cache, apply and edit
                // notifications, and the profile.
                SettingDetailUC objSettingDetail = (SettingDetailUC)this._hstSubCategory[strSubCtg];

                objSettingDetail.CacheOptionManager = this.CacheOptionManager;
                objSettingDetail.CheckApply += this.OnCheckApply;
                objSettingDetail.OptionEdited += this.OnOptionEdited;

                // Profile and ProfileName are set before CallSetEachProfileSettings, so the page
                // sees them when it applies its settings.
                objSettingDetail.Profile = this.Profile;
                objSettingDetail.ProfileName = this.ProfileName;

                // サブカテゴリ画面の設定変更
                objSettingDetail.CallSetEachProfileSettings();
            }

            // Runs for both newly built and previously cached pages.
            base.ChangeSubCategory(strSubCtg);
        }
        #endregion

        /// <summary>
        /// カテゴリーツリー選択変更イベント
        /// 指定したカテゴリーと関連付けられたサブコントロールの
        /// ChangeSubCategoryを実行する
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void trvSubCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root "user settings" node has no Tag, so selecting it changes nothing.
            if (e.Node.Tag != null)
            {
                this.ChangeSubCategory(e.Node.Tag.ToString());
            }
        }

        /// <summary>
        /// 設定画面上のリンクボタンでのカテゴリ移動制御
        /// 該当する単品設定画面をロードし
        /// 移動元へのリンクボタンを表示する
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="objArgs">カテゴリ変更イベント引数</param>
        private void SettingUC_CategoryChanged(object sender, CategoryChangeEventArgs objArgs)
        {
            // リモートや一般は親設定画面が存在しないので処理しない
            if (OptionBaseForm.CategoryType.UserSettings.ToString() == objArgs.DestinationCategory)
            {
                // Only jumps that target user settings are resolved inside this panel; if no node
                // matches the sub-category, nothing happens.
                TreeNode objNode = this.FindSubCategoryNode(objArgs.DestinationSubCategory);

                if (objNode != null)
                {
                    this.trvSubCategory.SelectedNode = objNode;

                    // When the source is known, the target page gets a return link to it, kept
                    // visible, and focus moves to the named control. Without a source, the
                    // sender's return link stops being kept visible.
                    if (objArgs.SourceCategory != null && objArgs.SourceSubCategory != null)
                    {
                        SettingDetailUC settingDetailUC = (SettingDetailUC)this._hstSubCategory[objNode.Tag.ToString()];

                        if (settingDetailUC != null)
                        {
                            settingDetailUC.SetReturnCategory(objArgs.SourceCategory, objArgs.SourceSubCategory);
                            settingDetailUC.ShowLinkReturnButton();
                            settingDetailUC.KeepLinkReturnButtonVisible = true;

                            // The search goes through nested controls by Name. If nothing matches,
                            // focus and tab position are left unchanged.
                            Control[] cons = settingDetailUC.Controls.Find(objArgs.FocusControlName, true);

                            if (cons.Length != 0)
                            {
                                cons[0].Focus();
                                settingDetailUC.ProcessForwardTab();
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
                // Destinations outside user settings are passed on to the parent through
                // OnCategoryChanged.
                this.OnCategoryChanged(sender, objArgs);
            }
        }

        #region ヘルプ
        /// <summary>
        /// HelpIDオーバーライド用
        /// </summary>
        /// <returns>HelpID</returns>
        internal CommonMethods.HelpTopic GetHelpContextID()
        {
            // Always returns the Common help topic, whichever sub-page is shown.
            return CommonMethods.HelpTopic.Common;
        }
        #endregion
    }
}
