/*
 * Exposes the voice recognition editor's device buttons toolbar as three uint properties (the
 * shown flag and the x/y position) over the element UsrWcVREditor finds at
 * /VREditor/tool_bar/device_buttons; values are read through getUintValue and written as decimal
 * text through setValue.
 */
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	///   The device buttons toolbar of the voice recognition editor: its shown flag and position.
	/// </summary>
  public class UsrWcVREditorDeviceButtonsToolBar : XmlRefData
  {
    #region Property Constants
    private const string strEnabledXPath = "@enabled";
    private const string strPositionXXPath = "position/@x";
    private const string strPositionYXPath = "position/@y";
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

    /// <summary>
    /// Being a uint, x can't be negative; storing 15 writes "15".
    /// </summary>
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
    #endregion

    public UsrWcVREditorDeviceButtonsToolBar(XmlNode xmlNode)
      : base(xmlNode)
    {
    }
  }
}
