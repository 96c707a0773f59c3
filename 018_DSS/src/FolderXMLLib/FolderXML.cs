/*
 * Generic store that keeps a list of T items as <item> children of /root/item_list in a single XML
 * file, reloading the file under lockXml for every read and write. Subclasses supply the mapping
 * by overriding NodeToItem and ItemToNode, building values with the GetNode* and Append* helpers.
 * Items that are FolderItems are matched by file name, case-insensitively. SetItem replaces or
 * appends one item, SetItems rewrites the list sorted by name, and DeleteItem removes one item and
 * deletes the file once no item remains. CreateNew writes an empty skeleton when the file is
 * missing or unreadable, and failures surface as false, empty arrays or default values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;

namespace DSS.FolderXMLLib
{
	internal class FolderXml<T>
	{
		protected const string xnameRoot = "root";
		protected const string xnameItemList = "item_list";
		protected const string xnameItem = "item";
		protected const string xpathItemList = "/root/item_list";

		protected const int maxRetry = 3;

        /// <summary>
        /// Shared by every operation and replaced by CreateNew; nodes from ItemToNode and the
        /// Append* helpers come from this instance, so they must be built after that call's Load or
        /// CreateNew, or appending them to the list fails.
        /// </summary>
        protected XmlDocument xmlDoc = new XmlDocument();
		protected string xmlPath = string.Empty;
		protected string xmlComment = "DssPlayer FolderXml";

		/// <summary>
		/// Serializes use of xmlDoc and the file; Monitor locks are reentrant, so CreateNew can run
		/// inside the lock already held by SetItems.
		/// </summary>
		protected object lockXml = new object();


		public FolderXml()
		{
		}



		/// <summary>
		/// A null or empty argument keeps the default: an empty path or the default comment.
		/// </summary>
		public FolderXml(string path, string comment)
		{
			if ((path != null) && (path != string.Empty))
			{
				this.xmlPath = path;
			}
			if (comment != null && (comment != string.Empty))
			{
				this.xmlComment = comment;
			}
		}




		public virtual bool CreateNew()
		{
			bool createSuccess = false;
			lock (this.lockXml)
			{
				try
				{
					// Discards the in-memory document and rebuilds declaration, comment, root and
					// item list, then writes it over the file; the result is SaveXML's.
					this.xmlDoc = new XmlDocument();

					XmlDeclaration xmlDeclaration = this.xmlDoc.CreateXmlDeclaration("1.0", null, null);
					this.xmlDoc.AppendChild(xmlDeclaration);

					XmlComment xmlComment = this.xmlDoc.CreateComment(this.xmlComment);
					this.xmlDoc.AppendChild(xmlComment);

					XmlElement folderNode = this.xmlDoc.CreateElement(xnameRoot);
					this.xmlDoc.AppendChild(folderNode);

					// AddDefaultNode is virtual, so subclasses can add more children under root.
					this.AddDefaultNode(folderNode);

					createSuccess = this.SaveXML(this.xmlDoc, this.xmlPath);
				}
				catch (Exception)
				{
				}
			}
			// --
            
			return createSuccess;
		}



		public virtual bool Delete()
		{
			bool deleteSuccess = false;
			lock (this.lockXml)
			{
				try
				{
					// A file that is already missing still counts as a successful delete.
					if (File.Exists(this.xmlPath)) File.Delete(this.xmlPath);

                    deleteSuccess = true;
					// --
				}
				catch (Exception)
				{
				}
			}
			// --

			return deleteSuccess;
		}



		public virtual T GetItem(string filename)
		{
			if (filename == null || filename == string.Empty) return default(T);
			
			// Items reloads and converts the whole file, so each lookup reads the file again.
			T[] items = this.Items;
			// Only FolderItem-derived items carry a file name, so any other T returns default.
			if (items.Length == 0 || (items[0] as FolderItem) == null) return default(T);
			
			T resItem = default(T);
			// Both sides are lowercased, so "REC1.WAV" matches a stored "rec1.wav"; the first
			// match wins.
			filename = filename.ToLower();
			for (int i = 0; i < items.Length; ++i)
			{
				FolderItem item = items[i] as FolderItem;
				if (item != null)
				{
					if (item.FileName != null && item.FileName.ToLower() == filename)
					{
						resItem = items[i];
						break;
					}
				}
			}

			return resItem;
		}



		public virtual bool SetItem(T item)
		{
			if (item == null) return false;
			// A missing file is recreated first, and a failure to create it aborts with false.
			if (!this.IsExist)
			{
				// -- re-create new xml
				if (!this.CreateNew()) return false;
			}

			bool setSuccess = false;
			lock (this.lockXml)
			{
				try
				{
					try
					{
						// An unreadable file is replaced by an empty skeleton, so its earlier
						// items are lost.
						this.xmlDoc.Load(this.xmlPath);
					}
					catch (Exception)
					{
						// -- re-create new xml
						this.CreateNew();
					}

					XmlNode listNode = this.xmlDoc.SelectSingleNode(xpathItemList);
					// Returning inside the lock still releases it.
					if (listNode == null) return false;

					XmlNode itemNode = this.ItemToNode(item);
					if (itemNode != null)
					{
						// -- if item with the same file name exist, replace it
						XmlNode findNode = this.FindNode(listNode, item);
						if (findNode != null)
						{
							// ReplaceChild returns the removed old node, so the non-null check
							// below passes and the document is saved.
							itemNode = listNode.ReplaceChild(itemNode, findNode);
						}
						else
						{
							itemNode = this.AddItemNode(listNode, itemNode);
						}
						if (itemNode != null)
						{
							setSuccess = this.SaveXML(this.xmlDoc, this.xmlPath);
						}
					}
				}
				catch (Exception)
				{
				}
			}
			// --

			return setSuccess;
		}



		public virtual bool SetItems(T[] items)
		{
			if (items == null) return false;

			bool setSuccess = false;
			try
			{
				// The result of CreateNew is not checked here; if the file still cannot be loaded,
				// the inner catch creates a skeleton again and the item_list check decides.
				if (!this.IsExist)
				{
                    // -- re-create new xml
					this.CreateNew();
				}

				lock (this.lockXml)
				{
					try
					{
						this.xmlDoc.Load(this.xmlPath);
					}
					catch (Exception)
					{
                        // -- re-create new xml
                        this.CreateNew();
					}

					// --
					List<T> itemList = new List<T>(items);
					// Sorting by file name first makes the file list ascending by name.
					this.SortItemList(ref itemList);

					XmlNode listNode = this.xmlDoc.SelectSingleNode(xpathItemList);
					if (listNode != null)
					{
						// Only <item> children are removed, so any other child of item_list
						// survives the rewrite.
						this.DeleteAllItemNode(listNode);

						foreach (T item in itemList)
						{
							// Items for which ItemToNode returns null are skipped; with the base
							// ItemToNode, this writes an empty list.
							XmlNode itemNode = this.ItemToNode(item);
							if (itemNode != null)
							{
								listNode.AppendChild(itemNode);
							}
						}

						setSuccess = this.SaveXML(this.xmlDoc, this.xmlPath);
					}
				}
			}
			catch (Exception)
			{
			}

			return setSuccess;
		}



		public virtual bool DeleteItem(T item)
		{
			if ((item == null) || !this.IsExist) return false;

			bool deleteSuccess = false;
			lock (this.lockXml)
			{
				try
				{
					this.xmlDoc.Load(this.xmlPath);

					XmlNode listNode = this.xmlDoc.SelectSingleNode(xpathItemList);
					if (listNode == null) return false;

                    // FindNode matches by file name, not by reference, so a new object with the
                    // same name removes the stored entry.
                    XmlNode itemNode = this.FindNode(listNode, item);
					if (itemNode != null)
					{
						if (listNode.RemoveChild(itemNode) != null)
						{
							// xml file
							T[] items = this.GetItemsFromNodeList(listNode.ChildNodes);
							if (items.Length > 0)
							{
								deleteSuccess = this.SaveXML(this.xmlDoc, this.xmlPath);
							}
							else
							{
								// The whole file is deleted instead of saving an empty list; an
								// exception here leaves the result false.
								File.Delete(this.xmlPath);
                                deleteSuccess = true;
							}
						}
					}
				}
				catch (Exception)
				{
				}
			}
			// --

			return deleteSuccess;
		}



		public virtual T[] Items
		{
			get
			{
				// Always returns an array, never null: an empty one when the file is missing,
				// unreadable or has no items.
				if (!this.IsExist) return new T[] { };

				T[] items = new T[] { };
				lock (this.lockXml)
				{
					try
					{
						this.xmlDoc.Load(this.xmlPath);

						XmlNode listNode = this.xmlDoc.SelectSingleNode(xpathItemList);
						if ((listNode != null) && (listNode.ChildNodes != null) && (listNode.ChildNodes.Count > 0))
						{
							List<T> itemList = new List<T>(this.GetItemsFromNodeList(listNode.ChildNodes));
							items = itemList.ToArray();
						}
					}
					catch (Exception)
					{
					}
				}

				return items;
			}
		}



		public virtual bool IsExist
		{
			get
			{
				bool isExist = false;
				try
				{
					if ((this.xmlPath != null) && (this.xmlPath != string.Empty))
					{
						isExist = File.Exists(this.xmlPath);
					}
				}
				catch (Exception)
				{
				}

				return isExist;
			}
		}



		/*********************************************************************/



		protected virtual bool AddDefaultNode(XmlNode rootNode)
		{
			bool addSuccess = false;

			try
			{
				if (rootNode != null)
				{
					// Every read and write selects /root/item_list; without it SetItem and
					// DeleteItem return false and Items stays empty.
					XmlElement itemListNode = this.xmlDoc.CreateElement(xnameItemList);
					rootNode.AppendChild(itemListNode);

					addSuccess = true;
				}
			}
			catch (Exception)
			{
			}

			// --
			return addSuccess;
		}

		/*********************************************************************/

		
		
		protected virtual T[] GetItemsFromNodeList(XmlNodeList nodeList)
		{
			if (nodeList == null) return new T[] { };

			List<T> itemList = new List<T>();
			for (int i = 0, count = nodeList.Count; i < count; ++i)
			{
				// Each node is converted in its own try, so a bad node drops only itself; null
				// results are skipped as well.
				try
				{
					XmlNode itemNode = nodeList.Item(i);
					T item = this.NodeToItem(itemNode);
					if (item != null)
					{
						itemList.Add(item);
					}
				}
				catch (Exception)
				{
				}
			}

			// --
			return itemList.ToArray();
		}

		
		
		/// <summary>
		/// The base mapping yields default(T), so without an override every node is dropped and
		/// Items is empty.
		/// </summary>
		protected virtual T NodeToItem(XmlNode node)
		{
			return default(T);
		}



		protected virtual XmlNode ItemToNode(T item)
		{
			// The base mapping yields null, so without an override SetItem returns false.
			return null;
		}

		
		
		protected virtual void SortItemList(ref List<T> itemList)
		{
			// Sorts only lists whose first element is a FolderItem; shorter lists are already in
			// order.
			if (itemList == null || itemList.Count <= 1) return;
			if (!(itemList[0] is FolderItem)) return;

			List<T> newItemList = new List<T>();
			try
			{
				// An insertion sort that walks back from the end and inserts after the first item
				// whose name is not greater. For example, b, a, c gives [b], then [a,b], then
				// [a,b,c]. Equal names keep their input order.
				for (int i = 0; i < itemList.Count; ++i)
				{
					FolderItem item1 = itemList[i] as FolderItem;
					int n = newItemList.Count - 1;
					for (; n >= 0; --n)
					{
						FolderItem item2 = newItemList[n] as FolderItem;
						
						// string.CompareTo uses the current culture's ordering.
						int compareValue = item1.FileName.CompareTo(item2.FileName);
						if (compareValue >= 0)
						{
							// -- insert the new item to (n+1) so the new item has bigger index than the old item
							newItemList.Insert(n + 1, itemList[i]);
							break;
						}
					}

					if (n < 0)
					{
						newItemList.Insert(0, itemList[i]);
					}
				}
			}
			catch (Exception)
			{
			}

			// If an exception stopped the sort early, newItemList is short and the original order
			// is kept.
			if (itemList.Count == newItemList.Count)
			{
				itemList.Clear();
				itemList.AddRange(newItemList.ToArray());
			}
		}

		
		
		protected virtual XmlNode FindNode(XmlNode listNode, T item)
		{
			if ((listNode == null) || (item == null)) return null;

			FolderItem itemWalker = item as FolderItem;
			XmlNode findedNode = null;

			if ((listNode.ChildNodes != null) && (itemWalker != null))
			{
				for (int i = 0, count = listNode.ChildNodes.Count; i < count; ++i)
				{
					XmlNode node = listNode.ChildNodes.Item(i);
					if (node != null)
					{
						// Each stored node is converted back through NodeToItem to compare names,
						// so this depends on the subclass mapping.
						FolderItem node2Item = this.NodeToItem(node) as FolderItem;
						if (node2Item != null)
						{
							if (node2Item.FileName.ToLower() == itemWalker.FileName.ToLower())
							{
								// -- there is already a link item with the same file name, just need update info
								findedNode = node;
								break;
							}
						}
					}
				}
			}

			//-- not find file node, return null
			return findedNode;
		}



		protected virtual XmlNode AddItemNode(XmlNode listNode, XmlNode itemNode)
		{
			if ((listNode == null) || (itemNode == null)) return null;

			return listNode.AppendChild(itemNode);
		}



		protected virtual void DeleteAllItemNode(XmlNode listNode)
		{
			if (listNode == null) return;

			if ((listNode.ChildNodes != null) && (listNode.ChildNodes.Count > 0))
			{
				// Walks backwards because ChildNodes is live and removing a node shifts the later
				// indexes.
				for (int i = listNode.ChildNodes.Count - 1; i >= 0; --i)
				{
					XmlNode node = listNode.ChildNodes[i];
					if (node.Name.ToLower() == xnameItem)
					{
						listNode.RemoveChild(node);
					}
				}
			}
		}



		protected virtual bool SaveXML(XmlDocument document, string path)
		{
			if ((document == null) || (path == null) || (path == string.Empty)) return false;

			XmlTextWriter xmlWriter = null;
			bool saveSuccess = false;
			// Up to maxRetry (3) attempts, sleeping 25 ms after each one that could not create the
			// writer; once the writer exists the loop stops, even if WriteTo threw.
			for (int i = 0; i < maxRetry; ++i)
			{
				try
				{
					string elementText = document.InnerXml;
					// Appends a CRLF whitespace node when the markup ends with '>', so the file
					// ends with a line break.
					if (elementText[elementText.Length - 1] == '>')
					{
						XmlWhitespace wsNode = document.CreateWhitespace("\r\n");
						document.AppendChild(wsNode);
					}

					xmlWriter = new XmlTextWriter(path, System.Text.Encoding.UTF8);
					xmlWriter.Formatting = Formatting.Indented;
					// Items are indented with one tab per level, unlike FolderAttributeXml's two
					// spaces.
					xmlWriter.IndentChar = '\t';
					xmlWriter.Indentation = 1;
					document.WriteTo(xmlWriter);
                    saveSuccess = true;
				}
				catch (Exception)
				{
				}

				// --
				if (xmlWriter != null) break;

				// -- to here, file maybe lock by other process, need some tick to check again
				Thread.Sleep(25);
			}

			if (xmlWriter != null) xmlWriter.Close();

			return saveSuccess;
		}

		/*********************************************************************/

		protected ItemStatus ToItemStatus(string text)
		{
			// Empty or unrecognized text falls back to Downloaded; names are trimmed and compared
			// ignoring case, so " sent " gives Sent.
			ItemStatus itemStatus = ItemStatus.Downloaded;
			if (text != null && (text != string.Empty))
			{
				text = text.Trim();
                if (string.Compare(text, ItemStatus.Downloaded.ToString(), true) == 0)
                    itemStatus = ItemStatus.Downloaded;
                else if (string.Compare(text, ItemStatus.Sending.ToString(), true) == 0)
                    itemStatus = ItemStatus.Sending;
                else if (string.Compare(text, ItemStatus.Sent.ToString(), true) == 0)
                    itemStatus = ItemStatus.Sent;
                else if (string.Compare(text, ItemStatus.Transcribing.ToString(), true) == 0)
                    itemStatus = ItemStatus.Transcribing;
                else if (string.Compare(text, ItemStatus.Transcribed.ToString(), true) == 0)
                    itemStatus = ItemStatus.Transcribed;
                else if (string.Compare(text, ItemStatus.Nolink.ToString(), true) == 0)
                    itemStatus = ItemStatus.Nolink;
                else if (string.Compare(text, ItemStatus.Archived.ToString(), true) == 0)
                    itemStatus = ItemStatus.Archived;
			}

			return itemStatus;
		}



		protected string GetNodeText(XmlNode itemNode, string valueName)
		{
			string text = string.Empty;
			if ((itemNode == null) || (valueName == null) || (valueName == string.Empty)) return text;

			try
			{
				if (itemNode != null)
				{
					// valueName is used as an XPath relative to the item node, and only the first
					// match is read.
					XmlNode findNode = itemNode.SelectSingleNode(valueName);
					if (findNode != null)
					{
						text = findNode.InnerText.Trim();
					}
				}
			}
			catch (Exception)
			{
			}

			// --
			return text;
		}



		protected Guid GetNodeGuid(XmlNode itemNode, string valueName)
		{
			Guid guid = Guid.Empty;
			if ((itemNode == null) || (valueName == null) || (valueName == string.Empty)) return guid;

			try
			{
				if (itemNode != null)
				{
					XmlNode findNode = itemNode.SelectSingleNode(valueName);
					if ((findNode != null) && (findNode.InnerText != null) && (findNode.InnerText != string.Empty))
					{
						// Malformed GUID text makes the constructor throw, and the catch leaves
						// Guid.Empty.
						guid = new Guid(findNode.InnerText.Trim());
					}
				}
			}
			catch (Exception)
			{
			}

			// --
			return guid;
		}



		protected DateTime GetNodeTime(XmlNode itemNode, string valueName)
		{
			DateTime dt = DateTime.MinValue;
			if ((itemNode == null) || (valueName == null) || (valueName == string.Empty)) return dt;

			try
			{
				if (itemNode != null)
				{
					XmlNode findNode = itemNode.SelectSingleNode(valueName);
					if ((findNode != null) && (findNode.InnerText != null) && (findNode.InnerText != string.Empty))
					{
						DateTime dtWalker = DateTime.MinValue;
						// Parsing uses the current culture, as does the format written by
						// AppendTimeNode; a failed parse leaves DateTime.MinValue.
						if (DateTime.TryParse(findNode.InnerText, out dtWalker))
						{
							dt = dtWalker;
						}
					}
				}
			}
			catch (Exception)
			{
			}

			// --
			return dt;
		}



		protected ItemStatus GetNodeStatus(XmlNode itemNode, string valueName)
		{
			ItemStatus status = ItemStatus.Downloaded;
			if ((itemNode == null) || (valueName == null) || (valueName == string.Empty)) return status;

			try
			{
				if (itemNode != null)
				{
					XmlNode findNode = itemNode.SelectSingleNode(valueName);
					if ((findNode != null) && (findNode.InnerText != null) && (findNode.InnerText != string.Empty))
					{
						status = this.ToItemStatus(findNode.InnerText);
					}
				}
			}
			catch (Exception)
			{
			}

			// --
			return status;
		}



		protected string GetNodeFilePath(XmlNode itemNode, string folder, string file)
		{
			string path = string.Empty;
			if ((itemNode == null) || (folder == null) || (folder == string.Empty) || (file == null) || (file == string.Empty)) return path;

			try
			{
				if (itemNode != null)
				{
					XmlNode folderNode = itemNode.SelectSingleNode(folder);
					XmlNode fileNode = itemNode.SelectSingleNode(file);
					if ((folderNode != null) && (fileNode != null))
					{
						// Joins the two texts with exactly one separator, e.g. "C:\Rec\" and
						// "a.wav" give "C:\Rec\a.wav"; if either is empty they are concatenated
						// without one.
						string v1 = folderNode.InnerText.Trim().TrimEnd(Path.DirectorySeparatorChar);
						string v2 = fileNode.InnerText.Trim();
						if (v1 == null || v1 == string.Empty || v2 == null || v2 == string.Empty)
						{
							path = v1 + v2;
						}
						else
						{
							path = v1 + Path.DirectorySeparatorChar + v2;
						}
					}
				}
			}
			catch (Exception)
			{
			}

			// --
			return path;
		}



		protected bool AppendTextNode(XmlNode itemNode, string valueName, string text)
		{
			if ((itemNode == null) || (valueName == null) || (valueName == string.Empty)) return false;

			bool appendSuccess = false;
			try
			{
				if (itemNode != null)
				{
					XmlElement nodeValue = this.xmlDoc.CreateElement(valueName);
					if (nodeValue != null)
					{
						// Null text is stored as an empty element, and other text is trimmed.
						nodeValue.InnerText = ((text != null) ? text.Trim() : string.Empty);
						if (itemNode.AppendChild(nodeValue) != null)
						{
							appendSuccess = true;
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return appendSuccess;
		}



		protected bool AppendGuidNode(XmlNode itemNode, string valueName, Guid guid)
		{
			if ((itemNode == null) || (valueName == null) || (valueName == string.Empty)) return false;

			bool appendSuccess = false;
			try
			{
				if (itemNode != null)
				{
					XmlElement nodeValue = this.xmlDoc.CreateElement(valueName);
					if (nodeValue != null)
					{
						byte[] guidBytes = guid.ToByteArray();
						string guidString = string.Empty;
						if (guidBytes.Length == 16)
						{
							// Uses the same byte reordering as FolderItem.GUIDString, except bytes
							// 7 and 6 are written in lowercase hex; GetNodeGuid still reads it
							// back, since Guid parsing ignores case.
							guidString = string.Format("{0}{1}{2}{3}-{4}{5}-{6}{7}-{8}{9}-{10}{11}{12}{13}{14}{15}",
                            guidBytes[3].ToString("X2"), guidBytes[2].ToString("X2"), guidBytes[1].ToString("X2"), guidBytes[0].ToString("X2"),
                            guidBytes[5].ToString("X2"), guidBytes[4].ToString("X2"),
                            guidBytes[7].ToString("x2"), guidBytes[6].ToString("x2"),
                            guidBytes[8].ToString("X2"), guidBytes[9].ToString("X2"),
                            guidBytes[10].ToString("X2"), guidBytes[11].ToString("X2"), guidBytes[12].ToString("X2"), guidBytes[13].ToString("X2"), guidBytes[14].ToString("X2"), guidBytes[15].ToString("X2"));
							nodeValue.InnerText = guidString;
							if (itemNode.AppendChild(nodeValue) != null)
							{
								appendSuccess = true;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return appendSuccess;
		}



		protected bool AppendTimeNode(XmlNode itemNode, string valueName, DateTime time)
		{
			if ((itemNode == null) || (valueName == null) || (valueName == string.Empty)) return false;

			bool appendSuccess = false;
			try
			{
				if (itemNode != null)
				{
					XmlElement nodeValue = this.xmlDoc.CreateElement(valueName);
					if (nodeValue != null)
					{
						// In a custom format "/" is the culture's date separator and "T" is the
						// culture's long time pattern, so the text depends on the current culture.
						nodeValue.InnerText = time.ToString("yyyy/MM/dd") + " " + time.ToString("T");
						if (itemNode.AppendChild(nodeValue) != null)
						{
							appendSuccess = true;
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return appendSuccess;
		}



		protected bool AppendStatusNode(XmlNode itemNode, string valueName, ItemStatus status)
		{
			if ((itemNode == null) || (valueName == null) || (valueName == string.Empty)) return false;

			bool appendSuccess = false;
			try
			{
				if (itemNode != null)
				{
					XmlElement nodeValue = this.xmlDoc.CreateElement(valueName);
					if (nodeValue != null)
					{
						// Stores the enum name, which ToItemStatus matches when reading back.
						nodeValue.InnerText = status.ToString();
						if (itemNode.AppendChild(nodeValue) != null)
						{
							appendSuccess = true;
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return appendSuccess;
		}



		protected bool AppendFilePathNode(XmlNode itemNode, string folder, string file, string path)
		{
			if ((itemNode == null) || (path == null) || (folder == null) || (folder == string.Empty) || (file == null) || (file == string.Empty)) return false;

			bool appendSuccess = false;
			try
			{
				if (itemNode != null)
				{
					// The element named by folder later gets the directory, and the one named by
					// file gets the name, matching what GetNodeFilePath reads.
					XmlElement fileNode = this.xmlDoc.CreateElement(folder);
					XmlElement folderNode = this.xmlDoc.CreateElement(file);
					if ((folderNode != null) && (fileNode != null))
					{
						string fileName = string.Empty;
						string folderPath = string.Empty;

						// Splits at the last separator, e.g. "C:\Rec\a.wav" gives name "a.wav" and
						// folder "C:\Rec"; a path without a separator stores both as empty.
						int index = path.LastIndexOf(Path.DirectorySeparatorChar);
						if (index >= 0)
						{
							fileName = path.Substring(index + 1).Trim();
							folderPath = path.Substring(0, index).Trim();
						}
						folderNode.InnerText = fileName;
						fileNode.InnerText = folderPath;
						if ((itemNode.AppendChild(folderNode) != null) && (itemNode.AppendChild(fileNode) != null))
						{
							appendSuccess = true;
						}
					}
				}
			}
			catch (Exception)
			{
			}

			// --
			return appendSuccess;
		}



		protected string GetActualFolderPath(string folderPath)
		{
			if ((folderPath == null) || (folderPath == string.Empty)) return string.Empty;

			try
			{
				// Normalizes drive paths: "D:" becomes "D:\" and "D:Rec" becomes "D:\Rec"; paths
				// longer than three characters lose trailing separators.
				if (folderPath.Length == 2 && folderPath[1] == Path.VolumeSeparatorChar)
				{
					folderPath += Path.DirectorySeparatorChar;
				}
				else if (folderPath.Length >= 3 && folderPath[1] == Path.VolumeSeparatorChar && folderPath[2] != Path.DirectorySeparatorChar)
				{
					folderPath = folderPath.Insert(2, Path.DirectorySeparatorChar.ToString());
				}
				if (folderPath.Length > 3)
				{
					folderPath = folderPath.TrimEnd(Path.DirectorySeparatorChar);
				}
				// Paths starting with a separator skip the drive lookup.
				if (folderPath.Length >= 2 && folderPath[0] != Path.DirectorySeparatorChar)
				{
					try
					{
						System.Text.StringBuilder sb = new System.Text.StringBuilder(300);
						uint length = (uint)sb.Capacity;
						// Asks WNetGetConnection for the connection behind the drive; a result of
						// 0 replaces the drive prefix with the returned name, e.g. "Z:\Rec"
						// becomes "\\host\share\Rec", while other drives keep the path unchanged.
						if (DSS.UtilityLib.Win32.WNetGetConnection(folderPath.Substring(0, 2), sb, ref length)
							== 0u)
						{
							string drivepath = sb.ToString().TrimEnd(Path.DirectorySeparatorChar);
							// Substring(3) drops the "X:\" prefix that was normalized above.
							string path = folderPath.Length > 2 ? folderPath.Substring(3) : string.Empty;
							if (folderPath.Length > 3)
							{
								folderPath = drivepath + Path.DirectorySeparatorChar + path;
							}
							else
							{
								folderPath = drivepath;
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
			catch (Exception)
			{
			}
			
			return folderPath;
        }
	}
}
