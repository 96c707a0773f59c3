/*
 * Writes recorded audio as a PCM WAV file through CSCore's WaveWriter. The constructor opens the
 * output file and the writer. SaveFileInputVisitor appends buffers, and
 * CloseResourceExceptSaveFileStarted disposes the writer. The base class supplies outputPath,
 * format and the stream field, and calls these overrides.
 */
using System.IO;
using System.Reflection;

using CSCore.Codecs.WAV;
using CSCore.Codecs;

using OptionManagement;



namespace CoreAudioLib.Utility
{
    /// <summary>
    /// WAV録音制御クラス
    /// </summary>
    public class WaveFileOperator : SoundFileOperator
    {
        /// <summary>WAVエンコーダ</summary>
        private WaveWriter _waveEncoder;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="outputFormat">出力オプション</param>
        /// <param name="writedBytes">書き込んだバイト数</param>
        public WaveFileOperator(AudioFormat outputFormat, long writedBytes)
            : base(outputFormat, writedBytes)
        {
            // *** Create FileStream ***
            // **NOTE** FileMode.CreateNew: If the file already exsist. throw FileIOException.
            _audioFileStream = new FileStream(
                outputPath,
                FileMode.Create,
                FileAccess.Write);

            // The stream above was opened with FileMode.Create, which replaces any existing file
            // at outputPath. The writer then gets a PCM format built from the base format's sample
            // rate, bit depth and channel count.
            Logger.Debug(MethodBase.GetCurrentMethod(), "Create WaveWriter.");

            // *** Create WaveWriter ***
            _waveEncoder = new WaveWriter(_audioFileStream,
                new CSCore.WaveFormat(format.SampleRate, format.BitsPerSample, format.Channels, CSCore.AudioEncoding.Pcm));


            // *** 変数の初期化 ***
            outputPath = string.Empty;
        }

        protected override void CloseResourceExceptSaveFileStarted()
        {
            // *** WaveWriterのリソースを解放 ***
            if (_waveEncoder != null)
            {
                // *** WaveWriterを閉じる ***
                Logger.Debug(System.Reflection.MethodBase.GetCurrentMethod(), "Close WaveWriter.");
                // Setting the field to null afterwards lets repeated close calls skip the dispose.
                _waveEncoder.Dispose();
                _waveEncoder = null;
            }
        }

        /// <summary> WAV出力クラスの内容をファイルに格納処理を行う </summary>
        protected override void SaveFileInputVisitor(byte[] audioBuf, int readSize)
        {
            // *** データ保存ストリームへの出力処理 ***
            _waveEncoder.Write(audioBuf, 0, readSize);

            return;
        }
    }
}
