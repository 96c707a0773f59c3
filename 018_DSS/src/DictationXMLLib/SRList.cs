/*
 * Keeps three in-memory lists of SRReference items (a waiting queue, a finished result list and an
 * adaptation waiting list) and persists them in one XML file under the user's local application
 * data folder. The constructor fixes the file path once, choosing a name suffix from the current
 * module type. LoadLists parses the file and fills each list through its own reader, skipping
 * items whose attributes are missing or malformed. SaveLists rewrites the whole file from the
 * lists through matching writers. Each list sits in its own child element of root, with one item
 * element per entry and every field stored as an attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using System.IO;
using System.Xml;
using System.Xml.XPath;

using System.Collections.ObjectModel;

using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.DssFormat;
namespace DSS.DictationXMLLib
{
    /// <summary>
    /// This class will allow a software to manipulate VR list in a xml file.
    /// </summary>
    public class SRList
    {
        /// <summary>
        /// Holds the last parsed document. Only LoadLists sets it, and the Read methods rely on
        /// that.
        /// </summary>
        private XmlDocument vrListXml;
        /// <summary>
        /// Resolved once in the constructor. It is empty when GetItemCachePath returns an empty
        /// string, and the writer in SaveLists then throws on the empty path.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Exposed through the properties below. The setters replace the instance, and LoadLists
        /// and SaveLists work on whichever instance is current.
        /// </summary>
        private ObservableCollection<SRReference> srListQueue;
        private ObservableCollection<SRReference> srListFinished;
        private ObservableCollection<SRReference> srListAdaptationWaiting;

        /// <summary>
        /// Used only to read the module type when the file name is built.
        /// </summary>
        private FileOperation fileOperation;

        private const string CacheFilePathPart = @"Minoza\ODMSR8\DMTM";
        private const string CacheFileName = "VRLists";
        private const string CacheFileModuleTypeDM = "_DM";
        private const string CacheFileModuleTypeTM = "_TM";
        private const string ChacheFileEXT = ".xml";

        /// <summary>
        /// Every item of each list is selected by an absolute XPath, so item elements outside these
        /// exact paths are ignored on load.
        /// </summary>
        private const string VRWaitingListNodePath = "/root/VRWaitingList/item";
        private const string VRResultListNodePath = "/root/VRResultList/item";
        private const string AdaptationWaitingListNodePath = "/root/AdaptWaitingList/item";

        private const string XmlElementRoot = "root";
        private const string XmlElementItem = "item";
        private const string XmlElementVRWaitingList = "VRWaitingList";
        private const string XmlElementVRResultList = "VRResultList";
        private const string XmlElementAdaptWaitingList = "AdaptWaitingList";

        private const string XmlQueueAttributeDictationPath = "path";
        private const string XmlQueueAttributeAuthorID = "Author";
        private const string XmlQueueAttributeWorktypeID = "worktype";
        private const string XmlQueueAttributeObjID = "objID";
        private const string XmlQueueAttributePriority = "Priority";
        private const string XmlQueueAttributeChecked = "Checked";
        /// <summary>
        /// On load only "0" means unchecked; any other value, including an empty one, counts as
        /// checked.
        /// </summary>
        private const string XmlQueueAttributeCheckedValueTrue = "1";
        private const string XmlQueueAttributeCheckedValueFalse = "0";

        private const string XmlFinishedAttributeDictationPath = "path";
        private const string XmlFinishedAttributeObjID = "objID";
        private const string XmlFinishedAttributeErrID = "errCode";
        private const string XmlFinishedAttributeErrDetail = "errDetail";
        private const string XmlFinishedAttributeDateTime = "date";
        private const string XmlFinishedAttributePriority = "priority";
        private const string XmlFinishedAttributeAuthorID = "author";

        /// <summary>
        /// The adaptation list uses its own attribute names; for example, the dictation path is
        /// "dictation" here but "path" in the other two lists.
        /// </summary>
        private const string XmlAdaptWaitingAttributeDictationPath = "dictation";
        private const string XmlAdaptWaitingAttributeTextPath = "text";
        private const string XmlAdaptWaitingAttributeAuthorID = "author";
        private const string XmlAdaptWaitingAttributeFolderPath = "folder";
        private const string XmlAdaptWaitingAttributeRandomFolderPath = "rndfolder";
        private const string XmlAdaptWaitingAttributeStatus = "status";
        private const string XmlAdaptWaitingAttributeErrID = "errCode";
        private const string XmlAdaptWaitingAttributeErrDetail = "errDetail";

        #region Properties
        public ObservableCollection<SRReference> SRListQueue
        {
            get { return srListQueue; }
            set { srListQueue = value; }
        }
        public ObservableCollection<SRReference> SRListFinished
        {
            get { return srListFinished; }
            set { srListFinished = value; }
        }
        public ObservableCollection<SRReference> SRListAdaptationWaiting
        {
            get { return srListAdaptationWaiting; }
            set { srListAdaptationWaiting = value; }
        }
        #endregion

        /// <summary>
        /// Basic Constructor
        /// </summary>
        public SRList()
        {
            fileOperation = FileOperation.Instance;
            // The module type must be available when an SRList is constructed, since the path and
            // its _TM or _DM suffix are fixed here.
            filePath = GetVRListFilePath();

            srListQueue = new ObservableCollection<SRReference>();
            srListFinished = new ObservableCollection<SRReference>();
            srListAdaptationWaiting = new ObservableCollection<SRReference>();
        }

        /// <summary>
        /// Loads VR queue, finished and adaptation waiting lists from a xml file.
        /// </summary>
        public void LoadLists()
        {
            try
            {
                // A missing file is logged as info and leaves the lists as they are.
                if (!File.Exists(filePath))
                {
                    Logging.Info(MethodBase.GetCurrentMethod(), "VRList xml file not found");
                    return;
                }

                vrListXml = new XmlDocument();
                // No resolver means the loader fetches no external resources referenced by the
                // file.
                vrListXml.XmlResolver = null;

                vrListXml.Load(filePath);

                // The readers append to the existing collections without clearing them, so loading
                // twice into the same instance keeps the earlier items too.
                ReadQueue();

                ReadFinished();

                ReadAdaptationWaitingList();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a corrupt file leaves the caller with
                // whatever the lists held before.
                Logging.Error(MethodBase.GetCurrentMethod(), "Coudnt load VR List", ex);
                return;
            }
        }

        /// <summary>
        /// Saves VR queue, finished and adaptation waiting lists to a xml file.
        /// </summary>
        public void SaveLists()
        {
            // The file is rewritten from scratch with no XML declaration, and a null encoding
            // makes the writer use UTF-8. Exceptions from opening or writing reach the caller,
            // unlike in LoadLists.
            using (XmlTextWriter writer = new XmlTextWriter(filePath, null))
            {
                writer.WriteStartElement(XmlElementRoot);

                // The lists are written in the same order and under the same element names that
                // the readers' XPath expressions expect.
                WriteQueue(writer);

                WriteFinished(writer);

                WriteAdaptationWaitingList(writer);

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the xml file and stores the VR queue in memory
        /// </summary>
        private void ReadQueue()
        {
            SRReference srRef;

            XmlNodeList list = vrListXml.SelectNodes(VRWaitingListNodePath);
            foreach(XmlNode node in list)
            {
                srRef = new SRReference();
                
                try
                {
                    // A missing attribute makes the indexer return null, and the access then
                    // throws; the catch skips just this item. The same happens for a non-numeric
                    // objID.
                    srRef.DictationPath = node.Attributes[XmlQueueAttributeDictationPath].InnerText;
                    srRef.AuthorID = node.Attributes[XmlQueueAttributeAuthorID].InnerText;
                    srRef.WorkTypeID = node.Attributes[XmlQueueAttributeWorktypeID].InnerText;
                    srRef.ObjID = Convert.ToInt32(node.Attributes[XmlQueueAttributeObjID].InnerText);
                    String tmpPriority = node.Attributes[XmlQueueAttributePriority].InnerText;
                    srRef.PriorityStatus = ConvertPriorityStatus(tmpPriority);
                    if (node.Attributes[XmlQueueAttributeChecked].InnerText == XmlQueueAttributeCheckedValueFalse)
                    {
                        srRef.IsChecked = false;
                    }
                    else
                    {
                        srRef.IsChecked = true;
                    }
                    // When priority changes are made while ODMSR is not active,
                    // the folderpath is not saved, so it will be overwritten with 
                    // non-value when view is activated
                    srRef.FolderPath = string.Empty;
                    // FileName is derived from the dictation path rather than stored, so
                    // "D:\work\a.dss" gives "a.dss".
                    srRef.FileName = Path.GetFileName(srRef.DictationPath);
                }
                catch (Exception ex)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Couldn't create a SRReference", ex);
                    continue;
                }

                srListQueue.Add(srRef);
            }
        }

        /// <summary>
        /// Reads the xml file and stores the VR result list in memory
        /// </summary>
        private void ReadFinished()
        {
            SRReference srRef;

            XmlNodeList list = vrListXml.SelectNodes(VRResultListNodePath);
            foreach (XmlNode node in list)
            {
                srRef = new SRReference();

                try
                {
                    srRef.DictationPath = node.Attributes[XmlFinishedAttributeDictationPath].InnerText;
                    srRef.ObjID = Convert.ToInt32(node.Attributes[XmlFinishedAttributeObjID].InnerText);
                    srRef.ErrID = Convert.ToInt32(node.Attributes[XmlFinishedAttributeErrID].InnerText);
                    srRef.ErrDetail = node.Attributes[XmlFinishedAttributeErrDetail].InnerText;
                    String tmpDateTime = node.Attributes[XmlFinishedAttributeDateTime].InnerText;
                    // The date text is parsed with the current culture, matching WriteFinished,
                    // which writes DateTime.ToString() in the current culture. A file written
                    // under another culture may fail here, and that item is skipped.
                    srRef.DateTime = DateTime.Parse(tmpDateTime);
                    // Finished items keep a plain integer priority, while queued items use
                    // PriorityStatus.
                    srRef.Priority = Convert.ToInt32(node.Attributes[XmlFinishedAttributePriority].InnerText);
                    srRef.AuthorID = node.Attributes[XmlFinishedAttributeAuthorID].InnerText;
                    // When priority changes are made while ODMSR is not active,
                    // the folderpath is not saved, so it will be overwritten with 
                    // non-value when view is activated
                    srRef.FolderPath = string.Empty;                    
                    srRef.FileName = Path.GetFileName(node.Attributes["path"].InnerText);
                }
                catch (Exception ex)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Couldn't create a SRReference", ex);
                    continue;
                }

                srListFinished.Add(srRef);
            }
        }

        /// <summary>
        /// Reads the xml file and stores the adaptation waiting list in memory
        /// </summary>
        private void ReadAdaptationWaitingList()
        {
            SRReference srRef;

            XmlNodeList list = vrListXml.SelectNodes(AdaptationWaitingListNodePath);
            foreach (XmlNode node in list)
            {
                srRef = new SRReference();

                try
                {
                    srRef.DictationPath = node.Attributes[XmlAdaptWaitingAttributeDictationPath].InnerText;
                    srRef.TextPath = node.Attributes[XmlAdaptWaitingAttributeTextPath].InnerText;
                    srRef.AuthorID = node.Attributes[XmlAdaptWaitingAttributeAuthorID].InnerText;
                    // Unlike the other two lists, this one restores FolderPath and
                    // RandomFolderPath from the file.
                    srRef.FolderPath = node.Attributes[XmlAdaptWaitingAttributeFolderPath].InnerText;
                    srRef.RandomFolderPath = node.Attributes[XmlAdaptWaitingAttributeRandomFolderPath].InnerText;
                    srRef.Status = Convert.ToInt32(node.Attributes[XmlAdaptWaitingAttributeStatus].InnerText);
                    srRef.ErrID = Convert.ToInt32(node.Attributes[XmlAdaptWaitingAttributeErrID].InnerText);
                    srRef.ErrDetail = node.Attributes[XmlAdaptWaitingAttributeErrDetail].InnerText;
                    srRef.FileName = Path.GetFileName(node.Attributes[XmlAdaptWaitingAttributeDictationPath].InnerText);
                }
                catch (Exception ex)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Couldn't create a SRReference", ex);
                    continue;
                }

                srListAdaptationWaiting.Add(srRef);
            }
        }

        /// <summary>
        /// Reads from memory and writes xml file
        /// </summary>
        /// <param name="writer">Xml writer</param>
        private void WriteQueue(XmlTextWriter writer)
        {
            writer.WriteStartElement(XmlElementVRWaitingList);
            foreach (SRReference currRef in srListQueue)
            {
                writer.WriteStartElement(XmlElementItem);
                // Priority is stored as the enum's number, the form the string overload of
                // ConvertPriorityStatus reads back.
                String tmpPriority = ConvertPriorityStatus(currRef.PriorityStatus);
                writer.WriteAttributeString(XmlQueueAttributePriority, tmpPriority);
                writer.WriteAttributeString(XmlQueueAttributeDictationPath, currRef.DictationPath);
                writer.WriteAttributeString(XmlQueueAttributeObjID, currRef.ObjID.ToString());
                writer.WriteAttributeString(XmlQueueAttributeAuthorID, currRef.AuthorID);
                writer.WriteAttributeString(XmlQueueAttributeWorktypeID, currRef.WorkTypeID);
                String tmp = XmlQueueAttributeCheckedValueFalse;
                if (currRef.IsChecked)
                {
                    tmp = XmlQueueAttributeCheckedValueTrue;
                }
                else
                {
                    tmp = XmlQueueAttributeCheckedValueFalse;
                }
                writer.WriteAttributeString(XmlQueueAttributeChecked, tmp);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads from memory and writes xml file
        /// </summary>
        /// <param name="writer">Xml writer</param>
        private void WriteFinished(XmlTextWriter writer)
        {
            writer.WriteStartElement(XmlElementVRResultList);
            foreach (SRReference currRef in srListFinished)
            {
                writer.WriteStartElement(XmlElementItem);
                writer.WriteAttributeString(XmlFinishedAttributeDictationPath, currRef.DictationPath);
                writer.WriteAttributeString(XmlFinishedAttributeObjID, currRef.ObjID.ToString());
                writer.WriteAttributeString(XmlFinishedAttributeErrID, currRef.ErrID.ToString());
                writer.WriteAttributeString(XmlFinishedAttributeErrDetail, currRef.ErrDetail);
                writer.WriteAttributeString(XmlFinishedAttributeDateTime, currRef.DateTime.ToString());
                writer.WriteAttributeString(XmlFinishedAttributePriority, currRef.Priority.ToString());
                writer.WriteAttributeString(XmlFinishedAttributeAuthorID, currRef.AuthorID);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads from memory and writes xml file
        /// </summary>
        /// <param name="writer">Xml writer</param>
        private void WriteAdaptationWaitingList(XmlTextWriter writer)
        {
            writer.WriteStartElement(XmlElementAdaptWaitingList);
            foreach (SRReference currRef in srListAdaptationWaiting)
            {
                writer.WriteStartElement(XmlElementItem);
                writer.WriteAttributeString(XmlAdaptWaitingAttributeDictationPath, currRef.DictationPath);
                writer.WriteAttributeString(XmlAdaptWaitingAttributeTextPath, currRef.TextPath);
                writer.WriteAttributeString(XmlAdaptWaitingAttributeAuthorID, currRef.AuthorID);
                writer.WriteAttributeString(XmlAdaptWaitingAttributeFolderPath, currRef.FolderPath);
                writer.WriteAttributeString(XmlAdaptWaitingAttributeRandomFolderPath, currRef.RandomFolderPath);
                writer.WriteAttributeString(XmlAdaptWaitingAttributeStatus, currRef.Status.ToString());
                writer.WriteAttributeString(XmlAdaptWaitingAttributeErrID, currRef.ErrID.ToString());
                writer.WriteAttributeString(XmlAdaptWaitingAttributeErrDetail, currRef.ErrDetail.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #region Util
        /// <summary>
        /// Gets a path for the cache xml files. If there are no such
        /// directories on local app data folder, creates them and
        /// returns the path.
        /// </summary>
        /// <returns>Path of the xml file</returns>
        private string GetVRListFilePath()
        {
            StringBuilder returnFilePath = null;
            string cachePath = GetItemCachePath();
            // An empty cache path yields an empty file path instead of a bare relative file name.
            if (cachePath == null || cachePath == string.Empty)
            {
                return string.Empty;
            }

            returnFilePath = new StringBuilder(cachePath);
            // The path is the cache folder, "VRLists", a module suffix and ".xml". The
            // transcription module gets "_TM" and any other module type "_DM", so the two kinds of
            // module keep separate files.
            returnFilePath.Append("\\");
            returnFilePath.Append(CacheFileName);
            if (fileOperation.Processor.MyModuleType == ModuleType.TranscriptionModule)
            {
                returnFilePath.Append(CacheFileModuleTypeTM);
            }
            else
            {
                returnFilePath.Append(CacheFileModuleTypeDM);
            }
            returnFilePath.Append(ChacheFileEXT);

            return returnFilePath.ToString();
        }

        /// <summary>
        /// Gets path from local cache
        /// </summary>
        /// <returns>Item type from cache</returns>
        private string GetItemCachePath()
        {
            String returnValue = String.Empty;
            try
            {
                // The folder is created when missing. If that fails, the error is logged and the
                // combined path is still returned.
                returnValue = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), CacheFilePathPart);
                if (!Directory.Exists(returnValue))
                {
                    Directory.CreateDirectory(returnValue);
                }
            }
            catch (Exception ex)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "Couldn't get the path from cache", ex);
            }
            return returnValue;
        }

        private string ConvertPriorityStatus(DssPriorityStatus priorityStatus)
        {
            // Writes the enum's underlying number, so a member with value 2 becomes "2".
            return ((int)priorityStatus).ToString();
        }
        private DssPriorityStatus ConvertPriorityStatus(String priorityStatus)
        {
            try
            {
                // The cast accepts any integer, so numbers outside the enum's members pass through
                // unchanged. Only text that fails to convert falls back to Normal.
                return (DssPriorityStatus)Convert.ToInt32(priorityStatus);
            }
            catch
            {
                return DssPriorityStatus.Normal;
            }
        }
        #endregion
    }
}
