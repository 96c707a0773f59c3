/*
 * Holds a recorder's slider type, record-button mode and per-mode function-button assignments. It
 * also converts slider types and button functions between this program's enums and interop
 * SoltaRel codes. ToSliderType and ToFunctionID read a device byte and return UnSupport for
 * unknown codes. ToOaSliderTypes and ToOaDvrFunctionID throw on any value outside their table, so
 * an unknown value read from a device has to be replaced before it can be written. Clone copies
 * each assignment array, so the copy can be edited without changing the original.
 */
using System;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Function Buttonの情報を管理するクラス
    /// </summary>
    public class FunctionButtonSetting : ICloneable
    {
        /// <summary>
        /// スライダーポジション設定
        /// </summary>
        public SliderType                   slideButtonTypeSetting;
        /// <summary>
        /// スライダーポジション設定ロック情報
        /// </summary>
        public LockSetting                  slideButtonTypeLockSetting;
        /// <summary>
        /// REC ButtonMode設定
        /// </summary>
        public RecButtonMode                recButtonModeSetting;
        /// <summary>
        /// REC ButtonMode設定ロック情報
        /// </summary>
        public LockSetting                  recButtonModeLockSetting;
        /// <summary>
        /// Function Buttonの数
        /// </summary>
        public byte                         numOfFunctionButton;       
        /// <summary>
        /// Function Button設定ロック情報
        /// </summary>
        public LockSetting                  functionButtonListLockSetting;
        /// <summary>
        /// Function ButtonのButtonID
        /// </summary>
        public ButtonID[]                   buttonIDList;
        /// <summary>
        /// New Mode時のFunction Button別Function機能
        /// </summary>
        public FunctionID[]                 functionAtNewModeList;
        /// <summary>
        /// Stop Mode時のFunction Button別Function機能
        /// </summary>
        public FunctionID[]                 functionAtStopModeList;
        /// <summary>
        /// List Mode時のFunction Button別Function機能
        /// </summary>
        public FunctionID[]                 functionAtListModeList;
        /// <summary>
        /// Rec Mode時のFunction Button別Function機能
        /// </summary>
        public FunctionID[]                 functionAtRecModeList;
        /// <summary>
        /// Play Mode時のFunction Button別Function機能
        /// </summary>
        public FunctionID[]                 functionAtPlayModeList;

        /// <summary>
        /// oaSliderTypesをSliderTypeに変換する
        /// </summary>
        /// <param name="value">変換するSliderType値</param>
        /// <returns>oaSliderTypesから変換したSliderType列挙子</returns>
        internal static SliderType ToSliderType(byte value)
        {
            // Three slider codes are known; any other byte becomes UnSupport instead of an error.
            switch (value)
            {
            case (byte)oaSliderTypes.OA_SLIDER_TYPES_TYPEA:
                return SliderType.TypeA;
            case (byte)oaSliderTypes.OA_SLIDER_TYPES_TYPEB:
                return SliderType.TypeB;
            case (byte)oaSliderTypes.OA_SLIDER_TYPES_TYPEC:
                return SliderType.TypeC;
            default:
                return SliderType.UnSupport;
            }
        }
        /// <summary>
        /// SliderTypeからoaSliderTypesを生成する
        /// </summary>
        /// <param name="value">変換する値</param>
        /// <returns>変換したSliderType列挙子</returns>
        /// <exception cref="Exception">値が不正な場合</exception>
        internal static oaSliderTypes ToOaSliderTypes(SliderType value)
        {
            // Inverse of ToSliderType; UnSupport throws, so a slider setting read with an unknown
            // code cannot be written back unchanged.
            switch (value)
            {
            case SliderType.TypeA:
                return oaSliderTypes.OA_SLIDER_TYPES_TYPEA;
            case SliderType.TypeB:
                return oaSliderTypes.OA_SLIDER_TYPES_TYPEB;
            case SliderType.TypeC:
                return oaSliderTypes.OA_SLIDER_TYPES_TYPEC;
            default:
                // The message carries the enum name from ToString, for example "Invalid
                // value=[UnSupport]".
                throw new Exception(String.Format("Invalid value=[{0}]", value.ToString()));
            }
        }

        /// <summary>
        /// oaDvrFunctionIDをFunctionIDに変換する
        /// </summary>
        /// <param name="value">変換するFunctionID値</param>
        /// <returns>oaDvrFunctionIDから変換したFunctionID列挙子</returns>
        internal static FunctionID ToFunctionID(byte value)
        {
            // Twenty-five device function codes map one-to-one onto FunctionID. Disable is the
            // device's own code for no function and survives a round trip, while UnSupport only
            // marks a code that this table lacks.
            switch (value)
            {
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_DISABLE:
                    return FunctionID.Disable;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_FOLDER:
                    return FunctionID.FolderButton;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_INDEX:
                    return FunctionID.IndexButton;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_DISPLAY:
                    return FunctionID.DisplayButton;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY:
                    return FunctionID.PriorityMode;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_REC_MODE:
                    return FunctionID.RecordingMode;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_MICSENSE:
                    return FunctionID.MicSenceMode;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_VCVA:
                    return FunctionID.VCVAMode;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_INSERT:
                    return FunctionID.InsertRecMode;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_FILE_LOCK:
                    return FunctionID.FileLock;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_SPEED:
                    return FunctionID.SpeedButton;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_VERBAL:
                    return FunctionID.VerbalButton;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_PENDING:
                    return FunctionID.PendingButton;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_NEW:
                    return FunctionID.NewButton;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_INFORMATION:
                    return FunctionID.Information;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_MENU:
                    return FunctionID.Menu;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_FILE_COPY:
                    return FunctionID.FileCopy;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_FOLDER_COPY:
                    return FunctionID.FolderCopy;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_ALL_COPY:
                    return FunctionID.AllCopy;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_WIFI:
                    return FunctionID.Wifi;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_AUTO_VR:
                    return FunctionID.VoiceRecognition;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_SEND:
                    return FunctionID.Send;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_LIST:
                    return FunctionID.List;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_FILTER:
                    return FunctionID.Filter;
                case (byte)oaDvrFunctionID.OA_DVR_FUNCID_MICMODE:
                    return FunctionID.MicMode;
                default:
                    // An unknown code is not an error here; it shows up as UnSupport, and
                    // ToOaDvrFunctionID then refuses it.
                    return FunctionID.UnSupport;
            }
        }

        /// <summary>
        /// FunctionIDからoaDvrFunctionIDを生成する
        /// </summary>
        /// <param name="value">変換する値</param>
        /// <returns>変換したoaDvrFunctionID列挙子</returns>
        /// <exception cref="Exception">値が不正な場合</exception>
        internal static oaDvrFunctionID ToOaDvrFunctionID(FunctionID value)
        {
            // Exact reverse of ToFunctionID with the same twenty-five pairs; a new function has to
            // go into both switches, or it reads as UnSupport or throws when written.
            switch (value)
            {
            case FunctionID.Disable:
                return oaDvrFunctionID.OA_DVR_FUNCID_DISABLE;
            case FunctionID.FolderButton:
                return oaDvrFunctionID.OA_DVR_FUNCID_FOLDER;
            case FunctionID.IndexButton:
                return oaDvrFunctionID.OA_DVR_FUNCID_INDEX;
            case FunctionID.DisplayButton:
                return oaDvrFunctionID.OA_DVR_FUNCID_DISPLAY;
            case FunctionID.PriorityMode:
                return oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY;
            case FunctionID.RecordingMode:
                return oaDvrFunctionID.OA_DVR_FUNCID_REC_MODE;
            case FunctionID.MicSenceMode:
                return oaDvrFunctionID.OA_DVR_FUNCID_MICSENSE;
            case FunctionID.VCVAMode:
                return oaDvrFunctionID.OA_DVR_FUNCID_VCVA;
            case FunctionID.InsertRecMode:
                return oaDvrFunctionID.OA_DVR_FUNCID_INSERT;
            case FunctionID.FileLock:
                return oaDvrFunctionID.OA_DVR_FUNCID_FILE_LOCK;
            case FunctionID.SpeedButton:
                return oaDvrFunctionID.OA_DVR_FUNCID_SPEED;
            case FunctionID.VerbalButton:
                return oaDvrFunctionID.OA_DVR_FUNCID_VERBAL;
            case FunctionID.PendingButton:
                return oaDvrFunctionID.OA_DVR_FUNCID_PENDING;
            case FunctionID.NewButton:
                return oaDvrFunctionID.OA_DVR_FUNCID_NEW;
            case FunctionID.Information:
                return oaDvrFunctionID.OA_DVR_FUNCID_INFORMATION;
            case FunctionID.Menu:
                return oaDvrFunctionID.OA_DVR_FUNCID_MENU;
            case FunctionID.FileCopy:
                return oaDvrFunctionID.OA_DVR_FUNCID_FILE_COPY;
            case FunctionID.FolderCopy:
                return oaDvrFunctionID.OA_DVR_FUNCID_FOLDER_COPY;
            case FunctionID.AllCopy:
                return oaDvrFunctionID.OA_DVR_FUNCID_ALL_COPY;
            case FunctionID.Wifi:
                return oaDvrFunctionID.OA_DVR_FUNCID_WIFI;
            case FunctionID.VoiceRecognition:
                return oaDvrFunctionID.OA_DVR_FUNCID_AUTO_VR;
            case FunctionID.Send:
                return oaDvrFunctionID.OA_DVR_FUNCID_SEND;
            case FunctionID.List:
                return oaDvrFunctionID.OA_DVR_FUNCID_LIST;
            case FunctionID.Filter:
                return oaDvrFunctionID.OA_DVR_FUNCID_FILTER;
            case FunctionID.MicMode:
                return oaDvrFunctionID.OA_DVR_FUNCID_MICMODE;
            default:
                // Reached for UnSupport and for any FunctionID outside this table, such as the
                // foot-switch values that FootPedalSetting converts.
                throw new Exception(String.Format("Invalid value=[{0}]", value.ToString()));
            }
        }

        #region ICloneable メンバ
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public object Clone()
        {
            // MemberwiseClone copies the single-value fields but leaves all six arrays shared with
            // this instance, so each array is replaced below.
            FunctionButtonSetting newValue = (FunctionButtonSetting)MemberwiseClone();
            // A null array stays null in the copy; Array.Clone gives a new array of the same
            // length holding the same elements, so assigning an element in the copy leaves this
            // instance's array alone.
            if (buttonIDList != null)
            {
                newValue.buttonIDList       = (ButtonID[])buttonIDList.Clone();
            }
            if (functionAtNewModeList != null)
            {
                newValue.functionAtNewModeList  = (FunctionID[])functionAtNewModeList.Clone();
            }
            if (functionAtPlayModeList != null)
            {
                newValue.functionAtPlayModeList = (FunctionID[])functionAtPlayModeList.Clone();
            }
            if (functionAtRecModeList != null)
            {
                newValue.functionAtRecModeList  = (FunctionID[])functionAtRecModeList.Clone();
            }
            if (functionAtStopModeList != null)
            {
                newValue.functionAtStopModeList = (FunctionID[])functionAtStopModeList.Clone();
            }
            if (functionAtListModeList != null)
            {
                newValue.functionAtListModeList = (FunctionID[])functionAtListModeList.Clone();
            }
            // Example: after newValue.functionAtRecModeList[0] is set to FunctionID.Disable,
            // this.functionAtRecModeList[0] still holds its old value.
            return newValue;
        }
        #endregion
    }
}
