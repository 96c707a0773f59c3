/*
 * Event data holding a folder path and an online flag, both read-only after construction; a null
 * path becomes an empty string.
 */
using System;

namespace DSS.App.FileDownloader
{
	public class FolderAccessEventArgs : EventArgs
	{
		string folderPath = string.Empty;
		public string FolderPath
		{
			get { return folderPath; } 
		}

		bool isOnline = false;
		public bool IsOnline
		{
			get { return isOnline; }
		}

		internal FolderAccessEventArgs(string folderPath, bool online)
		{
			this.folderPath = (folderPath != null ? folderPath : string.Empty);
			this.isOnline = online;
		}
	}
}
