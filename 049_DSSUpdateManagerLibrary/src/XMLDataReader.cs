/*
 * Reads and writes single values in an XmlDocument by XPath, falling back to defaults for missing
 * or unparsable values, and can create a missing element path.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;

namespace DSS.UpdateManagerLibrary
{
	public class XMLDataReader
	{	
		protected XmlDocument _xml;
		public XmlDocument XML
		{
			set
			{
				_xml = value;
			}
			get
			{
				return _xml;
			}
		}

		public XMLDataReader(XmlDocument xml)
		{
			_xml = xml;			
		}

		public string getValue(string strTarget)
		{
			XmlNode n = _xml.SelectSingleNode(strTarget);

			// A missing node yields an empty string, which the numeric getters treat as absent.
			return ((n == null)? string.Empty : n.InnerText);
		}

		public XmlNodeList getXmlNodes(string strTarget)
		{
			XmlNodeList nodes = _xml.SelectNodes(strTarget);
			if(nodes != null)
			{
				return nodes;
			}
			return null;
		}

		public void setValue(string xpath, string value)
		{
			try
			{
				// Changes only a node that already exists; it never creates one, and XPath errors
				// are ignored.
				XmlNode node = _xml.SelectSingleNode(xpath); 
				if(node != null)
				{
					node.InnerText = value;
				}
			}
			catch(Exception)
			{
			}
		}

		public static XmlNode initNode(XmlDocument xmlDoc, string xpath)
		{
			// Returns null if the node already exists. Otherwise it builds missing ancestors first
			// by recursion and returns the new element. Example: with only /Config present,
			// "/Config/Update/Path" first creates Update under Config, then Path under Update.
			if( xmlDoc.SelectSingleNode( xpath ) == null )
			{
				string parent, child;

				XPathToParentAndChild(xpath,out parent, out child);

				XmlNode newNode = null, baseNode = null;

				if( parent.Length > 0 )
				{
					baseNode = xmlDoc.SelectSingleNode( parent );
				}else
				{
					baseNode = xmlDoc;
				}
			
				if( (baseNode == null) && (parent.Length != 0))
				{
					baseNode = initNode( xmlDoc, parent);
				}

				if( (baseNode != null) && (child.Length != 0) )
				{
					newNode = xmlDoc.CreateElement( child );
					baseNode.AppendChild( newNode );
				}

				return newNode;
			}

			return null;
		}

		private static void XPathToParentAndChild( string xpath, out string parent, out string child )
		{
			// The greedy parent group takes everything up to the last slash, so "/a/b/c" gives
			// "/a/b" and "c". "/a" does not match because nothing comes before the slash, so the
			// parent is empty and the child is "a".
			Match m = Regex.Match( xpath, @"^(?<parent>.+)/(?<child>[^/]+)$" );
			if( m.Success )
			{
				parent = m.Groups[ "parent" ].Value;
				child = m.Groups[ "child" ].Value;
			}else
			{
				parent = string.Empty;
				child = xpath.Trim( new char[]{ '/' }  );
			}
		}

		
		public int getIntValue( string xpath, int def )
		{
			string strValue = getValue( xpath );
			if( strValue.Length == 0 )
			{
				return def;
			}

			try
			{
				// Unparsable or out-of-range text such as "abc" returns def.
				return Convert.ToInt32( strValue );
			}
			catch( System.Exception )
			{
			}
			
			return def;
		}

		public long getLongValue( string xpath, long def )
		{
			string strValue = getValue( xpath );
			if( strValue.Length == 0 )
			{
				return def;
			}

			try
			{
				return Convert.ToInt64( strValue );
			}
			catch( System.Exception )
			{
			}
	
			return def;
		}

	}
}
