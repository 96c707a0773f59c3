using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using DSS.DssFormat;

namespace DSS.PlayerLib
{
	/// <summary>
	/// 回復情報: what an edit of a dictation changed and has not saved yet (its instruction comment,
	/// job data, index marks and verbal comments), kept in a file of the player's temporary folder
	/// until the edit is saved or closed, so an interrupted edit can be restored.
	/// </summary>
	internal class RecoveryData
	{
		private readonly string path;

		internal string InstructionCommentPath;
		internal JobData JobData;
		internal int[] IndexMarks;
		internal DssVerbalComment[] VerbalComments;

		/// <param name="path">編集中の口述ファイル</param>
		internal RecoveryData(string path)
		{
			this.path = path;
		}

		/// <summary>The recovery file of the dictation: named after its path, so each dictation has its own.</summary>
		private string FilePath
		{
			get
			{
				using (MD5 md5 = MD5.Create())
				{
					byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(this.path.ToLowerInvariant()));
					string name = BitConverter.ToString(hash).Replace("-", string.Empty) + ".recovery.xml";
					return Path.Combine(FileUtil.GetTempFolderPath(), name);
				}
			}
		}

		/// <summary>
		/// 回復情報を保存する
		/// </summary>
		/// <returns>リザルトコード</returns>
		internal ResultCode Save()
		{
			try
			{
				XElement job = new XElement("JobData",
					new XAttribute("AuthorID", this.JobData.AuthorID ?? string.Empty),
					new XAttribute("WorkTypeID", this.JobData.WorkTypeID ?? string.Empty),
					new XAttribute("Notes", this.JobData.Notes ?? string.Empty),
					new XAttribute("PriorityStatus", this.JobData.PriorityStatus),
					new XAttribute("PriorityLevel", this.JobData.PriorityLevel));
				foreach (DssOptionItem item in this.JobData.OptionItems ?? new DssOptionItem[0])
				{
					job.Add(new XElement("OptionItem", new XAttribute("Name", item.Name ?? string.Empty), new XAttribute("Id", item.Id ?? string.Empty)));
				}
				XElement recovery = new XElement("Recovery", new XAttribute("Path", this.path),
					new XElement("InstructionComment", this.InstructionCommentPath ?? string.Empty), job);
				foreach (int mark in this.IndexMarks ?? new int[0])
				{
					recovery.Add(new XElement("IndexMark", mark));
				}
				foreach (DssVerbalComment comment in this.VerbalComments ?? new DssVerbalComment[0])
				{
					recovery.Add(new XElement("VerbalComment", new XAttribute("Start", comment.StartTime), new XAttribute("End", comment.EndTime)));
				}
				recovery.Save(this.FilePath);
				return ResultCode.Success;
			}
			catch (Exception ex)
			{
				PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), this.path, ex);
				return ResultCode.Failure;
			}
		}

		/// <summary>
		/// 回復情報を削除する
		/// </summary>
		/// <returns>リザルトコード</returns>
		internal ResultCode Delete()
		{
			try
			{
				File.Delete(this.FilePath);
				return ResultCode.Success;
			}
			catch (Exception ex)
			{
				PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), this.path, ex);
				return ResultCode.Failure;
			}
		}
	}
}
