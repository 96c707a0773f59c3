/*
 * Joins several dictation recordings into one output file, and their instruction-comment files
 * into one companion file, on top of ConverterBase. Preparation validates the inputs, fills
 * fileInfo with the dictation entries and then the comment entries, and sets maxProcess to 1 or 2.
 * NewProcess runs one join per step: step 0 for dictations and step 1 for comments, writing to a
 * temporary file when needed. On the last step CompleteProcess moves temporary files into place
 * and builds the joined dictation's properties, marks and header.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;

using DSS;
using DSS.FileOperationLib;
using DSS.DictationLib;

namespace DSS.PlayerLib
{
	/// <summary>
	/// 音声結合クラス
	/// </summary>
	public sealed class JoinControler : ConverterBase
	{
		/// <summary>
		/// 結合するディクテーションファイル数
		/// </summary>
		private int dictationFiles;

		/// <summary>
		/// 結合する指示メモファイル数
		/// </summary>
		private int commentFiles;

		/// <summary>
		/// 暗号化パスワード
		/// </summary>
		private string encryptPassword = string.Empty;

		/// <summary>
		/// 暗号化パスワードを取得、設定します。
		/// </summary>
		public string EncryptPassword
		{
			get
			{
				return encryptPassword;
			}
			set
			{
				// Null is stored as empty; NewProcess treats empty as no encryption and passes
				// null to the engine.
				encryptPassword = (value != null) ? value : string.Empty;
			}
		}

		/// <summary>
		/// 結合の準備を行います。
		/// </summary>
		/// <param name="destination">出力先情報</param>
		/// <param name="source">入力元情報</param>
		/// <param name="password">パスワード</param>
		/// <param name="formatId">変換品質</param>
		/// <returns>ResultCode.SUCCESS 成功
		/// ResultCode.INVALID_PARAM 引数が無効
		/// ResultCode.ALREADY_OPENED 既に結合処理中
		/// ResultCode.INVALID_FILE_FORMAT 入力元のフォーマットが無効
		/// </returns>
		public ResultCode Preparation(DictationReference destination, DictationReference[] source, string[] password, OptionManagement.AudioFormat formatId)
		{
			// password must be non-empty, and password[i] is read for each encrypted source i, so
			// callers must supply an entry at every such index.
			if (destination == null ||
				source == null ||
				password == null ||
				source.Length == 0 ||
				password.Length == 0)
			{
				PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), ResultCode.INVALID_PARAM.ToString());
				return ResultCode.INVALID_PARAM;
			}

			// A join that is already prepared or running is refused; maxProcess above zero marks a
			// prepared job.
			if (maxProcess > 0 || currentStatus != ConverterStatus.None)
			{
				PlayerLog.Warn(System.Reflection.MethodBase.GetCurrentMethod(), ResultCode.ALREADY_OPENED.ToString());
				return ResultCode.ALREADY_OPENED;
			}

			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), destination.FilePath);
			foreach (DictationReference src in source)
			{
				PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), src.FilePath);
			}
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), formatId.ToString());

			format = AudioFormatTable.IdToFormat(formatId);
			// An id the format table does not map gives FileType.None and is rejected.
			if (format.FileType == (int)FileType.None)
			{
				PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), ResultCode.INVALID_PARAM.ToString());
				return ResultCode.INVALID_PARAM;
			}

			// DS2形式で出力する場合は入力元もすべてDS2形式であること
			if (formatId == OptionManagement.AudioFormat.DSS2SP ||
				formatId == OptionManagement.AudioFormat.DSS2LP)
			{
				bool isOkFormat = true;
				foreach (DictationReference src in source)
				{
					// For DSS2 output, both the file format and the recorded quality of every
					// source must be DSS2 SP or LP.
					if ((src.FileFormat != DssFormat.DssFileFormat.DSS2SP &&
						src.FileFormat != DssFormat.DssFileFormat.DSS2LP) ||
						(src.QualityDetail.Quality != DssFormat.DssQuality.DSS2SP &&
						src.QualityDetail.Quality != DssFormat.DssQuality.DSS2LP))
					{
						isOkFormat = false;
						break;
					}
				}	

				if (!isOkFormat)
				{
					PlayerLog.Warn(System.Reflection.MethodBase.GetCurrentMethod(), ResultCode.INVALID_FILE_FORMAT.ToString());
					return ResultCode.INVALID_FILE_FORMAT;
				}
			}

			commentFiles = 0;
			// Counts the sources that have an instruction-comment file; one or more adds a second
			// processing step that joins them.
			for (int i = 0; i < source.Length; i++)
			{
				string tmpCommentPath = FileUtil.GetInstructionCommentPath(source[i]);
				if (tmpCommentPath != null)
				{
					commentFiles++;
				}
			}

			maxProcess = commentFiles >= 1 ? 2 : 1;

			dictationFiles = source.Length;
			// Dictation entries take indexes 0 to dictationFiles-1 and comment entries follow; 3
			// sources with 2 comments give 5 entries, with the comments at 3 and 4.
			fileInfo = new ConverterFileInfo[dictationFiles + commentFiles];

			for (int i = 0; i < dictationFiles; i ++)
			{
				fileInfo[i].SourceDictation = source[i];
				fileInfo[i].SourcePath = source[i].FilePath;
				fileInfo[i].DestPath = destination.FilePath;
				// All dictation entries share the one destination path; NewProcess uses the first
				// entry's DestPath as the join target.
				fileInfo[i].Password = source[i].IsEncrypted ? password[i] : null;
			}

			int j = 0;
			for (int i = 0; i < dictationFiles && j < commentFiles; i++)
			{
				string comPath = FileUtil.GetInstructionCommentPath(source[i]);
				if (comPath != null)
				{
					fileInfo[dictationFiles + j].SourcePath = comPath;
					fileInfo[dictationFiles + j].Password = source[i].IsEncrypted ? password[i] : null;
					// Only the first comment entry gets a newly derived comment path from the
					// destination; the rest copy it so the whole slice shares one target.
					if (j == 0)
					{
						fileInfo[dictationFiles].DestPath = FileUtil.GetNewInstructionCommentPath(fileInfo[0].DestPath);
					}
					else
					{
						fileInfo[dictationFiles + j].DestPath = fileInfo[dictationFiles].DestPath;
					}
					j++;
				}
			}

			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// 処理単位の処理を行います。
		/// </summary>
		/// <returns>ResultCode.SUCCESS 成功
		/// ResultCode.SYS_ERR 結合処理の開始失敗・予期せぬ例外発生
		/// </returns>
		internal override ResultCode NewProcess()
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), PlayerLog.Args());

			ResultCode result = ResultCode.SYS_ERR;

			// Releases any control left from a previous step before a new one is created.
			if (objConvertControl != null)
			{
				AudioProcWrapper.Release(objConvertControl);
				objConvertControl = null;
			}

			string destPath = null;

			int offset = 0;
			int cnt = 0;
			// Step 0 joins the dictation entries and any later step joins the comment entries;
			// offset and cnt select that slice of fileInfo.
			if (currentProcess == 0)
			{
				offset = 0;
				cnt = dictationFiles;
			}
			else
			{
				offset = dictationFiles;
				cnt = commentFiles;
			}

			bool isSameFile = false;
			for (int i = 0; i < cnt; i++)
			{
				// Case-insensitive match: if any input in the slice is the target file itself, the
				// output goes to a temporary path.
				if (fileInfo[offset].DestPath.ToUpper() == fileInfo[offset + i].SourcePath.ToUpper())
				{
					isSameFile = true;
					break;
				}
			}

			// 変換先がプレイファイルでなければテンポラリ
			// 変換元と変換先で同一ファイルの可能性があるならテンポラリ
			if (format.FileType != (int)FileType.Play || isSameFile)
			{
				// The temporary path is stored on the slice's first entry; CompleteProcess later
				// copies every recorded TempPath over its DestPath.
				fileInfo[offset].TempPath = FileUtil.GetTempPath((FileType)format.FileType);
				destPath = fileInfo[offset].TempPath;
			}
			else
			{
				destPath = fileInfo[offset].DestPath;
			}

			try
			{
				object controlObj = AudioProcWrapper.GetJoinControl();
				if (controlObj != null)
				{
					objConvertControl = (IConvertControl)controlObj;
					IJoinControl mergeControl = (IJoinControl)objConvertControl;

					// The first input of the slice opens the join and each later one is appended
					// with AddJoinFile.
					int ret = mergeControl.Prepare(fileInfo[offset].SourcePath, fileInfo[offset].Password);
					if (ret >= 0)
					{
						// This result and the SetOutputPath result are overwritten and never
						// checked; the AddJoinFile results, or Prepare's when there is one
						// input, gate Start.
						ret = mergeControl.SetAudioFormat(ref format);

						ret = mergeControl.SetOutputPath(destPath, encryptPassword != string.Empty ? encryptPassword : null);

						// Stops at the first failing AddJoinFile, so Start is skipped and the
						// result stays SYS_ERR.
						for (int i = offset + 1; i < offset + cnt; i++)
						{
							ret = mergeControl.AddJoinFile(fileInfo[i].SourcePath, fileInfo[i].Password);
							if (ret < 0)
							{
								break;
							}
						}

						if (ret >= 0)
						{
							ret = mergeControl.Start(false);
						}

						if (ret >= 0)
						{
							result = ResultCode.SUCCESS;
						}
					}
				}
			}
			catch (Exception ex)
			{
				PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
				// Any exception is reported as SYS_ERR.
				if (result == ResultCode.SUCCESS)
				{
					result = ResultCode.SYS_ERR;
				}
			}

			PlayerLog.FailedError(result, System.Reflection.MethodBase.GetCurrentMethod(), result.ToString());
			return result;
		}

		/// <summary>
		/// 結合処理の終了処理を行います。
		/// </summary>
		/// <returns>ResultCode.SUCCESS 成功
		/// ResultCode.SYS_ERR 予期せぬ例外発生
		/// </returns>
		internal override ResultCode CompleteProcess()
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), PlayerLog.Args());

			ResultCode result = ResultCode.SUCCESS;

			try
			{
				// File moves and property building run only after the last step, so when comments
				// exist they wait until both joins have run.
				if (currentProcess + 1 >= maxProcess)
				{

					// テンポラリから移動
					for (int i = 0; i < fileInfo.Length; i++)
					{
						if (fileInfo[i].TempPath != null)
						{
							// Copy with overwrite and then delete, so an existing destination file
							// is replaced.
							File.Copy(fileInfo[i].TempPath, fileInfo[i].DestPath, true);
							File.Delete(fileInfo[i].TempPath);
							fileInfo[i].TempPath = null;
						}
					}				
				
					DictationReference newDictation = null;
					WorkItemProperties newProp = null;
					FileOperationProcessor.MakeNewDictationProperty(new FileInfo(fileInfo[0].DestPath), out newProp, false);
					// If no properties could be read from the joined file, an empty reference is
					// used.
					newDictation = newProp != null ? new DictationReference(newProp) : new DictationReference();

					// 管理情報のコピー
					FileOperation.Instance.CopyDictationManagedInfo(fileInfo[0].SourceDictation, newDictation);

					// 指示メモ情報のセット
					newProp = newDictation;
					// Cleared first so that a name is set only when the joined comment file
					// exists.
					newProp.InstructionCommentName = string.Empty;
					if (commentFiles > 0 && fileInfo[dictationFiles].DestPath != null && File.Exists(fileInfo[dictationFiles].DestPath))
					{
						newProp.InstructionCommentName = Path.GetFileName(fileInfo[dictationFiles].DestPath);
					}					

					// ヘッダ情報のセット
					DssFormat.DssHeaderControl headerControl = null;
					headerControl = DssFormat.DssHeaderControl.GetHeaderControl(fileInfo[0].DestPath, false);
					if (headerControl != null)
					{
						// Attribute flags are cleared here and set again from IsLocked further
						// down.
						headerControl.AttributeFlag = DssFormat.DssAttributeFlag.None;
					}

					// インデックスマーク、レスポンスメモのセット
					IndexMarkList indexList =
						new IndexMarkList(PlayerUtil.GetIndexMarkCapacity((FileType)format.FileType));
					VerbalCommentList verbalList =
						new VerbalCommentList(PlayerUtil.GetVerbalCommentCapacity((FileType)format.FileType));

					// totalPos is the running sum of the earlier sources' RecordingTime, so each
					// source's marks shift to their place in the joined file; with lengths 10000
					// and 8000, a mark at 500 in the second source lands at 10500.
					int totalPos = 0;
					for (int i = 0; i < dictationFiles; i ++)
					{
						if (fileInfo[i].SourceDictation.IndexMark != null)
						{
							IndexMarkList tmpIndex =
								new IndexMarkList(fileInfo[i].SourceDictation.IndexMark.ToArray());
							tmpIndex.Offset(totalPos);
							// If a batch would exceed the capacity or come within 1050 of a mark
							// already kept, none of that source's marks are added; the returned
							// code is not used and the loop goes on.
							indexList.Add(tmpIndex);
						}

						if (fileInfo[i].SourceDictation.VerbalComment != null)
						{
							VerbalCommentList tmpVerbal =
								new VerbalCommentList(fileInfo[i].SourceDictation.VerbalComment.ToArray());
							tmpVerbal.Offset(totalPos);
							verbalList.Add(tmpVerbal);
						}

						totalPos += fileInfo[i].SourceDictation.RecordingTime;
					}
				
					newProp.IndexMark = new System.Collections.Generic.List<int>(indexList.ItemArray);
					newProp.VerbalComment = new System.Collections.Generic.List<DssFormat.DssVerbalComment>(verbalList.ItemArray);

					// 録音時間のセット
					if (newProp.RecordingTime == 0)
					{
						for (int i = 0; i < dictationFiles; i ++)
						{
							newProp.RecordingTime += fileInfo[i].SourceDictation.RecordingTime;
						}
					}

					newProp.DictationProcess = DictationProcess.Recording;
					newProp.DictationStatus = DictationStatus.Finished;

					//書き起こし所要時間の算出と書き込み
					uint bufDuration = 0;
					for(int i = 0;i < dictationFiles;i ++)
					{
						bufDuration = TranscriptionDuration.SumWithinUint(bufDuration,fileInfo[i].SourceDictation.TranscriptionDuration);
					}
					newProp.TranscriptionDuration = bufDuration;

					if (headerControl != null)
					{
						// The header receives the same combined marks and comments as the
						// properties.
						headerControl.IndexMarks.Items = indexList.ItemArray;
						headerControl.VerbalComments.Items = verbalList.ItemArray;
						headerControl.ProcessWord = DssFormat.DssProcessWord.RECORDED;
						headerControl.StatusWord = DssFormat.DssStatusWord.NOT_NOW_DICTATING;
						headerControl.AttributeFlag = newProp.IsLocked ? DssFormat.DssAttributeFlag.LocalLock : DssFormat.DssAttributeFlag.None;

						// 指示メモの同期
						FileOperationProcessor.SyncHeaderToInstructionComment(newProp);

						headerControl.Dispose();
					}

					// The joined dictation is published as the single result of the join.
					assumedDestDictations = new DictationReference[] { newDictation };
				}
			}
			catch (Exception ex)
			{
				PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
				if (result == ResultCode.SUCCESS)
				{
					result = ResultCode.SYS_ERR;
				}
			}

			PlayerLog.FailedError(result, System.Reflection.MethodBase.GetCurrentMethod(), result.ToString());
			return result;
		}
	}
}
