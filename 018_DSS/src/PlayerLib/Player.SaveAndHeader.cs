/*
 * Saves the open dictation audio and its instruction comment through record controls, then brings
 * the dictation management record, the file header and the recovery data in line with the edited
 * state. Save writes the main audio first and then saves or deletes the comment file. After that
 * it creates or refreshes the management record, writes header fields through
 * WriteHeaderInfoDictation and removes recovery data. Header state is kept twice: mainHistory and
 * jobData hold the current values, and writeJobData, writeIndexMark and writeVerbalComment hold
 * the last values loaded or written, which the writer compares against. The remaining helpers look
 * up folders, default speaker and microphone names, and the device author ID.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

using DSS.DssFormat;
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.FileOperationLib;
using DSS.UtilityLib;

using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;


namespace DSS.PlayerLib
{
	/// <summary>
	/// プレーヤライブラリ 
	/// </summary>
	public sealed partial class Player : IDisposable
    {
		#region 主なメソッド

		/// <summary>
		/// 保存
		/// </summary>
		/// <returns>リザルトコード（ファイルの問題で強制的に終了した場合は、ResultCode.SucceededBadFormatがリターンされます。）</returns>
		public ResultCode Save()
		{
			PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

			// Stays Failure unless the whole success path finishes, so a missing record control, a
			// failed save or an exception all return Failure.
			ResultCode result = ResultCode.Failure;

			try
			{
				// メインプレイコントロールの確認
				IRecControl tmpMainRecControl = (IRecControl)objMainPlayControl;
				// The explicit cast throws if the main play control does not implement
				// IRecControl; the catch below turns that into Failure.
				if (tmpMainRecControl != null)
				{
					// 出力ファイル名（フルパス）
					string outputFileName = null;

					// A non-empty password selects the encrypted extension, so saving a protected
					// file can give it a different extension from the one it was opened with.
					bool encrypt = (mainFile.CurrentPassword != null) && (mainFile.CurrentPassword.Length > 0);
					string outputExtention = FileUtil.GetExtension(fileType, encrypt);

					// ファイルパスセット
					outputFileName = FileUtil.ChangeExtension(mainFile.CurrentPath, outputExtention);

					// 開いている口述管理文書に記録されたファイルのサイズや更新日時など変化するので
					// この口述管理文書を操作した場合は口述管理文書も更新する
					bool isOpenDicReference = false;
					// Paths are compared case-insensitively. When the open record already points
					// at the output file, it is updated in place later on; otherwise the old
					// record for the current path is removed and re-created after the save.
					if (objOpenDictation != null && objOpenDictation.FilePath.ToLower() == outputFileName.ToLower())
					{
						isOpenDicReference = true;
					}
					else if (FileOperation.Instance != null)
					{
						// 編集できない音声を誤って編集してしまわないように、編集予定のファイルが存在している口述管理文書を削除しておく
                        FileOperation.Instance.Processor.DeleteDictationFile(mainFile.CurrentPath);
                        // Paired with AfterMakeDictationFile below, which is called with true
                        // after a successful save and with false on failure.
                        FileOperation.Instance.ReadyForMakeDictationFile(mainFile.CurrentPath);
                    }

					// プロセスレコードコントロールにメインレコードコントロールを格納
					objProcessRecControl = tmpMainRecControl;

					// オープン中のオーディオファイルにコンテキストを保存
					int saveResult = tmpMainRecControl.Save(outputFileName, mainFile.CurrentPassword);

					// A non-negative value from the record control means the audio was written.
					if (saveResult >= 0)
					{
                        // 指示コメント
                        PlayerLog.Info(MethodBase.GetCurrentMethod(), "Save InstructionComment");

                        // 保存先のパスに更新する
                        mainFile.CurrentPath = outputFileName;

                        // 指示コメント
                        if (objInstructionPlayControl != null)
						{
							// A duration of zero means every instruction comment has been removed,
							// so the else branch deletes the comment file instead of saving it.
							uint commentDur = 0U;
							objInstructionPlayControl.GetDuration(out commentDur);
							if (commentDur > 0U)
							{
								// An earlier save that deleted the emptied comment file cleared
								// commentFile while this control was kept.
								if (commentFile == null)
								{
									// Rebuilds a comment path from the new main path so a comment
									// recorded after that deletion still gets a file.
									commentFile = new PlayerFilePath();
									// Takes the new main path (already switched to
									// outputFileName), so the comment is named after the file that
									// was just saved.
									commentFile.CurrentPath = FileUtil.GetNewInstructionCommentPath(mainFile.CurrentPath);
								}

								// 指示コメントのファイル名の拡張子を復号化されているオーディオ ファイルの拡張子に変更してセーブ
								commentFile.CurrentPath = FileUtil.ChangeExtension(commentFile.CurrentPath, outputExtention);

								// The comment is saved with the main file's password, and above it
								// takes the main file's extension, so both files share the same
								// encryption.
								IRecControl tmpCommentRecControl = (IRecControl)objInstructionPlayControl;

								// プロセスレコードコントロールに指示コメントコントロールを格納
								objProcessRecControl = tmpCommentRecControl;

								// オープン中のオーディオファイルにコンテキストを保存
								// 認証復号化で使用するパスワードは指示コメントでも使用するので共用
								saveResult = tmpCommentRecControl.Save(commentFile.CurrentPath, mainFile.CurrentPassword);
							}
							else
							{
								// 指示コメントがすべて削除されている時は、指示コメント ファイルを削除する
								if (commentFile.CurrentPath != null)
								{
									// Clearing commentFile afterwards matters because the
									// association step below and WriteRecoveryInfo both read a
									// null commentFile as "no comment".
									DeleteFile(commentFile.CurrentPath);

									// nullチェックをしている部分がいくつかあるのでnullを再セット
									commentFile = null;
								}
							}
						}
						else
						{
							// 指示コメントがすべて削除されている時は、指示コメント ファイルを削除する
							if (commentFile != null && commentFile.CurrentPath != null)
							{
								// Covers a comment file left on disk after its play control was
								// released.
								DeleteFile(commentFile.CurrentPath);

								// nullチェックをしている部分がいくつかあるのでnullを再セット
								commentFile = null;
							}
						}
					}

					// saveResult may now be the comment save's result, so a failed comment save
					// skips the record update and reaches the failure branch even though the main
					// audio was written.
					if (saveResult >= 0)
					{
						// 文書管理リストを更新する
						DictationReference tmpDic = null;

						if (FileOperation.Instance != null)
						{
							if (!isOpenDicReference)
							{
								// Creates a new management record for a file that had no open
								// record; true reports that the save succeeded.
								FileOperation.Instance.AfterMakeDictationFile(outputFileName, true, out tmpDic);
							}
							else
							{
								// Refreshes the record that is already open, because size and
								// modified time changed with the save.
								FileOperation.Instance.UpdateDictationFileAfterRecording(outputFileName, out tmpDic);
							}
						}

                        // tmpDic stays null when FileOperation.Instance is null, so the
                        // association and date updates are skipped in that case.
                        if (tmpDic != null)
						{
							if (commentFile != null)
							{
                                // Instance is not null here, because tmpDic can only be set
                                // through it.
                                FileOperation.Instance.AssociateInstructionComment(tmpDic);
                            }
							else
							{
                                FileOperation.Instance.RemoveAssociateInstructionComment(tmpDic);
                            }

							// These dates feed CreatedDate and CompletedDate in
							// GetCurrentDictationInfo.
							recStartTime = tmpDic.CreatedDate;
							recEndTime = tmpDic.CompletedDate;

							// Because objOpenDictation is now set, WriteHeaderInfoDictation takes
							// the management-record branch and not the direct header branch.
							objOpenDictation = tmpDic;
						}

						// Marked edited before the header write. WriteHeaderInfoDictation clears
						// the flag only when it succeeds, so a failed header write leaves the
						// changes flagged as unsaved.
						mainHistory.IsEdited = true;

						// Neither this return value nor DeleteRecoveryInfo's is checked; result
						// becomes Success once the audio has saved.
						WriteHeaderInfoDictation();

						// Only Edit mode has recovery data to remove; DeleteRecoveryInfo returns
						// Success in other modes.
						DeleteRecoveryInfo();

						result = ResultCode.Success;
					}
					else if (!isOpenDicReference && FileOperation.Instance != null)
					{
                        DictationReference tmpDic = null;
                        // Completes the ReadyForMakeDictationFile step with false after a failed
                        // save; the out record is ignored.
                        FileOperation.Instance.AfterMakeDictationFile(outputFileName, false, out tmpDic);
					}
				}
			}
			catch(Exception ex)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);

				// result only becomes Success as the last statement of the try, so an exception
				// always leaves Failure.
				if (result == ResultCode.Success)
				{
					result = ResultCode.Failure;
				}
			}

			// プロセスレコードコントロールをクリア
			objProcessRecControl = null;

			PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());

			return result;
		}

		/// <summary>
		/// 直接編集モード時に保存
		/// </summary>
		/// <returns>リザルトコード</returns>
		private ResultCode SaveForEditDirect()
		{
			// Success by default, so callers outside EditDirect mode carry on without anything
			// being written.
			ResultCode tmpResultCode = ResultCode.Success;

			if (openMode == OpenMode.EditDirect)
			{
				// 保存
				tmpResultCode = Save();
			}

			return tmpResultCode;
		}

		/// <summary>
		/// 指定したパスのファイルを削除する
		/// </summary>
		/// <param name="path">削除するファイルのパス</param>
		/// <returns>リザルトコード</returns>
		private ResultCode DeleteFile(string path)
		{
			// Returns ParameterError without touching the disk.
			if (path == null)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.ParameterError.ToString());
				return ResultCode.ParameterError;
			}

			PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(path));

			ResultCode result = ResultCode.Failure;

			try
			{
				// File.Delete does not throw for a file that does not exist, so a missing file
				// still gives Success.
				File.Delete(path);

				result = ResultCode.Success;
			}
			catch(Exception ex)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
				
				if (result == ResultCode.Success)
				{
					result = ResultCode.Failure;
				}
			}
			
			PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());

			return result;
		}

		/// <summary>
		/// 情報を生成する
		/// </summary>
		/// <returns>リザルトコード</returns>
		private ResultCode NewHeaderInfo()
		{
			// ヘッダ情報履歴を初期化
			mainHistory = new HeaderHistory(MaxHistory, 0, 0);

			// プレイコントロールの存在のチェック
			if (objCurrentPlayControl == null)
			{
				// mainHistory has already been reset with zero capacities above, so it is usable
				// even on this early return.
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.InitializeError.ToString());
				return ResultCode.InitializeError;
			}

			// 情報取得
			try
			{
				// フォーマットチェック
				AUDIOFORMAT format;
				// The file type from the play control sets the index mark, verbal comment and
				// option item capacities used below.
				objCurrentPlayControl.GetAudioFormat(out format);

				// ヘッダ情報履歴を作成
				mainHistory = new HeaderHistory(
					MaxHistory,
					PlayerUtil.GetIndexMarkCapacity((FileType)format.FileType),
					PlayerUtil.GetVerbalCommentCapacity((FileType)format.FileType));

                // ジョブデータを初期化
                jobData.OptionItems = new DssOptionItem[PlayerUtil.GetOptionItemCapacity((FileType)format.FileType)];
				jobData.WorkTypeID = string.Empty;
                jobData.Notes = string.Empty;
                jobData.PriorityStatus = DssPriorityStatus.None;
                // A new file starts with no priority and level 7; the cache below uses the same
                // level, so the level does not count as changed on the first write.
                jobData.PriorityLevel = 7;

                // The author ID comes from the OS user name after it passes the Ver3 author ID
                // check.
                StringCheck.CheckStringResult checkStr = StringCheck.CheckVer3AuthorIDString(AppEnvironment.GetUserName(), 0);
                jobData.AuthorID = checkStr.resultCheckStr;

                // Gives every option slot empty strings instead of null.
                for (int n = 0; n < jobData.OptionItems.Length; n++)
				{
					// オプション項目を初期化
					jobData.OptionItems[n].Name = string.Empty;
					jobData.OptionItems[n].Id = string.Empty;
				}

				// キャッシュを初期化
				writeJobData = new JobData();
				// Only PriorityLevel is matched to jobData here. Any other field whose value above
				// differs from a new JobData's default counts as changed at the next header write.
				writeJobData.PriorityLevel = 7;
				writeIndexMark = new IndexMarkList(mainHistory.IndexMark.Capacity);
				writeVerbalComment = new VerbalCommentList(mainHistory.VerbalComment.Capacity);
            }
            catch(Exception ex)
			{
				// The exception is only logged: the method still returns Success, and mainHistory
				// may keep the zero-capacity lists.
				PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// ヘッダ情報を取得する
		/// </summary>
		/// <param name="dictation">口述ファイルを参照するDictationReferenceのインスタンス</param>
		/// <returns>リザルトコード</returns>
		private ResultCode GetHeaderInfo(DictationReference dictation)
		{
			// A null reference returns ParameterError before the history or caches are touched.
			if (dictation == null)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.ParameterError.ToString());
				return ResultCode.ParameterError;
			}
			
			MethodBase throwMethod = MethodBase.GetCurrentMethod();

			PlayerLog.Info(throwMethod, PlayerLog.Args(dictation.FilePath));

			ResultCode result = ResultCode.Failure;

			try
			{
				// ヘッダ情報作成
				int maxIndexMark = PlayerUtil.GetIndexMarkCapacity((FileType)(byte)(int)dictation.FileFormat);
				int maxVerbalComment = PlayerUtil.GetVerbalCommentCapacity((FileType)(byte)(int)dictation.FileFormat);
				int maxOptionItem = PlayerUtil.GetOptionItemCapacity((FileType)(byte)(int)dictation.FileFormat);
				mainHistory = new HeaderHistory(MaxHistory, maxIndexMark, maxVerbalComment);

				// IndexMark
				if (maxIndexMark > 0 && dictation.IndexMark != null)
				{
					// Index marks are copied only when the format supports them; otherwise the
					// list stays empty.
					mainHistory.IndexMark.ItemArray = dictation.IndexMark.ToArray();
				}

				// VerbalComment
				if (maxVerbalComment > 0 && dictation.VerbalComment != null)
				{
					mainHistory.VerbalComment.ItemArray = dictation.VerbalComment.ToArray();
				}

                // 編集していない状態にする
                mainHistory.IsEdited = false;

                // JobData
                jobData.AuthorID = dictation.AuthorID;
                jobData.WorkTypeID = dictation.WorkTypeID;
                jobData.Notes = dictation.Notes;
                jobData.PriorityStatus = dictation.PriorityStatus;
                jobData.PriorityLevel = dictation.PriorityLevel;
                // The option array is sized by the format's capacity, not by how many items the
                // record has.
                jobData.OptionItems = new DssOptionItem[maxOptionItem];

				DssOptionItem[] items = dictation.OptionItemData != null ? dictation.OptionItemData.ToArray() : new DssOptionItem[0];
                // Slots beyond the record's items stay empty, and record items beyond the capacity
                // are dropped. For example, with capacity 10 and 3 items, slots 0–2 are copied and
                // 3–9 stay empty; with capacity 2 and 3 items, the third is lost.
                for (int n = 0; n < maxOptionItem; n++)
				{
					jobData.OptionItems[n].Name = string.Empty;
					jobData.OptionItems[n].Id = string.Empty;
					if (n < items.Length)
					{
						jobData.OptionItems[n].Name = items[n].Name;
						jobData.OptionItems[n].Id = items[n].Id;
					}
				}

				// 日付
				recStartTime = dictation.CreatedDate;
				recEndTime = dictation.CompletedDate;

                // フォーマット代入

                DssQualityDetail detail = dictation.QualityDetail;
				// Rebuilds the audio format from the record's quality detail so it can be mapped
				// to a format ID through AudioFormatTable.
				AUDIOFORMAT audioFormatEx = new AUDIOFORMAT(
					(byte)(int)dictation.FileFormat,
					(byte)(int)detail.Quality,
					0,
					(ushort)detail.Channels,
					(uint)detail.SamplesPerSec,
					(uint)detail.BitsPerSec,
					(ushort)detail.BitsPerSample);
				audioFormat = AudioFormatTable.FormatToId(audioFormatEx);

				fileType = (FileType)(byte)(int)dictation.FileFormat;

				// ログ
				PlayerLog.Info(throwMethod, "FileType    : {0}", fileType);
				PlayerLog.Info(throwMethod, "FormatType  : {0}", audioFormat);
				PlayerLog.Info(throwMethod, "AudioFormat : {0}ch, {1}hz, {2}bit, {3}bps", detail.Channels, detail.SamplesPerSec, detail.BitsPerSample, detail.BitsPerSec);
				PlayerLog.Info(throwMethod, "GUID        : {0}", dictation.GUID);

				result = ResultCode.Success;
			}
			catch(Exception ex)
			{
				PlayerLog.Error(throwMethod, string.Empty, ex);

				if (result == ResultCode.Success)
				{
					result = ResultCode.Failure;
				}
			}

			// キャッシュに保存
			writeJobData = new JobData(jobData);
			// The caches are set even after a failure, so later writes compare against whatever
			// state was loaded and treat those values as unchanged.
			writeIndexMark = new IndexMarkList(mainHistory.IndexMark.ItemArray);
			writeVerbalComment = new VerbalCommentList(mainHistory.VerbalComment.ItemArray);

            PlayerLog.FailedError(result, throwMethod, result.ToString());

			return result;
		}

		/// <summary>
		/// ヘッダ情報を書き込む
		/// </summary>
		/// <returns>リザルトコード</returns>
		private ResultCode WriteHeaderInfo()
		{
			// モードのチェック
			if (openMode == OpenMode.None)
			{
				// Nothing is open, so there is no header to write.
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.InitializeError.ToString());
				return ResultCode.InitializeError;
			}

    // ファイル名のチェック
    if (mainFile.CurrentPath == null)
			{
				// A header cannot be written without a file path.
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.Failure.ToString());
				return ResultCode.Failure;
			}

			// 回復
			WriteRecoveryInfo();

			// 一時停止状態で編集＆保存は編集直接保存する場合の想定状態なので処理対象外とする
			// 一応警告はしておく
			if (openMode == OpenMode.Edit)
			{
                // WriteRecoveryInfo has already run by this point. In Edit mode the header is not
                // written here and Failure is returned; the header is written through Save
                // instead.
                PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.Failure.ToString());
                return ResultCode.Failure;
            }

			// 直接編集以外のモードで録音中の場合は処理対象外とする
			if (openMode != OpenMode.EditDirect && playerState == PlayerState.Rec)
			{
				// Writing while recording is allowed only in EditDirect mode.
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.Failure.ToString());
				return ResultCode.Failure;
			}

			// 保存の必要がない時は、成功としてスキップ
			if (!mainHistory.IsEdited)
			{
				// Nothing changed since the last load or write, so this is reported as success
				// without any I/O.
				PlayerLog.Info(MethodBase.GetCurrentMethod(), ResultCode.Success.ToString());
				return ResultCode.Success;
			}

			// 口述の書き込み
			return WriteHeaderInfoDictation();
		}

		/// <summary>
		/// ヘッダ情報を書き込む(口述)
		/// </summary>
		/// <returns>リザルトコード</returns>
		private ResultCode WriteHeaderInfoDictation()
		{
			PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

			ResultCode result = ResultCode.Success;

			// ヘッダ情報を更新
			try
			{
				// With an open management record, changes go through FileOperation; without one,
				// they are written straight into the file header in the else branch.
				if (objOpenDictation != null)
				{
					// オブジェクト参照要求
					DictationReference obj = null;
					if (FileOperation.Instance != null && FileOperation.Instance.Processor != null)
					{
						// The cached reference is looked up by the player's FilePath. When none is
						// found, nothing is written, result stays Success, and the caches are
						// refreshed as if the write had happened.
						FileOperation.Instance.Processor.GetDictationReferenceFromCache(FilePath, out obj);
					}
					if (obj != null)
					{
						CommandSpecification cmd;

						// 再生位置をリセット
						if (openMode == OpenMode.Edit || openMode == OpenMode.EditDirect)
						{
							// In the edit modes the stored playback position is reset to 0 after
							// editing; the call is skipped when it is already 0.
							if (objOpenDictation.PlaybackPosition != 0)
							{
								result = FileOperation.Instance.ChangeDictationPlaybackPosition(objOpenDictation, 0, out cmd);
							}
						}

						// インデックスマークを更新
						if (mainHistory.IndexMark.Compare(writeIndexMark) == ResultCode.MismatchError || fileType == FileType.WAV)
						{
							// Index marks are written only when they differ from the cache, except
							// for WAV files, which are always rewritten. Each assignment to result
							// overwrites the previous one, so only the last call decides whether
							// the caches are refreshed.
							result = FileOperation.Instance.ChangeDictationIndexMarks(objOpenDictation, mainHistory.IndexMark.ItemArray, out cmd);
						}

						// 口述メッセージを更新
						if (mainHistory.VerbalComment.Compare(writeVerbalComment) == ResultCode.MismatchError || fileType == FileType.WAV)
						{
							// Same rule as for index marks: rewritten on a difference, or always
							// for WAV.
							result = FileOperation.Instance.ChangeDictationVerbalComments(objOpenDictation, mainHistory.VerbalComment.ItemArray, out cmd);
						}

                        //差分情報を取得する

                        if (mainFile != null && !string.IsNullOrEmpty(mainFile.OriginalPath))
                        {
                            // When the file has an original path, changed fields are copied onto
                            // the cached reference and committed in one EditDictation call; WAV
                            // files then also get every field pushed individually.
                            if (jobData.PriorityStatus != writeJobData.PriorityStatus)
                            {
                                obj.PriorityStatus = jobData.PriorityStatus;
                            }
                            if (jobData.PriorityLevel != writeJobData.PriorityLevel)
                            {
                                obj.PriorityLevel = jobData.PriorityLevel;
                            }
                            if (jobData.AuthorID != writeJobData.AuthorID)
                            {
                                obj.AuthorID = jobData.AuthorID;
                            }
                            if (jobData.WorkTypeID != writeJobData.WorkTypeID)
                            {
                                obj.WorkTypeID = jobData.WorkTypeID;
                            }
                            if (!PlayerUtil.Compare(jobData.OptionItems, writeJobData.OptionItems))
                            {
                                // The option items are wrapped in a new Queue because the record
                                // stores them in that form.
                                obj.OptionItemData = new Queue<DssOptionItem>(jobData.OptionItems);
                            }
                            if (jobData.Notes != writeJobData.Notes)
                            {
                                obj.Notes = jobData.Notes;
                            }
                            
                            // Commits all the field changes copied above in a single call.
                            result = FileOperation.Instance.Processor.EditDictation(obj, true, out cmd);

                            // For WAV, each job field is pushed regardless of whether it changed.
                            if (fileType == FileType.WAV)
                            {
                                result = FileOperation.Instance.ChangeDictationPriority
                                    (objOpenDictation, jobData.PriorityStatus, out cmd);
                                result = FileOperation.Instance.ChangeDictationPriorityLevel
                                    (objOpenDictation, jobData.PriorityLevel, out cmd);
                                result = FileOperation.Instance.ChangeDictationAuthorID
                                    (objOpenDictation, jobData.AuthorID, out cmd);
                                result = FileOperation.Instance.ChangeDictationWorkTypeID
                                    (objOpenDictation, jobData.WorkTypeID, out cmd);
                                result = FileOperation.Instance.ChangeDictationOptionItems
                                    (objOpenDictation, jobData.OptionItems, out cmd);
                                result = FileOperation.Instance.ChangeDictationNotes
                                    (objOpenDictation, jobData.Notes, out cmd);
							}
                        }
                        else
                        {
                            // Without an original path, each field is pushed individually, and
                            // only when it differs from the cache.
                            if (jobData.PriorityStatus != writeJobData.PriorityStatus)
                            {
                                result = FileOperation.Instance.ChangeDictationPriority
                                    (objOpenDictation, jobData.PriorityStatus, out cmd);
                            }
                            // 優先順位を更新
                            if (jobData.PriorityLevel != writeJobData.PriorityLevel)
                            {
                                result = FileOperation.Instance.ChangeDictationPriorityLevel
                                    (objOpenDictation, jobData.PriorityLevel, out cmd);
                            }
                            // 作者IDを更新
                            if (jobData.AuthorID != writeJobData.AuthorID)
                            {
                                result = FileOperation.Instance.ChangeDictationAuthorID
                                    (objOpenDictation, jobData.AuthorID, out cmd);
                            }
                            // 業務IDを更新
                            if (jobData.WorkTypeID != writeJobData.WorkTypeID)
                            {
                                result = FileOperation.Instance.ChangeDictationWorkTypeID
                                    (objOpenDictation, jobData.WorkTypeID, out cmd);
                            }
                            // オプション項目を更新
                            if (!PlayerUtil.Compare(jobData.OptionItems, writeJobData.OptionItems))
                            {
                                result = FileOperation.Instance.ChangeDictationOptionItems
                                    (objOpenDictation, jobData.OptionItems, out cmd);

                                // Each option item is recorded as the last input for the current
                                // work type, so later input can offer it again.
                                foreach (DssOptionItem item in jobData.OptionItems)
                                {
                                    FileOperation.Instance.Processor.UpdateLastInputOptionItem(
                                        jobData.WorkTypeID, item.Name, item.Id, true, true);
                                }
                            }
                            // 処理メモを更新
                            if (jobData.Notes != writeJobData.Notes)
                            {
                                result = FileOperation.Instance.ChangeDictationNotes
                                    (objOpenDictation, jobData.Notes, out cmd);
                            }
                        }
                    }
                }
				else
				{
					// ヘッダコントロールオブジェクト取得
					DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(mainFile.CurrentPath, false);
					// A file whose header cannot be opened returns FileFormatError; the caches and
					// the edited flag are then left unchanged.
					if (headerControl != null)
					{
						// 直接編集の場合は保存時に再生位置をリセット
						if (openMode == OpenMode.Edit || openMode == OpenMode.EditDirect)
						{
							// The same playback reset as in the record branch, applied directly to
							// the file header.
							headerControl.PlaybackPosition = 0;
						}

						// インデックスマーク
						headerControl.IndexMarks.Items = mainHistory.IndexMark.ItemArray;

						// 口述メッセージ
						int commentCount = mainHistory.VerbalComment.Count;
						// The header array receives only each comment's StartTime and EndTime; all
						// other fields keep their default values.
						DssVerbalComment[] itemsHead = new DssVerbalComment[commentCount];
						DssVerbalComment[] itemsMain = mainHistory.VerbalComment.ItemArray;
						for (int n = 0; n < commentCount; n++)
						{
							itemsHead[n].StartTime = itemsMain[n].StartTime;
							itemsHead[n].EndTime = itemsMain[n].EndTime;
						}
						headerControl.VerbalComments.Items = itemsHead;

                        // In this branch every job field is written unconditionally, with no
                        // comparison against the cache.
                        headerControl.AuthorID = jobData.AuthorID;
                        headerControl.WorkTypeID = jobData.WorkTypeID;
                        headerControl.OptionItems = jobData.OptionItems;
                        headerControl.Notes = jobData.Notes;
                        headerControl.PriorityStatus = jobData.PriorityStatus;
                        headerControl.PriorityLevel = jobData.PriorityLevel;

						if (commentFile != null)
						{
							// When an instruction comment exists, the updated header is mirrored
							// into it, identified by folder, file names and format.
							FileOperationProcessor.SyncHeaderToInstructionComment(
								new WorkItemProperties(DictationXMLLib.WorkItemKind.Dictation)
								{
									FolderPath = mainFile.CurrentDirectory,
									FileName = mainFile.CurrentFileName,
									InstructionCommentName = commentFile.CurrentFileName,
									FileFormat = headerControl.FileFormat,
								});
						}

						// Disposed only after every property has been set.
						headerControl.Dispose();
                        headerControl = null;
					}
					else
					{
						result = ResultCode.FileFormatError;
					}
				}
				
				// キャッシュを更新
				if (result == ResultCode.Success)
				{
					// The caches are refreshed only on success, so the next write compares against
					// what was actually written, and the edited flag is cleared.
					writeJobData = new JobData(jobData);
					writeIndexMark = new IndexMarkList(mainHistory.IndexMark.ItemArray);
					writeVerbalComment = new VerbalCommentList(mainHistory.VerbalComment.ItemArray);

                    mainHistory.IsEdited = false;
				}
			}
			catch (Exception ex)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
				// Any exception gives Failure and leaves the caches and IsEdited as they were, so
				// the same changes are seen again on the next attempt.
				result = ResultCode.Failure;
			}

			PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());

			return result;
		}

		/// <summary>
		/// 回復情報を保存する
		/// </summary>
		/// <returns>リザルトコード</returns>
		private ResultCode WriteRecoveryInfo()
		{
			// Outside the edit modes there is no recovery data to write.
			if (openMode != OpenMode.Edit && openMode != OpenMode.EditDirect) // 編集モード、直接編集モードで動作
			{
				return ResultCode.UnsupportedError;
			}
			
			if (objMainPlayControl == null)
			{
				PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.InitializeError.ToString());
				return ResultCode.InitializeError;
			}

			if (mainFile.CurrentPath == null)
			{
				PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.Failure.ToString());
				return ResultCode.Failure;
			}

			// Only Edit mode, stopped and with changes, goes further, so EditDirect mode always
			// ends here with UnsupportedError.
			if (openMode != OpenMode.Edit || playerState != PlayerState.Stop || !mainHistory.IsEdited)
			{
				PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.UnsupportedError.ToString());
				return ResultCode.UnsupportedError;
			}
			
			PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

			// Recovery data is keyed by the main file path, the same key that DeleteRecoveryInfo
			// uses.
			RecoveryData recoveryData = new RecoveryData(mainFile.CurrentPath);
			
			// The comment path is stored only when both the comment control and its file exist.
			if (objInstructionPlayControl != null && commentFile != null)
			{
				recoveryData.InstructionCommentPath = commentFile.CurrentPath;
			}

			recoveryData.JobData = jobData;
			recoveryData.IndexMarks = mainHistory.IndexMark.ItemArray;
			recoveryData.VerbalComments = mainHistory.VerbalComment.ItemArray;
			
			// Index marks, verbal comments and job data are saved together so the edit state can
			// be rebuilt from the one record.
			ResultCode result = recoveryData.Save();

			PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());

			return result;
		}

		/// <summary>
		/// 回復情報を削除する
		/// </summary>
		/// <returns>リザルトコード</returns>
		private ResultCode DeleteRecoveryInfo()
		{
			// Without a main control or path there is no key to delete under, so InitializeError
			// is returned.
			if (objMainPlayControl == null)
			{
				return ResultCode.InitializeError;
			}

			if (mainFile == null)
			{
				return ResultCode.InitializeError;
			}

			if (mainFile.CurrentPath == null)
			{
				return ResultCode.InitializeError;
			}

			// Recovery data is written only in Edit mode, so any other mode succeeds without
			// deleting anything.
			if (openMode != OpenMode.Edit)
			{
				return ResultCode.Success;
			}

			PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());
			
			// 回復情報を削除
			RecoveryData recoveryData = new RecoveryData(mainFile.CurrentPath);

            // Rebuilt from the same path that WriteRecoveryInfo used, so the data written there is
            // what gets deleted.
            ResultCode result = recoveryData.Delete();
			
			PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());

            return result;
        }

        /// <summary>
        /// 口述情報を取得する
        /// </summary>
        /// <param name="dictation">口述ファイルを参照するDictationReferenceのインスタンス</param>
        /// <returns>リザルトコード</returns>
        private ResultCode GetCurrentDictationInfo(out DictationReference dictation)
        {
            // The out value starts as a new reference, so the early InitializeError return still
            // gives a non-null object.
            dictation = new DictationReference();

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

            if (openMode == OpenMode.None)
            {
                return ResultCode.InitializeError;
            }

            DictationReference outputDictation = null;

            try
            {
                if (objOpenDictation != null)
                {
                    if (FileOperation.Instance != null)
                    {
                        // オブジェクト参照要求
                        FileOperation.Instance.Processor.GetDictationReferenceFromCache(
                            objOpenDictation.FilePath, out outputDictation);
                    }



                    // When the cache has no entry, the branch below falls back to the player's own
                    // open record.
                    if (outputDictation != null)
                    {
                        // ディープコピー
                        outputDictation = new DictationReference(outputDictation);

                        // In Play mode jobData is refreshed from the stored record, so field
                        // changes made elsewhere are picked up.
                        if (openMode == OpenMode.Play)
                        {
                            jobData.AuthorID = outputDictation.AuthorID;
                            jobData.WorkTypeID = outputDictation.WorkTypeID;
                            jobData.Notes = outputDictation.Notes;
                            jobData.PriorityStatus = outputDictation.PriorityStatus;
                            jobData.PriorityLevel = outputDictation.PriorityLevel;

                            DssOptionItem[] items = outputDictation.OptionItemData != null ? outputDictation.OptionItemData.ToArray() : new DssOptionItem[0];
                            // The loop follows jobData's existing slot count; record items beyond
                            // it are dropped and missing ones are left empty.
                            for (int n = 0; n < jobData.OptionItems.Length; n++)
                            {
                                jobData.OptionItems[n].Name = string.Empty;
                                jobData.OptionItems[n].Id = string.Empty;
                                if (n < items.Length)
                                {
                                    jobData.OptionItems[n].Name = items[n].Name;
                                    jobData.OptionItems[n].Id = items[n].Id;
                                }
                                    
                            }


                        }
                    }
                    else
                    {
                        // 取得できなかったファイルはこのクラスの情報だけで作成
                        outputDictation = new DictationReference(objOpenDictation);
                    }
                }
                else
                {
                    // 録音の場合：未知のファイルは保存しないので必要な情報をこのクラスの情報等で作成
                    WorkItemProperties wProp = new WorkItemProperties(DictationXMLLib.WorkItemKind.Dictation);

                    // No open record means a new recording: the record is built from the current
                    // audio format ID.
                    AUDIOFORMAT format = AudioFormatTable.IdToFormat(audioFormat);

                    DssQualityDetail detail = new DssQualityDetail();
                    detail.Quality = (DssQuality)format.Quality;
                    detail.Channels = format.Channels;
                    detail.SamplesPerSec = (int)format.SamplesPerSec;
                    detail.BitsPerSample = format.BitsPerSample;
                    detail.BitsPerSec = (int)format.BitsPerSec;

                    wProp.FileFormat = (DssFileFormat)format.FileType;
                    // New recordings get the SpeechExec license ID.
                    wProp.LicenseID = DssLicenseID.SpeechExec;
                    wProp.QualityDetail = detail;

                    outputDictation = new DictationReference(wProp);

                }

                // 公通 　効率化の為セットする情報を集約

                // WorkItemPropertiesを取得
                WorkItemProperties wProperties = outputDictation;

                // Location, comment name, marks, comments and dates are taken from the player's
                // state in every branch.
                wProperties.FolderPath = mainFile.CurrentDirectory;
                wProperties.FileName = mainFile.CurrentFileName;
                wProperties.InstructionCommentName =
                    commentFile != null ? commentFile.CurrentFileName : string.Empty;

                // New lists are built from the history arrays, so later edits to the history do
                // not change these lists.
                wProperties.IndexMark = new List<int>(mainHistory.IndexMark.ItemArray);

                wProperties.VerbalComment = new List<DssVerbalComment>(mainHistory.VerbalComment.ItemArray);

                // 作成日時、完了日時
                wProperties.CreatedDate = recStartTime;
                wProperties.CompletedDate = recEndTime;

                // The recording time is the player's current Duration.
                wProperties.RecordingTime = Duration;
                // 編集モード：再生時と編集後に共通して参照できないものはここでセットする
                if (this.OpenMode == OpenMode.Edit || this.OpenMode == OpenMode.EditDirect)
                {
                    // In the edit modes the job fields come from the edited jobData, and the
                    // process and status are reset to None and Unedited.
                    wProperties.AuthorID = jobData.AuthorID;
                    wProperties.WorkTypeID = jobData.WorkTypeID;
                    wProperties.Notes = jobData.Notes;
                    wProperties.OptionItemData = new Queue<DssOptionItem>(this.jobData.OptionItems);
                    wProperties.PriorityStatus = this.jobData.PriorityStatus;
                    wProperties.PriorityLevel = this.jobData.PriorityLevel;
                    wProperties.DictationProcess = DictationProcess.None;
                    wProperties.DictationStatus = DictationStatus.Unedited;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. If it happens before outputDictation is assigned,
                // the out value becomes null even though Success is returned.
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            dictation = outputDictation;

            return ResultCode.Success;
        }

		/// <summary>
		/// 録音部屋を取得する
		/// （見つからなかった場合はnull）
		/// </summary>
		/// <returns>録音部屋のフォルダの参照</returns>
		private FolderReference GetRecordingTray()
		{
			FolderReference resultTray = null;

			// 録音部屋見つける
			try
			{
				// ファイル操作クラスのインスタンスを通じて情報を取得

				if (FileOperation.Instance != null)
				{
					// Returns null when FileOperation.Instance is null or the lookup throws.
					FileOperation.Instance.GetFolder(out resultTray, FolderType.RecordingTray);
				}
			}
			catch (Exception ex)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
			}

			return resultTray;
		}

		/// <summary>
		/// フォルダ情報一覧より指定したサブフォルダ要素を見つける
		/// </summary>
		/// <param name="folder">検索対象のフォルダ一覧</param>
		/// <param name="type">探すフォルダ要素の識別子</param>
		/// <returns>指定のフォルダの参照（見つからなかった場合はnull）</returns>
		private FolderReference FindSubFolder(FolderReference folder, FolderType type)
		{
			// Null input or a folder without a subfolder list returns null.
			if (folder == null || folder.SubFolders == null)
			{
				return null;
			}
			
			// 求むフォルダの参照
			FolderReference foundFolder = null;

			// Depth-first search that only tests subfolders, never the starting folder itself.
			// Given Root → [A → [B], C] where B and C both have the wanted type, B is returned
			// because A's subtree is searched before C.
			for (int n = 0; n < folder.SubFolders.Count; n++)
			{
				// Null entries in the list are skipped.
				if (folder.SubFolders[n] == null)
				{
					continue;
				}

				// 同一のフォルダで型が一致していればそのフォルダを求めているフォルダとする
				if (folder.SubFolders[n].FolderType == type)
				{
					foundFolder = folder.SubFolders[n];
					break; // 探し終わったのでループ終了
				}
				else if (folder.SubFolders[n].SubFolders != null)
				{
					// The search recurses into a non-matching child and stops at the first match
					// found in its subtree.
					foundFolder = FindSubFolder(folder.SubFolders[n], type);
					if (foundFolder != null)
					{
						break; // 探し終わったのでループ終了
					}
				}
			}

			return foundFolder;
	    }

		/// <summary>
		/// スピーカ入力の既存のデバイス名のデフォルト選択名を取得する
		/// </summary>
		/// <param name="deviceName">デバイス名</param>
		/// <returns>リザルトコード</returns>
		private ResultCode GetDefaultSpeakerName(out string deviceName)
		{
			deviceName = null;
			ResultCode resultCode = ResultCode.NotFound;
			
			try
			{
				// 列挙クラス
				IEnumSpeakerDevice objIEnumSpeakerDevice = AudioProcWrapper.GetEnumSpeakerDevice();
				if (objIEnumSpeakerDevice != null)
				{	

					// 標準デバイスがあればそのデバイス名を取得する
					int iStd = objIEnumSpeakerDevice.GetStandardDevice();
					if (iStd >= 0)
					{
						objIEnumSpeakerDevice.GetDeviceName(iStd, out deviceName);
						resultCode = ResultCode.Success;
					}
					// 返しておく
					speakerDeviceCount = objIEnumSpeakerDevice.GetCount();

					// Released in this method because it gets the enumerator from
					// AudioProcWrapper.
					System.Runtime.InteropServices.Marshal.ReleaseComObject(objIEnumSpeakerDevice);
				}
			}
			catch(Exception ex)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), String.Empty, ex);
			}

			PlayerLog.FailedWarn(resultCode, MethodBase.GetCurrentMethod(), resultCode.ToString());

			return resultCode;
		}
		
		/// <summary>
		/// マイク入力の既存のデバイス名のデフォルト選択名を取得する
		/// （優先順）専用オーディオデバイス > その他
		/// </summary>
		/// <returns>リザルトコード</returns>
		private ResultCode GetDefaultMicrophoneName(out string deviceName)
		{
			deviceName = null;
			ResultCode resultCode = ResultCode.NotFound;

			try
			{
				// 列挙クラス
				IEnumMicrophoneDevice objIEnumMicrophoneDevice = AudioProcWrapper.GetEnumMicrophoneDevice();
				if (objIEnumMicrophoneDevice != null)
				{
                    string firstOM = null;
                    string firstOther = null;

                    // Each device is sorted into one of two groups, keeping the first name seen in
                    // each. A device recognised by IsMinozaAudio wins over any other.
                    for (int iRec = 0; iRec < objIEnumMicrophoneDevice.GetCount(); iRec++)
                    {
                        string deviceNameTmp;

                        objIEnumMicrophoneDevice.GetDeviceName(iRec, out deviceNameTmp);

                        if (DeviceController.IsMinozaAudio(deviceNameTmp))
                        {
                            if (firstOM == null)
                            {
                                firstOM = deviceNameTmp;
                            }
                        }
                        else
                        {
                            if (firstOther == null)
                            {
                                firstOther = deviceNameTmp;
                            }
                        }
                    }
                    if (firstOM != null)
                    {
                        deviceName = firstOM;
                        resultCode = ResultCode.Success;
                    }
                    else if (firstOther != null)
                    {
                        deviceName = firstOther;
                        resultCode = ResultCode.Success;
                    } 
                    else
                    {
                        deviceName = null;
                    }
					// 返しておく
					microphoneDeviceCount = objIEnumMicrophoneDevice.GetCount();

					System.Runtime.InteropServices.Marshal.ReleaseComObject(objIEnumMicrophoneDevice);
				}
			}
			catch(Exception ex)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), String.Empty, ex);
			}

			PlayerLog.FailedWarn(resultCode, MethodBase.GetCurrentMethod(), resultCode.ToString());

			return resultCode;
		}

		/// <summary>
		/// デバイスから参照する作者IDを取得する
		/// </summary>
		/// <returns>作者ID</returns>
		private string GetDeviceAuthorID()
		{
			ResultCode result = ResultCode.Failure;
			// Empty unless the device lookup, the critical section and the read all succeed.
			string authorID = String.Empty;

			try
			{
				Device device = null;

				// デバイスを取得
				result = FindDeviceFromMicrohpne(out device, this.microphoneName, false);
				if (result == ResultCode.Success)
				{
					// 臨界領域クラスのインスタンスを作る
					using (AutoCriticalSection crit = new AutoCriticalSection(device))
					{
						// Without the critical section the device is not read and the author ID
						// stays empty.
						if (crit.IsEnable())
						{
							// デバイスから作者IDを得る
							result = (ResultCode)device.GetAuthorID(out authorID);
						}
					}
				}
			}
			catch(Exception ex)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), String.Empty, ex);
				if (result == ResultCode.Success)
				{
					result = ResultCode.Failure;
				}
			}

			PlayerLog.FailedWarn(result, MethodBase.GetCurrentMethod(), result.ToString());

			// Only the string is returned; the result code is used for logging alone.
			return authorID;
		}
		#endregion // 主なメソッド
	}
}
