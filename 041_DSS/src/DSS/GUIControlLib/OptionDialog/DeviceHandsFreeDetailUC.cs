/*
 * Presents and edits a recorder's hands-free foot pedal settings inside the device settings
 * dialog. It moves one HandsFreeWndData object, handsFreeData, between the parent
 * DeviceSettingUC's DeviceInfoManager, the option manager cache, the on-screen controls and the
 * device. LoadOptions and LoadDataFromDevice fill handsFreeData and push it to the controls
 * through LoadDeviceInfoData. WriteBackOptions and the two update paths read the controls back,
 * either through WriteDeviceInfoData or directly. Pedal combo boxes hold localized text, which
 * FootPedalFunctionString tables turn into FunctionID values for the current operation and press
 * mode, while device-specific getters, setters and layouts are picked by comparing DeviceName with
 * glossary strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using Accessor = DSS.GUIResourceLib.Accessor;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;

using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Administrative Settings - HandsFreeを行うためのUserControl
    /// </summary>
    public class DeviceHandsFreeDetailUC : DSS.GUIControlLib.OptionDialog.SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// for comboBoxString
        /// </summary>

        private class FootPedalFunctionString
        {
            /// <summary>
            /// Localized text shown in a pedal combo box. GetFootSwitchFunctionFromComboViewString
            /// compares it with string.CompareTo against the selected item, so it has to be the
            /// same glossary text that the _str arrays put into the combos, or the selection cannot
            /// be translated.
            /// </summary>
            private string comboString = "";

            /// <summary>
            /// The BOOKMARK_STAMP initializer is replaced in every case by the function argument of
            /// the constructor.
            /// </summary>
            private DSS.DeviceOperation.FunctionID footPedalID = DSS.DeviceOperation.FunctionID.BOOKMARK_STAMP;

            /// <summary>
            /// OptionManagement pedal value paired with the same entry. The text and ID lookups in
            /// this control read only the other two fields; this one is exposed through
            /// cacheHandsFreePedal.
            /// </summary>
            private OptionManagement.DeviceHandsFreeREWPedal cachePedal; 

            /// <summary>
            /// Captures the display text, the device FunctionID and the OptionManagement value of
            /// one selectable pedal function. The class is private, so the four tables built in
            /// InitializeDeviceHandsFreeDetailUC hold all of its instances.
            /// </summary>
            public FootPedalFunctionString(string comboStr, DSS.DeviceOperation.FunctionID function,OptionManagement.DeviceHandsFreeREWPedal cachePedalValue)
            {
                this.comboString = comboStr;
                /// <summary>
                /// FootSwitch(デバイス側に設定する)ペダルID
                /// </summary>
                this.footPedalID = function;
                cachePedal = cachePedalValue;
            }

            /// <summary>
            /// コンボボックスに表示する文字列
            /// </summary>
            public string comboVeiwString
            {
                get
                {
                    return this.comboString;
                }
            }
            /// <summary>
            /// デバイス側に設定するペダル値
            /// </summary>
            public DSS.DeviceOperation.FunctionID footPedalFunctionID
            {
                get
                {
                    return this.footPedalID;
                }
            }

            /// <summary>
            /// Read-only access to the OptionManagement value given at construction.
            /// </summary>
            public OptionManagement.DeviceHandsFreeREWPedal cacheHandsFreePedal
            {
                get
                {
                    return cachePedal;
                }
            }
        }

        /// <summary>
        /// for private fields
        /// </summary>


        private OptionManagement.CfgDvElmtAdmHandsFree cacheDeviceAdminHandsFree;//前回のデバイスのOptionManagementのHandsFreeデータ

        /// <summary>
        /// Hashtable key under which GetSelectModelFromOptionManager found the hands-free element.
        /// It is set in the same loop step as cacheDeviceAdminHandsFree, so whenever that element
        /// is non-null this key is the one WriteBackOptions writes it back under.
        /// </summary>
        private string casheElementKey;

        /// <summary>
        /// OptionManagerData
        /// </summary>
        private DeviceInformationManager.HandsFreeWndData handsFreeData;

        /// <summary>
        /// ペダルの区分{REW、LISTEN、FF}用ComboBox
        /// </summary>
        private enum ComboBoxType
        {
            /// <summary>
            /// Rew is 1, so by implicit increment Listen is 2 and Ff is 3.
            /// </summary>
            Rew = 1,
            Listen,
            Ff
        }

        /// <summary>
        /// 表示用文字列変数
        /// </summary>
        private string[] _strDictationContinuousPress;

        /// <summary>
        /// The arrays without the DS7000 suffix are read only by the SetFootPedalComboBoxForDS5000
        /// methods. Each of them is a prefix of the matching FootPedalFunctionString table, so
        /// every string they offer can be translated back to a FunctionID.
        /// </summary>
        private string[] _strDictationShortPress;

        /// <summary>
        /// Defaults in the fill methods pick items by array index, so reordering or inserting
        /// entries here changes which function each pedal starts with.
        /// </summary>
        private string[] _strTranscriptionContinuousPress;

        /// <summary>
        /// For example, index 2 here is JUMP, which the DS_5000 transcription short-press layout
        /// gives to the FF pedal by default.
        /// </summary>
        private string[] _strTranscriptionShortPress;

        /// <summary>
        /// 表示用文字列変数
        /// </summary>
        private string[] _strDictationContinuousPressDS7000;

        /// <summary>
        /// DS7000-suffixed arrays serve the DS_7000, DS_9000, DS_9100, DS_9500 and DS_3500 names
        /// directly and DS_5500LP through the DS5500 fill methods, which call the DS7000 ones.
        /// </summary>
        private string[] _strDictationShortPressDS7000;

        /// <summary>
        /// Five entries; index 4, REALTIME_TRANSCRIPTION, is the TOP default for the EUROPE
        /// destination and the CENTER default elsewhere.
        /// </summary>
        private string[] _strTranscriptionContinuousPressDS7000;

        /// <summary>
        /// Five entries; the same index-4 rule as the continuous array applies, while JUMP at index
        /// 2 starts on the FF pedal.
        /// </summary>
        private string[] _strTranscriptionShortPressDS7000;

        /// <summary>
        /// 文字列⇒デバイスロジック用ID
        /// </summary>
        private FootPedalFunctionString[] dictationContinuousList;

        /// <summary>
        /// GetNowFootPedalFunctionString chooses one of the four tables from the Dictation radio
        /// button and the press mode. Within each table the FunctionID values are distinct, so
        /// turning an ID back into text finds at most one entry.
        /// </summary>
        private FootPedalFunctionString[] dictationShortList;

        /// <summary>
        /// Transcription tables map the JUMP text to RETURN_STEP_BY_STEP, whereas the dictation
        /// short table maps the same JUMP text to REW, so one on-screen word yields different
        /// device IDs depending on the operation.
        /// </summary>
        private FootPedalFunctionString[] transcriptionContinuousList;

        /// <summary>
        /// Five entries; its first four match _strTranscriptionShortPress and all five match
        /// _strTranscriptionShortPressDS7000.
        /// </summary>
        private FootPedalFunctionString[] transcriptionShortList;

        /// <summary>
        /// ボタンポジション
        /// </summary>
        private Point leftComboBoxPoint;
        /// <summary>
        /// Starts as cboREWPedal's designer location (384, 200); with the AURAFLEX layout LISTEN is
        /// moved here.
        /// </summary>
        private Point rightComboBoxPoint;
        /// <summary>
        /// Taken from cboTempTopPedal at (208, 120). That combo stays hidden and its location is
        /// read only here, so this spot can receive FF in the AURAFLEX layout.
        /// </summary>
        private Point topComboBoxPoint;
        /// <summary>
        /// Starts as cboLISTENPedal's designer location (208, 288), where the
        /// SIMPLE_FOOT_CONTROLLER layout puts LISTEN.
        /// </summary>
        private Point bottomComboBoxPoint;

        /// <summary>
        /// 機種用仕向地情報
        /// </summary>
        private DSS.DeviceOperation.Country deviceDestination;

        /// <summary>
        /// InitializeComponent has to run first, because InitializeDeviceHandsFreeDetailUC reads
        /// the designer locations of the pedal combos into the four Point fields and those controls
        /// do not exist before it.
        /// </summary>
        public DeviceHandsFreeDetailUC()
            : base()
        {
            InitializeComponent();
            InitializeDeviceHandsFreeDetailUC();
        }

        /// <summary>
        /// フットペダルの変数初期化
        /// </summary>
        private void InitializeDeviceHandsFreeDetailUC()
        {
            // Every display string is fetched from Glossary once, at construction, so the combos
            // keep the language active at that moment. The _str arrays and the
            // FootPedalFunctionString tables must use the same keys, since later lookups compare
            // the resulting text and not the key.
            _strDictationContinuousPress = new string[] {
                Glossary.GetString(Constant.dictionaryKeyNameEnum.REC), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.INDEX),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.FF),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP)
                                                        };

            // Short press offers PLAY_STOP and PAUSE in place of REC. Its defaults use indexes 0,
            // 2 and 3, that is PLAY_STOP, INDEX and FF.
            _strDictationShortPress = new string[] {
                Glossary.GetString(Constant.dictionaryKeyNameEnum.PLAY_STOP), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.PAUSE),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.INDEX),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.FF),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP)
                                                        };

            // Index 2, RETURN_STEP_BY_STEP, is the FF pedal default in the DS_5000 transcription
            // continuous layout.
            _strTranscriptionContinuousPress = new string[] {
                Glossary.GetString(Constant.dictionaryKeyNameEnum.REC), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.PAUSE), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.RETURN_STEP_BY_STEP),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP)
                                                        };

            // Four entries; PLAY_STOP, PAUSE and JUMP start on REW, LISTEN and FF respectively.
            _strTranscriptionShortPress = new string[] {
                Glossary.GetString(Constant.dictionaryKeyNameEnum.PLAY_STOP), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.PAUSE), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.JUMP),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP)
                                                        };
            /// <summary>
            /// DS7000用(仕様変更によりDictationでSTOPを設定できるようになる）
            /// </summary>
            _strDictationContinuousPressDS7000 = new string[] {
                Glossary.GetString(Constant.dictionaryKeyNameEnum.REC), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.INDEX),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.FF),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.REW),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.FILE_PLAYER),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.VOICE_COMMAND),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.REALTIME_TRANSCRIPTION),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.INSTANT_SEARCH),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.COMMAND_ONOFF)
                                                        };

            // Ten entries; index 6 is FILE_PLAYER and index 9 is COMMAND_ONOFF, the TOP pedal
            // defaults outside and inside the EUROPE destination.
            _strDictationShortPressDS7000 = new string[] {
                Glossary.GetString(Constant.dictionaryKeyNameEnum.PLAY_STOP),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.PAUSE),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.INDEX),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.FF),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.JUMP), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.FILE_PLAYER), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.REALTIME_TRANSCRIPTION), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.INSTANT_SEARCH), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.COMMAND_ONOFF)
                                                        };

            // Adds REALTIME_TRANSCRIPTION as a fifth entry to the four DS_5000 transcription
            // continuous strings.
            _strTranscriptionContinuousPressDS7000 = new string[] {
                Glossary.GetString(Constant.dictionaryKeyNameEnum.REC), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.PAUSE), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.RETURN_STEP_BY_STEP),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.REALTIME_TRANSCRIPTION)
                                                        };
            // Same five-entry shape as the continuous DS7000 transcription array, with JUMP at
            // index 2 and REALTIME_TRANSCRIPTION at index 4.
            _strTranscriptionShortPressDS7000 = new string[] {
                Glossary.GetString(Constant.dictionaryKeyNameEnum.PLAY_STOP),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.PAUSE), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.JUMP),
                Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP), 
                Glossary.GetString(Constant.dictionaryKeyNameEnum.REALTIME_TRANSCRIPTION)    
                                                        };

            /// <summary>
            /// FootSwitchのスイッチで表示する文字列とDeviceに設定する文字列の初期化
            /// </summary>
            dictationContinuousList = new FootPedalFunctionString[]{
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.REC),
                    DSS.DeviceOperation.FunctionID.REC,
                    OptionManagement.DeviceHandsFreeREWPedal.REC),

                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.INDEX),
                    DSS.DeviceOperation.FunctionID.INDEX,
                    OptionManagement.DeviceHandsFreeREWPedal.INDEX),
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.FF),
                    DSS.DeviceOperation.FunctionID.FF,
                    OptionManagement.DeviceHandsFreeREWPedal.FF),  

                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP),
                    DSS.DeviceOperation.FunctionID.BOOKMARK_STAMP,
                    OptionManagement.DeviceHandsFreeREWPedal.BOOKMARK_STAMP),  

                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.REW),
                    DSS.DeviceOperation.FunctionID.REW,
                    OptionManagement.DeviceHandsFreeREWPedal.REW),    

                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.FILE_PLAYER),
                    DSS.DeviceOperation.FunctionID.FILE_PLAYER,
                    OptionManagement.DeviceHandsFreeREWPedal.FILE_PLAYER),    
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.VOICE_COMMAND),
                    DSS.DeviceOperation.FunctionID.VOICE_COMMAND,
                    OptionManagement.DeviceHandsFreeREWPedal.VOICE_COMMAND),    
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.REALTIME_TRANSCRIPTION),
                    DSS.DeviceOperation.FunctionID.REALTIME_TRANSCRIPTION,
                    OptionManagement.DeviceHandsFreeREWPedal.TIMER_WRITING),
                
                 new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.INSTANT_SEARCH),
                    DSS.DeviceOperation.FunctionID.INSTANT_SEARCH,
                    OptionManagement.DeviceHandsFreeREWPedal.INSTANT_SEARCH),    
                
                 new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.COMMAND_ONOFF),
                    DSS.DeviceOperation.FunctionID.QUALITY_INDICATOR,
                    OptionManagement.DeviceHandsFreeREWPedal.QUALITY_INDICATOR),     
            };

            // The visible word and the device ID differ in several places: PLAY_STOP text maps to
            // REW_DISC, JUMP to REW and, as in the continuous table, COMMAND_ONOFF to
            // QUALITY_INDICATOR. REALTIME_TRANSCRIPTION is paired with TIMER_WRITING on the
            // OptionManagement side. Write-back goes through this table, not through the glossary
            // key.
            dictationShortList = new FootPedalFunctionString[]{
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.PLAY_STOP),
                    DSS.DeviceOperation.FunctionID.REW_DISC,
                    OptionManagement.DeviceHandsFreeREWPedal.REW_DISC),
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.PAUSE),
                    DSS.DeviceOperation.FunctionID.PAUSE,
                    OptionManagement.DeviceHandsFreeREWPedal.PAUSE),
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.INDEX),
                    DSS.DeviceOperation.FunctionID.INDEX,
                    OptionManagement.DeviceHandsFreeREWPedal.INDEX),
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.FF),
                    DSS.DeviceOperation.FunctionID.FF,
                    OptionManagement.DeviceHandsFreeREWPedal.FF),  

                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP),
                    DSS.DeviceOperation.FunctionID.BOOKMARK_STAMP,
                    OptionManagement.DeviceHandsFreeREWPedal.BOOKMARK_STAMP), 
                
                 new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.JUMP),
                    DSS.DeviceOperation.FunctionID.REW,
                    OptionManagement.DeviceHandsFreeREWPedal.REW), 
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.FILE_PLAYER),
                    DSS.DeviceOperation.FunctionID.FILE_PLAYER,
                    OptionManagement.DeviceHandsFreeREWPedal.FILE_PLAYER),    

                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.REALTIME_TRANSCRIPTION),
                    DSS.DeviceOperation.FunctionID.REALTIME_TRANSCRIPTION,
                    OptionManagement.DeviceHandsFreeREWPedal.TIMER_WRITING),

                 new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.INSTANT_SEARCH),
                    DSS.DeviceOperation.FunctionID.INSTANT_SEARCH,
                    OptionManagement.DeviceHandsFreeREWPedal.INSTANT_SEARCH),    

                 new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.COMMAND_ONOFF),
                    DSS.DeviceOperation.FunctionID.QUALITY_INDICATOR,
                    OptionManagement.DeviceHandsFreeREWPedal.QUALITY_INDICATOR),     
            };

            // Five entries matching _strTranscriptionContinuousPressDS7000 in order; the four
            // DS_5000 strings are its first four, so both device groups translate through the same
            // table.
            transcriptionContinuousList = new FootPedalFunctionString[]{
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.REC),
                    DSS.DeviceOperation.FunctionID.REC,
                    OptionManagement.DeviceHandsFreeREWPedal.REC),
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.PAUSE),
                    DSS.DeviceOperation.FunctionID.PAUSE,
                    OptionManagement.DeviceHandsFreeREWPedal.PAUSE),
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.RETURN_STEP_BY_STEP),
                    DSS.DeviceOperation.FunctionID.RETURN_STEP_BY_STEP,
                    OptionManagement.DeviceHandsFreeREWPedal.RETURN_STEP_BY_STEP),

                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP),
                    DSS.DeviceOperation.FunctionID.BOOKMARK_STAMP,
                    OptionManagement.DeviceHandsFreeREWPedal.BOOKMARK_STAMP),  
                
                 new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.REALTIME_TRANSCRIPTION),
                    DSS.DeviceOperation.FunctionID.REALTIME_TRANSCRIPTION,
                    OptionManagement.DeviceHandsFreeREWPedal.TIMER_WRITING),                
            };

            // PLAY_STOP text maps to REW_DISC as in the dictation short table, but JUMP here maps
            // to RETURN_STEP_BY_STEP.
            transcriptionShortList = new FootPedalFunctionString[]{
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.PLAY_STOP),
                    DSS.DeviceOperation.FunctionID.REW_DISC,
                    OptionManagement.DeviceHandsFreeREWPedal.REW_DISC),
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.PAUSE),
                    DSS.DeviceOperation.FunctionID.PAUSE,
                    OptionManagement.DeviceHandsFreeREWPedal.PAUSE),

                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.JUMP),
                    DSS.DeviceOperation.FunctionID.RETURN_STEP_BY_STEP,
                    OptionManagement.DeviceHandsFreeREWPedal.RETURN_STEP_BY_STEP),
                
                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP),
                    DSS.DeviceOperation.FunctionID.BOOKMARK_STAMP,
                    OptionManagement.DeviceHandsFreeREWPedal.BOOKMARK_STAMP),    

                new FootPedalFunctionString( 
                    Glossary.GetString(Constant.dictionaryKeyNameEnum.REALTIME_TRANSCRIPTION),
                    DSS.DeviceOperation.FunctionID.REALTIME_TRANSCRIPTION,
                    OptionManagement.DeviceHandsFreeREWPedal.TIMER_WRITING),                
            };


            //ペダルボタンの位置情報を保持しておく。(RS27,RS28は特殊なので)
            leftComboBoxPoint = new Point(cboFFPedal.Location.X, cboFFPedal.Location.Y);
            // The points copy the controls' current Location right after InitializeComponent, so
            // they hold designer positions. SetFootSwitchImage later moves the REW, LISTEN and FF
            // combos among these spots, and because the points never change, switching controllers
            // can restore any arrangement.
            rightComboBoxPoint = new Point(cboREWPedal.Location.X, cboREWPedal.Location.Y); 
            // The TOP spot comes from the template combo rather than from cboTOPPedal, though both
            // sit at (208, 120) in the designer.
            topComboBoxPoint = new Point(cboTempTopPedal.Location.X, cboTempTopPedal.Location.Y);
            bottomComboBoxPoint = new Point(cboLISTENPedal.Location.X, cboLISTENPedal.Location.Y);

        }

        /// <summary>
        /// Rebuilds every caption and both selector combos, hides or shows the microphone area, and
        /// refills the pedal combos. It is reached through SetEachProfileSettings and keeps
        /// _blnDataLoading true throughout, so the handlers fired by its own selection changes run
        /// while that flag is set.
        /// </summary>
        private void SetControls()
        {
            _blnDataLoading = true;

            /// <summary>
            /// HandsFree領域設定
            /// </summary>
            grpHandsFreeSetting.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.HANDS_FREE_SETTING);
			// Captions are assigned here rather than in the designer, replacing the placeholder
			// texts that begin with an underscore.
			lblHandsFree.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.DESCRIPTION_HANDSFREE);

            /// <summary>
            /// 操作選択領域設定
            /// </summary>
            grpSelect.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.SELECT_OPERATION);
            lblSelect.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.DESCRIPTION_HANDSFREE_SELECT);
            rbtDictation.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.DICTATION);
            rbtTranscription.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.TRANSCRIPTION);
			
            /// <summary>
            /// FootPedal領域設定
            /// </summary>
            grpFootPedal.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.SETTING_FOOT_PEDAL);
            lblFootRedal.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.DESCRIPTION_FOOT);
            lblPedalOperation.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.LBL_FOOTPEDAL);
            lblSampleScreen.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.LBL_SAMPLE);

            /// <summary>
            /// ペダルオペレーションComboBox設定
            /// </summary>
            cboPedalOperation.Items.Clear();
            // Item order is relied on: index 0 is CONTINUOUS_PRESS and index 1 is SHORT_PRESS,
            // matching the indexes LoadDeviceInfoData picks for FOOT_MODE_CONT and
            // FOOT_MODE_SHORT. Selecting index 0 after Clear raises SelectedIndexChanged, which
            // refills the pedals once here.
            cboPedalOperation.Items.Add(Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS));
            cboPedalOperation.Items.Add(Glossary.GetString(Constant.dictionaryKeyNameEnum.SHORT_PRESS));

            /// <summary>
            /// 初期値は"連続"
            /// </summary>
            cboPedalOperation.SelectedIndex = 0;

            /// <summary>
            /// ペダル選択ComboBox設定
            /// </summary>
            cboDeviceName.Items.Clear();

            // Order BUILT_IN_FOOT_CONTROLLER, AURAFLEX, SIMPLE_FOOT_CONTROLLER gives indexes 0, 1
            // and 2. LoadDeviceInfoData maps these from RS31, RS28 and RS27, while
            // WriteDeviceInfoData maps back by text. Selecting index 0 raises
            // cboDeviceName_SelectedIndexChanged, which sets the picture, positions and
            // visibility.
            cboDeviceName.Items.Add( Glossary.GetString(Constant.dictionaryKeyNameEnum.BUILT_IN_FOOT_CONTROLLER));
            cboDeviceName.Items.Add( Glossary.GetString(Constant.dictionaryKeyNameEnum.AURAFLEX));
            cboDeviceName.Items.Add( Glossary.GetString(Constant.dictionaryKeyNameEnum.SIMPLE_FOOT_CONTROLLER));
            /// <summary>
            /// 初期値RS31(4ペダル)
            /// </summary>
            cboDeviceName.SelectedIndex = 0;


            /// <summary>
            /// Microphone Mode検索
            /// </summary>
            if (DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000) ||
                DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100) ||
                DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
            {
                /// <summary>
                /// Microphone Modeのタイトル設定
                /// </summary>
                grpMicrophoneMode.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.MICROPHONEMODE);

                // Only the DS_9000, DS_9100 and DS_9500 names keep the microphone group and get
                // its captions.
                chkEnableMicroPhoneMode.Text = Glossary.GetString(Constant.dictionaryKeyNameEnum.MICROPHONE_ON_OFF);
            }
            else
            {
                // Any other device name hides the microphone group and shows the descriptive
                // label. Top of grpSelect is then set to the absolute value 80, not to an offset
                // from its designer top of 20.
                grpMicrophoneMode.Visible = false;
                lblHandsFree.Visible = true;
                /// <summary>
                /// Microphoneエリアが消えたので、上から14ピクセル詰める
                /// </summary>
                grpSelect.Top = 94 - 14;
            }

            /// <summary>
            /// 機種用仕向地情報の取得
            /// </summary>
            GetDeviceDestination();

            /// <summary>
            /// ペダルオペレーションComboBoxに入れる値を切り替える
            /// 初期値は"連続"
            /// </summary>
            SetFootPedalComboBox();

            // Applied only when the parent's runtime type is exactly DeviceSettingUC; the GetType
            // comparison means a subclass parent skips it, and the same test guards every parent
            // access in this control.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;
                grpHandsFreeSetting.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
            }

            // Called after all items and selections exist, with the whole Controls collection of
            // this control.
            AddLockCheckedEvent(Controls);

            _blnDataLoading = false;
        }

        /// <summary>
        /// オプションファイル書込
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            MethodBase MyMethod = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, MyMethod, "Method Invoked.");

            // A false result from the base check stops the method before handsFreeData, the
            // DeviceInfoManager or the option cache are touched.
            if( !base.WriteBackOptions() )
            {
                return false;
            }

            // Without a DeviceSettingUC parent nothing is stored and the method still reports
            // true.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;

                // Copies the current control values into handsFreeData before it is handed to a
                // DeviceInfoManager setter. While handsFreeData is still null, the copy does
                // nothing and the setter receives null.
                WriteDeviceInfoData(ref this.handsFreeData);
                // Setter chosen by device name; any name not listed, DS_5000 included, falls
                // through to SetDS5000HandsFreeSetting.
                if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_7000))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS7000HandsFreeSetting(this.handsFreeData);
                }
                else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_3500))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS3500HandsFreeSetting(this.handsFreeData);
                }
                else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5500LP))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS5500HandsFreeSetting(this.handsFreeData);
                }
                else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS9100HandsFreeSetting(this.handsFreeData);
                }
                else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS9000HandsFreeSetting(this.handsFreeData);
                }
                else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS9500HandsFreeSetting(this.handsFreeData);
                }
                else
                {
                    deviceSettingUC.DeviceInfoManager.SetDS5000HandsFreeSetting(this.handsFreeData);
                }

                // Outside the customization tool the option manager is updated as well, and the
                // result reflects SetCfgDvDevice: false when cacheDevice or CacheOptionManager is
                // null, or when the call does not return RET_OK.
                if (!deviceSettingUC.IsDeviceCustomizationTool)
                {
                    bool blnReturn = false;

                    if (cacheDevice != null)
                    {
                        //オプションマネージャにキャッシュしていたオブジェクトに値を設定
                        if (cacheDeviceAdminHandsFree != null)
                        {
                            // Only the foot pedal model is copied into the cached element, as the
                            // numeric value of the enum cast to uint; the pedal functions
                            // themselves are not stored there.
                            cacheDeviceAdminHandsFree.uiHandsFreeSetModel = (uint)this.handsFreeData.footPedalModelSetting;

                            //Hashtableに設定
                            Hashtable targetList = cacheDevice.hstElementList;
                            // The element goes back under the key recorded when it was found, and
                            // the table is then assigned back through hstElementList.
                            targetList[casheElementKey] = cacheDeviceAdminHandsFree;
                            cacheDevice.hstElementList = targetList;

                        }

                        if (CacheOptionManager != null)
                        {
                            blnReturn = (((OptionManagement.IOptionManager)CacheOptionManager).SetCfgDvDevice(cacheDevice) == OptionManagement.Return.RET_OK) ? true : false;
                        }
                    }
                    return blnReturn;
                }
            }

            // Reached on the customization tool path and when the parent is not a DeviceSettingUC.
            return true;

        }

        /// <summary>
        /// A profile switch rebuilds the whole screen, captions included, through SetControls.
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// HandsFreeオプションをLoadする
        /// </summary>
        protected override void LoadOptions()
        {
            MethodBase MyMethod = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, MyMethod, "Method Invoked.");

            try
            {
                // The flag stays raised for the whole load, so the control changes made by
                // LoadDeviceInfoData happen while it is set.
                _blnDataLoading = true;

                if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;

                    //HandsFree領域設定値の取得
                    if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5500LP))
                    {
                        // Getter chosen by DeviceName; names outside the six listed fall back to
                        // GetDS5000HandsFreeSetting, the same fallback WriteBackOptions uses for
                        // its setter.
                        deviceSettingUC.DeviceInfoManager.GetDS5500HandsFreeSetting(out handsFreeData);
                    }
                    else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_7000))
                    {
                        deviceSettingUC.DeviceInfoManager.GetDS7000HandsFreeSetting(out handsFreeData);
                    }
                    else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000))
                    {
                        deviceSettingUC.DeviceInfoManager.GetDS9000HandsFreeSetting(out handsFreeData);
                    }
                    else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100))
                    {
                        deviceSettingUC.DeviceInfoManager.GetDS9100HandsFreeSetting(out handsFreeData);
                    }
                    else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
                    {
                        deviceSettingUC.DeviceInfoManager.GetDS9500HandsFreeSetting(out handsFreeData);
                    }
                    else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_3500))
                    {
                        deviceSettingUC.DeviceInfoManager.GetDS3500HandsFreeSetting(out handsFreeData);
                    }
                    else
                    {
                        deviceSettingUC.DeviceInfoManager.GetDS5000HandsFreeSetting(out handsFreeData);
                    }


                    // Outside the customization tool, the model stored in the option manager
                    // replaces the one from DeviceInfoManager. When no hands-free element is
                    // cached, the DeviceInfoManager value stays.
                    if (!deviceSettingUC.IsDeviceCustomizationTool)
                    {
                        GetSelectModelFromOptionManager(ref handsFreeData.footPedalModelSetting);
                    }

                    /// <summary>
                    /// コントロールに情報を設定する
                    /// </summary>
                    LoadDeviceInfoData(this.handsFreeData);
                }
                _blnDataLoading = false;
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, this.GetType().FullName, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, ex);
            }
        }

        /// <summary>
        /// OptionManagerからモデルを読み込む
        /// </summary>
        private void GetSelectModelFromOptionManager(ref DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting model)
        {
            // With no cached device there is nothing to search, and model keeps its incoming
            // value.
            if (cacheDevice == null)
            {
                return;
            }

            //OptionManagementよりElementType=112(HandsFree)のエレメントを取得し保管(ハッシュテーブルの中にあります)
            foreach (DictionaryEntry element in cacheDevice.hstElementList) // Loop through Hashtable
            {
                //HandsFreeのElementを探す
                if (element.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmHandsFree))
                {
                    // Matching is by exact runtime type, so an instance of a subclass is not
                    // picked. With more than one such element, whichever the Hashtable enumerates
                    // first wins.
                    this.cacheDeviceAdminHandsFree = (OptionManagement.CfgDvElmtAdmHandsFree)element.Value;
                    casheElementKey = element.Key.ToString();
                    break;
                }
            }

            if (this.cacheDeviceAdminHandsFree != null)
            {
                // The stored uint is cast straight to the FootPedalModelSetting enum; a value
                // outside RS31, RS28 and RS27 later leaves the controller combo unchanged in
                // LoadDeviceInfoData.
                model = (DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting)this.cacheDeviceAdminHandsFree.uiHandsFreeSetModel;
            }
            else
            {
                Log.Output(Log.LogType.Error, "DeviceHandsFreeDetailUC", "LoadOptions", string.Format(@"OptionManagerに/Device/{0}/ElementType=112のXML情報がない", this.DeviceName));
            }
        }

        /// <summary>
        /// 機種用情報ロード実行(DeviceCutomiseToolからのみ呼び出される)
        /// </summary>
        public override void CallLoadOptions()
        {
            // Public entry to the protected LoadOptions; it repeats the full reload, including the
            // option manager model step when outside the customization tool.
            LoadOptions();
        }

        /// <summary>
        /// 空白チェック (基底クラスでの継承)
        /// </summary>
        /// <returns></returns>
        protected override bool CheckForLack()
        {
            // Adds no check of its own; every pedal combo uses DropDownList style, so only listed
            // items can be chosen.
            return base.CheckForLack();
        }

        /// <summary>
        /// 値チェック (基底クラスでの継承)
        /// </summary>
        /// <returns></returns>
        protected override bool CheckValue()
        {
            // Value checking is left entirely to the base class.
            return base.CheckValue();
        }

        /// <summary>
        /// 画面の情報をHandsFreeWndDataに書き込みます
        /// </summary>
        private void WriteDeviceInfoData(ref DeviceInformationManager.HandsFreeWndData handsFreeInfo)
        {
            // Null data is left alone. Callers pass handsFreeData, which stays null until
            // LoadOptions or ResetDataImpl fills it.
            if (handsFreeInfo == null)
            {
                return;
            }

            // Both operation fields are set from the radio buttons; if neither is checked, both
            // keep their previous values.
            if (rbtDictation.Checked)
            {
                handsFreeInfo.handsFreeOperation = DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType.Dictation;

                handsFreeInfo.footPedalInfo.OperationType = FootSwitchOperationType.DICTATION;
            }
            else if (rbtTranscription.Checked)
            {
                handsFreeInfo.handsFreeOperation = DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType.Transcription;

                handsFreeInfo.footPedalInfo.OperationType = FootSwitchOperationType.TRANSCRIPTION;
            }

            // For DS_5000 the device operation type becomes HANDS_FREE_NOT_ACTIVE, while
            // handsFreeOperation still records the radio choice so the screen can show it again.
            if( this.DeviceName.Equals(Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5000)))
            {
                handsFreeInfo.footPedalInfo.OperationType = FootSwitchOperationType.HANDS_FREE_NOT_ACTIVE;
            }

            // Compares the selected text with the two glossary strings. The selection is present
            // once SetControls has selected index 0.
            if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS))
            {
                handsFreeInfo.footPedalInfo.FootPedalModeSetting = FunctionID.FOOT_MODE_CONT;
            }
            else if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.SHORT_PRESS))
            {
                handsFreeInfo.footPedalInfo.FootPedalModeSetting = FunctionID.FOOT_MODE_SHORT;
            }

            // Each pedal combo is translated with the table for the current operation and press
            // mode. Example: Dictation, continuous press, REW combo showing the REC text gives
            // FunctionID.REC. A null selection leaves the field as loaded, and text missing from
            // the table gives ON_CODE_NONE.
            if (cboREWPedal.SelectedItem != null)
            {
                string selectString = cboREWPedal.SelectedItem.ToString();
                DSS.DeviceOperation.FunctionID selectFunctionID = GetFootSwitchFunctionFromComboViewString(selectString);
                handsFreeInfo.footPedalInfo.FunctionAtREW = selectFunctionID;
            }
            if (cboLISTENPedal.SelectedItem != null)
            {
                string selectString = cboLISTENPedal.SelectedItem.ToString();
                DSS.DeviceOperation.FunctionID selectFunctionID = GetFootSwitchFunctionFromComboViewString(selectString);
                handsFreeInfo.footPedalInfo.FunctionAtListen = selectFunctionID;
            }
            if (cboFFPedal.SelectedItem != null)
            {
                string selectString = cboFFPedal.SelectedItem.ToString();
                DSS.DeviceOperation.FunctionID selectFunctionID = GetFootSwitchFunctionFromComboViewString(selectString);
                handsFreeInfo.footPedalInfo.FunctionAtFF = selectFunctionID;
            }

            // All seven pedal fields are written whether or not their combos are visible, so
            // hidden combos contribute their current default selections.
            if (cboTOPPedal.SelectedItem != null)
            {
                string selectString = cboTOPPedal.SelectedItem.ToString();
                DSS.DeviceOperation.FunctionID selectFunctionID = GetFootSwitchFunctionFromComboViewString(selectString);
                handsFreeInfo.footPedalInfo.FunctionAtTOP = selectFunctionID;
            }

            if (cboRIGHTPedal.SelectedItem != null)
            {
                string selectString = cboRIGHTPedal.SelectedItem.ToString();
                DSS.DeviceOperation.FunctionID selectFunctionID = GetFootSwitchFunctionFromComboViewString(selectString);
                handsFreeInfo.footPedalInfo.FunctionAtRight = selectFunctionID;
            }

            if (cboLEFTPedal.SelectedItem != null)
            {
                string selectString = cboLEFTPedal.SelectedItem.ToString();
                DSS.DeviceOperation.FunctionID selectFunctionID = GetFootSwitchFunctionFromComboViewString(selectString);
                handsFreeInfo.footPedalInfo.FunctionAtLeft = selectFunctionID;
            }

            if (cboCENTERPedal.SelectedItem != null)
            {
                string selectString = cboCENTERPedal.SelectedItem.ToString();
                DSS.DeviceOperation.FunctionID selectFunctionID = GetFootSwitchFunctionFromComboViewString(selectString);
                handsFreeInfo.footPedalInfo.FunctionAtCenter = selectFunctionID;
            }

            // The model comes from the controller text: SIMPLE_FOOT_CONTROLLER gives RS27,
            // AURAFLEX gives RS28 and BUILT_IN_FOOT_CONTROLLER gives RS31; other text leaves the
            // model unchanged.
            if (cboDeviceName.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.SIMPLE_FOOT_CONTROLLER)) 
            {
                handsFreeInfo.footPedalModelSetting = DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting.RS27;
            }
            else if (cboDeviceName.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.AURAFLEX))
            {
                handsFreeInfo.footPedalModelSetting = DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting.RS28;
            }
            else if (cboDeviceName.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.BUILT_IN_FOOT_CONTROLLER))
            {
                handsFreeInfo.footPedalModelSetting = DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting.RS31;
            }


            // The locked state of the outer LockGroupBox becomes the pedal mode lock setting, and
            // LoadDeviceInfoData restores it from the same field.
            if (grpHandsFreeSetting.ControlLocked)
            {
                handsFreeInfo.footPedalInfo.FootPedalModeLockSetting = DeviceOperation.LockSetting.ON;
            }
            else
            {
                handsFreeInfo.footPedalInfo.FootPedalModeLockSetting = DeviceOperation.LockSetting.OFF;
            }


            // Microphone mode is written only for DS_9000, DS_9100 and DS_9500; for other devices
            // the field keeps whatever was loaded.
            if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
            {
                if (chkEnableMicroPhoneMode.Checked)
                {
                    handsFreeInfo.footPedalInfo.FootPedalMicrophoneModeSetting = DeviceOperation.OnOffSetting.ON;
                }
                else
                {
                    handsFreeInfo.footPedalInfo.FootPedalMicrophoneModeSetting = DeviceOperation.OnOffSetting.OFF;
                }
            }
        }

        /// <summary>
        /// 引数の情報を、画面に設定します
        /// </summary>
        /// <param name="handsFreeInfo">デバイスから取得した機器情報</param>
        private void LoadDeviceInfoData(DeviceInformationManager.HandsFreeWndData handsFreeInfo)
        {
            // Null data changes no control, so the screen keeps its current values.
            if (handsFreeInfo == null)
            {
                return;
            }

            // The controller combo is set first, and its SelectedIndexChanged handler repositions
            // and shows the matching pedal combos. A model outside RS31, RS28 and RS27 leaves the
            // current controller selected.
            if (handsFreeInfo.footPedalModelSetting == DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting.RS31)
            {
                this.cboDeviceName.SelectedIndex = 0;
            }
            else if (handsFreeInfo.footPedalModelSetting == DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting.RS28)
            {
                this.cboDeviceName.SelectedIndex = 1;
            }
            else if (handsFreeInfo.footPedalModelSetting == DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting.RS27)
            {
                this.cboDeviceName.SelectedIndex = 2;
            }

            // Operation and press mode are set before the pedal values, because a change in either
            // raises a handler that calls SetFootPedalComboBox and refills every pedal with
            // defaults. Setting the pedals first would have them overwritten.
            if (handsFreeInfo.handsFreeOperation == DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType.Dictation)
            {
                rbtDictation.Checked = true;
            }
            else if (handsFreeInfo.handsFreeOperation == DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType.Transcription)
            {
                rbtTranscription.Checked = true;
            }

            if (handsFreeInfo.footPedalInfo.FootPedalModeSetting == FunctionID.FOOT_MODE_CONT)
            {
                cboPedalOperation.SelectedIndex = 0;
            }
            else if (handsFreeInfo.footPedalInfo.FootPedalModeSetting == FunctionID.FOOT_MODE_SHORT)
            {
                cboPedalOperation.SelectedIndex = 1;
            }

            // The stored FunctionID is turned back into text with the table for the operation and
            // mode just set, then found by exact text. Example: Transcription, short press and
            // FunctionAtFF = RETURN_STEP_BY_STEP give the JUMP text. An ID with no entry gives
            // empty text, and a -1 from FindStringExact leaves the default.
            string comboString = GetComboViewStringFromFootSwitchFunction(handsFreeInfo.footPedalInfo.FunctionAtREW);
            int index = cboREWPedal.FindStringExact(comboString);
            if (index != -1)
            {
                cboREWPedal.SelectedIndex = index;
            }

            comboString = GetComboViewStringFromFootSwitchFunction(handsFreeInfo.footPedalInfo.FunctionAtListen);
            index = cboLISTENPedal.FindStringExact(comboString);
            if (index != -1)
            {
                cboLISTENPedal.SelectedIndex = index;
            }

            comboString = GetComboViewStringFromFootSwitchFunction(handsFreeInfo.footPedalInfo.FunctionAtFF);
            index = cboFFPedal.FindStringExact(comboString);
            if (index != -1)
            {
                cboFFPedal.SelectedIndex = index;
            }

            // TOP is restored too. For DS_5000 and DS_5500LP its combo holds only
            // SET_BOOKMARK_STAMP, so any other stored ID is not found and that single item stays
            // selected.
            comboString = GetComboViewStringFromFootSwitchFunction(handsFreeInfo.footPedalInfo.FunctionAtTOP);
            index = cboTOPPedal.FindStringExact(comboString);
            if (index != -1)
            {
                cboTOPPedal.SelectedIndex = index;
            }

            comboString = GetComboViewStringFromFootSwitchFunction(handsFreeInfo.footPedalInfo.FunctionAtRight);
            index = cboRIGHTPedal.FindStringExact(comboString);
            if (index != -1)
            {
                cboRIGHTPedal.SelectedIndex = index;
            }

            comboString = GetComboViewStringFromFootSwitchFunction(handsFreeInfo.footPedalInfo.FunctionAtLeft);
            index = cboLEFTPedal.FindStringExact(comboString);
            if (index != -1)
            {
                cboLEFTPedal.SelectedIndex = index;
            }

            comboString = GetComboViewStringFromFootSwitchFunction(handsFreeInfo.footPedalInfo.FunctionAtCenter);
            index = cboCENTERPedal.FindStringExact(comboString);
            if (index != -1)
            {
                cboCENTERPedal.SelectedIndex = index;
            }

            // The lock group mirrors the stored lock setting; any value other than ON unlocks it.
            if (handsFreeInfo.footPedalInfo.FootPedalModeLockSetting == DeviceOperation.LockSetting.ON)
            {
                grpHandsFreeSetting.ControlLocked = true;
            }
            else
            {
                grpHandsFreeSetting.ControlLocked = false;
            }

            // The microphone checkbox is restored only for the three names that show the
            // microphone group; for other devices it is left as it was.
            if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
            {
                if (handsFreeInfo.footPedalInfo.FootPedalMicrophoneModeSetting == DeviceOperation.OnOffSetting.ON)
                {
                    chkEnableMicroPhoneMode.Checked = true;
                }
                else
                {
                    chkEnableMicroPhoneMode.Checked = false;
                }
            }
        }

        /// <summary>
        /// True only when the built-in foot controller is selected, the layout that shows the LEFT,
        /// TOP, RIGHT and CENTER combos. AURAFLEX and SIMPLE_FOOT_CONTROLLER both count as the
        /// three-combo layout.
        /// </summary>
        private bool IsSelectFourPedalFootSwitch()
        {
            if (cboDeviceName.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.BUILT_IN_FOOT_CONTROLLER))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Searches the current table by text, and the first entry comparing equal supplies the ID.
        /// ON_CODE_NONE comes back when nothing matches, which UpdateDataToDeviceForDM treats as
        /// keeping the device's own value.
        /// </summary>
        private DeviceOperation.FunctionID GetFootSwitchFunctionFromComboViewString(string selectString)
        {
            DSS.DeviceOperation.FunctionID selectFunctionID = DSS.DeviceOperation.FunctionID.ON_CODE_NONE;
            FootPedalFunctionString[] footPedalFunctionArray = GetNowFootPedalFunctionString();
            {
                for (int index = 0; index < footPedalFunctionArray.Length; index++)
                {
                    if (selectString.CompareTo(footPedalFunctionArray[index].comboVeiwString) == 0)
                    {
                        selectFunctionID = footPedalFunctionArray[index].footPedalFunctionID;
                        break;//発見したのでループを抜ける
                    }
                }
            }

            return selectFunctionID;
        }

        /// <summary>
        /// FunctionIDから該当する文字列を検索してきて返します
        /// </summary>
        /// <param name="funcID">FunctionID</param>
        /// <returns></returns>
        private string GetComboViewStringFromFootSwitchFunction(DSS.DeviceOperation.FunctionID funcID)
        {
            // Starts empty and scans the whole table without stopping; since IDs are distinct
            // within each table, at most one entry sets the result.
            string stringFromFuncID = "";
            FootPedalFunctionString[] footPedalFunctionArray = GetNowFootPedalFunctionString();

            //FunctionIDとコンボボックスの表示文字列が同じものがあるかどうかをチェックする
            for (int index = 0; index < footPedalFunctionArray.Length; index++)
            {
                if (footPedalFunctionArray[index].footPedalFunctionID == funcID)
                {
                    stringFromFuncID = footPedalFunctionArray[index].comboVeiwString;
                }
            }

            return stringFromFuncID;
        }

        /// <summary>
        /// 現在選択されている操作(Dictation,Transcription)、押し方(連続,ShortPress)から、該当している文字列配列を返します
        /// </summary>
        /// <returns></returns>
        private FootPedalFunctionString[] GetNowFootPedalFunctionString()
        {
            // Any state other than a checked Dictation radio, including neither being checked,
            // selects a transcription table, and any press text other than CONTINUOUS_PRESS
            // selects a short table. DeviceName is not consulted, so DS_5000 and the DS7000-group
            // devices share these tables.
            FootPedalFunctionString[] nowList = null;

            if (rbtDictation.Checked)
            {
                if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS))
                {
                    nowList = this.dictationContinuousList;
                }
                else
                {
                    nowList = this.dictationShortList;
                }
            }
            else
            {
                if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS))
                {
                    nowList = this.transcriptionContinuousList;

                }
                else
                {
                    nowList = this.transcriptionShortList;
                }
            }
            return nowList;
        }

        /// <summary>
        /// 機種用仕向地情報を取得します。
        /// </summary>
        private void GetDeviceDestination()
        {
            // The destination is copied only when the parent is exactly DeviceSettingUC; otherwise
            // deviceDestination keeps its earlier value, which is the enum's default until first
            // set.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;
                this.deviceDestination = deviceSettingUC.DeviceInfoManager.DeviceDestination;
            }

        }

        /// <summary>
        /// フットペダルの設定のセットを行います。
        /// </summary>
        private void SetFootPedalComboBox()
        {
            /// <summary>
            /// フットスイッチを設定するペダルのコンボボックスの初期化
            /// </summary>
            cboREWPedal.Items.Clear();
            // All seven pedal combos are emptied first, so for a DeviceName that none of the
            // branches below matches, they stay empty.
            cboLISTENPedal.Items.Clear();
            cboFFPedal.Items.Clear();
            cboLEFTPedal.Items.Clear();
            cboTOPPedal.Items.Clear();
            cboRIGHTPedal.Items.Clear();
            cboCENTERPedal.Items.Clear();

            // DS_7000, DS_9000, DS_9100, DS_9500 and DS_3500 share the DS7000 fill methods and
            // have an editable TOP combo; DS_5000 and DS_5500LP disable it.
            if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_7000) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000)||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_3500))
            {
                cboTOPPedal.Enabled = true;

                // Transcription is the fallback for anything but a checked Dictation radio; press
                // text matching neither glossary string adds no items.
                if (rbtDictation.Checked)
                {
                    if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS))
                    {
                        SetFootPedalComboBoxForDS7000DictationContinuous();
                    }
                    else if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.SHORT_PRESS))
                    {
                        SetFootPedalComboBoxForDS7000DictationShortPress();
                    }
                }
                else
                {
                    if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS))
                    {
                        SetFootPedalComboBoxForDS7000TranscriptionContinuous();
                    }
                    else if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.SHORT_PRESS))
                    {
                        SetFootPedalComboBoxForDS7000TranscriptionShortPress();

                    }
                }
            }
            else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5000))
            {
                // DS_5000 uses the shorter string sets and gets a TOP combo holding a single
                // bookmark entry.
                cboTOPPedal.Enabled = false;
                if (rbtDictation.Checked)
                {
                    if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS))
                    {
                        SetFootPedalComboBoxForDS5000DictationContinuous();
                    }
                    else if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.SHORT_PRESS))
                    {
                        SetFootPedalComboBoxForDS5000DictationShortPress();
                    }
                }
                else
                {
                    if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS))
                    {
                        SetFootPedalComboBoxForDS5000TranscriptionContinuous();
                    }
                    else if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.SHORT_PRESS))
                    {
                        SetFootPedalComboBoxForDS5000TranscriptionShortPress();

                    }
                }
            }
            else if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5500LP))
            {
                // DS_5500LP reuses the DS7000 string sets for the six other combos but gets a TOP
                // combo with a single bookmark entry.
                cboTOPPedal.Enabled = false;
                if (rbtDictation.Checked)
                {
                    if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS))
                    {
                        SetFootPedalComboBoxForDS5500DictationContinuous();
                    }
                    else if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.SHORT_PRESS))
                    {
                        SetFootPedalComboBoxForDS5500DictationShortPress();
                    }
                }
                else
                {
                    if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS))
                    {
                        SetFootPedalComboBoxForDS5500TranscriptionContinuous();
                    }
                    else if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.SHORT_PRESS))
                    {
                        SetFootPedalComboBoxForDS5500TranscriptionShortPress();

                    }
                }
            }
        }

        /// <summary>
        /// Fills every combo through the DS7000 variant, then replaces TOP's ten items with
        /// SET_BOOKMARK_STAMP alone. Clearing drops the TOP default the DS7000 method chose, so
        /// index 0 is selected explicitly.
        /// </summary>
        private void SetFootPedalComboBoxForDS5500DictationContinuous()
        {
            SetFootPedalComboBoxForDS7000DictationContinuous();
            ///  AURA-FLEXにはトップボタンなし
            this.cboTOPPedal.Items.Clear();
            this.cboTOPPedal.Items.Add(Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP));
            this.cboTOPPedal.SelectedIndex = 0;
        }

        /// <summary>
        /// Same pattern for short press: TOP ends with SET_BOOKMARK_STAMP as its only, selected
        /// item.
        /// </summary>
        private void SetFootPedalComboBoxForDS5500DictationShortPress()
        {
            SetFootPedalComboBoxForDS7000DictationShortPress();
            ///  AURA-FLEXにはトップボタンなし
            this.cboTOPPedal.Items.Clear();
            this.cboTOPPedal.Items.Add(Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP));
            this.cboTOPPedal.SelectedIndex = 0;
        }

        /// <summary>
        /// Same pattern for transcription continuous; the five DS7000 items in TOP are replaced by
        /// the bookmark entry.
        /// </summary>
        private void SetFootPedalComboBoxForDS5500TranscriptionContinuous()
        {
            SetFootPedalComboBoxForDS7000TranscriptionContinuous();
            ///  AURA-FLEXにはトップボタンなし
            this.cboTOPPedal.Items.Clear();
            this.cboTOPPedal.Items.Add(Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP));
            this.cboTOPPedal.SelectedIndex = 0;
        }

        /// <summary>
        /// Same pattern for transcription short press.
        /// </summary>
        private void SetFootPedalComboBoxForDS5500TranscriptionShortPress()
        {
            SetFootPedalComboBoxForDS7000TranscriptionShortPress();
            ///  AURA-FLEXにはトップボタンなし
            this.cboTOPPedal.Items.Clear();
            this.cboTOPPedal.Items.Add(Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP));
            this.cboTOPPedal.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds the ten DS7000 dictation continuous strings to all seven combos, then picks
        /// defaults by index: REW gets REC (0), LISTEN gets INDEX (1) and FF gets FF (2).
        /// </summary>
        private void SetFootPedalComboBoxForDS7000DictationContinuous()
        {
            cboREWPedal.Items.AddRange(_strDictationContinuousPressDS7000);
            cboLISTENPedal.Items.AddRange(_strDictationContinuousPressDS7000);
            cboFFPedal.Items.AddRange(_strDictationContinuousPressDS7000);

            cboLEFTPedal.Items.AddRange(_strDictationContinuousPressDS7000);
            cboTOPPedal.Items.AddRange(_strDictationContinuousPressDS7000);
            cboRIGHTPedal.Items.AddRange(_strDictationContinuousPressDS7000);
            cboCENTERPedal.Items.AddRange(_strDictationContinuousPressDS7000);

            // SelectedItem finds the entry by equality with the strings just added. Each
            // assignment changes the selection and so reaches the designer-wired
            // SelectedValueChanged handler, which calls ApplySetting.
            cboREWPedal.SelectedItem = _strDictationContinuousPressDS7000[0];
            cboLISTENPedal.SelectedItem = _strDictationContinuousPressDS7000[1];
            cboFFPedal.SelectedItem = _strDictationContinuousPressDS7000[2];

            // The destination decides only the TOP default: EUROPE selects COMMAND_ONOFF (9) and
            // others FILE_PLAYER (5). LEFT FF, RIGHT REC and CENTER INDEX are the same in both.
            if (deviceDestination.Equals(DSS.DeviceOperation.Country.EUROPE))
            {
                cboLEFTPedal.SelectedItem = _strDictationContinuousPressDS7000[2];
                cboTOPPedal.SelectedItem = _strDictationContinuousPressDS7000[9];
                cboRIGHTPedal.SelectedItem = _strDictationContinuousPressDS7000[0];
                cboCENTERPedal.SelectedItem = _strDictationContinuousPressDS7000[1];
            }
            else
            {
                cboLEFTPedal.SelectedItem = _strDictationContinuousPressDS7000[2];
                cboTOPPedal.SelectedItem = _strDictationContinuousPressDS7000[5];
                cboRIGHTPedal.SelectedItem = _strDictationContinuousPressDS7000[0];
                cboCENTERPedal.SelectedItem = _strDictationContinuousPressDS7000[1];
            }
        }

        /// <summary>
        /// Dictation short press: REW gets PLAY_STOP (0), LISTEN gets INDEX (2) and FF gets FF (3),
        /// skipping PAUSE at index 1.
        /// </summary>
        private void SetFootPedalComboBoxForDS7000DictationShortPress()
        {
            cboREWPedal.Items.AddRange(_strDictationShortPressDS7000);
            cboLISTENPedal.Items.AddRange(_strDictationShortPressDS7000);
            cboFFPedal.Items.AddRange(_strDictationShortPressDS7000);

            cboLEFTPedal.Items.AddRange(_strDictationShortPressDS7000);
            cboTOPPedal.Items.AddRange(_strDictationShortPressDS7000);
            cboRIGHTPedal.Items.AddRange(_strDictationShortPressDS7000);
            cboCENTERPedal.Items.AddRange(_strDictationShortPressDS7000);

            cboREWPedal.SelectedItem = _strDictationShortPressDS7000[0];
            cboLISTENPedal.SelectedItem = _strDictationShortPressDS7000[2];
            cboFFPedal.SelectedItem = _strDictationShortPressDS7000[3];

            // Again only TOP differs: COMMAND_ONOFF (9) for EUROPE and FILE_PLAYER (6) otherwise;
            // LEFT FF, RIGHT PLAY_STOP and CENTER INDEX are the same in both.
            if (deviceDestination.Equals(DSS.DeviceOperation.Country.EUROPE))
            {
                cboLEFTPedal.SelectedItem = _strDictationShortPressDS7000[3];
                cboTOPPedal.SelectedItem = _strDictationShortPressDS7000[9];
                cboRIGHTPedal.SelectedItem = _strDictationShortPressDS7000[0];
                cboCENTERPedal.SelectedItem = _strDictationShortPressDS7000[2];
            }
            else
            {
                cboLEFTPedal.SelectedItem = _strDictationShortPressDS7000[3];
                cboTOPPedal.SelectedItem = _strDictationShortPressDS7000[6];
                cboRIGHTPedal.SelectedItem = _strDictationShortPressDS7000[0];
                cboCENTERPedal.SelectedItem = _strDictationShortPressDS7000[2];
            }
        }

        /// <summary>
        /// Transcription continuous: REW gets REC (0), LISTEN gets PAUSE (1) and FF gets
        /// RETURN_STEP_BY_STEP (2).
        /// </summary>
        private void SetFootPedalComboBoxForDS7000TranscriptionContinuous()
        {
            cboREWPedal.Items.AddRange(_strTranscriptionContinuousPressDS7000);
            cboLISTENPedal.Items.AddRange(_strTranscriptionContinuousPressDS7000);
            cboFFPedal.Items.AddRange(_strTranscriptionContinuousPressDS7000);

            cboLEFTPedal.Items.AddRange(_strTranscriptionContinuousPressDS7000);
            cboTOPPedal.Items.AddRange(_strTranscriptionContinuousPressDS7000);
            cboRIGHTPedal.Items.AddRange(_strTranscriptionContinuousPressDS7000);
            cboCENTERPedal.Items.AddRange(_strTranscriptionContinuousPressDS7000);

            cboREWPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[0];
            cboLISTENPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[1];
            cboFFPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[2];

            // Here the destination changes all four combos. EUROPE gives LEFT RETURN_STEP_BY_STEP,
            // TOP REALTIME_TRANSCRIPTION, RIGHT REC and CENTER PAUSE; elsewhere they are LEFT REC,
            // TOP RETURN_STEP_BY_STEP, RIGHT PAUSE and CENTER REALTIME_TRANSCRIPTION.
            if (deviceDestination.Equals(DSS.DeviceOperation.Country.EUROPE))
            {
                cboLEFTPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[2];
                cboTOPPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[4];
                cboRIGHTPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[0];
                cboCENTERPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[1];
            }
            else
            {
                cboLEFTPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[0];
                cboTOPPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[2];
                cboRIGHTPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[1];
                cboCENTERPedal.SelectedItem = _strTranscriptionContinuousPressDS7000[4];
            }
        }

        /// <summary>
        /// Transcription short: REW gets PLAY_STOP (0), LISTEN gets PAUSE (1) and FF gets JUMP (2).
        /// </summary>
        private void SetFootPedalComboBoxForDS7000TranscriptionShortPress()
        {
            cboREWPedal.Items.AddRange(_strTranscriptionShortPressDS7000);
            cboLISTENPedal.Items.AddRange(_strTranscriptionShortPressDS7000);
            cboFFPedal.Items.AddRange(_strTranscriptionShortPressDS7000);

            cboLEFTPedal.Items.AddRange(_strTranscriptionShortPressDS7000);
            cboTOPPedal.Items.AddRange(_strTranscriptionShortPressDS7000);
            cboRIGHTPedal.Items.AddRange(_strTranscriptionShortPressDS7000);
            cboCENTERPedal.Items.AddRange(_strTranscriptionShortPressDS7000);

            cboREWPedal.SelectedItem = _strTranscriptionShortPressDS7000[0];
            cboLISTENPedal.SelectedItem = _strTranscriptionShortPressDS7000[1];
            cboFFPedal.SelectedItem = _strTranscriptionShortPressDS7000[2];

            // EUROPE gives LEFT JUMP, TOP REALTIME_TRANSCRIPTION, RIGHT PLAY_STOP and CENTER
            // PAUSE; elsewhere LEFT PLAY_STOP, TOP JUMP, RIGHT PAUSE and CENTER
            // REALTIME_TRANSCRIPTION.
            if (deviceDestination.Equals(DSS.DeviceOperation.Country.EUROPE))
            {
                cboLEFTPedal.SelectedItem = _strTranscriptionShortPressDS7000[2];
                cboTOPPedal.SelectedItem = _strTranscriptionShortPressDS7000[4];
                cboRIGHTPedal.SelectedItem = _strTranscriptionShortPressDS7000[0];
                cboCENTERPedal.SelectedItem = _strTranscriptionShortPressDS7000[1];
            }
            else
            {
                cboLEFTPedal.SelectedItem = _strTranscriptionShortPressDS7000[0];
                cboTOPPedal.SelectedItem = _strTranscriptionShortPressDS7000[2];
                cboRIGHTPedal.SelectedItem = _strTranscriptionShortPressDS7000[1];
                cboCENTERPedal.SelectedItem = _strTranscriptionShortPressDS7000[4];
            }
        }

        /// <summary>
        /// TOP is not filled from the array: only the six other combos get the four strings, and
        /// TOP receives a single bookmark entry at the end.
        /// </summary>
        private void SetFootPedalComboBoxForDS5000DictationContinuous()
        {
            cboREWPedal.Items.AddRange(_strDictationContinuousPress);
            cboLISTENPedal.Items.AddRange(_strDictationContinuousPress);
            cboFFPedal.Items.AddRange(_strDictationContinuousPress);

            cboLEFTPedal.Items.AddRange(_strDictationContinuousPress);
            cboRIGHTPedal.Items.AddRange(_strDictationContinuousPress);
            cboCENTERPedal.Items.AddRange(_strDictationContinuousPress);

            cboREWPedal.SelectedItem = _strDictationContinuousPress[0];
            cboLISTENPedal.SelectedItem = _strDictationContinuousPress[1];
            cboFFPedal.SelectedItem = _strDictationContinuousPress[2];

            // EUROPE gives LEFT FF, RIGHT REC and CENTER INDEX; elsewhere LEFT REC, RIGHT INDEX
            // and CENTER FF, the reverse rotation.
            if (deviceDestination.Equals(DSS.DeviceOperation.Country.EUROPE))
            {
                cboLEFTPedal.SelectedItem = _strDictationContinuousPress[2];
                cboRIGHTPedal.SelectedItem = _strDictationContinuousPress[0];
                cboCENTERPedal.SelectedItem = _strDictationContinuousPress[1];
            }
            else
            {
                cboLEFTPedal.SelectedItem = _strDictationContinuousPress[0];
                cboRIGHTPedal.SelectedItem = _strDictationContinuousPress[1];
                cboCENTERPedal.SelectedItem = _strDictationContinuousPress[2];
            }

            // TOP was emptied in SetFootPedalComboBox, so after this Add it has exactly one item
            // and index 0 is valid.
            cboTOPPedal.Items.Add(Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP));
            cboTOPPedal.SelectedIndex = 0;
        }

        /// <summary>
        /// Dictation short for DS_5000: REW gets PLAY_STOP (0), LISTEN gets INDEX (2) and FF gets
        /// FF (3).
        /// </summary>
        private void SetFootPedalComboBoxForDS5000DictationShortPress()
        {
            cboREWPedal.Items.AddRange(_strDictationShortPress);
            cboLISTENPedal.Items.AddRange(_strDictationShortPress);
            cboFFPedal.Items.AddRange(_strDictationShortPress);

            cboLEFTPedal.Items.AddRange(_strDictationShortPress);
            cboRIGHTPedal.Items.AddRange(_strDictationShortPress);
            cboCENTERPedal.Items.AddRange(_strDictationShortPress);

            cboREWPedal.SelectedItem = _strDictationShortPress[0];
            cboLISTENPedal.SelectedItem = _strDictationShortPress[2];
            cboFFPedal.SelectedItem = _strDictationShortPress[3];

            // EUROPE gives LEFT FF, RIGHT PLAY_STOP and CENTER INDEX; elsewhere LEFT PLAY_STOP,
            // RIGHT INDEX and CENTER FF.
            if (deviceDestination.Equals(DSS.DeviceOperation.Country.EUROPE))
            {
                cboLEFTPedal.SelectedItem = _strDictationShortPress[3];
                cboRIGHTPedal.SelectedItem = _strDictationShortPress[0];
                cboCENTERPedal.SelectedItem = _strDictationShortPress[2];
            }
            else
            {
                cboLEFTPedal.SelectedItem = _strDictationShortPress[0];
                cboRIGHTPedal.SelectedItem = _strDictationShortPress[2];
                cboCENTERPedal.SelectedItem = _strDictationShortPress[3];
            }

            cboTOPPedal.Items.Add(Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP));
            cboTOPPedal.SelectedIndex = 0;
        }

        /// <summary>
        /// Transcription continuous for DS_5000: REW gets REC, LISTEN gets PAUSE and FF gets
        /// RETURN_STEP_BY_STEP.
        /// </summary>
        private void SetFootPedalComboBoxForDS5000TranscriptionContinuous()
        {
            cboREWPedal.Items.AddRange(_strTranscriptionContinuousPress);
            cboLISTENPedal.Items.AddRange(_strTranscriptionContinuousPress);
            cboFFPedal.Items.AddRange(_strTranscriptionContinuousPress);

            cboLEFTPedal.Items.AddRange(_strTranscriptionContinuousPress);
            cboRIGHTPedal.Items.AddRange(_strTranscriptionContinuousPress);
            cboCENTERPedal.Items.AddRange(_strTranscriptionContinuousPress);

            cboREWPedal.SelectedItem = _strTranscriptionContinuousPress[0];
            cboLISTENPedal.SelectedItem = _strTranscriptionContinuousPress[1];
            cboFFPedal.SelectedItem = _strTranscriptionContinuousPress[2];

            // EUROPE gives LEFT RETURN_STEP_BY_STEP, RIGHT REC and CENTER PAUSE; elsewhere LEFT
            // REC, RIGHT PAUSE and CENTER RETURN_STEP_BY_STEP.
            if (deviceDestination.Equals(DSS.DeviceOperation.Country.EUROPE))
            {
                cboLEFTPedal.SelectedItem = _strTranscriptionContinuousPress[2];
                cboRIGHTPedal.SelectedItem = _strTranscriptionContinuousPress[0];
                cboCENTERPedal.SelectedItem = _strTranscriptionContinuousPress[1];
            }
            else
            {
                cboLEFTPedal.SelectedItem = _strTranscriptionContinuousPress[0];
                cboRIGHTPedal.SelectedItem = _strTranscriptionContinuousPress[1];
                cboCENTERPedal.SelectedItem = _strTranscriptionContinuousPress[2];
            }

            cboTOPPedal.Items.Add(Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP));
            cboTOPPedal.SelectedIndex = 0;
        }

        /// <summary>
        /// Transcription short for DS_5000: REW gets PLAY_STOP, LISTEN gets PAUSE and FF gets JUMP.
        /// </summary>
        private void SetFootPedalComboBoxForDS5000TranscriptionShortPress()
        {
            cboREWPedal.Items.AddRange(_strTranscriptionShortPress);
            cboLISTENPedal.Items.AddRange(_strTranscriptionShortPress);
            cboFFPedal.Items.AddRange(_strTranscriptionShortPress);

            cboLEFTPedal.Items.AddRange(_strTranscriptionShortPress);
            cboRIGHTPedal.Items.AddRange(_strTranscriptionShortPress);
            cboCENTERPedal.Items.AddRange(_strTranscriptionShortPress);

            cboREWPedal.SelectedItem = _strTranscriptionShortPress[0];
            cboLISTENPedal.SelectedItem = _strTranscriptionShortPress[1];
            cboFFPedal.SelectedItem = _strTranscriptionShortPress[2];

            // EUROPE gives LEFT JUMP, RIGHT PLAY_STOP and CENTER PAUSE; elsewhere LEFT PLAY_STOP,
            // RIGHT PAUSE and CENTER JUMP.
            if (deviceDestination.Equals(DSS.DeviceOperation.Country.EUROPE))
            {
                cboLEFTPedal.SelectedItem = _strTranscriptionShortPress[2];
                cboRIGHTPedal.SelectedItem = _strTranscriptionShortPress[0];
                cboCENTERPedal.SelectedItem = _strTranscriptionShortPress[1];
            }
            else
            {
                cboLEFTPedal.SelectedItem = _strTranscriptionShortPress[0];
                cboRIGHTPedal.SelectedItem = _strTranscriptionShortPress[1];
                cboCENTERPedal.SelectedItem = _strTranscriptionShortPress[2];
            }

            cboTOPPedal.Items.Add(Glossary.GetString(Constant.dictionaryKeyNameEnum.SET_BOOKMARK_STAMP));
            cboTOPPedal.SelectedIndex = 0;
        }

        /// <summary>
        /// FootSwitch(デバイス)のタイプにあわせて画像を変更する
        /// </summary>
        private void SetFootSwitchImage()
        {
            // Visibility is switched before the image and positions are chosen, so the combos of
            // the selected controller are the ones shown.
            System.Drawing.Image image = null;

            ChangeFootSwitchComboBoxVisible();
            if (cboDeviceName.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.BUILT_IN_FOOT_CONTROLLER))
            {
                // The built-in controller hides REW, LISTEN and FF, so they are not moved in this
                // branch.
                image = DSS.GUIResourceLib.Accessor.GetImage("MM_RS31_NoLabel");
            }
            else if (cboDeviceName.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.SIMPLE_FOOT_CONTROLLER))
            {
                // SIMPLE_FOOT_CONTROLLER puts FF at (32, 200), REW at (384, 200) and LISTEN at
                // (208, 288), their designer positions, so switching back from AURAFLEX restores
                // the original layout.
                image = DSS.GUIResourceLib.Accessor.GetImage("MM_RS27_NoLabel");

                /// <summary>
                /// RS27は左・下・右となっているので、コンボボックスの位置変更。
                /// </summary>
                cboFFPedal.Location = leftComboBoxPoint;
                cboREWPedal.Location = rightComboBoxPoint;
                cboLISTENPedal.Location = bottomComboBoxPoint;
            }
            else if (cboDeviceName.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.AURAFLEX))
            {
                // AURAFLEX moves REW to the left spot, LISTEN to the right spot and FF to the top
                // spot taken from cboTempTopPedal.
                image = DSS.GUIResourceLib.Accessor.GetImage("MM_RS28_NoLabel");

                /// <summary>
                /// RS28は上・左・右となっているので、コンボボックスの位置変更。
                /// </summary>
                cboREWPedal.Location = leftComboBoxPoint;
                cboLISTENPedal.Location = rightComboBoxPoint;
                cboFFPedal.Location = topComboBoxPoint;
            }

            if (image != null)
            {
                // The resource image is redrawn at the PictureBox size into a new Bitmap; text
                // matching no branch leaves the image null and the previous picture stays.
                Bitmap bmp = new Bitmap(image, pctFootSwitch.Size);
                pctFootSwitch.Image = bmp;
            }

        }

        /// <summary>
        /// 機種名の変更にあわせて、フットスイッチペダルの表示を変える
        /// </summary>
        private void ChangeFootSwitchComboBoxVisible()
        {
            // The two sets share screen spots: LEFT with FF, RIGHT with REW and CENTER with
            // LISTEN. Each branch shows one set and hides the other, and controller text matching
            // neither branch changes nothing.
            if (cboDeviceName.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.BUILT_IN_FOOT_CONTROLLER))
            {
                cboREWPedal.Visible = false;
                cboLISTENPedal.Visible = false;
                cboFFPedal.Visible = false;

                cboLEFTPedal.Visible = true;
                cboTOPPedal.Visible = true;
                cboRIGHTPedal.Visible = true;
                cboCENTERPedal.Visible = true;
            }
            else if(cboDeviceName.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.SIMPLE_FOOT_CONTROLLER) ||
                    cboDeviceName.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.AURAFLEX))
            {
                cboREWPedal.Visible = true;
                cboLISTENPedal.Visible = true;
                cboFFPedal.Visible = true;

                cboLEFTPedal.Visible = false;
                cboTOPPedal.Visible = false;
                cboRIGHTPedal.Visible = false;
                cboCENTERPedal.Visible = false;
            }
        }

        /// <summary>
        /// Reads the device's current foot pedal setting under an AutoCriticalSection on
        /// SYSTEM_INFO, released by the using block on every return. Null means the lock was
        /// unavailable, or odiDev, systemInfo or system3Info was missing. A non-OK result from
        /// GetFootPedalSetting is only logged, and the out value is returned as it is.
        /// </summary>
        private DeviceOperation.FootPedalSetting GetDeviceInformation(DeviceOperation.Device targetDevice)
        {
            using (AutoCriticalSection section = new AutoCriticalSection(targetDevice, DeviceObjectKind.SYSTEM_INFO))
            {
                if (!section.IsEnable())
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev == null)
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, "DeviceHandsFreeDetailUC", "GetDeviceInformation", "Administrative Settings - HandsFree情報をデバイスから取得する");
                DeviceOperation.FootPedalSetting footPedalSettingInfo;
                DSS.DeviceOperation.ResultCode result = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out footPedalSettingInfo);

                if (result != DSS.DeviceOperation.ResultCode.RET_OK)
                {
                    Log.Output(Log.LogType.Error, "DeviceHandsFreeDetailUC", "GetDeviceInformation", "Administrative Settings - HandsFree情報の取得に失敗");
                }

                return footPedalSettingInfo;
            }
        }

        /// <summary>
        /// 設定画面にデバイスから取得した情報をロードする
        /// </summary>
        /// <param name="targetDevice">対象となるアパラデバイス</param>
        public void LoadDataFromDevice(DSS.DeviceOperation.Device  targetDevice)
        {
            MethodBase MyMethod = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, MyMethod, "Method Invoked.");

            try
            {
                // A null device is ignored, and so is any parent other than exactly
                // DeviceSettingUC.
                if (targetDevice == null)
                {
                    return;
                }

                if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool)
                    {
                        LoadDataFromDeviceImpl(targetDevice);
                    }
                    else
                    {
                        // Outside the customization tool, SkipOnOptionEdit is true while the load
                        // runs, which also covers the WriteBackOptions call inside
                        // LoadDataFromDeviceImpl.
                        SkipOnOptionEdit = true;
                        LoadDataFromDeviceImpl(targetDevice);
                        SkipOnOptionEdit = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, this.GetType().FullName, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, ex);
            }

        }

        /// <summary>
        /// 機器にアップデートするかしないかの処理を呼び出す
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(DSS.DeviceOperation.Device targetDevice,UpdateOption option)
        {
            MethodBase MyMethod = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, MyMethod, "Method Invoked.");

            DeviceSettingResult.DeviceUpdateResult[] resultArray = null;

            try
            {

                // Null comes back for a null device, for a parent that is not exactly
                // DeviceSettingUC, and when an exception is caught before a result is assigned.
                if (targetDevice == null)
                {
                    return null;
                }

                resultArray = null;

                if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    /// <summary>
                    /// Device Customization Tool起動時とRecPC起動時の処理分岐
                    /// DCP情報の更新とDM情報の更新がこのIFクラスにあるのでこのように分岐します。
                    /// </summary>
                    if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool)
                    {
                        // The customization tool writes the screen values as they are; the other
                        // path writes only the fields the device reports as supported.
                        resultArray = UpdateDataToDeviceForDCP(targetDevice, option);
                    }
                    else
                    {
                        resultArray = UpdateDataToDeviceForDM(targetDevice, option);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, this.GetType().FullName, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, ex);
            }

            return resultArray;
        }

        /// <summary>
        /// 設定画面で値再設定時に実行される。
        /// </summary>
        /// <param name="targetDevice"></param>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            MethodBase MyMethod = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, MyMethod, "Method Invoked.");

            DeviceSettingResult.DeviceUpdateResult[] resultArray = null;

            try
            {
                // A null targetDevice still resets the screen and the option data through
                // ResetDataImpl; only the device write is skipped, because UpdateDataToDevice
                // returns null for it.
                resultArray = null;

                if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;

                    resultArray = ResetDataImpl(targetDevice, option);
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, this.GetType().FullName, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, ex);
            }

            return resultArray;
        }

        /// <summary>
        /// アップデートしない場合に渡す リストを返します。
        /// </summary>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            // Builds the rows the update paths would report, each marked UnSupportFail, for when
            // GetDeviceInformation returns null. Example: DS_9000 with the built-in controller
            // yields seven rows: MODE, SELECT_OPERATION, MICROPHONEMODE, LEFT, RIGHT, TOP_LEFT and
            // TOP.
            List<DeviceSettingResult.DeviceUpdateResult> list = new List<DeviceSettingResult.DeviceUpdateResult>();

            DeviceSettingResult.DeviceUpdateResult info = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.MODE),
                                                                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            list.Add(info);

            info = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.SELECT_OPERATION),
                                                                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            list.Add(info);

            if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
            {
                info = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.MICROPHONEMODE),
                                                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                list.Add(info);
            }

            // Four-pedal titles replace the REW, LISTEN and FF titles. A TOP row is added only in
            // this branch, and not for DS_5000 or DS_5500LP.
            if (IsSelectFourPedalFootSwitch())
            {
                info = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.LEFT),
                                                     DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                list.Add(info);

                info = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.RIGHT),
                                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                list.Add(info);

                info = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.TOP_LEFT),
                                                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                list.Add(info);

                if (!this.DeviceName.Equals(Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5000)) &&
                    !this.DeviceName.Equals(Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5500LP)))
                {

                    info = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.TOP),
                                                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    list.Add(info);
                }
            }
            else
            {
                // The three-pedal layout reports the REW_PEDAL, LISTEN and FF_PEDAL rows and no
                // TOP row.
                info = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.REW_PEDAL),
                                                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                list.Add(info);

                info = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.LISTEN),
                                                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                list.Add(info);

                info = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.FF_PEDAL),
                                                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                list.Add(info);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Pulls the device's pedal setting into handsFreeData, shows it and saves it. It expects
        /// handsFreeData to be filled already, since it writes into its footPedalInfo directly. The
        /// foot pedal model is not read from the device and stays as loaded.
        /// </summary>
        private void LoadDataFromDeviceImpl(DSS.DeviceOperation.Device targetDevice)
        {
            DeviceOperation.FootPedalSetting footPedalSettingInfo = GetDeviceInformation(targetDevice);
            if (footPedalSettingInfo == null)
            {
                return;
            }

            // SetDeviceSetting copies the device values into the window data before the operation
            // type is translated.
            handsFreeData.footPedalInfo.SetDeviceSetting(footPedalSettingInfo);

            if (footPedalSettingInfo.operationType == DeviceOperation.FootSwitchOperationType.DICTATION)
            {
                handsFreeData.handsFreeOperation = DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType.Dictation;
            }
            else if (footPedalSettingInfo.operationType == DeviceOperation.FootSwitchOperationType.TRANSCRIPTION)
            {
                handsFreeData.handsFreeOperation = DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType.Transcription;
            }

            //Hands Free非アクティブのときは、各ペダルに設定されているOperationを見て、DictationかTranscriptionかを判別し、
            //OperationをDictationかTranscriptionに変更する。
            if (footPedalSettingInfo.operationType == DeviceOperation.FootSwitchOperationType.HANDS_FREE_NOT_ACTIVE)
            {
                // With hands-free inactive, the operation is inferred from the pedals: FF, LISTEN,
                // REW or TOP holding any dictation-only function gives Dictation. Example:
                // functionAtREW = FILE_PLAYER gives Dictation, while PAUSE on all four gives
                // Transcription.
                if (IsOperationTypeDictation(footPedalSettingInfo.functionAtFF)
                    || IsOperationTypeDictation(footPedalSettingInfo.functionAtListen)
                    || IsOperationTypeDictation(footPedalSettingInfo.functionAtREW)
                    || IsOperationTypeDictation(footPedalSettingInfo.functionAtTOP))
                {
                    handsFreeData.handsFreeOperation = DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType.Dictation;
                }
                else
                {
                    handsFreeData.handsFreeOperation = DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType.Transcription;
                }

            }

            // The screen is filled first and WriteBackOptions then reads the controls back, so the
            // saved options hold the device values as translated through the current tables.
            LoadDeviceInfoData(handsFreeData);
            WriteBackOptions();

        }

        /// <summary>
        /// Device の情報をDevice Customization Tool に反映させる
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            // The device is read only to decide which rows count as supported; the values written
            // come from the screen. A null read returns the all-UnSupportFail list and writes
            // nothing.
            DeviceOperation.FootPedalSetting footPedalSettingInfo = GetDeviceInformation(targetDevice);
            if (footPedalSettingInfo == null)
            {
                return GetUpdateResultListForNoData();
            }

            List<DeviceSettingResult.DeviceUpdateResult> list = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult result;
            
            // A NO_FUNCTION value from the device marks that field unsupported; any other value
            // counts as success.
            if (footPedalSettingInfo.footPedalModeSetting != DeviceOperation.FunctionID.NO_FUNCTION)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.MODE), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.MODE), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            list.Add(result);

            // HANDS_FREE_NOT_ACTIVE on the device marks operation selection unsupported.
            if (footPedalSettingInfo.operationType != DeviceOperation.FootSwitchOperationType.HANDS_FREE_NOT_ACTIVE)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.SELECT_OPERATION), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.SELECT_OPERATION), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            list.Add(result);

            if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
            {
                // NOT_SUPPORT_SETTING from the device marks microphone mode unsupported for the
                // three names that have it.
                if (footPedalSettingInfo.microphoneMode != DeviceOperation.OnOffSetting.NOT_SUPPORT_SETTING)
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.MICROPHONEMODE),
                                                                       DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.MICROPHONEMODE),
                                                                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                list.Add(result);
            }
            string title = string.Empty;
            title = Glossary.GetString(Constant.dictionaryKeyNameEnum.REW_PEDAL);

            // Titles follow the on-screen layout: with the built-in controller, REW is reported as
            // LEFT, LISTEN as RIGHT and FF as TOP_LEFT. Unsupported rows keep the three-pedal
            // titles.
            if(footPedalSettingInfo.functionAtREW != DeviceOperation.FunctionID.NO_FUNCTION)
            {
                if( IsSelectFourPedalFootSwitch() )
                {
                    title = Glossary.GetString(Constant.dictionaryKeyNameEnum.LEFT);
                }
                result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            list.Add(result);

            title = Glossary.GetString(Constant.dictionaryKeyNameEnum.LISTEN);
            if (footPedalSettingInfo.functionAtListen != DeviceOperation.FunctionID.NO_FUNCTION)
            {
                if(IsSelectFourPedalFootSwitch())
                {
                    title = Glossary.GetString(Constant.dictionaryKeyNameEnum.RIGHT);
                }
                result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            list.Add(result);

            title = Glossary.GetString(Constant.dictionaryKeyNameEnum.FF_PEDAL);
            if (footPedalSettingInfo.functionAtFF != DeviceOperation.FunctionID.NO_FUNCTION)
            {
                if(IsSelectFourPedalFootSwitch())
                {
                    title = Glossary.GetString(Constant.dictionaryKeyNameEnum.TOP_LEFT);
                }
                result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            list.Add(result);

            // The TOP row is reported for every device except DS_5000 and DS_5500LP, whatever
            // controller layout is selected.
            if (!this.DeviceName.Equals(Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5000)) &&
                    !this.DeviceName.Equals(Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5500LP)))
            {

                title = Glossary.GetString(Constant.dictionaryKeyNameEnum.TOP);
                if (footPedalSettingInfo.functionAtTOP != DeviceOperation.FunctionID.NO_FUNCTION)
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                list.Add(result);
            }

            //
            // HandsFreeWndDataに画面の情報を写す。
            //
            WriteDeviceInfoData(ref this.handsFreeData);

            // The values sent are the screen values just written by WriteDeviceInfoData, not the
            // device values read at the start.
            DeviceOperation.FootPedalSetting footPedalInfo =  this.handsFreeData.footPedalInfo.GetFootPedalSettingClone();
            //
            //RS31の時は、FFに左、Listenに中央、REWに右のペダルの設定を使う。
            //
            if (this.handsFreeData.footPedalModelSetting == DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting.RS31)
            {
                // UpdateDataToDeviceForDM uses the same pairing of combos and device slots, so
                // both paths fill the same slots for the built-in controller.
                footPedalInfo.functionAtFF = this.handsFreeData.footPedalInfo.FunctionAtLeft;
                footPedalInfo.functionAtListen= this.handsFreeData.footPedalInfo.FunctionAtCenter;
                footPedalInfo.functionAtREW = this.handsFreeData.footPedalInfo.FunctionAtRight;
            }

            if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
            {
                // Microphone mode comes straight from the checkbox for the three names that show
                // it.
                if (chkEnableMicroPhoneMode.Checked)
                {
                    footPedalInfo.microphoneMode = DeviceOperation.OnOffSetting.ON;
                }
                else
                {
                    footPedalInfo.microphoneMode = DeviceOperation.OnOffSetting.OFF;
                }
            }

            Log.Output(Log.LogType.Info, "DeviceHandsFreeDetailUC", "UpdateDataToDeviceForDCP","Administrative Settings - Hands Free情報をデバイスに設定する");
            DSS.DeviceOperation.ResultCode result2 = DSS.DeviceOperation.ResultCode.RET_OK;

            // The device lock is taken again for the write; failing to get it yields
            // RET_DEVICE_LOCK_FAIL, which, like any other failure, is only logged.
            using (AutoCriticalSection section = new AutoCriticalSection(targetDevice, DeviceObjectKind.SYSTEM_INFO))
            {
                if (!section.IsEnable())
                {
                    result2 = DSS.DeviceOperation.ResultCode.RET_DEVICE_LOCK_FAIL;
                }
                else
                {
                    result2 = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(footPedalInfo, option);
                }

            }

            if (result2 != DSS.DeviceOperation.ResultCode.RET_OK)
            {
                Log.Output(Log.LogType.Error, "DeviceHandsFreeDetailUC", "UpdateDataToDeviceForDCP", string.Format(@"Administrative Settings - Hands Free情報の設定に失敗"));
            }

            // The returned rows describe the support detected by the read, not whether
            // SetFootPedalSetting succeeded.
            return list.ToArray();

        }

        /// <summary>
        /// Device の情報をRecPCに反映させる
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            // Starts from the device's own setting and overwrites only the fields the device
            // supports, so anything not changed goes back exactly as read.
            DeviceOperation.FootPedalSetting footPedalSettingInfo = GetDeviceInformation(targetDevice);
            if (footPedalSettingInfo == null)
            {
                return GetUpdateResultListForNoData();
            }

            List<DeviceSettingResult.DeviceUpdateResult> list = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult result;
            // Only an unlocked pedal mode, LockSetting.OFF, lets screen values in. Otherwise a
            // single LockFail row for HANDS_FREE_SETTING is reported, and the microphone step and
            // the write below still run with the device's values.
            if (footPedalSettingInfo.footPedalModeLockSetting == DeviceOperation.LockSetting.OFF)
            {

                if (footPedalSettingInfo.footPedalModeSetting != DeviceOperation.FunctionID.NO_FUNCTION)
                {
                    // Any press text other than CONTINUOUS_PRESS writes FOOT_MODE_SHORT.
                    if (cboPedalOperation.SelectedItem.ToString() == Glossary.GetString(Constant.dictionaryKeyNameEnum.CONTINUOUS_PRESS))
                    {
                        footPedalSettingInfo.footPedalModeSetting = DeviceOperation.FunctionID.FOOT_MODE_CONT;
                    }
                    else
                    {
                        footPedalSettingInfo.footPedalModeSetting = DeviceOperation.FunctionID.FOOT_MODE_SHORT;
                    }
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.MODE), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.MODE), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                list.Add(result);

                // The device's HANDS_FREE_NOT_ACTIVE is kept rather than replaced by the radio
                // choice.
                if (footPedalSettingInfo.operationType != DeviceOperation.FootSwitchOperationType.HANDS_FREE_NOT_ACTIVE)
                {
                    if (rbtDictation.Checked)
                    {
                        footPedalSettingInfo.operationType = DeviceOperation.FootSwitchOperationType.DICTATION;
                    }
                    else if (rbtTranscription.Checked)
                    {
                        footPedalSettingInfo.operationType = DeviceOperation.FootSwitchOperationType.TRANSCRIPTION;
                    }
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.SELECT_OPERATION), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.SELECT_OPERATION), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                list.Add(result);

                if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000) ||
                    this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100) ||
                    this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
                {
                    if (footPedalSettingInfo.microphoneMode != DeviceOperation.OnOffSetting.NOT_SUPPORT_SETTING)
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.MICROPHONEMODE),
                                                                          DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                    else
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.MICROPHONEMODE),
                                                                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                    list.Add(result);
                }

                string selectValue = "";
                // BOOKMARK_STAMP is only the starting value; each pedal branch below reassigns it
                // before it is used.
                DSS.DeviceOperation.FunctionID selectFuncID = FunctionID.BOOKMARK_STAMP;
                string title = string.Empty;
                title = Glossary.GetString(Constant.dictionaryKeyNameEnum.REW_PEDAL);


                // With the built-in controller the REW slot takes the RIGHT combo and is titled
                // LEFT. ON_CODE_NONE from the lookup keeps the device's value, while the row still
                // reports Success.
                if (footPedalSettingInfo.functionAtREW != DeviceOperation.FunctionID.NO_FUNCTION)
                {

                    selectValue = cboREWPedal.SelectedItem.ToString();
                    if(IsSelectFourPedalFootSwitch())
                    {
                        title = Glossary.GetString(Constant.dictionaryKeyNameEnum.LEFT);
                        selectValue = cboRIGHTPedal.SelectedItem.ToString();
                    }

                    selectFuncID = GetFootSwitchFunctionFromComboViewString(selectValue);
                    if (selectFuncID != DSS.DeviceOperation.FunctionID.ON_CODE_NONE)
                    {
                        footPedalSettingInfo.functionAtREW = selectFuncID;
                    }
                    result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                list.Add(result);

                title = Glossary.GetString(Constant.dictionaryKeyNameEnum.LISTEN);
                // With the built-in controller the LISTEN slot takes the CENTER combo and is
                // titled RIGHT.
                if (footPedalSettingInfo.functionAtListen != DeviceOperation.FunctionID.NO_FUNCTION)
                {
                    selectValue = cboLISTENPedal.SelectedItem.ToString();
                    if (IsSelectFourPedalFootSwitch())
                    {
                        selectValue = cboCENTERPedal.SelectedItem.ToString();
                        title = Glossary.GetString(Constant.dictionaryKeyNameEnum.RIGHT);
                    }
                    selectFuncID = GetFootSwitchFunctionFromComboViewString(selectValue);
                    if (selectFuncID != DSS.DeviceOperation.FunctionID.ON_CODE_NONE)
                    {
                        footPedalSettingInfo.functionAtListen = selectFuncID;
                    }
                    result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                list.Add(result);

                title = Glossary.GetString(Constant.dictionaryKeyNameEnum.FF_PEDAL);
                // With the built-in controller the FF slot takes the LEFT combo and is titled
                // TOP_LEFT.
                if (footPedalSettingInfo.functionAtFF != DeviceOperation.FunctionID.NO_FUNCTION)
                {
                    selectValue = cboFFPedal.SelectedItem.ToString();
                    if (IsSelectFourPedalFootSwitch())
                    {
                        selectValue = cboLEFTPedal.SelectedItem.ToString();
                        title = Glossary.GetString(Constant.dictionaryKeyNameEnum.TOP_LEFT);
                    }
                    selectFuncID = GetFootSwitchFunctionFromComboViewString(selectValue);
                    if (selectFuncID != DSS.DeviceOperation.FunctionID.ON_CODE_NONE)
                    {
                        footPedalSettingInfo.functionAtFF = selectFuncID;
                    }
                    result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                list.Add(result);

                if (!this.DeviceName.Equals(Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5000)) &&
                    !this.DeviceName.Equals(Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_5500LP)))
                {
                    title = Glossary.GetString(Constant.dictionaryKeyNameEnum.TOP);
                    // On a three-pedal controller TOP is set to BOOKMARK_STAMP; with the built-in
                    // controller it comes from the TOP combo through the table lookup.
                    if (footPedalSettingInfo.functionAtTOP != DeviceOperation.FunctionID.NO_FUNCTION)
                    {
                        if (IsSelectFourPedalFootSwitch())
                        {
                            selectValue = cboTOPPedal.SelectedItem.ToString();
                            selectFuncID = GetFootSwitchFunctionFromComboViewString(selectValue);
                        }
                        else
                        {
                            selectFuncID = FunctionID.BOOKMARK_STAMP;
                        }

                        if (selectFuncID != DSS.DeviceOperation.FunctionID.ON_CODE_NONE)
                        {
                            footPedalSettingInfo.functionAtTOP = selectFuncID;
                        }
                        result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                    else
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                    list.Add(result);
                }

            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Constant.dictionaryKeyNameEnum.HANDS_FREE_SETTING), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
                list.Add(result);

            }

            // Microphone mode is applied even when the lock branch left the other fields
            // unchanged.
            if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100) ||
                this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
            {
                if (chkEnableMicroPhoneMode.Checked)
                {
                    footPedalSettingInfo.microphoneMode = DeviceOperation.OnOffSetting.ON;
                }
                else
                {
                    footPedalSettingInfo.microphoneMode = DeviceOperation.OnOffSetting.OFF;
                }
            }

            Log.Output(Log.LogType.Info, "DeviceHandsFreeDetailUC", "UpdateDataToDeviceForDM", "Administrative Settings - Hands Free情報をデバイスに設定する");
            DSS.DeviceOperation.ResultCode result2 = DSS.DeviceOperation.ResultCode.RET_OK;

            // The lock is taken again for the write; the outcome of the write is logged and not
            // added to the rows.
            using (AutoCriticalSection section = new AutoCriticalSection(targetDevice, DeviceObjectKind.SYSTEM_INFO))
            {
                if (!section.IsEnable())
                {
                    result2 = DSS.DeviceOperation.ResultCode.RET_DEVICE_LOCK_FAIL;
                }
                else
                {
                    result2 = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(footPedalSettingInfo, option);
                }

            }

            if (result2 != DSS.DeviceOperation.ResultCode.RET_OK)
            {
                Log.Output(Log.LogType.Error, "DeviceHandsFreeDetailUC", "UpdateDataToDeviceForDM",
                          string.Format(@"Administrative Settings - Hands Free情報の設定に失敗"));
            }
         
            // Rows report which fields the device supports and whether the lock allowed changes.
            return list.ToArray();
        }

        /// <summary>
        /// 派生クラス側のデバイスへの子データ書き込み処理
        /// </summary>
        /// <param name="footPedalSettingInfo">フットペダルの設定情報</param>
        protected virtual void UpdateDataToDeviceForDMChild(DeviceOperation.FootPedalSetting footPedalSettingInfo, UpdateOption option)
        {
        
        }

        /// <summary>
        /// 値をデバイスに出荷値に戻す。、
        /// </summary>
        /// <param name="targetDevice">対象となるアパラデバイス</param>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            //
            // デフォルトの情報を取得
            //
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // Factory values for this DeviceName replace handsFreeData through the ref
                // argument. The screen is loaded from them before UpdateDataToDevice because both
                // update paths read the controls, and WriteBackOptions then stores the same screen
                // values.
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;
                deviceSettingUC.DeviceInfoManager.GetInitHandsFreeSetting(DeviceName, ref handsFreeData,deviceSettingUC.IsDeviceCustomizationTool);
            }

            //
            // 無くても良いがこの機能を呼び出した時に、値も反映させる。
            //
            LoadDeviceInfoData(this.handsFreeData);

            //
            // 想定値をデバイスに設定
            //
            DeviceSettingResult.DeviceUpdateResult[] rtnValue = UpdateDataToDevice(targetDevice, option);

            //
            // OptionFileにも保存しておく。
            // DCPで出荷値に戻したときに、この情報を印刷しているので。
            //
            WriteBackOptions();
            // Only the device update rows are returned; the result of WriteBackOptions is not part
            // of them.
            return rtnValue;
        }

      //機種用メソッド

        #region Helper Method

        /// <summary>
        /// 指定したFunctionIDがDictationかどうかの判断
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns></returns>
        private bool IsOperationTypeDictation(FunctionID functionId)
        {
            // Each of the five IDs listed appears only in the dictation tables; every other ID
            // gives false, including REC and BOOKMARK_STAMP, which both operations offer.
            bool dictation = false;

            switch (functionId)
            {
                case FunctionID.INDEX:
                case FunctionID.FF:
                case FunctionID.FILE_PLAYER:
                case FunctionID.INSTANT_SEARCH:
                case FunctionID.QUALITY_INDICATOR:
                    dictation = true;
                    break;
                default:
                    break;
            }

            return dictation;
        }

        #endregion
        /// <summary>
        /// イベントハンドラ

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching radios raises CheckedChanged on both buttons, so this runs twice per
                // switch. Each run refreshes the destination first because the defaults depend on
                // it, and the refill resets every pedal to its default.
                GetDeviceDestination();
                SetFootPedalComboBox();
                ApplySetting();

                /// <summary>
                /// Dictationの場合は、MicrophoneMode有効
                /// Transcriptionの場合は、MicrophoneMode無効
                /// </summary>
                if (this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9000) ||
                    this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9100) ||
                    this.DeviceName == Glossary.GetString(Constant.dictionaryKeyNameEnum.DS_9500))
                {

                    // The microphone group tracks the operation, enabled for Dictation and
                    // disabled for Transcription, but only for the three names that show it.
                    if (rbtDictation.Checked)
                    {
                        grpMicrophoneMode.Enabled = true;
                    }
                    else if(rbtTranscription.Checked)
                    {
                        grpMicrophoneMode.Enabled = false;
                    }

                }

            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, this.GetType().FullName, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, ex);
            }
        }

        /// <summary>
        /// チェックボックスの選択が変更された際に呼び出されます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Toggling microphone mode only re-applies the setting; no other control changes.
            ApplySetting();
        }

        /// <summary>
        /// コンボボックスの選択値が変更となった時に呼び出されます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // All seven pedal combos are wired here, so each SelectedItem assignment in the fill
            // methods also reaches ApplySetting.
            ApplySetting();
        }

        /// <summary>
        /// FootSwitch機種のコンボボックスが変更されたら、その機種のペダルの説明画面に切り替えます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboDeviceName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // Picture, positions and visibility are updated before ApplySetting; the pedal
                // contents stay as they were.
                SetFootSwitchImage();
                ApplySetting();

            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, this.GetType().FullName, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, ex);
            }
        }

        /// <summary>
        /// オペレーションのコンボボックスが変えられたら、設定できるペダルの内容を変えます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPedalOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A press mode change refills every pedal with its defaults, the same sequence as
                // a radio change.
                GetDeviceDestination();
                SetFootPedalComboBox();
                ApplySetting();

            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, this.GetType().FullName, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, ex);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing, and base disposal runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceHandsFreeDetailUC));
            this.grpHandsFreeSetting = new LockGroupBox();
            this.grpMicrophoneMode = new System.Windows.Forms.GroupBox();
            this.chkEnableMicroPhoneMode = new System.Windows.Forms.CheckBox();
            this.grpFootPedal = new System.Windows.Forms.GroupBox();
            this.cboTOPPedal = new AdjustDDWidthComboBox();
            this.cboPedalOperation = new System.Windows.Forms.ComboBox();
            this.cboDeviceName = new System.Windows.Forms.ComboBox();
            this.lblSampleScreen = new System.Windows.Forms.Label();
            this.lblPedalOperation = new System.Windows.Forms.Label();
            this.cboTempTopPedal = new AdjustDDWidthComboBox();
            this.pctFootSwitch = new System.Windows.Forms.PictureBox();
            this.lblFootRedal = new System.Windows.Forms.Label();
            this.cboLEFTPedal = new AdjustDDWidthComboBox();
            this.cboCENTERPedal = new AdjustDDWidthComboBox();
            this.cboRIGHTPedal = new AdjustDDWidthComboBox();
            this.cboLISTENPedal = new AdjustDDWidthComboBox();
            this.cboREWPedal = new AdjustDDWidthComboBox();
            this.cboFFPedal = new AdjustDDWidthComboBox();
            this.grpSelect = new System.Windows.Forms.GroupBox();
            this.rbtTranscription = new System.Windows.Forms.RadioButton();
            this.rbtDictation = new System.Windows.Forms.RadioButton();
            this.lblSelect = new System.Windows.Forms.Label();
            this.lblHandsFree = new System.Windows.Forms.Label();
            this.grpHandsFreeSetting.SuspendLayout();
            this.grpMicrophoneMode.SuspendLayout();
            this.grpFootPedal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctFootSwitch)).BeginInit();
            this.grpSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpHandsFreeSetting
            // 
            this.grpHandsFreeSetting.Controls.Add(this.grpMicrophoneMode);
            this.grpHandsFreeSetting.Controls.Add(this.grpFootPedal);
            this.grpHandsFreeSetting.Controls.Add(this.grpSelect);
            this.grpHandsFreeSetting.Controls.Add(this.lblHandsFree);
            this.grpHandsFreeSetting.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpHandsFreeSetting.ExecudeControls")));
            this.grpHandsFreeSetting.Location = new System.Drawing.Point(16, 8);
            this.grpHandsFreeSetting.Name = "grpHandsFreeSetting";
            this.grpHandsFreeSetting.Size = new System.Drawing.Size(560, 504);
            this.grpHandsFreeSetting.TabIndex = 0;
            this.grpHandsFreeSetting.TabStop = false;
            this.grpHandsFreeSetting.Text = "_Hands Free Setting";
            // 
            // grpMicrophoneMode
            // 
            this.grpMicrophoneMode.Controls.Add(this.chkEnableMicroPhoneMode);
            this.grpMicrophoneMode.Location = new System.Drawing.Point(16, 95);
            this.grpMicrophoneMode.Name = "grpMicrophoneMode";
            this.grpMicrophoneMode.Size = new System.Drawing.Size(528, 58);
            this.grpMicrophoneMode.TabIndex = 2;
            this.grpMicrophoneMode.TabStop = false;
            this.grpMicrophoneMode.Text = "Microphone Mode";
            // 
            // chkEnableMicroPhoneMode
            // 
            this.chkEnableMicroPhoneMode.AutoSize = true;
            this.chkEnableMicroPhoneMode.Location = new System.Drawing.Point(14, 25);
            this.chkEnableMicroPhoneMode.Name = "chkEnableMicroPhoneMode";
            this.chkEnableMicroPhoneMode.Size = new System.Drawing.Size(174, 19);
            this.chkEnableMicroPhoneMode.TabIndex = 0;
            this.chkEnableMicroPhoneMode.Text = "Microphone Mode有効/無効";
            this.chkEnableMicroPhoneMode.UseVisualStyleBackColor = true;
            this.chkEnableMicroPhoneMode.CheckedChanged += new System.EventHandler(this.chkox_SelectedValueChanged);
            // 
            // grpFootPedal
            // 
            this.grpFootPedal.Controls.Add(this.cboTOPPedal);
            this.grpFootPedal.Controls.Add(this.cboPedalOperation);
            this.grpFootPedal.Controls.Add(this.cboDeviceName);
            this.grpFootPedal.Controls.Add(this.lblSampleScreen);
            this.grpFootPedal.Controls.Add(this.lblPedalOperation);
            this.grpFootPedal.Controls.Add(this.cboTempTopPedal);
            this.grpFootPedal.Controls.Add(this.pctFootSwitch);
            this.grpFootPedal.Controls.Add(this.lblFootRedal);
            this.grpFootPedal.Controls.Add(this.cboLEFTPedal);
            this.grpFootPedal.Controls.Add(this.cboCENTERPedal);
            this.grpFootPedal.Controls.Add(this.cboRIGHTPedal);
            this.grpFootPedal.Controls.Add(this.cboLISTENPedal);
            this.grpFootPedal.Controls.Add(this.cboREWPedal);
            this.grpFootPedal.Controls.Add(this.cboFFPedal);
            this.grpFootPedal.Location = new System.Drawing.Point(16, 160);
            this.grpFootPedal.Name = "grpFootPedal";
            this.grpFootPedal.Size = new System.Drawing.Size(528, 328);
            this.grpFootPedal.TabIndex = 3;
            this.grpFootPedal.TabStop = false;
            this.grpFootPedal.Text = "_Foot Pedal の設定";
            // 
            // cboTOPPedal
            // 
            this.cboTOPPedal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTOPPedal.FormattingEnabled = true;
            this.cboTOPPedal.Location = new System.Drawing.Point(208, 120);
            this.cboTOPPedal.Name = "cboTOPPedal";
            this.cboTOPPedal.Size = new System.Drawing.Size(133, 23);
            this.cboTOPPedal.TabIndex = 5;
            this.cboTOPPedal.Visible = false;
            this.cboTOPPedal.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // cboPedalOperation
            // 
            this.cboPedalOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPedalOperation.FormattingEnabled = true;
            this.cboPedalOperation.Location = new System.Drawing.Point(16, 120);
            this.cboPedalOperation.Name = "cboPedalOperation";
            this.cboPedalOperation.Size = new System.Drawing.Size(168, 23);
            this.cboPedalOperation.TabIndex = 4;
            this.cboPedalOperation.SelectedIndexChanged += new System.EventHandler(this.cboPedalOperation_SelectedIndexChanged);
            // 
            // cboDeviceName
            // 
            this.cboDeviceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDeviceName.FormattingEnabled = true;
            this.cboDeviceName.Location = new System.Drawing.Point(16, 72);
            this.cboDeviceName.Name = "cboDeviceName";
            this.cboDeviceName.Size = new System.Drawing.Size(168, 23);
            this.cboDeviceName.TabIndex = 2;
            this.cboDeviceName.SelectedIndexChanged += new System.EventHandler(this.cboDeviceName_SelectedIndexChanged);
            // 
            // lblSampleScreen
            // 
            this.lblSampleScreen.Location = new System.Drawing.Point(8, 56);
            this.lblSampleScreen.Name = "lblSampleScreen";
            this.lblSampleScreen.Size = new System.Drawing.Size(128, 19);
            this.lblSampleScreen.TabIndex = 1;
            this.lblSampleScreen.Text = "サンプルスクリーン";
            // 
            // lblPedalOperation
            // 
            this.lblPedalOperation.AutoSize = true;
            this.lblPedalOperation.Location = new System.Drawing.Point(8, 104);
            this.lblPedalOperation.Name = "lblPedalOperation";
            this.lblPedalOperation.Size = new System.Drawing.Size(99, 15);
            this.lblPedalOperation.TabIndex = 3;
            this.lblPedalOperation.Text = "ペダルオペレーション";
            // 
            // cboTempTopPedal
            // 
            this.cboTempTopPedal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTempTopPedal.FormattingEnabled = true;
            this.cboTempTopPedal.Location = new System.Drawing.Point(208, 120);
            this.cboTempTopPedal.Name = "cboTempTopPedal";
            this.cboTempTopPedal.Size = new System.Drawing.Size(133, 23);
            this.cboTempTopPedal.TabIndex = 9;
            this.cboTempTopPedal.Visible = false;
            // 
            // pctFootSwitch
            // 
            this.pctFootSwitch.Location = new System.Drawing.Point(182, 160);
            this.pctFootSwitch.Name = "pctFootSwitch";
            this.pctFootSwitch.Size = new System.Drawing.Size(185, 110);
            this.pctFootSwitch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctFootSwitch.TabIndex = 9;
            this.pctFootSwitch.TabStop = false;
            // 
            // lblFootRedal
            // 
            this.lblFootRedal.Location = new System.Drawing.Point(8, 16);
            this.lblFootRedal.Name = "lblFootRedal";
            this.lblFootRedal.Size = new System.Drawing.Size(512, 38);
            this.lblFootRedal.TabIndex = 0;
            this.lblFootRedal.Text = "_Foot Pedal の動作を設定してください";
            // 
            // cboLEFTPedal
            // 
            this.cboLEFTPedal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLEFTPedal.FormattingEnabled = true;
            this.cboLEFTPedal.Location = new System.Drawing.Point(32, 200);
            this.cboLEFTPedal.Name = "cboLEFTPedal";
            this.cboLEFTPedal.Size = new System.Drawing.Size(133, 23);
            this.cboLEFTPedal.TabIndex = 6;
            this.cboLEFTPedal.Visible = false;
            this.cboLEFTPedal.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // cboCENTERPedal
            // 
            this.cboCENTERPedal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCENTERPedal.FormattingEnabled = true;
            this.cboCENTERPedal.Location = new System.Drawing.Point(208, 288);
            this.cboCENTERPedal.Name = "cboCENTERPedal";
            this.cboCENTERPedal.Size = new System.Drawing.Size(133, 23);
            this.cboCENTERPedal.TabIndex = 8;
            this.cboCENTERPedal.Visible = false;
            this.cboCENTERPedal.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // cboRIGHTPedal
            // 
            this.cboRIGHTPedal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRIGHTPedal.FormattingEnabled = true;
            this.cboRIGHTPedal.Location = new System.Drawing.Point(384, 200);
            this.cboRIGHTPedal.Name = "cboRIGHTPedal";
            this.cboRIGHTPedal.Size = new System.Drawing.Size(133, 23);
            this.cboRIGHTPedal.TabIndex = 7;
            this.cboRIGHTPedal.Visible = false;
            this.cboRIGHTPedal.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // cboLISTENPedal
            // 
            this.cboLISTENPedal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLISTENPedal.FormattingEnabled = true;
            this.cboLISTENPedal.Location = new System.Drawing.Point(208, 288);
            this.cboLISTENPedal.Name = "cboLISTENPedal";
            this.cboLISTENPedal.Size = new System.Drawing.Size(133, 23);
            this.cboLISTENPedal.TabIndex = 12;
            this.cboLISTENPedal.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // cboREWPedal
            // 
            this.cboREWPedal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboREWPedal.FormattingEnabled = true;
            this.cboREWPedal.Location = new System.Drawing.Point(384, 200);
            this.cboREWPedal.Name = "cboREWPedal";
            this.cboREWPedal.Size = new System.Drawing.Size(133, 23);
            this.cboREWPedal.TabIndex = 11;
            this.cboREWPedal.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // cboFFPedal
            // 
            this.cboFFPedal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFFPedal.FormattingEnabled = true;
            this.cboFFPedal.Location = new System.Drawing.Point(32, 200);
            this.cboFFPedal.Name = "cboFFPedal";
            this.cboFFPedal.Size = new System.Drawing.Size(133, 23);
            this.cboFFPedal.TabIndex = 9;
            this.cboFFPedal.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // grpSelect
            // 
            this.grpSelect.Controls.Add(this.rbtTranscription);
            this.grpSelect.Controls.Add(this.rbtDictation);
            this.grpSelect.Controls.Add(this.lblSelect);
            this.grpSelect.Location = new System.Drawing.Point(16, 20);
            this.grpSelect.Name = "grpSelect";
            this.grpSelect.Size = new System.Drawing.Size(528, 70);
            this.grpSelect.TabIndex = 1;
            this.grpSelect.TabStop = false;
            this.grpSelect.Text = "_操作の選択";
            // 
            // rbtTranscription
            // 
            this.rbtTranscription.AutoSize = true;
            this.rbtTranscription.Location = new System.Drawing.Point(140, 43);
            this.rbtTranscription.Name = "rbtTranscription";
            this.rbtTranscription.Size = new System.Drawing.Size(104, 19);
            this.rbtTranscription.TabIndex = 2;
            this.rbtTranscription.Text = "_Transcription";
            this.rbtTranscription.UseVisualStyleBackColor = true;
            this.rbtTranscription.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbtDictation
            // 
            this.rbtDictation.AutoSize = true;
            this.rbtDictation.Checked = true;
            this.rbtDictation.Location = new System.Drawing.Point(15, 43);
            this.rbtDictation.Name = "rbtDictation";
            this.rbtDictation.Size = new System.Drawing.Size(80, 19);
            this.rbtDictation.TabIndex = 1;
            this.rbtDictation.TabStop = true;
            this.rbtDictation.Text = "_Dictation";
            this.rbtDictation.UseVisualStyleBackColor = true;
            this.rbtDictation.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // lblSelect
            // 
            this.lblSelect.AutoSize = true;
            this.lblSelect.Location = new System.Drawing.Point(15, 20);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(205, 15);
            this.lblSelect.TabIndex = 0;
            this.lblSelect.Text = "_ハンズフリーで行う操作を選択してください";
            // 
            // lblHandsFree
            // 
            this.lblHandsFree.Location = new System.Drawing.Point(16, 24);
            this.lblHandsFree.Name = "lblHandsFree";
            this.lblHandsFree.Size = new System.Drawing.Size(516, 51);
            this.lblHandsFree.TabIndex = 0;
            this.lblHandsFree.Text = "_ここではハンズフリーの設定を行うことができます。\r\nレコーダのクレードルへ Foot Pedal を接続する" +
    "ことで、レコーダをハンズフリーで操作することが可能になります。\r\n";
            this.lblHandsFree.Visible = false;
            // 
            // DeviceHandsFreeDetailUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpHandsFreeSetting);
            this.Name = "DeviceHandsFreeDetailUC";
            this.grpHandsFreeSetting.ResumeLayout(false);
            this.grpMicrophoneMode.ResumeLayout(false);
            this.grpMicrophoneMode.PerformLayout();
            this.grpFootPedal.ResumeLayout(false);
            this.grpFootPedal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctFootSwitch)).EndInit();
            this.grpSelect.ResumeLayout(false);
            this.grpSelect.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Combos for the three-pedal layout share designer positions with LEFT, CENTER and RIGHT,
        /// and ChangeFootSwitchComboBoxVisible keeps one of each pair visible.
        /// </summary>
        private AdjustDDWidthComboBox cboFFPedal;
        private AdjustDDWidthComboBox cboLISTENPedal;
        private AdjustDDWidthComboBox cboREWPedal;
        private System.Windows.Forms.Label lblFootRedal;
        private System.Windows.Forms.Label lblSelect;
        private System.Windows.Forms.PictureBox pctFootSwitch;
        /// <summary>
        /// Stays hidden and has no handler; its location seeds topComboBoxPoint.
        /// </summary>
        private AdjustDDWidthComboBox cboTempTopPedal;
        private System.Windows.Forms.Label lblSampleScreen;
        private System.Windows.Forms.Label lblPedalOperation;
        /// <summary>
        /// Holds the two press modes in a fixed order that LoadDeviceInfoData relies on.
        /// </summary>
        private System.Windows.Forms.ComboBox cboPedalOperation;
        /// <summary>
        /// Holds the three controller names; its selection decides layout, picture and the model
        /// written back.
        /// </summary>
        private System.Windows.Forms.ComboBox cboDeviceName;
        /// <summary>
        /// Disabled for DS_5000 and DS_5500LP by SetFootPedalComboBox, and visible only with the
        /// built-in controller.
        /// </summary>
        private AdjustDDWidthComboBox cboTOPPedal;
        private AdjustDDWidthComboBox cboLEFTPedal;
        private AdjustDDWidthComboBox cboRIGHTPedal;
        private AdjustDDWidthComboBox cboCENTERPedal;
        protected System.Windows.Forms.GroupBox grpSelect;
        protected System.Windows.Forms.Label lblHandsFree;

        /// <summary>
        /// Its ControlLocked state is stored as FootPedalModeLockSetting and restored from it.
        /// </summary>
        protected LockGroupBox grpHandsFreeSetting;
        protected System.Windows.Forms.RadioButton rbtTranscription;
        /// <summary>
        /// Checked in the designer, so Dictation is the operation before any data is loaded.
        /// </summary>
        protected System.Windows.Forms.RadioButton rbtDictation;
        protected System.Windows.Forms.GroupBox grpFootPedal;
        /// <summary>
        /// Hidden by SetControls for devices other than DS_9000, DS_9100 and DS_9500.
        /// </summary>
        private System.Windows.Forms.GroupBox grpMicrophoneMode;
        /// <summary>
        /// Read for those three names when writing and updating, and set from stored data on load.
        /// </summary>
        private System.Windows.Forms.CheckBox chkEnableMicroPhoneMode;

    }
}
