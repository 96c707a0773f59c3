/*
 * Edits a recorder's button setup: a slide- or main-button type picked by radio buttons, a
 * record-mode check box, and a 4×3 grid that assigns a function to F1–F3 in the New, Stop, Rec and
 * Play modes. LoadOptions and LoadDataFromDevice fetch a FunctionButtonSetting.
 * CheckManagerDeviceAnotherData then rebuilds the grid's choice lists from lock and dictation
 * settings, and LoadDeviceInfoData fills the controls by matching FunctionIDs through
 * customFucntionIDList. WriteBackOptions and UpdateDataToDevice run the reverse path; the device
 * path first reverts slots that the device's locks or capabilities reject. Most steps branch on
 * DeviceName, and choice lists must be rebuilt before values load, because rebuilding replaces the
 * grid cells.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Two layouts share one control: with IsSlideSwitch the slide-switch group and the function
    /// grid show; otherwise the main-button group, the grid and the record-mode group show. The
    /// public device-facing methods are LoadDataFromDevice, UpdateDataToDevice and ResetData.
    /// </summary>
    public class DeviceButtonDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// Sets the grid row order: each value, cast to int, is the row index of that mode in
        /// dgrdFunctionButton, so New is row 0 and Play is row 3. Reordering these values moves
        /// rows and breaks every Rows[(int)...] lookup and every default-value method.
        /// </summary>
        private enum RecorderMode : int
        {
            New = 0,      // New
            Stop,   // Stop
            Rec,    // Rec
            Play,   // Play
        };
        /// <summary>
        /// Names the programmable button for a slot index in result messages.
        /// GetFunctionButtonFromIndex maps 0, 1 and 2 to F1, F2 and F3 and anything else to
        /// Unknown, which adds no button text to the message.
        /// </summary>
        private enum FunctionButton : int
        {
            F1 = 0,
            F2,
            F3,
            Unknown,
        };

        /// <summary>
        /// Used only to label per-mode failures in GetDeviceUpdateResult. Its order differs from
        /// RecorderMode (Play is 1 here, Stop is 1 there), so it must not be cast to a grid row
        /// index.
        /// </summary>
        private enum ProgrammableButtonMode : int
        {
            New = 0,      // New
            Play,    // Play
            Stop,    // Stop
            Rec,     // Rec
            Unknown,
        };

        /// <summary>
        /// Ties together three identities of one selectable function: the localized text shown in a
        /// combo cell, the FunctionID stored in a device setting, and a DeviceFunctionButton value.
        /// Grid text becomes a FunctionID, and a FunctionID becomes grid text, only by matching
        /// against listFuncString, so two entries with equal text could not be told apart.
        /// </summary>
        private class CustomButtonFucntionID
        {
            private string listString;
            private FunctionID funcID;
            private OptionManagement.DeviceFunctionButton cacheFucnBtn;
            public CustomButtonFucntionID(string viewString, FunctionID id, OptionManagement.DeviceFunctionButton cacheBtn)
            {
                listString = viewString;
                funcID = id;
                cacheFucnBtn = cacheBtn;
            }
            /// <summary>
            /// Compared with grid cell text by exact string equality in both directions, so it must
            /// be the same Glossary string that the choice lists contain.
            /// </summary>
            public string listFuncString
            {
                get
                {
                    return (this.listString);
                }
            }

            public FunctionID deviceFuncID
            {
                get
                {
                    return (this.funcID);
                }
            }

            public OptionManagement.DeviceFunctionButton cacheFunctionButton
            {
                get
                {
                    return (this.cacheFucnBtn);
                }
            }
        }

        /// <summary>
        /// Cached setting for the current device type. LoadOptions or ResetDataImpl fill it from
        /// the parent's DeviceInfoManager, and WriteBackOptions updates it in place. It stays null
        /// until one of those runs; while it is null, WriteDeviceInfoData and LoadDeviceInfoData
        /// return without touching anything.
        /// </summary>
        FunctionButtonSetting funcButtonSettingData = null;

        /// <summary>
        /// New-row choice list when no device-specific list applies (see GetNewCellItems).
        /// SetDefaultCellValueForDS5000 picks defaults by index, so entries 0–2 are the New-row
        /// defaults for DS5000 and DS5500, and reordering them changes those defaults.
        /// </summary>
        private string[] defaultNewCellItems = new string[]{Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_NEW) ,
                                                            Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_STOP),
                                                            Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_PLAY),
                                                            Glossary.GetString( Glossary.ID.RECORDING_FORMAT),
                                                            Glossary.GetString( Glossary.ID.MIC_VOL),
                                                            Glossary.GetString( Glossary.ID.VCVA_MODE) ,
                                                            Glossary.GetString( Glossary.ID.NONE)};

        /// <summary>
        /// Default Stop-row choices. DS5000 defaults take indexes 0, 1 and 3, so Stop F3 starts as
        /// the MENU_CMD_PWR entry rather than the PLAY entry at index 2.
        /// </summary>
        private string[] defaultStopCellItems = new string[]{Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_NEW),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_STOP),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_PLAY),
                                                             Glossary.GetString( Glossary.ID.MENU_CMD_PWR),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REV),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_FF),
                                                             Glossary.GetString( Glossary.ID.MIC_VOL),
                                                             Glossary.GetString( Glossary.ID.VCVA_MODE) ,
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_INDEX),
                                                             Glossary.GetString( Glossary.ID.NONE)};

        /// <summary>
        /// New-row choices when DeviceName is DS3400. REW is inserted after STOP, so index 2, the
        /// F3 default in SetDefaultCellValueForDS3400, is REW rather than PLAY.
        /// </summary>
        private string[] defaultNewCellItemsFor3400 = new string[]{ Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_NEW),
                                                                    Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_STOP),
                                                                    Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REW),
                                                                    Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_PLAY),
                                                                    Glossary.GetString( Glossary.ID.RECORDING_FORMAT),
                                                                    Glossary.GetString( Glossary.ID.MIC_VOL),
                                                                    Glossary.GetString( Glossary.ID.VCVA_MODE) ,
                                                                    Glossary.GetString( Glossary.ID.NONE)};

        /// <summary>
        /// Stop-row choices for DS3400, with REW at index 2. SetDefaultCellValueForDS3400 uses
        /// entries 0–2, so its Stop F3 default is REW.
        /// </summary>
        private string[] defaultStopCellItemsFor3400 = new string[]{Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_NEW),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_STOP),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REW),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_PLAY),
                                                             Glossary.GetString( Glossary.ID.MENU_CMD_PWR),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REV),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_FF),
                                                             Glossary.GetString( Glossary.ID.MIC_VOL),
                                                             Glossary.GetString( Glossary.ID.VCVA_MODE) ,
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_INDEX),
                                                             Glossary.GetString( Glossary.ID.NONE)};

        /// <summary>
        /// Default Rec-row choices. DS5000 and DS3400 defaults take indexes 0, 2 and 1, giving F1
        /// Start_Reply_Delete, F2 DCT_LINE_INSERT and F3 the REC entry.
        /// </summary>
        private string[] defaultRecCellItems = new string[] {Glossary.GetString( Glossary.ID.Start_Reply_Delete),
                                                            Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REC),
                                                            Glossary.GetString( Glossary.ID.DCT_LINE_INSERT),
                                                            Glossary.GetString( Glossary.ID.NONE)};

        /// <summary>
        /// Default Play-row choice list, used by every device except DS7000 and DS3500. All the
        /// SetDefaultCellValue methods, including DS7000's, take Play defaults from entries 0–2
        /// here. Those three strings are also the first three of defaultPlayCellItemsFor7000, so
        /// they exist in either list.
        /// </summary>
        private string[] defaultPlayCellItems = new string[] {  Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_FF),
                                                                Glossary.GetString( Glossary.ID.SLIDE_SW_ERASE),
                                                                Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REC),
                                                                Glossary.GetString( Glossary.ID.MENU_CMD_PWR),
                                                                Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_STOP),
                                                                Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REV),
                                                                Glossary.GetString( Glossary.ID.NONE)};

        /// <summary>
        /// Play-row choices for DS7000 and DS3500: the default list with TRANSCRIBE_REPLY added
        /// before NONE.
        /// </summary>
        private string[] defaultPlayCellItemsFor7000 = new string[]{Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_FF),
                                                            Glossary.GetString( Glossary.ID.SLIDE_SW_ERASE),
                                                            Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REC),
                                                            Glossary.GetString( Glossary.ID.MENU_CMD_PWR),
                                                            Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_STOP),
                                                            Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REV),
                                                            Glossary.GetString( Glossary.ID.TRANSCRIBE_REPLY),
                                                            Glossary.GetString( Glossary.ID.NONE)};

        /// <summary>
        /// New-row choices for DS7000, DS3500 and DS5500, adding the two Start_Reply_Delete_DWS
        /// entries to the default list. The DS7000 and DS3500 defaults take indexes 0–2.
        /// </summary>
        private string[] defaultNewCellItemsFor7000 = new string[]{Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_NEW),
                                                            Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_STOP),
                                                            Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_PLAY),
                                                            Glossary.GetString( Glossary.ID.RECORDING_FORMAT),
                                                            Glossary.GetString( Glossary.ID.MIC_VOL),
                                                            Glossary.GetString( Glossary.ID.VCVA_MODE) ,
                                                            Glossary.GetString( Glossary.ID.Start_Reply_Delete_DWS),
                                                            Glossary.GetString( Glossary.ID.Start_Reply_Delete_DWS_Instruction),
                                                            Glossary.GetString( Glossary.ID.NONE)};

        /// <summary>
        /// Stop-row choices for DS7000 and DS3500, the longest list. It adds the DSS and DWS reply
        /// entries, REC and TRANSCRIBE_REPLY to the default Stop list.
        /// </summary>
        private string[] defaultStopCellItemsFor7000 = new string[]{Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_NEW),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_STOP),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_PLAY),
                                                             Glossary.GetString( Glossary.ID.MENU_CMD_PWR),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REV),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_FF),
                                                             Glossary.GetString( Glossary.ID.MIC_VOL),
                                                             Glossary.GetString( Glossary.ID.VCVA_MODE) ,
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_INDEX),
                                                             Glossary.GetString( Glossary.ID.Start_Reply_Delete_DSS),
                                                             Glossary.GetString( Glossary.ID.Start_Reply_Delete_DWS),
                                                             Glossary.GetString( Glossary.ID.Start_Reply_Delete_DWS_Instruction),
                                                             Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REC),
                                                             Glossary.GetString( Glossary.ID.TRANSCRIBE_REPLY),
                                                             Glossary.GetString( Glossary.ID.NONE)};

        /// <summary>
        /// Rec-row choices for DS7000 and DS3500. NONE sits at index 1, so the index-ordered
        /// defaults in SetDefaultCellValueForDS7000 and SetDefaultCellValueForDS3500 leave F2 as
        /// NONE and put the REC entry on F3.
        /// </summary>
        private string[] defaultRecCellItemsFor7000 = new string[] {Glossary.GetString( Glossary.ID.Start_Reply_Delete),
                                                            Glossary.GetString( Glossary.ID.NONE),
                                                            Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REC)};

        /// <summary>
        /// Stop-row choices for DS5500: the DS7000 Stop list without TRANSCRIBE_REPLY. DS5500 takes
        /// the DS5000 defaults, whose Stop F3 comes from defaultStopCellItems[3]. That string,
        /// MENU_CMD_PWR, is also at index 3 here, so it is a listed choice.
        /// </summary>
        private string[] defaultStopCellItemsForDS5500 = {Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_NEW),
                                                         Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_STOP),
                                                         Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_PLAY),
                                                         Glossary.GetString( Glossary.ID.MENU_CMD_PWR),
                                                         Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REV),
                                                         Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_FF),
                                                         Glossary.GetString( Glossary.ID.MIC_VOL),
                                                         Glossary.GetString( Glossary.ID.VCVA_MODE) ,
                                                         Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_INDEX),
                                                         Glossary.GetString( Glossary.ID.Start_Reply_Delete_DSS),
                                                         Glossary.GetString( Glossary.ID.Start_Reply_Delete_DWS),
                                                         Glossary.GetString( Glossary.ID.Start_Reply_Delete_DWS_Instruction),
                                                         Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REC),
                                                         Glossary.GetString( Glossary.ID.NONE)};

        //前のバージョンのスライドボタンのフラグを確認
        private Boolean IsSlideSwitch = true;

        // custom listbox and colors implemented to display button legend

        /// <summary>
        /// 
        /// </summary>
        public DeviceButtonDetailUC()
        {
            //設制御作成初期化すべてのコントロールにスキップオンオプションを設定する
            SkipOnOptionEdit = true;


            //初期化部品
            InitializeComponent();
            // Builds only the function lookup table, after InitializeComponent. The grid itself is
            // not filled here; that waits for SetControls, which reads DeviceName to pick the
            // lists.
            InitializeDeviceButtonDetailUC();

            //初期化が完了したのですべてのコントロールに戻される
            SkipOnOptionEdit = false; // Reset it back to not skip for all child controls.
        }

        /// <summary>
        /// Takes the layout choice: true shows the slide-switch group, false the main-button and
        /// record-mode groups. The flag is read later by SetControls and lst_DrawItem, so it only
        /// has to be set before the profile settings are applied, not before InitializeComponent.
        /// </summary>
        public DeviceButtonDetailUC(bool isSlideSwitch)
        {
            //設制御作成初期化すべてのコントロールにスキップオンオプションを設定する
            SkipOnOptionEdit = true;

            //初期化部品
            InitializeComponent();

            //前のバージョンのスライドボタンのフラグを設定および確認する
            IsSlideSwitch = isSlideSwitch;

            InitializeDeviceButtonDetailUC();

            //初期化が完了したのですべてのコントロールに戻される
            SkipOnOptionEdit = false; // Reset it back to not skip for all child controls.

        }

        /// <summary>
        /// Fills customFucntionIDList, the 21-entry table that translates between grid text and
        /// FunctionID in both directions. Entries whose text appears in no choice list, such as
        /// Start_Reply_Delete_SR, still take part: a device value of SpeechRecognitionAndReply is
        /// found here, then rejected by SetComboBoxCellSelectedItem and shown as NONE.
        /// </summary>
        private void InitializeDeviceButtonDetailUC()
        {

            // Each FunctionID appears once, so loading finds at most one entry per slot. Order
            // matters only if two entries share text: SetFunctionButtonToDeviceData lets the last
            // matching entry win.
            this.customFucntionIDList = new CustomButtonFucntionID[] {
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_NEW)               , FunctionID.MarkNew        , OptionManagement.DeviceFunctionButton.NEW ),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_STOP)              , FunctionID.STOP           , OptionManagement.DeviceFunctionButton.STOP),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_PLAY)              , FunctionID.PLAY           , OptionManagement.DeviceFunctionButton.PLAY),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.RECORDING_FORMAT)                      , FunctionID.RecFormat      , OptionManagement.DeviceFunctionButton.RECFMT),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.MIC_VOL)                               , FunctionID.MicSensi       , OptionManagement.DeviceFunctionButton.MIC),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.VCVA_MODE)                             , FunctionID.VCVAMode       , OptionManagement.DeviceFunctionButton.VCVA),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.MENU_CMD_PWR)                          , FunctionID.PowerSave      , OptionManagement.DeviceFunctionButton.POWER_SAVING),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REV)               , FunctionID.REV            , OptionManagement.DeviceFunctionButton.REV),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_FF)                , FunctionID.FF             , OptionManagement.DeviceFunctionButton.FF),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_INDEX)             , FunctionID.IndexMark      , OptionManagement.DeviceFunctionButton.INDEX),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.Start_Reply_Delete)                    , FunctionID.ReplayAndDelete, OptionManagement.DeviceFunctionButton.REPLAY_DELETE),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REC)               , FunctionID.REC            , OptionManagement.DeviceFunctionButton.REC),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.DCT_LINE_INSERT)                       , FunctionID.DctLineInsert  , OptionManagement.DeviceFunctionButton.INSERT),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.SLIDE_SW_ERASE)                        , FunctionID.Erase          , OptionManagement.DeviceFunctionButton.ERASE),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.NONE)                                  , FunctionID.NonAction      , OptionManagement.DeviceFunctionButton.NONE),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.DLG_FUNC_BTN_OPTION_REW)               , FunctionID.REW            , OptionManagement.DeviceFunctionButton.REW),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.Start_Reply_Delete_DSS)                , FunctionID.DictationAndReply , OptionManagement.DeviceFunctionButton.DSS ),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.Start_Reply_Delete_DWS)                , FunctionID.WordPlayModeAndReply, OptionManagement.DeviceFunctionButton.DWS ),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.Start_Reply_Delete_DWS_Instruction)    , FunctionID.RecordAndReply, OptionManagement.DeviceFunctionButton.DWSKAIZEN ),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.Start_Reply_Delete_SR)                 , FunctionID.SpeechRecognitionAndReply, OptionManagement.DeviceFunctionButton.SR ),
                new CustomButtonFucntionID(Glossary.GetString( Glossary.ID.TRANSCRIBE_REPLY)                      , FunctionID.Transcribe_Reply, OptionManagement.DeviceFunctionButton.TRANSCRIBE ),
            };
        }

        /// <summary>
        /// Lays out the page once per control. It builds the legends, the grid and its defaults for
        /// the chosen layout, hides the unused groups and shrinks the control by their height, then
        /// passes the parent's lock-view mode to the four lock groups. A second call returns at the
        /// row check, so the height is not subtracted twice and the DrawItem handlers are not
        /// attached twice.
        /// </summary>
        private void SetControls()
        {
            // Rows is filled by SetProgrammableButtonControls (RowCount = 4), so a non-empty grid
            // means the layout has already run. AllowUserToAddRows is off, so a new grid starts
            // with zero rows.
            if (this.dgrdFunctionButton.Rows != null && this.dgrdFunctionButton.Rows.Count > 0)
            {
                return;
            }
            _blnDataLoading = true;

            // Both branches call SetProgrammableButtonControls before SetDefaultValue, because the
            // defaults are written into the combo cells that the first call creates.
            if (IsSlideSwitch)
            {
                this.grpSlideButton.Text = Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_SLIDE_SW);

                //Slide Switch Settings
                SetSlideSwitchControls();
                //Programmable Button Settings
                SetProgrammableButtonControls();
                //Set Default Items
                SetDefaultValue();

                //Main Button Group is invalid
                //--Set Lay out
                int mainButtonGroupHeightDiff = pnlMainBtton.Height;
                pnlMainBtton.Visible = false;
                // Shrinks the control by the hidden panel's height. With the designer sizes, 570 −
                // 160 leaves 410 here, and 410 − 63 gives 347 after pnlRec is hidden below.
                this.Size = new Size(this.Size.Width, this.Size.Height - mainButtonGroupHeightDiff);

                //Rec Mode Button Group is invalid
                //--Set Lay out
                int recGroupHeightDiff = pnlRec.Height;
                pnlRec.Visible = false;
                this.Size = new Size(this.Size.Width, this.Size.Height - recGroupHeightDiff);
            }
            else
            {
                this.grpSlideButton.Text = Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_SLIDE_SW);
                this.grpMainButton.Text = Glossary.GetString(Glossary.ID.MAIN_BTN);

                //Main Button Settings
                if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
                {
                    // DS3500 gets the layout with five legends for Type A and Type B and no Type
                    // C. Every other non-slide device name gets the DS3400 layout, which includes
                    // Type C.
                    this.SetMainButtonControlsForDS3500();
                }
                else
                {
                    this.SetMainButtonControlsForDS3400();
                }

                //Programmable Button Settings
                SetProgrammableButtonControls();
                //Set Default Items
                SetDefaultValue();

                //--Set Lay out
                int slideButtonGroupHeightDiff = pnlMainBtton.Location.Y;
                grpSlideButton.Visible = false;
                // pnlMainBtton's Y is the strip above the three bottom-docked panels, where
                // grpSlideButton sits. With the designer sizes that is 570 − 160 − 192 − 63 = 155,
                // so the control shrinks from 570 to 415.
                this.Size = new Size(this.Size.Width, this.Size.Height - slideButtonGroupHeightDiff);
            }

            // GetType() == typeof(...) is an exact type match, so a parent whose type derives from
            // DeviceSettingUC skips this block. The same test guards every access to the parent in
            // this class.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC _parent = (DeviceSettingUC)parentSettingUC;

                //Set Lock Control Group
                this.grpFunctionButton.CheckControlView = _parent.IsDeviceCustomizationTool;
                this.grpSlideButton.CheckControlView = _parent.IsDeviceCustomizationTool;
                this.grpRec.CheckControlView = _parent.IsDeviceCustomizationTool;
                this.grpMainButton.CheckControlView = _parent.IsDeviceCustomizationTool;

            }

            AddLockCheckedEvent(this.Controls);

            _blnDataLoading = false;
        }
        /// <summary>
        /// Fills the three slide-switch legends: a label for the top position and a four-item list
        /// below it. The designer's placeholder items are cleared first. Items are upper-cased
        /// Glossary strings, which is the form lst_DrawItem compares against when it picks red or
        /// green text.
        /// </summary>
        private void SetSlideSwitchControls()
        {
            //TYPE A
            this.rbtTypeA.Text = Glossary.GetString(Glossary.ID.DVR_TYPE_A);
            this.lblTypeA.Text = (Glossary.GetString(Glossary.ID.SLIDE_SW_NEW)).ToUpper();

            this.lstTypeA.Items.Clear();
            this.lstTypeA.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REC)).ToUpper());
            this.lstTypeA.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_STOP)).ToUpper());
            this.lstTypeA.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_PLAY)).ToUpper());
            this.lstTypeA.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REW)).ToUpper());

            //TYPE B
            //Button Legend
            this.rbtTypeB.Text = Glossary.GetString(Glossary.ID.DVR_TYPE_B);
            this.lblTypeB.Text = (Glossary.GetString(Glossary.ID.SLIDE_SW_REC)).ToUpper();
            // Only the label needs a colour set here; the list items are coloured by lst_DrawItem
            // because the lists are owner-drawn.
            this.lblTypeB.ForeColor = Color.Red;

            this.lstTypeB.Items.Clear();
            this.lstTypeB.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_FF)).ToUpper());
            this.lstTypeB.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_PLAY)).ToUpper());
            this.lstTypeB.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_STOP)).ToUpper());
            this.lstTypeB.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REW)).ToUpper());

            //TYPE C
            //Button Legend
            this.rbtTypeC.Text = Glossary.GetString(Glossary.ID.DVR_TYPE_C);
            this.lblTypeC.Text = (Glossary.GetString(Glossary.ID.SLIDE_SW_REC)).ToUpper();
            this.lblTypeC.ForeColor = Color.Red;

            this.lstTypeC.Items.Clear();
            this.lstTypeC.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_FF)).ToUpper());
            this.lstTypeC.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_STOP)).ToUpper());
            this.lstTypeC.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_PLAY)).ToUpper());
            this.lstTypeC.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REW)).ToUpper());
        }
        /// <summary>
        /// Sets up the DS3500 main-button legends. Type A and Type B each use five single-item
        /// lists: the Third and Fourth lists are shown and the two-item lists listTypeAREW and
        /// listTypeBSTOP are hidden. All Type C controls are hidden, leaving two choices. Every
        /// shown list gets lst_DrawItem, and ComputeLocation places the text according to which
        /// list is drawing.
        /// </summary>
        private void SetMainButtonControlsForDS3500()
        {
            //TYPE A
            this.rbtButtonFuncTypeA.Text = Glossary.GetString(Glossary.ID.DVR_TYPE_A);
            // listTypeAREW and listTypeAThird share the designer position (33, 85), so only one of
            // them is shown at a time; the B pair at (147, 85) works the same way.
            this.listTypeAREW.Visible = false;
            this.listTypeAThird.Visible = true;
            this.listTypeAFourth.Visible = true;

            //start of custom code to display button legend
            this.listTypeANew.Items.Clear();
            this.listTypeAREC.Items.Clear();
            this.listTypeAThird.Items.Clear();
            this.listTypeAFourth.Items.Clear();
            this.listTypeASTOP.Items.Clear();

            this.listTypeANew.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_NEW)).ToUpper());
            this.listTypeAREC.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REC)).ToUpper());
            this.listTypeAThird.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_STOP)).ToUpper());
            this.listTypeAFourth.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_PLAY)).ToUpper());
            // In this layout the list named STOP carries the REW legend and listTypeBREW carries
            // STOP. The names follow the DS3400 layout, so go by the text set here.
            this.listTypeASTOP.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REW)).ToUpper());

            //TYPE B
            //Button Legend
            this.rbtButtonFuncTypeB.Text = Glossary.GetString(Glossary.ID.DVR_TYPE_B);
            this.listTypeBSTOP.Visible = false;
            this.listTypeBThird.Visible = true;
            this.listTypeBFourth.Visible = true;

            this.listTypeBNew.Items.Clear();
            this.listTypeBREC.Items.Clear();
            this.listTypeBThird.Items.Clear();
            this.listTypeBFourth.Items.Clear();
            this.listTypeBREW.Items.Clear();

            this.listTypeBNew.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_NEW)).ToUpper());
            this.listTypeBREC.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REC)).ToUpper());
            this.listTypeBThird.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REW)).ToUpper());
            this.listTypeBFourth.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_PLAY)).ToUpper());
            this.listTypeBREW.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_STOP)).ToUpper());

            //TYPE C
            //Button Legend
            this.rbtButtonFuncTypeC.Visible = false;
            // Type C is not offered for DS3500, so only the A and B main-button radios can be
            // picked.
            this.listTypeCNew.Visible = false;
            this.listTypeCSTOP.Visible = false;
            this.listTypeCREC.Visible = false;
            this.listTypeCREW.Visible = false;

            //REC Settings
            //Button Legend
            this.grpRec.Text = Glossary.GetString(Glossary.ID.RECORDING_FORMAT);
            this.chkRec.Text = Glossary.GetString(Glossary.ID.USE_SLIDE_SW);
            // The designer wires lst_DrawItem only to the slide-switch lists. The main-button
            // lists are OwnerDrawFixed and draw no item text until these handlers are attached.
            this.listTypeANew.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeAREC.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeAThird.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeAFourth.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeASTOP.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeBNew.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeBREC.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeBThird.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeBFourth.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeBREW.DrawItem += new DrawItemEventHandler(lst_DrawItem);
        }
        /// <summary>
        /// Sets up the DS3400 main-button legends: three types with four lists each. The 34-pixel
        /// lists (listTypeAREW, listTypeBSTOP, listTypeCREW) carry two items, and the Third and
        /// Fourth lists are hidden.
        /// </summary>
        private void SetMainButtonControlsForDS3400()
        {

            //TYPE A
            this.rbtButtonFuncTypeA.Text = Glossary.GetString(Glossary.ID.DVR_TYPE_A);
            this.listTypeAREW.Visible = true;
            this.listTypeAThird.Visible = false;
            this.listTypeAFourth.Visible = false;
            // Moves the bottom Type A list up 7 pixels, from the designer's Y 128 to 121, which is
            // listTypeCSTOP's Y in the designer. This runs only as often as SetControls does; a
            // second call would move it again.
            this.listTypeASTOP.Location = new Point(this.listTypeASTOP.Location.X
                                                        , this.listTypeASTOP.Location.Y - 7);
            //start of custom code to display button legend
            this.listTypeANew.Items.Clear();
            this.listTypeAREC.Items.Clear();
            this.listTypeAREW.Items.Clear();
            this.listTypeASTOP.Items.Clear();

            this.listTypeANew.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_NEW)).ToUpper());
            this.listTypeAREC.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REC)).ToUpper());
            // Two items in one 34-pixel list. ComputeLocation draws FF here, and PLAY in the B and
            // C lists, at the bottom of the box; the other item stays at its own top position.
            this.listTypeAREW.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REW_TAG)).ToUpper());
            this.listTypeAREW.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_FF)).ToUpper());
            this.listTypeASTOP.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_STOP)).ToUpper());

            //TYPE B
            //Button Legend
            this.rbtButtonFuncTypeB.Text = Glossary.GetString(Glossary.ID.DVR_TYPE_B);
            this.listTypeBSTOP.Visible = true;
            this.listTypeBThird.Visible = false;
            this.listTypeBFourth.Visible = false;

            this.listTypeBREW.Location = new Point(this.listTypeBREW.Location.X
                                                        , this.listTypeBREW.Location.Y - 7);

            this.listTypeBNew.Items.Clear();
            this.listTypeBREC.Items.Clear();
            this.listTypeBSTOP.Items.Clear();
            this.listTypeBREW.Items.Clear();

            this.listTypeBNew.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_NEW)).ToUpper());
            this.listTypeBREC.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REC)).ToUpper());
            this.listTypeBSTOP.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_STOP)).ToUpper());
            this.listTypeBSTOP.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_PLAY)).ToUpper());
            this.listTypeBREW.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REW_TAG)).ToUpper());

            //TYPE C
            //Button Legend
            this.rbtButtonFuncTypeC.Text = Glossary.GetString(Glossary.ID.DVR_TYPE_C);

            this.listTypeCNew.Items.Clear();
            this.listTypeCREC.Items.Clear();
            this.listTypeCREW.Items.Clear();
            this.listTypeCSTOP.Items.Clear();

            this.listTypeCNew.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_NEW)).ToUpper());
            this.listTypeCREC.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REC)).ToUpper());
            this.listTypeCREW.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_REW_TAG)).ToUpper());
            this.listTypeCREW.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_PLAY)).ToUpper());
            this.listTypeCSTOP.Items.Add((Glossary.GetString(Glossary.ID.SLIDE_SW_STOP)).ToUpper());

            //REC Settings
            //Button Legend
            this.grpRec.Text = Glossary.GetString(Glossary.ID.RECORDING_FORMAT);
            this.chkRec.Text = Glossary.GetString(Glossary.ID.USE_SLIDE_SW);
            this.listTypeANew.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeAREC.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeAREW.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeASTOP.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeBNew.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeBREC.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeBREW.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeBSTOP.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeCNew.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeCREC.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeCREW.DrawItem += new DrawItemEventHandler(lst_DrawItem);
            this.listTypeCSTOP.DrawItem += new DrawItemEventHandler(lst_DrawItem);
        }
        /// <summary>
        /// Rebuilds the grid as text columns whose cells are swapped for combo cells by hand.
        /// Column 0 holds the read-only mode name, and columns 1–3 (F1–F3) each hold a
        /// DataGridViewComboBoxCell filled from the device's list for that row. Columns.Clear
        /// discards the designer's combo columns, so each cell carries its own Items and the column
        /// type does not limit the choices.
        /// </summary>
        private void SetProgrammableButtonControls()
        {
            this.grpFunctionButton.Text = Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING);

            //Set Column Header Texts
            this.dgrdFunctionButton.Columns.Clear();

            // Every column fills the width and cannot be sorted; sorting would reorder rows away
            // from the RecorderMode indexes.
            DataGridViewTextBoxColumn headerColumnMode = new DataGridViewTextBoxColumn();
            headerColumnMode.HeaderText = Glossary.GetString(Glossary.ID.BUTTON);
            headerColumnMode.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            headerColumnMode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgrdFunctionButton.Columns.Add(headerColumnMode);

            DataGridViewTextBoxColumn headerColumnF1 = new DataGridViewTextBoxColumn();
            headerColumnF1.HeaderText = Glossary.GetString(Glossary.ID.DLG_FUNC_BTN_OPTION_F1);
            headerColumnF1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            headerColumnF1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgrdFunctionButton.Columns.Add(headerColumnF1);

            DataGridViewTextBoxColumn headerColumnF2 = new DataGridViewTextBoxColumn();
            headerColumnF2.HeaderText = Glossary.GetString(Glossary.ID.DLG_FUNC_BTN_OPTION_F2);
            headerColumnF2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            headerColumnF2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgrdFunctionButton.Columns.Add(headerColumnF2);

            DataGridViewTextBoxColumn headerColumnF3 = new DataGridViewTextBoxColumn();
            headerColumnF3.HeaderText = Glossary.GetString(Glossary.ID.DLG_FUNC_BTN_OPTION_F3);
            headerColumnF3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            headerColumnF3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgrdFunctionButton.Columns.Add(headerColumnF3);

            // Four rows, one per RecorderMode value. Rows are always found by casting that enum,
            // never by their text.
            this.dgrdFunctionButton.RowCount = 4;


            // The row references are taken once; their cells are replaced below, but the rows
            // themselves stay the same objects.
            DataGridViewRow newModeRow = this.dgrdFunctionButton.Rows[(int)RecorderMode.New];
            DataGridViewRow stopModeRow = this.dgrdFunctionButton.Rows[(int)RecorderMode.Stop];
            DataGridViewRow recModeRow = this.dgrdFunctionButton.Rows[(int)RecorderMode.Rec];
            DataGridViewRow playModeRow = this.dgrdFunctionButton.Rows[(int)RecorderMode.Play];

            string[] newCellItems = this.GetNewCellItems();
            string[] stopCellItems = this.GetStopCellItems();
            string[] recCellItems = this.GetRecCellItems();
            string[] playCellItems = this.GetPlayCellItems();

            // Column 0 shows the mode label from the Glossary and is read-only.
            newModeRow.Cells[0].Value = Glossary.GetString(Glossary.ID.NEW_TAG);
            newModeRow.Cells[0].ReadOnly = true;
            // Columns 1–3 map to F1–F3. The default, read and write methods all use the same
            // column indexes, so a change to the column layout has to reach every one of them.
            for (int i = 1; i < 4; i++)
            {

                DataGridViewComboBoxCell cellNew = new DataGridViewComboBoxCell();
                cellNew.Items.AddRange(newCellItems);

                newModeRow.Cells[i] = cellNew;
            }

            stopModeRow.Cells[0].Value = Glossary.GetString(Glossary.ID.STOP_TAG);
            stopModeRow.Cells[0].ReadOnly = true;
            for (int i = 1; i < 4; i++)
            {

                DataGridViewComboBoxCell cellStop = new DataGridViewComboBoxCell();
                cellStop.Items.AddRange(stopCellItems);

                stopModeRow.Cells[i] = cellStop;
            }

            recModeRow.Cells[0].Value = Glossary.GetString(Glossary.ID.REC_TAG);
            recModeRow.Cells[0].ReadOnly = true;

            for (int i = 1; i < 4; i++)
            {

                DataGridViewComboBoxCell cellRec = new DataGridViewComboBoxCell();
                cellRec.Items.AddRange(recCellItems);

                recModeRow.Cells[i] = cellRec;
            }

            playModeRow.Cells[0].Value = Glossary.GetString(Glossary.ID.PLAY_TAG);
            playModeRow.Cells[0].ReadOnly = true;
            for (int i = 1; i < 4; i++)
            {

                DataGridViewComboBoxCell cellPlay = new DataGridViewComboBoxCell();
                cellPlay.Items.AddRange(playCellItems);

                playModeRow.Cells[i] = cellPlay;
            }
        }

        /// <summary>
        /// Picks the New-row list by DeviceName. DS7000, DS3500 and DS5500 share the 7000 list,
        /// DS3400 has its own, and any other name, DS5000 included, falls back to the default list.
        /// SetProgrammableButtonControls and CheckManagerDeviceAnotherData both use this choice, so
        /// the first build and every rebuild offer the same base list.
        /// </summary>
        private string[] GetNewCellItems()
        {
            string[] items = this.defaultNewCellItems;

            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS7000) ||
                DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500) ||
                DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS5500))
            {
                items = this.defaultNewCellItemsFor7000;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400))
            {
                items = this.defaultNewCellItemsFor3400;
            }

            return items;
        }

        /// <summary>
        /// Picks the Stop-row list. DS7000 and DS3500 share the 7000 list, DS3400 and DS5500 each
        /// have their own, and other names get the default list.
        /// </summary>
        private string[] GetStopCellItems()
        {
            string[] items = this.defaultStopCellItems;

            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS7000) ||
                DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                items = this.defaultStopCellItemsFor7000;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400))
            {
                items = this.defaultStopCellItemsFor3400;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS5500))
            {
                items = this.defaultStopCellItemsForDS5500;
            }

            return items;
        }
        /// <summary>
        /// Picks the Rec-row list. Only DS7000 and DS3500 get the shorter 7000 list; DS3400, DS5000
        /// and DS5500 use the default list, which also offers DCT_LINE_INSERT.
        /// </summary>
        private string[] GetRecCellItems()
        {
            string[] items = this.defaultRecCellItems;

            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS7000) ||
                DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                items = this.defaultRecCellItemsFor7000;
            }

            return items;
        }

        /// <summary>
        /// Picks the Play-row list. DS7000 and DS3500 get the list with TRANSCRIBE_REPLY; every
        /// other name gets the default list.
        /// </summary>
        private string[] GetPlayCellItems()
        {
            string[] items = this.defaultPlayCellItems;

            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS7000) ||
                DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                items = this.defaultPlayCellItemsFor7000;
            }

            return items;
        }

        /// <summary>
        /// Checks slide Type A and writes a starting value into every combo cell for the five known
        /// device names. For any other name the combo cells keep no value.
        /// </summary>
        private void SetDefaultValue()
        {
            // Only the slide-switch radio is set here; the main-button radios start unchecked
            // until LoadDeviceInfoData checks one.
            rbtTypeA.Checked = true;

            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS7000))
            {
                SetDefaultCellValueForDS7000();
            }
            else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS5000))
            {
                SetDefaultCellValueForDS5000();
            }
            else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                SetDefaultCellValueForDS3500();
            }
            else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400))
            {
                SetDefaultCellValueForDS3400();
            }
            else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS5500))
            {
                SetDefaultCellValueForDS5500();
            }
        }

        /// <summary>
        /// Writes index-based defaults. New and Stop F1–F3 are entries 0–2 of the 7000 lists. Rec
        /// takes entries 0–2 of defaultRecCellItemsFor7000, so F2 is NONE. Play takes entries 0–2
        /// of the default Play list, whose strings are also in the 7000 Play list.
        /// </summary>
        private void SetDefaultCellValueForDS7000()
        {

            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[1].Value = defaultNewCellItemsFor7000[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[2].Value = defaultNewCellItemsFor7000[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[3].Value = defaultNewCellItemsFor7000[2];

            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[1].Value = defaultStopCellItemsFor7000[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[2].Value = defaultStopCellItemsFor7000[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[3].Value = defaultStopCellItemsFor7000[2];

            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[1].Value = defaultRecCellItemsFor7000[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[2].Value = defaultRecCellItemsFor7000[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[3].Value = defaultRecCellItemsFor7000[2];

            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[1].Value = defaultPlayCellItems[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[2].Value = defaultPlayCellItems[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[3].Value = defaultPlayCellItems[2];

        }

        /// <summary>
        /// Writes exactly the same values as SetDefaultCellValueForDS7000, entry for entry.
        /// </summary>
        private void SetDefaultCellValueForDS3500()
        {
            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[1].Value = defaultNewCellItemsFor7000[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[2].Value = defaultNewCellItemsFor7000[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[3].Value = defaultNewCellItemsFor7000[2];

            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[1].Value = defaultStopCellItemsFor7000[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[2].Value = defaultStopCellItemsFor7000[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[3].Value = defaultStopCellItemsFor7000[2];


            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[1].Value = defaultRecCellItemsFor7000[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[2].Value = defaultRecCellItemsFor7000[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[3].Value = defaultRecCellItemsFor7000[2];

            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[1].Value = defaultPlayCellItems[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[2].Value = defaultPlayCellItems[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[3].Value = defaultPlayCellItems[2];
        }

        /// <summary>
        /// DS5000 defaults pick entries by index rather than in sequence.
        /// </summary>
        private void SetDefaultCellValueForDS5000()
        {

            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[1].Value = defaultNewCellItems[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[2].Value = defaultNewCellItems[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[3].Value = defaultNewCellItems[2];

            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[1].Value = defaultStopCellItems[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[2].Value = defaultStopCellItems[1];
            // Index 3 rather than 2: Stop F3 defaults to the MENU_CMD_PWR entry.
            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[3].Value = defaultStopCellItems[3];

            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[1].Value = defaultRecCellItems[0];
            // Rec F2 and F3 take indexes 2 and 1, giving F2 DCT_LINE_INSERT and F3 the REC entry.
            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[2].Value = defaultRecCellItems[2];
            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[3].Value = defaultRecCellItems[1];

            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[1].Value = defaultPlayCellItems[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[2].Value = defaultPlayCellItems[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[3].Value = defaultPlayCellItems[2];
        }

        /// <summary>
        /// DS3400 takes New and Stop from its own lists, so F3 becomes REW at index 2. Rec and Play
        /// come from the default lists, with the same 0, 2, 1 Rec order as DS5000.
        /// </summary>
        private void SetDefaultCellValueForDS3400()
        {

            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[1].Value = defaultNewCellItemsFor3400[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[2].Value = defaultNewCellItemsFor3400[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[3].Value = defaultNewCellItemsFor3400[2];

            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[1].Value = defaultStopCellItemsFor3400[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[2].Value = defaultStopCellItemsFor3400[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[3].Value = defaultStopCellItemsFor3400[2];


            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[1].Value = defaultRecCellItems[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[2].Value = defaultRecCellItems[2];
            dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[3].Value = defaultRecCellItems[1];

            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[1].Value = defaultPlayCellItems[0];
            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[2].Value = defaultPlayCellItems[1];
            dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[3].Value = defaultPlayCellItems[2];

        }

        /// <summary>
        /// DS5500 reuses the DS5000 defaults. Each value also exists in the DS5500 lists (the 7000
        /// New list, the DS5500 Stop list, and the default Rec and Play lists), so every default is
        /// a listed choice.
        /// </summary>
        private void SetDefaultCellValueForDS5500()
        {
            SetDefaultCellValueForDS5000();
        }
        #region Optionで設定情報の読み書き関連

        /// <summary>
        /// Saves the page into the options store. The base class runs first, and a false from it
        /// stops everything. The cached funcButtonSettingData is then updated in place from the
        /// controls and passed to the DeviceInfoManager setter for the current device name. For an
        /// unknown name it is updated but not stored.
        /// </summary>
        public override bool WriteBackOptions()
        {
            // Any base-class failure is returned before the cached setting is touched.
            if (!base.WriteBackOptions())
            {
                return false;
            }

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC _parent = (DeviceSettingUC)parentSettingUC;

                // The setting is passed by ref, but WriteDeviceInfoData only changes its fields
                // and never replaces the object, so the same instance reaches the setter below.
                WriteDeviceInfoData(ref funcButtonSettingData);

                if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS7000))
                {
                    _parent.DeviceInfoManager.SetDS7000FunctionButtonSetting(this.funcButtonSettingData);
                }
                else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
                {
                    _parent.DeviceInfoManager.SetDS3500FunctionButtonSetting(this.funcButtonSettingData);
                }
                else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400))
                {
                    _parent.DeviceInfoManager.SetDS3400FunctionButtonSetting(this.funcButtonSettingData);
                }
                else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS5000))
                {
                    _parent.DeviceInfoManager.SetDS5000FunctionButtonSetting(this.funcButtonSettingData);
                }
                else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS5500))
                {
                    _parent.DeviceInfoManager.SetDS5500FunctionButtonSetting(this.funcButtonSettingData);
                }
            }

            return (true);
        }

        /// <summary>
        /// 派生クラスでのGUI設定直後の処理
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // Profile settings are applied through SetControls, so the layout choices that read
            // DeviceName are made here rather than in the constructor.
            SetControls();
        }

        #endregion

        #region ILoadableFromDevice メンバ

        /// <summary>
        /// オプションからファンクション情報を読み込む
        /// </summary>
        protected override void LoadOptions()
        {
            // Raised while the stored setting is pushed into the controls and lowered again after
            // LoadDeviceInfoData.
            _blnDataLoading = true;

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC _parent = (DeviceSettingUC)parentSettingUC;

                // Each device name has its own getter, whose out parameter replaces
                // funcButtonSettingData. An unlisted name makes no call and keeps the previous
                // value.
                if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS7000))
                {
                    _parent.DeviceInfoManager.GetDS7000FunctionButtonSetting(out this.funcButtonSettingData);
                }
                else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
                {
                    _parent.DeviceInfoManager.GetDS3500FunctionButtonSetting(out this.funcButtonSettingData);
                }
                else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400))
                {
                    _parent.DeviceInfoManager.GetDS3400FunctionButtonSetting(out this.funcButtonSettingData);
                }
                else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS5000))
                {
                    _parent.DeviceInfoManager.GetDS5000FunctionButtonSetting(out this.funcButtonSettingData);
                }
                else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS5500))
                {
                    _parent.DeviceInfoManager.GetDS5500FunctionButtonSetting(out this.funcButtonSettingData);
                }

                // The order is required. CheckManagerDeviceAnotherData replaces the combo cells
                // with filtered lists, which drops their values, and only then does
                // LoadDeviceInfoData put the stored functions into the new cells.
                CheckManagerDeviceAnotherData();
                LoadDeviceInfoData(this.funcButtonSettingData);
                _blnDataLoading = false;

                return;
            }
        }

        /// <summary>
        /// ファンクション情報を読み込む
        /// </summary>
        public override void CallLoadOptions()
        {
            // Public entry point that reloads the page from the options store.
            LoadOptions();
        }
        /// <summary>
        /// ComboBoxにCacheData内にSelectedItemにBindするMethod
        /// </summary>
        /// <param name="targetCell">Cellデータ</param>
        /// <param name="selectItem"></param>
        private void SetComboBoxCellSelectedItem(DataGridViewCell targetCell, string selectItem)
        {
            // The cast needs a combo cell, which columns 1–3 hold once
            // SetProgrammableButtonControls or SetFunctionButtonComboBox has run.
            DataGridViewComboBoxCell _targetCell = (DataGridViewComboBoxCell)targetCell;

            //_targetCell.Items.IndexOf A funcion for the results found in The List Item Is trying to select None if it is not
            string newValue = string.Empty;

            // Items.IndexOf compares with Equals, which for strings is exact text equality. A
            // choice that a lock or the DSS mode filtered out is not found, and the fallback below
            // takes over.
            if (_targetCell.Items.IndexOf(selectItem) >= 0)
            {
                newValue = selectItem;
            }
            else
            {
                Trace.WriteLine("No CacheData in comboBox");
                // Every choice list contains NONE and no filter removes it, so this fallback
                // normally succeeds; the empty string is kept only if NONE is missing.
                if (_targetCell.Items.IndexOf(Glossary.GetString(Glossary.ID.NONE)) >= 0)
                {
                    newValue = Glossary.GetString(Glossary.ID.NONE);
                }
            }

            // Writing only on a real change stops CellValueChanged, and with it ApplySetting, from
            // firing for a value that is already shown.
            if (targetCell.Value == null || targetCell.Value.ToString() != newValue)
            {
                targetCell.Value = newValue;
            }
        }

        #endregion

        #region Error処理
        /// <summary>
        /// GUI設定の正常性チェックを行う
        /// (正常な場合はメンバにGUI設定情報が記録される)
        /// </summary>
        /// <returns>true:正常, false:エラー</returns>
        protected override bool CheckForLack()
        {
            return (base.CheckForLack());
        }

        /// <summary>
        /// 項目間における相関値エラーがあるかを出力ds
        /// </summary>
        /// <returns></returns>
        protected override bool CheckValue()
        {
            return (base.CheckValue());
        }

        #endregion

        #region デバイス情報格納用メソッド

        /// <summary>
        /// Copies the controls into funButtonInfo field by field: the slide type and its lock, the
        /// grid slots and their lock, the record mode, and for DS3400 and DS3500 the record-mode
        /// lock. DS3400 and DS3500 read the main-button radios and grpMainButton; other devices
        /// read the slide-switch radios and grpSlideButton. A null setting returns with nothing
        /// changed.
        /// </summary>
        private void WriteDeviceInfoData(ref FunctionButtonSetting funButtonInfo)
        {
            if (funButtonInfo == null)
            {
                return;
            }

            RadioButton _rbtTypeA = this.rbtTypeA;
            RadioButton _rbtTypeB = this.rbtTypeB;
            RadioButton _rbtTypeC = this.rbtTypeC;
            LockGroupBox _grpControl = this.grpSlideButton;

            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400)
                    || DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                _rbtTypeA = this.rbtButtonFuncTypeA;
                _rbtTypeB = this.rbtButtonFuncTypeB;
                _rbtTypeC = this.rbtButtonFuncTypeC;

                //Set Option For Rec
                if (this.grpRec.ControlLocked)
                {
                    funButtonInfo.recButtonModeLockSetting = LockSetting.ENABLE;
                }
                else
                {
                    funButtonInfo.recButtonModeLockSetting = LockSetting.DISABLE;
                }

                _grpControl = this.grpMainButton;
            }


            // If no radio is checked, the stored slide type keeps its previous value.
            if (_rbtTypeA.Checked)
            {
                funButtonInfo.slideButtonTypeSetting = SliderType.TYPE_A;
            }
            else if (_rbtTypeB.Checked)
            {
                funButtonInfo.slideButtonTypeSetting = SliderType.TYPE_B;
            }
            else if (_rbtTypeC.Checked)
            {
                funButtonInfo.slideButtonTypeSetting = SliderType.TYPE_C;
            }

            if (_grpControl.ControlLocked)
            {
                funButtonInfo.slideButtonTypeLockSetting = LockSetting.ENABLE;
            }
            else
            {
                funButtonInfo.slideButtonTypeLockSetting = LockSetting.DISABLE;
            }



            // Writes the grid choices into the per-mode slot arrays; SetFunctionButtonToDeviceData
            // decides which slots may change.
            SetFunctionButtonToDeviceData(funButtonInfo);

            if (this.grpFunctionButton.ControlLocked)
            {
                funButtonInfo.functionButtonListLockSetting = LockSetting.ENABLE;
            }
            else
            {
                funButtonInfo.functionButtonListLockSetting = LockSetting.DISABLE;
            }

            // The record mode is written for every device. LoadDeviceInfoData sets chkRec only for
            // DS3400 and DS3500, so for other names the box keeps whatever state it already had.
            if (this.chkRec.Checked)
            {
                funButtonInfo.recButtonModeSetting = RecButtonMode.USE_SLIDE_SW;
            }
            else
            {
                funButtonInfo.recButtonModeSetting = RecButtonMode.USE_F1_BUTTON;
            }
        }

        /// <summary>
        /// Pushes a setting into the controls, the reverse of WriteDeviceInfoData. For DS3400 and
        /// DS3500 it sets chkRec and the main-button and record-mode locks; for others it sets the
        /// slide-switch lock. It then checks the radio for the stored type, fills the grid and sets
        /// the grid lock. A null setting changes nothing. The combo lists must already suit the
        /// device, because SetFunctionButtonFromDeviceData only selects items that exist.
        /// </summary>
        private void LoadDeviceInfoData(FunctionButtonSetting funButtonInfo)
        {
            if (funButtonInfo == null)
            {
                return;
            }


            //ModeのCell編集中の場合にEscapeキーを押されても、ModeのCellが再度編集Modeになるときがありますので、
            //編集中の場合に編集を中止する
            this.dgrdFunctionButton.EndEdit();
            RadioButton _rbtTypeA = this.rbtTypeA;
            RadioButton _rbtTypeB = this.rbtTypeB;
            RadioButton _rbtTypeC = this.rbtTypeC;

            // DS3400 and DS3500 use the main-button radios and locks, the same choice
            // WriteDeviceInfoData makes, so a load and a save go through the same controls.
            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400)
                    || DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                _rbtTypeA = this.rbtButtonFuncTypeA;
                _rbtTypeB = this.rbtButtonFuncTypeB;
                _rbtTypeC = this.rbtButtonFuncTypeC;

                //Recの状況を取得する
                if (funButtonInfo.recButtonModeSetting == RecButtonMode.USE_SLIDE_SW)
                {
                    this.chkRec.Checked = true;
                }
                else
                {
                    this.chkRec.Checked = false;
                }

                if (funButtonInfo.slideButtonTypeLockSetting == LockSetting.ENABLE)
                {
                    this.grpMainButton.ControlLocked = true;
                }
                else
                {
                    this.grpMainButton.ControlLocked = false;
                }

                if (funButtonInfo.recButtonModeLockSetting == LockSetting.ENABLE)
                {
                    this.grpRec.ControlLocked = true;
                }
                else
                {
                    this.grpRec.ControlLocked = false;
                }
            }
            else
            {
                // Other devices carry only the slide-type lock, in grpSlideButton; grpRec and
                // chkRec are left untouched.
                if (funButtonInfo.slideButtonTypeLockSetting == LockSetting.ENABLE)
                {
                    this.grpSlideButton.ControlLocked = true;
                }
                else
                {
                    this.grpSlideButton.ControlLocked = false;
                }
            }

            // A stored type other than A, B or C, such as BUTTON_NONE, checks no radio and leaves
            // the current selection in place.
            if (funButtonInfo.slideButtonTypeSetting == SliderType.TYPE_A)
            {
                _rbtTypeA.Checked = true;
            }
            else if (funButtonInfo.slideButtonTypeSetting == SliderType.TYPE_B)
            {
                _rbtTypeB.Checked = true;
            }
            else if (funButtonInfo.slideButtonTypeSetting == SliderType.TYPE_C)
            {
                _rbtTypeC.Checked = true;
            }

            SetFunctionButtonFromDeviceData(funButtonInfo);

            if (funButtonInfo.functionButtonListLockSetting == LockSetting.ENABLE)
            {
                this.grpFunctionButton.ControlLocked = true;
            }
            else
            {
                this.grpFunctionButton.ControlLocked = false;
            }
        }

        /// <summary>
        /// Writes grid text back into the slot arrays. GetCustomButtonEntryNo gives each button's
        /// slot position. For each row and column the cell text is looked up in
        /// customFucntionIDList and that entry's FunctionID is stored. A slot is skipped when its
        /// button is absent (entry number −1) or it holds BUTTON_NONE, and text with no matching
        /// entry leaves the slot unchanged. Every cell read here must have a non-null Value.
        /// </summary>
        private void SetFunctionButtonToDeviceData(FunctionButtonSetting functionButton)
        {
            if (functionButton == null)
            {
                return;
            }

            int f1EntryNo = -1;
            int f2EntryNo = -1;
            int f3EntryNo = -1;

            GetCustomButtonEntryNo(functionButton, out f1EntryNo, out f2EntryNo, out f3EntryNo);

            // Example: with f1EntryNo = 1 and the New F1 cell showing the STOP entry's text, the
            // matching entry writes FunctionID.STOP into functionAtNewModeList[1], unless that
            // slot currently holds BUTTON_NONE.
            for (int i = 0; i < customFucntionIDList.Length; ++i)
            {
                //前の機器と同じ動作をさせたいので、もしデバイスが元からプログラムボタンを持たない時には、設定を変更しない
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[1].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f1EntryNo >= 0 && functionButton.functionAtNewModeList[f1EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtNewModeList[f1EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[2].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f2EntryNo >= 0 && functionButton.functionAtNewModeList[f2EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtNewModeList[f2EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[3].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f3EntryNo >= 0 && functionButton.functionAtNewModeList[f3EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtNewModeList[f3EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
            }

            // The same pattern for the Stop row; the four loops differ only in the row index and
            // the slot array.
            for (int i = 0; i < customFucntionIDList.Length; ++i)
            {
                //前の機器と同じ動作をさせたいので、もしデバイスが元からプログラムボタンを持たない時には、設定を変更しない
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[1].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f1EntryNo >= 0 && functionButton.functionAtStopModeList[f1EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtStopModeList[f1EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[2].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f2EntryNo >= 0 && functionButton.functionAtStopModeList[f2EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtStopModeList[f2EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[3].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f3EntryNo >= 0 && functionButton.functionAtStopModeList[f3EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtStopModeList[f3EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
            }

            for (int i = 0; i < customFucntionIDList.Length; ++i)
            {
                //前の機器と同じ動作をさせたいので、もしデバイスが元からプログラムボタンを持たない時には、設定を変更しない
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[1].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f1EntryNo >= 0 && functionButton.functionAtRecModeList[f1EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtRecModeList[f1EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[2].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f2EntryNo >= 0 && functionButton.functionAtRecModeList[f2EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtRecModeList[f2EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[3].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f3EntryNo >= 0 && functionButton.functionAtRecModeList[f3EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtRecModeList[f3EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
            }

            for (int i = 0; i < customFucntionIDList.Length; ++i)
            {
                //前の機器と同じ動作をさせたいので、もしデバイスが元からプログラムボタンを持たない時には、設定を変更しない
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[1].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f1EntryNo >= 0 && functionButton.functionAtPlayModeList[f1EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtPlayModeList[f1EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[2].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f2EntryNo >= 0 && functionButton.functionAtPlayModeList[f2EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtPlayModeList[f2EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
                if (this.dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[3].Value.ToString()
                            == customFucntionIDList[i].listFuncString && f3EntryNo >= 0 && functionButton.functionAtPlayModeList[f3EntryNo] != FunctionID.BUTTON_NONE)
                {
                    functionButton.functionAtPlayModeList[f3EntryNo] = this.customFucntionIDList[i].deviceFuncID;
                }
            }
        }

        /// <summary>
        /// Fills the grid from a setting. It first writes the NONE text into columns 1–3 of every
        /// row, so a button without a slot, or a FunctionID not in customFucntionIDList, shows
        /// NONE. Each slot's FunctionID is then matched in the table, and that entry's text is
        /// selected through SetComboBoxCellSelectedItem, which falls back to NONE when the text is
        /// not in the cell's list.
        /// </summary>
        private void SetFunctionButtonFromDeviceData(FunctionButtonSetting functionButton)
        {
            if (functionButton == null)
            {
                return;
            }

            int f1EntryNo = -1;
            int f2EntryNo = -1;
            int f3EntryNo = -1;

            // Slots of −1 are skipped in every loop below, so their columns keep NONE.
            GetCustomButtonEntryNo(functionButton, out f1EntryNo, out f2EntryNo, out f3EntryNo);

            //Initialize the contents of all CacheData
            String defaultValue = Glossary.GetString(Glossary.ID.NONE);
            // Assigning NONE directly is valid because every choice list contains it.
            foreach (DataGridViewRow row in this.dgrdFunctionButton.Rows)
            {
                // The columns, not the cells: Mono's cell collection inserts a cell set by index, so a row holds more cells than columns.
                for (int cnt = 1; cnt < this.dgrdFunctionButton.ColumnCount; ++cnt)
                {
                    row.Cells[cnt].Value = defaultValue;
                }
            }

            // Example: slots f1 = 0, f2 = 1 and f3 = −1 with functionAtNewModeList [MicSensi, FF,
            // …] select the MIC_VOL entry in New F1, unless mic sensitivity is locked. F2 falls
            // back to NONE because no New list offers FF, and F3 stays NONE.
            for (int i = 0; i < customFucntionIDList.Length; ++i)
            {
                if (f1EntryNo >= 0 && functionButton.functionAtNewModeList[f1EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[1], customFucntionIDList[i].listFuncString);
                }
                if (f2EntryNo >= 0 && functionButton.functionAtNewModeList[f2EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[2], customFucntionIDList[i].listFuncString);
                }
                if (f3EntryNo >= 0 && functionButton.functionAtNewModeList[f3EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.New].Cells[3], customFucntionIDList[i].listFuncString);
                }
            }

            for (int i = 0; i < customFucntionIDList.Length; ++i)
            {
                if (f1EntryNo >= 0 && functionButton.functionAtStopModeList[f1EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[1], customFucntionIDList[i].listFuncString);
                }
                if (f2EntryNo >= 0 && functionButton.functionAtStopModeList[f2EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[2], customFucntionIDList[i].listFuncString);
                }
                if (f3EntryNo >= 0 && functionButton.functionAtStopModeList[f3EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.Stop].Cells[3], customFucntionIDList[i].listFuncString);
                }
            }

            for (int i = 0; i < customFucntionIDList.Length; ++i)
            {
                if (f1EntryNo >= 0 && functionButton.functionAtRecModeList[f1EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[1], customFucntionIDList[i].listFuncString);
                }
                if (f2EntryNo >= 0 && functionButton.functionAtRecModeList[f2EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[2], customFucntionIDList[i].listFuncString);
                }
                if (f3EntryNo >= 0 && functionButton.functionAtRecModeList[f3EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.Rec].Cells[3], customFucntionIDList[i].listFuncString);
                }
            }

            for (int i = 0; i < customFucntionIDList.Length; ++i)
            {
                if (f1EntryNo >= 0 && functionButton.functionAtPlayModeList[f1EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[1], customFucntionIDList[i].listFuncString);
                }
                if (f2EntryNo >= 0 && functionButton.functionAtPlayModeList[f2EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[2], customFucntionIDList[i].listFuncString);
                }
                if (f3EntryNo >= 0 && functionButton.functionAtPlayModeList[f3EntryNo] == customFucntionIDList[i].deviceFuncID)
                {
                    SetComboBoxCellSelectedItem(this.dgrdFunctionButton.Rows[(int)RecorderMode.Play].Cells[3], customFucntionIDList[i].listFuncString);
                }
            }
        }

        /// <summary>
        /// Finds each programmable button's slot index by scanning the first numOfFunctionButton
        /// entries of buttonIDList. A button that is not found stays −1, and a button listed twice
        /// gets its last position. Example: a count of 3 and buttonIDList [other, E_PRM_1, E_PRM_2]
        /// give f1 = 1, f2 = 2 and f3 = −1.
        /// </summary>
        private void GetCustomButtonEntryNo(FunctionButtonSetting functionButton, out int f1EntryNo, out int f2EntryNo, out int f3EntryNo)
        {
            f1EntryNo = -1;
            f2EntryNo = -1;
            f3EntryNo = -1;

            if (functionButton == null)
            {
                return;
            }

            // numOfFunctionButton bounds the scan, so buttonIDList must hold at least that many
            // entries.
            for (int cnt = 0; cnt < functionButton.numOfFunctionButton; ++cnt)
            {
                if (functionButton.buttonIDList[cnt] == ButtonID.E_PRM_1)
                {
                    f1EntryNo = cnt;
                }
                else if (functionButton.buttonIDList[cnt] == ButtonID.E_PRM_2)
                {
                    f2EntryNo = cnt;
                }
                else
                {
                    if (functionButton.buttonIDList[cnt] == ButtonID.E_PRM_3)
                    {
                        f3EntryNo = cnt;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds one row's three combo cells from a filtered list. DCT_LINE_INSERT is removed
        /// when the display's lower area is locked. RECORDING_FORMAT, MIC_VOL and VCVA_MODE are
        /// removed when the matching recording setting is locked. In DSS_WORD mode
        /// Start_Reply_Delete is removed, plus RECORDING_FORMAT for every name except DS3500. The
        /// new cells start with no value, so a load must follow.
        /// </summary>
        private void SetFunctionButtonComboBox(string[] defaultItemList
                                                    , RecorderMode mode
                                                    , DictationSetting adminDictationInfo
                                                    , AdvancedDisplaySetting adminDisplayInfo
                                                    , BasicRecordingSetting basicRecordInfo)
        {

            // Without dictation info the mode counts as DSS_PRO, so no DSS_WORD filtering happens.
            // The null checks below likewise treat a missing setting as unlocked.
            DSSMode _mode = DSSMode.DSS_PRO;
            //ディクテーションのデバイスLOCK状態を取得する

            if (adminDictationInfo != null)
            {
                _mode = adminDictationInfo.dssModeSetting;
            }

            bool _bIsLock = false;
            //Device Display Lockの情報を取得する
            if (adminDisplayInfo != null)
            {
                // Only ENABLE counts as locked; any other value leaves DCT_LINE_INSERT in the
                // list.
                if (adminDisplayInfo.lowerAreaLockSetting == LockSetting.ENABLE)
                {
                    _bIsLock = true;
                }
            }

            bool _blnLockFormat = false;
            bool _blnLockMicSensitivity = false;
            bool _blnLockVcva = false;

            if (basicRecordInfo != null)
            {
                if (basicRecordInfo.recordingFormatLockSetting == LockSetting.ENABLE)
                {
                    _blnLockFormat = true;
                }

                if (basicRecordInfo.microphoneSensitivityLockSetting == LockSetting.ENABLE)
                {
                    _blnLockMicSensitivity = true;
                }

                if (basicRecordInfo.vcvaModeLockSetting == LockSetting.ENABLE)
                {
                    _blnLockVcva = true;
                }
            }

            // A mode outside the four values returns before any cell is touched.
            DataGridViewRow _row = null;

            if (mode == RecorderMode.New)
            {
                _row = this.dgrdFunctionButton.Rows[(int)RecorderMode.New];
            }
            else if (mode == RecorderMode.Stop)
            {
                _row = this.dgrdFunctionButton.Rows[(int)RecorderMode.Stop];
            }
            else if (mode == RecorderMode.Rec)
            {
                _row = this.dgrdFunctionButton.Rows[(int)RecorderMode.Rec];
            }
            else if (mode == RecorderMode.Play)
            {
                _row = this.dgrdFunctionButton.Rows[(int)RecorderMode.Play];
            }
            else
            {
                return;
            }

            // Example: the DS5000 New list (7 entries) in DSS_WORD mode with mic sensitivity
            // locked loses RECORDING_FORMAT and MIC_VOL, leaving NEW, STOP, PLAY, VCVA_MODE and
            // NONE.
            List<String> items = new List<string>();

            for (int i = 0; i < defaultItemList.Length; i++)
            {

                // Remove the settings Device Display If the LOCK is inserting Remote
                if (_bIsLock == true
                    && defaultItemList[i].CompareTo(Glossary.GetString(Glossary.ID.DCT_LINE_INSERT)) == 0)
                {
                    Trace.WriteLine("Remove : " + defaultItemList[i]);
                    continue;
                }

                // This DS3500 split matches CheckInvalidDataForDSSClassic, which on DS3500 reverts
                // only ReplayAndDelete, so what the list hides and what an update reverts agree.
                if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
                {
                    if (_mode == DSSMode.DSS_WORD && defaultItemList[i].CompareTo(
                                                        Glossary.GetString(Glossary.ID.Start_Reply_Delete)) == 0)
                    {
                        Trace.WriteLine("Remove : " + defaultItemList[i]);
                        continue;
                    }
                }
                else
                {
                    // For every other name, DSS_WORD hides both RECORDING_FORMAT and
                    // Start_Reply_Delete, matching the two functions the update path reverts.
                    if (_mode == DSSMode.DSS_WORD && (defaultItemList[i].CompareTo(
                                                        Glossary.GetString(Glossary.ID.RECORDING_FORMAT)) == 0 ||
                                                defaultItemList[i].CompareTo(
                                                        Glossary.GetString(Glossary.ID.Start_Reply_Delete)) == 0))
                    {
                        Trace.WriteLine("Remove : " + defaultItemList[i]);
                        continue;
                    }
                }

                if (_blnLockFormat == true
                    && defaultItemList[i].CompareTo(Glossary.GetString(Glossary.ID.RECORDING_FORMAT)) == 0)
                {
                    Trace.WriteLine("Remove : " + defaultItemList[i]);
                    continue;
                }

                if (_blnLockMicSensitivity == true
                    && defaultItemList[i].CompareTo(Glossary.GetString(Glossary.ID.MIC_VOL)) == 0)
                {
                    Trace.WriteLine("Remove : " + defaultItemList[i]);
                    continue;
                }

                if (_blnLockVcva == true
                    && defaultItemList[i].CompareTo(Glossary.GetString(Glossary.ID.VCVA_MODE)) == 0)
                {
                    Trace.WriteLine("Remove : " + defaultItemList[i]);
                    continue;
                }

                items.Add(defaultItemList[i]);

            }

            // The value-changed handler is detached while the cells are swapped, so replacing them
            // does not reach ApplySetting, and it is reattached afterwards.
            this.dgrdFunctionButton.CellValueChanged -= new DataGridViewCellEventHandler(dgrdFunctionButton_CellValueChanged);

            // Reset the combox box items if mode changed.
            for (int i = 1; i < 4; i++)
            {

                // A fresh cell per column drops the old cell's value, which is why
                // CheckManagerDeviceAnotherData has to run before LoadDeviceInfoData.
                DataGridViewComboBoxCell cellNew = new DataGridViewComboBoxCell();
                cellNew.Items.AddRange(items.ToArray());

                _row.Cells[i] = cellNew;
            }

            this.dgrdFunctionButton.CellValueChanged += new DataGridViewCellEventHandler(dgrdFunctionButton_CellValueChanged);

        }
        /// <summary>
        /// Reads the dictation, display and basic recording settings for the current device from
        /// the parent's DeviceInfoManager and rebuilds all four rows' choice lists from them. If
        /// the parent is not a DeviceSettingUC or has no manager, the three settings stay null and
        /// every row gets its full list.
        /// </summary>
        private void CheckManagerDeviceAnotherData()
        {

            DictationSetting adminDictationInfo = null;
            AdvancedDisplaySetting adminDisplayInfo = null;
            BasicRecordingSetting basicRecordInfo = null;

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC _parent = (DeviceSettingUC)parentSettingUC;

                if (_parent.DeviceInfoManager != null)
                {
                    if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS7000))
                    {
                        _parent.DeviceInfoManager.GetDS7000DictationSetting(out adminDictationInfo);
                        _parent.DeviceInfoManager.GetDS7000AdvancedDisplaySetting(out adminDisplayInfo);
                        _parent.DeviceInfoManager.GetDS7000BasicRecordingSetting(out basicRecordInfo);
                    }
                    else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
                    {
                        _parent.DeviceInfoManager.GetDS3500DictationSetting(out adminDictationInfo);
                        _parent.DeviceInfoManager.GetDS3500AdvancedDisplaySetting(out adminDisplayInfo);
                        _parent.DeviceInfoManager.GetDS3500BasicRecordingSetting(out basicRecordInfo);

                    }
                    else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400))
                    {
                        _parent.DeviceInfoManager.GetDS3400DictationSetting(out adminDictationInfo);
                        _parent.DeviceInfoManager.GetDS3400AdvancedDisplaySetting(out adminDisplayInfo);
                        _parent.DeviceInfoManager.GetDS3400BasicRecordingSetting(out basicRecordInfo);

                    }
                    else if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS5500))
                    {
                        _parent.DeviceInfoManager.GetDS5500DictationSetting(out adminDictationInfo);
                        _parent.DeviceInfoManager.GetDS5500AdvancedDisplaySetting(out adminDisplayInfo);
                        _parent.DeviceInfoManager.GetDS5500BasicRecordingSetting(out basicRecordInfo);

                    }
                    else
                    {
                        // Any other device name, DS5000 included, reads the DS5000 settings.
                        _parent.DeviceInfoManager.GetDS5000DictationSetting(out adminDictationInfo);
                        _parent.DeviceInfoManager.GetDS5000AdvancedDisplaySetting(out adminDisplayInfo);
                        _parent.DeviceInfoManager.GetDS5000BasicRecordingSetting(out basicRecordInfo);
                    }

                }
            }


            // Each row starts from the same device-specific list used when the grid was first
            // built, then filters it.
            SetFunctionButtonComboBox(this.GetNewCellItems(), RecorderMode.New
                                                            , adminDictationInfo, adminDisplayInfo, basicRecordInfo);
            SetFunctionButtonComboBox(this.GetStopCellItems(), RecorderMode.Stop
                                                            , adminDictationInfo, adminDisplayInfo, basicRecordInfo);
            SetFunctionButtonComboBox(this.GetRecCellItems(), RecorderMode.Rec
                                                            , adminDictationInfo, adminDisplayInfo, basicRecordInfo);
            SetFunctionButtonComboBox(this.GetPlayCellItems(), RecorderMode.Play
                                                            , adminDictationInfo, adminDisplayInfo, basicRecordInfo);

        }
        #endregion  デバイス情報格納用メソッド

        #region デバイス関連メソッド
        /// <summary>
        /// デバイスからデータを取得する
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        private FunctionButtonSetting GetDeviceInformation(DSS.DeviceOperation.Device targetDevice)
        {
            // The device object is read only inside this critical section. If the section cannot
            // be entered the method returns null, which callers treat like a device without button
            // data.
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.ODI))
            {
                if (ac.IsEnable() == false) //CSに入らなかった場合
                {
                    return null;
                }

                // Each link from odiDev down to system3Info is checked, and a missing one also
                // returns null.
                if (null == targetDevice.storageDev.odiDev)
                {
                    return null;
                }

                if (null == targetDevice.storageDev.odiDev.systemInfo)
                {
                    return null;
                }

                if (null == targetDevice.storageDev.odiDev.systemInfo.system3Info)
                {
                    return null;
                }


                Log.Output(Log.LogType.Info, "DeviceButtonDetailUC", "GetDeviceInformation", "Administrative Settings - Button情報をデバイスから取得する");
                FunctionButtonSetting stFunctionButtonSetting;
                // A failed read is only logged; the out value is returned whatever the result code
                // is.
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out stFunctionButtonSetting) != ResultCode.Result_OK)
                {
                    Log.Output(Log.LogType.Error, "DeviceButtonDetailUC", "GetDeviceInformation", "Administrative Settings - Button情報の取得に失敗");
                }

                return stFunctionButtonSetting;
            }
        }

        /// <summary>
        /// デバイスからデータを取得しGUIに表示する
        /// GUIの設定情報を書き込
        /// </summary>
        /// <param name="targetDevice"></param>
        public void LoadDataFromDevice(DSS.DeviceOperation.Device targetDevice)
        {
            // A null device is ignored and the page is left as it is.
            if (targetDevice == null)
            {
                return;
            }

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // In customization-tool mode the load runs with edit notifications on; otherwise
                // SkipOnOptionEdit is raised around the load and lowered afterwards.
                if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool)
                {
                    LoadDataFromDeviceImpl(targetDevice);
                }
                else
                {
                    this.SkipOnOptionEdit = true;
                    LoadDataFromDeviceImpl(targetDevice);
                    this.SkipOnOptionEdit = false;
                }
            }
        }

        /// <summary>
        /// Writes the page to a device and returns one result entry per item. It returns null for a
        /// null device or when the parent is not exactly DeviceSettingUC. Otherwise the
        /// customization-tool flag picks the DCP path, which writes everything including lock
        /// flags, or the DM path, which respects the device's own locks.
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            if (targetDevice == null)
            {
                return null;
            }

            DeviceSettingResult.DeviceUpdateResult[] resultList = null;

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool)
                {
                    resultList = UpdateDataToDeviceForDCP(targetDevice, option);
                }
                else
                {
                    resultList = UpdateDataToDeviceForDM(targetDevice, option);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Restores the initial button settings through ResetDataImpl when the parent is a
        /// DeviceSettingUC and otherwise returns null. A null device still resets the page, and
        /// UpdateDataToDevice then returns null.
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            DeviceSettingResult.DeviceUpdateResult[] resultList = null;

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC _parent = (DeviceSettingUC)parentSettingUC;

                resultList = ResetDataImpl(targetDevice, option);
            }

            return resultList;
        }

        /// <summary>
        /// Applies the DSS_WORD rule to all four mode arrays and reports whether any slot changed.
        /// Each array is checked by its own unconditional call, so a change in one does not stop
        /// the others from being checked.
        /// </summary>
        private bool CheckInvalidDataForDSSClassic(ref FunctionButtonSetting targetData, FunctionButtonSetting revisedData)
        {
            bool ret = false;
            if (CheckInvalidDataForDSSClassic(ref targetData.functionAtNewModeList, revisedData.functionAtNewModeList))
            {
                ret = true;
            }
            if (CheckInvalidDataForDSSClassic(ref targetData.functionAtPlayModeList, revisedData.functionAtPlayModeList))
            {
                ret = true;
            }
            if (CheckInvalidDataForDSSClassic(ref targetData.functionAtRecModeList, revisedData.functionAtRecModeList))
            {
                ret = true;
            }
            if (CheckInvalidDataForDSSClassic(ref targetData.functionAtStopModeList, revisedData.functionAtStopModeList))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Reverts functions that DSS_WORD mode rejects: ReplayAndDelete on DS3500, and
        /// ReplayAndDelete or RecFormat on other names. A reverted slot takes revisedData's value
        /// at the same index, so revisedData must be at least as long as targetData.
        /// </summary>
        private bool CheckInvalidDataForDSSClassic(ref FunctionID[] targetData, FunctionID[] revisedData)
        {
            bool ret = false;
            for (int i = 0; i < targetData.Length; i++)
            {
                if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
                {
                    if (targetData[i] == FunctionID.ReplayAndDelete)
                    {
                        // Remove ReplayAndDelete If the Programmable Button
                        targetData[i] = revisedData[i];
                        ret = true;
                    }
                }
                else
                {
                    if (targetData[i] == FunctionID.ReplayAndDelete
                            || targetData[i] == FunctionID.RecFormat)
                    {
                        targetData[i] = revisedData[i];
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The same four-array pass for the display lower-area lock, returning true if any array
        /// changed.
        /// </summary>
        private bool CheckInvalidDataForDisplayLowerArea(ref FunctionButtonSetting targetData, FunctionButtonSetting revisedData)
        {
            bool ret = false;
            if (CheckInvalidDataForDisplayLowerArea(ref targetData.functionAtNewModeList, revisedData.functionAtNewModeList))
            {
                ret = true;
            }
            if (CheckInvalidDataForDisplayLowerArea(ref targetData.functionAtPlayModeList, revisedData.functionAtPlayModeList))
            {
                ret = true;
            }
            if (CheckInvalidDataForDisplayLowerArea(ref targetData.functionAtRecModeList, revisedData.functionAtRecModeList))
            {
                ret = true;
            }
            if (CheckInvalidDataForDisplayLowerArea(ref targetData.functionAtStopModeList, revisedData.functionAtStopModeList))
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// With the lower area locked, DctLineInsert is rejected; such a slot takes revisedData's
        /// value at the same index.
        /// </summary>
        private bool CheckInvalidDataForDisplayLowerArea(ref FunctionID[] targetData, FunctionID[] revisedData)
        {
            bool ret = false;
            for (int i = 0; i < targetData.Length; i++)
            {
                //Invalid Device Display If it is set to an LOCK
                if (targetData[i] == FunctionID.DctLineInsert)
                {
                    targetData[i] = revisedData[i];
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Static and public, so it works without a control instance. Unlike the DSS and lower-area
        /// checks, a locked function is replaced by NonAction rather than by a revised value.
        /// </summary>
        public static bool CheckInvalidDataForRecordingFormat(ref FunctionButtonSetting targetData)
        {
            bool ret = false;
            if (CheckInvalidDataForRecordingFormat(ref targetData.functionAtNewModeList, (int)RecorderMode.New))
            {
                ret = true;
            }
            if (CheckInvalidDataForRecordingFormat(ref targetData.functionAtStopModeList, (int)RecorderMode.Stop))
            {
                ret = true;
            }
            if (CheckInvalidDataForRecordingFormat(ref targetData.functionAtRecModeList, (int)RecorderMode.Rec))
            {
                ret = true;
            }
            if (CheckInvalidDataForRecordingFormat(ref targetData.functionAtPlayModeList, (int)RecorderMode.Play))
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Replaces every RecFormat slot with NonAction and returns true if at least one was
        /// replaced.
        /// </summary>
        private static bool CheckInvalidDataForRecordingFormat(ref FunctionID[] targetData, int rowsIndex)
        {
            bool ret = false;
            for (int i = 0; i < targetData.Length; i++)
            {
                //Mod the Recording Format Language ( In the Programmable Button N/A ) Set to
                if (targetData[i] == FunctionID.RecFormat)
                {
                    targetData[i] = FunctionID.NonAction;
                    ret = true;
                }
            }
            return ret;

        }

        /// <summary>
        /// The same four-array pass as the recording-format check, applied to MicSensi.
        /// </summary>
        public static bool CheckInvalidDataForMicSensitivity(ref FunctionButtonSetting targetData)
        {
            bool ret = false;
            if (CheckInvalidDataForMicSensitivity(ref targetData.functionAtNewModeList, (int)RecorderMode.New))
            {
                ret = true;
            }
            if (CheckInvalidDataForMicSensitivity(ref targetData.functionAtStopModeList, (int)RecorderMode.Stop))
            {
                ret = true;
            }
            if (CheckInvalidDataForMicSensitivity(ref targetData.functionAtRecModeList, (int)RecorderMode.Rec))
            {
                ret = true;
            }
            if (CheckInvalidDataForMicSensitivity(ref targetData.functionAtPlayModeList, (int)RecorderMode.Play))
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Example: [MicSensi, FF, MicSensi] becomes [NonAction, FF, NonAction] and the method
        /// returns true; an array with no MicSensi is unchanged and returns false.
        /// </summary>
        private static bool CheckInvalidDataForMicSensitivity(ref FunctionID[] targetData, int rowsIndex)
        {
            bool ret = false;
            for (int i = 0; i < targetData.Length; i++)
            {
                //Invalid Mic chapter If it is set to an LOCK
                if (targetData[i] == FunctionID.MicSensi)
                {
                    targetData[i] = FunctionID.NonAction;
                    ret = true;
                }
            }
            return ret;

        }

        /// <summary>
        /// The same four-array pass, used when the device's VCVA mode is locked.
        /// </summary>
        public static bool CheckInvalidDataForVcvaMode(ref FunctionButtonSetting targetData)
        {
            bool ret = false;
            if (CheckInvalidDataForVcvaMode(ref targetData.functionAtNewModeList, (int)RecorderMode.New))
            {
                ret = true;
            }
            if (CheckInvalidDataForVcvaMode(ref targetData.functionAtStopModeList, (int)RecorderMode.Stop))
            {
                ret = true;
            }
            if (CheckInvalidDataForVcvaMode(ref targetData.functionAtRecModeList, (int)RecorderMode.Rec))
            {
                ret = true;
            }
            if (CheckInvalidDataForVcvaMode(ref targetData.functionAtPlayModeList, (int)RecorderMode.Play))
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Replaces every VCVAMode slot with NonAction and reports whether any slot changed.
        /// </summary>
        private static bool CheckInvalidDataForVcvaMode(ref FunctionID[] targetData, int rowsIndex)
        {
            bool ret = false;
            for (int i = 0; i < targetData.Length; i++)
            {
                //VCVA Mod If it is set to an invalid lock
                if (targetData[i] == FunctionID.VCVAMode)
                {
                    targetData[i] = FunctionID.NonAction;
                    ret = true;
                }
            }
            return ret;

        }

        /// <summary>
        /// The result pair used when device data cannot be read or the write fails. Both the
        /// slide-switch item and the function-button item report UnSupportFail, and callers return
        /// this pair in place of any results gathered so far.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult result = new DeviceSettingResult.DeviceUpdateResult
                                (Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_SLIDE_SW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(result);
            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(result);
            return resultList.ToArray();
        }

        /// <summary>
        /// Reads the device's setting, rebuilds the grid lists, shows the device's values and then
        /// stores them through WriteBackOptions. A device that cannot be read leaves the page
        /// unchanged. The choice lists are filtered by the stored options' settings
        /// (CheckManagerDeviceAnotherData), not by the device's own.
        /// </summary>
        private void LoadDataFromDeviceImpl(DSS.DeviceOperation.Device targetDevice)
        {
            FunctionButtonSetting device = GetDeviceInformation(targetDevice);
            if (device == null)
            {
                return;
            }
            CheckManagerDeviceAnotherData();
            LoadDeviceInfoData(device);
            WriteBackOptions();
        }

        /// <summary>
        /// Update path outside the customization tool. The device's current setting is the base,
        /// and each part changes only if the device has not locked it: the slide type from the
        /// radios, the record mode from chkRec on DS3400 and DS3500, and the slots from the grid.
        /// Slots rejected by the dictation mode, locks or device capabilities are reverted, each
        /// with its own failure entry. The whole setting is then written back.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            //デバイス情報の取得
            FunctionButtonSetting deviceFuncButtonInfo = GetDeviceInformation(targetDevice);
            //情報が存在しないため、入力を１行出力をして出力する

            if (deviceFuncButtonInfo == null)
            {
                return GetUpdateResultListForNoData();
            }
            // These casts rely on UpdateDataToDevice having checked the parent type. They read the
            // target device's own settings, not the stored options.
            DSS.DeviceOperation.DictationSetting deviceDictation = ((DeviceSettingUC)parentSettingUC).GetDictationSettingInformation(targetDevice);
            DSS.DeviceOperation.AdvancedDisplaySetting deviceLowerArea = ((DeviceSettingUC)parentSettingUC).GetAdvancedDisplaySettingInformation(targetDevice);
            DSS.DeviceOperation.BasicRecordingSetting deviceBasicRecord = ((DeviceSettingUC)parentSettingUC).GetBasicRecordingSettingInformation(targetDevice);

            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();

            // Commit the changes.
            //ModeのCell編集中の場合にEscapeキーを押されても、ModeのCellが再度編集Modeになるときがありますので、
            //編集中の場合に編集を中止する
            this.dgrdFunctionButton.EndEdit();

            DeviceSettingResult.DeviceUpdateResult result;
            // DS3400 and DS3500 read the main-button radios, as WriteDeviceInfoData does.
            RadioButton _rbtTypeA = this.rbtTypeA;
            RadioButton _rbtTypeB = this.rbtTypeB;
            RadioButton _rbtTypeC = this.rbtTypeC;
            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400)
                    || DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                _rbtTypeA = this.rbtButtonFuncTypeA;
                _rbtTypeB = this.rbtButtonFuncTypeB;
                _rbtTypeC = this.rbtButtonFuncTypeC;
            }


            // Result label: DS3400 and DS3500 report under MAIN_BTN and other devices under the
            // slide-switch label, matching the group shown.
            Glossary.ID idSlideSW = Glossary.ID.DLG_OPTION_SLIDE_SW_SLIDE_SW;
            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400)
                    || DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                idSlideSW = Glossary.ID.MAIN_BTN;
            }

            // A locked slide type is left alone and reported as LockFail. An unlocked one changes
            // only if the device reports a type other than BUTTON_NONE; BUTTON_NONE is reported as
            // UnSupportFail.
            if (deviceFuncButtonInfo.slideButtonTypeLockSetting != LockSetting.ENABLE)
            {
                if (deviceFuncButtonInfo.slideButtonTypeSetting != SliderType.BUTTON_NONE)
                {
                    if (_rbtTypeA.Checked)
                    {
                        deviceFuncButtonInfo.slideButtonTypeSetting = SliderType.TYPE_A;
                    }
                    else if (_rbtTypeB.Checked)
                    {
                        deviceFuncButtonInfo.slideButtonTypeSetting = SliderType.TYPE_B;
                    }
                    else if (_rbtTypeC.Checked)
                    {
                        deviceFuncButtonInfo.slideButtonTypeSetting = SliderType.TYPE_C;
                    }

                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(idSlideSW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(idSlideSW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(idSlideSW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }

            resultList.Add(result);

            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400)
                    || DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                //Rec Mode Settings

                if (deviceFuncButtonInfo.recButtonModeLockSetting != LockSetting.ENABLE)
                {
                    // RECMODE_NONE is reported as UnSupportFail, and the record mode is left
                    // unchanged.
                    if (deviceFuncButtonInfo.recButtonModeSetting != RecButtonMode.RECMODE_NONE)
                    {

                        if (this.chkRec.Checked)
                        {
                            deviceFuncButtonInfo.recButtonModeSetting = RecButtonMode.USE_SLIDE_SW;
                        }
                        else
                        {
                            deviceFuncButtonInfo.recButtonModeSetting = RecButtonMode.USE_F1_BUTTON;
                        }


                        result = new DeviceSettingResult.DeviceUpdateResult(
                                    Glossary.GetString(Glossary.ID.USE_SLIDE_SW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                    else
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(
                                        Glossary.GetString(Glossary.ID.USE_SLIDE_SW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(
                            Glossary.GetString(Glossary.ID.USE_SLIDE_SW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
                }
                resultList.Add(result);
            }

            //Programmable Button

            if (deviceFuncButtonInfo.functionButtonListLockSetting != LockSetting.ENABLE)
            {
                // Taken before the grid is applied; it is the source of every reverted slot below
                // and the fallback that CheckProgrammableButton uses.
                FunctionButtonSetting _revisedFuncButtonInfo = (FunctionButtonSetting)deviceFuncButtonInfo.Clone();

                // Only the slots are written here; the slide type, record mode and lock flags keep
                // what the device-lock checks above decided.
                SetFunctionButtonToDeviceData(deviceFuncButtonInfo);
                bool isValueChanged = false;
                if (deviceDictation != null && deviceDictation.dssModeSetting == DSSMode.DSS_WORD)
                {
                    // The revert runs whenever the mode is DSS_WORD, because it is evaluated
                    // first. The CheckLock option only decides whether the DSSClassicFail entry is
                    // added and isValueChanged set.
                    if (this.CheckInvalidDataForDSSClassic(ref deviceFuncButtonInfo, _revisedFuncButtonInfo) && option == UpdateOption.CheckLock)
                    {
                        isValueChanged = true;
                        result = new DeviceSettingResult.DeviceUpdateResult(
                                        Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                        , DeviceSettingResult.DeviceUpdateResult.UpdateResult.DSSClassicFail);
                        resultList.Add(result);
                    }

                }
                // With the lower area locked, DctLineInsert slots are reverted and reported as
                // LowerAreaLockFail.
                if (deviceLowerArea != null && deviceLowerArea.lowerAreaLockSetting == LockSetting.ENABLE)
                {
                    if (this.CheckInvalidDataForDisplayLowerArea(ref deviceFuncButtonInfo, _revisedFuncButtonInfo))
                    {
                        isValueChanged = true;
                        result = new DeviceSettingResult.DeviceUpdateResult(
                                        Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                        , DeviceSettingResult.DeviceUpdateResult.UpdateResult.LowerAreaLockFail);
                        resultList.Add(result);
                    }
                }

                if (deviceBasicRecord != null)
                {
                    if (deviceBasicRecord.recordingFormatLockSetting == LockSetting.ENABLE)
                    {
                        // Each locked recording setting clears its function to NonAction and adds
                        // its own failure entry, so one update can report several failures under
                        // the same label.
                        if (DeviceButtonDetailUC.CheckInvalidDataForRecordingFormat(ref deviceFuncButtonInfo))//1.25
                        {
                            isValueChanged = true;
                            result = new DeviceSettingResult.DeviceUpdateResult(
                                            Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                            , DeviceSettingResult.DeviceUpdateResult.UpdateResult.RecordingFormatLockFail);
                            resultList.Add(result);
                        }
                    }

                    if (deviceBasicRecord.microphoneSensitivityLockSetting == LockSetting.ENABLE)
                    {
                        if (DeviceButtonDetailUC.CheckInvalidDataForMicSensitivity(ref deviceFuncButtonInfo)) //1.25
                        {
                            isValueChanged = true;
                            result = new DeviceSettingResult.DeviceUpdateResult(
                                            Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                            , DeviceSettingResult.DeviceUpdateResult.UpdateResult.MicSensitivityLockFail);
                            resultList.Add(result);
                        }
                    }

                    if (deviceBasicRecord.vcvaModeLockSetting == LockSetting.ENABLE)
                    {
                        if (DeviceButtonDetailUC.CheckInvalidDataForVcvaMode(ref deviceFuncButtonInfo)) //1.25
                        {
                            isValueChanged = true;
                            result = new DeviceSettingResult.DeviceUpdateResult(
                                            Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                            , DeviceSettingResult.DeviceUpdateResult.UpdateResult.VcvaModeLockFail);
                            resultList.Add(result);
                        }
                    }
                }

                //Function Button  Device -> Option CheckTheManeuver
                if (CheckProgrammableButton(targetDevice, ref resultList, ref deviceFuncButtonInfo, _revisedFuncButtonInfo) == false)
                {
                    // A false return means at least one slot was reverted, and
                    // CheckProgrammableButton has already added one entry per reverted slot.
                    isValueChanged = true;
                }


                // The Success entry is added only when nothing was revised; otherwise the failure
                // entries take its place. It is added before the write, so a failed write still
                // replaces the whole list.
                if (isValueChanged == true)
                {
                    result = null;
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(
                                    Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }

            }
            else
            {
                // With the grid locked on the device, no slots change and the entry is LockFail,
                // but the setting is still written below.
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                                                , DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }

            if (result != null)
            {
                resultList.Add(result);
            }

            Log.Output(Log.LogType.Info, "DeviceButtonDetailUC", "UpdateDataToDeviceForDM", "Administrative Settings - Button情報をデバイスに設定する");
            ResultCode rc = ResultCode.Result_OK;

            // The write happens whether or not slots were revised, because the revised values are
            // already back in place. If the critical section cannot be entered or the write fails,
            // every item is reported as failed.
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.ODI))
            {
                // If the critical section cannot be entered, the write is skipped and counts as an
                // exclusive-access failure.
                if (cs.IsEnable() == false) //CSに入らなかった場合
                {
                    rc = ResultCode.Result_ExclusiveError;
                }
                else
                {
                    // The update option is passed to the device write unchanged.
                    rc = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(deviceFuncButtonInfo, option);
                }
            }
            if (rc != ResultCode.Result_OK)
            {
                Log.Output(Log.LogType.Error, "DeviceButtonDetailUC", "UpdateDataToDeviceForDM", "Administrative Settings - Button情報の設定に失敗");
                // Any write failure discards the gathered results and returns the two-entry
                // UnSupportFail list.
                return GetUpdateResultListForNoData();
            }

            return resultList.ToArray();

        }

        /// <summary>
        /// Update path for the customization tool. The page's choices are written over the device's
        /// setting in full, lock flags included, without checking the device's current locks. The
        /// slide and record-mode results only report whether the device supports those items. Slot
        /// revisions, failure entries and the write then follow the DM path.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            //デバイス情報の取得
            FunctionButtonSetting deviceFuncButtonInfo = GetDeviceInformation(targetDevice);
            //情報が存在しないため、入力を１行出力をして出力する

            if (deviceFuncButtonInfo == null)
            {
                return GetUpdateResultListForNoData();
            }

            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();

            // Commit the changes.
            //ModeのCell編集中の場合にEscapeキーを押されても、ModeのCellが再度編集Modeになるときがありますので、
            //編集中の場合に編集を中止する
            this.dgrdFunctionButton.EndEdit();

            DeviceSettingResult.DeviceUpdateResult result;

            // DS3400 and DS3500 report the first item under MAIN_BTN, as in the DM path.
            Glossary.ID idSlideSW = Glossary.ID.DLG_OPTION_SLIDE_SW_SLIDE_SW;
            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400)
                    || DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                idSlideSW = Glossary.ID.MAIN_BTN;
            }

            // Only support is checked; WriteDeviceInfoData below sets the type and its lock from
            // the page whatever the device currently has.
            if (deviceFuncButtonInfo.slideButtonTypeSetting != SliderType.BUTTON_NONE)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(idSlideSW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(idSlideSW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(result);

            if (DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3400)
                    || DeviceName == Glossary.GetString(Glossary.ID.DVR_TYPE_DS3500))
            {
                //Rec Mode Settings
                if (deviceFuncButtonInfo.recButtonModeSetting != RecButtonMode.RECMODE_NONE)
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(
                              Glossary.GetString(Glossary.ID.USE_SLIDE_SW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(
                         Glossary.GetString(Glossary.ID.USE_SLIDE_SW), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                resultList.Add(result);
            }

            // Read after the support results. These casts rely on the parent check in
            // UpdateDataToDevice.
            DSS.DeviceOperation.DictationSetting deviceDictation = ((DeviceSettingUC)parentSettingUC).GetDictationSettingInformation(targetDevice);
            DSS.DeviceOperation.AdvancedDisplaySetting deviceLowerArea = ((DeviceSettingUC)parentSettingUC).GetAdvancedDisplaySettingInformation(targetDevice);
            DSS.DeviceOperation.BasicRecordingSetting deviceBasicRecord = ((DeviceSettingUC)parentSettingUC).GetBasicRecordingSettingInformation(targetDevice);

            //Programmable Button

            FunctionButtonSetting _revisedFuncButtonInfo = (FunctionButtonSetting)deviceFuncButtonInfo.Clone();

            // WriteDeviceInfoData is used rather than SetFunctionButtonToDeviceData alone, so the
            // radio type, the record mode and every lock flag on the page also reach the device.
            WriteDeviceInfoData(ref deviceFuncButtonInfo);

            bool isValueChanged = false;
            if (deviceDictation != null && deviceDictation.dssModeSetting == DSSMode.DSS_WORD)
            {
                // As in the DM path, the revert always runs in DSS_WORD mode, and CheckLock only
                // decides whether the failure is reported.
                if (this.CheckInvalidDataForDSSClassic(ref deviceFuncButtonInfo, _revisedFuncButtonInfo) && option == UpdateOption.CheckLock)
                {
                    isValueChanged = true;
                    result = new DeviceSettingResult.DeviceUpdateResult(
                                        Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                        , DeviceSettingResult.DeviceUpdateResult.UpdateResult.DSSClassicFail);
                    resultList.Add(result);
                }
            }
            if (deviceLowerArea != null && deviceLowerArea.lowerAreaLockSetting == LockSetting.ENABLE)
            {
                if (this.CheckInvalidDataForDisplayLowerArea(ref deviceFuncButtonInfo, _revisedFuncButtonInfo))
                {
                    isValueChanged = true;
                    result = new DeviceSettingResult.DeviceUpdateResult(
                                        Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                        , DeviceSettingResult.DeviceUpdateResult.UpdateResult.LowerAreaLockFail);
                    resultList.Add(result);
                }
            }
            if (deviceBasicRecord != null)
            {
                if (deviceBasicRecord.recordingFormatLockSetting == LockSetting.ENABLE)
                {
                    if (DeviceButtonDetailUC.CheckInvalidDataForRecordingFormat(ref deviceFuncButtonInfo))//1.25
                    {
                        isValueChanged = true;
                        result = new DeviceSettingResult.DeviceUpdateResult(
                                            Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                            , DeviceSettingResult.DeviceUpdateResult.UpdateResult.RecordingFormatLockFail);
                        resultList.Add(result);
                    }
                }
                if (deviceBasicRecord.microphoneSensitivityLockSetting == LockSetting.ENABLE)
                {
                    if (DeviceButtonDetailUC.CheckInvalidDataForMicSensitivity(ref deviceFuncButtonInfo))//1.25
                    {
                        isValueChanged = true;
                        result = new DeviceSettingResult.DeviceUpdateResult(
                                            Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                            , DeviceSettingResult.DeviceUpdateResult.UpdateResult.MicSensitivityLockFail);
                        resultList.Add(result);
                    }
                }
                if (deviceBasicRecord.vcvaModeLockSetting == LockSetting.ENABLE)
                {
                    if (DeviceButtonDetailUC.CheckInvalidDataForVcvaMode(ref deviceFuncButtonInfo))//1.25
                    {
                        isValueChanged = true;
                        result = new DeviceSettingResult.DeviceUpdateResult(
                                            Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING)
                                            , DeviceSettingResult.DeviceUpdateResult.UpdateResult.VcvaModeLockFail);
                        resultList.Add(result);
                    }
                }
            }

            //Function Button Option-> Device CheckTheManeuver
            if (CheckProgrammableButton(targetDevice, ref resultList, ref deviceFuncButtonInfo, _revisedFuncButtonInfo) == false)
            {
                // A revision by CheckProgrammableButton suppresses the Success entry added after
                // the write.
                isValueChanged = true;
            }

            Log.Output(Log.LogType.Info, "DeviceButtonDetailUC", "UpdateDataToDeviceForDCP", "Administrative Settings - Button情報をデバイスに設定する");
            ResultCode rc = ResultCode.Result_OK;

            // The same critical-section handling as the DM path: if the section cannot be entered,
            // the write counts as an exclusive-access failure.
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.ODI))
            {
                if (cs.IsEnable() == false) //CSに入らなかった場合
                {
                    rc = ResultCode.Result_ExclusiveError;
                }
                else
                {
                    rc = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(deviceFuncButtonInfo, option);
                }
            }
            if (rc != ResultCode.Result_OK)
            {
                Log.Output(Log.LogType.Error, "DeviceButtonDetailUC", "UpdateDataToDeviceForDCP", "Administrative Settings - Button情報の設定に失敗");
                // A failed write returns the two UnSupportFail entries and drops the failure
                // entries added earlier.
                return GetUpdateResultListForNoData();
            }

            // The Success entry is added after a successful write, and only when no slot was
            // revised. Failure entries were added earlier.
            if (isValueChanged == true)
            {
                result = null;
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(
                                Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }

            if (result != null)
            {
                resultList.Add(result);
            }

            return resultList.ToArray();
        }

        /// <summary>
        /// ファンクションボタンの設定をデバイスに書き込み中にリソースやプロファイルなどの情報が書き込めるかをチェック。
        /// </summary>
        /// <param name="device">ファンクションボタンのチェック先のデバイス</param>
        /// <param name="resultList">画面の書き込み状況を記録</param>
        /// <param name="optionFuncSetting">書き込まれていないボタン情報を記録</param>
        /// <param name="deviceFuncSetting">書き込まれていてる情報</param>
        private bool CheckProgrammableButton(DSS.DeviceOperation.Device device, ref List<DeviceSettingResult.DeviceUpdateResult> resultList, ref FunctionButtonSetting optionFuncSetting, FunctionButtonSetting deviceFuncSetting)
        {
            // Checks each slot of the edited setting against the functions the device allows in
            // that mode. A rejected slot gets a result entry and is set back to
            // deviceFuncSetting's value, and the method returns true only if every checked slot
            // passed. The loops cover the first numOfFunctionButton slots, capped at
            // deviceFuncSetting's array length, indexed from 0 regardless of
            // GetCustomButtonEntryNo.
            using (AutoCriticalSection critSec = new AutoCriticalSection(device, DeviceObjectKind.ODI))
            {
                bool ret = true;

                // This chain is not null-checked here; GetDeviceInformation checked it on the same
                // device earlier in the update.
                SystemInformationSinceVer3 system3 = device.storageDev.odiDev.systemInfo.system3Info;

                // ボタンの数を取得。
                Byte buttonNum = deviceFuncSetting.numOfFunctionButton;

                #region 各ボタンのファンクションをチェック
                FunctionID[] targetFuncList = null;
                // NEWモードのファンクションをチェック。
                system3.GetEnableFunctionIDListAtNewMode(out targetFuncList);
                // Example: numOfFunctionButton 3 with 3-slot arrays checks i = 0, 1 and 2. If New
                // slot 1 holds a function not in targetFuncList, an entry labelled with the
                // NEW_TAG and F2 texts is added and deviceFuncSetting's slot 1 is copied back.
                for (int i = 0; i < buttonNum && i < deviceFuncSetting.functionAtNewModeList.Length; ++i)
                {
                    //指定されたリストが存在するのか + 書き込みをすべきだったファンクションID
                    if (!system3.IsFunctionForList(optionFuncSetting.functionAtNewModeList[i], targetFuncList))
                    {
                        ret = false;
                        //エラーを出力して、元の値を書き込む
                        DeviceSettingResult.DeviceUpdateResult result = GetDeviceUpdateResult(optionFuncSetting.functionAtNewModeList[i], ProgrammableButtonMode.New, i);
                        resultList.Add(result);
                        //元の値の書き込む
                        optionFuncSetting.functionAtNewModeList[i] = deviceFuncSetting.functionAtNewModeList[i];
                    }
                }

                // STOPモードのファンクションをチェック。
                targetFuncList = null;
                // Each mode reloads targetFuncList from its own query before its slots are
                // checked.
                system3.GetEnableFunctionIDListAtStopMode(out targetFuncList);
                for (int i = 0; i < buttonNum && i < deviceFuncSetting.functionAtStopModeList.Length; ++i)
                {
                    if (!system3.IsFunctionForList(optionFuncSetting.functionAtStopModeList[i], targetFuncList))
                    {
                        ret = false;
                        //エラーを出力して、元の値を書き込む
                        DeviceSettingResult.DeviceUpdateResult result = GetDeviceUpdateResult(optionFuncSetting.functionAtStopModeList[i], ProgrammableButtonMode.Stop, i);
                        resultList.Add(result);
                        //元の値の書き込む
                        optionFuncSetting.functionAtStopModeList[i] = deviceFuncSetting.functionAtStopModeList[i];
                    }
                }

                // RECモードのファンクションをチェック。
                targetFuncList = null;
                system3.GetEnableFunctionIDListAtRecMode(out targetFuncList);
                for (int i = 0; i < buttonNum && i < deviceFuncSetting.functionAtRecModeList.Length; ++i)
                {
                    if (!system3.IsFunctionForList(optionFuncSetting.functionAtRecModeList[i], targetFuncList))
                    {
                        ret = false;
                        //エラーを出力して、元の値を書き込む
                        DeviceSettingResult.DeviceUpdateResult result = GetDeviceUpdateResult(optionFuncSetting.functionAtRecModeList[i], ProgrammableButtonMode.Rec, i);
                        resultList.Add(result);
                        //元の値の書き込む
                        optionFuncSetting.functionAtRecModeList[i] = deviceFuncSetting.functionAtRecModeList[i];
                    }
                }

                // PLAYモードのファンクションをチェック。
                targetFuncList = null;

                system3.GetEnableFunctionIDListAtPlayMode(out targetFuncList);
                for (int i = 0; i < buttonNum && i < deviceFuncSetting.functionAtPlayModeList.Length; ++i)
                {
                    if (!system3.IsFunctionForList(optionFuncSetting.functionAtPlayModeList[i], targetFuncList))
                    {
                        ret = false;
                        //エラーを出力して、元の値を書き込む
                        DeviceSettingResult.DeviceUpdateResult result = GetDeviceUpdateResult(optionFuncSetting.functionAtPlayModeList[i], ProgrammableButtonMode.Play, i);
                        resultList.Add(result);
                        //元の値の書き込む
                        optionFuncSetting.functionAtPlayModeList[i] = deviceFuncSetting.functionAtPlayModeList[i];
                    }
                }
                #endregion 各ボタンのファンクションをチェック

                return ret;
            }
        }

        /// <summary>
        /// ファンクションボタンの設定をデバイスに書き込み中にリソースやプロファイルなどの情報が書き込めるかをチェック。
        /// </summary>
        /// <param name="function">ボタンのFunctionID</param>
        /// <param name="mode">当機のモード</param>
        /// <param name="functionButtonindex">処境ボタンの番号</param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult GetDeviceUpdateResult(FunctionID function, ProgrammableButtonMode mode, int functionButtonindex)
        {
            //　画面の種類を取る
            string rootOptionName = Glossary.GetString(Glossary.ID.DLG_OPTION_SLIDE_SW_FUNC_BTN_SETTING);
            // The slot index is used directly as the button: 0 → F1, 1 → F2, 2 → F3, and any other
            // index gives no button text.
            FunctionButton button = this.GetFunctionButtonFromIndex(functionButtonindex);
            string optionName = this.GetOptionName(rootOptionName, mode, button);

            // NoUpdate is the default outcome; only Transcribe_Reply is reported as
            // UnSupportVoiceRecognition.
            DeviceSettingResult.DeviceUpdateResult.UpdateResult result = DeviceSettingResult.DeviceUpdateResult.UpdateResult.NoUpdate;

            if (function == FunctionID.Transcribe_Reply)
            {
                result = DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportVoiceRecognition;
            }


            DeviceSettingResult.DeviceUpdateResult updateResult =
                new DeviceSettingResult.DeviceUpdateResult(optionName, result);

            return updateResult;
        }
        /// <summary>
        /// ファンクションボタンは函数の中だけで使用できるためIndexを参考に持ってくる関数。
        /// </summary>
        /// <param name="index">なかの函数につかっていたボタンが何かを書いた番号</param>
        /// <returns>どのボタンがインデックス型になったか</returns>
        private FunctionButton GetFunctionButtonFromIndex(int index)
        {

            FunctionButton button = FunctionButton.Unknown;

            // Index 3 and above, and negative indexes, fall through to Unknown.
            switch (index)
            {
                case 0:
                    button = FunctionButton.F1;
                    break;
                case 1:
                    button = FunctionButton.F2;
                    break;
                case 2:
                    button = FunctionButton.F3;
                    break;
            }

            return button;
        }

        /// <summary>
        /// デバイスのファンクションボタンの設定が成功するようにOption設定画面に対するオブジェクト IDを取得する
        /// </summary>
        /// <param name="rootOptionName">画面の名前</param>
        /// <param name="mode">当機のモード</param>
        /// <param name="button">ボタン</param>
        /// <returns></returns>
        private string GetOptionName(string rootOptionName, ProgrammableButtonMode mode, FunctionButton button)
        {

            // The parts are joined with " - ", and a blank part is left out. For example, the root
            // with Stop and F2 gives "<root> - <STOP_TAG> - <F2>" in Glossary text, and with
            // Unknown the button part is dropped.
            string optionName = rootOptionName;

            string modeStr = GetProgrammableButtonModeName(mode);
            string buttonStr = GetFunctionButtonName(button);

            if (!String.IsNullOrWhiteSpace(modeStr))
            {
                optionName += " - " + modeStr;
            }
            if (!String.IsNullOrWhiteSpace(buttonStr))
            {
                optionName += " - " + buttonStr;
            }

            return optionName;
        }

        /// <summary>
        /// デバイスのファンクションボタンの設定している画面の種類を取得する
        /// </summary>
        /// <param name="mode">設定している画面の種類</param>
        /// <returns></returns>
        private string GetProgrammableButtonModeName(ProgrammableButtonMode mode)
        {
            // Stays empty for a value without a case (Unknown), which GetOptionName then skips.
            string modeName = string.Empty;

            switch (mode)
            {
                case ProgrammableButtonMode.New:
                    modeName = Glossary.GetString(Glossary.ID.NEW_TAG);
                    break;
                case ProgrammableButtonMode.Play:
                    modeName = Glossary.GetString(Glossary.ID.PLAY_TAG);
                    break;
                case ProgrammableButtonMode.Stop:
                    modeName = Glossary.GetString(Glossary.ID.STOP_TAG);
                    break;
                case ProgrammableButtonMode.Rec:
                    modeName = Glossary.GetString(Glossary.ID.REC_TAG);
                    break;
                default:
                    break;
            }

            return modeName;
        }

        /// <summary>
        /// デバイスのファンクションボタンの設定しているボタンの情報を取得する
        /// </summary>
        /// <param name="button">設定しているボタン</param>
        /// <returns></returns>
        private string GetFunctionButtonName(FunctionButton button)
        {
            // Stays empty for Unknown, so the result label carries no button name.
            string buttonName = string.Empty;

            switch (button)
            {
                case FunctionButton.F1:
                    buttonName = Glossary.GetString(Glossary.ID.DLG_FUNC_BTN_OPTION_F1);
                    break;
                case FunctionButton.F2:
                    buttonName = Glossary.GetString(Glossary.ID.DLG_FUNC_BTN_OPTION_F2);
                    break;
                case FunctionButton.F3:
                    buttonName = Glossary.GetString(Glossary.ID.DLG_FUNC_BTN_OPTION_F3);
                    break;
                default:
                    break;
            }
            return buttonName;
        }

        /// <summary>
        /// Resets to the initial setting. The DeviceInfoManager fills funcButtonSettingData with
        /// initial values for this device name and tool mode, the grid lists are rebuilt and the
        /// values shown, the shown values are written to the device, and finally they are saved to
        /// the options store. The device write reads the freshly loaded controls, so loading has to
        /// come first.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC _parent = (DeviceSettingUC)parentSettingUC;
                // The setting is passed by ref so the manager can fill or replace the cached
                // object; the steps below use whatever it holds afterwards.
                _parent.DeviceInfoManager.GetInitFunctionButtonSetting(
                                            DeviceName, ref this.funcButtonSettingData
                                            , _parent.IsDeviceCustomizationTool);
            }

            // The lists are rebuilt before loading, as in LoadOptions, because rebuilding replaces
            // the combo cells.
            CheckManagerDeviceAnotherData();
            LoadDeviceInfoData(this.funcButtonSettingData);

            // リセット（DevMng上ではInitに戻すだけ）は同じ設定値でも強制的にデバイスのみ反映
            DeviceSettingResult.DeviceUpdateResult[] devSettingResult =
                UpdateDataToDevice(targetDevice, option);

            // Stores the reset values in the options store after the device write, whatever the
            // write's results.
            WriteBackOptions();

            return devSettingResult;
        }
        #endregion デバイス関連メソッド

        #region EventHandler


        /// <summary>
        /// A combo cell normally commits its value only when the edit ends. Committing on every
        /// dirty change makes CellValueChanged, and so ApplySetting, fire as soon as a choice is
        /// picked.
        /// </summary>
        private void dgrdFunctionButton_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {

            if (this.dgrdFunctionButton.IsCurrentCellDirty)
            {
                // This fires the cell value changed handler below.
                dgrdFunctionButton.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Any committed cell change applies the whole page through ApplySetting;
        /// SetFunctionButtonComboBox detaches this handler while it swaps cells.
        /// </summary>
        private void dgrdFunctionButton_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            ApplySetting();
        }

        /// <summary>
        /// Shared by every radio button and chkRec, which the designer wires to it.
        /// </summary>
        private void InputValue_Changed(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// Owner-draws one legend item: a white background, with REC in red, PLAY in green and
        /// anything else in black. With IsSlideSwitch the item is drawn at its own bounds;
        /// otherwise ComputeLocation moves it inside the small main-button lists. The brushes are
        /// created per call and disposed before returning.
        /// </summary>
        private void lst_DrawItem(object sender, DrawItemEventArgs e)
        {

            // A negative index has no item to draw.
            if (e.Index < 0) { return; }

            ListBox listBox = (ListBox)sender;

            // Background
            Brush backBrush = new SolidBrush(Color.White);
            // The background pass calls ComputeLocation with null text, so it gets the same
            // position without the per-length nudge applied to the text.
            if (IsSlideSwitch)
            {
                e.Graphics.FillRectangle(backBrush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            }
            else
            {
                Rectangle backRect = ComputeLocation(listBox, e.Bounds, null);
                e.Graphics.FillRectangle(backBrush, backRect.X, backRect.Y, backRect.Width, backRect.Height);
            }
            backBrush.Dispose();

            // Text color (REC: red, PLAY: green)
            Brush textBrush = null;
            // The colour is chosen by comparing against upper-cased Glossary text, the form the
            // setup methods add; an item added in another case would draw black.
            string itemText = listBox.Items[e.Index].ToString();
            if (itemText.CompareTo(Glossary.GetString(Glossary.ID.SLIDE_SW_REC).ToUpper()) == 0)
            {
                textBrush = new SolidBrush(Color.Red);
            }
            else if (itemText.CompareTo(Glossary.GetString(Glossary.ID.SLIDE_SW_PLAY).ToUpper()) == 0)
            {
                textBrush = new SolidBrush(Color.Green);
            }
            else
            {
                textBrush = new SolidBrush(Color.Black);
            }

            if (IsSlideSwitch)
            {
                e.Graphics.DrawString(itemText, e.Font, textBrush, (float)e.Bounds.X, (float)e.Bounds.Y);
            }
            else
            {
                Rectangle textRect = ComputeLocation(listBox, e.Bounds, itemText);
                e.Graphics.DrawString(itemText, e.Font, textBrush, (float)textRect.X, (float)textRect.Y);
            }
            textBrush.Dispose();
        }

        /// <summary>
        /// Computes where a main-button legend item is drawn inside its list box. x centres the
        /// item bounds horizontally, and y stays bounds.Y except in two cases: in the two-item
        /// lists FF or PLAY moves to the bottom, and in the single-item New and bottom lists the
        /// item is centred vertically. REC lists keep the centred x with no other change. A null
        /// list returns the bounds unchanged.
        /// </summary>
        private Rectangle ComputeLocation(ListBox control, Rectangle bounds, string str)
        {
            if (control == null)
            {
                return bounds;
            }

            // Example: a 40-pixel-wide list with 36-pixel item bounds gives x = (40 − 36) / 2 = 2.
            int x = (control.Size.Width - bounds.Width) / 2;
            int y = bounds.Y;

            // REC lists skip every adjustment below, so their text keeps the centred x and its own
            // y.
            if (control != this.listTypeAREC && control != this.listTypeBREC && control != this.listTypeCREC)
            {
                if (control == this.listTypeAREW || control == this.listTypeBSTOP || control == this.listTypeCREW)
                {
                    // Lower item of a two-line legend
                    if (str == Glossary.GetString(Glossary.ID.SLIDE_SW_FF).ToUpper()
                        || str == Glossary.GetString(Glossary.ID.SLIDE_SW_PLAY).ToUpper())
                    {
                        // Example: the designer's 34-pixel box with 15-pixel items puts the lower
                        // item at y = 34 − 17 = 17.
                        y = control.Size.Height - (bounds.Height + 2);
                    }
                }
                else if (control == this.listTypeANew || control == this.listTypeASTOP
                    || control == this.listTypeBNew || control == this.listTypeBREW
                    || control == this.listTypeCNew || control == this.listTypeCSTOP)
                {
                    // Example: the designer's 19-pixel box with 15-pixel items gives y = (19 − 15)
                    // / 2 − 1 = 1.
                    y = (control.Size.Height - bounds.Height) / 2 - 1;
                }

                if (!String.IsNullOrEmpty(str))
                {
                    // Text of length 2 moves 5 pixels right and text of length 4 moves 1 pixel
                    // left; other lengths keep the centred x, and null text (the background pass)
                    // gets no nudge.
                    if (str.Length == 2)
                    {
                        x += 5;
                    }
                    if (str.Length == 4)
                    {
                        x--;
                    }
                }
            }

            return new Rectangle(x, y, bounds.Width, bounds.Height);
        }
        #endregion
        #region Disposeメソッド
        /// <summary>
        /// Releases the designer's components before the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Disposeメソッド
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Designer layout: the control is 570 pixels high, with pnlMainBtton (160), panel1 (192)
        /// and pnlRec (63) docked to the bottom and grpSlideButton above them. Main-button lists
        /// overlap in pairs so the device-specific setup can show one of each pair. The placeholder
        /// texts set here are replaced at runtime, and SetProgrammableButtonControls replaces the
        /// designer's grid columns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceButtonDetailUC));
            this.pnlMainBtton = new System.Windows.Forms.Panel();
            this.grpMainButton = new LockGroupBox();
            this.listTypeBThird = new System.Windows.Forms.ListBox();
            this.listTypeBFourth = new System.Windows.Forms.ListBox();
            this.listTypeAThird = new System.Windows.Forms.ListBox();
            this.listTypeAFourth = new System.Windows.Forms.ListBox();
            this.listTypeCNew = new System.Windows.Forms.ListBox();
            this.listTypeAREC = new System.Windows.Forms.ListBox();
            this.listTypeAREW = new System.Windows.Forms.ListBox();
            this.listTypeCREC = new System.Windows.Forms.ListBox();
            this.listTypeASTOP = new System.Windows.Forms.ListBox();
            this.listTypeCSTOP = new System.Windows.Forms.ListBox();
            this.listTypeCREW = new System.Windows.Forms.ListBox();
            this.listTypeBSTOP = new System.Windows.Forms.ListBox();
            this.listTypeBREW = new System.Windows.Forms.ListBox();
            this.listTypeANew = new System.Windows.Forms.ListBox();
            this.listTypeBREC = new System.Windows.Forms.ListBox();
            this.rbtButtonFuncTypeC = new System.Windows.Forms.RadioButton();
            this.rbtButtonFuncTypeB = new System.Windows.Forms.RadioButton();
            this.listTypeBNew = new System.Windows.Forms.ListBox();
            this.rbtButtonFuncTypeA = new System.Windows.Forms.RadioButton();
            this.grpSlideButton = new LockGroupBox();
            this.lblTypeC = new System.Windows.Forms.Label();
            this.lblTypeB = new System.Windows.Forms.Label();
            this.lblTypeA = new System.Windows.Forms.Label();
            this.lstTypeC = new System.Windows.Forms.ListBox();
            this.rbtTypeC = new System.Windows.Forms.RadioButton();
            this.lstTypeB = new System.Windows.Forms.ListBox();
            this.rbtTypeB = new System.Windows.Forms.RadioButton();
            this.lstTypeA = new System.Windows.Forms.ListBox();
            this.rbtTypeA = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpFunctionButton = new LockGroupBox();
            this.dgrdFunctionButton = new System.Windows.Forms.DataGridView();
            this.dclmMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dclmF1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dclmF2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dclmF3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.pnlRec = new System.Windows.Forms.Panel();
            this.grpRec = new LockGroupBox();
            this.chkRec = new System.Windows.Forms.CheckBox();
            this.pnlMainBtton.SuspendLayout();
            this.grpMainButton.SuspendLayout();
            this.grpSlideButton.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpFunctionButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdFunctionButton)).BeginInit();
            this.pnlRec.SuspendLayout();
            this.grpRec.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMainBtton
            // 
            this.pnlMainBtton.Controls.Add(this.grpMainButton);
            this.pnlMainBtton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMainBtton.Location = new System.Drawing.Point(0, 155);
            this.pnlMainBtton.Name = "pnlMainBtton";
            this.pnlMainBtton.Size = new System.Drawing.Size(635, 160);
            this.pnlMainBtton.TabIndex = 3;
            // 
            // grpMainButton
            // 
            this.grpMainButton.Controls.Add(this.listTypeBThird);
            this.grpMainButton.Controls.Add(this.listTypeBFourth);
            this.grpMainButton.Controls.Add(this.listTypeAThird);
            this.grpMainButton.Controls.Add(this.listTypeAFourth);
            this.grpMainButton.Controls.Add(this.listTypeCNew);
            this.grpMainButton.Controls.Add(this.listTypeAREC);
            this.grpMainButton.Controls.Add(this.listTypeAREW);
            this.grpMainButton.Controls.Add(this.listTypeCREC);
            this.grpMainButton.Controls.Add(this.listTypeASTOP);
            this.grpMainButton.Controls.Add(this.listTypeCSTOP);
            this.grpMainButton.Controls.Add(this.listTypeCREW);
            this.grpMainButton.Controls.Add(this.listTypeBSTOP);
            this.grpMainButton.Controls.Add(this.listTypeBREW);
            this.grpMainButton.Controls.Add(this.listTypeANew);
            this.grpMainButton.Controls.Add(this.listTypeBREC);
            this.grpMainButton.Controls.Add(this.rbtButtonFuncTypeC);
            this.grpMainButton.Controls.Add(this.rbtButtonFuncTypeB);
            this.grpMainButton.Controls.Add(this.listTypeBNew);
            this.grpMainButton.Controls.Add(this.rbtButtonFuncTypeA);
            this.grpMainButton.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpMainButton.ExecudeControls")));
            this.grpMainButton.Location = new System.Drawing.Point(16, 8);
            this.grpMainButton.Name = "grpMainButton";
            this.grpMainButton.Size = new System.Drawing.Size(552, 152);
            this.grpMainButton.TabIndex = 1;
            this.grpMainButton.TabStop = false;
            this.grpMainButton.Text = "Slide Button";
            // 
            // listTypeBThird
            // 
            this.listTypeBThird.BackColor = System.Drawing.Color.White;
            this.listTypeBThird.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeBThird.FormattingEnabled = true;
            this.listTypeBThird.ItemHeight = 15;
            this.listTypeBThird.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeBThird.Location = new System.Drawing.Point(147, 85);
            this.listTypeBThird.Name = "listTypeBThird";
            this.listTypeBThird.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeBThird.Size = new System.Drawing.Size(40, 19);
            this.listTypeBThird.TabIndex = 34;
            // 
            // listTypeBFourth
            // 
            this.listTypeBFourth.BackColor = System.Drawing.Color.White;
            this.listTypeBFourth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeBFourth.FormattingEnabled = true;
            this.listTypeBFourth.ItemHeight = 15;
            this.listTypeBFourth.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeBFourth.Location = new System.Drawing.Point(147, 107);
            this.listTypeBFourth.Name = "listTypeBFourth";
            this.listTypeBFourth.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeBFourth.Size = new System.Drawing.Size(40, 19);
            this.listTypeBFourth.TabIndex = 33;
            // 
            // listTypeAThird
            // 
            this.listTypeAThird.BackColor = System.Drawing.Color.White;
            this.listTypeAThird.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeAThird.FormattingEnabled = true;
            this.listTypeAThird.ItemHeight = 15;
            this.listTypeAThird.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeAThird.Location = new System.Drawing.Point(33, 85);
            this.listTypeAThird.Name = "listTypeAThird";
            this.listTypeAThird.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeAThird.Size = new System.Drawing.Size(40, 19);
            this.listTypeAThird.TabIndex = 32;
            // 
            // listTypeAFourth
            // 
            this.listTypeAFourth.BackColor = System.Drawing.Color.White;
            this.listTypeAFourth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeAFourth.FormattingEnabled = true;
            this.listTypeAFourth.ItemHeight = 15;
            this.listTypeAFourth.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeAFourth.Location = new System.Drawing.Point(33, 107);
            this.listTypeAFourth.Name = "listTypeAFourth";
            this.listTypeAFourth.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeAFourth.Size = new System.Drawing.Size(40, 19);
            this.listTypeAFourth.TabIndex = 31;
            // 
            // listTypeCNew
            // 
            this.listTypeCNew.BackColor = System.Drawing.Color.White;
            this.listTypeCNew.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeCNew.FormattingEnabled = true;
            this.listTypeCNew.ItemHeight = 15;
            this.listTypeCNew.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeCNew.Location = new System.Drawing.Point(264, 37);
            this.listTypeCNew.Name = "listTypeCNew";
            this.listTypeCNew.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeCNew.Size = new System.Drawing.Size(40, 19);
            this.listTypeCNew.TabIndex = 24;
            // 
            // listTypeAREC
            // 
            this.listTypeAREC.BackColor = System.Drawing.Color.White;
            this.listTypeAREC.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeAREC.FormattingEnabled = true;
            this.listTypeAREC.ItemHeight = 21;
            this.listTypeAREC.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeAREC.Location = new System.Drawing.Point(33, 58);
            this.listTypeAREC.Name = "listTypeAREC";
            this.listTypeAREC.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeAREC.Size = new System.Drawing.Size(40, 25);
            this.listTypeAREC.TabIndex = 21;
            // 
            // listTypeAREW
            // 
            this.listTypeAREW.BackColor = System.Drawing.Color.White;
            this.listTypeAREW.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeAREW.FormattingEnabled = true;
            this.listTypeAREW.ItemHeight = 15;
            this.listTypeAREW.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeAREW.Location = new System.Drawing.Point(33, 85);
            this.listTypeAREW.Name = "listTypeAREW";
            this.listTypeAREW.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeAREW.Size = new System.Drawing.Size(40, 34);
            this.listTypeAREW.TabIndex = 22;
            // 
            // listTypeCREC
            // 
            this.listTypeCREC.BackColor = System.Drawing.Color.White;
            this.listTypeCREC.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeCREC.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listTypeCREC.FormattingEnabled = true;
            this.listTypeCREC.ItemHeight = 21;
            this.listTypeCREC.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeCREC.Location = new System.Drawing.Point(264, 58);
            this.listTypeCREC.Name = "listTypeCREC";
            this.listTypeCREC.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeCREC.Size = new System.Drawing.Size(40, 25);
            this.listTypeCREC.TabIndex = 28;
            // 
            // listTypeASTOP
            // 
            this.listTypeASTOP.BackColor = System.Drawing.Color.White;
            this.listTypeASTOP.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeASTOP.FormattingEnabled = true;
            this.listTypeASTOP.ItemHeight = 15;
            this.listTypeASTOP.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeASTOP.Location = new System.Drawing.Point(33, 128);
            this.listTypeASTOP.Name = "listTypeASTOP";
            this.listTypeASTOP.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeASTOP.Size = new System.Drawing.Size(40, 19);
            this.listTypeASTOP.TabIndex = 23;
            // 
            // listTypeCSTOP
            // 
            this.listTypeCSTOP.BackColor = System.Drawing.Color.White;
            this.listTypeCSTOP.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeCSTOP.FormattingEnabled = true;
            this.listTypeCSTOP.ItemHeight = 15;
            this.listTypeCSTOP.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeCSTOP.Location = new System.Drawing.Point(264, 121);
            this.listTypeCSTOP.Name = "listTypeCSTOP";
            this.listTypeCSTOP.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeCSTOP.Size = new System.Drawing.Size(40, 19);
            this.listTypeCSTOP.TabIndex = 27;
            // 
            // listTypeCREW
            // 
            this.listTypeCREW.BackColor = System.Drawing.Color.White;
            this.listTypeCREW.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeCREW.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listTypeCREW.FormattingEnabled = true;
            this.listTypeCREW.ItemHeight = 15;
            this.listTypeCREW.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeCREW.Location = new System.Drawing.Point(264, 85);
            this.listTypeCREW.Name = "listTypeCREW";
            this.listTypeCREW.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeCREW.Size = new System.Drawing.Size(40, 34);
            this.listTypeCREW.TabIndex = 26;
            // 
            // listTypeBSTOP
            // 
            this.listTypeBSTOP.BackColor = System.Drawing.Color.White;
            this.listTypeBSTOP.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeBSTOP.FormattingEnabled = true;
            this.listTypeBSTOP.ItemHeight = 15;
            this.listTypeBSTOP.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeBSTOP.Location = new System.Drawing.Point(147, 85);
            this.listTypeBSTOP.Name = "listTypeBSTOP";
            this.listTypeBSTOP.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeBSTOP.Size = new System.Drawing.Size(40, 34);
            this.listTypeBSTOP.TabIndex = 14;
            // 
            // listTypeBREW
            // 
            this.listTypeBREW.BackColor = System.Drawing.Color.White;
            this.listTypeBREW.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeBREW.FormattingEnabled = true;
            this.listTypeBREW.ItemHeight = 15;
            this.listTypeBREW.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeBREW.Location = new System.Drawing.Point(147, 128);
            this.listTypeBREW.Name = "listTypeBREW";
            this.listTypeBREW.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeBREW.Size = new System.Drawing.Size(40, 19);
            this.listTypeBREW.TabIndex = 15;
            // 
            // listTypeANew
            // 
            this.listTypeANew.BackColor = System.Drawing.Color.White;
            this.listTypeANew.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeANew.FormattingEnabled = true;
            this.listTypeANew.ItemHeight = 15;
            this.listTypeANew.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeANew.Location = new System.Drawing.Point(33, 37);
            this.listTypeANew.Name = "listTypeANew";
            this.listTypeANew.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeANew.Size = new System.Drawing.Size(40, 19);
            this.listTypeANew.TabIndex = 20;
            // 
            // listTypeBREC
            // 
            this.listTypeBREC.BackColor = System.Drawing.Color.White;
            this.listTypeBREC.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeBREC.FormattingEnabled = true;
            this.listTypeBREC.ItemHeight = 21;
            this.listTypeBREC.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeBREC.Location = new System.Drawing.Point(147, 58);
            this.listTypeBREC.Name = "listTypeBREC";
            this.listTypeBREC.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeBREC.Size = new System.Drawing.Size(40, 25);
            this.listTypeBREC.TabIndex = 13;
            // 
            // rbtButtonFuncTypeC
            // 
            this.rbtButtonFuncTypeC.AutoSize = true;
            this.rbtButtonFuncTypeC.Location = new System.Drawing.Point(249, 16);
            this.rbtButtonFuncTypeC.Name = "rbtButtonFuncTypeC";
            this.rbtButtonFuncTypeC.Size = new System.Drawing.Size(64, 16);
            this.rbtButtonFuncTypeC.TabIndex = 6;
            this.rbtButtonFuncTypeC.TabStop = true;
            this.rbtButtonFuncTypeC.Text = "Type C_";
            this.rbtButtonFuncTypeC.UseVisualStyleBackColor = true;
            this.rbtButtonFuncTypeC.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // rbtButtonFuncTypeB
            // 
            this.rbtButtonFuncTypeB.AutoSize = true;
            this.rbtButtonFuncTypeB.Location = new System.Drawing.Point(128, 16);
            this.rbtButtonFuncTypeB.Name = "rbtButtonFuncTypeB";
            this.rbtButtonFuncTypeB.Size = new System.Drawing.Size(64, 16);
            this.rbtButtonFuncTypeB.TabIndex = 3;
            this.rbtButtonFuncTypeB.TabStop = true;
            this.rbtButtonFuncTypeB.Text = "Type B_";
            this.rbtButtonFuncTypeB.UseVisualStyleBackColor = true;
            this.rbtButtonFuncTypeB.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // listTypeBNew
            // 
            this.listTypeBNew.BackColor = System.Drawing.Color.White;
            this.listTypeBNew.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listTypeBNew.FormattingEnabled = true;
            this.listTypeBNew.ItemHeight = 15;
            this.listTypeBNew.Items.AddRange(new object[] {
            "NEW"});
            this.listTypeBNew.Location = new System.Drawing.Point(147, 37);
            this.listTypeBNew.Name = "listTypeBNew";
            this.listTypeBNew.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listTypeBNew.Size = new System.Drawing.Size(40, 19);
            this.listTypeBNew.TabIndex = 12;
            // 
            // rbtButtonFuncTypeA
            // 
            this.rbtButtonFuncTypeA.AutoSize = true;
            this.rbtButtonFuncTypeA.Location = new System.Drawing.Point(15, 16);
            this.rbtButtonFuncTypeA.Name = "rbtButtonFuncTypeA";
            this.rbtButtonFuncTypeA.Size = new System.Drawing.Size(64, 16);
            this.rbtButtonFuncTypeA.TabIndex = 0;
            this.rbtButtonFuncTypeA.TabStop = true;
            this.rbtButtonFuncTypeA.Text = "Type A_";
            this.rbtButtonFuncTypeA.UseVisualStyleBackColor = true;
            this.rbtButtonFuncTypeA.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // grpSlideButton
            // 
            this.grpSlideButton.Controls.Add(this.lblTypeC);
            this.grpSlideButton.Controls.Add(this.lblTypeB);
            this.grpSlideButton.Controls.Add(this.lblTypeA);
            this.grpSlideButton.Controls.Add(this.lstTypeC);
            this.grpSlideButton.Controls.Add(this.rbtTypeC);
            this.grpSlideButton.Controls.Add(this.lstTypeB);
            this.grpSlideButton.Controls.Add(this.rbtTypeB);
            this.grpSlideButton.Controls.Add(this.lstTypeA);
            this.grpSlideButton.Controls.Add(this.rbtTypeA);
            this.grpSlideButton.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpSlideButton.ExecudeControls")));
            this.grpSlideButton.Location = new System.Drawing.Point(16, 8);
            this.grpSlideButton.Name = "grpSlideButton";
            this.grpSlideButton.Size = new System.Drawing.Size(552, 136);
            this.grpSlideButton.TabIndex = 0;
            this.grpSlideButton.TabStop = false;
            this.grpSlideButton.Text = "Slide Button";
            // 
            // lblTypeC
            // 
            this.lblTypeC.AutoSize = true;
            this.lblTypeC.Location = new System.Drawing.Point(267, 40);
            this.lblTypeC.Name = "lblTypeC";
            this.lblTypeC.Size = new System.Drawing.Size(40, 15);
            this.lblTypeC.TabIndex = 7;
            this.lblTypeC.Text = "REC_";
            // 
            // lblTypeB
            // 
            this.lblTypeB.AutoSize = true;
            this.lblTypeB.Location = new System.Drawing.Point(146, 40);
            this.lblTypeB.Name = "lblTypeB";
            this.lblTypeB.Size = new System.Drawing.Size(40, 15);
            this.lblTypeB.TabIndex = 4;
            this.lblTypeB.Text = "REC_";
            // 
            // lblTypeA
            // 
            this.lblTypeA.AutoSize = true;
            this.lblTypeA.Location = new System.Drawing.Point(26, 40);
            this.lblTypeA.Name = "lblTypeA";
            this.lblTypeA.Size = new System.Drawing.Size(42, 15);
            this.lblTypeA.TabIndex = 1;
            this.lblTypeA.Text = "NEW_";
            // 
            // lstTypeC
            // 
            this.lstTypeC.BackColor = System.Drawing.Color.White;
            this.lstTypeC.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstTypeC.FormattingEnabled = true;
            this.lstTypeC.ItemHeight = 15;
            this.lstTypeC.Items.AddRange(new object[] {
            " FF",
            " STOP",
            " PLAY",
            " REW"});
            this.lstTypeC.Location = new System.Drawing.Point(269, 60);
            this.lstTypeC.Name = "lstTypeC";
            this.lstTypeC.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstTypeC.Size = new System.Drawing.Size(62, 64);
            this.lstTypeC.TabIndex = 8;
            this.lstTypeC.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lst_DrawItem);
            // 
            // rbtTypeC
            // 
            this.rbtTypeC.AutoSize = true;
            this.rbtTypeC.Location = new System.Drawing.Point(249, 20);
            this.rbtTypeC.Name = "rbtTypeC";
            this.rbtTypeC.Size = new System.Drawing.Size(64, 16);
            this.rbtTypeC.TabIndex = 6;
            this.rbtTypeC.TabStop = true;
            this.rbtTypeC.Text = "Type C_";
            this.rbtTypeC.UseVisualStyleBackColor = true;
            this.rbtTypeC.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // lstTypeB
            // 
            this.lstTypeB.BackColor = System.Drawing.Color.White;
            this.lstTypeB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstTypeB.FormattingEnabled = true;
            this.lstTypeB.ItemHeight = 15;
            this.lstTypeB.Items.AddRange(new object[] {
            " FF",
            " PLAY",
            " STOP",
            " REW"});
            this.lstTypeB.Location = new System.Drawing.Point(148, 60);
            this.lstTypeB.Name = "lstTypeB";
            this.lstTypeB.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstTypeB.Size = new System.Drawing.Size(62, 64);
            this.lstTypeB.TabIndex = 5;
            this.lstTypeB.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lst_DrawItem);
            // 
            // rbtTypeB
            // 
            this.rbtTypeB.AutoSize = true;
            this.rbtTypeB.Location = new System.Drawing.Point(128, 20);
            this.rbtTypeB.Name = "rbtTypeB";
            this.rbtTypeB.Size = new System.Drawing.Size(64, 16);
            this.rbtTypeB.TabIndex = 3;
            this.rbtTypeB.TabStop = true;
            this.rbtTypeB.Text = "Type B_";
            this.rbtTypeB.UseVisualStyleBackColor = true;
            this.rbtTypeB.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // lstTypeA
            // 
            this.lstTypeA.BackColor = System.Drawing.Color.White;
            this.lstTypeA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstTypeA.FormattingEnabled = true;
            this.lstTypeA.ItemHeight = 15;
            this.lstTypeA.Items.AddRange(new object[] {
            " REC",
            " STOP",
            " PLAY",
            " REV"});
            this.lstTypeA.Location = new System.Drawing.Point(28, 60);
            this.lstTypeA.Name = "lstTypeA";
            this.lstTypeA.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstTypeA.Size = new System.Drawing.Size(62, 64);
            this.lstTypeA.TabIndex = 2;
            this.lstTypeA.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lst_DrawItem);
            // 
            // rbtTypeA
            // 
            this.rbtTypeA.AutoSize = true;
            this.rbtTypeA.Location = new System.Drawing.Point(15, 20);
            this.rbtTypeA.Name = "rbtTypeA";
            this.rbtTypeA.Size = new System.Drawing.Size(64, 16);
            this.rbtTypeA.TabIndex = 0;
            this.rbtTypeA.TabStop = true;
            this.rbtTypeA.Text = "Type A_";
            this.rbtTypeA.UseVisualStyleBackColor = true;
            this.rbtTypeA.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpFunctionButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 315);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(635, 192);
            this.panel1.TabIndex = 2;
            // 
            // grpFunctionButton
            // 
            this.grpFunctionButton.Controls.Add(this.dgrdFunctionButton);
            this.grpFunctionButton.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpFunctionButton.ExecudeControls")));
            this.grpFunctionButton.Location = new System.Drawing.Point(16, 8);
            this.grpFunctionButton.Name = "grpFunctionButton";
            this.grpFunctionButton.Size = new System.Drawing.Size(552, 176);
            this.grpFunctionButton.TabIndex = 1;
            this.grpFunctionButton.TabStop = false;
            this.grpFunctionButton.Text = "Function Button";
            // 
            // dgrdFunctionButton
            // 
            this.dgrdFunctionButton.AllowUserToAddRows = false;
            this.dgrdFunctionButton.AllowUserToDeleteRows = false;
            this.dgrdFunctionButton.AllowUserToResizeColumns = false;
            this.dgrdFunctionButton.AllowUserToResizeRows = false;
            this.dgrdFunctionButton.BackgroundColor = System.Drawing.Color.White;
            this.dgrdFunctionButton.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdFunctionButton.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dclmMode,
            this.dclmF1,
            this.dclmF2,
            this.dclmF3});
            this.dgrdFunctionButton.Location = new System.Drawing.Point(16, 24);
            this.dgrdFunctionButton.MultiSelect = false;
            this.dgrdFunctionButton.Name = "dgrdFunctionButton";
            this.dgrdFunctionButton.RowHeadersVisible = false;
            this.dgrdFunctionButton.RowTemplate.Height = 21;
            this.dgrdFunctionButton.Size = new System.Drawing.Size(520, 134);
            this.dgrdFunctionButton.TabIndex = 0;
            this.dgrdFunctionButton.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdFunctionButton_CellValueChanged);
            this.dgrdFunctionButton.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgrdFunctionButton_CurrentCellDirtyStateChanged);
            // 
            // dclmMode
            // 
            this.dclmMode.Frozen = true;
            this.dclmMode.HeaderText = "モード_";
            this.dclmMode.Name = "dclmMode";
            this.dclmMode.ReadOnly = true;
            // 
            // dclmF1
            // 
            this.dclmF1.Frozen = true;
            this.dclmF1.HeaderText = "F1_";
            this.dclmF1.Name = "dclmF1";
            // 
            // dclmF2
            // 
            this.dclmF2.Frozen = true;
            this.dclmF2.HeaderText = "F2_";
            this.dclmF2.Name = "dclmF2";
            // 
            // dclmF3
            // 
            this.dclmF3.Frozen = true;
            this.dclmF3.HeaderText = "F3_";
            this.dclmF3.Name = "dclmF3";
            // 
            // pnlRec
            // 
            this.pnlRec.Controls.Add(this.grpRec);
            this.pnlRec.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlRec.Location = new System.Drawing.Point(0, 507);
            this.pnlRec.Name = "pnlRec";
            this.pnlRec.Size = new System.Drawing.Size(635, 63);
            this.pnlRec.TabIndex = 4;
            // 
            // grpRec
            // 
            this.grpRec.Controls.Add(this.chkRec);
            this.grpRec.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpRec.ExecudeControls")));
            this.grpRec.Location = new System.Drawing.Point(16, 8);
            this.grpRec.Name = "grpRec";
            this.grpRec.Size = new System.Drawing.Size(552, 47);
            this.grpRec.TabIndex = 0;
            this.grpRec.TabStop = false;
            this.grpRec.Text = "groupBox1";
            // 
            // chkRec
            // 
            this.chkRec.AutoSize = true;
            this.chkRec.Location = new System.Drawing.Point(21, 20);
            this.chkRec.Name = "chkRec";
            this.chkRec.Size = new System.Drawing.Size(80, 16);
            this.chkRec.TabIndex = 0;
            this.chkRec.Text = "checkBox1";
            this.chkRec.UseVisualStyleBackColor = true;
            this.chkRec.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // DeviceButtonDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMainBtton);
            this.Controls.Add(this.grpSlideButton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlRec);
            this.Name = "DeviceButtonDetailUC";
            this.Size = new System.Drawing.Size(635, 570);
            this.pnlMainBtton.ResumeLayout(false);
            this.grpMainButton.ResumeLayout(false);
            this.grpMainButton.PerformLayout();
            this.grpSlideButton.ResumeLayout(false);
            this.grpSlideButton.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.grpFunctionButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdFunctionButton)).EndInit();
            this.pnlRec.ResumeLayout(false);
            this.grpRec.ResumeLayout(false);
            this.grpRec.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Filled in InitializeDeviceButtonDetailUC from both constructors; every conversion
        /// between grid text and FunctionID goes through it.
        /// </summary>
        private CustomButtonFucntionID[] customFucntionIDList;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Slide-switch group; its lock is read and written for devices other than DS3400 and
        /// DS3500.
        /// </summary>
        private LockGroupBox grpSlideButton;
        private LockGroupBox grpFunctionButton;
        /// <summary>
        /// The function grid: rows follow RecorderMode and columns 1–3 are F1–F3.
        /// </summary>
        private System.Windows.Forms.DataGridView dgrdFunctionButton;
        private System.Windows.Forms.ListBox lstTypeC;
        private System.Windows.Forms.RadioButton rbtTypeC;
        private System.Windows.Forms.ListBox lstTypeB;
        private System.Windows.Forms.RadioButton rbtTypeB;
        private System.Windows.Forms.ListBox lstTypeA;
        private System.Windows.Forms.RadioButton rbtTypeA;
        private System.Windows.Forms.Label lblTypeB;
        private System.Windows.Forms.Label lblTypeA;
        private System.Windows.Forms.Label lblTypeC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dclmMode;
        private System.Windows.Forms.DataGridViewComboBoxColumn dclmF1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dclmF2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dclmF3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlMainBtton;
        /// <summary>
        /// Main-button group; for DS3400 and DS3500 its lock stands for the slide-type lock.
        /// </summary>
        private LockGroupBox grpMainButton;
        private System.Windows.Forms.RadioButton rbtButtonFuncTypeC;
        private System.Windows.Forms.RadioButton rbtButtonFuncTypeB;
        private System.Windows.Forms.RadioButton rbtButtonFuncTypeA;
        private System.Windows.Forms.ListBox listTypeBREW;
        private System.Windows.Forms.ListBox listTypeBSTOP;
        private System.Windows.Forms.ListBox listTypeBREC;
        private System.Windows.Forms.ListBox listTypeBNew;
        private System.Windows.Forms.ListBox listTypeCSTOP;
        private System.Windows.Forms.ListBox listTypeCREW;
        private System.Windows.Forms.ListBox listTypeASTOP;
        /// <summary>
        /// Two-item list holding the REW_TAG and FF legends in the DS3400 layout and hidden in the
        /// DS3500 layout.
        /// </summary>
        private System.Windows.Forms.ListBox listTypeAREW;
        private System.Windows.Forms.ListBox listTypeAREC;
        private System.Windows.Forms.ListBox listTypeANew;
        private System.Windows.Forms.ListBox listTypeCREC;
        private System.Windows.Forms.ListBox listTypeCNew;
        private System.Windows.Forms.Panel pnlRec;
        /// <summary>
        /// Record-mode group, hidden in the slide-switch layout; for DS3400 and DS3500 its lock is
        /// the record-mode lock.
        /// </summary>
        private LockGroupBox grpRec;
        private System.Windows.Forms.CheckBox chkRec;
        /// <summary>
        /// The Third and Fourth lists sit on the two-item lists' positions and are shown only in
        /// the DS3500 layout.
        /// </summary>
        private System.Windows.Forms.ListBox listTypeBThird;
        private System.Windows.Forms.ListBox listTypeBFourth;
        private System.Windows.Forms.ListBox listTypeAThird;
        private System.Windows.Forms.ListBox listTypeAFourth;

    }
}
