/*
 * Maps the configured keyboard shortcuts to command objects and registers those keys as global
 * hotkeys. SetHokey unregisters every key, replaces the three lookup tables and fills them from
 * CfgKeyboard.cntCategory: category "1" and the property-view entry of "3" go to the playback
 * table, "2" to the recording table and the rest of "3" to the general table, while the keys of
 * "4", "5" and "6" are only registered. When a key fires, HotkeyMuchProcess checks Type,
 * ExcuteHotKey finds the command in the matching tables, copies the current operation objects onto
 * it and calls process. All calls to the Hotkey helper depend on regist.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using OptionManagement;
using DSS.UtilityLib;
namespace DSS.GUIControlLib
{
    /// <summary>
    /// GUIHotkeys の概要の説明です。
    /// </summary>
    public class GUIHotkeys
    {
        /// <summary>
        /// The three tables map a key stroke value (uiStorake as uint) to the GUIHotkeyInfo object
        /// that runs for it.
        /// </summary>
        private Hashtable generalTable;
        private Hashtable directRecordingTable;
        private Hashtable playbackTable;
        private CfgUsKeyboard cfgKeyboard;
        private Hotkey utilHotkey;
        /// <summary>
        /// Type decides which tables ExcuteHotKey searches and whether a key goes to the
        /// voice-recognition path.
        /// </summary>
        private GUIHotkeyInfo.HotkeyType type;
        private FileEventOperation fileeventOperation;
        private EditEventOperation editeventOperation;
        private ViewEventOperation vieweventOperation;
        private DeviceEventOperation deviceeventOperation;
        private PlayButtonEventOperation playButtonEventOperation;
        /// <summary>
        /// When false, SetHotkey, DeleteHotkey, ResetHokey and HotkeyOnOff skip every call to
        /// utilHotkey, so tables can be built without registering any key.
        /// </summary>
        private bool regist;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GUIHotkeys()
        {
            //初期化
            Log.Output(Log.LogType.Info, "GUIHotkeys", "GUIHotkeys", "コンストラクタがコールされた");
            utilHotkey = new Hotkey();

            cfgKeyboard = UtilDataManager.GetInstance().CfgKeyboard;
            // Without keyboard settings the constructor returns with the tables null and regist
            // false.
            if (cfgKeyboard == null)
                return ;

            generalTable = new Hashtable();
            directRecordingTable = new Hashtable();
            playbackTable = new Hashtable();

            OptionManager option = UtilDataManager.GetInstance().OptionManager;
            if (option == null)
            {
                Log.Output(Log.LogType.Info, "GUIHotkeys", "GUIHotkeys", "Optionmanagerが存在しない");
                return ;
            }

            CfgUsKeyboard optKeyboard;
            // The tables are built at startup only when the option manager's keyboard settings
            // have uiHotKeyEnabled equal to 1.
            option.GetCfgUsKeyboard( out optKeyboard);
            if (optKeyboard.uiHotKeyEnabled == 1)
            {
                SetHokey();
            }
            // regist becomes true only after the SetHokey call above, so that first call fills the
            // tables without registering keys; keys are registered when HotkeyOnOff is later set
            // to true.
            regist = true;
            Log.Output(Log.LogType.Info, "GUIHotkeys", "GUIHotkeys", "メソッド終了");
            return;
        }
        #region プロパティ
        public bool Regist 
        {
            get { return regist;}
            set { regist = value; }
        }

        /// <summary>
        /// Hotkeyのタイプ（HotkeyTyp）
        /// </summary>
        public GUIHotkeyInfo.HotkeyType Type
        {
            get { return type;}
            set { type = value; }
        }
        /// <summary>
        /// OPTION設定からホットキーの有効か無効かを判別
        /// </summary>
        public bool HotkeyOnOff
        {
            set 
            {
                // Setting true attaches HotkeyMuchProcess when regist is true and then rebuilds
                // all hotkeys. Each true adds one more handler to KeyDown, because += on an event
                // adds another delegate each time.
                if( value == true )
                {
                    if( regist == true)
                    {
                        utilHotkey.KeyDown += new KeyEventHandler(HotkeyMuchProcess);
                    }
                    ResetHokey();
                    SetHokey();
                }
                else
                {
                    // Setting false unregisters every key and then detaches one HotkeyMuchProcess
                    // handler; -= removes a single delegate instance.
                    ResetHokey();
                    if( regist == true)
                    {
                        utilHotkey.KeyDown -= new KeyEventHandler( HotkeyMuchProcess );
                    }
                }
            }
        }
        #region イベントオペレーションclassセット

        /// <summary>
        /// ファイルイベント操作を作動させる対象の定義
        /// </summary>
        public FileEventOperation fileEventOperation
        {
            get
            {
                return fileeventOperation;
            }
            set
            {
                fileeventOperation = value;
            }
        }
        /// <summary>
        /// 編集イベント操作を作動させる対象の定義
        /// </summary>
        public EditEventOperation editEventOperation
        {
            get
            {
                return editeventOperation;
            }
            set
            {
                editeventOperation = value;
            }
        }

        /// <summary>
        /// 表示イベント操作を作動させる対象の定義
        /// </summary>
        public ViewEventOperation viewEventOperation
        {
            get
            {
                return vieweventOperation;
            }
            set
            {
                vieweventOperation = value;
            }
        }

        /// <summary>
        /// デバイスイベント操作を作動させる対象の定義
        /// </summary>
        public DeviceEventOperation deviceEventOperation
        {
            get
            {
                return deviceeventOperation;
            }
            set
            {
                deviceeventOperation = value;
            }
        }

        /// <summary>
        /// ボタンイベント操作を作動させる対象の定義
        /// </summary>
        public PlayButtonEventOperation PlaybuttonOperation
        {
            get
            {
                return playButtonEventOperation;
            }
            set
            {
                playButtonEventOperation = value;
            }
        }
        #endregion イベントオペレーションclassセット
        #endregion プロパティ

        #region メソッド
        /// <summary>
        /// ホットキーのセット
        /// </summary>
        public void SetHokey()
        {
            // Every key is unregistered and the tables are replaced with empty ones before they
            // are filled again, so mappings from the old settings do not remain.
            if( regist == true)
            {
                utilHotkey.AllUnregisterHotkey();
            }
            playbackTable = new Hashtable();
            directRecordingTable = new Hashtable();
            generalTable = new Hashtable();
            // An exception in any step is logged and skips the remaining steps, so the tables may
            // be only partly filled. For example, a key stroke listed twice makes Hashtable.Add
            // throw, and every later step is skipped.
            try
            {
                //頭出し再生再生ツールバーに記載されているボタンに該当する機能
                PlaybackInit();
                //ディクテーション、会議録音ツールバーに記載されていれるボタンに該当する機能
                DirectRecordingInit();
                //GUIControlDLL内に用意されている汎用的な機能ControlDLL内のメソッドをそのまま使用
                GeneralInit();
                //音声認識コマンド
                VoiceRecognitionInit();
                //文字校正コマンド
                TextCorrectionInit();
                //ドラゴンコマンド
                DragonCommandsInit();
            }
            catch (Exception err)
            {
                Log.Output(Log.LogType.Error, "GUIHotkeys", "SetHokey", "エラー発生", err);
            }
            Log.Output(Log.LogType.Info, "GUIHotkeys", "SetHokey", "メソッドコールされた");
        }
        /// <summary>
        /// ホットキーのリセット
        /// </summary>
        public void ResetHokey()
        {
            if( regist == true)
            {
                utilHotkey.AllUnregisterHotkey();
            }
        }
        /// <summary>
        /// 登録されているホットキーを判別し、登録されていれば該当のﾎﾞﾀﾝﾒｿｯﾄﾞをｺｰﾙ
        /// </summary>
        ///<param name="HotKey">登録したホットキー</param>
        /// <returns>登録したホットキー</returns>
        public bool ExcuteHotKey(Keys keys)
        {
            // Keys is cast to uint so it matches the table keys, which were stored from uiStorake.
            uint key  = ( uint )keys;
            GUIHotkeyInfo guiHotkey = null;
            // General searches the general table and then the playback table; DirectRecording
            // searches the recording table and then the playback table; PlaybackControl searches
            // only the playback table. None or VoiceRecognition finds nothing and returns false.
            if (Type == GUIHotkeyInfo.HotkeyType.General)
            {
                guiHotkey = ( GUIHotkeyInfo )generalTable[(object)key];
                if (guiHotkey == null)
                {
                    guiHotkey = (GUIHotkeyInfo)playbackTable[(object)key];
                }
            }
            else if (type == GUIHotkeyInfo.HotkeyType.DirectRecording)
            {
                guiHotkey = (GUIHotkeyInfo)directRecordingTable[(object)key];
                if (guiHotkey == null)
                {
                    guiHotkey = (GUIHotkeyInfo)playbackTable[(object)key];
                }
            }
            else if (type == GUIHotkeyInfo.HotkeyType.PlaybackControl)
            {
                guiHotkey = (GUIHotkeyInfo)playbackTable[(object)key];

            }
            if (guiHotkey == null)
                return false;

            // The same command object is reused for every press, and the current operation
            // references are copied onto it before each run, so it always works on the objects
            // assigned to this class at that moment.
            guiHotkey.fileEventOperation = fileEventOperation;
            guiHotkey.PlaybuttonOperation = PlaybuttonOperation;
            guiHotkey.viewEventOperation = viewEventOperation;
            guiHotkey.deviceEventOperation = deviceeventOperation;
            guiHotkey.process();
            return true;
        }

        /// <summary>
        /// Used only while Type is VoiceRecognition. Categories "5", "4", "2", "1" and "6" are
        /// collected in that order, and the search stops at the first command whose stroke matches
        /// the key, so when a stroke appears more than once the earliest category wins.
        /// </summary>
        public void ExcuteHotKey_VR(Keys keys)
        {
            if (type != GUIHotkeyInfo.HotkeyType.VoiceRecognition)
            {
                return;
            }
            OptionManagement.CfgUsKeyboard cfgCurrentUsKeyboard = UtilDataManager.GetInstance().CfgKeyboard;
            if (cfgCurrentUsKeyboard == null)
            {
                return;
            }

            ArrayList allCommands = new ArrayList();
            ArrayList commandsInWV = (ArrayList)cfgCurrentUsKeyboard.cntCategory["5"];
            if (commandsInWV != null)
            {
                allCommands.AddRange(commandsInWV);
            }
            ArrayList shortcutsInCSS = (ArrayList)cfgCurrentUsKeyboard.cntCategory["4"];
            if (shortcutsInCSS != null)
            {
                allCommands.AddRange(shortcutsInCSS);
            }
            ArrayList shortcutsInDD = (ArrayList)cfgCurrentUsKeyboard.cntCategory["2"];
            if (shortcutsInDD != null)
            {
                allCommands.AddRange(shortcutsInDD);
            }
            ArrayList commandsInVT = (ArrayList)cfgCurrentUsKeyboard.cntCategory["1"];
            if (commandsInVT != null)
            {
                allCommands.AddRange(commandsInVT);
            }

            ArrayList dragonCommands = (ArrayList)cfgCurrentUsKeyboard.cntCategory["6"];
            if (dragonCommands != null)
            {
                allCommands.AddRange(dragonCommands);
            }

            uint uiName = 0;

            if (allCommands != null)
            {
                foreach (CfgUsKeyboardCommand temp in allCommands)
                {
                    if (temp.uiStorake == (uint)keys)
                    {
                        uiName = temp.uiName;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 登録したキーが押下されたときのメッソッドを呼出
        /// </summary>
        public void HotkeyMuchProcess(object sender, KeyEventArgs e)
        {
            // No hotkey runs while CommonMethods reports that the hotkey canceler is shown.
            if (CommonMethods.IsHotkeyCancelerShown)
            {
                return;
            }

            // Voice-recognition mode uses the category search; every other mode uses the table
            // lookup in ExcuteHotKey.
            if (type == GUIHotkeyInfo.HotkeyType.VoiceRecognition)
            {
                this.ExcuteHotKey_VR(e.KeyData);
            }
            else
            {
                this.ExcuteHotKey(e.KeyData);
            }
        }
        /// <summary>
        /// 後始末 
        /// </summary>
        public void Dispose()
        {
            //ホットキー解除
            HotkeyOnOff = false;
            utilHotkey.Dispose();
        }
        /// <summary>
        /// 頭出し再生再生ツールバーに記載されているボタンに該当する機能
        /// </summary>
        private void PlaybackInit()
        {
            ArrayList arrayList = null;
            CfgUsKeyboardCommand cfgUsKeybrdCmd = null;

            // Each init step reads CfgKeyboard again, so it uses the settings current when
            // SetHokey runs, not those read in the constructor.
            cfgKeyboard = UtilDataManager.GetInstance().CfgKeyboard;
            if (cfgKeyboard == null)
                return;

            arrayList = ( ArrayList )cfgKeyboard.cntCategory[ "1" ];

            if (arrayList == null)
                return;

            for (int i = 0;i < arrayList.Count ;i++ )
            {
                cfgUsKeybrdCmd = ( CfgUsKeyboardCommand )arrayList[i];
                // Commands with a stroke of 0 are skipped, so they get no table entry and no
                // registration.
                if (cfgUsKeybrdCmd.uiStorake != 0)
                {
                    object gui = null;
                    switch (cfgUsKeybrdCmd.uiName)
                    {
                        case (uint)CommandEntity.CommandID.PlayStop:
                            gui = new PlayStop();
                            break;
                        case (uint)CommandEntity.CommandID.Stop:
                            gui = new Stop();
                            break;
                        case (uint)CommandEntity.CommandID.FastForward:
                            gui = new FastFoward();
                            break;
                        case (uint)CommandEntity.CommandID.Rewind:
                            gui = new Rewind();
                            break;
                        case (uint)CommandEntity.CommandID.NextIndexMark:
                            gui = new NextIndexMark();
                            break;
                        case (uint)CommandEntity.CommandID.PreviousIndexMark:
                            gui = new PreviousIndexMark();
                            break;
                        case (uint)CommandEntity.CommandID.NextVerbalComment:
                            gui = new NextVerbalComment();
                            break;
                        case (uint)CommandEntity.CommandID.PreviousVerbalComment:
                            gui = new PreviousVerbalComment();
                            break;
                        case (uint)CommandEntity.CommandID.JumpToTop:
                            gui = new JumpToTop();
                            break;
                        case (uint)CommandEntity.CommandID.JumpToEnd:
                            gui = new JumpToEnd();
                            break;
                        case (uint)CommandEntity.CommandID.VolumeUp:
                            gui = new VolumeUp();
                            break;
                        case (uint)CommandEntity.CommandID.VolumeDown:
                            gui = new VolumeDown();
                            break;
                        case (uint)CommandEntity.CommandID.SpeedUp:
                            gui = new SpeedUp();
                            break;
                        case (uint)CommandEntity.CommandID.SpeedDown:
                            gui = new SpeedDown();
                            break;
                        case (uint)CommandEntity.CommandID.ToneUp:
                            gui = new ToneUp();
                            break;
                        case (uint)CommandEntity.CommandID.ToneDown:
                            gui = new ToneDown();
                            break;
                        case (uint)CommandEntity.CommandID.NoiseCansellation:
                            gui = new NoiseCansellation();
                            break;
                        case (uint)CommandEntity.CommandID.InsertIndexMark:
                            gui = new InsertIndexMark();
                            break;
                        case (uint)CommandEntity.CommandID.DeleteIndexMark:
                            gui = new DeleteIndexMark();
                            break;
                        case (uint)CommandEntity.CommandID.DictationInstructionComment:
                            gui = new DictationInstructionComment();
                            break;
                        case (uint)CommandEntity.CommandID.SwitchPlaybackViewMode:
                            gui = new SwitchPlaybackViewMode();
                            break;
                        case (uint)CommandEntity.CommandID.SwitchRemainLengthIndication:
                            gui = new SwitchRemainLengthIndication();
                            break;
                        case (uint)CommandEntity.CommandID.BackToTheMainWindow:
                            gui = new BackToTheMainWindow();
                            break;
                        case (uint)CommandEntity.CommandID.Finished:
                            gui = new Finished();
                            break;
                        case (uint)CommandEntity.CommandID.Pending:
                            gui = new Pending();
                            break;
                        case (uint)CommandEntity.CommandID.GoNextFile:
                            gui = new GoNextFile();
                            break;
                        case (uint)CommandEntity.CommandID.FinishedAndGoNextFile:
                            gui = new FinishedAndGoNextFile();
                            break;
                        case (uint)CommandEntity.CommandID.PendingAndGoNextFile:
                            gui = new PendingAndGoNextFile();
                            break;
                    }
                    if (gui != null)
                    {
                        // The object is stored under its stroke value and the key is registered.
                        // Hashtable.Add throws on a duplicate key, which ends SetHokey through its
                        // catch block.
                        playbackTable.Add(cfgUsKeybrdCmd.uiStorake , (GUIHotkeyInfo)gui);
                        SetHotkey((Keys)cfgUsKeybrdCmd.uiStorake);
                    }
                }
            }

            arrayList = (ArrayList)cfgKeyboard.cntCategory["3"];

            // A missing category "3" skips this step, and the later init steps still run.
            if (arrayList == null)
                return;

            // From category "3", only PropertyView is put in the playback table; it is reachable
            // in General mode because General falls back to the playback table.
            for (int i = 0; i < arrayList.Count; i++)
            {
                cfgUsKeybrdCmd = (CfgUsKeyboardCommand)arrayList[i];
                if (cfgUsKeybrdCmd.uiStorake != 0)
                {
                    switch (cfgUsKeybrdCmd.uiName)
                    {
                        case (uint)CommandEntity.CommandID.PropertyView:
                            object gui = new PropertyView();
                            playbackTable.Add(cfgUsKeybrdCmd.uiStorake, (GUIHotkeyInfo)gui);
                            SetHotkey((Keys)cfgUsKeybrdCmd.uiStorake);
                            break;
                    }
                }
            }

        }
        /// <summary>
        /// ディクテーション、会議録音ツールバーに記載されていれるボタンに該当する機能
        /// </summary>
        private void DirectRecordingInit()
        {
            // Fills the recording table from category "2"; these commands are found only when Type
            // is DirectRecording.
            ArrayList arrayList = null;
            CfgUsKeyboardCommand cfgUsKeybrdCmd = null;

            cfgKeyboard = UtilDataManager.GetInstance().CfgKeyboard;
            if (cfgKeyboard == null)
                return;

            arrayList = (ArrayList)cfgKeyboard.cntCategory["2"];

            if (arrayList == null)
                return ;

            for (int i = 0;i < arrayList.Count;i++)
            {
                cfgUsKeybrdCmd = (CfgUsKeyboardCommand)arrayList[i];
                if (cfgUsKeybrdCmd.uiStorake != 0)
                {
                    object  gui = null;
                    switch (cfgUsKeybrdCmd.uiName)
                    {
                        case (uint)CommandEntity.CommandID.Record:
                            gui = new Record();
                            break;
                        case (uint)CommandEntity.CommandID.RecordVerbalComment:
                            gui = new RecordVerbalComment();
                            break;
                        case (uint)CommandEntity.CommandID.SwitchPriority:
                            gui = new SwitchPriority();
                            break;
                        case (uint)CommandEntity.CommandID.SwitchDictation:
                            gui = new SwitchDictation();
                            break;
                        case (uint)CommandEntity.CommandID.Switchmode:
                            gui = new Switchmode();
                            break;
                        case (uint)CommandEntity.CommandID.PendingDictation:
                            gui = new PendingDictation();
                            break;
                        case (uint)CommandEntity.CommandID.FinishDictation:
                            gui = new FinishDictation();
                            break;
                        case (uint)CommandEntity.CommandID.ChangeSavingFolder:
                            gui = new ChangeSavingFolder();
                            break;
                        case (uint)CommandEntity.CommandID.SendNotSendDictation:
                            gui = new SendNotSendDictation();
                            break;
                        case (uint)CommandEntity.CommandID.DeleteInstructionComment:
                            gui = new DeleteInstructionComment();
                            break;
                        // Div-Add-Sta
                        case (uint)CommandEntity.CommandID.Undo:
                            gui = new Undo();
                            break;
                        case (uint)CommandEntity.CommandID.Redo:
                            gui = new Redo();
                            break;
                        // Div-Add-End
                        case (uint)CommandEntity.CommandID.CancelDictation:
                            gui = new CancelDictation();
                            break;
                    }
                    // Command IDs with no case above leave gui null and are neither stored nor
                    // registered.
                    if (gui != null)
                    {
                        directRecordingTable.Add(cfgUsKeybrdCmd.uiStorake ,(GUIHotkeyInfo)gui);
                        SetHotkey((Keys)cfgUsKeybrdCmd.uiStorake);
                    }
                }
            }
        }
        /// <summary>
        /// GUIControlDLL内に用意されている汎用的な機能。ControlDLL内のメソッドをそのまま使用
        /// </summary>
        private void GeneralInit()
        {
            // Fills the general table from category "3" with the command IDs handled below;
            // PropertyView from the same category was already placed in the playback table by
            // PlaybackInit.
            cfgKeyboard = UtilDataManager.GetInstance().CfgKeyboard;
            if (cfgKeyboard == null)
                return;

            ArrayList arrayList;
            CfgUsKeyboardCommand cfgUsKeybrdCmd;

            if (cfgKeyboard == null)
                return;

            arrayList = (ArrayList)cfgKeyboard.cntCategory["3"];

            if (arrayList == null)
                return;

            for (int i = 0;i < arrayList.Count;i++)
            {
                cfgUsKeybrdCmd = (CfgUsKeyboardCommand)arrayList[i];
                if (cfgUsKeybrdCmd.uiStorake != 0)
                {
                    object gui = null;
                    switch (cfgUsKeybrdCmd.uiName)
                    {
                        case (uint)CommandEntity.CommandID.NewDictation:
                            gui = new NewDictation();
                            break;
                        case (uint)CommandEntity.CommandID.EditDictation:
                            gui = new EditDictation();
                            break;
                        case (uint)CommandEntity.CommandID.DoRealTimeVoiceRecognition:
                            gui = new DoRealTimeVoiceRecognition();
                            break;
                        case (uint)CommandEntity.CommandID.HotkeysOnOff:
                            gui = new HotkeysOnOff();
                            break;
                        case (uint)CommandEntity.CommandID.DownLoadAll:
                            gui = new DownLoadAll();
                            break;
                        case (uint)CommandEntity.CommandID.StartTranscription:
                            gui = new StartTranscription();
                            break;
                    }


                    // A stroke already added to another table does not collide here, because each
                    // table has its own keys.
                    if (gui != null)
                    {
                        generalTable.Add(cfgUsKeybrdCmd.uiStorake, (GUIHotkeyInfo)gui);
                        SetHotkey((Keys)cfgUsKeybrdCmd.uiStorake);
                    }
                }
            }
        }
        /// <summary>
        /// 音声認識コマンド登録
        /// </summary>
        private void VoiceRecognitionInit()
        {
            // Category "4" keys are registered but get no table entry; presses are handled only by
            // ExcuteHotKey_VR.
            cfgKeyboard = UtilDataManager.GetInstance().CfgKeyboard;
            if (cfgKeyboard == null)
                return;

            ArrayList arrayList;

            arrayList = (ArrayList)cfgKeyboard.cntCategory["4"];

            if (arrayList == null)
            {
                return;
            }
            // foreach casts each element to CfgUsKeyboardCommand, so an element of another type
            // throws and is caught in SetHokey.
            foreach (CfgUsKeyboardCommand cfgUsKeybrdCmd in arrayList)
            {
                if (cfgUsKeybrdCmd.uiStorake != 0)
                {
                    SetHotkey((Keys)cfgUsKeybrdCmd.uiStorake);
                }
            }
        }
        /// <summary>
        /// 文字校正コマンド登録
        /// </summary>
        private void TextCorrectionInit()
        {
            // Category "5" keys are registered but get no table entry; presses are handled only by
            // ExcuteHotKey_VR.
            cfgKeyboard = UtilDataManager.GetInstance().CfgKeyboard;
            if (cfgKeyboard == null)
                return;

            ArrayList arrayList;

            arrayList = (ArrayList)cfgKeyboard.cntCategory["5"];

            if (arrayList == null)
            {
                return;
            }
            foreach (CfgUsKeyboardCommand cfgUsKeybrdCmd in arrayList)
            {
                if (cfgUsKeybrdCmd.uiStorake != 0)
                {
                    SetHotkey((Keys)cfgUsKeybrdCmd.uiStorake);
                }
            }
        }

        /// <summary>
        /// Category "6" keys are registered but get no table entry; presses are handled only by
        /// ExcuteHotKey_VR.
        /// </summary>
        private void DragonCommandsInit()
        {
            cfgKeyboard = UtilDataManager.GetInstance().CfgKeyboard;
            if (cfgKeyboard == null)
                return;

            ArrayList arrayList;

            arrayList = (ArrayList)cfgKeyboard.cntCategory["6"];

            if (arrayList == null)
            {
                return;
            }
            foreach (CfgUsKeyboardCommand cfgUsKeybrdCmd in arrayList)
            {
                if (cfgUsKeybrdCmd.uiStorake != 0)
                {
                    SetHotkey((Keys)cfgUsKeybrdCmd.uiStorake);
                }
            }
        }

        /// <summary>
        /// 指定されたホットキーを登録する
        /// </summary>
        /// <param name="key">登録するキー定義（キー定義クラス）</param>
        private  void SetHotkey( Keys key )
        {

            // Registration happens only when regist is true; otherwise the key exists only in the
            // table.
            if( regist == true)
            {
                utilHotkey.RegisterHotkey( key );
            }
        }
        /// <summary>
        /// 指定されたホットキーを破棄する
        /// </summary>
        /// <param name="key">破棄するキー定義（キー定義クラス）</param>
        private void DeleteHotkey( Keys key )
        {
            // Unregisters a single key, again only when regist is true.
            if( regist == true)
            {
                utilHotkey.UnregisterHotkey( key );
            }

        }
        #endregion メソッド
    }
    /// <summary>
    /// 全てのコマンドの実行を行うクラス
    /// </summary>
    public class GUIHotkeyInfo
    {
        /// <summary>
        /// 登録したホットキーを実行するクラスのタイプ(ホットキーのタイプを定義)
        /// </summary>
        public enum HotkeyType
        {
            /// <summary>
            /// Selects the lookup path in GUIHotkeys; None matches no table, so ExcuteHotKey
            /// returns false for every key.
            /// </summary>
            None = 0,
            PlaybackControl = 1,
            DirectRecording = 2,
            General = 3,
            VoiceRecognition = 4
        }
        #region   メンバ変数

        /// <summary>
        /// ExcuteHotKey sets these fields before each process call; a subclass that uses a field
        /// left null throws NullReferenceException.
        /// </summary>
        private FileEventOperation fileeventOperation;
        private EditEventOperation editeventOperation;
        private ViewEventOperation vieweventOperation;
        private DeviceEventOperation deviceeventOperation;
        private PlayButtonEventOperation playButtonEventOperation;
        #endregion
        #region プロパティ

        /// <summary>
        /// FileEventOperation 
        /// </summary>
        public FileEventOperation fileEventOperation
        {
            get
            {
                return fileeventOperation;
            }
            set
            {
                fileeventOperation = value;
            }
        }
        /// <summary>
        /// EditEventOperation 
        /// </summary>
        public EditEventOperation editEventOperation
        {
            get
            {
                return editeventOperation;
            }
            set
            {
                editeventOperation = value;
            }
        }

        /// <summary>
        /// ViewEventOperation 
        /// </summary>
        public ViewEventOperation viewEventOperation
        {
            get
            {
                return vieweventOperation;
            }
            set
            {
                vieweventOperation = value;
            }
        }

        /// <summary>
        /// DeviceEventOperation
        /// </summary>
        public DeviceEventOperation deviceEventOperation
        {
            get
            {
                return deviceeventOperation;
            }
            set
            {
                deviceeventOperation = value;
            }
        }

        /// <summary>
        /// PlayButtonEventOperation
        /// </summary>
        public PlayButtonEventOperation PlaybuttonOperation
        {
            get
            {
                return playButtonEventOperation;
            }
            set
            {
                playButtonEventOperation = value;
            }
        }



        #endregion
        #region メソッド

        /// <summary>
        /// コマンドの実行を行う
        /// </summary>
        public virtual void process()
        {
        }



        #endregion
    }
    /// <summary>
    /// 新規ディクテーションの実行メソッド（未実装）
    /// </summary>
    public class NewDictation : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
        }
        #endregion
    }

    /// <summary>
    /// ディクテーション修正の実行メソッド（未実装）
    /// </summary>
    public class EditDictation : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override  void process()
        {
        }
        #endregion
    }

    /// <summary>
    /// 音声認識編集の実行メソッド
    /// </summary>
    public class DoRealTimeVoiceRecognition : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
        }
        #endregion
    }

    /// <summary>
    /// ディクテーション情報の実行メソッド
    /// </summary>
    public class PropertyView : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Calls InformationButtonDown and then InformationButtonUp(false), the same
            // down-then-up pair as pressing the information button.
            PlaybuttonOperation.ButtonInterface.InformationButtonDown();
            PlaybuttonOperation.ButtonInterface.InformationButtonUp(false);
        }
        #endregion
    }

    /// <summary>
    /// ホットキーの有効か無効かを判別する実行メソッド（未実装）
    /// </summary>
    public class HotkeysOnOff : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
        }
        #endregion
    }

    /// <summary>
    /// 全てのディクテーションファイルのダウンロードの実行メソッド
    /// </summary>
    public class DownLoadAll : GUIHotkeyInfo 
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Calls DownloadAll with a null argument.
            deviceEventOperation.DownloadAll(null);
        }
        #endregion
    }


    /// <summary>
    /// トランスクリプション開始メソッド
    /// </summary>
    public class StartTranscription : GUIHotkeyInfo 
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Passes true as selectSpeaker to StartTranscribeOrCorrection.
            fileEventOperation.StartTranscribeOrCorrection(true);  
        }
        #endregion
    }

    /// <summary>
    ///  ディクテーション、会議録音ツールバーに記載されていれるボタンに該当する機能
    /// </summary>
    public class Record :GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Runs the play-button operation's Record method, as the toolbar record button does.
            PlaybuttonOperation.Record();
        }
        #endregion
    }
    /// <summary>
    /// ﾃﾞｨｸﾃｰｼｮﾝ、会議録音ﾂｰﾙﾊﾞｰに記載されているﾎﾞﾀﾝに該当する機能
    /// </summary>
    public class RecordVerbalComment : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Runs RecordVerbalCooment on the play-button operation.
            PlaybuttonOperation.RecordVerbalCooment();
        }
        #endregion
    }


    /// <summary>
    /// ﾃﾞｨｸﾃｰｼｮﾝ、会議録音ﾂｰﾙﾊﾞｰに記載されているﾎﾞﾀﾝに該当する機能
    /// </summary>
    public class RecordVerbalCommentAccelerator : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Works as a toggle: it starts a verbal comment from the menu when none is being
            // recorded, and otherwise stops the recording.
            if (!PlaybuttonOperation.IsStartVerbalComment)
            {
                PlaybuttonOperation.RecordVerbalCoomentMenu();
            }
            else
            {
                PlaybuttonOperation.Stop();
            }
        }
        #endregion
    }
    /// <summary>
    /// ﾃﾞｨｸﾃｰｼｮﾝ、会議録音ﾂｰﾙﾊﾞｰに記載されているﾎﾞﾀﾝに該当する機能
    /// </summary>
    public class SwitchPriority : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Runs SwitchPriority on the play-button operation.
            PlaybuttonOperation.SwitchPriority();
        }
    }
    #endregion
    /// <summary>
    /// ﾃﾞｨｸﾃｰｼｮﾝ、会議録音ﾂｰﾙﾊﾞｰに記載されているﾎﾞﾀﾝに該当する機能
    /// </summary>
    public class SwitchDictation : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Switches between conference and dictation recording through the play-button
            // operation.
            PlaybuttonOperation.SwitchConferenceAndDictation();
        }
        #endregion
    }
    /// <summary>
    ///ﾃﾞｨｸﾃｰｼｮﾝ、会議録音ﾂｰﾙﾊﾞｰに記載されているﾎﾞﾀﾝに該当する機能
    /// </summary>
    public class Switchmode : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Switches between insert and overwrite recording through the play-button operation.
            PlaybuttonOperation.SwitchInsertAndOverWrite();
        }
        #endregion
    }
    /// <summary>
    ///ﾃﾞｨｸﾃｰｼｮﾝ、会議録音ﾂｰﾙﾊﾞｰに記載されているﾎﾞﾀﾝに該当する機能
    /// </summary>
    public class PendingDictation : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Runs PendingDictation on the play-button operation.
            PlaybuttonOperation.PendingDictation();
        }
        #endregion
    }
    /// <summary>
    ///ﾃﾞｨｸﾃｰｼｮﾝ、会議録音ﾂｰﾙﾊﾞｰに記載されているﾎﾞﾀﾝに該当する機能
    /// </summary>
    public class FinishDictation : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Runs FinishDictation on the play-button operation.
            PlaybuttonOperation.FinishDictation();
        }
        #endregion
    }
    /// <summary>
    ///ﾃﾞｨｸﾃｰｼｮﾝ、会議録音ﾂｰﾙﾊﾞｰに記載されているﾎﾞﾀﾝに該当する機能
    /// </summary>
    public class CancelDictation : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Runs CancelDictation on the play-button operation.
            PlaybuttonOperation.CancelDictation();
        }
        #endregion
    }
    /// <summary>
    ///ﾃﾞｨｸﾃｰｼｮﾝ、会議録音ﾂｰﾙﾊﾞｰに記載されているﾎﾞﾀﾝに該当する機能
    /// </summary>
    public class ChangeSavingFolder : GUIHotkeyInfo
    {
        #region メソッド
        /// <summary>
        /// 実行
        /// </summary>
        public override void process()
        {
            // Runs the hotkey version of the change-saving-folder action on the play-button
            // operation.
            PlaybuttonOperation.HotkeyChangeSavingFolder();
        }
        #endregion
    }


}
