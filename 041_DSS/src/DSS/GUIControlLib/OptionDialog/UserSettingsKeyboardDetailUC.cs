/*
 * Provides the keyboard-shortcut page of the user settings dialog. On it, each command in a
 * category can be given a key, have its key cleared, or be reset to a default combination.
 * LoadOptions reads the stored configuration into _hstCategoryCommand, a table from localized
 * category name to a list of command entries, and fills the category combo. Choosing a category
 * rebuilds the list view from that same table. Key presses in the new-key box are screened by
 * HotkeyCheck, and Assign, Remove and Reset All edit the shared command entries in place before
 * calling ApplySetting. WriteBackOptions maps display names back to numeric category keys, keeps
 * the categories that suit the current profile, stores them, and clears matching button functions
 * in the default DV device profile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using DSS.UtilityLib;
using Label = System.Windows.Forms.Label;


namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Settings detail page derived from SettingDetailUC. It overrides the base members for
    /// loading, checking, saving and per-profile setup, and shows or hides the return link button.
    /// </summary>
    public class UserSettingsKeyboardDetailUC : SettingDetailUC
    {
        /// <summary>
        /// Command codes stored in each entry's uiName. The hundreds digit matches the numeric
        /// category key that SetDefault files the command under: 1xx playback is "1", 2xx record is
        /// "2", 3xx report window is "3", 4xx dictation is "4", 5xx document is "5" and 6xx user
        /// commands is "6". For example, SpeedUp 113 is filed under "1". Written in decimal, the
        /// value is also the key into _hstCommand, so 113 is looked up as "113".
        /// </summary>
        public enum KeyboardCommand
        {
            /// <summary>
            /// Zero also means no key when stored in uiStorake; SetDefault never uses it as a
            /// uiName.
            /// </summary>
            None =0,
            PlayStop = 101,
            Stop = 102,
            FastForward = 103,
            Rewind = 104,
            NextIndexMark = 105,
            PreviousIndexMark = 106,
            NextVerbalComment = 107,
            PreviousVerbalComment = 108,
            JumpToTop = 109,
            JumpToEnd = 110,
            VolumeUp = 111,
            VolumeDown = 112,
            SpeedUp = 113,
            SpeedDown = 114,
            ToneUp = 115,
            ToneDown = 116,
            NoiseCancellationLevel = 117,
            InsertIndexMark = 118,
            DeleteIndexMark = 119,
            DictationInstructionCommentMode = 120,
            SwitchPlaybackViewMode= 121,
            SwitchRemainLengthIndication = 122,
            BackToTheMainWindow = 123,
            Finished = 124,
            Pending = 125,
            GoNextFile = 126,
            FinishedAndGoNextFile = 127,
            PendingAndGoNextFile = 128,
            Record = 201,
            RecordVerbalComment = 202,
            SwitchBetweenHighAndNormalPriority = 203,
            SwitchBetweenConferenceAndDictation = 204,
            SwitchBetweenInsertAndOverwriteMode = 205,
            PendingDictation = 206,
            FinishDictation = 207,
            ChangeSavingFolder = 208,
            SendNotsendFinishedDictation = 209,
            DeleteInstructionComment = 210,
            Undo = 211,
            Redo = 212,
            Cancel = 213,

            NewDictation = 301,
            EditDictation = 302,
            DoRealTimeVoiceRecognition = 303,
            PropertyView = 304,
            HotkeysOnOff = 305,
            DownlowdAll = 306,
            StartTranscription = 307,
            ShowSearchDialog = 308,
            
            SendForCorrection = 401,
            ShowCorrectionDialog = 402,
            ShowSpellDialog = 403,
            TrainWord = 404,
            AddNewWord = 405,
            StartDragonAudioSetupWizard = 406,
            /// <summary>
            /// Dictation's clipboard copy has its own code, separate from the document category's
            /// CopyToClipboard_TC.
            /// </summary>
            CopyToClipboard_VR = 407,
            CreateNewCommand = 408,
            SwitchToNormalMode = 409,
            SwitchToDictationMode = 410,
            SwitchToCommandMode = 411,
            SwitchToNumbersMode = 412,
            SwitchToSpellMode = 413,
            NextField = 414,
            PreviousField = 415,
            ClearFieldDelimiters = 416,
            CapitalizeWord = 417,
            CompoundWords = 418,
            MicrophoneSleepOn = 419,
            SelectNextWord = 420, 
            SelectPreviousWord = 421,
            MoveCursorBackward = 422,
            MoveCursorForward = 423,
            Cut = 424,
            Copy = 425,
            Paste = 426,
            Template = 427,

            Save = 501,
            Print = 502,
            PrintPreview = 503,
            CopyToClipboard_TC = 504,

            /// <summary>
            /// Ten user command slots, which SetDefault binds to Ctrl+F1 through Ctrl+F10 for
            /// author profiles only.
            /// </summary>
            UserCommand1 = 601,
            UserCommand2 = 602,
            UserCommand3 = 603,
            UserCommand4 = 604,
            UserCommand5 = 605,
            UserCommand6 = 606,
            UserCommand7 = 607,
            UserCommand8 = 608,
            UserCommand9 = 609,
            UserCommand10 = 610
        }
        //------------------------------------------------------------
        // Private Members Definition
        //------------------------------------------------------------
        OptionManagement.CfgUsKeyboard _objCfgUsKeybord;
        /// <summary>
        /// Key values that may never be assigned. The list is built once from the constructor by
        /// CreateInherenceKeyList and searched by HotkeyCheck.
        /// </summary>
        List<int> _lstInherenceKeyList;
        /// <summary>
        /// Maps a localized category name to an ArrayList of CfgUsKeyboardCommand entries. The list
        /// view, the key search and every edit method work on these same entry objects, so changing
        /// one here is exactly what WriteBackOptions later saves.
        /// </summary>
        Hashtable _hstCategoryCommand = new Hashtable();
        /// <summary>
        /// Maps a command code as a decimal string, such as "113", to its localized command name. A
        /// lookup that misses either skips the list row or falls back to the undefined-command
        /// text.
        /// </summary>
        Hashtable _hstCommand = new Hashtable();
        /// <summary>
        /// Maps a numeric category key string to the display name used as the key of
        /// _hstCategoryCommand. It holds "1" to "6", plus any unknown keys met while loading.
        /// </summary>
        Hashtable _hstCategory = new Hashtable();
        /// <summary>
        /// Helper used only inside HotkeyCheck, to try whether a combination can be registered.
        /// </summary>
        Hotkey hotkey = new Hotkey();

        /// <summary>
        /// Display order of the playback commands for transcriptionist profiles. SortCommands keeps
        /// only the commands named here, in this order, so a playback command missing from this
        /// array gets no row for those profiles.
        /// </summary>
        private KeyboardCommand[] transcriptionistPlaybackOrder = new KeyboardCommand[] {
                KeyboardCommand.PlayStop,
                KeyboardCommand.Stop,
                KeyboardCommand.FastForward,
                KeyboardCommand.Rewind,
                KeyboardCommand.NextIndexMark,
                KeyboardCommand.PreviousIndexMark,
                KeyboardCommand.NextVerbalComment,
                KeyboardCommand.PreviousVerbalComment,
                KeyboardCommand.JumpToTop,
                KeyboardCommand.JumpToEnd,
                KeyboardCommand.VolumeUp,
                KeyboardCommand.VolumeDown,
                KeyboardCommand.SpeedUp,
                KeyboardCommand.SpeedDown,
                KeyboardCommand.ToneUp,
                KeyboardCommand.ToneDown,
                KeyboardCommand.NoiseCancellationLevel,
                KeyboardCommand.InsertIndexMark,
                KeyboardCommand.DeleteIndexMark,
                KeyboardCommand.DictationInstructionCommentMode,
                KeyboardCommand.SwitchPlaybackViewMode,
                KeyboardCommand.SwitchRemainLengthIndication,
                KeyboardCommand.Finished,
                KeyboardCommand.Pending,
                KeyboardCommand.GoNextFile,
                KeyboardCommand.FinishedAndGoNextFile,
                KeyboardCommand.PendingAndGoNextFile,
                KeyboardCommand.BackToTheMainWindow
        };
        /// <summary>
        /// First of the four order arrays for the list view groups of the dictation category. Every
        /// command that SetDefault puts into that category appears in exactly one of the four
        /// arrays.
        /// </summary>
        private KeyboardCommand[] dragonWindowGroupOrder = new KeyboardCommand[] {
                KeyboardCommand.ShowCorrectionDialog,
                KeyboardCommand.ShowSpellDialog,
                KeyboardCommand.TrainWord,
                KeyboardCommand.AddNewWord,
                KeyboardCommand.StartDragonAudioSetupWizard,
                KeyboardCommand.CreateNewCommand
        };
        private KeyboardCommand[] vrModeGroupOrder = new KeyboardCommand[] {
                KeyboardCommand.SwitchToNormalMode,
                KeyboardCommand.SwitchToDictationMode,
                KeyboardCommand.SwitchToCommandMode,
                KeyboardCommand.SwitchToNumbersMode,
                KeyboardCommand.SwitchToSpellMode
        };
        private KeyboardCommand[] navigationGroupOrder = new KeyboardCommand[] {
                KeyboardCommand.NextField,
                KeyboardCommand.PreviousField,
                KeyboardCommand.ClearFieldDelimiters
        };
        /// <summary>
        /// The correction group also carries SendForCorrection and Template, listed after the word,
        /// clipboard and microphone commands.
        /// </summary>
        private KeyboardCommand[] dictationCorrectionGroupOrder = new KeyboardCommand[] {
                KeyboardCommand.CapitalizeWord,
                KeyboardCommand.CompoundWords,
                KeyboardCommand.CopyToClipboard_VR,
                KeyboardCommand.MicrophoneSleepOn,
                KeyboardCommand.SendForCorrection,
                KeyboardCommand.Template
        };

        /// <summary>
        /// CreateInherenceKeyList runs here so that the forbidden list exists before any
        /// HotkeyCheck call. The three controls are added only after InitializeComponent, because
        /// that method assigns a new ExecudeControls list and would drop anything added earlier.
        /// </summary>
        public UserSettingsKeyboardDetailUC()
        {
            InitializeComponent();
            CreateInherenceKeyList();

            grpKeyboard.ExecudeControls.Add(this.cboCategory);
            grpKeyboard.ExecudeControls.Add(this.lvwCommandDirectRecording);
            grpKeyboard.ExecudeControls.Add(this.btnReturn);
        }

        #region Initialize users controls
        /// <summary>
        /// Sets the localized texts, moves the remove button, widens the information label and adds
        /// the two list view columns. SetEachProfileSettings calls it.
        /// </summary>
        private void SetControls()
        {
            lblKeyBoardInformation.Text =           Glossary.GetString(StringId.MsgUsKeyboard1);
            lblCategory.Text =                      Glossary.GetString(StringId.Category);
            lblNewKey.Text =                        Glossary.GetString(StringId.NewKey);
            btnAssign.Text =                        Glossary.GetString(StringId.ShortcutAssignment);
            btnRemove.Text =                        Glossary.GetStringTrimAccesskey(StringId.ShortcutRemove);
            btnResetAll.Text =                      Glossary.GetString(StringId.ShortcutResetAll);
            lblCurrentKey.Text =                    Glossary.GetString(StringId.CurrentKey);
            grpKeyboard.Text =                      Glossary.GetString(StringId.UsKeyboardCommand);
            lblDetailDescription.Text =             Glossary.GetString(StringId.UsKeyboardDescription);
            
            // Keeps the remove button's original X, so the label can later be widened by exactly
            // the distance the button moves.
            int LocationOffset = btnRemove.Location.X;
            
            // Places the remove button 7 pixels left of Reset All and gives it the same height.
            // With the designer values, Reset All is at X 480 and the remove button is 78 wide at
            // X 336. The new X is 480 - 85 = 395, a shift of 59, so lblInformation grows from 293
            // to 352 pixels wide.
            btnRemove.Location = new Point(btnResetAll.Location.X - (btnRemove.Size.Width+7), btnRemove.Location.Y);
            btnRemove.Size = new Size(btnRemove.Size.Width, btnResetAll.Size.Height);
            
            LocationOffset = btnRemove.Location.X - LocationOffset;
            lblInformation.Size = new Size(lblInformation.Size.Width + LocationOffset, lblInformation.Size.Height);
            
            lblInformation.Text = Glossary.GetString(StringId.Information_ProhibitChangingSomeShortcuts);
            // Starts hidden; LoadListView shows it only while the user command category is
            // selected.
            lblInformation.Visible = false;

            btnReturn.Image = Accessor.GetImage("DM_TM_BackToOriginalPage");

            // Splits the list width minus 22 pixels into three quarters for the command name and
            // one quarter for the key. With the designer width of 520, integer division gives (520
            // - 22) / 4 = 124, so the columns are 372 and 124 pixels wide.
            lvwCommandDirectRecording.Columns.Add(Glossary.GetString(StringId.CommandProcess), ((lvwCommandDirectRecording.Width - 22) / 4) * 3, HorizontalAlignment.Left);
            lvwCommandDirectRecording.Columns.Add(Glossary.GetString(StringId.ShortcutKey), ((lvwCommandDirectRecording.Width - 22) / 4), HorizontalAlignment.Left);
        }

        /// <summary>
        /// Rebuilds both name tables from the glossary in the current language. Codes 601 to 610
        /// get no entry here. As a result, the list view skips their rows, and SerchCommand reports
        /// a key bound to one of them as an undefined command.
        /// </summary>
        private void CreateCommandHashtable()
        {
            // Clearing first lets the Add calls run again on a later profile setup, because
            // Hashtable.Add throws on a duplicate key.
            _hstCommand.Clear();

            _hstCommand.Add("101", Glossary.GetString(StringId.PlayStop));
            _hstCommand.Add("102", Glossary.GetString(StringId.StopWithoutPlayStop));
            _hstCommand.Add("103", Glossary.GetString(StringId.FastForward));
            _hstCommand.Add("104", Glossary.GetString(StringId.Rewind));
            _hstCommand.Add("105", Glossary.GetString(StringId.NextIndexMark));
            _hstCommand.Add("106", Glossary.GetString(StringId.PreviousIndexMark));
            _hstCommand.Add("107", Glossary.GetString(StringId.NextVerbalComment));
            _hstCommand.Add("108", Glossary.GetString(StringId.PreviousVerbalComment));
            _hstCommand.Add("109", Glossary.GetString(StringId.JumpToTop));
            _hstCommand.Add("110", Glossary.GetString(StringId.JumpToEnd));
            _hstCommand.Add("111", Glossary.GetString(StringId.VolumeUp));
            _hstCommand.Add("112", Glossary.GetString(StringId.VolumeDown));
            _hstCommand.Add("113", Glossary.GetString(StringId.SpeedUp));
            _hstCommand.Add("114", Glossary.GetString(StringId.SpeedDown));
            _hstCommand.Add("115", Glossary.GetString(StringId.ToneUp));
            _hstCommand.Add("116", Glossary.GetString(StringId.ToneDown));
            _hstCommand.Add("117", Glossary.GetString(StringId.NoiseCancellationLevel));
            _hstCommand.Add("118", Glossary.GetString(StringId.InsertIndexMark));
            _hstCommand.Add("119", Glossary.GetString(StringId.DeleteIndexMark));
            _hstCommand.Add("120", Glossary.GetString(StringId.DictationInstructionCommentMode));
            _hstCommand.Add("121", Glossary.GetString(StringId.SwitchPlaybackViewMode));
            _hstCommand.Add("122", Glossary.GetString(StringId.SwitchRemainLengthIndication));
            _hstCommand.Add("123", Glossary.GetString(StringId.BackToTheMainWindow));
            _hstCommand.Add("124", Glossary.GetString(StringId.Finished));
            _hstCommand.Add("125", Glossary.GetString(StringId.Pending));
            _hstCommand.Add("126", Glossary.GetString(StringId.GoToTheNextFile));
            _hstCommand.Add("127", Glossary.GetString(StringId.FinishedAndGoNextFile));
            _hstCommand.Add("128", Glossary.GetString(StringId.PendingAndGoNextFile));

            _hstCommand.Add("201", Glossary.GetString(StringId.DictationRecord));
            _hstCommand.Add("202", Glossary.GetString(StringId.RecordVerbalComment));
            _hstCommand.Add("203", Glossary.GetString(StringId.SwitchPriority));
            _hstCommand.Add("204", Glossary.GetString(StringId.SwitchRecordingMode));
            _hstCommand.Add("205", Glossary.GetString(StringId.SwitchInsertMode));
            _hstCommand.Add("206", Glossary.GetString(StringId.PendingDictation));
            _hstCommand.Add("207", Glossary.GetString(StringId.FinishDictation));
            _hstCommand.Add("208", Glossary.GetString(StringId.ModifyRegistrationFolder));
            _hstCommand.Add("209", Glossary.GetString(StringId.SendFinishedDictation));
            _hstCommand.Add("210", Glossary.GetString(StringId.DeleteInstructionComment));
            _hstCommand.Add("211", Glossary.GetString(StringId.Undo));
            _hstCommand.Add("212", Glossary.GetString(StringId.Redo));
            _hstCommand.Add("213", Glossary.GetString(StringId.Cancel));

            _hstCommand.Add("301", Glossary.GetString(StringId.NewDictation));
            _hstCommand.Add("302", Glossary.GetString(StringId.EditDictation));
            // Some names go through GetStringTrimAccesskey instead of GetString. The resulting
            // text is what the list shows and what ModifyKey compares against.
            _hstCommand.Add("303", Glossary.GetStringTrimAccesskey(StringId.RealtimeRecognition));
            _hstCommand.Add("304", Glossary.GetString(StringId.PropertyView));
            _hstCommand.Add("305", Glossary.GetString(StringId.HotkeysOnOff));
            _hstCommand.Add("306", Glossary.GetString(StringId.Download));
            _hstCommand.Add("307", Glossary.GetStringTrimAccesskey(StringId.StartTranscription));
            _hstCommand.Add("308", Glossary.GetString(StringId.ShowSearchDialog));

            _hstCommand.Add("401", Glossary.GetString(StringId.SendForCorrection));
            _hstCommand.Add("402", Glossary.GetString(StringId.CorrectionDialog));
            _hstCommand.Add("403", Glossary.GetString(StringId.SpellingandGrammarDialog));
            _hstCommand.Add("404", Glossary.GetString(StringId.TrainDragonWord));
            _hstCommand.Add("405", Glossary.GetString(StringId.AddNewWordsToVRProfile));
            _hstCommand.Add("406", Glossary.GetString(StringId.StartDragonAudioSetupWizard));
            _hstCommand.Add("407", Glossary.GetStringTrimAccesskey(StringId.CopyToClipboard_VR));
            _hstCommand.Add("408", Glossary.GetStringTrimAccesskey(StringId.CreateNewCommand));
            _hstCommand.Add("409", Glossary.GetStringTrimAccesskey(StringId.SwitchToNormalMode));
            _hstCommand.Add("410", Glossary.GetStringTrimAccesskey(StringId.SwitchToDictationMode));
            _hstCommand.Add("411", Glossary.GetStringTrimAccesskey(StringId.SwitchToCommandMode));
            _hstCommand.Add("412", Glossary.GetStringTrimAccesskey(StringId.SwitchToNumbersMode));
            _hstCommand.Add("413", Glossary.GetStringTrimAccesskey(StringId.SwitchToSpellMode));
            _hstCommand.Add("414", Glossary.GetStringTrimAccesskey(StringId.NextField));
            _hstCommand.Add("415", Glossary.GetStringTrimAccesskey(StringId.PreviousField));
            _hstCommand.Add("416", Glossary.GetStringTrimAccesskey(StringId.ClearFieldDelimiters));
            _hstCommand.Add("417", Glossary.GetStringTrimAccesskey(StringId.CapitalizeWord));
            _hstCommand.Add("418", Glossary.GetStringTrimAccesskey(StringId.CompoundWords));
            _hstCommand.Add("419", Glossary.GetStringTrimAccesskey(StringId.MicrophoneSleepOn));
            _hstCommand.Add("420", Glossary.GetStringTrimAccesskey(StringId.SelectNextWord));
            _hstCommand.Add("421", Glossary.GetStringTrimAccesskey(StringId.SelectPreviousWord));
            _hstCommand.Add("422", Glossary.GetStringTrimAccesskey(StringId.MoveCursorBackward));
            _hstCommand.Add("423", Glossary.GetStringTrimAccesskey(StringId.MoveCursorForward));
            _hstCommand.Add("424", Glossary.GetStringTrimAccesskey(StringId.Cut));
            _hstCommand.Add("425", Glossary.GetStringTrimAccesskey(StringId.Copy));
            _hstCommand.Add("426", Glossary.GetStringTrimAccesskey(StringId.Paste));
            _hstCommand.Add("427", Glossary.GetStringTrimAccesskey(StringId.Template));

            _hstCommand.Add("501", Glossary.GetStringTrimAccesskey(StringId.Save));
            _hstCommand.Add("502", Glossary.GetStringTrimAccesskey(StringId.Print));
            _hstCommand.Add("503", Glossary.GetStringTrimAccesskey(StringId.PrintPreview));
            _hstCommand.Add("504", Glossary.GetStringTrimAccesskey(StringId.CopyToClipboard));


            // Clearing here also drops any "Unkown-" categories that an earlier LoadOptions added.
            _hstCategory.Clear();
            _hstCategory.Add("1", Glossary.GetString(StringId.ReportPlayBackOrder));
            _hstCategory.Add("2", Glossary.GetString(StringId.Record));
            _hstCategory.Add("3", Glossary.GetString(StringId.ReportWindow));
            _hstCategory.Add("4", Glossary.GetString(StringId.Dictation));
            _hstCategory.Add("5", Glossary.GetString(StringId.Document));
            _hstCategory.Add("6", Glossary.GetString(StringId.USKeyboardCommandTitle));
        }

        /// <summary>
        /// 禁止キーを登録する。
        /// </summary>
        private void CreateInherenceKeyList()
        {
            _lstInherenceKeyList = new List<int>();

            _lstInherenceKeyList.Clear();
            // Each entry is a full key value including modifier bits, and HotkeyCheck rejects only
            // exact matches. So Ctrl+C is refused while Ctrl+Shift+C passes this list.
            _lstInherenceKeyList.Add((int)(Keys.C | Keys.Control));
            _lstInherenceKeyList.Add((int)(Keys.X | Keys.Control));
            _lstInherenceKeyList.Add((int)(Keys.V | Keys.Control));
            _lstInherenceKeyList.Add((int)(Keys.D | Keys.Control));
            _lstInherenceKeyList.Add((int)(Keys.A | Keys.Control));
            _lstInherenceKeyList.Add((int)(Keys.W | Keys.Control));
            _lstInherenceKeyList.Add((int)(Keys.M | Keys.Control));
            _lstInherenceKeyList.Add((int)(Keys.S | Keys.Shift | Keys.Control));
            _lstInherenceKeyList.Add((int)(Keys.J | Keys.Shift | Keys.Control));
            _lstInherenceKeyList.Add((int)(Keys.E | Keys.Shift | Keys.Control));
            _lstInherenceKeyList.Add((int)(Keys.D | Keys.Shift | Keys.Control));

            // These plain values are the key codes named in their comments. Delete is listed both
            // alone and with Shift.
            _lstInherenceKeyList.Add(46);/* Del */
            _lstInherenceKeyList.Add((int)(Keys.Delete | Keys.Shift));
            _lstInherenceKeyList.Add(112);/* F1 */
            _lstInherenceKeyList.Add(113);/* F2 */
            _lstInherenceKeyList.Add(116);/* F5 */
            _lstInherenceKeyList.Add(117);/* F6 */
            // Alt+F4 and Shift+F10 are refused only as combinations; F4 or F10 pressed alone
            // passes this list.
            _lstInherenceKeyList.Add((int)(Keys.F4 | Keys.Alt));
            _lstInherenceKeyList.Add((int)(Keys.F10 | Keys.Shift));
        }
        
        /// <summary>
        /// Shows the return button, which the designer creates hidden.
        /// </summary>
        public override void ShowLinkReturnButton()
        {
            this.btnReturn.Show();
        }

        public override void HideLinkReturnButton()
        {
            this.btnReturn.Hide();
        }

        #endregion 

        /// <summary>
        /// ユーザ設定画面の保存処理
        /// </summary>
        public override bool WriteBackOptions()
        {
            // Stays false when no configuration was loaded or when the base save fails, and
            // nothing below runs in either case.
            bool blnResult = false;

            if (null != this._objCfgUsKeybord)
            {
                // The base save has to succeed before the keyboard table is rebuilt and stored.
                blnResult = base.WriteBackOptions();
                if (true == blnResult)
                {
                    // Only the categories that apply to the current profile are written. For
                    // authors these are 2, 4 and 6. For transcriptionists this is 5. Categories 1
                    // and 3, and any other key, are always written. The lists are looked up by
                    // localized display name, and a category with no list in the loaded
                    // settings is skipped.
                    Hashtable hstWorkCommadCategory = new Hashtable();

                    foreach (DictionaryEntry entry in this._hstCategory)
                    {
                        // The ArrayList is found by taking the display name that _hstCategory
                        // gives for the numeric key. An "Unkown-" category added during loading is
                        // found the same way.
                        if (this._hstCategoryCommand[entry.Value.ToString()] == null)
                        {
                            continue;
                        }
                        switch(entry.Key.ToString())
                        {
                            case "2": //録音
                            case "4": //作文
                            case "6": //キーボードコマンド
                                if (OptionBaseForm.ProfileType.Author == Profile ||
                                    OptionBaseForm.ProfileType.AuthorGroup == Profile)
                                {
                                    hstWorkCommadCategory[entry.Key.ToString()] = this._hstCategoryCommand[entry.Value.ToString()];
                                }
                                continue;
                            case "5": //文書
                                if (OptionBaseForm.ProfileType.Transcriptionist == Profile ||
                                    OptionBaseForm.ProfileType.TranscriptionistGroup == Profile)
                                {
                                    hstWorkCommadCategory[entry.Key.ToString()] = this._hstCategoryCommand[entry.Value.ToString()];
                                }
                                continue;
                            case "1": //再生
                            case "3": //共通ウィンドウ
                            default:
                                hstWorkCommadCategory[entry.Key.ToString()] = this._hstCategoryCommand[entry.Value.ToString()];
                                continue;
                        }
                    }

                    // Replaces the configuration's category table with the rebuilt one, keyed
                    // again by numeric strings such as "2". The result of storing it decides
                    // whether the DV update runs.
                    this._objCfgUsKeybord.cntCategory = hstWorkCommadCategory;
                    blnResult = (CacheOptionManager.SetCfgUsKeyboard(this._objCfgUsKeybord) == OptionManagement.Return.Success);
                }

                //DVの応答不要キー情報更新
                if (true == blnResult)
                {
                    OptionManagement.CfgDvDevice objCfgDvDevice;
                    // Device settings come from the profile named by the localized
                    // DVProfileDefault text. If that lookup fails or yields null, the DV step is
                    // skipped and the keyboard save result is returned.
                    if (CacheOptionManager.GetCfgDvDevice(Glossary.GetString(StringId.DVProfileDefault), out objCfgDvDevice) == OptionManagement.Return.Success)
                    {
                        if (objCfgDvDevice != null)
                        {
                            OptionManagement.CfgDvBtnCommand objMainWindow =
                                        new OptionManagement.CfgDvBtnCommand();
                            OptionManagement.CfgDvBtnCommand objDirectRecordingWindow =
                                        new OptionManagement.CfgDvBtnCommand();
                            OptionManagement.CfgDvElmtButtonFunction objCfgDvElmtButtonFunction = null;

                            string strWorkKey = null;

                            ArrayList CommandsList = new ArrayList();

                            // Takes the first element whose exact type is CfgDvElmtButtonFunction
                            // and remembers its key, so the edited element can be put back under
                            // the same key.
                            foreach (DictionaryEntry entry in objCfgDvDevice.hstElementList)
                            {

                                if (entry.Value.GetType() == typeof(OptionManagement.CfgDvElmtButtonFunction))
                                {
                                    objCfgDvElmtButtonFunction =
                                        (OptionManagement.CfgDvElmtButtonFunction)entry.Value;
                                    strWorkKey = entry.Key.ToString();
                                    break;
                                }
                            }

                            // Gathers the commands of every saved category into one list, skipping
                            // any value that is not an ArrayList.
                            foreach (DictionaryEntry entry in this._objCfgUsKeybord.cntCategory)
                            {
                                if (entry.Value != null && entry.Value.GetType() == typeof(ArrayList))
                                {
                                    CommandsList.AddRange((ArrayList)entry.Value);
                                }
                            }

                            objMainWindow = objCfgDvElmtButtonFunction.clsMainWindow;
                            objDirectRecordingWindow = objCfgDvElmtButtonFunction.clsDirectRecordingWindow;
                            Hashtable hstElementList;
                            foreach (OptionManagement.CfgUsKeyboardCommand objCfgUsKeyboardCommand in CommandsList)
                            {
                                // Considers only commands left without a key. If such a command's
                                // code sits in button slot F1, F2 or F3 of the main window or the
                                // direct recording window, that slot is set to 0. The else-if
                                // chain clears at most one slot per command and checks the main
                                // window first. For example, unassigned command 101 with main
                                // window uiF2 equal to 101 clears uiF2.
                                if (objCfgUsKeyboardCommand.uiStorake == 0)
                                {
                                    if (objCfgUsKeyboardCommand.uiName ==
                                        objCfgDvElmtButtonFunction.clsMainWindow.uiF1)
                                    {
                                        objMainWindow.uiF1 = 0;
                                    }
                                    else if (objCfgUsKeyboardCommand.uiName ==
                                        objCfgDvElmtButtonFunction.clsMainWindow.uiF2)
                                    {
                                        objMainWindow.uiF2 = 0;
                                    }
                                    else if (objCfgUsKeyboardCommand.uiName ==
                                        objCfgDvElmtButtonFunction.clsMainWindow.uiF3)
                                    {
                                        objMainWindow.uiF3 = 0;
                                    }
                                    else if (objCfgUsKeyboardCommand.uiName ==
                                        objCfgDvElmtButtonFunction.clsDirectRecordingWindow.uiF1)
                                    {
                                        objDirectRecordingWindow.uiF1 = 0;
                                    }
                                    else if (objCfgUsKeyboardCommand.uiName ==
                                        objCfgDvElmtButtonFunction.clsDirectRecordingWindow.uiF2)
                                    {
                                        objDirectRecordingWindow.uiF2 = 0;
                                    }
                                    else if (objCfgUsKeyboardCommand.uiName ==
                                        objCfgDvElmtButtonFunction.clsDirectRecordingWindow.uiF3)
                                    {
                                        objDirectRecordingWindow.uiF3 = 0;
                                    }
                                }
                            }
                            // Puts the edited slot objects back on the element and the element
                            // back into the device's table under its original key. It then stores
                            // the device, and that store result becomes the return value.
                            objCfgDvElmtButtonFunction.clsMainWindow = objMainWindow;
                            objCfgDvElmtButtonFunction.clsDirectRecordingWindow = objDirectRecordingWindow;
                            hstElementList = objCfgDvDevice.hstElementList;
                            hstElementList[strWorkKey] = objCfgDvElmtButtonFunction;
                            objCfgDvDevice.hstElementList = hstElementList;

                            if (null != this.CacheOptionManager)
                            {
                                blnResult = (CacheOptionManager.SetCfgDvDevice(objCfgDvDevice) == OptionManagement.Return.Success);
                            }
                        }
                    }
                }
            }
            // True only when every step that ran succeeded.
            return blnResult;
        }

        /// <summary>
        /// 各プロファイルごとの設定入力
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // Both steps read the glossary, so texts and name tables follow the current language.
            // LoadOptions needs _hstCategory from CreateCommandHashtable to name the categories it
            // loads.
            this.SetControls();

            this.CreateCommandHashtable();
        }

        /// <summary>
        /// オプションの読込み（OptionManagerからの値セット）
        /// </summary>
        protected override void LoadOptions()
        {
            // The loading flag stays set for the whole refill, including the list rebuild raised
            // by selecting the first category. It is cleared before the base load runs.
            this._blnDataLoading = true;

            if (OptionManagement.Return.Success == CacheOptionManager.GetCfgUsKeyboard(out this._objCfgUsKeybord) && null != this._objCfgUsKeybord)
            {
                // The group box lock state comes from the group and user values stored with the
                // keyboard settings.
                grpKeyboard.ControlLocked = GetLockCondition(_objCfgUsKeybord.strKeyboardGroup, _objCfgUsKeybord.strKeyboardUser);

                this.cboCategory.Items.Clear();
                string strWorkCategory = ""; 

                // Hashtable enumeration order is not defined, so the combo lists categories in the
                // table's internal order rather than by numeric key.
                foreach (DictionaryEntry entry in this._objCfgUsKeybord.cntCategory)
                {
                    // A known key gets its localized name and a combo entry. An unknown key such
                    // as "7" is named "Unkown-7", recorded in _hstCategory and kept in
                    // _hstCategoryCommand, but it is not offered in the combo. Its commands are
                    // therefore written back by WriteBackOptions without ever being shown.
                    if (this._hstCategory.ContainsKey(entry.Key.ToString()))
                    {
                        strWorkCategory = (string)this._hstCategory[entry.Key.ToString()];
                        this.cboCategory.Items.Add(strWorkCategory);
                    }
                    else
                    {
                        strWorkCategory = "Unkown-" + entry.Key.ToString();
                        this._hstCategory.Add(entry.Key.ToString(), strWorkCategory);
                    }
                    // The stored list object itself is kept, so editing entries on this page
                    // changes the lists held by _objCfgUsKeybord.cntCategory until
                    // WriteBackOptions replaces that table.
                    this._hstCategoryCommand[strWorkCategory] = entry.Value;
                }

                if (0 < this.cboCategory.Items.Count)
                {
                    // Setting the index raises SelectedIndexChanged, which fills the list view and
                    // selects its first row.
                    this.cboCategory.SelectedIndex = 0;           

                }
 
            }
            else
            {
                // On failure, the combo and the tables keep whatever they held before this call.
                Log.Output(Log.LogType.Error, "UserSettingsKeyboardDetailUC", "LoadOptions", "OptionManagerにUserSettings/KeyboardのXML情報がない");
            }

            this._blnDataLoading = false;

            base.LoadOptions();
        }

        /// <summary>
        /// 必須入力チェック
        /// </summary>
        protected override bool CheckForLack()
        {
            // Adds no checks of its own and returns the base result unchanged.
            return base.CheckForLack();
        }

        /// <summary>
        /// 入力値の相関チェック
        /// </summary>
        /// <returns>異常なしTRUE</returns>
        protected override bool CheckValue()
        {
            // Adds no cross-field checks of its own and returns the base result unchanged.
            return base.CheckValue();
        }

        /// <summary>
        /// コマンド名取得
        /// </summary>
        private string SerchCommand(int intCode)
        {
            // Returns the name of the first command whose stored key equals intCode. If that
            // command has no name in _hstCommand, it returns the undefined-command text, and it
            // returns an empty string when no command uses the key. btnAssign_Click treats a
            // non-empty result as a clash that needs confirming. The only caller,
            // txtNewKey_KeyDown, never passes 0, because it ignores presses without a key code.
            foreach (DictionaryEntry entry in _hstCategoryCommand)
            {
                foreach (OptionManagement.CfgUsKeyboardCommand objKeyboardCommand in (ArrayList)entry.Value)
                {
                    if ((int)objKeyboardCommand.uiStorake == intCode)
                    {
                        if (_hstCommand.Contains(objKeyboardCommand.uiName.ToString()))
                        {
                            return _hstCommand[objKeyboardCommand.uiName.ToString()].ToString();
                        }
                        else
                        {
                            return Glossary.GetString(StringId.UndefinedCommand);
                        }
                    }
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// キー割り当て変更
        /// </summary>
        private void ModifyKey(string strCommand, int intCode)
        {
            // Matches entries by localized name rather than by code, across every category, so
            // every command whose name reads the same gets the new key. btnRemove_Click passes 0
            // to leave the command without a key.
            foreach (Object obj in _hstCategoryCommand.Values)
            {
                foreach (OptionManagement.CfgUsKeyboardCommand objKeyboardCommand in (ArrayList)obj)
                {
                    if (_hstCommand.Contains(objKeyboardCommand.uiName.ToString()))
                    {
                        if (_hstCommand[objKeyboardCommand.uiName.ToString()].ToString() == strCommand)
                        {
                            objKeyboardCommand.uiStorake = (uint)intCode;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// キー取消
        /// </summary>
        private void ClearKey(int Key)
        {
            // Unassigns every command, in any category, that currently holds the key. This is how
            // btnAssign_Click keeps a combination on one command after moving it.
            foreach (DictionaryEntry entry in _hstCategoryCommand)
            {
                foreach (OptionManagement.CfgUsKeyboardCommand objKeyboardCommand in (ArrayList)entry.Value)
                {
                    if ((int)objKeyboardCommand.uiStorake == Key)
                    {
                        objKeyboardCommand.uiStorake = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a row for each code in groupOrder that is present in commands and has a name,
        /// keeping groupOrder's sequence. A key that fails HotkeyCheck is shown in red.
        /// </summary>
        private void CreateListViewItemInGroup(ArrayList commands, ListViewGroup listViewGroup, KeyboardCommand[] groupOrder)
        {
            foreach (OptionManagement.CfgUsKeyboardCommand objKeyboardCommand in SortCommands(commands, groupOrder))
            {
                if (_hstCommand[objKeyboardCommand.uiName.ToString()] != null)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = _hstCommand[objKeyboardCommand.uiName.ToString()].ToString();
                    item.SubItems.Add(ConvertKeyData(objKeyboardCommand.uiStorake));
                    if (!HotkeyCheck((int)objKeyboardCommand.uiStorake))
                    {
                        item.ForeColor = Color.Red;
                    }
                    item.Group = listViewGroup;
                    lvwCommandDirectRecording.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list view for the category selected in the combo, reading its ArrayList
        /// from _hstCategoryCommand. Rows are built from the same entries the edit handlers change,
        /// so each handler calls it again to show the result.
        /// </summary>
        private void LoadListView(string strCategory)
        {
            // 更新処理の高速化
            this.SuspendLayout();

            ArrayList Commands = (ArrayList)_hstCategoryCommand[this.cboCategory.SelectedItem.ToString()];

            // For transcriptionist profiles, the playback category is reordered by
            // transcriptionistPlaybackOrder; other profiles see it in stored order.
            if (this.cboCategory.SelectedItem.ToString() == Glossary.GetString(StringId.ReportPlayBackOrder))
            {
                if (OptionBaseForm.ProfileType.Transcriptionist == Profile ||
                    OptionBaseForm.ProfileType.TranscriptionistGroup == Profile)
                {
                    Commands = SortCommands(Commands, transcriptionistPlaybackOrder);
                }
            }

            lvwCommandDirectRecording.Items.Clear();
            // Groups are cleared along with items, so the dictation groups do not remain when
            // another category is shown.
            lvwCommandDirectRecording.Groups.Clear();
            // The dictation category is split into four groups, each filled in the order of its
            // array; commands found in none of the arrays get no row.
            if (this.cboCategory.SelectedItem.ToString() == Glossary.GetString(StringId.Dictation))
            {
                ListViewGroup dragonWindowGroup = new ListViewGroup(
                    Glossary.GetString(StringId.DragonWindowGroup),
                    HorizontalAlignment.Left);
                ListViewGroup vrModeGroup = new ListViewGroup(
                    Glossary.GetString(StringId.VrModeGroup),
                    HorizontalAlignment.Left);
                ListViewGroup navigationGroup = new ListViewGroup(
                    Glossary.GetString(StringId.NavigationGroup),
                    HorizontalAlignment.Left);
                ListViewGroup dictationCorrectionGroup = new ListViewGroup(
                    Glossary.GetString(StringId.DictationCorrectionGroup),
                    HorizontalAlignment.Left);

                lvwCommandDirectRecording.Groups.AddRange(new ListViewGroup[]{
                    dragonWindowGroup,
                    vrModeGroup,
                    navigationGroup,
                    dictationCorrectionGroup});

                CreateListViewItemInGroup(Commands, dragonWindowGroup,  dragonWindowGroupOrder);
                CreateListViewItemInGroup(Commands, vrModeGroup,        vrModeGroupOrder);
                CreateListViewItemInGroup(Commands, navigationGroup,    navigationGroupOrder);
                CreateListViewItemInGroup(Commands, dictationCorrectionGroup, dictationCorrectionGroupOrder);
            }
            else
            {
                // Other categories list every named command in stored order; a code with no entry
                // in _hstCommand gets no row.
                foreach (OptionManagement.CfgUsKeyboardCommand objKeyboardCommand in Commands)
                {
                    if (_hstCommand[objKeyboardCommand.uiName.ToString()] != null)
                    {
                        ListViewItem item = new ListViewItem();
                        item.Text = _hstCommand[objKeyboardCommand.uiName.ToString()].ToString();
                        item.SubItems.Add(ConvertKeyData(objKeyboardCommand.uiStorake));
                        // Red marks a stored key that HotkeyCheck rejects now. Each row therefore
                        // costs one trial hotkey registration.
                        if (!HotkeyCheck((int)objKeyboardCommand.uiStorake))
                        {
                            item.ForeColor = Color.Red;
                        }
                        lvwCommandDirectRecording.Items.Add(item);
                    }
                }
            }
            // Remove stays disabled until a row is selected again. The list's selection handler
            // enables it only for a row that has a key.
            btnRemove.Enabled = false;
            // The information label is shown only for the user command category.
            lblInformation.Visible = (this.cboCategory.SelectedItem.ToString() == Glossary.GetString(StringId.USKeyboardCommandTitle));
            this.ResumeLayout();
        }

        /// <summary>
        /// Builds a new list in the order of baseOrder, taking the first entry in commands for each
        /// code. Entries whose code is not in baseOrder are dropped, and later duplicates are
        /// ignored. For example, commands [Stop, Record, PlayStop] with order [PlayStop, Stop] give
        /// [PlayStop, Stop].
        /// </summary>
        private ArrayList SortCommands(ArrayList commands, KeyboardCommand[] baseOrder)
        {
            ArrayList sortedCommands = new ArrayList();
            foreach (KeyboardCommand command in baseOrder)
            {
                foreach (OptionManagement.CfgUsKeyboardCommand objKeyboardCommand in commands)
                {
                    if ((uint)command == objKeyboardCommand.uiName)
                    {
                        sortedCommands.Add(objKeyboardCommand);
                        break;
                    }
                }
            }
            return sortedCommands;
        }

        /// <summary>
        /// キーコード表示用文字列作成
        /// </summary>
        private string ConvertKeyData(uint code)
        {
            // Turns a stored key value into display text. The Control, Shift and Alt bits are
            // tested and subtracted in that fixed order, and KeyEventArgs.KeyCode names what
            // remains. For example, 0x20000 + 0x10000 + Keys.Right gives "Ctrl+Shift+Right". A
            // value of 0 gives an empty string, which the list treats as unassigned. The separator
            // has no spaces, unlike the text typed into txtNewKey.
            List<string> keys = new List<string>();
            string separator = "+";

            if ((code & 0x00020000) == 0x00020000)
            {
                keys.Add("Ctrl");
                code -= 0x00020000;
            }
            if ((code & 0x00010000) == 0x00010000)
            {
                keys.Add("Shift");
                code -= 0x00010000;
            }
            if ((code & 0x00040000) == 0x00040000)
            {
                keys.Add("Alt");
                code -= 0x00040000;
            }

            KeyEventArgs keydata = new KeyEventArgs((Keys)code);
            // A value holding only modifier bits yields just the modifier names.
            if (keydata.KeyCode != Keys.None)
            {
                keys.Add(keydata.KeyCode.ToString());
            }

            string[] arr = keys.ToArray();
            string ret = string.Join(separator, arr);

            return ret;
        }

        /// <summary>
        /// デフォルトの値をセットする
        /// </summary>
        private void SetDefault(ref Hashtable hstDatatable)
        {
            // Replaces the command lists of the categories that apply to the current profile with
            // fresh default entries, stored in hstDatatable under localized category names.
            // Categories not rebuilt for this profile keep their existing entries. Keys are built
            // by adding Keys values; because modifier bits and key codes do not overlap, the sum
            // equals a bitwise OR, so Keys.Control + Keys.Right is Ctrl+Right.
            ArrayList Commands = new ArrayList();

            #region 再生コマンド
            Commands.Clear();

            // 再生/停止
            OptionManagement.CfgUsKeyboardCommand objCommand101 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand101.uiName = (uint)KeyboardCommand.PlayStop;
            objCommand101.uiStorake = Convert.ToUInt32(Keys.F9);
            Commands.Add(objCommand101);

            // 停止
            OptionManagement.CfgUsKeyboardCommand objCommand102 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand102.uiName = (uint)KeyboardCommand.Stop;
            // Keys.None stores 0, which is the unassigned state and shows as an empty key column.
            objCommand102.uiStorake = Convert.ToUInt32(Keys.None);
            Commands.Add(objCommand102);

            // 早送り
            OptionManagement.CfgUsKeyboardCommand objCommand103 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand103.uiName = (uint)KeyboardCommand.FastForward;
            objCommand103.uiStorake = Convert.ToUInt32(Keys.F8);
            Commands.Add(objCommand103);

            // 巻戻し
            OptionManagement.CfgUsKeyboardCommand objCommand104 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand104.uiName = (uint)KeyboardCommand.Rewind;
            objCommand104.uiStorake = Convert.ToUInt32(Keys.F7);
            Commands.Add(objCommand104);

            // 次インデックスマーク
            OptionManagement.CfgUsKeyboardCommand objCommand105 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand105.uiName = (uint)KeyboardCommand.NextIndexMark;
            objCommand105.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Right);
            Commands.Add(objCommand105);

            // 前インデックスマーク
            OptionManagement.CfgUsKeyboardCommand objCommand106 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand106.uiName = (uint)KeyboardCommand.PreviousIndexMark;
            objCommand106.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Left);
            Commands.Add(objCommand106);

            // 次音声メモ
            OptionManagement.CfgUsKeyboardCommand objCommand107 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand107.uiName = (uint)KeyboardCommand.NextVerbalComment;
            objCommand107.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.Right);
            Commands.Add(objCommand107);

            // 前音声メモ
            OptionManagement.CfgUsKeyboardCommand objCommand108 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand108.uiName = (uint)KeyboardCommand.PreviousVerbalComment;
            objCommand108.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.Left);
            Commands.Add(objCommand108);

            // 冒頭へ移動
            OptionManagement.CfgUsKeyboardCommand objCommand109 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand109.uiName = (uint)KeyboardCommand.JumpToTop;
            objCommand109.uiStorake = Convert.ToUInt32(Keys.None);
            Commands.Add(objCommand109);

            // 終端へ移動
            OptionManagement.CfgUsKeyboardCommand objCommand110 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand110.uiName = (uint)KeyboardCommand.JumpToEnd;
            objCommand110.uiStorake = Convert.ToUInt32(Keys.None);
            Commands.Add(objCommand110);

            // 音量up
            OptionManagement.CfgUsKeyboardCommand objCommand111 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand111.uiName = (uint)KeyboardCommand.VolumeUp;
            objCommand111.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Up);
            Commands.Add(objCommand111);

            // 音量down
            OptionManagement.CfgUsKeyboardCommand objCommand112 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand112.uiName = (uint)KeyboardCommand.VolumeDown;
            objCommand112.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Down);
            Commands.Add(objCommand112);

            // 速度up
            OptionManagement.CfgUsKeyboardCommand objCommand113 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand113.uiName = (uint)KeyboardCommand.SpeedUp;
            objCommand113.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.Up);
            Commands.Add(objCommand113);

            // 速度down
            OptionManagement.CfgUsKeyboardCommand objCommand114 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand114.uiName = (uint)KeyboardCommand.SpeedDown;
            objCommand114.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.Down);
            Commands.Add(objCommand114);

            // 音調up
            OptionManagement.CfgUsKeyboardCommand objCommand115 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand115.uiName = (uint)KeyboardCommand.ToneUp;
            objCommand115.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Up);
            Commands.Add(objCommand115);

            // 音調down
            OptionManagement.CfgUsKeyboardCommand objCommand116 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand116.uiName = (uint)KeyboardCommand.ToneDown;
            objCommand116.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Down);
            Commands.Add(objCommand116);

            // ノイズキャンセル
            OptionManagement.CfgUsKeyboardCommand objCommand117 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand117.uiName = (uint)KeyboardCommand.NoiseCancellationLevel;
            objCommand117.uiStorake = Convert.ToUInt32(Keys.None);
            Commands.Add(objCommand117);

            // インデックス挿入
            OptionManagement.CfgUsKeyboardCommand objCommand118 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand118.uiName = (uint)KeyboardCommand.InsertIndexMark;
            objCommand118.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.I);
            Commands.Add(objCommand118);

            // インデックス削除
            OptionManagement.CfgUsKeyboardCommand objCommand119 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand119.uiName = (uint)KeyboardCommand.DeleteIndexMark;
            objCommand119.uiStorake = Convert.ToUInt32(Keys.None);
            Commands.Add(objCommand119);

            // 音声指示操作モード切替
            OptionManagement.CfgUsKeyboardCommand objCommand120 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand120.uiName = (uint)KeyboardCommand.DictationInstructionCommentMode;
            objCommand120.uiStorake = Convert.ToUInt32(Keys.F10);
            Commands.Add(objCommand120);

            // Only transcriptionist profiles get these transcription commands. BackToTheMainWindow
            // is added last, matching its last place in transcriptionistPlaybackOrder.
            if (OptionBaseForm.ProfileType.Transcriptionist == Profile ||
                OptionBaseForm.ProfileType.TranscriptionistGroup == Profile)
            {
                // トランスクリプション時再生表示モード切替
                OptionManagement.CfgUsKeyboardCommand objCommand121 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand121.uiName = (uint)KeyboardCommand.SwitchPlaybackViewMode;
                objCommand121.uiStorake = Convert.ToUInt32(Keys.None);
                Commands.Add(objCommand121);

                // トランスクリプション時時間インジケート切替
                OptionManagement.CfgUsKeyboardCommand objCommand122 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand122.uiName = (uint)KeyboardCommand.SwitchRemainLengthIndication;
                objCommand122.uiStorake = Convert.ToUInt32(Keys.None);
                Commands.Add(objCommand122);

                // 校正終了
                OptionManagement.CfgUsKeyboardCommand objCommand124 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand124.uiName = (uint)KeyboardCommand.Finished;
                objCommand124.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F);
                Commands.Add(objCommand124);
                // 保留
                OptionManagement.CfgUsKeyboardCommand objCommand125 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand125.uiName = (uint)KeyboardCommand.Pending;
                objCommand125.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.P);
                Commands.Add(objCommand125);
                // 次ファイルへ
                OptionManagement.CfgUsKeyboardCommand objCommand126 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand126.uiName = (uint)KeyboardCommand.GoNextFile;
                objCommand126.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.N);
                Commands.Add(objCommand126);
                // 校正終了して次ファイルへ
                OptionManagement.CfgUsKeyboardCommand objCommand127 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand127.uiName = (uint)KeyboardCommand.FinishedAndGoNextFile;
                objCommand127.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F);
                Commands.Add(objCommand127);
                // 保留して次ファイルへ
                OptionManagement.CfgUsKeyboardCommand objCommand128 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand128.uiName = (uint)KeyboardCommand.PendingAndGoNextFile;
                objCommand128.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.P);
                Commands.Add(objCommand128);

                // メインウィンドウへ戻る
                OptionManagement.CfgUsKeyboardCommand objCommand123 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand123.uiName = (uint)KeyboardCommand.BackToTheMainWindow;
                objCommand123.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.Z);
                Commands.Add(objCommand123);
            }

            // The playback list is stored for every profile: 20 commands for authors and 28 for
            // transcriptionists.
            hstDatatable[Glossary.GetString(StringId.ReportPlayBackOrder)] = Commands;
            #endregion

            #region 録音コマンド
            // Only author profiles get the record category, whose keys are mostly Ctrl+Alt with F1
            // to F10.
            if (Profile == OptionBaseForm.ProfileType.Author ||
                Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                Commands = new ArrayList();
                // 録音開始/ 停止
                OptionManagement.CfgUsKeyboardCommand objCommand201 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand201.uiName = (uint)KeyboardCommand.Record;
                objCommand201.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F1);
                Commands.Add(objCommand201);

                // 音声指示操作
                OptionManagement.CfgUsKeyboardCommand objCommand202 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand202.uiName = (uint)KeyboardCommand.RecordVerbalComment;
                objCommand202.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F2);
                Commands.Add(objCommand202);

                // 優先度の切替え
                OptionManagement.CfgUsKeyboardCommand objCommand203 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand203.uiName = (uint)KeyboardCommand.SwitchBetweenHighAndNormalPriority;
                objCommand203.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F3);
                Commands.Add(objCommand203);

                // ディクテーションと会議の切替え
                OptionManagement.CfgUsKeyboardCommand objCommand204 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand204.uiName = (uint)KeyboardCommand.SwitchBetweenConferenceAndDictation;
                objCommand204.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F4);
                Commands.Add(objCommand204);

                // 挿入と上書き録音切替え
                OptionManagement.CfgUsKeyboardCommand objCommand205 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand205.uiName = (uint)KeyboardCommand.SwitchBetweenInsertAndOverwriteMode;
                objCommand205.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F5);
                Commands.Add(objCommand205);

                // 保留（ 編集に移行する前確認ダイアログを閉じる）
                OptionManagement.CfgUsKeyboardCommand objCommand206 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand206.uiName = (uint)KeyboardCommand.PendingDictation;
                objCommand206.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F6);
                Commands.Add(objCommand206);

                // 終了（ 編集に移行する前確認ダイアログを閉じる）
                OptionManagement.CfgUsKeyboardCommand objCommand207 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand207.uiName = (uint)KeyboardCommand.FinishDictation;
                objCommand207.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F7);
                Commands.Add(objCommand207);

                // 保存先変更
                OptionManagement.CfgUsKeyboardCommand objCommand208 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand208.uiName = (uint)KeyboardCommand.ChangeSavingFolder;
                objCommand208.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F8);
                Commands.Add(objCommand208);

                // 送信/非送信切替え
                OptionManagement.CfgUsKeyboardCommand objCommand209 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand209.uiName = (uint)KeyboardCommand.SendNotsendFinishedDictation;
                objCommand209.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F9);
                Commands.Add(objCommand209);

                // 音声指示操作モードでの「削除」の削除
                OptionManagement.CfgUsKeyboardCommand objCommand210 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand210.uiName = (uint)KeyboardCommand.DeleteInstructionComment;
                objCommand210.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.D);
                Commands.Add(objCommand210);

                // 取消
                OptionManagement.CfgUsKeyboardCommand objCommand211 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand211.uiName = (uint)KeyboardCommand.Undo;
                objCommand211.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Z);
                Commands.Add(objCommand211);

                // 取消戻し（ 削除した音声指示操作メモをアンドゥーする）
                OptionManagement.CfgUsKeyboardCommand objCommand212 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand212.uiName = (uint)KeyboardCommand.Redo;
                objCommand212.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Y);
                Commands.Add(objCommand212);

                // キャンセル（ 取消が確認されている、削除確認ダイアログを閉じる）
                OptionManagement.CfgUsKeyboardCommand objCommand213 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand213.uiName = (uint)KeyboardCommand.Cancel;
                objCommand213.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F10);
                Commands.Add(objCommand213);

                hstDatatable[Glossary.GetString(StringId.Record)] = Commands;
            }
            #endregion

            #region 録音コマンド拡張
            // The report window list is rebuilt for every profile, with its first entries chosen
            // by profile.
            Commands = new ArrayList();

            if (Profile == OptionBaseForm.ProfileType.Author ||
                Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                // 新規録音
                OptionManagement.CfgUsKeyboardCommand objCommand301 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand301.uiName = (uint)KeyboardCommand.NewDictation;
                objCommand301.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.N);
                Commands.Add(objCommand301);

                // 編集
                OptionManagement.CfgUsKeyboardCommand objCommand302 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand302.uiName = (uint)KeyboardCommand.EditDictation;
                objCommand302.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.O);
                Commands.Add(objCommand302);

                // 実時間音声認識
                OptionManagement.CfgUsKeyboardCommand objCommand303 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand303.uiName = (uint)KeyboardCommand.DoRealTimeVoiceRecognition;
                objCommand303.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.R);
                Commands.Add(objCommand303);
            }
            else
            {
                // Any profile other than the two author types gets StartTranscription on Ctrl+O
                // instead of the three author commands.
                OptionManagement.CfgUsKeyboardCommand objCommand307 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand307.uiName = (uint)KeyboardCommand.StartTranscription;
                objCommand307.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.O);
                Commands.Add(objCommand307);
            }

            // 詳細表示
            OptionManagement.CfgUsKeyboardCommand objCommand304 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand304.uiName = (uint)KeyboardCommand.PropertyView;
            objCommand304.uiStorake = Convert.ToUInt32(Keys.None);
            Commands.Add(objCommand304);
            // ホットキーオンオフ
            OptionManagement.CfgUsKeyboardCommand objCommand305 = new OptionManagement.CfgUsKeyboardCommand();
            objCommand305.uiName = (uint)KeyboardCommand.HotkeysOnOff;
            objCommand305.uiStorake = Convert.ToUInt32(Keys.F11);
            Commands.Add(objCommand305);

            // ダウンロードボタン
            if (Profile == OptionBaseForm.ProfileType.Author ||
                Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                OptionManagement.CfgUsKeyboardCommand objCommand306 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand306.uiName = (uint)KeyboardCommand.DownlowdAll;
                objCommand306.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.M);
                Commands.Add(objCommand306);
            }

            // 検索パネル表示
            if (Profile == OptionBaseForm.ProfileType.Author ||
                Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                // ShowSearchDialog is marked isExtra and bound to Ctrl+F for authors, or to
                // Ctrl+Alt+F otherwise. For transcriptionists, Ctrl+F is already the playback
                // Finished default.
                OptionManagement.CfgUsKeyboardCommand objCommand308_1 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand308_1.isExtra = true;
                objCommand308_1.uiName = (uint)KeyboardCommand.ShowSearchDialog;
                objCommand308_1.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F);
                Commands.Add(objCommand308_1);
            }
            else
            {
                OptionManagement.CfgUsKeyboardCommand objCommand308_3 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand308_3.isExtra = true;
                objCommand308_3.uiName = (uint)KeyboardCommand.ShowSearchDialog;
                objCommand308_3.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.F);
                Commands.Add(objCommand308_3);
            }

            hstDatatable[Glossary.GetString(StringId.ReportWindow)] = Commands;

            #endregion

            #region 作文コマンド（校正コマンド）
            if (Profile == OptionBaseForm.ProfileType.Author ||
                Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                Commands = new ArrayList();

                // 校正モードへ切替
                OptionManagement.CfgUsKeyboardCommand objCommand401 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand401.uiName = (uint)KeyboardCommand.SendForCorrection;
                objCommand401.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F1);
                Commands.Add(objCommand401);

                // 読上げ修正ウィンドウを開く
                OptionManagement.CfgUsKeyboardCommand objCommand402 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand402.uiName = (uint)KeyboardCommand.ShowCorrectionDialog;
                objCommand402.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F2);
                Commands.Add(objCommand402);

                // 綴り/文法修正ウィンドウを開く
                OptionManagement.CfgUsKeyboardCommand objCommand403 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand403.uiName = (uint)KeyboardCommand.ShowSpellDialog;
                objCommand403.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F3);
                Commands.Add(objCommand403);

                // Dragon 語句を訓練
                OptionManagement.CfgUsKeyboardCommand objCommand404 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand404.uiName = (uint)KeyboardCommand.TrainWord;
                objCommand404.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F4);
                Commands.Add(objCommand404);

                // Dragonプロフィールに新規語句を追加
                OptionManagement.CfgUsKeyboardCommand objCommand405 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand405.uiName = (uint)KeyboardCommand.AddNewWord;
                objCommand405.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F5);
                Commands.Add(objCommand405);

                // Dragon音声セットアップウィザードを起動
                OptionManagement.CfgUsKeyboardCommand objCommand406 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand406.uiName = (uint)KeyboardCommand.StartDragonAudioSetupWizard;
                objCommand406.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F6);
                Commands.Add(objCommand406);

                // クリップボードへコピー(校正モード中) 
                OptionManagement.CfgUsKeyboardCommand objCommand407 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand407.uiName = (uint)KeyboardCommand.CopyToClipboard_VR;
                objCommand407.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.C);
                // This page sets isExtra and isExtra2 on some entries but never reads them.
                objCommand407.isExtra = true;
                Commands.Add(objCommand407);

                // Dragon コマンドを作成
                OptionManagement.CfgUsKeyboardCommand objCommand408 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand408.uiName = (uint)KeyboardCommand.CreateNewCommand;
                objCommand408.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F7);
                objCommand408.isExtra2 = true;
                Commands.Add(objCommand408);

                // Dragon モードを切り替える 標準モード
                OptionManagement.CfgUsKeyboardCommand objCommand409 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand409.uiName = (uint)KeyboardCommand.SwitchToNormalMode;
                objCommand409.uiStorake = Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F1);
                objCommand409.isExtra2 = true;
                Commands.Add(objCommand409);

                // Dragon モードを切り替える ディクテーション 書き起こしモード
                OptionManagement.CfgUsKeyboardCommand objCommand410 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand410.uiName = (uint)KeyboardCommand.SwitchToDictationMode;
                objCommand410.uiStorake = Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F2);
                objCommand410.isExtra2 = true;
                Commands.Add(objCommand410);

                // Dragon モードを切り替える コマンドと制御モード
                OptionManagement.CfgUsKeyboardCommand objCommand411 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand411.uiName = (uint)KeyboardCommand.SwitchToCommandMode;
                objCommand411.uiStorake = Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F3);
                objCommand411.isExtra2 = true;
                Commands.Add(objCommand411);

                // Dragon モードを切り替える 数字モード
                OptionManagement.CfgUsKeyboardCommand objCommand412 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand412.uiName = (uint)KeyboardCommand.SwitchToNumbersMode;
                objCommand412.uiStorake = Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F4);
                objCommand412.isExtra2 = true;
                Commands.Add(objCommand412);

                // Dragon モードを切り替える 綴りモード
                OptionManagement.CfgUsKeyboardCommand objCommand413 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand413.uiName = (uint)KeyboardCommand.SwitchToSpellMode;
                objCommand413.uiStorake = Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F5);
                objCommand413.isExtra2 = true;
                Commands.Add(objCommand413);

                // 次項目へ
                OptionManagement.CfgUsKeyboardCommand objCommand414 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand414.uiName = (uint)KeyboardCommand.NextField;
                objCommand414.uiStorake = Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.Right);
                objCommand414.isExtra2 = true;
                Commands.Add(objCommand414);

                // 前項目へ
                OptionManagement.CfgUsKeyboardCommand objCommand415 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand415.uiName = (uint)KeyboardCommand.PreviousField;
                objCommand415.uiStorake = Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.Left);
                objCommand415.isExtra2 = true;
                Commands.Add(objCommand415);

                // 区や項目セパレーターを削除
                OptionManagement.CfgUsKeyboardCommand objCommand416 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand416.uiName = (uint)KeyboardCommand.ClearFieldDelimiters;
                objCommand416.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.C);
                objCommand416.isExtra2 = true;
                Commands.Add(objCommand416);

                // 未知語登録
                OptionManagement.CfgUsKeyboardCommand objCommand417 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand417.uiName = (uint)KeyboardCommand.CapitalizeWord;
                objCommand417.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F8);
                objCommand417.isExtra2 = true;
                Commands.Add(objCommand417);

                // 連結
                OptionManagement.CfgUsKeyboardCommand objCommand418 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand418.uiName = (uint)KeyboardCommand.CompoundWords;
                objCommand418.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.F9);
                objCommand418.isExtra2 = true;
                Commands.Add(objCommand418);

                // マイクスリープのオンオフ
                OptionManagement.CfgUsKeyboardCommand objCommand419 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand419.uiName = (uint)KeyboardCommand.MicrophoneSleepOn;
                objCommand419.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Alt) + Convert.ToUInt32(Keys.S);
                objCommand419.isExtra2 = true;
                Commands.Add(objCommand419);

                // テンプレートに挿入
                OptionManagement.CfgUsKeyboardCommand objCommand420 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand420.uiName = (uint)KeyboardCommand.Template;
                objCommand420.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.T);
                objCommand420.isExtra2 = true;
                Commands.Add(objCommand420);

                // Stored under the dictation name, the category that LoadListView splits into
                // groups.
                hstDatatable[Glossary.GetString(StringId.Dictation)] = Commands;

            }
            #endregion

            #region 文書コマンド
            // Document commands exist only for transcriptionist profiles, and only the clipboard
            // copy gets a default key.
            if (Profile == OptionBaseForm.ProfileType.Transcriptionist ||
                Profile == OptionBaseForm.ProfileType.TranscriptionistGroup)
            {
                Commands = new ArrayList();

                #region 入力関連

                // 保存                
                OptionManagement.CfgUsKeyboardCommand objCommand501 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand501.uiName = (uint)KeyboardCommand.Save;
                objCommand501.uiStorake = Convert.ToUInt32(Keys.None); // default binding None
                Commands.Add(objCommand501);

                // 印刷
                OptionManagement.CfgUsKeyboardCommand objCommand502 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand502.uiName = (uint)KeyboardCommand.Print;
                objCommand502.uiStorake = Convert.ToUInt32(Keys.None); // default binding None
                Commands.Add(objCommand502);

                // 印刷プレビュー
                OptionManagement.CfgUsKeyboardCommand objCommand503 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand503.uiName = (uint)KeyboardCommand.PrintPreview;
                objCommand503.uiStorake = Convert.ToUInt32(Keys.None); // default binding None
                Commands.Add(objCommand503);

                // クリップボードへコピー
                OptionManagement.CfgUsKeyboardCommand objCommand504 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand504.uiName = (uint)KeyboardCommand.CopyToClipboard_TC;
                objCommand504.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.Shift) + Convert.ToUInt32(Keys.C); // default binding Ctrl+shift+c
                Commands.Add(objCommand504);
                #endregion

                hstDatatable[Glossary.GetStringTrimAccesskey(StringId.Document)] = Commands;
            }
            #endregion

            #region USキーボード時のコマンド
            // Ctrl+F1 to Ctrl+F10 for the ten user commands, for authors only.
            if (Profile == OptionBaseForm.ProfileType.Author ||
                Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                Commands = new ArrayList();

                // USコマンド１
                OptionManagement.CfgUsKeyboardCommand objCommand601 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand601.uiName = (uint)KeyboardCommand.UserCommand1;
                objCommand601.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F1);
                Commands.Add(objCommand601);

                // USコマンド２
                OptionManagement.CfgUsKeyboardCommand objCommand602 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand602.uiName = (uint)KeyboardCommand.UserCommand2;
                objCommand602.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F2);
                Commands.Add(objCommand602);

                // USコマンド３
                OptionManagement.CfgUsKeyboardCommand objCommand603 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand603.uiName = (uint)KeyboardCommand.UserCommand3;
                objCommand603.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F3);
                Commands.Add(objCommand603);

                // USコマンド４
                OptionManagement.CfgUsKeyboardCommand objCommand604 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand604.uiName = (uint)KeyboardCommand.UserCommand4;
                objCommand604.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F4);
                Commands.Add(objCommand604);

                // USコマンド５
                OptionManagement.CfgUsKeyboardCommand objCommand605 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand605.uiName = (uint)KeyboardCommand.UserCommand5;
                objCommand605.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F5);
                Commands.Add(objCommand605);

                // USコマンド６
                OptionManagement.CfgUsKeyboardCommand objCommand606 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand606.uiName = (uint)KeyboardCommand.UserCommand6;
                objCommand606.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F6);
                Commands.Add(objCommand606);

                // USコマンド７
                OptionManagement.CfgUsKeyboardCommand objCommand607 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand607.uiName = (uint)KeyboardCommand.UserCommand7;
                objCommand607.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F7);
                Commands.Add(objCommand607);

                // USコマンド８
                OptionManagement.CfgUsKeyboardCommand objCommand608 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand608.uiName = (uint)KeyboardCommand.UserCommand8;
                objCommand608.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F8);
                Commands.Add(objCommand608);

                // USコマンド９
                OptionManagement.CfgUsKeyboardCommand objCommand609 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand609.uiName = (uint)KeyboardCommand.UserCommand9;
                objCommand609.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F9);
                Commands.Add(objCommand609);

                // USコマンド１０
                OptionManagement.CfgUsKeyboardCommand objCommand610 = new OptionManagement.CfgUsKeyboardCommand();
                objCommand610.uiName = (uint)KeyboardCommand.UserCommand10;
                objCommand610.uiStorake = Convert.ToUInt32(Keys.Control) + Convert.ToUInt32(Keys.F10);
                Commands.Add(objCommand610);

                hstDatatable[Glossary.GetStringTrimAccesskey(StringId.USKeyboardCommandTitle)] = Commands;
            }
            #endregion
        }

        /// <summary>
        /// Builds a candidate key from the press and shows it, while suppressing the character so
        /// the text box never receives typed input. Presses of a modifier alone are ignored, so the
        /// user can hold Ctrl, Shift or Alt before pressing the main key.
        /// </summary>
        private void txtNewKey_KeyDown(object sender, KeyEventArgs e)
        {
            // 抑止する。
            e.SuppressKeyPress = true;

            if ((e.KeyCode != Keys.None)
                 && (e.KeyCode != Keys.Menu) && (e.KeyCode != Keys.LMenu) && (e.KeyCode != Keys.RMenu)
                 && (e.KeyCode != Keys.LShiftKey) && (e.KeyCode != Keys.RShiftKey) && (e.KeyCode != Keys.ShiftKey)
                 && (e.KeyCode != Keys.LControlKey) && (e.KeyCode != Keys.RControlKey) && (e.KeyCode != Keys.ControlKey))
            {
                List<string> keys = new List<string>();
                string separator = " + ";

                if (e.Control)
                {
                    keys.Add("Ctrl");
                }
                if (e.Shift)
                {
                    keys.Add("Shift");
                }
                if (e.Alt)
                {
                    keys.Add("Alt");
                }

                Keys resultKey = e.KeyData;
                
                // A key with no modifier is accepted as it is only between F1 and F24; any other
                // bare key gets Ctrl added. So pressing B alone becomes Ctrl + B, and pressing A
                // alone becomes Ctrl + A, which the forbidden list then rejects.
                if (0 == keys.Count)
                {
                    if ((resultKey < Keys.F1) || (resultKey > Keys.F24))
                    {
                        keys.Add("Ctrl");
                        resultKey = resultKey | Keys.Control;
                    }
                }
                
                if (e.KeyCode != Keys.None)
                {
                    keys.Add(e.KeyCode.ToString());
                }

                string[] arr = keys.ToArray();
                string ret = string.Join(separator, arr);

                // A rejected combination leaves the previous text, Tag and preview untouched.
                if (!HotkeyCheck((int)resultKey))
                {
                    return;
                }

                // Tag holds the full key value that btnAssign_Click assigns; the text joins its
                // parts with " + ".
                txtNewKey.Tag = (int)resultKey;
                txtNewKey.Text = ret;
                
                // Shows which command already uses this key, or nothing when the key is free.
                string strCommand = SerchCommand((int)resultKey);
                lblCurrentKeyPreview.Text = strCommand;
                // Assign is enabled only here; txtNewKey_TextChanged disables it again once the
                // text is cleared.
                btnAssign.Enabled = true;
            }
        }

        private void cboCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadListView(this.cboCategory.SelectedItem.ToString());

            // 先頭行を自動SELECTにする。
            if (lvwCommandDirectRecording.Items.Count >= 1)
            {
                // Selecting the first row raises the list's selection handler, which sets the
                // Remove button for that row.
                lvwCommandDirectRecording.Items[0].Selected = true;
            }
        }

        private void lvwCommandDirectRecording_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwCommandDirectRecording.SelectedItems.Count > 0)
            {
                // An empty key column means the command has no key, so there is nothing to remove.
                if (String.IsNullOrEmpty(lvwCommandDirectRecording.SelectedItems[0].SubItems[1].Text))
                {
                    btnRemove.Enabled = false;
                }
                else
                {
                    btnRemove.Enabled = true;
                }
            }
            else
            {
                btnRemove.Enabled = false;
            }
        }

        /// <summary>
        /// Returns false for a key in the forbidden list, for any value whose low 16 bits equal 123
        /// whatever its modifiers, for a value ToolStripMenuItem rejects as a shortcut, and for one
        /// the Hotkey helper reports as RegisterOriginalHotkeyFail; otherwise it returns true. It
        /// both screens typed keys and decides which stored keys are shown in red.
        /// </summary>
        private bool HotkeyCheck(int keyData)
        {
            int key = keyData;
            foreach (int item in _lstInherenceKeyList)
            {
                if (key == item)
                {
                    return false;
                }
            }

            if ((key & 0xFFFF) == 123)
            {
                return false;
            }

            // ToolStripMenuItem.ShortcutKeys throws for values it does not accept as shortcut
            // keys, and that exception becomes a false result.
            try
            {
                ToolStripMenuItem item = new ToolStripMenuItem();

                item.ShortcutKeys = (Keys)key;
            }
            catch (Exception)
            {
                return false;
            }

            // The helper's hotkeys are unregistered before the trial and again on both outcomes,
            // so the test registration is not left behind.
            hotkey.AllUnregisterHotkey();
            if (hotkey.RegisterHotkey((Keys)key) == ResultCode.RegisterOriginalHotkeyFail)
            {
                hotkey.AllUnregisterHotkey();
                hotkey.Dispose();
                return false;
            }
            hotkey.AllUnregisterHotkey();
            hotkey.Dispose();

            return true;
        }

        private void btnAssign_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selected row; the key to assign comes from txtNewKey.Tag,
            // which KeyDown set.
            if (lvwCommandDirectRecording.SelectedItems.Count > 0)
            {
                ListViewItem item = lvwCommandDirectRecording.SelectedItems[0];

                // A non-empty preview means the key is already in use, by this command or another,
                // so the user must confirm. Cancel is the default button.
                if (!String.IsNullOrEmpty(lblCurrentKeyPreview.Text))
                {
                    if (MessageBox.Show(
                        Glossary.GetString(StringId.QN_ConfirmShortcutHotkeyChange),
                        Glossary.GetString(StringId.QN_ConfirmShortcutHotkeyChangeTitle),
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                int index = lvwCommandDirectRecording.SelectedItems[0].Index;

                // When the key belongs to another command, that command is unassigned first. When
                // the names are equal, the key is already on the selected command and is simply
                // set again.
                if (item.Text != lblCurrentKeyPreview.Text)
                {
                    ClearKey((int)txtNewKey.Tag);

                }
                ModifyKey(item.Text, (int)txtNewKey.Tag);
                // Reloading rebuilds every row, so the selection is restored by index. An
                // assignment never changes the row count, which keeps the index valid.
                LoadListView(this.cboCategory.SelectedItem.ToString());                
                
                lvwCommandDirectRecording.Items[index].Selected = true;
                lvwCommandDirectRecording.Items[index].Focused = true;
                lvwCommandDirectRecording.EnsureVisible(index);

                // Clearing the text disables Assign through txtNewKey_TextChanged.
                txtNewKey.Text = string.Empty;

                ApplySetting();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Remove is enabled only while a row is selected, so a selected item exists here.
            ListViewItem item = lvwCommandDirectRecording.SelectedItems[0];

            if (!String.IsNullOrEmpty(item.SubItems[1].Text))
            {
                if (MessageBox.Show(
                    String.Format(
                    Glossary.GetString(StringId.QN_RemoveHotkey)),
                    Glossary.GetString(StringId.AppName),
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
            }

            int index = lvwCommandDirectRecording.SelectedItems[0].Index;
                        
            // Sets the command's key to 0 by name, which ConvertKeyData then shows as an empty
            // column.
            ModifyKey(item.Text, 0);

            LoadListView(this.cboCategory.SelectedItem.ToString());
            lvwCommandDirectRecording.Items[index].Selected = true;
            lvwCommandDirectRecording.EnsureVisible(index);

            ApplySetting();
        }

        private void btnResetAll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(
                Glossary.GetString(StringId.QN_ConfirmShortcutReset),
                Glossary.GetString(StringId.AppName),
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            // SetDefault replaces the lists of this profile's categories with new entry objects.
            // The combo items are not rebuilt, so the selected category name still keys a list.
            SetDefault(ref _hstCategoryCommand);
            LoadListView(this.cboCategory.SelectedItem.ToString());
            
            // 先頭行を自動SELECTにする。
            if (lvwCommandDirectRecording.Items.Count >= 1)
            {
                lvwCommandDirectRecording.Items[0].Selected = true;
            }

            ApplySetting();
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Passes the return category and subcategory fields to OnChangeCategory.
            this.OnChangeCategory(null, null, this._strReturnCategory, this._strReturnSubCategory, null);
        }

        private void txtNewKey_TextChanged(object sender, EventArgs e)
        {
            // This handler only ever disables Assign; enabling happens in txtNewKey_KeyDown.
            if(String.IsNullOrEmpty(txtNewKey.Text))
            {
                btnAssign.Enabled = false;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-created controls; grpKeyboard contains all of them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TextBox txtNewKey;
        private Label lblNewKey;
        private ComboBox cboCategory;
        private Label lblCategory;
        private Label lblKeyBoardInformation;
        private Label lblCurrentKeyPreview;
        private Label lblCurrentKey;
        private LockGroupBox grpKeyboard;
        private Button btnResetAll;
        private Button btnRemove;
        private Button btnAssign;
        private ListView lvwCommandDirectRecording;
        private ImageButton btnReturn;
        private Label lblDetailDescription;
        private Label lblInformation;

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base dispose the
        /// control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Assign and Remove start disabled, the 16 by 16 return button starts
        /// hidden, and grpKeyboard gets a new ExecudeControls list that the constructor fills
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtNewKey = new TextBox();
            this.lblNewKey = new Label();
            this.cboCategory = new ComboBox();
            this.lblCategory = new Label();
            this.lblKeyBoardInformation = new Label();
            this.lblCurrentKeyPreview = new Label();
            this.lblCurrentKey = new Label();
            this.grpKeyboard = new LockGroupBox();
            this.lvwCommandDirectRecording = new ListView();
            this.btnAssign = new Button();
            this.btnRemove = new Button();
            this.btnResetAll = new Button();
            this.lblDetailDescription = new Label();
            this.btnReturn = new ImageButton();
            this.lblInformation = new Label();
            this.grpKeyboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNewKey
            // 
            this.txtNewKey.ImeMode = ImeMode.Off;
            this.txtNewKey.Location = new Point(32, 456);
            this.txtNewKey.Name = "txtNewKey";
            this.txtNewKey.Size = new Size(150, 21);
            this.txtNewKey.TabIndex = 7;
            this.txtNewKey.TextChanged += new EventHandler(this.txtNewKey_TextChanged);
            this.txtNewKey.KeyDown += new KeyEventHandler(this.txtNewKey_KeyDown);
            // 
            // lblNewKey
            // 
            this.lblNewKey.AutoSize = true;
            this.lblNewKey.Location = new Point(16, 437);
            this.lblNewKey.Name = "lblNewKey";
            this.lblNewKey.Size = new Size(65, 15);
            this.lblNewKey.TabIndex = 6;
            this.lblNewKey.Text = "lblNewKey";
            // 
            // cboCategory
            // 
            this.cboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCategory.FormattingEnabled = true;
            this.cboCategory.Location = new Point(104, 93);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new Size(240, 23);
            this.cboCategory.TabIndex = 4;
            this.cboCategory.SelectedIndexChanged += new EventHandler(this.cboCategory_SelectedIndexChanged);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new Point(16, 93);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new Size(69, 15);
            this.lblCategory.TabIndex = 3;
            this.lblCategory.Text = "lblCategory";
            // 
            // lblKeyBoardInformation
            // 
            this.lblKeyBoardInformation.AutoSize = true;
            this.lblKeyBoardInformation.Location = new Point(15, 20);
            this.lblKeyBoardInformation.Name = "lblKeyBoardInformation";
            this.lblKeyBoardInformation.Size = new Size(135, 15);
            this.lblKeyBoardInformation.TabIndex = 0;
            this.lblKeyBoardInformation.Text = "lblKeyBoardInformation";
            // 
            // lblCurrentKeyPreview
            // 
            this.lblCurrentKeyPreview.AutoSize = true;
            this.lblCurrentKeyPreview.Location = new Point(64, 496);
            this.lblCurrentKeyPreview.Name = "lblCurrentKeyPreview";
            this.lblCurrentKeyPreview.Size = new Size(0, 15);
            this.lblCurrentKeyPreview.TabIndex = 12;
            // 
            // lblCurrentKey
            // 
            this.lblCurrentKey.AutoSize = true;
            this.lblCurrentKey.Location = new Point(32, 480);
            this.lblCurrentKey.Name = "lblCurrentKey";
            this.lblCurrentKey.Size = new Size(81, 15);
            this.lblCurrentKey.TabIndex = 11;
            this.lblCurrentKey.Text = "lblCurrentKey";
            // 
            // grpKeyboard
            // 
            this.grpKeyboard.Controls.Add(this.lblInformation);
            this.grpKeyboard.Controls.Add(this.lvwCommandDirectRecording);
            this.grpKeyboard.Controls.Add(this.lblCurrentKeyPreview);
            this.grpKeyboard.Controls.Add(this.lblCurrentKey);
            this.grpKeyboard.Controls.Add(this.btnReturn);
            this.grpKeyboard.Controls.Add(this.btnAssign);
            this.grpKeyboard.Controls.Add(this.txtNewKey);
            this.grpKeyboard.Controls.Add(this.lblNewKey);
            this.grpKeyboard.Controls.Add(this.btnRemove);
            this.grpKeyboard.Controls.Add(this.cboCategory);
            this.grpKeyboard.Controls.Add(this.btnResetAll);
            this.grpKeyboard.Controls.Add(this.lblCategory);
            this.grpKeyboard.Controls.Add(this.lblDetailDescription);
            this.grpKeyboard.ExecudeControls = new System.Collections.ArrayList();
            this.grpKeyboard.Location = new Point(16, 8);
            this.grpKeyboard.Name = "grpKeyboard";
            this.grpKeyboard.Size = new Size(600, 520);
            this.grpKeyboard.TabIndex = 0;
            this.grpKeyboard.TabStop = false;
            // 
            // lvwCommandDirectRecording
            // 
            this.lvwCommandDirectRecording.FullRowSelect = true;
            this.lvwCommandDirectRecording.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvwCommandDirectRecording.HideSelection = false;
            this.lvwCommandDirectRecording.Location = new Point(40, 124);
            this.lvwCommandDirectRecording.MultiSelect = false;
            this.lvwCommandDirectRecording.Name = "lvwCommandDirectRecording";
            this.lvwCommandDirectRecording.Size = new Size(520, 264);
            this.lvwCommandDirectRecording.TabIndex = 5;
            this.lvwCommandDirectRecording.UseCompatibleStateImageBehavior = false;
            this.lvwCommandDirectRecording.View = View.Details;
            this.lvwCommandDirectRecording.SelectedIndexChanged += new EventHandler(this.lvwCommandDirectRecording_SelectedIndexChanged);
            // 
            // btnAssign
            // 
            this.btnAssign.Enabled = false;
            this.btnAssign.Location = new Point(184, 456);
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.Size = new Size(78, 23);
            this.btnAssign.TabIndex = 8;
            this.btnAssign.UseVisualStyleBackColor = true;
            this.btnAssign.Click += new EventHandler(this.btnAssign_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new Point(336, 398);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(78, 23);
            this.btnRemove.TabIndex = 9;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnResetAll.AutoSize = true;
            this.btnResetAll.Location = new Point(480, 398);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new Size(78, 23);
            this.btnResetAll.TabIndex = 10;
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new EventHandler(this.btnResetAll_Click);
            // 
            // lblDetailDescription
            // 
            this.lblDetailDescription.Location = new Point(16, 19);
            this.lblDetailDescription.Name = "lblDetailDescription";
            this.lblDetailDescription.Size = new Size(528, 64);
            this.lblDetailDescription.TabIndex = 2;
            this.lblDetailDescription.Text = "lblDetailDescription";
            // 
            // btnReturn
            // 
            this.btnReturn.ActiveImageList = null;
            this.btnReturn.BackColor = Color.Transparent;
            this.btnReturn.ButtonImageActive = null;
            this.btnReturn.ButtonImageDisable = null;
            this.btnReturn.ButtonImageDown = null;
            this.btnReturn.ButtonImageDownActive = null;
            this.btnReturn.ButtonImageHover = null;
            this.btnReturn.ButtonImageHoverActive = null;
            this.btnReturn.ButtonImageNormal = null;
            this.btnReturn.ButtonImageNormalActive = null;
            this.btnReturn.ButtonPushed = false;
            this.btnReturn.DisableImageList = null;
            this.btnReturn.DownImageActiveList = null;
            this.btnReturn.DownImageList = null;
            this.btnReturn.EnabledImageList = true;
            this.btnReturn.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnReturn.HoverImageActiveList = null;
            this.btnReturn.HoverImageList = null;
            this.btnReturn.Image = null;
            this.btnReturn.ImageLayout = ImageButton.ImageButtonLayout.None;
            this.btnReturn.Index = 0;
            this.btnReturn.Location = new Point(560, 24);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.NormalImageActiveList = null;
            this.btnReturn.NormalImageList = null;
            this.btnReturn.Size = new Size(16, 16);
            this.btnReturn.Status = ImageButton.ImageStatus.None;
            this.btnReturn.TabIndex = 1;
            this.btnReturn.Tag = TranscribeBar.ControlType.InsertDeleteIndexMark;
            this.btnReturn.Visible = false;
            this.btnReturn.Click += new EventHandler(this.btnReturn_Click);
            // 
            // lblInformation
            // 
            this.lblInformation.Location = new Point(37, 391);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new Size(293, 46);
            this.lblInformation.TabIndex = 13;
            this.lblInformation.Text = "lblInformation";
            // 
            // UserSettingsKeyboardDetailUC
            // 
            this.Controls.Add(this.grpKeyboard);
            this.Name = "UserSettingsKeyboardDetailUC";
            this.grpKeyboard.ResumeLayout(false);
            this.grpKeyboard.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
