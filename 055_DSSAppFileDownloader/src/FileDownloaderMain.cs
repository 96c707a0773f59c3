/*
 * Copies dictation files from connected storage devices into configured download folders, and on a
 * timer moves files parked in an offline folder into regular folders. Connect and disconnect
 * notifications from DeviceController keep deviceList current, and adding a device can start an
 * automatic download. A download runs on a background task in these steps: choose a source device,
 * collect enabled device folders and their files, optionally show a selection dialog, route each
 * file with SetRoutingInformation, optionally rename, then copy the files grouped by destination.
 * The offline move loop runs on another task and shares exclusionSynchronizar and the
 * NotificationResult field with downloads, so a move and a download do not run at the same time.
 * All UI interaction goes through callbacks registered with the Add* methods, and
 * ActivateEventNotify should register a notify handler before any download or move reaches the
 * icon animation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DSS.DssFormat;
using DSS.DeviceOperation;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// Holds connected devices, user callbacks and shared run state for downloads and offline
	/// moves; one instance serves both the device notification thread and the background tasks.
	/// </summary>
	public class FileDownloaderMain
	{
		/// <summary>
		/// Raised with true when copying or moving starts and with false in the finalize methods;
		/// invoked directly in StartNotifyIconAnimation and EndNotifyIconAnimation, so it needs at
		/// least one handler.
		/// </summary>
		private event DownloadingEventHandler downloadingNotifyEvent;

		/// <summary>
		/// Stays null when DeviceController.GetInstance returns null; ActivateEventNotify then
		/// subscribes nothing, so deviceList stays empty and the download entry points report
		/// nothing to download.
		/// </summary>
		private DeviceController deviceController = null;
		/// <summary>
		/// Devices known from connect events; AddDevice keeps every DeviceID in it distinct, and
		/// RemoveDevice drops an entry on disconnect.
		/// </summary>
		private List<StorageDevice> deviceList = new List<StorageDevice>();
		/// <summary>
		/// Source device of the current download, set in DownloadInNormalAndAdvanced and read later
		/// by DownloadFiles for the log header and by FinalizeDownload for ShowCompleteDownload.
		/// </summary>
		private StorageDevice selectedDevice = null;

		/// <summary>
		/// Per-run delete state, reset at the start of every DownloadFiles call, so the delete
		/// confirmation is asked at most once per download and its answer is reused for every later
		/// file in that run.
		/// </summary>
		private bool deletesOriginalFile = true;
		private bool confirmsOriginalFileDeleteAtFirst = true;

		/// <summary>
		/// Lock shared by the download task, the offline move loop and the device add/remove
		/// callback; the finalize methods can replace it with a new object, so callers of
		/// ExclusionSynchronizar get whichever object is current at that moment.
		/// </summary>
		private object exclusionSynchronizar = new object();
		/// <summary>
		/// Set while the device add/remove callback runs; outside code can also set it through the
		/// public property so that callback is skipped.
		/// </summary>
		private bool isWorkingExclusion = false;
		public object ExclusionSynchronizar { get { return exclusionSynchronizar; } }
		public bool IsWorkingExclusion { get { return isWorkingExclusion; } set { isWorkingExclusion = value; } }

		/// <summary>
		/// Write-only from outside; ends the monitor loop and cuts any running Wait short within
		/// about 250 ms.
		/// </summary>
		private bool isTerminateProgram = false;

		/// <summary>
		/// True from the start of a download until FinalizeDownload; isMovingToRegularFolder plays
		/// the same role for offline moves and is cleared in FinalizeMoving.
		/// </summary>
		private bool isDownloading = false;
		private bool isMovingToRegularFolder = false;
		public bool IsTerminateProgram { set { isTerminateProgram = value; } }
		public bool IsDownloading { get { return isDownloading; } }
		public bool IsMovingToRegularFolder { get { return isMovingToRegularFolder; } }

		/// <summary>
		/// UI callbacks are stored as delegates that the Add* methods combine, so several handlers
		/// can be registered for each one.
		/// </summary>
		private Action deviceAddAndRemoveCallback = null;
		private Action startDownloadCallback = null;
		private Action endDownloadCallback = null;

		private Func<List<StorageDevice>, DeviceSelectDialog.DownloadedFolderType, DeviceSelectResult> selectDeviceCallback = null;
		private Func<string, string> getDecryptionPasswordCallback = null;
		private Action<string> informDecryptionFailedCallback = null;

		/// <summary>
		/// Asked once per download run, when the first file qualifies for deletion and the
		/// configuration requires confirmation.
		/// </summary>
		private Func<bool> comfirmOriginalFileDeleteCallback = null;
		private Action<bool> informDownloadFinishedCallback = null;
		private Action<bool> informMoveFinishedCallback = null;
		/// <summary>
		/// The NotificationResult callbacks receive the shared result below when it holds notices;
		/// the bool callbacks report plain completion or files left in the offline folder.
		/// </summary>
		private Action<NotificationResult> informDownloadFinishedMessageCallback = null;
		private Action<NotificationResult> informMoveFinishedMessageCallback = null;
		/// <summary>
		/// Shared accumulator for failure messages and folder warnings; both a download and a move
		/// call Initialize on it and the finalize methods read it, so they depend on the lock to
		/// avoid overwriting each other's notices.
		/// </summary>
		private NotificationResult result = new NotificationResult();

		private Action<ErrorType, Exception> informErrorOccurredCallback = null;

		public delegate void DownloadingEventHandler(object sender, DownloadingEventArgs e);

		/// <summary>
		/// IsSelected false means no choice was made and the download ends as NotOccurred;
		/// IsSelected true with a null device ends as NotExistDevice.
		/// </summary>
		public struct DeviceSelectResult
		{
			public bool IsSelected;
			public StorageDevice SelectedDevice;
		}

		/// <summary>
		/// Bit flags that DownloadFiles and MoveFiles OR together per file, so one run can report
		/// several outcomes. For example, one file copied to a regular folder and one to the
		/// offline folder gives 0x01 | 0x02 = 0x03, and NotOccurred (0) means nothing happened.
		/// </summary>
		[Flags]
		public enum DownloadResult
		{
			NotOccurred = 0x00,
			SuccessOccurred = 0x01,
			EvacuateOffline = 0x02,
			FailureOccurred = 0x04,
			NotExistDevice = 0x08,
			CanNotGetSpecificFolder = 0x10,
		}

		/// <summary>
		/// Initializes DSS header handling and fetches the DeviceController singleton. If none is
		/// returned, it logs and shows warning 80023 formatted with the application short name, but
		/// construction still completes and the instance works without device notifications.
		/// </summary>
		public FileDownloaderMain()
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

			DssHeaderControl.DssHeaderInitialize();
			deviceController = DeviceController.GetInstance();

			if (this.deviceController == null) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "DeviceController.GetInstance() = null");
				using (DummyDialog dummyDialog = new DummyDialog()) {
					String message = Glossary.GetFormatString(80023, new Object[] { ApplicationInfo.GetApplicationShortName() });
					dummyDialog.ShowWarningMessageBox(message);
				}
			}

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// Pairs with DssHeaderInitialize in the constructor and runs only when the garbage
		/// collector finalizes the instance, so its timing is not deterministic.
		/// </summary>
		~FileDownloaderMain()
		{
			DssHeaderControl.DssHeaderFinalize();
		}

		/// <summary>
		/// オフラインフォルダから定期的にディクテーションファイルを標準フォルダへ移す
		/// </summary>
		public void StartOfflineFolderMonitor()
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

			Action monitoring = delegate {
				this.MonitorOfflineFolder();
			};

			// Returns at once while the loop runs on a thread-pool task until isTerminateProgram
			// is set or the interval turns out to be non-positive.
			Task.Factory.StartNew(() => { monitoring(); });

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// オフラインフォルダから定期的に標準フォルダへディクテーションファイルを移動する
		/// </summary>
		private void MonitorOfflineFolder()
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

			// Stays 0 if reading the configuration throws, so a broken configuration and an
			// interval of 0 or less both disable monitoring: the method returns without looping.
			int waitSec = 0;
			try {
				ConfigXml configXml = new ConfigXml(true);
				waitSec = configXml.OfflineFolderMonitoringInterval;

			} catch (Exception ex) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
			}
			if (waitSec <= 0) {
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, waitSec=[{0}]", waitSec.ToString());
				return;
			}

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "waitSec=[{0}]", waitSec.ToString());

			// Each pass checks whether a move is worthwhile, moves under the lock, finalizes, then
			// waits; the outer catch logs and keeps the loop alive after a failed pass.
			while (!this.isTerminateProgram) {

				try {
					bool canMove = this.CanMoveFromOfflineToRegularFolder();
					if (canMove) {
						DownloadResult result = DownloadResult.NotOccurred;
						try {
							// The finally guarantees FinalizeMoving, which releases the lock taken
							// inside MoveFromOfflineToRegularFoler; result stays NotOccurred if
							// that call does not return a value.
							result = this.MoveFromOfflineToRegularFoler();

						} finally {
							this.FinalizeMoving(result);
						}
					}

					this.Wait(waitSec);

				} catch (Exception ex) {
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				}
			}

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// 指定した秒数待つ。
		/// 処理中にプログラムの終了指示がされたらすぐに処理を戻す。
		/// </summary>
		private void Wait(int waitSec)
		{
			// Polls every 250 ms instead of sleeping the whole interval, so termination is seen
			// quickly; with waitSec 60 the loop checks about 240 times.
			DateTime now = DateTime.Now;

			while (true) {
				if ((DateTime.Now - now).TotalSeconds >= waitSec) {
					break;
				}

				if (this.isTerminateProgram) {
					break;
				}

				Thread.Sleep(250);
			}
		}

		/// <summary>
		/// Runs before taking the lock. It does a cheap file-existence scan first, then builds the
		/// file list and routes it, and returns true only when at least one file would land in a
		/// folder that is not an OfflineFolder.
		/// </summary>
		private bool CanMoveFromOfflineToRegularFolder()
		{
			bool existsFile = this.ExistsDictationFileInOfflineFolder();
			if (!existsFile) {
				return false;
			}

			List<DictationFile> dictationFileList = this.GetDictationFileListFromOfflineFolder();
			if (dictationFileList.Count == 0) {
				return false;
			}

			List<DictationFolder.FolderType> offlineFolderTypeList = DictationFolder.GetFolderAToGList();
			List<DownloadFolder> downloadFolderList = this.GetEnableDownloadFolderList(offlineFolderTypeList);
			ConfigXml configXml = new ConfigXml(true);

			List<DictationFile> destinationFileList = new List<DictationFile>();
			foreach (DictationFile dictationFile in dictationFileList) {
				// Files that SetRoutingInformation cannot place in an enabled download folder are
				// dropped from consideration.
				bool isSet = dictationFile.SetRoutingInformation(downloadFolderList, configXml);
				if (isSet) {
					destinationFileList.Add(dictationFile);
				}
			}
			if (destinationFileList.Count == 0) {
				return false;
			}

			// 移動先に標準フォルダがなかったら実行しない。
			{
				bool existsRegularFolder = false;
				foreach (DictationFile destinationFile in destinationFileList) {
					// A file can route to an offline folder again; such files would stay where
					// they are, so only a regular destination justifies starting a move.
					if (!(destinationFile.DestinationFolder is OfflineFolder)) {
						existsRegularFolder = true;
						break;
					}
				}
				if (existsRegularFolder) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Scans the A–G subfolders under the configured offline path, skips subfolders that do not
		/// exist, and stops at the first one holding any dictation file.
		/// </summary>
		private bool ExistsDictationFileInOfflineFolder()
		{
			bool existsFile = false;

			ConfigXml configXml = new ConfigXml(true);
			String offlinePath = configXml.OfflineFolderPath;
			List<DictationFolder.FolderType> folderTypeList = DictationFolder.GetFolderAToGList();
			foreach (DictationFolder.FolderType folderType in folderTypeList) {
				String folderName = DictationFolder.GetFolderName(folderType);
				String folderFullPath = System.IO.Path.Combine(offlinePath, folderName);

				OfflineFolder offlineFolder = new OfflineFolder(folderType, folderFullPath);

				if (System.IO.Directory.Exists(folderFullPath)) {
					List<String> dictationFilePathList = offlineFolder.GetDictationFilePathList(folderFullPath);
					if (dictationFilePathList.Count > 0) {
						existsFile = true;
						break;
					}
				}
			}

			return existsFile;
		}

		// Modifierのコールバック登録
		public void ActivateEventNotify(DownloadingEventHandler downloadingEventHandler)
		{
			(this.downloadingNotifyEvent) += downloadingEventHandler;
			// The handler is subscribed before StartDeviceNotify so that notifications raised once
			// it starts reach ProcessWhenConnectOrDisconnect.
			if (this.deviceController != null) {
				deviceController.DeviceConnectionNotify += new DeviceController.DelegateDeviceConnectionNotify(this.ProcessWhenConnectOrDisconnect);
				deviceController.StartDeviceNotify();
			}
		}

		/// <summary>
		/// Each Add* method combines the new delegate with any already stored, so repeated
		/// registration invokes every handler.
		/// </summary>
		public void AddDeviceAddAndRemoveCallback(Action action)
		{
			this.deviceAddAndRemoveCallback += action;
		}

		public void AddStartDownladCallback(Action action)
		{
			this.startDownloadCallback += action;
		}

		public void AddEndDownladCallback(Action action)
		{
			this.endDownloadCallback += action;
		}

		/// <summary>
		/// When more than one handler is registered for this Func, all of them run and the
		/// DeviceSelectResult of the last one is used.
		/// </summary>
		public void AddSelectDeviceCallback(Func<List<StorageDevice>, DeviceSelectDialog.DownloadedFolderType, DeviceSelectResult> function)
		{
			this.selectDeviceCallback += function;
		}

		public void AddGetDecryptionPasswordCallback(Func<String, String> function)
		{
			this.getDecryptionPasswordCallback += function;
		}

		public void AddInformDecryptionFailedCallback(Action<String> function)
		{
			this.informDecryptionFailedCallback += function;
		}

		public void AddInformDownloadFinishedCallback(Action<bool> function)
		{
			this.informDownloadFinishedCallback += function;
		}

		public void AddInformDownloadFinishedCallback(Action<NotificationResult> function)
		{
			this.informDownloadFinishedMessageCallback += function;
		}

		public void AddInformMoveFinishedCallback(Action<bool> function)
		{
			this.informMoveFinishedCallback += function;
		}

		public void AddInformMoveFinishedCallback(Action<NotificationResult> function)
		{
			this.informMoveFinishedMessageCallback += function;
		}

		/// <summary>
		/// As with the other Func callbacks, with several handlers only the last handler's answer
		/// decides the deletion.
		/// </summary>
		public void AddComfirmOriginalFileDeleteCallback(Func<bool> function)
		{
			this.comfirmOriginalFileDeleteCallback += function;
		}

		public void AddInformErrorOccurredCallback(Action<ErrorType, Exception> action)
		{
			this.informErrorOccurredCallback += action;
		}

		/// <summary>
		/// Refreshes the UI after a device change only when the lock is free at once; while a
		/// download or move holds it, or isWorkingExclusion is set, the refresh is skipped rather
		/// than queued.
		/// </summary>
		private void ExecuteDeviceAddAndRemoveCallback()
		{
			bool isLock = false;
			bool doesPrecedential = false;

			try {
				// Waits at most 1 ms; isLock becomes true only if the lock was actually acquired,
				// which the finally relies on.
				Monitor.TryEnter(this.exclusionSynchronizar, 1, ref isLock);
				if (!isLock) {
					return;
				} else {
					// Monitor is reentrant, so a thread already holding the lock acquires it
					// again; the flag stops such nested calls, and externally flagged work, from
					// running the callback.
					if (this.isWorkingExclusion) {
						return;
					}
					this.isWorkingExclusion = true;
					// Records that this call set the flag, so the finally clears only a flag this
					// call owns.
					doesPrecedential = true;
				}

				if (this.deviceAddAndRemoveCallback == null) {
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.deviceAddAndRemoveCallback = null");
					return;
				}

				this.deviceAddAndRemoveCallback();

			} catch (Exception ex) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
			} finally {
				if (doesPrecedential) {
					this.isWorkingExclusion = false;
				}

				if (isLock) {
					Monitor.Exit(this.exclusionSynchronizar);
				}
			}
		}

		private void ExecuteStartDownloadCallback()
		{
			if (this.startDownloadCallback == null) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.startDownloadCallback = null");
				return;
			}

			this.startDownloadCallback();
		}

		private void ExecuteEndDownloadCallback()
		{
			if (this.endDownloadCallback == null) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.endDownloadCallback = null");
				return;
			}

			this.endDownloadCallback();
		}

		/// <summary>
		/// Without a registered selector it reports no selection, so the download ends as
		/// NotOccurred.
		/// </summary>
		private DeviceSelectResult ExecuteSelectDeviceCallback(List<StorageDevice> deviceList, DeviceSelectDialog.DownloadedFolderType folderType)
		{
			if (this.selectDeviceCallback == null) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.selectDeviceCallback = null");
				DeviceSelectResult deviceSelectResult1;
				deviceSelectResult1.IsSelected = false;
				deviceSelectResult1.SelectedDevice = null;
				return deviceSelectResult1;
			}

			DeviceSelectResult deviceSelectResult = this.selectDeviceCallback(deviceList, folderType);

			return deviceSelectResult;
		}

		/// <summary>
		/// evacuatesOffline true tells the UI that some files were placed in the offline folder
		/// instead of their regular destination.
		/// </summary>
		private void ExecuteInformDownloadFinishedCallback(bool evacuatesOffline=false)
		{
			if (this.informDownloadFinishedCallback == null) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.informDownloadFinishedCallback = null");
				return;
			}

			this.informDownloadFinishedCallback(evacuatesOffline);
		}

		private void ExecuteInformDownloadFinishedCallback(NotificationResult result)
		{
			if (this.informDownloadFinishedMessageCallback == null) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.informDownloadFinishedMessageCallback = null");
				return;
			}

			this.informDownloadFinishedMessageCallback(result);
		}

		private void ExecuteInformMoveFinishedCallback(bool staysOffline = false)
		{
			if (this.informMoveFinishedCallback == null) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.informMoveFinishedCallback = null");
				return;
			}

			this.informMoveFinishedCallback(staysOffline);
		}

		private void ExecuteInformMoveFinishedCallback(NotificationResult result)
		{
			if (this.informMoveFinishedMessageCallback == null) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.informMoveFinishedMessageCallback = null");
				return;
			}

			this.informMoveFinishedMessageCallback(result);
		}

		/// <summary>
		/// Returns false when nothing is registered, so a configured confirmation with no handler
		/// declines deletion for the whole run.
		/// </summary>
		private bool ExecuteComfirmOriginalFileDeleteCallback()
		{
			if (this.comfirmOriginalFileDeleteCallback == null) {
				return false;
			}

			bool isDelete = this.comfirmOriginalFileDeleteCallback();

			return isDelete;
		}

		private void ExecuteInformErrorOccurredCallback(ErrorType errorCode, Exception ex)
		{
			if (this.informErrorOccurredCallback == null) {
				return;
			}

			this.informErrorOccurredCallback(errorCode, ex);
		}

		/// <summary>
		/// Handles DeviceController notifications: failures while adding a device are logged and
		/// reported as FialedAddDevice, while failures while removing one are only logged. Other
		/// event kinds are only logged.
		/// </summary>
		private void ProcessWhenConnectOrDisconnect(Object Sender, DeviceController.DeviceConnectEventArgs e)
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN, e.connectEvent=[{0}]", e.connectEvent.ToString());

			if (e.connectEvent == DeviceController.DeviceConnectEvent.EventAddConnection) {
				try {
					if (e.targetDevice == null) {
						DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "DeviceController.DeviceConnectEvent.EventAddConnection e.targetDevice = null");
						return;
					}

					this.AddDevice(e.targetDevice, e.targetDeviceType);

				} catch (Exception ex) {
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "DeviceController.DeviceConnectEvent.EventAddConnection Exception", ex);

					this.ExecuteInformErrorOccurredCallback(ErrorType.FialedAddDevice, ex);
				}

			} else if (e.connectEvent == DeviceController.DeviceConnectEvent.EvendDisConnection) {
				try {
					if (e.targetDevice == null) {
						DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "DeviceController.DeviceConnectEvent.EvendDisConnection e.targetDevice = null");
						return;
					}

					this.RemoveDevice(e.targetDevice);

				} catch (Exception ex) {
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "DeviceController.DeviceConnectEvent.EvendDisConnection Exception", ex);
				}
			}

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// Wraps the device as a StorageDevice; a null wrapper means the device is not handled and
		/// nothing is added.
		/// </summary>
		private bool AddDevice(Device addedDevice, uint eventtype)
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
			
			StorageDevice createdDevice = StorageDevice.CreateSrorageDevice(addedDevice);
			if (createdDevice == null) {
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, createdDevice = null");
				return false;
			}

			// Regenerates DeviceID with a new Guid until no listed device has the same ID, so each
			// entry in deviceList has a distinct ID even when the same device is reported twice.
			while (true) {
				bool existsSameDeviceId = false;
				foreach (StorageDevice device in this.deviceList) {
					if (createdDevice.DeviceID.Equals(device.DeviceID)) {
						existsSameDeviceId = true;
						break;
					}
				}
				if (!existsSameDeviceId) {
					break;
				}
				createdDevice.DeviceID = Guid.NewGuid();
			}
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "DeviceID = [{0}]", createdDevice.DeviceID.ToString());
			
			// Added before the automatic download so the device is already in the list that device
			// selection and later events see.
			this.deviceList.Add(createdDevice);

			{
				bool rc = false;
				// 自動ダウンロードを実行した場合はtrue。
				rc = this.DownloadAutomatically(createdDevice);

				// 自動ダウンロードは実行されていない場合のみ
				if (!rc) {
					// After an automatic download the start and end callbacks refresh the UI, so
					// the add/remove callback is only needed when no download started.
					this.ExecuteDeviceAddAndRemoveCallback();
				}

				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
				return true;
			}
		}

		/// <summary>
		/// Matches by EqualsDevice rather than DeviceID and removes the first match; with no match
		/// nothing changes and no callback runs.
		/// </summary>
		private void RemoveDevice(Device deletedDevice)
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
			
			if (this.deviceList.Count == 0) {
				DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, this.deviceList.Count = 0");
				return;
			}
			
			StorageDevice targetDevice = null;
			foreach (StorageDevice device in this.deviceList) {
				if (device.EqualsDevice(deletedDevice)) {
					targetDevice = device;
					break;
				}
			}
			
			if (targetDevice != null) {
				this.deviceList.Remove(targetDevice);
				this.ExecuteDeviceAddAndRemoveCallback();
			}

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// True only if a device is connected, advanced download is off, some device enables this
		/// folder, and the local download folder for it is enabled; advanced download turns every
		/// per-folder download off.
		/// </summary>
		public bool EnablesDownloadFolder(DictationFolder.FolderType folder)
		{
			if (this.deviceList.Count == 0) {
				return false;
			}

			ConfigXml configXml = new ConfigXml(true);
			if (configXml.EnablesAdvancedDownload) {
				return false;
			}

			bool existsDevice = false;
			foreach (StorageDevice device in this.deviceList) {
				bool enablesDevice = device.EnablesFolder(folder);
				if (enablesDevice) {
					existsDevice = true;
					break;
				}
			}
			if (!existsDevice) {
				return false;
			}

			DownloadFolder targetFolder = new DownloadFolder(configXml, folder);
			if (targetFolder.EnablesFolder) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// With advanced download on, any connected device is enough; otherwise at least one device
		/// folder must map to an enabled local download folder.
		/// </summary>
		public bool EnablesDownloadAll()
		{
			if (this.deviceList.Count == 0) {
				return false;
			}

			ConfigXml configXml = new ConfigXml(true);
			if (configXml.EnablesAdvancedDownload) {
				return true;
			}

			foreach (StorageDevice device in this.deviceList) {
				List<DeviceDictationFolder> dictationFolderList = device.EnabledFolderList;
				if (dictationFolderList.Count == 0) {
					continue;
				}

				foreach (DeviceDictationFolder folder in dictationFolderList) {
					DownloadFolder downloadFolder = new DownloadFolder(configXml, folder.Type);
					if (downloadFolder.EnablesFolder) {
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Starts a background download of one folder, with the user choosing the source device,
		/// and returns before copying finishes. A disabled folder ends at once through the end
		/// callback.
		/// </summary>
		public void DownloadFolder(DictationFolder.FolderType folder)
		{
			try {
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

				bool enablesDownlload = this.EnablesDownloadFolder(folder);
				if (!enablesDownlload) {
					this.ExecuteEndDownloadCallback();
					this.isDownloading = false;
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.EnablesDownloadFolder([{0}]) is Disable", folder.ToString());
					return;
				}

				List<DictationFolder.FolderType> folderList = new List<DictationFolder.FolderType>(1);
				folderList.Add(folder);
				this.DownloadFolders(folderList, false, null);

				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");

			} catch (Exception ex) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				this.ExecuteInformErrorOccurredCallback(ErrorType.OtherError, ex);
			}
		}

		/// <summary>
		/// Requests all folders A–G; a null sourceDevice means the device is chosen in
		/// DownloadInNormalAndAdvanced, and isAutoDownload allows the selection dialog when
		/// configured.
		/// </summary>
		public void DownloadAll(bool isAutoDownload, StorageDevice sourceDevice)
		{
			try {
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

				List<DictationFolder.FolderType> folderList = new List<DictationFolder.FolderType>();
				folderList.Add(DictationFolder.FolderType.FolderA);
				folderList.Add(DictationFolder.FolderType.FolderB);
				folderList.Add(DictationFolder.FolderType.FolderC);
				folderList.Add(DictationFolder.FolderType.FolderD);
				folderList.Add(DictationFolder.FolderType.FolderE);
				folderList.Add(DictationFolder.FolderType.FolderF);
				folderList.Add(DictationFolder.FolderType.FolderG);

				this.DownloadFolders(folderList, isAutoDownload, sourceDevice);

				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");

			} catch (Exception ex) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				this.ExecuteInformErrorOccurredCallback(ErrorType.OtherError, ex);
			}
		}

		/// <summary>
		/// 自動ダウンロードを実行する。
		/// 自動ダウンロードが設定されているフォルダがない場合はfalseを、自動ダウンロードを実行したらtrueを返す。
		/// </summary>
		private bool DownloadAutomatically(StorageDevice device)
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

			// Checks run in order of precedence: the download tray's auto-download setting, then
			// advanced download (which blocks per-folder auto download), then the auto-download
			// flags of the individual enabled folders.
			ConfigXml configXml = new ConfigXml(true);
			FolderInfoXml downloadTrayFolderInfoXml = configXml.CreateFolderInfoXml(DictationFolder.FolderType.DownloadTray);
			DownloadTray downloadTrayFolder = new DownloadTray(downloadTrayFolderInfoXml);

			// Tray auto-download wins over every other setting and downloads all folders from the
			// new device.
			if (downloadTrayFolder.EnablesAutoDownload) {
				this.DownloadAll(true, device);
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, downloadTrayFolder.EnablesAutoDownload=[{0}]", downloadTrayFolder.EnablesAutoDownload.ToString());
				return true;
			}

			if (configXml.EnablesAdvancedDownload) {
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, configXml.EnablesAdvancedDownload=[{0}]", configXml.EnablesAdvancedDownload.ToString());
				return false;
			}

			List<DownloadFolder> downloadFolderList = this.GetAllEnableDownloadFolderList();
			if (downloadFolderList.Count == 0) {
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, downloadFolderList.Count = 0");
				return false;
			}

			List<DictationFolder.FolderType> folderTypeList = new List<DictationFolder.FolderType>();
			foreach (DownloadFolder downloadFolder in downloadFolderList) {
				if (downloadFolder.EnablesAutoDownload) {
					folderTypeList.Add(downloadFolder.Type);
				}
			}

			// For example, if only folders B and D have auto download enabled, this downloads [B,
			// D] from the newly connected device.
			if (folderTypeList.Count != 0) {
				this.DownloadFolders(folderTypeList, true, device);
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, folderTypeList.Count=[{0}]", folderTypeList.Count.ToString());
				return true;
			}

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "folderTypeList.Count = 0");

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, return false");
			return false;
		}

		private void DownloadFolders(List<DictationFolder.FolderType> folderTypeList, bool isAutoDownload,StorageDevice sourceDevice)
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

			// Every download, manual or automatic, goes through DownloadInNormalAndAdvanced.
			Func<List<DictationFolder.FolderType>, bool, StorageDevice, DownloadResult> download = DownloadInNormalAndAdvanced;

			// Runs on a background task. FinalizeDownload runs in a finally on the same task
			// thread, so it always runs after the download and releases the lock that thread took.
			Task<DownloadResult> task = Task.Factory.StartNew<DownloadResult>(() => {
				// Stays NotOccurred if the download call does not return a value, in which case
				// FinalizeDownload only cleans up and reports nothing.
				DownloadResult downloadResult = DownloadResult.NotOccurred;
				try {
					downloadResult = download(folderTypeList, isAutoDownload, sourceDevice);
				} finally {
					this.FinalizeDownload(downloadResult);
				}
				return downloadResult;
			});

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// One device is chosen without asking; with several, the selection callback is shown with
		/// DownloadedFolderType.All for more than one folder or the matching single folder type;
		/// with none, no selection is made. The only caller passes this.deviceList, so the
		/// parameter and the field are the same list.
		/// </summary>
		private StorageDevice GetSourceDevice(List<StorageDevice> deviceList, List<DictationFolder.FolderType> folderTypeList, out bool isSelect)
		{
			isSelect = false;
			StorageDevice selectedDevice = null;

			if (deviceList.Count == 1) {
				isSelect = true;
				selectedDevice = this.deviceList[0];

			} else if (deviceList.Count > 1) {
				DeviceSelectDialog.DownloadedFolderType folderType = DeviceSelectDialog.DownloadedFolderType.None;
				// For example, a request for only FolderC with two devices connected shows the
				// dialog with DownloadedFolderType.FolderC; a folder type outside A–G leaves None.
				if (folderTypeList.Count > 1) {
					folderType = DeviceSelectDialog.DownloadedFolderType.All;

				} else {
					switch (folderTypeList[0]) {
					case DictationFolder.FolderType.FolderA:
						folderType = DeviceSelectDialog.DownloadedFolderType.FolderA;
						break;
					case DictationFolder.FolderType.FolderB:
						folderType = DeviceSelectDialog.DownloadedFolderType.FolderB;
						break;
					case DictationFolder.FolderType.FolderC:
						folderType = DeviceSelectDialog.DownloadedFolderType.FolderC;
						break;
					case DictationFolder.FolderType.FolderD:
						folderType = DeviceSelectDialog.DownloadedFolderType.FolderD;
						break;
					case DictationFolder.FolderType.FolderE:
						folderType = DeviceSelectDialog.DownloadedFolderType.FolderE;
						break;
					case DictationFolder.FolderType.FolderF:
						folderType = DeviceSelectDialog.DownloadedFolderType.FolderF;
						break;
					case DictationFolder.FolderType.FolderG:
						folderType = DeviceSelectDialog.DownloadedFolderType.FolderG;
						break;
					}
				}

				DeviceSelectResult deviceSelectResult = this.ExecuteSelectDeviceCallback(this.deviceList, folderType);
				isSelect = deviceSelectResult.IsSelected;
				selectedDevice = deviceSelectResult.SelectedDevice;

			} else {
				isSelect = false;
				selectedDevice = null;
			}

			return selectedDevice;
		}

		private List<DownloadFolder> GetAllEnableDownloadFolderList()
		{
			List<DictationFolder.FolderType> folderTypeList = new List<DictationFolder.FolderType>();
			folderTypeList.Add(DictationFolder.FolderType.FolderA);
			folderTypeList.Add(DictationFolder.FolderType.FolderB);
			folderTypeList.Add(DictationFolder.FolderType.FolderC);
			folderTypeList.Add(DictationFolder.FolderType.FolderD);
			folderTypeList.Add(DictationFolder.FolderType.FolderE);
			folderTypeList.Add(DictationFolder.FolderType.FolderF);
			folderTypeList.Add(DictationFolder.FolderType.FolderG);

			List<DownloadFolder> downloadFolderList = this.GetEnableDownloadFolderList(folderTypeList);
			return downloadFolderList;
		}

		/// <summary>
		/// Keeps only the folders whose configured download folder is enabled, in the order
		/// requested; a fresh ConfigXml is read for each folder type.
		/// </summary>
		private List<DownloadFolder> GetEnableDownloadFolderList(List<DictationFolder.FolderType> folderTypeList)
		{
			List<DownloadFolder> downloadFolderList = new List<DownloadFolder>();
			foreach (DictationFolder.FolderType folderType in folderTypeList) {
				ConfigXml configXml = new ConfigXml(true);
				DownloadFolder folder = new DownloadFolder(configXml, folderType);
				if (folder.EnablesFolder) {
					downloadFolderList.Add(folder);
				}
			}
			return downloadFolderList;
		}

		/// <summary>
		/// Runs on a thread-pool task. It takes exclusionSynchronizar with a blocking Enter but
		/// never releases it, because FinalizeDownload releases it afterwards on the same task thread. Every
		/// return path, early or not, must therefore reach FinalizeDownload.
		/// </summary>
		private DownloadResult DownloadInNormalAndAdvanced(List<DictationFolder.FolderType> folderTypeList, bool isAutoDownload, StorageDevice sourceDevice)
		{
			// The catch below turns any exception into FailureOccurred; the calling task's finally
			// still runs FinalizeDownload.
			try {
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

				try {
					// Blocks until a running move or another download releases the lock, so runs
					// are serialized; if Enter throws, the error is only logged and the download
					// continues.
					Monitor.Enter(this.exclusionSynchronizar);
				} catch (Exception ex) {
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				}

				// Raised before device selection, so even a cancelled selection gets the matching
				// end callback from FinalizeDownload.
				this.ExecuteStartDownloadCallback();
				this.isDownloading = true;
				// Clears notices from the previous run before this run adds failures or warnings.
				this.result.Initialize();

				// Automatic downloads pass the newly added device; manual downloads pass null and
				// go through GetSourceDevice.
				if (sourceDevice == null) {
					bool isSelect;
					this.selectedDevice = GetSourceDevice(this.deviceList, folderTypeList, out isSelect);

					// A selection that returns no device gives NotExistDevice; no selection at all
					// (cancelled or nothing connected) gives NotOccurred.
					if (isSelect) {
						if (this.selectedDevice == null) {
							DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, this.selectedDevice = null");
							return DownloadResult.NotExistDevice;
						}
					} else {
						DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, isSelect = false");
						return DownloadResult.NotOccurred;
					}
				} else {
					this.selectedDevice = sourceDevice;
				}

				// Narrows the requested folders to those enabled on the chosen device; for
				// example, requesting A–G on a device that enables only A and C leaves two
				// folders.
				List<DeviceDictationFolder> deviceFolderList = this.selectedDevice.GetEnableFolderList(folderTypeList);
				if (deviceFolderList.Count == 0) {
					DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, deviceFolderList.Count = 0");
					return DownloadResult.NotOccurred;
				}

				// The returned files already carry the decryption password and failure callbacks.
				List<DictationFile> dictationFileList = this.GetDictationFileList(deviceFolderList);
				if (dictationFileList.Count == 0) {
					DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, dictationFileList.Count = 0");
					return DownloadResult.NotOccurred;
				}
				
				ConfigXml configXml = new ConfigXml(true);
				List<DictationFile> selectedDictationFileList = new List<DictationFile>();

				// The selection dialog appears only for automatic downloads with file selection
				// enabled; manual downloads take every file found. A cancelled dialog or an empty
				// selection ends the run as NotOccurred.
				if (isAutoDownload &&  configXml.EnablesFileSelectionInAutoDownload) {
					using (DownloadSelectionDialog selectionDialog = new DownloadSelectionDialog(dictationFileList)) {
						DialogResult rc = selectionDialog.ShowDialog();
						if (rc == DialogResult.OK) {
							selectedDictationFileList = selectionDialog.SelectedDictationFileList;
						} else {
							DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, DownloadSelectionDialog.ShowDialog()=[{0}]", rc.ToString());
							return DownloadResult.NotOccurred;
						}
					}

					if (selectedDictationFileList.Count == 0) {
						DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, selectedDictationFileList.Count = 0");
						return DownloadResult.NotOccurred;
					}

				} else {
					selectedDictationFileList = dictationFileList;
				}
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "selectedDictationFileList.Count=[{0}]", selectedDictationFileList.Count.ToString());

				// Routing targets are limited to local folders matching the device folders in use,
				// and only those enabled in configuration.
				List<DownloadFolder> downloadFolderList = this.GetEnableDownloadFolderList(deviceFolderList);

				List<DictationFile> routSetDictationFileList = new List<DictationFile>();
				foreach (DictationFile dictationFile in selectedDictationFileList) {
					// Files that cannot be routed to any enabled folder are skipped.
					bool isSet = dictationFile.SetRoutingInformation(downloadFolderList, configXml);
					if (isSet) {
						routSetDictationFileList.Add(dictationFile);
					}
				}
				if (routSetDictationFileList.Count == 0) {
					DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, routSetDictationFileList.Count = 0");
					return DownloadResult.NotOccurred;
				}

				List<DictationFile> renamedDictationFileList = new List<DictationFile>();
				// Renaming applies only to files routed to regular folders; offline-bound files
				// keep their names.
				if (configXml.EnablesFileRename) {
					List<ConfigXml.RenameFormatInfo> formatList = configXml.FileRenameRoutingRuleList;
					ConfigXml.RenameSeparator separator = configXml.FileRenameSeparator;
					renamedDictationFileList = this.GetRenamedDictationFileList(routSetDictationFileList, formatList, separator);
				} else {
					renamedDictationFileList = routSetDictationFileList;
				}

				// Animation starts only here, but FinalizeDownload ends it on every path,
				// including early returns that never started it.
				this.StartNotifyIconAnimation();
				DownloadResult rc2 = this.DownloadFiles(renamedDictationFileList, configXml);
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, result=[{0}]", rc2.ToString());
				return rc2;

			} catch (Exception ex) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				return DownloadResult.FailureOccurred;
			}
		}

		/// <summary>
		/// Runs on the download task after every download: it ends the UI state and releases the
		/// lock first, then shows device completion and picks which finish callbacks to raise from
		/// the result bits and the collected notices.
		/// </summary>
		private void FinalizeDownload(DownloadResult result)
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

			this.ExecuteEndDownloadCallback();
			this.isDownloading = false;
			this.EndNotifyIconAnimation();

			try {
				// Exit is called on the same task thread that entered. If Monitor
				// throws because this thread does not own the lock, the catch replaces the lock
				// object so that later callers do not block on it for good.
				Monitor.Exit(this.exclusionSynchronizar);
			} catch (Exception ex) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				this.exclusionSynchronizar = new object();
			}

			// Nothing happened (for example a cancelled selection), so no completion display and
			// no finish message.
			if (result == DownloadResult.NotOccurred) {
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT result=[{0}]", result.ToString());
				return;
			}

			// The device shows completion when at least one file was copied, whether to a regular
			// folder or to the offline folder.
			if ((result & DownloadResult.SuccessOccurred) == DownloadResult.SuccessOccurred ||
				(result & DownloadResult.EvacuateOffline) == DownloadResult.EvacuateOffline) {
				try {
					this.selectedDevice.ShowCompleteDownload();
				} catch (Exception ex) {
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				}
			}

			// オフラインフォルダへの退避が発生せず、ダウンロードが成功し、メッセージの取得もなかった場合
			if ((result & DownloadResult.SuccessOccurred) == DownloadResult.SuccessOccurred &&
				(result & DownloadResult.EvacuateOffline) != DownloadResult.EvacuateOffline &&
				this.result.NoticeList.Count < 1) {
				this.ExecuteInformDownloadFinishedCallback(false);
			} else {
				// For example, 0x03 with no notices raises finished(true) only; 0x04 from a copy
				// failure raises just the message callback, because DownloadFiles added the
				// failure to the notices; 0x01 with a specific-folder warning also goes to the
				// message callback.
				if ((result & DownloadResult.EvacuateOffline) == DownloadResult.EvacuateOffline) {
					this.ExecuteInformDownloadFinishedCallback(true);
				}
				if (this.result.NoticeList.Count > 0) {
					this.ExecuteInformDownloadFinishedCallback(this.result);
				}
			}

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT result=[{0}], this.result.NoticeList.Count=[{1}]", result.ToString(), this.result.NoticeList.Count.ToString());
		}

		/// <summary>
		/// Mirrors the download path for offline files: it blocks on the same lock, raises the
		/// start callback and resets the shared notices. It re-reads and re-routes the offline
		/// files under the lock, because CanMoveFromOfflineToRegularFolder ran without it.
		/// FinalizeMoving releases the lock afterwards.
		/// </summary>
		private DownloadResult MoveFromOfflineToRegularFoler()
		{
			try {
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

				try {
					Monitor.Enter(this.exclusionSynchronizar);
				} catch (Exception ex) {
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				}

				this.ExecuteStartDownloadCallback();
				this.isMovingToRegularFolder = true;
				this.result.Initialize();

				List<DictationFile> dictationFileList = this.GetDictationFileListFromOfflineFolder();
				if (dictationFileList.Count == 0) {
					DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "dictationFileList.Count = 0");
					return DownloadResult.NotOccurred;
				}

				List<DictationFolder.FolderType> folderTypeList = DictationFolder.GetFolderAToGList();
				// Routing considers every enabled folder A–G, since no device is involved.
				List<DownloadFolder> downloadFolderList = this.GetEnableDownloadFolderList(folderTypeList);
				ConfigXml configXml = new ConfigXml(true);

				List<DictationFile> routSetDictationFileList = new List<DictationFile>();
				foreach (DictationFile dictationFile in dictationFileList) {
					bool isSet = dictationFile.SetRoutingInformation(downloadFolderList, configXml);
					if (isSet) {
						routSetDictationFileList.Add(dictationFile);
					}
				}
				if (routSetDictationFileList.Count == 0) {
					DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "routSetDictationFileList.Count = 0");
					return DownloadResult.NotOccurred;
				}

				// 移動先に標準フォルダがなかったら実行しない。
				{
					bool existsRegularFolder = false;
					foreach (DictationFile destinationFile in routSetDictationFileList) {
						// Repeats the regular-destination check under the lock; if every file
						// would still go to an offline folder, nothing is moved.
						if (!(destinationFile.DestinationFolder is OfflineFolder)) {
							existsRegularFolder = true;
							break;
						}
					}
					if (!existsRegularFolder) {
						DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "existsRegularFolder = false");
						return DownloadResult.NotOccurred;
					}
				}

				List<DictationFile> renamedDictationFileList = new List<DictationFile>();
				if (configXml.EnablesFileRename) {
					List<ConfigXml.RenameFormatInfo> formatList = configXml.FileRenameRoutingRuleList;
					ConfigXml.RenameSeparator separator = configXml.FileRenameSeparator;
					renamedDictationFileList = this.GetRenamedDictationFileList(routSetDictationFileList, formatList, separator);
				} else {
					renamedDictationFileList = routSetDictationFileList;
				}

				this.StartNotifyIconAnimation();
				DownloadResult rc = this.MoveFiles(renamedDictationFileList, configXml);
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT result=[{0}]", rc.ToString());
				return rc;

			} catch (Exception ex) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				return DownloadResult.FailureOccurred;
			}
		}

		/// <summary>
		/// Runs after every move attempt: it removes emptied offline subfolders while the lock is
		/// still held, ends the UI state, releases the lock, then reports through the move
		/// callbacks. Unlike FinalizeDownload, it has no device completion step.
		/// </summary>
		private void FinalizeMoving(DownloadResult result)
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

			this.CleanUpOfflineFolder();

			this.ExecuteEndDownloadCallback();
			this.isMovingToRegularFolder = false;
			this.EndNotifyIconAnimation();

			try {
				Monitor.Exit(this.exclusionSynchronizar);
			} catch (Exception ex) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				this.exclusionSynchronizar = new object();
			}

			if (result == DownloadResult.NotOccurred) {
				DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT result=[{0}]", result.ToString());
				return;
			}

			// 標準フォルダへの移動が成功し、オフラインフォルダに残るファイルがなく、メッセージの取得もなかった場合
			if ((result & DownloadResult.SuccessOccurred) == DownloadResult.SuccessOccurred &&
				(result & DownloadResult.EvacuateOffline) != DownloadResult.EvacuateOffline &&
				this.result.NoticeList.Count < 1) {
				// staysOffline false: everything reached its regular folder and there is nothing
				// to report.
				this.ExecuteInformMoveFinishedCallback(false);
			} else {
				if ((result & DownloadResult.EvacuateOffline) == DownloadResult.EvacuateOffline) {
					this.ExecuteInformMoveFinishedCallback(true);
				}
				if (this.result.NoticeList.Count > 0) {
					this.ExecuteInformMoveFinishedCallback(this.result);
				}
			}

			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT result=[{0}], this.result.NoticeList.Count=[{1}]", result.ToString(), this.result.NoticeList.Count.ToString());
		}

		///<summary>
		///オフラインフォルダに残っているディクテーションファイルがない
		///ディクテーションフォルダを削除する。
		///これはオフラインフォルダに移動した後、そのフォルダの配下に移動したファイルがないことを
		///目で見て確認するようにするためのもの。
		///</summary>
		private void CleanUpOfflineFolder()
		{
			// Deletes only subfolders that contain no files or subdirectories. A failure on one
			// subfolder is logged and the loop goes on with the next.
			try {
				ConfigXml configXml = new ConfigXml(true);
				String offlinePath = configXml.OfflineFolderPath;
				List<DictationFolder.FolderType> folderTypeList = DictationFolder.GetFolderAToGList();

				foreach (DictationFolder.FolderType folderType in folderTypeList) {
					try {
						String folderName = DictationFolder.GetFolderName(folderType);
						String currentPath = Path.Combine(offlinePath, folderName);

						DirectoryInfo directoryInfo = new DirectoryInfo(currentPath);
						if (!directoryInfo.Exists) continue;

						FileSystemInfo[] fileSystemInfos = directoryInfo.GetFileSystemInfos();
						if (fileSystemInfos.Length > 0) continue;

						// DirectoryInfo.Delete without the recursive flag removes only an empty
						// directory.
						directoryInfo.Delete();
					} catch (Exception ex) {
						DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
					}
				}
			} catch (Exception ex) {
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
			}
		}

		/// <summary>
		/// オフラインフォルダを参照し、オフラインフォルダに保存されているディクテーションファイル情報リストを作成して返す。
		/// </summary>
		/// <returns>オフラインフォルダに保存されているディクテーションファイルのオブジェクトリスト</returns>
		private List<DictationFile> GetDictationFileListFromOfflineFolder()
		{
			// Collects the files from the A–G subfolders of the configured offline path into one
			// list, in folder order.
			ConfigXml configXml = new ConfigXml(true);
			String offlinePath = configXml.OfflineFolderPath;
			List<DictationFolder.FolderType> folderTypeList = DictationFolder.GetFolderAToGList();

			List<DictationFile> destinationFileList = new List<DictationFile>();
			foreach (DictationFolder.FolderType folderType in folderTypeList) {
				String folderName = DictationFolder.GetFolderName(folderType);
				String folderFullPath = System.IO.Path.Combine(offlinePath, folderName);

				OfflineFolder offlineFolder = new OfflineFolder(folderType, folderFullPath);
				List<DictationFile> dictationFileList2 = offlineFolder.GetDictationFileList();

				destinationFileList.AddRange(dictationFileList2);
			}

			return destinationFileList;
		}

		/// <summary>
		/// Changes the names on the same DictationFile objects in place and returns a new list
		/// holding them in the original order.
		/// </summary>
		private List<DictationFile> GetRenamedDictationFileList(List<DictationFile> dictationList, List<ConfigXml.RenameFormatInfo> formatList, ConfigXml.RenameSeparator separator)
		{
			List<DictationFile> destinationList = new List<DictationFile>();

			foreach (DictationFile dictationFile in dictationList) {
				// オフラインフォルダへの移動の場合はファイル名変更しない
				if (!(dictationFile.DestinationFolder is OfflineFolder)) {
					dictationFile.SetRenamedFileName(formatList, separator);
				}
				destinationList.Add(dictationFile);
			}

			return destinationList;
		}

		/// <summary>
		/// Resets the per-run delete state and writes the source device to the download log. It
		/// then handles one destination group at a time: first a folder header, then per file the
		/// copy, the result bits, any folder warnings and the optional deletion of the original.
		/// </summary>
		private DownloadResult DownloadFiles(List<DictationFile> dictationFileList, ConfigXml configXml)
		{
			this.deletesOriginalFile = true;
			this.confirmsOriginalFileDeleteAtFirst = true;

			// Groups keep the order in which their first file appears, so the log lists folders in
			// routing order.
			List<List<DictationFile>> destinationFolderList = GetDestinationFolderList(dictationFileList);

			DownloadResult result = DownloadResult.NotOccurred;

			DownloadLogWriter.WriteDeviceInfo(this.selectedDevice.ModelName, this.selectedDevice.SerialNumber, this.selectedDevice.FirmwareVersion);

			foreach (List<DictationFile> destinationFileList2 in destinationFolderList) {
				// フォルダ情報出力
				if (destinationFileList2.Count != 0) {
					// Offline groups are logged by folder type and path; regular groups by the
					// alias configured for the folder ID.
					if (destinationFileList2[0].DestinationFolder is OfflineFolder) {
						DownloadLogWriter.WriteFolderInfoForOffline(destinationFileList2[0].DestinationFolder.Type, destinationFileList2[0].DestinationFolderPath, DateTime.Now);
					} else {
						String folderName = configXml.GetAliasFolderPath(destinationFileList2[0].DestinationFolder.FolderID);
						DownloadLogWriter.WriteFolderInfoForDownload(folderName, destinationFileList2[0].DestinationFolderPath, DateTime.Now);
					}
				}

				// ダウンロード実行
				foreach (DictationFile dictationFile in destinationFileList2) {
					try {
						DownloadLogWriter.WriteDownlaodStart(DateTime.Now, dictationFile.FileName);

						// Only Success sets a bit, chosen by destination; a same-dictation result
						// is only logged, and other results set nothing. For example, a
						// regular-folder success, a duplicate and an offline success give 0x03.
						DictationFile.OperationResult copyResult = dictationFile.Copy();
						if (copyResult == DictationFile.OperationResult.Success) {
							if (dictationFile.DestinationFolder is OfflineFolder) {
								result |= DownloadResult.EvacuateOffline;
							} else {
								result |= DownloadResult.SuccessOccurred;
							}
							DownloadLogWriter.WriteOperationSuccess(DateTime.Now, dictationFile.FileName);
							// Records a warning when the file's specific subfolder could not be
							// resolved, passing null when no specific path is known.
							if (dictationFile.CanNotGetSpecificFolder) {
								if (String.IsNullOrEmpty(dictationFile.DestinationSpecificFolderPath)) {
									this.result.AddCanNotGetSpecificFolderWarning(dictationFile.DestinationFolderPath, null);
								} else {
									this.result.AddCanNotGetSpecificFolderWarning(dictationFile.DestinationFolderPath, dictationFile.DestinationSpecificFolderPath);
								}
							}

						} else if (copyResult == DictationFile.OperationResult.NotOccurredBecauseSameDictation) {
							DownloadLogWriter.WriteSameFileExists(DateTime.Now, dictationFile.FileName);
						}

						// The deletion step is reached for every file whose copy did not throw,
						// whatever its copy result, and only if deletion is enabled and the file
						// is not locked (or locked files may be deleted).
						try {
							if (configXml.EnablesOriginalFileDelete && this.CanDeleteOriginalFile(dictationFile, configXml.DeletesLockedOriginalFile)) {
								// The first file that qualifies asks once, if confirmation is
								// configured; without confirmation deletesOriginalFile stays true.
								// For example, if the user answers no on the first of five
								// qualifying files, none are deleted and the question is not
								// repeated.
								if (this.confirmsOriginalFileDeleteAtFirst) {
									this.confirmsOriginalFileDeleteAtFirst = false;
									if (configXml.ConfirmsOriginalFileDelete) {
										this.deletesOriginalFile = this.ExecuteComfirmOriginalFileDeleteCallback();
									}
								}

								if (this.deletesOriginalFile) {
									DownloadLogWriter.WriteStartOriginalFileDeletes(DateTime.Now, dictationFile.FileName);
									this.DeleteOriginalFile(dictationFile);
									DownloadLogWriter.WriteOperationSuccess(DateTime.Now, dictationFile.FileName);
								}
							}

						} catch (Exception ex) {
							// Deletion failures go only to the logs: they add no flag and no
							// notice, so they cannot turn the run into FailureOccurred.
							DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
							String errorMessage = Glossary.GetFormatString(83001, new Object[] { ex.Message });
							DownloadLogWriter.WriteOperationFailed(DateTime.Now, dictationFile.FileName, errorMessage);
						}

					} catch (Exception ex) {
						// A copy exception sets FailureOccurred and adds message 83001 to the
						// shared notices, and processing continues with the next file.
						result |= DownloadResult.FailureOccurred;
						String errorMessage = Glossary.GetFormatString(83001, new Object[] { ex.Message });
						DownloadLogWriter.WriteOperationFailed(DateTime.Now, dictationFile.FileName, errorMessage);
						this.result.Add(DownloadResult.FailureOccurred, errorMessage);
						DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Groups files by regular folder path, treating an offline destination as its
		/// RegularFolder. Files whose destination is still offline stay in place and set
		/// EvacuateOffline. Every other file is copied and then its offline original is deleted
		/// once Copy returns, whatever the copy result.
		/// </summary>
		private DownloadResult MoveFiles(List<DictationFile> dictationFileList, ConfigXml configXml)
		{
			List<List<DictationFile>> destinationFolderList = GetDestinationFolderList(dictationFileList, true);

			DownloadResult result = DownloadResult.NotOccurred;

			DownloadLogWriter.WriteRegularFolderMovingInfo();

			foreach (List<DictationFile> destinationFileList2 in destinationFolderList) {
				// フォルダ情報出力
				if (destinationFileList2.Count != 0) {
					if (destinationFileList2[0].DestinationFolder is OfflineFolder) {
						// An offline group is logged under its regular folder, since that is the
						// folder the move targets.
						OfflineFolder offlineFolder = (OfflineFolder)destinationFileList2[0].DestinationFolder;;
						String folderName = configXml.GetAliasFolderPath(offlineFolder.RegularFolder.FolderID);
						DownloadLogWriter.WriteFolderInfoForMovedRegularFolder(folderName, offlineFolder.RegularFolder.FolderPath, DateTime.Now);
					} else {
						String folderName = configXml.GetAliasFolderPath(destinationFileList2[0].DestinationFolder.FolderID);
						DownloadLogWriter.WriteFolderInfoForMovedRegularFolder(folderName, destinationFileList2[0].DestinationFolder.FolderPath, DateTime.Now);
					}
				}

				// 移動実行
				foreach (DictationFile dictationFile in destinationFileList2) {
					try {
						DownloadLogWriter.WriteMoveStart(DateTime.Now, dictationFile.FileName);

						if (dictationFile.DestinationFolder is OfflineFolder) {
							result |= DownloadResult.EvacuateOffline;
							DownloadLogWriter.WriteStayOfflineFolder(DateTime.Now, dictationFile.FileName);
							continue;
						}
						DictationFile.OperationResult copyResult = dictationFile.Copy();
						// Delete failures here throw into the catch below and count as
						// FailureOccurred, unlike in DownloadFiles.
						this.DeleteOriginalFile(dictationFile);

						if (copyResult == DictationFile.OperationResult.Success) {
							result |= DownloadResult.SuccessOccurred;
							DownloadLogWriter.WriteOperationSuccess(DateTime.Now, dictationFile.FileName);
							if (dictationFile.CanNotGetSpecificFolder) {
								if (String.IsNullOrEmpty(dictationFile.DestinationSpecificFolderPath)) {
									this.result.AddCanNotGetSpecificFolderWarning(dictationFile.DestinationFolderPath, null);
								} else {
									this.result.AddCanNotGetSpecificFolderWarning(dictationFile.DestinationFolderPath, dictationFile.DestinationSpecificFolderPath);
								}
							}
						} else if (copyResult == DictationFile.OperationResult.NotOccurredBecauseSameDictation) {
							DownloadLogWriter.WriteSameFileExists(DateTime.Now, dictationFile.FileName);
						}

					} catch (Exception ex) {
						result |= DownloadResult.FailureOccurred;
						String errorMessage = Glossary.GetFormatString(83001, new Object[] { ex.Message });
						DownloadLogWriter.WriteOperationFailed(DateTime.Now, dictationFile.FileName, errorMessage);
						this.result.Add(DownloadResult.FailureOccurred, errorMessage);
						DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
					}

				}
			}
			return result;
		}

		/// <summary>
		/// Compares each file's destination with the first member of every existing group, ignoring
		/// case, and appends the file to the first match or starts a new group. For example,
		/// destinations "D:\Work", "d:\work" and "D:\Other" produce two groups of two and one
		/// files.
		/// </summary>
		private List<List<DictationFile>> GetDestinationFolderList(List<DictationFile> dictationFileList, bool isMoveToRegularFolder = false)
		{
			List<List<DictationFile>> destinationFolderList = new List<List<DictationFile>>();
			
			foreach (DictationFile dictationFile in dictationFileList) {
				bool existsParentFolder = false;
				foreach (List<DictationFile> destinationFileList in destinationFolderList) {
					int compRet = 0;

					// In move mode, offline destinations compare by their regular folder path, so
					// files staying offline join the group of the folder they belong to.
					if (isMoveToRegularFolder) {
						String basePath;
						if (destinationFileList[0].DestinationFolder is OfflineFolder) {
							OfflineFolder offlineFolder = (OfflineFolder)destinationFileList[0].DestinationFolder;
							basePath = offlineFolder.RegularFolder.FolderPath;
						} else {
							basePath = destinationFileList[0].DestinationFolder.FolderPath;
						}

						String destinationPath;
						if (dictationFile.DestinationFolder is OfflineFolder) {
							OfflineFolder offlineFolder = (OfflineFolder)dictationFile.DestinationFolder;
							destinationPath = offlineFolder.RegularFolder.FolderPath;
						} else {
							destinationPath = dictationFile.DestinationFolder.FolderPath;
						}

						compRet = String.Compare(basePath, destinationPath, true);

					} else {
						compRet = String.Compare(destinationFileList[0].DestinationFolderPath, dictationFile.DestinationFolderPath, true);
					}

					if (compRet == 0) {
						destinationFileList.Add(dictationFile);
						existsParentFolder = true;
						break;
					}
				}

				if (!existsParentFolder) {
					List<DictationFile> destinationFileList = new List<DictationFile>();
					destinationFileList.Add(dictationFile);
					destinationFolderList.Add(destinationFileList);
				}
			}

			return destinationFolderList;
		}

		/// <summary>
		/// Concatenates the files of every device folder, then hands each file the current
		/// decryption callbacks; delegates are immutable, so handlers registered later are not seen
		/// by these files.
		/// </summary>
		private List<DictationFile> GetDictationFileList(List<DeviceDictationFolder> deviceFolderList)
		{
			List<DictationFile> dictationFileList = new List<DictationFile>();
			foreach (DeviceDictationFolder deviceDictationFolder in deviceFolderList) {
				List<DictationFile> dictationFileList2 = deviceDictationFolder.GetDictationFileList();
				dictationFileList.AddRange(dictationFileList2);
			}

			foreach (DictationFile dictationFile in dictationFileList) {
				dictationFile.AddGetDecryptionPasswordCallback(this.getDecryptionPasswordCallback);
				dictationFile.AddInformDecryptionFailedCallback(this.informDecryptionFailedCallback);
			}

			return dictationFileList;
		}

		/// <summary>
		/// Maps device folders to their folder types, then keeps those with an enabled local
		/// download folder.
		/// </summary>
		private List<DownloadFolder> GetEnableDownloadFolderList(List<DeviceDictationFolder> deviceFolderList)
		{
			List<DictationFolder.FolderType> dictationFolderList = new List<DictationFolder.FolderType>();
			foreach (DeviceDictationFolder folder in deviceFolderList) {
				dictationFolderList.Add(folder.Type);
			}

			List<DownloadFolder> downloadFolderList = this.GetEnableDownloadFolderList(dictationFolderList);
			return downloadFolderList;
		}

		/// <summary>
		/// An unlocked file may always be deleted; a locked one only when deletesLoackedFile is
		/// true.
		/// </summary>
		private bool CanDeleteOriginalFile(DictationFile file, bool deletesLoackedFile)
		{
			bool isDelete;

			if (file.IsLocek) {
				if (deletesLoackedFile) {
					isDelete = true;
				} else {
					isDelete = false;
				}

			} else {
				isDelete = true;
			}

			return isDelete;
		}

		/// <summary>
		/// Clears the read-only attribute first because File.Delete fails on read-only files;
		/// setting Normal also drops any other attributes on the file.
		/// </summary>
		private void DeleteOriginalFile(DictationFile deletedFile)
		{
			String targetFile = deletedFile.FilePath;

			FileAttributes fileAttributes = File.GetAttributes(targetFile);
			if ((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
				File.SetAttributes(targetFile, FileAttributes.Normal);
			}
			File.Delete(targetFile);
		}

		/// <summary>
		/// Announces that copying or moving has started; relies on a handler registered through
		/// ActivateEventNotify, since the event is invoked directly.
		/// </summary>
		public void StartNotifyIconAnimation()
		{
			DownloadingEventArgs doingDownloadEventArgs = new DownloadingEventArgs(true);
			this.downloadingNotifyEvent(this, doingDownloadEventArgs);
		}

		/// <summary>
		/// Announces the end of a run; the finalize methods call it on every path, even when the
		/// start was never raised.
		/// </summary>
		public void EndNotifyIconAnimation()
		{
			DownloadingEventArgs doingDownloadEventArgs = new DownloadingEventArgs(false);
			this.downloadingNotifyEvent(this, doingDownloadEventArgs);
		}
	}
}
