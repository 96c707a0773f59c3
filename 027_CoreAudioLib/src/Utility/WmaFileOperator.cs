/*
 * Provides a WMA variant of the WAV operator: it inherits all writing and joining behaviour
 * unchanged and adds a private check of whether Media Foundation offers a WMA encoder for a given
 * sample rate and channel count.
 */
using CSCore;
using CSCore.Codecs.WAV;
using OptionManagement;
using System;
using System.Linq;
using CSCore.MediaFoundation;

namespace CoreAudioLib.Utility
{
    /// <summary>
    /// WMAファイル 操作
    /// </summary>
    public class WMAFileOperator : WaveFileOprator
    {
        // * Construction/Destruction

        public WMAFileOperator(AudioFormat outputFormat, long writedBytes)
            : base(outputFormat, writedBytes)
        {
        }

        #region * Private Method

        /// <summary>
        /// 現在のWMAの録音フォーマットをサポートしているかチェックを行う
        /// </summary>
        /// <param name="waveFormat"> 録音フォーマット</param>
        /// <returns></returns>
        private bool CheckWmaFormatSupport(WaveFormat waveFormat)
        {
            // An empty list means no WMA encoder type is available, so the format counts as
            // unsupported.
            MFMediaType[] supportList = MediaFoundationEncoder.GetEncoderMediaTypes(AudioSubTypes.WindowsMediaAudio);

            if (supportList.Any() == false)
            {
                // WMAが未サポートのフォーマットの場合、空のリストが返ってくる
                return false;
            }

            try
            {
                // The format is supported only when some encoder type matches both sample rate and
                // channel count; any exception while checking also gives false.
                if (supportList.Any(x => x.SampleRate == waveFormat.SampleRate && x.Channels == waveFormat.Channels) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                // WMAをサポートしていない未対応OS等で存在する可能性あり
                return false;
            }
        }

        #endregion * Private Method
    }
}
