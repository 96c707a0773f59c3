/*
 * Plays generated silence to a speaker device from CaptureSilenceStart until CaptureSilenceEnd.
 * Both calls share the output and source fields. Errors during start are logged and the resources
 * released without reaching the caller. On platforms without WASAPI, output goes through
 * DirectSound and the given device is not used.
 */
using System;
using System.Reflection;

using CSCore;
using CSCore.CoreAudioAPI;
using CSCore.SoundOut;


using DSS;
using DSS.FileOperationLib.Log;
using DSS.PlayerLib;

using CoreAudioLib.Internal;

namespace CoreAudioLib.Utility
{
    /// <summary>
    /// 無音をスピーカー出力として行うクラス
    /// </summary>
    public class SilenceSoundOperator
    {
        /// <summary>サウンドアウト</summary>
        private ISoundOut _soundSilenceOut = null;
        /// <summary>無音形成用再生</summary>
        private IWaveSource _soundSilenceSource = null;
        
        /// <summary>
        /// サイレント出力開始処理
        /// </summary>
        /// <param name="spkDevice">スピーカ出力先デバイス</param>
        public void CaptureSilenceStart(MMDevice spkDevice)
        {
            // A failure while creating, initializing or starting playback is logged and swallowed
            // after Cleanup, so the caller gets no error and both fields end up null.
            try
            {
                //------ 無音波形生成クラス生成 ------
                _soundSilenceSource = new SilenceGenerator();

                //------ サウンドアウトのインスタンスを取得 ------
                _soundSilenceOut = GetSoundOut(spkDevice);

                Logging.Info(MethodBase.GetCurrentMethod()
                    , string.Format(
                        "SoundSource format:BitsPerSample[{0}],BytesPerSecond[{1}],Channels[{2}],SampleRate[{3}],BytesPerSample[{4}],WaveFormatTag[{5}]"
                        , (object)_soundSilenceSource.WaveFormat.BitsPerSample
                        , (object)_soundSilenceSource.WaveFormat.BytesPerSecond
                        , (object)_soundSilenceSource.WaveFormat.Channels
                        , (object)_soundSilenceSource.WaveFormat.SampleRate
                        , (object)_soundSilenceSource.WaveFormat.BytesPerSample
                        , (object)_soundSilenceSource.WaveFormat.WaveFormatTag));

                //------ 音源ファイルを初期化 ------
                _soundSilenceOut.Initialize(_soundSilenceSource);

                // *** 再生処理 ***
                _soundSilenceOut.Play();
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "Silence out start failed.", e);

                // *** 再生用リソース開放処理 ***
                Cleanup();
            }
        }

        /// <summary>
        /// サイレント出力終了処理
        /// </summary>
        public void CaptureSilenceEnd()
        {
            //------ サウンドアウト停止 ------
            _soundSilenceOut?.Stop();

            //------ リソース開放 ------
            Cleanup();
        }

        /// <summary>
        /// リソースをクリーンアップする
        /// </summary>
        private void Cleanup()
        {
            //------ サウンドアウト開放 ------
            _soundSilenceOut?.Dispose();

            //------ 音源ファイル開放 ------
            _soundSilenceSource?.Dispose();

            //------ それぞれの参照解放 ------
            _soundSilenceOut = null;
            // With both fields null, a second Cleanup or CaptureSilenceEnd does nothing, and
            // CaptureSilenceEnd is harmless even if playback never started.
            _soundSilenceSource = null;
        }

        /// <summary>
        /// サウンドアウトの取得
        /// </summary>
        /// <returns>サウンドアウト</returns>
        private ISoundOut GetSoundOut(MMDevice spkDevice)
        {
            // ※変更の場合はCaptureThreadクラスのGetSoundOutとともに変更すること
            if (WasapiOut.IsSupportedOnCurrentPlatform)
            {
                //------ Wasapiを返す ------
                Logging.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Create WasapiOut.");
                // On the WASAPI path the silence goes to spkDevice, which is set on
                // WasapiOut.Device before Initialize is called.
                return new WasapiOut() { Device = spkDevice };
            }
            else
            {
                //------ シンプルに出力用クラスを返す ------
                Logging.Info(System.Reflection.MethodBase.GetCurrentMethod(), "Create DirectSoundOut.");
                // spkDevice is not passed to the DirectSound path.
                return new DirectSoundOut();
            }
        }
    }
}
