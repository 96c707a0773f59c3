/*
 * Handles file-related actions for dictations from the main window, such as encryption,
 * decryption, the transcription bar, decrypt passwords, the error-file dialog and background voice
 * recognition. The constructor gets the shared FileOperation and the option data, then, if
 * FileOperation exists, subscribes to its async-completion and item-progress events and loads the
 * recognition queue lists. Finished asynchronous commands release the main-window lock dialog and
 * stop the progress display. StartVoiceRecognition turns the checked queue entries into work items
 * for the background recognizer. Four private flags track which modal flow is open, and
 * IsExecutingSomeWindow reports whether any of them is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DSS.FileOperationLib;
using ModuleType = OptionManagement.ModuleType;
using GUIResFile = DSS.GUIResourceLib;
using DSS.DictationLib;
using DSS.CommonGUILib;
using DSS.UtilityLib;
using DSS.DssFormat;
using DSS.PlayerLib;
using OptionManagement;


namespace DSS.GUIControlLib
{
    /// <summary>
    /// FileEventOperation の概要の説明です。
    /// </summary>
    public partial class FileEventOperation : EventOperation
    {
        #region 変数

        private FileOperation fileOperation;
        private UsrWcMainWindow optionData;
        private PictureBox _picBox;
        private DictationReference dictation;
        private int dictationCounter;
        private int StartDictationCounter;
        private Guid currentTranscribeGUID;
        private Hashtable transcribeTargetHash;
        private UsrOtherSettings OptionOtherData;
        public event EventHandler SelectSpeaekerEvent;
        public Player player;
        private bool excutingNewDictation;
        private bool excutingEditDictation;
        private bool executingStartTranscription;
        private bool executingAddFieldsDialog;
        private bool isVREditorProcessing;
        private Form mainWindowLockDialog;
        private bool alivesNotItemDialog;
        private TranscribeBar playBar;

        [DllImport("GUIControlN.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool GetExportPath([MarshalAs(UnmanagedType.LPWStr)] string defPath, StringBuilder sb, int bufsize,
                                            [MarshalAs(UnmanagedType.LPWStr)] string title, [MarshalAs(UnmanagedType.LPWStr)] string errMsg);

        #endregion

        #region コンストラクタ・ディストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileEventOperation()
        {
            // FileOperationのインスタンスの取得
            fileOperation = AppCoreModule.GetFileOperation();

            // WMWINDOW設定値(デフォルト値)の取得
            optionData = UtilDataManager.GetInstance().UserMainWindow;

            // ディクテーションの問い合わせ用

            transcribeTargetHash = new Hashtable();
            dictationCounter = -1;
            StartDictationCounter = -1;
            dictation = null;
            OptionOtherData = UtilDataManager.GetInstance().UserOtherSettings;

            // With no FileOperation instance the constructor stops here, so no handlers are
            // attached and the recognition lists are not loaded; StartVoiceRecognitionQueueCheck
            // then returns false because it tests fileOperation first.
            if (fileOperation == null)
                return;

            // 非同期コマンドの完了シグナル受信用ルーチンの登録
            fileOperation.AsyncCommandConmpleted += new AsyncCommandCompletedEventHandler(fileOperation_AsyncCommandConmpleted);
            // 音声認識キュー・認識結果の一覧の読み込みと、バックグラウンド音声認識の進捗受信
            srList = new DictationXMLLib.SRList();
            // The lists are loaded once here, so StartVoiceRecognition and
            // StartVoiceRecognitionQueueCheck can read SRListQueue directly.
            srList.LoadLists();
            fileOperation.ItemProgressChanged += new ItemProgressChangedEventHandler(fileOperation_ItemProgress);

            // The three flags are cleared through their setters; executingAddFieldsDialog keeps
            // its default false.
            ExecutingNewDictation = false;
            ExecutingEditDictation = false;
            ExecutingStartTranscription = false;

            Log.Output(Log.LogType.Info, "FileEventOperation", "FileEventOperation", "コンストラクタがコールされた");
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 編集ドキュメント＆ディクテーションが実行中かどうかを得る.
        /// </summary>
        public bool IsExecutingSomeWindow
        {
            // Each read writes all four flags to the log, so polling this property adds one log
            // line per call.
            get
            {
                // 1以上のfileOperationダイアログに対してモーダルコールが発生した場合を想定し、いずれかのダイアログが非表示とならない限り再表示させない
                string strMessage = string.Format("excutingNewDictation:{0}, excutingEditDictation:{1}, executingStartTranscription:{2} executingAddFieldsDialog:{3}",
                   excutingNewDictation, excutingEditDictation, executingStartTranscription, executingAddFieldsDialog);
                Log.Output(Log.LogType.Info, System.Reflection.MethodBase.GetCurrentMethod(), strMessage);

                // True if at least one of the four flows is marked as running, so a window is not
                // shown again while any related dialog is still open.
                return (excutingNewDictation || excutingEditDictation || executingStartTranscription || executingAddFieldsDialog);
            }
        }

        /// <summary>
        /// 新規ﾃﾞｨｸﾃｰｼｮﾝが実行中かどうかを設定する.
        /// </summary>
        private bool ExecutingNewDictation
        {
            set
            {
                excutingNewDictation = value;
            }
        }

        /// <summary>
        /// 修正ﾃﾞｨｸﾃｰｼｮﾝが実行中かどうかを設定する.
        /// </summary>
        private bool ExecutingEditDictation
        {
            set
            {
                excutingEditDictation = value;
            }
        }

        /// <summary>
        /// ﾄﾗﾝｽｸﾗｲﾌﾞが実行中かどうかを設定する.
        /// </summary>
        private bool ExecutingStartTranscription
        {
            set
            {
                executingStartTranscription = value;
            }
        }

        /// <summary>
        /// 個人用ユーザー情報登録ダイアログ(認証情報未登録の場合に表示される、リモートディクテーション用ダイアログ)実行中かどうかを設定する.
        /// </summary>
        private bool ExecutingAddFieldsDialog
        {
            set
            {
                executingAddFieldsDialog = value;
            }
        }

        /// <summary>
        /// 前回ダウンロードフォルダ保存用
        /// </summary>
        private string exportDefaultPath = "";
        #endregion

        public event ClosedEvent formClose;
        public delegate void ToolItemRefreshEvent();
        public event ToolItemRefreshEvent toolItemRefreshEvent;
        public event IntroScanStopEvent introStop;

        /// <summary>
        /// Returns true only for a non-empty list in which every dictation passes
        /// CommonMethods.IsLPMode; a null or empty list returns false, and the first dictation that
        /// fails ends the loop.
        /// </summary>
        private bool IsLPModeOnly(List<DictationReference> dictations)
        {
            if (dictations == null || dictations.Count == 0)
            {
                return false;
            }
            foreach (DictationReference dictation in dictations)
            {
                if (!CommonMethods.IsLPMode(dictation))
                {
                    return false;
                }
            }
            return true;
        }

        private void SetDestinatioinFolder(FolderLib.FolderReference folder)
        {
            // Stores the folder as "type,id" text in strImportDialogFileType; for example, folder
            // type 2 with ID 15 is saved as "2,15".
            int type = (int)folder.FolderType;
            string xx = type.ToString() + "," + folder.FolderID;
            OptionOtherData.strImportDialogFileType = xx;
        }
        #region 暗号化・復号処理

        /// <summary>
        /// ドキュメント、ディクテーションが選択されているかどうかに応じて、処理を決定し実行する
        /// </summary>
        public void Encrypt()
        {
            // introStop is raised with true before any checks run, so a running intro scan stops
            // even if encryption is then refused.
            if (introStop != null)
            {
                introStop(true);
            }

            List<DocumentReference> rsltDoclist = new List<DocumentReference>();
            List<DictationReference> rsltDictlist = new List<DictationReference>();
            // EncryptSelected runs only when EncryptCheck returns true.
            if (EncryptCheck()) EncryptSelected();

            Log.Output(Log.LogType.Info, "FileEventOperation", "Encrypt", "メソッド終了");
        }

        /// <summary>
        /// ファイル復号
        /// </summary>
        public void Decrypt()
        {
            // As in Encrypt, the intro scan is stopped before the decrypt checks run.
            if (introStop != null)
            {
                introStop(true);
            }

            List<DictationReference> rsltDictlist = new List<DictationReference>();
            List<DocumentReference> rsltDoclist = new List<DocumentReference>();
            // DecryptSelected runs only when DecryptCheck returns true.
            if (DecryptCheck()) DecryptSelected();

            Log.Output(Log.LogType.Info, "FileEventOperation", "Decrypt", "メソッド終了");
        }

        public void OpenDocumentOrCorrection()
        {
            OpenDocument();
        }
        /// <summary>
        /// ドキュメントの修正
        /// </summary>
        private void OpenDocument()
        {
            // The intro scan is stopped the same way as in Encrypt and Decrypt.
            if (introStop != null)
            {
                introStop(true);
            }
            Log.Output(Log.LogType.Info, "FileEventOperation", "OpenDocument", "メソッド終了");
        }
        #endregion

        /// <summary>
        /// Builds a file-dialog filter from the extensions: {"doc","txt"} gives
        /// "(*.doc;*.txt;)|*.doc;*.txt;", where the first part is the display text and the part
        /// after the bar is the pattern. An empty array returns ")", and a null array throws on
        /// Length.
        /// </summary>
        private string GetDocumentFilter(string[] strArray)
        {
            StringBuilder sbFilter = new StringBuilder();
            StringBuilder check = new StringBuilder();
            for (int i = 0; i < strArray.Length; i++)
            {
                if (i == 0)
                {
                    sbFilter.Append("(");
                    check.Append("|");
                }
                sbFilter.Append("*.");
                check.Append("*.");
                sbFilter.Append(strArray[i]);
                check.Append(strArray[i]);
                sbFilter.Append(";");
                check.Append(";");
            }
            sbFilter.Append(")");
            sbFilter.Append(check.ToString());

            return sbFilter.ToString();
        }

        /// <summary>
        /// 情報を再構築する
        /// </summary>
        public override void Refresh()
        {
        }

        /// <summary>
        /// トランスクライブバーを生成する
        /// </summary>
        private void CreateTranscribeBar(bool blnEnabledRecording, DictationReference objDictation, bool blnStartTranscribe, bool blnCalledMainWindow, string fileName, AudioFormat audioFormat)
        {
            // Builds the transcription bar and places it at the saved position, moved so that it
            // fits inside the visible screen area.
            playBar = new TranscribeBar(UtilDataManager.GetInstance().ModuleType, DisplayMode.Transcription);
            UsrWcTranscribeBar transcribeBarData = UtilDataManager.GetInstance().UserTranscribeBar;
            playBar.StartPosition = FormStartPosition.Manual;

            // 表示可能領域内に位置を調整
            Rectangle visibleRect = new Rectangle();
            ScreenInformation.GetVisibleShowRectangle(ref visibleRect);
            // The saved X and Y are offsets from the visible area's top-left corner; with the area
            // at (0,40) and a saved (100,50), the requested point is (100,90).
            Point requestLocation = new Point(visibleRect.Left + (int)transcribeBarData.uiPositionX, visibleRect.Top + (int)transcribeBarData.uiPositionY);
            Size barSize = new Size(playBar.Width, playBar.Height);
            Point showLocation = new Point();
            Size showSize = new Size();
            // AjustVisibleShowPosition takes the requested point and the bar size and returns the
            // position where the bar is actually shown.
            ScreenInformation.AjustVisibleShowPosition(requestLocation, barSize, ref showLocation, ref showSize);
            playBar.Location = showLocation;

            Hashtable buttonCustomize = new Hashtable();
            // In every module except Transcription, the instruction-comment and priority buttons
            // are shown and the playback instruction-comment and picture-priority buttons are
            // hidden.
            if (UtilDataManager.GetInstance().ModuleType != ModuleType.Transcription)
            {
                playBar.ShowInstructionCommentButton = true;
                playBar.ShowPBInstructionCommentButton = false;
                playBar.ShowPicPriorityButton = false;
                playBar.ShowPriorityButton = true;
            }
            playBar.ButtonCustomize = buttonCustomize;

            if (this.PlayButtonEventOperation != null)
            {
                // Each new bar subscribes its ShortcutRefreshEvent to the same
                // PlayButtonEventOperation, so hotkey changes reach every bar created this way.
                this.PlayButtonEventOperation.HotkeyRefresh += new HotkeyRefreshEvent(playBar.ShortcutRefreshEvent);
            }
            playBar.PlayButtonEventOperation = this.PlayButtonEventOperation;
            playBar.EnabledRecording = blnEnabledRecording;
            // The recording file name and audio format are set only when given; a null name or
            // AudioFormat.None leaves the bar's own values.
            if (fileName != null)
            {
                playBar.RecordingFileName = fileName;
            }
            if (audioFormat != AudioFormat.None)
            {
                playBar.RecordingAudioFormat = audioFormat;
            }
            playBar.Dictation = objDictation;
        }

        public void StartTranscribeOrCorrection(bool selectSpeaker)
        {
            this.StartTranscription(selectSpeaker);
        }
        /// <summary>
        /// スタートトランスクリプション.
        /// </summary>
        private void StartTranscription(bool selectSpeaker)
        {
            Log.Output(Log.LogType.Info, "FileEventOperation", "StartTranscription", "メソッド終了");
        }


        /// <summary>
        /// 復号パスワード取得
        /// （呼び出し元でファイルパスの存在チェックをしておくこと）
        /// </summary>
        private bool GetDecryptPassWord(DictationReference dictation, out string passWord)
        {
            // passWord is set to an empty string first, so every false return gives it an empty
            // value.
            passWord = "";
            string defaultPassWord = "";

            fileOperation.GetDefaultDecryptPassword(dictation, out defaultPassWord);
            // A stored default password is tried first, and if DecryptTest succeeds on the file it
            // is returned without showing a dialog.
            if (!string.IsNullOrEmpty(defaultPassWord) && DssCryptMulti.DecryptTest(dictation.FilePath, defaultPassWord, false) == DssHeaderResult.Success)
            {
                passWord = defaultPassWord;

                return true;
            }

            DecryptDialog dptDiag = new DecryptDialog();

            dptDiag.FileName = dictation.FileName;

            // The dialog is shown again until the entered password decrypts the file or the user
            // closes it with anything other than OK; each wrong password shows a warning naming
            // the file and clears the input.
            while (dptDiag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (DssCryptMulti.DecryptTest(dictation.FilePath, dptDiag.inputPassword, false) == DssHeaderResult.Success)
                {
                    passWord = dptDiag.inputPassword;

                    return true;
                }

                MessageBox.Show(string.Format(GUIResFile.Glossary.GetString(GUIResFile.GlossaryId.GLOSSARY_FILE_OP_DECRYPT_ERR), dictation.FileName),
                    GUIResFile.Glossary.GetString(GUIResFile.GlossaryId.GLOSSARY_FILE_OP_TITLE_DSS), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                dptDiag.TextCrear();
            }

            // Reached only when the user cancels the dialog; passWord is still empty here.
            return false;
        }

        private DictationReference GetNextTranscribeTarget(Guid currentGUID)
        {                    
            return null;
        }

        private int GetNumberOfRecordableDevice()
        {
            return 0;
        }

        /// <summary>
        /// メインウィンドウの最前面表示用PostMessageを実行させる
        /// </summary>
        private void ShowMainWindow(Form mainWindow)
        {
            try
            {
                // When called off the UI thread, the method calls itself again on the form's
                // thread through Invoke, which waits until that call finishes.
                if (mainWindow.InvokeRequired)
                {
                    Action<Form> showMainWindow = new Action<Form>(ShowMainWindow);
                    mainWindow.Invoke(showMainWindow, mainWindow);
                }
                else
                {
                    // メインフォームをForeGroundで表示
                    mainWindow.Show();

                    // PostMessage puts MainWindowActiveID in the form's message queue and returns
                    // without waiting for it to be handled.
                    PostMessage(mainWindow.Handle, (uint)MainWindowActiveID, 0, 0);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// OptionManagerのMessageストラクチャー受信時の処理
        /// </summary>
        protected override void OptionManagerUploaded(object sender, EventArgs e)
        {
            // The cached option references are replaced when options change, so later reads such
            // as SetDestinatioinFolder use the new settings objects.
            optionData = UtilDataManager.GetInstance().UserMainWindow;
            OptionOtherData = UtilDataManager.GetInstance().UserOtherSettings;
        }

        private void fileOperation_AsyncCommandConmpleted(object sender, AsyncCommandCompletedEventArgs e)
        {
            // When GetDocuments completes, the main-window lock dialog is released before the
            // progress display is stopped below.
            if (e.CommandKind == AsyncCommand.FileOperation_GetDocuments)
            {
                UnlockMainWindow();
            }

            // Only the listed document-query and queue-update commands stop the progress display;
            // any other command kind leaves it as it is.
            switch (e.CommandKind)
            {
                case AsyncCommand.FileOperation_GetDocAndDictInROAG:
                case AsyncCommand.FileOperation_GetDocuments:
                case AsyncCommand.FileOperation_GetDocModuleInformation:
                case AsyncCommand.DOA_Que_GetWorkState:
                case AsyncCommand.DOA_Que_CreateDictation:
                case AsyncCommand.DOA_Que_UpdateFileName:
                case AsyncCommand.DOA_Que_UpdateWorkState:
                case AsyncCommand.DOA_Que_UpdateCreated:
                case AsyncCommand.DOA_Que_UpdateLength:
                case AsyncCommand.DOA_Que_ResetPriorityToZero:
                    ProgressStop();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// アラートダイアログが生成されているかどうかを返します
        /// （シャットダウン抑止の判断に使用）
        /// </summary>
        public bool GetAlivedNotItemDialog()
        {
            // Reads the flag that DispInaccurate sets only while the error-file dialog is open.
            return this.alivesNotItemDialog;
        }

        /// <summary>
        /// 文書かディクテーションが代表する不正ファイルのリストから
        /// 各ファイルに対応する文書・ディクテーションのスクロールが発生された
        /// </summary>
        /// <param name="dictations">ディクテーションのリスト</param>
        /// <param name="docs">文書のリスト</param>
        public override void DispInaccurate(List<ERROR_DICTATION> dictations, List<ERROR_DOCUMENT> docs)
        {
            Log.Output(Log.LogType.Info, "FileEventOperation", "DispInaccurate", "不正ファイルリストが発生された");
            // The flag is set before the dialog is created and cleared in the finally block, so it
            // is false again even if building or showing the dialog throws.
            alivesNotItemDialog = true;
            try
            {
                NotItemDialog ndialog = new NotItemDialog(dictations, docs);
                // The dialog is centred on its parent when the main window is shown, and on the
                // screen otherwise.
                if (CommonMethods.ShowMainWindow)
                {
                    ndialog.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    ndialog.StartPosition = FormStartPosition.CenterScreen;
                }
                ndialog.ShowDialog();
                // CloseMainWindow runs only after the modal dialog has closed.
                CloseMainWindow();
            }
            finally
            {
                alivesNotItemDialog = false;
            }
        }

        #region 音声認識

        /// <summary>
        /// 音声認識キューのディクテーションの（バックグラウンドの）音声認識を開始する
        /// </summary>
        public void StartVoiceRecognition()
        {
            // Nothing starts while a recognition runs or the queue is empty.
            if (!StartVoiceRecognitionQueueCheck())
            {
                return;
            }

            List<VoiceRecognitionItem> items = new List<VoiceRecognitionItem>();
            // Only checked queue entries become work items; if none is checked, an empty list is
            // still passed to StartBackgroundVR.
            foreach (FolderLib.SRReference queued in srList.SRListQueue)
            {
                if (!queued.IsChecked)
                {
                    continue;
                }
                VoiceRecognitionItem item = new VoiceRecognitionItem(queued.DictationPath);
                item.objectID = queued.ObjID;
                // PriorityStatus is cast to int for the item's priority field.
                item.priority = (int)queued.PriorityStatus;
                item.author = queued.AuthorID;
                item.filename = queued.FileName;
                items.Add(item);
            }
            CommandSpecification commandSpec;
            ResultCode result = fileOperation.StartBackgroundVR(items, out commandSpec);
            Log.Output(Log.LogType.Info, "FileEventOperation", "StartVoiceRecognition", "音声認識開始({0}件):{1}", items.Count, result);
            if (result != ResultCode.Success)
            {
                // A failed start is reported to the user through the shared FileOperation error
                // message.
                CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, result);
            }
        }

        /// <summary>
        /// 音声認識キューの音声認識を開始できるかどうか（認識中でなく、キューにディクテーションがある）
        /// </summary>
        public bool StartVoiceRecognitionQueueCheck()
        {
            // The null checks come first, so the short-circuit && never calls
            // IsBackgroundVRRunning or reads SRListQueue on a missing object.
            return fileOperation != null && srList != null && !fileOperation.IsBackgroundVRRunning() && srList.SRListQueue.Count > 0;
        }
        #endregion

        public void UnlockMainWindow()
        {
            // The field is cleared in finally, so a second call does nothing and the field is null
            // even if Dispose throws.
            if (this.mainWindowLockDialog != null)
            {
                try
                {
                    if (!this.mainWindowLockDialog.IsDisposed)
                    {
                        this.mainWindowLockDialog.Dispose();
                    }
                }
                finally
                {
                    this.mainWindowLockDialog = null;
                }
            }
        }
    }
}
