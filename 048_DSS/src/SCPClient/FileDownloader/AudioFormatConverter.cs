/*
 * Wraps a native COM audio converter exported by AudioProc.dll so that a source audio file can be
 * converted into one of a fixed set of target formats. The constructor looks up the native
 * AUDIOFORMAT parameters for the requested FormatAttribute in a static table. It then obtains the
 * conversion control through AP_GetInstance, optionally sets the encryption version, and calls
 * Prepare. Callers then start the conversion with ConvertAsync and poll GetState until it leaves
 * Processing. Dispose stops a running conversion and releases both COM objects; the audio proc
 * manager is created only if SetTempFolderPath is called. Native failures come back as negative
 * HRESULTs and are turned into ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static DSS.App.FileDownloader.DictationFile;

namespace SCPClient.FileDownloader
{
    /// <summary>
    /// Owns up to two COM objects, the format convert control and the audio proc manager, which are
    /// held in fields and released together in Dispose.
    /// </summary>
    public class AudioFormatConverter : IDisposable
    {
        /// <summary>
        /// COMインターフェイス：AUDIOFORMAT構造体等価クラス
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct AUDIOFORMAT
        {
            /// <summary>
            /// Field order and types define the native memory layout, because the struct is
            /// Sequential with Pack = 1. There is no padding, so it occupies 1+1+1+2+4+4+2 = 15
            /// bytes. Reordering or resizing a field breaks Prepare, GetAudioFormat and
            /// SetAudioFormat.
            /// </summary>
            public byte FileType;
            public byte Quality;
            public byte Encrypt;
            public UInt16 Channels;
            public UInt32 SamplesPerSec;
            public UInt32 BitsPerSec;
            public UInt16 BitsPerSample;

            /// <summary>
            /// Sets every field in declaration order so that the static format table can build each
            /// entry on one line.
            /// </summary>
            public AUDIOFORMAT(byte fileType, byte quality, byte encrypt, UInt16 channels, UInt32 samplesPerSec, UInt32 bitsPerSec, UInt16 bitsPerSample)
            {
                this.FileType = fileType;
                this.Quality = quality;
                this.Encrypt = encrypt;
                this.Channels = channels;
                this.SamplesPerSec = samplesPerSec;
                this.BitsPerSec = bitsPerSec;
                this.BitsPerSample = bitsPerSample;
            }
        }

        /// <summary>
        /// AUDIOFORMAT構造体FIleType参照用Enum
        /// </summary>
        private enum FileType : byte
        {
            /// <summary>
            /// Values are cast to byte and stored in AUDIOFORMAT.FileType, so they must stay within
            /// the byte range the enum already declares.
            /// </summary>
            Unknown = 0,
            DSS = 1,
            DS2 = 2,
            WMA_DSS = 3,
            WMA_DRM = 4,
            WMA = 5,
            MP3 = 6,
            WAV = 7,
            AUDIO = 0xFF
        }

        /// <summary>
        /// AUDIOFORMAT構造体Quality参照用Enum
        /// </summary>
        private enum DssQuality : byte
        {
            /// <summary>
            /// Values are not contiguous and are cast to byte for AUDIOFORMAT.Quality. Several WMA
            /// names share no numeric order with their position, so always refer to them by name
            /// rather than by value.
            /// </summary>
            SP = 0,
            SP_SCVA = 1,
            LP = 2,
            LP_SCVA = 3,
            ALP = 4,
            QP = 6,
            QP_SCVA = 7,
            WMA_LP = 20,
            WMA_SP = 22,
            WMA_HQ = 16,
            WMA_XQ = 18,
            WMA_SLP = 21,
            WMA_SSP = 23,
            WMA_SHQ = 17,
            WMA_SXQ = 19,
            Unknown = 0xFF,
        }

        /// <summary>
        /// ノイズキャンセル設定用Enum
        /// </summary>
        public enum NoiseCancelParam
        {
            /// <summary>
            /// Values run from 0 (Off) to 3 (High) as plain ints, matching the I4 value exchanged
            /// by the converter's noise cancel getter and setter.
            /// </summary>
            Off = 0,
            Low = 1,
            Middle = 2,
            High = 3,
        }

        /// <summary>
        /// 変換状態取得用Enum
        /// </summary>
        public enum ConvertState : uint
        {
            /// <summary>
            /// Backed by uint so that it can be marshaled directly as the U4 out parameter of
            /// IFormatConvertControl.GetState.
            /// </summary>
            Unprocessing = 0,
            Processing = 1,
            Complete = 2,
            Interruption = 3,
        }

        #region internal interface

        /// <summary>
        /// COMインターフェイス：IFormatConvertControl
        /// </summary>
        [ComImport, Guid("AF703C24-F600-4826-98F4-C63EB9B93280"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IFormatConvertControl
        {
            /// <summary>
            /// Method order must match the native vtable that follows IUnknown, because the
            /// interface is declared IUnknown-based. With PreserveSig, each method returns its
            /// HRESULT as an int instead of throwing, so callers test for a negative value to
            /// detect failure.
            /// </summary>
            [PreserveSig]
            int Start([In, MarshalAs(UnmanagedType.Bool)]bool sync);

            [PreserveSig]
            int Stop();

            [PreserveSig]
            int GetProgress([MarshalAs(UnmanagedType.U4)] out uint progress);

            [PreserveSig]
            int GetState([MarshalAs(UnmanagedType.U4)] out ConvertState state);

            [PreserveSig]
            int SetNotification([In] IConvertNotificationCB callback);

            /// <summary>
            /// Takes the destination before the source, the reverse of the wrapper constructor's
            /// parameter order. Paths are marshaled as wide strings, but the password is marshaled
            /// as an ANSI string, and the format is passed by reference to the native struct.
            /// </summary>
            [PreserveSig]
            int Prepare([In, MarshalAs(UnmanagedType.LPWStr)] string destPath, [In, MarshalAs(UnmanagedType.LPWStr)] string srcPath, [In, MarshalAs(UnmanagedType.LPStr)] string password, ref AUDIOFORMAT format);

            [PreserveSig]
            int GetOutputPath([MarshalAs(UnmanagedType.LPWStr)] out string path);

            [PreserveSig]
            int SetOutputPath([In, MarshalAs(UnmanagedType.LPWStr)] string path, [In, MarshalAs(UnmanagedType.LPStr)] string password);

            [PreserveSig]
            int SetEncryptVersion([In, MarshalAs(UnmanagedType.Bool)]bool isHighEncrypt);

            [PreserveSig]
            int GetAudioFormat(out AUDIOFORMAT format);

            [PreserveSig]
            int SetAudioFormat(ref AUDIOFORMAT format);

            [PreserveSig]
            int AddSelection([In, MarshalAs(UnmanagedType.U4)] uint start, [In, MarshalAs(UnmanagedType.U4)] uint end);

            [PreserveSig]
            int GetSelectionCount();

            [PreserveSig]
            int GetSelection([In, MarshalAs(UnmanagedType.I4)] int index, [MarshalAs(UnmanagedType.U4)] out uint start, [MarshalAs(UnmanagedType.U4)] out uint end);

            [PreserveSig]
            int ClearSelection();

            [PreserveSig]
            int GetNoiseCancelValue([MarshalAs(UnmanagedType.I4)] out int value);

            [PreserveSig]
            int SetNoiseCancelValue([In, MarshalAs(UnmanagedType.I4)] int value);

        }

        /// <summary>
        /// COMインターフェイス：IAudioProcManager
        /// </summary>
        [ComImport, Guid("74933957-B5C5-4dba-A5DC-886F08CC2D8E"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IAudioProcManager
        {
            /// <summary>
            /// Like the converter interface, its vtable order must match the native object, and
            /// each method reports failure only through a negative HRESULT return.
            /// </summary>
            [PreserveSig]
            int GetDefaultSpeaker([MarshalAs(UnmanagedType.LPWStr)] out string deviceName);

            [PreserveSig]
            int SetDefaultSpeaker([In, MarshalAs(UnmanagedType.LPWStr)] string deviceName);

            [PreserveSig]
            int GetDefaultMicrophone([MarshalAs(UnmanagedType.LPWStr)] out string deviceName);

            [PreserveSig]
            int SetDefaultMicrophone([In, MarshalAs(UnmanagedType.LPWStr)] string deviceName);

            [PreserveSig]
            int GetDefaultVolume([MarshalAs(UnmanagedType.I4)] out int volume);

            [PreserveSig]
            int SetDefaultVolume([In, MarshalAs(UnmanagedType.I4)] int volume);

            [PreserveSig]
            int GetDefaultMicrophoneLevel([MarshalAs(UnmanagedType.I4)] out int volume);

            [PreserveSig]
            int SetDefaultMicrophoneLevel([In, MarshalAs(UnmanagedType.I4)] int volume);

            [PreserveSig]
            int GetTemporaryFolderPath([MarshalAs(UnmanagedType.LPWStr)] out string folderPath);

            [PreserveSig]
            int SetTemporaryFolderPath([In, MarshalAs(UnmanagedType.LPWStr)] string folderPath);

            [PreserveSig]
            int RegisterNotification([In]IApNotificationCB notification);

            [PreserveSig]
            int UnregisterNotification([In]IApNotificationCB notification);

            [PreserveSig]
            int AsyncRelease([In, MarshalAs(UnmanagedType.IUnknown)] object instance);
        }

        /// <summary>
        /// コールバックインターフェイス：IApNotificationCB
        /// </summary>
        [ComImport, Guid("067A78E5-17D9-4077-B1E2-35EEE8A01B4D"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IApNotificationCB
        {
            /// <summary>
            /// Device change callbacks are passed device names as wide strings; each returns an
            /// HRESULT to the native caller.
            /// </summary>
            [PreserveSig]
            int OnSpeakerAdded([MarshalAs(UnmanagedType.LPWStr), In] string deviceName);

            [PreserveSig]
            int OnSpeakerRemoved([MarshalAs(UnmanagedType.LPWStr), In] string deviceName);

            [PreserveSig]
            int OnMicrophoneAdded([MarshalAs(UnmanagedType.LPWStr), In] string deviceName);

            [PreserveSig]
            int OnMicrophoneRemoved([MarshalAs(UnmanagedType.LPWStr), In] string deviceName);
        }

        /// <summary>
        /// コールバックインターフェイス：IConvertNotificationCB
        /// </summary>
        [ComImport, Guid("0E77A604-EF44-4dd6-B1FC-CEA8A05D345D"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IConvertNotificationCB
        {
            /// <summary>
            /// Progress callback interface that could be passed to
            /// IFormatConvertControl.SetNotification. OnProgress receives the rate as a 32-bit int.
            /// </summary>
            [PreserveSig]
            int OnProgress([In, MarshalAs(UnmanagedType.I4)]int rate);

            [PreserveSig]
            int OnStopped();
        }

        #endregion

        #region DLLImport

        /// <summary>
        /// AudioProc.dll(COM class) GUIDによるインスタンス取得
        /// </summary>
        /// <param name="riid">インターフェイスGUID
        /// IFormatConvertControl : ファイル形式変換用
        /// IAudioProcManager : テンポラリパス管理
        /// </param>
        /// <returns>インスタンス</returns>
        [DllImport("AudioProc.dll", EntryPoint = "#1", CharSet = CharSet.Unicode)]
        private static extern int AP_GetInstance(
            [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid,
            [MarshalAs(UnmanagedType.IUnknown)] out object ppvObject
        );
        #endregion

        /// <summary>
        /// Cached COM references, both null until first requested. AP_GetInstance is imported by
        /// ordinal 1 and receives the interface GUID as a pointer (LPStruct). The getters below
        /// pass it the GUID of the interface to create.
        /// </summary>
        private IFormatConvertControl formatConvertControler;
        private IAudioProcManager audioProcManager;

        private IFormatConvertControl GetFormatConvertControl()
        {
            object instance;

            // Lazily creates the control on first use and caches it, so every later call,
            // including GetState and Stop, reuses the same native converter.
            if (formatConvertControler == null)
            {
                // A negative HRESULT means creation failed, so no instance is cached and the next
                // call will try again.
                if (AP_GetInstance(typeof(IFormatConvertControl).GUID, out instance) < 0)
                    throw new ApplicationException("Failed to create an audio converter instance");

                // Casting the returned COM object to the ComImport interface makes the runtime
                // query it for that interface. The cast throws if the object does not support it.
                formatConvertControler = (IFormatConvertControl)instance;
            }

            return formatConvertControler;
        }

        private IAudioProcManager GetAudioProcManager()
        {
            object instance;

            // Lazily created the same way as the convert control. Only SetTempFolderPath requests
            // it, so it stays null unless that method is called.
            if (audioProcManager == null)
            {
                if (AP_GetInstance(typeof(IAudioProcManager).GUID, out instance) < 0)
                    throw new ApplicationException("Failed to create an audio proc manager instance");

                audioProcManager = (IAudioProcManager)instance;
            }

            return audioProcManager;
        }

        /// <summary>
        /// キーワード:AUDIOFORMAT構造体QuickReference
        /// 
        /// IFormatConvertControlInterface
        /// CFormatConvertControl::Prepare  destPath:(in)変換先ファイルパス    srcPath:(in)変換元ファイルパス    password:(in)(任意)パスワード
        /// 
        ///                                 format:(in)今回出力ファイルパラメータ
        ///                                        FileType ファイル種別
        ///                                        Quality 録音モード/ビットレート
        ///                                        Encrypt 暗号化
        ///                                        Channels 1(モノ)か2(ステレオ)のどちらか
        ///                                        SamplesPerSec サンプリングレート
        ///                                        BitsPerSec ビットレート
        ///                                        BitsPerSample サンプルbit数 16固定
        /// </summary>
        private static Dictionary<FormatAttribute, AUDIOFORMAT> audioFormats = new Dictionary<FormatAttribute, AUDIOFORMAT>
        {
            { FormatAttribute.PCM4410kHz16bitMono,    new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x01, 44100, 705600, 16) },
            { FormatAttribute.PCM3200kHz16bitMono,    new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x01, 32000, 512000, 16) },
            { FormatAttribute.PCM2205kHz16bitMono,    new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x01, 22050, 352800, 16) },
            { FormatAttribute.PCM1600kHz16bitMono,    new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x01, 16000, 256000, 16) },
            { FormatAttribute.PCM1200kHz16bitMono,    new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x01, 12000, 192000, 16) },
            { FormatAttribute.PCM11025kHz16bitMono,   new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x01, 11025, 176400, 16) },
            { FormatAttribute.PCM800kHz16bitMono,     new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x01,  8000, 128000, 16) },
            { FormatAttribute.PCM4410kHz16bitStereo,  new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x02, 44100, 1411200, 16) },
            { FormatAttribute.PCM3200kHz16bitStereo,  new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x02, 32000, 1024000, 16) },
            { FormatAttribute.PCM2205kHz16bitStereo,  new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x02, 22050, 705600, 16) },
            { FormatAttribute.PCM1600kHz16bitStereo,  new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x02, 16000, 512000, 16) },
            { FormatAttribute.PCM1200kHz16bitStereo,  new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x02, 12000, 384000, 16) },
            { FormatAttribute.PCM11025kHz16bitStereo, new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x02, 11025, 352800, 16) },
            { FormatAttribute.PCM800kHz16bitStereo,   new AUDIOFORMAT((byte)FileType.WAV, (byte)DssQuality.Unknown, 0x0, 0x02,  8000, 256000, 16) },

            { FormatAttribute.DSS63kbps8kHzMonoLP,    new AUDIOFORMAT((byte)FileType.DSS, (byte)DssQuality.LP, 0x00, 0x01, 8000, 6300, 16) },
            { FormatAttribute.DSS137kbps12kHzMonoSP,  new AUDIOFORMAT((byte)FileType.DSS, (byte)DssQuality.SP, 0x00, 0x01, 12000, 13700, 16) },
            { FormatAttribute.DSSPro63kbps8kHzMonoLP,    new AUDIOFORMAT((byte)FileType.DS2, (byte)DssQuality.LP, 0x00, 0x01, 8000, 6300, 16) },
            { FormatAttribute.DSSPro137kbps12kHzMonoSP,  new AUDIOFORMAT((byte)FileType.DS2, (byte)DssQuality.SP, 0x00, 0x01, 12000, 13700, 16) },
            { FormatAttribute.DSSPro28kbps16kHzMonoQP,    new AUDIOFORMAT((byte)FileType.DS2, (byte)DssQuality.QP, 0x00, 0x01, 16000, 28000, 16) },

            { FormatAttribute.WMA8kbps800kHzMonoCBR,   new AUDIOFORMAT((byte)FileType.WMA_DSS, (byte)DssQuality.WMA_LP, 0x00, 0x01,  8000,  8000, 16) },  // WMA 8.000 kbit/s 8.0 kHz Mono
            { FormatAttribute.WMA16kbps2205kHzMonoCBR, new AUDIOFORMAT((byte)FileType.WMA_DSS, (byte)DssQuality.WMA_SP, 0x00, 0x01, 22050, 16000, 16) },  // WMA 16.00 kbit/s 22.05 kHz Mono
            { FormatAttribute.WMA32kbps4410kHzMonoCBR, new AUDIOFORMAT((byte)FileType.WMA_DSS, (byte)DssQuality.WMA_HQ, 0x00, 0x01, 44100, 32000, 16) },  // WMA 32.00 kbit/s 44.10 kHz Mono
            { FormatAttribute.WMA48kbps4410kHzMonoCBR, new AUDIOFORMAT((byte)FileType.WMA_DSS, (byte)DssQuality.WMA_XQ, 0x00, 0x01, 44100, 48000, 16) },  // WMA 48.00 kbit/s 44.10 kHz Mono
            { FormatAttribute.WMA64kbps4410kHzMonoCBR, new AUDIOFORMAT((byte)FileType.WMA_DSS, (byte)DssQuality.WMA_XQ, 0x00, 0x01, 44100, 64000, 16) },  // WMA 64.00 kbit/s 44.10 kHz Mono

            { FormatAttribute.WMA12kbps800kHzStereoCBR, new AUDIOFORMAT((byte)FileType.WMA_DSS, (byte)DssQuality.WMA_SLP, 0x00, 0x02,  8000,  12000, 16) },  // WMA 12.00 kbit/s  8.0 kHz Stereo
            { FormatAttribute.WMA32kbps2250kHzStereoCBR, new AUDIOFORMAT((byte)FileType.WMA_DSS, (byte)DssQuality.WMA_SSP, 0x00, 0x02, 22050,  32000, 16) },  // WMA 32.00 kbit/s 22.05 kHz Stereo
            { FormatAttribute.WMA64kbps4410kHzStereoCBR, new AUDIOFORMAT((byte)FileType.WMA_DSS, (byte)DssQuality.WMA_SHQ, 0x00, 0x02, 44100,  64000, 16) },  // WMA 64.00 kbit/s 44.10 kHz Stereo
            { FormatAttribute.WMA128kbps4410kHzStereoCBR, new AUDIOFORMAT((byte)FileType.WMA_DSS, (byte)DssQuality.WMA_SXQ, 0x00, 0x02, 44100, 128000, 16) },  // WMA 128.0 kbit/s 44.10 kHz Stereo
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sourceFilePath">変換元ファイルパス</param>
        /// <param name="destinationFilePath">変換先ファイルパス</param>
        /// <param name="password">パスワード</param>
        /// <param name="encryptionStrength">暗号化強度</param>
        /// <param name="targetFormat">ファイル形式</param>
        public AudioFormatConverter(string sourceFilePath, string destinationFilePath, string password, DSS.App.FileDownloader.Encrypter.DssProEncryptionFormat encryptionStrength, FormatAttribute targetFormat)
        {
            // The indexer throws KeyNotFoundException for any FormatAttribute missing from the
            // table. For PCM entries, BitsPerSec equals SamplesPerSec × 16 × Channels, for example
            // 44100 × 16 × 1 = 705600 mono and 44100 × 16 × 2 = 1411200 stereo. DSS and WMA
            // entries store the codec bit rate instead, e.g. 6300 for DSS LP. WMA 48 and 64 kbit/s
            // mono share the WMA_XQ quality and differ only in BitsPerSec. Every entry has Encrypt
            // 0, and the password is passed to Prepare separately. Entries are copied out of the
            // dictionary, so passing the local by ref leaves the table unchanged.
            AUDIOFORMAT format = audioFormats[targetFormat];
            // Also stores the control in the field, which ConvertAsync and Dispose use; the local
            // name only shadows that field.
            IFormatConvertControl formatConvertControler = GetFormatConvertControl();

            // The encryption version is set only when a password is given. High maps to true and
            // every other strength maps to false.
            if (password != null)
            {
                formatConvertControler.SetEncryptVersion(encryptionStrength == DSS.App.FileDownloader.Encrypter.DssProEncryptionFormat.High);
            }

            // Prepare must succeed before ConvertAsync can start. On failure the constructor
            // throws while the field already holds the COM object, which is left for the finalizer
            // to release.
            if (formatConvertControler.Prepare(destinationFilePath, sourceFilePath, password, ref format) < 0)
                throw new ApplicationException("Failed to prepare file format conversion");
        }

        // ファイナライザ
        ~AudioFormatConverter()
        {
            // Calls Dispose only if a converter object exists, and swallows any exception so that
            // nothing escapes the finalizer thread.
            try
            {
                if (formatConvertControler != null)
                    Dispose();
            }
            catch (Exception)
            {
            }
        }

        // Disposeフラグ
        private bool isDisposed;

        /// <summary>
        /// Stops and releases in that order so that a running conversion is halted while its COM
        /// object is still valid.
        /// </summary>
        public void Dispose()
        {
            // Makes repeated calls no-ops once both references have been released.
            if (isDisposed) return;

            Stop();

            if (formatConvertControler != null)
            {
                // Releasing the runtime callable wrapper and nulling the field keeps later null
                // checks, such as the finalizer's, accurate.
                Marshal.ReleaseComObject(formatConvertControler);
                formatConvertControler = null;
            }

            if (audioProcManager != null)
            {
                Marshal.ReleaseComObject(audioProcManager);
                audioProcManager = null;
            }

            isDisposed = true;
        }

        /// <summary>
        /// ファイル形式変換開始
        /// </summary>
        public void ConvertAsync()
        {
            // Passing false requests asynchronous start, so this returns once the conversion is
            // started and progress must be polled through GetState. It uses the field directly, so
            // it depends on the control the constructor created.
            if (formatConvertControler.Start(false) < 0)
                throw new ApplicationException("FormatConvertControl.Start failed");
        }

        /// <summary>
        /// フォルダパス設定
        /// </summary>
        public void SetTempFolderPath(string tempFolderPath)
        {
            // Creates the audio proc manager on first call; Dispose releases it together with the
            // convert control.
            IAudioProcManager audioProcManager = GetAudioProcManager();

            // A negative HRESULT from the native setter is reported as ApplicationException with
            // no retry.
            if (audioProcManager.SetTemporaryFolderPath(tempFolderPath) < 0)
                throw new ApplicationException("AudioProcManager.SetTemporaryFolderPath failed");
        }

        /// <summary>
        /// 状態取得
        /// </summary>
        public ConvertState GetState()
        {
            ConvertState state;

            // Goes through the lazy getter, so it would create a converter if none is cached. The
            // out value is marshaled as U4 into the uint-backed ConvertState.
            if (GetFormatConvertControl().GetState(out state) < 0)
                throw new ApplicationException("FormatConvertControl.GetState failed");

            return state;
        }

        /// <summary>
        /// 変換停止
        /// </summary>
        public void Stop()
        {
            // Only Processing triggers a native Stop. Unprocessing, Complete and Interruption
            // return immediately, which keeps Dispose from stopping a conversion that is not
            // running.
            if (GetState() != ConvertState.Processing)
                return;

            // A failing stop throws, and because Dispose calls this first, such a failure also
            // aborts Dispose before the COM objects are released.
            if (GetFormatConvertControl().Stop() < 0)
                throw new ApplicationException("FormatConvertControl.Stop failed");
        }
    }
}
