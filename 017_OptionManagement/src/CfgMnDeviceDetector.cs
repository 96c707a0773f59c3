/*
 * Maps the auto-start section under /DeviceDetector to properties: a numeric auto-start flag, its
 * group and fixed attributes, and a list of applications. Scalar properties pass straight through
 * the base class's getValue, getUintValue and setValue. The application list is rebuilt from the
 * Application elements on each read, and on each write the ApplicationList element is emptied,
 * refilled from the given list and handed back through setXmlNode. One ArrayList field backs both
 * directions.
 */
#region Using Directives

using System.Collections;
using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Class object of DeviceDetector
    /// </summary>
    public class CfgMnDeviceDetector : CfgElementBase
    {
        #region Constants
        private const string strAutoStartXPath = "/DeviceDetector/AutoStart/ApplicationAutoStart";	    // XPath for AutoStart
        private const string strAutoStartGroupXPath = "/DeviceDetector/AutoStart/@group";            // XPath for AutoStart group
        private const string strAutoStartUserXPath = "/DeviceDetector/AutoStart/@fixed";             // XPath for AutoStart user
        /// <summary>
        /// Selects every Application child of ApplicationList; the getter walks these, while the
        /// setter works on the parent path below.
        /// </summary>
        private const string strAppliXPath = "/DeviceDetector/AutoStart/ApplicationList/Application";// strng XPath for Application list
        private const string strAppliListXPath = "/DeviceDetector/AutoStart/ApplicationList";       // strng XPath for AutoStart/ApplicationList
        private const string strTagApplication = "Application";
        private const string strTagName = "Name";
        private const string strTagOrder = "Order";
        #endregion

        #region Private Members
        /// <summary>
        /// Holds the list last returned by the getter or passed to the setter; it is reused, not
        /// replaced, on each read.
        /// </summary>
        private ArrayList _cntAppilcation = new ArrayList();
        #endregion


        #region Properties
        /// <summary>
        /// Automatically start
        /// </summary>
        public uint uiAutoStart
        {
            get
            {
                return getUintValue(strAutoStartXPath);
            }
            set
            {
                setValue(strAutoStartXPath, value.ToString());
            }
        }

        /// <summary>
        /// Automatically start setting group's name
        /// </summary>
        public string strAutoStartGroup
        {
            get
            {
                return getValue(strAutoStartGroupXPath);
            }
            set
            {
                setValue(strAutoStartGroupXPath, value);
            }
        }

        /// <summary>
        /// Automatically start setting user's name
        /// </summary>
        public string strAutoStartUser
        {
            get
            {
                return getValue(strAutoStartUserXPath);
            }
            set
            {
                setValue(strAutoStartUserXPath, value);
            }
        }

        /// <summary>
        /// Application
        /// </summary>
        public ArrayList cntAppilcation
        {
            get
            {
                // Clearing first makes the result match the document; without it each read would
                // append duplicates of the entries already loaded.
                _cntAppilcation.Clear();
                foreach (XmlNode xnInfo in getXmlNodes(strAppliXPath))
                {
                    CfgMnApplication cntInfo = new CfgMnApplication();
                    foreach (XmlNode xnInfoChild in xnInfo.ChildNodes)
                    {
                        // Only a child named exactly Name (case-sensitive) fills uiName; every
                        // other child node, Order included, is treated as the order value.
                        if (string.Compare(xnInfoChild.Name, strTagName) == 0)
                        {
                            uint uiTmpName = 0;
                            if (!uint.TryParse(xnInfoChild.InnerText, out uiTmpName))
                            {
                                // Empty or non-uint text, e.g. "abc", gives 2147483647
                                // (int.MaxValue); "3" gives 3. An Application with no Name child
                                // keeps uiName at 0.
                                cntInfo.uiName = 2147483647u;
                            }
                            else
                            {
                                cntInfo.uiName = uiTmpName;
                            }
                        }
                        else
                        {
                            uint uiTmpOrder = 0;
                            if (!uint.TryParse(xnInfoChild.InnerText, out uiTmpOrder))
                            {
                                cntInfo.uiOrder = 2147483647u;
                            }
                            else
                            {
                                cntInfo.uiOrder = uiTmpOrder;
                            }
                        }
                    }
                    _cntAppilcation.Add(cntInfo);
                }
                return _cntAppilcation;
            }
            set
            {
                // The caller's list becomes the backing field, so a later read clears and refills
                // that same instance.
                _cntAppilcation = value;

                XmlElement xeApplication, xeName, xeOrder;
                XmlNode xnApplicationList = getXmlNode(strAppliListXPath);
                // New elements are created from the list node's own document, which AppendChild
                // requires.
                XmlDocument xmlDoc = xnApplicationList.OwnerDocument;

                //Remove the all subnodes
                removeChild(ref xnApplicationList);

                // Each entry must be a CfgMnApplication or the foreach cast throws; entries are
                // written in list order, e.g. uiName 5 and uiOrder 2 give
                // <Application><Name>5</Name><Order>2</Order></Application>.
                foreach (CfgMnApplication cntAppilcation in _cntAppilcation)
                {
                    xeApplication = xmlDoc.CreateElement(strTagApplication);
                    xnApplicationList.AppendChild(xeApplication);

                    xeName = xmlDoc.CreateElement(strTagName);
                    xeName.InnerText = cntAppilcation.uiName.ToString();
                    xeApplication.AppendChild(xeName);

                    xeOrder = xmlDoc.CreateElement(strTagOrder);
                    xeOrder.InnerText = cntAppilcation.uiOrder.ToString();
                    xeApplication.AppendChild(xeOrder);
                }
                setXmlNode(strAppliListXPath, xnApplicationList);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">XmlDocument object</param>
        public CfgMnDeviceDetector(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        #endregion
    }
}
