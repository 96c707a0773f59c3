/*
 * Gives typed access to one toolbar's XML settings: the toolbar's enabled flag, its position, and
 * the enabled and order attributes of four items (template_document, previous_field, next_field,
 * clear_field_delimiters). Each property passes its relative XPath constant to the inherited
 * getUintValue, or to setValue with the value as decimal text. The class keeps no state of its
 * own.
 */
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	///   This class represents an group of button elements. It allows one to access
	///   the individual attributes of each button element, and to make changes
	///   within the XML tree.
	/// </summary>
  public class UsrWcVREditorTemplateToolBar : XmlRefData
  {
    #region Property Constants
    private const string strEnabledXPath = "@enabled";
    private const string strPositionXXPath = "position/@x";
    private const string strPositionYXPath = "position/@y";
    /// <summary>
    /// Every item has an enabled path and an order path on the same element under items. XPath
    /// matching is case-sensitive, so the element names must appear exactly like this.
    /// </summary>
    private const string strTemplateDocumentXPath = "items/template_document/@enabled";
    private const string strTemplateDocumentOrderXPath = "items/template_document/@order";
    private const string strPreviousFieldXPath = "items/previous_field/@enabled";
    private const string strPreviousFieldOrderXPath = "items/previous_field/@order";
    private const string strNextFieldXPath = "items/next_field/@enabled";
    private const string strNextFieldOrderXPath = "items/next_field/@order";
    private const string strClearFieldDelimitersXPath = "items/clear_field_delimiters/@enabled";
    private const string strClearFieldDelimitersOrderXPath = "items/clear_field_delimiters/@order";
    #endregion

    #region Properties
    /// <summary>
    /// A number rather than a boolean: any uint is written as text, so 0 becomes "0", and no range
    /// check is done.
    /// </summary>
    public uint uiEnabled
    {
      set
      {
        setValue(strEnabledXPath, value.ToString());
      }
      get
      {
        return getUintValue(strEnabledXPath);
      }
    }

    public uint uiPositionX
    {
      set
      {
        setValue(strPositionXXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPositionXXPath);
      }
    }

    public uint uiPositionY
    {
      set
      {
        setValue(strPositionYXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPositionYXPath);
      }
    }

    public uint uiTemplateDocument
    {
      set
      {
        setValue(strTemplateDocumentXPath, value.ToString());
      }
      get
      {
        return getUintValue(strTemplateDocumentXPath);
      }
    }

    public uint uiTemplateDocumentOrder
    {
      set
      {
        setValue(strTemplateDocumentOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strTemplateDocumentOrderXPath);
      }
    }

    /// <summary>
    /// previous_field and next_field are separate elements, so each can be enabled or ordered
    /// independently.
    /// </summary>
    public uint uiPreviousField
    {
      set
      {
        setValue(strPreviousFieldXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPreviousFieldXPath);
      }
    }

    public uint uiPreviousFieldOrder
    {
      set
      {
        setValue(strPreviousFieldOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPreviousFieldOrderXPath);
      }
    }

    public uint uiNextField
    {
      set
      {
        setValue(strNextFieldXPath, value.ToString());
      }
      get
      {
        return getUintValue(strNextFieldXPath);
      }
    }

    /// <summary>
    /// There is no uniqueness check on order values, so next_field may get the same order as
    /// previous_field.
    /// </summary>
    public uint uiNextFieldOrder
    {
      set
      {
        setValue(strNextFieldOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strNextFieldOrderXPath);
      }
    }

    public uint uiClearFieldDelimiters
    {
      set
      {
        setValue(strClearFieldDelimitersXPath, value.ToString());
      }
      get
      {
        return getUintValue(strClearFieldDelimitersXPath);
      }
    }

    public uint uiClearFieldDelimitersOrder
    {
      set
      {
        setValue(strClearFieldDelimitersOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strClearFieldDelimitersOrderXPath);
      }
    }
    #endregion Properties

    #region Constructors
    /// <summary>
    /// Passes the node straight on; nothing here checks that it contains position or items.
    /// </summary>
    public UsrWcVREditorTemplateToolBar(XmlNode xmlNode) : base(xmlNode)
    {
    }
    #endregion
	}
}
