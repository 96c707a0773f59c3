/*
 * Holds the playback dialog settings in the XmlDocument handed to the constructor, one element
 * directly under /Element per setting. These are play mode, EUPHONY, equalizer choice, five band
 * levels, random mode and three WOW effect values. Mode-style values are uint and go through
 * getUintValue. The band levels are signed ints parsed here with int.TryParse, giving int.MaxValue
 * when the stored text is not an integer. Every setter writes the value's decimal text through
 * setValue, and nothing is cached, so each read goes back to the document.
 */
namespace OptionManagement
{
    /// <summary>
    /// [その他] →[再生]ダイアログの保存オブジェクトクラスです。
    /// </summary>
    public class CfgDvElmtMscPlayback : CfgDvElement
    {
        /// <summary>
        /// All paths point to single elements under /Element. The band element names use a
        /// lower-case k in kHz, and XPath matching is case-sensitive, so these strings must match
        /// the document exactly.
        /// </summary>
        private const string strPlayModeXPath = @"/Element/PlayMode";
        private const string strEUPHONYXPath = @"/Element/EUPHONY";
        private const string strEqualizerXPath = @"/Element/Equalizer";
        private const string strLevel60HzXPath = @"/Element/Level60Hz";
        private const string strLevel250HzXPath = @"/Element/Level250Hz";
        private const string strLevel1KHzXPath = @"/Element/Level1kHz";
        private const string strLevel4KHzXPath = @"/Element/Level4kHz";
        private const string strLevel12KHzXPath = @"/Element/Level12kHz";
        private const string strRandomModeXPath = @"/Element/RandomMode";

        /// <summary>
        /// The WOW values sit beside the playback settings under the same root.
        /// </summary>
        private const string strWOWSRS3DXPath = @"/Element/WOWSRS3D";
        private const string strWOWTruBassXPath = @"/Element/WOWTruBass";
        private const string strWOWFOCUSXPath = @"/Element/WOWFOCUS";

        /// <summary>
        /// 再生モードを返す／登録するプロパティです。
        /// </summary>
        /// <value>uint</value>
        /// <remarks>
        /// ・操作は(MscPlaybackパネルを参照)<br></br>
        /// ■値の意味<br></br>
        /// 0:ノーマル<br></br>
        /// 1:リニア<br></br>
        /// 3:短縮1<br></br>
        /// 4:短縮2<br></br>
        /// 5:ジョグ<br></br>
        /// 6:早送り<br></br>
        /// 7:スロー<br></br>
        /// 8:ジョグ（A）<br></br>
        /// 9:ジョグ（B）<br></br>
        /// 10:ジョグ（C）<br></br>
        /// </remarks>
        public uint uiPlayMode
        {
            get
            {
                // The play mode is returned as a uint; its meanings are listed in the remarks
                // above.
                return this.getUintValue(strPlayModeXPath);
            }
            set
            {
                // For a uint, ToString gives plain digits; for example 5 is written as "5".
                this.setValue(strPlayModeXPath, value.ToString());
            }
        }

        /// <summary>
        /// EUPHONYを返す／登録するプロパティです。
        /// </summary>
        /// <value>uint</value>
        /// <remarks>
        /// ・操作は(MscPlaybackパネルを参照)<br></br>
        /// ■値の意味<br></br>
        /// 0:OFF<br></br>
        /// 1:PTR<br></br>
        /// 2:CM<br></br>
        /// </remarks>
        public uint uiEUPHONY
        {
            get
            {
                // The EUPHONY selection is read through the same uint helper as the other mode
                // values.
                return this.getUintValue(strEUPHONYXPath);
            }
            set
            {
                this.setValue(strEUPHONYXPath, value.ToString());
            }
        }

        /// <summary>
        /// 設定中のイコライザを返す／登録するプロパティです。
        /// </summary>
        /// <value>uint</value>
        /// <remarks>
        /// ・操作は(MscPlaybackパネルを参照)<br></br>
        /// ■値の意味<br></br>
        /// 0:5-BAND<br></br>
        /// 1:3-BAND<br></br>
        /// 2:ユーザ<br></br>
        /// </remarks>
        public uint uiEqualizer
        {
            get 
            {
                // The equalizer selection chooses which set of band levels applies, and it is
                // stored as a uint like the other modes.
                return this.getUintValue(strEqualizerXPath);
            }
            set
            {
                this.setValue(strEqualizerXPath, value.ToString());
            }
        }

        /// <summary>
        /// 60Hzのイコライザ値を返す／登録するプロパティです。
        /// </summary>
        /// <value>int</value>
        /// <remarks>
        /// ・Preferenceの5Bandの場合の例<br></br>
        /// 50.0で-5.0ではない<br></br>
        /// -50-45-40-35-30-25-20-15-10-5<br></br>
        /// 　5-50-45-40-35-30-25-20-15-10<br></br>
        /// －－－－－－－－－－－－－－－－－<br></br>
        /// 　0-10-15-20-25-30-35-40-45-50<br></br>
        /// 50-45-40-35-30-25-20-15-10-5<br></br>
        /// </remarks>
        public int iLevel60Hz
        {
            get
            {
                // The initial 0 is always overwritten by TryParse; on failure the getter returns
                // int.MaxValue instead.
                int iValue = 0;
                // Signed integer text such as "-45" parses to -45. Text with a fraction such as
                // "4.5", or a null from getValue, fails and yields int.MaxValue, which is
                // 2147483647.
                if (!int.TryParse(getValue(strLevel60HzXPath), out iValue))
                {
                    return int.MaxValue;
                }
                return iValue;
            }
            set
            {
                // Negative levels are written with a leading minus; for example -15 is written as
                // "-15", which the getter parses back to -15.
                this.setValue(strLevel60HzXPath, value.ToString());
            }
        }

        /// <summary>
        /// 250Hzのイコライザ値を返す／登録するプロパティです。
        /// </summary>
        /// <value>int</value>
        /// <remarks>
        /// ・Preferenceの5Bandの場合の例<br></br>
        /// 50.0で-5.0ではない<br></br>
        /// -50-45-40-35-30-25-20-15-10-5<br></br>
        /// 　5-50-45-40-35-30-25-20-15-10<br></br>
        /// －－－－－－－－－－－－－－－－－<br></br>
        /// 　0-10-15-20-25-30-35-40-45-50<br></br>
        /// 50-45-40-35-30-25-20-15-10-5<br></br>
        /// </remarks>
        public int iLevel250Hz
        {
            get
            {
                int iValue = 0;
                // The 250 Hz level uses the same parse, with int.MaxValue when the text is not a
                // whole number.
                if (!int.TryParse(getValue(strLevel250HzXPath), out iValue))
                {
                    return int.MaxValue;
                }
                return iValue;
            }
            set
            {
                // Written as signed decimal text, so the value read back equals the value set.
                this.setValue(strLevel250HzXPath, value.ToString());
            }
        }

        /// <summary>
        /// 1KHzのイコライザ値を返す／登録するプロパティです。
        /// </summary>
        /// <value>int</value>
        /// <remarks>
        /// ・Preferenceの5Bandの場合の例<br></br>
        /// 50.0で-5.0ではない<br></br>
        /// -50-45-40-35-30-25-20-15-10-5<br></br>
        /// 　5-50-45-40-35-30-25-20-15-10<br></br>
        /// －－－－－－－－－－－－－－－－－<br></br>
        /// 　0-10-15-20-25-30-35-40-45-50<br></br>
        /// 50-45-40-35-30-25-20-15-10-5<br></br>
        /// </remarks>
        public int iLevel1KHz
        {
            get
            {
                int iValue = 0;
                // The 1 kHz level uses the same pattern; callers must treat int.MaxValue as "no
                // valid value" rather than as a level.
                if (!int.TryParse(getValue(strLevel1KHzXPath), out iValue))
                {
                    return int.MaxValue;
                }
                return iValue;
            }
            set
            {
                this.setValue(strLevel1KHzXPath, value.ToString());
            }
        }

        /// <summary>
        /// 4KHzのイコライザ値を返す／登録するプロパティです。
        /// </summary>
        /// <value>int</value>
        /// <remarks>
        /// ・Preferenceの5Bandの場合の例<br></br>
        /// 50.0で-5.0ではない<br></br>
        /// -50-45-40-35-30-25-20-15-10-5<br></br>
        /// 　5-50-45-40-35-30-25-20-15-10<br></br>
        /// －－－－－－－－－－－－－－－－－<br></br>
        /// 　0-10-15-20-25-30-35-40-45-50<br></br>
        /// 50-45-40-35-30-25-20-15-10-5<br></br>
        /// </remarks>
        public int iLevel4KHz
        {
            get
            {
                int iValue = 0;
                // The 4 kHz level uses the same int parse and the same int.MaxValue result on
                // failure.
                if (!int.TryParse(getValue(strLevel4KHzXPath), out iValue))
                {
                    return int.MaxValue;
                }
                return iValue;
            }
            set
            {
                this.setValue(strLevel4KHzXPath, value.ToString());
            }
        }

        /// <summary>
        /// 12KHzのイコライザ値を返す／登録するプロパティです。
        /// </summary>
        /// <value>int</value>
        /// <remarks>
        /// ・Preferenceの5Bandの場合の例<br></br>
        /// 50.0で-5.0ではない<br></br>
        /// -50-45-40-35-30-25-20-15-10-5<br></br>
        /// 　5-50-45-40-35-30-25-20-15-10<br></br>
        /// －－－－－－－－－－－－－－－－－<br></br>
        /// 　0-10-15-20-25-30-35-40-45-50<br></br>
        /// 50-45-40-35-30-25-20-15-10-5<br></br>
        /// </remarks>
        public int iLevel12KHz
        {
            get
            {
                int iValue = 0;
                // The 12 kHz level is parsed the same way; for example "30" gives 30 and "3O"
                // gives int.MaxValue.
                if (!int.TryParse(getValue(strLevel12KHzXPath), out iValue))
                {
                    return int.MaxValue;
                }
                return iValue;
            }
            set
            {
                this.setValue(strLevel12KHzXPath, value.ToString());
            }
        }

        /// <summary>
        /// ランダムの設定を返す／登録するプロパティです。
        /// </summary>
        /// <value>uint</value>
        /// <remarks>
        /// ・操作は(MscPlaybackパネルを参照)<br></br>
        /// ■値の意味<br></br>
        /// 0:Off<br></br>
        /// 1:Rd<br></br>
        /// 2:EUPH<br></br>
        /// 3:ランクアップ<br></br>
        /// 4:フレーズ<br></br>
        /// 5:トラック<br></br>
        /// </remarks>
        public uint uiRandomMode
        {
            get
            {
                // The random mode is stored as a uint alongside, but separately from, the play
                // mode.
                return this.getUintValue(strRandomModeXPath);
            }
            set
            {
                this.setValue(strRandomModeXPath, value.ToString());
            }
        }

        /// <summary>
        /// WOWSRS3Dのコントロールパネル項目データを返す／登録するプロパティです。
        /// </summary>
        /// <value>uint</value>
        ///<remarks>
        /// ・操作は(WOWコントロールパネルを参照)<br></br>
        /// ■値の意味<br></br>
        /// 0:無し<br></br>
        /// 1:ワイド<br></br>
        /// 2:オーセンティック<br></br>
        /// </remarks>
        public uint uiWOWSRS3D
        {
            get
            {
                // The WOW surround selection is read through the uint helper.
                return this.getUintValue(strWOWSRS3DXPath);
            }
            set
            {
                this.setValue(strWOWSRS3DXPath, value.ToString());
            }
        }

        /// <summary>
        /// WOWTruBassのコントロールパネル項目データを返す／登録するプロパティです。
        /// </summary>
        /// <value>uint</value>
        ///<remarks>
        /// ・操作は(WOWコントロールパネルを参照)
        /// ■値の意味<br></br>
        /// 0:無し<br></br>
        /// 1:ナチュラル<br></br>
        /// 2:パンチ<br></br>
        /// 3:サプライサ<br></br>
        /// </remarks>
        public uint uiWOWTruBass
        {
            get
            {
                // The bass selection is read through the uint helper; the values are listed in the
                // remarks above.
                return this.getUintValue(strWOWTruBassXPath);
            }
            set
            {
                this.setValue(strWOWTruBassXPath, value.ToString());
            }
        }

        /// <summary>
        /// WOWFOCUSの有効/無効を返す／登録するプロパティです。
        /// </summary>
        /// <value>uint</value>
        ///<remarks>
        /// ・操作は(WOWコントロールパネルを参照)<br></br>
        /// ■値の意味<br></br>
        /// 0:Off<br></br>
        /// 1:On<br></br>
        /// </remarks>
        public uint uiWOWFOCUS
        {
            get
            {
                // The on/off flag is kept as a uint rather than a bool, so it is written as "0" or
                // "1".
                return this.getUintValue(strWOWFOCUSXPath);
            }
            set
            {
                this.setValue(strWOWFOCUSXPath, value.ToString());
            }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        public CfgDvElmtMscPlayback(System.Xml.XmlDocument xmlDoc) : base(xmlDoc) { }
    }
}
