/*
 * Binds a device's music playback settings to a settings page: play mode, random mode, a five-band
 * equalizer, three WOW values that share one set of radio buttons, and Euphony. The values come
 * from two places. A CfgDvElmtMscPlayback element that LoadOptions finds in
 * cacheDevice.hstElementList and WriteBackOptions stores back under the same key, and a
 * MusicPlaybackInfo that LoadDataFromDevice reads from the device and UpdateDataToDevice writes to
 * it. LoadOptions gates each group on the Enabled state that SetEachProfileSettings settles for
 * the device name, so that call has to come first. _WOWSettings holds all three WOW values, and
 * cboWOW picks which one the radio buttons show. ResetData applies per-device defaults, pushes
 * them to the device and then writes them to the cache.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using OptionManagement;
using DSS.GUIResourceLib;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    public partial class DeviceConsumerMusicPlaybackDetailUC : SettingDetailUC
    {
        // WS320M/310M/300M Status
        const int ITEMSTATUS_WS320M_310M_300M = (int)SettingItem.PlayMode
                 | (int)SettingItem.PlayModeFileRepeat
                 | (int)SettingItem.PlayModeFolder
                 | (int)SettingItem.PlayModeFolderRepeat
                 | (int)SettingItem.PlayModeAll
                 | (int)SettingItem.PlayModeAllRepeat
                 | (int)SettingItem.RandomMode
                 | (int)SettingItem.WOW
                 | (int)SettingItem.Equalizer;

        // WS331M/321M/311M Status
        const int ITEMSTATUS_WS331M_321M_311M = (int)SettingItem.PlayMode
                 | (int)SettingItem.PlayModeFile
                 | (int)SettingItem.PlayModeFileRepeat
                 | (int)SettingItem.PlayModeFolder
                 | (int)SettingItem.PlayModeFolderRepeat
                 | (int)SettingItem.PlayModeAll
                 | (int)SettingItem.PlayModeAllRepeat
                 | (int)SettingItem.RandomMode
                 | (int)SettingItem.WOW
                 | (int)SettingItem.Equalizer;

        //WOW Index
        enum OdiWowIndex
        {
            /// <summary>
            /// Slot numbers for the three WOW values. They index both _WOWSettings and
            /// MusicPlaybackInfo.wowParamList, and SaveWOWSetting uses cboWOW.SelectedIndex as the
            /// same slot number.
            /// </summary>
            SRS3D = 0,
            TruBASS,
            FOCUS,
        }

        /// <summary>
        /// Playback element found by LoadOptions in the cached device's element list. It stays null
        /// until one is found, and WriteBackOptions does nothing while it is null.
        /// </summary>
        private CfgDvElmtMscPlayback _objCfgDvElmtMscPlayback;
        /// <summary>
        /// Hashtable key the element was found under, so WriteBackOptions replaces that same entry.
        /// </summary>
        private String _strHashtableKey;

        // RadioButtons in Group.
        private readonly RadioButton[] _rbtPlayModeGroup;
        /// <summary>
        /// Index order is Off, On. The checked index is stored as uiRandomMode and is converted to
        /// OnOffSetting for the device.
        /// </summary>
        private readonly RadioButton[] _rbtRandomModeGroup;
        /// <summary>
        /// Bands run from lowest to highest. The same index i addresses
        /// MusicPlaybackInfo.equalizerSettingList in both directions.
        /// </summary>
        private readonly TrackBar[] _tkvEqualizerGroup;
        /// <summary>
        /// Index order is Off, Low, Middle, High. The checked index is what each _WOWSettings slot
        /// holds.
        /// </summary>
        private readonly RadioButton[] _rbtWOWGroup;
        /// <summary>
        /// Index order is Off, Natural, Wide, Power. The index is stored as uiEUPHONY and is
        /// converted to EuphonySetting.
        /// </summary>
        private readonly RadioButton[] _rbtEuphonyGroup;

        // For CheckedRadioButton and UnCheckedRadioButton Parameter.
        private readonly int[] _PlayModeEnabledBit = new int[] { 0x00000002, 0x00000004, 0x00000008, 0x00000010, 0x00000020, 0x00000040 };

        // Setting Item
        private enum SettingItem
        {
            /// <summary>
            /// Bits tested through SetControlEnabled against the per-device masks above. Neither
            /// mask contains ENPHONY, and the WS320M mask lacks PlayModeFile.
            /// </summary>
            PlayMode = 0x00000001,
            /// <summary>
            /// PlayModeFile through PlayModeAllRepeat equal the entries of _PlayModeEnabledBit, in
            /// the same order as the buttons in _rbtPlayModeGroup.
            /// </summary>
            PlayModeFile = 0x00000002,
            PlayModeFileRepeat = 0x00000004,
            PlayModeFolder = 0x00000008,
            PlayModeFolderRepeat = 0x00000010,
            PlayModeAll = 0x00000020,
            PlayModeAllRepeat = 0x00000040,
            RandomMode = 0x00000080,
            WOW = 0x00000100,
            ENPHONY = 0x00000200,
            Equalizer = 0x00000400
        }

        /// <summary>
        /// The groups are built after InitializeComponent, because the control fields they read are
        /// only created there and would all be null before it.
        /// </summary>
        public DeviceConsumerMusicPlaybackDetailUC()
        {
            InitializeComponent();
            // Button i stands for play-mode value i. The checked index is written to uiPlayMode
            // and converted to PlayMode, and a stored value checks the button at that index.
            _rbtPlayModeGroup = new RadioButton[] { rbtFile, rbtFileRepeat, rbtFolder, rbtFolderRepeat, rbtAll, rbtAllRepeat };
            _rbtRandomModeGroup = new RadioButton[] { rbtRandomModeOff, rbtRandomModeOn };
            _tkvEqualizerGroup = new TrackBar[] { tkbEqualizer60Hz, tkbEqualizer250Hz, tkbEqualizer1kHz, tkbEqualizer4kHz, tkbEqualizer12kHz };
            _rbtWOWGroup = new RadioButton[] { rbtWOWOff, rbtWOWLow, rbtWOWMiddle, rbtWOWHigh };
            _rbtEuphonyGroup = new RadioButton[] { rbtEuphonyOff, rbtEuphonyNatural, rbtEuphonyWide, rbtEuphonyPower };
            // Must stay parallel to TEXT_ID. Both hold 29 entries, and entry i of one gives the
            // text for entry i of the other.
            TEXT_CONTROL = new Control[]
            {
                grpPlayMode, rbtFile,rbtFileRepeat, rbtFolder, rbtFolderRepeat, rbtAll, rbtAllRepeat,
                grpRandomMode, rbtRandomModeOn, rbtRandomModeOff, grpWOW,  rbtWOWOff, rbtWOWLow, rbtWOWMiddle, rbtWOWHigh,
                grpEuphony, rbtEuphonyOff, rbtEuphonyNatural, rbtEuphonyWide, rbtEuphonyPower,
                grpEqualizer, lbl0db, lblPlus10db, lblMinus10db, lbl60Hz, lbl250Hz, lbl1kHz, lbl4kHz, lbl12kHz
            };
        }

        /// <summary>
        /// Per-profile setup hook. All of the setup goes through SetControls.
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// ResetData consumes these entries in order through a running index: play mode, random
        /// mode, equalizer mode, the one level set on every band, then the three WOW slots. A level
        /// of 0 puts each bar at the middle of its -10..10 range.
        /// </summary>
        private readonly object[] DEFAULT_WS320M = new object[]
        {
            PlayMode.FOLDER,  // [0] Play
            OnOffSetting.OFF,   // [1] Random
            EqualizerMode.OFF,  // [2] EQUALIZER
            0,         // [3] EQUALIZER
            WowParameter.OFF, // [4] WOW
            WowParameter.OFF, // [5] WOW
            WowParameter.NOT_SUPPORTED, // [6] WOW
            (byte)250 // [7] Equalizer
        };

        /// <summary>
        /// Same layout as DEFAULT_WS320M. ResetData chooses it when the device name is WS331M.
        /// </summary>
        private readonly object[] DEFAULT_WS331M = new object[]
        {
            PlayMode.FOLDER,  // [0] Play
            OnOffSetting.OFF,   // [1] Random
            EqualizerMode.OFF, // [2] EQUALIZER
            0,  // [3] EQUALIZER
            WowParameter.OFF, // [4] WOW
            WowParameter.OFF, // [5] WOW
            WowParameter.NOT_SUPPORTED, // [6] WOW
            (byte)250 // [7] Equalizer
        };


        // WS320(WS310/WS300)/WS330(WS320/WS310) Equalizer Dialog Parater1
        private readonly int[] EQUALIZER_P1 = new int[]
        {
            (int)CodeId.EQUALIZERLIST_OFF,         //  0
            (int)CodeId.EQUALIZERLIST_CLASSIC,     //  1
            (int)CodeId.EQUALIZERLIST_ROCK,        //  2
            (int)CodeId.EQUALIZERLIST_JAZZ,        //  3
            (int)CodeId.EQUALIZERLIST_POP,         //  4
        };

        // WS320(WS310/WS300)/WS330(WS320/WS310) WOW Dialog Parameter1
        private readonly int[] WOW_P1 = new int[]
        {
            (int)CodeId.WOWLIST_OFF,               //  0
            (int)CodeId.WOWLIST_ON,                //  1
        };

        // Control
        private readonly Control[] TEXT_CONTROL;

        /// <summary>
        /// Text code for the control at the same position in TEXT_CONTROL. Reordering one array
        /// without the other mislabels the controls.
        /// </summary>
        private readonly int[] TEXT_ID = new int[]
        {
            (int)CodeId.MUSIC_PLAYBACK,              // groupbox - Play Mode
            (int)CodeId.PLAY_FILE,              // radiobutton - Play A File
            (int)CodeId.PLAY_FILE_ROUND,        // radiobutton - Play A File Round
            (int)CodeId.PLAY_FOLDER,            // radiobutton - Play A Folder
            (int)CodeId.PLAY_FOLDER_ROUND,      // radiobutton - Play A Folder Round 
            (int)CodeId.PLAY_ALL,               // radiobutton - All Play
            (int)CodeId.PLAY_ALL_ROUND,         // radiobutton - All Play Round
            (int)CodeId.MENU3_OPERATION_MODE,   // groupbox - RandamMode
            (int)CodeId.ON,                     // radiobutton - Random Mode On
            (int)CodeId.OFF,                    // radiobutton - Random Mode Off
            (int)CodeId.WOW,                    // groupbox - WOW
            (int)CodeId.OFF,                    // radiobutton - WOW Mode Off
            (int)CodeId.WOWLIST_1,              // radiobutton - WOW Mode Low
            (int)CodeId.WOWLIST_2,              // radiobutton - WOW Mode Middle
            (int)CodeId.WOWLIST_3,              // radiobutton - WOW Mode High
            (int)CodeId.EUPHONY,                // groupbox - ENPHONY
            (int)CodeId.OFF,                    // radiobutton - ENPHONY Mode Off
            (int)CodeId.NATURAL,                // radiobutton - ENPHONY Mode Natural
            (int)CodeId.WIDE,                   // radiobutton - ENPHONY Mode Wide
            (int)CodeId.POWER,                  // radiobutton - ENPHONY Mode Power
            (int)CodeId.EQUALIZER,              // groupbox - EQUALIZER
            (int)CodeId.EQUALIZERLIST_0DB,      // label - EQUALIZER 0db
            (int)CodeId.EQUALIZERLIST_PLUS10DB, // label - EQUALIZER +10db
            (int)CodeId.EQUALIZERLIST_MINUS10DB,// label - EQUALIZER -10db
            (int)CodeId.EQUALIZERLIST_60HZ,     // label - EQUALIZER 60Hz
            (int)CodeId.EQUALIZERLIST_250HZ,    // label - EQUALIZER 250Hz
            (int)CodeId.EQUALIZERLIST_1KHZ,     // label - EQUALIZER 1kHz
            (int)CodeId.EQUALIZERLIST_4KHZ,     // label - EQUALIZER 4kHz
            (int)CodeId.EQUALIZERLIST_12KHZ     // label - EQUALIZER 12kHz
        };

        // WOW，Euphonyコンボボックスの選択肢の初期化
        private void SetControls()
        {
            // Groupbox,radiobuttonの文言設定
            SetControlText(TEXT_CONTROL, TEXT_ID);

            // Control Status Setting
            ChangeControlStatus();

            // Controlsにイベント設定
            SetControlChandedEvent(Controls);

            // イベントの２重登録を防ぐ
            RemoveControlChandedEvent(cboEqualizer);
            // The handler enables the five track bars only for combo index 4, so the bars follow
            // the combo only once this is attached.
            cboEqualizer.SelectedIndexChanged += new EventHandler(cboEqualizer_SelectedIndexChanged);

            // イベントの２重登録を防ぐ
            RemoveControlChandedEvent(cboWOW);
            // Shows the stored WOW value for the newly selected slot.
            cboWOW.SelectedIndexChanged += new EventHandler(cboWOW_SelectedIndexChanged);
            // Enter fires before the user changes the selection, so the radio state is saved into
            // the old slot while it still describes that slot.
            cboWOW.Enter += new EventHandler(cboWOW_Enter); // [WOW回避対応]

            // Only WS331M gets the speed-mode handler, and only Low, Middle and High trigger it;
            // Off is not subscribed.
            if (DeviceName == Glossary.GetString(CodeId.DEVICE_WS331M)) // [WOW回避対応]
            {
                rbtWOWHigh.CheckedChanged += CheckArbite_WOW_V2;
                rbtWOWMiddle.CheckedChanged += CheckArbite_WOW_V2;
                rbtWOWLow.CheckedChanged += CheckArbite_WOW_V2;
            }
        }

        /// <summary>
        /// Chooses the item mask and the combo lists by device name, then enables groups and fills
        /// combos. An unknown device name leaves the mask at 0 and both lists null.
        /// </summary>
        private void ChangeControlStatus()
        {
            int iffeItemStatus = 0;
            int[] eqRadioButtonList = null;
            int[] wowComboBoxList = null;
            if (DeviceName == Glossary.GetString(CodeId.DEVICE_WS320M))
            {
                // This mask has no PlayModeFile bit, so rbtFile is the only play-mode button
                // without a bit to pass the enable test.
                iffeItemStatus = ITEMSTATUS_WS320M_310M_300M;
                eqRadioButtonList = EQUALIZER_P1;
                wowComboBoxList = WOW_P1;
            }
            else if (DeviceName == Glossary.GetString(CodeId.DEVICE_WS331M))
            {
                iffeItemStatus = ITEMSTATUS_WS331M_321M_311M;
                eqRadioButtonList = EQUALIZER_P1;
                wowComboBoxList = WOW_P1;
            }

            // Play Mode
            SetControlEnabled(grpPlayMode, (int)SettingItem.PlayMode, iffeItemStatus);
            // Buttons are tested one by one only when the group itself passed. Each button's bit
            // comes from _PlayModeEnabledBit at the same index.
            if (grpPlayMode.Enabled)
            {
                SetControlEnabled(_rbtPlayModeGroup, _PlayModeEnabledBit, iffeItemStatus);
            }

            // Random Mode
            SetControlEnabled(grpRandomMode, (int)SettingItem.RandomMode, iffeItemStatus);

            // WOW
            SetControlEnabled(grpWOW, (int)SettingItem.WOW, iffeItemStatus);
            if (grpWOW.Enabled)
            {
                // The combo is filled only for an enabled group. The designer adds no items, so a
                // disabled group's combo stays empty.
                SetComboItems(cboWOW, wowComboBoxList);
            }

            // ENPHONY
            SetControlEnabled(grpEuphony, (int)SettingItem.ENPHONY, iffeItemStatus);

            // Equalizer
            SetControlEnabled(grpEqualizer, (int)SettingItem.Equalizer, iffeItemStatus);
            if (grpEqualizer.Enabled)
            {
                SetComboItems(cboEqualizer, eqRadioButtonList);
            }
        }

        #region 保存
        /// <summary>
        /// Copies the control state into the cached playback element, puts it back into the
        /// device's list and saves the device through the option manager. Returns true only when an
        /// element was loaded, base.WriteBackOptions succeeds and SetCfgDvDevice returns Return.OK.
        /// </summary>
        public override bool WriteBackOptions()
        {
            Hashtable hashtable;
            bool returnvalue = false;
            int selectedindex;

            if ((cacheDevice != null) && (_objCfgDvElmtMscPlayback != null))
            {
                if (base.WriteBackOptions())
                {
                    // Set for save data
                    SaveWOWSetting();

                    // A negative index means no button is checked, and the stored value is then
                    // left unchanged. Example: with Folder checked the index is 2, stored as
                    // uiPlayMode 2.
                    selectedindex = GetCheckedRadioButtonIndex(_rbtPlayModeGroup);
                    if (selectedindex >= 0)
                    {
                        _objCfgDvElmtMscPlayback.uiPlayMode = (uint)selectedindex;
                    }
                    selectedindex = GetCheckedRadioButtonIndex(_rbtRandomModeGroup);
                    if (selectedindex >= 0)
                    {
                        _objCfgDvElmtMscPlayback.uiRandomMode = (uint)selectedindex;
                    }

                    // Equalizer fields are copied only from an enabled group, matching
                    // LoadOptions, which fills the combo and bars only in that case.
                    if (grpEqualizer.Enabled)
                    {
                        selectedindex = cboEqualizer.SelectedIndex;
                        if (selectedindex >= 0)
                        {
                            _objCfgDvElmtMscPlayback.uiEqualizer = (uint)selectedindex;
                        }

                        // Levels are stored here as signed values in -10..10, without the byte
                        // conversion used for the device.
                        _objCfgDvElmtMscPlayback.iLevel60Hz = tkbEqualizer60Hz.Value;
                        _objCfgDvElmtMscPlayback.iLevel250Hz = tkbEqualizer250Hz.Value;
                        _objCfgDvElmtMscPlayback.iLevel1KHz = tkbEqualizer1kHz.Value;
                        _objCfgDvElmtMscPlayback.iLevel4KHz = tkbEqualizer4kHz.Value;
                        _objCfgDvElmtMscPlayback.iLevel12KHz = tkbEqualizer12kHz.Value;
                    }

                    // The three WOW values come from _WOWSettings, which SaveWOWSetting has just
                    // refreshed for the slot shown in cboWOW.
                    if (grpWOW.Enabled)
                    {
                        _objCfgDvElmtMscPlayback.uiWOWSRS3D = _WOWSettings[(int)OdiWowIndex.SRS3D];
                        _objCfgDvElmtMscPlayback.uiWOWTruBass = _WOWSettings[(int)OdiWowIndex.TruBASS];
                        _objCfgDvElmtMscPlayback.uiWOWFOCUS = _WOWSettings[(int)OdiWowIndex.FOCUS];
                    }

                    selectedindex = GetCheckedRadioButtonIndex(_rbtEuphonyGroup);
                    if (selectedindex > 0)
                    {
                        _objCfgDvElmtMscPlayback.uiEUPHONY = (uint)selectedindex;
                    }

                    // Save data
                    hashtable = cacheDevice.hstElementList;
                    // The element goes back under the key LoadOptions found, and the list is
                    // assigned back to the cached device before it is saved.
                    hashtable[_strHashtableKey] = _objCfgDvElmtMscPlayback;
                    cacheDevice.hstElementList = hashtable;
                    returnvalue = (this.CacheOptionManager.SetCfgDvDevice(cacheDevice) == Return.OK);
                }
            }
            return (returnvalue);
        }

        /// <summary>
        /// One WOW radio index per OdiWowIndex slot. The buttons show only the slot selected in
        /// cboWOW, so the other two values live only here.
        /// </summary>
        private uint[] _WOWSettings = new uint[3]; // SRS-3D/Tru BASS/Focusの値
        private void SaveWOWSetting()
        {
            // Save from GUI to memory
            int index = cboWOW.SelectedIndex;
            // Example: with slot 1 selected and Middle checked, this stores 2 at _WOWSettings[1].
            _WOWSettings[index] = (uint)GetCheckedRadioButtonIndex(_rbtWOWGroup);
        }

        private void SetCurrentWOWView()
        {
            // SRS-3D/Tru BASS/Focusに応じてラジオボタンを表示するがコンボ切り替えのSelectionChangedから呼ばれるため次行が必要
            int index = cboWOW.SelectedIndex;
            // The reverse of SaveWOWSetting: checks the button whose index is stored in the
            // selected slot.
            CheckedRadioButton(_rbtWOWGroup, _WOWSettings[index]);
        }
        #endregion

        #region 初期化・データロード
        /// <summary>
        /// Finds the playback element in the cached device, then fills each enabled group from it
        /// and clears the radio groups of disabled ones. _blnDataLoading stays true for the whole
        /// fill and is reset before base.LoadOptions runs.
        /// </summary>
        protected override void LoadOptions()
        {
            // Without a cached device nothing is loaded, and base.LoadOptions is not called
            // either.
            if (cacheDevice == null) return;

            _blnDataLoading = true;

            // Target WS320XML Data.
            foreach (DictionaryEntry basedWork in cacheDevice.hstElementList)
            {
                // The loop stops at the first CfgDvElmtMscPlayback, so any later ones in the list
                // are ignored.
                if (basedWork.Value is CfgDvElmtMscPlayback)
                {
                    _objCfgDvElmtMscPlayback = (CfgDvElmtMscPlayback)basedWork.Value;
                    _strHashtableKey = basedWork.Key.ToString();
                    break;
                }
            }

            if (_objCfgDvElmtMscPlayback != null)
            {
                // Play Mode
                if (grpPlayMode.Enabled)
                {
                    CheckedRadioButton(_rbtPlayModeGroup, (uint)_objCfgDvElmtMscPlayback.uiPlayMode);
                }
                else
                {
                    UnCheckedRadioButton(_rbtPlayModeGroup);
                }

                // Random Mode
                if (grpRandomMode.Enabled)
                {
                    CheckedRadioButton(_rbtRandomModeGroup, (uint)_objCfgDvElmtMscPlayback.uiRandomMode);
                }
                else
                {
                    UnCheckedRadioButton(_rbtRandomModeGroup);
                }

                if (grpEqualizer.Enabled)
                {
                    // EQUALIZER
                    SelectedComboBox(cboEqualizer, _objCfgDvElmtMscPlayback.uiEqualizer);
                    // TrackBar throws ArgumentOutOfRangeException for a value outside its range.
                    // Here the range is -10 to 10: Minimum -10 and the default Maximum of 10.
                    tkbEqualizer60Hz.Value = _objCfgDvElmtMscPlayback.iLevel60Hz;
                    tkbEqualizer250Hz.Value = _objCfgDvElmtMscPlayback.iLevel250Hz;
                    tkbEqualizer1kHz.Value = _objCfgDvElmtMscPlayback.iLevel1KHz;
                    tkbEqualizer4kHz.Value = _objCfgDvElmtMscPlayback.iLevel4KHz;
                    tkbEqualizer12kHz.Value = _objCfgDvElmtMscPlayback.iLevel12KHz;
                }

                if (grpWOW.Enabled)
                {
                    // WOW
                    SelectedComboBox(cboWOW, 0);
                    // cboWOW is set to slot 0 before the slots are filled, and SetCurrentWOWView
                    // then shows slot 0, so SRS3D is the WOW value visible after loading.
                    _WOWSettings[(int)OdiWowIndex.SRS3D] = _objCfgDvElmtMscPlayback.uiWOWSRS3D;
                    _WOWSettings[(int)OdiWowIndex.TruBASS] = _objCfgDvElmtMscPlayback.uiWOWTruBass;
                    _WOWSettings[(int)OdiWowIndex.FOCUS] = _objCfgDvElmtMscPlayback.uiWOWFOCUS;
                    SetCurrentWOWView();
                }

                if (grpEuphony.Enabled)
                {
                    // ENPHONY
                    CheckedRadioButton(_rbtEuphonyGroup, (uint)_objCfgDvElmtMscPlayback.uiEUPHONY);
                }
                else
                {
                    UnCheckedRadioButton(_rbtEuphonyGroup);
                }

            }
            else
            {
                // A missing element is only logged, and the controls keep whatever state they had.
                Log.Output(Log.LogType.Error, "DeviceConsumerMusicPlaybackDetailUC", "LoadOptions", string.Format("OptionManagerに/Device/{0}/ElementType=10のXML情報がない", this.DeviceName));
            }

            _blnDataLoading = false;
            base.LoadOptions();
        }
        #endregion

        #region Reset
        /// <summary>
        /// Resetを実行し、各デバイス情報に各デフォルト値を反映させます。
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="option"></param>
        public void ResetData(Device targetDevice, UpdateOption option)
        {
            // Applies the current device's defaults to the controls, sends them to the device,
            // then writes them into the cached options, in that order. targetDevice and option
            // pass to UpdateDataToDevice unchanged.
            object[] prmdefault = null;

            // デバイス毎のダイアログのデフォルトを使用する。
            if (DeviceName == Glossary.GetString(CodeId.DEVICE_WS320M))
            {
                prmdefault = DEFAULT_WS320M;
            }
            else if (DeviceName == Glossary.GetString(CodeId.DEVICE_WS331M))
            {
                prmdefault = DEFAULT_WS331M;
            }

            // デフォルト値を画面に適応させる。
            int point = 0;
            // point advances once per read, so the reads must follow the array layout exactly: 0
            // play mode, 1 random, 2 equalizer mode, 3 band level, 4 to 6 WOW slots. Example:
            // PlayMode.FOLDER converts to its numeric value and checks the button at that index.
            CheckedRadioButton(_rbtPlayModeGroup, Convert.ToUInt32(prmdefault[point++]));
            CheckedRadioButton(_rbtRandomModeGroup, Convert.ToUInt32(prmdefault[point++]));

            // イコライザー
            SelectedComboBox(cboEqualizer, Convert.ToUInt32(prmdefault[point++]));
            // This one level is applied to all five bands.
            int iEQDefault = Convert.ToInt32(prmdefault[point++]);
            for (int i = 0; i < _tkvEqualizerGroup.Length; i++)
            {
                _tkvEqualizerGroup[i].Value = iEQDefault;
            }

            // WOW
            cboWOW.SelectedIndex = 0;
            // cboWOW was moved to slot 0 first, so SetCurrentWOWView below shows the new SRS3D
            // default.
            _WOWSettings[(int)OdiWowIndex.SRS3D] = Convert.ToUInt32(prmdefault[point++]);
            _WOWSettings[(int)OdiWowIndex.TruBASS] = Convert.ToUInt32(prmdefault[point++]);
            _WOWSettings[(int)OdiWowIndex.FOCUS] = Convert.ToUInt32(prmdefault[point++]);
            SetCurrentWOWView();

            // UpdateDataToDevice begins with SaveWOWSetting, which reads the buttons
            // SetCurrentWOWView has just set, so slot 0 keeps its default.
            UpdateDataToDevice(targetDevice, option);
            WriteBackOptions();
        }

#endregion
        #region デバイスからの情報取得・更新
        /// <summary>
        /// Reads the device's current playback info, overwrites its fields from the controls and
        /// sends it back. Play mode, random mode and each WOW slot are changed only when the device
        /// does not report NOT_SUPPORTED. A null result from GetEnumFromValue leaves the device's
        /// value in place. If the info cannot be read, nothing is sent.
        /// </summary>
        internal void UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // Set for save data
            SaveWOWSetting();

            // The read takes its own critical section, which is released before the write below
            // takes a new one.
            MusicPlaybackInfo mpbInfo = GetDeviceInformation(targetDevice);
            if (mpbInfo == null)
            {
                return;
            }

            int selectedindex = -1;

            // Play Mode
            if (mpbInfo.musicPlayMode != PlayMode.NOT_SUPPORTED)
            {
                // The checked index goes to GetEnumFromValue as the enum's numeric value. Example:
                // index 2 becomes the PlayMode whose value is 2.
                selectedindex = GetCheckedRadioButtonIndex(_rbtPlayModeGroup);
                if (selectedindex >= 0)
                {
                    object convObj = GetEnumFromValue(typeof(PlayMode), (object)selectedindex);
                    if (convObj != null)
                    {
                        mpbInfo.musicPlayMode = (PlayMode)convObj;
                    }
                }
            }

            // Random Mode
            if (mpbInfo.randomMode != OnOffSetting.NOT_SUPPORTED)
            {
                selectedindex = GetCheckedRadioButtonIndex(_rbtRandomModeGroup);
                if (selectedindex >= 0)
                {
                    object convObj = GetEnumFromValue(typeof(OnOffSetting), (object)selectedindex);
                    if (convObj != null)
                    {
                        mpbInfo.randomMode = (OnOffSetting)convObj;
                    }
                }
            }

            // Equalizer
            selectedindex = cboEqualizer.SelectedIndex;
            // The equalizer mode is converted by index the same way, with no NOT_SUPPORTED check.
            if (selectedindex >= 0)
            {
                object convObj = GetEnumFromValue(typeof(EqualizerMode), (object)selectedindex);
                if (convObj != null)
                {
                    mpbInfo.equalizerMode = (EqualizerMode)convObj;
                }
            }

            // [Equalizer setting value]
            for (int i = 0; i < _tkvEqualizerGroup.Length; i++)
            {
                // Negative levels wrap in the byte cast: -3 becomes 253. LoadDataFromDevice casts
                // back through sbyte to get -3 again.
                mpbInfo.equalizerSettingList[i] = (byte)_tkvEqualizerGroup[i].Value;
            }

            // WOW
            if (mpbInfo.wowParamList[(int)OdiWowIndex.SRS3D] != WowParameter.NOT_SUPPORTED)
            {
                // Each WOW slot is converted from the stored radio index and sent only if the
                // device reports that slot as supported.
                object convObj = GetEnumFromValue(typeof(WowParameter), (int)_WOWSettings[(int)OdiWowIndex.SRS3D]);
                if (convObj != null)
                {
                    mpbInfo.wowParamList[(int)OdiWowIndex.SRS3D] = (WowParameter)convObj;
                }
            }
            if (mpbInfo.wowParamList[(int)OdiWowIndex.TruBASS] != WowParameter.NOT_SUPPORTED)
            {
                object convObj = GetEnumFromValue(typeof(WowParameter), (int)_WOWSettings[(int)OdiWowIndex.TruBASS]);
                if (convObj != null)
                {
                    mpbInfo.wowParamList[(int)OdiWowIndex.TruBASS] = (WowParameter)convObj;
                }
            }
            if (mpbInfo.wowParamList[(int)OdiWowIndex.FOCUS] != WowParameter.NOT_SUPPORTED)
            {
                object convObj = GetEnumFromValue(typeof(WowParameter), (int)_WOWSettings[(int)OdiWowIndex.FOCUS]);
                if (convObj != null)
                {
                    mpbInfo.wowParamList[(int)OdiWowIndex.FOCUS] = (WowParameter)convObj;
                }
            }

            // Euphony
            selectedindex = GetCheckedRadioButtonIndex(_rbtEuphonyGroup);
            // Euphony has no NOT_SUPPORTED check here. Any checked button index is converted and
            // sent.
            if (selectedindex >= 0)
            {
                object convObj = GetEnumFromValue(typeof(EuphonySetting), (int)selectedindex);
                if (convObj != null)
                {
                    mpbInfo.euphony = (EuphonySetting)convObj;
                }
            }

            Log.Output(Log.LogType.Info, "DeviceConsumerMusicPlaybackDetailUC", "UpdateDataToDevice", "Music - Playback情報をデバイスへ設定する");
            ResultCode rc = ResultCode.SUCCESS;
            // The device call runs only while the critical section is held. If it can't be taken,
            // the result is ERR_DEV_NOT_OPENED and nothing is sent.
            using (AutoCriticalSection asc = new AutoCriticalSection(targetDevice, DeviceObjectKind.SYSTEM_INFO))
            {
                if (asc.IsEnable())
                {
                    rc = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetMusicPlaybackInfo(mpbInfo, option);
                }
                else
                {
                    rc = ResultCode.ERR_DEV_NOT_OPENED;
                }
            }

            // A failure is only logged, and the caller gets no result.
            if (rc != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Debug, "DeviceConsumerMusicPlaybackDetailUC", "UpdateDataToDevice", "Music - Playback情報の設定に失敗");
            }
        }

        /// <summary>
        /// Fills the controls from the device's playback info, then saves them to the cached
        /// options through WriteBackOptions. Unlike LoadOptions, it checks a group's Enabled state
        /// only for Euphony and does not set _blnDataLoading.
        /// </summary>
        public void LoadDataFromDevice(Device targetDevice)
        {
            MusicPlaybackInfo mpbInfo = GetDeviceInformation(targetDevice);

            if (mpbInfo == null)
            {
                return;
            }

            // Play Mode
            CheckedRadioButton(_rbtPlayModeGroup, Convert.ToUInt32(mpbInfo.musicPlayMode));

            // Random Mode
            CheckedRadioButton(_rbtRandomModeGroup, Convert.ToUInt32(mpbInfo.randomMode));

            // Equalizer
            SelectedComboBox(cboEqualizer, Convert.ToUInt32(mpbInfo.equalizerMode));
            // [Equalizer setting value]
            for (int i = 0; i < _tkvEqualizerGroup.Length; i++)
            {
                // The device keeps levels as bytes, and the cast through sbyte restores the sign.
                // Example: 251 becomes -5. A value outside -10..10 after the cast makes the track
                // bar throw.
                sbyte val = (sbyte)mpbInfo.equalizerSettingList[i];
                _tkvEqualizerGroup[i].Value = (int)val;
            }
            
            // WOW
            _WOWSettings[(int)OdiWowIndex.SRS3D] = Convert.ToUInt32(mpbInfo.wowParamList[(int)OdiWowIndex.SRS3D]);
            _WOWSettings[(int)OdiWowIndex.TruBASS] = Convert.ToUInt32(mpbInfo.wowParamList[(int)OdiWowIndex.TruBASS]);
            _WOWSettings[(int)OdiWowIndex.FOCUS] = Convert.ToUInt32(mpbInfo.wowParamList[(int)OdiWowIndex.FOCUS]);
            // Shows whichever slot cboWOW currently selects, which is not reset to slot 0 here.
            SetCurrentWOWView();

            // Euphony
            if (grpEuphony.Enabled)
            {
                CheckedRadioButton(_rbtEuphonyGroup, Convert.ToUInt32(mpbInfo.euphony));
            }

            // This saves only if LoadOptions found an element earlier, because WriteBackOptions
            // needs that element.
            WriteBackOptions();
        }

        /// <summary>
        /// Returns null when the critical section can't be taken or any link from odiDev down to
        /// classicSystemInfo is null. A non-success result from GetMusicPlaybackInfo is logged, and
        /// mpbInfo is still returned as the out argument left it.
        /// </summary>
        private MusicPlaybackInfo GetDeviceInformation(Device targetDevice)
        {
            using (AutoCriticalSection asc = new AutoCriticalSection(targetDevice, DeviceObjectKind.SYSTEM_INFO))
            {
                if (!asc.IsEnable())
                {
                    return null;
                }

                // Each link is checked before the next one is dereferenced, so a partly built
                // device object yields null instead of an exception.
                if (null == targetDevice.storageDev.odiDev)
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, "DeviceConsumerMusicPlaybackDetailUC", "GetDeviceInformation", "Music - Playback情報をデバイスから取得する");
                MusicPlaybackInfo mpbInfo;
                ResultCode rc = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetMusicPlaybackInfo(out mpbInfo);
                if (rc != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceConsumerMusicPlaybackDetailUC", "GetDeviceInformation", "Music - Playback情報の取得に失敗");
                }

                return mpbInfo;
            }
        }

#endregion

        #region イベント
        // WOW項目初期化時、ComboBoxのEnterイベントにて修正
        private void cboWOW_Enter(object sender, EventArgs e)
        {
            // 選択肢変更前に値を格納
            SaveWOWSetting();
        }

        // WOW項目初期化時、変更時のイベント
        private void cboWOW_SelectedIndexChanged(object sender, EventArgs e)
        {
            _blnDataLoading = true; // 選択しただけでApplyしてしまうと、次に選んだ時のSaveWOWSettingで書き換わってしまう
            SetCurrentWOWView();
            _blnDataLoading = false;
        }

        // EQUALIZER_EX以外の時は、バーを機能停止状態とする
        private void cboEqualizer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 4 enables the five bars. Every other index, including -1 when nothing is
            // selected, disables them.
            int selectedIndex = ((ComboBox)sender).SelectedIndex;
            bool selectedMode = false;

            if (selectedIndex == 4)
            {
                selectedMode = true;
            }

            for (int i = 0; i < _tkvEqualizerGroup.Length; i++)
            {
                _tkvEqualizerGroup[i].Enabled = selectedMode; // false時、PageUp,Downを機能させない
            }

            ApplySetting(); // [保存確認対応] ロード実行時にON
        }

        // [WOW回避対応] WS320仕様確認前に手動で合わせ込み
        private void CheckArbite_WOW_V2(object sender, EventArgs e)
        {
            // CheckedChanged also fires for the button being unchecked. Only the button becoming
            // checked acts.
            if (((RadioButton)sender).Checked)
            {
                String strHashtableKey = String.Empty;
                CfgDvElmtPlayback objCfgDvElmtPlayback = null;

                // Target WS320XML Data.
                foreach (DictionaryEntry basedWork in cacheDevice.hstElementList)
                {
                    // Looks for the first CfgDvElmtPlayback, a different element from the music
                    // playback one this page edits.
                    if (basedWork.Value is CfgDvElmtPlayback)
                    {
                        objCfgDvElmtPlayback = (CfgDvElmtPlayback)basedWork.Value;
                        strHashtableKey = basedWork.Key.ToString();
                        break;
                    }
                }

                if (objCfgDvElmtPlayback != null)
                {
                    // Speed mode is forced to OFF unless the element marks it NOT_SUPPORTED, which
                    // is left as it is.
                    if (objCfgDvElmtPlayback.uiSpeedMode != (uint)SpeedDial.SpeedDialType.NOT_SUPPORTED)
                    {
                        objCfgDvElmtPlayback.uiSpeedMode = (uint)SpeedDial.SpeedDialType.OFF;
                    }

                    // Save data
                    Hashtable hashtable = cacheDevice.hstElementList;
                    // Only the cached device's list is updated here. It reaches the option manager
                    // when WriteBackOptions later saves cacheDevice.
                    hashtable[strHashtableKey] = objCfgDvElmtPlayback;
                    cacheDevice.hstElementList = hashtable;
                }
            }
        }
        #endregion
    }
}
