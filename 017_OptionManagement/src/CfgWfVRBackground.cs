/*
 * Exposes six settings of the Background section as properties, each bound to a fixed XPath and
 * read or written through the base class's getValue, getUintValue and setValue helpers.
 */
namespace OptionManagement
{
    public class CfgWfVRBackground : CfgElementBase
    {
        // Methods
        public CfgWfVRBackground(System.Xml.XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
        /// <summary>
        /// The group and fixed settings are attributes of the Queuing and Others elements, while
        /// StartRecognitionQueue and EnableNoiseCancellation are child elements whose text holds a
        /// number.
        /// </summary>
        private const string strQueingGroupXPath = "/Background/Queuing/@group";
        private const string strQueingUserXPath = "/Background/Queuing/@fixed";
        private const string strStartRecogQueXPath = "/Background/Queuing/StartRecognitionQueue";
        private const string strOtherGroupXPath = "/Background/Others/@group";
        private const string strOtherUserXPath = "/Background/Others/@fixed";
        private const string strEnableNoiceCancelXPath = "/Background/Others/EnableNoiseCancellation";
    
        // Properties
        public string strQueingGroup
        {
            get
            {
                return this.getValue(strQueingGroupXPath);
            }
            set
            {
                this.setValue(strQueingGroupXPath, value);
            }
        }

        public string strQueingUser
        {
            get
            {
                return this.getValue(strQueingUserXPath);
            }
            set
            {
                this.setValue(strQueingUserXPath, value);
            }
        }

        public uint uiStartRecogQue
        {
            get
            {
                return this.getUintValue(strStartRecogQueXPath);
            }
            set
            {
                // Numeric settings are stored as decimal text, so 1 is written as "1", and they
                // are read back through getUintValue.
                this.setValue(strStartRecogQueXPath, value.ToString());
            }
        }

        public string strOtherGroup
        {
            get
            {
                return this.getValue(strOtherGroupXPath);
            }
            set
            {
                this.setValue(strOtherGroupXPath, value);
            }
        }

        public string strOtherUser
        {
            get
            {
                return this.getValue(strOtherUserXPath);
            }
            set
            {
                this.setValue(strOtherUserXPath, value);
            }
        }

        public uint uiEnableNoiceCancel
        {
            get
            {
                return this.getUintValue(strEnableNoiceCancelXPath);
            }
            set
            {
                this.setValue(strEnableNoiceCancelXPath, value.ToString());
            }
        }
    }

}
