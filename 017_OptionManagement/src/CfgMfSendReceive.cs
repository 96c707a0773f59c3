/*
 * Exposes the send-interval, receive-interval and management-file settings under the /SendReceive
 * root of an XmlDocument as typed properties. Each getter reads the text at a fixed XPath through
 * the base class's getValue or getUintValue, and each setter writes back through setValue, turning
 * uint values into decimal strings. No copy of the settings is kept, so every read goes to the
 * current document and every write lands in it directly. Each of the three sections has its own
 * group and fixed attributes next to its value elements.
 */
#region Using Directives

using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Class object of Send/Receive
    /// </summary>
    public class CfgMfSendReceive : CfgElementBase
    {
        #region Constants
        private const string strSendIntervalGroupXPath = "/SendReceive/SendInterval/@group";					// XPath for Group
        private const string strSendIntervalUserXPath = "/SendReceive/SendInterval/@fixed";						// XPath for User
        private const string strSendIntervalAutomaticallySendXPath = "/SendReceive/SendInterval/AutomaticallySend";		// XPath for Automatically Send
        private const string strSendIntervalSendFunctionXPath = "/SendReceive/SendInterval/SendFunction";				// XPath for Send Function
        private const string strSendIntervalIntervalXPath = "/SendReceive/SendInterval/Interval";				// XPath for Interval
        private const string strReceiveIntervalGroupXPath = "/SendReceive/ReceiveInterval/@group";						// XPath for Group
        private const string strReceiveIntervalUserXPath = "/SendReceive/ReceiveInterval/@fixed";							// XPath for User
        private const string strReceiveIntervalAutomaticallyReceiveXPath = "/SendReceive/ReceiveInterval/AutomaticallyReceive";	// XPath for Automatically Receive
        private const string strReceiveIntervalIntervalXPath = "/SendReceive/ReceiveInterval/Interval";						// XPath for Interval
        /// <summary>
        /// The transmission-format constants point at the ManagementFile element, so the
        /// TransmissionFormat properties read and write that element and not one with a matching
        /// name.
        /// </summary>
        private const string strTransmissionFormatGroupXPath = "/SendReceive/ManagementFile/@group";							// XPath for Group
        private const string strTransmissionFormatUserXPath = "/SendReceive/ManagementFile/@fixed";							// XPath for User
        private const string strTransmissionFormatValueXPath = "/SendReceive/ManagementFile/Value";						// XPath for Transmission Format
        #endregion

        #region Properties
        /// <summary>
        /// Send interval setting group's name
        /// </summary>
        public string strSendIntervalGroup
        {
            get
            {
                return getValue(strSendIntervalGroupXPath);
            }
            set
            {
                setValue(strSendIntervalGroupXPath, value);
            }
        }

        /// <summary>
        /// Send interval setting user's name
        /// </summary>
        public string strSendIntervalUser
        {
            get
            {
                return getValue(strSendIntervalUserXPath);
            }
            set
            {
                // The user name is stored in the fixed attribute, not in an attribute called user.
                setValue(strSendIntervalUserXPath, value);
            }
        }

        /// <summary>
        /// Automatically send
        /// </summary>
        public uint uiSendIntervalAutomaticallySend
        {
            get
            {
                uint	uiRtn;
                // Parses the text itself instead of calling getUintValue: empty, negative,
                // non-numeric or too-large text such as "-1" or "abc" fails TryParse and yields
                // 2147483647 (int.MaxValue), while "1" yields 1.
                if (!uint.TryParse(getValue(strSendIntervalAutomaticallySendXPath), out uiRtn))
                    uiRtn = 2147483647u;
                    
                return uiRtn;
            }
            set
            {
                // Writes the decimal form, e.g. 1 becomes "1"; no range check is made, so any uint
                // is stored as given.
                setValue(strSendIntervalAutomaticallySendXPath, value.ToString());
            }
        }

        /// <summary>
        /// Send function
        /// </summary>
        public uint uiSendIntervalSendFunction
        {
            get
            {
                // The other numeric getters in this class leave parsing to the base class's
                // getUintValue, so their result for missing or unparsable text need not match the
                // 2147483647 fallback above.
                return getUintValue(strSendIntervalSendFunctionXPath);
            }
            set
            {
                setValue(strSendIntervalSendFunctionXPath, value.ToString());
            }
        }

        /// <summary>
        /// Send interval
        /// </summary>
        public uint uiSendIntervalInterval
        {
            get
            {
                // Send and receive intervals use separate XPaths, so changing one never touches
                // the other.
                return getUintValue(strSendIntervalIntervalXPath);
            }
            set
            {
                setValue(strSendIntervalIntervalXPath, value.ToString());
            }
        }

        /// <summary>
        /// Receive interval setting group's name
        /// </summary>
        public string strReceiveIntervalGroup
        {
            get
            {
                return getValue(strReceiveIntervalGroupXPath);
            }
            set
            {
                setValue(strReceiveIntervalGroupXPath, value);
            }
        }

        /// <summary>
        /// Receive interval setting user's name
        /// </summary>
        public string strReceiveIntervalUser
        {
            get
            {
                return getValue(strReceiveIntervalUserXPath);
            }
            set
            {
                setValue(strReceiveIntervalUserXPath, value);
            }
        }

        /// <summary>
        /// Automatically receive
        /// </summary>
        public uint uiReceiveIntervalAutomaticallyReceive
        {
            get
            {
                // Reads the AutomaticallyReceive child of ReceiveInterval; unlike its send-side
                // counterpart it has no local parse fallback.
                return getUintValue(strReceiveIntervalAutomaticallyReceiveXPath);
            }
            set
            {
                setValue(strReceiveIntervalAutomaticallyReceiveXPath, value.ToString());
            }
        }

        /// <summary>
        /// Receive interval
        /// </summary>
        public uint uiReceiveIntervalInterval
        {
            get
            {
                return getUintValue(strReceiveIntervalIntervalXPath);
            }
            set
            {
                setValue(strReceiveIntervalIntervalXPath, value.ToString());
            }
        }

        /// <summary>
        /// Transmission format setting group's name
        /// </summary>
        public string strTransmissionFormatGroup
        {
            get
            {
                return getValue(strTransmissionFormatGroupXPath);
            }
            set
            {
                setValue(strTransmissionFormatGroupXPath, value);
            }
        }

        /// <summary>
        /// Transmission format setting user's name
        /// </summary>
        public string strTransmissionFormatUser
        {
            get
            {
                return getValue(strTransmissionFormatUserXPath);
            }
            set
            {
                setValue(strTransmissionFormatUserXPath, value);
            }
        }

        /// <summary>
        /// Transmission format
        /// </summary>
        public uint uiTransmissionFormatValue
        {
            get
            {
                // Value is a child element of ManagementFile and is stored as a decimal string
                // like the other numeric settings.
                return getUintValue(strTransmissionFormatValueXPath);
            }
            set
            {
                setValue(strTransmissionFormatValueXPath, value.ToString());
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">XmlDocument object</param>
        public CfgMfSendReceive(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion

    }
}
