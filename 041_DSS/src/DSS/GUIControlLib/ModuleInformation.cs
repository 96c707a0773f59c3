using System;
using System.Xml;

namespace DSS.GUIControlLib
{
    class ModuleInformation : XMLDataReader
    {
        /// <summary>
        /// XPath of module name attribute
        /// </summary>
        const string cMODULE_NAME = "module/@name";
        /// <summary>
        /// XPath of module version attribute
        /// </summary>
        const string cMODULE_VERSION = "module/@version";
        /// <summary>
        /// XPath of module type attribute
        /// </summary>
        const string cMODULE_TYPE = "module/@type";
        /// <summary>
        /// XPath of module public user attribute
        /// </summary>
        const string cMODULE_PUBUSER = "module/@pubuser";
        /// <summary>
        /// XPath of module register time node
        /// </summary>
        const string cREGTIME = "module/regtime";
        /// <summary>
        /// XPath of module description node
        /// </summary>
        const string cDESCRIPTION = "module/description";
        /// <summary>
        /// XPath of module file name node
        /// </summary>
        const string cFILENAME = "module/filename";
        /// <summary>
        /// XPath of module extend name node
        /// </summary>
        const string cEXTNAME = "module/extname";

        /// <summary>
        /// Return module name attribute
        /// </summary>
        public string ModuleName
        {
            get { return getValue(cMODULE_NAME); }
        }

        /// <summary>
        /// Return module version attribute
        /// </summary>
        public int ModuleVersion
        {
            get
            {
                // The version is packed as major*10000 + minor*100 + patch, e.g. "1.2.3" gives
                // 10203 and "2.5" gives 20500.
                int ver = 0;
                string versionString = getValue(cMODULE_VERSION);
                System.Collections.ArrayList ary = new System.Collections.ArrayList(versionString.Split('.'));
                // Missing parts are padded with "0" so a one- or two-part version still fills all
                // three places.
                while (ary.Count < 3)
                {
                    ary.Add("0");
                }
                int[] digit = new int[] { 10000, 100, 1 };
                for (int i = 0; i < 3; i++)
                {
                    // A part that is not a number makes Convert.ToInt32 throw. A minor or patch
                    // part of 100 or more spills into the next place, so versions compare as
                    // numbers only while each part stays below 100.
                    ver += Convert.ToInt32(ary[i]) * digit[i];
                }
                return ver;
            }
        }

        /// <summary>
        /// Return module version attribute
        /// </summary>
        public string ModuleVersionString
        {
            get { return getValue(cMODULE_VERSION); }
        }

        /// <summary>
        /// Return module type attribute
        /// </summary>
        public string ModuleType
        {
            get { return getValue(cMODULE_TYPE); }
        }

        /// <summary>
        /// Return module public user attribute
        /// </summary>
        public string ModulePublicUser
        {
            get { return getValue(cMODULE_PUBUSER); }
        }

        /// <summary>
        /// Return module register time node value
        /// </summary>
        public DateTime ModuleRegisterTime
        {
            get
            {
                // The register time must match "yyyyMMddTHHmmss" exactly, e.g. "20240105T083000",
                // or ParseExact throws FormatException. A null format provider means the current
                // culture is used.
                return DateTime.ParseExact(getValue(cREGTIME), "yyyyMMddTHHmmss", null);
            }
        }

        /// <summary>
        /// Return module description node value
        /// </summary>
        public string Description
        {
            get
            {
                return getValue(cDESCRIPTION);
            }
        }

        /// <summary>
        /// Return module file name node value
        /// </summary>
        public string FileName
        {
            get
            {
                return getValue(cFILENAME);
            }
        }

        /// <summary>
        /// Return module extend name node value
        /// </summary>
        public string ExtendName
        {
            get
            {
                return getValue(cEXTNAME);
            }
        }

        /// <summary>
        /// Construct a module information object with given information
        /// </summary>
        /// <param name="xmlDoc">Module information xml data</param>
        public ModuleInformation(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
