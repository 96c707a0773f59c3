/*
 * Handles the main window's events as a base class. It holds references to the window's panes and
 * trees, owns one progress dialog that asynchronous file operations open, advance and close, and
 * routes their completion and error notices to virtual hooks that derived classes fill in. The
 * constructor loads the option manager, subscribes to option updates and builds lookup tables:
 * hotkey category names, and progress titles and animations keyed by ProgressType. Dispose removes
 * that subscription. In the usual flow, UpdateProgress opens the dialog through ProgressStart once
 * a wait has timed out and then advances it with ProgressHalfWay, and ComandSpecEvent ends with
 * ProgressStop. CloseMainWindow waits for downloading to stop, disposes the device controller,
 * shows a finish dialog and posts a close message to the parent window.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DSS.CommonGUILib;
using DSS.FolderLib;
using DSS.FileOperationLib;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using ProgressDialog = DSS.App.FileDownloader.ProgressDialog;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// メインウィンドウのイベント処理を行う基底クラスです。
    /// </summary>
    public class EventOperation : IDisposable
    {

        #region イベント
        /// <summary>Callback method of closing the form</summary>
        /// <remarks>
        /// This method will be executed, when the form gets closed.
        /// </remarks>
        public delegate void ClosedEvent();

        /// <summary>Callback method of the device file is playing an event</summary>
        /// <remarks>
        /// デバイスファイル再生中の中断イベント
        /// </remarks>
        public delegate void CloseMP3InDeviceEvent();

        /// <summary>
        /// Callback shapes stored through the OpenDictationCallBack, OpenSelectedDictationCallBack
        /// and ReOpenDictationCallBack setters. The matching public methods invoke them only when a
        /// delegate has been assigned.
        /// </summary>
        public delegate void ReOpenDictationMethod();
        public delegate void OpenDictationMethod();
        /// <summary>
        /// Raised by HotkeyReadXMLData once for each keyboard command it finds, with that command's
        /// uiName and uiStorake values from the option manager's keyboard configuration.
        /// </summary>
        public delegate void HotkeyRefreshEvent(uint name, uint stroke);
        /// <summary>Callback method of the intro scan stop event</summary>
        /// <remarks>
        /// イントロスキャン初期聴取中止
        /// </remarks>
        public delegate void IntroScanStopEvent(bool playstop);

        /// <summary>
        /// Window message IDs. Under Win32, values from WM_USER up to 0x7FFF are free for an
        /// application's own messages, and the three IDs below lie in that range. They are exposed
        /// through MainWindowCloseID, ExecuteAutoDownLoadID and MainWindowActiveID so the receiving
        /// window can match incoming messages against them.
        /// </summary>
        private const int WM_USER                   = 0x0400;
        /// <summary>
        /// Posted to the parent window from the finally block of CloseMainWindow once that method
        /// gets past its early returns.
        /// </summary>
        private const int WM_MAIN_CLOSE             = 0x2400;
        private const int WM_EXECUTE_AUTO_DOWN_LOAD = 0x2401;
        private const int WM_MAIN_ACTIVE            = 0x2402;
        #endregion

        #region プログレスバー
        /// <summary>
        /// プログレスバーの種類
        /// </summary>
        public enum ProgressType
        {
            /// <summary>変換開始</summary>
            Convert,
            /// <summary>暗号化ファイルの複合</summary>
            DecryptDictation,
            /// <summary>暗号化ファイルの複合</summary>
            DecryptDocument,
            /// <summary>ファイル削除</summary>
            DeleteDictaion,
            /// <summary>フォルダ削除</summary>
            DeleteFolder,
            /// <summary>デバイスからのダウンロード</summary>
            DownloadFilesFromDevice,
            /// <summary>デバイスからのダウンロード</summary>
            DownloadFromDevice, 
            /// <summary>ファイルの暗号化</summary>
            EncryptDictation,
            /// <summary>ファイルの暗号化</summary>
            EncryptDocument,
            /// <summary>ディクテーションのエクスポート</summary>
            ExportDictation,
            /// <summary>ディクテーションのエクスポート</summary>
            ExportDocument,
            /// <summary>ファイルのドロップ</summary>
            FileDrop,
            /// <summary>ファイルのインポート</summary>
            ImportFile,
            /// <summary>ディクテーションの結合</summary>
            JoinDictation,
            /// <summary>ファイルのペースト</summary>
            PasteFile,
            /// <summary>ディクテーションの分割</summary>
            SplitDictation,
            /// <summary>デバイスへのアップロード</summary>
            UpdateToDevice,
            /// <summary>ファイルの移動</summary>
            Move,
            /// <summary>ファイルのコピー</summary>
            Copy
        }
        #endregion

        #region Win32Api

        /// <summary>
        /// [Win32API] AP間通信用のメッセージ送信
        /// </summary>
        /// <param name="hWnd">対象アプリのハンドル</param>
        /// <param name="Msg">I/F定義番号</param>
        /// <param name="wParam">引数情報</param>
        /// <param name="lParam">調整情報</param>
        /// <returns>復帰情報 0:成功、-1:失敗</returns>
        [System.Runtime.InteropServices.DllImport(@"User32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern Int32 PostMessage(
            [System.Runtime.InteropServices.In()] IntPtr hWnd,
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.U4)]UInt32 Msg,
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.U4)]UInt32 wParam,
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.U4)]UInt32 lParam);
        #endregion

        #region フィールド

        /// <summary>
        /// ディクテーションのツリービュー
        /// </summary>
        protected  DictationTreeView dictationTree;

        /// <summary>
        /// 右側の一覧
        /// </summary>
        protected ContentsListPane listPane;

        /// <summary>
        /// デバイスのツリービュー
        /// </summary>
        protected DeviceTreeView deviceTree;

        /// <summary>
        /// インフォメーションペイン
        /// </summary>
        protected InformationPane informationPane;

        /// <summary>
        /// プロパティペイン
        /// </summary>
        protected PropertyPane Propertypane;

        /// <summary>
        /// オーディオ変更エラーのディクテーション
        /// </summary>
        private List<ERROR_DICTATION> dictationList;

        /// <summary>
        /// オーディオ変更エラーのドキュメント
        /// </summary>
        private List<ERROR_DOCUMENT> documentList;

        /// <summary>
        /// プログレスバーダイアログ
        /// </summary>
        private ProgressDialog progressDialog;
       
        /// <summary>
        /// ステータスバー
        /// </summary>
        private DSSStatusStrip statusStrip;

        /// <summary>
        /// PlayButtonの制御を行うクラス
        /// </summary>
        protected PlayButtonEventOperation playButtonOperation;

        /// <summary>
        /// ホットキークラス用
        /// </summary>
        private GUIHotkeys guiHotkey;

        /// <summary>
        /// IrekaeのOptionManager
        /// </summary>
        protected OptionManagement.OptionManager optionManager;

        /// <summary>
        /// プログレスバー画像ハッシュ
        /// </summary>
        private Hashtable progressImageHash;

        /// <summary>
        /// Maps the keyboard configuration's category keys "1" to "6" to localized menu category
        /// names. Filled once in the constructor and read by HotkeyReadXMLData to turn
        /// configuration keys into names.
        /// </summary>
        protected Hashtable _hstCategory = new Hashtable();

        /// <summary>
        /// Maps a localized category name to the command list read from the keyboard configuration.
        /// Entries survive between calls to HotkeyReadXMLData and are replaced one category at a
        /// time.
        /// </summary>
        private Hashtable _hstCategoryCommand = new Hashtable();

        /// <summary>
        /// プログレスバータイトルハッシュ
        /// </summary>
        private Hashtable progressTitleHash;

        /// <summary>
        /// form
        /// </summary>
        protected Form parent;

        /// <summary>
        /// ネットワークの状態
        /// </summary>
        private bool networkState;

        /// <summary>
        /// ディクテーションを開くデリゲート
        /// </summary>
        private OpenDictationMethod openDictation;

        /// <summary>
        /// ディクテーションを開くデリゲート(同時開きあり)
        /// </summary>
        private OpenDictationMethod openSelectedDictation;

        /// <summary>
        /// ディクテーションを開くデリゲート
        /// </summary>
        private ReOpenDictationMethod reOpenDictation;

        /// <summary>
        /// Stored and returned through the Player property; none of the methods in this class call
        /// into it.
        /// </summary>
        private DSS.PlayerLib.Player        player = null;

        /// <summary>
        /// プログレスバー止まったかの判定フラグ
        /// </summary>
        /// <remarks>
        ///  true = プログレスバー止まり false = プログレスバー最後まで進み止まってない
        /// </remarks>
        private bool                        progressCancel = false;

        /// <summary>
        /// ファイル操作でダイアログをひっくるるためのフォーム。
        /// </summary>
        private Form progressForm;

        /// <summary>
        /// 再生フォームが閉じられたことを通知するイベント
        /// </summary>
        protected event FormClosedEventHandler playbackFormClose;

        /// <summary>
        /// ホットキーの更新を通知するイベント
        /// </summary>
        public event HotkeyRefreshEvent HotkeyRefresh;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// EventOperation クラスのインスタンスを初期化します。
        /// </summary>
        public EventOperation()
        {
            // Starts empty, so StatusStripBar must be assigned before a DataSync completion
            // reaches ComandSpecEvent, which uses it without a null check.
            this.statusStrip      = null;
            this.playbackFormClose = null;

            // OptionManagerの取得
            this.optionManager = UtilDataManager.GetInstance().OptionManager;
            // Subscribes to a static event, so the event keeps this instance reachable until
            // Dispose removes the handler with an equal delegate (same target, same method).
            UtilDataManager.OptionDataUpdated      += new EventHandler(OptionManagerUploaded);

            // Keys are strings because HotkeyReadXMLData looks them up with entry.Key.ToString().
            // Categories 5 and 6 store access-key-trimmed names, and HotkeyReadXMLData builds its
            // lookup names the same way; if the two differed, those lookups would return null.
            this._hstCategory.Clear();
            this._hstCategory.Add( "1", Glossary.GetString( (uint)GlossaryResource.MENU_OPTION_EDIT ) );
            this._hstCategory.Add( "2", Glossary.GetString( (uint)GlossaryResource.MENU_OPTION_TOOLBAR_FILE ) );
            this._hstCategory.Add( "3", Glossary.GetString( (uint)GlossaryResource.MENU_OPTION_TOOLS ) );
            this._hstCategory.Add( "4", Glossary.GetString( (uint)GlossaryResource.MENU_OPTION_VIEW ) );
            this._hstCategory.Add( "5", Glossary.GetStringTrimAccesskey( (uint)GlossaryResource.MENU_OPTION_CURRENT_DICTATION ) );
            this._hstCategory.Add( "6", Glossary.GetStringTrimAccesskey( (uint)GlossaryResource.MENU_OPTION_CURRENT_DOCUMENT ) );

            // プログレスバー画像ハッシュを作成
            this.CreateImageHash();
            // プログレスバータイトルハッシュを作成
            this.CreateTitleHash();

            // While this is null, OpenDictation does nothing; OpenDictationCallBack assigns the
            // delegate.
            openDictation = null;

            // Hidden form that only serves as the progress dialog's owner when
            // CommonMethods.ShowMainWindow is false, so the dialog still has an owner then. It is
            // placed at screen centre and never shown.
            this.progressForm = new Form();
            this.progressForm.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.progressForm.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.progressForm.ClientSize = new System.Drawing.Size( 292, 266 );
            this.progressForm.Name = "Form1";
            this.progressForm.Text = "Form1";
            this.progressForm.ResumeLayout( false );
            this.progressForm.StartPosition = FormStartPosition.CenterScreen;
            this.progressForm.Hide();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ディクテーションのツリービュー
        /// </summary>
        public virtual DictationTreeView dictationTreeView
        {
            get { return this.dictationTree; }
            set { this.dictationTree = value; }
        }
        /// <summary>
        /// デバイスのツリービュー
        /// </summary>
        public virtual DeviceTreeView deviceTreeView
        {
            get { return this.deviceTree; }
            set { this.deviceTree = value; }
        }
        /// <summary>
        /// インフォメーションペイン
        /// </summary>
        public InformationPane InformationList
        {
            get { return this.informationPane; }
            set { this.informationPane = value; }
        }
        /// <summary>
        /// プロパティペイン
        /// </summary>
        public PropertyPane PropertyPane
        {
            get { return this.Propertypane; }
            set { this.Propertypane = value; }
        }
        /// <summary>
        /// メインウィンドウ終了通知のメッセージID
        /// </summary>
        public int MainWindowCloseID
        {
            get { return WM_MAIN_CLOSE; }
        }
        /// <summary>
        /// メインウィンドウアクティブ化のメッセージID
        /// </summary>
        public int MainWindowActiveID
        {
            get { return WM_MAIN_ACTIVE; }
        }

        /// <summary>
        /// 自動ダウンロード実行のメッセージID
        /// </summary>
        public int ExecuteAutoDownLoadID
        {
            get
            {
                // Returned so the parent window's message handler can compare incoming message IDs
                // with the one this class uses.
                return WM_EXECUTE_AUTO_DOWN_LOAD;
            }
        }

        /// <summary>
        /// プログレスバー止まったかの判定用プロパティ
        /// </summary>
        /// <value>true = プログレスバー止まり false = プログレスバー最後まで進み止まってない</value>
        public bool ProgressCancel
        {
            // Written by progressDialog_FormClosing from the dialog's own flag whenever the dialog
            // closes. After a normal ProgressStop it reads false; after the user cancels it reads
            // true.
            get { return this.progressCancel; }
            set { this.progressCancel = value; }
        }

        /// <summary>
        /// Playerオブジェクトの参照
        /// 再生中処理(WMP)機能のリモート化に伴い追加
        /// </summary>
        public DSS.PlayerLib.Player Player
        {
            get { return player; }
            set { player = value; }
        }

        /// <summary>
        /// ディクテーションを開くデリゲートを設定します。
        /// </summary>
        public OpenDictationMethod OpenDictationCallBack
        {
            // Write-only. Assigning null turns OpenDictation back into a no-op.
            set { openDictation = value; }
        }

        /// <summary>
        /// ディクテーションを開くデリゲートを設定します。
        /// </summary>
        public OpenDictationMethod OpenSelectedDictationCallBack
        {
            set { openSelectedDictation = value; }
        }

        /// <summary>
        /// ディクテーションを開くデリゲートを設定します。
        /// </summary>
        public ReOpenDictationMethod ReOpenDictationCallBack
        {
            set { reOpenDictation = value; }
        }

        /// <summary>
        /// ネットワーク状態の取得
        /// </summary>
        protected bool NetWorkState
        {
            get { return networkState; }
            set { networkState = value; }
        }

        /// <summary>
        /// 再生フォームが閉じられたことを通知するイベント
        /// </summary>
        public event FormClosedEventHandler PlayBackFormClose
        {
            // Forwards subscriptions to the protected playbackFormClose event, so outside code can
            // subscribe while only this class and derived classes can raise it.
            add { this.playbackFormClose += value; }
            remove { this.playbackFormClose -= value; }
        }

        /// <summary>
        /// 再生ボタンのイベント管理を行うクラス
        /// </summary>
        public PlayButtonEventOperation PlayButtonEventOperation
        {
            get { return this.playButtonOperation; }
            set { this.playButtonOperation = value; }
        }

        /// <summary>
        /// ステータスバー設定
        /// </summary>
        public DSSStatusStrip StatusStripBar
        {
            // Must be set before any DataSync completion arrives, because ComandSpecEvent sets
            // VisibleNetWorkProgress on it directly.
            get { return this.statusStrip; }
            set { this.statusStrip = value; }
        }

        /// <summary>
        /// 右側の一覧
        /// </summary>
        public virtual ContentsListPane ContentList
        {
            get { return this.listPane; }
            set { this.listPane = value; }
        }

        /// <summary>
        /// 親のフォーム
        /// </summary>
        public virtual Form ParentFormMain
        {
            get { return this.parent; }
            set { this.parent = value; }
        }

        #region ホットキー
        /// <summary>
        /// ホットキークラス用
        /// </summary>
        public virtual GUIHotkeys GuiHotkey
        {
            get { return guiHotkey; }
            set { this.guiHotkey = value; }
        }

        /// <summary>
        /// プログレスバーがひっかかっているかを取得する。
        /// </summary>
        public bool IsExistProgress
        {
            get
            {
                // True from ProgressStart until ProgressStop, or a cancelled close in
                // progressDialog_FormClosing, sets the field back to null. UpdateProgress relies
                // on this to open a dialog only once per operation.
                if ( this.progressDialog != null )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
        #endregion

        #region プログレスバー
        /// <summary>
        /// プログレスバー画像ハッシュ作成
        /// </summary>
        private void CreateImageHash()
        {
            // Has one entry for every ProgressType member, 19 in all, so ProgressStart finds an
            // animation name for any type. Hashtable.Add throws on a duplicate key, so each type
            // may appear only once.
            this.progressImageHash = new Hashtable();
            this.progressImageHash.Add(ProgressType.Convert,                 "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.DecryptDictation,        "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.DecryptDocument,         "Animation_FileCopy");
            // Both delete types use the delete animation, join and split each have their own, and
            // every other type uses the copy animation.
            this.progressImageHash.Add(ProgressType.DeleteDictaion,          "Animation_FileDelete");
            this.progressImageHash.Add(ProgressType.DeleteFolder,            "Animation_FileDelete");
            this.progressImageHash.Add(ProgressType.DownloadFilesFromDevice, "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.DownloadFromDevice,      "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.EncryptDictation,        "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.EncryptDocument,         "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.ExportDictation,         "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.ExportDocument,          "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.FileDrop,                "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.ImportFile,              "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.JoinDictation,           "Animation_Join");
            this.progressImageHash.Add(ProgressType.PasteFile,               "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.SplitDictation,          "Animation_Split");
            this.progressImageHash.Add(ProgressType.UpdateToDevice,          "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.Move,                    "Animation_FileCopy");
            this.progressImageHash.Add(ProgressType.Copy,                    "Animation_FileCopy");
        }
        #endregion

        #region プログレスバー
        /// <summary>
        /// ディクテーションが指定されたときの開くコールバック関数
        /// </summary>
        public virtual void OpenDictation()
        {
            // The null check makes the call a no-op until a callback has been assigned through
            // OpenDictationCallBack.
            if(this.openDictation != null)
            {
                this.openDictation();
            }
        }

        /// <summary>
        /// ディクテーションが指定されたときの開くコールバック関数
        /// </summary>
        public virtual void OpenSelectedDictation()
        {
            // Same pattern as OpenDictation, using the delegate set through
            // OpenSelectedDictationCallBack.
            if( this.openSelectedDictation != null )
            {
                this.openSelectedDictation();
            }
        }

        /// <summary>
        /// ディクテーションが指定されたときの開くコールバック関数
        /// </summary>
        public virtual void ReOpenDictation()
        {
            // Same pattern again, using the delegate set through ReOpenDictationCallBack.
            if( this.reOpenDictation != null )
            {
                this.reOpenDictation();
            }
        }

        /// <summary>
        /// 一覧を更新する。
        /// </summary>
        public virtual void Refresh()
        {
        }
        #endregion

        #region プログレスバタイトルハッシュ作成
        /// <summary>
        /// Resolves titles from resources once, at construction, and every progress dialog reuses
        /// these strings. Like the image table, it covers all 19 ProgressType members. Convert
        /// takes its text from the dialog store with the access key trimmed, while the others come
        /// from the glossary. Pairs such as encrypt dictation and encrypt document share a title.
        /// </summary>
        private void CreateTitleHash()
        {
            this.progressTitleHash = new Hashtable();
            this.progressTitleHash.Add(ProgressType.Convert,                 Glossary.GetStringTrimAccesskey((uint)MainWindowDialogStore.FILE_CHANGE_MESSAGE_WAV));
            this.progressTitleHash.Add(ProgressType.DecryptDictation,        Glossary.GetString((uint)GlossaryResource.PROGRESS_DECRYPT));
            this.progressTitleHash.Add(ProgressType.DecryptDocument,         Glossary.GetString((uint)GlossaryResource.PROGRESS_DECRYPT));
            this.progressTitleHash.Add(ProgressType.DeleteDictaion,          Glossary.GetString((uint)GlossaryResource.PROGRESS_DELETE));
            this.progressTitleHash.Add(ProgressType.DeleteFolder,            Glossary.GetString((uint)GlossaryResource.PROGRESS_DELETE));
            this.progressTitleHash.Add(ProgressType.DownloadFilesFromDevice, Glossary.GetString((uint)GlossaryResource.PROGRESS_DOWNLOAD_DEVICE));
            this.progressTitleHash.Add(ProgressType.DownloadFromDevice,      Glossary.GetString((uint)GlossaryResource.PROGRESS_DOWNLOAD_DEVICE));
            this.progressTitleHash.Add(ProgressType.EncryptDictation,        Glossary.GetString((uint)GlossaryResource.PROGRESS_ENCRYPT));
            this.progressTitleHash.Add(ProgressType.EncryptDocument,         Glossary.GetString((uint)GlossaryResource.PROGRESS_ENCRYPT));
            this.progressTitleHash.Add(ProgressType.ExportDictation,         Glossary.GetString((uint)GlossaryResource.PROGRESS_EXPORT));
            this.progressTitleHash.Add(ProgressType.ExportDocument,          Glossary.GetString((uint)GlossaryResource.PROGRESS_EXPORT));
            this.progressTitleHash.Add(ProgressType.FileDrop,                Glossary.GetString((uint)GlossaryResource.PROGRESS_COPY));
            this.progressTitleHash.Add(ProgressType.ImportFile,              Glossary.GetString((uint)GlossaryResource.PROGRESS_IMPORT));
            this.progressTitleHash.Add(ProgressType.JoinDictation,           Glossary.GetString((uint)GlossaryResource.PROGRESS_JOIN));
            this.progressTitleHash.Add(ProgressType.PasteFile,               Glossary.GetString((uint)GlossaryResource.PROGRESS_COPY));
            this.progressTitleHash.Add(ProgressType.SplitDictation,          Glossary.GetString((uint)GlossaryResource.PROGRESS_SPLIT));
            this.progressTitleHash.Add(ProgressType.UpdateToDevice,          Glossary.GetString((uint)GlossaryResource.PROGRESS_SLIDE));
            this.progressTitleHash.Add(ProgressType.Copy,                    Glossary.GetString((uint)GlossaryResource.PROGRESS_COPYMOVE_COPY));
            this.progressTitleHash.Add(ProgressType.Move,                    Glossary.GetString((uint)GlossaryResource.PROGRESS_COPYMOVE_MOVE));

        }
        #endregion

        #region イベント
        /// <summary>
        /// Irekaeのオプション経由でメッセージを取得した際呼ばれる
        /// </summary>
        /// <param name="sender">Irekaeのオプション管理クラスインスタンス</param>
        /// <param name="e">EventArgs</param>
        protected virtual void OptionManagerUploaded(object sender, EventArgs e)
        {
        }
        #endregion

        public void HotkeyReadXMLData()
        {
            // Loads the keyboard configuration and files each category's command list under its
            // localized name. It then raises HotkeyRefresh for every command in a fixed category
            // order: edit, file toolbar, tools, view, current dictation, current document.
            Log.Output(Log.LogType.Info, "EventOperation", "HotkeyReadXMLData", "メソッドがコールされた");

            OptionManagement.CfgUsKeyboard cfgKabord;

            // The cast to IOptionManager reaches GetCfgUsKeyboard. On a failed result or a null
            // configuration, the category table is left unchanged, so command lists stored by an
            // earlier successful call are still raised below.
            if( ((OptionManagement.IOptionManager)this.optionManager).GetCfgUsKeyboard( out cfgKabord ) == OptionManagement.Return.Success && cfgKabord != null )
            {
                string catname = "";

                foreach ( DictionaryEntry entry in cfgKabord.cntCategory )
                {
                    // Keys other than "1" to "6" are skipped. For example, key 3 resolves to the
                    // tools category name, and its value becomes the command list stored under
                    // that name.
                    if ( _hstCategory.ContainsKey( entry.Key.ToString() ) )
                    {
                        catname = (string)_hstCategory[entry.Key.ToString()];

                        // Assigning through the indexer replaces any list stored earlier for that
                        // name instead of throwing, as Add would.
                        this._hstCategoryCommand[catname] = entry.Value;
                    }
                }
            }

            // A category that was never read yields null here, because the Hashtable indexer
            // returns null for a missing key. Such null entries, and values that are not an
            // ArrayList, are skipped by the as-cast below.
            ArrayList list = new ArrayList();

            list.Add( _hstCategoryCommand[Glossary.GetString( (uint)GlossaryResource.MENU_OPTION_EDIT  )] );
            list.Add( _hstCategoryCommand[Glossary.GetString( (uint)GlossaryResource.MENU_OPTION_TOOLBAR_FILE )] );
            list.Add( _hstCategoryCommand[Glossary.GetString( (uint)GlossaryResource.MENU_OPTION_TOOLS )] );
            list.Add( _hstCategoryCommand[Glossary.GetString( (uint)GlossaryResource.MENU_OPTION_VIEW )] );
            list.Add( _hstCategoryCommand[Glossary.GetStringTrimAccesskey( (uint)GlossaryResource.MENU_OPTION_CURRENT_DICTATION )] );
            list.Add( _hstCategoryCommand[Glossary.GetStringTrimAccesskey( (uint)GlossaryResource.MENU_OPTION_CURRENT_DOCUMENT )] );

            ArrayList tmp;

            for ( int i = 0; i < list.Count; i++)
            {
                tmp = list[i] as ArrayList;

                if ( tmp != null )
                {
                    for ( int j = 0; j < tmp.Count; j++ )
                    {
                        // Only CfgUsKeyboardCommand items are passed on; anything else in the list
                        // is ignored.
                        OptionManagement.CfgUsKeyboardCommand kc = tmp[j] as OptionManagement.CfgUsKeyboardCommand;

                        if ( kc != null )
                        {
                            // With no subscriber the loops still run, but nothing is raised.
                            if ( HotkeyRefresh != null )
                            {
                                HotkeyRefresh( kc.uiName, kc.uiStorake );
                            }
                        }
                    }
                }
            }

            Log.Output( Log.LogType.Info, "EventOperation", "HotkeyReadXMLData", "メソッドの終了" );
        }

        /// <summary>
        /// FileOperationの非同期処理の開始通知を受け取る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void fileOperation_AsyncCommandStarted(object sender, DSS.FileOperationLib.AsyncCommandStartedEventArgs e)
        {
            // Only the DataSync command has start handling; every other command kind is ignored
            // here.
            if (e.CommandKind == DSS.FileOperationLib.AsyncCommand.DataSync)
            {
                DataSync();
            }
        }

        /// <summary>
        /// データ同期開始時の処理
        /// </summary>
        public virtual void DataSync()
        {
        }

        /// <summary>
        /// ネットワーク状態を通知する（リモート）
        /// </summary>
        /// <param name="status">ネットワーク状態 true=有効 false=切断</param>
        public virtual void NetCheck(bool status)
        {
        }

        /// <summary>
        /// メインウィンドウを閉じる
        /// </summary>
        public void CloseMainWindow()
        {
            // タスクトレイからの起動の場合、自動ダウンロードはここから起動しない
            if( CommonMethods.ShowMainWindow )
            {
                // This return skips everything else, including the close message, so the main
                // window gets no close notice from this method in this case.
                return;
            }

            // Without a parent form there is no window handle to post the close message to, so
            // nothing is done.
            if( this.parent == null )
            {
                return;
            }

            // Once this point is reached, the finally block posts the close message even if
            // waiting, disposal or the finish dialog throws.
            try
            {
                // 自動ダウンロード終了待ち合わせ
                if (FileOperation.Instance == null)
                {
                    Log.Output(Log.LogType.Warn, "EventOperation", "CloseMainWindow", "FileOperationのインスタンスがありません");
                }
                else
                {
                    Log.Output(Log.LogType.Info, "EventOperation", "CloseMainWindow", "AutoDownloadの終了 - 待機");
                    // Polls on the calling thread. DoEvents keeps pending window messages
                    // processed while waiting, so other event handlers can run re-entrantly during
                    // the loop, and Sleep(100) limits the checks to about ten a second.
                    while (FileOperation.Instance.IsDownloading)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                    Log.Output(Log.LogType.Info, "EventOperation", "CloseMainWindow", "AutoDownloadの終了 - OK");
                }
                Log.Output(Log.LogType.Info, "EventOperation", "CloseMainWindow", "DeviceControllerを開放する");
                // デバイス操作クラスの開放
                DeviceController devCon = DeviceController.GetInstance();
                // GetInstance may return null. Disposal happens only after the download wait above
                // has ended.
                if (devCon != null)
                {
                    devCon.Dispose();
                }

                // 終了通知
                Log.Output(Log.LogType.Info, "EventOperation", "CloseMainWindow", "ダウンロード終了ダイアログ表示");
                FinishDownloadDialog dlg = new FinishDownloadDialog();
                // ShowDialog blocks until the user closes the finish dialog, so the close message
                // in the finally block is posted only after that.
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                // 不明な例外の場合はログに出力するが、メインウィンドウを終了させるのでダイアログは出さない
                Log.Output(Log.LogType.Error, "EventOperation", "CloseMainWindow", string.Empty, ex);
            }
            finally
            {
                // ウィンドウ終了通知
                PostMessage(parent.Handle, (UInt32)EventOperation.WM_MAIN_CLOSE, (UInt32)(0), (UInt32)(0));
            }
        }

        /// <summary>
        /// デバイスからのダウンロード完了時の処理
        /// </summary>
        public virtual void ExecuteAutoDownloadNotify()
        {

        }

        /// <summary>
        /// FileOperationの非同期処理の終了通知を受け取る
        /// </summary>
        /// <remarks>
        /// FileOperationの非同期処理の終了後に呼ばれるので
        /// 通常はプログレスバーを消すのに利用する
        /// UploadとKeepOpenでは本関数を使用しない
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ComandSpecEvent(object sender, DSS.FileOperationLib.AsyncCommandCompletedEventArgs e)
        {
            // A DataSync completion hides the network progress in the status strip and reports the
            // network as available through NetCheck(true), whatever the result. Only a failed sync
            // that carries error dictations goes on to the degraded-quality dialog; error
            // documents are not checked on this path.
            if (e.CommandKind == DSS.FileOperationLib.AsyncCommand.DataSync)
            {
                // チェックによっては既にネットワークプログレスバーが消えている可能性がある
                StatusStripBar.VisibleNetWorkProgress = false;   // ネットワークプログレスバー消去
                NetCheck(true);
                // Example: a failed result with two error dictations stores them and calls
                // Inaccurate with those dictations. A failed result with an empty list shows
                // nothing.
                if (e.ResultCode != DSS.ResultCode.Success && e.ErrorDictaions != null && e.ErrorDictaions.Count > 0)
                {
                    this.dictationList = e.ErrorDictaions;
                    Inaccurate(dictationList, null);
                }
            }
            else
            {
                // Only a successful result dispatches on the command kind. A failure goes to the
                // error-list handling in the else branch, and the progress dialog is closed after
                // the branch either way.
                if (e.ResultCode == DSS.ResultCode.Success)
                {
                    // FileOperationからの終了通知が発行され、正常に終了した場合、処理を分岐する
                    Log.Output(Log.LogType.Info, "EventOperation", "ComandSpecEvent", string.Format("FileOperationからの終了通知({0})が発生した", e.CommandKind));

                    // The first group of kinds needs nothing beyond closing the progress dialog.
                    // The remaining named kinds call their own virtual Finish or Notify hook,
                    // which derived classes override.
                    switch (e.CommandKind)
                    {
                        case DSS.FileOperationLib.AsyncCommand.DeleteDictation:
                        case DSS.FileOperationLib.AsyncCommand.DeleteFolder:
                        case DSS.FileOperationLib.AsyncCommand.MoveFolder:
                        case DSS.FileOperationLib.AsyncCommand.ConvertDictation:
                        case DSS.FileOperationLib.AsyncCommand.ExportDocumentFile:
                        case DSS.FileOperationLib.AsyncCommand.ExportDictationFile:
                        case DSS.FileOperationLib.AsyncCommand.ImportFile:
                        case DSS.FileOperationLib.AsyncCommand.PasteFile:
                        case DSS.FileOperationLib.AsyncCommand.Move:
                            // Nothing more is needed for these kinds; ProgressStop after the
                            // branch closes the dialog.
                            break;
                        // ダウンロードの自動実行
                        case DSS.FileOperationLib.AsyncCommand.DownloadFromDevice:
                            // A successful device download hands over to the derived class through
                            // ExecuteAutoDownloadNotify.
                            this.ExecuteAutoDownloadNotify();
                            break;
                        // アップロード
                        case DSS.FileOperationLib.AsyncCommand.UploadToDevice:
                            // Upload completion is reported through FinishUpload.
                            this.FinishUpload();
                            break;
                        // 背景雑音変更終了
                        case DSS.FileOperationLib.AsyncCommand.StartBackgroundVR:
                            this.FinishBackgroundVR();
                            break;
                        // 単語適応処理終了
                        case DSS.FileOperationLib.AsyncCommand.StartVocAdaptation:
                            this.FinishVocabularyAdaptation();
                            break;
                        // 音響適応終了
                        case DSS.FileOperationLib.AsyncCommand.StartAcoAdaptation:
                            this.FinishAcousticAdaptation();
                            break;
                        // 単語拡張終了
                        case DSS.FileOperationLib.AsyncCommand.StartVocExtention:
                            this.FinishVocabularyExtention();
                            break;
                        // Unlisted kinds, including successful DataSync, which is handled above,
                        // only get the dialog closed.
                        default:
                            break;
                    }
                }
                else
                {
                    // オーディオ変更エラーのディクテーションを保持
                    if (e.ErrorDictaions != null && e.ErrorDictaions.Count > 0)
                    {
                        // Error dictations take precedence. When both lists are non-empty, only
                        // the dictations are shown, and documentList keeps whatever value it held
                        // before.
                        this.dictationList = e.ErrorDictaions;
                        Inaccurate(dictationList, null);
                    }
                    else if (e.ErrorDocuments != null && e.ErrorDocuments.Count > 0)
                    {
                        // オーディオ変更エラーのドキュメントを保持
                        this.documentList = e.ErrorDocuments;
                        Inaccurate(null, documentList);
                    }
                }
            }
            //プログレスバーを停止する
            this.ProgressStop();
        }

        /// <summary>
        /// FileOperationの同期処理のエラー通知を受け取る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SyncComandErrorEvent(object sender, DSS.FileOperationLib.SyncCommandErrorEventArgs e)
        {
            // Uses the same error routing as the failure branch of ComandSpecEvent, with
            // dictations before documents. No progress dialog is involved here, so nothing is
            // closed. A failed result with both lists empty shows nothing.
            if (e.ResultCode != DSS.ResultCode.Success)
            {
                // オーディオ変更エラーのディクテーションを保持

                if (e.ErrorDictaions != null && e.ErrorDictaions.Count > 0)
                {
                    // The list is kept in a field as well as passed on, so the latest error set
                    // stays on the instance after the dialog call.
                    this.dictationList = e.ErrorDictaions;

                    // 音質劣化ダイアログ表示
                    this.Inaccurate(this.dictationList, null);
                }
                else if (e.ErrorDocuments != null && e.ErrorDocuments.Count > 0)
                {
                    // オーディオ変更エラーのドキュメントを保持
                    this.documentList = e.ErrorDocuments;
                    
                    // 音質劣化ダイアログ表示
                    this.Inaccurate(null, this.documentList);
                }
            }
        }

        /// <summary>
        /// 音質劣化ダイアログの表示メソッド
        /// </summary>
        /// <param name="dictations"></param>
        /// <param name="docs"></param>
        public void Inaccurate(List<ERROR_DICTATION> dictations, List<ERROR_DOCUMENT> docs)
        {
            // Forwards to the virtual DispInaccurate. In every call made by this class, exactly
            // one of the two arguments is non-null.
            this.DispInaccurate(dictations, docs);
        }
        /// <summary>
        /// 音質劣化ダイアログの表示
        /// </summary>
        /// <param name="dictations"></param>
        /// <param name="docs"></param>
        public virtual void DispInaccurate(List<ERROR_DICTATION> dictations, List<ERROR_DOCUMENT> docs)
        {
        }

        /// <summary>
        /// 進捗通知のメッセージから送元と送先を取り出す
        /// </summary>
        /// <param name="e">進捗通知の引数</param>
        /// <param name="from">送元</param>
        /// <param name="to">送先</param>
        private void SetMessage(UpdateProgressEventArgs e, ref string from, ref string to)
        {
            // Both outputs are reset first, so callers always get non-null strings, even when the
            // event carries no message.
            from = "";
            to = "";

            if (e.Message == null)
                return;
            
            // Consumes the queue: the first item becomes the source and the second the
            // destination, and any further items stay queued. Example: a queue holding a single
            // path gives from = that path and to = an empty string.
            if (e.Message.Count > 0)
                from = e.Message.Dequeue();

            if (e.Message.Count > 0)
                to = e.Message.Dequeue();
        }

        /// <summary>
        /// プログレスバーの文言の設定
        /// </summary>
        /// <param name="type">プログレスバーの種類</param>
        /// <param name="from">送元フォルダのパス</param>
        /// <param name="to">送先フォルダのパス</param>
        /// <param name="remaining">残り容量bytes</param>
        private void SetProgress(ProgressType type, string from, string to, long remaining)
        {
            // Returns silently when no dialog is open, so ProgressHalfWay can call this before any
            // dialog exists.
            if (this.progressDialog == null)
            {
                return;
            }
            
            // Picks a label layout per progress type. Types not listed leave the labels unchanged,
            // but every current member is covered by one of these cases.
            switch (type)
            {
                // Both paths go through the resource format strings for the upper and lower
                // labels, and the remaining label is cleared.
                case ProgressType.Convert:
                case ProgressType.DecryptDictation:
                case ProgressType.DecryptDocument:
                case ProgressType.EncryptDictation:
                case ProgressType.EncryptDocument:
                    // 変換中・複合中・暗号化中
                    this.progressDialog.FromLabelproperty = string.Format( Glossary.GetString((uint)ProgressDialog.FROM_LABEL), from);
                    this.progressDialog.ToLabelProperty = string.Format(Glossary.GetString((uint)ProgressDialog.TO_LABEL), to);
                    this.progressDialog.RemainingLabelProperty = "";
                    break;

                // Shows one path only, the source, in the lower label, and clears the upper label.
                // The destination argument is ignored for these types.
                case ProgressType.DeleteDictaion:
                case ProgressType.DeleteFolder:
                case ProgressType.ExportDictation:
                case ProgressType.ExportDocument:
                case ProgressType.FileDrop:
                case ProgressType.ImportFile:
                case ProgressType.PasteFile:
                case ProgressType.Move:
                case ProgressType.Copy:
                    // 削除中・エクスポート中
                    this.progressDialog.FromLabelproperty = "";
                    this.progressDialog.ToLabelProperty = from;
                    this.progressDialog.RemainingLabelProperty = "";
                    break;

                // The source is shown as-is, and the destination goes through the split format
                // string.
                case ProgressType.SplitDictation:
                    // 分割中
                    this.progressDialog.FromLabelproperty = from;
                    this.progressDialog.ToLabelProperty = string.Format(Glossary.GetString((uint)ProgressDialog.SPLIT_LABEL), to);
                    this.progressDialog.RemainingLabelProperty = "";
                    break;
                    
                // Same layout as split, with the join format string applied to the destination.
                case ProgressType.JoinDictation:
                    // 結合中
                    this.progressDialog.FromLabelproperty = from;
                    this.progressDialog.ToLabelProperty = string.Format(Glossary.GetString((uint)ProgressDialog.JOIN_LABEL), to);
                    this.progressDialog.RemainingLabelProperty = "";
                    break;

                // The remaining value is shown as a plain number with no unit formatting. For
                // example, 1048576 displays as "1048576".
                case ProgressType.DownloadFilesFromDevice:
                case ProgressType.DownloadFromDevice:
                    // デバイスからのダウンロード中
                    this.progressDialog.FromLabelproperty = string.Format( Glossary.GetString((uint)ProgressDialog.DOWNLOAD_FROM_LABEL), from);
                    this.progressDialog.ToLabelProperty = string.Format(Glossary.GetString((uint)ProgressDialog.DOWNLOAD_TO_LABEL), to);
                    this.progressDialog.RemainingLabelProperty = remaining.ToString();
                    break;
                    
                // Like the delete and copy group, only the source path is shown, in the lower
                // label, but the remaining value is shown as well.
                case ProgressType.UpdateToDevice:
                    // デバイスへのアップロード中
                    this.progressDialog.FromLabelproperty = "";
                    this.progressDialog.ToLabelProperty = from;
                    this.progressDialog.RemainingLabelProperty = remaining.ToString();
                    break;
            }
        }

        /// <summary>
        /// フォルダリファレンスとフルパスのファイルパスから仮想のフォルダパスを取得する。
        /// </summary>
        /// <param name="folderReference">フォルダリファレンス</param>
        /// <param name="filePath">フルパスのファイルパス</param>
        /// <returns>常に<see cref="string.Empty"/>を返す。</returns>
        public string GetVirtualFolderPath(FolderReference folderReference, string filePath)
        {
            return string.Empty;
        }

        /// <summary>
        /// プログレスバーを開始する
        /// </summary>
        /// <param name="FromName">変換元ファイル・送元フォルダのパス</param>
        /// <param name="ToName">変換先ファイル・送先フォルダのパス</param>
        /// <param name="Progress">基本的に20</param>
        /// <param name="Remaining">容量</param>
        public void ProgressStart(ProgressType type, string FromName, string ToName, int Progress, long Remaining)
        {
            //プログレスバーを生成する
            this.progressDialog = new ProgressDialog();
            //ダイアログが閉じられる時のイベントハンドラを設定する
            this.progressDialog.FormClosing += new System.Windows.Forms.FormClosingEventHandler(progressDialog_FormClosing);

            //プログレスバーのタイトルを設定する
            string title = this.progressTitleHash[type] as string;
            // Creates a new dialog on every call and overwrites the field, so callers check
            // IsExistProgress first, as UpdateProgress does. A type missing from the title table
            // would keep the dialog's default title.
            if (title != null)
            {
                this.progressDialog.Text = title;
            }

            //プログレスバーの画像を設定する
            string imageName = this.progressImageHash[type] as string;
            // The animation is looked up by name from the resource accessor. A type missing from
            // the image table would leave the dialog's default animation.
            if (imageName != null)
            {
                this.progressDialog.Animation = DSS.GUIResourceLib.Accessor.GetImage(imageName);
            }

            //ラベルの文言を設定する
            SetProgress(type, FromName, ToName, Remaining);

            //プログレスバーの進捗度を設定する
            this.progressDialog.ProgressBarProperty = Progress;

            // When the main window is showing, it owns the dialog. Otherwise the hidden
            // progressForm does, so the dialog has an owner in both cases.
            if (CommonMethods.ShowMainWindow)
            {
                //プログレスバーのオーナーを設定する
                this.progressDialog.Owner = this.ParentFormMain;
            }
            else
            {
                //プログレスバーのオーナーを設定する
                this.progressDialog.Owner = this.progressForm;
            }

            // Show below is modeless, so this method returns at once, and later updates come
            // through ProgressHalfWay.
            this.progressDialog.StartPosition = FormStartPosition.CenterParent;

            //プログレスバーを表示する。
            this.progressDialog.Show();
        }

        /// <summary>
        /// プログレスバーダイアログが閉じられる場合に、プログレスバーキャンセルボタン押下状態にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Copies the dialog's cancel flag into ProgressCancel whenever it closes, for any
            // reason.
            ProgressDialog dialog = sender as ProgressDialog;

            if (dialog == null)
            {
                return;
            }

            //プログレスバーの[キャンセル]ボタンを押下したかどうか
            this.ProgressCancel = dialog.ProgressCancel;

            // Only a cancel disposes and clears the field here. ProgressStop sets the dialog's
            // flag to false before calling Close, so on a normal stop this handler records no
            // cancel and leaves cleanup to ProgressStop.
            if (dialog.ProgressCancel == true)
            {
                this.progressDialog.Dispose();
                // Clearing the field makes IsExistProgress false, so the next UpdateProgress with
                // WaitTimeout set opens a fresh dialog.
                this.progressDialog = null;
            }
        }

        /// <summary>
        /// プログレスバーを進める
        /// </summary>
        /// <param name="FromName">変換元ファイル・送元フォルダのパス</param>
        /// <param name="ToName">変換先ファイル・送先フォルダのパス</param>
        /// <param name="Progress">基本的に20</param>
        /// <param name="Remaining">容量</param>
        public void ProgressHalfWay(ProgressType type, string FromName, string ToName, int Progress, long Remaining)
        {
            //ラベルの文言を設定する
            SetProgress(type, FromName, ToName, Remaining);

            // SetProgress above has already skipped the labels when no dialog exists; this check
            // skips the bar value in the same case, so calls before ProgressStart do nothing.
            if (this.progressDialog == null)
            {
                return;
            }

            //プログレスバーの進捗度を設定する
            this.progressDialog.ProgressBarProperty = Progress;
        }

        /// <summary>
        /// プログレスバーを止める
        /// </summary>
        public void ProgressStop()
        {
            //既に表示したかどうかをチェックしてから閉じる
            if ( this.progressDialog != null && this.progressDialog.Created )
            {
                // The Created check means a dialog object whose window was never created is not
                // closed, disposed or cleared here.
                Log.Output(Log.LogType.Info, "EventOperation", "ProgressStop", "ProgressBarを閉じる");

                // Cleared before Close so the FormClosing handler records no cancel and leaves
                // disposal to this method.
                this.progressDialog.ProgressCancel = false;
                // Keeps the dialog on screen for another half second and blocks the calling thread
                // meanwhile.
                System.Threading.Thread.Sleep(500);

                // Close raises FormClosing, handled by progressDialog_FormClosing, before Dispose
                // releases the form and the field is cleared.
                this.progressDialog.Close();
                this.progressDialog.Dispose();
                this.progressDialog = null;
            }
        }

        /// <summary>
        /// プログレスバーを更新する
        /// </summary>
        /// <param name="type">プログレスバーの種類</param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void UpdateProgress(ProgressType type, object sender, UpdateProgressEventArgs e)
        {
            string from = "";
            string to = "";

            // Extracts the source and destination paths from the event's message queue; both are
            // empty strings if the event has no message.
            SetMessage(e, ref from, ref to);

            // Opens a dialog only once the operation reports WaitTimeout and none is open, so an
            // operation that finishes before timing out never shows one. Example: events with
            // WaitTimeout false change nothing visible. The first event with WaitTimeout true
            // opens the dialog with its values, and later events only advance it.
            if ( e.WaitTimeout && !this.IsExistProgress )
            {
                //プログレスバーを表示する
                Log.Output( Log.LogType.Info, "EventOperation", "UpdateProgress", "ProgressBarを表示する" );
                // After this call, ProgressHalfWay below still runs and applies the same labels
                // and progress value a second time.
                this.ProgressStart( type, from, to, (int)e.Progress, e.RemainingValue);
            }
            
            // プログレスバーを進める
            this.ProgressHalfWay(type, from, to, (int)e.Progress, e.RemainingValue );
        }

        #region ファイルの破棄
        /// <summary>
        /// リソースを解放する
        /// </summary>
        public virtual void Dispose()
        {
            // Removes the subscription made in the constructor. A new delegate for the same
            // instance and method compares equal, so removal succeeds. Derived overrides need to
            // call this so the static event stops holding the instance.
            UtilDataManager.OptionDataUpdated -= new EventHandler(OptionManagerUploaded);
        }
        #endregion

        #region フォームの状態
        /// <summary>
        /// Playerのフォームの状態を通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void playback_FormClose(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
        }
        #endregion

        #region FileOperation単語拡張

        /// <summary>
        /// アップロード完了時の処理
        /// </summary>
        public virtual void FinishUpload()
        {
        }

        /// <summary>
        /// 背景雑音変更終了時の処理
        /// </summary>
        public virtual void FinishBackgroundVR()
        {
        }

        /// <summary>
        /// 単語適応処理終了時の処理
        /// </summary>
        public virtual void FinishVocabularyAdaptation()
        {
        }

        /// <summary>
        /// 音響適応終了時の処理
        /// </summary>
        public virtual void FinishAcousticAdaptation()
        {
        }

        /// <summary>
        /// 単語拡張終了時の処理
        /// </summary>
        public virtual void FinishVocabularyExtention()
        {
        }
        #endregion FileOperation単語拡張
    }
}
