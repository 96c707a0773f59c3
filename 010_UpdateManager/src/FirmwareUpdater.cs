/*
 * Runs one firmware update for one device on a background thread and reports its course through
 * events. Execute starts a thread running FirmwareUpdate. That method raises FirmwareUpdateCancel
 * if the device is not connected or if a PreFirmwareUpdate handler declines. Otherwise it passes
 * the firmware path to device_.FirmwareUpdate, with this object as the progress callback. Begin,
 * End, Progress and FileControlError are that callback's methods. FileControlError records a
 * failure and its code in updateResult_ and errorCode_, and End then reports them through
 * FirmwareUpdateEnd.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DSS.UpdateManagerLibrary;
using interop.SoltaRel;

namespace UpdateManager {
  public class FirmwareUpdater : OAProgressEvent {

    public delegate void UpdateBeginEvent(Device device);
    public delegate void UpdateEndEvent(Device device, bool result, int errorCode);
    public delegate void UpdateProgress(Device device, uint progressPercent);
    /// <summary>
    /// A true return lets the update proceed and false turns it into a cancel; with several
    /// subscribers, the multicast call returns only the last handler's result.
    /// </summary>
    public delegate bool PreUpdateEvent(Device device, FirmwareInformation info);
    public delegate void CancelUpdateEvent(Device device);

    public event UpdateBeginEvent FirmwareUpdateBegin;
    public event UpdateEndEvent FirmwareUpdateEnd;
    public event UpdateProgress FirmwareProgress;
    public event PreUpdateEvent PreFirmwareUpdate;
    public event CancelUpdateEvent FirmwareUpdateCancel;

    private Thread thread_;
    private Device device_;
    private FirmwareInformation info_;
    /// <summary>
    /// Starts true and only ever changes to false, either through FileControlError or when the
    /// device call throws; End and the catch block report it.
    /// </summary>
    private bool updateResult_;
    /// <summary>
    /// Holds the result code of the last FileControlError and stays 0 if none occurred.
    /// </summary>
    private int errorCode_;

    public string TargetDeviceName { get; private set; }
    public string TargetDeviceSerialNo { get; private set; }

    public FirmwareUpdater(Device device, FirmwareInformation info) {
      device_ = device;
      TargetDeviceName = device_.DeviceName;
      TargetDeviceSerialNo = device_.SerialNumber;
      info_ = info;
      updateResult_ = true;
      errorCode_ = 0;
    }

    /// <summary>
    /// Returns at once; each call creates and starts a new thread and overwrites thread_, so events
    /// from FirmwareUpdate fire off the caller's thread.
    /// </summary>
    public void Execute() {
      thread_ = new Thread(new ThreadStart(FirmwareUpdate));
      thread_.Name = "FirmwareUpadater - FirmwreUpdate";
      thread_.Start();
    }

    private void FirmwareUpdate() {
      UpdateManagerCommon.Logger.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("Start FirmwareUpdate {0}", info_.PackageName));
      bool doUpdate = true;
      // A disconnected device ends the run as a cancel, before PreFirmwareUpdate is asked and
      // without any FirmwareUpdateEnd.
      if (!device_.IsConnected()) {
        if (FirmwareUpdateCancel != null) {
          FirmwareUpdateCancel(device_);
        }
        return;
      }

      if (PreFirmwareUpdate != null) {
        doUpdate = PreFirmwareUpdate(device_, info_);
      }

      if (doUpdate) {
        try {
          device_.FirmwareUpdate(info_.FirmwarePath, this);
        } catch (Exception e) {
          UpdateManagerCommon.Logger.Error(System.Reflection.MethodBase.GetCurrentMethod(), e.Message, e);
          updateResult_ = false;
          if (null != FirmwareUpdateEnd) {
            FirmwareUpdateEnd(device_, updateResult_, errorCode_);
          }
        }
      } else {
        if (FirmwareUpdateCancel != null) {
          FirmwareUpdateCancel(device_);
        }
      }
    }

    public void Begin() {
      info_.BeginUpdate();

      if (null != FirmwareUpdateBegin) {
        FirmwareUpdateBegin(device_);
      }
    }

    public void End() {
      info_.EndUpdate();

      if (null != FirmwareUpdateEnd) {
        FirmwareUpdateEnd(device_, updateResult_, errorCode_);
      }
    }

    /// <summary>
    /// Only the total percentage is forwarded; the per-file percentage and the file are dropped.
    /// </summary>
    public void Progress(OAFile pOAFile, uint percentSingle, uint percentTotal) {
      if (null != FirmwareProgress) {
        FirmwareProgress(device_, percentTotal);
      }
    }

    /// <summary>
    /// Raises no event; the failure becomes visible only when End or the catch block reports
    /// updateResult_ and errorCode_.
    /// </summary>
    public void FileControlError(OAFile pOAFile, oaOperationCode opCode, int result) {
      updateResult_ = false;
      errorCode_ = result;
    }

  }
}
