/*
 * Imports dictation files from connected storage devices into configured PC folders, and
 * periodically moves files parked in an offline folder into their regular folders.
 * DeviceController connect and disconnect events keep deviceList current, and each new device may
 * start an automatic download, either by copying files directly or, for qualifying devices, by
 * handing them to a WCS server. Each download or move runs on a background task that enters the
 * shared exclusionSynchronizar lock at its start and leaves it in FinalizeDownload or
 * FinalizeMoving. Those finalize methods also fire end callbacks, stop the tray animation and
 * choose notifications from the DownloadResult flags and the shared result object. The UI plugs in
 * through the Add*Callback methods and ActivateEventNotify, which must run before any download
 * starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.DssFormat;
using DSS.WCSCommunicator;
using SOLLATRA.App.FileDownloader;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// デバイスからのディクテーションファイル取り込みを行うクラス
	/// </summary>
	public partial class FileDownloaderMain
	{
		/// <summary>
		/// Bit flags that are combined with | as files are processed, so one run can report several
		/// outcomes; NotOccurred (0) means nothing was attempted or the run ended early. For
		/// example, one file copied to a regular folder and one parked in the offline folder give
		/// SuccessOccurred | EvacuateOffline = 0x3, which FinalizeDownload reports as an offline
		/// evacuation rather than as a plain success.
		/// </summary>
		[Flags()]
		public enum DownloadResult
		{
			NotOccurred = 0x0,
			SuccessOccurred = 0x1,
			EvacuateOffline = 0x2,
			FailureOccurred = 0x4,
			NotExistDevice = 0x8,
			CanNotGetSpecificFolder = 0x10
		}

		/// <summary>
		/// Handler type for downloadingNotifyEvent; StartNotifyIconAnimation passes args built with
		/// true and EndNotifyIconAnimation passes args built with false.
		/// </summary>
		public delegate void DownloadingEventHandler(object sender, DownloadingEventArgs e);

		/// <summary>
		/// Returned by the device-selection callback. IsSelected false makes
		/// DownloadInNormalAndAdvanced end with NotOccurred; IsSelected true with a null
		/// SelectedDevice makes it end with NotExistDevice.
		/// </summary>
		public struct DeviceSelectResult
		{
			public bool IsSelected;
			public StorageDevice SelectedDevice;
		}


		/// <summary>
		/// Connected devices in connection order; AddDevice appends, RemoveDevice drops entries,
		/// and the enable checks and source-device selection read it.
		/// </summary>
		private List<StorageDevice> deviceList = new List<StorageDevice>();
		/// <summary>
		/// Set by each download run (from the caller, the selection callback or the WCS path) and
		/// read later by DownloadFiles for the log header and by FinalizeDownload for
		/// ShowCompleteDownload.
		/// </summary>
		private StorageDevice selectedDevice = null;							// 取り込み元のデバイス
		/// <summary>
		/// Reset to true at the start of DownloadFiles; when ConfirmsOriginalFileDelete is on,
		/// DeleteOriginalFiles replaces it with the confirmation callback's answer before deleting.
		/// </summary>
		private bool deletesOriginalFile = true;								// 元ファイルを削除するか
		private bool confirmsOriginalFileDeleteAtFirst = true;					// 最初に元ファイル削除を確認するか

		/// <summary>
		/// Serializes device downloads, WCS downloads, offline moves and the device add/remove
		/// callback. The task that enters it in DownloadInNormalAndAdvanced, DownloadViaWCS or
		/// MoveFromOfflineToRegularFoler leaves it in FinalizeDownload or FinalizeMoving on the
		/// same thread, because Monitor ownership belongs to a thread.
		/// </summary>
		private System.Object exclusionSynchronizar = new System.Object();		// 排他用オブジェクト

		/// <summary>
		/// True while ExecuteDeviceAddAndRemoveCallback is running its callback; while it is set,
		/// further calls skip the callback. Outside code can set it through IsWorkingExclusion to
		/// the same effect.
		/// </summary>
		private bool isWorkingExclusion = false;
		/// <summary>
		/// Polled by MonitorOfflineFolder and Wait; setting it to true ends the monitor loop within
		/// about 250 ms.
		/// </summary>
		private bool isTerminateProgram = false;

		/// <summary>
		/// True from the start callback of a device or WCS download until FinalizeDownload.
		/// </summary>
		private bool isDownloading = false;
		public bool IsDownloading { get { return this.isDownloading; } }

		/// <summary>
		/// True from the start of MoveFromOfflineToRegularFoler until FinalizeMoving.
		/// </summary>
		private bool isMovingToRegularFolder = false;
		public bool IsMovingToRegularFolder { get { return this.isMovingToRegularFolder; } }

		/// <summary>
		/// Notices for the current run. Initialize clears it at the start of each run, file
		/// failures and folder warnings are added to it, and the finalize methods pass it to the
		/// message callbacks when NoticeList is not empty. Download and move runs share this one
		/// instance and are kept apart by the lock.
		/// </summary>
		private NotificationResult result = new NotificationResult();			// ダウンロード結果／移動結果／エラー結果

		/// <summary>
		/// Exposes the lock object. A finalize method whose Monitor.Exit throws replaces the field,
		/// so a reference fetched earlier may no longer be the one in use.
		/// </summary>
		public object ExclusionSynchronizar
		{
			get
			{
				return this.exclusionSynchronizar;
			}
		}

		public bool IsWorkingExclusion
		{
			get
			{
				return this.isWorkingExclusion;
			}
			set
			{
				this.isWorkingExclusion = value;
			}
		}
		/// <summary>
		/// Write-only switch for isTerminateProgram, used to stop the offline-folder monitor.
		/// </summary>
		public bool IsTerminateProgram
		{
			set
			{
				this.isTerminateProgram = value;
			}
		}


		/// <summary>
		/// Raised directly by StartNotifyIconAnimation and EndNotifyIconAnimation without a null
		/// check, so a handler must already be registered through ActivateEventNotify.
		/// </summary>
		private event DownloadingEventHandler downloadingNotifyEvent;


		#region Callback Methods 
		//デバイスの追加・削除の時に呼び出して欲しい処理
		private Action deviceAddAndRemoveCallback = null;
		//取り込みを開始する時に呼び出して欲しい処理
		private Action startDownloadCallback = null;
		//ダウンロードを終了する時に呼び出して欲しい処理
		private Action endDownloadCallback = null;
		//デバイスを選択する時に呼び出して欲しい処理
		private Func<List<StorageDevice>, DeviceSelectDialog.DownloadedFolderType, DeviceSelectResult> selectDeviceCallback = null;
		//復号化パスワードを入力する時に呼び出して欲しい処理
		private Func<String, String> getDecryptionPasswordCallback = null;
		private Action<String> informDecryptionFailedCallback = null;
		//取り込み終了した通知を出してほしい時に呼び出して欲しい処理
		private Action<bool> informDownloadFinishedCallback = null;
		//移動終了した通知を出してほしい時に呼び出して欲しい処理
		private Action<bool> informMoveFinishedCallback = null;
		//取り込み終了した通知を出してほしい時に呼び出して欲しい処理
		private Action<NotificationResult> informDownloadFinishedMessageCallback = null;
		//移動終了した通知を出してほしい時に呼び出して欲しい処理
		private Action<NotificationResult> informMoveFinishedMessageCallback = null;
		//元ファイル削除する際に呼び出して欲しい処理
		private Func<bool> comfirmOriginalFileDeleteCallback = null;
		//エラーが発生した際に呼び出して欲しい処理
		private Action<ErrorType, Exception> informErrorOccurredCallback = null;
		//元ファイル削除リスト
		private List<DictationFile> deleteDictationFileList = new List<DictationFile>();
		//接続・切断を通知するデバイスコントローラー
		private DeviceController deviceController = null;

		#endregion

		#region Public Methods 
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="deviceController">DeviceController</param>
		public FileDownloaderMain(DeviceController deviceController = null)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

			// DSSヘッダ制御の初期化
			DssHeaderControl.DssHeaderInitialize();

			// A null argument falls back to the DeviceController singleton.
			this.deviceController = deviceController ?? DeviceController.GetInstance();

			// Without a controller the object is still built: only a warning box is shown, and
			// ActivateEventNotify later skips the device-notification registration.
			if (this.deviceController == null)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "DeviceController.GetInstance() = null");

				using (DummyDialog dummy = new DummyDialog())
				{
					String msg = Glossary.GetFormatString(80023, ApplicationInfo.GetApplicationShortName());
					dummy.ShowWarningMessageBox(msg);
				}
			}

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~FileDownloaderMain()
		{
			// DSSヘッダ制御の終了処理
			DssHeaderControl.DssHeaderFinalize();
		}

		/// <summary>
		/// オフラインフォルダの監視を開始
		/// </summary>
		public void StartOfflineFolderMonitor()
		{
			// Runs MonitorOfflineFolder on a thread-pool task and returns at once; the loop lasts
			// until IsTerminateProgram is set to true.
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

			Action monitoring = new Action(MonitorOfflineFolder);
			Task.Factory.StartNew(() =>
			{
				monitoring();
			});

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// オフラインフォルダの監視をするメソッド
		/// </summary>
		private void MonitorOfflineFolder()
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

			// オフラインフォルダの監視時間
			int waitSec = 0;

			// The interval in seconds is read once; if reading the config throws, waitSec stays 0
			// and the monitor ends without running.
			try
			{
				waitSec = ConfigBase.CreateInstance(true).OfflineFolderMonitoringInterval;
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
			}

			// 監視しない場合は監視処理を抜ける
			if (0 >= waitSec)
			{
				// A zero or negative interval turns monitoring off.
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, waitSec=[{0}]", waitSec.ToString());
				return;
			}

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "waitSec=[{0}]", waitSec.ToString());

			// Each pass checks whether any offline file can reach a regular folder, moves the
			// files if so, then waits one interval. FinalizeMoving runs in finally, so the lock
			// taken inside MoveFromOfflineToRegularFoler is released and the end callbacks fire
			// even when the move throws.
			while (!this.isTerminateProgram)
			{
				try
				{
					// オフラインフォルダから一般フォルダに移動できるか
					if (CanMoveFromOfflineToRegularFolder())
					{
						DownloadResult movingResult = DownloadResult.NotOccurred;
						try
						{
							movingResult = MoveFromOfflineToRegularFoler();
						}
						finally
						{
							FinalizeMoving(movingResult);
						}
					}

					// 監視
					Wait(waitSec);
				}
				catch (Exception ex)
				{
					// The exception is logged and the loop starts its next pass without calling
					// Wait.
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
				}
			}

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// 監視インターバルの間待つ
		/// </summary>
		/// <param name="waitSec">監視時間(秒)</param>
		private void Wait(int waitSec)
		{
			// Polls every 250 ms rather than sleeping the whole interval, so termination is
			// noticed quickly. Elapsed time is truncated to whole seconds: with waitSec 30, 29.9 s
			// elapsed gives 29 and the wait goes on, while 30.0 s ends it.
			DateTime watchStart = DateTime.Now;

			while (true)
			{
				// 監視秒数経過
				if (waitSec <= (int)((TimeSpan)(DateTime.Now - watchStart)).TotalSeconds)
				{
					break;
				}

				// プログラム終了
				if (this.isTerminateProgram)
				{
					break;
				}

				Thread.Sleep(250);
			}
		}

		/// <summary>
		/// オフラインフォルダから一般フォルダに移動できるか
		/// </summary>
		/// <returns>true:移動できる false:移動できない</returns>
		private bool CanMoveFromOfflineToRegularFolder()
		{
			// ディクテーションファイルが存在するか
			if (!ExistsDictationFileInOfflineFolder()) return false;

			// オフライン内のファイルを取得
			List<DictationPCFile> dictationFileList = GetDictationFileListFromOfflineFolder();
			// A cheap existence check comes first, then the full listing; if either is empty there
			// is nothing to move.
			if (0 == dictationFileList.Count) return false;

			// ファイルの移動先を指定
			{
				// Routing follows the same steps as MoveFromOfflineToRegularFoler: the A–G folders
				// enabled in the config, then SetRoutingInformation per file, dropping every file
				// it rejects.
				List<DictationFolder.FolderType> folderTypeList = DictationFolder.GetFolderAToGList();
				List<DownloadFolder> downloadFolderList = GetEnableDownloadFolderList(folderTypeList);
				ConfigBase config = ConfigBase.CreateInstance(true);

				List<DictationPCFile> routSetDictationFileList = new List<DictationPCFile>();
				foreach (DictationPCFile dictationFile in dictationFileList)
				{
					if (dictationFile.SetRoutingInformation(downloadFolderList, config))
					{
						// 追加
						routSetDictationFileList.Add(dictationFile);
					}
				}

				if (0 == routSetDictationFileList.Count) return false;

				// 一般フォルダに移動できるファイルが存在するか
				bool existsRegularFolder = false;
				// A file whose routing still points at an OfflineFolder would stay where it is, so
				// a move is worthwhile only when at least one routed file has a regular
				// destination.
				foreach (DictationPCFile dictationFile in routSetDictationFileList)
				{
					if (!(dictationFile.DestinationFolder is OfflineFolder))
					{
						existsRegularFolder = true;
						break;
					}
				}

				if (existsRegularFolder) return true;
			}


			return false;
		}

		/// <summary>
		/// オフラインフォルダにディクテーションファイルがあるかチェック
		/// </summary>
		/// <returns>存在する場合はtrue、無ければfalse</returns>
		private bool ExistsDictationFileInOfflineFolder()
		{
			// Checks folders A to G under the configured offline root, each named by
			// DictationFolder.GetFolderName. Returns true at the first folder that exists and
			// lists a dictation file path; missing folders are skipped.
			string offlinefolderPath = ConfigBase.CreateInstance(true).OfflineFolderPath;
			foreach (DictationFolder.FolderType folderType in DictationFolder.GetFolderAToGList())
			{
				// オフラインフォルダパス生成
				string folderName = DictationFolder.GetFolderName(folderType);
				string offlinfolderPath = Path.Combine(offlinefolderPath, folderName);

				OfflineFolder folder = new OfflineFolder(folderType, offlinfolderPath, null);
				if (Directory.Exists(offlinfolderPath) && (folder.GetDictationFilePathList(offlinfolderPath).Count > 0))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// UIイベント通知を有効にする際に呼ぶメソッド
		/// </summary>
		/// <param name="downloadingEventHandler">アニメーションイベント</param>
		public void ActivateEventNotify(DownloadingEventHandler downloadingEventHandler)
		{
			// Each call adds another subscription to both the UI event and DeviceConnectionNotify
			// and calls StartDeviceNotify again, so a second call delivers every event twice.
			this.downloadingNotifyEvent += new DownloadingEventHandler(downloadingEventHandler);

			// デバイス接続通知の登録
			if (null != this.deviceController)
			{
				this.deviceController.DeviceConnectionNotify += new DeviceController.DelegateDeviceConnectionNotify(ProcessWhenConnectOrDisconnect);
				this.deviceController.StartDeviceNotify();
			}
		}

		/// <summary>
		/// デバイスの追加・削除の時に呼び出して欲しい処理を登録する
		/// </summary>
		public void AddDeviceAddAndRemoveCallback(Action action)
		{
			// Null is ignored; non-null delegates are combined with +=, so every registered action
			// runs, in registration order.
			if (null == action) { return; }

			this.deviceAddAndRemoveCallback += action;
		}

		/// <summary>
		/// ダウンロード開始の時に呼び出して欲しい処理を登録する
		/// </summary>
		public void AddStartDownladCallback(Action action)
		{
			if (null == action) { return; }

			this.startDownloadCallback += action;
		}

		/// <summary>
		/// ダウンロード終了の時に呼び出して欲しい処理を登録する
		/// </summary>
		public void AddEndDownladCallback(Action action)
		{
			if (null == action) { return; }

			this.endDownloadCallback += action;
		}

		/// <summary>
		/// デバイスを選択する時に呼び出して欲しい処理を登録する
		/// </summary>
		public void AddSelectDeviceCallback(Func<List<StorageDevice>, DeviceSelectDialog.DownloadedFolderType, DeviceSelectResult> function)
		{
			if (null == function) { return; }

			// Every combined function runs, but only the return value of the last one registered
			// becomes the DeviceSelectResult used.
			this.selectDeviceCallback += function;
		}

		/// <summary>
		/// 復号化パスワードを入力する時に呼び出して欲しい処理を登録する
		/// </summary>
		public void AddGetDecryptionPasswordCallback(Func<String, String> function)
		{
			if (null == function) { return; }

			// With several functions combined, the password returned by the last one registered is
			// the one used.
			this.getDecryptionPasswordCallback += function;
		}

		/// <summary>
		/// 復号に失敗した通知を出してほしい時に呼び出して欲しい処理を登録する
		/// </summary>
		/// <param name="function"></param>
		public void AddInformDecryptionFailedCallback(Action<String> function)
		{
			if (null == function) { return; }

			this.informDecryptionFailedCallback += function;
		}

		/// <summary>
		/// 終了通知を出して欲しい時に呼び出して欲しい処理を登録する
		/// </summary>
		public void AddInformDownloadFinishedCallback(Action<bool> function)
		{
			if (null == function) { return; }

			// Overload for the plain finished notice, whose argument is true when files were
			// evacuated to the offline folder.
			this.informDownloadFinishedCallback += function;
		}

		/// <summary>
		/// 終了通知を出して欲しい時に呼び出して欲しい処理を登録する
		/// </summary>
		public void AddInformDownloadFinishedCallback(Action<NotificationResult> function)
		{
			if (null == function) { return; }

			// Overload for the message form of the finished notice, which receives the
			// NotificationResult holding the notices.
			this.informDownloadFinishedMessageCallback += function;
		}

		/// <summary>
		/// 移動終了通知を出して欲しい時に呼び出して欲しい処理を登録する
		/// </summary>
		public void AddInformMoveFinishedCallback(Action<bool> function)
		{
			if (null == function) { return; }

			this.informMoveFinishedCallback += function;
		}

		/// <summary>
		/// 移動終了通知を出して欲しい時に呼び出して欲しい処理を登録する
		/// </summary>
		public void AddInformMoveFinishedCallback(Action<NotificationResult> function)
		{
			if (null == function) { return; }

			this.informMoveFinishedMessageCallback += function;
		}

		/// <summary>
		/// 元ファイルを削除する際に呼び出して欲しい処理を登録する
		/// </summary>
		public void AddComfirmOriginalFileDeleteCallback(Func<bool> function)
		{
			if (null == function) { return; }

			// With several functions combined, the answer of the last one registered decides
			// whether originals are deleted.
			this.comfirmOriginalFileDeleteCallback += function;
		}

		/// <summary>
		/// エラーが発生した際に呼び出して欲しい処理を登録する
		/// </summary>
		/// <param name="action">エラーが発生した際の処理</param>
		public void AddInformErrorOccurredCallback(Action<ErrorType, Exception> action)
		{
			if (null == action) { return; }

			this.informErrorOccurredCallback += action;
		}

		#endregion Public Methods 

		#region Private Methods 
		/// <summary>
		/// 登録したデバイスの追加・削除の時に処理を実行する
		/// </summary>
		private void ExecuteDeviceAddAndRemoveCallback()
		{
			bool isEntered = false;
			bool isWorking = false;

			try
			{
				// Blocks while a download, WCS download or move task holds the lock, so a device
				// removal during a download waits until that run has finished before it notifies.
				Monitor.Enter(this.exclusionSynchronizar);
				isEntered = true;

				if (!isEntered) { return; }

				// Skips the callback while the flag is set, either by a nested call on this thread
				// or by outside code through IsWorkingExclusion. isWorking records that this call
				// set the flag, so finally clears only a flag this call set.
				if (this.isWorkingExclusion) { return; }
				DebugLogWritter.Debug(System.Reflection.MethodInfo.GetCurrentMethod(), "Monitor - IN");

				this.isWorkingExclusion = true;
				isWorking = true;

				if (null == this.deviceAddAndRemoveCallback)
				{
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.deviceAddAndRemoveCallback = null");
					return;
				}

				this.deviceAddAndRemoveCallback();
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
			}
			finally
			{
				if (isWorking)
				{
					this.isWorkingExclusion = false;
				}

				// Exit runs only when Enter succeeded, which keeps the two paired.
				if (isEntered)
				{
					Monitor.Exit(this.exclusionSynchronizar);
					DebugLogWritter.Debug(System.Reflection.MethodInfo.GetCurrentMethod(), "Monitor - OUT");
				}
			}
		}

		/// <summary>
		/// 登録した取り込み開始の時に処理を実行する
		/// </summary>
		private void ExecuteStartDownloadCallback()
		{
			// A missing start callback is logged, and the run continues without it.
			if (null == this.startDownloadCallback)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.startDownloadCallback = null");
				return;
			}

			this.startDownloadCallback();
		}

		/// <summary>
		/// 登録した取り込み終了の時に処理を実行する
		/// </summary>
		private void ExecuteEndDownloadCallback()
		{
			if (null == this.endDownloadCallback)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.endDownloadCallback = null");
				return;
			}

			this.endDownloadCallback();
		}

		/// <summary>
		/// 登録したデバイスを選択する時の処理を実行する
		/// </summary>
		private DeviceSelectResult ExecuteSelectDeviceCallback(List<StorageDevice> deviceList, DeviceSelectDialog.DownloadedFolderType folderType)
		{
			// Without a selection callback nothing is chosen, and IsSelected false makes the
			// download end as NotOccurred.
			if (null == this.selectDeviceCallback)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.selectDeviceCallback = null");

				DeviceSelectResult result;
				result.IsSelected = false;
				result.SelectedDevice = null;

				return result;
			}

			DeviceSelectResult deviceSelectResult = this.selectDeviceCallback(deviceList, folderType);
			return deviceSelectResult;
		}

		/// <summary>
		/// 登録した終了通知を出してほしい時に呼び出して欲しい処理を実行する
		/// </summary>
		private void ExecuteInformDownloadFinishedCallback(bool evacuatesOffline = false)
		{
			// Plain finished notice; the flag is true when some files were evacuated to the
			// offline folder.
			if (null == this.informDownloadFinishedCallback)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.informDownloadFinishedCallback = null");
				return;
			}

			this.informDownloadFinishedCallback(evacuatesOffline);
		}

		/// <summary>
		/// 登録した終了通知を出してほしい時に呼び出して欲しい処理を実行する
		/// </summary>
		private void ExecuteInformDownloadFinishedCallback(NotificationResult result)
		{
			if (null == this.informDownloadFinishedMessageCallback)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.informDownloadFinishedMessageCallback = null");
				return;
			}

			this.informDownloadFinishedMessageCallback(result);
		}

		/// <summary>
		/// 登録した終了通知を出してほしい時に呼び出して欲しい処理を実行する
		/// </summary>
		private void ExecuteInformMoveFinishedCallback(bool staysOffline = false)
		{
			if (null == this.informMoveFinishedCallback)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.informMoveFinishedCallback = null");
				return;
			}

			this.informMoveFinishedCallback(staysOffline);
		}

		/// <summary>
		/// 登録した終了通知を出してほしい時に呼び出して欲しい処理を実行する
		/// </summary>
		private void ExecuteInformMoveFinishedCallback(NotificationResult result)
		{
			if (null == this.informMoveFinishedMessageCallback)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.informMoveFinishedMessageCallback = null");
				return;
			}

			this.informMoveFinishedMessageCallback(result);
		}

		/// <summary>
		/// 登録したファイル削除時の確認の時に処理を実行する
		/// </summary>
		private bool ExecuteComfirmOriginalFileDeleteCallback()
		{
			// Without a confirmation callback the answer is false, so with confirmation enabled no
			// original file is deleted.
			if (null == this.comfirmOriginalFileDeleteCallback)
			{
				return false;
			}

			return this.comfirmOriginalFileDeleteCallback();
		}

		/// <summary>
		/// 登録したエラー発生時に呼び出して欲しい処理を実行する
		/// </summary>
		private void ExecuteInformErrorOccurredCallback(ErrorType errorCode, Exception ex)
		{
			// With no error callback registered, errors are not reported anywhere.
			if (null == this.informErrorOccurredCallback)
			{
				return;
			}

			this.informErrorOccurredCallback(errorCode, ex);
		}

		/// <summary>
		/// デバイス追加・削除時の処理
		/// </summary>
		/// <param name="Sender"></param>
		/// <param name="e"></param>
		private void ProcessWhenConnectOrDisconnect(object Sender, DeviceController.DeviceConnectEventArgs e)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN, e.connectEvent=[{0}]", e.connectEvent.ToString());

			// Connection events add the device and may start a download, and an add failure is
			// reported through the error callback as FialedAddDevice. A removal failure is only
			// logged, and other event kinds are ignored.
			if (e.connectEvent == DeviceController.DeviceConnectEvent.EventAddConnection)
			{
				try
				{
					if (null == e.targetDevice)
					{
						DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "DeviceController.DeviceConnectEvent.EventAddConnection e.targetDevice = null");
						return;
					}

					AddDevice(e.targetDevice, e.targetDeviceType);
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "DeviceController.DeviceConnectEvent.EventAddConnection Exception", ex);
					ErrorType errorCode = ErrorType.FialedAddDevice;
					ExecuteInformErrorOccurredCallback(errorCode, ex);
				}
			}
			else if (e.connectEvent == DeviceController.DeviceConnectEvent.EvendDisConnection)
			{
				try
				{
					if (null == e.targetDevice)
					{
						DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "DeviceController.DeviceConnectEvent.EvendDisConnection e.targetDevice = null");
						return;
					}

					RemoveDevice(e.targetDevice);
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "DeviceController.DeviceConnectEvent.EvendDisConnection Exception", ex);
				}
			}

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// 装置情報からデバイスを追加する
		/// </summary>
		/// <param name="addedDevice">追加された装置</param>
		/// <param name="eventtype">イベント種別</param>
		private bool AddDevice(DeviceOperation.Device addedDevice, UInt32 eventtype)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

			// If CreateSrorageDevice returns null, the method returns false, and no device is
			// listed and no callback fires.
			StorageDevice createdDevice = StorageDevice.CreateSrorageDevice(addedDevice);

			if (null == createdDevice)
			{
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, createdDevice = null");
				return false;
			}

			// Keeps DeviceID unique within deviceList. When an entry already has the same ID,
			// isUnique becomes true, a new random Guid is drawn, and the whole list is checked
			// again.
			while (true)
			{
				bool isUnique = false;
				foreach (StorageDevice device in this.deviceList)
				{
					if (createdDevice.DeviceID.Equals(device.DeviceID))
					{
						isUnique = true;
						break;
					}
				}
				if (isUnique)
				{
					createdDevice.DeviceID = Guid.NewGuid();
				}
				else
				{
					break;
				}
			}
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "DeviceID = [{0}]", createdDevice.DeviceID.ToString());

			this.deviceList.Add(createdDevice);

			bool downloadStarted = false;

			ConfigBase config = ConfigBase.CreateInstance(true);
			DeviceOperation.WirelessDownloadSettings wdSettings;
			// The WCS path is taken only when the config routes downloads to WCS and
			// IsTargetDeviceForWCSDownload accepts the device and reads its wireless settings;
			// otherwise the normal automatic download is tried. An unreachable WCS shows an error
			// box and leaves downloadStarted false.
			if (ConfigBase.DS9500DownloadDestination.Dest_DownloadWCS == config.DownloadViaWCS
				&& IsTargetDeviceForWCSDownload(createdDevice, out wdSettings))
			{
				if (IsConnectableWCS(wdSettings))
				{
					downloadStarted = DownloadViaWCSEntry(createdDevice, wdSettings);
				}
				else
				{
					MessageBox.ShowError(Glossary.GetString(84001));
				}
			}
			else
			{
				downloadStarted = DownloadAutomatically(createdDevice);
			}

			if (!downloadStarted)
			{
				// ダウンロードを行うデバイスがなかった場合は、ここでデバイス追加を通知しておく。
				ExecuteDeviceAddAndRemoveCallback();
			}

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
			// True whenever the device was created and listed, whether or not a download started.
			return true;
		}

		/// <summary>
		/// 装置情報からデバイスを削除する
		/// </summary>
		/// <param name="deletedDevice">削除された装置</param>
		private void RemoveDevice(DeviceOperation.Device deletedDevice)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");
			// An empty list, or a device that EqualsDevice matches to no entry, leaves the list
			// unchanged and fires no callback.
			if (0 == this.deviceList.Count)
			{
				DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, this.deviceList.Count = 0");
				return;
			}

			// 削除対象のデバイスを取り出す
			StorageDevice deletedStorageDevice = null;
			foreach (StorageDevice device in this.deviceList)
			{
				if (device.EqualsDevice(deletedDevice))
				{
					deletedStorageDevice = device;
					break;
				}
			}

			if (null != deletedStorageDevice)
			{
				// デバイスの削除
				this.deviceList.Remove(deletedStorageDevice);
				// The add/remove callback fires only after an entry was actually removed.
				ExecuteDeviceAddAndRemoveCallback();
			}

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// 指定したフォルダからダウンロードできるかのチェックを行う
		/// </summary>
		/// <param name="folder">フォルダの種類</param>
		/// <returns>ダウンロードできる時はtrue、できない時はfalse</returns>
		public bool EnablesDownloadFolder(DictationFolder.FolderType folder)
		{
			// Requires at least one connected device, advanced download off, a device that enables
			// this folder, and the folder enabled in the config; each failed check returns false.
			if (0 == this.deviceList.Count)
			{
				return false;
			}
			// 詳細ダウンロード時はfalse
			ConfigBase config = ConfigBase.CreateInstance(true);
			if (config.EnablesAdvancedDownload)
			{
				return false;
			}

			bool hasFolder = false;
			foreach (StorageDevice device in this.deviceList)
			{
				if (device.EnablesFolder(folder))
				{
					hasFolder = true;
					break;
				}
			}

			if (!hasFolder)
			{
				return false;
			}

			DownloadFolder downloadFolder = new DownloadFolder(config, folder);

			if (!downloadFolder.EnablesFolder)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 保存可能なディクテーションファイルが存在するフォルダがあるか
		/// </summary>
		/// <returns>存在する時はtrue、存在しない時はfalse</returns>
		public bool EnablesDownloadAll()
		{
			if (0 == this.deviceList.Count)
			{
				return false;
			}

			// In advanced mode any connected device makes download-all available, whereas
			// EnablesDownloadFolder refuses in that mode.
			ConfigBase config = ConfigBase.CreateInstance(true);
			// 詳細ダウンロード時はtrue
			if (config.EnablesAdvancedDownload)
			{
				return true;
			}
			// Otherwise returns true as soon as a device's enabled folder is also enabled in the
			// config.
			foreach (StorageDevice device in this.deviceList)
			{
				List<DeviceDictationFolder> folderList = device.EnabledFolderList;

				if (0 == folderList.Count)
				{
					continue;
				}

				foreach (DeviceDictationFolder folder in folderList)
				{
					DownloadFolder downloadFolder = new DownloadFolder(config, folder.Type);

					if (downloadFolder.EnablesFolder)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// ダウンロード処理を実施
		/// </summary>
		/// <param name="folder">フォルダタイプ</param>
		public void DownloadFolder(DictationFolder.FolderType folder)
		{
			try
			{
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

				// When the folder cannot be downloaded, the end callback runs without a start
				// callback before it, and no task is queued.
				if (!EnablesDownloadFolder(folder))
				{
					// ダウンロード終了を通知する
					ExecuteEndDownloadCallback();

					this.isDownloading = false;
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.EnablesDownloadFolder([{0}]) is Disable", folder.ToString());
					return;
				}

				List<DictationFolder.FolderType> folderTypeList = new List<DictationFolder.FolderType>(1);
				folderTypeList.Add(folder);

				// Manual download: a null source device makes DownloadInNormalAndAdvanced pick the
				// device or ask for it, and isAutoDownload false skips the file-selection dialog.
				DownloadFolders(folderTypeList, false, null);
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
				ErrorType errorCode = ErrorType.OtherError;
				ExecuteInformErrorOccurredCallback(errorCode, ex);
				return;
			}
		}

		/// <summary>
		/// 保存可能ならば、保存する
		/// </summary>
		/// <param name="isAutoDownload">自動取り込みを実行するか</param>
		/// <param name="sourceDevice">取り込み元のデバイス</param>
		public void DownloadAll(bool isAutoDownload, StorageDevice sourceDevice)
		{
			try
			{
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");
				// Always requests the seven folders A–G; the device and the config narrow this
				// later to the enabled ones.
				List<DictationFolder.FolderType> folderTypeList = new List<DictationFolder.FolderType>();
				folderTypeList.Add(DictationFolder.FolderType.FolderA);
				folderTypeList.Add(DictationFolder.FolderType.FolderB);
				folderTypeList.Add(DictationFolder.FolderType.FolderC);
				folderTypeList.Add(DictationFolder.FolderType.FolderD);
				folderTypeList.Add(DictationFolder.FolderType.FolderE);
				folderTypeList.Add(DictationFolder.FolderType.FolderF);
				folderTypeList.Add(DictationFolder.FolderType.FolderG);

				// With a null sourceDevice the device is chosen inside the background task,
				// possibly through the selection callback.
				DownloadFolders(folderTypeList, isAutoDownload, sourceDevice);
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
				ErrorType errorCode = ErrorType.OtherError;
				ExecuteInformErrorOccurredCallback(errorCode, ex);
				return;
			}
		}

		/// <summary>
		/// 自動でダウンロードを行う
		/// </summary>
		/// <param name="device">選択されたデバイス</param>
		/// <returns>ダウンロードを実行した時はtrue、実行してない時はfalse</returns>
		private bool DownloadAutomatically(StorageDevice device)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

			// Three cases, checked in order. With auto download on the download tray, all folders
			// are pulled; in advanced download mode nothing starts; otherwise only folders with
			// their own auto-download setting are pulled. True means a background download was
			// queued.
			ConfigBase config = ConfigBase.CreateInstance(true);
			DownloadTray downloadTrayFolder = new DownloadTray(config.CreateFolderInfo(DictationFolder.FolderType.DownloadTray));

			if (downloadTrayFolder.EnablesAutoDownload)
			{
				this.DownloadAll(true, device);

				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, downloadTrayFolder.EnablesAutoDownload=[{0}]", downloadTrayFolder.EnablesAutoDownload.ToString());
				return true;
			}
			else if (config.EnablesAdvancedDownload)
			{
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, configXml.EnablesAdvancedDownload=[{0}]", config.EnablesAdvancedDownload.ToString());
				return false;
			}
			else
			{
				// Only folders enabled in the config are considered, then filtered by
				// EnablesAutoDownload; with A and C enabled and only C set to auto, the task
				// receives [FolderC].
				List<DownloadFolder> downloadFolderList = GetAllEnableDownloadFolderList();

				if (0 == downloadFolderList.Count)
				{
					DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, downloadFolderList.Count = 0");
					return false;
				}

				List<DictationFolder.FolderType> folderTypeList = new List<DictationFolder.FolderType>();
				foreach (DownloadFolder folder in downloadFolderList)
				{
					if (folder.EnablesAutoDownload)
					{
						folderTypeList.Add(folder.Type);
					}
				}

				if (0 != folderTypeList.Count)
				{
					this.DownloadFolders(folderTypeList, true, device);

					DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, folderTypeList.Count=[{0}]", folderTypeList.Count.ToString());
					return true;
				}
				else
				{
					DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "folderTypeList.Count = 0");
				}
			}


			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, return false");
			return false;
		}

		private void DownloadFolders(List<DictationFolder.FolderType> folderTypeList, bool isAutoDownload, StorageDevice sourceDevice)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

			// Fire-and-forget: the call returns before anything is copied, and the task result is
			// never observed. DownloadInNormalAndAdvanced catches its own exceptions, so
			// FinalizeDownload always runs after it on the same thread and releases the lock it
			// entered.
			Task.Factory.StartNew(() =>
			{
				DownloadResult result = DownloadInNormalAndAdvanced(folderTypeList, isAutoDownload, sourceDevice);
				FinalizeDownload(result);
				return result;
			});

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// ソースデバイスを取得する
		/// </summary>
		private StorageDevice GetSourceDevice(List<StorageDevice> deviceList, List<DictationFolder.FolderType> folderTypeList, out bool isSelect)
		{
			isSelect = false;
			StorageDevice sourceDevice = null;
			// Called with this.deviceList. A single device is used without asking; with none,
			// isSelect stays false and the run ends as NotOccurred.
			if (1 == deviceList.Count)
			{
				//デバイスが1つ
				isSelect = true;
				sourceDevice = this.deviceList[0];
			}
			else if (1 < deviceList.Count)
			{
				//デバイスが2つ以上
				DeviceSelectDialog.DownloadedFolderType folderType =
					DeviceSelectDialog.DownloadedFolderType.None;

				// With several devices the selection dialog is told which folder is being pulled:
				// All when more than one folder type is requested (DownloadAll's seven, for
				// example), otherwise that single folder. A type outside A–G leaves None.
				if (1 < folderTypeList.Count)
				{
					folderType = DeviceSelectDialog.DownloadedFolderType.All;
				}
				else
				{
					switch (folderTypeList[0])
					{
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
						default:
							break;
					}
				}
				// The callback's IsSelected and device are passed on unchanged.
				DeviceSelectResult result = ExecuteSelectDeviceCallback(this.deviceList, folderType);
				isSelect = result.IsSelected;
				sourceDevice = result.SelectedDevice;
			}
			else
			{
				isSelect = false;
				sourceDevice = null;
			}

			return sourceDevice;
		}

		/// <summary>
		/// 全フォルダの詳細設定を取得する
		/// </summary>
		/// <returns></returns>
		private List<DownloadFolder> GetAllEnableDownloadFolderList()
		{
			// Same fixed A–G list as DownloadAll, filtered down to the folders enabled in the
			// config.
			List<DictationFolder.FolderType> folderTypeList = new List<DictationFolder.FolderType>();
			folderTypeList.Add(DictationFolder.FolderType.FolderA);
			folderTypeList.Add(DictationFolder.FolderType.FolderB);
			folderTypeList.Add(DictationFolder.FolderType.FolderC);
			folderTypeList.Add(DictationFolder.FolderType.FolderD);
			folderTypeList.Add(DictationFolder.FolderType.FolderE);
			folderTypeList.Add(DictationFolder.FolderType.FolderF);
			folderTypeList.Add(DictationFolder.FolderType.FolderG);
			return GetEnableDownloadFolderList(folderTypeList);
		}

		/// <summary>
		/// フォルダの詳細設定を取得する
		/// </summary>
		/// <param name="folderTypeList">対象フォルダのリスト</param>
		private List<DownloadFolder> GetEnableDownloadFolderList(List<DictationFolder.FolderType> folderTypeList)
		{
			// Builds a DownloadFolder for each type from the current config and keeps only the
			// enabled ones in input order; disabled types are dropped without a log entry.
			List<DownloadFolder> downloadFolderList = new List<DownloadFolder>();
			foreach (DictationFolder.FolderType folderType in folderTypeList)
			{
				DownloadFolder df = new DownloadFolder(ConfigBase.CreateInstance(true), folderType);

				// フォルダが有効
				if (df.EnablesFolder)
				{
					//保存対象リストに追加
					downloadFolderList.Add(df);
				}
			}
			return downloadFolderList;
		}

		/// <summary>
		/// ダウンロードを実行する(通常／詳細：ディレクトリアクセス)
		/// </summary>
		/// <param name="folderTypeList">フォルダタイプリスト</param>
		/// <param name="isAutoDownload">自動取り込みを実行するか</param>
		/// <param name="sourceDevice">取り込み元デバイス</param>
		/// <returns>取り込み結果</returns>
		private DownloadResult DownloadInNormalAndAdvanced(List<DictationFolder.FolderType> folderTypeList, bool isAutoDownload, StorageDevice sourceDevice)
		{
			try
			{
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

				#region 取り込み元のデバイスを取得
				// The lock is entered here and left in FinalizeDownload, so every return below,
				// including the early NotOccurred ones, still reaches the release. A failed Enter
				// is only logged, and the run continues.
				try
				{
					Monitor.Enter(this.exclusionSynchronizar);
					DebugLogWritter.Debug(System.Reflection.MethodInfo.GetCurrentMethod(), "Monitor - IN");
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
				}

				//ダウンロードを開始する時の処理を実行する
				ExecuteStartDownloadCallback();

				// The start callback and isDownloading are set before any early return, so the end
				// callback in FinalizeDownload always follows a start.
				this.isDownloading = true;

				result.Initialize(); // 取り込み前に取り込み結果を初期化

				// A device supplied by the caller (automatic download) is used as it is; otherwise
				// one is picked. isSelect false means no device or a cancelled choice and gives
				// NotOccurred; a selection that yields no device gives NotExistDevice.
				if (sourceDevice == null)
				{
					bool isSelect;
					this.selectedDevice = GetSourceDevice(this.deviceList, folderTypeList, out isSelect);

					if (isSelect)
					{
						if (null == this.selectedDevice)
						{
							DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, this.selectedDevice = null");
							return DownloadResult.NotExistDevice;
						}
					}
					else
					{
						DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, isSelect = false");
						return DownloadResult.NotOccurred;
					}
				}
				else
				{
					this.selectedDevice = sourceDevice;
				}

				// 通知領域アイコンのアニメーション開始
				StartNotifyIconAnimation();
				// 選択したデバイスのフォルダリストを取得する
				List<DeviceDictationFolder> deviceFolderList = this.selectedDevice.GetEnableFolderList(folderTypeList);
				// If the device enables none of the requested folders, or those folders hold no
				// files, the run ends as NotOccurred.
				if (0 == deviceFolderList.Count)
				{
					DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, deviceFolderList.Count = 0");
					return DownloadResult.NotOccurred;
				}

				// ディクテーションファイルのリストを取得する
				List<DictationDeviceFile> dictationFileList = GetDictationFileList(deviceFolderList);
				if (0 == dictationFileList.Count)
				{
					DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, dictationFileList.Count = 0");
					return DownloadResult.NotOccurred;
				}

				// 取り込み対象フォルダ詳細リストを取得
				ConfigBase config = ConfigBase.CreateInstance(true);

				List<DictationDeviceFile> selectedDictationFileList = new List<DictationDeviceFile>();
				// The selection dialog appears only for automatic downloads with file selection
				// enabled, and cancelling or choosing nothing ends the run as NotOccurred. Manual
				// downloads take every listed file.
				if (isAutoDownload && config.EnablesFileSelectionInAutoDownload)
				{
					using (DownloadSelectionDialog dlgChoise = new DownloadSelectionDialog(dictationFileList))
					{
						DialogResult ret = dlgChoise.ShowDialog();
						if (ret == DialogResult.OK)
						{
							selectedDictationFileList = dlgChoise.SelectedDictationFileList;
						}
						else
						{
							DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, DownloadSelectionDialog.ShowDialog()=[{0}]", ret.ToString());
							return DownloadResult.NotOccurred;
						}
					}
					if (0 == selectedDictationFileList.Count)
					{
						DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, selectedDictationFileList.Count = 0");
						return DownloadResult.NotOccurred;
					}
				}
				else
				{
					selectedDictationFileList = dictationFileList;
				}
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "selectedDictationFileList.Count=[{0}]", selectedDictationFileList.Count.ToString());

				// 取り込みフォルダ情報を取得
				List<DownloadFolder> downloadFolderList = GetEnableDownloadFolderList(deviceFolderList);

				// ディクテーションファイルの保存先を指定
				List<DictationFile> routSetDictationFileList = new List<DictationFile>();
				// Routing targets come from the config settings of the device folders being
				// pulled. Files that SetRoutingInformation rejects are dropped, and if none remain
				// nothing is copied.
				foreach (DictationDeviceFile dictationFile in selectedDictationFileList)
				{
					if (dictationFile.SetRoutingInformation(downloadFolderList, config))
					{
						// 追加
						routSetDictationFileList.Add(dictationFile);
					}
				}
				if (0 == routSetDictationFileList.Count)
				{
					DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, routSetDictationFileList.Count = 0");
					return DownloadResult.NotOccurred;
				}

				List<DictationFile> renamedDictationFileList = new List<DictationFile>();
				// Renaming follows the config's routing rules and separator; files bound for the
				// offline folder keep their names (see GetRenamedDictationFileList).
				if (config.EnablesFileRename)
				{
					// リネームフォーマットの生成
					List<ConfigBase.RenameFormatInfo> formatList = config.FileRenameRoutingRuleList;
					ConfigBase.RenameSeparator separator = config.FileRenameSeparator;

					// ファイルにリネームを適用
					renamedDictationFileList = GetRenamedDictationFileList(routSetDictationFileList, formatList, separator);
				}
				else
				{
					renamedDictationFileList = routSetDictationFileList;
				}

				// ダウンロード結果の保存／通知
				DownloadResult downloadResult = DownloadFiles(renamedDictationFileList, config);
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, result=[{0}]", downloadResult.ToString());
				return downloadResult;
				#endregion
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
				return DownloadResult.FailureOccurred;
			}
		}

		/// <summary>
		/// ダウンロードにおいて後始末を行う
		/// </summary>
		/// <param name="result">取り込み結果</param>
		private void FinalizeDownload(DownloadResult result)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

			try
			{
				// Releases the lock entered by DownloadInNormalAndAdvanced or DownloadViaWCS on
				// this same task thread. If Exit throws, for instance because the Enter had
				// failed, the error is logged and a fresh lock object replaces the field.
				Monitor.Exit(this.exclusionSynchronizar);
				DebugLogWritter.Debug(System.Reflection.MethodInfo.GetCurrentMethod(), "Monitor - OUT");
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
				this.exclusionSynchronizar = new System.Object();
			}
			// The end callback, the isDownloading reset and the animation stop happen for every
			// result, including NotOccurred and runs that returned before
			// StartNotifyIconAnimation.
			ExecuteEndDownloadCallback();
			this.isDownloading = false;

			// 通知領域アイコンの通常表示
			EndNotifyIconAnimation();

			// ダウンロード結果により各処理に分岐
			if (result == DownloadResult.NotOccurred)
			{
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT result=[{0}]", result.ToString());
				return;
			}

			#region デバイスメモリ空き容量判定／WS表示
			// The device gets ShowCompleteDownload only when something was written, to a regular
			// folder or to the offline folder; pure failures, NotExistDevice and NotOccurred skip
			// it.
			try
			{
				// 取り込みしていたら、デバイスメモリ空き容量の判定処理
				if ((result & DownloadResult.SuccessOccurred) == DownloadResult.SuccessOccurred ||
					(result & DownloadResult.EvacuateOffline) == DownloadResult.EvacuateOffline)
				{
					this.selectedDevice.ShowCompleteDownload();
				}
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
			}
			#endregion

			#region 通知
			// How the notification is chosen, traced by result: 0x1 with no notices gives the
			// plain finished notice. 0x3 gives the evacuation notice (true), plus the message
			// notice if notices exist. 0x4 with notices gives only the message notice. 0x8, right
			// after a fresh Initialize, gives nothing.
			if ((result & DownloadResult.SuccessOccurred) == DownloadResult.SuccessOccurred
				 && (result & DownloadResult.EvacuateOffline) != DownloadResult.EvacuateOffline
				 && (1 > this.result.NoticeList.Count))
			{
				ExecuteInformDownloadFinishedCallback();
			}
			else
			{
				if ((result & DownloadResult.EvacuateOffline) == DownloadResult.EvacuateOffline)
				{
					ExecuteInformDownloadFinishedCallback(true);//オフライン退避
				}

				if (0 < this.result.NoticeList.Count)
				{
					ExecuteInformDownloadFinishedCallback(this.result);//取り込み結果通知
				}
			}
			#endregion

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT result=[{0}], this.result.NoticeList.Count=[{1}]", result.ToString(), this.result.NoticeList.Count.ToString());
		}

		/// <summary>
		/// オフラインフォルダから一般フォルダに移動する
		/// </summary>
		/// <returns>移動結果</returns>
		private DownloadResult MoveFromOfflineToRegularFoler()
		{
			try
			{
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

				// Follows the download flow: the lock is entered here and released in
				// FinalizeMoving, the start callback fires before any early return, and
				// isMovingToRegularFolder is set for callers that poll IsMovingToRegularFolder.
				try
				{
					Monitor.Enter(this.exclusionSynchronizar);
					DebugLogWritter.Debug(System.Reflection.MethodInfo.GetCurrentMethod(), "Monitor - IN");
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
				}

				//ダウンロードを開始する時の処理を実行する
				ExecuteStartDownloadCallback();
				this.isMovingToRegularFolder = true;

				result.Initialize(); // 取り込み前に取り込み結果を初期化

				// オフライン内のファイルを取得
				List<DictationPCFile> dictationFileList = GetDictationFileListFromOfflineFolder();
				// The listing, routing and regular-destination checks repeat those of
				// CanMoveFromOfflineToRegularFolder, now under the lock; if any of them comes up
				// empty, the run returns NotOccurred.
				if (0 == dictationFileList.Count)
				{
					DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "dictationFileList.Count = 0");
					return DownloadResult.NotOccurred;
				}

				// 一般フォルダ移動処理
				#region ファイルを一般フォルダに移動する
				{
					// ファイルの移動先を指定
					List<DictationFolder.FolderType> folderTypeList = DictationFolder.GetFolderAToGList();
					List<DownloadFolder> downloadFolderList = GetEnableDownloadFolderList(folderTypeList);
					ConfigBase config = ConfigBase.CreateInstance(true);

					List<DictationFile> routSetDictationFileList = new List<DictationFile>();
					foreach (DictationFile dictationFile in dictationFileList)
					{
						if (dictationFile.SetRoutingInformation(downloadFolderList, config))
						{
							// 追加
							routSetDictationFileList.Add(dictationFile);
						}
					}

					if (0 == routSetDictationFileList.Count)
					{
						DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "routSetDictationFileList.Count = 0");
						return DownloadResult.NotOccurred;
					}

					// 一般フォルダに移動できるファイルが存在するか
					bool existsRegularFolder = false;
					foreach (DictationFile dictationFile in routSetDictationFileList)
					{
						if (!(dictationFile.DestinationFolder is OfflineFolder))
						{
							existsRegularFolder = true;
							break;
						}
					}

					if (!existsRegularFolder)
					{
						DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "existsRegularFolder = false");
						return DownloadResult.NotOccurred;
					}

					// ファイルリネーム
					List<DictationFile> renamedDictationFileList = new List<DictationFile>();
					if (config.EnablesFileRename)
					{
						// リネームフォーマットの生成
						List<ConfigBase.RenameFormatInfo> formatList = config.FileRenameRoutingRuleList;
						ConfigBase.RenameSeparator separator = config.FileRenameSeparator;

						// ファイルにリネームを適用
						renamedDictationFileList = GetRenamedDictationFileList(routSetDictationFileList, formatList, separator);
					}
					else
					{
						renamedDictationFileList = routSetDictationFileList;
					}

					// 通知領域アイコンのアニメーション開始
					StartNotifyIconAnimation();

					// ダウンロード結果の保存／通知
					DownloadResult downloadResult = MoveFiles(renamedDictationFileList, config);
					DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT result=[{0}]", downloadResult.ToString());
					return downloadResult;
				}
				#endregion
			}
			catch (Exception ex)
			{
				// Exceptions become FailureOccurred; FinalizeMoving still runs through the
				// caller's finally.
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
				return DownloadResult.FailureOccurred;
			}
		}

		/// <summary>
		/// 移動において後始末を行う
		/// </summary>
		/// <param name="result">処理結果</param>
		private void FinalizeMoving(DownloadResult result)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

			try
			{
				// Releases the lock in the same way as FinalizeDownload; empty A–G offline
				// subfolders are then removed before the end callback fires.
				Monitor.Exit(this.exclusionSynchronizar);
				DebugLogWritter.Debug(System.Reflection.MethodInfo.GetCurrentMethod(), "Monitor - OUT");
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
				this.exclusionSynchronizar = new System.Object();
			}
			CleanUpOfflineFolder();
			ExecuteEndDownloadCallback();
			this.isMovingToRegularFolder = false;

			// 通知領域アイコンの通常表示
			EndNotifyIconAnimation();

			// 処理結果により各処理に分岐
			if (result == DownloadResult.NotOccurred)
			{
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT result=[{0}]", result.ToString());
				return;
			}

			#region 通知
			// オフラインフォルダに残してオフラインフォルダ設定が有効の場合は成功と見なさない
			if ((result & DownloadResult.SuccessOccurred) == DownloadResult.SuccessOccurred
				 && (result & DownloadResult.EvacuateOffline) != DownloadResult.EvacuateOffline
				 && (1 > this.result.NoticeList.Count))
			{
				ExecuteInformMoveFinishedCallback();
			}
			else
			{
				// Here evacuation means some files were left in the offline folder because their
				// routing still pointed there. The move callback receives true, followed by the
				// message form when notices exist.
				if ((result & DownloadResult.EvacuateOffline) == DownloadResult.EvacuateOffline)
				{
					ExecuteInformMoveFinishedCallback(true);//オフライン退避
				}

				if (0 < this.result.NoticeList.Count)
				{
					ExecuteInformMoveFinishedCallback(this.result);//移動結果通知
				}
			}
			#endregion

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT result=[{0}], this.result.NoticeList.Count=[{1}]", result.ToString(), this.result.NoticeList.Count.ToString());
		}

		/// <summary>
		/// オフラインフォルダに空フォルダが存在していたら削除する。
		/// </summary>
		private void CleanUpOfflineFolder()
		{
			// Only subfolders A–G that exist and contain no files or directories are deleted, and
			// the offline root itself is left in place. An error on one folder is logged, and the
			// remaining folders are still tried.
			try
			{
				String basePath = ConfigBase.CreateInstance(true).OfflineFolderPath;
				List<DictationFolder.FolderType> folderTypeList = DictationFolder.GetFolderAToGList();
				foreach (DictationFolder.FolderType folderType in folderTypeList)
				{
					try
					{
						String folderName = DictationFolder.GetFolderName(folderType);
						DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(basePath, folderName));
						if (!dirInfo.Exists)
						{
							continue;
						}
						if (0 != dirInfo.GetFileSystemInfos().Length)
						{
							continue;
						}
						dirInfo.Delete();
					}
					catch (Exception folderEx)
					{
						DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", folderEx);
					}
				}
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
			}
		}

		/// <summary>
		/// オフラインフォルダからディクテーションファイルリストを取得する
		/// </summary>
		/// <returns>オフラインフォルダに含まれるディクテーションファイルリスト</returns>
		private List<DictationPCFile> GetDictationFileListFromOfflineFolder()
		{
			// Concatenates the files of offline subfolders A–G in that order;
			// OfflineFolder.GetDictationFileList decides which files count.
			string offlinefolderPath = ConfigBase.CreateInstance(true).OfflineFolderPath;
			List<DictationFolder.FolderType> folderTypeList = DictationFolder.GetFolderAToGList();
			List<DictationPCFile> fileList = new List<DictationPCFile>();
			foreach (DictationFolder.FolderType folderType in folderTypeList)
			{
				// オフラインフォルダパス生成
				string folderName = DictationFolder.GetFolderName(folderType);
				string offlinfolderPath = Path.Combine(offlinefolderPath, folderName);

				OfflineFolder folder = new OfflineFolder(folderType, offlinfolderPath, null);
				List<DictationPCFile> folderFiles = folder.GetDictationFileList();
				fileList.AddRange(folderFiles);
			}
			return fileList;
		}

		/// <summary>
		/// ディクテーションファイルにリネームを適用する
		/// </summary>
		/// <param name="dictationList">ディクテーションファイルリスト</param>
		/// <param name="formatList">フォーマットリスト</param>
		/// <param name="separator">セパレータ</param>
		/// <returns>リネーム後ディクテーションファイルリスト</returns>
		private List<DictationFile> GetRenamedDictationFileList(List<DictationFile> dictationList, List<ConfigBase.RenameFormatInfo> formatList, ConfigBase.RenameSeparator separator)
		{
			// Renames the same objects in place and returns them in input order; a file whose
			// destination is the offline folder keeps its current name.
			List<DictationFile> files = new List<DictationFile>();
			// フォルダ種類ごとにリネーム適用
			foreach (DictationFile dictationFile in dictationList)
			{
				if (!(dictationFile.DestinationFolder is OfflineFolder))
				{
					// オフラインフォルダである場合はリネームを適用しない
					dictationFile.SetRenamedFileName(formatList, separator);
				}
				files.Add(dictationFile);
			}
			return files;
		}

		/// <summary>
		/// ファイルを保存する
		/// </summary>
		/// <param name="dictationFileList">一般フォルダから取り込むためのディクテーションファイルリスト</param>
		/// <param name="config">設定情報</param>
		/// <returns>取り込み結果</returns>
		private DownloadResult DownloadFiles(List<DictationFile> dictationFileList, ConfigBase config)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");
			// Per-run state: deletion stays allowed until the confirmation step says otherwise,
			// and the deletion queue starts empty.
			this.deletesOriginalFile = true;
			this.deleteDictationFileList.Clear();

			// Files are processed per destination folder, so each group gets one folder header in
			// the download log before its files.
			List<List<DictationFile>> destinationFolderList = GetDestinationFolderList(dictationFileList);

			DownloadResult result = DownloadResult.NotOccurred;

			// ダウンロードログ書き込み
			DownloadLogWriter.WriteDeviceInfo(this.selectedDevice.ModelName, this.selectedDevice.SerialNumber, this.selectedDevice.FirmwareVersion);
			foreach (List<DictationFile> fileList in destinationFolderList)
			{
				if (0 < fileList.Count)
				{
					// An offline group logs the offline folder type and path, while a regular
					// group logs the folder's alias path from the config.
					if (fileList[0].DestinationFolder is OfflineFolder)
					{
						DownloadLogWriter.WriteFolderInfoForOffline(fileList[0].DestinationFolder.Type,
												fileList[0].DestinationFolderPath,
												DateTime.Now);
					}
					else
					{
						DownloadLogWriter.WriteFolderInfoForDownload(config.GetAliasFolderPath(fileList[0].DestinationFolder.FolderID),
												fileList[0].DestinationFolderPath,
												DateTime.Now);
					}
				}

				foreach (DictationFile dictationFile in fileList)
				{
					try
					{
						bool isDeleteTarget = true;

						// ダウンロード開始ログ
						DateTime downloadStartDatetime = DateTime.Now;
						DownloadLogWriter.WriteDownlaodStart(downloadStartDatetime, dictationFile.FileName);

						// ダウンロード日時の保存
						dictationFile.DownloadDateTime = downloadStartDatetime;

						//ディクテーションファイルをコピーする
						DictationFile.OperationResult copyResult = dictationFile.Copy();



						// A successful copy sets EvacuateOffline when it went to the offline
						// folder and SuccessOccurred otherwise, so a batch split between the two
						// yields 0x3.
						if (DictationFile.OperationResult.Success == copyResult)
						{
							if (dictationFile.DestinationFolder is OfflineFolder)
							{
								result = result | DownloadResult.EvacuateOffline;
							}
							else
							{
								result = result | DownloadResult.SuccessOccurred;
							}

							//コピー成功
							DownloadLogWriter.WriteOperationSuccess(DateTime.Now, dictationFile.FileName);

							//後変換用ファイル名での取得に失敗したことを通知
							if (dictationFile.CanNotGetSpecificFolder)
							{
								// The copy can succeed while the specific subfolder could not be
								// resolved; a warning is then added to the shared notices, with
								// null when no specific path was recorded.
								if (string.IsNullOrEmpty(dictationFile.DestinationSpecificFolderPath))
								{
									this.result.AddCanNotGetSpecificFolderWarning(dictationFile.DestinationFolderPath, null);
								}
								else
								{
									this.result.AddCanNotGetSpecificFolderWarning(dictationFile.DestinationFolderPath, dictationFile.DestinationSpecificFolderPath);
								}
							}
						}
						else if (DictationFile.OperationResult.NotOccurredBecauseSameDictation == copyResult)
						{
							// ダウンロード先に同名ファイルが存在
							DownloadLogWriter.WriteSameFileExists(DateTime.Now, dictationFile.FileName);

							// Only a same-name result on a DS9500 file keeps its source out of the
							// deletion queue; every other result that did not throw is offered to
							// MakeDeleteOriginalFileList.
							if (dictationFile.IsDS9500())
							{
								// 同名ファイルが削除されないようにする。
								isDeleteTarget = false;
							}
						}

						// 元のファイルを削除する
						if (isDeleteTarget)
						{
							MakeDeleteOriginalFileList(dictationFile, config);
						}
					}
					catch (Exception ex)
					{
						// A failure on one file sets FailureOccurred, adds a notice and moves on
						// to the next file; the failed file is not queued for deletion.
						result = result | DownloadResult.FailureOccurred;
						string message = Glossary.GetFormatString(83001, ex.Message);
						DownloadLogWriter.WriteOperationFailed(DateTime.Now, dictationFile.FileName, message);
						this.result.Add(DownloadResult.FailureOccurred, message);
						DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
						continue;
					}
				}
			}

			// 保存処理
			#region 保存処理
			{
				#region 元のファイルをリストから削除する
				// Deletion runs once, after every copy, so confirmation is asked at most once per
				// run.
				DeleteOriginalFiles(config);
				#endregion

			}
			#endregion

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
			return result;
		}

		/// <summary>
		/// ファイルを移動する
		/// </summary>
		/// <param name="dictationFileList">オフラインフォルダから一般フォルダに移動するためのディクテーションファイルリスト</param>
		/// <param name="config">設定情報</param>
		/// <returns>移動結果</returns>
		private DownloadResult MoveFiles(List<DictationFile> dictationFileList, ConfigBase config)
		{
			// Groups files by regular folder path, so files staying offline are logged under the
			// regular folder they are routed to.
			List<List<DictationFile>> destinationFolderList = GetDestinationFolderList(dictationFileList, true);
			DownloadResult result = DownloadResult.NotOccurred;

			// ダウンロードログ書き込み
			DownloadLogWriter.WriteRegularFolderMovingInfo();
			foreach (List<DictationFile> fileList in destinationFolderList)
			{
				if (0 < fileList.Count)
				{
					if (fileList[0].DestinationFolder is OfflineFolder)
					{
						OfflineFolder of = (OfflineFolder)fileList[0].DestinationFolder;

						DownloadLogWriter.WriteFolderInfoForMovedRegularFolder(config.GetAliasFolderPath(of.RegularFolder.FolderID),
												of.RegularFolder.FolderPath,
												DateTime.Now);
					}
					else
					{
						DownloadLogWriter.WriteFolderInfoForMovedRegularFolder(config.GetAliasFolderPath(fileList[0].DestinationFolder.FolderID),
												fileList[0].DestinationFolder.FolderPath,
												DateTime.Now);
					}
				}

				// The list holds DictationPCFile objects from the offline folder, so the foreach
				// cast succeeds.
				foreach (DictationPCFile dictationFile in fileList)
				{
					try
					{
						// 移動開始ログ
						DateTime startDateTime = DateTime.Now;
						DownloadLogWriter.WriteMoveStart(startDateTime, dictationFile.FileName);

						// オフラインフォルダに残すファイルの場合は移動しない
						if (dictationFile.DestinationFolder is OfflineFolder)
						{
							// A file still routed to the offline folder stays where it is and only
							// sets EvacuateOffline.
							result = result | DownloadResult.EvacuateOffline;
							DownloadLogWriter.WriteStayOfflineFolder(DateTime.Now, dictationFile.FileName);
							continue;
						}
						// ダウンロード日時の保存
						dictationFile.DownloadDateTime = startDateTime;

						//ディクテーションファイルをコピーする
						DictationFile.OperationResult copyResult = dictationFile.Copy();

						//ディクテーションファイルを削除する
						DeleteOriginalFile(dictationFile);

						// By this point DeleteOriginalFile has already removed the offline
						// original, whatever Copy returned, including a same-name skip; an
						// exception from Copy is the case that leaves the original in place.
						if (DictationFile.OperationResult.Success == copyResult)
						{
							result = result | DownloadResult.SuccessOccurred;

							// 移動成功
							DownloadLogWriter.WriteOperationSuccess(DateTime.Now, dictationFile.FileName);

							//後変換用ファイル名での取得に失敗したことを通知
							if (dictationFile.CanNotGetSpecificFolder)
							{
								if (string.IsNullOrEmpty(dictationFile.DestinationSpecificFolderPath))
								{
									this.result.AddCanNotGetSpecificFolderWarning(dictationFile.DestinationFolderPath, null);
								}
								else
								{
									this.result.AddCanNotGetSpecificFolderWarning(dictationFile.DestinationFolderPath, dictationFile.DestinationSpecificFolderPath);
								}
							}
						}
						else if (DictationFile.OperationResult.NotOccurredBecauseSameDictation == copyResult)
						{
							// 一般フォルダに同名ファイルが存在
							DownloadLogWriter.WriteSameFileExists(DateTime.Now, dictationFile.FileName);
						}
					}
					catch (Exception ex)
					{
						result = result | DownloadResult.FailureOccurred;
						string message = Glossary.GetFormatString(83001, ex.Message);
						DownloadLogWriter.WriteOperationFailed(DateTime.Now, dictationFile.FileName, message);
						this.result.Add(DownloadResult.FailureOccurred, message);
						DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
						continue;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// 保存・移動処理を行うディクテーションファイルリストを動作タイプ(保存先ごと)に分ける
		/// </summary>
		/// <param name="dictationFileList">保存・移動処理を行うディクテーションファイルリスト</param>
		/// <param name="isMoveToRegularFolder">true:一般フォルダ移動 false:ダウンロード</param>
		/// <returns>タイプごとに分けた動作リスト</returns>
		private List<List<DictationFile>> GetDestinationFolderList(List<DictationFile> dictationFileList, bool isMoveToRegularFolder = false)
		{
			// Groups files by destination path, ignoring case, in the order each path first
			// appears; each file is compared with the first file of every existing group. Example:
			// destinations C:\A, c:\a and C:\B give [[f1, f2], [f3]]. In move mode an offline
			// destination is keyed by its RegularFolder path instead.
			List<List<DictationFile>> destinationFolderList = new List<List<DictationFile>>();

			foreach (DictationFile file in dictationFileList)
			{
				bool hasContained = false;
				foreach (List<DictationFile> dictationList in destinationFolderList)
				{
					int ret = 0;
					if (isMoveToRegularFolder)
					{
						// オフラインフォルダからの移動は一般フォルダ情報で判定
						string category = "";
						if (dictationList[0].DestinationFolder is OfflineFolder) category = ((OfflineFolder)dictationList[0].DestinationFolder).RegularFolder.FolderPath;
						else category = dictationList[0].DestinationFolder.FolderPath;

						string category2 = "";
						if (file.DestinationFolder is OfflineFolder) category2 = ((OfflineFolder)file.DestinationFolder).RegularFolder.FolderPath;
						else category2 = file.DestinationFolder.FolderPath;

						ret = String.Compare(category, category2, true);
					}
					else
					{
						ret = String.Compare(dictationList[0].DestinationFolderPath, file.DestinationFolderPath, true);
					}
					if (0 == ret)
					{
						dictationList.Add(file);
						hasContained = true;
						break;
					}
				}
				if (!hasContained)
				{
					List<DictationFile> dList = new List<DictationFile>();
					dList.Add(file);
					destinationFolderList.Add(dList);
				}
			}

			return destinationFolderList;
		}

		private List<DictationDeviceFile> GetDictationFileList(List<DeviceDictationFolder> deviceFolderList)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");
			// Collects the files of each device folder in order, then hands each file the current
			// password and decrypt-failure delegates. Delegates are immutable, so callbacks
			// registered after this point do not reach these files.
			List<DictationDeviceFile> deviceFileList = new List<DictationDeviceFile>();
			foreach (DeviceDictationFolder folder in deviceFolderList)
			{
				List<DictationDeviceFile> folderFiles = folder.GetDictationFileList();
				deviceFileList.AddRange(folderFiles);
			}
			foreach (DictationDeviceFile deviceFile in deviceFileList)
			{
				deviceFile.AddGetDecryptionPasswordCallback(this.getDecryptionPasswordCallback);
				deviceFile.AddInformDecryptionFailedCallback(this.informDecryptionFailedCallback);
			}

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
			return deviceFileList;
		}

		/// <summary>
		/// 取込可能なデバイスフォルダ情報からカテゴリフォルダ情報を取得する
		/// </summary>
		/// <param name="deviceFolderList">取込可能なデバイスフォルダ情報</param>
		/// <returns>カテゴリフォルダ情報</returns>
		private List<DownloadFolder> GetEnableDownloadFolderList(List<DeviceDictationFolder> deviceFolderList)
		{
			// Maps device folders to their types and reuses the config-based filter, so a folder
			// must be enabled both on the device and in the config.
			List<DictationFolder.FolderType> folderTypeList = new List<DictationFolder.FolderType>();
			foreach (DeviceDictationFolder df in deviceFolderList)
			{
				folderTypeList.Add(df.Type);
			}
			return GetEnableDownloadFolderList(folderTypeList);
		}

		private void MakeDeleteOriginalFileList(DictationFile file, ConfigBase config)
		{
			MethodBase methodBase = MethodInfo.GetCurrentMethod();

			// Queues the file for deletion only when the config enables original-file deletion,
			// the lock rule allows it and the read-only check passes; an exception just leaves the
			// file unqueued.
			try
			{
				//ダウンロード時に元ファイルを削除する場合に
				if (!config.EnablesOriginalFileDelete)
				{ return; }

				// ロックされているときに削除不可設定の場合はオリジナルファイルを削除しない
				if (!this.CanDeleteOriginalFile(file, config.DeletesLockedOriginalFile))
				{ return; }

				// When the read-only attribute cannot be accessed and the source folder is in
				// read-only mode, the skip is logged and the file stays on the device.
				bool isReadOnly;
				if (!file.GetReadOnlyAttrAccess(out isReadOnly) && file.EnablesReadOnlyModeAtSourceFolder())
				{
					DownloadLogWriter.WriteReadOnlyModeIsEnable(DateTime.Now, file.FileName);
					return;
				}

				this.deleteDictationFileList.Add(file);
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(methodBase, "Exception error occured.", ex);
			}
		}

		private void DeleteOriginalFiles(ConfigBase config)
		{
			// An empty queue does nothing. With confirmation on, the callback's answer decides for
			// the whole batch, and without a callback that answer is false.
			if (this.deleteDictationFileList.Count > 0)
			{
				DictationFile firstDeleteDictationFile = this.deleteDictationFileList[0];

				try
				{
					// 削除確認をここで聞く
					if (config.ConfirmsOriginalFileDelete)
					{
						this.deletesOriginalFile = ExecuteComfirmOriginalFileDeleteCallback();
					}

					if (this.deletesOriginalFile)
					{
						// The read-only state read from the first queued file stands for the whole
						// batch: it is cleared once before the loop and set again afterwards, and
						// only when it was readable and set.
						bool isReadOnly = false;
						bool canDeleteByReadOnly = firstDeleteDictationFile.GetReadOnlyAttrAccess(out isReadOnly);
						// Readonlyをまとめて解除
						if (canDeleteByReadOnly && isReadOnly)
						{
							firstDeleteDictationFile.SetReadOnlyAttrAccess(false);
						}

						foreach (DictationFile file in this.deleteDictationFileList)
						{
							try
							{
								// The cast to DictationDeviceFile holds because only DownloadFiles
								// fills this queue, and it does so from device files. With
								// locked-file deletion enabled, DeleteLockedFile is used for every
								// file, locked or not.
								DownloadLogWriter.WriteStartOriginalFileDeletes(DateTime.Now, file.FileName);

								// 取込元のファイルを削除
								DictationDeviceFile dictationDeviceFile = (DictationDeviceFile)file;
								if (config.DeletesLockedOriginalFile)
								{
									// ロックされていてもファイル削除
									dictationDeviceFile.DeleteLockedFile();
								}
								else
								{
									dictationDeviceFile.Delete();
								}

								DownloadLogWriter.WriteOperationSuccess(DateTime.Now, file.FileName);
							}
							catch (Exception ex)
							{
								// A failed delete is logged and the remaining files are still
								// processed; no notice is added to the shared result.
								DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
								string message = Glossary.GetFormatString(83001, ex.Message);
								DownloadLogWriter.WriteOperationFailed(DateTime.Now, file.FileName, message);
							}
						}

						// Readonlyを再度設定
						if (canDeleteByReadOnly && isReadOnly)
						{
							firstDeleteDictationFile.SetReadOnlyAttrAccess(true);
						}
					}
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
					string message = Glossary.GetFormatString(83001, ex.Message);
					DownloadLogWriter.WriteOperationFailed(DateTime.Now, firstDeleteDictationFile.FileName, message);
				}
			}
		}

		private bool CanDeleteOriginalFile(DictationFile file, bool deletesLoackedFile)
		{
			// Equivalent to !file.IsLocked || deletesLoackedFile.
			bool canDelete;

			if (file.IsLocked)
			{
				if (deletesLoackedFile)
				{
					canDelete = true;
				}
				else
				{
					canDelete = false;
				}
			}
			else
			{
				canDelete = true;
			}

			return canDelete;
		}

		/// <summary> 
		/// パソコン内処理（ダウンロード or 移動）時の元ファイルを削除する
		/// </summary>
		/// <param name="deletedFile">削除するファイル</param>
		private void DeleteOriginalFile(DictationPCFile deletedFile)
		{
			// 削除
			string deletedFilePath = deletedFile.FilePath;
			// A read-only file is reset to Normal, which clears its other attributes too, because
			// File.Delete throws on read-only files.
			if ((File.GetAttributes(deletedFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
			{
				File.SetAttributes(deletedFilePath, FileAttributes.Normal);
			}
			File.Delete(deletedFilePath);
		}

		/// <summary>
		/// 開始を通知する
		/// </summary>
		public void StartNotifyIconAnimation()
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");
			// Raises the UI event with true; this throws NullReferenceException if no handler was
			// registered through ActivateEventNotify.
			DownloadingEventArgs downloadingEventArgs = new DownloadingEventArgs(true);
			this.downloadingNotifyEvent(this, downloadingEventArgs);
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
		}

		/// <summary>
		/// 終了を通知する
		/// </summary>
		public void EndNotifyIconAnimation()
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");
			// Raises the UI event with false, with the same handler precondition.
			DownloadingEventArgs downloadingEventArgs = new DownloadingEventArgs(false);
			this.downloadingNotifyEvent(this, downloadingEventArgs);
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
		}

		// 接続している装置とWCSの通信対象になるDSが一致しているかチェック
		private bool IsTargetDeviceForWCSDownload(StorageDevice device, out DeviceOperation.WirelessDownloadSettings wdSettings)
		{
			// wdSettings is assigned a default first because an out parameter must be set on every
			// path. Only a DS9500 device at or above the firmware threshold qualifies, and only if
			// its wireless settings can be read.
			wdSettings = default(DeviceOperation.WirelessDownloadSettings);

			// ファームバージョンが0x1000D以上ならWCS通信可能
			if (device.IsDS9500()
				&& 0x1000D <= device.FirmwareVersion)
			{
				if (!device.GetWirelessDownloadSettings(out wdSettings))
				{
					return false;
				}

				return true;
			}

			return false;
		}

		private bool IsConnectableWCS(DeviceOperation.WirelessDownloadSettings wdSettings)
		{
			// Probes the WCS host and port from the device settings with a status command; any
			// result other than success counts as unreachable.
			WCSCommunicatorMain com = new WCSCommunicatorMain(wdSettings.wcsSettings.hostName,
																(int)wdSettings.wcsSettings.port);

			CommandGetWCSStatus wcsStatus = new CommandGetWCSStatus();
			if (WCSErrorCheck.SUCCEEDED(com.ExecuteGetWCSStatus(wcsStatus)))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private bool SendDictationToWCS(WCSDownloadTargetDictationFile dictation, DeviceOperation.WirelessDownloadSettings wdSettings, out string guid)
		{
			// guid stays empty unless ExecuteDownloadDictation fills it, and the destination path
			// comes from the device settings for the file's original folder.
			guid = string.Empty;

			WCSCommunicatorMain com = new WCSCommunicatorMain(wdSettings.wcsSettings.hostName,
																(int)wdSettings.wcsSettings.port);

			DictationFolder.FolderType folder = dictation.GetOriginalFolderLocation();

			CommandDownloadDictation wcsCmd = new CommandDownloadDictation();
			wcsCmd.Destination = GetDownloadDestination(folder, wdSettings);
			wcsCmd.TargetFile = dictation.downloadTempFile;
			// Rename settings from the device are forwarded only when they are enabled there.
			if (wdSettings.renameSettings.enable)
			{
				wcsCmd.SetRenameSetting(wdSettings.renameSettings.GetElementArray(),
										(int)wdSettings.renameSettings.separator);
			}
			if (wdSettings.wavConversionSettings.enable)
			{
				// WAV conversion uses the device's per-folder password; a folder outside A–G gets
				// an empty password.
				string pass = string.Empty;
				if (folder == DictationFolder.FolderType.FolderA)
				{
					pass = wdSettings.wavConversionSettings.password.folderA;
				}
				else if (folder == DictationFolder.FolderType.FolderB)
				{
					pass = wdSettings.wavConversionSettings.password.folderB;
				}
				else if (folder == DictationFolder.FolderType.FolderC)
				{
					pass = wdSettings.wavConversionSettings.password.folderC;
				}
				else if (folder == DictationFolder.FolderType.FolderD)
				{
					pass = wdSettings.wavConversionSettings.password.folderD;
				}
				else if (folder == DictationFolder.FolderType.FolderE)
				{
					pass = wdSettings.wavConversionSettings.password.folderE;
				}
				else if (folder == DictationFolder.FolderType.FolderF)
				{
					pass = wdSettings.wavConversionSettings.password.folderF;
				}
				else if (folder == DictationFolder.FolderType.FolderG)
				{
					pass = wdSettings.wavConversionSettings.password.folderG;
				}
				else
				{
					pass = string.Empty;
				}

				wcsCmd.SetConversionSetting((int)wdSettings.wavConversionSettings.quality, pass);
			}

			WCSResult result = com.ExecuteDownloadDictation(wcsCmd, out guid);

			// The outcome is logged here, and the caller updates the file's status based on the
			// returned bool.
			if (WCSErrorCheck.SUCCEEDED(result))
			{
				// WCSへの送信成功
				DownloadLogWriter.WriteOperationSuccess(DateTime.Now, dictation.FileName);
				return true;
			}
			else
			{
				// WCSへの送信失敗
				DownloadLogWriter.WriteOperationFailed(DateTime.Now, dictation.FileName, result.ToString());
				return false;
			}
		}

		private bool DownloadViaWCSEntry(StorageDevice device, DeviceOperation.WirelessDownloadSettings wdSettings)
		{
			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

			// Runs the WCS download on a task and always returns true, so AddDevice never sends
			// its device-added callback on this path. The result starts as FailureOccurred so that
			// an exception still counts as a failure, and FinalizeDownload in finally releases the
			// lock DownloadViaWCS took.
			Task.Factory.StartNew(() =>
			{
				// WCS経由でダウンロードを実施
				DownloadResult result = DownloadResult.FailureOccurred;
				try
				{
					result = this.DownloadViaWCS(device, wdSettings);
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
				}
				finally
				{
					this.FinalizeDownload(result);
				}

				return result;
			});

			DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT");
			return true;
		}

		private DownloadResult DownloadViaWCS(StorageDevice device, DeviceOperation.WirelessDownloadSettings wdSettings)
		{
			// 戻り値初期化
			DownloadResult result = DownloadResult.NotOccurred;

			try
			{
				// Uses the same protocol as the normal download: the lock is taken here and
				// released in FinalizeDownload, and the start callback and isDownloading are set
				// before any early return.
				Monitor.Enter(this.exclusionSynchronizar);
				DebugLogWritter.Debug(System.Reflection.MethodInfo.GetCurrentMethod(), "Monitor - IN");
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", ex);
			}

			//ダウンロードを開始する時の処理を実行する
			ExecuteStartDownloadCallback();
			this.isDownloading = true;
			this.result.Initialize();
			this.selectedDevice = device;

			#region DLファイルリスト取得
			// OLDICT.DBを取得
			Dictionary<DictationFolder.FolderType, IReadOnlyList<string>> oldList = new Dictionary<DictationFolder.FolderType, IReadOnlyList<string>>();
			// OLDICT.DB is copied from the device to a temp path, and the run ends as
			// NotExistDevice if that fails. For each folder the device enables, the handler's list
			// for that folder is stored under its folder type and passed to
			// GetWCSDownloadTargetFiles.
			using (OlDictDBHandler oldictDb = this.GetOlDictDB(device))
			{
				if (null == oldictDb)
				{
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Fail to Get OLDICT.DB.");
					return DownloadResult.NotExistDevice;
				}

				if (device.EnablesFolder(DictationFolder.FolderType.FolderA))
				{
					oldList.Add(DictationFolder.FolderType.FolderA,
								oldictDb.GetNoGuidAndStatusFinishedFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_A)
								);
				}
				if (device.EnablesFolder(DictationFolder.FolderType.FolderB))
				{
					oldList.Add(DictationFolder.FolderType.FolderB,
								oldictDb.GetNoGuidAndStatusFinishedFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_B)
								);
				}
				if (device.EnablesFolder(DictationFolder.FolderType.FolderC))
				{
					oldList.Add(DictationFolder.FolderType.FolderC,
								oldictDb.GetNoGuidAndStatusFinishedFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_C)
								);
				}
				if (device.EnablesFolder(DictationFolder.FolderType.FolderD))
				{
					oldList.Add(DictationFolder.FolderType.FolderD,
								oldictDb.GetNoGuidAndStatusFinishedFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_D)
								);
				}
				if (device.EnablesFolder(DictationFolder.FolderType.FolderE))
				{
					oldList.Add(DictationFolder.FolderType.FolderE,
								oldictDb.GetNoGuidAndStatusFinishedFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_E)
								);
				}
				if (device.EnablesFolder(DictationFolder.FolderType.FolderF))
				{
					oldList.Add(DictationFolder.FolderType.FolderF,
								oldictDb.GetNoGuidAndStatusFinishedFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_F)
								);
				}
				if (device.EnablesFolder(DictationFolder.FolderType.FolderG))
				{
					oldList.Add(DictationFolder.FolderType.FolderG,
								oldictDb.GetNoGuidAndStatusFinishedFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_G)
								);
				}
			}

			bool copyAllFiles = true;

			// 候補取得
			List<WCSDownloadTargetDictationFile> dictationList =
				device.GetWCSDownloadTargetFiles(oldList, copyAllFiles);

			// 対象確認ダイアログ表示
			if (null != dictationList && 0 < dictationList.Count)
			{
				// A non-empty candidate list needs Yes in the confirmation dialog. Any other
				// answer, or an empty or null list, ends the run as NotOccurred before any
				// read-only change.
				using (ConfirmWCSDownloadDialog dlg = new ConfirmWCSDownloadDialog())
				{
					DialogResult ret = dlg.ShowDialog();

					if(ret != DialogResult.Yes)
					{
						DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, ConfirmWCSDownloadDialog.ShowDialog()=[{0}]", ret.ToString());
						return DownloadResult.NotOccurred;
					}
				}
			}
			else
			{
				// 退避処理などでエラーになるため、早期リターンする。
				DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "No target files.");
				return DownloadResult.NotOccurred;
			}
			#endregion

			#region ファイルリネーム、WAV変換、WCSダウンロード

			// 取り込みフォルダ情報を取得
			ConfigBase config = ConfigBase.CreateInstance(true);

			List<WCSDownloadTargetDictationFile> selectedDictationFileList = new List<WCSDownloadTargetDictationFile>();
			// Unlike the normal path, this selection dialog depends only on
			// EnablesFileSelectionInAutoDownload; cancelling or choosing nothing ends the run as
			// NotOccurred.
			if (config.EnablesFileSelectionInAutoDownload)
			{
				using (DownloadSelectionWCSDialog dlgChoise = new DownloadSelectionWCSDialog(dictationList))
				{
					DialogResult ret = dlgChoise.ShowDialog();
					if (ret == DialogResult.OK)
					{
						selectedDictationFileList = dlgChoise.SelectedDictationFileList;
					}
					else
					{
						DebugLogWritter.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, DownloadSelectionWCSDialog.ShowDialog()=[{0}]", ret.ToString());
						return DownloadResult.NotOccurred;
					}
				}
				if (0 == selectedDictationFileList.Count)
				{
					DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "OUT, selectedDictationFileList.Count = 0");
					return DownloadResult.NotOccurred;
				}
			}
			else
			{
				selectedDictationFileList = dictationList;
			}
			#region DLログ出力
			// ダウンロードログ書き込み
			DownloadLogWriter.WriteDeviceInfo(device.ModelName, device.SerialNumber, device.FirmwareVersion);

			bool isReadOnly;
			// The device's read-only state is cleared once for the batch and restored after the
			// loop, and only when it was readable and set.
			bool canDeleteByReadOnly = device.GetReadOnlyAttrAccess(out isReadOnly);
			// Readonlyをまとめて解除
			if (canDeleteByReadOnly && isReadOnly)
			{
				device.SetReadOnlyAttrAccess(false);
			}

			// 保存先ごとの設定値がわかる項目を通知
			DictationFolder.FolderType lastFolderType = DictationFolder.FolderType.None;

			// A folder header is logged whenever a file's original folder differs from the
			// previous file's, so a list ordered by folder logs each folder once; the order A, A,
			// B, A logs A, B, A.
			foreach (WCSDownloadTargetDictationFile dictationFile in selectedDictationFileList)
			{
				// フォルダ情報が更新されたらログ出しておく。
				if (lastFolderType != dictationFile.GetOriginalFolderLocation())
				{
					lastFolderType = dictationFile.GetOriginalFolderLocation();
					DownloadLogWriter
						.WriteWCSFolderInfo(wdSettings.wcsSettings.hostName,
											wdSettings.wcsSettings.port.ToString(),
											lastFolderType,
											GetDownloadDestination(lastFolderType, wdSettings),
											DateTime.Now);
				}

				//ダウンロード開始ログ
				DownloadLogWriter.WriteDownlaodStart(DateTime.Now, dictationFile.FileName);

				// PCにファイルをダウンロード（元ファイルからのリネームなどは適用されていない）
				if (dictationFile.DownloadToTemp())
				{
					// WCSにダウンロード依頼
					DownloadLogWriter.WriteWCSSendStart(DateTime.Now, dictationFile.FileName);

					// A file that was sent gets the WCS GUID written back, while a failed send
					// restores the file's status and adds a notice; either way the temp copy is
					// cleaned up. A failed temp download adds a notice and sets FailureOccurred.
					string wcsGuid;
					if (this.SendDictationToWCS(dictationFile, wdSettings, out wcsGuid))
					{
						dictationFile.WriteDownloadGUID(wcsGuid);
						result = result | DownloadResult.SuccessOccurred;
					}
					else
					{
						dictationFile.RestoreStatus();
						string message = Glossary.GetString(84003) + string.Format(" [{0}]", dictationFile.FileName);
						this.result.Add(DownloadResult.FailureOccurred, message);
						DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Failed to send to WCS. [{0}]", dictationFile.FileName);
						result = result | DownloadResult.FailureOccurred;
					}

					// 一時フォルダファイルクリーンアップ（WAV変換）
					dictationFile.CleanUp();
				}
				else
				{
					string message = Glossary.GetString(83003) + string.Format(" [{0}]", dictationFile.FileName);
					this.result.Add(DownloadResult.FailureOccurred, message);
					DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Failed to download to LocalTemp. [{0}]", dictationFile.FileName);
					result = result | DownloadResult.FailureOccurred;
					// ダウンロードエラー
					DownloadLogWriter.WriteOperationFailed(DateTime.Now, dictationFile.FileName, Glossary.GetString(83003));
				}
				
			}
			// Readonlyを再設定
			if (canDeleteByReadOnly && isReadOnly)
			{
				device.SetReadOnlyAttrAccess(true);
			}
			#endregion
			#endregion

			// With two files, one sent and one failed, the result is SuccessOccurred |
			// FailureOccurred = 0x5, and the failure notice makes FinalizeDownload send the
			// message callback.
			return result;
		}

		private OlDictDBHandler GetOlDictDB(StorageDevice device)
		{
			string workPath;
			try
			{
				// Uses a fixed subfolder of the user temp folder and creates it when needed; if
				// that fails, the temp folder itself is used. The DB file name is fixed, so every
				// call targets the same path.
				workPath = Path.Combine(Path.GetTempPath(), "Minoza\\SCPClient");
				if (!Directory.Exists(workPath))
				{
					Directory.CreateDirectory(workPath);
				}
			}
			catch
			{
				// エラーになる場合は%TEMP%の直下を使う。
				workPath = Path.GetTempPath();
			}
			var oldictPath = Path.Combine(workPath, "OLDICT.DB");

			// Returns null when the device cannot supply the DB; otherwise the caller's using
			// statement disposes the handler.
			if (device.GetDictationManageDB(oldictPath))
			{
				return new OlDictDBHandler(oldictPath, true);
			}
			else
			{
				return null;
			}
		}

		private string GetDownloadDestination(DictationFolder.FolderType folderType, DeviceOperation.WirelessDownloadSettings wdSettings)
		{
			// Maps A–G to the device's per-folder WCS download path; any other type gets an empty
			// string.
			switch (folderType)
			{
				case DictationFolder.FolderType.FolderA:
					return wdSettings.downloadPath.folderA;
				case DictationFolder.FolderType.FolderB:
					return wdSettings.downloadPath.folderB;
				case DictationFolder.FolderType.FolderC:
					return wdSettings.downloadPath.folderC;
				case DictationFolder.FolderType.FolderD:
					return wdSettings.downloadPath.folderD;
				case DictationFolder.FolderType.FolderE:
					return wdSettings.downloadPath.folderE;
				case DictationFolder.FolderType.FolderF:
					return wdSettings.downloadPath.folderF;
				case DictationFolder.FolderType.FolderG:
					return wdSettings.downloadPath.folderG;
				default:
					return string.Empty;
			}
		}

		#endregion Private Methods 
	}
}
