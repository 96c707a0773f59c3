/*
 * Reads a package XML document, exposes the package's name and base URL attributes, and turns each
 * module element under it into a ModuleInformation object.
 */
using System.Xml;

namespace DSS.GUIControlLib
{
    public class SoftwareUpdateInformation : XMLDataReader
    {
        /// <summary>
        /// XPath of package name attribute
        /// </summary>
        const string cPACKAGE_NAME = "package/@name";
        /// <summary>
        /// XPath of package base url attribute
        /// </summary>
        const string cPACKAGE_URL = "package/@base_url";
        /// <summary>
        /// XPath of module node
        /// </summary>
        const string cMODULE = "package/module";

        System.Collections.ArrayList _arrModuleList;

        public string PackageName
        {
            get { return getValue(cPACKAGE_NAME); }
        }

        public string PackageBaseURL
        {
            get { return getValue(cPACKAGE_URL); }
        }

        public System.Collections.ArrayList ModuleList
        {
            get
            {
                // The same list is cleared and refilled on every read, so a list returned by an
                // earlier read is rebuilt too.
                _arrModuleList.Clear();

                XmlNodeList xnl = getXmlNodes(cMODULE);

                foreach (XmlNode n in xnl)
                {
                    XmlDocument tmp = new XmlDocument();
                    // Copying the module into its own document makes it the root, so
                    // ModuleInformation's paths that start at "module/" match it.
                    tmp.LoadXml(n.OuterXml);
                    ModuleInformation info = new ModuleInformation(tmp);
                    _arrModuleList.Add(info);
                }

                return _arrModuleList;
            }
        }

        public SoftwareUpdateInformation(XmlDocument xml)
            : base(xml)
        {
            // Created once here so that ModuleList can clear and reuse it on every read.
            _arrModuleList = new System.Collections.ArrayList();
        }
    }
}
