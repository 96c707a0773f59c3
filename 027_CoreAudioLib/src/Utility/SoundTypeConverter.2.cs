/*
 * Maps each AudioFormat to the file format, final file type, temporary recording parameters and
 * conversion flag held in one static table. Every lookup method searches the table with First, so
 * a format with no row makes First throw InvalidOperationException, which is logged and rethrown.
 * SoundFileOperator and SoundFileOperatorCreator use these lookups to size the write buffer, pick
 * an operator subclass, name the temporary and final files, and decide whether the format goes
 * along with an import. ConvertWaveFormatToCoreAudioFormat is the one method that reads no table
 * row.
 */
using DSS.FileOperationLib.Log;
using DSS.PlayerLib;
using OptionManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CoreAudioLib.Utility
{
    public static class SoundTypeConverter
    {
        /// <summary>
        /// Builds the recording format from the row's temporary values, with BitsPerSample fixed at
        /// 16 for every format. Wma_44kHz_16bit_Stereo_128kbps gives Wave, 44100 Hz, BitRate
        /// 128000, 2 channels and 16 bits.
        /// </summary>
        public static CoreAudioFormat ConvertAudioFormatToCoreAudioFormat(AudioFormat src)
        {
            try
            {
                var result = TypeTable.First(e => e.AudioFormat == src);

                return new CoreAudioFormat()
                {
                    FormatType = result.TmpFileType,
                    SampleRate = result.TmpSampleRate,
                    BitRate = result.TmpBitRate,
                    Channels = (short)result.TmpChannelType,
                    BitsPerSample = 16,
                };
            }
            catch (Exception ex)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), string.Format("Convert failed.AudioFormat:[{0}]", src), ex);
                // A bare throw rethrows the same exception with its stack trace, so callers such
                // as the SoundFileOperator constructor see the failed lookup itself.
                throw;
            }
        }

        /// <summary>
        /// The FileFormat picks the operator subclass. DORVETRO_Quality and DORVETRO_OptimumVoice
        /// rows are StandardMode, DORVETRO_Light rows are SaveSpaceMode, Wave rows are NativeMode
        /// and Wma rows are Wma.
        /// </summary>
        public static FileFormat ConvertAudioFormatToFileFormat(AudioFormat src)
        {
            try
            {
                return TypeTable.First(e => e.AudioFormat == src).FileFormat;
            }
            catch (Exception ex)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), string.Format("Convert failed.AudioFormat:[{0}]", src), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the final file type used for the output extension: General_1, Light_1, Wave or
        /// Wma, depending on the row.
        /// </summary>
        public static FileType ConvertAudioFormatToFileType(AudioFormat src)
        {
            try
            {
                return TypeTable.First(e => e.AudioFormat == src).FileType;
            }
            catch (Exception ex)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), string.Format("Convert failed.AudioFormat:[{0}]", src), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the type used to name the combined file before import. Every row holds Wave, so
        /// all formats record to a Wave temporary file.
        /// </summary>
        public static FileType ConvertAudioFormatToTemporaryFileType(AudioFormat src)
        {
            try
            {
                return TypeTable.First(e => e.AudioFormat == src).TmpFileType;
            }
            catch (Exception ex)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), string.Format("Convert failed.AudioFormat:[{0}]", src), ex);
                throw;
            }
        }

        /// <summary>
        /// Takes every value from the given CSCore format rather than from the table and marks the
        /// type as Wave. Unlike the table conversion, it fills BytesPerSec and keeps the source bit
        /// depth; a 44100 Hz stereo 16-bit format gives BytesPerSec 176400.
        /// </summary>
        public static CoreAudioFormat ConvertWaveFormatToCoreAudioFormat(CSCore.WaveFormat format)
        {
            return new CoreAudioFormat()
            {
                FormatType = FileType.Wave,
                Channels = (short)format.Channels,
                BitsPerSample = (short)format.BitsPerSample,
                BytesPerSec = format.BytesPerSecond,
                SampleRate = format.SampleRate,
            };
        }

        /// <summary>
        /// Judge Convert or not convert
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool IsConvertFinalFormat(AudioFormat src)
        {
            // Returns true for every DORVETRO and Wma row and false for every Wave row.
            // ImportSoundFileCommon hands the format to the import only when this is true.
            try
            {
                return TypeTable.First(e => e.AudioFormat == src).IsFinalConvert;
            }
            catch (Exception ex)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), string.Format("Search failed.AudioFormat:[{0}]", src), ex);
                throw;
            }
        }

        /// <summary>
        /// Holds one table row per AudioFormat. The Tmp values describe the 16-bit PCM temporary
        /// recording, and the other values describe the finished file.
        /// </summary>
        private class TypeTableItem
        {
            /// <summary>
            /// Serves as the lookup key; every row in the table has a different value, so First has
            /// at most one match.
            /// </summary>
            public AudioFormat AudioFormat { get; set; }
            public FileFormat FileFormat { get; set; }
            public FileType FileType { get; set; }
            public FileType TmpFileType { get; set; }
            /// <summary>
            /// Sample rate of the temporary recording. Together with TmpChannelType it sets the
            /// one-second write buffer in SoundFileOperator; for example, 16000 mono gives 32000
            /// bytes.
            /// </summary>
            public int TmpSampleRate { get; set; }
            /// <summary>
            /// Copied into CoreAudioFormat.BitRate. It is 0 for every Wave row and nonzero for
            /// DORVETRO and Wma rows, for example 13700 for DORVETRO_Quality.
            /// </summary>
            public int TmpBitRate { get; set; }
            /// <summary>
            /// Channel count, 1 or 2 in the table, cast to short for CoreAudioFormat.Channels. At
            /// 16 bits, each channel adds 2 bytes per sample frame.
            /// </summary>
            public int TmpChannelType { get; set; }
            /// <summary>
            /// Convert and import or not convert and import
            /// True is convert and import
            /// False is not convert and import
            /// </summary>
            public bool IsFinalConvert { get; set; }
        }

        /// <summary>
        /// Type conversion table 
        /// </summary>
        private static readonly List<TypeTableItem> TypeTable = new List<TypeTableItem>()
        {
            //DORVETRO
            new TypeTableItem() { AudioFormat = AudioFormat.DORVETRO_Quality, FileFormat = FileFormat.StandardMode, FileType = FileType.General_1, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 12000, TmpBitRate = 13700,TmpChannelType = 1},
            new TypeTableItem() { AudioFormat = AudioFormat.DORVETRO_OptimumVoice, FileFormat = FileFormat.StandardMode, FileType = FileType.General_1, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 8000, TmpBitRate = 6300,TmpChannelType = 1},
            new TypeTableItem() { AudioFormat = AudioFormat.DORVETRO_Light_Quality, FileFormat = FileFormat.SaveSpaceMode, FileType = FileType.Light_1, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 12000, TmpBitRate = 13700,TmpChannelType = 1},
            new TypeTableItem() { AudioFormat = AudioFormat.DORVETRO_Light_OptimumVoice, FileFormat = FileFormat.SaveSpaceMode, FileType = FileType.Light_1,IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 8000, TmpBitRate = 6300,TmpChannelType = 1},
            new TypeTableItem() { AudioFormat = AudioFormat.DORVETRO_Light_HighQuality, FileFormat = FileFormat.SaveSpaceMode, FileType = FileType.Light_1,IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 16000, TmpBitRate = 28000,TmpChannelType = 1},
            
            
            //Wav - NativeMode
            new TypeTableItem() { AudioFormat = AudioFormat.Wave_48kHz_16bit_Stereo, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 48000, TmpBitRate = 0,TmpChannelType = 2},
            new TypeTableItem() { AudioFormat = AudioFormat.Wave_48kHz_16bit_Monaural, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 48000, TmpBitRate = 0,TmpChannelType = 1},

            new TypeTableItem() { AudioFormat = AudioFormat.Wave_32kHz_16bit_Satereo, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 32000, TmpBitRate = 0,TmpChannelType = 2},
            new TypeTableItem() { AudioFormat = AudioFormat.Wave_32kHz_16bit_Monaural, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 32000, TmpBitRate = 0,TmpChannelType = 1},

            new TypeTableItem() { AudioFormat = AudioFormat.Wave_22kHz_16bit_Stereo, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 22050, TmpBitRate = 0,TmpChannelType = 2},
            new TypeTableItem() { AudioFormat = AudioFormat.Wave_22kHz_16bit_Monaural, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 22050, TmpBitRate = 0,TmpChannelType = 1},

            new TypeTableItem() { AudioFormat = AudioFormat.Wave_16kHz_16bit_Stereo, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 16000, TmpBitRate = 0,TmpChannelType = 2},
            new TypeTableItem() { AudioFormat = AudioFormat.Wave_16kHz_16bit_Monaural, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 16000, TmpBitRate = 0,TmpChannelType = 1},

            new TypeTableItem() { AudioFormat = AudioFormat.Wave_12kHz_16bit_Stereo, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 12000, TmpBitRate = 0,TmpChannelType = 2},
            new TypeTableItem() { AudioFormat = AudioFormat.Wave_12kHz_16bit_Monaural, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 12000, TmpBitRate = 0,TmpChannelType = 1},

            new TypeTableItem() { AudioFormat = AudioFormat.Wave_11kHz_16bit_Stereo, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 11025, TmpBitRate = 0,TmpChannelType = 2},
            new TypeTableItem() { AudioFormat = AudioFormat.Wave_11kHz_16bit_Monaural, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 11025, TmpBitRate = 0,TmpChannelType = 1},

            new TypeTableItem() { AudioFormat = AudioFormat.Wave_8kHz_16bit_Stereo, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 8000, TmpBitRate = 0,TmpChannelType = 2},
            new TypeTableItem() { AudioFormat = AudioFormat.Wave_8kHz_16bit_Monaural, FileFormat = FileFormat.NativeMode, FileType = FileType.Wave, IsFinalConvert = false, TmpFileType = FileType.Wave, TmpSampleRate = 8000, TmpBitRate = 0,TmpChannelType = 1},
            
            //Wma - NativeMode
            new TypeTableItem() { AudioFormat = AudioFormat.Wma_8kHz_bit_Monaural, FileFormat = FileFormat.Wma, FileType = FileType.Wma, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 8000, TmpBitRate = 8000, TmpChannelType = 1},
            new TypeTableItem() { AudioFormat = AudioFormat.Wma_22kHz_16bit_Monaural, FileFormat = FileFormat.Wma, FileType = FileType.Wma, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 22050, TmpBitRate = 16000, TmpChannelType = 1},
            new TypeTableItem() { AudioFormat = AudioFormat.Wma_44kHz_16bit_Monaural_32kbps, FileFormat = FileFormat.Wma, FileType = FileType.Wma, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 44100, TmpBitRate = 32000, TmpChannelType = 1},
            new TypeTableItem() { AudioFormat = AudioFormat.Wma_44kHz_16bit_Monaural_48kbps, FileFormat = FileFormat.Wma, FileType = FileType.Wma, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 44100, TmpBitRate = 48000, TmpChannelType = 1},
            new TypeTableItem() { AudioFormat = AudioFormat.Wma_44kHz_16bit_Monaural_64kbps, FileFormat = FileFormat.Wma, FileType = FileType.Wma, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 44100, TmpBitRate = 64000, TmpChannelType = 1},
            new TypeTableItem() { AudioFormat = AudioFormat.Wma_8kHz_16bit_Stereo, FileFormat = FileFormat.Wma, FileType = FileType.Wma, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 8000, TmpBitRate = 12000, TmpChannelType = 2},
            new TypeTableItem() { AudioFormat = AudioFormat.Wma_22kHz_16bit_Stereo, FileFormat = FileFormat.Wma, FileType = FileType.Wma, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 22050, TmpBitRate = 32000, TmpChannelType = 2},
            new TypeTableItem() { AudioFormat = AudioFormat.Wma_44kHz_16bit_Stereo_64kbps, FileFormat = FileFormat.Wma, FileType = FileType.Wma, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 44100, TmpBitRate = 64000, TmpChannelType = 2},
            new TypeTableItem() { AudioFormat = AudioFormat.Wma_44kHz_16bit_Stereo_128kbps, FileFormat = FileFormat.Wma, FileType = FileType.Wma, IsFinalConvert = true, TmpFileType = FileType.Wave, TmpSampleRate = 44100, TmpBitRate = 128000, TmpChannelType = 2},
        };
    }
}
