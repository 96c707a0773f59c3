using DSS.FileOperationLib;
using DSS.PlayerLib;
using CoreAudioLib.Internal;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace CoreAudioLib.Internal
{
    /// <summary>
    /// 録音情報
    /// </summary>
    public class ConferenceRecordingInfo
    {
        /// <summary>
        /// 出力フォルダパス
        /// </summary>
        public string OutputFolderPath { get; set; }

        /// <summary>
        /// 出力フォルダ種別
        /// </summary>
        public FolderType OutputFolderType { get; set; }

        /// <summary>
        /// 出力ファイル名
        /// </summary>
        public string OutputFileName { get; set; }

        /// <summary>
        ///　出力フォーマット
        /// </summary>
        public OptionManagement.AudioFormat OutputFormat { get; set; }

        /// <summary>
        /// 一時フォルダパス
        /// </summary>
        public string TempFolderPath { get; set; }

        /// <summary>
        /// 一時音声ファイル情報リスト
        /// </summary>
        public List<TempAudioFileInfo> TempAudioFileInfoList
        {
            // nullだったら空リストを返す
            get { return _tempAudioFileInfoList; }
            // nullをセットしたらクリアする
            set
            {
                if (value != null)
                {
                    // A list set from outside is kept as the same object, not copied, so later
                    // changes by the caller show up here.
                    _tempAudioFileInfoList = value;
                }
                else
                {
                    // Setting null clears the current list instead of storing null, so the getter
                    // never returns null. If this instance's list came from a setter, the caller's
                    // list is cleared too.
                    _tempAudioFileInfoList.Clear();
                }
            }
        }
        private List<TempAudioFileInfo> _tempAudioFileInfoList = new List<TempAudioFileInfo>();

        /// <summary>
        /// 結合ファイル書き込み情報
        /// </summary>
        public JobData OutputJobData { get; set; }

        /// <summary>
        /// 出力データ量
        /// </summary>
        public long TotalWriteBytes { get; set; }

        /// <summary>
        /// 録音時間オーバー
        /// </summary>
        public bool IsRecordingLimit { get; set; }

        /// <summary>
        /// 最終的に出力先ファイルパス
        /// （MP3で途中で再生時間のオーバーにより、ファイル名が変わっているため）
        /// </summary>
        public string FinalOutputFilePath { get; set; }

        /// <summary>
        /// 録音情報作成時点の録音開始時刻
        /// </summary>
        public DateTime RecordingStartTime { get; set; }

        /// <summary>
        /// 録音情報作成時点の録音終了時刻
        /// </summary>
        public DateTime RecordingFinishedTime { get; set; }
    }

    /// <summary>
    /// 一時音声ファイル情報
    /// </summary>
    public class TempAudioFileInfo
    {
        /// <summary>
        /// インポート後の出力先ファイルパス
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        ///　スピーカが喋ったデータの量（半二重・全二重なら0）
        /// </summary>
        public long SpeakerCaputureSize { get; set; }

        /// <summary>
        ///　マイクが喋ったデータの量（半二重・全二重なら0）
        /// </summary>
        public long MicCaptureSize { get; set; }

        /// <summary>
        ///　録音した差分（必要な時間に足りなかった側を記述）
        /// </summary>
        public long CaptureSizeDelta { get; set; }

        /// <summary>
        ///　スピーカが喋ったデータの量（半二重・全二重なら0）
        /// </summary>
        public long SpeakerCaputureAdjustSize { get; set; }

        /// <summary>
        ///　マイクが喋ったデータの量（半二重・全二重なら0）
        /// </summary>
        public long MicCaptureAdjustSize { get; set; }

        /// <summary>
        ///　録音した差分（必要な時間に足りなかった側を記述）
        /// </summary>
        public long CaptureAdjustSizeDelta { get; set; }

        /// <summary>
        /// 出力に書き込もうとした際にエラーが発生したかどうか
        /// </summary>
        public bool IsWriteError { get; set; }
    }

    /// <summary>
    /// 録音情報
    /// </summary>
    public class ConferenceRecordingInfoList
    {
        /// <summary>
        /// 録音情報リスト
        /// </summary>
        public List<ConferenceRecordingInfo> RecordinInfoList
        {
            // nullだったら空リストを返す
            get { return _recordingInfoList; }
            // nullをセットしたらクリアする
            set
            {
                if (value != null)
                {
                    _recordingInfoList = value;
                }
                else
                {
                    // Same rule as TempAudioFileInfoList: null clears the list in place, so the
                    // getter never returns null.
                    _recordingInfoList.Clear();
                }
            }
        }
        private List<ConferenceRecordingInfo> _recordingInfoList = new List<ConferenceRecordingInfo>();
    }
}
