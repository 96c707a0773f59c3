/*
 * Maps the Download section of an XML settings document onto typed properties for auto-download,
 * job data, renaming and deletion: group and fixed attributes pass through as strings, and element
 * values go through getUintValue and ToString. The rename format list is rebuilt from, and written
 * back to, the Format elements under FormatList2. The WCS download destination is the exception:
 * when an instance holds a DownloadExSettingsHandler, that property reads and writes the same path
 * in a target option document obtained from the handler, and reads this document only as a
 * fallback.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	/// Summary description for CfgWfDownload.
	/// </summary>
	public class CfgWfDownload: CfgElementBase 
	{
        /// <summary>
        /// This stays null when the single-argument constructor is used, and the WCS destination
        /// property then skips the target option document.
        /// </summary>
        private DownloadExSettingsHandler downloadEx = null;

		private const string		strAutoDownloadOptionGroupXPath											="/Download/AutoDownloadOption/@group";
		private const string		strAutoDownloadOptionUserXPath											="/Download/AutoDownloadOption/@fixed";
		private const string		strAutoDownloadOptionDoNotDisplayTheMainWindowXPath						="/Download/AutoDownloadOption/DoNotDisplayTheMainWindow";
		private const string		strAutoDownloadOptionPromptForSelectingTheFileToDownloadXPath			="/Download/AutoDownloadOption/PromptForSelectingTheFileToDownload";
		/// <summary>
		/// Unlike the other paths, this one is also looked up in the target option document by the
		/// destination property.
		/// </summary>
		private const string		strAutoDownloadOptionDownloadViaWCS										="/Download/AutoDownloadOption/DownloadViaWCS";


		private const string		strDisplayJobDataGroupXPath												="/Download/JobDataSetting/@group";
		private const string		strDisplayJobDataUserXPath												="/Download/JobDataSetting/@fixed";
		private const string		strDisplayJobDataPromptForDataEveryTimeAFileIsDownloadedXPath			="/Download/JobDataSetting/PromptForDataEveryTimeAFileIsDownloaded";
		private const string		strDisplayJobDataUseTransponderToInputJobDataXPath						="/Download/JobDataSetting/UseTransponderToInputJobData";

		private const string		strRenameXPath															="/Download/Rename/Enable";
		private const string		strRenameGroupXPath														="/Download/Rename/@group";
		private const string		strRenameUserXPath														="/Download/Rename/@fixed";
		/// <summary>
		/// The rename list lives under FormatList2, not FormatList; the getter reads its Format
		/// children and the setter rebuilds them.
		/// </summary>
		private const string		strRenameFormatListXPath												="/Download/Rename/FormatList2";
		private const string		strRenameFormatXPath													="/Download/Rename/FormatList2/Format";
		private const string		strTagRenameFormat														="Format";
		private const string		strRenameFormatSeparatorXPath											="/Download/Rename/Separator";

		private const string		strDeleteGroupXPath														="/Download/Delete/@group";
		private const string		strDeleteUserXPath														="/Download/Delete/@fixed";
		private const string		strDeleteDeleteOriginalXPath											="/Download/Delete/DeleteOriginal";
		private const string		strDeleteDisplayConfirmationDialogXPath									="/Download/Delete/DisplayConfirmationDialog";
		private const string		strDeleteDeleteLockedDSSFileXPath										="/Download/Delete/DeleteLockedDSSFile";


		private const string		strxAttributeEnable														="enable";
		private const string		strxAttributeType														="type";
		private const string		strxAttributeOrder														="order";

		public string strAutoDownloadOptionGroup
		{
			get
			{
				return getValue(strAutoDownloadOptionGroupXPath);
			}
			set
			{
				setValue(strAutoDownloadOptionGroupXPath,value);
			}
		}
		public string strAutoDownloadOptionUser
		{
			get
			{
				return getValue(strAutoDownloadOptionUserXPath);
			}
			set
			{
				setValue(strAutoDownloadOptionUserXPath,value);
			}
		}
		public uint uiAutoDownloadOptionDoNotDisplayTheMainWindow
		{
			get
			{
				return getUintValue(strAutoDownloadOptionDoNotDisplayTheMainWindowXPath);
			}
			set
			{
				setValue(strAutoDownloadOptionDoNotDisplayTheMainWindowXPath,value.ToString());
			}
		}
		public uint uiAutoDownloadOptionPromptForSelectingTheFileToDownload
		{
			get
			{
				return getUintValue(strAutoDownloadOptionPromptForSelectingTheFileToDownloadXPath);
			}
			set
			{
				setValue(strAutoDownloadOptionPromptForSelectingTheFileToDownloadXPath,value.ToString());
			}
		}
		/// <summary>
		/// The target option document is used first. There, a missing node, unparsable text or 99
		/// gives Dest_DownloadDORVETRO, 999 falls back to the value in this document, and any other
		/// number is cast straight to the enum.
		/// </summary>
		public DS9500DonwloadDestination uiAutoDownloadOptionDownloadViaWCS
		{
			// Whenever the handler supplies a target document, the result comes from there or from
			// the 999 fallback; this document's value is read directly only without a handler or
			// when GetTargetOption returns false.
			get
			{
                // Zero is only a placeholder; a failed parse returns before it is used.
                uint uiDest = 0;
                XmlDocument theNode;
                if (downloadEx != null && downloadEx.GetTargetOption(out theNode))
                {
                    XmlNode destNode = theNode.SelectSingleNode(strAutoDownloadOptionDownloadViaWCS);
                    if (destNode == null)
                        return DS9500DonwloadDestination.Dest_DownloadDORVETRO;

                    if (uint.TryParse(destNode.InnerText, out uiDest))
                    {
                        // 99 is a fixed marker for Dest_DownloadDORVETRO, whatever number that enum
                        // member has.
                        if (uiDest == 99)
                        {
                            return DS9500DonwloadDestination.Dest_DownloadDORVETRO;
                        }
                        else if (uiDest == 999)
                        {
                            // For example, target text "999" with 2 stored in this document
                            // returns the member numbered 2.
                            uint uiVal = getUintValue(strAutoDownloadOptionDownloadViaWCS);
                            return (DS9500DonwloadDestination)uiVal;
                        }
                        else
                        {
                            // The cast is unchecked, so target text "3" returns
                            // (DS9500DonwloadDestination)3 whether or not a member has that
                            // number.
                            return (DS9500DonwloadDestination)uiDest;
                        }
                    }
                    else
                    {
                        return DS9500DonwloadDestination.Dest_DownloadDORVETRO;
                    }
                }                
				// For example, with no handler and 1 stored here, the result is the member
				// numbered 1.
				uiDest=getUintValue(strAutoDownloadOptionDownloadViaWCS);
				return (DS9500DonwloadDestination)uiDest;
			}
			// Writes only to the target option document, never to this one; without a handler,
			// when GetTargetOption fails, or when the node is missing there, the assignment has no
			// effect.
			set
			{
                XmlDocument theNode;
                if (downloadEx != null && downloadEx.GetTargetOption(out theNode))
                {
                    XmlNode destNode = theNode.SelectSingleNode(strAutoDownloadOptionDownloadViaWCS);
                    if (destNode != null)
                    {
                        // The enum is stored as its underlying number, so the member numbered 3
                        // becomes "3", and the edited document is then handed back through
                        // SetTargetOption.
                        destNode.InnerText = ((uint)value).ToString();
                        downloadEx.SetTargetOption(theNode);
                    }
                }                
			}
		}
		public string strDisplayJobDataGroup
		{
			get
			{
				return getValue(strDisplayJobDataGroupXPath);
			}
			set
			{
				setValue(strDisplayJobDataGroupXPath,value);
			}
		}
		public string strDisplayJobDataUser
		{
			get
			{
				return getValue(strDisplayJobDataUserXPath);
			}
			set
			{
				setValue(strDisplayJobDataUserXPath,value);
			}
		}
		public uint uiDisplayJobDataPromptForDataEveryTimeAFileIsDownloaded
		{
			get
			{
				return getUintValue(strDisplayJobDataPromptForDataEveryTimeAFileIsDownloadedXPath);
			}
			set
			{
				setValue(strDisplayJobDataPromptForDataEveryTimeAFileIsDownloadedXPath,value.ToString());
			}
		}
		/// <summary>
		/// Backed by the Enable element under Rename; the format list and separator are separate
		/// properties.
		/// </summary>
		public uint uiRename
		{
			get
			{
				return getUintValue(strRenameXPath);
			}
			set
			{
				setValue(strRenameXPath,value.ToString());
			}
		}
		public string strRenameGroup
		{
			get
			{
				return getValue(strRenameGroupXPath);
			}
			set
			{
				setValue(strRenameGroupXPath,value);
			}
		}
		public string strRenameUser
		{
			get
			{
				return getValue(strRenameUserXPath);
			}
			set
			{
				setValue(strRenameUserXPath,value);
			}
		}
		/// <summary>
		/// rename format list
		/// </summary>
		private ArrayList _arrRenameFormat=new ArrayList();
		/// <summary>
		/// The getter clears and refills one shared ArrayList on each call, so a list returned
		/// earlier changes too; after a set, the shared list is the caller's own, which the next
		/// get clears.
		/// </summary>
		public ArrayList arrRenameFormat
		{
			get
			{
				//clear list
				_arrRenameFormat.Clear();
				//rename group
				XmlNodeList nodeList=getXmlNodes(strRenameFormatXPath);
				foreach(XmlNode node in nodeList)
				{
					CfgWfRenameFormat tagCfgRO=new CfgWfRenameFormat();	
					foreach(XmlAttribute attr in node.Attributes)
					{
						if(string.Compare(attr.Name,strxAttributeEnable)==0)
						{
							// Case-sensitive match; unparsable text such as "-1" or an empty
							// string becomes int.MaxValue, the uint 2147483647.
							uint uiTemp;
							if(!uint.TryParse(attr.Value,out uiTemp))
							{
								uiTemp=int.MaxValue;
							}
							tagCfgRO.uiEnable=uiTemp;
						}
						else if(string.Compare(attr.Name,strxAttributeType)==0)
						{
							uint uiTemp;
							if(!uint.TryParse(attr.Value,out uiTemp))
							{
								uiTemp=int.MaxValue;
							}
							tagCfgRO.uiType=uiTemp;
						}
						else
						{
							// Every attribute other than enable and type is taken as the order, so
							// an extra attribute can overwrite it.
							uint uiTemp;
							if(!uint.TryParse(attr.Value,out uiTemp))
							{
								uiTemp=int.MaxValue;
							}
							tagCfgRO.uiOrder=uiTemp;
						}
					}
					_arrRenameFormat.Add(tagCfgRO);//store
				}
				return _arrRenameFormat;
			}
			set
			{
				// The FormatList2 node must exist, since its OwnerDocument is read without a
				// check.
				_arrRenameFormat=value;
				//variable
				XmlNode theNode=getXmlNode(strRenameFormatListXPath);
				XmlDocument parentDoc=theNode.OwnerDocument;
				
				removeChild(ref theNode);//remove old node
				XmlElement ele;
				XmlAttribute xaEnable,xaType,xaOrder;
				foreach(CfgWfRenameFormat tagCfgRO in _arrRenameFormat)
				{
					ele=parentDoc.CreateElement(strTagRenameFormat);
					theNode.AppendChild(ele);
					// All three attributes are written as decimal text for every item, so a
					// 2147483647 fallback read earlier is written back as that number.
					xaEnable=parentDoc.CreateAttribute(strxAttributeEnable);
					xaEnable.InnerText=tagCfgRO.uiEnable.ToString();
					ele.SetAttributeNode(xaEnable);
					
					xaType=parentDoc.CreateAttribute(strxAttributeType);							
					xaType.InnerText=tagCfgRO.uiType.ToString();
					ele.SetAttributeNode(xaType);

					xaOrder=parentDoc.CreateAttribute(strxAttributeOrder);							
					xaOrder.InnerText=tagCfgRO.uiOrder.ToString();
					ele.SetAttributeNode(xaOrder);
				}
				
				// The rebuilt container is passed back to the base class at the same path.
				setXmlNode(strRenameFormatListXPath,theNode);//add new node
			}
		}
		public uint uiRenameFormatSeparator
		{
			get
			{
				return getUintValue(strRenameFormatSeparatorXPath);
			}
			set
			{
				setValue(strRenameFormatSeparatorXPath,value.ToString());
			}
		}
		public string strDeleteGroup
		{
			get
			{
				return getValue(strDeleteGroupXPath);
			}
			set
			{
				setValue(strDeleteGroupXPath,value);
			}
		}
		public string strDeleteUser
		{
			get
			{
				return getValue(strDeleteUserXPath);
			}
			set
			{
				setValue(strDeleteUserXPath,value);
			}
		}
		public uint uiDeleteDeleteOriginal
		{
			get
			{
				return getUintValue(strDeleteDeleteOriginalXPath);
			}
			set
			{
				setValue(strDeleteDeleteOriginalXPath,value.ToString());
			}
		}
		public uint uiDeleteDisplayConfirmationDialog
		{
			get
			{
				return getUintValue(strDeleteDisplayConfirmationDialogXPath);
			}
			set
			{
				setValue(strDeleteDisplayConfirmationDialogXPath,value.ToString());
			}
		}
		public uint uiDeleteDeleteLockedDSSFile
		{
			get
			{
				return getUintValue(strDeleteDeleteLockedDSSFileXPath);
			}
			set
			{
				setValue(strDeleteDeleteLockedDSSFileXPath,value.ToString());
			}
		}

		/// <summary>
		/// With this constructor, assignments to the WCS destination property change nothing.
		/// </summary>
		public CfgWfDownload(XmlDocument xmlDoc)
			:base(xmlDoc)
		{
		}

        /// <summary>
        /// Only the WCS destination property uses the handler; every other property still goes
        /// through the base helpers alone.
        /// </summary>
        internal CfgWfDownload(XmlDocument xmlDoc, DownloadExSettingsHandler downloadEx)
            : base(xmlDoc)
		{
            this.downloadEx = downloadEx;
		}
	}
}
