/*
 * Shows the problems reported at the end of a download. Each notice in the NotificationResult
 * becomes a list row with an error or warning icon, selecting a row copies its message into the
 * detail box, and the link in the description opens a download log. The constructor localizes the
 * controls and works out the link range. Load then appends the log hint and fills the list, so
 * Result must be set before the form loads. Every event handler catches its own exceptions, logs
 * them and reports them in a message box instead of letting them escape.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Drawing;

using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// ダウンロード終了時に表示する結果ダイアログの画面です
    /// </summary>
    public partial class DownloadFinishMessageDialog : Form
    {
        #region メンバ変数

        /// <summary>
        /// Set through the write-only Result property and read only in Load.
        /// </summary>
        private NotificationResult result;

        /// <summary>
        /// Keys under which the two icons are stored in typeImageList; list items refer to their
        /// icon by these keys.
        /// </summary>
        private const string Error = "Error";
        private const string Warning = "Warning";

        #endregion

        #region プロパティ

        public NotificationResult Result
        {
            set 
            {
                this.result = value;
            }
        }

        protected string DescriptionLinkLabelText
        {
            get { return this.descriptionLinkLabel.Text; }
            set { this.descriptionLinkLabel.Text = value; }
        }

        protected LinkArea DescriptionLinkLabelLinkArea
        {
            get { return this.descriptionLinkLabel.LinkArea; }
            set { this.descriptionLinkLabel.LinkArea = value; }
        }

        #endregion

        #region コンストラクタ

        public DownloadFinishMessageDialog()
        {
            InitializeComponent();

            //基本コントロール設定
            this.Text = ApplicationInfo.GetApplicationShortName();
            this.Icon = Resources.Icon_FD;
            this.okButton.Text = Glossary.GetString( 1001 );
            this.eventListView.Columns[0].Text = Glossary.GetString( 2024 );
            this.eventListView.Columns[1].Text = Glossary.GetString( 2009 );
            this.descriptionLinkLabel.Text = Glossary.GetString( 80038 );
            // Cleared first so the label has no link if the glossary values below cannot be
            // parsed.
            this.descriptionLinkLabel.LinkArea = new LinkArea();
            try
            {
                // The link is meant to lie in the text that Load appends after
                // Environment.NewLine, and the 2 covers that two-character line break on Windows.
                // For example, a 40-character text with offset 5 and length 8 links characters 47
                // to 54.
                int startLinkLabelIndex = this.descriptionLinkLabel.Text.Length + 2;
                String startOffset = Glossary.GetString( 80039 );
                startLinkLabelIndex += int.Parse( startOffset );
                String linkLabelLength = Glossary.GetString( 80040 );
                int length = int.Parse(linkLabelLength);

                LinkArea linkArea = new LinkArea(startLinkLabelIndex, length);
                this.descriptionLinkLabel.LinkArea = linkArea;
            }
            catch(Exception ex)
            {
                // A FormatException from int.Parse ends up here, and the label then keeps the
                // empty link area set above.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }

            //Type列の画像のイメージ追加
            this.typeImageList.Images.Add(Error, Resources.DM_TM_Icon_DG_Error_22);
            this.typeImageList.Images.Add(Warning, Resources.DM_TM_Icon_DG_Warning_22);
        }

        #endregion

        #region ウィンドウ最前面表示
        /// <summary>
        /// ウィンドウを最前面に表示するメソッド
        /// </summary>
        private void ShowTopScreen()
        {
            // Passes the value returned for the foreground window and the current managed thread
            // id to AttachThreadInput, attaching and then immediately detaching.
            int foregroundProcId = Win32.GetWindowThreadProcessId(Win32.GetForegroundWindow(), IntPtr.Zero);
            int currentProcId = Thread.CurrentThread.ManagedThreadId;

            Win32.AttachThreadInput(currentProcId, foregroundProcId, true);
            Win32.AttachThreadInput(currentProcId, foregroundProcId, false);
        }

        #endregion

        #region イベントメソッド
        
        private void DownloadFinishMessageDialog_Load( object sender, EventArgs e )
        {
            try
            {
                ConfigXml configXml = new ConfigXml(true);
                bool isOutputLog = configXml.OutputsDownloadLog;

                // The text appended here is where the link range computed in the constructor
                // points.
                if (isOutputLog)
                {
                    // "リスト詳細はダウンロードログを見てください"を追加
                    String addTexts = Glossary.GetString(80027);
                    this.descriptionLinkLabel.Text += Environment.NewLine + addTexts;
                }
                
                // A null result throws at this point and ends in the catch below, which leaves the
                // list empty and shows an error.
                foreach(NotificationResult.Notice notice in this.result.NoticeList)
                {
                    string type = Glossary.GetString( 2025 );
                    string typeImage = Error;
                    // ResultKind is tested as flags, and FailureOccurred wins when both bits are
                    // set. CanNotGetSpecificFolder alone gives a warning. Any other value is
                    // logged but still shown with the error text and icon set at the start of the
                    // loop.
                    if( ( notice.ResultKind & FileDownloaderMain.DownloadResult.FailureOccurred ) == FileDownloaderMain.DownloadResult.FailureOccurred )
                    {
                        type = Glossary.GetString( 2025 );
                        typeImage = Error;
                    }
                    else if( ( notice.ResultKind & FileDownloaderMain.DownloadResult.CanNotGetSpecificFolder ) == FileDownloaderMain.DownloadResult.CanNotGetSpecificFolder )
                    {
                        type = Glossary.GetString( 2003 );
                        typeImage = Warning;
                    }
                    else
                    {
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "notice.ResultKind is [{0}]", new object[] { notice.ResultKind.ToString() });
                    }

                    // The second column holds the message, which the selection handler reads back
                    // from SubItems[1].
                    string[] values = { type, notice.Message };
                    ListViewItem listItem = new ListViewItem(values, typeImage);
                    this.eventListView.Items.Add(listItem);
                }

                this.ShowTopScreen();
            }
            catch(Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        private void EventListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off, so at most one item is selected; when none is, the detail
                // box is cleared.
                if (this.eventListView.SelectedItems.Count < 1)
                {
                    this.detailTextBox.Text = string.Empty;
                    return;
                }
                    
                ListViewItem selectedItem = this.eventListView.SelectedItems[0];
                    
                this.detailTextBox.Text = selectedItem.SubItems[1].Text;
            }
            catch( Exception ex )
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        private void descriptionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string[] fileNames = new string[0];

                try
                {
                    // Failures while looking up logs get their own message (80031) and end the
                    // handler; an empty array does nothing.
                    fileNames = DownloadLogWriter.GetNewerLog(1);
                }
                catch ( Exception ex )
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                    MessageBox.ShowError(Glossary.GetFormatString(80031, new object[] { ex.Message }));
                    return;
                }

                if( fileNames.Length > 0 )
                {
                    OpenLogFile( fileNames[ 0 ] );
                }
            }
            catch ( Exception ex )
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        private void OpenLogFile( string fileName )
		{
            string logFolderPath = DownloadLogWriter.GetFolderPath();
            // The returned name is joined to the log folder and passed to Process.Start. Any
            // exception reaches the caller's outer catch and is shown with message 83002.
            string logFilePath = Path.Combine(logFolderPath, fileName);

            Process.Start(logFilePath);

        }
        #endregion

        #region Dispose
        /// <summary>
        /// クリーンアップ処理を行う
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
