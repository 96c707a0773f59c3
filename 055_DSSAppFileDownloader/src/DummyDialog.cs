/*
 * Provides an invisible, minimized form with no control box, used as the owner window for message
 * boxes. Each helper shows the form, opens a modal box owned by it, and then closes the form. When
 * the form loads, it briefly attaches to the input of the current foreground thread.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;

using DSS;
using DSS.DeviceOperation;

namespace DSS.App.FileDownloader
{
    public class DummyDialog : Form
    {
        #region VisualStudioのデザイナで作成されたコードを統合

        // Required designer variable.
        private System.ComponentModel.IContainer components;

        // オブジェクトの後始末を行う。

        protected override void Dispose( bool disposing )
        {
            // disposing is true only on an explicit Dispose call. The components check guards
            // against a container that InitializeComponent never creates.
            if (disposing)
            {
                if( components != null )
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
		
        // デザイナのサポートに必要なメソッド。
        // このメソッドの内容はコード エディタで変更しないでください。

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DummyDialog));
            this.SuspendLayout();
            // 
            // DummyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(116, 22);
            this.ControlBox = false;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DummyDialog";
            this.Opacity = 0;
            this.Text = "File Downloader";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.DummyDialog_Load);
            this.ResumeLayout(false);

        }

        #endregion

        // コンストラクタ
        public DummyDialog()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // This replaces the icon and the "File Downloader" title set by InitializeComponent,
            // so the overloads without a title use the application short name.
            this.Icon = Properties.Resources.Icon_FD;

            // タイトル文字列を設定
            this.Text = ApplicationInfo.GetApplicationShortName();
        }

        // エラーメッセージボックス表示
        public void ShowErrorMessageBox(string message)
        {
            // The title is this.Text, which the constructor sets to the application short name.
            ShowErrorMessageBox(message, this.Text);
        }

        // エラーメッセージボックス表示
        public void ShowErrorMessageBox(string message, string title)
        {
            ShowMessageBox(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // 警告メッセージボックス表示
        public void ShowWarningMessageBox(string message)
        {
            ShowWarningMessageBox(message, this.Text);
        }

        // 警告メッセージボックス表示
        public void ShowWarningMessageBox(string message, string title)
        {
            ShowMessageBox(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        // 情報メッセージボックス表示
        public void ShowInformationMessageBox(string message)
        {
            ShowMessageBox(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // メッセージボックス表示
        public void ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            ShowMessageBox(message, this.Text, buttons, icon);
        }

        // 確認メッセージボックス表示
        public bool ShowComfirmMessageBox(string message)
        {
            // ダイアログを表示
            Show();
            // The question box is owned by this form. Only DialogResult.Yes returns true; any
            // other result returns false.
            DialogResult mb = MessageBox.ShowQuestion(message, this);
            Close();

            if (mb == DialogResult.Yes)
                return true;
            return false;
        }

        /// <summary>
        /// All non-question helpers end up here. Show() gives the box a visible owner before the
        /// modal call blocks, and Close() runs once the user dismisses the box.
        /// </summary>
        private void ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // ダイアログを表示
            Show();
            System.Windows.Forms.MessageBox.Show(this, message, title, buttons, icon);
            Close();
        }

        private void ShowTopScreen()        // 今見てるアプリケーション画面を表示する(ゾンビ回避)
        {        
            // 現在アクティブなウィンドウのスレッドを取得
            int attachTarget = Win32.GetWindowThreadProcessId(Win32.GetForegroundWindow(), IntPtr.Zero);

            // 自分のスレッドを取得
#pragma warning disable 618
            int myselfThreadId = AppDomain.GetCurrentThreadId();
#pragma warning restore 618

            // インプットを一旦アタッチしてデタッチする事で、フォアグラウンドが変わる
            Win32.AttachThreadInput(myselfThreadId, attachTarget, true);
            // The input is detached right after it is attached. The attachment is not kept, so no
            // input state stays shared between the two threads.
            Win32.AttachThreadInput(myselfThreadId, attachTarget, false);
        }

        private void DummyDialog_Load(object sender, EventArgs e)
        {
            // Load runs before the form is first displayed, so the foreground change takes place
            // before any message box opens.
            ShowTopScreen();
        }

    }
}
