/*
 * Compares two XML trees and collects, in the public arrXPath list, path-like strings for the
 * places where they differ. The node overload clears the list and walks both trees in parallel by
 * child index. The document overload walks the first document and looks each element up in the
 * second by name plus its type, id or name attributes. Both walkers return 1 on a difference and 0
 * otherwise, and each level prepends its own "/name[@attr='value']" segment to the entries its
 * children added. Callers read arrXPath after a call; because it is shared state, one instance
 * should run one comparison at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	/// Summary description for XmlComparer.
	/// </summary>
	public class XmlComparer : IComparer<XmlNode>
	{
		/// <summary>
		/// Gets one entry per difference found. Entries start as fragments and gain a prefix at
		/// each enclosing level on the way back up.
		/// </summary>
		public ArrayList arrXPath = new ArrayList();

		public XmlComparer()
		{
		}

		#region IComparer Members

		/// <summary>
		/// Returns 0 for equal and 1 for different, never a negative number, so it signals a
		/// difference rather than an ordering.
		/// </summary>
		public int  Compare (XmlNode x, XmlNode y)
		{
			this.arrXPath.Clear ();
			return this.CompareNode (x, y);
		}

		/// <summary>
		/// This overload does not clear arrXPath, so entries from earlier calls remain. Identical
		/// serialised text returns at once. Otherwise the walk starts at the first document's root,
		/// whose name is the first lookup path, e.g. "options"; that document must have a root
		/// element.
		/// </summary>
		public int  Compare (XmlDocument xmlDoc1, XmlDocument xmlDoc2)
		{
			if (xmlDoc1.OuterXml == xmlDoc2.OuterXml)
			{
				return 0;
			}
			XmlNode node1 = xmlDoc1.DocumentElement;
			return this.CompareNode (node1, node1.Name, xmlDoc2);
		}

		private int CompareNode (XmlNode node1, XmlNode node2)
		{
			int nModifiedFlag = 0;
			if (String.Compare (node1.OuterXml, node2.OuterXml) == 0)
				return 0;
			// Leaf case: for text nodes Value holds the text, so a changed text child adds an
			// empty entry that the parent turns into its own path. For example, <b x="1">t</b>
			// against u ends up as "/b[@x='1']". Elements have null Value on both sides and pass
			// through.
			if (node1.FirstChild == null || node2.FirstChild == null)
			{
				if (String.Compare (node1.Value, node2.Value) != 0)
				{
					this.arrXPath.Add (String.Empty);
					return 1;
				}
			}
			if (String.Compare (node1.Name, node2.Name) != 0)
			{
				this.arrXPath.Add ("/" + node1.Name);
				return 1;
			}
			XmlNamedNodeMap attrCol1, attrCol2;
			bool bNodeAdded = true;
			bool bFound = false;
			string strXPath = String.Empty;
			// The side with more attributes drives the loop, so attributes present only on that
			// side are caught. When node2 has more, a mismatch is recorded as the node path alone,
			// without the attribute name.
			if (node1.Attributes.Count >= node2.Attributes.Count)
			{
				attrCol1 = node1.Attributes;
				attrCol2 = node2.Attributes;
			}
			else
			{
				attrCol1 = node2.Attributes;
				attrCol2 = node1.Attributes;
				bNodeAdded = false;
			}
			foreach (XmlNode	attr1 in	attrCol1)
			{
				bFound = false;
				foreach (XmlNode attr2 in attrCol2)
				{
					if (attr1.Name == attr2.Name && attr1.Value == attr2.Value)
					{
						bFound = true;
						break;
					}
				}
				if (bFound)
				{
					// An attribute equal on both sides becomes a predicate of this node's segment,
					// e.g. id="3" gives [@id='3']. Mismatches are recorded but do not stop the
					// walk.
					strXPath = strXPath + "[@" + attr1.Name + "='" + attr1.Value + "']";
					continue;
				}
				else
				{
					if (bNodeAdded == false)
					{
						this.arrXPath.Add ("/" + node1.Name);
					}
					else
					{
						this.arrXPath.Add ("/" + node1.Name + "/@" + attr1.Name);
					}
					nModifiedFlag = 1;
				}
			}
			// The names are equal here, having passed the name check. For example, <item id="3"
			// order="2"> against order="5" records "/item/@order" and yields the segment
			// "/item[@id='3']".
			strXPath = "/" + node2.Name + strXPath;
			//check child node
			if (!node1.HasChildNodes || !node2.HasChildNodes)
			{
				if (String.Compare (node1.InnerText, node2.InnerText) != 0)
				{
					this.arrXPath.Add (strXPath);
					return 1;
				}
			}
			XmlNodeList childNodes1 = node1.ChildNodes;
			XmlNodeList childNodes2 = node2.ChildNodes;
			// Despite its name this is the larger count. XmlNodeList's indexer returns null past
			// the end, and the branches below use that to detect extra children on either side.
			int nMinCount = Math.Max (childNodes1.Count, childNodes2.Count);
			for (int	nCount = 0; nCount < nMinCount;	nCount ++)
			{
				if (childNodes1[nCount] != null && childNodes2[nCount] != null)
				{
					// The recursive call's own entries start at nSavedCount, and the loop below
					// starts there. For example, with 4 saved and 2 added, entries 4 and 5 get
					// strXPath prepended.
					int nSavedCount = this.arrXPath.Count;
					if (this.CompareNode (childNodes1[nCount], childNodes2[nCount]) != 0)
					{
						for (int nModifyCount = this.arrXPath.Count - (this.arrXPath.Count - nSavedCount);
							 nModifyCount < this.arrXPath.Count; nModifyCount++)
						{
							this.arrXPath[nModifyCount] = strXPath + (String) this.arrXPath[nModifyCount];
						}
						nModifiedFlag = 1;
					}
					else
					{
						continue;
					}
				}
				else
					if (childNodes1[nCount] != null)
				{
					// An extra child in node1 is described by its local name and all its
					// attributes joined with "and", under strXPath. A child without an attribute
					// collection, such as text, adds no entry but still marks a change.
					if (childNodes1[nCount].Attributes != null)
					{
						XmlAttributeCollection childAttributes = childNodes1[nCount].Attributes;
						StringBuilder strXPathBuilder = new StringBuilder( @"/" );
						strXPathBuilder.Append( childNodes1[nCount].LocalName );
						strXPathBuilder.Append( @"[" );
						bool bIsFlag = true;
						foreach ( XmlNode attributeNode in childAttributes )
						{
							if ( !bIsFlag )
							{
								strXPathBuilder.Append( " and ");
							}
							else
							{
								bIsFlag = false;
							}
                            strXPathBuilder.Append("@");
							strXPathBuilder.Append( attributeNode.Name );
							strXPathBuilder.Append( "='" );
							strXPathBuilder.Append( attributeNode.Value );
							strXPathBuilder.Append( "'" );
						}
						strXPathBuilder.Append( @"]" );
						this.arrXPath.Add( strXPath + strXPathBuilder.ToString() );
					}
				}
				else
				{
					// An extra child in node2 is reported only as this node's path.
					this.arrXPath.Add (strXPath);
				}
				nModifiedFlag = 1;
			}
			if (nMinCount == 0)
			{
				if (childNodes1.Count != 0 || childNodes2.Count != 0)
				{
					this.arrXPath.Add (strXPath);
					return 1;
				}
			}
			return nModifiedFlag;
		}

		private int CompareNode (XmlNode xmlNode, string strXPath, XmlDocument xmlDoc)
		{
			if (xmlNode.Attributes != null)
			{
				foreach (XmlAttribute attr in xmlNode.Attributes)
				{
					if (attr.Name == "type" || attr.Name == "id" || attr.Name == "name")
					{
						strXPath = strXPath + "[@" + attr.Name + "='" + attr.Value + "']";
					}
				}
			}
			XmlNode newXmlNode = xmlDoc.SelectSingleNode (strXPath);

            // A node with no counterpart records its full lookup path and returns 0, so the caller
            // neither prefixes it nor counts it as a change. Compare can therefore return 0 while
            // arrXPath holds entries.
            if (newXmlNode == null)
            {
                arrXPath.Add(strXPath);
                return 0;
            }

            int nModifiedFlag = 0;
			if (String.Compare (xmlNode.OuterXml, newXmlNode.OuterXml) == 0)
				return 0;
			if (xmlNode.FirstChild == null || newXmlNode.FirstChild == null)
			{
				if (String.Compare (xmlNode.Value, newXmlNode.Value) != 0)
				{
					this.arrXPath.Add (String.Empty);
					return 1;
				}
			}
			if (String.Compare (xmlNode.Name, newXmlNode.Name) != 0)
			{
				this.arrXPath.Add ("/" + xmlNode.Name);
				return 1;
			}
			// Any exception in the rest of the comparison is swallowed, and the flag gathered so
			// far is returned.
			try
			{
				XmlNamedNodeMap attrCol1, attrCol2;
				bool bNodeAdded = true;
				bool bFound = false;
				string strXPath1 = String.Empty;
				if (xmlNode.Attributes.Count >= newXmlNode.Attributes.Count)
				{
					attrCol1 = xmlNode.Attributes;
					attrCol2 = newXmlNode.Attributes;
				}
				else
				{
					attrCol1 = newXmlNode.Attributes;
					attrCol2 = xmlNode.Attributes;
					bNodeAdded = false;
				}
				foreach (XmlNode attr1 in attrCol1)
				{
					bFound = false;
					foreach (XmlNode attr2 in attrCol2)
					{
						if (attr1.Name == attr2.Name && attr1.Value == attr2.Value)
						{
							bFound = true;
							break;
						}
					}
					if (bFound)
					{
						strXPath1 = strXPath1 + "[@" + attr1.Name + "='" + attr1.Value + "']";
						continue;
					}
					else
					{
						if (bNodeAdded == false)
						{
							this.arrXPath.Add ("/" + xmlNode.Name);
						}
						else
						{
							this.arrXPath.Add ("/" + xmlNode.Name + "/@" + attr1.Name);
						}
						nModifiedFlag = 1;
					}
				}
				// This prefix, used for entries from children, comes from the counterpart's name
				// and the attributes that are equal on both sides. Lookups use the keyed strXPath
				// instead.
				strXPath1 = "/" + newXmlNode.Name + strXPath1;
				//check child node
				if (!xmlNode.HasChildNodes || !newXmlNode.HasChildNodes)
				{
					if (String.Compare (xmlNode.InnerText, newXmlNode.InnerText) != 0)
					{
						this.arrXPath.Add (strXPath1);
						return 1;
					}
				}
				XmlNodeList childNodes1 = xmlNode.ChildNodes;
				XmlNodeList childNodes2 = newXmlNode.ChildNodes;
				int nMinCount = Math.Max (childNodes1.Count, childNodes2.Count);
				for (int nCount = 0; nCount < nMinCount; nCount++)
				{
					// childNodes2 is checked here only for having an item at this index; the
					// child's real counterpart is found by path in the recursive call.
					if (childNodes1[nCount] != null && childNodes2[nCount] != null)
					{
						int nSavedCount = this.arrXPath.Count;
						//Added the following chech to ignore the Comparison of "#Comment" Nodes inside oldxmlNode and Newxmlnode
						if (childNodes1[nCount].Name.ToLower() == "#comment")
                        {
							continue;
						}
						// Text children are not recursed into. Any difference in the two nodes'
						// whole inner XML is reported once as this node's path and ends the walk
						// at this level.
						if (childNodes1[nCount].Name.ToLower() != "#text")
						{
							if (this.CompareNode (childNodes1[nCount], strXPath + "/" + childNodes1[nCount].Name, xmlDoc) != 0)
							{
								for (int nModifyCount = this.arrXPath.Count - (this.arrXPath.Count - nSavedCount);
									nModifyCount < this.arrXPath.Count; nModifyCount++)
								{
									this.arrXPath[nModifyCount] = strXPath1 + (String)this.arrXPath[nModifyCount];
								}
								nModifiedFlag = 1;
							}
							else
							{
								continue;
							}
						}
						else
						{
							if (xmlNode.InnerXml != newXmlNode.InnerXml)
							{
								this.arrXPath.Add (strXPath1);
								return 1;
							}
							else
							{
								continue;
							}
						}
					}
					else
						if (childNodes1[nCount] != null)
					{
						if (childNodes1[nCount].Attributes != null)
						{
							XmlAttributeCollection childAttributes = childNodes1[nCount].Attributes;
							StringBuilder strXPathBuilder = new StringBuilder( @"/" );
							strXPathBuilder.Append( childNodes1[nCount].LocalName );
							strXPathBuilder.Append( @"[" );
							bool bIsFlag = true;
							foreach ( XmlNode attributeNode in childAttributes )
							{
								if ( !bIsFlag )
								{
									strXPathBuilder.Append( " and ");
								}
								else
								{
									bIsFlag = false;
								}
								strXPathBuilder.Append( "@" );
								strXPathBuilder.Append( attributeNode.Name );
								strXPathBuilder.Append( "='" );
								strXPathBuilder.Append( attributeNode.Value );
								strXPathBuilder.Append( "'" );
							}
							strXPathBuilder.Append( @"]" );
							this.arrXPath.Add( strXPath1 + strXPathBuilder.ToString() );
						}
					}
					else
					{
						this.arrXPath.Add (strXPath1);
					}
					nModifiedFlag = 1;
				}
				if (nMinCount == 0)
				{
					if (childNodes1.Count != 0 || childNodes2.Count != 0)
					{
						this.arrXPath.Add (strXPath1);
						return 1;
					}
				}
			}
			catch (Exception)
			{
			}
			return nModifiedFlag;
		}

		#endregion
	}

}
