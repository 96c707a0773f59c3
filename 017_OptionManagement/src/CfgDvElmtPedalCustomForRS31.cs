using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: pedal customization of the RS31 four pedal foot switch (type 202)
    /// </summary>
    public class CfgDvElmtPedalCustomForRS31 : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtPedalCustomForRS31(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        private const string PedalCustomGroupXPath = @"/Element/PedalCustomize/@group";
        private const string PedalCustomUserXPath = @"/Element/PedalCustomize/@fixed";

        public string PedalCustomizeGroup
        {
            get { return this.getValue(PedalCustomGroupXPath); }

            set { this.setValue(PedalCustomGroupXPath, value); }
        }

        public string PedalCustomizeUser
        {
            get { return this.getValue(PedalCustomUserXPath); }

            set { this.setValue(PedalCustomUserXPath, value); }
        }

        /// <summary>
        /// The Left pedal: its function (select), written as decimal text, and its speed control
        /// and noise cancel texts, kept as given.
        /// </summary>
        public uint PedalCustomizeLeft
        {
            get { return this.getUintValue(@"/Element/PedalCustomize/Left/@select"); }

            set { this.setValue(@"/Element/PedalCustomize/Left/@select", value.ToString()); }
        }

        public string PedalCustomLeftSpeedControl
        {
            get { return this.getValue(@"/Element/PedalCustomize/Left/@speedControl"); }

            set { this.setValue(@"/Element/PedalCustomize/Left/@speedControl", value); }
        }

        public string PedalCustomLeftNoiseCancel
        {
            get { return this.getValue(@"/Element/PedalCustomize/Left/@noiseCancel"); }

            set { this.setValue(@"/Element/PedalCustomize/Left/@noiseCancel", value); }
        }

        /// <summary>
        /// The Right pedal: its function (select), written as decimal text, and its speed control
        /// and noise cancel texts, kept as given.
        /// </summary>
        public uint PedalCustomizeRight
        {
            get { return this.getUintValue(@"/Element/PedalCustomize/Right/@select"); }

            set { this.setValue(@"/Element/PedalCustomize/Right/@select", value.ToString()); }
        }

        public string PedalCustomRightSpeedControl
        {
            get { return this.getValue(@"/Element/PedalCustomize/Right/@speedControl"); }

            set { this.setValue(@"/Element/PedalCustomize/Right/@speedControl", value); }
        }

        public string PedalCustomRightNoiseCancel
        {
            get { return this.getValue(@"/Element/PedalCustomize/Right/@noiseCancel"); }

            set { this.setValue(@"/Element/PedalCustomize/Right/@noiseCancel", value); }
        }

        /// <summary>
        /// The Center pedal: its function (select), written as decimal text, and its speed control
        /// and noise cancel texts, kept as given.
        /// </summary>
        public uint PedalCustomizeCenter
        {
            get { return this.getUintValue(@"/Element/PedalCustomize/Center/@select"); }

            set { this.setValue(@"/Element/PedalCustomize/Center/@select", value.ToString()); }
        }

        public string PedalCustomCenterSpeedControl
        {
            get { return this.getValue(@"/Element/PedalCustomize/Center/@speedControl"); }

            set { this.setValue(@"/Element/PedalCustomize/Center/@speedControl", value); }
        }

        public string PedalCustomCenterNoiseCancel
        {
            get { return this.getValue(@"/Element/PedalCustomize/Center/@noiseCancel"); }

            set { this.setValue(@"/Element/PedalCustomize/Center/@noiseCancel", value); }
        }

        /// <summary>
        /// The Top pedal: its function (select), written as decimal text, and its speed control
        /// and noise cancel texts, kept as given.
        /// </summary>
        public uint PedalCustomizeTop
        {
            get { return this.getUintValue(@"/Element/PedalCustomize/Top/@select"); }

            set { this.setValue(@"/Element/PedalCustomize/Top/@select", value.ToString()); }
        }

        public string PedalCustomTopSpeedControl
        {
            get { return this.getValue(@"/Element/PedalCustomize/Top/@speedControl"); }

            set { this.setValue(@"/Element/PedalCustomize/Top/@speedControl", value); }
        }

        public string PedalCustomTopNoiseCancel
        {
            get { return this.getValue(@"/Element/PedalCustomize/Top/@noiseCancel"); }

            set { this.setValue(@"/Element/PedalCustomize/Top/@noiseCancel", value); }
        }
    }
}
