/*
 * Hosts the resident tray icon of the wireless downloader on a form that is not shown. Building it
 * loads WDSettings, applies the language through Glossary, hooks ExitReceiver, then creates
 * WCSCore with those settings and starts its service. The tray menu opens the settings and version
 * dialogs, each guarded by a flag against a second copy, and toggles automatic start. Both the
 * Exit item and an exit message from ExitReceiver go through Terminate. Terminate stops the
 * service, hides the icon and calls Application.Exit, which ends the message loop in Program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Minoza.Audio.Resource.GUIResource;
using Minoza.Audio.WCSCore.Util;
using Minoza.Audio.WD.Settings;

namespace Minoza.Audio.WD
{
    public class WDMain : Form
    {
        #region フィールド

        /// <summary>
        /// WD本体
        /// </summary>
        private WCSCore.WCSCore wcsCore;

        /// <summary>
        /// 設定ファイル管理
        /// </summary>
        private WDSettings settings = new WDSettings();

        /// <summary>
        /// 終了通知受信
        /// </summary>
        private ExitReceiver exitReceiver = new ExitReceiver();

        /// <summary>
        /// WD設定ダイアログ開きっぱなししないように
        /// </summary>
        private bool IsOpenWDSettingsDaialog = false;

        /// <summary>
        /// WDバージョン情報ダイアログ開きっぱなししないように
        /// </summary>
        private bool IsOpenVersionDialog = false;
        #endregion

        #region プロパティ

        /// <summary>
        /// コンテキスト表示変更を行うインスタンス保持用
        /// </summary>
        List<ToolStripMenuItem> ContextInstance = new List<ToolStripMenuItem>();

        #endregion

        #region イベント

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// Field initializers run before this body, so the ExitReceiver window and an empty
        /// WDSettings already exist here.
        /// </summary>
        public WDMain()
        {
            InitializeComponent();

            //コンテキストメニューアイコンのセット
            System.Drawing.Icon newIcon = new System.Drawing.Icon(Minoza.Audio.Resource.GUIResource.Properties.Resources.WD, 16, 16);
            // Loads the WD icon at 16 by 16 pixels for the tray, replacing the designer icon.
            this.notifyIcon1.Icon = newIcon;

            // When configuration is kept in the registry and the user is not an administrator, the
            // settings and automatic-start items and the separator after them are hidden. Only
            // version information and Exit remain.
            if (WCSCore.Util.CommonMethods.GetConfigManagementMode() == ConfigManagementMode.Registry &&
               !WCSCore.Util.CommonMethods.IsAnAdministrator())
            {
                this.settingsToolStripMenuItem.Visible = false;
                this.startupToolStripMenuItem.Visible = false;
                this.toolStripMenuItem1.Visible = false;
            }

            // Settings must be loaded before SettingLanguage reads Language and before WCSCore
            // receives the object.
            this.settings.LoadSettings();

            this.SettingLanguage();

            //DorvetroUsbDrvTesterからの終了通知受信時の処理追加
            this.exitReceiver.OnReceiveExit += new EventHandler(this.exitReceiver_OnReceiveExit);

            // WCSCore gets the same WDSettings instance that is later passed by reference to the
            // settings dialog.
            this.wcsCore = new WCSCore.WCSCore(this.settings);
            this.wcsCore.StartService();
        }

        /// <summary>
        /// ツールチップの多言語対応部分
        /// </summary>
        private void SettingLanguage()
        {
            string lang = this.settings.Language;
            // Glossary is set up for "app" in the saved language before any menu text is fetched.
            Glossary.Initialize("app", lang);

            SetContextStr();
        }

        /// <summary>
        /// Rebuilds every menu caption and the tooltip from Glossary and the current settings. It
        /// runs again after the settings dialog closes, so the texts follow whatever settings that
        /// dialog leaves.
        /// </summary>
        private void SetContextStr()
        {
            //言語切替がしやすいようにメソッド化
            this.settingsToolStripMenuItem.Text = Glossary.GetString((int)CommonStringDefinition.ContextMenuSetting);
            this.startupToolStripMenuItem.Text = Glossary.GetString((int)CommonStringDefinition.ContextMenuStartup);
            this.versionInfomationToolStripMenuItem.Text = Glossary.GetString((int)CommonStringDefinition.ContextMenuVersion);
            this.exitResidentcontext.Text = Glossary.GetString((int)CommonStringDefinition.ContextMenuExit);
            // The tooltip has two lines: the product name, then for example "<port label> : 5000"
            // when PortNo is 5000.
            this.notifyIcon1.Text = ApplicationInfo.GetApplicationLongName() + Environment.NewLine + string.Format("{0} : {1}", Glossary.GetString((int)CommonStringDefinition.WirelessPortNo), settings.PortNo);
        }
        #endregion

        #region メソッド

        #region イベント

        /// <summary>
        /// WirelessDownloader起動ボタンが押された
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void buttonStart_Click(object sender, System.EventArgs e)
        {
            // Start and Stop are enabled in turn, so each one can be pressed only in the matching
            // service state.
            this.wcsCore.StartService();
            this.buttonStart.Enabled = false;
            this.buttonStop.Enabled = true;
        }

        /// <summary>
        /// WirelessDownloader停止ボタンが押された
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void buttonStop_Click(object sender, System.EventArgs e)
        {
            this.wcsCore.StopService();
            this.buttonStart.Enabled = true;
            this.buttonStop.Enabled = false;
        }

        private void buttonSettings_Click(object sender, System.EventArgs e)
        {
        }

        private void exitResidentcontext_Click(object sender, EventArgs e)
        {
            this.Terminate();
        }

        private void exitReceiver_OnReceiveExit(object sender, EventArgs e)
        {
            this.Terminate();
        }

        /// <summary>
        /// Runs each time the menu opens, so the check mark shows the stored automatic-start
        /// setting even if it changed elsewhere.
        /// </summary>
        private void Residentcontext_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.startupToolStripMenuItem.Checked = CommonMethods.IsEnableAutomaticStart();
        }

        private void versionInfomationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag keeps a second click from opening another version dialog while one is
                // already showing.
                if (!this.IsOpenVersionDialog)
                {
                    this.IsOpenVersionDialog = true;

                    // The using block disposes the dialog once ShowSettings returns from its modal
                    // loop.
                    using (VersionInformationDialog view = new VersionInformationDialog())
                    {
                        view.ShowSettings();
                    }

                    // The flag is cleared only after the dialog has closed.
                    this.IsOpenVersionDialog = false;
                }
            }
            catch (Exception)
            {
                //例外時は何もしない
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The same guard as for the version dialog, here for the settings dialog.
                if (!this.IsOpenWDSettingsDaialog)
                {
                    this.IsOpenWDSettingsDaialog = true;

                    using (WDSettingsDaialog wdSettingsDaialog = new WDSettingsDaialog())
                    {
                        //現在の表記を新規と置き換え
                        AddContextInstance(ref this.settingsToolStripMenuItem);
                        // The four tray menu items are collected in ContextInstance, which the
                        // dialog receives by reference together with the settings and WCSCore.
                        AddContextInstance(ref this.startupToolStripMenuItem);
                        AddContextInstance(ref this.versionInfomationToolStripMenuItem);
                        AddContextInstance(ref this.exitResidentcontext);

                        wdSettingsDaialog.ShowSettings(ref this.settings, this.wcsCore, ref this.ContextInstance);
                        // Captions are rebuilt after the dialog returns, from the settings it left
                        // behind.
                        SetContextStr();
                    }

                    this.IsOpenWDSettingsDaialog = false;
                }
            }
            catch (Exception)
            {
                //例外時は何もしない
            }
        }

        private void startupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the stored setting; the check mark updates on the next Opening event.
            CommonMethods.SetEnableAutomaticStart(!CommonMethods.IsEnableAutomaticStart());
        }

        /// <summary>
        /// Adds the item to ContextInstance; ref passes the field itself, but the list stores only
        /// its current value.
        /// </summary>
        private void AddContextInstance(ref ToolStripMenuItem contextInstance)
        {
            this.ContextInstance.Add(contextInstance);
        }

        #endregion

        #region プライベート

        /// <summary>
        /// 終了処理
        /// </summary>
        private void Terminate()
        {
            // The service is stopped and the icon hidden first; a failure there does not prevent
            // the exit in finally.
            try
            {
                this.wcsCore.StopService();
                // Hiding the icon removes it from the notification area before the process ends.
                this.notifyIcon1.Visible = false;
            }
            catch (Exception)
            {
                //例外時は何もしない。
            }
            finally
            {
                try
                {
                    // Ends the Application.Run loop in Program, whose finally block then closes
                    // the activator mutex.
                    Application.Exit();
                }
                catch (Exception)
                {   //Application.Exitに失敗した場合は、Environment.Exitで終了する
                    // Fallback that ends the process with exit code 0 if Application.Exit throws.
                    Environment.Exit(0);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns notifyIcon1 and Residentcontext, so disposing it also removes
                // the tray icon and menu.
                components.Dispose();
            }

            if (disposing && (wcsCore != null))
            {
                // WCSCore is disposed only on an explicit Dispose, after the designer components.
                wcsCore.Dispose();
            }

            base.Dispose(disposing);
        }

#region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WDMain));
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.Residentcontext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.versionInfomationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitResidentcontext = new System.Windows.Forms.ToolStripMenuItem();
            this.Residentcontext.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(12, 12);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(117, 34);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Enabled = false;
            this.buttonStop.Location = new System.Drawing.Point(135, 12);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(117, 34);
            this.buttonStop.TabIndex = 1;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonSettings
            // 
            this.buttonSettings.Location = new System.Drawing.Point(69, 52);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(117, 34);
            this.buttonSettings.TabIndex = 2;
            this.buttonSettings.Text = "Settings";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Visible = false;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.Residentcontext;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Wireless Downloader";
            this.notifyIcon1.Visible = true;
            // 
            // Residentcontext
            // 
            this.Residentcontext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.startupToolStripMenuItem,
            this.toolStripMenuItem1,
            this.versionInfomationToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitResidentcontext});
            this.Residentcontext.Name = "contextMenuStrip1";
            this.Residentcontext.Size = new System.Drawing.Size(210, 126);
            this.Residentcontext.Opening += new System.ComponentModel.CancelEventHandler(this.Residentcontext_Opening);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.settingsToolStripMenuItem.Text = "Settings...";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // startupToolStripMenuItem
            // 
            this.startupToolStripMenuItem.Name = "startupToolStripMenuItem";
            this.startupToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.startupToolStripMenuItem.Text = "Enable automatic start";
            this.startupToolStripMenuItem.Click += new System.EventHandler(this.startupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(206, 6);
            // 
            // versionInfomationToolStripMenuItem
            // 
            this.versionInfomationToolStripMenuItem.Name = "versionInfomationToolStripMenuItem";
            this.versionInfomationToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.versionInfomationToolStripMenuItem.Text = "Version Infomation";
            this.versionInfomationToolStripMenuItem.Click += new System.EventHandler(this.versionInfomationToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(206, 6);
            // 
            // exitResidentcontext
            // 
            this.exitResidentcontext.Name = "exitResidentcontext";
            this.exitResidentcontext.Size = new System.Drawing.Size(209, 22);
            this.exitResidentcontext.Text = "Exit";
            this.exitResidentcontext.Click += new System.EventHandler(this.exitResidentcontext_Click);
            // 
            // WDMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(265, 96);
            this.Controls.Add(this.buttonSettings);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WDMain";
            this.Text = "WD Sample";
            this.Residentcontext.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Start and Stop buttons on the hidden form that start and stop the WCSCore service.
        /// </summary>
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonSettings;
        /// <summary>
        /// Tray icon created with components; its menu is Residentcontext.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        /// <summary>
        /// Tray menu: settings, automatic start, separator, version information, separator, Exit.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip Residentcontext;
        private System.Windows.Forms.ToolStripMenuItem exitResidentcontext;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem versionInfomationToolStripMenuItem;
        /// <summary>
        /// Separator hidden together with the settings items for non-administrators in registry
        /// mode.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem startupToolStripMenuItem;
        private System.ComponentModel.IContainer components;
#endregion
#endregion
#endregion
    }
}
