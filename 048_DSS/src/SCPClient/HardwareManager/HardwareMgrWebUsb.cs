/*
 * Manages the devices connected through DeviceController and keeps each one's device configuration
 * in step with the server. HardwareManagerWeb subscribes to connect and disconnect events, gives
 * each new device handle a channel from Form_main and keeps the channel in deviceChannels until
 * disconnect, and then runs a DeviceWorkerThread for it. CheckDeviceConfig runs one pass for a
 * device while holding Form_main.GlobalDeviceLock: it reads the device details, sends a heartbeat,
 * then either walks the server through a firmware download and install or calls AssignProfile.
 * AssignProfile fetches the user profile, writes it to the device and reports the result. All
 * server traffic goes through mainform.apiCon, and UI changes are marshalled with mainform.Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DSS.DeviceOperation;
using Newtonsoft.Json.Linq;
using interop.SoltaRel;
using SCPClient.Util;
using System.Collections.Specialized;

namespace SCPClient.HardwareManager
{
    #region HardwareManager

    partial class HardwareManagerWeb
    {
        /// <summary>
        /// Channels currently bound to a device this manager tracks, matched by device handle. An
        /// entry is added on connect only if no entry has the same handle, and it is removed on
        /// disconnect.
        /// </summary>
        private List<Form_main.DeviceChannel> deviceChannels = new List<Form_main.DeviceChannel>();
        private Form_main mainform = null;
        private DeviceController deviceController;

        private const string logComponent = "Hardware Manager";

        /// <summary>
        /// GlobalDeviceLock is held while the event handler is registered, so this blocks until any
        /// running CheckDeviceConfig releases it. The finally block releases the lock even if
        /// registration throws, and that exception then reaches the caller.
        /// </summary>
        public HardwareManagerWeb(Form_main _mainform, DeviceController deviceController)
        {
            mainform = _mainform;
            this.deviceController = deviceController;
            
            try
            {
                System.Threading.Monitor.Enter(mainform.GlobalDeviceLock);
                InitializeDeviceCallback();
                Log.Info(logComponent, "Hardware interface loaded successfully");
            }
            finally
            {
                System.Threading.Monitor.Exit(mainform.GlobalDeviceLock);
            }
        }

        /// <summary>
        /// Registers a single handler for both event kinds. Every exception inside it is logged and
        /// swallowed, so a bad event cannot break later notifications.
        /// </summary>
        private void InitializeDeviceCallback()
        {
            deviceController.DeviceConnectionNotify += (sender, args) =>
            {
                try
                {
                    // Device connected
                    if (args.connectEvent == DeviceController.DeviceConnectEvent.EventAddConnection)
                    {
                        string modelName = null;
                        // The model name decides which channel the form hands out and appears in
                        // the log lines below.
                        args.targetDevice.GetModelName(out modelName);

                        // A second connect event for a handle that already has a channel returns
                        // here, so the same device never holds two channels.
                        if (deviceChannels.FirstOrDefault(c => c.Handle == args.targetDevice.GetDeviceHandle()) != null)
                        {
                            Log.Debug(logComponent, $"Received duplicate device connect for {args.targetDevice.GetDeviceHandle()} @ {modelName}");
                            return;
                        }
                        
                        // A null result means no channel was free. The device is then not tracked,
                        // and its later disconnect event is ignored by the lookup below.
                        Form_main.DeviceChannel channel = mainform.AcquireDeviceChannel(modelName, args.targetDevice.GetDeviceHandle());
                        
                        if (channel != null)
                        {
                            Log.Debug(logComponent, $"Assigning free channel {channel.Channel} for device: {modelName}");
                            // Clears the channel's log so output from a device that used this
                            // channel before does not mix with the new one.
                            Log.Clear(channel.LogName);
                            deviceChannels.Add(channel);
                            // The first configuration check runs synchronously inside the event
                            // handler, right after the channel is recorded.
                            RunDeviceWorker(channel);
                        }
                        else
                        {
                            Log.Warn(logComponent, "Could not assign a free channel for device: " + modelName);
                        }
                    }
                    // Device disconnected
                    else if (args.connectEvent == DeviceController.DeviceConnectEvent.EvendDisConnection)
                    {
                        // Only devices that got a channel on connect are found here; everything
                        // else returns at the null check.
                        var channel = deviceChannels.FirstOrDefault(c => c.Handle == args.targetDevice.GetDeviceHandle());

                        if (channel == null)
                        {
                            // Not a device we're managing
                            return;
                        }

                        Log.Debug(logComponent, $"Device with handle {channel.Handle} disconnected, adapting GUI");
                        // The form gets the channel back before the entry is dropped, so it is
                        // free for the next device that connects.
                        mainform.ReleaseDeviceChannel(channel);
                        deviceChannels.Remove(channel);
                    }
                }
                catch (Exception e)
                {
                    Log.Error(logComponent, "Error while handling device notification", e);
                }
            };
        }

        /// <summary>
        /// The parameter is typed object but is cast straight to DeviceChannel, so any other
        /// argument throws InvalidCastException. When the worker cannot be built, CheckDeviceConfig
        /// is not called, because deviceWorkerThread stays null.
        /// </summary>
        public void RunDeviceWorker(object _deviceChannel)
        {
            DeviceWorkerThread deviceWorkerThread = null;
            var deviceChannel = (Form_main.DeviceChannel) _deviceChannel;

            try
            {
                deviceWorkerThread = new DeviceWorkerThread(
                    mainform,
                    deviceController,
                    deviceChannel
                );
            }
            catch (COMException e)
            {
                // This one error code is handled as the device having disappeared: a debug line is
                // logged and the method returns. Any other COM error falls through to the warning,
                // and exceptions other than COMException propagate to the caller.
                if (e.ErrorCode == unchecked((int) 0x80042101))
                {
                    Log.Debug(logComponent, "Attempted device has gone away, skipping CheckDeviceConfig()");
                    return;
                }

                Log.Warn(logComponent, String.Format("Failed to acquire device from handle {0} for unknown reason: {1}",
                    deviceChannel.Handle, (OlySDKResult) e.ErrorCode));
            }

            // Reached with null after the warning path, in which case nothing runs.
            deviceWorkerThread?.CheckDeviceConfig();
        }

        /// <summary>
        /// Runs a fresh configuration check for every tracked channel except devices of type
        /// OA_DEVICE_FS.
        /// </summary>
        public void RecheckDevices()
        {
            // Iterating over a copy means connect or disconnect handling that changes
            // deviceChannels during the loop cannot break the foreach.
            var channelsAvailable = deviceChannels.ToArray();
            foreach(var c in channelsAvailable)
            {
                if (deviceController.GetDevice(c.Handle).DeviceType != oaDeviceType.OA_DEVICE_FS)
                {
                    RunDeviceWorker(c);
                }
            }
        }
    }

    #endregion

    #region DeviceWorkerThread

    partial class DeviceWorkerThread
    {
        private Form_main mainform = null;
        private Form_main.DeviceChannel channelData;
        /// <summary>
        /// Set to the channel's LogName, so every line this worker writes goes to that channel's
        /// log.
        /// </summary>
        private string logComponent;
        /// <summary>
        /// Looked up once, in the constructor, from the channel's handle.
        /// </summary>
        private OADevice rawDevice;
        private DeviceController deviceController;

        /// <summary>
        /// Invoke runs the balloon on the form's UI thread and blocks the caller until it has been
        /// shown. ttl is the balloon timeout in milliseconds; for example, 20000 is 20 seconds.
        /// </summary>
        private void DisplayNotification(int ttl, string title, string message, System.Windows.Forms.ToolTipIcon icon)
        {
            mainform.Invoke(new Action(
                () => mainform.notifyIcon1.ShowBalloonTip(ttl, title, message, icon)
            ));
        }

        /// <summary>
        /// Maps a model name to its bundled image. Several names share one image; for example,
        /// DR-2300 uses the DR-2200 picture and the RS foot switch uses the RS-28 picture. An
        /// unknown name leaves picture null, so the channel keeps whatever image it already shows.
        /// </summary>
        private void SetPicture(string deviceName)
        {
            Bitmap picture = null;

            switch (deviceName)
            {
                case "DS-7000":
                    picture = global::SCPClient.Properties.Resources.DS_7000;
                    break;
                case "DS-3500":
                    picture = global::SCPClient.Properties.Resources.DS_3500;
                    break;
                case "DS-5500":
                    picture = global::SCPClient.Properties.Resources.DS_5500;
                    break;
                case "DS-9000":
                case "DS-9500":
                    picture = global::SCPClient.Properties.Resources.DS_9500;
                    break;
                case "DR-1200":
                    picture = global::SCPClient.Properties.Resources.DR_1200;
                    break;
                case "DR-2100":
                    picture = global::SCPClient.Properties.Resources.DR_2100;
                    break;
                case "DR-2200":
                    picture = global::SCPClient.Properties.Resources.DR_2200;
                    break;
                case "DR-2300":
                    picture = global::SCPClient.Properties.Resources.DR_2200;
                    break;
                case "RS-28":
                case "RS28H":
                case "RS27H":
                    picture = global::SCPClient.Properties.Resources.RS_28;
                    break;
                case "RS-31":
                case "RS31":
                case "RS31H":
                    picture = global::SCPClient.Properties.Resources.RS_31;
                    break;
                case "RS-32":
                    picture = global::SCPClient.Properties.Resources.RS_32;
                    break;
                case "FootSwitch RS Series":
                    picture = global::SCPClient.Properties.Resources.RS_28;
                    break;
                case "RM-4110S":
                    picture = global::SCPClient.Properties.Resources.RM_4110S;
                    break;
                case "RM-4100S":
                    picture = global::SCPClient.Properties.Resources.RM_4100S;
                    break;
                case "RM-4000":
                case "RM-4000P":
                    picture = global::SCPClient.Properties.Resources.RM_4000;
                    break;
                case "RM-4010":
                case "RM-4015":
                case "RM-4010P":
                case "RM-4015P":
                    picture = global::SCPClient.Properties.Resources.RM_4010;
                    break;
            }

            if (picture != null)
            {
                // The PictureBox belongs to the UI thread, so the assignment is marshalled through
                // Invoke.
                mainform.Invoke(new Action(() => channelData.Picture.Image = picture));
            }
        }

        public DeviceWorkerThread(Form_main mainForm, DeviceController deviceController, Form_main.DeviceChannel channel)
        {
            this.logComponent = channel.LogName;
            this.mainform = mainForm;
            this.channelData = channel;
            this.deviceController = deviceController;
            // A COMException thrown here is what RunDeviceWorker catches.
            this.rawDevice = deviceController.GetDevice(channelData.Handle);
        }

        /// <summary>
        /// TryEnter does not wait: if another thread holds GlobalDeviceLock, the pass is skipped
        /// entirely. Monitor is reentrant, so a thread that already holds the lock gets in, and its
        /// Exit in the finally block balances this entry. Every exit path disposes the worker and
        /// releases the lock only if it was taken.
        /// </summary>
        public void CheckDeviceConfig()
        {
            DeviceWorker deviceWorker = null;
            bool mutexAcquired = false;

            try
            {
                System.Threading.Monitor.TryEnter(mainform.GlobalDeviceLock, ref mutexAcquired);

                // If device handling is already in progress, skip
                if (!mutexAcquired)
                {
                    return;
                }
                
                // The worker is disposed in the outer finally on every path after this point.
                deviceWorker = DeviceWorker.Create(rawDevice, logComponent);
                deviceWorker.MainControl = mainform;
                deviceWorker.Progress = channelData.ProgressBar;
                
                // Resets the channel's progress bar before any step reports progress.
                deviceWorker.SetProgress(0);
                
                SetPicture(deviceWorker.CurrentDeviceName);

                // Saved before the try so that the unsupported-device message in the catch still
                // has a name to show.
                string deviceNameLogMessage = deviceWorker.CurrentDeviceName;

                // Reading the UUID or firmware version can throw COMException. That is treated as
                // an unsupported device: the log is cleared, a warning is left, and nothing is
                // sent to the server.
                try
                {
                    Log.Info(logComponent, 
                        "Device: " + deviceWorker.CurrentDeviceName
                        + " (UUID: " + deviceWorker.CurrentDeviceUdid
                        + "; Firmware: " + deviceWorker.CurrentDeviceFirmwareVersion + ")");
                }
                catch (COMException)
                {
                    Log.Clear(logComponent);
                    Log.Warn(logComponent, $"The connected device ({deviceNameLogMessage}) is not supported by the SCP. Please contact your Minoza Partner for support");
                    return;
                }

                // Without an API connection the heartbeat, the firmware check and the profile sync
                // are all skipped for this pass.
                if (!mainform.apiCon.Connected)
                {
                    Log.Warn(logComponent, "Not connected, skipping device heartbeat");
                    return;
                }

                //
                // Heartbeat
                //

                NameValueCollection reqParams = new NameValueCollection
                {
                    { "username", mainform.apiCon.Username },
                    { "devicekey", deviceWorker.CurrentDeviceKey },
                    { "udid", deviceWorker.CurrentDeviceUdid },
                    { "firmware_literal", deviceWorker.CurrentDeviceFirmwareVersion }
                };

                // Profile data is sent only when the worker returns something; otherwise the
                // heartbeat carries just the identity and firmware fields.
                var profileData = deviceWorker.GetCurrentDeviceProfile();
                if (profileData != null)
                {
                    reqParams.Add("profile_data", profileData.ToString());
                }

                JObject response = mainform.apiCon.Call("/device/heartbeat", reqParams, timeout: 5000);

                // Success requires a JSON boolean true; a string such as "true" or any other type
                // counts as failure.
                if (response["success"].Type == JTokenType.Boolean && response["success"].ToObject<bool>())
                {
                    Log.Info(logComponent, "Heartbeat Update successfull", Log.Meta.Success);
                }
                else
                {
                    // A failed heartbeat ends the pass after an error log and a 20-second balloon,
                    // so no firmware update or profile sync is attempted.
                    var message = response["message"].ToObject<string>();
                    Log.Error(logComponent, "Could not update device heartbeat: " + message);
                    
                    DisplayNotification(
                        20000,
                        "Device Heartbeat Error",
                        $"Could not update heartbeat for {deviceWorker.CurrentDeviceName}!\n\nPlease contact your administrator for support.",
                        System.Windows.Forms.ToolTipIcon.Error
                    );
                    
                    return;
                }

                //
                // Firmware update
                //

                if (deviceWorker.FirmwareUpdate != null)
                {
                    // Only devices whose worker exposes FirmwareUpdate ask the server whether an
                    // update is pending.
                    response = mainform.apiCon.Call(
                        "/device/firmware",
                        new NameValueCollection
                        {
                            { "username", mainform.apiCon.Username },
                            { "devicekey", deviceWorker.CurrentDeviceKey },
                            { "udid", deviceWorker.CurrentDeviceUdid }
                        },
                        timeout: 5000
                    );

                    if (response["success"].Type == JTokenType.Boolean && response["success"].ToObject<bool>())
                    {
                        string fileFolder = response["data"]["path"].ToObject<string>();
                        string fileName = response["data"]["filename"].ToObject<string>();
                        int firmwareUpdateId = response["data"]["firmware_update_id"].ToObject<int>();
                        // Path.Combine joins the server's folder and file name; if filename were
                        // rooted, the folder would be discarded.
                        string fileCompletePath = Path.Combine(fileFolder, fileName);
                        // ToString is used here instead of ToObject<string>, so a non-string
                        // version is still turned into text.
                        string version = response["data"]["version"].ToString();

                        Log.Info(logComponent, "Firmware Update found!");
                        Log.Info(logComponent, $"Obtaining File: {fileCompletePath} with version: {version}");

                        // Key and UDID are cached in locals and reused for every state report
                        // below.
                        string deviceKey = deviceWorker.CurrentDeviceKey;
                        string udid = deviceWorker.CurrentDeviceUdid;

                        // Server-side state moves from "downloading" to "installing", and then
                        // either to a firmware_updated report on success or back to "initial" on
                        // failure or exception.
                        response = mainform.apiCon.Call(
                            $"/device/firmware/state/{firmwareUpdateId}",
                            new NameValueCollection
                            {
                                { "username", mainform.apiCon.Username },
                                { "devicekey", deviceKey },
                                { "udid", udid },
                                { "state", "downloading" }
                            },
                            timeout: 5000
                        );
                        Log.Debug(logComponent, $"State update: {response}");

                        string destFile = null;

                        // Disable CheckConfig on firmware update. Otherwise we may start an infinite loop
                        // if firmware update fails or does not occur
                        mainform.timerCheckConfig.Enabled = false;

                        // The finally block turns the timer back on however this block exits,
                        // including the returns inside it.
                        try
                        {
                            Log.Debug(logComponent, "Downloading firmware file to " + destFile);
                            // A non-null result is the local file, ready to use. Null means the
                            // download is still running: the pass ends with the server still at
                            // "downloading", and a later pass tries again.
                            var destMediaFile = DownloadManager.Instance.StartDownloadOrReturnDestFile(fileCompletePath);

                            if (destMediaFile != null)
                            {
                                // If the device has already gone, the method returns before the
                                // state moves to "installing", so the server stays at
                                // "downloading".
                                if (deviceWorker.DeviceHandle.State == DeviceHandle.StateType.Disconnected)
                                {
                                    Log.Debug(logComponent, "Device was disconnected prior to firmware update start");
                                    return;
                                }

                                response = mainform.apiCon.Call(
                                    $"/device/firmware/state/{firmwareUpdateId}",
                                    new NameValueCollection
                                    {
                                        { "username", mainform.apiCon.Username },
                                        { "devicekey", deviceKey },
                                        { "udid", udid },
                                        { "state", "installing" }
                                    },
                                    timeout: 5000
                                );
                                Log.Debug(logComponent, $"State update: {response}");

                                // Download complete
                                try
                                {
                                    Log.Info(logComponent, "Preparing firmware update file...");
                                    // A failure here is caught by the outer catch, which resets
                                    // the server state to "initial".
                                    deviceWorker.FirmwareUpdate.PrepareFirmware(destMediaFile);
                                    Log.Info(logComponent, $"Firmware: {deviceWorker.FirmwareUpdate.TargetFirmwareVersion}");

                                    try
                                    {
                                        // The disconnect message is shown only for the file-copy
                                        // update method.
                                        ProgressNotification progressNotification = new ProgressNotification(mainform)
                                        {
                                            ShowDisconnectMessage = (deviceWorker.FirmwareUpdate.FirmwareUpdateMethod ==
                                                                     oaFirmwareUpdateMethod
                                                                         .OA_FIRMWARE_UPDATE_METHOD_FILECOPY)
                                        };

                                        Log.Info(logComponent, "Starting firmware update...");
                                        deviceWorker.FirmwareUpdate.StartUpdate(progressNotification);

                                        // Polls every 10 ms until the update reports completion.
                                        // DoEvents lets queued window messages run in the
                                        // meantime, so the form and the progress notification keep
                                        // updating while this thread waits.
                                        while (!progressNotification.Finished)
                                        {
                                            System.Threading.Thread.Sleep(10);
                                            System.Windows.Forms.Application.DoEvents();
                                        }

                                        // Only a clean finish reports firmware_updated together
                                        // with this machine's name; an error resets the state to
                                        // "initial" so the update can be offered again.
                                        if (!progressNotification.ErrorOccured)
                                        {
                                            Log.Info(logComponent, "Firmware update complete!");
                                            response = mainform.apiCon.Call(
                                                "/device/firmware",
                                                new NameValueCollection
                                                {
                                                    { "username", mainform.apiCon.Username },
                                                    { "devicekey", deviceKey },
                                                    { "udid", udid },
                                                    { "client_host_name", System.Environment.MachineName },
                                                    { "firmware_updated", version }
                                                },
                                                timeout: 5000
                                            );
                                        }
                                        else
                                        {
                                            Log.Info(logComponent, "Firmware updated did not complete successfully");
                                            mainform.apiCon.Call(
                                                $"/device/firmware/state/{firmwareUpdateId}",
                                                new NameValueCollection
                                                {
                                                    { "username", mainform.apiCon.Username },
                                                    { "devicekey", deviceKey },
                                                    { "udid", udid },
                                                    { "state", "initial" }
                                                },
                                                timeout: 5000
                                            );
                                        }
                                    }
                                    catch (Exception e2)
                                    {
                                        // SDK errors are logged with their readable result code;
                                        // any other exception is logged generically. Both then
                                        // reset the server state.
                                        if (e2 is COMException) 
                                            Log.Error(logComponent, "An SDK error occured during firmware update: " + ((COMException) e2).ErrorCode.GetOlySDKResultHumanReadable(), e2);
                                        else
                                            Log.Error(logComponent, "An internal error occured during profile transmission", e2);
                                        mainform.apiCon.Call(
                                            $"/device/firmware/state/{firmwareUpdateId}",
                                            new NameValueCollection
                                            {
                                                { "username", mainform.apiCon.Username },
                                                { "devicekey", deviceKey },
                                                { "udid", udid },
                                                { "state", "initial" }
                                            },
                                            timeout: 5000
                                        );
                                    }
                                }
                                catch (Exception e)
                                {
                                    if (e is COMException)
                                        Log.Error(logComponent, "An SDK error occured during firmware update preparation: " + ((COMException) e).ErrorCode.GetOlySDKResultHumanReadable(), e);
                                    else
                                        Log.Error(logComponent, "An internal error occured during profile transmission", e);
                                    mainform.apiCon.Call(
                                        $"/device/firmware/state/{firmwareUpdateId}",
                                        new NameValueCollection
                                        {
                                            { "username", mainform.apiCon.Username },
                                            { "devicekey", deviceKey },
                                            { "udid", udid },
                                            { "state", "initial" }
                                        },
                                        timeout: 5000
                                    );
                                }
                            }
                            else
                            {
                                // Download is still running
                                Log.Debug(logComponent, "Firmware is still being downloaded");
                            }

                            // The firmware path always ends the pass here, so profile sync does
                            // not run in the same pass as a firmware update.
                            return;
                        }
                        finally
                        {
                            // Enable automatic notification processing after firmware update finish
                            mainform.timerCheckConfig.Enabled = true;
                        }
                    }
                    else
                    {
                        // When the server reports no pending update, the pass goes on to sync the
                        // profile.
                        Log.Info(logComponent, "No Firmware Update found!");
                        Log.Info(logComponent, "Synchronizing Device Profile...");
                        AssignProfile(deviceWorker);
                    }
                }
                else
                {
                    // Devices without firmware update support go straight to profile sync.
                    AssignProfile(deviceWorker);
                }
            }
            catch (Exception e)
            {
                // Catches anything from the whole pass, including JSON fields missing from a
                // response, so the finally block still disposes the worker and releases the lock.
                Log.Error(logComponent, "An error occured during device profile update", e);
            }
            finally
            {
                deviceWorker?.Dispose();

                // Exit is called only when TryEnter succeeded, because exiting a monitor this
                // thread does not hold throws SynchronizationLockException.
                if (mutexAcquired)
                {
                    System.Threading.Monitor.Exit(mainform.GlobalDeviceLock);
                }
            }
        }

        /// <summary>
        /// Asks the server whether the user's device profile changed, writes it to the device if
        /// so, and then reports an outcome to /device/profilesync. status starts as Failed, and
        /// only the up-to-date, committed or partial paths change it. A server-side failure returns
        /// early, so no sync status is reported in that case.
        /// </summary>
        private void AssignProfile(DeviceWorker deviceWorker)
        {
            ProfileSyncStatus status = ProfileSyncStatus.Failed;

            try
            {
                NameValueCollection reqParams = new NameValueCollection
                {
                    { "username", mainform.apiCon.Username },
                    { "devicekey", deviceWorker.CurrentDeviceKey },
                    { "udid", deviceWorker.CurrentDeviceUdid },
                    { "api_version", "2"}
                };

                // api_version 2 is sent with the request; the reply is expected to carry success,
                // uptodate, and data.profile and data.meta_info when an update exists.
                JObject response = mainform.apiCon.Call("/device/userprofile", reqParams, timeout: 5000);

                bool success = response["success"].Type == JTokenType.Boolean && response["success"].ToObject<bool>();
                bool uptodate = false;

                if (success)
                {
                    // The assignment inside the condition records uptodate for the branch choice
                    // further down.
                    if ((uptodate = (response["uptodate"].Type == JTokenType.Boolean && response["uptodate"].ToObject<bool>())))
                    {
                        Log.Info(logComponent, "User device profile is up to date", Log.Meta.Success);
                    }
                    else
                    {
                        Log.Info(logComponent, "Found updated user device profile, starting synchronization");
                    }
                }
                else
                {
                    Log.Error(logComponent, "User profile synchronization failed");
                    Log.Error(logComponent, "Reason: " + response["message"].ToObject<string>());

                    DisplayNotification(
                        20000,
                        "Device Synchronization Error",
                        $"Could not synchronize profile for {deviceWorker.CurrentDeviceName}!\n\nPlease contact your administrator for support.",
                        System.Windows.Forms.ToolTipIcon.Error
                    );
                    return;
                }

                // Stays empty unless the server sent an updated profile.
                Dictionary<string, string> profileData = new Dictionary<string, string>();

                if (success && !uptodate)
                {
                    // Each child of data.profile must be a JSON property, and each value becomes a
                    // string; for example, {"a":"1","b":2} becomes a: "1", b: "2".
                    profileData = response["data"]["profile"].Select(tok => (JProperty) tok).ToDictionary(
                        prop => prop.Name,
                        prop => prop.Value.ToObject<string>()
                    );

                    var metaInfo = response["data"]["meta_info"];

                    // A missing list becomes an empty one, so the worker is always given a list.
                    deviceWorker.AssignWorktypes(metaInfo["worktypelist"]?.ToObject<List<JsonWorktype>>() ?? new List<JsonWorktype>());
                    deviceWorker.AssignAuthors(metaInfo["authorlist"]?.ToObject<List<JsonAuthor>>() ?? new List<JsonAuthor>());
                    deviceWorker.AssignNetworks(metaInfo["networklist"]?.ToObject<List<JsonNetworkData>>() ?? new List<JsonNetworkData>());

                    // If assignment throws, the error is logged and status stays Failed, which
                    // leads to the warning below and a reported status of 0.
                    try
                    {
                        status = deviceWorker.AssignDeviceProfile(profileData);
                    }
                    catch (Exception e2)
                    {
                        if (e2 is COMException)
                            Log.Error(logComponent, "An SDK error occured during profile assignment: " + ((COMException) e2).ErrorCode.GetOlySDKResultHumanReadable(), e2);
                        else
                            Log.Error(logComponent, "An internal error occured during profile assignment", e2);
                    }

                    if (status == ProfileSyncStatus.Ok)
                    {
                        try
                        {
                            // Progress goes to 80 before the commit and to 100 only once it has
                            // finished.
                            deviceWorker.SetProgress(80);
                            Log.Info(logComponent, "Submitting Data to Device...");
                            deviceWorker.CommitProfile();
                        
                            Log.Info(logComponent, "Finished!");
                            deviceWorker.SetProgress(100);
                            Log.Info(logComponent, "Profile sync successfull", Log.Meta.Success);

                            // A short balloon of one second confirms the update.
                            DisplayNotification(
                                1000,
                                "Device Profile Update completed",
                                "You can use the new settings now!",
                                System.Windows.Forms.ToolTipIcon.Info
                            );
                        }
                        catch (Exception e2)
                        {
                            if (e2 is COMException) 
                                Log.Error(logComponent, "An SDK error occured during profile transmission: " + ((COMException) e2).ErrorCode.GetOlySDKResultHumanReadable(), e2);
                            else
                                Log.Error(logComponent, "An internal error occured during profile transmission", e2);
                            deviceWorker.SetProgress(100);
                            // A commit failure overrides an Ok assignment, so the server is told
                            // the sync failed.
                            status = ProfileSyncStatus.Failed;
                        }
                    }
                    else if(status == ProfileSyncStatus.Partial)
                    {
                        // A partial result does not commit anything here; it waits for the device
                        // to reconnect.
                        Log.Info(logComponent, "Waiting for device reconnect");
                    }
                    else
                    {
                        Log.Warn(logComponent, "Profile sync unsuccessfull");
                    }
                }
                else if (uptodate)
                {
                    // Nothing needed writing, so an up-to-date profile is reported as a successful
                    // sync.
                    status = ProfileSyncStatus.Ok;
                }
            }
            catch (Exception e)
            {
                Log.Error(logComponent, "An error occured during device profile assignment", e);
            }

            try
            {
                int update_status;
                // Maps the outcome to the code the server receives. Ok gives 1 and Partial gives
                // 2; Failed and any other value give 0. For example, a commit exception gives 0.
                switch (status)
                {
                    case ProfileSyncStatus.Ok:
                        update_status = 1;
                        break;
                    case ProfileSyncStatus.Partial:
                        update_status = 2;
                        break;
                    default:
                        update_status = 0;
                        break;
                }

                // Also runs after an exception in the block above, so a failed assignment is still
                // reported, with status 0.
                mainform.apiCon.Call(
                    "/device/profilesync",
                    new NameValueCollection
                    {
                        { "username", mainform.apiCon.Username },
                        { "devicekey", deviceWorker.CurrentDeviceKey },
                        { "udid", deviceWorker.CurrentDeviceUdid },
                        { "sync_status", update_status.ToString() },
                    },
                    timeout: 5000
                );
                deviceWorker.SetProgress(100);
            }
            catch (Exception e2)
            {
                // A failed report is only logged, and the progress bar may then not reach 100.
                Log.Error(logComponent, "Failed updating profile sync state", e2);
            }
        }
    }

    #endregion
}
