/*
 * Wraps an XmlDocument and runs XPath queries against it.
 */
using System.Xml;

namespace DSS.GUIControlLib
{
	public class XMLDataReader
	{
		private XmlDocument _xml = null;

		public XmlDocument XML
		{
			set { _xml = value; }
			get { return _xml; }
		}

		public XMLDataReader(XmlDocument xml)
		{
			_xml = xml;
		}

		/// <summary>
		/// 値取得
		/// </summary>
		public string getValue(string strTarget)
		{
			// Takes the first node that matches the XPath expression and returns its text, or an
			// empty string when nothing matches; _xml must be non-null.
			XmlNode node = _xml.SelectSingleNode(strTarget);
			if(node == null) return string.Empty;
			return node.InnerText;
		}

		/// <summary>
		/// 指定したノードを得る
		/// </summary>
		public XmlNodeList getXmlNodes(string strTarget)
		{
			return _xml.SelectNodes(strTarget);
		}

	}
}
