/*
 * Stores the pedal customization in the XmlDocument passed to the constructor, as attributes of
 * /Element/PedalCustomize and of its FF, Listen and Rew children. Each pedal has a select value
 * read as a uint, plus speedControl and noiseCancel values kept as raw strings. The PedalCustomize
 * element itself carries group and fixed attributes. All access goes through getValue,
 * getUintValue and setValue from CfgDvElement, and nothing is cached here.
 */
using System.Xml;

namespace OptionManagement
{
    public class CfgDvElmtPedalCustom : CfgDvElement
    {

        /// <summary>
        /// The group and fixed attributes sit on PedalCustomize itself, while each pedal's settings
        /// are attributes of its own child element, so every value in this class is an attribute
        /// rather than element text.
        /// </summary>
        private const string PedalCustomGroupXPath = @"/Element/PedalCustomize/@group";
        private const string PedalCustomUserXPath = @"/Element/PedalCustomize/@fixed";

        private const string PedalCustomFFXPath = @"/Element/PedalCustomize/FF/@select";
        private const string PedalCustomFFSpeedControlXPath = @"/Element/PedalCustomize/FF/@speedControl";
        private const string PedalCustomFFNoiseCancelXPath = @"/Element/PedalCustomize/FF/@noiseCancel";

        private const string PedalCustomListenXPath = @"/Element/PedalCustomize/Listen/@select";
        private const string PedalCustomListenSpeedControlXPath = @"/Element/PedalCustomize/Listen/@speedControl";
        private const string PedalCustomListenNoiseCancelXPath = @"/Element/PedalCustomize/Listen/@noiseCancel";

        private const string PedalCustomRewXPath = @"/Element/PedalCustomize/Rew/@select";
        private const string PedalCustomRewSpeedControlXPath = @"/Element/PedalCustomize/Rew/@speedControl";
        private const string PedalCustomRewNoiseCancelXPath = @"/Element/PedalCustomize/Rew/@noiseCancel";

        /// <summary>
        /// The group text is passed through unchanged in both directions.
        /// </summary>
        public string PedalCustomizeGroup
        {
            get { return this.getValue(PedalCustomGroupXPath); }

            set { this.setValue(PedalCustomGroupXPath, value); }
        }

        /// <summary>
        /// The user value is the fixed attribute of PedalCustomize.
        /// </summary>
        public string PedalCustomizeUser
        {
            get { return this.getValue(PedalCustomUserXPath); }

            set { this.setValue(PedalCustomUserXPath, value); }
        }

        public uint PedalCustomizeFF
        {
            // The select attribute is read as a uint and written back as decimal text; for example
            // 2 is written as "2".
            get { return this.getUintValue(PedalCustomFFXPath); }

            set { this.setValue(PedalCustomFFXPath, value.ToString()); }
        }

        public string PedalCustomFFSpeedControl
        {
            // speedControl is passed through as text with no conversion, so its format is whatever
            // the caller writes.
            get { return this.getValue(PedalCustomFFSpeedControlXPath); }

            set { this.setValue(PedalCustomFFSpeedControlXPath, value);}
        }

        public string PedalCustomFFNoiseCancel
        {
            // noiseCancel is likewise raw text, unlike the numeric select value of the same pedal.
            get { return this.getValue(PedalCustomFFNoiseCancelXPath); }

            set { this.setValue(PedalCustomFFNoiseCancelXPath, value); }
        }

        public uint PedalCustomizeListen
        {
            // The Listen pedal uses the same select, speedControl and noiseCancel layout as FF.
            get { return this.getUintValue(PedalCustomListenXPath); }

            set { this.setValue(PedalCustomListenXPath, value.ToString()); }
        }

        public string PedalCustomListenSpeedControl
        {
            get { return this.getValue(PedalCustomListenSpeedControlXPath); }

            set { this.setValue(PedalCustomListenSpeedControlXPath, value);}
        }

        public string PedalCustomListenNoiseCancel
        {
            get { return this.getValue(PedalCustomListenNoiseCancelXPath); }

            set { this.setValue(PedalCustomListenNoiseCancelXPath, value); }
        }

        public uint PedalCustomizeRew
        {
            // The Rew pedal completes the three-pedal set with the same attribute layout.
            get { return getUintValue(PedalCustomRewXPath); }

            set { this.setValue(PedalCustomRewXPath, value.ToString()); }
        }

        public string PedalCustomRewSpeedControl
        {
            get { return this.getValue(PedalCustomRewSpeedControlXPath); }

            set { this.setValue(PedalCustomRewSpeedControlXPath, value); }
        }

        public string PedalCustomRewNoiseCancel
        {
            get { return this.getValue(PedalCustomRewNoiseCancelXPath); }

            set { this.setValue(PedalCustomRewNoiseCancelXPath, value); }
        }

        /// <summary>
        /// Every property works on the document given here, through the base class.
        /// </summary>
        public CfgDvElmtPedalCustom(XmlDocument xmlDoc) : base(xmlDoc) { }

    }
}
