/*
 * Keeps one process-wide DeviceController that wraps the interop device manager, tracks the
 * supported devices it reports, and pairs recorders running in microphone mode with Windows
 * microphone and speaker endpoints by name. GetInstance builds it: it starts the manager, lists
 * the supported devices, reads the endpoint names and assigns them. Connect and disconnect events
 * then reach OnDeviceNotify on a pool thread, which hands them to ProcessAddconnectDevice or
 * ProcessDisConnectDevice. The add path runs its lookups and list changes on the thread that
 * created invokeControl, while the Wait* methods poll the endpoints on pool threads for up to ten
 * seconds and shift names between devices. Add and disconnect notifications go out through
 * DeviceConnectionNotify once StartDeviceNotify has run, and Dispose tears everything down and
 * clears the singleton so the next GetInstance builds a fresh controller.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
  /// <summary>
  /// Member that you need as the Device Class.
  /// </summary>
  public partial class DeviceController : IDisposable
  {
      /// <summary>
      /// Checked at the top of Dispose(bool) and set at its end, so a second Dispose call skips the
      /// release work. The early return taken when deviceManager is null leaves it false.
      /// </summary>
      bool disposed = false;
      /// <summary>
      /// Serialises the release work of Dispose(true); nothing else in this class takes it.
      /// </summary>
      readonly object lockDispose = new object();
      /// <summary>
      /// Guards connectDeviceList in ReleaseProcess, RemoveDeviceFromList and the Inner*Ref
      /// methods, so a device is not taken out of the list while its reference count is being
      /// changed.
      /// </summary>
      readonly object lockDeviceList = new object();
      /// <summary>
      /// The single controller handed out by GetInstance. ReleaseProcess and a failed
      /// RestartDeviceManager set it back to null; the static Wait*, IncrementRef and DecrementRef
      /// methods, and OnDeviceNotify through GetNowInstance, all reach the controller through it.
      /// </summary>
      private static DeviceController devControllerInstance = null;

      /// <summary>
      /// Set at the start of ReleaseProcess. From then on OnDeviceNotify drops device events, and
      /// new or removed devices raise no DeviceConnectionNotify events.
      /// </summary>
      internal bool endProcess = false;
      /// <summary>
      /// 振り分けするデバイスの種類
      /// </summary>
      enum AudioDeviceKind
      {
        /// <summary>
        /// Result of GetMicDeviceKind and GetSpeakerDeviceKind. Athor means no name pattern
        /// matched; such endpoints are left out of every matching list, and the Add*MatchList and
        /// Remove*Match methods return early for them.
        /// </summary>
        Athor = 0,
        MinozaDVR = 1,
        MinozaRecMic1 = 2,
        MinozaRecMic2 = 3,
        USB = 4
      }
      /// <summary>
      /// 振り分けデバイス情報
      /// </summary>
      private class AudioDeviceMatchCondition
      {
        /// <summary>
        /// The device currently assigned to this endpoint, or null while the endpoint is free.
        /// AddMicMatchList and RemoveMicMatch, and their speaker twins, move devices from entry to
        /// entry, while the endpoint name stays fixed for the entry's life.
        /// </summary>
        private Device targetDevice;
        private string audioDevice = "";
        public AudioDeviceMatchCondition(string newAudioDevice, Device matchDevice)
        {
          this.audioDevice = newAudioDevice;
          this.targetDevice = matchDevice;
        }
        public string audioDeviceName { get { return this.audioDevice; } }
        public Device matchingDevice { get { return this.targetDevice; } set { this.targetDevice = value; } }
      }

      /// <summary>
      /// Supported devices the manager reports as attached, in the order they were listed. Entries
      /// leave it on disconnect through RemoveDeviceFromList, and ReleaseProcess empties it from
      /// the end.
      /// </summary>
      private List<Device> connectDeviceList = new List<Device>();
      /// <summary>
      /// Interop manager; null before InitializeDeviceManager succeeds and after
      /// TerminateDeviceManager. Several public methods return early when it is null.
      /// </summary>
      private interop.SoltaRel.IOADeviceManager deviceManager = null;
      /// <summary>
      /// Created once in the constructor with the manager of that moment; RestartDeviceManager does
      /// not replace it.
      /// </summary>
      private DeviceNotifyInfoASDK deviceNotify = null;
      /// <summary>
      /// ReleaseProcess waits, polling every 100 ms with no time limit, until this list is empty;
      /// entries leave it through RemoveReleaseThread.
      /// </summary>
      private List<Thread> releaseThreadList = new List<Thread>();

      /// <summary>
      /// Hidden control set up on the constructing thread. Its BeginInvoke calls run on the thread
      /// that owns its handle, which therefore has to pump window messages; if it does not, the
      /// waits in ProcessAddconnectDevice time out and connect events are dropped.
      /// </summary>
      private Control invokeControl;
      /// <summary>
      /// Matching lists, one per AudioDeviceKind and direction. Each holds the endpoint names of
      /// that kind in enumeration order, with the device assigned to each. The order matters
      /// because adding and removing endpoints moves devices between neighbouring entries.
      /// </summary>
      private List<AudioDeviceMatchCondition> audioDVRMicMatchingList = new List<AudioDeviceMatchCondition>();
      private List<AudioDeviceMatchCondition> audioRecMic1MicMatchingList = new List<AudioDeviceMatchCondition>();
      private List<AudioDeviceMatchCondition> audioRecMic2MicMatchingList = new List<AudioDeviceMatchCondition>();
      private List<AudioDeviceMatchCondition> audioUSBMicMatchingList = new List<AudioDeviceMatchCondition>();
      /// <summary>
      /// Endpoint names seen at the last enumeration. WaitAddMicrophone appends to it, and
      /// WaitRemoveMicrophone removes from it or replaces it. Both compare it with a fresh
      /// enumeration to spot the endpoint that came or went.
      /// </summary>
      private List<string> audioMicDeviceList;

      /// <summary>
      /// Speaker-side counterparts of the microphone matching lists, filled and shifted the same
      /// way by the speaker methods.
      /// </summary>
      private List<AudioDeviceMatchCondition> audioDVRSpeakerMatchingList = new List<AudioDeviceMatchCondition>();
      private List<AudioDeviceMatchCondition> audioRecMic1SpeakerMatchingList = new List<AudioDeviceMatchCondition>();
      private List<AudioDeviceMatchCondition> audioRecMic2SpeakerMatchingList = new List<AudioDeviceMatchCondition>();
      private List<AudioDeviceMatchCondition> audioUSBSpeakerMatchingList = new List<AudioDeviceMatchCondition>();
      /// <summary>
      /// Speaker-side counterpart of audioMicDeviceList, kept up to date by WaitAddSpeaker and
      /// WaitRemoveSpeaker.
      /// </summary>
      private List<string> audioSpeakerDeviceList;

      /// <summary>
      /// Endpoint name patterns. Names are compared after removing spaces and changing case, so the
      /// patterns hold no spaces, and a name such as "Microphone Control (DR)" still contains the
      /// first one. The two (DS- patterns are used only by IsMinozaAudio.
      /// </summary>
      private const string MinozaRecMic1Mic = "MicrophoneControl(DR)";
      /// <summary>
      /// Shared by the microphone and speaker sides, so an endpoint with this text is MinozaRecMic2
      /// in both directions.
      /// </summary>
      private const string MinozaRecMic2 = "AudioControl(RM)";
      private const string minozaDVRMic = "MicrophoneControl(DVR)";
      private const string MinozaDSMic = "MicrophoneControl(DS-";
      /// <summary>
      /// Tested last by the kind functions, so a name that also matches a more specific pattern
      /// keeps that kind rather than USB.
      /// </summary>
      private const string usbAudioDevice = "USB";

      private const string MinozaRecMic1Speaker = "SpeakerControl(DR)";
      private const string minozaDVRSpeaker = "SpeakerControl(DVR)";
      private const string MinozaDSSpeaker = "SpeakerControl(DS-";
      /// <summary>
      /// Used by both directions: GetMicDeviceKind and GetSpeakerDeviceKind put names containing it
      /// in the DVR lists, and both GetNoMatch methods add them to the DVR candidates.
      /// </summary>
      private const string minozaDVRAudio = "AudioControl(DVR)";

      /// <summary>
      /// コンストラクタ
      /// <para></para>
      /// </summary>
      private DeviceController(bool isDeviceCustomizationTool)
      {
        // The flag is stored first because GetMicDeviceList and GetSpeakerDeviceList return empty
        // lists when it is set, which leaves every matching list empty.
        this.IsDeviceCustomizationTool = isDeviceCustomizationTool;
        // invokeControl is set up here, before anything can call BeginInvoke on it.
        invokeControl = new Control();
        invokeControl.CreateControl();
        // InitializeDeviceManager logs its own errors and may leave deviceManager null. Reading
        // DeviceCount in AddConnectedDeviceList then throws, and GetInstance turns that into a
        // null result.
        InitializeDeviceManager();
        this.AddConnectedDeviceList();
        // The audio steps must follow AddConnectedDeviceList, because matching reads
        // connectDeviceList to find devices waiting for an endpoint. Each side reads the endpoint
        // names, files them by kind with no device, and then assigns devices.
        this.GetMicDeviceList(out this.audioMicDeviceList);
        this.CreateInitMicMatchList();
        this.MatchMicAndMinozaDevice();
        this.GetSpeakerDeviceList(out this.audioSpeakerDeviceList);
        this.CreateInitSpeakerMatchList();
        this.MatchSpeakerAndMinozaDevice();

        // Created last, once the device list and audio assignments exist, and bound to the manager
        // initialized above.
        if (this.deviceNotify == null)
        {
          this.deviceNotify = new DeviceNotifyInfoASDK(this.deviceManager);
        }
      }

      /// <summary>
      /// デストラクタ
      /// </summary>
      ~DeviceController()
      {
        // Runs only when Dispose was never called. With isDisposing false, no release work happens
        // and only disposed is set.
        this.Dispose(false);
      }
      #region IDisposable メンバ

      public void Dispose()
      {
        // Releases devices and the manager, then suppresses finalization; the finalizer would do
        // no more than mark the object disposed.
        this.Dispose(true);
        GC.SuppressFinalize(this);
      }

      #endregion

      protected virtual void Dispose(bool isDisposing)
      {
        // With isDisposing false, as from the finalizer, only the flag is set; the interop objects
        // and the singleton are left alone.
        if (!this.disposed)
        {
          if (isDisposing)
          {
            lock (this.lockDispose)
            {
              MethodBase mb = MethodInfo.GetCurrentMethod();
              Logger.LogInfo(mb, "[000] Start");

              // Without a manager there is nothing to release. This return skips setting disposed,
              // so a later Dispose call checks again.
              if (this.deviceManager == null)
              {
                Logger.LogInfo(mb, "deviceManagerなし");
                Logger.LogInfo(mb, "[999] End");
                return;
              }

              Logger.LogInfo(mb, "[001] ReleaseProcess");
              // ReleaseProcess frees the devices, waits for release threads, terminates the
              // manager and clears the singleton. It runs under lockDispose, so two Dispose calls
              // cannot release at the same time.
              this.ReleaseProcess();
              Logger.LogInfo(mb, "[999] End");
            }
          }

          this.disposed = true;
        }
      }

      /// <summary>
      /// DeviceManager初期化
      /// </summary>
      private void InitializeDeviceManager()
      {
        try
        {
          // Does nothing when a manager already exists, so RestartDeviceManager must terminate the
          // old one first.
          if (this.deviceManager == null)
          {
            // If Initialize throws, the exception is only logged and deviceManager keeps the new
            // object.
            this.deviceManager = new interop.SoltaRel.OADeviceManager();
            this.deviceManager.Initialize(oaDeviceType.OA_DEVICE_ALL_EX);
          }
        }
        catch (Exception e)
        {
          Logger.LogError(MethodInfo.GetCurrentMethod(), e);
        }
      }

      private void TerminateDeviceManager()
      {
        try
        {
          // Terminate is called and the field cleared, so a second call does nothing. Exceptions
          // are logged rather than thrown, and if Terminate throws, the field keeps its old value.
          if (this.deviceManager != null)
          {
            this.deviceManager.Terminate();
            this.deviceManager = null;
          }
        }
        catch (System.Exception e)
        {
					Logger.LogError(MethodInfo.GetCurrentMethod(), "Release device manager", e);
          Trace.WriteLine("ERR : Release device manager");
        }
      }

      /// <summary>
      /// 接続済みのデバイスを一覧に追加する
      /// </summary>
      private void AddConnectedDeviceList()
      {
        // Called from the constructor and after a restart. Indexes run from 0 to DeviceCount - 1;
        // a failure on one index is logged and the loop moves on to the next.
        for (uint i = 0; i < this.deviceManager.DeviceCount; i++)
        {
					try
					{
						Device dev = new Device(this.deviceManager.GetDeviceByIndex(i));
						if (dev != null)
            {
              // The model name is read here only for the log line; IsSupportedDevice reads it
              // again itself.
              string modelName = "";
              dev.GetModelName(out modelName);
              // Only supported devices enter connectDeviceList; for the rest, a log line records
              // the model name.
              if (IsSupportedDevice(dev))
              {
							  connectDeviceList.Add(dev);
              }
              else
              {
                Logger.LogInfo(MethodInfo.GetCurrentMethod(), "Device is not supported. Model Name: {0}", modelName);
              }
						}
					}
					catch (Exception ex)
					{
						Logger.LogError(MethodInfo.GetCurrentMethod(), ex);
					}
				}
      }

      #region 操作

      /// <summary>
      /// インスタンス取得
      /// </summary>
      /// <returns></returns>
      public static DeviceController GetInstance(bool isDeviceCustomizationTool = false)
      {
        // The first call creates the controller, and its isDeviceCustomizationTool value holds for
        // the instance's life; later calls return the existing object and ignore the argument. Any
        // exception from the constructor is swallowed and the method returns null, so callers have
        // to test the result.
        try
        {
          if (devControllerInstance == null)
          {
            devControllerInstance = new DeviceController(isDeviceCustomizationTool);
          }
        }
        catch (Exception)
        {
          devControllerInstance = null;
        }
        return devControllerInstance;
      }
      internal static DeviceController GetNowInstance()
      {
        // Returns the current controller without creating one, so OnDeviceNotify can tell when the
        // controller has been released.
        return devControllerInstance;
      }

      public void RestartDeviceManager()
      {
        // Nothing happens without a manager. Otherwise every listed device is disconnected, the
        // manager is terminated and started again, and the supported devices are listed anew. The
        // endpoint lists and matching lists are not rebuilt.
        if (this.deviceManager == null) return;
        int cnt = connectDeviceList.Count;
        // A device that ProcessDisConnectDevice leaves listed, such as one changing mode, is removed
        // here, so index 0 always holds the next one. cnt is not updated; the Count check ends the loop.
        while (cnt > 0)
        {
          Device dev = connectDeviceList[0];
          // GetDeviceMode is passed where ProcessDisConnectDevice expects the event's device type.
          // Its microphone bit decides whether a mode-changing device starts the endpoint remove
          // waits.
          uint devType = (uint)dev.GetDeviceMode();
          int beforeCount = connectDeviceList.Count;
          this.ProcessDisConnectDevice(dev.GetDeviceHandle(), devType);
          if (connectDeviceList.Count == beforeCount)
          {
            this.RemoveDeviceFromList(dev);
            dev.Dispose();
          }
          if (connectDeviceList.Count == 0) break;
        }

        try
        {
          this.TerminateDeviceManager();
        }
        catch (Exception)
        {
          Trace.WriteLine("ERR : Release device manager");
          return;
        }

        // Clearing startEvent lets the next StartDeviceNotify replay EventAddConnection for every
        // device listed after the restart; until then, new devices raise no add event.
        startEvent = false;
        try
        {
          this.InitializeDeviceManager();
        }
        catch (Exception)
        {
          // A failed restart clears the singleton, so GetNowInstance returns null and
          // OnDeviceNotify ignores further events.
          devControllerInstance = null;
          return;
        }
        // InitializeDeviceManager catches its own errors, so a failure shows up here as a null
        // manager rather than as an exception.
        if (this.deviceManager == null)
        {
          devControllerInstance = null;
          return;
        }
        AddConnectedDeviceList();
      }

      /// <summary>
      /// 解放処理。
      /// releaseThreadListから指定したスレッドを削除する。
      /// </summary>
      /// <param name="removeThread"></param>
      internal void RemoveReleaseThread(Thread removeThread)
      {
        // Called by the release threads when they end; ReleaseProcess cannot finish while any
        // entry remains.
        this.releaseThreadList.Remove(removeThread);
      }

      /// <summary>
      /// 解放処理。
      /// </summary>
      private void ReleaseProcess()
      {
        MethodBase mb = MethodInfo.GetCurrentMethod();
        Logger.LogInfo(mb, "[000] Start");

        Trace.WriteLine(mb.Name + Environment.NewLine);

        // Set before the lock, so events arriving during release are dropped by OnDeviceNotify and
        // no add or disconnect notification goes out.
        endProcess = true;
        lock (lockDeviceList)
        {
          Logger.LogInfo(mb, "{0}台のデバイスを解放します", connectDeviceList.Count);
          // The step expression re-reads Count instead of decrementing, so each pass takes the
          // current last entry and the loop ends when the list is empty. Example: with 3 devices,
          // i goes 2, 1, 0, and then -1 stops it.
          for (int i = connectDeviceList.Count - 1; i >= 0; i = connectDeviceList.Count - 1)
          {
            // Each device is taken out of the list before it is disposed, and lockDeviceList keeps
            // the Inner*Ref methods from reaching it in between.
            Device dev = connectDeviceList[i];
            if (dev != null)
            {
              connectDeviceList.RemoveAt(i);
            }

            Logger.LogInfo(mb, "----- Remove Device({0}) -----", i);
            //デバイス解放
            dev.Dispose();
          }
        }
        Logger.LogInfo(mb, "[001] All devices was removed from connectDeviceList.");

        // The wait has no time limit; it ends only when every release thread has called
        // RemoveReleaseThread.
        while (releaseThreadList.Count > 0)
        {
          Trace.WriteLine("Waite ReleaseProcess");
          Thread.Sleep(100);
        }

        Logger.LogInfo(mb, "[002] All releaseThreadLists finished.");

        Trace.WriteLine("Start DeviceController ReleaseProcess");
        // The manager is terminated only after all devices and release threads are gone.
        if (deviceManager != null)
        {
          this.TerminateDeviceManager();
          Logger.LogInfo(mb, "[003] TerminateDeviceManager finished.");
        }

        // Clearing the singleton makes the next GetInstance build a new controller, and makes the
        // static IncrementRef and DecrementRef helpers return 0.
        devControllerInstance = null;
        Logger.LogInfo(mb, "[999] End");
      }

      /// <summary>
      /// つながれているデバイス情報(Deviceクラスの配列)を返す
      /// </summary>
      /// <param name="deviceList"></param>
      public void GetDeviceList(out Device[] deviceList)
      {
        // Returns a copy, so later connects and disconnects do not change an array already handed
        // out; an empty list gives an empty array.
        deviceList = connectDeviceList.ToArray();
      }

      /// <summary>
      /// つながれているデバイス情報(Deviceクラスの配列)を返す
      /// </summary>
      /// <param name="deviceList"></param>
      public void GetDvrAndRecMicList(out Device[] deviceList)
      {
        // IEnumerable<T>型のコレクションから、フィルタを使用してIEnumerable<T>を作る
        var list = from d in connectDeviceList
                   where d.DeviceDetailType == MinozaDeviceDetailType.DvrDictationModel ||
                         d.DeviceDetailType.HasFlag(MinozaDeviceDetailType.DrDirectrecII)
                   select d;

        // IEnumerable<T>型のコレクションから、配列に変換する
        deviceList = list.ToArray();
      }

      /// <summary>
      /// アプリケーションで登録デリゲートにイベントを発生させる
      /// </summary>
      public void StartDeviceNotify()
      {
        // The first call raises EventAddConnection for each device already listed; later calls
        // return at once until RestartDeviceManager clears the flag. Devices that connect
        // afterwards are announced by ProcessAddconnectDeviceInvoke, which needs the flag set.
        if (this.startEvent)
        {
          return;
        }
        this.startEvent = true;
        this.AllDeviceNotify();
      }
      public void AllDeviceNotify()
      {
        // Raises the add event synchronously on the caller's thread for each listed device, with 0
        // as the device type. It does not look at startEvent, so calling it directly replays the
        // list at any time. With no subscribers it does nothing.
        if (this.DeviceConnectionNotify != null)
        {
          for (int index = 0; index < this.connectDeviceList.Count; index++)
          {
            DeviceConnectEventArgs e = new DeviceConnectEventArgs(DeviceConnectEvent.EventAddConnection,
                                                                                         this.connectDeviceList[index],
                                                                                         0);
            this.DeviceConnectionNotify(this, e);
          }
        }
      }
      #endregion

      #region イベント登録

      /// <summary>
      /// イベントで利用するデリゲート型
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="Data"></param>
      public delegate void DelegateDeviceConnectionNotify(System.Object sender, DeviceController.DeviceConnectEventArgs e);

      /// <summary>
      /// 通知情報(デバイスの知らせを外部の登録したデリゲートに伝える時に使用)
      /// </summary>
      public event DelegateDeviceConnectionNotify DeviceConnectionNotify;

      /// <summary>
      /// The aliases share numbers with the originals: 1 for Connect and Arrived, 2 for Disconnect
      /// and Removed. They therefore compare equal, cannot sit next to their originals as separate
      /// case labels in one switch, and ToString on such a value may give any of the names that
      /// share it.
      /// </summary>
      public enum DeviceConnectEvent
      {
        /// <summary>
        /// 追加イベント
        /// </summary>
        EventAddConnection = 1,

        /// <summary>
        /// 解放イベント
        /// </summary>
        EvendDisConnection = 2,

        /// <summary>
        /// 再生可能イベント
        /// </summary>
        DevicePlayReady = 3,

        // Names 041's upload folder dialog gives the connection events
        Connect = EventAddConnection,
        Disconnect = EvendDisConnection,
        // Names 041's setup wizard gives them
        Arrived = EventAddConnection,
        Removed = EvendDisConnection
      }

      /// <summary>
      /// HidDevice takes the value 2 by following StorageDevice.
      /// </summary>
      public enum EventDeviceType
      {
        StorageDevice = 1,
        HidDevice
      }

      /// <summary>
      /// Delegate types whose BeginInvoke runs the static Wait* methods on pool threads, so the
      /// ten-second polling does not block the caller.
      /// </summary>
      private delegate void ThreadMethodDelegateWaitAddMicrophone(Device targetDevice);
      private delegate void ThreadMethodDelegateWaitAddSpeaker(Device targetDevice);
      private delegate void ThreadMethodDelegateWaitRemoveMicrophone(string mic);
      private delegate void ThreadMethodDelegateWaitRemoveSpeaker(string speaker);
      /// <summary>
      /// Chooses what ProcessAddconnectDeviceInvoke does. SameDevice (1) and ModeChandeDevice (2)
      /// rebuild the info of a Device already listed; NewDevice (3) wraps and lists a new one.
      /// </summary>
      internal enum ConnectDeviceJobType
      {
        SameDevice = 0x1,
        ModeChandeDevice,
        NewDevice
      }
      /// <summary>
      /// Called from OnDeviceNotify on a pool thread. It resolves the handle on invokeControl's
      /// thread, then decides between a known handle, a DVR finishing a mode change and a new
      /// device. It queues the matching ProcessAddconnectDeviceInvoke job back onto that thread
      /// without waiting for it.
      /// </summary>
      public void ProcessAddconnectDevice(uint deviceHandle, uint deviceType)
      {
        MethodBase method = MethodInfo.GetCurrentMethod();
        // Events arriving before the manager exists, or after it was terminated, are dropped.
        if (this.deviceManager == null)
        {
          Logger.LogError(method, "this.deviceManager == null");
          return;
        }

        IOADevice ioaDevice = null;
        try
        {
          // Windows 7 x64環境で意図的にアタッチされたままの状態にし、
          // HyperStroge終了直後にぴったりとGetDeviceでフリーズする可能性があることが分かった
          // もしかしたらなんか危険があるかもしれない処理なので暫定でWaitOneで5秒待たせるように対策
          var async = invokeControl.BeginInvoke(new MethodInvoker(() =>
             {
               try
               {
                 ioaDevice = deviceManager.GetDevice(deviceHandle);
               }
               catch (Exception e)
               {
                 Logger.LogError(method, e);
               }
             }));
          var timeout = 5000;
          // The lambda writes ioaDevice from the control's thread. If it has not finished after
          // five seconds the event is dropped, and a late completion changes nothing because this
          // method has already returned.
          async.AsyncWaitHandle.WaitOne(timeout, false);
          if (!async.IsCompleted)
          {
            return;
          }
          // A failed GetDevice leaves ioaDevice null; the exception was logged inside the lambda
          // and the event ends here.
          if (ioaDevice == null)
          {
            return;
          }
        }
        catch (Exception e)
        {
          Logger.LogError(method, e);
          return;
        }
        Device DeviceData = null;
        // FindDeviceClass runs here on the pool thread, while FindModeChangeDevice below runs on
        // the control's thread.
        bool find = this.FindDeviceClass(deviceHandle, out DeviceData);
        if (find)
        {
          Trace.WriteLine("Find Same Device.");
          // DeleteDeviceInfo with false must return true for the rebuild to be queued; when it
          // returns false, the reconnect is ignored and no job is queued.
          if (DeviceData.DeleteDeviceInfo(ioaDevice, false, deviceType))
					{
						try
						{
							this.invokeControl.BeginInvoke(new MethodInvoker(() =>
							{
								try
								{
									this.ProcessAddconnectDeviceInvoke(ConnectDeviceJobType.SameDevice,
																									DeviceData, ioaDevice, deviceType);
								}
								catch (Exception e)
								{
									Logger.LogError(method, e);
								}

							}));
						}
						catch (Exception ex)
						{
							Logger.LogError(method, ex);
						}
					}
        }
        else
        {
					try
					{
            // The mode-change search is marshalled like GetDevice above, but with a three-second
            // limit; on timeout the event is dropped. The lambda writes find and DeviceData, and
            // they are read only after IsCompleted is true.
            var async = this.invokeControl.BeginInvoke(new MethodInvoker(() =>
            {
              try
              {
                find = this.FindModeChangeDevice(ioaDevice, deviceType, out DeviceData);
              }
              catch (Exception e)
              {
                Logger.LogError(method, e);
              }
            }));
            async.AsyncWaitHandle.WaitOne(3000, false);
            if (!async.IsCompleted)
            {
              return;
            }

            if (find)
						{
							Trace.WriteLine("Find Match Changing Device.");
							// The true argument, like ModeChandeDevice, marks this as a device
							// coming back after a mode change.
							if (DeviceData.DeleteDeviceInfo(ioaDevice, true, deviceType))
							{
								this.invokeControl.BeginInvoke(new MethodInvoker(() =>
								{
									try
									{
										this.ProcessAddconnectDeviceInvoke(ConnectDeviceJobType.ModeChandeDevice,
																										DeviceData, ioaDevice, deviceType);
									}
									catch (Exception e)
									{
										Logger.LogError(method, e);
									}
								}));
							}
						}
						else
						{
							Trace.WriteLine("New Device.");
							// Neither a known handle nor a mode-changing DVR matched, so the
							// device is treated as new. DeviceData is still null here, and
							// ProcessAddconnectDeviceInvoke creates the wrapper.
							this.invokeControl.BeginInvoke(new MethodInvoker(() =>
							{
								try
								{
									this.ProcessAddconnectDeviceInvoke(ConnectDeviceJobType.NewDevice,
																								DeviceData, ioaDevice, deviceType);
								}
								catch (Exception e)
								{
									Logger.LogError(method, e);
								}
							}));
						}
					}
					catch (Exception ex)
					{
						Logger.LogError(method, ex);
					}
				}
      }



      /// <summary>
      /// Runs on invokeControl's thread. Existing devices only get their info rebuilt and raise no
      /// event. A new device is wrapped, checked and listed, and is announced only when
      /// StartDeviceNotify has run, someone has subscribed and release has not begun.
      /// </summary>
      internal void ProcessAddconnectDeviceInvoke(ConnectDeviceJobType jobMode,
                                                      Device DeviceData,
                                                      IOADevice ioaDevice,
                                                      uint deviceType)
      {
        switch (jobMode)
        {
          case ConnectDeviceJobType.SameDevice:
            DeviceData.CreateDeviceInfo(false, deviceType);
            break;
          case ConnectDeviceJobType.ModeChandeDevice:
            DeviceData.CreateDeviceInfo(true, deviceType);
            break;
          case ConnectDeviceJobType.NewDevice:
            // Example: a model name of "DR-2000" is on the list in IsSupportedDevice, so that
            // device is logged and never listed or announced.
            DeviceData = new Device(ioaDevice);

            string modelName;
            DeviceData.GetModelName(out modelName);
            if (IsSupportedDevice(DeviceData))
            {
              this.connectDeviceList.Add(DeviceData);
              if (this.startEvent && this.DeviceConnectionNotify != null && !this.endProcess)
              {
                DeviceConnectEventArgs e = new DeviceConnectEventArgs(DeviceConnectEvent.EventAddConnection, DeviceData, deviceType);
                this.DeviceConnectionNotify(this, e);
              }
            }
            else
            {
              Logger.LogInfo(MethodInfo.GetCurrentMethod(), "Device is not supported. Model Name: {0}", modelName);
            }
            break;
        }
        // Every job type ends here, so a device that reconnects or changes mode in microphone mode
        // has its endpoints looked up again.
        this.AddAudioDeviceToAddDevice(DeviceData);
      }
      /// <summary>
      /// Only devices whose mode has the OA_ENABLE_MICROPHONE bit get endpoints. For them,
      /// WaitAddMicrophone and WaitAddSpeaker start together on pool threads, and each polls for up
      /// to ten seconds for a new endpoint to claim. A failing GetMode or GetType call ends the
      /// method before either starts.
      /// </summary>
      private void AddAudioDeviceToAddDevice(Device DeviceData)
      {
        if (DeviceData == null) return;
        ResultCode flag;

        uint deviceMode = 0;
        flag = DeviceData.GetMode(out deviceMode);
        if (flag != ResultCode.OA_ERR_NONE)
          return;
        // HIDconnectモードかどうか
        if ((deviceMode & (uint)OaDeviceMode.OA_ENABLE_MICROPHONE) > 0)
        {
          Trace.WriteLine("Now Support Audio Mode And HIDconnect");
          DeviceTypeKind deviceType;
          flag = DeviceData.GetType(out deviceType);
          if (flag != ResultCode.OA_ERR_NONE)
            return;
          ThreadMethodDelegateWaitAddMicrophone mic = new ThreadMethodDelegateWaitAddMicrophone(WaitAddMicrophone);
          ThreadMethodDelegateWaitAddSpeaker spe = new ThreadMethodDelegateWaitAddSpeaker(WaitAddSpeaker);
            Trace.WriteLine("Minoza Audio Device");
            mic.BeginInvoke(DeviceData, null, this);
            spe.BeginInvoke(DeviceData, null, this);
        }

      }

      /// <summary>
      /// イベントとして登録したデリゲートを呼び出すメソッド
      /// </summary>
      /// <param name="e"></param>
      internal void ProcessEventNotify(DeviceConnectEvent e, Device dev, uint mode)
      {
        // Builds fresh arguments and invokes the event on the calling thread.
        // ProcessDisConnectDevice checks for subscribers before it queues this call.
        DeviceConnectEventArgs arg = new DeviceConnectEventArgs(e, dev, mode);
        this.DeviceConnectionNotify(this, arg);
      }

      /// <summary>
      /// 同じデバイスを探して、デバイッス軸クラスインスタンスを得る
      /// </summary>
      /// <param name="DeviceHandle"></param>
      /// <param name="devClass"></param>
      /// <returns></returns>
      internal bool FindDeviceClass(uint DeviceHandle, out Device devClass)
      {
        // Scans the whole list without stopping, so if two entries shared a handle, the later one
        // would be returned. The result is false with devClass null when nothing matches,
        // including on an empty list.
        bool find = false;
        devClass = null;
        int i;
        for (i = 0; i < connectDeviceList.Count; i++)
        {
          if (DeviceHandle == connectDeviceList[i].GetDeviceHandle())
          {
            devClass = connectDeviceList[i];
            find = true;
          }
        }
        return find;
      }

      /// <summary>
      /// 指定したハンドルを持つデバイスがconnectDeviceListに含まれているかどうかを取得する。
      /// </summary>
      /// <param name="DeviceHandle"></param>
      /// <returns></returns>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "<保留中>")]
      internal bool FindDeviceClass(uint DeviceHandle)
      {
        // Stops at the first entry with the handle. The Inner*Ref methods for Device call it while
        // holding lockDeviceList.
        int i;
        for (i = 0; i < connectDeviceList.Count; i++)
        {
          if (DeviceHandle == connectDeviceList[i].GetDeviceHandle())
          {
            return true;
          }
        }
        return false;
      }

      /// <summary>
      /// モード変更中のデバイスを探す
      /// </summary>
      /// <param name="ioaDevice"></param>
      /// <param name="deviceType"></param>
      /// <param name="devClass"></param>
      /// <returns></returns>
      internal bool FindModeChangeDevice(IOADevice ioaDevice, uint deviceType, out Device devClass)
      {
        // Only OA_DEVICE_DVR devices can be coming back from a mode change. A listed device
        // matches when its mode still has OA_NEXT_USB_MODE set and its handle equals the new
        // device's handle; the first such entry wins.
        devClass = null;
        bool find = false;
        if (ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
        {
          return false;
        }
        uint DeviceHandle = ioaDevice.Handle;
        Trace.WriteLine("NEW Handle:" + DeviceHandle.ToString());
        for (int i = 0; i < connectDeviceList.Count; i++)
        {
          uint modeFlags = 0;
          connectDeviceList[i].GetMode(out modeFlags);
          if ((modeFlags & (uint)OaDeviceStatusFlags.OA_NEXT_USB_MODE) > 0)
          {
            //Mode変更中だった
            Trace.WriteLine("Find ModeChanging Device.");
            uint ha = connectDeviceList[i].GetDeviceHandle();
            Trace.WriteLine("Handle:" + ha.ToString());
            if (DeviceHandle == ha)
            {
              Trace.WriteLine("Success Matching Device.");
              devClass = connectDeviceList[i];
              find = true;
              break;
            }
          }
        }
        return find;
      }

      /// <summary>
      /// Called from OnDeviceNotify and RestartDeviceManager. A device in the middle of a mode
      /// change stays listed and may only have its endpoints released. Any other device is
      /// announced as disconnected, taken out of the list, has its endpoints released and is
      /// disposed.
      /// </summary>
      public void ProcessDisConnectDevice(uint deviceHandle, uint deviceType)
      {
        Device DeviceData = null;
        // An unknown handle is ignored, which also covers a second disconnect for a device already
        // removed.
        if (!this.FindDeviceClass(deviceHandle, out DeviceData))
        {
          Trace.WriteLine("No Find Match Device");
          return;
        }
        //とりあえず、ここでマイクとスピーカーを探却しておいて取れてマイクを探す
        string micStr, speakerStr;
        // The fixed endpoint names are read before anything is released, because the remove waits
        // need them to find the entries to shift.
        DeviceData.GetFixMicrophone(out micStr);
			  DeviceData.GetFixSpeaker(out speakerStr);
        uint deviceMode;
        if (DeviceData.GetMode(out deviceMode) == ResultCode.OA_ERR_NONE)
        {
          Trace.WriteLine("mode = " + deviceMode.ToString() + "event type = " + deviceType.ToString());
          // OA_NEXT_USB_MODE means the device will come back in another mode, so it is neither
          // removed nor announced, and ProcessAddconnectDevice finds it again through
          // FindModeChangeDevice. The endpoint waits start only when both the device's mode and
          // the event's type carry the microphone bit.
          if ((deviceMode & (uint)OaDeviceStatusFlags.OA_NEXT_USB_MODE) > 0)
          {
            Trace.WriteLine("DisConnect Device is Mode Change Device");
            if ((deviceMode & (uint)OaDeviceMode.OA_ENABLE_MICROPHONE) > 0 && (deviceType & (uint)OaDeviceMode.OA_ENABLE_MICROPHONE) != 0)
            {
              Trace.WriteLine("DisConnect Device is Audio Device");
              //一回消えてすぐ戻ってくるが一時的に動作確認できたのでそのままにしておく。
              //modeChangeのタイミングが変則らしく
              //切断するタイミングが早くつないだタイミングが遅いので
              //i、Modeを受け取ったタイミングの関係でゆっくりになっている模様
              //とりあえず動けばOKなのでそのまま
              ThreadMethodDelegateWaitRemoveSpeaker spe = new ThreadMethodDelegateWaitRemoveSpeaker(WaitRemoveSpeaker);
              ThreadMethodDelegateWaitRemoveMicrophone mic = new ThreadMethodDelegateWaitRemoveMicrophone(WaitRemoveMicrophone);
              spe.BeginInvoke(speakerStr, null, this);
              mic.BeginInvoke(micStr, null, this);
            }
            return;
          }
        }

        //falseの時はちゃんと呼ぶ
        DeviceData.NotifyDisconnectProcess();
        // The disconnect event is queued onto invokeControl's thread and raised there, and only
        // after StartDeviceNotify has run and before release starts.
        if (this.startEvent && this.DeviceConnectionNotify != null && !this.endProcess)
        {
          Trace.WriteLine("DisConnect Device");
          DeviceConnectEventArgs e = new DeviceConnectEventArgs(DeviceConnectEvent.EvendDisConnection, DeviceData, deviceType);
          try
          {
            this.invokeControl.BeginInvoke(
                new MethodInvoker(() =>
                  {
                    try
                    {
                      this.ProcessEventNotify(DeviceConnectEvent.EvendDisConnection, DeviceData, deviceType);
                    }
                    catch (Exception ex)
                    {
                      Logger.LogError(MethodInfo.GetCurrentMethod(),
                                       ex);
                    }
                  }));
          }
          catch (Exception e1)
          {
            Logger.LogError(MethodInfo.GetCurrentMethod(), e1);
          }
        }

        // The mode is read again here, after NotifyDisconnectProcess. Its microphone bit starts
        // the remove waits even when no endpoint name was fixed.
        uint deviceMode1 = 0;
        DeviceData.GetMode(out deviceMode1);
        //list削除
        this.RemoveDeviceFromList(DeviceData);
        //ここでマイク切断処理をする
        if (micStr != "" || (deviceMode1 & (uint)OaDeviceMode.OA_ENABLE_MICROPHONE) > 0)
        {
          Trace.WriteLine("Wait Remove Mic");
          ThreadMethodDelegateWaitRemoveMicrophone mic = new ThreadMethodDelegateWaitRemoveMicrophone(WaitRemoveMicrophone);
          mic.BeginInvoke(micStr, null, this);
        }
        if (speakerStr != "" || (deviceMode1 & (uint)OaDeviceMode.OA_ENABLE_MICROPHONE) > 0)
        {
          Trace.WriteLine("Wait Remove Speaker");
          ThreadMethodDelegateWaitRemoveSpeaker spe = new ThreadMethodDelegateWaitRemoveSpeaker(WaitRemoveSpeaker);
          spe.BeginInvoke(speakerStr, null, this);
        }
        // RemoveDeviceFromList has already waited for CanRemove, so the device leaves the list
        // before it is disposed. The waits started above work only on the endpoint name strings.
        DeviceData.Dispose();
      }
      #endregion
      #region マイク振り分け
      /// <summary>
      /// Minozaのマイクかどうを取得
      /// </summary>
      /// <param name="audioName"></param>
      /// <returns></returns>
      ///
      public static bool IsMinozaAudio(string audioName)
      {
        // Null gives false. The name loses its spaces and is upper-cased before the substring
        // tests. On Windows NT 5.1 and later, only the eight device patterns count and the method
        // returns there; only older or non-NT systems test for USB. Example: "Speaker Control
        // (DVR)" becomes "SPEAKERCONTROL(DVR)" and matches, while "USB Audio" gives false on
        // Windows 7.
        if (audioName == null) return false;
        OperatingSystem osInfo = Environment.OSVersion;
        string upAudioName = audioName.Replace(" ", "").ToUpper();
        bool matches = false;
        if (osInfo.Platform == PlatformID.Win32NT)
        {
          if ((osInfo.Version.Major == 5 && osInfo.Version.Minor >= 1) ||
              (osInfo.Version.Major >= 6))
          {
            if (upAudioName.IndexOf(minozaDVRSpeaker.ToUpper()) >= 0 ||
                upAudioName.IndexOf(MinozaRecMic1Speaker.ToUpper()) >= 0 ||
                upAudioName.IndexOf(MinozaDSSpeaker.ToUpper()) >= 0 ||
                upAudioName.IndexOf(minozaDVRMic.ToUpper()) >= 0 ||
                upAudioName.IndexOf(MinozaRecMic1Mic.ToUpper()) >= 0 ||
                upAudioName.IndexOf(MinozaDSMic.ToUpper()) >= 0 ||
                upAudioName.IndexOf(minozaDVRAudio.ToUpper()) >= 0 ||
                upAudioName.IndexOf(MinozaRecMic2.ToUpper()) >= 0)
            {
              matches = true;
            }
            return matches;
          }
        }
        if (upAudioName.IndexOf(usbAudioDevice.ToUpper()) >= 0)
        {
          matches = true;
        }
        return matches;
      }

      /// <summary>
      /// 指定した文字列を除いたリストを作成
      /// </summary>
      /// <param name="speakerList"></param>
      /// <param name="specifyDevice"></param>
      private void RemoveSpecifyMic(List<string> speakerList, string[] specifyDevice)
      {
        // Removes in place every entry equal, case-sensitively, to one of the excluded names; i--
        // keeps the entry that slides into slot i from being skipped. Example: [A, B, C] with
        // exclusions [A, C] leaves [B]. The speaker side uses it as well.
        for (int i = 0; i < speakerList.Count; i++)
        {
          for (int j = 0; j < specifyDevice.Length; j++)
          {
            if (string.Compare(speakerList[i], specifyDevice[j], false) == 0)
            {
              speakerList.RemoveAt(i);
              i--;
              break;
            }
          }
        }
      }

      private void PickOutOneDevice(Device[] deviceList, out Device recMic1Device, out Device recMic2Device, out Device dvrDevice)
      {
        // Each output is set only when exactly one device of its kind is in the array; a second
        // device of the same kind resets it to null, and further ones keep it null.
        // DvrDictationModel and DvrGeneral count as one kind. Example: [RecMic1 a, DvrGeneral b,
        // RecMic1 c] gives recMic1Device null, recMic2Device null and dvrDevice b.
        recMic1Device = null;
        recMic2Device = null;
        dvrDevice = null;

        int cRec1 = 0;
        int cRec2 = 0;
        int cDvr = 0;
        for (int i = 0; i < deviceList.Length; i++)
        {
          MinozaDeviceDetailType type = deviceList[i].DeviceDetailType;
          if (type == MinozaDeviceDetailType.DrRecMic1)
          {
            cRec1++;
            if (cRec1 == 1)
            {
              recMic1Device = deviceList[i];
            }
            else
            {
              recMic1Device = null;
            }
          }
          else if (type == MinozaDeviceDetailType.DrRecMic2)
          {
            cRec2++;
            if (cRec2 == 1)
            {
              recMic2Device = deviceList[i];
            }
            else
            {
              recMic2Device = null;
            }
          }
          else if (type == MinozaDeviceDetailType.DvrDictationModel || type == MinozaDeviceDetailType.DvrGeneral)
          {
            cDvr++;
            if (cDvr == 1)
            {
              dvrDevice = deviceList[i];
            }
            else
            {
              dvrDevice = null;
            }
          }
        }
      }

      /// <summary>
      /// 静的なマイクデバイスへアクセスするクラスからマイクの一覧を取得する
      /// </summary>
      /// <param name="micList"></param>
      /// <returns></returns>
      private int GetMicDeviceList(out List<string> micList)
      {
        // Returns an empty list, and 0, when the controller was created for the customization
        // tool. Names whose GetDeviceName result is not 0 are skipped, and the enumerator's COM
        // reference is released after the loop. The Wait* methods call this repeatedly from pool
        // threads to compare with audioMicDeviceList.
        micList = new List<string>();
				if (!this.IsDeviceCustomizationTool)
				{
					var enumMic = AudioProcWrapper.GetEnumMicrophoneDevice();
					if (enumMic != null)
					{
						int count = enumMic.GetCount();
						string deviceName = "";
						for (int i = 0; i < count; i++)
						{
							deviceName = "";
							if (enumMic.GetDeviceName(i, out deviceName) == 0)
							{
								micList.Add(deviceName);
								Trace.WriteLine("GetMic : " + deviceName);
							}
						}
						Marshal.ReleaseComObject(enumMic);
					}
				}
        return micList.Count;
      }
      /// <summary>
      /// マイクのマッチングテーブルが作成
      /// </summary>
      private void CreateInitMicMatchList()
      {
        // Files each enumerated name under its kind, in enumeration order and with no device;
        // names of kind Athor are left out. MatchMicAndMinozaDevice then fills in devices through
        // ResetMicMatchCondition.
        for (int i = 0; i < this.audioMicDeviceList.Count; i++)
        {
          AudioDeviceKind kind = this.GetMicDeviceKind(this.audioMicDeviceList[i]);
          AudioDeviceMatchCondition nDevice = new AudioDeviceMatchCondition(this.audioMicDeviceList[i], null);
          if (kind == AudioDeviceKind.MinozaRecMic1)
          {
            this.audioRecMic1MicMatchingList.Add(nDevice);
          }
          else if (kind == AudioDeviceKind.MinozaRecMic2)
          {
            this.audioRecMic2MicMatchingList.Add(nDevice);
          }
          else if (kind == AudioDeviceKind.MinozaDVR)
          {
            this.audioDVRMicMatchingList.Add(nDevice);
          }
          else if (kind == AudioDeviceKind.USB)
          {
            this.audioUSBMicMatchingList.Add(nDevice);
          }
        }
      }

      /// <summary>
      /// マイクのマッチング条件を変更
      /// </summary>
      /// <param name="micName"></param>
      /// <param name="matchDevice"></param>
      private void ResetMicMatchCondition(string micName, Device matchDevice)
      {
        List<AudioDeviceMatchCondition> micList;
        // Sets the device on every entry whose name equals micName in the list for its kind. A
        // name of kind Athor, or a name not in the list, changes nothing.
        AudioDeviceKind mickind = this.GetMicDeviceKind(micName);
        if (mickind == AudioDeviceKind.MinozaRecMic1)
        {
          micList = this.audioRecMic1MicMatchingList;
        }
        else if (mickind == AudioDeviceKind.MinozaRecMic2)
        {
          micList = this.audioRecMic2MicMatchingList;
        }
        else if (mickind == AudioDeviceKind.MinozaDVR)
        {
          micList = this.audioDVRMicMatchingList;
        }
        else if (mickind == AudioDeviceKind.USB)
        {
          micList = this.audioUSBMicMatchingList;
        }
        else
        {
          return;
        }
        for (int i = 0; i < micList.Count; i++)
        {
          if (micList[i].audioDeviceName.CompareTo(micName) == 0)
          {
            micList[i].matchingDevice = matchDevice;
          }
        }
      }

      /// <summary>
      /// マイクのマッチングリストに項目を追加
      /// </summary>
      /// <param name="micName"></param>
      /// <param name="matchDevice"></param>
      private void AddMicMatchList(string micName, Device matchDevice)
      {
        List<AudioDeviceMatchCondition> micMatchList;
        // Inserts the new name with no device, either at the position of an entry with the same
        // name or at the end. It then moves devices one place towards the front from there, tells
        // each moved device its new name, and gives the last entry to matchDevice. Example:
        // [A(d1)] plus a new B for d2 puts B at position 1; no device moves and d2 gets B.
        AudioDeviceKind micKind = this.GetMicDeviceKind(micName);
        if (micKind == AudioDeviceKind.MinozaRecMic1)
        {
          micMatchList = this.audioRecMic1MicMatchingList;
        }
        else if (micKind == AudioDeviceKind.MinozaRecMic2)
        {
          micMatchList = this.audioRecMic2MicMatchingList;
        }
        else if (micKind == AudioDeviceKind.MinozaDVR)
        {
          micMatchList = this.audioDVRMicMatchingList;
        }
        else if (micKind == AudioDeviceKind.USB)
        {
          micMatchList = this.audioUSBMicMatchingList;
        }
        else
        {
          // A name of kind Athor is not tracked, and the device is told it has no microphone.
          Trace.WriteLine("new mic not minoza");
          if (matchDevice != null)
          {
            matchDevice.SetMicrophone("");
          }
          return;
        }
        if (micMatchList == null)
        {
          micMatchList = new List<AudioDeviceMatchCondition>();
        }
        int micPosition = 0;
        for (int i = 0; i < micMatchList.Count; i++)
        {
          if (micMatchList[i].audioDeviceName.CompareTo(micName) == 0)
          {
            break;
          }
          micPosition++;
        }
        Trace.WriteLine("add position : " + micPosition.ToString());
        AudioDeviceMatchCondition nDevice = new AudioDeviceMatchCondition(micName, null);

        micMatchList.Insert(micPosition, nDevice);
        //デバイスも付け替え
        for (int i = micPosition; i < micMatchList.Count - 1; i++)
        {
          // Example with a duplicate: [A(d1), B(d2)] and micName A for d3 gives [A(null), A(d1),
          // B(d2)] after the insert. The loop then moves d1 to the first A and d2 to the second A,
          // and d3 takes B.
          micMatchList[i].matchingDevice = micMatchList[i + 1].matchingDevice;
          if (micMatchList[i].matchingDevice != null)
          {
            micMatchList[i].matchingDevice.SetMicrophone(micMatchList[i].audioDeviceName);
          }
        }
        micMatchList[micMatchList.Count - 1].matchingDevice = matchDevice;
        if (matchDevice != null)
        {
          Trace.WriteLine("match mic for new device : " + micMatchList[micMatchList.Count -1].audioDeviceName);
          matchDevice.SetMicrophone(micMatchList[micMatchList.Count - 1].audioDeviceName);
        }
      }

      /// <summary>
      /// Oリンパスマイクのマッチングリストを変更
      /// </summary>
      /// <param name="matchMicName"></param>
      /// <param name="deleteMicName"></param>
      /// <returns></returns>
      private string RemoveMicMatch(string matchMicName, string deleteMicName)
      {
        // Works in the list for the kind of deleteMicName, the endpoint that vanished, and returns
        // its name; it returns "" when the kind is Athor or the list is empty. When the vanished
        // entry is the disconnecting device's own, or had no device, it is simply removed.
        // Otherwise, devices from the matching entry (or from 0 if matchMicName is not listed) up
        // to the one before it each take the next entry's device.
        string retName = "";
        List<AudioDeviceMatchCondition> micMatchlist;
        AudioDeviceKind deleteKind = this.GetMicDeviceKind(deleteMicName);
        if (deleteKind == AudioDeviceKind.MinozaRecMic1)
        {
          micMatchlist = this.audioRecMic1MicMatchingList;
        }
        else if (deleteKind == AudioDeviceKind.MinozaRecMic2)
        {
          micMatchlist = this.audioRecMic2MicMatchingList;
        }
        else if (deleteKind == AudioDeviceKind.MinozaDVR)
        {
          micMatchlist = this.audioDVRMicMatchingList;
        }
        else if (deleteKind == AudioDeviceKind.USB)
        {
          micMatchlist = this.audioUSBMicMatchingList;
        }
        else
        {
          Trace.WriteLine("remove mic athor");
          return retName;
        }
        if (micMatchlist == null || micMatchlist.Count < 1)
        {
          Trace.WriteLine("remove mic no find");
          return retName;
        }
        int matchingMicNum = -1;//>0から始まり、,-1だとそこがレアケース
        int deleteMicNum = -1;//>0から始まり-1はゼッタイにおかしい。（消されるんだから）
        for (int matchingPos = 0; matchingPos < micMatchlist.Count; matchingPos++)
        {
          if (micMatchlist[matchingPos].audioDeviceName.CompareTo(matchMicName) == 0)
          {
            matchingMicNum = matchingPos;
          }

          if (micMatchlist[matchingPos].audioDeviceName.CompareTo(deleteMicName) == 0)
          {
            deleteMicNum = matchingPos;
          }
        }
        // Example: matchMicName and deleteMicName both B in [A(d1), B(d2)] give equal indexes, so
        // B is removed and A keeps d1.
        if (matchingMicNum == deleteMicNum || micMatchlist[deleteMicNum].matchingDevice == null)
        {
          retName = micMatchlist[deleteMicNum].audioDeviceName;
          micMatchlist.RemoveAt(deleteMicNum);
        }
        else
        {
          if (matchingMicNum == -1)
          {
            matchingMicNum = 0;
          }
          for (int changeDevicePos = matchingMicNum; changeDevicePos < deleteMicNum; changeDevicePos++)
          {
            // Example: [A(d1), B(d2), C(d3)], with matchMicName A and deleteMicName C. d2 moves to
            // A and d3 to B, each is told its new name, and C is removed, leaving [A(d2), B(d3)].
            micMatchlist[changeDevicePos].matchingDevice = micMatchlist[changeDevicePos + 1].matchingDevice;
            if (micMatchlist[changeDevicePos].matchingDevice != null)
            {
              micMatchlist[changeDevicePos].matchingDevice.SetMicrophone(micMatchlist[changeDevicePos].audioDeviceName);
            }
          }
          retName = micMatchlist[deleteMicNum].audioDeviceName;
          micMatchlist.RemoveAt(deleteMicNum);
        }
        Trace.WriteLine("remove mic name : " + retName);
        return retName;
      }

      /// <summary>
      /// マイクデバイスの種類を取得
      /// </summary>
      /// <param name="micName"></param>
      /// <returns></returns>
      private AudioDeviceKind GetMicDeviceKind(string micName)
      {
        // When a name contains several patterns, the order of tests decides the kind: RecMic1
        // first, then RecMic2, then the two DVR patterns, and "usb" last as the catch-all.
        // Example: "Microphone Control (DR) USB" becomes "microphonecontrol(dr)usb" and is
        // MinozaRecMic1. Names that match only the "(DS-" patterns are Athor here, although
        // IsMinozaAudio accepts them.
        AudioDeviceKind kind = AudioDeviceKind.Athor;
        string upMicName = micName.Replace(" ", "").ToLower();
        string u1R = MinozaRecMic1Mic.ToLower();
        string u2R = MinozaRecMic2.ToLower();
        string wDvr = minozaDVRMic.ToLower();
        string wDvrAudio = minozaDVRAudio.ToLower();
        string uUsb = usbAudioDevice.ToLower();
        if (upMicName.Contains(u1R))
        {
          kind = AudioDeviceKind.MinozaRecMic1;
        }
        else if (upMicName.Contains(u2R))
        {
          kind = AudioDeviceKind.MinozaRecMic2;
        }
        else if (upMicName.Contains(wDvr) || upMicName.Contains(wDvrAudio))
        {
          kind = AudioDeviceKind.MinozaDVR;
        }
        else if (upMicName.Contains(uUsb))
        {
          kind = AudioDeviceKind.USB;
        }
        return kind;
      }
      /// <summary>
      /// MINOZAデバイスのマイク設定処理
      /// </summary>
      private void MatchMicAndMinozaDevice()
      {
        // Called from the constructor and at the end of each WaitRemoveMicrophone. It works only
        // on devices still waiting for a microphone, assigns endpoints to kinds that have exactly
        // one waiting device, and marks the rest as having none.
        Device[] minozaAudioList = null;
        GetSupportMicMinozaDevice(out minozaAudioList, false);
        if (minozaAudioList == null || minozaAudioList.Length < 1) 
        {
          return;
        }
        Device recMic1Device = null;
        Device recMic2Device = null;
        Device dvrDevice = null;
        this.PickOutOneDevice(minozaAudioList, out recMic1Device, out recMic2Device, out dvrDevice);
        // No kind has exactly one waiting device, for instance when there are two RecMic1 devices
        // and nothing else. None can be told apart by kind, so all of them are marked as having no
        // microphone.
        if (recMic1Device == null && recMic2Device == null && dvrDevice == null)
        {
          this.SetNoMicrophoneToWaitDevice(minozaAudioList);
          return;
        }
        string[] recMic1MicList = null;
        string[] recMic2MicList = null;
        string[] dvrMicList = null;
        string[] usbMicList = null;
        // Endpoints already fixed on some device are excluded, so a microphone held by one device
        // is not offered again.
        this.GetNoMatchMinozaMic(out recMic1MicList, out recMic2MicList, out dvrMicList, out usbMicList);
        this.MatchMicAndOneDeviceOfKind(recMic1MicList, recMic2MicList, dvrMicList, usbMicList, recMic1Device, recMic2Device, dvrDevice);
        //あまったマイクは、null設定
        this.SetNoMicrophoneToWaitDevice(minozaAudioList);
      }

      /// <summary>
      /// サポートしているオリンパスデバイスを取得
      /// </summary>
      /// <param name="micMatch"></param>
      /// <returns></returns>
      private void GetSupportMicMinozaDevice(out Device[] audioMicMinozaList, bool micMatch)
      {
        // Picks listed devices that have the microphone mode bit, are not changing mode, and whose
        // GetFixMicrophone does not return OAD_ERR_UNKNOWN. micMatch false keeps those with no
        // fixed name; true keeps those with one. The output is null, not an empty array, when
        // nothing qualifies, so callers test for null.
        audioMicMinozaList = null;
        List<Device> findList = new List<Device>();
        for (int i = 0; i < this.connectDeviceList.Count; i++)
        {
          uint mode;
          this.connectDeviceList[i].GetMode(out mode);
          if ((mode & (uint)OaDeviceMode.OA_ENABLE_MICROPHONE) != 0 &&
              (mode & (uint)OaDeviceStatusFlags.OA_NEXT_USB_MODE) == 0)
          {
            //OAlink, (次のモード変更中でない、USBデバイス)
            string micStr = "";
            if (this.connectDeviceList[i].GetFixMicrophone(out micStr) !=  ResultCode.OAD_ERR_UNKNOWN)
            {
              if (!micMatch && micStr == "")
              {
                findList.Add(this.connectDeviceList[i]);
              }
              else if (micMatch && micStr != "")
              {
                findList.Add(this.connectDeviceList[i]);
              }
            }
          }
        }
        if (findList.Count > 0)
        {
          audioMicMinozaList = findList.ToArray();
        }
      }


      public void GetNoMatchMinozaMic(out string[] recMic1MicList, out string[] recMic2MicList, out string[] dvrMicList, out string[] usbMicList)
      {
        // Each list holds the endpoint names that contain that kind's pattern, minus the names
        // already fixed on some device. DVR names come from both DVR patterns with duplicates
        // dropped by Union, and dvrMicList also takes in the USB names, while usbMicList holds the
        // USB names alone. A name can appear under more than one kind, since each test is a plain
        // substring test.
        recMic1MicList = null;
        recMic2MicList = null;
        dvrMicList = null;
        usbMicList = null;

        Device[] minozaAudioList = null;
        // true selects the devices that already have a microphone, whose names become the
        // exclusions.
        GetSupportMicMinozaDevice(out minozaAudioList, true);//<- true指定はここだけ

        List<string> excludeList = new List<string>();
        if (minozaAudioList != null)
        {
          for (int i = 0; i < minozaAudioList.Length; i++)
          {
            string micStr = "";
            if ((minozaAudioList[i].GetFixMicrophone(out micStr) == ResultCode.OA_ERR_NONE) && micStr != "")
            {
              excludeList.Add(micStr);
            }
          }
        }
        string[] excludeDevices = excludeList.ToArray();

        List<string> recMic1List;
        List<string> recMic2List;
        List<string> dvrList;
        List<string> usbList;
        this.GetSpecityMic(MinozaRecMic1Mic, out recMic1List);
        this.RemoveSpecifyMic(recMic1List, excludeDevices);
        this.GetSpecityMic(MinozaRecMic2, out recMic2List);
        this.RemoveSpecifyMic(recMic2List, excludeDevices);
        this.GetSpecityMic(minozaDVRMic, out dvrList);
        this.RemoveSpecifyMic(dvrList, excludeDevices);
        List<string> dvrAudioList;
        this.GetSpecityMic(minozaDVRAudio, out dvrAudioList);
        this.RemoveSpecifyMic(dvrAudioList, excludeDevices);
        dvrList = dvrList.Union(dvrAudioList).ToList();

        this.GetSpecityMic(usbAudioDevice, out usbList);
        this.RemoveSpecifyMic(usbList, excludeDevices);

        recMic1MicList = recMic1List.ToArray();
        recMic2MicList = recMic2List.ToArray();
        dvrMicList = dvrList.Union(usbList).ToArray();
        usbMicList = usbList.ToArray();
      }

      /// <summary>
      /// 指定したデバイスを取得
      /// </summary>
      /// <param name="matchString"></param>
      /// <returns></returns>
      private void GetSpecityMic(string matchString, out List<string> micList)
      {
        // Strips spaces from the endpoint name and lower-cases both sides, then keeps the names
        // that contain the pattern, in enumeration order and with their original spelling.
        // Example: pattern "MicrophoneControl(DVR)" keeps "Microphone Control (DVR)".
        micList = new List<string>();
        for (int i = 0; i < this.audioMicDeviceList.Count; i++)
        {
          string upFidexAudioName = this.audioMicDeviceList[i].Replace(" ", "").ToLower();
          string macthingString = matchString.ToLower();

          if (upFidexAudioName.Contains(macthingString))
          {
            micList.Add(this.audioMicDeviceList[i]);
          }
        }
      }

      /// <summary>
      /// A RecMic1 or RecMic2 device is given its kind's endpoint only when exactly one candidate
      /// name is left, and the matching list records the pairing; a missing device counts as
      /// matched. A single USB name then goes to the one device left unmatched while the others are
      /// matched. Example: a RecMic1 device with no RecMic1 name, no RecMic2 device, no DVR device
      /// and one USB name ends up with the USB name.
      /// </summary>
      private void MatchMicAndOneDeviceOfKind(string[] recMic1MicList, string[] recMic2MicList, string[] dvrMicList, string[] usbMicList, Device recMic1Device, Device recMic2Device, Device dvrDevice)
      {
        bool recMic1Match = false;
        if (recMic1Device != null)
        {
          // Exactly one name is needed. With two or more, the device stays unmatched here and can
          // only get the USB name below.
          if (recMic1MicList.Length == 1)
          {
            recMic1Device.SetMicrophone(recMic1MicList[0]);
            recMic1Match = true;
            this.ResetMicMatchCondition(recMic1MicList[0], recMic1Device);
          }
        }
        else
          recMic1Match = true;

        bool recMic2Match = false;
        if (recMic2Device != null)
        {
          if (recMic2MicList.Length == 1)
          {
            recMic2Device.SetMicrophone(recMic2MicList[0]);
            recMic2Match = true;
            this.ResetMicMatchCondition(recMic2MicList[0], recMic2Device);
          }
        }
        else
          recMic2Match = true;

        bool DvrMatch = false;
        // dvrMicList also holds the USB names, so a DVR device with no DVR endpoint but exactly
        // one USB endpoint is given that USB name here.
        if (dvrDevice != null && dvrMicList.Length == 1)
        {
          if (dvrMicList.Length != 0)
          {
            dvrDevice.SetMicrophone(dvrMicList[0]);
            DvrMatch = true;
          }
          this.ResetMicMatchCondition(dvrMicList[0], dvrDevice);
        }
        else
          DvrMatch = true;
        //USBがあったらあまっているところに、割り当て
        if (usbMicList.Length == 1)
        {
          if (!recMic1Match && recMic2Match && DvrMatch)
          {
            recMic1Device.SetMicrophone(usbMicList[0]);
            recMic1Match = true;
            this.ResetMicMatchCondition(usbMicList[0], recMic1Device);
          }
          else if (recMic1Match && !recMic2Match && DvrMatch)
          {
            recMic2Device.SetMicrophone(usbMicList[0]);
            recMic2Match = true;
            this.ResetMicMatchCondition(usbMicList[0], recMic2Device);
          }
          else if (recMic1Match && recMic2Match && !DvrMatch)
          {
            dvrDevice.SetMicrophone(usbMicList[0]);
            DvrMatch = true;
            this.ResetMicMatchCondition(usbMicList[0], dvrDevice);
          }
        }
      }

      /// <summary>
      /// Devices whose GetFixMicrophone reports OAD_ERR_UNKNOWN_NO_MIC are given an empty
      /// microphone name.
      /// </summary>
      private void SetNoMicrophoneToWaitDevice(Device[] deviceList)
      {
        //マイクがフィックスされていないデバイスにマイクがないして設定
        for (int i = 0; i < deviceList.Length; i++)
        {
          string micStr = "";
          if (deviceList[i].GetFixMicrophone(out micStr) == ResultCode.OAD_ERR_UNKNOWN_NO_MIC)
          {
            deviceList[i].SetMicrophone("");
          }
        }

      }

      /// <summary>
      /// Runs on a pool thread after a device disconnects or starts a mode change. It returns at
      /// once if mic is not a known endpoint name, such as the empty name of a device that had
      /// none. Otherwise it polls about once a second for up to ten seconds until the endpoint
      /// count changes. It then takes the first old name missing from the fresh list, removes or
      /// shifts entries through RemoveMicMatch, and finally reruns MatchMicAndMinozaDevice, also
      /// after a timeout.
      /// </summary>
      public static void WaitRemoveMicrophone(string mic)
      {
        const int waitTime = 10;
        DateTime startTime = DateTime.Now;
        DateTime nowTime = startTime;
        TimeSpan limtTime = new TimeSpan(0, 0, waitTime);
        Trace.WriteLine("WaitRemoveMicrophone : " + mic);
        bool findMic = false;
        foreach (string micDevice in DeviceController.devControllerInstance.audioMicDeviceList)
        {
          if (mic.CompareTo(micDevice) == 0)
          {
            findMic = true;
            break;
          }
        }
        if (!findMic)
        {
          Trace.WriteLine("No Mic " + mic);
          return;
        }

        bool hitDevice = false;
        // The limit is tested against the time read in the previous pass, so one more poll can run
        // once ten seconds have passed; the loop also ends as soon as a removal is handled.
        while (nowTime.Subtract(startTime) < limtTime && hitDevice == false)
        {
          nowTime = DateTime.Now;
          List<string> newDeviceList = null;
          int count = DeviceController.devControllerInstance.GetMicDeviceList(out newDeviceList);
          Trace.WriteLine("audioMicDeviceList.Count = " + DeviceController.devControllerInstance.audioMicDeviceList.Count.ToString(), "now Device count = " + count.ToString());
          // A difference in count is the trigger. Example: 3 known names and 2 now enumerated
          // means one is gone, and the loop below finds which.
          if (count != DeviceController.devControllerInstance.audioMicDeviceList.Count)
          {
            //どちらかが、削除されているなら、検知
            string deleteDeviceName = "";
            for (int index = 0; index < DeviceController.devControllerInstance.audioMicDeviceList.Count; index++)
            {
              string oldDeviceName = DeviceController.devControllerInstance.audioMicDeviceList[index];
              if (newDeviceList.IndexOf(oldDeviceName) == -1)
              {
                deleteDeviceName = DeviceController.devControllerInstance.audioMicDeviceList[index];
                break;
              }
            }
            Trace.WriteLine("Delete Mic : " + deleteDeviceName);
            string removeMic = DeviceController.devControllerInstance.RemoveMicMatch(mic, deleteDeviceName);
            // An empty result means RemoveMicMatch did not handle the name, so the fresh
            // enumeration replaces the known list as a whole.
            if (removeMic.Length > 0)
            {
              DeviceController.devControllerInstance.audioMicDeviceList.Remove(removeMic);
            }
            else
            {
              DeviceController.devControllerInstance.audioMicDeviceList = newDeviceList;
            }
            hitDevice = true;
          }
          if (!hitDevice)
          {
            Thread.Sleep(1000);
          }
        }
        // Runs whether or not a removal was seen, so devices still waiting may pick up endpoints
        // freed by the shifts.
        DeviceController.devControllerInstance.MatchMicAndMinozaDevice();
      }
      /// <summary>
      /// Runs on a pool thread for a device that connected in microphone mode. Each poll enumerates
      /// endpoints and claims the first name not yet known, adding it to audioMicDeviceList and to
      /// the matching list with targetDevice; the one-second sleep follows even a hit. If ten
      /// seconds pass with no new name, the device is told it has no microphone.
      /// </summary>
      public static void WaitAddMicrophone(Device targetDevice)
      {
        const int waitTime = 10;
        DateTime startTime = DateTime.Now;
        DateTime nowTime = startTime;
        TimeSpan limtTime = new TimeSpan(0, 0, waitTime);
        bool hitDevice = false;
        while (hitDevice == false && nowTime.Subtract(startTime) < limtTime)
        {
          nowTime = DateTime.Now;
          List<string> newMicList = null;
          int micCount = DeviceController.devControllerInstance.GetMicDeviceList(out newMicList);
          Trace.WriteLine("now mic count = " + micCount.ToString() + "list mic count = " + DeviceController.devControllerInstance.audioMicDeviceList.Count.ToString());
            for (int index = 0; index < micCount; index++)
            {
              string newMicName = newMicList[index];
              if (DeviceController.devControllerInstance.audioMicDeviceList.IndexOf(newMicName) < 0)
              {
                Trace.WriteLine("Find New Mic");
                DeviceController.devControllerInstance.audioMicDeviceList.Add(newMicName);
                DeviceController.devControllerInstance.AddMicMatchList(newMicName, targetDevice);
                hitDevice = true;
                break;
              }
            }

          Thread.Sleep(1000);
        }
        if (!hitDevice)
        {
          Trace.WriteLine("No Match Mic");
          targetDevice.SetMicrophone("");
        }
      }
      #endregion
      #region スピーカー振り分け
      /// <summary>
      /// Same as GetMicDeviceList for speaker endpoints: empty for the customization tool, names
      /// with a non-zero GetDeviceName result skipped, and the COM enumerator released after the
      /// loop.
      /// </summary>
      private int GetSpeakerDeviceList(out List<string> speakerList)
      {
        speakerList = new List<string>();
				if (!this.IsDeviceCustomizationTool)
				{
					var enumSpe = AudioProcWrapper.GetEnumSpeakerDevice();
					if (enumSpe != null)
					{
						int count = enumSpe.GetCount();
						string deviceName = "";
						for (int i = 0; i < count; i++)
						{
							deviceName = "";
							if (enumSpe.GetDeviceName(i, out deviceName) == 0)
							{
								speakerList.Add(deviceName);
								Trace.WriteLine("GetSpeaker : " + deviceName);
							}
						}
						Marshal.ReleaseComObject(enumSpe);
					}
				}
        return speakerList.Count;
      }

      /// <summary>
      /// Same as CreateInitMicMatchList. "AudioControl(RM)" classifies both microphones and
      /// speakers as MinozaRecMic2.
      /// </summary>
      private void CreateInitSpeakerMatchList()
      {
        for (int i = 0; i < this.audioSpeakerDeviceList.Count; i++)
        {
          AudioDeviceKind kind = this.GetSpeakerDeviceKind(this.audioSpeakerDeviceList[i]);
          AudioDeviceMatchCondition nDevice = new AudioDeviceMatchCondition(this.audioSpeakerDeviceList[i], null);
          if (kind == AudioDeviceKind.MinozaRecMic1)
          {
            this.audioRecMic1SpeakerMatchingList.Add(nDevice);
          }
          else if (kind == AudioDeviceKind.MinozaRecMic2)
          {
            this.audioRecMic2SpeakerMatchingList.Add(nDevice);
          }
          else if (kind == AudioDeviceKind.MinozaDVR)
          {
            this.audioDVRSpeakerMatchingList.Add(nDevice);
          }
          else if (kind == AudioDeviceKind.USB)
          {
            this.audioUSBSpeakerMatchingList.Add(nDevice);
          }
        }
      }

      /// <summary>
      /// Speaker counterpart of ResetMicMatchCondition, using GetSpeakerDeviceKind to pick the
      /// list.
      /// </summary>
      private void ResetSpeakerMatchCondition(string speakerName, Device matchDevice)
      {
        List<AudioDeviceMatchCondition> speakerList;
        AudioDeviceKind speakerkind = this.GetSpeakerDeviceKind(speakerName);
        if (speakerkind == AudioDeviceKind.MinozaRecMic1)
        {
          speakerList = this.audioRecMic1SpeakerMatchingList;
        }
        else if (speakerkind == AudioDeviceKind.MinozaRecMic2)
        {
          speakerList = this.audioRecMic2SpeakerMatchingList;
        }
        else if (speakerkind == AudioDeviceKind.MinozaDVR)
        {
          speakerList = this.audioDVRSpeakerMatchingList;
        }
        else if (speakerkind == AudioDeviceKind.USB)
        {
          speakerList = this.audioUSBSpeakerMatchingList;
        }
        else
        {
          return;
        }
        for (int i = 0; i < speakerList.Count; i++)
        {
          if (speakerList[i].audioDeviceName.CompareTo(speakerName) == 0)
          {
            speakerList[i].matchingDevice = matchDevice;
          }
        }
      }

      /// <summary>
      /// Same insert-and-shift as AddMicMatchList, on the speaker list for the name's kind, using
      /// SetSpeaker. A name of kind Athor leaves the device with an empty speaker name.
      /// </summary>
      private void AddSpeakerMatchList(string speakerName, Device matchDevice)
      {
        List<AudioDeviceMatchCondition> speakerMatchList;
        AudioDeviceKind speakerKind = this.GetSpeakerDeviceKind(speakerName);
        if (speakerKind == AudioDeviceKind.MinozaRecMic1)
        {
          speakerMatchList = this.audioRecMic1SpeakerMatchingList;
        }
        else if (speakerKind == AudioDeviceKind.MinozaRecMic2)
        {
          speakerMatchList = this.audioRecMic2SpeakerMatchingList;
        }
        else if (speakerKind == AudioDeviceKind.MinozaDVR)
        {
          speakerMatchList = this.audioDVRSpeakerMatchingList;
        }
        else if (speakerKind == AudioDeviceKind.USB)
        {
          speakerMatchList = this.audioUSBSpeakerMatchingList;
        }
        else
        {
          Trace.WriteLine("no minoza speaker");
          if (matchDevice != null)
          {
            matchDevice.SetSpeaker("");
          }
          return;
        }
        if (speakerMatchList == null)
        {
          speakerMatchList = new List<AudioDeviceMatchCondition>();
        }
        int speakerPosition = 0;
        for (int i = 0; i < speakerMatchList.Count; i++)
        {
          if (speakerMatchList[i].audioDeviceName.CompareTo(speakerName) == 0)
          {
            break;
          }
          speakerPosition++;
        }
        Trace.WriteLine("add posidion : " + speakerPosition.ToString());
        AudioDeviceMatchCondition nDevice = new AudioDeviceMatchCondition(speakerName, null);
        speakerMatchList.Insert(speakerPosition, nDevice);
        //デバイスも付け替え
        for (int i = speakerPosition; i < speakerMatchList.Count - 1; i++)
        {
          speakerMatchList[i].matchingDevice = speakerMatchList[i + 1].matchingDevice;
          if (speakerMatchList[i].matchingDevice != null)
          {
            speakerMatchList[i].matchingDevice.SetSpeaker(speakerMatchList[i].audioDeviceName);
          }
        }
        speakerMatchList[speakerMatchList.Count - 1].matchingDevice = matchDevice;
        if (matchDevice != null)
        {
          Trace.WriteLine("match speaker for new device : " + speakerMatchList[speakerMatchList.Count -1].audioDeviceName);
          matchDevice.SetSpeaker(speakerMatchList[speakerMatchList.Count - 1].audioDeviceName);
        }
      }

      /// <summary>
      /// Same shifting removal as RemoveMicMatch, with SetSpeaker telling each moved device its new
      /// endpoint.
      /// </summary>
      private string RemoveSpeakerMatch(string matchSpeakerName, string deleteSpeakerName)
      {
        string retName = "";
        List<AudioDeviceMatchCondition> speakerMatchlist;
        AudioDeviceKind deleteKind = GetSpeakerDeviceKind(deleteSpeakerName);
        if (deleteKind == AudioDeviceKind.MinozaRecMic1)
        {
          speakerMatchlist = this.audioRecMic1SpeakerMatchingList;
        }
        else if (deleteKind == AudioDeviceKind.MinozaRecMic2)
        {
          speakerMatchlist = this.audioRecMic2SpeakerMatchingList;
        }
        else if (deleteKind == AudioDeviceKind.MinozaDVR)
        {
          speakerMatchlist = this.audioDVRSpeakerMatchingList;
        }
        else if (deleteKind == AudioDeviceKind.USB)
        {
          speakerMatchlist = this.audioUSBSpeakerMatchingList;
        }
        else
        {
          Trace.WriteLine("remove speaker athor");
          return retName;
        }
        if (speakerMatchlist == null || speakerMatchlist.Count < 1)
        {
          Trace.WriteLine("remove speaker no find");
          return retName;
        }
        int matchingMicNum = -1;//>0から始まり、,-1だとそこがレアケース
        int deleteMicNum = -1;//>0から始まり-1はゼッタイにおかしい。（消されるんだから）
        for (int matchingPos = 0; matchingPos < speakerMatchlist.Count; matchingPos++)
        {
          if (speakerMatchlist[matchingPos].audioDeviceName.CompareTo(matchSpeakerName) == 0)
          {
            matchingMicNum = matchingPos;
          }

          if (speakerMatchlist[matchingPos].audioDeviceName.CompareTo(deleteSpeakerName) == 0)
          {
            deleteMicNum = matchingPos;
          }
        }
        if (matchingMicNum == deleteMicNum || speakerMatchlist[deleteMicNum].matchingDevice == null)
        {
          retName = speakerMatchlist[deleteMicNum].audioDeviceName;
          speakerMatchlist.RemoveAt(deleteMicNum);
        }
        else
        {
          if (matchingMicNum == -1)
          {
            matchingMicNum = 0;
          }
          for (int changeDevicePos = matchingMicNum; changeDevicePos < deleteMicNum; changeDevicePos++)
          {
            speakerMatchlist[changeDevicePos].matchingDevice = speakerMatchlist[changeDevicePos + 1].matchingDevice;
            if (speakerMatchlist[changeDevicePos].matchingDevice != null)
            {
              speakerMatchlist[changeDevicePos].matchingDevice.SetSpeaker(speakerMatchlist[changeDevicePos].audioDeviceName);
            }
          }
          retName = speakerMatchlist[deleteMicNum].audioDeviceName;
          speakerMatchlist.RemoveAt(deleteMicNum);
        }
        Trace.WriteLine("remove speaker name : " + retName);
        return retName;
      }

      /// <summary>
      /// Tests in the same order as GetMicDeviceKind, with the speaker patterns. Example: "Speaker
      /// Control (DR)" becomes "speakercontrol(dr)" and is MinozaRecMic1, and a name containing
      /// "AudioControl(DVR)" is MinozaDVR.
      /// </summary>
      private AudioDeviceKind GetSpeakerDeviceKind(string speakerName)
      {
        AudioDeviceKind kind = AudioDeviceKind.Athor;
        string upSpeakerName = speakerName.Replace(" ", "").ToLower();
        string u1R = MinozaRecMic1Speaker.ToLower();
        string u2R = MinozaRecMic2.ToLower();
        string wDvrSpeaker = minozaDVRSpeaker.ToLower();
        string wDvrAudio = minozaDVRAudio.ToLower();
        string uUsb = usbAudioDevice.ToLower();
        if (upSpeakerName.Contains(u1R))
        {
          kind = AudioDeviceKind.MinozaRecMic1;
        }
        else if (upSpeakerName.Contains(u2R))
        {
          kind = AudioDeviceKind.MinozaRecMic2;
        }
        else if (upSpeakerName.Contains(wDvrSpeaker) || upSpeakerName.Contains(wDvrAudio))
        {
          kind = AudioDeviceKind.MinozaDVR;
        }
        else if (upSpeakerName.Contains(uUsb))
        {
          kind = AudioDeviceKind.USB;
        }
        return kind;
      }
      /// <summary>
      /// MINOZAデバイスのスピーカー設定処理
      /// </summary>
      private void MatchSpeakerAndMinozaDevice()
      {
        // Same flow as MatchMicAndMinozaDevice, on the speaker side.
        Device[] minozaAudioList;
        this.GetSupportSpeakerMinozaDevice(out minozaAudioList, false);
        if (minozaAudioList == null || minozaAudioList.Length < 1)
        {
          return;
        }
        Device recMic1Device = null;
        Device recMic2Device = null;
        Device dvrDevice = null;
        this.PickOutOneDevice(minozaAudioList, out recMic1Device, out recMic2Device, out dvrDevice);
        if (recMic1Device == null && recMic2Device == null && dvrDevice == null)
        {
          this.SetNoSpeakerToWaitDevice(minozaAudioList);
          return;
        }

        string[] recMic1SpeakerList;
        string[] recMic2SpeakerList;
        string[] dvrSpeakerList;
        string[] usbSpeakerList;
        this.GetNoMatchMinozaSpeaker(out recMic1SpeakerList, out recMic2SpeakerList, out dvrSpeakerList, out usbSpeakerList);

        this.MatchSpeakerAndOneDeviceOfKind(recMic1SpeakerList, recMic2SpeakerList, dvrSpeakerList, usbSpeakerList, recMic1Device, recMic2Device, dvrDevice);
        //あまったスピーカーは、null設定
        this.SetNoSpeakerToWaitDevice(minozaAudioList);
      }

      /// <summary>
      /// サポートしているオリンパスデバイスを取得
      /// </summary>
      /// <param name="speakerMatch"></param>
      /// <returns></returns>
      private void GetSupportSpeakerMinozaDevice(out Device[] audioSpeakerMinozaList, bool speakerMatch)
      {
        // Same selection as GetSupportMicMinozaDevice, based on GetFixSpeaker.
        audioSpeakerMinozaList = null;
        List<Device> findList = new List<Device>();
        for (int i = 0; i < this.connectDeviceList.Count; i++)
        {
          uint mode;
          this.connectDeviceList[i].GetMode(out mode);
          if ((mode & (uint)OaDeviceMode.OA_ENABLE_MICROPHONE) != 0 &&
              (mode & (uint)OaDeviceStatusFlags.OA_NEXT_USB_MODE) == 0)
          {
            string speakerStr = "";
            if (this.connectDeviceList[i].GetFixSpeaker(out speakerStr) !=  ResultCode.OAD_ERR_UNKNOWN)
            {
              if (!speakerMatch && speakerStr == "")
              {
                findList.Add(this.connectDeviceList[i]);
              }
              else if (speakerMatch && speakerStr != "")
              {
                findList.Add(this.connectDeviceList[i]);
              }
            }
          }
        }
        if (findList.Count > 0)
        {
          audioSpeakerMinozaList = findList.ToArray();
        }
      }


      /// <summary>
      /// Builds the speaker candidates the way GetNoMatchMinozaMic does, except that dvrSpeakerList
      /// holds only the names from the two DVR patterns and does not take in the USB names.
      /// RemoveSpecifyMic drops the speakers already fixed on a device.
      /// </summary>
      public void GetNoMatchMinozaSpeaker(out string[] recMic1SpeakerList, out string[] recMic2SpeakerList, out string[] dvrSpeakerList, out string[] usbSpeakerList)
      {
        recMic1SpeakerList = null;
        recMic2SpeakerList = null;
        dvrSpeakerList = null;
        usbSpeakerList = null;
        Device[] minozaAudioList;
        this.GetSupportSpeakerMinozaDevice(out minozaAudioList, true);

        List<string> excludeList = new List<string>();
        if (minozaAudioList != null)
        {
          for (int i = 0; i < minozaAudioList.Length; i++)
          {
            string micStr = "";
            if ((minozaAudioList[i].GetFixSpeaker(out micStr) == ResultCode.OA_ERR_NONE) && micStr != "")
            {
              excludeList.Add(micStr);
            }
          }
        }
        string[] excludeDevices = excludeList.ToArray();

        List<string> recMic1List;
        List<string> recMic2List;
        List<string> dvrList;
        List<string> usbList;
        GetSpecitySpeaker(MinozaRecMic1Speaker, out recMic1List);
        this.RemoveSpecifyMic(recMic1List, excludeDevices);
        GetSpecitySpeaker(MinozaRecMic2, out recMic2List);
        this.RemoveSpecifyMic(recMic2List, excludeDevices);
        GetSpecitySpeaker(minozaDVRSpeaker, out dvrList);
        this.RemoveSpecifyMic(dvrList, excludeDevices);
        List<string> dvrAudioList;
        GetSpecitySpeaker(minozaDVRAudio, out dvrAudioList);
        this.RemoveSpecifyMic(dvrAudioList, excludeDevices);
        dvrList = dvrList.Union(dvrAudioList).ToList();

        GetSpecitySpeaker(usbAudioDevice, out usbList);
        this.RemoveSpecifyMic(usbList, excludeDevices);

        recMic1SpeakerList = recMic1List.ToArray();
        recMic2SpeakerList = recMic2List.ToArray();
        dvrSpeakerList = dvrList.ToArray();
        usbSpeakerList = usbList.ToArray();
      }

      /// <summary>
      /// 指定したデバイスを取得
      /// </summary>
      /// <param name="matchString"></param>
      /// <returns></returns>
      private void GetSpecitySpeaker(string matchString, out List<string> speakerList)
      {
        // Speaker counterpart of GetSpecityMic, over audioSpeakerDeviceList.
        speakerList = new List<string>();
        for (int i = 0; i < this.audioSpeakerDeviceList.Count; i++)
        {
          string upFidexAudioName = this.audioSpeakerDeviceList[i].Replace(" ", "").ToLower();
          string macthingString = matchString.ToLower();

          if (upFidexAudioName.Contains(macthingString))
          {
            speakerList.Add(this.audioSpeakerDeviceList[i]);
          }
        }
      }

      /// <summary>
      /// Unlike the microphone side, each device takes the first candidate whenever there is at
      /// least one, and the DVR device is matched from DVR names only. Example: with two RecMic1
      /// speaker names left, the RecMic1 device gets the first. A single USB name then goes to the
      /// one device left unmatched.
      /// </summary>
      private void MatchSpeakerAndOneDeviceOfKind(string[] recMic1SpeakerList, string[] recMic2SpeakerList, string[] dvrSpeakerList, string[] usbSpeakerList, Device recMic1Device, Device recMic2Device, Device dvrDevice)
      {
        bool recMic1Match = false;
        if (recMic1Device != null)
        {
          if (recMic1SpeakerList.Length != 0)
          {
            recMic1Device.SetSpeaker(recMic1SpeakerList[0]);
            recMic1Match = true;
            this.ResetSpeakerMatchCondition(recMic1SpeakerList[0], recMic1Device);
          }
        }
        else
          recMic1Match = true;

        bool recMic2Match = false;
        if (recMic2Device != null)
        {
          if (recMic2SpeakerList.Length != 0)
          {
            recMic2Device.SetSpeaker(recMic2SpeakerList[0]);
            recMic2Match = true;
            this.ResetSpeakerMatchCondition(recMic2SpeakerList[0], recMic2Device);
          }
        }
        else
          recMic2Match = true;

        bool DvrMatch = false;
        if (dvrDevice != null)
        {
          if (dvrSpeakerList.Length != 0)
          {
            dvrDevice.SetSpeaker(dvrSpeakerList[0]);
            DvrMatch = true;
            this.ResetSpeakerMatchCondition(dvrSpeakerList[0], dvrDevice);
          }
        }
        else
          DvrMatch = true;
        //USBがあったらあまっているところに、割り当て
        if (usbSpeakerList.Length == 1)
        {
          if (!recMic1Match && recMic2Match && DvrMatch)
          {
            //1-2号機のスピーカー処理
            recMic1Device.SetSpeaker(usbSpeakerList[0]);
            recMic1Match = true;
            this.ResetSpeakerMatchCondition(usbSpeakerList[0], recMic1Device);
          }
          else if (recMic1Match && !recMic2Match && DvrMatch)
          {
            //1-2号機のスピーカー処理
            recMic2Device.SetSpeaker(usbSpeakerList[0]);
            recMic2Match = true;
            this.ResetSpeakerMatchCondition(usbSpeakerList[0], recMic2Device);
          }
          else if (recMic1Match && recMic2Match && !DvrMatch)
          {
            //1-2号機のスピーカー処理
            dvrDevice.SetSpeaker(usbSpeakerList[0]);
            DvrMatch = true;
            this.ResetSpeakerMatchCondition(usbSpeakerList[0], dvrDevice);
          }
        }
      }

      /// <summary>
      /// Devices whose GetFixSpeaker reports OAD_ERR_UNKNOWN_NO_MIC are given an empty speaker
      /// name.
      /// </summary>
      private void SetNoSpeakerToWaitDevice(Device[] deviceList)
      {
        //スピーカーがフィックスされていないデバイスにスピーカーがないして設定
        for (int i = 0; i < deviceList.Length; i++)
        {
          string speakerStr = "";
          if (deviceList[i].GetFixSpeaker(out speakerStr) == ResultCode.OAD_ERR_UNKNOWN_NO_MIC)
          {
            deviceList[i].SetSpeaker("");
          }
        }
      }

      /// <summary>
      /// Speaker counterpart of WaitRemoveMicrophone. It returns if speaker is not a known name,
      /// polls for up to ten seconds for a change in endpoint count, hands the first missing name
      /// to RemoveSpeakerMatch, and reruns MatchSpeakerAndMinozaDevice at the end.
      /// </summary>
      public static void WaitRemoveSpeaker(string speaker)
      {
        const int waitTime = 10;
        DateTime startTime = DateTime.Now;
        DateTime nowTime = startTime;
        TimeSpan limtTime = new TimeSpan(0, 0, waitTime);
        Trace.WriteLine("WaitRemoveSpeaker : Speaker = " + speaker);
        bool findMic = false;
        foreach (string s in DeviceController.devControllerInstance.audioSpeakerDeviceList)
        {
          if (speaker.CompareTo(s) == 0)
          {
            findMic = true;
            break;
          }
        }
        if (!findMic)
        {
          Trace.WriteLine("No Speaker " + speaker);
          return;
        }

        bool hitDevice = false;
        while (nowTime.Subtract(startTime) < limtTime && hitDevice == false)
        {
          nowTime = DateTime.Now;
          List<string> newDeviceList = null;
          int count = DeviceController.devControllerInstance.GetSpeakerDeviceList(out newDeviceList);
          Trace.WriteLine("audioSpeakerDeviceList.Count = " + DeviceController.devControllerInstance.audioSpeakerDeviceList.Count.ToString(), "now Device count = " + count.ToString());
          if (count != DeviceController.devControllerInstance.audioSpeakerDeviceList.Count)
          {
            //どちらかが、削除されているなら、検知
            string deleteDeviceName = "";
            for (int index = 0; index < DeviceController.devControllerInstance.audioSpeakerDeviceList.Count; index++)
            {
              string oldDeviceName = DeviceController.devControllerInstance.audioSpeakerDeviceList[index];
              if (newDeviceList.IndexOf(oldDeviceName) == -1)
              {
                deleteDeviceName = DeviceController.devControllerInstance.audioSpeakerDeviceList[index];
                break;
              }
            }
            Trace.WriteLine("Delete Speaker : " + deleteDeviceName);
            string removeSpeaker = DeviceController.devControllerInstance.RemoveSpeakerMatch(speaker, deleteDeviceName);
            if (removeSpeaker.Length > 0)
            {
              DeviceController.devControllerInstance.audioSpeakerDeviceList.Remove(removeSpeaker);
            }
            else
            {
              DeviceController.devControllerInstance.audioSpeakerDeviceList = newDeviceList;
            }

            hitDevice = true;
          }
          if (!hitDevice)
          {
            Thread.Sleep(1000);
          }
        }
        DeviceController.devControllerInstance.MatchSpeakerAndMinozaDevice();
        Trace.WriteLine("End WaitRemoveSpeaker");
      }

      /// <summary>
      /// Speaker counterpart of WaitAddMicrophone. It claims the first unknown speaker name for
      /// targetDevice, or sets an empty speaker name after ten seconds without one.
      /// </summary>
      public static void WaitAddSpeaker(Device targetDevice)
      {
        const int waitTime = 10;
        DateTime startTime = DateTime.Now;
        DateTime nowTime = startTime;
        TimeSpan limtTime = new TimeSpan(0, 0, waitTime);
        bool hitDevice = false;
        while (hitDevice == false && nowTime.Subtract(startTime) < limtTime)
        {
          nowTime = DateTime.Now;
          List<string> newSpeakerList = null;
          int speakerCount = DeviceController.devControllerInstance.GetSpeakerDeviceList(out newSpeakerList);
          Trace.WriteLine("now speaker count = " + speakerCount.ToString() + "list speaker count = " + DeviceController.devControllerInstance.audioSpeakerDeviceList.Count.ToString());
            for (int index = 0; index < speakerCount; index++)
            {
              string newSpeaker = newSpeakerList[index];
              if (DeviceController.devControllerInstance.audioSpeakerDeviceList.IndexOf(newSpeaker) < 0)
              {
                Trace.WriteLine("Find New Speaker : " + newSpeaker);
                DeviceController.devControllerInstance.audioSpeakerDeviceList.Add(newSpeaker);
                DeviceController.devControllerInstance.AddSpeakerMatchList(newSpeaker, targetDevice);
                hitDevice = true;
                break;
              }
            }

          Thread.Sleep(1000);
        }
        if (!hitDevice)
        {
          Trace.WriteLine("No Match Speaker");
          targetDevice.SetSpeaker("");
        }
      }
      #endregion
      #region 追加リソース管理
      /// <summary>
      /// The static helpers forward to the current controller and return 0 when there is none, as
      /// after ReleaseProcess. Each overload finds the listed Device the object belongs to and
      /// changes that Device's count for the matching DeviceObjectKind.
      /// </summary>
      internal static int IncrementRef(Device device)
      {
        if (devControllerInstance != null)
        {
          return devControllerInstance.InnerIncrementRef(device);
        }
        return 0;
      }
      internal static int DecrementRef(Device device)
      {
        if (devControllerInstance != null)
        {
          return devControllerInstance.InnerDecrementRef(device);
        }
        return 0;
      }

      internal static int IncrementRef(HIDDevice hiddevice)
      {
        if (devControllerInstance != null)
        {
          return devControllerInstance.InnerIncrementRef(hiddevice);
        }
        return 0;
      }
      internal static int DecrementRef(HIDDevice hiddevice)
      {
        if (devControllerInstance != null)
        {
          return devControllerInstance.InnerDecrementRef(hiddevice);
        }
        return 0;
      }
      internal static int IncrementRef(StorageDevice storagedevice)
      {
        if (devControllerInstance != null)
        {
          return devControllerInstance.InnerIncrementRef(storagedevice);
        }
        return 0;
      }
      internal static int DecrementRef(StorageDevice storagedevice)
      {
        if (devControllerInstance != null)
        {
          return devControllerInstance.InnerDecrementRef(storagedevice);
        }
        return 0;
      }

      internal static int IncrementRef(AudioDevice audiodevice)
      {
        if (devControllerInstance != null)
        {
          return devControllerInstance.InnerIncrementRef(audiodevice);
        }
        return 0;
      }
      internal static int DecrementRef(AudioDevice audiodevice)
      {
        if (devControllerInstance != null)
        {
          return devControllerInstance.InnerDecrementRef(audiodevice);
        }
        return 0;
      }

      /// <summary>
      /// Retries every 10 ms, with no limit, until CanRemove allows removal. lockDeviceList is
      /// released between tries, so the Inner*Ref methods can lower the device's count meanwhile. A
      /// null device returns at once.
      /// </summary>
      private void RemoveDeviceFromList(Device device)
      {
        while (true)
        {
          lock (lockDeviceList)
          {
            if (device == null) break;
            if (device.CanRemove())
            {
              connectDeviceList.Remove(device);
              break;
            }
          }
          Thread.Sleep(10);
        }
      }

      /// <summary>
      /// Counts on the Device itself, and only while its handle is still listed; otherwise 0 is
      /// returned and nothing changes.
      /// </summary>
      internal int InnerIncrementRef(Device device)
      {
        lock (lockDeviceList)
        {
          if (device != null)
          {
            if (this.FindDeviceClass(device.GetDeviceHandle()))
            {
              return device.IncrementRef(DeviceObjectKind.Device);
            }
          }
        }
        return 0;
      }
      internal int InnerDecrementRef(Device device)
      {
        lock (lockDeviceList)
        {
          if (device != null)
          {
            if (this.FindDeviceClass(device.GetDeviceHandle()))
            {
              return device.DecrementRef(DeviceObjectKind.Device);
            }
          }
        }
        return 0;
      }
      /// <summary>
      /// A HIDDevice is matched to the listed Device with the same handle, and the count is kept on
      /// that Device under the Hid kind; the result is 0 when no listed Device has the handle.
      /// </summary>
      internal int InnerIncrementRef(HIDDevice hiddevice)
      {
        lock (lockDeviceList)
        {
          if (hiddevice != null)
          {
            for (int index = 0; index < this.connectDeviceList.Count; index++)
            {
              if (hiddevice.GetDeviceHandle() == this.connectDeviceList[index].GetDeviceHandle())
              {
                return this.connectDeviceList[index].IncrementRef(DeviceObjectKind.Hid);
              }
            }
          }
        }
        return 0;
      }
      internal int InnerDecrementRef(HIDDevice hiddevice)
      {
        lock (lockDeviceList)
        {
          if (hiddevice != null)
          {
            for (int index = 0; index < this.connectDeviceList.Count; index++)
            {
              if (hiddevice.GetDeviceHandle() == this.connectDeviceList[index].GetDeviceHandle())
              {
                return this.connectDeviceList[index].DecrementRef(DeviceObjectKind.Hid);
              }
            }
          }
        }
        return 0;
      }
      /// <summary>
      /// Same lookup as the HIDDevice overloads, counting under the Storage kind.
      /// </summary>
      internal int InnerIncrementRef(StorageDevice storagedevice)
      {
        lock (lockDeviceList)
        {
          if (storagedevice != null)
          {
            for (int index = 0; index < this.connectDeviceList.Count; index++)
            {
              if (storagedevice.GetDeviceHandle() == this.connectDeviceList[index].GetDeviceHandle())
              {
                return this.connectDeviceList[index].IncrementRef(DeviceObjectKind.Storage);
              }
            }
          }
        }
        return 0;
      }
      internal int InnerDecrementRef(StorageDevice storagedevice)
      {
        lock (lockDeviceList)
        {
          if (storagedevice != null)
          {
            for (int index = 0; index < this.connectDeviceList.Count; index++)
            {
              if (storagedevice.GetDeviceHandle() == this.connectDeviceList[index].GetDeviceHandle())
              {
                return this.connectDeviceList[index].DecrementRef(DeviceObjectKind.Storage);
              }
            }
          }
        }
        return 0;
      }
      /// <summary>
      /// An AudioDevice is matched by reference against each listed Device's audioDev, not by
      /// handle, and counted under the Audio kind.
      /// </summary>
      internal int InnerIncrementRef(AudioDevice audiodevice)
      {
        lock (lockDeviceList)
        {
          if (audiodevice != null)
          {
            for (int index = 0; index < this.connectDeviceList.Count; index++)
            {
              if ((object)audiodevice == (object)this.connectDeviceList[index].audioDev)
              {
                return this.connectDeviceList[index].IncrementRef(DeviceObjectKind.Audio);
              }
            }
          }
        }
        return 0;
      }
      internal int InnerDecrementRef(AudioDevice audiodevice)
      {
        lock (lockDeviceList)
        {
          if (audiodevice != null)
          {
            for (int index = 0; index < this.connectDeviceList.Count; index++)
            {
              if ((object)audiodevice == (object)this.connectDeviceList[index].audioDev)
              {
                return this.connectDeviceList[index].DecrementRef(DeviceObjectKind.Audio);
              }
            }
          }
        }
        return 0;
      }
      #endregion

      /// <summary>
      /// サポートしていないデバイスを無視
      /// </summary>
      /// <param name="device"></param>
      /// <returns></returns>
      private bool IsSupportedDevice(Device device)
      {
        // Rejects a device whose model name exactly equals, case included, one of the listed
        // models, and a foot switch that fails IsSupportFS; everything else is supported. Example:
        // "DS-5000" is rejected, but "ds-5000" is not.
        string modelName;
        device.GetModelName(out modelName);

        string[] notSupportedDeviceModels = new string[]
        {
          "DS-5000",
          "DS5000ID",
          "DS-5500",
          "DS-7000",
          "DS-3500",
          "DS-3400",
          "DS-4000",
          "DS-3300",
          "DR-2100",
          "DR-2200",
          "DR-2300",
          "DR-2000",
          "DR-1200",
          "DR-1000",
          "RS32",
        };

        foreach (string model in notSupportedDeviceModels)
        {
          if (modelName == model)
            return false;
        }

        DeviceTypeKind deviceType;
        device.GetType(out deviceType);

        // Foot switches need the extra checks in IsSupportFS; other device types pass once they
        // are past the model list.
        if (deviceType == DeviceTypeKind.MinozaFootSwitch && !IsSupportFS(device))
        { return false; }

        return true;
      }

      private static bool IsSupportFS(Device device)
      {
        // All three tests must pass, in order: USB mode 5 support, a three- or four-pedal detail
        // type, and a model name equal to one in the list. Example: a four-pedal "RS31" that
        // supports USB mode 5 is accepted, while "RS32" never gets here because IsSupportedDevice
        // rejects it first.
        string[] supportedFSModels = new string[]
        {
          "RS31",
          "FootSwitch RS Series",
          "RS27H",
          "RS28H",
          "RS31H",
          "RS27N",
          "RS28N",
          "RS31N",
        };
        // USBモデル5対応してるかどうか
        if (!device.IsSupportUSBMode5FS())
        {
          return false;
        }

        // DeviceDetailTypeがFsなら
        if (device.DeviceDetailType != MinozaDeviceDetailType.FsFourPedal && device.DeviceDetailType != MinozaDeviceDetailType.FsThreePedal)
        {
          return false;
        }

        // デバイス名確認
        string modelName;
        device.GetModelName(out modelName);
        if (supportedFSModels.Contains(modelName))
          return true;

        return false;
      }

      /// <summary>
      /// Returns OA_ERR_USER_ABORT, with DeviceData null, when there is no manager, when
      /// deviceModel is not a declared DeviceModel value, or when the interop call throws. The
      /// declared-value check is needed because any integer can be cast to an enum:
      /// (DeviceModel)999 compiles, but fails here unless 999 is declared.
      /// </summary>
      public ResultCode GetVirtualDevice(DeviceModel deviceModel, out Device DeviceData)
      {
        DeviceData = null;
				MethodBase method = MethodInfo.GetCurrentMethod();
        if (this.deviceManager == null)
        {
          Logger.LogError(method, "this.deviceManager == null");
          return ResultCode.OA_ERR_USER_ABORT;
        }

        bool isDefined = false;
        foreach (DeviceModel e in Enum.GetValues(typeof(DeviceModel)))
        {
          if (deviceModel == e)
          {
            isDefined = true;
            break;
          }
        }
        if (isDefined == false)
        {
          Logger.LogError(method, "DeviceModel not found");
          return ResultCode.OA_ERR_USER_ABORT;
        }

        try
        {
          // The cast keeps the numeric value, so each DeviceModel value is passed as the
          // oaDeviceModel with the same number.
          var iDevice = deviceManager.GetVirtualDevice((oaDeviceModel)deviceModel);
          DeviceData = new Device(iDevice);
          return ResultCode.OA_ERR_NONE;
        }
        catch (Exception ex)
        {
          Logger.LogError(method, ex);
          return ResultCode.OA_ERR_USER_ABORT;
        }
      }

    #region Winメッセージクラス
    /// <summary>
    /// Windows' base value for application-defined window messages.
    /// </summary>
    public const int WM_USER = 0x400;
    /// <summary>
    /// Set by StartDeviceNotify and cleared by RestartDeviceManager; while it is false, new devices
    /// and disconnects raise no DeviceConnectionNotify events.
    /// </summary>
    private bool startEvent = false;

    public bool StartEvent
    {
      get { return this.startEvent; }
    }

    /// <summary>
    /// Set from GetInstance's first call. When it is true, the endpoint enumerations return
    /// nothing, so no microphone or speaker is assigned; a later change affects only enumerations
    /// made afterwards by the Wait* methods.
    /// </summary>
    public bool IsDeviceCustomizationTool { get; set; }
    /// <summary>
    /// Minoza社製の機器通知クラス
    /// </summary>
    private partial class DeviceNotifyInfoASDK
		{
			/// <summary>
			/// Lets deviceManager_OnDeviceNotify run OnDeviceNotify on a pool thread, so the event
			/// source returns at once.
			/// </summary>
			private delegate void DeviceNotifyDelegate(oaDeviceEvent eventType, uint deviceHandle);
			/// <summary>
			/// Queues the work and returns without waiting. DeviceNotifyCallback ends the call, and
			/// EndInvoke there rethrows any exception that left OnDeviceNotify.
			/// </summary>
			static void deviceManager_OnDeviceNotify(oaDeviceEvent eventType, uint deviceHandle)
			{
				DeviceNotifyDelegate callback = new DeviceNotifyDelegate(OnDeviceNotify);
				callback.BeginInvoke(eventType, deviceHandle, new AsyncCallback(DeviceNotifyCallback), callback);
			}
			private static void DeviceNotifyCallback(IAsyncResult ar)
			{
				((DeviceNotifyDelegate)ar.AsyncState).EndInvoke(ar);
			}
			/// <summary>
			/// Drops the event when no controller exists or release has begun. A connect passes the
			/// manager's device type to ProcessAddconnectDevice; a disconnect passes the listed
			/// Device's own type from GetType, so the two paths hand over values of different enums
			/// as uint.
			/// </summary>
			private static void OnDeviceNotify(oaDeviceEvent eventType, uint deviceHandle)
			{
				DeviceController devController = DeviceController.GetNowInstance();
				if (devController == null)
				{
					return;
				}
				if (devController.endProcess)
				{
					return;
				}
				try
				{
					switch (eventType)
					{
						case oaDeviceEvent.OA_EVENT_DEVICE_CONNECT:
							// Copied to a local, so the null test and the GetDevice call use the
							// same reference even if another thread clears the field in between.
							IOADeviceManager deviceManagerTmp = devController.deviceManager;
							if (deviceManagerTmp != null)
							{
								// GetDevice is called here on the pool thread only to read the
								// type; ProcessAddconnectDevice calls it again on invokeControl's
								// thread.
								uint deviceType = (uint)deviceManagerTmp.GetDevice(deviceHandle).DeviceType;
								devController.ProcessAddconnectDevice(deviceHandle, deviceType);
							}
							break;

						case oaDeviceEvent.OA_EVENT_DEVICE_DISCONNECT:
							Device DeviceData = null;
							if (devController.FindDeviceClass(deviceHandle, out DeviceData))
							{
								if (DeviceData != null)
								{
									DeviceTypeKind DeviceType;
									DeviceData.GetType(out DeviceType);
									devController.ProcessDisConnectDevice(deviceHandle, (uint)DeviceType);
								}
							}
							break;
					}
				}
				catch (COMException ex)
				{
					// Only that one COM error code is absorbed; every other COMException, and any
					// other exception type, leaves this method.
					if (ex.ErrorCode == unchecked((int)0x80042101))
					{
						// 原因不明のまま処理。クラッシュしないように握りつぶす。
						return;
					}
					throw;
				}
			}
		}
    /// <summary>
    /// Read-only event data. targetDeviceType is the raw uint from the source: 0 from
    /// AllDeviceNotify, the manager's device type for a new device, and for a disconnect the value
    /// passed to ProcessDisConnectDevice.
    /// </summary>
    public class DeviceConnectEventArgs : EventArgs
    {
      private DeviceConnectEvent myEvent;
      private Device eventDevice;
      private uint eventType;

      /// <summary>
      /// Minoza社製の機器通知引数付きクラス
      /// </summary>
      /// <param name="DevEvent"></param>
      /// <param name="dev"></param>
      /// <param name="etype"></param>
      public DeviceConnectEventArgs(DeviceConnectEvent DevEvent, Device dev, uint etype)
      {
        this.myEvent = DevEvent;
        this.eventDevice = dev;
        this.eventType = etype;
      }

      public DeviceConnectEvent connectEvent
      {
        get
        {
          return this.myEvent;
        }
      }

      public Device targetDevice
      {
        get
        {
          return this.eventDevice;
        }
      }

      public uint targetDeviceType
      {
        get
        {
          return this.eventType;
        }
      }
    }

    #endregion
  }
}
