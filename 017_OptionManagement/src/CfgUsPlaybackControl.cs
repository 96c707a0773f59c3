/*
 * Reads and writes the playback control settings of one XmlDocument through fixed XPaths, using
 * the base class's get and set helpers. Nothing is cached: each property read goes to the document
 * again, and each write changes it at once. The four winding levels share two templated paths, so
 * GetRate, SetRate, GetSecond and SetSecond turn a level number into its path. Unsigned values are
 * written as their decimal text, while rates and the backspace value go to the double overload of
 * setValue.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Class object of Playback Control (/PlaybackControl): what the counter shows (1 the length,
    /// 2 the remaining time), the automatic backspace on restart (seconds), and the winding speed
    /// of the four levels (seconds held, rate) with cue and review
    /// </summary>
    public class CfgUsPlaybackControl : CfgElementBase
    {
        private const string strControlIndicationLengthXPath = "/PlaybackControl/ControlIndication/Length";
        private const string strAutoBackSpaceSecondXPath = "/PlaybackControl/AutoBackspace/Second";
        private const string strWindingSpeedLevelRateXPath = "/PlaybackControl/WindingSpeed/Level{0}/@rate";
        private const string strWindingSpeedLevelSecondXPath = "/PlaybackControl/WindingSpeed/Level{0}/@second";
        private const string strWindingSpeedCueReviewXPath = "/PlaybackControl/WindingSpeed/CueReview";

        /// <summary>
        /// Constructor
        /// </summary>
        public CfgUsPlaybackControl(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        public uint uiLength
        {
            get { return getUintValue(strControlIndicationLengthXPath); }
            set { setValue(strControlIndicationLengthXPath, value.ToString()); }
        }

        public double dAutoBackSpace
        {
            get { return getDoubleValue(strAutoBackSpaceSecondXPath); }
            // The double is passed to setValue as it is, not turned into text here as the uint
            // values are.
            set { setValue(strAutoBackSpaceSecondXPath, value); }
        }

        public double dWindingSpeedLevel1Rate { get { return GetRate(1); } set { SetRate(1, value); } }
        public double dWindingSpeedLevel2Rate { get { return GetRate(2); } set { SetRate(2, value); } }
        public double dWindingSpeedLevel3Rate { get { return GetRate(3); } set { SetRate(3, value); } }
        public double dWindingSpeedLevel4Rate { get { return GetRate(4); } set { SetRate(4, value); } }

        public uint uiWindingSpeedLevel1second { get { return GetSecond(1); } set { SetSecond(1, value); } }
        public uint uiWindingSpeedLevel2second { get { return GetSecond(2); } set { SetSecond(2, value); } }
        public uint uiWindingSpeedLevel3second { get { return GetSecond(3); } set { SetSecond(3, value); } }
        public uint uiWindingSpeedLevel4second { get { return GetSecond(4); } set { SetSecond(4, value); } }

        /// <summary>
        /// 1 turns cue and review on.
        /// </summary>
        public uint uiWindingSpeedCUEREVIEW
        {
            get { return getUintValue(strWindingSpeedCueReviewXPath); }
            set { setValue(strWindingSpeedCueReviewXPath, value.ToString()); }
        }

        /// <summary>
        /// Only levels 1 to 4 are used, through the properties above.
        /// </summary>
        private double GetRate(int level)
        {
            return getDoubleValue(string.Format(strWindingSpeedLevelRateXPath, level));
        }

        private void SetRate(int level, double value)
        {
            setValue(string.Format(strWindingSpeedLevelRateXPath, level), value);
        }

        private uint GetSecond(int level)
        {
            return getUintValue(string.Format(strWindingSpeedLevelSecondXPath, level));
        }

        private void SetSecond(int level, uint value)
        {
            setValue(string.Format(strWindingSpeedLevelSecondXPath, level), value.ToString());
        }
    }
}
