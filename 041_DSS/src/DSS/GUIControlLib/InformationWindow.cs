/*
 * Shows the properties of one dictation file in a property grid window and sends edits back to the
 * caller. Setting Dictation builds a DM or TM property page, copies into it the read-only, edit,
 * folder, lock, VPN and process status flags already set on the window, decides its read-only
 * state from the folder's EditJobData permission, and moves PropertyChanged hooks to it. When the
 * page reports a change, PropertyPage_PropertyChanged copies the file name, job fields and lock
 * state into this window and raises propertyChanged. Callers therefore set the flags and JobData
 * before Dictation, and Dictation before subscribing to PropertyChanged. The window also exports
 * the file to the Downloads folder, applies a configurable close shortcut, and raises InfoClose on
 * Escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSS.PlayerLib;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using System.IO;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 情報ウィンドウ
    /// </summary>
    public class InformationWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects which page type the Dictation setter builds; read once from UtilDataManager in
        /// the constructor.
        /// </summary>
        private OptionManagement.ModuleType _module;
        private bool readOnly;
        private PlayButtonEventOperation.Module _moduleType;
        private OptionManagement.UsrWcDictationListViewProperty _propertyDictation;

        /// <summary>
        /// 編集制御フラグです。
        /// </summary>
        protected bool edit;

        /// <summary>
        /// fileName, jobData and locked receive the values copied back from the page in
        /// PropertyPage_PropertyChanged.
        /// </summary>
        private string fileName;
        private bool locked;
        private JobData jobData;
        private DictationProcess process;
        private DictationStatus status;
        private FolderReference folder;
        /// <summary>
        /// The Dictation setter copies these flags into each new page, so they must be set before
        /// Dictation is assigned; activatesComment is used up on the first Load.
        /// </summary>
        private bool processStatusEnable;
        private bool activatesComment;
        private bool isVpn;
        private System.ComponentModel.IContainer components;
        private DSSPropertyGrid prgdInformation;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem informationMenuItem;
        private ToolStripMenuItem propertyViewMenuItem;
        private ToolStripButton exportButton;

        /// <summary>
        /// 情報ウィンドウを閉じる場合に呼び出されるデリゲートです。
        /// </summary>
        public delegate void CloseForm();
        /// <summary>
        /// 情報ウィンドウを閉じる場合に呼び出されるイベントです。
        /// </summary>
        public event CloseForm InfoClose;

        /// <summary>
        /// プロパティが変更された場合に呼び出されるイベントです。
        /// </summary>
        public event PropertyPage.PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// ロックステータスを取得・設定します。
        /// </summary>
        public bool Locked
        {
            get
            {
                return locked;
            }
            set
            {
                locked = value;
            }
        }

        /// <summary>
        /// ジョブ情報
        /// </summary>
        public JobData JobData
        {
            get
            {
                return jobData;
            }
            set
            {
                // Stores a new JobData built from value rather than the caller's instance;
                // PropertyPage_PropertyChanged writes into this object, so it must be set before
                // the page reports a change.
                jobData = new JobData(value);
            }
        }

        /// <summary>
        /// 処理状態
        /// </summary>
        public DictationProcess Process
        {
            get
            {
                return process;
            }
            set
            {
                process = value;
            }
        }

        /// <summary>
        /// ステータス
        /// </summary>
        public DictationStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }


        /// <summary>
        /// 編集制御
        /// </summary>
        public bool Edit
        {
            set
            {
                // Kept for pages built later and also pushed to the page shown now, if any.
                edit = value;

                if ((prgdInformation.SelectedObject != null))
                {
                    PropertyPage pp = prgdInformation.SelectedObject as PropertyPage;
                    if (pp != null)
                    {
                        pp.Edit = edit;
                    }
                }
            }
        }

        /// <summary>
        /// 読み取り専用
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                // The stored value is also where the Dictation setter starts when it decides a new
                // page's read-only state.
                readOnly = value;
                if ((prgdInformation.SelectedObject != null))
                {
                    PropertyPage pp = prgdInformation.SelectedObject as PropertyPage;
                    if (pp != null)
                    {
                        pp.ReadOnly = readOnly;
                    }
                }
            }
        }

        /// <summary>
        /// SelectedFolder
        /// </summary>
        public FolderReference Folder
        {
            get
            {
                return folder;
            }
            set
            {
                folder = value;
            }
        }

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event PropertyPage.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // A subscriber is recorded only while a PropertyPage is shown; one added before
                // Dictation is assigned is not recorded.
                if (prgdInformation.SelectedObject == null)
                {
                    return;
                }
                PropertyPage pp = prgdInformation.SelectedObject as PropertyPage;
                if (pp != null)
                {
                    // Adds one hook of PropertyPage_PropertyChanged per subscriber, which the
                    // Dictation setter relies on when it moves hooks to a new page.
                    pp.PropertyChanged += new PropertyPage.PropertyChangedEventHandler(this.PropertyPage_PropertyChanged);
                    this.propertyChanged += value;
                }
            }

            remove
            {
                if (prgdInformation.SelectedObject == null)
                {
                    return;
                }
                PropertyPage pp = prgdInformation.SelectedObject as PropertyPage;
                if (pp != null)
                {
                    // Removes one subscriber and one hook, mirroring add.
                    propertyChanged -= value;
                    pp.PropertyChanged -= new PropertyPage.PropertyChangedEventHandler(this.PropertyPage_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// VPN接続かどうか
        /// </summary>
        public bool IsVpn
        {
            get
            {
                return isVpn;
            }

            set
            {
                isVpn = value;
            }
        }

        /// <summary>
        /// ファイル情報
        /// </summary>
        public DictationReference Dictation
        {
            get
            {
                // Returns null when no page is shown or the page is not a dictation file page.
                if (prgdInformation.SelectedObject != null && prgdInformation.SelectedObject is DictationFilePropertyPage)
                {
                    return (prgdInformation.SelectedObject as DictationFilePropertyPage).Dictation;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Starts from the current page, but the DM and TM modules always get a fresh page
                // of their own type.
                DictationFilePropertyPage ppp = null;
                if (prgdInformation.SelectedObject != null)
                {
                    ppp = prgdInformation.SelectedObject as DictationFilePropertyPage;
                }
                if (_module == OptionManagement.ModuleType.DM)
                {
                    ppp = new Property.DictationPropertyPageForDM();
                }
                else if (_module == OptionManagement.ModuleType.TM)
                {
                    ppp = new Property.DictationPropertyPageForTM();
                }
                ppp.Dictation = value;
                ppp.SelectableViewValue = true;
                ppp.ReadOnly = readOnly;
                ppp.PropertySort = prgdInformation.PropertySort;
                // When the window is not read-only, the folder check for EditJobData decides: an
                // allowed edit still becomes read-only on a VPN connection, and a refused check
                // forces read-only.
                if (!readOnly)
                {
                    if (CommonMethods.GetFOCommandCheck(new List<DictationReference> { ppp.Dictation}, Folder, MainCommand.EditJobData))
                    {
                        // VPNの場合は読み取り専用とする
                        if (IsVpn)
                        {
                            ppp.ReadOnly = true;
                        }
                        else
                        {
                            ppp.ReadOnly = readOnly;
                        }
                    }
                    else
                    {
                        ppp.ReadOnly = true;
                    }
                }
                ppp.Edit = edit;
                ppp.Folder = folder;

                ppp.IsLocked = locked;
                // The file name is locked while this window shows the page; FormClosed unlocks it
                // again.
                ppp.FileNameReadOnly = true;

                ppp.ProcessStatusEnable = this.processStatusEnable;
                
                // Assigning the page replaces any earlier one. The change handler hooked for each
                // PropertyChanged subscriber is moved from the previous page to the new one.
                PropertyPage oldPage = prgdInformation.SelectedObject as PropertyPage;
                if (oldPage != ppp && propertyChanged != null)
                {
                    // One hook is moved per subscriber, so the page carries as many hooks as there
                    // are subscribers.
                    foreach (Delegate d in propertyChanged.GetInvocationList())
                    {
                        if (oldPage != null)
                        {
                            oldPage.PropertyChanged -= new PropertyPage.PropertyChangedEventHandler(this.PropertyPage_PropertyChanged);
                        }
                        ppp.PropertyChanged += new PropertyPage.PropertyChangedEventHandler(this.PropertyPage_PropertyChanged);
                    }
                }
                // Assigning SelectedObject last makes the grid show a page whose flags are all
                // already set.
                prgdInformation.SelectedObject = ppp;
            }
        }
        /// <summary>
        /// 作成操作区分
        /// </summary>
        public PlayButtonEventOperation.Module ModuleType
        {
            set { _moduleType = value; }
        }

        /// <summary>
        /// 処理状態の使用可能,不可能
        /// </summary>
        public bool ProcessStatusEnable
        {
            set
            {
                processStatusEnable = value;
            }
        }

        /// <summary>
        /// 口述コメントを活性化するか
        /// </summary>
        public bool ActivatesComment
        {
            set
            {
                activatesComment = value;
            }
        }
        
        /// <summary>
        /// プロパティ情報表示
        /// </summary>
        public InformationWindow()
        {
            // InitializeComponent must run first, because ChangeHelpVisible and the handler wiring
            // below use prgdInformation.
            InitializeComponent();
            _module = UtilDataManager.GetInstance().ModuleType;
            _propertyDictation = UtilDataManager.GetInstance().UsrDictationListViewProperty;
            ChangeHelpVisible();

            readOnly = false;
            prgdInformation.ChangeHelpVisible += new DSSPropertyGrid.PropertyChangeEventHandler(ChangeHelpVisible);
            propertyChanged = null;
            folder = null;
            processStatusEnable = true;
        }
        /// <summary>
        /// キー情報をString型に変換
        /// </summary>
        private KeyAndString ConvertKeyData(uint code)
        {
            // Each modifier bit found is recorded and subtracted, so what remains is the plain key
            // code; example: the Ctrl and Shift bits with S give the list Control, Shift, S and
            // the name Ctrl+Shift+S.
            KeyAndString ken = new KeyAndString();
            List<Keys> keys = new List<Keys>();
            List<string> keysStr = new List<string>();
            string string_ = "+";
            if ((code & (uint)KeyData.KEY_CONTROL) == (uint)KeyData.KEY_CONTROL)
            {
                keys.Add(Keys.Control);
                keysStr.Add("Ctrl");
                code -= (uint)KeyData.KEY_CONTROL;
            }
            if ((code & (uint)KeyData.KEY_SHIFT) == (uint)KeyData.KEY_SHIFT)
            {
                keys.Add(Keys.Shift);
                keysStr.Add("Shift");
                code -= (uint)KeyData.KEY_SHIFT;
            }
            if ((code & (uint)KeyData.KEY_ALT) == (uint)KeyData.KEY_ALT)
            {
                keys.Add(Keys.Alt);
                keysStr.Add("Alt");
                code -= (uint)KeyData.KEY_ALT;
            }
            KeyEventArgs key_e = new KeyEventArgs(((Keys)code));
            // A zero remainder adds no key, so a code of 0 gives an empty list and an empty name.
            if (key_e.KeyCode != Keys.None)
            {
                keys.Add(key_e.KeyCode);
                keysStr.Add(key_e.KeyCode.ToString());
            }

            string[] strArray = keysStr.ToArray();
            string keyStrPlus = string.Join(string_, strArray);

            ken.KeyName = keyStrPlus;
            ken.KeysList = keys;
            return ken;
        }
        /// <summary>
        /// ToolStripMenuItemにショートカットをセット
        /// </summary>
        /// <param name="item">フォーム上のToolStripMenuItem</param>
        /// <param name="keysList">キーコード</param>
        /// <param name="keyName">キーに対応した文字列</param>
        private void ShortCutSet(object item, List<Keys> keysList, string keyName)
        {
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            // OR-combines the modifiers and the key into one Keys value for the menu item.
            Keys keysConvert = new Keys();
            for (int i = 0; i < keysList.Count; i++)
            {
                keysConvert = keysConvert | keysList[i];
            }
            //keysに空の情報が入力された場合例外が発生するため、try catchで処理する
            try
            {
                // If ShortcutKeys throws, the display string is not set either, because it is
                // assigned afterwards.
                menuItem.ShortcutKeys = keysConvert;
                menuItem.ShortcutKeyDisplayString = keyName;
            }
            catch (InvalidEnumArgumentException) { }
        }
        /// <summary>
        /// ショートカット設定用の関数
        /// 設定ファイルの変更通知時に呼び出される
        /// </summary>
        /// <param name="name">機能を表す定数</param>
        /// <param name="stroke">キーストローク情報</param>
        public void ShortcutRefreshEvent(uint name, uint stroke)
        {
            KeyAndString ken = ConvertKeyData(stroke);
            List<Keys> keys = ken.KeysList;
            string keyStr = ken.KeyName;
            //名称template追加時にToolStripMenuItemを作成した場合、以下に項目を追加
            switch (name)
            {
                //プロパティ表示メニュー
                case (uint)OptionManagement.KeyboardCommand.PropertyView:
                    // Only the PropertyView command maps to an item here; other commands reach
                    // default and are ignored.
                    ShortCutSet(propertyViewMenuItem, keys, keyStr);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ダイアログボックスのショートカットキー処理を上書き。<br></br>
        /// ウィンドウを閉じます。
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // EscKey イベントを発生
            if (keyData == Keys.Escape)
            {
                // Escape raises InfoClose; this method does not close the form itself and still
                // passes the key on to the base handling.
                MethodInvoker methodInvoker = new MethodInvoker(InfoClose);
                methodInvoker.Invoke();
            }
            return base.ProcessDialogKey(keyData);
        }
        #region PropertyGrid変更時の処理
        /// <summary>
        /// ヘルプの表示非表示OP1.0対応
        /// </summary>
        private void ChangeHelpVisible()
        {
            // The help pane is hidden unconditionally, both at construction and whenever the grid
            // raises ChangeHelpVisible.
            prgdInformation.HelpVisible = false;
        }
        /// <summary>
        /// PropertyGridの情報変更
        /// </summary>
        private void PropertyPage_PropertyChanged()
        {
            if (prgdInformation.SelectedObject == null)
            {
                return;
            }
            DictationFilePropertyPage dfp = prgdInformation.SelectedObject as DictationFilePropertyPage;
            if (dfp == null)
            {
                return;
            }
            // Copies the page's edited values into this window's state; jobData must already have
            // been set through the JobData property.
            fileName = dfp.FileName;
            jobData.AuthorID = dfp.Author;
            jobData.Notes = dfp.Comment;
            jobData.OptionItems = dfp.GetOptions().Options;
            jobData.PriorityStatus = dfp.PriorityStatus;
            jobData.PriorityLevel = dfp.PriorityLevel;
            jobData.WorkTypeID = dfp.WorkType;
            locked = dfp.IsLocked;

            // Subscribers are told only after the copy, so FileName, JobData and Locked already
            // hold the new values when they run.
            if (propertyChanged != null)
            {
                propertyChanged.Invoke();
            }
            prgdInformation.Refresh();
        }
        /// <summary>
        ///44.1対応　プロパティの並び変更
        /// </summary>
        private void prgdInformation_PropertySortChanged(object sender, EventArgs e)
        {
            if (prgdInformation.SelectedObject == null)
            {
                return;
            }
            PropertyPage pp = prgdInformation.SelectedObject as PropertyPage;
            if (pp == null)
            {
                return;
            }
            // Keeps the page's sort in step with the grid; the Dictation setter copies the grid's
            // sort into each new page.
            pp.PropertySort = prgdInformation.PropertySort;
            prgdInformation.Refresh();
        }

        #endregion

        #region フォーム操作

        private void propertyViewMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the window from the PropertyView shortcut, which ShortcutRefreshEvent
            // assigns.
            Close();
        }
        
        /// <summary>
        /// フォームロード時の処理
        /// </summary>
        private void InformationWindow_Load(object sender, EventArgs e)
        {
            // Load passes true to refresh listeners, and FormClosed passes the page's
            // FileNameReadOnly, which is false by then.
            if (propertyPaneRefresh != null)
            {
                propertyPaneRefresh(true);
            }
            //※口述コメントをアクティブにするフラグがTRUEの場合の処理
            if (activatesComment)
            {                
                // Cleared first, so a later Load does not select the item again.
                activatesComment = false;

                // Selects the grid item labelled with Glossary string 1009; if it is found,
                // ProcessTabKey(false) moves focus one control backwards.
                if(prgdInformation.SelectItem(null, Glossary.GetString(1009)) != null)
                {
                    //呼び出し元フォーカスのため、ショート方向
                    this.ProcessTabKey(false);
                }

            }
        }

        private void InformationWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            DictationFilePropertyPage dfp = prgdInformation.SelectedObject as DictationFilePropertyPage;
            if (dfp != null)
            {
                // Unlocks the file name that the Dictation setter locked for this window.
                dfp.FileNameReadOnly = false;
            }
            if (propertyPaneRefresh != null && dfp != null) {
                propertyPaneRefresh(dfp.FileNameReadOnly);
            }
        }

        private event PropertyPane.RefreshEvent propertyPaneRefresh;
        /// <summary>
        /// プロパティ更新時に発生するイベントの実装
        /// </summary>
        public event PropertyPane.RefreshEvent PropertyPaneRefresh
        {
            add {
                // Handlers are stored only when ModuleType is MainWindow, so ModuleType must be
                // set before subscribing; subscriptions in other cases are ignored.
                if (_moduleType == PlayButtonEventOperation.Module.MainWindow) {
                    this.propertyPaneRefresh += value;
                }            
            }
            remove {
                // Removal is attempted only while at least one handler is stored.
                if (propertyPaneRefresh != null) {
                    this.propertyPaneRefresh -= value;
                }
            }
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            // Dictation must be a WorkItemProperties; its file is copied to the Downloads folder
            // under the user profile.
            string selectFilePath = ((WorkItemProperties)Dictation).FilePath;
            string downloadFilePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\Downloads\\";
            string selectFile = ((WorkItemProperties)Dictation).FileName;
            string selectDownLoadFile = downloadFilePath + selectFile;
            int n = 0;

            // Looks for the first free name: the plain name first, then name(1), name(2) and so
            // on; example: with a.dss and a(1).dss present, the copy is written as a(2).dss.
            while (true)
            {
                n++;
                if (!File.Exists(selectDownLoadFile))
                {
                    break;
                }
                else
                {
                    // ファイル名に拡張子を付与しない文字列を取得
                    string selectFileName = Path.GetFileNameWithoutExtension(selectFile);

                    // 拡張子を取得
                    string selectFileExntension = Path.GetExtension(selectFile);

                    // カウンタ付きファイルパス(ファイル名(n)+拡張子)を生成
                    selectDownLoadFile = downloadFilePath + selectFileName + "(" + n.ToString() + ")" + selectFileExntension;
                }
            }

            // Overwrite is allowed, though the loop has just chosen a name that did not exist.
            File.Copy(selectFilePath, selectDownLoadFile, true);
            MessageBox.Show(Glossary.GetString(3358), Glossary.GetString(3000), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void PaintToolStrip(object sender, PaintEventArgs e)
        {
            // The button text is reset from Glossary string 1029 on every paint of the strip.
            exportButton.Text = Glossary.GetString(1029);

            Graphics g = e.Graphics;


            // Draws a black border around the export button, inset one pixel at the top and
            // bottom.
            Rectangle rect = new Rectangle(exportButton.Bounds.X, exportButton.Bounds.Y + 1, exportButton.Width - 1, exportButton.Height - 2);
            g.DrawRectangle(Pens.Black, rect);
        }

        #endregion

        #region フォームデザイン

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// フォームのレイアウトを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            this.prgdInformation = new DSSPropertyGrid();
            this.informationMenuItem = new ToolStripMenuItem();
            this.propertyViewMenuItem = new ToolStripMenuItem();
            this.exportButton = new ToolStripButton();
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // prgdInformation
            // 
            this.prgdInformation.Dock = DockStyle.Fill;
            this.prgdInformation.Location = new Point(0, 25);
            this.prgdInformation.Name = "prgdInformation";
            this.prgdInformation.Size = new Size(218, 130);
            this.prgdInformation.TabIndex = 1;
            this.prgdInformation.PropertySortChanged += new EventHandler(this.prgdInformation_PropertySortChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.exportButton });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(40, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Paint += new PaintEventHandler(this.PaintToolStrip);
            // 
            // informationMenuItem
            // 
            this.informationMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.propertyViewMenuItem });
            this.informationMenuItem.Name = "informationMenuItem";
            this.informationMenuItem.ShortcutKeys = Keys.Control | Keys.A;
            this.informationMenuItem.Size = new Size(115, 20);
            this.informationMenuItem.Text = "toolStripMenuItem1";
            // 
            // propertyViewMenuItem
            // 
            this.propertyViewMenuItem.Name = "propertyViewMenuItem";
            this.propertyViewMenuItem.Size = new Size(174, 22);
            this.propertyViewMenuItem.Text = "toolStripMenuItem22";
            this.propertyViewMenuItem.Click += new EventHandler(this.propertyViewMenuItem_Click);
            // 
            // exportButton
            // 
            this.exportButton.Name = "Export";
            this.exportButton.Size = new Size(40, 22);
            this.exportButton.Text = "Export";
            this.exportButton.Click += new EventHandler(this.ExportButton_Click);
            // 
            // InformationWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(322, 357);
            this.ControlBox = true;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Controls.Add(this.prgdInformation);
            this.Controls.Add(this.menuStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InformationWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.InformationWindow_Load);
            this.FormClosed += new FormClosedEventHandler(this.InformationWindow_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
