/*
 * Chooses the file writer class for a recording from the recording options of the current runtime
 * settings. outputFormat and the byte count already written are passed unchanged to the chosen
 * constructor.
 */
using OptionManagement;

using DSS;
using DSS.FileOperationLib.Log;
using DSS.PlayerLib;

namespace CoreAudioLib.Utility
{
    /// <summary>
    /// 音源ファイルの操作するクラスを生成する処理
    /// </summary>
    public class SoundFileOperatorCreator
    {
        /// <summary>
        /// クラス生成処理
        /// </summary>
        /// <param name="outputFormat">出力オプション</param>
        /// <param name="writeBytes">書き込んだバイト数</param>
        /// <returns>書き込み操作クラス</returns>
        public static SoundFileOperator CreateOperator(AudioFormat outputFormat, long writeBytes)
        {
            // The checks run in the order WAV, MP3, DSS, and the first flag that is set wins.
            // Example: with PutWAV and PutMP3 both true the result is a WaveFileOperator; with
            // none of the three set it is a WMAFileOperator.
            OptionPackage option = DSS.PlayerLib.RecorderRuntime.Instance.Option as OptionPackage;

            // **** 記録オプションは排他で記録[WAVE・MP3・DSSのいずれか] ****
            //------ WAVE出力オプションチェック ------
            if (option.RecordingOption.PutWAV)
            {
                return new WaveFileOperator(outputFormat, writeBytes);
            }

            //------ MP3出力オプションチェック ------
            if (option.RecordingOption.PutMP3)
            {
                return new MP3FileOperator(outputFormat, writeBytes);
            }

            //------ DSS出力オプションチェック ------
            if (option.RecordingOption.PutExecutableDSS)
            {
                return new DSSFileOperator(outputFormat, writeBytes);
            }

            //****  チェーン処理限定で使われるWMA処理クラスを生成 ****
            return new WMAFileOperator(outputFormat, writeBytes);
        }
    }
}
