/*
 * Exposes the text correction window's dictation toolbar settings as uint properties, each bound
 * to one attribute under the toolbar element the constructor receives. Every getter passes its
 * XPath constant to the inherited getUintValue. Every setter turns the number into decimal text
 * with ToString and passes it to setValue, so all reading, parsing and writing happen in
 * XmlRefData. The paths have no leading slash, so they are relative: @enabled and position/@x sit
 * on the toolbar element itself, and the button entries sit under its items child. Each property
 * touches only its own attribute, so properties can be read or written in any order.
 */
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	///   The dictation (playback) toolbar of the text correction window. Each button has a shown flag and an order within the toolbar; the toolbar has its
	///   own shown flag and position.
	/// </summary>
  public class UsrWcTextCorrectionWindowDictationToolBar : XmlRefData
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
    private const string strVolumeXPath = "items/volume/@enabled";
    private const string strVolumeOrderXPath = "items/volume/@order";
    private const string strSpeedXPath = "items/speed/@enabled";
    private const string strSpeedOrderXPath = "items/speed/@order";
    private const string strToneXPath = "items/tone/@enabled";
    private const string strToneOrderXPath = "items/tone/@order";
    private const string strSelectSpeakerXPath = "items/select_speaker/@enabled";
    private const string strSelectSpeakerOrderXPath = "items/select_speaker/@order";
    #endregion

    #region Properties
    /// <summary>
    /// The flag is a uint rather than a bool, so the setter writes digits such as "1" or "0", and
    /// nothing here limits the value to those two.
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

    /// <summary>
    /// Because the type is uint, a negative screen coordinate can't be stored through this
    /// property; writing 120 sets the x attribute of the position child to "120".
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
    /// Order values are written exactly as given. Nothing here checks that they are unique or
    /// contiguous, so two buttons can end up with the same order.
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

    /// <summary>
    /// speed, tone and select_speaker are found in this toolbar but not in the voice recognition
    /// editor's dictation toolbar, which has record and modes in their place.
    /// </summary>
    public uint uiSpeed
    {
      set
      {
        setValue(strSpeedXPath, value.ToString());
      }
      get
      {
        return getUintValue(strSpeedXPath);
      }
    }

    public uint uiSpeedOrder
    {
      set
      {
        setValue(strSpeedOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strSpeedOrderXPath);
      }
    }

    public uint uiTone
    {
      set
      {
        setValue(strToneXPath, value.ToString());
      }
      get
      {
        return getUintValue(strToneXPath);
      }
    }

    public uint uiToneOrder
    {
      set
      {
        setValue(strToneOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strToneOrderXPath);
      }
    }

    public uint uiSelectSpeaker
    {
      set
      {
        setValue(strSelectSpeakerXPath, value.ToString());
      }
      get
      {
        return getUintValue(strSelectSpeakerXPath);
      }
    }

    public uint uiSelectSpeakerOrder
    {
      set
      {
        setValue(strSelectSpeakerOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strSelectSpeakerOrderXPath);
      }
    }
    #endregion

    /// <summary>
    /// The node is passed unchanged to XmlRefData, and every property relies on XmlRefData to
    /// resolve its relative path; this class keeps no state of its own.
    /// </summary>
    public UsrWcTextCorrectionWindowDictationToolBar(XmlNode xmlNode)
      : base(xmlNode)
    {
    }
  }
}
