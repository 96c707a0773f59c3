/*
 * Maps the AutomaticCollection section of an XML settings document onto typed properties, each
 * handing a fixed absolute XPath to the base helpers getValue, getUintValue or setValue. The group
 * and fixed attributes pass through as raw strings, and the two function settings are read through
 * getUintValue and written back as decimal text. The rule list is the one composite setting: its
 * getter builds a CfgWfRule from each Rule element's attributes, and its setter regenerates the
 * Rule elements under RuleList from a list.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	/// Summary description for CfgWfAutoCollection.
	/// </summary>
	public class CfgWfAutoCollection: CfgElementBase
	{
		private const string		strAutomaticCollectionGroupXPath										= "/AutoCollection/AutomaticCollection/@group";
		private const string		strAutomaticCollectionUserXPath											= "/AutoCollection/AutomaticCollection/@fixed";
		private const string		strAutomaticCollectionActivateAutomaticCollectionFunctionXPath			= "/AutoCollection/AutomaticCollection/ActivateAutomaticCollectionFunction";
		private const string		strAutomaticCollectionFunctionValueXPath								= "/AutoCollection/AutomaticCollection/FunctionValue";
		
		/// <summary>
		/// RuleList is the container the setter rebuilds; the Rule path selects its children for
		/// the getter, and strTagRule names each element the setter creates.
		/// </summary>
		private const string		strAutomaticCollectionRuleListXPath										= "/AutoCollection/AutomaticCollection/RuleList";
		private const string		strAutomaticCollectionRuleXPath											= "/AutoCollection/AutomaticCollection/RuleList/Rule";
		private const string		strTagRule																= "Rule";

		private const string		strxAttributeAuthor														= "author";
		private const string		strxAttributeWorktype													= "worktype";
		private const string		strxAttributeDestination												= "destination";

		public string strAutomaticCollectionGroup
		{
			get
			{
				return getValue(strAutomaticCollectionGroupXPath);
			}
			set
			{
				setValue(strAutomaticCollectionGroupXPath,value);
			}
		}
		/// <summary>
		/// Backed by the fixed attribute, not by an element named User.
		/// </summary>
		public string strAutomaticCollectionUser
		{
			get
			{
				return getValue(strAutomaticCollectionUserXPath);
			}
			set
			{
				setValue(strAutomaticCollectionUserXPath,value);
			}
		}
		public uint uiAutomaticCollectionActivateAutomaticCollectionFunction
		{
			get
			{
				return getUintValue(strAutomaticCollectionActivateAutomaticCollectionFunctionXPath);
			}
			set
			{
				setValue(strAutomaticCollectionActivateAutomaticCollectionFunctionXPath,value.ToString());
			}
		}
		public uint uiAutomaticCollectionFunctionValue
		{
			get
			{
				return getUintValue(strAutomaticCollectionFunctionValueXPath);
			}
			set
			{
				setValue(strAutomaticCollectionFunctionValueXPath,value.ToString());
			}
		}
		
		/// <summary>
		/// rule list(get set)
		/// </summary>
		private ArrayList _cntAutomaticCollectionRuleList=new ArrayList();
		/// <summary>
		/// The getter clears and refills one shared ArrayList on each call, so a list returned
		/// earlier changes too; after a set, that shared list is the caller's own, which the next
		/// get clears.
		/// </summary>
		public ArrayList cntAutomaticCollectionRuleList
		{
			get
			{
				//clear list
				_cntAutomaticCollectionRuleList.Clear();
				//rule group
				XmlNodeList nodeList=getXmlNodes(strAutomaticCollectionRuleXPath);
				foreach(XmlNode node in nodeList)
				{
					CfgWfRule tagCfgRule=new CfgWfRule();	
					//read author
					foreach(XmlAttribute attr in node.Attributes)
					{
						// Names match case-sensitively; other attributes are ignored, and a
						// missing one leaves that CfgWfRule field untouched.
						if(string.Compare(attr.Name,strxAttributeAuthor)==0)
						{
							tagCfgRule.strAuthor=attr.Value;
						}
						else if(string.Compare(attr.Name,strxAttributeWorktype)==0)
						{
							tagCfgRule.strWorktype=attr.Value;
						}
						else if(string.Compare(attr.Name,strxAttributeDestination)==0)
						{
							tagCfgRule.strFolder=attr.Value;
						}
					}
					_cntAutomaticCollectionRuleList.Add(tagCfgRule);//store
				}
				return _cntAutomaticCollectionRuleList;
			}
			set
			{
				_cntAutomaticCollectionRuleList=value;
				//variable
				XmlNode theNode=getXmlNode(strAutomaticCollectionRuleListXPath);
				// The RuleList node must already exist, since its OwnerDocument is read without a
				// check and supplies the elements appended below.
				XmlDocument parentDoc=theNode.OwnerDocument;
				
				removeChild(ref theNode);//remove old node
				XmlElement ele;
				XmlAttribute xaAuthor,xaWorktype,xaFolder;
				foreach(CfgWfRule tagCfgRule in _cntAutomaticCollectionRuleList)
				{
					// Rules are written in list order, each with all three attributes; an item
					// that is not a CfgWfRule makes the foreach cast throw.
					ele=parentDoc.CreateElement(strTagRule);
					theNode.AppendChild(ele);
					xaAuthor=parentDoc.CreateAttribute(strxAttributeAuthor);
					xaAuthor.InnerText=tagCfgRule.strAuthor;
					ele.SetAttributeNode(xaAuthor);
					
					xaWorktype=parentDoc.CreateAttribute(strxAttributeWorktype);							
					xaWorktype.InnerText=tagCfgRule.strWorktype;
					ele.SetAttributeNode(xaWorktype);

					xaFolder=parentDoc.CreateAttribute(strxAttributeDestination);							
					xaFolder.InnerText=tagCfgRule.strFolder;
					ele.SetAttributeNode(xaFolder);
				}
				
				setXmlNode(strAutomaticCollectionRuleListXPath,theNode);//add new node
			}
		}
		public CfgWfAutoCollection(XmlDocument xmlDoc)
			:base(xmlDoc)
		{
		}
	}
}
