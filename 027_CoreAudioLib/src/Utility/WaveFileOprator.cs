/*
 * Writes recorded audio to temporary WAV files and joins them into one WAV output. It builds on
 * the SoundFileOperator base, which supplies the write format, buffer, byte counter and the shared
 * import and convert steps. A write stream is opened with CreateWriteSoundStreamInner, filled by
 * repeated WriteDataToStreamInner calls and finished with CloseWriteSoundStreamInner. Both writing
 * and joining stop once IsRecordingLimitInner reports the duration limit or the 2,000,000,000-byte
 * size limit. Play time is derived from TotalWriteBytes through the write format.
 */
using CSCore;
using CSCore.Codecs.WAV;
using DSS;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.PlayerLib;
using CoreAudioLib.Internal;
using OptionManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CoreAudioLib.Utility
{
    /// <summary>
    /// Waveファイル 操作
    /// </summary>
    public class WaveFileOprator:SoundFileOperator
    {
        /// <summary>
        /// 出力ファイルのライター
        /// </summary>
        private WaveWriter _writer = null;

        // * Construction/Destruction

        public WaveFileOprator(AudioFormat outputFormat, long writedBytes)
            : base(outputFormat, writedBytes)
        {
        }

        #region * Protected Method

        /// <summary>
        /// 音声ストリーム出力開始
        /// </summary>
        /// <param name="parentFolderPath"></param>
        /// <returns>実際に出力するファイルのパス</returns>
        protected override string CreateWriteSoundStreamInner(string parentFolderPath)
        {
            // Cleared first so that, if creating the writer throws, no writer from an earlier
            // stream stays in place.
            _writer = null;

            // 作成する一時ファイルのフォーマット
            FileType tempFileType = CoreAudioLib.Utility.SoundTypeConverter.ConvertAudioFormatToTemporaryFileType(_outputFormat);
            // 一時ファイルのパスを補足しておく
            string fileName = TemporaryOperator.GetRandomFilePath(parentFolderPath, tempFileType);
            // The random path means an existing file in the folder is not overwritten; the writer
            // uses the base class's write format.
            WaveWriter writer = new WaveWriter(fileName, _writeFormat);
            _writer = writer;

            // The caller receives the actual path, since the name is random.
            return fileName;
        }

        /// <summary>
        /// データをストリームに書き込む
        /// </summary>
        /// <param name="waveSource"></param>
        protected override void WriteDataToStreamInner(IWaveSource waveSource)
        {
            int readSize = 0;

            // データ出力
            while ((readSize = waveSource.Read(_writeBuffer, 0, _writeBuffer.Length)) > 0)
            {
                // TotalWriteBytes keeps growing across calls, so the limit applies to the whole
                // stream, not to each call.
                _writer.Write(_writeBuffer, 0, readSize);
                TotalWriteBytes += readSize;

                // 録音時間オーバーのチェック
                if (IsRecordingLimitInner(TotalWriteBytes))
                {
                    // Stopping here leaves any remaining data unread in waveSource.
                    break;
                }
            }
        }

        /// <summary>
        /// 録音時間オーバーのチェック
        /// </summary>
        /// <returns>録音停止が必要なとき、Trueを返す</returns>
        protected override bool IsRecordingLimitInner(long writedBytes)
        {
            // 録音しているサウンドの
            // 録音時間オーバー判定
            double writedMilliseconds = _writeFormat.BytesToMilliseconds(writedBytes);
            // Duration limit, checked against the milliseconds that the written bytes represent in
            // the write format.
            if (writedMilliseconds > 3.5999e+08)
            {
                Logging.Info(MethodBase.GetCurrentMethod(), "Play time is over.[" + writedMilliseconds + "ms]");
                return true;
            }

            // Waveファイルは2Gが最大ファイルサイズのため、2Gを超過したらストップする
            // 録音時間オーバー判定
            if (writedBytes > 2000000000L)
            {
                Logging.Info(MethodBase.GetCurrentMethod(), "File size is over.[" + writedBytes + "]");
                return true;
            }

            return false;
        }

        /// <summary>
        /// 出力ファイルストリーム終了
        /// </summary>
        protected override void CloseWriteSoundStreamInner()
        {
            if (_writer != null)
            {
                // Disposing the writer closes the output file; both fields are then reset, so a
                // repeated close does nothing more.
                _writer.Dispose();
            }

            _writer = null;
            _writeBuffer = null;
        }

        /// <summary>
        /// 録音データの再生時間を取得
        /// </summary>
        /// <returns></returns>
        protected override TimeSpan GetTotalPlayTimeSpanInner()
        {
            TimeSpan totalTimeSpan = TimeSpan.Zero;

            if (_writeFormat == null)
            {
                // チャンク情報が取得できなかったケースはすでに出力面でログ出力がされているのでここでは何もしない
            }
            else if (TotalWriteBytes <= 0)
            {
                // 録音データが0以下ならすでに出力面でログ出力がされているのでここでは何もしない
            }
            else
            {
                // For example, with a 44.1 kHz 16-bit stereo format (176400 bytes per second),
                // 352800 written bytes give 2 seconds.
                totalTimeSpan = TimeSpan.FromMilliseconds(_writeFormat.BytesToMilliseconds(TotalWriteBytes));
            }

            return totalTimeSpan;
        }

        /// <summary>
        /// 録音データの再生時間を取得（ミリ秒）
        /// </summary>
        /// <returns></returns>
        protected override double GetTotalPlayTimeMillisecondsInner()
        {
            // Follows the same rules as the TimeSpan version but returns raw milliseconds; a
            // missing format or no data gives 0.
            double totalTime = 0;
            if (_writeFormat == null)
            {
                // チャンク情報が取得できなかったケースはすでに出力面でログ出力がされているのでここでは何もしない
            }
            else if (TotalWriteBytes <= 0)
            {
                // 録音データが0以下ならすでに出力面でログ出力がされているのでここでは何もしない
            }
            else
            {
                totalTime = _writeFormat.BytesToMilliseconds(TotalWriteBytes);
            }

            return totalTime;
        }

        /// <summary>
        /// 音声ファイル結合
        /// </summary>
        /// <param name="srcFileInfoList"></param>
        /// <param name="destFilePath"></param>
        protected override void CombinSoundFilesInner(List<TempAudioFileInfo> srcFileInfoList, string destFilePath)
        {
            // 結合用ファイルがすでに存在する
            if (File.Exists(destFilePath))
            {
                // 削除できなかったら、例外
                if (!TemporaryOperator.DeleteTemporaryFile(destFilePath))
                {
                    // If an existing output file cannot be removed, the join stops with
                    // IOException before anything is written.
                    Logging.Error(MethodBase.GetCurrentMethod(), "Delete output file failed.[" + destFilePath + "]");
                    throw new IOException();
                }
            }

            // 出力用ファイルのフォーマットを作成するため、音声ファイルのフォーマットを取得する
            // MixSample取得
            string sampleSrcFilePath = srcFileInfoList.First().FilePath;

            // Only the first source is checked up front. First throws on an empty list, and a
            // first file of zero length makes the whole join fail.
            using (IWaveSource sampleFileSource = new WaveFileReader(sampleSrcFilePath))
            {
                // WaveSource情報が取得できるか?できない場合は不正ファイルとして扱う
                if (sampleFileSource.GetLength() == TimeSpan.Zero)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Source sound file is invalid.[" + sampleSrcFilePath + "]");
                    throw new InvalidDataException();
                }
            }

            // 合計サイズの取得
            long totalWriteBytes = 0;
            int readSize;

            // ファイル結合
            using (WaveWriter writer = new WaveWriter(destFilePath, _writeFormat))
            {
                // Joins the files in list order. A later file that is empty or unreadable, or
                // reaching the limit, ends the loop, and everything written so far is kept.
                foreach (TempAudioFileInfo srcInfo in srcFileInfoList)
                {
                    // 合計サイズ
                    // 最後の一時ファイルの録音サイズより小さかった場合、すでに編集上限を超過しているのでこれ以上は連結不要
                    if (IsRecordingLimitInner(totalWriteBytes))
                    {
                        Logging.Warn(MethodBase.GetCurrentMethod(), "Reach recording limit.");
                        break;
                    }

                    // 一時ファイル取得
                    string srcFilePath = srcInfo.FilePath;

                    // 録音で一時ファイルの出力が正常に行われずにエラーで終了することがある
                    // 正常に開けないもしくは正常に読み込めないファイルを検出したら、処理停止する
                    // 処理停止して編集した一時ファイルを出力用ファイルに出力する → どれか一つでも記録されていれば記録
                    try
                    {
                        // Each source's bytes are appended as read to a writer in the base write
                        // format; no format conversion happens here.
                        using (IWaveSource soundSource = new WaveFileReader(srcFilePath))
                        {
                            // WaveSource情報が取得できるか?できない場合は不正ファイルとして扱う
                            if (soundSource.GetLength() == TimeSpan.Zero)
                            {
                                Logging.Warn(MethodBase.GetCurrentMethod(), "Source sound file is invalid.[" + srcFilePath + "]");
                                break;
                            }

                            // データ出力
                            while ((readSize = soundSource.Read(_writeBuffer, 0, _writeBuffer.Length)) > 0)
                            {
                                writer.Write(_writeBuffer, 0, readSize);
                                totalWriteBytes += readSize;

                                if (IsRecordingLimitInner(totalWriteBytes))
                                {
                                    Logging.Warn(MethodBase.GetCurrentMethod(), "Reach recording limit.");
                                    // This leaves only the inner copy loop; the check at the top
                                    // of the next pass then ends the outer loop.
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // 最初の一時ファイルの時はエラーを投げる
                        if (srcFilePath == srcFileInfoList.First().FilePath)
                        {
                            // An error on the first file (matched by path) propagates, because
                            // nothing usable was written; errors on later files only stop the
                            // join.
                            Logging.Error(MethodBase.GetCurrentMethod(), "Source sound file is invalid.[" + srcFilePath + "]", e);
                            throw;
                        }

                        // 次の音声ファイルがある可能性がある
                        Logging.Warn(MethodBase.GetCurrentMethod(), "Source sound file is invalid.[" + srcFilePath + "]", e);
                        break;
                    }
                }
            }

            // 出力失敗していないかチェックする
            if (CheckFile(destFilePath, true) != ResultCode.Success)
            {
                // The joined file is checked after the writer is disposed, so CheckFile sees the
                // finished file.
                Logging.Error(MethodBase.GetCurrentMethod(), "Destination sound file is invalid.[" + destFilePath + "]");
                throw new InvalidDataException();
            }
        }

        #endregion * Protected Method

        #region * Private Method

        protected override ResultCode ImportSoundFileInner(string targetFilePath, FolderReference destFolder, JobData jobData, DateTime startTime, DateTime finishedTime)
        {
            // Delegates to the base class's shared import logic.
            return ImportSoundFileCommon(targetFilePath, destFolder, jobData, startTime, finishedTime);
        }

        protected override ResultCode ConvertSoundFileInner(string srcFilePath, FolderReference destFoldert)
        {
            return ConvertSoundFileCommon(srcFilePath, destFoldert);
        }

        #endregion * Private Method
    }
}
