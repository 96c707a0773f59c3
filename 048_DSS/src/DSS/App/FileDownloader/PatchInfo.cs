using System;
using System.Xml;
using System.IO;
using System.Reflection;

namespace DSS.App.FileDownloader
{
    /// <summary>Class for acquiring patch information</summary>
    public class PatchInfo
    {
        /// <summary>The path to the subfolder where the patch information is stored</summary>
        private const string SubFolderPath = @"Minoza\Patch\FileDownloader";

        /// <summary>The subfolder name where the patch information is stored</summary>
        private const string SubFolderName = @"Official";

        /// <summary>The name of the file where the patch information for installation is stored</summary>
        private const string FileName = "PatchInfo.xml";

        /// <summary>The prefix of the patch name</summary>
        private const string PatchPrefix = "Patch";

        /// <summary>The XPath to the node to which the patch information is entered</summary>
        private const string PatchInfoXPath = "/DSSPatch/PatchInfo";

        /// <summary>The XPath to the patch name</summary>
        private const string DispInfoXPath = "DispInfo";

        /// <summary>The XPath to the patch number</summary>
        private const string RevisionXPath = "Revision";

        /// <summary>
        /// Gets the character string equivalent to the patch information
        /// </summary>
        /// <returns>Character string equivalent to the patch information</returns>
        public static string GetPatchInformationString()
        {
            string moduleVersion = RegistryAccesser.GetModuleVersion();
            // Without a module version in the registry there is no patch folder to look in, so no
            // patch text is added.
            if (string.IsNullOrEmpty(moduleVersion))
            {
                return string.Empty;
            }

            string patchRootFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Patches are looked up under <common application data>\SubFolderPath\<module
            // version>\Official, one subfolder per patch, each holding PatchInfo.xml.
            string patchFolder = Path.Combine(patchRootFolder, SubFolderPath);
            patchFolder = Path.Combine(patchFolder, moduleVersion);
            patchFolder = Path.Combine(patchFolder, SubFolderName);
            if (!Directory.Exists(patchFolder))
            {
                return string.Empty;
            }

            // Subfolders are not sorted here, so patch names appear in the order the file system
            // returns them.
            string[] patchFolders = Directory.GetDirectories(patchFolder);
            string moduleVersionWithPatchInformation = string.Empty;
            bool isFirstItem = true;
            foreach (string folderPath in patchFolders)
            {
                string path = Path.Combine(folderPath, FileName);
                if (!File.Exists(path))
                {
                    // A subfolder without PatchInfo.xml is skipped without logging.
                    continue;
                }

                try
                {
                    XmlDocument document = new XmlDocument();
                    // No external resources, such as a referenced DTD, are fetched while loading.
                    document.XmlResolver = null;
                    document.Load(path);

                    XmlNode patchInfoNode = document.SelectSingleNode(PatchInfoXPath);
                    // A document without /DSSPatch/PatchInfo makes this line throw. The catch
                    // below logs it and moves on to the next folder.
                    XmlNode dispInfoNode = patchInfoNode.SelectSingleNode(DispInfoXPath);
                    // A missing DispInfo element skips the patch entirely; only an empty DispInfo
                    // falls back to Revision.
                    if (dispInfoNode == null)
                    {
                        continue;
                    }
                    string patchName = dispInfoNode.InnerText;
                    if (string.IsNullOrEmpty(patchName))
                    {
                        XmlNode revisionNode = patchInfoNode.SelectSingleNode(RevisionXPath);
                        if (revisionNode == null)
                        {
                            continue;
                        }
                        string revision = revisionNode.InnerText;
                        if (string.IsNullOrEmpty(revision))
                        {
                            continue;
                        }

                        int tmp;
                        // Numeric revisions are zero-padded to four digits: "12" gives "Patch0012"
                        // and "12345" gives "Patch12345". Other text is appended unchanged, e.g.
                        // "SP2" gives "PatchSP2".
                        if(int.TryParse(revision, out tmp))
                        {
                            // If it can be numbered, it will shift to four-digit numbering.
                            patchName = PatchPrefix + tmp.ToString("D4");
                        }
                        else
                        {
                            patchName = PatchPrefix + revision;
                        }
                    }

                    // Items are joined as e.g. "(Patch0012, PatchSP2)".
                    if (isFirstItem)
                    {
                        moduleVersionWithPatchInformation = "(";
                        isFirstItem = false;
                    }
                    else
                    {
                        moduleVersionWithPatchInformation += ", ";
                    }
                    moduleVersionWithPatchInformation += patchName;
                }
                catch (Exception ex)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                    continue;
                }
            }

            // The closing parenthesis is added only if at least one patch was found; otherwise the
            // result stays empty.
            if (!isFirstItem && moduleVersionWithPatchInformation.Length > 0)
            {
                moduleVersionWithPatchInformation += ")";
            }

            return moduleVersionWithPatchInformation;
        }
    }
}
