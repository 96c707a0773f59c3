/*
 * Wraps one FolderWatcherManager.WatchInfo record and edits it in place. UpdateExtentions replaces
 * its extension list. EnableWatch and DisableWatch set its flag and confirm the change by reading
 * it back. Without an info record, the two watch methods return SystemMalfunction and
 * UpdateExtentions does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DSS.FileOperationLib.Log;

namespace DSS.FolderLib
{
	internal class FolderWatcher
	{
		private const string className = "FolderWatcher";

		private FolderWatcherManager.WatchInfo watchInfo = null;

		#region construct and destruct
		internal FolderWatcher(FolderWatcherManager.WatchInfo info)
		{
			this.watchInfo = info;
		}

		~FolderWatcher()
		{
		}
		#endregion

		internal void UpdateExtentions(ArrayList extensions)
		{
			if(watchInfo == null) return;

			try
			{
				if(extensions == null)
				{
					// A null list becomes an empty list, so Extensions is not left null.
					watchInfo.Extensions = new List<string>();
				}
				else
				{
					// ToArray(typeof(string)) throws if any element is not a string; the error is
					// logged and the previous list stays in place.
					watchInfo.Extensions = new List<string>((string[])extensions.ToArray(typeof(string))); 
				}
			}
			catch (Exception ex)
			{
				Logging.Error(className, "UpdateExtentions", watchInfo.FolderPath, ex);
			}
		}

		#region public method
		internal ResultCode EnableWatch()
		{
			if(watchInfo == null) return ResultCode.SystemMalfunction;

			watchInfo.EnableWatch = true;

			if(!watchInfo.EnableWatch) return ResultCode.SystemMalfunction;
			else return ResultCode.Success;
		}

		internal ResultCode DisableWatch()
		{
			if(watchInfo == null) return ResultCode.SystemMalfunction;

			watchInfo.EnableWatch = false;

			if(watchInfo.EnableWatch) return ResultCode.SystemMalfunction;
			else return ResultCode.Success;
		}
		#endregion
	}
}
