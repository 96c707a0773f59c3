/*
 * Reads and writes a per-folder FolderAttr.xml that records two flags, encryption and ownership,
 * as empty child elements under /root/attribute. The constructor fixes the file path. Load resets
 * both flags and then sets each one whose element is present. Save rebuilds the whole document
 * from the flags and writes it through SaveXML, removing the file if writing fails. Exceptions are
 * swallowed and reported only through the boolean results.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;

namespace DSS.FolderXMLLib
{
	public class FolderAttributeXml
	{
		protected const string xnameRoot		= "root";
		protected const string xnameAttribute	= "attribute";
		protected const string xnameEncrypt		= "cryptical";
		protected const string xnameOwnership   = "confidential";
		protected const string xpathAttribute   = "/root/attribute";

		protected const int maxRetry = 3;

		protected const string filename = "FolderAttr.xml";
		protected string xmlPath = string.Empty;
		protected string xmlComment = "DssPlayer FolderAttributeXML";

		// -- encryption
		protected bool attrEncrypt = false;
		// -- ownership
		protected bool attrOwnership = false;

		public FolderAttributeXml(string folderPath)
		{
			if ((folderPath != null) && (folderPath != string.Empty))
			{
				// Trailing whitespace and separators are trimmed so exactly one separator comes
				// before the name, e.g. "C:\Rec\\" gives "C:\Rec\FolderAttr.xml"; a null or empty
				// folder leaves xmlPath empty, so IsExist is false and Save returns false.
				this.xmlPath = folderPath.Trim().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar + filename;
			}
		}



		public bool Load()
		{
			// Resetting first means a missing or unparsable file reads as both flags false.
			this.attrEncrypt = false;
			this.attrOwnership = false;

			if(IsExist)
			{
				try
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.Load(this.xmlPath);
					XmlNode attributeNode = xmlDoc.SelectSingleNode(xpathAttribute);
					if ((attributeNode != null) && (attributeNode.ChildNodes != null))
					{
						for (int i = 0, count = attributeNode.ChildNodes.Count; i < count; ++i)
						{
							XmlNode node = attributeNode.ChildNodes.Item(i);
							if (node != null)
							{
								// Element names are matched case-insensitively and any other child
								// is ignored; the flag depends only on presence, not on content.
								if (node.Name.ToLower() == xnameEncrypt)
								{
									this.attrEncrypt = true;
								}
								else if (node.Name.ToLower() == xnameOwnership)
								{
									this.attrOwnership = true;
								}
							}
						}
					}
				}
				catch (Exception)
				{
				}

			}
			// Returns true in every case, including a missing or unreadable file.
			return true;
		}



		public bool Save()
		{
			bool saveSuccess = false;
			if (string.IsNullOrEmpty(this.xmlPath)) return false;

			try
			{
				XmlDocument xmlDoc = new XmlDocument();

				XmlDeclaration xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", null, null);
				xmlDoc.AppendChild(xmlDeclaration);

				XmlComment xmlComment = xmlDoc.CreateComment(this.xmlComment);
				xmlDoc.AppendChild(xmlComment);

				XmlElement folderAttrNode = xmlDoc.CreateElement(xnameRoot);
				xmlDoc.AppendChild(folderAttrNode);

				XmlElement attributeNode = xmlDoc.CreateElement(xnameAttribute);
				folderAttrNode.AppendChild(attributeNode);
				if (this.attrEncrypt)
				{
					XmlElement encryptNode = xmlDoc.CreateElement(xnameEncrypt);
					attributeNode.AppendChild(encryptNode);
				}
				if (this.attrOwnership)
				{
                    XmlElement ownershipNode = xmlDoc.CreateElement(xnameOwnership);
                    attributeNode.AppendChild(ownershipNode);
				}

                saveSuccess = SaveXML(xmlDoc, this.xmlPath);
			}
			catch (Exception)
			{
			}

			// A failed save removes the file, so a partly written document is not left behind for
			// Load.
			if (!saveSuccess)
			{
				try
				{
					if (File.Exists(this.xmlPath)) File.Delete(this.xmlPath);
				}
				catch (Exception)
				{
				}
			}

			return saveSuccess;
		}



		public bool Delete()
		{
			// A file that is already missing counts as deleted.
			if (!this.IsExist) return true;

            bool success = false;
			try
			{
				File.Delete(this.xmlPath);
                success = true;
			}
			catch (Exception)
			{
			}

            return success;
		}



		public bool Encryption
		{
			get { return this.attrEncrypt; }
			set { this.attrEncrypt = value; }
		}



		public bool Ownership
		{
			get { return this.attrOwnership; }
			set { this.attrOwnership = value; }
		}



		public bool IsExist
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



		protected bool SaveXML(XmlDocument document, string path)
		{
			if ((document == null) || (path == null) || (path == string.Empty)) return false;

			XmlTextWriter xmlWriter = null;
			bool saveSuccess = false;
			// Makes up to maxRetry (3) attempts, sleeping 25 ms only after
			// UnauthorizedAccessException; success or any other exception ends the loop at the
			// break.
			for (int i = 0; i < maxRetry; ++i)
			{
				try
				{
					string elementText = document.InnerXml;
					// When the markup ends with '>', a CRLF whitespace node is appended so the
					// file ends with a line break; on a retry the text then ends with that
					// whitespace and no second node is added.
					if (elementText[elementText.Length - 1] == '>')
					{
						XmlWhitespace wsNode = document.CreateWhitespace("\r\n");
						document.AppendChild(wsNode);
					}

					xmlWriter = new XmlTextWriter(path, System.Text.Encoding.UTF8);
					xmlWriter.Formatting = Formatting.Indented;
					xmlWriter.IndentChar = ' '; // prefer whitespace to '\t' tab
					xmlWriter.Indentation = 2;
					document.WriteTo(xmlWriter);
                    saveSuccess = true;
				}
				catch (System.UnauthorizedAccessException)
				{
					Thread.Sleep(25);
					continue;
				}
				catch (Exception)
				{
				}

				// --
				break;
			}

			// The writer is closed after the loop, which flushes the written document to the file.
			if (xmlWriter != null) xmlWriter.Close();

			return saveSuccess;
		}
	}
}
