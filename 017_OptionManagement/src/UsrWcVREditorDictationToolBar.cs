/*
 * Exposes the voice recognition editor's dictation toolbar as uint properties over the element
 * UsrWcVREditor finds at /VREditor/tool_bar/dictation. The toolbar has a shown flag and an x/y
 * position, and each button has a shown flag and an order, stored at items/<button>/@enabled and
 * items/<button>/@order. Getters go through the inherited getUintValue and setters write
 * value.ToString() through setValue, so this class adds no checks. Each property owns one
 * attribute, so calls can come in any order.
 */
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	///   The dictation toolbar of the voice recognition editor. Each button has a shown flag and an order within the toolbar; the toolbar has its
	///   own shown flag and position.
	/// </summary>
  public class UsrWcVREditorDictationToolBar : XmlRefData
  {
    #region Property Constants
    private const string strEnabledXPath = "@enabled";
    private const string strPositionXXPath = "position/@x";
    private const string strPositionYXPath = "position/@y";
    private const string strHomeXPath = "items/home/@enabled";
    private const string strHomeOrderXPath = "items/home/@order";
    private const string strRewindXPath = "items/rewind/@enabled";
    private const string strRewindOrderXPath = "items/rewind/@order";
    private const string strPlayStopXPath = "items/play_stop/@enabled";
    private const string strPlayStopOrderXPath = "items/play_stop/@order";
    private const string strFastForwardXPath = "items/fast_forward/@enabled";
    private const string strFastForwardOrderXPath = "items/fast_forward/@order";
    private const string strEndXPath = "items/end/@enabled";
    private const string strEndOrderXPath = "items/end/@order";
    /// <summary>
    /// record and modes are found in this toolbar but not in the text correction window's dictation
    /// toolbar, which has speed, tone and select_speaker in their place. Both toolbars share home
    /// through volume.
    /// </summary>
    private const string strRecordXPath = "items/record/@enabled";
    private const string strRecordOrderXPath = "items/record/@order";
    private const string strVolumeXPath = "items/volume/@enabled";
    private const string strVolumeOrderXPath = "items/volume/@order";
    private const string strModesXPath = "items/modes/@enabled";
    private const string strModesOrderXPath = "items/modes/@order";
    #endregion

    #region Properties
    /// <summary>
    /// The flag is written as whatever uint is passed, so 2 is stored as "2" just as 1 would be;
    /// nothing here restricts it to 0 or 1.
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

    public uint uiHome
    {
      set
      {
        setValue(strHomeXPath, value.ToString());
      }
      get
      {
        return getUintValue(strHomeXPath);
      }
    }

    /// <summary>
    /// Orders are not checked against each other: setting home and rewind both to 1 stores "1"
    /// twice, and nothing here decides how such a tie is laid out.
    /// </summary>
    public uint uiHomeOrder
    {
      set
      {
        setValue(strHomeOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strHomeOrderXPath);
      }
    }

    public uint uiRewind
    {
      set
      {
        setValue(strRewindXPath, value.ToString());
      }
      get
      {
        return getUintValue(strRewindXPath);
      }
    }

    public uint uiRewindOrder
    {
      set
      {
        setValue(strRewindOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strRewindOrderXPath);
      }
    }

    public uint uiPlayStop
    {
      set
      {
        setValue(strPlayStopXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPlayStopXPath);
      }
    }

    public uint uiPlayStopOrder
    {
      set
      {
        setValue(strPlayStopOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPlayStopOrderXPath);
      }
    }

    public uint uiFastForward
    {
      set
      {
        setValue(strFastForwardXPath, value.ToString());
      }
      get
      {
        return getUintValue(strFastForwardXPath);
      }
    }

    public uint uiFastForwardOrder
    {
      set
      {
        setValue(strFastForwardOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strFastForwardOrderXPath);
      }
    }

    public uint uiEnd
    {
      set
      {
        setValue(strEndXPath, value.ToString());
      }
      get
      {
        return getUintValue(strEndXPath);
      }
    }

    public uint uiEndOrder
    {
      set
      {
        setValue(strEndOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strEndOrderXPath);
      }
    }

    public uint uiRecord
    {
      set
      {
        setValue(strRecordXPath, value.ToString());
      }
      get
      {
        return getUintValue(strRecordXPath);
      }
    }

    public uint uiRecordOrder
    {
      set
      {
        setValue(strRecordOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strRecordOrderXPath);
      }
    }

    public uint uiVolume
    {
      set
      {
        setValue(strVolumeXPath, value.ToString());
      }
      get
      {
        return getUintValue(strVolumeXPath);
      }
    }

    public uint uiVolumeOrder
    {
      set
      {
        setValue(strVolumeOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strVolumeOrderXPath);
      }
    }

    public uint uiModes
    {
      set
      {
        setValue(strModesXPath, value.ToString());
      }
      get
      {
        return getUintValue(strModesXPath);
      }
    }

    public uint uiModesOrder
    {
      set
      {
        setValue(strModesOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strModesOrderXPath);
      }
    }
    #endregion

    /// <summary>
    /// When built through UsrWcVREditor.clsTbDictation, this constructor always receives a node
    /// that was found, because that property returns null rather than calling here when the element
    /// is missing.
    /// </summary>
    public UsrWcVREditorDictationToolBar(XmlNode xmlNode)
      : base(xmlNode)
    {
    }
  }
}
