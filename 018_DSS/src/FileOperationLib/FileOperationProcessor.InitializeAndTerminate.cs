/*
 * Builds up and tears down the file-operation processor: the constructor stores the option, module
 * and system settings and starts the operation log, Initialize prepares the folder design, access
 * watching and the in-memory root folder tree, and Terminate stops background work and saves that
 * tree. The tree in myPCFolderRoot is restored from a binary cache file that the previous
 * Terminate wrote, but only when the registry update flag is zero and every check passes;
 * otherwise it is rebuilt folder by folder through EntryToPCFolderRootForInitialize and
 * MakePCFolderObject. Running asynchronous commands are tracked in workingCommand under
 * workingCommandSync, which IsEndProcess, Terminate and WCSDownloadItems share.
 * CopyCfgFdFolderData copies one folder setting at a time and respects per-attribute locks.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using OptionManagement;
using DSS.DictationLib;
using DSS.WorkflowLib;

using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using Microsoft.Win32;
using DSS.FolderLib;
using DSS.FileOperationLib.Log;
using DSS.UtilityLib;

namespace DSS.FileOperationLib
{
	/// <summary>
	/// Logic module of managing file operation class
	/// </summary>
	internal partial class FileOperationProcessor
	{
		#region privates
		/// <summary>
		/// Created signaled, so the first wait on it passes at once; each successful wait then
		/// resets it automatically.
		/// </summary>
		private AutoResetEvent monitorProcEvent = new AutoResetEvent(true);

		// フォルダ監視のリアルタイム性向上
		// 通知方法を,FolderWatcherクラスに直接イベントを投げるのではなくファイル操作側で通知ついか
		// タイマーイベントで各フォルダに対する最後にFileOperationで通知を委を保持しておく
		// タイマーイベントを検出したらFolderWatcherにて最新化

		private AutoResetEvent autoCleanProcEvent = new AutoResetEvent(true);

		/// <summary>
		/// Maps each device voice folder number to its fixed folder name and to the matching
		/// FolderType, one entry for each of folders A to G.
		/// </summary>
		private readonly DEVICE_FOLDER_NAMES[] DEVICE_FOLDER_NAME_TABLE = new DEVICE_FOLDER_NAMES[]
		{
			new DEVICE_FOLDER_NAMES(DSS.DeviceOperation.DeviceVoiceFolderNo.FolderA, "DSS_FLDA", FolderType.FolderA),
			new DEVICE_FOLDER_NAMES(DSS.DeviceOperation.DeviceVoiceFolderNo.FolderB, "DSS_FLDB", FolderType.FolderB),
			new DEVICE_FOLDER_NAMES(DSS.DeviceOperation.DeviceVoiceFolderNo.FolderC, "DSS_FLDC", FolderType.FolderC),
			new DEVICE_FOLDER_NAMES(DSS.DeviceOperation.DeviceVoiceFolderNo.FolderD, "DSS_FLDD", FolderType.FolderD),
			new DEVICE_FOLDER_NAMES(DSS.DeviceOperation.DeviceVoiceFolderNo.FolderE, "DSS_FLDE", FolderType.FolderE),
			new DEVICE_FOLDER_NAMES(DSS.DeviceOperation.DeviceVoiceFolderNo.FolderF, "DSS_FLDF", FolderType.FolderF),
			new DEVICE_FOLDER_NAMES(DSS.DeviceOperation.DeviceVoiceFolderNo.FolderG, "DSS_FLDG", FolderType.FolderG),
		};
		private int m_nInvalidMessageID = -1;
		private object lockNotifyAllWorkItems = new object();

		private FolderDesignFacade folderDesignFacade = new FolderDesignFacade();
		private int FOLDER_WATCHING_TIMER_INTERVAL = 1000;
		private uint autoRefreshPriorityFolder = uint.MaxValue;
		private bool isFirstAutoRefresh = true;
		private List<string> deleteReserveList = new List<string>();
		private List<uint> moveReserveList = new List<uint>();
		private DeviceConnect deviceConnet = new DeviceConnect();
		private PreviousDictationInfo previousDictationInfo = new PreviousDictationInfo();
		private string[] word2007Extensions = new string[] { ".DOCM", ".DOCX" };
		#endregion privates

		#region properties
		internal OptionManager MyOptionmanager
		{
			get { return myOptionmanager; }
		}

		internal ModuleType MyModuleType
		{
			get { return myModuleType; }
		}

		internal SystemType MySystemType
		{
			get { return mySystemType; }
		}

		internal OperationLog OperationLog
		{
			get { return opearionLog; }
		}
		#endregion properties

		#region commands
		/// <summary>
		/// Root folder objects keyed by string; Initialize may replace this whole dictionary with
		/// the deserialized cache, and Terminate serializes it back. Guard access with
		/// PCFolderRootSync.
		/// </summary>
		internal Dictionary<string, DSS.FolderLib.Folder> myPCFolderRoot = new Dictionary<string, DSS.FolderLib.Folder>();
		internal object PCFolderRootSync = new Object(); //表示用ツリーオブジェクトの同期用オブジェクト

		internal object DeviceIntoRootSync = new Object();
		internal object DeviceFileSync = new Object();

		/// <summary>
		/// Keyed by the running command object (for example a CommandProc.CommandBase) with the
		/// AsyncCommand kind as value; IsEndProcess and Terminate scan the keys, so every started
		/// command must be added under workingCommandSync.
		/// </summary>
		internal Dictionary<object, AsyncCommand> workingCommand = new Dictionary<object, AsyncCommand>();	//実行中の非同期処理で使用します。
		internal object workingCommandSync = new Object();	//実行中の非同期処理で使用します。

		internal NoticeFolderReferenceHelper noticeFolderHelper = new NoticeFolderReferenceHelper();
		private List<UPDATEFOLDER> folderUpdateList = new List<UPDATEFOLDER>();
		/// <summary>
		/// One-shot timer: with AutoReset false and a 300 ms interval set in the constructor, each
		/// Start raises Elapsed once.
		/// </summary>
		private Timer folderUpdateNotifyTimer = new Timer();
		#endregion commands

		#region events

		#endregion events

		#region init, last
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		private FileOperationProcessor()
		{
			Logging.Info(CLASSNAME, "Constructor", Logging.Args());
		}

		/// <summary>
		/// 設定を保持し,操作ログを開始します。
		/// </summary>
		internal FileOperationProcessor(OptionManager optionManager, ModuleType moduleType, SystemType systemType)
		{
			// Stores the settings read back by the properties above; the file name generator is
			// built from the same option manager.
			this.myOptionmanager	= optionManager;
			this.myModuleType		= moduleType;
			this.mySystemType		= systemType;
			this.fleNameGenerator	= new ComposeFileName(optionManager);
			// フォルダー監視の間隔修正
			folderUpdateNotifyTimer.AutoReset = false;
			// System.Timers intervals are in milliseconds, so the notify fires 300 ms after the
			// timer is started.
			folderUpdateNotifyTimer.Interval = 300;
			folderUpdateNotifyTimer.Elapsed += new System.Timers.ElapsedEventHandler(FolderUpdateNotifyTimer_Elapsed);


			// The operation log is started here, and Terminate ends it with ApplicationEnd as its
			// last step.
			opearionLog = new OperationLog(myOptionmanager);
			opearionLog.ApplicationStarted();

			TranscriptionDurationCounter = null;
			logEmailFTP = DSS.DSSLogger.LogManager.GetFileLogger(DSS.DSSLogger.ComponentType.Common);
            Logging.Info(CLASSNAME, "Constructor", Logging.Args(optionManager, moduleType, systemType));
        }

		/// <summary>
		/// フォルダを初期化し、ルート要素の作成(処理途中の履歴とか含む)
		/// </summary>
		internal bool Initialize(bool isShowMainWnd)
		{
            // Returns false only when a folder cannot be entered while rebuilding the tree; every
            // other path returns true.
            Logging.Info(CLASSNAME, "Initialize", Logging.Args(isShowMainWnd));

			// ごみを消す
			FileOperationTrashCleaner.CleanRecordedTrashFiles();

			//音声フォーマットの設定
			CfgWfGeneral clsFwGeneral;
			((IOptionManager)MyOptionmanager).GetCfgWfGeneral(out clsFwGeneral);


			// The facade is recreated with the real options and loaded before anything below asks
			// it for folders, because the extension adjustments, access checks and tree rebuild
			// all read from it.
			folderDesignFacade = new FolderDesignFacade(MyOptionmanager, myModuleType);
			folderDesignFacade.GetNewestFolderDesign(true);
			folderDesignFacade.RegisterAllSubFolders();

			// 受け入れ音声フォーマット設定
			AdjustOptionSetting_DM_ReceiveExtention();
			AdjustOptionSetting_TM_ReceiveExtention();


			#region Observer
			// Subscribes to access-status changes before UpdateAccessCheckFolder runs, so no
			// status change raised during that update is missed.
			FolderAccessChecker.GetInstance().StatusChanged += new DSS.UtilityLib.FolderAccessEventHandler(FolderAccessChecker_StatusChanged);
			UpdateAccessCheckFolder();
			#endregion Observer

			// サンプル音声をコピー
			SampleVoiceCopy();

			// Gives DictationReference a way to turn folder paths into display names through this
			// processor.
			DictationReference.ConvertFolderPathToName = ConvertFolderPathToName;

                String strBinaryCacheFilePath = FileOperationUtilities.GetBinaryCacheFilePath(MyOptionmanager, MyModuleType);
                FileStream fSerializeCache = null;
                BinaryFormatter bf = null;
                bool isSuccess = false;

                // The cache is read only when the update flag is 0. The file is deleted after any
                // attempt, so it is never read twice, even if deserializing failed.
                if (IsNeedUpdateFolderName() == 0 && System.IO.File.Exists(strBinaryCacheFilePath)) {
                    try {
                        fSerializeCache = new FileStream(strBinaryCacheFilePath, FileMode.Open);
                        bf = new BinaryFormatter();
                        // The as cast yields null if the file holds some other type; the null
                        // check below then forces a rebuild.
                        myPCFolderRoot = bf.Deserialize(fSerializeCache) as Dictionary<String, DSS.FolderLib.Folder>;
                        isSuccess = true;
                    }
                    catch (Exception err) {
                        Logging.Error(CLASSNAME, "Initialize", String.Empty, err);
                    }
                    finally {
                        if (fSerializeCache != null)
                            fSerializeCache.Close();
                    }

                    System.IO.File.Delete(strBinaryCacheFilePath);
                }
                // An empty or missing dictionary counts as a cache miss even if deserializing
                // succeeded.
                if (myPCFolderRoot == null || myPCFolderRoot.Count <= 0) {
                    isSuccess = false;
                }
                else {
                    bool isFoundDiffVersionFolder = false;
                    string currentVersion = global::System.Windows.Forms.Application.ProductVersion;
                    // Only the first root item in enumeration order is compared: a matching
                    // version breaks out with the cache accepted, while a null item or a different
                    // version marks the cache as stale and discards it.
                    foreach (DSS.FolderLib.Folder rootItem in myPCFolderRoot.Values) {
                        if (rootItem != null && String.Compare(rootItem.Version, currentVersion) == 0) {
                            break;
                        }
                        else {
                            isFoundDiffVersionFolder = true;
                            break;
                        }
                    }

                    if (isFoundDiffVersionFolder) {
                        isSuccess = false;
                        myPCFolderRoot.Clear();
                    }
                }

                if (isSuccess) {
                    Logging.Info(CLASSNAME, "Initialize", "Load Cache");
                    // Even a loaded cache must still pass CheckBackupedFolderTree; its result
                    // becomes isSuccess.
                    isSuccess = CheckBackupedFolderTree();
                }
                else {
                    Logging.Info(CLASSNAME, "Initialize", "Not Cache");
					// Rebuild path: folders come sorted from the facade, so parents are entered
					// before the subfolders that look them up with GetFolder.
					FolderManageInfo[] folders = folderDesignFacade.GetAllFolders();
					folders = folderDesignFacade.SortFolder(folders);
					foreach (FolderManageInfo folderD in folders) {
						// Only -1, a failure to get the supported extensions, stops Initialize; a
						// return of 1 for an unmanaged folder skips that folder and the loop
						// continues.
						if (EntryToPCFolderRootForInitialize(folderD.FolderPath) == -1) {
                            Logging.Error(CLASSNAME, "Initialize", "続けられないエラー");
							return false;
						}
					}
                }

            // Option-change hooks, the folder watching thread and auto clean and purge start only
            // when the main window is shown; InitializeMonitor runs in both cases.
            if (isShowMainWnd) {
                //「OPTION変更イベント」フック
                myOptionmanager.evtDataChangeEvent += new OptionManagement.OptionManager.DataChangeEventHandler(this.OptionManagerDataChange);

                folderWatchingNoticeThread = new Thread(this.FolderWatchingTimerThread);
                folderWatchingNoticeThread.Name = "FileOperationProcessor - FolderWatchingTimerThread";
                folderWatchingNoticeThread.Start();

                StartAutoCleanAndPurge();
            }

            InitializeMonitor();

            return true;
		}

        /// <summary>
        /// Returns the UpdateFlg value from the current user's install key, or 0 when the key or
        /// value is missing or any registry or conversion error occurs. A non-zero value makes
        /// Initialize ignore the folder tree cache.
        /// </summary>
        private UInt32 IsNeedUpdateFolderName() {
            try {
                RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Minoza\\ODMSR8\\Install");
                if (key == null) {
                    return 0;
                }
                return Convert.ToUInt32(key.GetValue("UpdateFlg", 0));
            }
            catch (Exception) {
            }
            return 0;
        }

		/// <summary>
		/// Same steps as EntryToPCFolderRoot but without loading work items: it only builds the
		/// folder object and marks it managed. Returns -1 when the supported extensions cannot be
		/// found, 1 for an unmanaged folder or a failed build, and SUCCESS otherwise; virtual
		/// folders are skipped and still return SUCCESS.
		/// </summary>
		private int EntryToPCFolderRootForInitialize(String folderPath)
		{
			Folder targetFolder = null;
			FolderManageInfo folderInfo = folderDesignFacade.GetFolder(folderPath);
			if (folderInfo == null) {
				DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "EntryToPCFolderRoot", "No Manage Folder");
				return 1;
			}

			lock (PCFolderRootSync) {
				if (!IsVirtualFolder(folderInfo.FolderType))
				{
					FoldersTargetFile kind = GetFoldersTargetFileType(folderInfo.FolderType);
					FolderType folderType = folderInfo.InnerType;
					ArrayList supprotExtentions = null;
					if (!GetSupportExtensions(kind, out supprotExtentions)) {
                        Logging.Error(CLASSNAME, "Initialize", "GetSupportExtensions");
                        return -1;
					}

					Folder parentFolder = null;
					if (folderType == FolderType.SubFolder)
					{
						// A subfolder's parent is looked up by the directory part of its path, so
						// the parent must already be in the tree for the link to be made.
						parentFolder = GetFolder(Path.GetDirectoryName(folderInfo.FolderPath));
					}
					
					if (!MakePCFolderObject(folderInfo.FolderPath, kind, folderType, parentFolder, supprotExtentions, true, out targetFolder)) {
						return 1;
					}

					// 管理フォルダに設定
					SetManagedFolder(targetFolder);
				}
			}
			return FolderOPResult.SUCCESS;
		}

		/// <summary>
		/// Builds the folder object and, depending on subFolderDepth, also loads its work items. A
		/// negative depth loads every folder; 0 loads only non-subfolders; 1 loads non-subfolders
		/// and subfolders whose ParentType is below 20000; 2 or more loads folders whose design
		/// depth is at most subFolderDepth. For example, with depth 2 a subfolder of design depth 3
		/// is built and managed but gets no items loaded.
		/// </summary>
		private int EntryToPCFolderRoot(String folderPath, int subFolderDepth)
		{
			Folder targetFolder = null;
			FolderManageInfo folderInfo = folderDesignFacade.GetFolder(folderPath);
			if (folderInfo == null) {
				DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "EntryToPCFolderRoot", "No Manage Folder");
				return 1;
			}
			
			lock (PCFolderRootSync) {
				if (!IsVirtualFolder(folderInfo.FolderType))
				{
					FoldersTargetFile kind = GetFoldersTargetFileType(folderInfo.FolderType);
					FolderType folderType = folderInfo.InnerType;
					ArrayList supprotExtentions = null;
					if (!GetSupportExtensions(kind, out supprotExtentions)) {
                        Logging.Error(CLASSNAME, "Initialize", "GetSupportExtensions");
                        return -1;
					}

					Folder parentFolder = null;
					if (folderType == FolderType.SubFolder)
					{
						parentFolder = GetFolder(Path.GetDirectoryName(folderInfo.FolderPath));
					}
					
					if (!MakePCFolderObject(folderInfo.FolderPath, kind, folderType, parentFolder, supprotExtentions, true, out targetFolder)) {
						return 1;
					}

					bool doInit = false;
					if (subFolderDepth < 0) {
						doInit = true;
					}
					else if (subFolderDepth == 0) {
						doInit = (folderInfo.InnerType != FolderType.SubFolder);
					}
					else if (subFolderDepth == 1) {
						// 「全てのフォルダ」
						if (folderInfo.InnerType != FolderType.SubFolder || folderInfo.ParentType < 20000) {
							doInit = true;
						}
					}
					else if (subFolderDepth >= 2) {
						// 「全てDictatorフォルダ」
						if (folderDesignFacade.GetSubFolderDepth(folderInfo.FolderType) <= subFolderDepth) {
							doInit = true;
						}
					}

					if (doInit) {
						// If loading fails, the method still returns SUCCESS but returns before
						// SetManagedFolder, so the folder is not registered as managed.
						if (LoadAllWorkItems(targetFolder, parentFolder, kind, supprotExtentions) != ResultCode.SUCCESS) {
                            //エラーが起きた場合は管理フォルダに設定しない
							return FolderOPResult.SUCCESS;
						}
					}
					// 管理フォルダに設定
					SetManagedFolder(targetFolder);
				}
			}
			return FolderOPResult.SUCCESS;
		}

		/// <summary>
		/// Returns false while any tracked key is a CommandBase, that is, while some started
		/// command is still registered; errors while scanning are swallowed and lead to true.
		/// </summary>
		internal bool IsEndProcess()
		{
			lock (workingCommandSync) {
				try {
					if (workingCommand != null) {
						foreach (KeyValuePair<object, AsyncCommand> pair in workingCommand) {
							if (pair.Key is CommandProc.CommandBase) {
								return false;
							}
						}
					}
				}
				catch (Exception) {

				}
			}
			return true;
		}

		/// <summary>
		/// 終了処理をします。
		/// </summary>
		internal void Terminate()
		{
            // Order matters: background threads and the cleanup and monitor loops stop first, then
            // the running commands are aborted, then the tree is saved, and the access checker and
            // operation log are released last.
            Logging.Info(CLASSNAME, "Terminate", Logging.Args());

			try {
				if (folderWatchingNoticeThread != null) {
					folderWatchingNoticeThread.Abort();
				}
			}
			catch (Exception ex) {
				Logging.Warn(CLASSNAME, "Terminate", "folderWatchingNoticeThread.Abort()", ex);
			}
			try {
				if (autoRefreshThread != null) {
					autoRefreshThread.Abort();
				}
			}
			catch (Exception ex) {
				Logging.Warn(CLASSNAME, "Terminate", "autoRefreshThread.Abort()", ex);
			}
			StopAutoCleanAndPurge();
			TerminateMonitor();

			// The commands are copied out under the lock and the dictionary is cleared, so
			// SafeAbort is called afterwards without holding workingCommandSync.
			List<CommandProc.CommandBase> procList = new List<CommandProc.CommandBase>();

			lock (workingCommandSync)
			{
				try
				{
					if (workingCommand != null) {
						foreach (KeyValuePair<object, AsyncCommand> pair in workingCommand) {
							CommandProc.CommandBase commandBase = pair.Key as CommandProc.CommandBase;
							if (commandBase != null) {
								procList.Add(commandBase);
							}
						}
					}

					workingCommand.Clear();
				}
				catch (Exception ex)
				{
					Logging.Error(CLASSNAME, "Terminate", String.Empty, ex);
				}
			}
			try
			{
				foreach (CommandProc.CommandBase command in procList)
				{
					command.SafeAbort(true);
				}
			}
			catch (Exception ex)
			{
				Logging.Error(CLASSNAME, "Terminate", String.Empty, ex);
			}

				///メモリー内容として保存
				String strBinaryCacheFilePath = FileOperationUtilities.GetBinaryCacheFilePath(MyOptionmanager, MyModuleType);
				FileStream fSerializeCache = null;
				try {
					fSerializeCache = new FileStream(strBinaryCacheFilePath, FileMode.Create);
					BinaryFormatter bf = new BinaryFormatter();
					bf.Serialize(fSerializeCache, myPCFolderRoot);
				}
				catch (Exception ex) {
					Logging.Error(CLASSNAME, "Terminate", String.Empty, ex);
				}
				finally {
					if (fSerializeCache != null)
						fSerializeCache.Dispose();
				}

			FolderAccessChecker.ReleaseInstance();
			opearionLog.ApplicationEnd();
		}

		/// <summary>
		/// フォルダーインスタンスを作成します。
		/// </summary>
		/// <param name="targetPath"></param>
		/// <param name="foldersTarget"></param>
		/// <param name="folderType"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
		internal static bool MakePCFolderObject(String targetPath, FoldersTargetFile foldersTarget, FolderType folderType, Folder parent, ArrayList extentions, bool autoInit, out Folder newFolder)
		{
			targetPath = FolderDesignFacade.FolderPathPlastic(targetPath);
			newFolder = new Folder(parent, targetPath, foldersTarget, folderType, extentions);
			if (autoInit) {
				newFolder.Initialize(extentions);
			}

			if (FileOperation.Instance != null && FileOperation.Instance.Processor != null) {
                newFolder.OfflinePath = FileOperation.Instance.Processor.CreateOfflinePath(targetPath);
                newFolder.OnlineStatus = Folder.IsOnline(targetPath);
			}

			return true;
		}


		/// <summary>
		/// Convenience overload that loads every kind of item (LoadItemTarget.All) with a null
		/// final argument.
		/// </summary>
		internal ResultCode LoadAllWorkItems(Folder targetFolder, Folder parentFolder, FoldersTargetFile foldersTarget, ArrayList extentionList)
		{
			return LoadAllWorkItems(targetFolder, parentFolder, foldersTarget, extentionList, LoadItemTarget.All, null);
		}
		#endregion init, last

		/// <summary>
		/// 指定された属性のフォルダ設定をコピーします。ロックされている属性はコピーしません。
		/// </summary>
		private ResultCode CopyCfgFdFolderData(CfgFdFolder from, CfgFdFolder to, ChangeFolderAttribute changeAttr, bool isForce)
		{
			// Returns ERR_INVALID_ARGUMENT for a null source or target and ERR_FOLDER_NOT_FOUND
			// when no folder reference exists for the target type. A fully locked folder returns
			// SUCCESS with nothing copied.
			if (ReferenceEquals(from, null) || ReferenceEquals(to, null)) {
				return ResultCode.ERR_INVALID_ARGUMENT;
			}

			DSS.FolderLib.FolderReference folderReference;
			FileOperation.Instance.GetFolderReferenceFromOption(out folderReference, to.uiType);
			if (folderReference == null) {
				return ResultCode.ERR_FOLDER_NOT_FOUND;
			}
			if (folderReference.Locked) {
				return ResultCode.SUCCESS;
			}

			// Each case copies only when that attribute's reference entry exists and is unlocked;
			// otherwise the target keeps its value and the method still reports SUCCESS.
			switch (changeAttr) {
			case ChangeFolderAttribute.Enabled:
				if (folderReference.Enabled != null && !folderReference.Enabled.Locked) {
					to.uiEnabled = from.uiEnabled;
				}
				break;
			case ChangeFolderAttribute.SyncFolderName:
				if (folderReference.SyncFolderName != null && !folderReference.SyncFolderName.Locked) {
					to.uiSyncFolderName = from.uiSyncFolderName;
				}
				break;
			case ChangeFolderAttribute.Encryption:
				if (folderReference.AutoEncryption != null && !folderReference.AutoEncryption.Locked) {
					to.uiEncryption = from.uiEncryption;
				}
				break;
			case ChangeFolderAttribute.Password:
				if (folderReference.Password != null && !folderReference.Password.Locked) {
					to.strPassword = from.strPassword;
				}
				break;
			case ChangeFolderAttribute.EncryptionFormat:
				if (folderReference.EncryptionFormat != null && !folderReference.EncryptionFormat.Locked) {
					to.uiEncryptionFormat = from.uiEncryptionFormat;
				}
				break;
			case ChangeFolderAttribute.Ownership:
				if (folderReference.Ownership != null && !folderReference.Ownership.Locked) {
					to.uiOwnership = from.uiOwnership;
				}
				break;
			case ChangeFolderAttribute.SupportDocument:
				if (folderReference.SupprotDocumentType != null && !folderReference.SupprotDocumentType.Locked) {
					to.strSupprotDocumentType = from.strSupprotDocumentType;
				}
				break;
			case ChangeFolderAttribute.AutoDownload:
				if (folderReference.AutoDownload != null && !folderReference.AutoDownload.Locked) {
					to.uiAutoDownload = from.uiAutoDownload;
				}
				break;
			case ChangeFolderAttribute.FormatConversion:
				if (folderReference.AutoConversion != null && !folderReference.AutoConversion.Locked) {
					to.uiFormatConversion = from.uiFormatConversion;
					to.uiFormatConversionAudioFormat = from.uiFormatConversionAudioFormat;
					to.uiFormatConversionOriginalDeletion = from.uiFormatConversionOriginalDeletion;
				}
				break;
			case ChangeFolderAttribute.BackgroundSR:
				if (folderReference.BackgroundSR != null && !folderReference.BackgroundSR.Locked) {
					to.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue = from.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue;
					to.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction = from.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction;
					to.clsBackgroundSR.cntBackgroundSRRuleList = from.clsBackgroundSR.cntBackgroundSRRuleList;
				}
				break;
			case ChangeFolderAttribute.AdaptationQueuing:
				if (folderReference.AdaptationQueuing != null && !folderReference.AdaptationQueuing.Locked) {
					to.uiAdaptationQueuingAutoRouting = from.uiAdaptationQueuingAutoRouting;
					to.uiAdaptationQueuingRoutingDestination = from.uiAdaptationQueuingRoutingDestination;
				}
				break;
			case ChangeFolderAttribute.EMail:
				// Mail and FTP settings also need both sub-objects present, so a null one on
				// either side skips the copy instead of throwing.
				if (folderReference.AutoSubmitForEMail != null && !folderReference.AutoSubmitForEMail.Locked
					&& !ReferenceEquals(from.clsAutoMail, null) && !ReferenceEquals(to.clsAutoMail, null)) {
					to.clsAutoMail.uiEnable = from.clsAutoMail.uiEnable;
					to.clsAutoMail.uiMailProfile = from.clsAutoMail.uiMailProfile;
					to.clsAutoMail.uiMailPrompt = from.clsAutoMail.uiMailPrompt;
					to.clsAutoMail.strMailTo = from.clsAutoMail.strMailTo;
					to.clsAutoMail.strMailCc = from.clsAutoMail.strMailCc;
					to.clsAutoMail.strMailBcc = from.clsAutoMail.strMailBcc;
					to.clsAutoMail.strMailBody = from.clsAutoMail.strMailBody;
					to.clsAutoMail.strMailSubject = from.clsAutoMail.strMailSubject;
				}
				break;
			case ChangeFolderAttribute.EMailAlternative:
				if (folderReference.AutoSubmitForEMailAlternative != null && !folderReference.AutoSubmitForEMailAlternative.Locked
					&& !ReferenceEquals(from.clsAlternativeAutoMail, null) && !ReferenceEquals(to.clsAlternativeAutoMail, null)) {
					to.clsAlternativeAutoMail.uiEnable = from.clsAlternativeAutoMail.uiEnable;
					to.clsAlternativeAutoMail.uiMailProfile = from.clsAlternativeAutoMail.uiMailProfile;
					to.clsAlternativeAutoMail.uiMailPrompt = from.clsAlternativeAutoMail.uiMailPrompt;
					to.clsAlternativeAutoMail.strMailTo = from.clsAlternativeAutoMail.strMailTo;
					to.clsAlternativeAutoMail.strMailCc = from.clsAlternativeAutoMail.strMailCc;
					to.clsAlternativeAutoMail.strMailBcc = from.clsAlternativeAutoMail.strMailBcc;
					to.clsAlternativeAutoMail.strMailBody = from.clsAlternativeAutoMail.strMailBody;
					to.clsAlternativeAutoMail.strMailSubject = from.clsAlternativeAutoMail.strMailSubject;
				}
				break;
			case ChangeFolderAttribute.FTP:
				if (folderReference.AutoSubmitForFTP != null && !folderReference.AutoSubmitForFTP.Locked
					&& !ReferenceEquals(from.clsAutoFTP, null) && !ReferenceEquals(to.clsAutoFTP, null)) {
					to.clsAutoFTP.uiEnable = from.clsAutoFTP.uiEnable;
					to.clsAutoFTP.uiFTPPrompt = from.clsAutoFTP.uiFTPPrompt;
					to.clsAutoFTP.uiFTPProfile = from.clsAutoFTP.uiFTPProfile;
				}
				break;
			case ChangeFolderAttribute.FTPAlternative:
				if (folderReference.AutoSubmitForFTPAlternative != null && !folderReference.AutoSubmitForFTPAlternative.Locked
					&& !ReferenceEquals(from.clsAlternativeAutoFTP, null) && !ReferenceEquals(to.clsAlternativeAutoFTP, null)) {
					to.clsAlternativeAutoFTP.uiEnable = from.clsAlternativeAutoFTP.uiEnable;
					to.clsAlternativeAutoFTP.uiFTPPrompt = from.clsAlternativeAutoFTP.uiFTPPrompt;
					to.clsAlternativeAutoFTP.uiFTPProfile = from.clsAlternativeAutoFTP.uiFTPProfile;
				}
				break;
			case ChangeFolderAttribute.Notification:
				// Notification is the only attribute that also requires isForce; without it the
				// value is never copied.
				if (isForce && folderReference.Notification != null && !folderReference.Notification.Locked) {
					to.uiNotifiacation = from.uiNotifiacation;
				}
				break;
			case ChangeFolderAttribute.Backup:
				if (folderReference.AutoBackup != null && !folderReference.AutoBackup.Locked) {
					to.uiBuckup = from.uiBuckup;
				}
				break;
			case ChangeFolderAttribute.Cleaning:
				if (folderReference.AutoCleaning != null && !folderReference.AutoCleaning.Locked) {
					to.uiCleaning = from.uiCleaning;
					to.uiCleaningOption = from.uiCleaningOption;
					to.uiCleaningPeriod = from.uiCleaningPeriod;
					to.uiCleaningUnit = from.uiCleaningUnit;
				}
				break;
			case ChangeFolderAttribute.Purge:
				if (folderReference.AutoPurge != null && !folderReference.AutoPurge.Locked) {
					to.uiPurge = from.uiPurge;
					to.uiPurgePeriod = from.uiPurgePeriod;
					to.uiPurgeUnit = from.uiPurgeUnit;
				}
				break;
			}
			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// 接続されたデバイスからワイヤレスダウンロードを開始します。
		/// </summary>
		public ResultCode WCSDownloadItems(AsyncCommand command, DSS.DeviceOperation.Device connectedDevice, DSS.DeviceOperation.AdvancedWirelessDownloadEx wdSettings, DateTime started)
		{
			// Any download already running, from the device, of chosen files, automatic or
			// wireless, makes this call return ERR_BUSY before anything starts.
			MethodBase method = MethodBase.GetCurrentMethod();
			if (IsWorking(AsyncCommand.DownloadFromDevice) || IsWorking(AsyncCommand.DownloadFilesFromDevice)
				|| IsWorking(AsyncCommand.AutoDownloadFromDevice) || IsWorking(AsyncCommand.WCSDownload)) {
				Logging.Warn(method, msgWorking);
				return ResultCode.ERR_BUSY;
			}
			// A device already checked once is treated as done and returns SUCCESS without
			// starting a command.
			if (connectedDevice.AlreadyWCSChecked) {
				return ResultCode.SUCCESS;
			}

			CommandParams.WCSDownloadParam param = new CommandParams.WCSDownloadParam();
			param.TargetDevice = connectedDevice;
			param.WirelessDownloadSettings = wdSettings;

			CfgWfDownload downloadSettings = null;
			((IOptionManager)MyOptionmanager).GetCfgWfDownload(out downloadSettings);
			if (!ReferenceEquals(downloadSettings, null)) {
				// A stored value of exactly 1 turns on the prompt to pick files; any other value,
				// or missing download settings, leaves it off.
				param.SelectDictationWithAutoDownload = (downloadSettings.uiAutoDownloadOptionPromptForSelectingTheFileToDownload == 1);
			}
			else {
				param.SelectDictationWithAutoDownload = false;
			}

			CommandProc.WCSDownloadDictationCommand downloadCommand = new CommandProc.WCSDownloadDictationCommand(started, command);
			// The command is registered only after Start succeeds, so a failed start leaves
			// nothing in workingCommand.
			if (!downloadCommand.Start(param, true)) {
				Logging.Error(method, msgAsyncCommandStartError);
				return ResultCode.ERR_FAILED;
			}

			lock (workingCommandSync) {
				// Registering under workingCommandSync makes this download visible to IsEndProcess
				// and lets Terminate abort it.
				workingCommand.Add(downloadCommand, command);
			}
			return ResultCode.SUCCESS;
		}
	}
}
