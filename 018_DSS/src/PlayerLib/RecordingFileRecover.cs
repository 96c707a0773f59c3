using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace DSS.PlayerLib
{
	/// <summary>
	/// 録音ファイルの回復: dictations whose edit ended without being saved or closed (the program
	/// ended) keep the recovery information the player wrote (RecoveryData) in its temporary folder.
	/// Recovery writes it into each dictation's header, so the index marks, verbal comments and job
	/// data are those of the edit, and removes it.
	/// </summary>
	internal class RecordingFileRecover
	{
		private static string[] RecoveryFiles()
		{
			return Directory.GetFiles(FileUtil.GetTempFolderPath(), "*" + RecoveryData.Extension);
		}

		/// <summary>Whether recovery information is left.</summary>
		internal bool IsWorkingFile()
		{
			return RecoveryFiles().Length > 0;
		}

		/// <summary>
		/// Recovers the dictations and tells their paths. The information is removed whether or
		/// not it could be written (a dictation no longer there, or without a DSS header).
		/// </summary>
		internal ResultCode Recovery(out string[] files)
		{
			List<string> recovered = new List<string>();
			ResultCode result = ResultCode.Success;
			foreach (string file in RecoveryFiles())
			{
				RecoveryData data = RecoveryData.Read(file);
				if (data != null && File.Exists(data.DictationPath))
				{
					ResultCode written = data.WriteToHeader();
					if (written == ResultCode.Success)
					{
						recovered.Add(data.DictationPath);
					}
					else
					{
						PlayerLog.Error(MethodBase.GetCurrentMethod(), data.DictationPath);
						result = written;
					}
				}
				File.Delete(file);
			}
			files = recovered.ToArray();
			return result;
		}
	}
}
