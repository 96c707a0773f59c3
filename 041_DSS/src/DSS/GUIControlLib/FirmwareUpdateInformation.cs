using System.Xml;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Wraps a firmware update document and turns each package node into a DeviceInformation built
    /// from its own copy of that node.
    /// </summary>
    public class FirmwareUpdateInformation : XMLDataReader
    {
        /// <summary>
        /// XPath of package node, section of firmware update
        /// </summary>
        const string cPACKAGE = "firmware_update/package";
        /// <summary>
        /// XPath of package name attribute
        /// </summary>
        const string cPACKAGE_NAME = "firmware_update/package/@name";
        /// <summary>
        /// XPath of package base url attribute
        /// </summary>
        const string cPACKAGE_URL = "software_update/package/@base_url";
        /// <summary>
        /// XPath of module node
        /// </summary>
        const string cMODULE = "software_update/package/module";

        System.Collections.ArrayList _arrModuleList;

        public System.Collections.ArrayList DeviceList
        {
            get
            {
                // The same list is cleared and refilled on every read, so a list returned earlier
                // changes when this property is read again.
                _arrModuleList.Clear();

                XmlNodeList xnl = getXmlNodes(cPACKAGE);

                foreach (XmlNode n in xnl)
                {
                    // Each package node is loaded into a fresh document so the device reader's
                    // XPaths resolve against that node alone.
                    XmlDocument tmp = new XmlDocument();
                    tmp.LoadXml(n.OuterXml);
                    DeviceInformation info = new DeviceInformation(tmp);
                    _arrModuleList.Add(info);
                }

                return _arrModuleList;
            }
        }

        public FirmwareUpdateInformation(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
            _arrModuleList = new System.Collections.ArrayList();
        }
    }
}
