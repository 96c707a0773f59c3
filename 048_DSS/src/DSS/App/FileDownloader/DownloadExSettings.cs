/*
 * Keeps one XML settings document in the user's roaming application-data folder and exposes its
 * DownloadViaWCS option as text. The constructor first makes sure the file exists, writing a
 * built-in default only when asked to, and then loads it into memory. Every later read, write and
 * Save works on that in-memory document. If the file is missing and creation was not asked for, or
 * it cannot be loaded, the document stays null. In that case the getter returns an empty string,
 * the setter does nothing and Save returns false.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace DSS.App.FileDownloader
{
    internal class DownloadExSettings
    {
        /// <summary>
        /// Written when the file is absent and creation is allowed; it already holds the
        /// DownloadViaWCS node with value 0, so a newly created file satisfies the XPath the
        /// property uses.
        /// </summary>
        private const string defaultSettingsXML =
                            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                            "<ConfigurationInfo><ConfigurationFileInfo>" +
                            "<ApplicationName>DORVETRO R7 File Downloader</ApplicationName>" +
                            "<FileVersion>1.3</FileVersion>" +
                            "</ConfigurationFileInfo><OptionSetting>" +
                            "<DownloadViaWCS>0</DownloadViaWCS>" +
                            "</OptionSetting></ConfigurationInfo>";

        /// <summary>
        /// Set once in the constructor; decides whether PrepareSettingsFile may create a missing
        /// file.
        /// </summary>
        private bool createFile;
        private const string subFolderPath = @"Minoza\FileDownloader";
        private const string profileExName = "DownloadEx.xml";

        /// <summary>
        /// Null when the file could not be prepared or loaded; every member checks for that before
        /// using it.
        /// </summary>
        private XmlDocument xmlExAll;

        protected const string DownloadViaWCSXPath = @"/ConfigurationInfo/OptionSetting/DownloadViaWCS";

        internal DownloadExSettings(bool create)
        {
            createFile = create;

            // Order matters: the file must exist before LoadAll opens it, and a false result here
            // skips loading, leaving xmlExAll null.
            if (PrepareSettingsFile())
            {
                if (!LoadAll(out xmlExAll))
                {
                    // LoadAll has already assigned an empty document through the out parameter, so
                    // resetting to null is what marks the settings as unavailable.
                    xmlExAll = null;
                }
            }
        }

        /// <summary>
        /// Returns true only when the whole file parsed; any I/O or XML exception is swallowed and
        /// reported as false.
        /// </summary>
        private bool LoadAll(out XmlDocument xmlDoc)
        {
            xmlDoc = new XmlDocument();
            string filePath = TargetFile();
            try
            {
                // FileShare.Read lets other readers open the file at the same time while writers
                // are kept out during parsing.
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    fileStream.Position = 0;
                    xmlDoc.Load(fileStream);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Setter changes live only in memory until this writes the whole document back over the
        /// file.
        /// </summary>
        public bool Save()
        {
            if (this.xmlExAll == null)
            {
                return false;
            }
            else
            {
                string filePath = TargetFile();
                try
                {
                    // FileMode.Create truncates an existing file, and FileShare.None keeps every
                    // other opener out while it is written.
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                    {
                        xmlExAll.Save(fileStream);
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// True when the file already existed or was just written from the default; false when it
        /// is missing and creation is off, or when any exception occurs.
        /// </summary>
        private bool PrepareSettingsFile()
        {
            try
            {
                string filePath = TargetFile();
                if (!File.Exists(filePath))
                {
                    if (this.createFile)
                    {
                        using (StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.UTF8))
                        {
                            streamWriter.Write(defaultSettingsXML);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Also creates the parent folder on every call; a failure there is only logged and the
        /// path is still returned, so the later open fails and its caller reports false.
        /// </summary>
        private string TargetFile()
        {
            string profileFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), subFolderPath, profileExName);

            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(Path.GetDirectoryName(profileFilePath));
                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }
            }
            catch (Exception e)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "DirectoryInfo.Create() Error", e);
            }
            return profileFilePath;
        }

        #region // setting properties
        public string DownloadViaWCSText
        {
            get
            {
                if (xmlExAll != null)
                {
                    XmlNode xmlNode = xmlExAll.SelectSingleNode(DownloadViaWCSXPath);
                    if (xmlNode == null)
                    {
                        // A missing node is logged and read as empty, whereas the setter throws
                        // for the same case.
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "XmlNode[{0}] is null", DownloadViaWCSXPath);
                        return string.Empty;
                    }
                    return xmlNode.InnerText;
                }
                return string.Empty;
            }
            set
            {
                // With no loaded document the assignment is silently ignored.
                if (xmlExAll != null)
                {
                    XmlNode xmlNode = xmlExAll.SelectSingleNode(DownloadViaWCSXPath);
                    if (xmlNode == null)
                    {
                        // Unlike the getter, a missing node here raises ApplicationException to
                        // the caller.
                        throw new ApplicationException("SelectSingleNode is null. XPath = /ConfigurationInfo/OptionSetting/DownloadViaWCS");
                    }
                    xmlNode.InnerText = value;
                }
            }
        }
        #endregion
    }
}
