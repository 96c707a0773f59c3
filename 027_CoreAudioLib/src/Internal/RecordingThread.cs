/*
 * Records the speaker output (through loopback capture) together with the microphone into
 * temporary sound files, and later moves those files to the output folder. Prepare builds the
 * chain: two WASAPI captures feed queued sources, then per-source gain, then one mixer, then
 * sample-rate, channel and bit-depth conversion into _outputWaveSource; it also opens a new temp
 * file and starts a background writer thread. A DataAvailable event from either source, unless a
 * limit or a write error makes it throw, wakes that thread through _writeSyncEvent, and the thread
 * pulls converted data into the file operator. Calls go Prepare, Start, Stop (which flushes,
 * closes the temp file and runs Cleanup), and this cycle can repeat to add more temp files to
 * ConferenceRecInfo before Finish transfers them all and deletes the temp folder.
 */
using System;
using System.Linq;
using CSCore;
using CSCore.SoundIn;
using CoreAudioLib.Utility;
using CSCore.CoreAudioAPI;
using CSCore.Streams;
using DSS;
using DSS.FileOperationLib.Log;
using System.Threading;
using System.Reflection;
using OptionManagement;
using DSS.PlayerLib;
using DSS.FolderLib;

namespace CoreAudioLib.Internal
{
    public class RecordingThread
    {
        private WasapiCapture _speakerCapture;　// スピーカー録音用のThread
        private WasapiCapture _micCapture;　// マイク録音用のThread

        private QueuedSampleSource _speakerSource; //スピーカー録音データのバッファリング用Queue
        private QueuedSampleSource _micSource; //マイク録音データのバッファリング用Queue

        //音量情報の取得とVolumeの設定のため
        private CoreAudioDeviceInfo _speakerDeviceInfo; // 録音スピーカーデバイス情報
        /// <summary>
        /// Looked up by ID in Prepare, this device is the capture target, the meter source and the
        /// device given to the silence operator in Start; Cleanup disposes it after its meter.
        /// </summary>
        private MMDevice _speakerDevice;
        /// <summary>
        /// Null until Prepare and again after Cleanup; GetLevelMeterInfo treats a null meter as not
        /// prepared.
        /// </summary>
        private AudioMeterInformation _spkAudioMeterInfo;

        private CoreAudioDeviceInfo _micDeviceInfo; // 録音マイクのデバイス情報
        /// <summary>
        /// Mic counterpart of _speakerDevice, disposed in Cleanup after _micAudioMeterInfo.
        /// </summary>
        private MMDevice _micDevice;
        private AudioMeterInformation _micAudioMeterInfo; // 録音マイクの音量情報

        /// <summary>
        /// Started on the speaker device in Start and ended in both Stop and Cleanup.
        /// </summary>
        private readonly SilenceSoundOperator _silenceOperator = new SilenceSoundOperator();

        /// <summary>
        /// Volume values given to the speaker and mic gain sources in Prepare before mixing; the
        /// speaker side gets the lower value.
        /// </summary>
        private const float _speakerGainVolume = 0.75f;
        private const float _micGainVolume = 1.0f;

        /// <summary>
        /// Owns the current temp write stream and the running byte total; it is created in each
        /// Prepare with the session total so sizes and limits carry across temp files, and Cleanup
        /// nulls it.
        /// </summary>
        private SoundFileOperator _outputFileOperator;
        /// <summary>
        /// End of the chain built in Prepare; both the writer thread and the final flush in Stop
        /// read from it.
        /// </summary>
        private IWaveSource _outputWaveSource;

        private FolderReference _outputFolderRef;

        /// <summary>
        /// Mixes the two gain-adjusted sources; Stop sets FinishMode on it before the last flush.
        /// </summary>
        private QueuedSimpleMixer _queuedMixer;
        /// <summary>
        /// Shared by both queued sources and created unsignaled; Start sets it only after both
        /// captures are running and 250 ms have passed, and as a ManualResetEvent it then stays
        /// set.
        /// </summary>
        private ManualResetEvent _deviceSyncEvent;
        /// <summary>
        /// Runs WriteFileProc; it is created by Prepare and joined and nulled by Stop, or by
        /// Cleanup if Stop did not run.
        /// </summary>
        private Thread _writeFileThread;
        /// <summary>
        /// Wakes the writer; several Set calls before the writer waits again collapse into one
        /// wake, and each wake writes what the chain yields at that time.
        /// </summary>
        private AutoResetEvent _writeSyncEvent;
        /// <summary>
        /// Set just before the writer's last wake so that it leaves its loop instead of writing.
        /// </summary>
        private bool _writeFileStopRequest;

        /// <summary>
        /// The same object is added to ConferenceRecInfo.TempAudioFileInfoList, so the statistics
        /// Stop stores in it appear in that list.
        /// </summary>
        private TempAudioFileInfo _currentFileInfo; // 一時ファイル情報

        /// <summary>
        /// 会議録音作成情報
        /// </summary>
        public ConferenceRecordingInfo ConferenceRecInfo { get; private set; }

        /// <summary>
        /// 録音の状態
        /// </summary>
        public RecordingState RecordingSatetus { get; private set; }

        /// <summary>
        /// 録音の状態を取得した
        /// </summary>
        public enum RecordingState
        {
            /// <summary>
            /// 録音停止中であります。
            /// </summary>
            Stoped, // 録音停止中
            /// <summary>
            /// 録音中であります。
            /// </summary>
            Recording, // 録音中
        }

        /// <summary>
        /// RecordingThreadクラスのコンスタラクタであります。
        /// </summary>
        /// <param name="outputFolderRef">出力フォルダの参照情報</param>
        /// <param name="outputFileName">出力ファイル名</param>
        /// <param name="format">出力フォーマット</param>
        /// <param name="speakerDevice">スピーカーデバイス情報</param>
        /// <param name="micDevice">マイクデバイス情報</param>
        /// <param name="jobData">ジョブが挿入された録音情報</param>
        public RecordingThread(FolderReference outputFolderRef, string outputFileName, AudioFormat format, CoreAudioDeviceInfo speakerDevice, CoreAudioDeviceInfo micDevice, JobData jobData)
        {
            // This session info survives Stop and Cleanup and accumulates across Prepare/Stop
            // cycles; both times start as DateTime.MinValue until Prepare and Finish set them, and
            // the job data is passed through JobData's constructor rather than stored as given.
            ConferenceRecInfo = new ConferenceRecordingInfo()
            {
                OutputFolderPath = outputFolderRef.TargetPath.PathIs,
                OutputFolderType = outputFolderRef.FolderType,
                OutputFileName = outputFileName,
                OutputFormat = format,
                TempFolderPath = TemporaryOperator.GetTemporaryRecFolderPath(),
                OutputJobData = new JobData(jobData),
                TotalWriteBytes = 0,
                IsRecordingLimit = false,
                RecordingStartTime = DateTime.MinValue,
                RecordingFinishedTime = DateTime.MinValue
            };
            // Kept for Finish, which transfers the temp files to this folder.
            _outputFolderRef = outputFolderRef;

            _speakerDeviceInfo = speakerDevice;
            _micDeviceInfo = micDevice;

            // Device formats are only logged here; the devices themselves are looked up by ID in
            // Prepare.
            String log;
            log = String.Format("Speaker device:name[{0}],format:BitsPerSample[{1}],BytesPerSecond[{2}],Channels[{3}],SampleRate[{4}]",
                               _speakerDeviceInfo.Name,
                               _speakerDeviceInfo.Format.BitsPerSample,
                               _speakerDeviceInfo.Format.BytesPerSec,
                               _speakerDeviceInfo.Format.Channels,
                               _speakerDeviceInfo.Format.SampleRate);
            Logging.Info(MethodBase.GetCurrentMethod(), log);

            log = String.Format("Mic device:name[{0}],format:BitsPerSample[{1}],BytesPerSecond[{2}],Channels[{3}],SampleRate[{4}]",
                               _micDeviceInfo.Name,
                               _micDeviceInfo.Format.BitsPerSample,
                               _micDeviceInfo.Format.BytesPerSec,
                               _micDeviceInfo.Format.Channels,
                               _micDeviceInfo.Format.SampleRate);
            Logging.Info(MethodBase.GetCurrentMethod(), log);
        }

        /// <summary>
        /// 音量情報を取得するのにあります。
        /// </summary>
        /// <param name="optResult">追加結果に返されるResultCode</param>
        /// <returns>出力の音量情報</returns>
        public CoreAudioMeterInfo GetLevelMeterInfo(out ResultCode optResult)
        {
            try
            {
                optResult = ResultCode.Success;

                // Both meters exist only between Prepare and Cleanup; outside that span the caller
                // gets an empty meter with CoreAudioLibNonPreparation.
                if (_spkAudioMeterInfo == null || _micAudioMeterInfo == null)
                {
                    optResult = ResultCode.CoreAudioLibNonPreparation;
                    return new CoreAudioMeterInfo();
                }

                CoreAudioMeterInfo spkMeterInfo = ConvertAudioMeterInfo(_spkAudioMeterInfo);
                CoreAudioMeterInfo micMeterInfo = ConvertAudioMeterInfo(_micAudioMeterInfo);

                // Each side shows the louder of the two devices; for example, speaker (30, 60) and
                // mic (45, 10) give (45, 60).
                int left = Math.Max(spkMeterInfo.Left, micMeterInfo.Left);
                int right = Math.Max(spkMeterInfo.Right, micMeterInfo.Right);

                return new CoreAudioMeterInfo(left, right);
            }
            catch (Exception e)
            {
                // Any failure is logged and returned as CoreAudioLibOtherError with an empty meter
                // instead of being thrown.
                Logging.Error(MethodBase.GetCurrentMethod(), "Get level meter information failed.", e);
                optResult = ResultCode.CoreAudioLibOtherError;
                return new CoreAudioMeterInfo();
            }
        }

        /// <summary>
        /// 音量情報を変換するのあります。
        /// </summary>
        /// <param name="meterInfo">変換の音量情報</param>
        /// <returns>戻り値結果になります</returns>
        private CoreAudioMeterInfo ConvertAudioMeterInfo(AudioMeterInformation meterInfo)
        {
            try
            {
                float[] values = meterInfo.GetChannelsPeakValues();

                int left = (int)(meterInfo.PeakValue * 100); // 取得した値は0.0～1.0の間で帰ってくるので、0～100の整数値に変換する
                int right = left;

                // Example: a mono device with PeakValue 0.42 gives 42 on both sides, while a
                // stereo device with channel peaks 0.3 and 0.6 gives 30 and 60, replacing the
                // overall peak; the cast truncates, so 0.999 becomes 99.
                if (values.Length >= 2) // 2ch以上の場合のみR側の値を取得できる
                {
                    left = (int)(values[0] * 100);
                    right = (int)(values[1] * 100);
                }

                return new CoreAudioMeterInfo(left, right);
            }
            catch (Exception e)
            {
                // The caller then sees an empty meter for this device, which GetLevelMeterInfo
                // combines with the other device's values.
                Logging.Error(MethodBase.GetCurrentMethod(), "Get level meter information failed.", e);
                return new CoreAudioMeterInfo();
            }
        }

        /// <summary>
        /// 録音のための準備をします
        /// </summary>
        public ResultCode Prepare()
        {
            try
            {
                //　録音の上限を超えている場合はまずエラーを返す
                if (ConferenceRecInfo.IsRecordingLimit)
                    return ResultCode.CoreAudioLibStartRecordingLimit;

                // ユーザー操作で選択した録音スピーカーデバイスを取得する
                _speakerDevice = DeviceOperator.SearchSpeakerDeviceFromDeviceID(_speakerDeviceInfo.DeviceID);

                //　録音スピーカーデバイスから音量情報を取得
                _spkAudioMeterInfo = AudioMeterInformation.FromDevice(_speakerDevice);

                // ユーザー操作で選択した録音マイクデバイスを取得する
                _micDevice = DeviceOperator.SearchMicDeviceFromDeviceID(_micDeviceInfo.DeviceID);

                //　録音マイクデバイスから音量情報を取得
                _micAudioMeterInfo = AudioMeterInformation.FromDevice(_micDevice);

                // 録音用キャプチャ生成
                _speakerCapture = new WasapiLoopbackCapture(25, null, System.Threading.ThreadPriority.AboveNormal, false);
                // Assigned before Initialize, which prepares capture on whatever device is set at
                // that point.
                _speakerCapture.Device = _speakerDevice;
                _speakerCapture.Initialize();

                _micCapture = new WasapiCapture(true, CSCore.CoreAudioAPI.AudioClientShareMode.Shared, 25, null, ThreadPriority.AboveNormal);
                _micCapture.Device = _micDevice;
                _micCapture.Initialize();

                // 録音データのバッファリング
                _deviceSyncEvent = new ManualResetEvent(false);
                // Both queued sources share _deviceSyncEvent, which is still unsignaled here and
                // is set in Start.
                _speakerSource = new QueuedSampleSource(new SoundInSource(_speakerCapture) { FillWithZeros = false }, _deviceSyncEvent);
                _micSource = new QueuedSampleSource(new SoundInSource(_micCapture) { FillWithZeros = false }, _deviceSyncEvent);

                // 音量調整
                var spkSourceGain = new QueuedGainSource(_speakerSource) { Volume = _speakerGainVolume, ClipOverflows = false };
                var micSourceGain = new QueuedGainSource(_micSource) { Volume = _micGainVolume, ClipOverflows = false };

                // ミキシング(バッファリング済みの音声データを混ぜ合わせる)
                _queuedMixer = new QueuedSimpleMixer(spkSourceGain.WaveFormat.Channels, spkSourceGain.WaveFormat.SampleRate) { FillWithZeros = false, DivideResult = true };
                // The mixer takes its channel count and sample rate from the speaker gain source;
                // the mic gain source is added without a conversion of its own.
                _queuedMixer.AddSource(spkSourceGain);
                _queuedMixer.AddSource(micSourceGain);

                // コンフィグフォーマットを取得し、サンプリングレート変更
                CoreAudioFormat outFormat = SoundTypeConverter.ConvertAudioFormatToCoreAudioFormat(ConferenceRecInfo.OutputFormat);
                // The output shape comes from the configured format; for example, a format mapping
                // to 16000 Hz, one channel and 16 bits resamples the mix to 16000 Hz, downmixes it
                // to mono and converts it to 16-bit samples, while with two channels the ToMono
                // step is skipped.
                var _waveSourceSampleRateChanged = _queuedMixer.ChangeSampleRate(outFormat.SampleRate);
                var waveSourceStereo = _waveSourceSampleRateChanged;
                // 録音チャンネル数が1の場合,Monoに変更する
                if (outFormat.Channels == 1)
                {
                    waveSourceStereo = _waveSourceSampleRateChanged.ToMono();
                }
                // ビット数取得
                _outputWaveSource = waveSourceStereo.ToWaveSource(outFormat.BitsPerSample);

                // Only the first Prepare of a session sets RecordingStartTime; later cycles append
                // to the existing list and keep the original start.
                if (ConferenceRecInfo.TempAudioFileInfoList.Count == 0)
                {
                    ConferenceRecInfo.RecordingStartTime = DateTime.Now;
                }

                //既録音データがあれば合計サイズでオペレータを作成する
                _outputFileOperator = SoundFileOperatorCreator.CreateOperator(ConferenceRecInfo.OutputFormat, ConferenceRecInfo.TotalWriteBytes);
                //一時フォルダに書き込みストリームを作成
                string tempFileName = _outputFileOperator.CreateWriteSoundStream(ConferenceRecInfo.TempFolderPath);

                //新規一時ファイル用の情報領域を作成
                _currentFileInfo = new TempAudioFileInfo();
                //一時ファイルパスを自オブジェクトに保存しておく
                _currentFileInfo.FilePath = tempFileName;

                // 今回ファイルで作成するオブジェクトを録音情報リストに加える
                ConferenceRecInfo.TempAudioFileInfoList.Add(_currentFileInfo);
                

                // 録音開始
                // イベントハンドラ関連付け　データの書き込み
                _speakerSource.DataAvailable +=
                                     new EventHandler<DataAvailableEventArgs>(OnDataAvailable);
                // Both sources share one handler, so data from either device wakes the same
                // writer; Stop and Cleanup remove these handlers again.
                _micSource.DataAvailable +=
                                    new EventHandler<DataAvailableEventArgs>(OnDataAvailable);

                // 録音停止
                _speakerCapture.Stopped += new EventHandler<RecordingStoppedEventArgs>(OnStopped);
                // A Stopped event from either capture reaches OnStopped and then StoppedEvent;
                // Stop and Cleanup detach these handlers before stopping on purpose.
                _micCapture.Stopped += new EventHandler<RecordingStoppedEventArgs>(OnStopped);

                // The writer starts here, before Start, and waits on _writeSyncEvent until data
                // arrives; the flag is reset so that a value left by an earlier Stop does not end
                // the new thread at once.
                _writeFileStopRequest = false;
                _writeSyncEvent = new AutoResetEvent(false);
                _writeFileThread = new Thread(WriteFileProc); 
                _writeFileThread.Name = "VideoConferenceRecording.WriteFile";
                _writeFileThread.IsBackground = true;
                // The instance is passed as the thread parameter, and WriteFileProc reads all its
                // state through it.
                _writeFileThread.Start(this);

                return ResultCode.Success;
            }
            catch (Exception e)
            {
                // Failures are logged and returned as CoreAudioLibOtherError; objects created
                // before the failure stay in their fields, where Cleanup's null checks find and
                // release them.
                Logging.Error(MethodBase.GetCurrentMethod(), "Prepare process failed.", e);
                return ResultCode.CoreAudioLibOtherError;
            }
        }

        /// <summary>
        /// Runs for each data event from either queued source. At the recording limit it throws
        /// SoundFileSizeMaxException, and after a failed write it throws SoundWriteErrorException
        /// carrying the operator's stored exception; in both cases the writer is not woken.
        /// </summary>
        private void OnDataAvailable(Object sender, DataAvailableEventArgs e)
        {
            // Operatorで録音上限かどうかを確認
            if (_outputFileOperator.IsRecordingLimit())
            {
                throw new SoundFileSizeMaxException("Reach recording limit.");
            }

            // ODMSへの書き込み失敗がないか確認
            if (_outputFileOperator.IsWriteError)
            {
                throw new SoundWriteErrorException("Write file failed.", _outputFileOperator.WriteErrorException);
            }

            _writeSyncEvent.Set();
        }

        /// <summary>
        /// Handles a capture that stops by itself: it logs HasError and any exception, then raises
        /// StoppedEvent with HasError. Stop and Cleanup detach it before stopping, so deliberate
        /// stops never arrive here.
        /// </summary>
        private void OnStopped(Object sender, RecordingStoppedEventArgs e)
        {
            Logging.Info(MethodBase.GetCurrentMethod(), String.Format("RecordingStoppedEventArgs.HasError=[{0}]", e.HasError));

            if (e.Exception != null)
            {
                Logging.Info(MethodBase.GetCurrentMethod(), "RecordingStoppedEventArgs.Exception=", e.Exception);
            }
            RaiseStoppedEvent(e.HasError);
        }

        /// <summary>
        /// Each wake of _writeSyncEvent either ends the loop when the stop flag is set or writes
        /// from _outputWaveSource into the current temp stream. The flag is checked before writing,
        /// so the last wake writes nothing, and Stop performs the final flush on its own thread
        /// after the join.
        /// </summary>
        private void WriteFileProc(object param)
        {
            RecordingThread thisObj = param as RecordingThread;
            if (thisObj == null)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "Invalid parameter.");
                throw new ArgumentException();
            }

            while (true)
            {
                thisObj._writeSyncEvent.WaitOne();

                if (thisObj._writeFileStopRequest)
                {
                    break;
                }

                thisObj._outputFileOperator.WriteDataToStream(thisObj._outputWaveSource);
            }
        }

        /// <summary>
        /// Recording 関連オブジェクトを解放する
        /// </summary>
        public ResultCode Cleanup()
        {        
            // Each field is null-checked and then nulled, so a second call finds nothing left to
            // release.
            try
            {
                // QueuedSimpleMixerの取り扱いは更に慎重に行わないといけない。この位置でもエラーが出る（BufferQueueにnullpoint）

                _silenceOperator.CaptureSilenceEnd();

                if (_speakerCapture != null)
                {
                    // Removing a newly created delegate works because delegates with the same
                    // target and method compare equal; detaching before Stop keeps this stop from
                    // raising StoppedEvent.
                    _speakerCapture.Stopped -= new EventHandler<RecordingStoppedEventArgs>(OnStopped);

                    // キャプチャを消すまえに録音をとめないと、破棄中にオーディオを取得してシステムがハングする。
                    if (_speakerCapture.RecordingState == CSCore.SoundIn.RecordingState.Recording)
                    {
                        _speakerCapture.Stop();
                    }
                    _speakerCapture.Dispose();
                    _speakerCapture = null;
                }
                if (_micCapture != null)
                {
                    _micCapture.Stopped -= new EventHandler<RecordingStoppedEventArgs>(OnStopped);

                    if (_micCapture.RecordingState == CSCore.SoundIn.RecordingState.Recording)
                    {
                        _micCapture.Stop();
                    }
                    _micCapture.Dispose();
                    _micCapture = null;
                }
                // The sources are only detached and dropped here, not disposed.
                if (_speakerSource != null)
                {
                    _speakerSource.DataAvailable -=
                                         new EventHandler<DataAvailableEventArgs>(OnDataAvailable);
                    _speakerSource = null;
                }
                if (_micSource != null)
                {
                    _micSource.DataAvailable -=
                                        new EventHandler<DataAvailableEventArgs>(OnDataAvailable);
                    _micSource = null;
                }
                if (_deviceSyncEvent != null)
                {
                    _deviceSyncEvent.Dispose();
                    _deviceSyncEvent = null;
                }
                // Reached only when Stop has not already joined the writer; the flag and Set wake
                // it so Join can return, and the join comes before _writeSyncEvent is disposed
                // because the writer waits on that event.
                if (_writeFileThread != null)
                {
                    _writeFileStopRequest = true;
                    _writeSyncEvent.Set();
                    _writeFileThread.Join();
                    _writeFileThread = null;
                }
                if (_writeSyncEvent != null)
                {
                    _writeSyncEvent.Dispose();
                    _writeSyncEvent = null;
                }
                if (_outputFileOperator != null)
                {
                    // After Stop the stream is already closed, so it is closed here only when
                    // recording ended without Stop.
                    if (_outputFileOperator.IsTmpWriteStreamOpend)
                    {
                        _outputFileOperator.CloseWriteSoundStream();
                    }
                    _outputFileOperator = null;
                }

                _currentFileInfo = null;

                // The mixer reference is dropped without disposal, while _outputWaveSource, the
                // end of the chain, is disposed next.
                if (_queuedMixer != null)
                {
                    _queuedMixer = null;
                }
                if (_outputWaveSource != null)
                {
                    _outputWaveSource.Dispose();
                    _outputWaveSource = null;
                }
                // Each meter is disposed before the device it was created from.
                if (_spkAudioMeterInfo != null)
                {
                    _spkAudioMeterInfo.Dispose();
                    _spkAudioMeterInfo = null;
                }
                if (_speakerDevice != null)
                {
                    _speakerDevice.Dispose();
                    _speakerDevice = null;
                }
                if (_micAudioMeterInfo != null)
                {
                    _micAudioMeterInfo.Dispose();
                    _micAudioMeterInfo = null;
                }
                if (_micDevice != null)
                {
                    _micDevice.Dispose();
                    _micDevice = null;
                }

                GC.Collect();
                GC.WaitForFullGCComplete();

                return ResultCode.Success;
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "Cleanup failed.", e);
                return ResultCode.CoreAudioLibOtherError;
            }
        }

        /// <summary>
        /// 録音を開始する
        /// </summary>
        public ResultCode Start()
        {
            //録音の上限を超えている場合はまずエラーを返す
            if (ConferenceRecInfo.IsRecordingLimit)
                return ResultCode.CoreAudioLibStartRecordingLimit;

            try
            {
                // Prepare must run first, because the captures, the speaker device and the sync
                // event come from it; anything missing ends in CoreAudioLibOtherError through the
                // catch.
                _speakerCapture.Start();
                _micCapture.Start();

                _silenceOperator.CaptureSilenceStart(_speakerDevice);

                // Both captures run for 250 ms before the queued sources' shared _deviceSyncEvent
                // is set.
                Thread.Sleep(250);
                _deviceSyncEvent.Set();

                // The state changes only after every start step has succeeded.
                RecordingSatetus = RecordingState.Recording;

                return ResultCode.Success;
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "Start failed.", e);
                return ResultCode.CoreAudioLibOtherError;
            }
        }

        /// <summary>
        /// 録音を停止する
        /// </summary>
        public ResultCode Stop()
        {
            try
            {
                // イベントハンドラの関連付けを解除
                _speakerSource.DataAvailable -= new EventHandler<DataAvailableEventArgs>(OnDataAvailable);
                // Detaching DataAvailable first means no further writer wakes, and no limit or
                // write exceptions, happen during shutdown.
                _micSource.DataAvailable -= new EventHandler<DataAvailableEventArgs>(OnDataAvailable);

                _silenceOperator.CaptureSilenceEnd();

                //録音キャプチャ停止
                _speakerCapture.Stopped -= new EventHandler<RecordingStoppedEventArgs>(OnStopped);
                // The Stopped handlers are removed before Stop so these intentional stops are not
                // reported through StoppedEvent.
                _micCapture.Stopped -= new EventHandler<RecordingStoppedEventArgs>(OnStopped);
                _speakerCapture.Stop();
                _micCapture.Stop();

                // 録音したデータを書き込むスレッドを停止する
                Thread.Sleep(250);
                // After a 250 ms pause the writer is told to stop and is joined, so no background
                // write runs alongside the final flush below.
                _writeFileStopRequest = true;
                _writeSyncEvent.Set();
                _writeFileThread.Join();
                // Nulling the thread makes the Cleanup call below skip its join and only dispose
                // the event.
                _writeFileThread = null;

                // 録音データ書き込みの前処理を実施
                _queuedMixer.FinishMode = true;

                //録音の残りデータをフラッシュする
                _outputFileOperator.WriteDataToStream(_outputWaveSource);

                //一時ファイルの書き込みを終了する
                _outputFileOperator.CloseWriteSoundStream();

                //録音情報に更新されたサイズ情報を反映する
                ConferenceRecInfo.TotalWriteBytes = _outputFileOperator.TotalWriteBytes;

                //録音情報に録音上限の状態を反映する
                ConferenceRecInfo.IsRecordingLimit = _outputFileOperator.IsRecordingLimit();

                //資料用
                _currentFileInfo.SpeakerCaputureSize = _speakerSource.CaptureDataLength;
                // Statistics are read before Cleanup nulls both sources; for example, captured
                // lengths of 1000 and 960 give a delta of 40, and the adjusted sizes use the
                // amount read from each queue the same way.
                _currentFileInfo.MicCaptureSize = _micSource.CaptureDataLength;
                _currentFileInfo.CaptureSizeDelta = Math.Abs(_speakerSource.CaptureDataLength - _micSource.CaptureDataLength);
                _currentFileInfo.SpeakerCaputureAdjustSize = _speakerSource.ReadedDataLength;
                _currentFileInfo.MicCaptureAdjustSize = _micSource.ReadedDataLength;
                _currentFileInfo.CaptureAdjustSizeDelta = Math.Abs(_speakerSource.ReadedDataLength - _micSource.ReadedDataLength);

                // The write-error flag is copied before Cleanup drops the operator, just as
                // TotalWriteBytes and the limit flag were copied above for the next Prepare and
                // Start.
                _currentFileInfo.IsWriteError = _outputFileOperator.IsWriteError;

                // 録音用部品の終了
                Cleanup();

                // The state changes only after the flush and the Cleanup call; an exception before
                // this point leaves it as Recording and returns CoreAudioLibOtherError.
                RecordingSatetus = RecordingState.Stoped;

                return ResultCode.Success;
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "Stop failed.", e);
                return ResultCode.CoreAudioLibOtherError;
            }
        }

        /// <summary>
        /// 録音終了処理
        /// </summary>
        public ResultCode Finish()
        {
            try
            {
                // The finish time is stamped before the transfer, so it is set even if the
                // transfer fails.
                ConferenceRecInfo.RecordingFinishedTime = DateTime.Now;

                // A fresh operator with a zero byte count is used only for the transfer, which
                // takes the temp file list from ConferenceRecInfo.
                SoundFileOperator sndOperator
                    = SoundFileOperatorCreator.CreateOperator(ConferenceRecInfo.OutputFormat,0);

                //メイン系の出力用フォルダに各一時ファイルからの出力データを転送する
                ResultCode transferResult
                    = sndOperator.TransferDORVETRO(ConferenceRecInfo, _outputFolderRef);

                // On a failed transfer the method returns early and the temp folder is kept; the
                // folder is deleted only on success.
                if (transferResult != ResultCode.Success)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Transfer DORVETRO file system failed."
                                                               + "ResultCode:[" + transferResult.ToString() + "]"
                                                               + ",TargetFolder[" + ConferenceRecInfo.TempFolderPath + "]");
                    return transferResult;
                }

                //一時フォルダを削除する
                TemporaryOperator.DeleteTemporaryFolder(ConferenceRecInfo.TempFolderPath);

                return ResultCode.Success;
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "Finish failed.", e);
                return ResultCode.CoreAudioLibOtherError;
            }
        }

        /// <summary>
        /// 停止イベント
        /// </summary>
        public event EventHandler<RecStoppedEventArgs> StoppedEvent;

        /// <summary>
        /// 停止イベントを発生する
        /// </summary>
        /// <param name="isError">エラーフラグ</param>
        private void RaiseStoppedEvent(Boolean isError)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot lead to invoking null.
            var e = StoppedEvent;
            if (e != null)
            {
                var eventArgs = new RecStoppedEventArgs(isError);
                e(this, eventArgs);
            }
        }

        /// <summary>
        /// 録音制限のチェック
        /// </summary>
        public Boolean IsRecordingLimit()
        {
            // This reflects the operator's limit state only as of the last Stop; it is not updated
            // while recording.
            return ConferenceRecInfo.IsRecordingLimit;
        }

        /// <summary>
        /// 録音した再生時間を返す
        /// </summary>
        /// <returns>再生時間（ミリ秒）</returns>
        public int GetTotalPlayTimeMilliseconds()
        {
            // During recording the live operator is used; once Cleanup has nulled it, a new
            // operator built from the saved TotalWriteBytes gives the time for everything recorded
            // so far.
            SoundFileOperator operatorObj = _outputFileOperator;

            if (_outputFileOperator == null)
            {
                operatorObj = SoundFileOperatorCreator.CreateOperator(ConferenceRecInfo.OutputFormat, ConferenceRecInfo.TotalWriteBytes);
            }

            // Floor followed by the int cast turns, for example, 1234.9 ms into 1234.
            return (int)Math.Floor(operatorObj.GetTotalPlayTimeMilliseconds());
        }
    }
}
