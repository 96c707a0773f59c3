/*
 * Represents a folder on a device. Its existence is checked through ClientDeviceDirectory when
 * RemoteSession is in VPN mode and through the local file system otherwise. It never registers a
 * folder watcher, so its suspend and resume calls do nothing.
 */
using System;
using System.Collections;
using System.IO;
using DSS.CFAWrapperLib;
using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;
using DSS.WorkflowLib;

namespace DSS.FolderLib
{
	[Serializable]
	internal class DeviceFolder : Folder
	{
		private const string className = "DeviceFolder";

		internal DeviceFolder(Folder parentFolder, string folderPath, FoldersTargetFile targetType, FolderType myFolderType, ArrayList extentions) : base(parentFolder, folderPath, targetType, myFolderType)
		{
		}

		internal DeviceFolder(Folder parentFolder, string folderPath, FoldersTargetFile targetType, FolderType myFolderType) : base(parentFolder, folderPath, targetType, myFolderType)
		{
		}

		/// <summary>
		/// A missing folder is logged as a warning and returns false before any extensions or
		/// notice controller are set. Extensions passed to the constructor are not kept; this call
		/// supplies them.
		/// </summary>
		internal override bool Initialize(ArrayList extentions)
		{
			bool folderExists = false;
			if (RemoteSession.IsVpnMode)
			{
				folderExists = ClientDeviceDirectory.Exists(this.targetPath);
			}
			else
			{
				folderExists = Directory.Exists(this.targetPath);
			}
			if (!folderExists)
			{
				Logging.Warn("DeviceFolder", "Initialize", this.targetPath);
				return false;
			}
			if (this.Extentions == null)
			{
				this.Extentions = new ArrayList();
			}
			this.Extentions = extentions;
			this.myNotifyEventControler = new NotifyEventControler();
			Logging.Info("DeviceFolder", "Initialize", this.targetPath);
			return true;
		}

		/// <summary>
		/// No watcher is ever paused here, so both suspend and resume report false.
		/// </summary>
		internal override bool SuspendWatch()
		{
			return false;
		}

		internal override bool ResumeWatch()
		{
			return false;
		}
	}
}
