/*
 * Wraps a COM device, fetching its capability interface and, only when the device is already in
 * USB mode 5, its keyboard function settings interface. AssignDeviceProfile reads a string-keyed
 * profile and first reconciles the operating mode. Once the device is in mode 5, it maps each
 * physical button to a press signal and to either a multimedia key or a converted shortcut, then
 * pushes them with Transfer. CommitProfile repeats that push, and Dispose releases whichever COM
 * wrappers were obtained.
 */
using interop.SoltaRel;
using SCPClient.Util;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using IOLYDevice = interop.SoltaRel.IOAFsDevice;


#nullable disable
namespace SCPClient.HardwareManager;

internal class FsDeviceWorker : DeviceWorker
{
  /// <summary>
  /// Same object as the base device, cast once here so mode and interface queries need no repeated
  /// casts.
  /// </summary>
  private IOAFsDevice2 currentDevice;
  private IOAFsCapabilities fsCapabilities;
  /// <summary>
  /// Stays null unless the device reported mode 5 when this worker was built; Dispose checks for
  /// null before releasing it.
  /// </summary>
  private IOAKeyboardFunctionSettings kbdFuncSettings;
  /// <summary>
  /// Normalized device name that selects the button layout in AssignDeviceProfile.
  /// </summary>
  private string currentDeviceKey;
  private string currentDeviceUdid;

  public FsDeviceWorker(OADevice device, string logComponent)
    : base(device, logComponent)
  {
    this.currentDevice = (IOAFsDevice2) device;
    IOAFsDevice2 currentDevice = this.currentDevice;
    IntPtr ppvObj;
    Guid IIdOAFsCapabilities = IIDs.IID_IOAFsCapabilities;
    ((IOLYDevice) currentDevice).QueryFsFunctionInterface(ref IIdOAFsCapabilities, out ppvObj);
    // GetObjectForIUnknown takes its own reference for the wrapper, so releasing the raw pointer
    // afterwards leaves the wrapper as the owner.
    this.fsCapabilities = (IOAFsCapabilities) Marshal.GetObjectForIUnknown(ppvObj);
    // RS31 maps to a fixed key; other names are lowercased with hyphens and spaces removed, so
    // "RS-27 H" becomes "rs27h".
    if (this.rawDevice.DeviceName == "RS31")
      this.currentDeviceKey = "rs31h";
    else
      this.currentDeviceKey = this.rawDevice.DeviceName.ToLower().Replace("-", "").Replace(" ", "");
    this.currentDeviceUdid = this.rawDevice.SerialNumber;
    Marshal.Release(ppvObj);
    // Keyboard function settings are only queried in mode 5; in any other mode the constructor
    // ends with kbdFuncSettings null.
    if (this.currentDevice.USBMode != oaUSBModes.OA_USB_MODES_MODE5)
      return;
    IOAFsDevice2 currentDevice1 = this.currentDevice;
    Guid IIdkeyboardFunctionSettings = IIDs.IID_IOAKeyboardFunctionSettings;
    ((IOLYDevice) currentDevice1).QueryFsFunctionInterface(ref IIdkeyboardFunctionSettings, out ppvObj);
    this.kbdFuncSettings = (IOAKeyboardFunctionSettings) Marshal.GetObjectForIUnknown(ppvObj);
    // Same ownership handoff as for the capabilities pointer above.
    Marshal.Release(ppvObj);
  }

  /// <summary>
  /// Fixed value, not read from the device.
  /// </summary>
  public override string CurrentDeviceFirmwareVersion => "1.0";

  public override string CurrentDeviceKey => this.currentDeviceKey;

  public override string CurrentDeviceUdid => this.currentDeviceUdid;

  public override void Dispose()
  {
    // The capabilities interface is always obtained in the constructor, so it is released
    // unconditionally; keyboard settings only when present.
    ReleaseComObject(this.fsCapabilities);
    if (this.kbdFuncSettings != null)
      ReleaseComObject(this.kbdFuncSettings);
    base.Dispose();
  }

  public override ProfileSyncStatus AssignDeviceProfile(
    Dictionary<string, string> profileKeys)
  {
    string operatingMode;
    if (profileKeys.TryGetValue("general_operatingmode", out operatingMode))
    {
      // A value of "1" selects mode 5; anything else selects mode 3.
      oaUSBModes mode = !(operatingMode == "1") ? oaUSBModes.OA_USB_MODES_MODE3 : oaUSBModes.OA_USB_MODES_MODE5;
      // When the mode differs, the new mode is set and Partial returned without touching buttons.
      // The operating mode key stays in the dictionary, so a later call sees it again and, once
      // the mode matches, removes it and continues.
      if (this.currentDevice.USBMode != mode)
      {
        // The default mode is stored through the keyboard settings only when that interface was
        // obtained.
        if (this.kbdFuncSettings != null)
          this.kbdFuncSettings.DefaultUSBMode = mode;
        string modeName = mode == oaUSBModes.OA_USB_MODES_MODE5 ? "Keyboard Mode" : "Minoza Mode";
        Log.Info(this.logComponent, $"Switching operating mode to {modeName}", Log.Meta.Message);
        this.currentDevice.USBMode = mode;
        return ProfileSyncStatus.Partial;
      }
      profileKeys.Remove("general_operatingmode");
    }
    // Outside mode 5 there are no keyboard functions to program, so the profile counts as fully
    // applied.
    if (this.currentDevice.USBMode != oaUSBModes.OA_USB_MODES_MODE5)
      return ProfileSyncStatus.Ok;
    // Fallback shortcut per button when the profile has no keyshortcut_ entry; it has an entry for
    // every key used by the layouts below.
    Dictionary<string, string> defaultShortcuts = new Dictionary<string, string>()
    {
      {
        "left_1",
        "[Previous Track]"
      },
      {
        "center_2",
        "[Play/Pause]"
      },
      {
        "right_3",
        "[Next Track]"
      },
      {
        "top_4",
        "[Stop]"
      }
    };
    Dictionary<string, oaButtonID> buttonIds;
    // rs27h and rs28h map three buttons in different orders; any other key gets four, including
    // top_4.
    switch (this.CurrentDeviceKey)
    {
      case "rs27h":
        buttonIds = new Dictionary<string, oaButtonID>()
        {
          {
            "left_1",
            oaButtonID.OA_BUTTONID_FS_FF
          },
          {
            "center_2",
            oaButtonID.OA_BUTTONID_FS_LISTEN
          },
          {
            "right_3",
            oaButtonID.OA_BUTTONID_FS_REW
          }
        };
        break;
      case "rs28h":
        buttonIds = new Dictionary<string, oaButtonID>()
        {
          {
            "left_1",
            oaButtonID.OA_BUTTONID_FS_LISTEN
          },
          {
            "center_2",
            oaButtonID.OA_BUTTONID_FS_REW
          },
          {
            "right_3",
            oaButtonID.OA_BUTTONID_FS_FF
          }
        };
        break;
      default:
        buttonIds = new Dictionary<string, oaButtonID>()
        {
          {
            "left_1",
            oaButtonID.OA_BUTTONID_FS_FF
          },
          {
            "center_2",
            oaButtonID.OA_BUTTONID_FS_LISTEN
          },
          {
            "right_3",
            oaButtonID.OA_BUTTONID_FS_REW
          },
          {
            "top_4",
            oaButtonID.OA_BUTTONID_FS_TOP
          }
        };
        break;
    }
    foreach (KeyValuePair<string, oaButtonID> button in buttonIds)
    {
      string keyFunction;
      // A missing keyfunction_ entry counts as "0", a single press; with no entries at all, left_1
      // becomes a single-press [Previous Track].
      if (!profileKeys.TryGetValue("keyfunction_" + button.Key, out keyFunction))
        keyFunction = "0";
      string keyShortcut;
      if (!profileKeys.TryGetValue("keyshortcut_" + button.Key, out keyShortcut))
        keyShortcut = defaultShortcuts[button.Key];
      oaSignalOutputMethod signalOutputMethod;
      // "0", "1" and "2" select single, double and long press; any other value leaves that button
      // unchanged and skips its log line.
      if (keyFunction == "0")
        signalOutputMethod = oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_SINGLE;
      else if (keyFunction == "1")
        signalOutputMethod = oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE;
      else if (keyFunction == "2")
        signalOutputMethod = oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
      else
        continue;
      oaButtonID buttonId = button.Value;
      OA_KEYBOARD_SHORTCUT_FUNCTION shortcutFunction = new OA_KEYBOARD_SHORTCUT_FUNCTION();
      shortcutFunction.signal = signalOutputMethod;
      OA_KEYBOARD_MULTIMEDIA_FUNCTION multimediaFunction = new OA_KEYBOARD_MULTIMEDIA_FUNCTION();
      multimediaFunction.signal = signalOutputMethod;
      string shortcut = keyShortcut;
      // The four bracketed names are sent as multimedia functions; any other text goes through
      // ConvertShortkey, which receives shortcut by reference for the log line.
      switch (keyShortcut)
      {
        case "[Play/Pause]":
          multimediaFunction.multimediaKey = 205U;
          ((IOAKeyboardFunctionSettings2) this.kbdFuncSettings).set_MultimediaFunction(buttonId, multimediaFunction);
          break;
        case "[Next Track]":
          multimediaFunction.multimediaKey = 181U;
          ((IOAKeyboardFunctionSettings2) this.kbdFuncSettings).set_MultimediaFunction(buttonId, multimediaFunction);
          break;
        case "[Stop]":
          multimediaFunction.multimediaKey = 183U;
          ((IOAKeyboardFunctionSettings2) this.kbdFuncSettings).set_MultimediaFunction(buttonId, multimediaFunction);
          break;
        case "[Previous Track]":
          multimediaFunction.multimediaKey = 182U;
          ((IOAKeyboardFunctionSettings2) this.kbdFuncSettings).set_MultimediaFunction(buttonId, multimediaFunction);
          break;
        default:
          DeviceWorker.ConvertShortkey(keyShortcut, ref shortcutFunction, ref shortcut);
          this.kbdFuncSettings[buttonId] = shortcutFunction;
          break;
      }
      Log.Info(this.logComponent, $"{buttonId}: {shortcut}", Log.Meta.Message);
    }
    // All button changes are pushed in one Transfer after the loop.
    this.kbdFuncSettings.Transfer();
    return ProfileSyncStatus.Ok;
  }

  /// <summary>
  /// Pushes the keyboard settings again; does nothing outside mode 5.
  /// </summary>
  public override void CommitProfile()
  {
    if (this.currentDevice.USBMode != oaUSBModes.OA_USB_MODES_MODE5)
      return;
    this.kbdFuncSettings.Transfer();
  }
}
