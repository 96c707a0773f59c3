using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

using OptionManagement;

namespace OptionManagement
{
    /// <summary>
    /// Reads and writes DownloadEx.xml, which holds the Download settings for the Author and
    /// Transcription workflows. It lives under common application data for the all-user management
    /// types and under the user's roaming data otherwise.
    /// </summary>
    class DownloadExSettingsHandler
    {
        /// <summary>
        /// Written when the file is missing and creation is allowed. Both workflow sections start
        /// with DownloadViaWCS set to 99.
        /// </summary>
        const string defaultSettingsXML = @"<?xml version=""1.0"" encoding=""UTF-8""?><Profile version=""7.3.2.0""><AuthorInformation><Workflow><Download><AutoDownloadOption><DownloadViaWCS>99</DownloadViaWCS></AutoDownloadOption></Download></Workflow></AuthorInformation><TranscriptionInformation><Workflow><Download><AutoDownloadOption><DownloadViaWCS>99</DownloadViaWCS></AutoDownloadOption></Download></Workflow></TranscriptionInformation></Profile>";
        private bool createFile;
        private SystemManagementType managementType;
        private uint modelType;

        private const string applicationPath = @"\Minoza\ODMSR8\DMTM\";
        private const string profileExName = @"DownloadEx.xml";
        const string strWfDownloadXPath = "/Profile/{0}/Workflow/Download";
        const string strDm = "AuthorInformation";
        const string strTm = "TranscriptionInformation";

        XmlDocument xmlExAll;

        internal DownloadExSettingsHandler(SystemManagementType managementType, uint modelType, bool create)
        {
            this.managementType = managementType;
            this.modelType = modelType;
            this.createFile = create;
            
            // This must run before LoadAll so that a newly created template can be loaded. If the
            // file is missing and creation is not allowed, xmlExAll stays null and every get and
            // set returns false.
            PrepareSettingsFile();
            //If profile already exist, then load that. OR create new one. 
            if (LoadAll(out this.xmlExAll) == false)
            {
                this.xmlExAll = null;
            }
        }

        /// <summary>
        /// Return optionSettings for Selected mode {Author or transcription} mode
        /// 
        /// Workflow
        //  <Workflow>
        //  .........
        //      <Download>
        //        <AutoDownloadOption>
        //          <DownloadViaWCS>99</DownloadViaWCS>
        //        </AutoDownloadOption>
        //      </Download>
        //  <Workflow>
        /// </summary>
        /// <param name="xmlDoc">Download value of selected mode {Author, Transcription}</param>
        /// <returns></returns>
        internal bool GetTargetOption(out XmlDocument xmlDoc)
        {
            if (null == this.xmlExAll)
            {
                xmlDoc = null;
                return false;
            }

            try
            {
                StringBuilder sbXPath = new StringBuilder();
                //Select node based on selected mode.
                sbXPath.AppendFormat(strWfDownloadXPath, (this.modelType == 1) ? strDm : strTm);
                XmlNode targetNode = this.xmlExAll.SelectSingleNode(sbXPath.ToString());

                xmlDoc = new XmlDocument();
                // If the section is absent, targetNode is null and the exception is caught, so
                // false is returned.
                xmlDoc.LoadXml(targetNode.OuterXml);
            }
            catch
            {
                xmlDoc = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set optionSettings for Selected mode {Author or transcription} mode and save them
        /// 
        /// Workflow
        //  <Workflow>
        //  .........
        //      <Download>
        //        <AutoDownloadOption>
        //          <DownloadViaWCS>99</DownloadViaWCS>
        //        </AutoDownloadOption>
        //      </Download>
        //  <Workflow>
        /// </summary>
        /// <param name="xmlDoc">Download value of selected mode {Author, Transcription}</param>
        /// <returns></returns>
        internal bool SetTargetOption(XmlDocument xmlDoc)
        {
            if (null == this.xmlExAll)
            {
                xmlDoc = null;
                return false;
            }

            try
            {
                StringBuilder sbXPath = new StringBuilder();
                //Select node based on selected mode for replace
                sbXPath.AppendFormat(strWfDownloadXPath, (this.modelType == 1) ? strDm : strTm);

                //Create a Download node and fill it with the inner value of the given document
                //---------------------------------
                XmlElement parentNode = this.xmlExAll.CreateElement("Download");
                // Only the inner XML of the caller's first child is kept. The element is always
                // renamed Download, whatever its original name.
                parentNode.InnerXml = xmlDoc.FirstChild.InnerXml;
                //---------------------------------

                XmlNode oldNode = this.xmlExAll.SelectSingleNode(sbXPath.ToString());
                oldNode.ParentNode.ReplaceChild(parentNode, oldNode);

                //Save complete file.
                if (SaveAll(ref this.xmlExAll) == false)
                {
                    return false;
                }
            }
            catch
            {
                xmlDoc = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Load all xml data from installed folder
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        private bool LoadAll(out XmlDocument xmlDoc)
        {
            xmlDoc = new XmlDocument();
            String TargetPath = TargetFile();
            try
            {
                using (FileStream stXml = new FileStream(TargetPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    stXml.Position = 0;
                    xmlDoc.Load(stXml);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// save all values sent by caller
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        private bool SaveAll(ref XmlDocument xmlDoc)
        {
            //Use fileSHare.none to allow exclusive mode.
            String TargetPath = TargetFile();
            try
            {
                // FileMode.Create truncates the existing file before saving, and FileShare.None
                // keeps other readers out until the write has finished.
                using (FileStream stXml = new FileStream(TargetPath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    xmlDoc.Save(stXml);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This function confirms profile file exist. If missing and creation is allowed, write the default template xml
        /// </summary>
        /// <returns></returns>
        private bool PrepareSettingsFile()
        {
            try
            {
                String TargetPath = TargetFile();
                if (File.Exists(TargetPath) == false)
                {
                    if (this.createFile == true)
                    {
                        using (StreamWriter xw = new StreamWriter(TargetPath, false, System.Text.Encoding.UTF8))
                        {
                            xw.Write(defaultSettingsXML);
                        };
                    }
                    else
                        return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Find target path based on logged in mode, whether its standalone or workgroup environment.
        /// </summary>
        /// <returns></returns>
        private String TargetFile()
        {
            // Creates the folder as a side effect, so even a load attempt can create directories.
            StringBuilder sbFileLocation = new StringBuilder();

            //Allusers = existing installation pattern , Taking AllUsers As workgroup in below case, as standalone does not exist in DSS. 
            if (this.managementType == SystemManagementType.StandaloneSystemAllUser ||
                this.managementType == SystemManagementType.WorkgroupSystemAllUser)
            {
                sbFileLocation.Append(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                sbFileLocation.Append(applicationPath);
            }
            else
            {
                sbFileLocation.Append(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                sbFileLocation.Append(applicationPath);
            }

            if (Directory.Exists(sbFileLocation.ToString()) == false)
            {
                Directory.CreateDirectory(sbFileLocation.ToString());
            }
            sbFileLocation.Append(profileExName);

            return sbFileLocation.ToString();
        }
    }//end for class
}
