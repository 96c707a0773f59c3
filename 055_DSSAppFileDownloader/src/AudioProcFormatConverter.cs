/*
 * Wraps the native format converter exported by AudioProc.dll so that a dictation file can be
 * converted into a target format chosen by a DictationFile.FormatAttribute value. The constructor
 * asks the DLL for an IFormatConvertControl COM object. It turns the requested attribute into an
 * AUDIOFORMAT through AudioFormatTable and calls Prepare with the destination path, source path
 * and password. After that the caller may set an output password, an encryption version or a
 * temporary folder, start the conversion with ConvertAsync and poll GetState. Every native call
 * returns an HRESULT, and a negative value becomes an ApplicationException. Dispose stops a
 * running conversion and releases both COM objects, and the finalizer calls it too.
 */
using System;
using System.Runtime.InteropServices;

using static DSS.App.FileDownloader.DictationFile;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// オーディオプロセス ソースフォーマット コンバータクラス
    /// </summary>
    public class AudioProcFormatConverter : IDisposable
    {
        /// <summary>
        /// Created and prepared in the constructor and used by every conversion method; Dispose
        /// releases it and sets it to null, so none of those methods may be used after Dispose.
        /// </summary>
        private IFormatConvertControl formatConvertControler = null;
        /// <summary>
        /// Stays null until SetTempFolderPath first needs it, is then reused by later calls, and is
        /// released in Dispose.
        /// </summary>
        private IAudioProcManager audioProcManager = null;
        /// <summary>
        /// Set at the end of Dispose so that a second call, including the one from the finalizer,
        /// returns at once.
        /// </summary>
        private bool isDisposed = false;

        /// <summary>
        /// The entry point is bound by ordinal 1 of AudioProc.dll; it receives the interface GUID
        /// by pointer, hands back the matching COM object as IUnknown, and returns a negative
        /// HRESULT on failure.
        /// </summary>
        [DllImport("AudioProc.dll", EntryPoint = "#1", CharSet = CharSet.Unicode)]
        private static extern int AP_GetInstance([In, MarshalAs(UnmanagedType.LPStruct)] Guid riid,
                                                [MarshalAs(UnmanagedType.IUnknown)] out object ppvObject);

        /// <summary>
        /// 変換状態
        /// </summary>
        public enum ConvertState : uint
        {
            /// <summary>
            /// 未処理
            /// </summary>
            Unprocessing = 0,

            /// <summary>
            /// 処理中
            /// </summary>
            Processing = 1,

            /// <summary>
            /// 処理完了
            /// </summary>
            Complete = 2,

            /// <summary>
            /// 処理中断
            /// </summary>
            Interruption = 3,
        }

        #region ファイルタイプ定数
        /// <summary>
        /// ファイルタイプ定数
        /// </summary>
        private enum FileType : byte
        {
            /// <summary>
            /// 不明
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// DSS形式
            /// </summary>
            DSS = 0x1,
            /// <summary>
            /// DS2形式
            /// </summary>
            DS2 = 0x2,
            /// <summary>
            /// WMA-DSS エンコード有
            /// </summary>
            WMA_DSS = 0x3,
            /// <summary>
            /// WMA-DRM (保護)
            /// </summary>
            WMA_DRM = 0x4,
            /// <summary>
            /// WMA (標準)
            /// </summary>
            WMA = 0x5,
            /// <summary>
            /// MP3 形式 ※未サポート
            /// </summary>
            MP3 = 0x6,
            /// <summary>
            /// WAV/PCM 形式
            /// </summary>
            WAV = 0x7,
            /// <summary>
            /// 対応オーディオファイル (検索用) ※保存ダイアログのフィルタで使用
            /// </summary>
            AUDIO = 0xFF,
        };
        #endregion

        #region 音声品質定数
        /// <summary>
        /// 音声品質定数
        /// </summary>
        private enum DssQuality : byte
        {
            /// <summary>
            /// These codes match the Quality bytes in the format table below: WMA_LP 0x14 is the 20
            /// in the WMA_LP row, WMA_HQ 0x10 is the 16 in the WMA_HQ row, and QP 0x06 is the 6 in
            /// the DS2_QP row.
            /// </summary>
            SP = 0x0,
            SP_SCVA = 0x1,
            LP = 0x2,
            LP_SCVA = 0x3,
            ALP = 0x04,
            QP = 0x06,
            QP_SCVA = 0x07,
            WMA_LP = 0x14,
            WMA_SP = 0x16,
            WMA_HQ = 0x10,
            WMA_XQ = 0x12,
            WMA_SLP = 0x15,
            WMA_SSP = 0x17,
            WMA_SHQ = 0x11,
            WMA_SXQ = 0x13,
            Unknown = 0xFF
        };
        #endregion

        /// <summary>
        /// AP_FormatConvert の AUDIOFORMAT 構造体に直接対応した構造体
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1)]
        private struct AUDIOFORMAT
        {
            /// <summary>
            /// Pack=1 removes padding, so the fields sit in this order in 15 bytes (three bytes, a
            /// UInt16, two UInt32 and a UInt16); the native AUDIOFORMAT must match this layout for
            /// Prepare and the Get/SetAudioFormat calls.
            /// </summary>
            public byte FileType;
            public byte Quality;
            public byte Encrypt;
            public UInt16 Channels;
            public UInt32 SamplesPerSec;
            public UInt32 BitsPerSec;
            public UInt16 BitsPerSample;
            /// <summary>
            /// Only copies its arguments; a struct made with new AUDIOFORMAT() instead has every
            /// field zero, and that is what IdToFormat returns for an unknown id.
            /// </summary>
            public AUDIOFORMAT(
                byte fileType,
                byte quality,
                byte encrypt,
                UInt16 channels,
                UInt32 samplesPerSec,
                UInt32 bitsPerSec,
                UInt16 bitsPerSample)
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
        /// Audioformat 構造体配列と FormatAttribute Table 配列
        /// </summary>
        private class AudioFormatTable
        {
            /// <summary>
            /// Row i of this array and row i of idTable describe the same format, so both arrays
            /// must keep the same length (29) and order; each lookup finds a position in one array
            /// and reads the other at that position.
            /// </summary>
            private static AUDIOFORMAT[] itemTable = null;
            /// <summary>
            /// Holds one FormatAttribute per itemTable row; an attribute may appear more than once,
            /// and a lookup by attribute uses its first occurrence.
            /// </summary>
            private static DictationFile.FormatAttribute[] idTable = null;

            /// <summary>
            /// 初期化（Audioformat 構造体配列と FormatAttribute Table 配列）
            /// </summary>
            public static void Initialize()
            {
                // Each table is built only while it is still null, so the Initialize call made by
                // every lookup keeps the arrays created the first time.
                if (itemTable == null)
                {
                    // PCM rows carry Quality 255 (Unknown) and a BitsPerSec equal to rate ×
                    // channels × 16, for example 44100 × 2 × 16 = 1411200; compressed rows carry
                    // their quality code and nominal bit rate.
                    itemTable = new AUDIOFORMAT[]
                    {
                        new AUDIOFORMAT( 7, 255, 0, 2, 44100, 1411200, 16 ), // PCM44k16bSTEREO
                        new AUDIOFORMAT( 7, 255, 0, 1, 44100, 705600, 16 ),  // PCM44k16bMONO
                        new AUDIOFORMAT( 7, 255, 0, 2, 32000, 1024000, 16 ), // PCM32k16bSTEREO
                        new AUDIOFORMAT( 7, 255, 0, 1, 32000, 512000, 16 ),  // PCM32k16bMONO
                        new AUDIOFORMAT( 7, 255, 0, 2, 22050, 705600, 16 ),  // PCM22k16bSTEREO
                        new AUDIOFORMAT( 7, 255, 0, 1, 22050, 352800, 16 ),  // PCM22k16bMONO
                        new AUDIOFORMAT( 7, 255, 0, 2, 16000, 512000, 16 ),  // PCM16k16bSTEREO
                        new AUDIOFORMAT( 7, 255, 0, 1, 16000, 256000, 16 ),  // PCM16k16bMONO
                        new AUDIOFORMAT( 7, 255, 0, 2, 12000, 384000, 16 ),  // PCM12k16bSTEREO
                        new AUDIOFORMAT( 7, 255, 0, 1, 12000, 192000, 16 ),  // PCM12k16bMONO
                        new AUDIOFORMAT( 7, 255, 0, 2, 11025, 352800, 16 ),  // PCM11k16bSTEREO
                        new AUDIOFORMAT( 7, 255, 0, 1, 11025, 176400, 16 ),  // PCM11k16bMONO
                        new AUDIOFORMAT( 7, 255, 0, 2, 8000, 256000, 16 ),   // PCM8k16bSTEREO
                        new AUDIOFORMAT( 7, 255, 0, 1, 8000, 128000, 16 ),   // PCM8k16bMONO
                        new AUDIOFORMAT( 1, 2, 0, 1, 8000, 6300, 16 ),       // DSS_LP
                        new AUDIOFORMAT( 1, 0, 0, 1, 12000, 13700, 16 ),     // DSS_SP
                        new AUDIOFORMAT( 1, 0, 0, 1, 11025, 13700, 16 ),     // DSS_SP_MOTO
                        new AUDIOFORMAT( 2, 2, 0, 1, 8000, 6300, 16 ),       // DS2_LP
                        new AUDIOFORMAT( 2, 0, 0, 1, 12000, 13700, 16 ),     // DS2_SP
                        new AUDIOFORMAT( 2, 0, 0, 1, 11025, 13700, 16 ),     // DS2_SP_MOTO
                        new AUDIOFORMAT( 2, 6, 0, 1, 16000, 28000, 16 ),     // DS2_QP
                        new AUDIOFORMAT( 3, 20, 0, 1, 8000, 8000, 16 ),      // WMA_LP
                        new AUDIOFORMAT( 3, 22, 0, 1, 22050, 16000, 16 ),    // WMA_SP
                        new AUDIOFORMAT( 3, 16, 0, 1, 44100, 32000, 16 ),    // WMA_HQ
                        new AUDIOFORMAT( 3, 18, 0, 1, 44100, 48000, 16 ),    // WMA_XQ
                        new AUDIOFORMAT( 3, 21, 0, 2, 8000, 12000, 16 ),     // WMA_SLPS
                        new AUDIOFORMAT( 3, 23, 0, 2, 22050, 32000, 16 ),    // WMA_SSP
                        new AUDIOFORMAT( 3, 17, 0, 2, 44100, 64000, 16 ),    // WMA_SHQ
                        new AUDIOFORMAT( 3, 19, 0, 2, 44100, 128000, 16 ),   // WMA_SXQ
                    };
                }

                if (idTable == null)
                {
                    // Both DSS SP rows (12000 Hz and 11025 Hz) map to DSS137kbps12kHzMonoSP, and
                    // both DS2 SP rows map to DSSPro137kbps12kHzMonoSP, so a lookup from either
                    // attribute returns the 12000 Hz row.
                    idTable = new FormatAttribute[]
                    {
                        FormatAttribute.PCM4410kHz16bitStereo,
                        FormatAttribute.PCM4410kHz16bitMono,
                        FormatAttribute.PCM3200kHz16bitStereo,
                        FormatAttribute.PCM3200kHz16bitMono,
                        FormatAttribute.PCM2205kHz16bitStereo,
                        FormatAttribute.PCM2205kHz16bitMono,
                        FormatAttribute.PCM1600kHz16bitStereo,
                        FormatAttribute.PCM1600kHz16bitMono,
                        FormatAttribute.PCM1200kHz16bitStereo,
                        FormatAttribute.PCM1200kHz16bitMono,
                        FormatAttribute.PCM11025kHz16bitStereo,
                        FormatAttribute.PCM11025kHz16bitMono,
                        FormatAttribute.PCM800kHz16bitStereo,
                        FormatAttribute.PCM800kHz16bitMono,
                        FormatAttribute.DSS63kbps8kHzMonoLP,
                        FormatAttribute.DSS137kbps12kHzMonoSP,
                        FormatAttribute.DSS137kbps12kHzMonoSP,
                        FormatAttribute.DSSPro63kbps8kHzMonoLP,
                        FormatAttribute.DSSPro137kbps12kHzMonoSP,
                        FormatAttribute.DSSPro137kbps12kHzMonoSP,
                        FormatAttribute.DSSPro28kbps16kHzMonoQP,
                        FormatAttribute.WMA8kbps800kHzMonoCBR,
                        FormatAttribute.WMA16kbps2205kHzMonoCBR,
                        FormatAttribute.WMA32kbps4410kHzMonoCBR,
                        FormatAttribute.WMA48kbps4410kHzMonoCBR,
                        FormatAttribute.WMA12kbps800kHzStereoCBR,
                        FormatAttribute.WMA32kbps2250kHzStereoCBR,
                        FormatAttribute.WMA64kbps4410kHzStereoCBR,
                        FormatAttribute.WMA128kbps4410kHzStereoCBR,
                    };
                }
            }

            /// <summary>
            /// 指定の AUDIOFORMAT 構造体から FormatAttribute 値を取得
            /// </summary>
            /// <param name="format">AUDIOFORMAT 構造体</param>
            /// <returns>FormatAttribute 値</returns>
            public static DictationFile.FormatAttribute FormatToId(AUDIOFORMAT format)
            {
                Initialize();

                // None is returned when no row matches; Quality and Encrypt are never compared.
                DictationFile.FormatAttribute formatId = FormatAttribute.None;
                for (int i = 0; i < itemTable.Length; i++)
                {
                    // Rows are scanned in table order, and a row is a candidate only when file
                    // type, channel count, sample rate and bits per sample all equal the input.
                    if (format.FileType == itemTable[i].FileType &&
                        format.Channels == itemTable[i].Channels &&
                        format.SamplesPerSec == itemTable[i].SamplesPerSec &&
                        format.BitsPerSample == itemTable[i].BitsPerSample)
                    {
                        // For DSS, DS2 and WMA, several rows share type, channels and rate, so the
                        // bit rate decides, compared in whole kbps by integer division: 6300 and
                        // 6900 both give 6, while WMA_HQ (32000 → 32) and WMA_XQ (48000 → 48) at
                        // 44100 Hz mono stay apart; on a mismatch the loop goes on to later rows.
                        if (format.FileType == 1 || format.FileType == 2 || format.FileType == 3)  // DSS,DS2,WMA
                        {
                            // 音声
                            if (format.BitsPerSec / 1000 == itemTable[i].BitsPerSec / 1000)
                            {
                                formatId = idTable[i];
                                break;
                            }
                        }
                        else
                        {
                            // 非音声
                            formatId = idTable[i];
                            // For WAV and the other types, the first row matching type, channels,
                            // rate and sample size wins without a bit-rate check; for example, 16
                            // kHz 16-bit mono WAV gives PCM1600kHz16bitMono.
                            break;
                        }
                    }
                }

                return formatId;
            }

            /// <summary>
            /// 指定の FormatAttribute から AUDIOFORMAT 構造体を取得
            /// </summary>
            /// <param name="id">FormatAttribute</param>
            /// <returns>AUDIOFORMAT 構造体</returns>
            public static AUDIOFORMAT IdToFormat(DictationFile.FormatAttribute id)
            {
                Initialize();

                // Stays all zeros, with FileType 0 (Unknown), when the attribute is not in
                // idTable, and the constructor then passes that zeroed format to Prepare.
                AUDIOFORMAT format = new AUDIOFORMAT();
                for (int i = 0; i < idTable.Length; i++)
                {
                    // The first equal entry wins, so for an attribute listed twice the earlier row
                    // is returned.
                    if (idTable[i] == id)
                    {
                        format = itemTable[i];
                        break;
                    }
                }

                return format;
            }

            /// <summary>
            /// 指定の FormatAttribute からファイルタイプを取得
            /// </summary>
            /// <param name="id">FormatAttribute</param>
            /// <returns>ファイルタイプ</returns>
            public static FileType IdToType(DictationFile.FormatAttribute id)
            {
                Initialize();

                FileType fileType = FileType.Unknown;
                for (int i = 0; i < idTable.Length; i++)
                {
                    if (idTable[i] == id)
                    {
                        // Reads only the FileType byte of the matching itemTable row and casts it
                        // to the enum; Unknown is kept when the attribute is absent.
                        fileType = (FileType)itemTable[i].FileType;
                        break;
                    }
                }

                return fileType;
            }
        }

        /// <summary>
        /// 変換状態インタフェース
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("0E77A604-EF44-4dd6-B1FC-CEA8A05D345D")]
        internal interface IConvertNotificationCB
        {
            // コールバック情報
            [PreserveSig]
            int OnProgress([In, MarshalAs(UnmanagedType.I4)] int rate);

            [PreserveSig]
            int OnStopped();
        };

        /// <summary>
        /// 変換インタフェース
        /// </summary>
        [ComImport]
        [Guid("AF703C24-F600-4826-98F4-C63EB9B93280")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IFormatConvertControl
        {
            /// <summary>
            /// With PreserveSig every method returns the raw HRESULT, which callers here test with
            /// hr &lt; 0; the declaration order sets the vtable slots, so methods must not be
            /// reordered, inserted or removed.
            /// </summary>
            [PreserveSig]
            int Start([In, MarshalAs(UnmanagedType.Bool)] bool sync);

            [PreserveSig]
            int Stop();

            [PreserveSig]
            int GetProgress([MarshalAs(UnmanagedType.U4)] out uint progress);

            [PreserveSig]
            int GetState([MarshalAs(UnmanagedType.U4)] out ConvertState state);

            [PreserveSig]
            int SetNotification( [In] IConvertNotificationCB callback );

            /// <summary>
            /// Paths are marshaled as UTF-16 strings but the password as an ANSI string; format is
            /// passed by reference both in and out, so the native side can write back into it.
            /// </summary>
            [PreserveSig]
            int Prepare(
                [MarshalAs(UnmanagedType.LPWStr)][In] string destPath, 
                [MarshalAs(UnmanagedType.LPWStr)][In] string srcPath, 
                [MarshalAs(UnmanagedType.LPStr)][In] string password, 
                [In, Out] ref AUDIOFORMAT format);

            [PreserveSig]
            int GetOutputPath([MarshalAs(UnmanagedType.LPWStr)] out string path);

            /// <summary>
            /// Takes an output path together with a password; SetEncryptionPassword uses it to set
            /// both in one call.
            /// </summary>
            [PreserveSig]
            int SetOutputPath(
                [MarshalAs(UnmanagedType.LPWStr)][In] string path, 
                [MarshalAs(UnmanagedType.LPStr)][In] string password);
            
            [PreserveSig]
            int SetEncryptVersion([In, MarshalAs(UnmanagedType.Bool)] bool isHighEncrypt);
            
            [PreserveSig]
            int GetAudioFormat(out AUDIOFORMAT format);

            [PreserveSig]
            int SetAudioFormat([In, Out] ref AUDIOFORMAT format);

            [PreserveSig]
            int AddSelection([In, MarshalAs(UnmanagedType.U4)] uint start, [In, MarshalAs(UnmanagedType.U4)] uint end);

            [PreserveSig]
            int GetSelectionCount();

            [PreserveSig]
            int GetSelection(
                [In, MarshalAs(UnmanagedType.I4)] int index, 
                [MarshalAs(UnmanagedType.U4)] out uint start, 
                [MarshalAs(UnmanagedType.U4)] out uint end);

            [PreserveSig]
            int ClearSelection();

            [PreserveSig]
            int GetNoiseCancelValue([MarshalAs(UnmanagedType.I4)] out int value);

            [PreserveSig]
            int SetNoiseCancelValue([In, MarshalAs(UnmanagedType.I4)] int value);
        };

        #region ノイズキャンセル指定値
        /// <summary>
        /// ノイズキャンセル指定値
        /// </summary>
        public enum NoiseCancelParam
        {
            /// <summary>
            /// OFF
            /// </summary>
            Off = 0,
            /// <summary>
            /// 弱(通常戻し変換)
            /// </summary>
            Low = 1,
            /// <summary>
            /// 中
            /// </summary>
            Middle = 2,
            /// <summary>
            /// 強(聞取り変換)
            /// </summary>
            High = 3,
        };
        #endregion

        /// <summary>
        /// オーディオ デバイス変更インタフェース
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("067A78E5-17D9-4077-B1E2-35EEE8A01B4D")]
        internal interface IApNotificationCB
        {
            /// <summary>
            /// Same rules as the other COM interfaces here: raw HRESULT returns, and a vtable order
            /// fixed by the declaration order.
            /// </summary>
            [PreserveSig]
            int OnSpeakerAdded([In, MarshalAs(UnmanagedType.LPWStr)] string deviceName);

            [PreserveSig]
            int OnSpeakerRemoved([In, MarshalAs(UnmanagedType.LPWStr)] string deviceName);

            [PreserveSig]
            int OnMicrophoneAdded([In, MarshalAs(UnmanagedType.LPWStr)] string deviceName);

            [PreserveSig]
            int OnMicrophoneRemoved([In, MarshalAs(UnmanagedType.LPWStr)] string deviceName);
        };

        /// <summary>
        /// AudioProc 管理インタフェース
        /// </summary>
        [ComImport]
        [Guid("74933957-B5C5-4dba-A5DC-886F08CC2D8E")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IAudioProcManager
        {
            /// <summary>
            /// Of these methods only SetTemporaryFolderPath is called in this class, on a manager
            /// obtained on demand through AP_GetInstance.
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
        };


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sourceFilePath">ソースファイルパス</param>
        /// <param name="destinationFilePath">出力ファイルパス</param>
        /// <param name="decryptionPassword">復号用パスワード</param>
        /// <param name="destinationFormat">出力フォーマット情報</param>
        public AudioProcFormatConverter(
            string sourceFilePath,
            string destinationFilePath,
            string decryptionPassword,
            DictationFile.FormatAttribute destinationFormat)
        {
            object audioProcFormatConverter;

            // Asks the DLL for the converter by its interface GUID; a negative HRESULT stops
            // construction before any field is set.
            int hr = AP_GetInstance(typeof(IFormatConvertControl).GUID, out audioProcFormatConverter);
            if (hr < 0)
                throw new System.ApplicationException("AP_GetInstance(typeof(IFormatConvertControl)) result = " + hr.ToString());

            // The cast goes through COM QueryInterface and throws InvalidCastException if the
            // object lacks this interface.
            this.formatConvertControler = (IFormatConvertControl)audioProcFormatConverter;
            // An attribute missing from the table yields an all-zero format here rather than an
            // exception.
            AUDIOFORMAT format = AudioFormatTable.IdToFormat(destinationFormat);
            // Prepare takes the destination before the source, the reverse of this constructor's
            // parameter order.
            hr = this.formatConvertControler.Prepare(destinationFilePath, sourceFilePath, decryptionPassword, ref format);
            if (hr < 0)
            {
                // Released now: the finalizer may run after the runtime has let go of the COM object.
                Dispose();
                // The message carries the HRESULT as a decimal number, as do all the other
                // exceptions thrown in this class.
                throw new System.ApplicationException("IFormatConvertControl.Prepare result = " + hr.ToString());
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~AudioProcFormatConverter()
        {
            // Runs Dispose from the finalizer thread when the caller never disposed; the
            // isDisposed flag makes it do nothing after an explicit Dispose.
            Dispose();
        }

        /// <summary>
        /// 破棄する
        /// </summary>
        public void Dispose()
        {
            if (this.isDisposed)
                return;

            try
            {
                // Stops a conversion still in progress before its COM object is released; a
                // failure here is only logged, so the release below still runs.
                StopConvert();
            }
            catch(Exception e)
            {
                DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", e);
            }

            try
            {
                if (this.formatConvertControler != null)
                {
                    // ReleaseComObject drops the runtime wrapper's reference at once instead of
                    // waiting for garbage collection, and the field is nulled so that no call
                    // reaches the released object.
                    Marshal.ReleaseComObject(this.formatConvertControler);
                    this.formatConvertControler = null;
                }

                if (this.audioProcManager != null)
                {
                    Marshal.ReleaseComObject(this.audioProcManager);
                    this.audioProcManager = null;
                }
            }
            catch (Exception e)
            {
                DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", e);
            }
            // Set even when a step above failed and was logged, so Dispose never retries.
            this.isDisposed = true;
        }

        /// <summary>
        /// 変換を開始する（非同期）
        /// </summary>
        public void ConvertAsync()
        {
            // Passing false requests an asynchronous start, so the call returns while the
            // conversion runs; the outcome is then read through GetState.
            int hr = this.formatConvertControler.Start(false);
            if (hr < 0)
                throw new System.ApplicationException("IFormatConvertControl.Start result = " + hr.ToString());
        }
        
        /// <summary>
        /// 一時フォルダパスを設定する
        /// </summary>
        /// <param name="tempFolderPath">一時フォルダパス</param>
        public void SetTempFolderPath(string tempFolderPath)
        {
            // The manager is created once per converter and reused on later calls.
            if (this.audioProcManager == null)
            {
                object instance;

                int hr = AP_GetInstance(typeof(IAudioProcManager).GUID, out instance);
                if (hr < 0)
                    throw new System.ApplicationException("AP_GetInstance(typeof(IAudioProcManager)) result = " + hr.ToString());

                this.audioProcManager = (IAudioProcManager)instance;
            }

            // The folder is set on the manager object, not on the converter.
            int ret = this.audioProcManager.SetTemporaryFolderPath(tempFolderPath);
            if (ret < 0)
                throw new System.ApplicationException("IAudioProcManager.SetTemporaryFolderPath result = " + ret.ToString());
        }

        /// <summary>
        /// 状態を取得する
        /// </summary>
        /// <returns>状態</returns>
        public ConvertState GetState()
        {
            ConvertState state;

            // The native state maps directly onto ConvertState, whose uint base type matches the
            // U4 marshaling.
            int hr = this.formatConvertControler.GetState(out state);
            if (hr < 0)
                throw new System.ApplicationException("IConvertControl.GetState result = " + hr.ToString());

            return state;
        }

        /// <summary>
        /// 変換を停止する
        /// </summary>
        public void StopConvert()
        {
            // GetState throws on a failed HRESULT, so StopConvert can throw before Stop is tried.
            ConvertState state = GetState();
            // Stop is sent only while the state is Processing; in Unprocessing, Complete or
            // Interruption the method does nothing.
            if (state == ConvertState.Processing)
            {
                int hr = this.formatConvertControler.Stop();
                if (hr < 0)
                    throw new System.ApplicationException("IConvertControl.Stop result = " + hr.ToString());
            }
        }

        /// <summary>
        /// 暗号化パスワードを設定
        /// </summary>
        /// <param name="destinationFilePath">出力ファイルパス</param>
        /// <param name="encryptionPassword">暗号化パスワード</param>
        public void SetEncryptionPassword(string destinationFilePath, string encryptionPassword)
        {
            // The output path is passed again with the password in a single SetOutputPath call,
            // since the interface has no separate password setter.
            int hr = this.formatConvertControler.SetOutputPath(destinationFilePath, encryptionPassword);
            if (hr < 0)
                throw new System.ApplicationException("IFormatConvertControl.SetOutputPath result = " + hr.ToString());
        }

        /// <summary>
        /// 暗号化バージョンを設定
        /// </summary>
        /// <param name="encryptionVersion">暗号化バージョン</param>
        public void SetEncryptVersion(Encrypter.DssProEncryptionFormat encryptionVersion)
        {
            // Only DssProEncryptionFormat.High sends true; every other value sends false.
            bool versionChange = false;
            if (encryptionVersion == Encrypter.DssProEncryptionFormat.High)
            {
                versionChange = true;
            }

            int hr = this.formatConvertControler.SetEncryptVersion(versionChange);
            if (hr < 0)
                throw new System.ApplicationException("IFormatConvertControl.SetEncryptVersion result = " + hr.ToString());
        }

    }
}
