using System;
using System.IO;
using System.Linq;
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
		/// <summary>How the recovery files of the temporary folder end.</summary>
		internal const string Extension = ".recovery.xml";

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
					string name = BitConverter.ToString(hash).Replace("-", string.Empty) + Extension;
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
		/// 回復情報ファイルを読み込む (null when it can't be read)
		/// </summary>
		/// <param name="file">回復情報ファイル</param>
		internal static RecoveryData Read(string file)
		{
			try
			{
				XElement recovery = XElement.Load(file);
				XElement job = recovery.Element("JobData");
				RecoveryData data = new RecoveryData((string)recovery.Attribute("Path"));
				data.InstructionCommentPath = (string)recovery.Element("InstructionComment");
				data.JobData.AuthorID = (string)job.Attribute("AuthorID");
				data.JobData.WorkTypeID = (string)job.Attribute("WorkTypeID");
				data.JobData.Notes = (string)job.Attribute("Notes");
				data.JobData.PriorityStatus = (DssPriorityStatus)Enum.Parse(typeof(DssPriorityStatus), (string)job.Attribute("PriorityStatus"));
				data.JobData.PriorityLevel = (int)job.Attribute("PriorityLevel");
				data.JobData.OptionItems = job.Elements("OptionItem").Select(i => new DssOptionItem((string)i.Attribute("Name"), (string)i.Attribute("Id"))).ToArray();
				data.IndexMarks = recovery.Elements("IndexMark").Select(m => (int)m).ToArray();
				data.VerbalComments = recovery.Elements("VerbalComment").Select(c => new DssVerbalComment((int)c.Attribute("Start"), (int)c.Attribute("End"))).ToArray();
				return data;
			}
			catch (Exception ex)
			{
				PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), file, ex);
				return null;
			}
		}

		/// <summary>The dictation the recovery information is of.</summary>
		internal string DictationPath
		{
			get { return this.path; }
		}

		/// <summary>
		/// 回復情報をヘッダに書き込む: the dictation's index marks, verbal comments and job data become those of the edit
		/// </summary>
		/// <returns>リザルトコード</returns>
		internal ResultCode WriteToHeader()
		{
			DssHeaderControl header = File.Exists(this.path) ? DssHeaderControl.GetHeaderControl(this.path, false) : null;
			if (header == null)
			{
				return ResultCode.FileFormatError;
			}
			using (header)
			{
				header.IndexMarks.Items = this.IndexMarks;
				header.VerbalComments.Items = this.VerbalComments;
				header.AuthorID = this.JobData.AuthorID;
				header.WorkTypeID = this.JobData.WorkTypeID;
				header.OptionItems = this.JobData.OptionItems;
				header.Notes = this.JobData.Notes;
				header.PriorityStatus = this.JobData.PriorityStatus;
				header.PriorityLevel = this.JobData.PriorityLevel;
			}
			return ResultCode.Success;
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
