using CSCore;

using DSS;
using DSS.FileOperationLib.Log;
using DSS.PlayerLib;

using CoreAudioLib.Utility;

namespace CoreAudioLib
{
    /// <summary>
    /// 録音フォーマット
    /// </summary>
    public class CoreAudioFormat
    {
        /// <summary>録音フォーマット</summary>
        public FileType FormatType { get; set; }

        /// <summary>チャンネル数</summary>
        public int Channels { get; set; }

        /// <summary>1秒あたりのサンプル数</summary>
        public int SampleRate { get; set; }

        /// <summary>1秒あたりの平均バイト数</summary>
        public int BytesPerSec { get; set; }

        /// <summary>1サンプルあたりに必要なビット数(量子化精度)</summary>
        public int BitsPerSample { get; set; }

        /// <summary> Bitrate </summary>
        public int BitRate { get; set; }
        
        // *** Constructor
        public CoreAudioFormat()
        {            
        }
    }
}
