/*
 * Maps the DirectRecording section of an XML settings document onto typed properties for recording
 * format, file naming, destination folder, prompts, voice comments, VCVA, start option, button
 * functions and the new button. Each section element carries group and fixed attributes, exposed
 * as raw strings, plus child elements read through getUintValue and written back with ToString,
 * except the destination folder, which stays a string. The file-name format list is the one
 * composite setting: its getter turns each Format element's enable, type and order attributes into
 * a CfgWfRenameFormat, and its setter rebuilds those elements under FormatList.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	/// Summary description for CfgWfDirectRecording.
	/// </summary>
	public class CfgWfDirectRecording: CfgElementBase
	{
		private const string		strAudioFormatXPath										="/DirectRecording/RecordingFormat/Format";
		private const string		strAudioFormatGroupXPath								="/DirectRecording/RecordingFormat/@group";
		private const string		strAudioFormatUserXPath									="/DirectRecording/RecordingFormat/@fixed";
		
		private const string		strFileNameGroupXPath									="/DirectRecording/FileName/@group";
		private const string		strFileNameUserXPath									="/DirectRecording/FileName/@fixed";
		/// <summary>
		/// FormatList is the container the setter rebuilds; FormatList/Format selects its children
		/// for the getter, and strTagFileNameFormat names each element the setter creates.
		/// </summary>
		private const string		strFileNameFormatXPath									="/DirectRecording/FileName/FormatList/Format";
		private const string		strFileNameXPath										="/DirectRecording/FileName/FormatList";
		private const string		strTagFileNameFormat										="Format";
		private const string		strFileNameFormatSeparatorXPath							="/DirectRecording/FileName/Separator";
		
		private const string		strDestinationFolderGroupXPath							="/DirectRecording/DestinationFolder/@group";
		private const string		strDestinationFolderUserXPath							="/DirectRecording/DestinationFolder/@fixed";
		private const string		strDestinationFolderFolderXPath							="/DirectRecording/DestinationFolder/Folder";
		
		private const string		strPromptOptionGroupXPath								="/DirectRecording/PromptOption/@group";
		private const string		strPromptOptionUserXPath								="/DirectRecording/PromptOption/@fixed";
		private const string		strPromptOptionStartedXPath								="/DirectRecording/PromptOption/PromptForJobDataWhenDirectRecordingIsStarted";
		private const string		strPromptOptionFinishedXPath							="/DirectRecording/PromptOption/PromptForConfirmationWhenDirectRecordingIsFinished";
		
		private const string		strVoiceCommentGroupXPath								="/DirectRecording/VoiceComment/@group";
		private const string		strVoiceCommentUserXPath								="/DirectRecording/VoiceComment/@fixed";
		private const string		strVoiceCommentVerbalCommentXPath						="/DirectRecording/VoiceComment/VerbalComment";
		private const string		strVoiceCommentInstructionCommentXPath					="/DirectRecording/VoiceComment/InstructionComment";

		private const string		strVCVAGroupXPath										="/DirectRecording/VCVA/@group";
		private const string		strVCVAUserXPath										="/DirectRecording/VCVA/@fixed";
		private const string		strVCVAActivateVCVAXPath								="/DirectRecording/VCVA/ActivateVCVA";
		private const string		strVCVALevelXPath										="/DirectRecording/VCVA/Level";

		private const string		strStartOptionXPath										="/DirectRecording/StartOption/WithoutMainWindow";
		private const string		strStartOptionGroupXPath								="/DirectRecording/StartOption/@group";
		private const string		strStartOptionUserXPath									="/DirectRecording/StartOption/@fixed";
		
		/// <summary>
		/// ChangeREVtoREW is the element behind uiButtonFunction, and RecWhileButtonPressed has its
		/// own property.
		/// </summary>
		private const string		strButtonFunctionXPath									="/DirectRecording/ButtonFunction/ChangeREVtoREW";
		private const string		strButtonFunctionRecWhileButtonPressedXPath				="/DirectRecording/ButtonFunction/RecWhileButtonPressed";
		private const string		strButtonFunctionGroupXPath								="/DirectRecording/ButtonFunction/@group";
		private const string		strButtonFunctionUserXPath								="/DirectRecording/ButtonFunction/@fixed";
		
		private const string		strNewButtonGroupXPath									="/DirectRecording/NewButton/@group";
		private const string		strNewButtonUserXPath									="/DirectRecording/NewButton/@fixed";
		private const string		strNewButtonValueXPath									="/DirectRecording/NewButton/Value";

		/// <summary>
		/// Attribute names on each file-name Format element; only enable and type are matched by
		/// name when reading, and any other attribute is taken as the order.
		/// </summary>
		private const string		strxAttributeEnable										="enable";
		private const string		strxAttributeType										="type";
		private const string		strxAttributeOrder										="order";

		/// <summary>
		/// Stored as decimal text by uint.ToString and read back through getUintValue, like every
		/// uint property in this class.
		/// </summary>
		public uint uiAudioFormat
		{
			get
			{
				return getUintValue(strAudioFormatXPath);
			}
			set
			{
				setValue(strAudioFormatXPath,value.ToString());
			}
		}
		public string strAudioFormatGroup
		{
			get
			{
				return getValue(strAudioFormatGroupXPath);
			}
			set
			{
				setValue(strAudioFormatGroupXPath,value);
			}
		}
		/// <summary>
		/// Backed by the fixed attribute of RecordingFormat; the other User properties likewise
		/// read their section's fixed attribute.
		/// </summary>
		public string strAudioFormatUser
		{
			get
			{
				return getValue(strAudioFormatUserXPath);
			}
			set
			{
				setValue(strAudioFormatUserXPath,value);
			}
		}
		public string strFileNameGroup
		{
			get
			{
				return getValue(strFileNameGroupXPath);
			}
			set
			{
				setValue(strFileNameGroupXPath,value);
			}
		}
		public string strFileNameUser
		{
			get
			{
				return getValue(strFileNameUserXPath);
			}
			set
			{
				setValue(strFileNameUserXPath,value);
			}
		}
		/// <summary>
		/// rename format list
		/// </summary>
		private ArrayList _arrFileName=new ArrayList();
		/// <summary>
		/// The getter clears and refills one shared ArrayList on each call, so a list returned
		/// earlier changes too; after a set, the shared list is the caller's own, which the next
		/// get clears.
		/// </summary>
		public ArrayList arrFileNameFomat
		{
			get
			{
				//clear list
				_arrFileName.Clear();
				//rename group
				XmlNodeList nodeList=getXmlNodes(strFileNameFormatXPath);
				foreach(XmlNode node in nodeList)
				{
					CfgWfRenameFormat tagCfgRO=new CfgWfRenameFormat();	
					foreach(XmlAttribute attr in node.Attributes)
					{
						// Matching is case-sensitive; an unparsable value such as an empty string
						// or "-1" becomes int.MaxValue, stored as the uint 2147483647, and the
						// same fallback applies to type and order.
						if(string.Compare(attr.Name,strxAttributeEnable)==0)
						{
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
							// Any attribute other than enable or type lands here, so an extra
							// attribute after order overwrites uiOrder; enable="1" type="3"
							// order="2" gives 1, 3 and 2.
							uint uiTemp;
							if(!uint.TryParse(attr.Value,out uiTemp))
							{
								uiTemp=int.MaxValue;
							}
							tagCfgRO.uiOrder=uiTemp;
						}
					}
					_arrFileName.Add(tagCfgRO);//store
				}
				return _arrFileName;
			}
			set
			{
				// The assigned list becomes the backing list; the FormatList node must exist,
				// since its OwnerDocument is read without a check.
				_arrFileName=value;
				//variable
				XmlNode theNode=getXmlNode(strFileNameXPath);
				XmlDocument parentDoc=theNode.OwnerDocument;
				
				removeChild(ref theNode);//remove old node
				XmlElement ele;
				XmlAttribute xaEnable,xaType,xaOrder;
				foreach(CfgWfRenameFormat tagCfgRO in _arrFileName)
				{
					// Each item gets all three attributes as decimal text, in enable, type, order
					// sequence, so a value that fell back to 2147483647 on read is written out as
					// that number; items that are not CfgWfRenameFormat make the foreach cast
					// throw.
					ele=parentDoc.CreateElement(strTagFileNameFormat);
					theNode.AppendChild(ele);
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
				
				// The rebuilt container is handed back to the base class at the same path.
				setXmlNode(strFileNameXPath,theNode);//add new node
			}
		}
		/// <summary>
		/// The separator is kept as a number, not as the separator text itself.
		/// </summary>
		public uint uiFileNameFormatSeparator
		{
			get
			{
				return getUintValue(strFileNameFormatSeparatorXPath);
			}
			set
			{
				setValue(strFileNameFormatSeparatorXPath,value.ToString());
			}
		}
		public string strDestinationFolderGroup
		{
			get
			{
				return getValue(strDestinationFolderGroupXPath);
			}
			set
			{
				setValue(strDestinationFolderGroupXPath,value);
			}
		}
		public string strDestinationFolderUser
		{
			get
			{
				return getValue(strDestinationFolderUserXPath);
			}
			set
			{
				setValue(strDestinationFolderUserXPath,value);
			}
		}
		/// <summary>
		/// The folder is plain element text, returned as read without numeric conversion.
		/// </summary>
		public string strDestinationFolder
		{
			get
			{
				return getValue(strDestinationFolderFolderXPath);
			}
			set
			{
				setValue(strDestinationFolderFolderXPath,value);
			}
		}
		public string strPromptOptionGroup
		{
			get
			{
				return getValue(strPromptOptionGroupXPath);
			}
			set
			{
				setValue(strPromptOptionGroupXPath,value);
			}
		}
		public string strPromptOptionUser
		{
			get
			{
				return getValue(strPromptOptionUserXPath);
			}
			set
			{
				setValue(strPromptOptionUserXPath,value);
			}
		}
		public uint uiPromptOptionStarted
		{
			get
			{
				return getUintValue(strPromptOptionStartedXPath);
			}
			set
			{
				setValue(strPromptOptionStartedXPath,value.ToString());
			}
		}
		public uint uiPromptOptionFinished
		{
			get
			{
				return getUintValue(strPromptOptionFinishedXPath);
			}
			set
			{
				setValue(strPromptOptionFinishedXPath,value.ToString());
			}
		}
		public string strVoiceCommentGroup
		{
			get
			{
				return getValue(strVoiceCommentGroupXPath);
			}
			set
			{
				setValue(strVoiceCommentGroupXPath,value);
			}
		}
		public string strVoiceCommentUser
		{
			get
			{
				return getValue(strVoiceCommentUserXPath);
			}
			set
			{
				setValue(strVoiceCommentUserXPath,value);
			}
		}
		public uint uiVoiceCommentVerbalComment
		{
			get
			{
				return getUintValue(strVoiceCommentVerbalCommentXPath);
			}
			set
			{
				setValue(strVoiceCommentVerbalCommentXPath,value.ToString());
			}
		}
		public uint uiVoiceCommentInstructionComment
		{
			get
			{
				return getUintValue(strVoiceCommentInstructionCommentXPath);
			}
			set
			{
				setValue(strVoiceCommentInstructionCommentXPath,value.ToString());
			}
		}
		public string strVCVAGroup
		{
			get
			{
				return getValue(strVCVAGroupXPath);
			}
			set
			{
				setValue(strVCVAGroupXPath,value);
			}
		}
		public string strVCVAUser
		{
			get
			{
				return getValue(strVCVAUserXPath);
			}
			set
			{
				setValue(strVCVAUserXPath,value);
			}
		}
		public uint uiVCVAActivateVCVA
		{
			get
			{
				return getUintValue(strVCVAActivateVCVAXPath);
			}
			set
			{
				setValue(strVCVAActivateVCVAXPath,value.ToString());
			}
		}
		/// <summary>
		/// VCVA has an on/off element and a Level element, each stored as a separate uint.
		/// </summary>
		public uint uiVCVALevel
		{
			get
			{
				return getUintValue(strVCVALevelXPath);
			}
			set
			{
				setValue(strVCVALevelXPath,value.ToString());
			}
		}
		/// <summary>
		/// Backed by the WithoutMainWindow element under StartOption.
		/// </summary>
		public uint uiStartOption
		{
			get
			{
				return getUintValue(strStartOptionXPath);
			}
			set
			{
				setValue(strStartOptionXPath,value.ToString());
			}
		}
		public string strStartOptionGroup
		{
			get
			{
				return getValue(strStartOptionGroupXPath);
			}
			set
			{
				setValue(strStartOptionGroupXPath,value);
			}
		}
		public string strStartOptionUser
		{
			get
			{
				return getValue(strStartOptionUserXPath);
			}
			set
			{
				setValue(strStartOptionUserXPath,value);
			}
		}

		/// <summary>
		/// Backed by the ChangeREVtoREW element.
		/// </summary>
		public uint uiButtonFunction
		{
			get
			{
				return getUintValue(strButtonFunctionXPath);
			}
			set
			{
				setValue(strButtonFunctionXPath,value.ToString());
			}
		}
		public uint uiRecWhileButtonPressed
		{
			get
			{
				return getUintValue(strButtonFunctionRecWhileButtonPressedXPath);
			}
			set
			{
				setValue(strButtonFunctionRecWhileButtonPressedXPath,value.ToString());
			}
		}
		public string strButtonFunctionGroup
		{
			get
			{
				return getValue(strButtonFunctionGroupXPath);
			}
			set
			{
				setValue(strButtonFunctionGroupXPath,value);
			}
		}
		public string strButtonFunctionUser
		{
			get
			{
				return getValue(strButtonFunctionUserXPath);
			}
			set
			{
				setValue(strButtonFunctionUserXPath,value);
			}
		}

		public string strNewButtonGroup
		{
			get
			{
				return getValue(strNewButtonGroupXPath);
			}
			set
			{
				setValue(strNewButtonGroupXPath,value);
			}
		}
		public string strNewButtonUser
		{
			get
			{
				return getValue(strNewButtonUserXPath);
			}
			set
			{
				setValue(strNewButtonUserXPath,value);
			}
		}
		public uint uiNewButtonValue
		{
			get
			{
				return getUintValue(strNewButtonValueXPath);
			}
			set
			{
				setValue(strNewButtonValueXPath,value.ToString());
			}
		}
		/// <summary>
		/// The class keeps no fields but the format list, so each property access goes back to the
		/// base helpers.
		/// </summary>
		public CfgWfDirectRecording(XmlDocument xmlDoc)
			:base(xmlDoc)
		{
		}
	}
}
