/*
 * Holds the format-conversion settings shown in a property grid: an on/off flag, the target file
 * format, the audio format and whether the original file is deleted. TargetFormat and
 * FormatAttribute are both strings derived from the single formatAttribute field through
 * AudioFormatInformationConverter. Setting the file format keeps the current audio format only if
 * it belongs to that file format, and otherwise picks a default. Setting the audio format
 * implicitly changes what TargetFormat reports. RefreshProperties.All makes the grid re-read every
 * property after a change, so the linked display strings stay in step. The Value properties are
 * hidden from the grid and expose the raw enums.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;

using DSS;
using DSS.DssFormat;
using DSS.DeviceOperation;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// The class-level TypeConverter and the per-property converters and editors named in the
    /// attributes control how the grid displays and edits these values.
    /// </summary>
    [TypeConverter(typeof(FormatConversionConverter))]
    public class FormatConversionProperty : PropertyBase, ICloneable
    {
        /// <summary>
        /// 変換機能の使用有無判定属性の名称
        /// </summary>
        public const string PropertyNameFormatConversionEnabled = "FormatConversionEnabled";

        /// <summary>
        /// 変換ファイル形式属性の名称
        /// </summary>
        public const string PropertyNameTargetFormat = "TargetFormat";

        /// <summary>
        /// 変換オーディオ形式属性の名称
        /// </summary>
        public const string PropertyNameFormatAttribute = "FormatAttribute";

        /// <summary>
        /// 変換処理後のオリジナルファイルの削除有無属性の名称
        /// </summary>
        public const string PropertyNameOriginalDeletion = "OriginalDeletion";

        //--------------------------------------------------
        // エクスポート属性変数
        //--------------------------------------------------
        private YesNo enabled;
        /// <summary>
        /// This field is read and written only through TargetFormatValue and Clone. The
        /// TargetFormat string property does not use it.
        /// </summary>
        private DssFileFormat targetFormat;
        /// <summary>
        /// This is the single source for both the TargetFormat and FormatAttribute strings. The
        /// constructor starts it at PCM4410kHz16bitStereo.
        /// </summary>
        private DictationFile.FormatAttribute formatAttribute;
        private YesNo originalDeletion;

        #region 属性定義

        /// <summary>
        /// 変換機能の使用有無判定属性
        /// </summary>
        [ResourceDescription(3413)]
        [ResourceDisplayName(3201)]
        [ReadOnly(false)]
        [DefaultValue(YesNo.No)]
        [RefreshProperties(RefreshProperties.All)]
        public YesNo FormatConversionEnabled
        {
            get { return enabled; }
            set { enabled = value; }
        }


        /// <summary>
        /// 変換ファイル形式属性
        /// </summary>
        [ResourceDescription(3414)]
        [ResourceDisplayName(3208)]
        [ReadOnly(false)]
        [TypeConverter(typeof(FileFormatConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [Editor(typeof(PropertyFormatConversion), typeof(UITypeEditor))]
        public string TargetFormat
        {
            // The file format is not stored here. It is looked up from the current audio format,
            // so it changes whenever formatAttribute changes.
            get
            {
                //
                // ファイル形式属性を文字列に変換して返します。
                //
                return AudioFormatInformationConverter.GetFileFormatString(formatAttribute);
            }

            // The setter changes only formatAttribute. Every value GetFileFormat can return has a
            // case below, and unmatched text arrives as WAVEFormat.
            set
            {
                //
                // ファイル形式に応じた既定のサンプリング周波数、量子化ビット数、
                // チャンネル数属性に設定します。
                //

                DssFileFormat format = AudioFormatInformationConverter.GetFileFormat(value);
                switch (format)
                {
                    case DssFileFormat.DSSPlayer:
                        // *.dss (DSS Player Standard)
                        this.formatAttribute = DictationFile.FormatAttribute.DSS137kbps12kHzMonoSP;
                        break;
                    // If the current value is already one of the two Pro formats, it is kept.
                    // Otherwise it is replaced, so for example PCM4410kHz16bitStereo becomes
                    // DSSPro28kbps16kHzMonoQP.
                    case DssFileFormat.DSSProPlayer:
                        // *.ds2 (DSS Player Pro.)
                        if (this.formatAttribute != DictationFile.FormatAttribute.DSSPro137kbps12kHzMonoSP
                            && this.formatAttribute != DictationFile.FormatAttribute.DSSPro28kbps16kHzMonoQP)
                        {
                            // Pro以外のオーディオ属性が指定されている場合はPro専用属性に書き換え
                            this.formatAttribute = DictationFile.FormatAttribute.DSSPro28kbps16kHzMonoQP;
                        }
                        break;
                    // Any of the eight WMA formats is kept. Anything else, such as
                    // DSSPro28kbps16kHzMonoQP, becomes WMA8kbps800kHzMonoCBR.
                    case DssFileFormat.WMAPlayer:
                        // *.wma (WMA Player)
                        if ((this.formatAttribute != DictationFile.FormatAttribute.WMA8kbps800kHzMonoCBR)
                            && (this.formatAttribute != DictationFile.FormatAttribute.WMA16kbps2205kHzMonoCBR)
                            && (this.formatAttribute != DictationFile.FormatAttribute.WMA32kbps4410kHzMonoCBR)
                            && (this.formatAttribute != DictationFile.FormatAttribute.WMA48kbps4410kHzMonoCBR)
                            && (this.formatAttribute != DictationFile.FormatAttribute.WMA12kbps800kHzStereoCBR)
                            && (this.formatAttribute != DictationFile.FormatAttribute.WMA32kbps2250kHzStereoCBR)
                            && (this.formatAttribute != DictationFile.FormatAttribute.WMA64kbps4410kHzStereoCBR)
                            && (this.formatAttribute != DictationFile.FormatAttribute.WMA128kbps4410kHzStereoCBR))
                        {
                            this.formatAttribute = DictationFile.FormatAttribute.WMA8kbps800kHzMonoCBR;
                        }
                        break;
                    // Any of the fourteen PCM formats is kept. This means re-selecting WAVE, or
                    // entering unmatched text, leaves an existing PCM choice untouched.
                    case DssFileFormat.WAVEFormat:
                        // *.wav
                        if (!(
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM4410kHz16bitStereo) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM4410kHz16bitMono) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM3200kHz16bitStereo) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM3200kHz16bitMono) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM2205kHz16bitStereo) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM2205kHz16bitMono) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM1600kHz16bitStereo) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM1600kHz16bitMono) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM1200kHz16bitStereo) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM1200kHz16bitMono) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM11025kHz16bitStereo) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM11025kHz16bitMono) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM800kHz16bitStereo) ||
                            (this.formatAttribute == DictationFile.FormatAttribute.PCM800kHz16bitMono)))
                        {
                            // The WAVE default is mono, while the constructor's initial value is
                            // PCM4410kHz16bitStereo.
                            this.formatAttribute = DictationFile.FormatAttribute.PCM4410kHz16bitMono;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 変換オーディオ形式属性
        /// </summary>
        [ResourceDescription(3415)]
        [ResourceDisplayName(3209)]
        [ReadOnly(false)]
        [TypeConverter(typeof(AudioFormatConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [Editor(typeof(PropertyFormatConversion), typeof(UITypeEditor))]
        public string FormatAttribute
        {
            get
            {
                // Unknown enum values come back as the display text of the PCM 44.1 kHz stereo
                // entry.
                return AudioFormatInformationConverter.GetAudioFormatString(this.formatAttribute);
            }

            // The file format is not checked here. Choosing a WMA string while TargetFormat shows
            // WAVE switches TargetFormat to WMA, and unmatched text gives PCM4410kHz16bitStereo.
            set
            {
                // 入力文字列に対応するオーディオ属性に書き換えます。
                this.formatAttribute = AudioFormatInformationConverter.GetAudioFormat(value);
            }

        }

        /// <summary>
        /// 変換処理後のオリジナルファイルの削除有無属性
        /// </summary>
        [ResourceDescription(3416)]
        [ResourceDisplayName(3210)]
        [ReadOnly(false)]
        [DefaultValue(YesNo.No)]
        [RefreshProperties(RefreshProperties.All)]
        public YesNo OriginalDeletion
        {
            get { return originalDeletion; }

            set { originalDeletion = value; }

        }

        #endregion

        #region エクスポートメンバ

        /// <summary>
        /// These raw-enum properties skip every string conversion and check. Code that sets
        /// FormatAttributeValue can store any enum value, including one that has no table entry.
        /// </summary>
        [Browsable(false)]
        public DssFileFormat TargetFormatValue
        {
            get { return targetFormat; }
            set { targetFormat = value; }
        }
        [Browsable(false)]
        public DictationFile.FormatAttribute FormatAttributeValue
        {
            get { return formatAttribute; }
            set { formatAttribute = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormatConversionProperty()
        {
            // 初期設定: リニアPCM 44.1kHz 16bit ステレオを初期値としておく。
            // ファイル形式は、設定ファイルの読み込み処理中や画面を開いたときの
            // 再変換等によりデフォルト値が変更されることに注意すること。
            formatAttribute = DictationFile.FormatAttribute.PCM4410kHz16bitStereo;
        }

        #region ICloneable メンバ

        /// <summary>
        /// All four fields are copied directly, so the constructor's default formatAttribute is
        /// overwritten and no property setter logic runs.
        /// </summary>
        public object Clone()
        {
            FormatConversionProperty prop = new FormatConversionProperty();

            prop.enabled = this.enabled;
            prop.targetFormat = this.targetFormat;
            prop.formatAttribute = this.formatAttribute;
            prop.originalDeletion = this.originalDeletion;

            return prop;
        }

        #endregion
    }
}
