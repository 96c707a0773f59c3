/*
 * Builds WorkItemProperties records for dictation voice files, documents and logs, either from
 * file system data plus the DSS header, or from an existing DictationXML management file. It also
 * keeps those records and their management files in step. The FromManageInfo readers correct the
 * file name, folder and last-moved date, and for dictations also the sampling rate and encrypted
 * format; they save back only when a persisted field changed. Documents linked to a dictation take
 * its status, IDs, options and priorities through the CopyDocFromDict_ helpers, each of which sets
 * the in-memory property and the same field in an open management file. Writes to a DictationXML
 * follow the order Lock, load or set, Save, Unlock.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;

using DSS.CFAWrapperLib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FolderLib;
using DSS.FileOperationLib.Log;

namespace DSS.FileOperationLib
{
	/// <summary>
	/// ワークアイテムファイル操作クラス
	/// ミドルプラットフォーム情報に従って、DictationXMLファイル、ボイスデータをコピー、移動、削除し、
	/// ミドルプラットフォームの管理情報（ユーザーキャッシュ、ドキュメントキャッシュ）を更新する。
	/// </summary>
	internal partial class FileOperationProcessor
	{
		#region Private Method

		/// <summary>
		/// Builds a dictation work item for a file reached through ClientDeviceFile, without
		/// looking up any index. It returns false with workItem null on an empty path, a missing
		/// file or a failed attribute read, and also on an unreadable header when isHeaderError is
		/// true. With isHeaderError false, a null header still yields an item holding only file
		/// system data. isUpdateDownloadDate chooses the download date: the current time, or the
		/// file's creation time.
		/// </summary>
		internal static bool MakeNewDictationPropertyWithoutIndex_DeviceVpn(string file, out WorkItemProperties workItem, bool isHeaderError, bool isUpdateDownloadDate = false)
		{
			workItem = null;

			if (string.IsNullOrEmpty(file))
			{
				Logging.Error(CLASSNAME, "MakeNewDictationPropertyWithoutIndex_DeviceVpn", ResultCode.ArgumentInvalid.ToString());
				return false;
			}

			if (ClientDeviceFile.Exists(file) == false)
			{
				Logging.Error(CLASSNAME, "MakeNewDictationPropertyWithoutIndex_DeviceVpn", Logging.ResArgs(ResultCode.FileNotFound, file));
				return false;
			}

			// These defaults are only placeholders; any failure in the try block below returns
			// false before they are read.
			DateTime lastWriteTime = new DateTime();
			DateTime downloadTime = new DateTime();
			FileAttributes attribute = FileAttributes.Normal;
			long fileSize = 0;

			try
			{
				lastWriteTime = ClientDeviceFile.GetLastWriteTime(file);
				//ダウンロード日時取得
				if (isUpdateDownloadDate)
				{
					//更新日取得の場合ダウンロード日を現在時刻で更新する
					downloadTime = DateTime.Now;
				}
				else
				{
					//ダウンロード日取得の場合作成日を取得する
					downloadTime = ClientDeviceFile.GetCreationTime(file);
				}
				attribute = ClientDeviceFile.GetAttributes(file);
				fileSize = ClientDeviceFile.Length(file);
			}
			catch (Exception)
			{
				Logging.Error(CLASSNAME, "MakeNewDictationPropertyWithoutIndex_DeviceVpn", $"ファイル属性の取得に失敗({file}");
				return false;
			}

			bool result = false;

			// Header parsing runs with exceptions switched off, so an unreadable file yields a
			// null header or a None format instead of throwing. The previous setting is put back
			// before the method returns.
			bool enableThrowExceptionOld = DssHeaderControl.EnableThrowException;
			DssHeaderControl.EnableThrowException = false;
			try
			{
			// The using block disposes the header on every return path, including the early return
			// for a bad header.
			using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(file, true))
			{
				if (isHeaderError)
				{
					if (header == null || header.FileFormat == DssFileFormat.None)
					{
						// result is still false and workItem still null here, so the caller gets
						// no item.
						return result;
					}
				}

				workItem = new WorkItemProperties(WorkItemKind.Dictation);
				// An empty queue is set so that GetOptionItemData below has a target; it stays
				// empty when the header is null.
				workItem.OptionItemData = new Queue<DssOptionItem>(10);

				if (header != null)
				{
					workItem.FileFormat = header.FileFormat;
					// For an encrypted file whose header gives no format, the format is taken from
					// its path by FileOperationUtilities.
					if (workItem.FileFormat == DssFileFormat.None && header.EncryptionStatus == DssEncryptStatus.Encrypted)
					{
						workItem.FileFormat = FileOperationUtilities.GetEncryptedFileFormatFromPath(file);
					}
				}
				else
				{
					workItem.FileFormat = DssFileFormat.None;
				}
				try
				{
					// 管理情報のない音声ファイルか、ヘッダ解析が成功している場合はヘッダ情報を利用して管理情報を作成する。それ以外は作成しない。
					if (header != null)
					{
						// ヘッダがあるファイルの場合、各ステータスを変換する。
						if (header.HasHeader)
						{
							DictationProcess dp;
							DictationStatus ds;
							// If either converted value numerically equals
							// WorkflowWordsStatus.Unknown, the check further down resets both.
							FileOperationUtilities.ConvertDictationProcessStatusWithoutManagefile(header.ProcessWord, header.StatusWord, out dp, out ds);

							workItem.AuthorID = header.AuthorID;
							workItem.CompletedDate = header.RecEndDateTime;
							workItem.CreatedDate = header.RecStartDateTime;
							workItem.DictationProcess = dp;
							workItem.DictationStatus = ds;
							// For a file with a header, the lock state comes from the header's
							// attribute flag, not from the file system attribute.
							workItem.IsLocked = (header.AttributeFlag == DssAttributeFlag.ReadOnly ? true : false);
							workItem.LicenseID = header.LicenseID;
							workItem.ObjectWord = header.ObjectWord;
							workItem.PriorityLevel = header.PriorityLevel;
							workItem.TypistID = header.TypistID;
							workItem.JobNumber = header.JobNumber;
						}
						else
						{
							// ヘッダがないファイルの場合は、遅滞なしのワークアイテムとする
							TimeSpan length = new TimeSpan(0, 0, 0, 0, header.RecTimeLength);
							// RecTimeLength is read as milliseconds: 90000 gives 1:30, so a file
							// last written at 10:00:00 gets CompletedDate 10:01:30.
							workItem.CreatedDate = lastWriteTime;
							workItem.CompletedDate = workItem.CreatedDate + length;
							workItem.DictationProcess = DictationProcess.None;
							workItem.DictationStatus = DictationStatus.Download;
							// Only the ReadOnly flag is tested, so a file whose attributes combine
							// ReadOnly with other flags (for example ReadOnly|Archive) is treated
							// as locked.
							workItem.IsLocked = ((attribute & FileAttributes.ReadOnly) == FileAttributes.ReadOnly ? true : false);
							// Header-less files get priority level 7, the same level
							// MakeNewDocumentProperty gives new documents.
							workItem.PriorityLevel = 7;
						}

						workItem.RecordingTime = header.RecTimeLength;
						workItem.IsEncrypted = header.EncryptionStatus == DssEncryptStatus.Encrypted;
						try
						{
							// Brings the file system attribute in line with the lock state: a
							// locked item ends as exactly ReadOnly, and an unlocked one ends as
							// Normal. For example, Archive on an unlocked item becomes Normal.
							// SetAttributes is skipped when the attribute already matches. If
							// setting it fails, the failure is logged and the item is still built.
							FileAttributes baseAttributes = FileAttributes.Normal;
							if (workItem.IsLocked)
								baseAttributes = FileAttributes.ReadOnly;
							if (attribute != baseAttributes)
								ClientDeviceFile.SetAttributes(file, baseAttributes);
						}
						catch (Exception)
						{
							Logging.Error(CLASSNAME, "MakeNewDictationPropertyWithoutIndex_DeviceVpn", string.Format("ファイル属性の設定に失敗({0})", file));
						}

						workItem.Notes = header.Notes;
						workItem.PlaybackPosition = header.PlaybackPosition;
						workItem.PriorityStatus = header.PriorityStatus;
						workItem.QualityDetail = header.QualityDetail;
						// ユーザーオプションをセット
						FileOperationUtilities.GetOptionItemData(header.OptionItems, workItem);
						workItem.WorkTypeID = header.WorkTypeID;
						// 音声認識依頼フラグがTrueの場合、EnablesAutoVoiceRecognitionに音声認識依頼オプションをセットする
						if (header.AutoVoiceRecognition == DssAutoVoiceRecognition.Enable)
						{
							workItem.EnablesAutoVoiceRecognition = true;
						}
						else
						{
							workItem.EnablesAutoVoiceRecognition = false;
						}
					}
					// The fields from here on are set for every item, even one built without a
					// header. Each call gets a new GUID, so two calls for the same file give
					// different IDs.
					workItem.Author = new UserInfo(Environment.MachineName, Environment.UserName);
					workItem.BackupDate = DateTime.MinValue;
					workItem.DeletedDate = DateTime.MinValue;
					workItem.DownloadDate = downloadTime;
					workItem.LastMovedDate = DateTime.Now;
					workItem.EditHistory = null;
					workItem.FileName = Path.GetFileName(file);
					workItem.FileSize = fileSize;
					workItem.FolderPath = Path.GetDirectoryName(file);
					workItem.GUID = Guid.NewGuid();
					workItem.IndexMark = new List<int>();
					workItem.InstructionCommentName = "";
					workItem.LastSentInfo = null;
					workItem.LinkFilePath = "";
					workItem.VRWorkDoc = "";
					workItem.OriginalLocation = "";
					workItem.ReceiveInfo = null;
					workItem.TranscriptionCompletedDate = DateTime.MinValue;
					workItem.Transcriptionist = null;
					workItem.TranscriptionStartedDate = DateTime.MinValue;
					workItem.TranscriptionDuration = 0;
					workItem.VerbalComment = new List<DssVerbalComment>();
					// VoiceRecognition reads DictationProcess as it stands at this point, which is
					// before the Unknown reset below.
					workItem.VoiceRecognition = (workItem.DictationProcess == DictationProcess.VoiceRecognition ? true : false);


					// Both enums are compared with Unknown through their integer values. If either
					// one matches, the pair becomes None/Download, the same state header-less
					// files get.
					if ((int)workItem.DictationProcess == (int)WorkflowWordsStatus.Unknown ||
						(int)workItem.DictationStatus == (int)WorkflowWordsStatus.Unknown)
					{
						workItem.DictationProcess = DictationProcess.None;
						workItem.DictationStatus = DictationStatus.Download;
					}

					// ネットワークフォルダの場合はLocationを確認
					if (Folder.IsNetworkFolder(workItem.FolderPath))
					{
						// ネットワーク上にあるアイテムの場合、ローケーションを変更する
						workItem.Location = LocationStatus.Network;
					}

					// EnableThrowException is restored here and again in the finally block; the
					// finally block also covers the early-return and exception paths.
					result = true;
					DssHeaderControl.EnableThrowException = enableThrowExceptionOld;
				}
				catch (System.Exception ex)
				{
					// After an exception, result stays false but workItem keeps the fields set so
					// far, so callers must go by the return value.
					Logging.Error(CLASSNAME, "MakeNewDictationPropertyWithoutIndex_DeviceVpn", string.Empty, ex);
				}
				return result;
			}
			}
			finally
			{
				DssHeaderControl.EnableThrowException = enableThrowExceptionOld;
			}
		}

		/// <summary>
		/// ファイルからドキュメント属性情報を作成する。
		/// </summary>
		/// <param name="file">文書ファイル</param>
		/// <param name="workItem">ドキュメント属性（作成した属性情報が設定される）</param>
		/// <param name="outputManageFile">管理情報を出力する場合はtrueをセットする。（default = true）</param>
		/// <returns></returns>
		internal static bool MakeNewDocumentProperty(FileInfo fileInfo, out WorkItemProperties workItem, bool outputManageFile)
		{
			// Builds a document item in which every field gets a fixed default. Only the name,
			// size, folder and encryption state come from the file. Returns false with workItem
			// null for a null or missing file; otherwise it returns true.
			workItem = null;
			if (fileInfo == null)
			{
				Logging.Error(CLASSNAME, "MakeNewDocumentProperty", ResultCode.ArgumentInvalid.ToString());
				return false;
			}
			if (!fileInfo.Exists)
			{
				// ファイルが見つからない
				Logging.Error(CLASSNAME, "MakeNewDocumentProperty", Logging.ResArgs(ResultCode.FileNotFound, fileInfo.FullName));
				return false;
			}
			workItem = new WorkItemProperties(WorkItemKind.Document);
			workItem.Author = new UserInfo(Environment.MachineName, Environment.UserName);
			workItem.AuthorID = "";
			workItem.BackupDate = DateTime.MinValue;
			workItem.CompletedDate = DateTime.MinValue;
			workItem.CreatedDate = DateTime.MinValue;
			workItem.DeletedDate = DateTime.MinValue;
			workItem.DictationProcess = DictationProcess.Remand;	// 差戻し状態を保存する
			workItem.DictationStatus = DictationStatus.Download;
			workItem.DownloadDate = DateTime.MinValue;
			workItem.LastMovedDate = DateTime.Now;
			workItem.EditHistory = null;
			workItem.FileFormat = DssFileFormat.None;
			workItem.FileName = fileInfo.Name;
			workItem.FileSize = fileInfo.Length;
			workItem.FolderPath = fileInfo.FullName;
			// Cuts FullName at the last backslash, so C:\docs\a.doc gives the folder C:\docs.
			workItem.FolderPath = workItem.FolderPath.Substring(0, workItem.FolderPath.LastIndexOf('\\'));
			// A document gets a non-empty GUID only later, through CopyDocFromDict_GUID.
			workItem.GUID = Guid.Empty;
			workItem.IndexMark = null;
			workItem.InstructionCommentName = "";
			workItem.IsEncrypted = false;
			workItem.IsLocked = false;
			workItem.LastSentInfo = null;
			workItem.LicenseID = DssLicenseID.Free;
			workItem.LinkFilePath = "";
			workItem.VRWorkDoc = "";
			workItem.Notes = "";
			workItem.ObjectWord = DssObjectWord.None;
			workItem.OptionItemData = null;
			workItem.OriginalLocation = "";
			workItem.PlaybackPosition = 0;
			workItem.PriorityLevel = 7;
			workItem.PriorityStatus = DssPriorityStatus.None;
			workItem.ReceiveInfo = null;
			workItem.RecordingTime = 0;
			workItem.TranscriptionCompletedDate = DateTime.MinValue;
			workItem.Transcriptionist = new UserInfo("", "");
			workItem.TranscriptionStartedDate = DateTime.MinValue;
			workItem.TranscriptionDuration = 0;
			workItem.TypistID = "";
			workItem.VoiceRecognition = false;
			workItem.WorkTypeID = "";
			try
			{
				// The header is opened only to detect encryption. Any exception is logged, and the
				// item keeps IsEncrypted false.
				DssHeaderControl header = DssHeaderControl.GetHeaderControl(fileInfo.FullName, false);
				if (header != null)
				{
					if (header.EncryptionStatus == DssEncryptStatus.Encrypted)
					{
						workItem.IsEncrypted = true;
					}
					header.Dispose();
					header = null;
				}
			}
			catch (Exception ex)
			{
				Logging.Error(CLASSNAME, "MakeNewDocumentProperty", "header.EncryptionStatus", ex);
			}

			if (outputManageFile)
			{
				// SaveAll writes every field while the file is locked.
				// MakeNewDocumentPropertyFromDictation passes false here and writes once after
				// overlaying the dictation.
				DictationXML document = new DictationXML(fileInfo.FullName, workItem.ObjectKind);
				document.Lock();
				document.SaveAll(workItem);
				document.Unlock();
			}

			return true;

		}
		/// <summary>
		/// Reads a log item from its LogXML management file while it is locked. The name and folder
		/// are then set from the actual file, and the load result is returned.
		/// </summary>
		internal static bool MakeNewLogProperty(FileInfo fileInfo, out WorkItemProperties workItem)
		{
			workItem = null;
			if (fileInfo == null)
			{
				Logging.Error(CLASSNAME, "MakeNewLogProperty", ResultCode.ArgumentInvalid.ToString());
				return false;
			}
			if (!fileInfo.Exists)
			{
				// ファイルが見つからない
				Logging.Error(CLASSNAME, "MakeNewLogProperty", Logging.ResArgs(ResultCode.FileNotFound, fileInfo.FullName));
				return false;
			}
			// This placeholder is replaced through the out parameter of LoadFromManageFile in the
			// next steps.
			workItem = new WorkItemProperties(WorkItemKind.Log);

			LogXML managefile = new LogXML(fileInfo.FullName);
			managefile.Lock();
			bool result = managefile.LoadFromManageFile(out workItem);
			// The stored name and folder are replaced with the file's real location.
			workItem.FileName = fileInfo.Name;
			workItem.FolderPath = fileInfo.DirectoryName;
			managefile.Unlock();
			return result;
		}
		/// <summary>
		/// ファイルから口述属性情報（管理情報）を作成する。
		/// 管理情報が無い場合は、nullを返す。
		/// </summary>
		/// <param name="file">音声データファイル</param>
		/// <param name="workItem">口述属性（作成した属性情報が設定される）</param>
		/// <returns></returns>
		internal static bool MakeNewDictationPropertyFromManageInfo(FileInfo fileInfo, out WorkItemProperties workItem)
		{
			// Loads a dictation item from its management file, repairs stale fields, and saves
			// back only when a persisted field changed. Returns false when there is no management
			// file, when the load fails, or when the file describes another kind of item.
			workItem = null;
			if (fileInfo == null)
			{
				Logging.Error(CLASSNAME, "MakeNewDictationPropertyFromManageInfo", ResultCode.ArgumentInvalid.ToString());
				return false;
			}
			if (!fileInfo.Exists)
			{
				// ファイルが見つからない
				Logging.Error(CLASSNAME, "MakeNewDictationPropertyFromManageInfo", Logging.ResArgs(ResultCode.FileNotFound, fileInfo.FullName));
				return false;
			}


			// The management file path is derived from the voice file path. If no such file
			// exists, workItem stays null and the method returns false.
			if (File.Exists(DictationXML.GetManagementFileName(fileInfo.FullName)))
			{
				DictationXML managefile = new DictationXML(fileInfo.FullName);
				managefile.Lock();
				if (managefile.LoadFromManageFile(out workItem) == true && workItem.ObjectKind == WorkItemKind.Dictation)
				{
					bool changedValue = false;

					// A folder mismatch is corrected in memory only. It does not set changedValue,
					// so on its own it causes no Save.
					if (workItem.FolderPath != fileInfo.DirectoryName)
					{
						workItem.FolderPath = fileInfo.DirectoryName;
					}
					// ネットワークフォルダの場合はLocationを変更する
					// 【起動引数有りの場合】ミドルフォルダベースに存在していないファイルの場合はNetWorkにする
					if (Folder.IsNetworkFolder(workItem.FolderPath) == true)
					{
						workItem.Location = LocationStatus.Network;
					}

					// A renamed file gets the new name written to both the item and the management
					// file.
					if (workItem.FileName != fileInfo.Name)
					{
						workItem.FileName = fileInfo.Name;
						managefile.FileName = workItem.FileName;
						changedValue = true;
					}

					// MinValue marks a move date that was never recorded; it is replaced with the
					// current time and persisted.
					if (workItem.LastMovedDate == DateTime.MinValue)
					{
						workItem.LastMovedDate = DateTime.Now;
						managefile.LastMovedDate = workItem.LastMovedDate;
						changedValue = true;
					}

					// SVF2、WAVの標準・高音質はサンプリング周波数を12000に修正。

					if(workItem.FileFormat == DssFileFormat.SVF2 ||
					   workItem.FileFormat == DssFileFormat.WAV)
					{
						// For SVF2 and WAV files at Standard or High quality, the sampling rate is
						// forced to 12000, so a stored 11025 becomes 12000 and is saved.
						// QualityDetail is copied, changed and assigned back, which is required if
						// it is a value type.
						if (workItem.QualityDetail.Quality == DssQuality.Standard ||
					        workItem.QualityDetail.Quality == DssQuality.High)
						{
							if(workItem.QualityDetail.SamplesPerSec != 12000)
							{
								DssQualityDetail detail = workItem.QualityDetail;
								detail.SamplesPerSec = 12000;
								workItem.QualityDetail = detail;
								managefile.QualityDetail = workItem.QualityDetail;
								changedValue = true;
							}
						}
					}

					// An encrypted item with format None gets its format from its file name. The
					// new format is saved only if it differs from the stored one.
					if (workItem.FileFormat == DssFileFormat.None  && workItem.IsEncrypted)
					{
						DssFileFormat format = FileOperationUtilities.GetEncryptedFileFormatFromPath(workItem.FileName);
						if (workItem.FileFormat != format)
						{
							workItem.FileFormat = format;
							managefile.FileFormat = workItem.FileFormat;
							changedValue = true;
						}
					}

					if (changedValue)
					{
						// Validation runs just before Save, with this method's name passed in.
						managefile.ValidateDictationXML("MakeNewDictationPropertyFromManageInfo");
						managefile.Save(workItem);
					}
				}
				else
				{
					// マネジメントファイル不正
					workItem = null;
				}
				// The lock is released before FileSize and Location are set, so those two values
				// stay in memory and are not saved.
				managefile.Unlock();
				if (workItem != null)
				{
					try
					{
						// A failure reading the length is ignored, and the size loaded from the
						// management file is kept.
						workItem.FileSize = fileInfo.Length;
					}
					catch (Exception) { }
					// ネットワークフォルダの場合はLocationを変更する
					// 【起動引数有りの場合】ミドルフォルダベースに存在していないファイルの場合はNetWorkにする
					if (Folder.IsNetworkFolder(workItem.FolderPath) == true)
					{
						workItem.Location = LocationStatus.Network;
					}
				}
			}

			// 新規作成の場合
			if (workItem == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// ファイルから文書属性情報（管理情報）を作成する。
		/// 管理情報が無い場合は、nullを返す。
		/// </summary>
		/// <param name="file">音声データファイル</param>
		/// <param name="workItem">口述属性（作成した属性情報が設定される）</param>
		/// <returns></returns>
		internal static bool MakeNewDocumentPropertyFromManageInfo(FileInfo fileInfo, out WorkItemProperties workItem)
		{
			// Follows the same flow as MakeNewDictationPropertyFromManageInfo, but for Document
			// items and without the sampling-rate and encrypted-format repairs.
			workItem = null;
			if (fileInfo == null)
			{
				Logging.Error(CLASSNAME, "MakeNewDocumentPropertyFromManageInfo", ResultCode.ArgumentInvalid.ToString());
				return false;
			}
			if (!fileInfo.Exists)
			{
				// ファイルが見つからない
				Logging.Error(CLASSNAME, "MakeNewDocumentPropertyFromManageInfo", Logging.ResArgs(ResultCode.FileNotFound, fileInfo.FullName));
				return false;
			}


			if (File.Exists(DictationXML.GetManagementFileName(fileInfo.FullName)))
			{
				DictationXML managefile = new DictationXML(fileInfo.FullName);
				managefile.Lock();
				// A management file describing any other kind of item counts as invalid and leads
				// to false.
				if (managefile.LoadFromManageFile(out workItem) == true && workItem.ObjectKind == WorkItemKind.Document)
				{
					bool changedValue = false;

					if (workItem.FolderPath != fileInfo.DirectoryName)
					{
						workItem.FolderPath = fileInfo.DirectoryName;
					}
					// ネットワークフォルダの場合はLocationを変更する
					// 【起動引数有りの場合】ミドルフォルダベースに存在していないファイルの場合はNetWorkにする
					if (Folder.IsNetworkFolder(workItem.FolderPath) == true)
					{
						workItem.Location = LocationStatus.Network;
					}

					if (workItem.FileName != fileInfo.Name)
					{
						workItem.FileName = fileInfo.Name;
						managefile.FileName = workItem.FileName;
						changedValue = true;
					}

					if (workItem.LastMovedDate == DateTime.MinValue)
					{
						workItem.LastMovedDate = DateTime.Now;
						managefile.LastMovedDate = workItem.LastMovedDate;
						changedValue = true;
					}

					if (changedValue)
					{
						managefile.ValidateDictationXML("MakeNewDocumentPropertyFromManageInfo");



						managefile.Save(workItem);
					}
				}
				else
				{
					// マネジメントファイル不正
					workItem = null;
				}
				managefile.Unlock();
				if (workItem != null)
				{
					try
					{
						// Errors reading the length are ignored here too, and the loaded size is
						// kept.
						workItem.FileSize = fileInfo.Length;
					}
					catch (Exception) { }
					// ネットワークフォルダの場合はLocationを変更する
					// 【起動引数有りの場合】ミドルフォルダベースに存在していないファイルの場合はNetWorkにする
					if (Folder.IsNetworkFolder(workItem.FolderPath) == true)
					{
						workItem.Location = LocationStatus.Network;
					}
				}
			}

			// 新規作成の場合
			if (workItem == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// ドキュメントから口述属性情報を作成する。
		/// 連動する口述が設定されているドキュメント出なければ作成しない。
		/// </summary>
		/// <param name="fileInfo">ドキュメントのファイル情報</param>
		/// <param name="linkDictationItem">リンクしている口述のファイル情報</param>
		/// <param name="transcriptionist">タイピストID</param>
		/// <param name="startedDate">ドキュメント作成開始日時</param>
		/// <param name="workItem">ドキュメント属性（作成した属性情報が設定される）</param>
		/// <param name="outputManageFile">管理情報を出力する場合はTrueをセットする。（default = true）</param>
		/// <returns>true:成功 false:失敗</returns>
		private static bool MakeNewDocumentPropertyFromDictation(FileInfo fileInfo, WorkItemProperties linkDictationItem,
			string transcriptionist, DateTime startedDate, out WorkItemProperties workItem, bool outputManageFile)
		{
			// Builds the document defaults without writing, then overlays the dictation's values
			// also without writing, so the management file below is written once with the merged
			// result.
			MakeNewDocumentProperty(fileInfo, out workItem, false);
			OverwriteDocumentFromDictation(workItem, linkDictationItem, transcriptionist, startedDate, false);
			if (outputManageFile)
			{
				DictationXML document = new DictationXML(fileInfo.FullName, workItem.ObjectKind);
				document.Lock();
				document.SaveAll(workItem);
				document.Unlock();
			}

			return true;
		}

		/// <summary>
		/// ワークアイテムの最新情報を取得する
		/// </summary>
		/// <param name="dictation">口述情報</param>
		/// <returns>処理結果</returns>
		internal ResultCode GetLatestDictation(ref DictationReference dictation)
		{
			// A null reference is rejected. On a non-success result the caller's reference is left
			// unchanged; on success it is replaced by a new DictationReference built from the
			// refreshed item.
			if (dictation == null)
			{
				return ResultCode.ArgumentInvalid;
			}
			// The reference is passed on as a WorkItemProperties so that GetLatestWorkitem can
			// replace it.
			WorkItemProperties item = dictation;
			ResultCode result = GetLatestWorkitem(ref item);
			if (result == ResultCode.Success)
			{
				dictation = new DictationReference(item);
			}
			return result;
		}

		/// <summary>
		/// ワークアイテムの最新情報を取得する
		/// </summary>
		/// <param name="workitem">ワークアイテム情報</param>
		/// <returns>処理結果</returns>
		internal ResultCode GetLatestWorkitem(ref WorkItemProperties workitem)
		{
			// Refreshes an item from the folder cache and, when one exists, from its management
			// file, then replaces the caller's reference with the chosen copy. All of this runs
			// under PCFolderRootSync.
			if (workitem == null)
			{
				return ResultCode.ArgumentInvalid;
			}

			lock (PCFolderRootSync)
			{
				// Returns FolderPassProcessFailed when no folder object matches the item's folder
				// path.
				Folder folder = GetFolder(workitem.FolderPath);
				if (folder == null)
				{
					return ResultCode.FolderPassProcessFailed;
				}

				string MFPath = DictationXML.GetManagementFileName(workitem.FilePath);

				WorkItemProperties workFromCache = null;
				WorkItemProperties workFromMF = null;

				Logging.Info(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "workitem.FilePath=[{0}]", workitem.FilePath);

				// ドキュメントキャッシュからアイテム情報を取得
				workFromCache = GetWorkItemPropertiesFromCache(folder, workitem.FilePath);		// ロックはこの中で行っているので掛け済み
				// An item missing from the cache is reported as FileNotFound without checking the
				// disk.
				if (workFromCache == null)
				{
					return ResultCode.FileNotFound;
				}

				// 管理情報を取得
				if (IsDeviceFolder(MFPath) == false && File.Exists(MFPath))
				{
					// Management files in device folders are not read. For those, workFromMF stays
					// null and the cache copy is used.
					FileOperationProcessor.MakeNewWorkItemPropertyFromManageInfo(workitem.FilePath, folder.TargetType, out workFromMF);
				}

				// 以下、管理情報かキャッシュのどちらをベースとするかの判定。
				// どちらかの情報が内部属性を含む場合は内部属性との比較を行い、以降の処理を判定する。

				if (workFromMF != null && WorkItemProperties.CompairItemsToManagedItem(workFromCache, workFromMF))
				{
					// 存在する情報を格納する
					lock (folder.workItemSync)
					{
						// The folder lock is taken inside PCFolderRootSync, so the lock order here
						// is root first, then folder. The cache entry is replaced with the
						// management-file copy.
						folder.ChangeItem(workFromMF, Folder.EventType.Innner);
					}
					workitem = workFromMF;
				}
				else
				{
					// 存在する情報を格納する
					workitem = workFromCache;
				}
			}
			return ResultCode.Success;
		}
		/// <summary>
		/// 指定した音声の暗号化状態を取得し属性を更新する
		/// </summary>
		/// <param name="workItem">作成したワークアイテム情報を格納する</param>
		/// <returns>処理結果</returns>
		internal ResultCode CheckEncryptStatus(WorkItemProperties workItem)
		{
			// Re-reads the encryption state from the file itself. Only when it differs from the
			// item is the management file updated. The in-memory item changes even if the
			// management file fails to load, and that case still returns Success; Failure comes
			// only from an exception.
			if (workItem == null)
			{
				Logging.Error(CLASSNAME, "CheckEncryptStatus", ResultCode.ArgumentInvalid.ToString());
				return ResultCode.ArgumentInvalid;
			}

			// 戻り値の初期化
			ResultCode result = ResultCode.Failure;

			try
			{
				bool currentState = workItem.IsEncrypted;
				workItem.IsEncrypted = DssCryptMulti.IsEncrypted(workItem.FilePath, false);
				if (workItem.IsEncrypted != currentState)
				{
					DictationXML document = new DictationXML(workItem.FilePath, workItem.ObjectKind);
					document.Lock();
					// Loading first keeps the other stored fields; the save happens only when the
					// load succeeds.
					if (document.LoadFromManageFile())
					{
						document.IsEncrypted = workItem.IsEncrypted;
						document.ValidateDictationXML("CheckEncryptStatus");
						document.Save(workItem);
					}
					document.Unlock();
				}
				result = ResultCode.Success;
			}
			catch (Exception ex)
			{
				Logging.Error(CLASSNAME, "CheckEncryptStatus", "header.EncryptionStatus", ex);
			}
			return result;
		}
		/// <summary>
		/// ドキュメントの属性を口述のそれで上書きする。
		/// </summary>
		/// <param name="document">書き換え対象のドキュメント</param>
		/// <param name="dictation">ソースとなる口述</param>
		/// <param name="transcriptionist"></param>
		/// <returns></returns>
		internal static bool OverwriteDocumentFromDictation(WorkItemProperties document, WorkItemProperties dictation, string transcriptionist,
			DateTime startedDate, bool updateManageFile)
		{
			// Copies link-related fields from a dictation onto a document. When updateManageFile
			// is true, the document's management file is locked, loaded, updated field by field
			// through the helpers, and saved once at the end.
			if (document == null || dictation == null)
			{
				Logging.Error(CLASSNAME, "OverwriteDocumentFromDictation", ResultCode.ArgumentInvalid.ToString());
				return false;
			}
			Logging.Debug(CLASSNAME, "OverwriteDocumentFromDictation", Logging.Args(document.FileName, dictation.FileName, transcriptionist, startedDate, updateManageFile));

			bool overwrited;
			// Both items first have their link target cleared through UpdateLinkedItemTargetFile;
			// the overwrited flag is not used.
			FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(document, String.Empty, out overwrited);			// ドキュメントのリンク情報をクリアする
			FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(dictation, String.Empty, out overwrited);			// 音声のリンク情報をクリアする

			DictationXML documentMF = null;
			if (updateManageFile)
			{
				documentMF = new DictationXML(document.FilePath, WorkItemKind.Document);
				documentMF.Lock();
				// The file is loaded before the helpers set fields, so stored fields the helpers
				// do not touch survive the Save.
				documentMF.LoadFromManageFile();
			}

			// 音声認識依頼元の口述ID
			CopyDocFromDict_AuthorID(document, dictation, documentMF);
			// 作業状態
			CopyDocFromDict_DictationProcess(document, dictation, documentMF);
			// 伝送状態
			CopyDocFromDict_DictationStatus(document, dictation, documentMF);
			// 口述ID（GUID）
			CopyDocFromDict_GUID(document, dictation, documentMF);
			//補正指示コメント
			CopyDocFromDict_InstructionCommentName(document, dictation, documentMF);
			//オプション変
			CopyDocFromDict_OptionItemData(document, dictation, documentMF);
			// 元音声パス作成
			CopyDocFromDict_LinkFilePath(document, dictation.FilePath, documentMF);	//口述ファイルパス設定
			//優先度設定
			CopyDocFromDict_PriorityLevel(document, dictation, documentMF);
			//緊急度設定
			CopyDocFromDict_PriorityStatus(document, dictation, documentMF);
			// 音声認識設定
			CopyDocFromDict_VoiceRecognition(document, dictation, documentMF);
			// 業務コード
			CopyDocFromDict_WorkTypeID(document, dictation, documentMF);
			//タイピストIDをセット
			CopyDocFromDict_TypistID(document, dictation.TypistID, documentMF);
			//タイピスト設定
			CopyDocFromDict_Transcriptionist(document, dictation, documentMF);
			//ドキュメント作成開始日時設定
			CopyDocFromDict_TranscriptionStartedDate(document, dictation, documentMF);
			//ドキュメント作成完了日時設定
			CopyDocFromDict_TranscriptionCompletedDate(document, dictation, documentMF);
			//音声認識結果確認完了日時設定
			CopyDocFromDict_RecognitionDone(document, dictation, documentMF);
			// WCS連動用（口述側ファイルを認識済みファイルとしてステータスを変更する）
			FileOperationUtilities.WCSChangeProcessStatus(dictation.FolderPath, dictation.FileName, dictation.DictationProcess, dictation.DictationStatus);

			// documentMF is non-null only when updateManageFile was true, so only then is anything
			// validated, saved and unlocked.
			if (documentMF != null)
			{
				documentMF.ValidateDictationXML("OverwriteDocumentFromDictation");
				documentMF.Save(document);
				documentMF.Unlock();
			}
			return true;
		}

		/// <summary>
		/// ドキュメントの属性を更新します
		/// </summary>
		/// <param name="document">ドキュメント属性情報</param>
		/// <param name="dictation">口述属性情報</param>
		/// <returns>処理結果</returns>
		/// <remarks>音声認識に口述へ差し戻したあと、再度ドキュメントで音声認識依頼を行った場合に実行される口述状態・進捗情報を更新する処理です</remarks>
		internal static bool UpdateDocumentFromDictation(WorkItemProperties document, WorkItemProperties dictation)
		{
			// Unlike OverwriteDocumentFromDictation, this always opens the document's management
			// file. It copies only the typist, transcription data and process/status, and leaves
			// links, GUID and options as they are.
			if (document == null || dictation == null)
			{
				Logging.Error(CLASSNAME, "UpdateDocumentFromDictation", ResultCode.ArgumentInvalid.ToString());
				return false;
			}
			Logging.Debug(CLASSNAME, "UpdateDocumentFromDictation", Logging.Args(document.FileName, dictation.FileName));
			
			DictationXML manageFile = null;

			manageFile = new DictationXML(document.FilePath, WorkItemKind.Document);
			manageFile.Lock();
			manageFile.LoadFromManageFile();

			// タイピストIDを更新する
			CopyDocFromDict_TypistID(document, dictation.TypistID, manageFile);

			//Transcriptionist
			CopyDocFromDict_Transcriptionist(document, dictation, manageFile);
			//TranscriptionStartedDate
			CopyDocFromDict_TranscriptionStartedDate(document, dictation, manageFile);
			//TranscriptionCompletedDate
			CopyDocFromDict_TranscriptionCompletedDate(document, dictation, manageFile);

			//進捗状況（DictationProcess_22.Recognition）
			CopyDocFromDict_DictationProcess(document, dictation, manageFile);
			//伝送状態（DictationStatus_32.AccessIncomplete）
			CopyDocFromDict_DictationStatus(document, dictation, manageFile);

			// WCS連動用（口述側ファイルを認識済みファイルとしてステータスを変更する）　
			FileOperationUtilities.WCSChangeProcessStatus(dictation.FolderPath, dictation.FileName, dictation.DictationProcess, dictation.DictationStatus);

			// manageFile is always assigned above, so this block always runs.
			if (manageFile != null)
			{
				manageFile.ValidateDictationXML("UpdateDocumentFromDictation");
				manageFile.Save(document);
				manageFile.Unlock();
			}

			return true;
		}
		/// <summary>
		/// 音声認識依頼元の口述ID
		/// </summary>
		/// <param name="document"></param>
		/// <param name="dictation"></param>
		/// <param name="manageFile"></param>
		private static void CopyDocFromDict_AuthorID(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
		{
			// Copies the string and keeps null as null. Every CopyDocFromDict_ helper sets the
			// document first, then mirrors the same value into manageFile when one is open.
			document.AuthorID = dictation.AuthorID != null ? String.Copy(dictation.AuthorID) : null;
			if (manageFile != null)
			{
				manageFile.AuthorID = document.AuthorID;
			}
		}
		/// <summary>
		///  作業状態
		/// </summary>
		/// <param name="document"></param>
		/// <param name="dictation"></param>
		/// <param name="manageFile"></param>
		private static void CopyDocFromDict_DictationProcess(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
		{
			document.DictationProcess = dictation.DictationProcess;
			if (manageFile != null)
			{
				manageFile.DictationProcess = document.DictationProcess;
			}
		}
		/// <summary>
		/// 伝送状態
		/// </summary>
		/// <param name="document"></param>
		/// <param name="dictation"></param>
		/// <param name="manageFile"></param>
		private static void CopyDocFromDict_DictationStatus(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
		{
			document.DictationStatus = dictation.DictationStatus;
			if (manageFile != null)
			{
				manageFile.DictationStatus = document.DictationStatus;
			}
		}
		/// <summary>
		/// 作成対象のドキュメントへ設定する口述IDをGUIDで設定
		/// </summary>
		/// <param name="document"></param>
		/// <param name="dictation"></param>
		/// <param name="manageFile"></param>
		private static void CopyDocFromDict_GUID(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
		{
			// The document carries the dictation's GUID as its dictation ID.
			document.GUID = dictation.GUID;
			if (manageFile != null)
			{
				manageFile.GUID = document.GUID;
			}
		}
		//補正指示コメント
		private static void CopyDocFromDict_InstructionCommentName(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
		{

			// Uses the same null-preserving string copy as AuthorID.
			document.InstructionCommentName = dictation.InstructionCommentName != null ? String.Copy(dictation.InstructionCommentName) : null;
			if (manageFile != null)
			{
				manageFile.InstructionCommentName = document.InstructionCommentName;
			}
		}
		/// <summary>
		/// ユーザーオプションのセット
		/// </summary>
		/// <param name="document"></param>
		/// <param name="dictation"></param>
		/// <param name="manageFile"></param>
		private static void CopyDocFromDict_OptionItemData(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
		{
			// A new queue copies the dictation's items, so later changes to one item's queue do
			// not reach the other. A null source gives an empty queue of capacity 10. The
			// management file receives the same queue instance as the document.
			document.OptionItemData = dictation.OptionItemData != null ? new Queue<DssOptionItem>(dictation.OptionItemData) : new Queue<DssOptionItem>(10);
			if (manageFile != null)
			{
				manageFile.OptionItemData = document.OptionItemData;
			}
		}
		/// <summary>
		/// 元音声パス作成
		/// </summary>
		/// <param name="document"></param>
		/// <param name="linkfilepath"></param>
		/// <param name="manageFile"></param>
		private static void CopyDocFromDict_LinkFilePath(WorkItemProperties document, string linkfilepath, DictationXML manageFile)
		{
			// Takes a path rather than an item; OverwriteDocumentFromDictation passes the
			// dictation's FilePath.
			document.LinkFilePath = linkfilepath;
			if (manageFile != null)
			{
				manageFile.LinkFilePath = document.LinkFilePath;
			}
		}
		/// <summary>
		/// 優先度設定
		/// </summary>
		/// <param name="document"></param>
		/// <param name="dictation"></param>
		/// <param name="manageFile"></param>
		private static void CopyDocFromDict_PriorityLevel(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
		{
			// The priority value is copied as is, with no range check.
			document.PriorityLevel = dictation.PriorityLevel;
			if (manageFile != null)
			{
				manageFile.PriorityLevel = document.PriorityLevel;
			}
		}
		/// <summary>
		/// 緊急度設定
		/// </summary>
		/// <param name="document"></param>
		/// <param name="dictation"></param>
		/// <param name="manageFile"></param>
		private static void CopyDocFromDict_PriorityStatus(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
		{
			document.PriorityStatus = dictation.PriorityStatus;
			if (manageFile != null)
			{
				manageFile.PriorityStatus = document.PriorityStatus;
			}
		}
		/// <summary>
		///  音声認識設定
		/// </summary>
		/// <param name="document"></param>
		/// <param name="dictation"></param>
		/// <param name="manageFile"></param>
		private static void CopyDocFromDict_VoiceRecognition(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
		{
			// 新音声認識対応（♯1466）
			document.VoiceRecognition = dictation.VoiceRecognition;
			// The flag is copied directly, without being derived from DictationProcess as it is
			// when a dictation is first built.
			if (manageFile != null)
			{
				manageFile.VoiceRecognition = document.VoiceRecognition;
			}
		}
		/// <summary>
		///  業務コード
		/// </summary>
		/// <param name="document"></param>
		/// <param name="dictation"></param>
		/// <param name="manageFile"></param>
		private static void CopyDocFromDict_WorkTypeID(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
		{
			// Uses the same null-preserving string copy as AuthorID.
			document.WorkTypeID = dictation.WorkTypeID != null ? String.Copy(dictation.WorkTypeID) : null;
			if (manageFile != null)
			{
				manageFile.WorkTypeID = document.WorkTypeID;
			}
		}
		#endregion
	}
}
