/*
 * Holds a fixed table of audio formats as two parallel lists, one of AUDIOFORMAT values and one of
 * AudioFormat ids, where index i in one list belongs with index i in the other. Every lookup first
 * calls Initialize, which fills each list on first use, and then scans by index. FormatToId walks
 * the format list and returns the id at the first matching index, while IdToFormat and IdToType
 * walk the id list and read the format at the first matching index. Because each scan stops at the
 * first hit, the order of the rows decides which entry wins when entries repeat.
 */
using System.Collections.Generic;
using DSS;
using OptionManagement;

namespace DSS.PlayerLib
{
    internal class AudioFormatTable
    {
        /// <summary>
        /// Both lists hold 41 entries. Adding, removing or reordering a row in one list without the
        /// same change in the other shifts every later pairing.
        /// </summary>
        private static List<AUDIOFORMAT> audioFormatStructList;

        /// <summary>
        /// Some ids repeat: (AudioFormat)16 and (AudioFormat)18 each appear twice, once with a
        /// 12000 Hz row and once with an 11025 Hz row. Looking up either id returns the 12000 Hz
        /// row, because it comes first.
        /// </summary>
        private static List<AudioFormat> audioFormatEnumList;

        /// <summary>
        /// ¥Æ©`¥¿¥Õ¥©©`¥Þ¥Ã¥È°ì²ã
        /// </summary>
        private static void Initialize()
        {
            // Each list is built only while its field is still null, so later calls skip straight
            // past and the table is never rebuilt.
            if (audioFormatStructList == null)
            {
                audioFormatStructList = new List<AUDIOFORMAT>();
                // In the 16 bit rows the fifth argument equals sample rate × channels × bits, e.g.
                // 44100 × 2 × 16 = 1411200. The 8 bit rows further down follow the same product,
                // e.g. 11025 × 1 × 8 = 88200.
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 2, 44100u, 1411200u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 44100u, 705600u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 2, 32000u, 1024000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 32000u, 512000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 2, 22050u, 705600u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 22050u, 352800u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 2, 16000u, 512000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 16000u, 256000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 2, 12000u, 384000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 12000u, 192000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 2, 11025u, 352800u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 11025u, 176400u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 2, 8000u, 256000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 8000u, 128000u, 16));
                // The rows from here on use file types 1, 2 and 3. For these FormatToId also
                // compares the bit rate, and their fifth argument is a fixed figure rather than
                // the product above.
                audioFormatStructList.Add(new AUDIOFORMAT(1, 0u, 0u, 1, 12000u, 13700u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(1, 0u, 0u, 1, 11025u, 13700u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(2, 0u, 0u, 1, 12000u, 13700u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(2, 0u, 0u, 1, 11025u, 13700u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(2, 6u, 0u, 1, 16000u, 28000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 20u, 0u, 1, 8000u, 8000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 22u, 0u, 1, 22050u, 16000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 16u, 0u, 1, 44100u, 32000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 18u, 0u, 1, 44100u, 48000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 21u, 0u, 2, 8000u, 12000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 23u, 0u, 2, 22050u, 32000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 17u, 0u, 2, 44100u, 64000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 19u, 0u, 2, 44100u, 128000u, 16));
                // DS2, the player's format for a new recording when none is set: DS2 standard play,
                // as format 18 (which FormatToId still answers for such a file).
                audioFormatStructList.Add(new AUDIOFORMAT(2, 0u, 0u, 1, 12000u, 13700u, 16));
                // The WAV formats the convert dialog offers beside those above: 8 bit mono at 11.025,
                // 16, 22.05 and 44.1 kHz, 16 bit mono at 48 kHz.
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 11025u, 88200u, 8));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 16000u, 128000u, 8));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 22050u, 176400u, 8));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 44100u, 352800u, 8));
                audioFormatStructList.Add(new AUDIOFORMAT(7, 255u, 0u, 1, 48000u, 768000u, 16));
                // The WMA formats the convert dialog offers by bit rate, at 44.1 kHz: 32 and 48 kbps
                // mono (as the WMA rows above), 64 to 384 kbps stereo.
                audioFormatStructList.Add(new AUDIOFORMAT(3, 255u, 0u, 1, 44100u, 32000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 255u, 0u, 1, 44100u, 48000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 255u, 0u, 2, 44100u, 64000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 255u, 0u, 2, 44100u, 80000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 255u, 0u, 2, 44100u, 96000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 255u, 0u, 2, 44100u, 128000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 255u, 0u, 2, 44100u, 256000u, 16));
                audioFormatStructList.Add(new AUDIOFORMAT(3, 255u, 0u, 2, 44100u, 384000u, 16));
            }

            if (audioFormatEnumList == null)
            {
                audioFormatEnumList = new List<AudioFormat>();
                audioFormatEnumList.Add((AudioFormat)1);
                audioFormatEnumList.Add((AudioFormat)2);
                audioFormatEnumList.Add((AudioFormat)3);
                audioFormatEnumList.Add((AudioFormat)4);
                audioFormatEnumList.Add((AudioFormat)5);
                audioFormatEnumList.Add((AudioFormat)6);
                audioFormatEnumList.Add((AudioFormat)7);
                audioFormatEnumList.Add((AudioFormat)8);
                audioFormatEnumList.Add((AudioFormat)9);
                audioFormatEnumList.Add((AudioFormat)10);
                audioFormatEnumList.Add((AudioFormat)11);
                audioFormatEnumList.Add((AudioFormat)12);
                audioFormatEnumList.Add((AudioFormat)13);
                audioFormatEnumList.Add((AudioFormat)14);
                audioFormatEnumList.Add((AudioFormat)16);
                audioFormatEnumList.Add((AudioFormat)16);
                audioFormatEnumList.Add((AudioFormat)18);
                audioFormatEnumList.Add((AudioFormat)18);
                audioFormatEnumList.Add((AudioFormat)19);
                audioFormatEnumList.Add((AudioFormat)20);
                audioFormatEnumList.Add((AudioFormat)21);
                audioFormatEnumList.Add((AudioFormat)22);
                audioFormatEnumList.Add((AudioFormat)23);
                audioFormatEnumList.Add((AudioFormat)24);
                audioFormatEnumList.Add((AudioFormat)25);
                audioFormatEnumList.Add((AudioFormat)26);
                audioFormatEnumList.Add((AudioFormat)27);
                // IdToFormat(AudioFormat.DS2) and IdToType(AudioFormat.DS2) reach this pairing
                // directly by id.
                audioFormatEnumList.Add(AudioFormat.DS2);
                audioFormatEnumList.Add(AudioFormat.WAVE8le11025m);
                audioFormatEnumList.Add(AudioFormat.WAVE8le16000m);
                audioFormatEnumList.Add(AudioFormat.WAVE8le22050m);
                audioFormatEnumList.Add(AudioFormat.WAVE8le44100m);
                audioFormatEnumList.Add(AudioFormat.WAVE16le48000m);
                audioFormatEnumList.Add(AudioFormat.WMA32);
                audioFormatEnumList.Add(AudioFormat.WMA48);
                audioFormatEnumList.Add(AudioFormat.WMA64);
                audioFormatEnumList.Add(AudioFormat.WMA80);
                audioFormatEnumList.Add(AudioFormat.WMA96);
                audioFormatEnumList.Add(AudioFormat.WMA128);
                audioFormatEnumList.Add(AudioFormat.WMA256);
                audioFormatEnumList.Add(AudioFormat.WMA384);
            }
        }

        /// <summary>
        /// ¥Õ¥©©`¥Þ¥Ã¥È($BArray) -> ID(enum)Êä´Q
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        internal static AudioFormat FormatToId(AUDIOFORMAT format)
        {
            Initialize();

            // Stays 0 when no row matches, so a caller gets (AudioFormat)0 for an unknown format
            // rather than an exception.
            AudioFormat result = (AudioFormat)0;

            for (int cnt = 0; cnt < audioFormatStructList.Count; cnt++)
            {
                // FileType, channel count, sample rate and bits per sample must all be equal. For
                // file types other than 1, 2 and 3, these four alone decide the match.
                if (format.FileType == audioFormatStructList[cnt].FileType &&
                     format.Channels == audioFormatStructList[cnt].Channels &&
                     format.SamplesPerSec == audioFormatStructList[cnt].SamplesPerSec &&
                     format.BitsPerSample == audioFormatStructList[cnt].BitsPerSample)
                {
                    if (format.FileType == 1 ||
                        format.FileType == 2 ||
                        format.FileType == 3)
                    {
                        // Bit rates are compared after integer division by 1000, which tolerates
                        // small differences. A format reporting 13950 gives 13, the same as 13700
                        // / 1000, and matches. A format reporting 14000 gives 14, so the scan
                        // moves on to the next row.
                        if (format.BitsPerSec / 1000 != audioFormatStructList[cnt].BitsPerSec / 1000)
                        {
                            continue;
                        }
                        result = audioFormatEnumList[cnt];
                        break;
                    }
                    // Any other file type, such as the type 7 rows, matches without looking at the
                    // bit rate.
                    result = audioFormatEnumList[cnt];
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// ID(enum) -> ¥Õ¥©©`¥Þ¥Ã¥È($BArray)Êä´Q
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal static AUDIOFORMAT IdToFormat(AudioFormat id)
        {
            Initialize();

            // A default AUDIOFORMAT is returned when the id is absent, e.g. for (AudioFormat)15 or
            // (AudioFormat)17, which have no entry in the id list.
            AUDIOFORMAT result = new AUDIOFORMAT();

            for (int cnt = 0; cnt < audioFormatEnumList.Count; cnt++)
            {
                if (audioFormatEnumList[cnt] == id)
                {
                    result = audioFormatStructList[cnt];
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// ID(enum) -> ¥¿©`¥×(enum)Êä´Q
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal static FileType IdToType(AudioFormat id)
        {
            Initialize();

            // Unknown is returned when the id is not in the table. Otherwise the row's numeric
            // file type is cast straight to FileType, e.g. (AudioFormat)16 gives (FileType)1.
            FileType result = FileType.Unknown;

            for (int cnt = 0; cnt < audioFormatEnumList.Count; cnt++)
            {
                if (audioFormatEnumList[cnt] == id)
                {
                    result = (FileType)(audioFormatStructList[cnt].FileType);
                    break;
                }
            }

            return result;
        }
    }
}
