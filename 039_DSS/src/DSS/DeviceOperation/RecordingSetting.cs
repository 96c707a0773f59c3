/*
 * Holds a device's microphone recording settings: which mic profile types it supports, which one
 * is active, and the profile details stored per type. MicSettingProfile is built from the SDK's
 * OA_MICSETTINGPROFILE by casting its directivity and noise-cancel values straight to the local
 * enums and turning autoGain into a bool. Clone is shallow, so a copy shares the same profile
 * dictionary with the original.
 */
using System;
using System.Collections.Generic;

namespace DSS.DeviceOperation
{
    public class MicSettingProfile
    {
        /// <summary>
        /// マイクの指向性種別のセット
        /// </summary>
        public MicSettingDirectivity Directivity { get; set; }

        /// <summary>
        /// ノイズキャンセル設定のセット
        /// </summary>
        public MicSettingNoiseCancel NoiseCancel { get; set; }

        /// <summary>
        /// 自動ゲイン調整の有効／無効
        /// </summary>
        public bool EnablesAutoGain { get; set; }

        /// <summary>
        /// aadvrdevice_envs.hのOA_MICSETTINGPROFILEで初期化した場合に使います
        /// </summary>
        /// <param name="oaProfile"></param>
        public MicSettingProfile(interop.SoltaRel.OA_MICSETTINGPROFILE oaProfile)
        {
            // Plain casts with no range check: the local enums have to keep the same numeric
            // values as the SDK fields.
            Directivity = (MicSettingDirectivity)(oaProfile.directivity);
            NoiseCancel = (MicSettingNoiseCancel)(oaProfile.noiseCancel);
            // Convert.ToBoolean turns any nonzero value into true and 0 into false.
            EnablesAutoGain = Convert.ToBoolean(oaProfile.autoGain);
        }
    }

    public class RecordingSetting : ICloneable
    {
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// サポートするマイク設定プロファイル種別のビットフィールド
        /// <para>combinationサポート時は常にMicSettingProfileType.Combination</para>
        /// </summary>
        public MicSettingProfileType supportedMicSettingProfileType;
        /// <summary>
        /// 現在有効になっているマイク設定プロファイル種別
        /// </summary>
        public MicSettingProfileType activeMicSettingProfileType;
        /// <summary>
        /// プロファイル種別が存在するかどうか
        /// </summary>
        public Dictionary<MicSettingProfileType, MicSettingProfile> micSettingProfileList = new Dictionary<MicSettingProfileType, MicSettingProfile>();
        /// <summary>
        /// 本体マイクをレベル適正化のために振ることを促すか否か
        /// </summary>
        public MicStandDetection micStandDetection = MicStandDetection.UnSupport;
        /// <summary>
        /// 動体検知機能
        /// </summary>
        public MicMotionControl micMotionControl; //internalにしたいがDLL間の参照のやり取りでinternalにすると遅くなるので公開しておく
    }
}
