/*
 * Maps each dictation audio format value to its display string and to its file format, both as an
 * enum and as a display string, so that property-grid text can be turned back into enum values. A
 * single instance, built when the type is first used, fills one dictionary keyed by the audio
 * format enum, and every static method reads only that table. The string-to-enum methods scan the
 * table values and take the first matching string; when nothing matches they fall back to the PCM
 * 44.1 kHz stereo entry or to the WAVE file format. ValidateAudioFormat works without the table
 * and only moves some PCM formats to neighbouring PCM formats.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DSS.Glossary;
using DSS.DeviceOperation;
using DSS.DssFormat;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// The private constructor and the static onlyOneInstance field mean the table is built once
    /// per application domain, on first use of the type. After that it is only read, never written.
    /// </summary>
    public class AudioFormatInformationConverter
    {
        // オーディオ形式を保持する構造体
        private struct AudioFormatInfo
        {
            // DictationFile.FormatAttribute列挙型で定義されている
            // オーディオ形式を入れます。
            public DictationFile.FormatAttribute enumAudioFormat;
            
            // オーディオ形式の文字列を入れます。
            // DSSGlossaryからロードします。
            public string strAudioFormat;
            
            // オーディオ形式に対応するファイル形式を列挙型で入れます。
            public DssFileFormat enumFileFormat;
            
            // オーディオ形式に対応するファイル形式の文字列を入れます。
            // DSSGlossaryからロードします。
            public string strFileFormat;

            /// <summary>
            /// Both display strings are fetched from Glossary once, here, and kept in the struct.
            /// Later lookups return these cached strings and do not call Glossary again.
            /// </summary>
            public AudioFormatInfo(
                DictationFile.FormatAttribute enumAudioFormat,
                int audioFormatID,
                DssFileFormat enumFileFormat,
                int fileFormatID)
            {
                this.enumAudioFormat = enumAudioFormat;
                this.strAudioFormat = Glossary.GetString(audioFormatID);
                this.enumFileFormat = enumFileFormat;
                this.strFileFormat = Glossary.GetString(fileFormatID);
            }
        }


        // オーディオ形式からオーディオ形式情報への逆引きテーブル
        private Dictionary<DictationFile.FormatAttribute, AudioFormatInfo> audioFormatTable;
        
        // 唯一のインスタンスを作ります。
        // スタティックメソッドからはこのインスタンスを
        // 参照して処理を行うことになります。
        static AudioFormatInformationConverter onlyOneInstance
           = new AudioFormatInformationConverter();
        

        // コンストラクタ
        private AudioFormatInformationConverter()
        {
            // 逆引きテーブルを初期化します。
            Initialize();
        }

        // このクラスのインスタンスに対して逆引きテーブルを初期化します
        private void Initialize()
        {
            // 逆引きテーブルを作ります。
            audioFormatTable = new Dictionary<DictationFile.FormatAttribute, AudioFormatInfo>();

            // Dictionary.Add throws on a duplicate key, so each enum value may be added only once.
            // Each file format ID is always used with the same DssFileFormat: 10001 with
            // WAVEFormat, 10002 with DSSPlayer, 10003 with DSSProPlayer and 10004 with WMAPlayer.
            // GetFileFormat relies on that pairing to return one answer per file format string.
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM4410kHz16bitStereo,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM4410kHz16bitStereo, 10101, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM4410kHz16bitMono,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM4410kHz16bitMono, 10102, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM3200kHz16bitStereo,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM3200kHz16bitStereo, 10103, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM3200kHz16bitMono,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM3200kHz16bitMono, 10104, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM2205kHz16bitStereo,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM2205kHz16bitStereo, 10105, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM2205kHz16bitMono,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM2205kHz16bitMono, 10106, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM1600kHz16bitStereo,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM1600kHz16bitStereo, 10107, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM1600kHz16bitMono,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM1600kHz16bitMono, 10108, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM1200kHz16bitStereo,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM1200kHz16bitStereo, 10109, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM1200kHz16bitMono,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM1200kHz16bitMono, 10110, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM11025kHz16bitStereo,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM11025kHz16bitStereo, 10111, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM11025kHz16bitMono,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM11025kHz16bitMono, 10112, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM800kHz16bitStereo,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM800kHz16bitStereo, 10113, DssFileFormat.WAVEFormat, 10001));
            audioFormatTable.Add(DictationFile.FormatAttribute.PCM800kHz16bitMono,
                new AudioFormatInfo(DictationFile.FormatAttribute.PCM800kHz16bitMono, 10114, DssFileFormat.WAVEFormat, 10001));

            // *.dss (DSS Player Standard)
            audioFormatTable.Add(DictationFile.FormatAttribute.DSS137kbps12kHzMonoSP,
                new AudioFormatInfo(DictationFile.FormatAttribute.DSS137kbps12kHzMonoSP, 10202, DssFileFormat.DSSPlayer, 10002));

            // *.ds2 (DSS Player Pro)
            audioFormatTable.Add(DictationFile.FormatAttribute.DSSPro137kbps12kHzMonoSP,
                new AudioFormatInfo(DictationFile.FormatAttribute.DSSPro137kbps12kHzMonoSP, 10302, DssFileFormat.DSSProPlayer, 10003));
            // Both Pro entries share file format ID 10003, so the reverse lookup in GetFileFormat
            // gives DSSProPlayer whichever of the two it meets first.
            audioFormatTable.Add(DictationFile.FormatAttribute.DSSPro28kbps16kHzMonoQP,
                new AudioFormatInfo(DictationFile.FormatAttribute.DSSPro28kbps16kHzMonoQP, 10303, DssFileFormat.DSSProPlayer, 10003));

            // *.wma (WMA Player)
            audioFormatTable.Add(DictationFile.FormatAttribute.WMA8kbps800kHzMonoCBR,
                new AudioFormatInfo(DictationFile.FormatAttribute.WMA8kbps800kHzMonoCBR, 10401, DssFileFormat.WMAPlayer, 10004));
            // Each WMA entry has its own audio format ID from 10401 to 10408, but all of them
            // share file format ID 10004.
            audioFormatTable.Add(DictationFile.FormatAttribute.WMA16kbps2205kHzMonoCBR,
                new AudioFormatInfo(DictationFile.FormatAttribute.WMA16kbps2205kHzMonoCBR, 10402, DssFileFormat.WMAPlayer, 10004));
            audioFormatTable.Add(DictationFile.FormatAttribute.WMA32kbps4410kHzMonoCBR,
                new AudioFormatInfo(DictationFile.FormatAttribute.WMA32kbps4410kHzMonoCBR, 10403, DssFileFormat.WMAPlayer, 10004));
            audioFormatTable.Add(DictationFile.FormatAttribute.WMA48kbps4410kHzMonoCBR,
                new AudioFormatInfo(DictationFile.FormatAttribute.WMA48kbps4410kHzMonoCBR, 10404, DssFileFormat.WMAPlayer, 10004));
            audioFormatTable.Add(DictationFile.FormatAttribute.WMA12kbps800kHzStereoCBR,
                new AudioFormatInfo(DictationFile.FormatAttribute.WMA12kbps800kHzStereoCBR, 10405, DssFileFormat.WMAPlayer, 10004));
            audioFormatTable.Add(DictationFile.FormatAttribute.WMA32kbps2250kHzStereoCBR,
                new AudioFormatInfo(DictationFile.FormatAttribute.WMA32kbps2250kHzStereoCBR, 10406, DssFileFormat.WMAPlayer, 10004));
            audioFormatTable.Add(DictationFile.FormatAttribute.WMA64kbps4410kHzStereoCBR,
                new AudioFormatInfo(DictationFile.FormatAttribute.WMA64kbps4410kHzStereoCBR, 10407, DssFileFormat.WMAPlayer, 10004));
            audioFormatTable.Add(DictationFile.FormatAttribute.WMA128kbps4410kHzStereoCBR,
                new AudioFormatInfo(DictationFile.FormatAttribute.WMA128kbps4410kHzStereoCBR, 10408, DssFileFormat.WMAPlayer, 10004));
        }

        // オーディオ形式に対応するファイル形式を文字列で得るスタティックメソッド
        public static String GetFileFormatString(
            DictationFile.FormatAttribute enumAudioFormat)
        {
            // An audio format missing from the table falls back to Glossary ID 10001. That is the
            // file format ID every PCM entry uses, so an unknown format shows the same text as a
            // WAVE file.
            if (!onlyOneInstance.audioFormatTable.ContainsKey(enumAudioFormat))
                // 未定義のフォーマットの時
                return Glossary.GetString(10001);

            // The string returned here is the one cached when the table was built.
            return onlyOneInstance.audioFormatTable[enumAudioFormat].strFileFormat;
        }

        // オーディオ形式に対応するファイル形式を得るスタティックメソッド
        public static DssFileFormat GetFileFormat(String formatText)
        {
            // This is a linear scan of the table values, and it returns on the first entry whose
            // file format string equals formatText. string.Equals is ordinal and case-sensitive,
            // and a null formatText matches nothing. Many entries share a file format string, but
            // each string comes from one file format ID, so every entry that matches carries the
            // same enum.
            foreach (KeyValuePair<DictationFile.FormatAttribute, AudioFormatInfo> kvp in onlyOneInstance.audioFormatTable)
            {
                AudioFormatInfo info = kvp.Value;
                if (info.strFileFormat.Equals(formatText))
                    return info.enumFileFormat;
            }

            // Text that matches no entry, including null, is treated as WAVEFormat.
            // FormatConversionProperty.TargetFormat then handles it like a .wav selection.
            return DssFileFormat.WAVEFormat;
        }

        // オーディオ形式を文字列で得るスタティックメソッド
        public static String GetAudioFormatString(DictationFile.FormatAttribute enumAudioFormat)
        {
            // An audio format missing from the table falls back to Glossary ID 10101, the same ID
            // as the PCM4410kHz16bitStereo entry, so it shows that entry's text.
            if (!onlyOneInstance.audioFormatTable.ContainsKey(enumAudioFormat))
                // 未定義のフォーマットの時
                return Glossary.GetString(10101);

            return onlyOneInstance.audioFormatTable[enumAudioFormat].strAudioFormat;
        }

        // 引数で与えられたオーディオ形式に対応する文字列のオーディオ形式を得るスタティックメソッド
        public static DictationFile.FormatAttribute GetAudioFormat(String strAudioFormat)
        {
            // This is the reverse of GetAudioFormatString. It scans the values and returns the
            // enum of the first entry whose audio format string equals strAudioFormat exactly.
            foreach (KeyValuePair<DictationFile.FormatAttribute, AudioFormatInfo> kvp in onlyOneInstance.audioFormatTable)
            {
                AudioFormatInfo info = kvp.Value;
                if (info.strAudioFormat.Equals(strAudioFormat))
                    return info.enumAudioFormat;
            }

            // Unmatched or null text gives PCM4410kHz16bitStereo. That is the entry whose string
            // GetAudioFormatString also returns for unknown formats, so the two fallbacks agree.
            return DictationFile.FormatAttribute.PCM4410kHz16bitStereo;
        }

        // 現在のオーディオ形式を、装置情報リストに保存できるレベルまで
        // 下げて返す処理
        public static DictationFile.FormatAttribute ValidateAudioFormat(DictationFile.FormatAttribute audioFormat)
        {
            // Formats not listed in the switch are returned unchanged. This covers every DSS, DSS
            // Pro and WMA value and the PCM 44.1 kHz, 22.05 kHz and 8 kHz mono formats.
            DictationFile.FormatAttribute newFormat = audioFormat;

            // For example, PCM1600kHz16bitMono comes back as PCM1600kHz16bitStereo,
            // PCM800kHz16bitStereo comes back as PCM800kHz16bitMono, and PCM2205kHz16bitMono is
            // returned as it is.
            switch (audioFormat)
            {
                // モノからステレオへ更新しておく
                case DictationFile.FormatAttribute.PCM3200kHz16bitMono:
                    newFormat = DictationFile.FormatAttribute.PCM3200kHz16bitStereo;
                    break;
                case DictationFile.FormatAttribute.PCM1600kHz16bitMono:
                    newFormat = DictationFile.FormatAttribute.PCM1600kHz16bitStereo;
                    break;
                // ステレオからモノへ更新しておく
                case DictationFile.FormatAttribute.PCM1200kHz16bitStereo:
                case DictationFile.FormatAttribute.PCM11025kHz16bitStereo:
                // All three of these cases fall through to PCM1200kHz16bitMono. For the two 11025
                // entries this changes the sample rate as well as, or instead of, the channel
                // count.
                case DictationFile.FormatAttribute.PCM11025kHz16bitMono:
                    newFormat = DictationFile.FormatAttribute.PCM1200kHz16bitMono;
                    break;
                case DictationFile.FormatAttribute.PCM800kHz16bitStereo:
                    newFormat = DictationFile.FormatAttribute.PCM800kHz16bitMono;
                    break;
            }

            return newFormat;
        }
        
    }
}
