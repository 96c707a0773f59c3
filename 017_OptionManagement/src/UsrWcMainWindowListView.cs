/*
 * Wraps one classification node and exposes its sort target, its sort order and its column items.
 * The sort fields use paths relative to that node. The items list is rebuilt on each access: the
 * getter parses every child of items into a UsrWcMainWindowListItem keyed by element name. The
 * setter clears items, writes new elements from a Hashtable of the same shape, and hands the node
 * back.
 */
using System.Xml;
using System.Collections;

namespace OptionManagement
{ 
	/// <summary>
	/// Instances come from UsrWcMainWindow's list view properties, one per classification kind.
	/// </summary>
	public class UsrWcMainWindowListView :XmlRefData
	{
		/// <summary>
		/// 並び替え条件の項目の名前XPath名
		/// </summary>
		private const string strTargetXPath = "sort_info/target";
		/// <summary>
		/// 並び替え条件の整列順XPath名
		/// </summary>
		private const string strOrderXPath = "sort_info/order";
		/// <summary>
		/// 項目リストXPath名
		/// </summary>
		private const string strItamXPath = "items";

		/// <summary>
		/// 表示設定
		/// </summary>
		private const string strEnable = "enabled";
		/// <summary>
		/// 表示順
		/// </summary>
		private const string strOrder = "order";
		/// <summary>
		/// 横幅
		/// </summary>
		private const string strWidth = "width";
		/// <summary>
		/// フィルタ
		/// </summary>
		private const string strFilter = "filter";
		/// <summary>
		/// 種類
		/// </summary>
		private const string strKind = "kind";
		/// <summary>
		/// 指定値
		/// </summary>
		private const string strSpecify = "specify";
	
		/// <summary>
		/// 並び替え条件の項目の名前
		/// </summary>
		public string strSortInfoTarget
		{
			get { return getValue(strTargetXPath); }
			set { setValue(strTargetXPath, value.ToString()); }
		}
	
		/// <summary>
		/// 並び替え条件の整列順
		/// </summary>
		public uint uiSortInfoOrder
		{
			// Sort order is a numeric text at sort_info/order, parsed by getUintValue.
			get { return getUintValue(strOrderXPath); }
			set { setValue(strOrderXPath, value.ToString()); }
		}
	
		/// <summary>
		/// 項目リスト
		/// </summary>
		public Hashtable cntItems
		{
			get
			{
				Hashtable hash = new Hashtable();
				
				XmlNode xmlNode = getXmlNode(strItamXPath);
				
				// The items element must exist, because ChildNodes is read from the lookup result
				// with no null check.
				foreach (XmlNode childNode in xmlNode.ChildNodes)
				{
					string value;
					UsrWcMainWindowListItem item = new UsrWcMainWindowListItem();
					
					value = getAttValue(childNode, strEnable);
					// An absent or empty attribute leaves the field at its default 0; for example,
					// width="120" gives uiWidth 120, while non-numeric text makes uint.Parse
					// throw.
					if ( !string.IsNullOrEmpty(value) ) item.uiEnabled = uint.Parse(value);
					
					value = getAttValue(childNode, strOrder);
					if ( !string.IsNullOrEmpty(value) ) item.uiOrder = uint.Parse(value);
					
					value = getAttValue(childNode, strWidth);
					if ( !string.IsNullOrEmpty(value) ) item.uiWidth = uint.Parse(value);
		
					// Reading is positional: filter must be the item's first child, kind the
					// filter's first child and specify its last; if the filter has a single child,
					// kind and specify read the same node.
					XmlNode fileterNode = childNode.FirstChild;
	 
					value = getAttValue(fileterNode, strEnable);
					if ( !string.IsNullOrEmpty(value) ) item.uiFilter = uint.Parse(value);
					
					XmlNode kindNode = fileterNode.FirstChild;
					item.strKind = kindNode.InnerText;
					
					XmlNode specifyNode = fileterNode.LastChild;
					item.strSpecify = specifyNode.InnerText;
				
					// Keys are element names, and Hashtable.Add throws on a duplicate, so two
					// items with the same element name make the getter fail.
					hash.Add(childNode.Name, item);
				}
				return hash;
			}
			set
			{
				XmlNode xmlNode = getXmlNode(strItamXPath);
				// New elements are created from the node's own document because AppendChild
				// rejects nodes from another document.
				XmlDocument xmlDoc = xmlNode.OwnerDocument;
				
				// Runs before anything is appended; the loop appends to whatever node this call
				// leaves in xmlNode, which may be replaced since it is passed by ref.
				removeChild(ref xmlNode);
				
				Hashtable tmpHash = value;
				// Hashtable enumeration order is unspecified, so element order in the written XML
				// need not match any list order; the order attribute carries the display order.
				IDictionaryEnumerator iter = tmpHash.GetEnumerator();
				while(iter.MoveNext())
				{
					// Keys must be strings and values UsrWcMainWindowListItem, or these casts
					// throw InvalidCastException.
					string listItemKey = (string)iter.Key;
					UsrWcMainWindowListItem item = (UsrWcMainWindowListItem)iter.Value;
					
					// 項目ノード
					XmlElement listItemElement = xmlDoc.CreateElement(listItemKey);
					// Values are written as decimal text, matching the getter's uint.Parse, so a
					// round trip keeps the numbers.
					listItemElement.SetAttribute(strEnable, item.uiEnabled.ToString());
					listItemElement.SetAttribute(strOrder, item.uiOrder.ToString());
					listItemElement.SetAttribute(strWidth, item.uiWidth.ToString());
					xmlNode.AppendChild(listItemElement);
					
					// フィルタノード
					XmlElement fileterElement = xmlDoc.CreateElement(strFilter);
					// Filter, kind and specify are appended in this order, which is the
					// first-child and last-child layout the getter expects.
					fileterElement.SetAttribute(strEnable, item.uiFilter.ToString());
					listItemElement.AppendChild(fileterElement);
					
					// 種別ノード
					XmlElement kindElement = xmlDoc.CreateElement(strKind);
					kindElement.InnerText = item.strKind;
					fileterElement.AppendChild(kindElement);
					
					// 指定値ノード
					XmlElement specifyElement = xmlDoc.CreateElement(strSpecify);
					specifyElement.InnerText = item.strSpecify;
					fileterElement.AppendChild(specifyElement);
				}
		
				// Hands the rebuilt node back under the same relative items path.
				setXmlNode(strItamXPath, xmlNode);
			}
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xmlNode">リストビュー設定ノード</param>
		public UsrWcMainWindowListView(XmlNode xmlNode)
			: base(xmlNode)
		{
		}
	}
}
