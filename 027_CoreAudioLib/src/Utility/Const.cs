namespace CoreAudioLib.Utility
{
    /// <summary>
    /// 汎用パラメータ定義
    /// </summary>
    public class Const
    {
        /// <summary>WAVEの最大ファイルサイズ</summary>
        public const int WAVE_MAX_FILE_SIZE = 2000000000;
        /// <summary>録音の最大時間</summary>
        public const int MAX_RECORDING_TIME = 359990000;    //99時間59分59秒990ミリ秒

        #region サンプリング周波数定義定数

        /// <summary>サンプリング周波数定義定数(UNIT：Hz)</summary>
        public static class SamplingRate
        {
            #region FW定義定数

            /// <summary>サンプリング周波数：  8.000kHz(UNIT：Hz)</summary>
            public const int SR_8_000kHz = 8000;
            /// <summary>サンプリング周波数： 11.025kHz(UNIT：Hz)</summary>
            public const int SR_11_025kHz = 11025;
            /// <summary>サンプリング周波数： 12.000kHz(UNIT：Hz)</summary>
            public const int SR_12_000kHz = 12000;
            /// <summary>サンプリング周波数： 16.000kHz(UNIT：Hz)</summary>
            public const int SR_16_000kHz = 16000;
            /// <summary>サンプリング周波数： 22.050kHz(UNIT：Hz)</summary>
            public const int SR_22_050kHz = 22050;
            /// <summary>サンプリング周波数： 32.000kHz(UNIT：Hz)</summary>
            public const int SR_32_000kHz = 32000;
            /// <summary>サンプリング周波数： 44.100kHz(UNIT：Hz)</summary>
            public const int SR_44_100kHz = 44100;
            /// <summary>サンプリング周波数： 48.000kHz(UNIT：Hz)</summary>
            public const int SR_48_000kHz = 48000;

            #endregion
        }

        #endregion=============================

        #region チャンネル数定義定数

        /// <summary>チャンネル数定義定数</summary>
        public static class ChannelType
        {
            #region FW定義定数

            /// <summary>Mono(UNIT：ch)</summary>
            public const int Mono = 1;
            /// <summary>Stereo(UNIT：ch)</summary>
            public const int Stereo = 2;

            #endregion
        }

        #endregion=============================

        #region 量子化精度定義定数

        /// <summary>量子化精度定義定数(UNIT：bit)</summary>
        public static class BitsPerSampleTyep
        {
            #region FW定義定数

            /// <summary>量子化ビット数： 8bit(UNIT：bit)</summary>
            public const int BPS_8 = 8;

            /// <summary>量子化ビット数：16bit(UNIT：bit)</summary>
            public const int BPS_16 = 16;
			
			/// <summary>量子化ビット数：24bit(UNIT：bit)</summary>
            public const int BPS_24 = 24;

            /// <summary>量子化ビット数：32bit(UNIT：bit)</summary>
            public const int BPS_32 = 32;

            #endregion
        }

        #endregion=============================

        #region Bit Rate定義定数

        /// <summary>Bit Rate定義定数(UNIT：bps)</summary>
        public static class BitRate
        {
            #region FW定義定数

            /// <summary>Bit Rate： bit rate 0bit(UNIT：bps)</summary>
            public const int RB_None = 0;

            /// <summary>Bit Rate：  6.3kbps(UNIT：bps)</summary>
            public const int BR_6_3kbps = 6300;
            /// <summary>Bit Rate：    8kbps(UNIT：bps)</summary>
            public const int BR_8kbps = 8000;
            /// <summary>Bit Rate：13.7kbps(UNIT：bps)</summary>
            public const int BR_13_7kbps = 13700;    //13.7kbps
            /// <summary>Bit Rate：  12kbps(UNIT：bps)</summary>
            public const int BR_12kbps = 12000;
            /// <summary>Bit Rate：  16kbps(UNIT：bps)</summary>
            public const int BR_16kbps = 16000;
            /// <summary>Bit Rate：  28kbps(UNIT：bps)</summary>
            public const int BR_28kbps = 28000;
            /// <summary>Bit Rate：  32kbps(UNIT：bps)</summary>
            public const int BR_32kbps = 32000;
            /// <summary>Bit Rate：  48kbps(UNIT：bps)</summary>
            public const int BR_48kbps = 48000;
            /// <summary>Bit Rate：  64kbps(UNIT：bps)</summary>
            public const int BR_64kbps = 64000;
            /// <summary>Bit Rate： 128kbps(UNIT：bps)</summary>
            public const int BR_128kbps = 128000;

            #endregion
        }
        #endregion=============================
    }
}
