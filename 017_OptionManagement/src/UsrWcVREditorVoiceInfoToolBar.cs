/*
 * Reads and writes one toolbar's XML settings as unsigned integers: its enabled flag, its
 * position, and an enabled and an order attribute for each of three items (priority, information,
 * edit_job_data). Every property forwards a relative XPath constant to the inherited getUintValue
 * or setValue, the latter with the value as decimal text.
 */
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	///   This class represents an group of button elements. It allows one to access
	///   the individual attributes of each button element, and to make changes
	///   within the XML tree.
	/// </summary>
  public class UsrWcVREditorVoiceInfoToolBar : XmlRefData
  {
    #region Property Constants
    private const string strEnabledXPath = "@enabled";
    private const string strPositionXXPath = "position/@x";
    private const string strPositionYXPath = "position/@y";
    private const string strPriorityXPath = "items/priority/@enabled";
    private const string strPriorityOrderXPath = "items/priority/@order";
    private const string strInformationXPath = "items/information/@enabled";
    private const string strInformationOrderXPath = "items/information/@order";
    private const string strEditJobDataXPath = "items/edit_job_data/@enabled";
    private const string strEditJobDataOrderXPath = "items/edit_job_data/@order";
    #endregion

    #region Properties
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

    public uint uiPriority
    {
      set
      {
        setValue(strPriorityXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPriorityXPath);
      }
    }

    /// <summary>
    /// Holds the item's order. Other items' orders are not checked, so duplicate values can be
    /// written.
    /// </summary>
    public uint uiPriorityOrder
    {
      set
      {
        setValue(strPriorityOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPriorityOrderXPath);
      }
    }

    public uint uiInformation
    {
      set
      {
        setValue(strInformationXPath, value.ToString());
      }
      get
      {
        return getUintValue(strInformationXPath);
      }
    }

    public uint uiInformationOrder
    {
      set
      {
        setValue(strInformationOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strInformationOrderXPath);
      }
    }

    /// <summary>
    /// Each item flag is an unsigned number; assigning 1 stores "1", and no range check is done.
    /// </summary>
    public uint uiEditJobData
    {
      set
      {
        setValue(strEditJobDataXPath, value.ToString());
      }
      get
      {
        return getUintValue(strEditJobDataXPath);
      }
    }

    public uint uiEditJobDataOrder
    {
      set
      {
        setValue(strEditJobDataOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strEditJobDataOrderXPath);
      }
    }
    #endregion Properties

    #region Constructors
    /// <summary>
    /// Forwards the node to the base class without checking its structure.
    /// </summary>
    public UsrWcVREditorVoiceInfoToolBar(XmlNode xmlNode) : base(xmlNode)
    {
    }
    #endregion
	}
}
