/*
 * Converts recording settings between their stored profile form (CfgDvElmtDRRecording) and the
 * RecordingSetting type it inherits. The constructor turns three uint profile values into the
 * inherited enums, and SetDataFromDevOpeData overwrites the inherited fields with data from the
 * device layer. GetDataToProfile writes only those three values back into the same profile object
 * and returns it. The supported profile types and the mic setting list come only from the device
 * data and are never saved.
 */
using System;
using DSS.DeviceOperation;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// データ変換用クラス
    /// </summary>
    public class RecordingSettingAdapter : RecordingSetting
    {
        /// <summary>
        /// プロファイルデータ
        /// </summary>
        private CfgDvElmtDRRecording ProfileData
        {
            get;
            set;
        }

        /// <summary>
        /// ハッシュテーブルのキー
        /// </summary>
        public String HashtableKey
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="profileData"></param>
        /// <param name="strHashtableKey"></param>
        public RecordingSettingAdapter(CfgDvElmtDRRecording profileData, string strHashtableKey)
        {
            ProfileData = profileData;
            HashtableKey = strHashtableKey;

            // 一応、値変換を行う
            activeMicSettingProfileType = (MicSettingProfileType)profileData.RecordingSceneMode;
            // These are plain enum casts with no range check, so any stored number is accepted.
            micMotionControl = (MicMotionControl)profileData.EnableAutomaticMuteMode;
            micStandDetection = (MicStandDetection)profileData.EnableHandsfreeRecordingMode;
        }

        /// <summary>
        /// API用のデータを設定する
        /// </summary>
        /// <param name="srcData"></param>
        public void SetDataFromDevOpeData(RecordingSetting srcData)
        {
            // Supported types and the profile list arrive only here, because the profile has no
            // fields for them.
            supportedMicSettingProfileType = srcData.supportedMicSettingProfileType;
            activeMicSettingProfileType = srcData.activeMicSettingProfileType;
            // Copies the reference, not the list contents.
            micSettingProfileList = srcData.micSettingProfileList;

            micMotionControl = srcData.micMotionControl;
            micStandDetection = srcData.micStandDetection;
        }

        /// <summary>
        /// プロファイルに設定するためのデータを取得する
        /// </summary>
        /// <returns></returns>
        public CfgDvElmtDRRecording GetDataToProfile()
        {
            // Writes each enum's numeric value into the object passed to the constructor,
            // mirroring the casts made there.
            ProfileData.RecordingSceneMode = Convert.ToUInt32(activeMicSettingProfileType);
            ProfileData.EnableAutomaticMuteMode = Convert.ToUInt32(micMotionControl);
            ProfileData.EnableHandsfreeRecordingMode = Convert.ToUInt32(micStandDetection);

            return ProfileData;
        }
    }
}
