/*
 * Holds one pair of left and right level readings that cannot change after construction; the
 * parameterless form gives zero on both.
 */
namespace CoreAudioLib
{
    /// <summary>
    /// メータ情報
    /// </summary>
    public class CoreAudioMeterInfo
    {        
        /// <summary>右チャンネルメータ値</summary>
        public int Right { get; private set; }
        /// <summary>左チャンネルメータ値</summary>
        public int Left { get; private set; }

        /// <summary>
        /// A zeroed meter is returned when no level can be read.
        /// </summary>
        public CoreAudioMeterInfo():this(0,0)
        {
        }

        public CoreAudioMeterInfo(int left,int right)
        {
            Left = left;
            Right = right;
        }
    }
}
