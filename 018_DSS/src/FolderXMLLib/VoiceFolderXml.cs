/*
 * Persists a folder's voice items in an XML file inside that folder, filling in the FolderXml base
 * class's item, node and default-layout overrides. Each item is an element with a guid, a file
 * name and a status, plus an optional link path and archive date. The item list also holds a
 * dictation_file_path child that stores the folder's actual path. New item nodes are inserted in
 * file-name order. VoiceEFolderXml uses the same layout but a different file name and header
 * comment.
 */
using System;
using System.IO;
using System.Xml;


namespace DSS.FolderXMLLib
{
    class VoiceFolderXml : FolderXml<VoiceFolderItem>
    {
        /// <summary>
        /// Child element names used to read and write each item and the item list.
        /// </summary>
        protected const string xnameGuid = "guid";
        protected const string xnameStatus = "status";
        protected const string xnameDictationFilePath = "dictation_file_path";
        protected const string xnameDictationFileName = "dictation_file_name";
        protected const string xnameLinkFileName = "document_file_name";
        protected const string xnameLinkFilePath = "document_file_path";
        protected const string xnameArchiveDate = "archive";


        //----------------------------------------------
        // コンストラクタ&デストラクタ
        //----------------------------------------------
        public VoiceFolderXml(string folderPath)
        {
            if (!(String.IsNullOrEmpty(folderPath)))
            {
                // Trimming trailing separators makes "C:\Voice\" and "C:\Voice" both give
                // "C:\Voice\VoiceFolder.xml". An empty path leaves xmlPath as the base class set
                // it.
                this.xmlPath = folderPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar + "VoiceFolder.xml";
            }
            this.xmlComment = "DssPlayer VoiceFolderXml";
        }


        //----------------------------------------------
        // 公開メソッド
        //----------------------------------------------
        public virtual bool UpdateFilePath()
        {
            // With no file on disk there is nothing to update, so this counts as success.
            if (!(this.IsExist))
            {
                return true;
            }

            bool result = false;

            lock (lockXml)
            {
                try
                {
                    // The document is reloaded from disk under lockXml before the stored path is
                    // rewritten.
                    this.xmlDoc.Load(this.xmlPath);
                    XmlNode listNode = this.xmlDoc.SelectSingleNode(xpathItemList);
                    if (listNode != null)
                    {
                        XmlNode pathNode = listNode.SelectSingleNode(xnameDictationFilePath);
                        if (pathNode != null)
                        {
                            // The path is recomputed from the XML file's own directory. The result
                            // is true only when SaveXML succeeds; a missing node or any exception
                            // leaves it false.
                            pathNode.InnerText = this.GetActualFolderPath(Path.GetDirectoryName(this.xmlPath));
                            result = this.SaveXML(this.xmlDoc, this.xmlPath);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return result;
        }


        //----------------------------------------------
        // 非公開メソッド
        //----------------------------------------------
        protected override VoiceFolderItem NodeToItem(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }

            VoiceFolderItem item = null;

            try
            {
                // The name match ignores case. Any other node, such as the dictation_file_path
                // child of the list, yields null, which AddItemNode relies on to skip it.
                if (node.Name.ToLower() == xnameItem.ToLower())
                {
                    item = new VoiceFolderItem
                    {
                        FolderPath = Path.GetDirectoryName(xmlPath),
                        GUID = GetNodeGuid(node, xnameGuid),
                        FileName = GetNodeText(node, xnameDictationFileName),
                        Status = GetNodeStatus(node, xnameStatus),
                        LinkFilePath = GetNodeFilePath(node, xnameLinkFilePath, xnameLinkFileName),
                        ArchiveDate = GetNodeTime(node, xnameArchiveDate),
                    };
                }
            }
            catch (Exception)
            {
            }

            return item;
        }


        protected override XmlNode ItemToNode(VoiceFolderItem item)
        {
            if (item == null)
            {
                return null;
            }

            XmlNode node = null;

            try
            {

                XmlElement itemNode = xmlDoc.CreateElement(xnameItem);
                if (itemNode != null)
                {
                    // Only the guid, file name and status count as errors; the optional link and
                    // archive nodes never block the result.
                    int errCount = 0;

                    errCount += (AppendGuidNode(itemNode, xnameGuid, item.GUID) ? 0 : 1);
                    errCount += (AppendTextNode(itemNode, xnameDictationFileName, item.FileName) ? 0 : 1);
                    errCount += (AppendStatusNode(itemNode, xnameStatus, item.Status) ? 0 : 1);

                    // linkがない場合もあるので空じゃなかったら追加
                    if(!String.IsNullOrEmpty(item.LinkFilePath))
                    {
                        AppendFilePathNode(itemNode, xnameLinkFilePath, xnameLinkFileName, item.LinkFilePath);
                    }

                    // アーカイブ日時がない場合もあるのでDateTime.MinValueだったら作成しない
                    if (item.ArchiveDate != DateTime.MinValue)
                    {
                        AppendTimeNode(itemNode, xnameArchiveDate, item.ArchiveDate);
                    }

                    // If any required child could not be added, null is returned instead of a
                    // partial node.
                    if (errCount == 0)
                    {
                        node = itemNode;
                    }
                }
            }
            catch (Exception)
            {
            }

            return node;
        }

        protected override XmlNode AddItemNode(XmlNode listNode, XmlNode itemNode)
        {
            if (listNode == null || itemNode == null)
            {
                return null;
            }

            XmlNode result = null;

            try
            {
                VoiceFolderItem newItem = NodeToItem(itemNode);
                if ((listNode.ChildNodes != null) && (newItem != null))
                {
                    int count = listNode.ChildNodes.Count;
                    for (int index = 0; index < count; index++)
                    {
                        XmlNode nodeTemp = listNode.ChildNodes.Item(index);
                        if (nodeTemp != null)
                        {
                            VoiceFolderItem item = NodeToItem(nodeTemp);
                            // The new node goes before the first item whose FileName is equal or
                            // greater. Example: with "A.dss" and "C.dss" listed, "B.dss" is
                            // inserted before "C.dss"; a duplicate name goes ahead of the existing
                            // one.
                            if ((item != null) && (item.FileName.CompareTo(newItem.FileName) >= 0))
                            {
                                // 挿入
                                result = listNode.InsertBefore(itemNode, nodeTemp);
                                break;
                            }
                        }
                    }

                    // If no existing item sorts after it, or the list has no items, the node is
                    // appended last.
                    if (result == null)
                    {
                        // 最後に追加
                        result = listNode.AppendChild(itemNode);
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        protected override bool AddDefaultNode(XmlNode rootNode)
        {
            bool result = false;

            try
            {
                if (rootNode != null)
                {
                    // The default layout is an empty item list that holds only the folder-path
                    // child, filled from the XML file's directory.
                    XmlElement itemListNode = this.xmlDoc.CreateElement(xnameItemList);
                    rootNode.AppendChild(itemListNode);

                    // フォルダーパスを書き込む
                    XmlElement pathNode = xmlDoc.CreateElement(xnameDictationFilePath);
                    pathNode.InnerText = this.GetActualFolderPath(Path.GetDirectoryName(this.xmlPath));
                    itemListNode.AppendChild(pathNode);

                    result = true;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }
    }

	class VoiceEFolderXml : VoiceFolderXml
	{
		//----------------------------------------------
		// コンストラクタ&デストラクタ
		//----------------------------------------------
		public VoiceEFolderXml(string folderPath)
			: base(folderPath)
		{
			if (!(String.IsNullOrEmpty(folderPath)))
			{
				// This overwrites the VoiceFolder.xml path the base constructor set; with an empty
				// folderPath the xmlPath is left as the base set it.
				this.xmlPath = folderPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar + "VoiceEFolder.xml";
			}
			this.xmlComment = "DssPlayer Voice Encryption FolderXML";
		}
	}
}
