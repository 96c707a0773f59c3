/*
 * Converts a Directrec customization between its stored profile form (CfgDvElmtDRCustomize) and
 * the device-operation form it inherits from DirectrecConfigurationInfo. The constructor loads the
 * inherited fields from the profile object. SetDataFromDevOpeData then overwrites them with data
 * from the device layer. GetDataToProfile writes them back into that same profile object and
 * returns it. Trackball and click-lock values are read or written only when the model supports a
 * trackball; otherwise the profile's stored values are left untouched. Click-lock sensitivity is a
 * decimal in the profile and a uint holding a thousand times that value in the inherited field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DSS.DeviceOperation;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// データ変換用クラス
    /// </summary>
    public class DirectrecConfigurationInfoAdapter : DirectrecConfigurationInfo
    {
        /// <summary>
        /// プロファイルデータ
        /// </summary>
        private CfgDvElmtDRCustomize ProfileData
        {
            // Keeps the reference passed to the constructor; GetDataToProfile changes this object
            // in place instead of creating a new one.
            get;
            set;
        }

        /// <summary>
        /// ハッシュテーブル上でのキー
        /// </summary>
        public String HashtableKey
        {
            // Set only by the constructor.
            get;
            private set;
        }

        /// <summary>
        /// 機種がトラックボールに対応しているか
        /// 表示部を制御する為、本フィールドを利用する
        /// </summary>
        private bool IsSupportedTrackball;

        /// <summary>
        /// Holds 0 or 1 as a flag, in the same form the profile stores it.
        /// </summary>
        public uint ClickLockEnabled { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="profileData"></param>
        /// <param name="strHashtableKey"></param>
        /// <param name="blnEnableTrackBall"></param>
        public DirectrecConfigurationInfoAdapter(CfgDvElmtDRCustomize profileData, string strHashtableKey, bool blnEnableTrackBall)
        {
            // Must be assigned first, because the conversions below read from ProfileData.
            ProfileData = profileData;
            HashtableKey = strHashtableKey;

            // "ボタンへの機能割当"
            functionList = ConvertToDevOpeFunctionList(ProfileData.arrButtonList);
            // "ユーザID"
            userID = ProfileData.strUserId;
            // "ボタンクリックの誤動作防止"
            buttonClick = Convert.ToBoolean(ProfileData.uiButtonClickSuppression);
            // "ビープ音"
            beepSound = (DrBeepSound)(ProfileData.uiBeepSound);

            // When false, the trackball fields keep their inherited defaults, and the later
            // methods skip them in both directions.
            IsSupportedTrackball = blnEnableTrackBall;
            if (IsSupportedTrackball)
            {
                // "トラックボール有効化"
                trackBall = Convert.ToBoolean(ProfileData.uiTrackBall);
                // "トラックボール感度"
                sensitivity = ProfileData.uiTrackBallSensitivity;

                //クリックロックを使うかどうか
                ClickLockEnabled = ProfileData.ClickLockEnabled;
                // Scales the decimal by 1000, for example 0.5 becomes 500; any fraction left after
                // scaling is cut off, and a value outside the uint range throws OverflowException.
                ClickLockSensitivity = (uint)(ProfileData.ClickLockSensitivity * 1000);
            }
        }

        /// <summary>
        /// API用のデータを設定する
        /// </summary>
        /// <param name="srcData"></param>
        public void SetDataFromDevOpeData(DirectrecConfigurationInfo srcData)
        {
            // Takes the array reference from srcData without copying its elements.
            functionList = srcData.functionList;
            userID = srcData.userID;
            buttonClick = srcData.buttonClick;
            beepSound = srcData.beepSound;

            if (IsSupportedTrackball)
            {
                trackBall = srcData.trackBall;
                sensitivity = srcData.sensitivity;

                // Click lock counts as enabled whenever the sensitivity is non-zero, so 500 gives
                // 1 and 0 gives 0.
                bool flg = srcData.ClickLockSensitivity != 0;
                ClickLockEnabled = Convert.ToUInt32(flg);
                ClickLockSensitivity = srcData.ClickLockSensitivity;
            }
        }

        /// <summary>
        /// プロファイルに設定するためのデータを取得する
        /// </summary>
        /// <returns></returns>
        public CfgDvElmtDRCustomize GetDataToProfile()
        {
            // Builds a new ArrayList each time, replacing the profile's previous button list.
            ProfileData.arrButtonList = ConvertToProfileFunctionList(functionList);

            ProfileData.strUserId = userID;
            ProfileData.uiButtonClickSuppression = Convert.ToUInt32(buttonClick);
            // Stores the enum's numeric value, the reverse of the cast in the constructor.
            ProfileData.uiBeepSound = Convert.ToUInt32(beepSound);

            if (IsSupportedTrackball)
            {
                ProfileData.uiTrackBall = Convert.ToUInt32(trackBall);
                ProfileData.uiTrackBallSensitivity = sensitivity;

                ProfileData.ClickLockEnabled = ClickLockEnabled;
                // Reverses the constructor's scaling, so 500 becomes 0.5.
                ProfileData.ClickLockSensitivity = (decimal)ClickLockSensitivity / 1000;
            }

            return ProfileData;
        }

        /// <summary>
        /// プロファイルに保存されていたButtonIDからSDKで利用するButtonIDへの変換を行う
        /// </summary>
        /// <param name="functionListByProfile"></param>
        /// <returns></returns>
        private static CustomButtonID[] ConvertToDevOpeFunctionList(System.Collections.ArrayList functionListByProfile)
        {
            List<CustomButtonID> arrButtonID = new List<CustomButtonID>();
            // foreach casts each element to CfgDvButton and throws InvalidCastException for any
            // other type.
            foreach(CfgDvButton buttonID in functionListByProfile)
            {
                CustomButtonID customButtonID = new CustomButtonID();
                // Enum casts do not check the value, so numbers with no named member pass through
                // unchanged.
                customButtonID.buttonID = (ButtonID)buttonID.uiButton;
                customButtonID.functionID = (DirectrecFunctionID)buttonID.uiFunction;

                arrButtonID.Add(customButtonID);
            }

            return arrButtonID.ToArray();
        }

        /// <summary>
        /// プロファイルに保存する形に変換する
        /// </summary>
        /// <param name="functionListByDevOpe"></param>
        /// <returns></returns>
        private static System.Collections.ArrayList ConvertToProfileFunctionList(CustomButtonID[] functionListByDevOpe)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // Keeps the array's order, so each button maps back to the position it had.
            foreach(CustomButtonID funcButtonID in functionListByDevOpe)
            {
                CfgDvButton cfgButtonID = new CfgDvButton();
                cfgButtonID.uiButton = (uint)(funcButtonID.buttonID);
                cfgButtonID.uiFunction = (uint)(funcButtonID.functionID);

                list.Add(cfgButtonID);
            }

            return list;
        }
    }
}
