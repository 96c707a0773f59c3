/*
 * Plain value holders for recorder capabilities, plus static converters that turn SDK flag enums
 * into this program's recording mode flags and sensitivity bits. RecorderCoreInfo and
 * RecordSupportInfo are filled field by field and copied with Clone. Every field is a value type,
 * an enum or a string, so the memberwise copy shares nothing mutable with its source. The
 * converters keep only the flags they recognize and ignore the rest.
 */
using System;
using OlyAudCom = interop.SoltaRel;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// RecorderCoreInfo値クラス
    /// </summary>
    public class RecorderCoreInfo : ICloneable
    {
        public Country recorderCountry = Country.UnKnown;              //RecorderのCountry

        public ushort maxFile = 0;                         // Recorderインスタンスのデバイスファイルの最大数

        public ushort maxVoiceFolder = 0;                  // Recorderインスタンスのデバイスフォルダの最大数

        public ushort venderID = 0;                 // USBベンダーID

        public ushort productIDMain = 0;            // USBプロダクトID

        public UInt32 voiceFolderFormatEx = 0;       // Voiceフォルダ名とMINOZA推奨フォルダ名の整合性をチェック

        public byte maxLCDContrast = 0;         // 最大LCDコントラスト数

        public byte maxVolume = 0;	            // 最大イヤフォン・スピーカーボリューム（機種によりイヤフォン・スピーカーのどちらかが対応でイヤフォンを正とする）

        public ushort saveTimer = 0;                //セーブタイマー対応フラグ
        //0xFFFF：セーブタイマー対応

        public string modelName = "";               //機種名

        public string serialNumber = "";            //シリアル番号

        public ushort language = 0;                 //レコーダ機能で対応する言語一覧

        public ButtonType buttonType = ButtonType.UnKnown;              //ボタン形状

        public ushort supportSliderType = 0;        //スライダータイプのサポート有無　0：未サポート　1：サポート

        public ushort supportDSS = 0;               // DSS機能サポート（Bit0：読込、Bit1：書込，Bit2：4CH）

        public ushort supportUSB = 0;               //レコーダのUSB機能サポート。0：なし   1：あり

        public ushort supportMediaChange = 0;       //メディア切り替えサポート。0：なし   1：あり

        public ushort beepEvent = 0;                //BEEPサポート

        public byte supportDownloadFileType = 0;    // PCへのダウンロード機能(Bit0：DSS機能、Bit1：WAV機能)

        public byte supportPinPermissionTiming = 0; // Pin入力許可設定タイミング

        public byte maxPinPermission = 0;           // Pin許可最大設定数
        #region Clone

        /// <summary>
        /// Shallow copy, yet independent, because strings are immutable and every other field is a
        /// value type or enum.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }

    /// <summary>
    /// RecordSupportInfo値クラス
    /// </summary>
    public class RecordSupportInfo : ICloneable
    {
        public uint recMode = 0;                    //ハードウェア上で設定できる録音モード

        /// <summary>
        /// ToMicrophoneSensitivity produces this layout and also sets bit3 (0x08) for close-talk.
        /// </summary>
        public byte recSensitivityMode = 0;         //ハードウェアが対応するマイクの感度　bit0：Dictation bit1：Conference bit2：Lecture

        public byte recFunction = 0;                //ハードウェアが対応する録音機能　bit0：Vox bit1：Sep bit2:Over

        #region ToRecordingMode

        /// <summary>
        /// 録音モード変換処理
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static RecordingMode ToRecordingMode(OlyAudCom.oaRecordingFormats value)
        {
            RecordingMode recMode = RecordingMode.Non;

            // Tests every value the SDK enum defines against the input; a zero-valued member never
            // matches, because the test needs a positive overlap.
            foreach (OlyAudCom.oaRecordingFormats flag in Enum.GetValues(typeof(OlyAudCom.oaRecordingFormats)))
            {
                if ((value & flag) > 0)
                {
                    // Each matching SDK flag ORs in its counterpart, and members without a case
                    // are ignored; for example, DSS_SP plus MP3_128 gives RecordingMode.DSS_SP |
                    // RecordingMode.MP3_128kbps.
                    switch (flag)
                    {
                        case OlyAudCom.oaRecordingFormats.OA_RECORDING_FORMATS_DSS_LP:
                            recMode |= RecordingMode.DSS_LP;
                            break;
                        case OlyAudCom.oaRecordingFormats.OA_RECORDING_FORMATS_DSS_SP:
                            recMode |= RecordingMode.DSS_SP;
                            break;
                        case OlyAudCom.oaRecordingFormats.OA_RECORDING_FORMATS_DSS_QP:
                            recMode |= RecordingMode.DSS_QP;
                            break;
                        case OlyAudCom.oaRecordingFormats.OA_RECORDING_FORMATS_PCM_M:
                            recMode |= RecordingMode.PCM_44_16bit_mono;
                            break;
                        case OlyAudCom.oaRecordingFormats.OA_RECORDING_FORMATS_PCM_S:
                            recMode |= RecordingMode.PCM_44_16bit_stereo;
                            break;
                        case OlyAudCom.oaRecordingFormats.OA_RECORDING_FORMATS_MP3_128:
                            recMode |= RecordingMode.MP3_128kbps;
                            break;
                        case OlyAudCom.oaRecordingFormats.OA_RECORDING_FORMATS_MP3_192:
                            recMode |= RecordingMode.MP3_192kbps;
                            break;
                        case OlyAudCom.oaRecordingFormats.OA_RECORDING_FORMATS_MP3_256:
                            recMode |= RecordingMode.MP3_256kbps;
                            break;
                        case OlyAudCom.oaRecordingFormats.OA_RECORDING_FORMATS_MP3_320:
                            recMode |= RecordingMode.MP3_320kbps;
                            break;
                    }
                }
            }

            // RecordingMode.Non when no recognized flag was set.
            return recMode;
        }

        /// <summary>
        /// 感度モード取得処理
        /// </summary>
        /// <param name="microphoneSensitivity"></param>
        /// <returns></returns>
        internal static byte ToMicrophoneSensitivity(OlyAudCom.oaMicrophoneSensitivity microphoneSensitivity)
        {
            // Builds a mask with dictation 0x01, conference 0x02, lecture 0x04 and close-talk
            // 0x08; for example, dictation plus lecture gives 0x05.
            byte sensitivity = 0x00;

            if ((microphoneSensitivity & OlyAudCom.oaMicrophoneSensitivity.OA_MICSENSE_DICTATION) != 0)
            {
                sensitivity |= 0x01;
            }
            if ((microphoneSensitivity & OlyAudCom.oaMicrophoneSensitivity.OA_MICSENSE_CONFERENCE) != 0)
            {
                sensitivity |= 0x02;
            }
            if ((microphoneSensitivity & OlyAudCom.oaMicrophoneSensitivity.OA_MICSENSE_LECTURE) != 0)
            {
                sensitivity |= 0x04;
            }
            if ((microphoneSensitivity & OlyAudCom.oaMicrophoneSensitivity.OA_MICSENSE_CLOSETALK) != 0)
            {
                sensitivity |= 0x08;
            }

            // An empty mask is never returned; the UnDefine sensitivity code, cast to byte, is
            // returned instead.
            if (sensitivity != 0x00)
            {
                return sensitivity;
            }
            return (byte)CmdContainer.SensitivityMode.UnDefine;
        }

        #endregion

        #region Clone

        /// <summary>
        /// All three fields are value types, so the memberwise copy is independent.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }


        #endregion
    }
}
