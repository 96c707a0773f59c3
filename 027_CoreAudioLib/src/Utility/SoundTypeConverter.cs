/*
 * Turns a CSCore WaveFormat into a CoreAudioFormat. Sample rate, bytes per second, channels and
 * bits per sample are copied as they are, and the type is always set to WAVE. Null is returned on
 * failure instead of throwing.
 */
using System;
using System.Reflection;

using CSCore;

using DSS;
using DSS.FileOperationLib.Log;
using DSS.PlayerLib;


namespace CoreAudioLib.Utility
{
    /// <summary>
    /// 音源ファイルの型変換クラス
    /// </summary>
    public static class SoundTypeConverter
    {
        #region コンバータ処理

        /// <summary>
        /// WAVEフォーマットからコアオーディオフォーマットに型変換するメソッド
        /// </summary>
        /// <param name="waveFormat">WAVEフォーマット</param>
        /// <returns>コアオーディオフォーマット</returns>
        public static CoreAudioFormat ConvertWaveFormatToCoreAudioFormat(WaveFormat waveFormat)
        {
            try
            {
                //------ コアオーディオフォーマットを生成 ------
                CoreAudioFormat format = new CoreAudioFormat();

                //*重要視する項目*
                //------ 設定範囲判定用 ------
                format.SampleRate = waveFormat.SampleRate;
                format.BytesPerSec = waveFormat.BytesPerSecond;
                format.Channels = waveFormat.Channels;
                format.BitsPerSample = waveFormat.BitsPerSample;


                //------ デフォルトWAVE出力値 ------
                format.FormatType = FileType.WAVE;
                // FormatType and BitRate do not come from waveFormat: they are fixed to the WAVE
                // defaults whatever the input is.
                format.BitRate = DSS.PlayerLib.OptionManager.SettingsValues.BitRate.
                    ConvertDefinedToBitRate((int)FileType.WAVE);

                return format;
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "ConvertWaveFormatToCoreAudioFormat failed.", e);
                // Because null comes back on any failure, CoreAudioDeviceInfo.Format can be null.
                return null;
            }
        }

        #endregion====================
    }
}
