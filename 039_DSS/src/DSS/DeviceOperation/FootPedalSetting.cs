/*
 * Holds foot pedal settings and converts between this program's FunctionID and Country enums and
 * the codes used by the interop SoltaRel library. The To...(byte) methods turn device values into
 * enums, and an unknown code becomes UnSupport or, for destinations, is carried over by number.
 * The ToOa... methods go the other way and throw on any FunctionID outside their table, so a value
 * read as UnSupport must be replaced before it is written back. One converter pair serves the
 * press-type codes and the other serves the hands-free button codes.
 */
using System;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Foot Pedalの情報を管理するクラス
    /// </summary>
    public class FootPedalSetting : ICloneable
    {
        /// <summary>
        /// Foot Pedalの機能
        /// Footの時は押下方法、Hand Freeの時は機能が入る
        /// </summary>
        public FunctionID               footPedalModeSetting;
        /// <summary>
        /// Foot Pedalの機能ロック
        /// </summary>
        public LockSetting              footPedalModeLockSetting;
        /// <summary>
        /// Foot Pedalのリモート操作
        /// </summary>
        public OnOffSetting             microphoneMode;
        /// <summary>
        /// Foot Pedalの追加機能:CFファストフォワード
        /// </summary>
        public FunctionID               functionAtFF;
        /// <summary>
        /// Foot Pedalの追加機能:プレイボタン
        /// </summary>
        public FunctionID               functionAtListen;
        /// <summary>
        /// Foot Pedalの追加機能:CFリワインド
        /// </summary>
        public FunctionID               functionAtREW;
        /// <summary>
        /// Foot Pedalの追加機能:TOP押下時
        /// </summary>
        public FunctionID               functionAtTOP;
        /// <summary>
        /// Foot Pedalの動作タイプ
        /// </summary>
        public FootSwitchOperationType  operationType = FootSwitchOperationType.UnSupport;

        /// <summary>
        /// Backing field; the property adds no checks.
        /// </summary>
        private Country deviceDestination;
        /// <summary>
        /// デバイス仕向け地
        /// </summary>
        public Country DeviceDestination
        {
            get
            {
                return deviceDestination;
            }
            set
            {
                deviceDestination = value;
            }
        }

        /// <summary>
        /// oaFootPedalOperationをFunctionIDに変換する
        /// </summary>
        /// <param name="value">変換するFunctionID値</param>
        /// <returns>oaFootPedalOperationから変換したFunctionID列挙子</returns>
        internal static FunctionID ToFootPedalModeFunctionID(byte value)
        {
            // Only the short-press and continuous-press codes are recognized; any other byte, such
            // as a hands-free function code, yields UnSupport instead of an error.
            switch (value)
            {
                case (byte)oaFootPedalOperation.OA_FOOTPEDAL_OPERATION_SHORT_PRESS:
                    return FunctionID.FootSWShortPush;
                case (byte)oaFootPedalOperation.OA_FOOTPEDAL_OPERATION_CONTINUOUS_PRESS:
                    return FunctionID.FootSWContinuousPush;
                default:
                    return FunctionID.UnSupport;
            }
        }

        /// <summary>
        /// FunctionIDからoaFootPedalOperationを生成する
        /// </summary>
        /// <param name="value">変換する値</param>
        /// <returns>変換したoaFootPedalOperation列挙子</returns>
        /// <exception cref="Exception">値が不正な場合</exception>
        internal static oaFootPedalOperation ToOaFootPedalOperation(FunctionID value)
        {
            // Inverse of ToFootPedalModeFunctionID for its two values; UnSupport or any hands-free
            // FunctionID throws, so the caller has to know which mode the pedal is in before
            // converting.
            switch (value)
            {
            case FunctionID.FootSWShortPush:
                return oaFootPedalOperation.OA_FOOTPEDAL_OPERATION_SHORT_PRESS;
            case FunctionID.FootSWContinuousPush:
                return oaFootPedalOperation.OA_FOOTPEDAL_OPERATION_CONTINUOUS_PRESS;
            default:
                throw new Exception(String.Format("Invalid value=[{0}]", value.ToString()));
            }
        }

        /// <summary>
        /// oaHandsFreeFunctionIDをFunctionIDに変換する
        /// </summary>
        /// <param name="value">変換するFunctionID値</param>
        /// <returns>oaHandsFreeFunctionIDから変換したFunctionID列挙子</returns>
        internal static FunctionID ToHandsFreeFunctionID(byte value)
        {
            // Eleven device codes map one-to-one onto the FootSW button values;
            // FootSWButtonDisable is a real setting and survives a round trip, while UnSupport
            // only marks a code that this table does not know.
            switch (value)
            {
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REW:
                    return FunctionID.FootSWRevButton;
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_PLAY:
                    return FunctionID.FootSWPlayButton;
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_FF:
                    return FunctionID.FootSWFfButton;
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REC:
                    return FunctionID.FootSWRecButton;
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_STOP:
                    return FunctionID.FootSWStopButton;
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_NEW:
                    return FunctionID.FootSWNewButton;
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_DISABLE:
                    return FunctionID.FootSWButtonDisable;
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_INSERT:
                    return FunctionID.FootSWInsertButton;
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_INDEX:
                    return FunctionID.FootSWIndexButton;
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_PRIORITY:
                    return FunctionID.FootSWPriorityButton;
                case (byte)oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_EOF_BOF:
                    return FunctionID.FootSWEofBofButton;
                default:
                    return FunctionID.UnSupport;
            }
        }

        /// <summary>
        /// FunctionIDからoaHandsFreeFunctionIDを生成する
        /// </summary>
        /// <param name="value">変換する値</param>
        /// <returns>変換したoaHandsFreeFunctionID列挙子</returns>
        /// <exception cref="Exception">値が不正な場合</exception>
        internal static oaHandsFreeFunctionID ToOaHandsFreeFunctionID(FunctionID value)
        {
            // Mirror of ToHandsFreeFunctionID with the same eleven pairs reversed, so a new
            // function has to be added to both switches to survive a round trip.
            switch (value)
            {
                case FunctionID.FootSWRevButton:        // CF->リワインド
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REW;
                case FunctionID.FootSWPlayButton:       // プレイ
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_PLAY;
                case FunctionID.FootSWFfButton:         // CF->ファストフォワード
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_FF;
                case FunctionID.FootSWRecButton:        // レコード
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REC;
                case FunctionID.FootSWStopButton:       // ストップ
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_STOP;
                case FunctionID.FootSWNewButton:        // ニューボタン
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_NEW;
                case FunctionID.FootSWButtonDisable:    // 無効
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_DISABLE;
                case FunctionID.FootSWInsertButton:     // インサート
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_INSERT;
                case FunctionID.FootSWIndexButton:      // インデックス
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_INDEX;
                case FunctionID.FootSWPriorityButton:   // プライオリティ
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_PRIORITY;
                case FunctionID.FootSWEofBofButton:     // EOF/BOF移動
                    return oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_EOF_BOF;
                default:
                    // Reached for UnSupport, for the two press-type values and for any FunctionID
                    // that is not a hands-free button.
                    throw new Exception(String.Format("Invalid value=[{0}]", value.ToString()));
            }
        }

        /// <summary>
        /// oaDestinationをCountryに変換する
        /// </summary>
        /// <param name="value">変換する値</param>
        /// <returns>変換したCountry列挙子</returns>
        internal static Country ToFootPedalModeDestination(byte value)
        {
            // The byte is cast to oaDestination first, so values that are not defined members
            // still pass through instead of failing.
            var temp = (oaDestination)value;
            switch (temp)
            {
                case oaDestination.OA_DESTINATION_US:
                    return Country.Us;
                case oaDestination.OA_DESTINATION_JP:
                    return Country.Japan;
                case oaDestination.OA_DESTINATION_EU:
                    return Country.Eu;
                case oaDestination.OA_DESTINATION_US_EU:
                    return Country.UsEu;
                default:
                    // Unlisted destinations are not rejected: the value is carried into Country by
                    // its number, so the result is whichever Country member, if any, has that
                    // number.
                    return (Country)temp;
            }
        }

        #region ICloneable メンバ
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
