/*
 * Keeps the folder-level file operations that run in the background or on work items already
 * placed in managed folders. Auto clean and purge runs on a timer: it picks folders whose clean or
 * purge setting is on, works out each item's age, and sends expired items to
 * DeleteWorkItemProperties, which deletes them or moves them into the recycle box. Other methods
 * copy a dictation set as adaptation data, write encryption location and routing password into the
 * management XML, and gather decrypt passwords from folder settings. A second timer runs the
 * overdue-transcription check. Both timers follow the same pattern: a start method, a stop method,
 * and an event that lets only one pass run at a time. Folder changes take PCFolderRootSync and
 * each folder's workItemSync, and folder watching is suspended around file moves.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.WorkflowLib;
using OptionManagement;
using WorkItemProperties = DSS.DictationLib.WorkItemProperties;

namespace DSS.FileOperationLib
{
	internal partial class FileOperationProcessor
	{
		/// <summary>
		/// Seven fixed folder names that sit directly under a device path, as the trailing comments
		/// show, one per letter A to G.
		/// </summary>
		private const string DEVICE_FOLDER_NAMEA = "DSS_FLDA";   // <装置>\DSS_FLDA
		private const string DEVICE_FOLDER_NAMEB = "DSS_FLDB";   // <装置>\DSS_FLDB
		private const string DEVICE_FOLDER_NAMEC = "DSS_FLDC";   // <装置>\DSS_FLDC
		private const string DEVICE_FOLDER_NAMED = "DSS_FLDD";   // <装置>\DSS_FLDD
		private const string DEVICE_FOLDER_NAMEE = "DSS_FLDE";   // <装置>\DSS_FLDE
		private const string DEVICE_FOLDER_NAMEF = "DSS_FLDF";   // <装置>\DSS_FLDF
		private const string DEVICE_FOLDER_NAMEG = "DSS_FLDG";   // <装置>\DSS_FLDG

		#region CONNECT Const
		/// <summary>
		/// Bit flags for the dwFlags argument of WNetUseConnection; they can be OR-combined.
		/// </summary>
		private const int CONNECT_UPDATE_PROFILE = 0x0001;          // Update user profile
		private const int CONNECT_INTERACTIVE = 0x00000008;         // Allow interactive password validation
		private const int CONNECT_PROMPT = 0x00000010;              // Force the "Redirect" dialog to appear
		#endregion CONNECT Const

		#region 結果表示
		/// <summary>
		/// Win32 system error codes in the form the WNet functions return them.
		/// </summary>
		private const int NO_ERROR = 0;                            // No error
		private const int ERROR_BAD_NET_NAME = 67;                  // Bad net name
		private const int ERROR_INVALID_PASSWORD = 86;              // Invalid password
		private const int ERROR_CANCELLED = 1223;                   // Cancelled
		private const int ERROR_ACCESS_DENIED = 5;                  // Access Denied
		#endregion 結果表示

		#region オプション管理定義
		// オプション管理定義
		private const uint OPTIONMNG_FOLDER_TYPE_ROOT = 0x00000000;  // フォルダルート
		/// <summary>
		/// The all-bits-set value is used as the marker for an invalid folder type.
		/// </summary>
		private const uint OPTIONMNG_FOLDER_TYPE_CUSTOM = 0x000003E8;  // カスタムフォルダ型定義
		private const uint OPTIONMNG_FOLDER_TYPE_INVALID = 0xFFFFFFFF;  // 不正なフォルダ定義
		#endregion オプション管理定義

		#region Constant Define
		/// <summary>
		/// エラーなしメッセージ
		/// </summary>
		private const int NO_ERROR_MESSAGE = -1;
		/// <summary>
		/// ディスク容量の判定に、圧縮されたファイルを考慮しない
		/// </summary>
		const uint SPDSL_IGNORE_DISK = 0x00000001;
		/// <summary>
		/// ファイルをコピーする
		/// </summary>
		const uint FILEOP_COPY = 0x00000000;
		#endregion Constant Define

		#region Message Code
		#region InfoMessage
		/// <summary>
		/// Message keys kept as plain strings; the text shown for them is looked up elsewhere.
		/// </summary>
		private const string msgAsyncCommandStartError = "AsyncCommand Start Error";
		private const string msgWorking = "Working";

		/// <summary>
		/// 仮想フォルダ表示
		/// </summary>
		private const string msgVirtualFolder = "VirtualFolder";
		#endregion InfoMessage
		#endregion Message Code

		#region ファイル属性
		/// <summary>
		/// 読み取り専用属性
		/// </summary>
		private const uint FILE_ATTRIBUTE_READONLY = 0x00000001;
		/// <summary>
		/// ディレクトリ検索時に検索するファイル属性を定義
		/// </summary>
		private const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
		#endregion ファイル属性

		#region Logger
		/// <summary>
		/// Class and method-boundary names written into log entries.
		/// </summary>
		private const string CLASSNAME = "FileOperationProcessor";
		private const string INFO_METHOD_START = "Method_Start";
		private const string INFO_METHOD_END = "Method_End";
		private const string ERROR_INVALID_ARGUMENT = "invalid argument";
		private const string ERROR_FILE_MOVE = "file moved error";
		#endregion Logger

		/// <summary>
		/// Office creates owner files whose names start with this prefix next to an open document,
		/// so names with this prefix can be recognised as temporary.
		/// </summary>
		private const string OFFICE_TEMP_FILE_HEAD = "~$";
		private const bool NonVPN = false;

		/// <summary>
		/// Readonly, so these can be assigned only during construction and stay fixed for the
		/// processor's lifetime.
		/// </summary>
		private readonly OptionManagement.OptionManager myOptionmanager;
		private readonly ModuleType myModuleType;
		private readonly SystemType mySystemType;
		private OperationLog opearionLog;
		internal ComposeFileName fleNameGenerator;
		private SubFolderCommandRequest subFolderRequest;
		private Thread folderWatchingNoticeThread;
		private Thread autoRefreshThread;
		private DSS.DSSLogger.IDssLog logEmailFTP;
		private bool isFileMove;
		private bool isAdaptationRuleChanged;

		/// <summary>
		/// Distinct single bits, so several notifications can be combined into one uint with OR and
		/// tested with AND.
		/// </summary>
		private const uint NEWDICTATIONITEM = 0x00000001;
		private const uint NEWDOCFOLDERMARKED = 0x00000002;
		private const uint DICTATIONCHANGED = 0x00000004;

		/// <summary>
		/// Connects a network resource; lpAccessName and lpBufferSize form an in/out buffer pair,
		/// and lpResult receives result flags.
		/// </summary>
		[DllImport("mpr.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
		public static extern int WNetUseConnection(IntPtr hwndOwner, [MarshalAs(UnmanagedType.Struct)] ref NETRESOURCE lpNetResource, string lpUserID, string lpPassword, uint dwFlags, StringBuilder lpAccessName, ref int lpBufferSize, out uint lpResult);

		/// <summary>
		/// The setupapi disk-space functions work as a group: create a list, add files with
		/// FILEOP_COPY, query the space a drive needs, then destroy the list to free the handle.
		/// </summary>
		[DllImport("setupapi.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
		static extern IntPtr SetupCreateDiskSpaceList(IntPtr Reserved1, uint Reserved2, uint Flags);

		[DllImport("setupapi.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
		static extern bool SetupAddToDiskSpaceList(IntPtr DiskSpace, string TargetFilespec, ulong FileSize, uint Operation, IntPtr Reserved1, uint Reserved2);

		[DllImport("setupapi.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
		static extern bool SetupQuerySpaceRequiredOnDrive(IntPtr DiskSpace, string DriveSpec, out ulong SpaceRequired, IntPtr Reserved1, uint Reserved2);

		[DllImport("setupapi.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
		static extern bool SetupDestroyDiskSpaceList(IntPtr DiskSpace);

		/// <summary>
		/// Win32 check for whether a path is a UNC path or points to a mapped network drive.
		/// </summary>
		[DllImport("shlwapi.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
		public static extern bool PathIsNetworkPath([MarshalAs(UnmanagedType.LPTStr)] string pszPath);

		/// <summary>
		/// Maps a local drive name to its remote name; length goes in as the buffer size and can
		/// come back as the size needed.
		/// </summary>
		[DllImport("mpr.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
		static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int length);


		/// <summary>
		/// A handle from FindFirstFile must be released with FindClose once FindNextFile returns
		/// false.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		private static extern bool FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData);

		[DllImport("kernel32.dll")]
		public static extern bool FindClose(IntPtr hFindFile);



		/// <summary>
		/// Word ファイルの新規作成（テンプレートから作成）
		/// </summary>
		/// <param name="templateFilePath">[I] テンプレートパス名</param>
		/// <param name="newFilePath">[I] 作成先パス名</param>
		/// <returns>TRUE=成功,FALSE:失敗</returns>
		[DllImport("WordWrap.dll", EntryPoint = "#1", CharSet = CharSet.Auto,	CallingConvention = CallingConvention.Winapi)]
		private static extern bool CreateNewWordFile([In, MarshalAs(UnmanagedType.LPTStr)] string templateFilePath, [In, MarshalAs(UnmanagedType.LPTStr)] string newFilePath);
		#region FolderDesign利用メンバー変数
		/// <summary>
		/// 自動整理処理
		/// </summary>
		System.Timers.Timer autoCleanTimer;
		#endregion FolderDesign利用メンバー変数

		#region 送信済みDictaionのTranscription期限切れチェック
		/// <summary> 本体処理 </summary>
		System.Timers.Timer monitorTimer;
		/// <summary> 期限切れチェック監視間隔：5 × [60秒]：タイマー周期と連動 </summary>
		uint _OverdueCount;
		#endregion 送信済みDictaionのTranscription期限切れチェック

		#region constant Offline Module ( for change folderDesign )
		/// <summary>
		/// Path kept with a leading bracketed token that is not resolved here; backslashes are
		/// escaped C# literals.
		/// </summary>
		internal const string DictationModuleOfflineBasePath = "[PersonalFolder]DORVETRO\\DictationModule\\Off-line";
		#endregion


		/// <summary>
		/// Copies workItem into destFolder through FileCopyAutoConvert, keeping the audio format
		/// and renaming on name clashes, then registers the new item in the folder. Watching is
		/// suspended on the destination and, when one can be resolved, the source folder while the
		/// copy runs. Watching resumes on both the normal path and the exception path. Null
		/// arguments give InvalidArgument. An exception gives Failure.
		/// </summary>
		internal ResultCode CopyDictationSetAsAdaptationData(DSS.FolderLib.Folder destFolder, WorkItemProperties workItem, out WorkItemProperties newItem)
		{
			Logging.Debug(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.Args(destFolder, workItem));

			// Set first so every early return and failure leaves the caller with null rather than
			// an unassigned value.
			newItem = null;

			if (destFolder == null || destFolder.WorkItems == null || workItem == null)
			{
				Logging.Error(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, ResultCode.InvalidArgument.ToString());
				return ResultCode.InvalidArgument;
			}
			ResultCode rtnCode = ResultCode.Success;
			FolderLib.Folder srcFolder = null;
			bool watchSuspended = false;
			try
			{
				// srcFolder can be null when the path matches no known folder; every later use
				// checks for that.
				srcFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, workItem.FilePath);
				FolderReference destFolderRef = null;
				CreateFolderReference(out destFolderRef, destFolder);
				FileCopyAutoConvert command = new FileCopyAutoConvert(destFolderRef, workItem);
				command.ConvertFormat = AudioFormat.CNV_PRESERVE;
				command.AutoRename = true;

				string destFilePath = command.OutputPath;

				// The command gathers leftovers to clean up here; on failure the code reads it
				// back from the command rather than using this local instance.
				TrashDictationInfo trashInfo = new TrashDictationInfo();
				command.TrashInfo = trashInfo;

				// フォルダ監視・同期処理停止
				destFolder.SuspendWatch();
				if (srcFolder != null)
				{
					srcFolder.SuspendWatch();
				}
				// Tells the catch block whether ResumeWatch is still owed. It is cleared right
				// after resuming, so an exception later on cannot resume a second time.
				watchSuspended = true;
				rtnCode = command.ExecuteForAdapt(out newItem);
				if (rtnCode == ResultCode.Success)
				{
					// WorkItems is changed only under workItemSync, the same lock the auto-clean
					// snapshot and the delete path take.
					lock (destFolder.workItemSync)
					{
						destFolder.AddItem(newItem, Folder.EventType.Innner);
					}
				}
				else
				{
					trashInfo = command.TrashInfo;
					FileOperationTrashCleaner.CleanTrash(trashInfo);
				}
				// フォルダ監視・同期処理再開
				destFolder.ResumeWatch();
				if (srcFolder != null)
				{
					srcFolder.ResumeWatch();
				}
				watchSuspended = false;
				Logging.FailedError(rtnCode, CLASSNAME, "CopyToManageFolder", rtnCode.ToString(), new object[] { });
			}
			catch (Exception e)
			{
				Logging.Error(CLASSNAME, "CopyToManageFolder", string.Empty, e);
				rtnCode = ResultCode.Failure;
				// If the exception came before SuspendWatch, nothing is resumed, keeping suspend
				// and resume calls paired.
				if (watchSuspended)
				{
					destFolder.ResumeWatch();
					if (srcFolder != null)
					{
						srcFolder.ResumeWatch();
					}
				}
			}
			return rtnCode;
		}

		/// <summary>
		/// Calling this again while a timer exists does nothing. The first pass runs one minute
		/// after start, and the handler then widens the interval to one hour.
		/// </summary>
		internal ResultCode StartAutoCleanAndPurge()
		{
			if (autoCleanTimer != null)
			{
				return ResultCode.Success;
			}
			ResultCode rt = ResultCode.Success;
			try
			{
				autoCleanTimer = new System.Timers.Timer();
				autoCleanTimer.AutoReset = true;
				// 1 × 60 × 1000 = 60000 ms, so the first clean pass comes about a minute after
				// start.
				autoCleanTimer.Interval = 1 * 60 * 1000.0d;
				autoCleanTimer.Elapsed += new System.Timers.ElapsedEventHandler(autoCleanTimer_Elapsed);
				autoCleanTimer.Enabled = true;
			}
			catch (Exception e)
			{
				Logging.Error(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, e);
				rt = ResultCode.Failure;
			}
			return rt;
		}

		/// <summary>
		/// Disables the timer, waits for any pass in progress to finish, then disposes it. The
		/// field is set to null so a later StartAutoCleanAndPurge can create a fresh timer.
		/// </summary>
		internal ResultCode StopAutoCleanAndPurge()
		{
			if (autoCleanTimer == null)
			{
				return ResultCode.Success;
			}
			Logging.Warn(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "コマンドを停止させます");
			ResultCode rt = ResultCode.Success;
			try
			{
				// Disabling first makes the handler's Enabled checks break out of its folder and
				// item loops, so the wait below ends after the current item rather than after a
				// full pass.
				autoCleanTimer.Enabled = false;
				// Blocks until the current clean pass reaches Set in the finally block of the
				// handler.
				autoCleanProcEvent.WaitOne(-1, false);
				autoCleanTimer.Dispose();
				autoCleanTimer = null;
			}
			catch (Exception e)
			{
				Logging.Warn(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, e);
				rt = ResultCode.Failure;
			}
			Logging.Info(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "コマンドを停止しました");
			return rt;
		}

		// 自動整理・自動clean処理
		private void autoCleanTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// A System.Timers.Timer can raise Elapsed on another thread while a pass is still
			// running. A zero-timeout test of the event makes such a tick return at once, and
			// Reset marks a pass as running.
			if (!autoCleanProcEvent.WaitOne(0, false))
			{
				return;
			}
			autoCleanProcEvent.Reset();
			try
			{
			// From the first pass on, passes run hourly: for example, first at start plus 1
			// minute, then roughly every 60 minutes.
			autoCleanTimer.Interval = 60 * 60 * 1000.0d;
			// 自動整理対象フォルダの選定
			List<string> cleanupsFolder = new List<string>();
			// Phase one only collects target paths under the root lock, skipping device folders
			// and folders with neither auto clean nor auto purge enabled. Phase two looks each
			// path up again, because folders can change between the two phases.
			lock (PCFolderRootSync)
			{
				foreach (FolderLib.Folder folder in this.GetFolders())
				{
					if (this.IsDeviceFolder(folder))
					{
						continue;
					}
					FolderReference reference = null;
					if (this.CreateFolderReference(out reference, folder) != ResultCode.Success)
					{
						continue;
					}
					if ((reference.AutoCleaning != null && reference.AutoCleaning.Enabled) ||
						(reference.AutoPurge != null && reference.AutoPurge.Enabled))
					{
						cleanupsFolder.Add(folder.TargetPath);
					}
				}
			}

			foreach (var folderPath in cleanupsFolder)
			{
				// Set to false by StopAutoCleanAndPurge, which ends the pass early.
				if (!autoCleanTimer.Enabled)
				{
					break;
				}
				List<WorkItemProperties> cleanupsWorkItem = new List<WorkItemProperties>();
				FolderType baseFolderType = FolderType.Unknown;
				DSS.FileOperationLib.CommandParams.DeleteKinds deleteKind = DeleteKinds.Deletecompletely;
				// Slots are [0] months, [1] weeks, [2] days, and only the slot for the configured
				// unit is filled. For example, Unit Week with Period 2 gives {0, 2, 0}.
				int[] timeSpan = new int[3] { 0, 0, 0 };
				#region Manage folder に対して、自動整理を実施
				FolderLib.Folder folder = null;
				lock (PCFolderRootSync)
				{
					folder = this.GetFolder(folderPath);
					if (folder == null)
					{
						continue;
					}
					// ネットワーク切断時はTOに設定しないためreferenceは確認しなくても問題ないが、
					// 自動整理試行エラーによるログ出力を抑止するため制御を挟む。
					// folderのレンジチェックは処理負荷が高く、自動整理のたびにチェックし直すのは避けたい。
					if (!FolderLib.Folder.IsOnline(folder.TargetPath))
					{
						continue;
					}
					// 自動整理対象条件の取得
					FolderReference reference = null;
					this.CreateFolderReference(out reference, folderPath);
					if (reference == null)
					{
						continue;
					}
					if (((reference.AutoCleaning == null || !reference.AutoCleaning.Enabled)) &&
						((reference.AutoPurge == null || !reference.AutoPurge.Enabled)))
					{
						continue;
					}
					// The base type picks the rule. Backup, RecycleBox, Adaptation and
					// AdaptationForwarded use AutoPurge and always delete completely. All other
					// folders use AutoCleaning, whose option can send items to the recycle box
					// instead.
					baseFolderType = this.folderDesignFacade.GetBaseInnerType(folderPath, true);
					if (baseFolderType == FolderType.Backup
							|| baseFolderType == FolderType.RecycleBox
							|| baseFolderType == FolderType.Adaptation
							|| baseFolderType == FolderType.AdaptationForwarded)
					{
						// The first loop keeps a folder when either setting is enabled. Here the
						// branch reads AutoPurge or AutoCleaning, and a null member is skipped.
						if (reference.AutoPurge != null && reference.AutoPurge.Enabled && reference.AutoPurge.Condition.Period > 0)
						{
							switch (reference.AutoPurge.Condition.Unit)
							{
								case FolderAttributes.Conditions.Units.Month:
									{
										timeSpan[0] = (int)reference.AutoPurge.Condition.Period;
										break;
									}
								case FolderAttributes.Conditions.Units.Week:
									{
										timeSpan[1] = (int)reference.AutoPurge.Condition.Period;
										break;
									}
								case FolderAttributes.Conditions.Units.Day:
									{
										timeSpan[2] = (int)reference.AutoPurge.Condition.Period;
										break;
									}
							}
							deleteKind = DeleteKinds.Deletecompletely;
						}
					}
					else
					{
						if (reference.AutoCleaning != null && reference.AutoCleaning.Enabled && reference.AutoCleaning.Condition.Period > 0)
						{
							switch (reference.AutoCleaning.Condition.Unit)
							{
								case FolderAttributes.Conditions.Units.Month:
									{
										timeSpan[0] = (int)reference.AutoCleaning.Condition.Period;
										break;
									}
								case FolderAttributes.Conditions.Units.Week:
									{
										timeSpan[1] = (int)reference.AutoCleaning.Condition.Period;
										break;
									}
								case FolderAttributes.Conditions.Units.Day:
									{
										timeSpan[2] = (int)reference.AutoCleaning.Condition.Period;
										break;
									}
							}
							// Only the MoveToRecycleBox option moves items; any other option
							// deletes completely.
							deleteKind = (reference.AutoCleaning.Option == FolderAttributes.AutoCleaning.Options.MoveToRecycleBox)
											? DeleteKinds.MoveToRecycleBox : DeleteKinds.Deletecompletely;
						}
					}
					// A zero sum means no usable period: the applicable setting is off, its Period
					// is 0, or its unit matched no case. The folder is skipped.
					if (timeSpan[0] + timeSpan[1] + timeSpan[2] <= 0)
					{
						continue;
					}
					if (folder.WorkItems == null)
					{
						continue;
					}
					lock (folder.workItemSync)
					{
						// Copies the item list under the lock, so deleting items later does not
						// change a collection while it is being enumerated.
						cleanupsWorkItem.AddRange(folder.WorkItems.Values);
					}
				}
				#endregion Manage folder に対して、自動整理を実施
				// Items are handled outside the root lock; DeleteWorkItemProperties takes it again
				// for each item, so other work can run between deletions.
				foreach (var workItem in cleanupsWorkItem)
				{
					try
					{
						if (!autoCleanTimer.Enabled)
						{
							break;
						}
						DateTime lastDate = DateTime.MinValue;
						// In folders A to G and custom folders, age is counted only for finished
						// items in the SAVED process state, starting from the transcription
						// completed date. Other items there keep MinValue and are skipped. In all
						// remaining folder types, age counts from the last move date.
						if (	baseFolderType == FolderType.FolderA
								|| baseFolderType == FolderType.FolderB
								|| baseFolderType == FolderType.FolderC
								|| baseFolderType == FolderType.FolderD
								|| baseFolderType == FolderType.FolderE
								|| baseFolderType == FolderType.FolderF
								|| baseFolderType == FolderType.FolderG
								|| baseFolderType == FolderType.CustomFolder)
						{
							if (workItem.DictationStatus == DictationStatus.Finished
									&& workItem.DictationProcess == DictationProcess.SAVED)
							{
								lastDate = workItem.TranscriptionCompletedDate;
							}
						}
						else
						{
							lastDate = workItem.LastMovedDate;
						}
						if (lastDate == DateTime.MinValue)
						{
							continue;
						}
						// Example: lastDate 1 March with {1, 0, 0} gives 1 April, and {0, 2, 0}
						// adds 14 days. The item is removed on the first pass after that moment.
						DateTime compareDate = lastDate;
						compareDate = compareDate.AddMonths(timeSpan[0]);
						compareDate = compareDate.AddDays(timeSpan[1] * 7);
						compareDate = compareDate.AddDays(timeSpan[2]);
						if (compareDate < DateTime.Now)
						{
							DeleteWorkItemProperties(folder, workItem, deleteKind);
						}
					}
					catch (Exception ex)
					{
						Logging.Error(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, ex);
					}
				}
			}

			}
			finally
			{
				// Set in finally, so an exception still lets later ticks run and lets the stop
				// method's WaitOne return.
				autoCleanProcEvent.Set();
			}
		}

		/// <summary>
		/// Removes one item from its folder under the root lock. The item is found again by hash
		/// key in the folder now registered at folder.TargetPath. With Deletecompletely its file
		/// set is deleted. With MoveToRecycleBox it is copied into the recycle-box folder, stamped
		/// as auto-deleted, and its management XML is rewritten. Watching is suspended on both
		/// folders for the duration.
		/// </summary>
		private ResultCode DeleteWorkItemProperties(FolderLib.Folder folder, DSS.DictationLib.WorkItemProperties deleteItem, DeleteKinds deleteKinds)
		{
			if (folder == null || deleteItem == null)
			{
				Logging.Error(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, ResultCode.InvalidArgument.ToString());
				return ResultCode.InvalidArgument;
			}
			Logging.Debug(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.Args(deleteItem.FilePath, deleteKinds));
			// Stays Failure when the hash key is no longer in the pool, for example if the item
			// was already removed after the snapshot was taken.
			ResultCode rt = ResultCode.Failure;
			lock (PCFolderRootSync)
			{
				Folder poolFolder = null;
				Folder recycleBoxFolder = null;

				poolFolder = FileOperation.Instance.Processor.GetFolder(folder.TargetPath);
				if (poolFolder == null || poolFolder.WorkItems == null)
				{
					Logging.Error(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "Get folder:" + Logging.Str(deleteItem.FolderPath));
					// This early return, and the one for the recycle box, leave the root lock
					// normally. The return below comes after poolFolder.SuspendWatch, so it
					// resumes watching on poolFolder first.
					return ResultCode.GetFolderFailure;
				}
				poolFolder.SuspendWatch();
				if (deleteKinds == DeleteKinds.MoveToRecycleBox)
				{
					recycleBoxFolder = FileOperation.Instance.Processor.GetFolderFromType(FolderType.RecycleBox);
					if (recycleBoxFolder == null || recycleBoxFolder.WorkItems == null)
					{
						Logging.Error(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "Get folder:" + FolderType.RecycleBox.ToString());
						poolFolder.ResumeWatch();
						return ResultCode.GetFolderFailure;
					}
					recycleBoxFolder.SuspendWatch();
				}
				lock (poolFolder.workItemSync)
				{
					WorkItemProperties movedItem = null;
					// Uses the instance held by the folder, not the caller's snapshot copy, so
					// deletion and copying act on current properties.
					if (poolFolder.WorkItems.TryGetValue(deleteItem.GetHashKey(), out movedItem))
					{
						WorkItemProperties newItem = null;
						if (deleteKinds == DeleteKinds.Deletecompletely)
						{
							rt = FileOperationUtilities.DeleteItemFileSet(movedItem);
						}
						else
						{
							FolderLib.FolderReference reference = new FolderReference(recycleBoxFolder.TargetPath, recycleBoxFolder.MyFolderType);
							WorkItemProperties trashWorkItem = null;
							FileCopyAutoConvert command = new FileCopyAutoConvert(reference, movedItem);
							command.AutoRename = true;
							rt = command.Execute(false, out newItem, out trashWorkItem);
						}
						if (rt == ResultCode.Success)
						{
							poolFolder.DeleteItem(movedItem, Folder.EventType.Innner);
							// MMS操作ログ対応
							if (newItem != null)
							{
								// ローカル/共有フォルダ外へ移動
								FileOperation.Instance.Processor.OperationLog.ItemMoved(movedItem, poolFolder, recycleBoxFolder);
								// 移動状態履歴の追加
								EditJobHistory history = new EditJobHistory();
								// One timestamp serves both the history entry and DeletedDate, so
								// the two always agree.
								DateTime now = DateTime.Now;
								history.Category = EditJobHistory.HistoryKind.FileAccess_Move;
								history.Kind = EditJobHistory.JobKind.MovementRecord;
								history.EditDate = now;
								history.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
								history.AdditionalValue = string.Empty;
								if (newItem.EditHistory == null)
								{
									newItem.EditHistory = new Queue<EditJobHistory>();
								}
								newItem.EditHistory.Enqueue(history);

								newItem.FolderPath = recycleBoxFolder.TargetPath;
								newItem.OriginalLocation = deleteItem.FilePath;
								newItem.DeletedDate = now;
								FileOperationUtilities.ChangeDictationProcessStatus(newItem, DictationProcess.AUTODELETED, DictationStatus.Finished, true, false);
								DictationXML xml = new DictationXML(newItem.FilePath, newItem.ObjectKind);
								// The XML is rewritten, and the status is pushed through
								// WCSChangeProcessStatus, only when the management file loads. The
								// in-memory newItem is updated and added to the recycle box either
								// way.
								xml.Lock();
								if (xml.LoadFromManageFile())
								{
									xml.FolderPath = newItem.FolderPath;
									xml.OriginalLocation = newItem.OriginalLocation;
									xml.DeletedDate = newItem.DeletedDate;
									xml.DictationProcess = newItem.DictationProcess;
									xml.DictationStatus = newItem.DictationStatus;
									xml.EditHistory = newItem.EditHistory;
									xml.ValidateDictationXML("DeleteWorkItemProperties");
									xml.Save(newItem);
									FileOperationUtilities.WCSChangeProcessStatus(movedItem.FolderPath, newItem.FileName, newItem.DictationProcess, newItem.DictationStatus);
								}
								xml.Unlock();
								if (recycleBoxFolder != null)
								{
									lock (recycleBoxFolder.workItemSync)
									{
										recycleBoxFolder.AddItem(newItem, Folder.EventType.Innner);
									}
								}
								// 基本PCフォルダ以下の場合、音声変換対象の関連音声がある場合は編集中ファイルがあれば削除
								bool isSuccessDelete;
								// Passes the new recycle-box path for a move, or an empty string
								// for a plain deletion.
								UpdateLinkedItemTargetFile(movedItem, newItem.FilePath, out isSuccessDelete);
							}
							else
							{
								FileOperation.Instance.Processor.OperationLog.ItemDeleted(movedItem);
								// 基本PCフォルダ以下の場合、音声変換対象の関連音声がある場合は編集中ファイルがあれば削除
								bool isSuccessDelete;
								UpdateLinkedItemTargetFile(movedItem, String.Empty, out isSuccessDelete);
							}
						}
						Logging.FailedError(rt, CLASSNAME, "DeleteWorkItemProperties", rt.ToString(), new object[] { });
					}
				}
				// Resumed inside the root lock once the work-item lock is released, matching the
				// SuspendWatch calls made above.
				poolFolder.ResumeWatch();
				if (recycleBoxFolder != null)
				{
					recycleBoxFolder.ResumeWatch();
				}
			}	// End Lock(folderRoot)
			return rt;
		}

		/// <summary>
		/// Clears EncryptedLocation, or when set is true fills it from GetSelectFolderPath for the
		/// item's folder, then writes it into the management XML. The in-memory value changes even
		/// when the XML cannot be loaded, which returns Failure. A failed save gives
		/// WorkItemManagementFileUpdateFailure.
		/// </summary>
		internal ResultCode SetEncryptedLocation(WorkItemProperties workItem, bool set)
		{
			if (workItem == null || workItem.FilePath == null)
			{
				return ResultCode.InvalidArgument;
			}
			ResultCode rt = ResultCode.Failure;
			try
			{
				workItem.EncryptedLocation = String.Empty;
				if (set)
				{
					workItem.EncryptedLocation = GetSelectFolderPath(workItem.FolderPath);
				}
				DictationXML xml = new DictationXML(workItem.FilePath, workItem.ObjectKind);
				xml.Lock();
				if (xml.LoadFromManageFile())
				{
					xml.EncryptedLocation = workItem.EncryptedLocation;
					xml.ValidateDictationXML("SetEncryptedLocation");
					rt = xml.Save(workItem) ? ResultCode.Success : ResultCode.WorkItemManagementFileUpdateFailure;
				}
				xml.Unlock();
			}
			catch (Exception e)
			{
				Logging.Error(CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Empty, e);
			}
			return rt;
		}

		/// <summary>
		/// Stores decryptPassword into the reply-encryption routing data only when encryption type
		/// is DSSING and no password is held yet, so the first stored password stays. A null or
		/// empty password gives InvalidArgument. An item without ReplyEncryption, or one that
		/// already has a password, returns Failure.
		/// </summary>
		internal ResultCode SaveRoutingPassword(WorkItemProperties workItem, string decryptPassword)
		{
			if (workItem == null || workItem.FilePath == null)
			{
				return ResultCode.InvalidArgument;
			}
			if (string.IsNullOrEmpty(decryptPassword))
			{
				return ResultCode.InvalidArgument;
			}
			ResultCode rt = ResultCode.Failure;
			try
			{
				if (workItem.ReplyEncryption != null)
				{
					// DSS宛 & パスワード入力
					if (workItem.ReplyEncryption.EncryptionType == ReplyEncryption.EncryptionPlace.DSSING)
					{
						DictationXML xml = new DictationXML(workItem.FilePath, workItem.ObjectKind);
						xml.Lock();
						// The management file is loaded before the password test, so a failed load
						// also leaves the in-memory password untouched.
						if (xml.LoadFromManageFile() && String.IsNullOrEmpty(workItem.ReplyEncryption.Password))
						{
							workItem.ReplyEncryption.Password = decryptPassword;
							xml.RoutingAttribute = workItem.ReplyEncryption;
							xml.ValidateDictationXML("SaveRoutingPassword");
							rt = xml.Save(workItem) ? ResultCode.Success : ResultCode.WorkItemManagementFileUpdateFailure;
						}
						xml.Unlock();
					}
				}
			}
			catch (Exception e)
			{
				Logging.Error(CLASSNAME, "SetRoutingPassword", string.Empty, e);
			}
			return rt;
		}

		/// <summary>
		/// Looks up the password of the item's own folder only; an empty result is returned as null
		/// with Failure.
		/// </summary>
		internal ResultCode GetDefaultDecryptPassword(WorkItemProperties workItem, out string password)
		{
			password = null;
			if (workItem == null || workItem.FilePath == null)
			{
				return ResultCode.InvalidArgument;
			}
			ResultCode rt = ResultCode.Failure;
			this.GetDecryptPasswordFromFolder(workItem.FolderPath, out password);
			if (String.IsNullOrEmpty(password))
			{
				password = null;
			}
			else
			{
				rt = ResultCode.Success;
			}
			return rt;
		}

		/// <summary>
		/// Returns the folder's password only if its password setting is enabled and one of three
		/// holds: this is the transcription module, there is no AutoEncryption setting, or it is
		/// enabled. Example: a non-transcription module with AutoEncryption present but disabled
		/// gets null and Failure. Exceptions are swallowed and also give null and Failure.
		/// </summary>
		internal ResultCode GetDecryptPasswordFromFolder(string folderPath, out string password)
		{
			password = null;
			if (string.IsNullOrEmpty(folderPath))
			{
				return ResultCode.InvalidArgument;
			}
			ResultCode rt = ResultCode.Failure;
			try
			{
				FolderReference folderRef = null;
				this.CreateFolderReference(out folderRef, folderPath);
				if (folderRef != null && folderRef.Password != null && folderRef.Password.Enabled)
				{
					// 復号可能なパスワードは、保護されたパスワード強制 または 自動暗号化有効 のもののみ
					if (this.MyModuleType == ModuleType.TranscriptionModule || folderRef.AutoEncryption == null
						|| (folderRef.AutoEncryption != null && folderRef.AutoEncryption.Enabled))
					{
						password = folderRef.Password.PasswordIs;
					}
				}
			}
			catch (Exception)
			{
			}
			// Normalises an empty password to null, so Success always comes with a non-empty
			// string.
			if (String.IsNullOrEmpty(password))
			{
				password = null;
			}
			else
			{
				rt = ResultCode.Success;
			}
			return rt;
		}

		/// <summary>
		/// Builds candidate passwords in a fixed order: the original location's folder for
		/// adaptation data, then the item's current folder, then the item's own EncryptionPassword.
		/// Duplicates are kept.
		/// </summary>
		internal ResultCode GetDefaultDecryptPassword(WorkItemProperties workItem, out List<string> passwordList)
		{
			passwordList = new List<string>();

			if (workItem == null || string.IsNullOrEmpty(workItem.FolderPath))
			{
				return ResultCode.InvalidArgument;
			}

			try
			{
				// 適用学習データから作成されたor既に復号可能なパスワードが元ファイルと同じだったら比較しない
				try
				{
					if (workItem.IsAdaptationData)
					{
						// A null OriginalLocation gives a null directory, and the lookup rejects
						// it as InvalidArgument. The inner catch keeps an exception here from
						// skipping the current-folder lookup below.
						string originalFolderPath = Path.GetDirectoryName(workItem.OriginalLocation);
						string originalPassword;
						if (this.GetDecryptPasswordFromFolder(originalFolderPath, out originalPassword) == ResultCode.Success)
						{
							passwordList.Add(originalPassword);
						}
					}
				}
				catch (Exception e)
				{
					Logging.Error(MethodBase.GetCurrentMethod(), String.Empty, e);
				}

				string password;
				if (GetDecryptPasswordFromFolder(workItem.FolderPath, out password) == ResultCode.Success)
				{
					passwordList.Add(password);
				}

				if (!string.IsNullOrEmpty(workItem.EncryptionPassword))
				{
					passwordList.Add(workItem.EncryptionPassword);
				}
			}
			catch (Exception e)
			{
				Logging.Error(MethodBase.GetCurrentMethod(), String.Empty, e);
			}

			// 結果が正しくなかったら内容をクリア
			ResultCode rt = ResultCode.Failure;
			// Each entry added above is non-empty, so this gives Success exactly when at least one
			// candidate was found.
			foreach (string word in passwordList)
			{
				if (word != null)
				{
					rt = ResultCode.Success;
					break;
				}
			}
			if (rt != ResultCode.Success)
			{
				passwordList.Clear();
			}

			return rt;
		}

		/// <summary>
		/// Same order as the work-item overload but taking paths directly, and without the item's
		/// own EncryptionPassword. An empty originalLocationFolderPath adds nothing.
		/// </summary>
		internal ResultCode GetDefaultDecryptPassword(string folderPath, string originalLocationFolderPath, bool isAdaptationData, out List<string> passwordList)
		{
			passwordList = new List<string>();

			if (string.IsNullOrEmpty(folderPath))
			{
				return ResultCode.InvalidArgument;
			}

			try
			{
				// 適用学習データから作成されたor既に復号可能なパスワードが元ファイルと同じだったら比較しない
				try
				{
					if (isAdaptationData)
					{
						string originalPassword;
						if (this.GetDecryptPasswordFromFolder(originalLocationFolderPath, out originalPassword) == ResultCode.Success)
						{
							passwordList.Add(originalPassword);
						}
					}
				}
				catch (Exception e)
				{
					Logging.Error(MethodBase.GetCurrentMethod(), String.Empty, e);
				}

				string password;
				if (GetDecryptPasswordFromFolder(folderPath, out password) == ResultCode.Success)
				{
					passwordList.Add(password);
				}
			}
			catch (Exception e)
			{
				Logging.Error(MethodBase.GetCurrentMethod(), String.Empty, e);
			}

			// 結果が正しくなかったら内容をクリア
			ResultCode rt = ResultCode.Failure;
			foreach (string word in passwordList)
			{
				if (word != null)
				{
					rt = ResultCode.Success;
					break;
				}
			}
			if (rt != ResultCode.Success)
			{
				passwordList.Clear();
			}

			return rt;
		}

		#region 送信済みDictaionのTranscription期限切れチェック
		/// <summary>
		/// Only the transcription module gets the overdue monitor; other modules return Success
		/// without a timer. Calling this again while the timer exists does nothing.
		/// </summary>
		internal ResultCode InitializeMonitor()
		{
			if (MyModuleType == ModuleType.TranscriptionModule)
			{
				Logging.Info(CLASSNAME, MethodBase.GetCurrentMethod().Name, "「送信済みDictaionのTranscription期限切れチェック」の対象モジュールです");
			}
			else
			{
				Logging.Info(CLASSNAME, MethodBase.GetCurrentMethod().Name, "「送信済みDictaionのTranscription期限切れチェック」の対象外モジュールです");
				return ResultCode.Success;
			}

			if (monitorTimer != null)
			{
				return ResultCode.Success;
			}
			ResultCode rt = ResultCode.Success;
			_OverdueCount = 5;		// 起動直後の判定実行のため 5 に設定
			try
			{
				monitorTimer = new System.Timers.Timer();
				monitorTimer.AutoReset = true;
				monitorTimer.Interval = 1 * 60 * 1000.0d;       // 60秒（sec）
				monitorTimer.Elapsed += new System.Timers.ElapsedEventHandler(monitorTimer_Elapsed);
				monitorTimer.Enabled = true;
			}
			catch (Exception e)
			{
				Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, string.Empty, e);
				rt = ResultCode.Failure;
			}
			return rt;
		}

		/// <summary>
		/// Same shutdown order as StopAutoCleanAndPurge: disable, wait for the running check,
		/// dispose, then null the field so InitializeMonitor can start again.
		/// </summary>
		internal ResultCode TerminateMonitor()
		{
			if (monitorTimer == null)
			{
				return ResultCode.Success;
			}
			Logging.Warn(CLASSNAME, MethodBase.GetCurrentMethod().Name, "コマンドを停止させます");
			ResultCode rt = ResultCode.Success;
			try
			{
				monitorTimer.Enabled = false;
				monitorProcEvent.WaitOne(-1, false);
				monitorTimer.Dispose();
				monitorTimer = null;
			}
			catch (Exception e)
			{
				Logging.Warn(CLASSNAME, MethodBase.GetCurrentMethod().Name, string.Empty, e);
				rt = ResultCode.Failure;
			}
			Logging.Info(CLASSNAME, MethodBase.GetCurrentMethod().Name, "コマンドを停止しました");
			return rt;
		}

		/// <summary>
		/// The one-minute timer runs the overdue check every fifth tick. Starting from 5, tick 1
		/// runs the check and resets the count to 0, then the increment makes it 1. Ticks 2 to 5
		/// raise it to 5, so tick 6 runs again, then ticks 11, 16 and so on. Overlapping ticks are
		/// dropped through the same event test the clean timer uses.
		/// </summary>
		private void monitorTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (!this.monitorProcEvent.WaitOne(0, false))
			{
				return;
			}
			this.monitorProcEvent.Reset();

			// タイマー 1 分周期で「送信済みDictaionのTranscription期限切れチェック」を 5分周期 で実行
			if (_OverdueCount == 5)			// 5分周期判定
			{
				this.NoticeOverdueDictation();

				_OverdueCount = 0;			// 周期判定変数の再初期化
			}
			_OverdueCount++;

			this.monitorProcEvent.Set();
		}
		#endregion 送信済みDictaionのTranscription期限切れチェック
	}
}
