/*
 * Tracks the work items of one directory in a dictionary keyed by GetHashKey and guarded by
 * workItemSync. Initialize registers the path with the shared FolderWatcherManager and creates the
 * NotifyEventControler. AddItem, ChangeItem and DeleteItem update the dictionary, then queue add,
 * change or delete notices that callers drain through the Get*Notice methods. Last-write times of
 * the file and of its management file, read through FindFirstFile, decide whether a watcher event
 * really changed a stored item. Notices are queued only after Initialize has created the
 * controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;
using DSS.UtilityLib;

namespace DSS.FolderLib
{
	[Serializable]
	internal class Folder
	{
		/// <summary>
		/// Used only to read the find data of one named path; each returned handle is closed at
		/// once with FindClose.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "FindFirstFile")]
		private static extern IntPtr FindFirstFile(string lpFileName, out Folder.WIN32_FIND_DATA lpFindFileData);

		[DllImport("kernel32.dll", EntryPoint = "FindClose")]
		public static extern bool FindClose(IntPtr hFindFile);

		internal Folder(Folder parentFolder, string folderPath, FoldersTargetFile targetType, FolderType myFolderType, ArrayList extentions) : this(parentFolder, folderPath, targetType, myFolderType)
		{
			this.extentions = extentions;
		}

		/// <summary>
		/// A null path becomes an empty string, which Initialize then rejects. The product version
		/// is captured once here and is serialized with the folder.
		/// </summary>
		internal Folder(Folder parentFolder, string folderPath, FoldersTargetFile targetType, FolderType myFolderType)
		{
			this.parentFolder = parentFolder;
			this.targetPath = (folderPath ?? string.Empty);
			this.targetType = targetType;
			this.myFolderType = myFolderType;
			this.version = Application.ProductVersion;
		}

		internal Dictionary<string, WorkItemProperties> WorkItems
		{
			get
			{
				return this.workItems;
			}
			set
			{
				this.workItems = value;
			}
		}

		internal FoldersTargetFile TargetType
		{
			get
			{
				return this.targetType;
			}
		}

		internal string Version
		{
			get
			{
				return this.version;
			}
		}

		internal ArrayList Extentions
		{
			get
			{
				return this.extentions;
			}
			set
			{
				// A null value is replaced by an empty list. When a watcher is attached, it
				// receives the new list so that its filtering follows the change.
				this.extentions = ((value != null) ? value : new ArrayList());
				if (this.folderWatcher != null)
				{
					this.folderWatcher.UpdateExtentions(this.extentions);
				}
			}
		}

		internal string TargetPath
		{
			get
			{
				return this.targetPath;
			}
		}

		internal string OfflinePath
		{
			get
			{
				// Null is mapped to an empty string. The setter stores a trimmed value, or null
				// for empty input.
				string path = this.offlinePath;
				if (string.IsNullOrEmpty(path))
				{
					path = string.Empty;
				}
				return path;
			}
			set
			{
				try
				{
					if (!string.IsNullOrEmpty(value))
					{
						this.offlinePath = value.Trim();
					}
					else
					{
						this.offlinePath = null;
					}
				}
				catch (Exception ex)
				{
					Logging.Error("Folder", "OfflinePath", (value != null) ? value : "(null)", ex);
				}
			}
		}

		internal string EffectivePath
		{
			get
			{
				string result = this.targetPath;
				// The offline path is used only while the folder is offline and an offline path is
				// set. For example, an offline folder whose OfflinePath was never assigned still
				// yields TargetPath.
				if (!this.onlineStatus && !string.IsNullOrEmpty(this.offlinePath))
				{
					result = this.offlinePath;
				}
				return result;
			}
		}

		internal FolderType MyFolderType
		{
			get
			{
				return this.myFolderType;
			}
		}

		internal bool OnlineStatus
		{
			get
			{
				return this.onlineStatus;
			}
			set
			{
				this.onlineStatus = value;
			}
		}

		internal Folder ParentFolder
		{
			get
			{
				return this.parentFolder;
			}
		}

		internal long Contents
		{
			get
			{
				return this.contents;
			}
			set
			{
				this.contents = value;
			}
		}

		internal long Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}

		internal long SizeOnDisk
		{
			get
			{
				return this.sizeOnDisk;
			}
			set
			{
				this.sizeOnDisk = value;
			}
		}

		internal DateTime CratedDate
		{
			get
			{
				return this.created;
			}
			set
			{
				this.created = value;
			}
		}

		internal static bool IsNetworkFolder(string path)
		{
			bool result;
			try
			{
				// An empty path gives false without asking the checker. Any exception from the
				// checker is logged and also reported as false.
				result = (!string.IsNullOrEmpty(path) && FolderAccessChecker.GetInstance().IsNetwork(path));
			}
			catch (Exception e)
			{
				Logging.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
				result = false;
			}
			return result;
		}

		internal static bool IsOnline(string path)
		{
			return Folder.IsOnline(path, false);
		}

		internal static bool IsOnline(string path, bool check)
		{
			bool result = false;
			// The check flag is passed straight to the checker singleton. A null or empty path
			// yields false.
			if (!string.IsNullOrEmpty(path))
			{
				result = FolderAccessChecker.GetInstance().IsOnline(path, check);
			}
			return result;
		}

		/// <summary>
		/// Extensions are stored first, so they are kept even when the path is rejected. A path
		/// longer than 250 characters is rejected, so 251 fails and 250 passes.
		/// </summary>
		internal virtual bool Initialize(ArrayList extentions)
		{
			if (this.Extentions == null)
			{
				this.Extentions = new ArrayList();
			}
			this.Extentions = extentions;
			if (string.IsNullOrEmpty(this.targetPath) || this.targetPath.Length > 250)
			{
				return false;
			}
			// Subfolders get no watcher of their own. The null check stops a repeated Initialize
			// from adding the same path to the manager twice.
			if (this.myFolderType != FolderType.SubFolder && this.folderWatcher == null)
			{
				FolderWatcherManager instance = FolderWatcherManager.GetInstance();
				instance.AddFolder(this.targetPath, extentions);
				this.folderWatcher = instance.GetFolderWatcher(this.targetPath);
			}
			// Any earlier controller is replaced, which discards its pending notices.
			this.myNotifyEventControler = new NotifyEventControler();
			Logging.Info("Folder", "Initialize", this.targetPath);
			return true;
		}

		internal virtual void Terminate()
		{
			// The manager is touched only when a watcher was obtained, so subfolders and
			// uninitialized folders skip removal.
			if (this.folderWatcher != null)
			{
				FolderWatcherManager.GetInstance().RemoveFolder(this.targetPath);
				this.folderWatcher = null;
			}
		}

		internal virtual bool SuspendWatch()
		{
			bool result = true;
			// Only the first suspension pauses the watch; later calls only raise the count. If
			// pausing fails, the count stays at zero so the next call tries again.
			if (this.suspendCount == 0)
			{
				if (FolderWatcherManager.GetInstance().PauseWatch(this.targetPath, true) == ResultCode.SUCCESS)
				{
					this.suspendCount++;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				this.suspendCount++;
			}
			return result;
		}

		internal virtual bool ResumeWatch()
		{
			bool result = true;
			// A single resume unpauses and clears the count however many suspensions came before.
			// For example, two suspensions give a count of 2, and one resume restores watching
			// with the count at 0. If unpausing fails, the count is kept so a later call can
			// retry.
			if (this.suspendCount > 0)
			{
				if (FolderWatcherManager.GetInstance().PauseWatch(this.targetPath, false) == ResultCode.SUCCESS)
				{
					this.suspendCount = 0;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		internal virtual void GetAddNotice(bool remove, out List<WorkItemProperties> itemList)
		{
			// The list stays null when there is no controller, which is the case before Initialize
			// and after deserialization.
			itemList = null;
			if (this.myNotifyEventControler != null)
			{
				this.myNotifyEventControler.GetAddNotice(remove, out itemList);
			}
		}

		internal virtual void GetChangeNotice(bool remove, out List<WorkItemProperties> itemList)
		{
			itemList = null;
			if (this.myNotifyEventControler != null)
			{
				this.myNotifyEventControler.GetChangeNotice(remove, out itemList);
			}
		}

		internal virtual void GetDeleteNotice(bool remove, out List<WorkItemProperties> itemList)
		{
			itemList = null;
			if (this.myNotifyEventControler != null)
			{
				this.myNotifyEventControler.GetDeleteNotice(remove, out itemList);
			}
		}

		internal virtual void GetOtherNotice(bool remove, out List<string> itemList)
		{
			itemList = null;
			if (this.myNotifyEventControler != null)
			{
				this.myNotifyEventControler.GetOtherNotice(remove, out itemList);
			}
		}

		internal virtual void RegisterOtherNotice(string filePath)
		{
			if (this.myNotifyEventControler != null)
			{
				this.myNotifyEventControler.RegisterOtherNotice(filePath);
			}
		}

		internal virtual bool AddItem(WorkItemProperties targetItem, Folder.EventType eventType)
		{
			if (this.WorkItems == null || targetItem == null)
			{
				return false;
			}
			string logLabel = string.Format("AddItem ({0})", eventType);
			Logging.Info("Folder", logLabel, Logging.Args(new object[]
			{
				targetItem.FilePath
			}));
			// Timestamps are refreshed from disk first, so IsDiffer compares current times against
			// those of the stored item.
			this.SetLastWriteTime(targetItem);
			WorkItemProperties workItemProperties = null;
			lock (this.workItemSync)
			{
				try
				{
					string key = targetItem.GetHashKey();
					this.WorkItems.TryGetValue(key, out workItemProperties);
					bool storeItem = true;
					// Only watcher events are filtered. An existing item with unchanged times is
					// left as it is, and no notice is raised. Other event types always overwrite
					// the entry.
					if (eventType == Folder.EventType.FolderWatcher)
					{
						storeItem = false;
						if (workItemProperties == null)
						{
							storeItem = true;
						}
						else if (this.IsDiffer(targetItem, workItemProperties))
						{
							storeItem = true;
						}
					}
					if (!storeItem)
					{
						// Returning here leaves the lock and skips all notices.
						return true;
					}
					this.WorkItems[key] = targetItem;
				}
				catch (Exception e)
				{
					Logging.Error("Folder", logLabel, string.Empty, e);
				}
			}
			if (this.myNotifyEventControler != null)
			{
				// An existing entry produces a change notice. A new entry produces an add notice,
				// and any pending change or delete notice for it is cleared, so consumers see a
				// single add.
				if (workItemProperties != null)
				{
					this.myNotifyEventControler.RegisterChangeNotice(targetItem);
				}
				else
				{
					this.myNotifyEventControler.RegisterAddNotice(targetItem);
					this.myNotifyEventControler.RemoveChangeNotice(targetItem);
					this.myNotifyEventControler.RemoveDeleteNotice(targetItem);
				}
			}
			return true;
		}

		/// <summary>
		/// Follows the same path as AddItem, so a change to an item not yet stored is recorded and
		/// announced as an add.
		/// </summary>
		internal virtual bool ChangeItem(WorkItemProperties targetItem, Folder.EventType eventType)
		{
			if (this.WorkItems == null || targetItem == null)
			{
				return false;
			}
			string logLabel = string.Format("ChangeItem ({0})", eventType);
			Logging.Info("Folder", logLabel, Logging.Args(new object[]
			{
				targetItem.FilePath
			}));
			this.SetLastWriteTime(targetItem);
			WorkItemProperties workItemProperties = null;
			lock (this.workItemSync)
			{
				try
				{
					string key = targetItem.GetHashKey();
					this.WorkItems.TryGetValue(key, out workItemProperties);
					bool storeItem = true;
					if (eventType == Folder.EventType.FolderWatcher)
					{
						storeItem = false;
						// A watcher change for an unknown item is stored here rather than dropped.
						if (workItemProperties == null)
						{
							Logging.Info("Folder", logLabel, "管理下にないためここで登録");
							storeItem = true;
						}
						else if (this.IsDiffer(targetItem, workItemProperties))
						{
							storeItem = true;
						}
					}
					if (!storeItem)
					{
						return true;
					}
					this.WorkItems[key] = targetItem;
				}
				catch (Exception e)
				{
					Logging.Error("Folder", logLabel, string.Empty, e);
				}
			}
			if (this.myNotifyEventControler != null)
			{
				if (workItemProperties != null)
				{
					this.myNotifyEventControler.RegisterChangeNotice(targetItem);
				}
				else
				{
					this.myNotifyEventControler.RegisterAddNotice(targetItem);
					this.myNotifyEventControler.RemoveChangeNotice(targetItem);
					this.myNotifyEventControler.RemoveDeleteNotice(targetItem);
				}
			}
			return true;
		}

		internal virtual bool DeleteItem(WorkItemProperties targetItem, Folder.EventType eventType)
		{
			if (this.WorkItems == null || targetItem == null)
			{
				return false;
			}
			string logLabel = string.Format("DeleteItem ({0})", eventType);
			Logging.Info("Folder", logLabel, Logging.Args(new object[]
			{
				targetItem.FilePath
			}));
			// A watcher delete is ignored while the file still exists, and the item stays tracked.
			// Other event types remove the entry regardless; removing an absent key does nothing.
			if (eventType == Folder.EventType.FolderWatcher && File.Exists(targetItem.FilePath))
			{
				Logging.Info("Folder", logLabel, "ファイルが存在するため、管理対象から外さない");
				return false;
			}
			lock (this.workItemSync)
			{
				try
				{
					this.WorkItems.Remove(targetItem.GetHashKey());
				}
				catch (Exception e)
				{
					Logging.Error("Folder", logLabel, string.Empty, e);
				}
			}
			if (this.myNotifyEventControler != null)
			{
				// Pending add and change notices are cancelled so that consumers see only the
				// delete.
				this.myNotifyEventControler.RemoveAddNotice(targetItem);
				this.myNotifyEventControler.RemoveChangeNotice(targetItem);
				this.myNotifyEventControler.RegisterDeleteNotice(targetItem);
			}
			return true;
		}

		/// <summary>
		/// Reads the last-write times of the file and of its management file, whose name comes from
		/// DictationXML.GetManagementFileName. When FindFirstFile finds no match, the earlier times
		/// stay unchanged; only an exception resets a time to zero. Each lookup has its own try, so
		/// a failure on the first does not skip the second.
		/// </summary>
		internal void SetLastWriteTime(WorkItemProperties workItem)
		{
			if (workItem == null)
			{
				Logging.Error("Folder", "SetLastWriteTime", "workItem is null.");
				return;
			}
			string filePath = workItem.FilePath;
			if (string.IsNullOrEmpty(filePath))
			{
				Logging.Error("Folder", "SetLastWriteTime", "path is null or empty.");
				return;
			}
			try
			{
				Folder.WIN32_FIND_DATA win32_FIND_DATA;
				IntPtr intPtr = Folder.FindFirstFile(filePath, out win32_FIND_DATA);
				if (intPtr != Folder.INVALID_HANDLE_VALUE)
				{
					Folder.FindClose(intPtr);
					WorkItemProperties.DSS_FILETIME dss_FILETIME;
					dss_FILETIME.dwHighDateTime = win32_FIND_DATA.ftLastWriteTime.dwHighDateTime;
					dss_FILETIME.dwLowDateTime = win32_FIND_DATA.ftLastWriteTime.dwLowDateTime;
					workItem.LastWriteTimeOfFile = dss_FILETIME;
				}
			}
			catch (Exception e)
			{
				Logging.Error("Folder", "SetLastWriteTime", string.Empty, e);
				WorkItemProperties.DSS_FILETIME dss_FILETIME;
				dss_FILETIME.dwHighDateTime = 0;
				dss_FILETIME.dwLowDateTime = 0;
				workItem.LastWriteTimeOfFile = dss_FILETIME;
			}
			try
			{
				string managementFileName = DictationXML.GetManagementFileName(filePath);
				Folder.WIN32_FIND_DATA win32_FIND_DATA;
				IntPtr intPtr = Folder.FindFirstFile(managementFileName, out win32_FIND_DATA);
				if (intPtr != Folder.INVALID_HANDLE_VALUE)
				{
					Folder.FindClose(intPtr);
					WorkItemProperties.DSS_FILETIME dss_FILETIME2;
					dss_FILETIME2.dwHighDateTime = win32_FIND_DATA.ftLastWriteTime.dwHighDateTime;
					dss_FILETIME2.dwLowDateTime = win32_FIND_DATA.ftLastWriteTime.dwLowDateTime;
					workItem.LastWriteTimeOfManagedFile = dss_FILETIME2;
				}
			}
			catch (Exception e2)
			{
				Logging.Error("Folder", "SetLastWriteTime", string.Empty, e2);
				WorkItemProperties.DSS_FILETIME dss_FILETIME;
				dss_FILETIME.dwHighDateTime = 0;
				dss_FILETIME.dwLowDateTime = 0;
				workItem.LastWriteTimeOfManagedFile = dss_FILETIME;
			}
		}

		/// <summary>
		/// Compares both halves of both FILETIMEs, and any mismatch gives true. An exception while
		/// comparing also counts as a difference, so AddItem and ChangeItem store the item.
		/// </summary>
		internal bool IsDiffer(WorkItemProperties itemA, WorkItemProperties ItemB)
		{
			bool result;
			try
			{
				if (itemA.LastWriteTimeOfFile.dwHighDateTime != ItemB.LastWriteTimeOfFile.dwHighDateTime || itemA.LastWriteTimeOfFile.dwLowDateTime != ItemB.LastWriteTimeOfFile.dwLowDateTime)
				{
					result = true;
				}
				else if (itemA.LastWriteTimeOfManagedFile.dwHighDateTime != ItemB.LastWriteTimeOfManagedFile.dwHighDateTime || itemA.LastWriteTimeOfManagedFile.dwLowDateTime != ItemB.LastWriteTimeOfManagedFile.dwLowDateTime)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch (Exception e)
			{
				Logging.Error("Folder", "IsDiffer", string.Empty, e);
				result = true;
			}
			return result;
		}

		private const string className = "Folder";

		/// <summary>
		/// This is the Win32 invalid-handle value that FindFirstFile returns when nothing matches.
		/// </summary>
		private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

		/// <summary>
		/// Entries are read and written under workItemSync in AddItem, ChangeItem and DeleteItem.
		/// The WorkItems setter can swap in a different dictionary.
		/// </summary>
		protected Dictionary<string, WorkItemProperties> workItems = new Dictionary<string, WorkItemProperties>();

		internal readonly Folder parentFolder;

		/// <summary>
		/// This field is not serialized, so a deserialized folder has no watcher until Initialize
		/// runs.
		/// </summary>
		[NonSerialized]
		protected FolderWatcher folderWatcher;

		/// <summary>
		/// This field is null after deserialization, so notices are dropped and the Get*Notice
		/// methods return null until Initialize runs.
		/// </summary>
		[NonSerialized]
		protected NotifyEventControler myNotifyEventControler;

		internal object workItemSync = new object();

		protected readonly FoldersTargetFile targetType;

		protected readonly string version;

		protected ArrayList extentions;

		protected readonly string targetPath;

		protected string offlinePath = string.Empty;

		protected readonly FolderType myFolderType;

		protected bool onlineStatus = true;

		protected long contents;

		protected long size;

		protected long sizeOnDisk;

		protected DateTime created = DateTime.MinValue;

		/// <summary>
		/// The count restarts at zero after deserialization.
		/// </summary>
		[NonSerialized]
		protected int suspendCount;

		/// <summary>
		/// Only FolderWatcher triggers the timestamp filter in AddItem and ChangeItem and the
		/// existence check in DeleteItem.
		/// </summary>
		internal enum EventType
		{
			FolderWatcher,
			RefreshAllItem,
			Innner
		}

		/// <summary>
		/// The sequential layout and Auto charset match the structure that the FindFirstFile import
		/// fills. Of its fields, only ftLastWriteTime is read.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct WIN32_FIND_DATA
		{
			public uint dwFileAttributes;

			public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;

			public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;

			public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;

			public uint nFileSizeHigh;

			public uint nFileSizeLow;

			public uint dwReserved0;

			public uint dwReserved1;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string cFileName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
			public string cAlternateFileName;
		}
	}
}
