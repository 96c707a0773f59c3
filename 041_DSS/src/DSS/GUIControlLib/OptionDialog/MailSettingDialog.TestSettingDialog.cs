/*
 * Shows the progress of a server test. When the form loads, it fills its list with one row per
 * name in the test case's TestList, subscribes to the case's status event and starts a background
 * thread that runs Execute. Status events from that thread are marshalled to the UI thread with
 * Invoke. They write the row's status text and, on a failure or when the last row finishes, set
 * the information label, which the caller reads after the dialog closes. The OK button is enabled
 * only after Execute returns without throwing, and the Details button toggles between a compact
 * height and an expanded height that shows the list.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Text;
namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// TestSettingDialog は テストのダイアログを表示するクラス
    /// </summary>
    public partial class TestSettingDialog : DialogForm
    {
        #region フィールド
        private TestCaseBase _objTestCase;
        private Thread _objThread;
        /// <summary>
        /// True while the dialog shows the expanded height (240) with the list; false at the
        /// compact height (105).
        /// </summary>
        private bool _blnExpansion;
        /// <summary>
        /// What the dialog tests (the constructor's flag): a mail profile's servers or an FTP
        /// profile's server.
        /// </summary>
        public enum TestType
        {
            Mail = 0,
            FTP = 1,
        }

        /// <summary>
        /// Holds the constructor's Flag; TestType names its values (0 Mail, 1 FTP).
        /// </summary>
        private int _intTestCaseFlag;
        #endregion

        #region パブリック - プロパティ

        /// <summary>
        /// Must be set before ShowDialog, because Load does nothing when it is null.
        /// </summary>
        public TestCaseBase TestCase { set { _objTestCase = value; } get { return _objTestCase; } }

        public string Information { get { return lblInformation.Text; } set { lblInformation.Text = value; } }


        #endregion

        #region パブリック - コンストラクタ
        /// <summary>
        /// TestSettingDialog コンストラクタ
        /// </summary>
        public TestSettingDialog() { }

        /// <summary>
        /// TestSettingDialog コンストラクタ
        /// </summary>
        /// <param name="Flag"></param>
        public TestSettingDialog(int Flag)
		{
			// InitializeComponent must run first, so the controls exist before their texts and
			// columns are set.
			InitializeComponent();
			InitializeTestSettingDialog(Flag);
		}
        #endregion

        #region プライベート - メソッド
        /// <summary>
        /// テスト設定ダイアログの初期化メソッド
        /// </summary>
        /// <param name="Flag"></param>
        private void InitializeTestSettingDialog(int Flag)
		{
			this.Text = DSS.GUIResourceLib.Glossary.GetString(3138);
			_intTestCaseFlag = Flag;
			lblInformation.Text = "";
			btnOK.Text = DSS.GUIResourceLib.Glossary.GetString(3029);
			btnDetail.Text = DSS.GUIResourceLib.Glossary.GetString(2007) + ">>";
			lvwDetail.Columns.Add(DSS.GUIResourceLib.Glossary.GetString(1406), 250);
			// A width of -2 sizes the status column to its header, which for the last column fills
			// the remaining width.
			lvwDetail.Columns.Add(DSS.GUIResourceLib.Glossary.GetString(1494), -2);
			// Starts compact, so the list stays hidden until Details is pressed or a step fails.
			this.Height = 105;

			_blnExpansion = false;
			_objTestCase = null;
		}
		#endregion

		#region イベントハンドラ

        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TestSettingDialog_Load(object sender, EventArgs e)
        {
            if (_objTestCase == null)
                return;

            //ステータスの表示をクリア
            lvwDetail.Items.Clear();
            foreach (string strTestName in _objTestCase.TestList)
            {
                // Each row gets an empty second subitem, so the status handler can write
                // SubItems[1].
                lvwDetail.Items.Add(strTestName).SubItems.Add("");
            }

            //前処理終了
            _objTestCase.ChangeTestStatus += new TestCaseBase.ChangeTestStatusEventHandler(TestSettingDialog_ChangeTestStatus);

            //テストケースを実行するスレッドを生成
            _objThread = new System.Threading.Thread(new ThreadStart(RunThread));
            _objThread.Name = "TestSettingDialog - RunThread";
            // The handler is subscribed before the thread starts, so the first Running status is
            // not missed; Execute then runs off the UI thread.
            _objThread.Start();
        }

        /// <summary>
        /// 詳細ボタンを押したら発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDetail_Click(object sender, EventArgs e)
        {
            if (_blnExpansion)
            {
                this.Height = 105;
                btnDetail.Text = DSS.GUIResourceLib.Glossary.GetString(2007) + ">>";
            }
            else
            {
                this.Height = 240;
                btnDetail.Text = "<<" + DSS.GUIResourceLib.Glossary.GetString(2007);
            }
            _blnExpansion = !_blnExpansion;
        }

        /// <summary>
        /// テストのステータスを変更したら発生するイベント
        /// </summary>
        /// <param name="intIndex"></param>
        /// <param name="enumStatus"></param>
        private void TestSettingDialog_ChangeTestStatus(int intIndex, TestCaseBase.TestStatus enumStatus)
        {
            if (this.InvokeRequired)
            {
                // Events arrive from the worker thread; Invoke reruns this handler on the UI
                // thread and waits for it to finish.
                this.Invoke(new TestCaseBase.ChangeTestStatusEventHandler(TestSettingDialog_ChangeTestStatus), new object[] { intIndex, enumStatus });
                return;
            }

            // Indexes beyond the list's rows are ignored.
            if (intIndex >= lvwDetail.Items.Count)
                return;
            if (enumStatus == TestCaseBase.TestStatus.Failed)
            {
                // A failure shows the failure text at once and expands the dialog so the list is
                // visible.
                lblInformation.Text = DSS.GUIResourceLib.Glossary.GetString(3139);
                if (_blnExpansion == false)
                    btnDetail_Click(this, new EventArgs());
            }
            lvwDetail.Items[intIndex].SubItems[1].Text = enumStatus.ToString();
            // The summary runs only when the last row gets a final status. For example, rows
            // Success, Failed, Success, Success give text 3139; all Success gives 3133, the text
            // GetTestResult checks.
            if (intIndex == (lvwDetail.Items.Count - 1) && enumStatus != TestCaseBase.TestStatus.Running)
            {
                bool blnAllSuccess = true;
                foreach (ListViewItem obj in lvwDetail.Items)
                {
                    if (obj.SubItems[1].Text == TestCaseBase.TestStatus.Failed.ToString())
                    {
                        lblInformation.Text = DSS.GUIResourceLib.Glossary.GetString(3139);
                        blnAllSuccess = false;
                        break;
                    }
                }
                if (blnAllSuccess)
                    lblInformation.Text = DSS.GUIResourceLib.Glossary.GetString(3133);
            }
        }

        #endregion

        #region プライべート
        /// <summary>
        /// スレッドの終了処理
        /// </summary>
        private void TestSettingDialog_ExitThread()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SimpleEventHandler(TestSettingDialog_ExitThread));
                return;
            }
            // OK is disabled at design time and enabled only here, after Execute has returned.
            btnOK.Enabled = true;
        }
        /// <summary>
        /// スレッドを開始する
        /// </summary>
        private void RunThread()
        {
            // An exception from Execute is caught here; TestSettingDialog_ExitThread is then
            // skipped, and OK stays disabled.
            try
            {
                _objTestCase.Execute();
                TestSettingDialog_ExitThread();
            }
            catch (System.Exception)
            {
            }
        }
        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// キー入力を処理する
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape closes the dialog at any time, even while the test thread is still running.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion
    }
}
