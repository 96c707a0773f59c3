/*
 * Copies or moves one dictation or template item into a destination folder, and on the way it can
 * decrypt it, convert its audio format and encrypt it. The constructor reads the destination
 * folder's auto-encryption and auto-conversion settings into fields. The caller can then adjust
 * passwords, names and flags through properties before calling Execute or ExecuteForAdapt. Execute
 * derives the final path through the rename chain in OutputPath and builds a bitmask of the needed
 * steps. It then either copies the file set directly or runs the steps on temporary working files,
 * where each step's output becomes the next step's input, before moving the result into place.
 * Progress goes through an optional callback whose cancel answer sticks in a shared flag, and a
 * successful run records the encryption outcome for IsEncrypted.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using DSS.FolderLib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.PlayerLib;
using DSS.UtilityLib;
using DSS.WorkflowLib;
using DSS.FileOperationLib.Log;
using OptionManagement;

namespace DSS.FileOperationLib
{
	/// <summary>
	/// Each instance works on the single item and destination given to its constructor. Execute
	/// reads most of the fields below, so properties and CheckEncryptPassword must be applied
	/// before it runs.
	/// </summary>
	internal class FileCopyAutoConvert
	{
		private const string className = "FileCopyAutoConvert";		//└クラス名

		//固定値
		private const bool NonVPN = false;                          // VPNを考慮しないモード
		/// <summary>
		/// Execute and ExecuteForAdapt reject any output path, or management file path, longer than
		/// this many characters; a length of exactly 259 still passes.
		/// </summary>
		private const uint MAX_PATH = 259;

		/// <summary>
		/// コピー先フォルダ
		/// </summary>
		private FolderReference destFolder = null;

		/// <summary>
		/// 変換元の原稿
		/// </summary>
		private WorkItemProperties workItem = null;

		/// <summary>
		/// 復号化パスワード
		/// </summary>
		private string decryptPassword = null;

		/// <summary>
		/// 暗号化パスワード
		/// </summary>
		private string encryptPassword = null;

		/// <summary>
		/// 自動暗号化パスワード
		/// </summary>
		private string autoEncryptPassword = null;

		/// <summary>
		/// 変更するファイル名
		/// </summary>
		private String newName = null;

		/// <summary>
		/// 変換フォーマット
		/// </summary>
		private AudioFormat convertFormat = AudioFormat.None;

		/// <summary>
		/// リネーム書式
		/// </summary>
		private ArrayList renameFormat = null;

		/// <summary>
		/// リネーム書式セパレータ
		/// </summary>
		private uint renameFormatSeparator = 0;

		/// <summary>
		/// 自動リネーム
		/// </summary>
		private bool autoRename = false;

		/// <summary>
		/// オフライン対応フラグ
		/// </summary>
		private bool enableOffline = true;

		/// <summary>
		/// インポート／エクスポートの移行等の原稿ファイル処理か？
		/// </summary>
		private bool isImportExportProcess = false;

		/// <summary>
		/// 進捗状況更新コールバック
		/// </summary>
		/// <param name="progress">進捗 (0〜100)</param>
		/// <returns>処理取り消し</returns>
		internal delegate bool ProgressCallback(int progress);

		/// <summary>
		/// 進捗状況更新コールバック
		/// </summary>
		private ProgressCallback callbackFunc = null;

		/// <summary>
		/// 進捗表示用変数
		/// </summary>
		private int progressMin = 0;            // 進捗表示一定秒のMin
		/// <summary>
		/// progressMin and progressMax mark the part of the 0–99 overall bar that the current step
		/// maps its own progress into. DecryptExec, ConvertExec, CopyExec, EncryptExec and
		/// CopyWithProcessHelper each reset them before their work, and EncDecCallback and the
		/// conversion loop read them.
		/// </summary>
		private int progressMax = 99;           // 進捗表示一定秒のMax

		/// <summary>
		/// 処理取り消し
		/// </summary>
		private bool cancel = false;

		/// <summary>
		/// 暗号化フォルダか
		/// </summary>
		private bool bEncryptFolder = false;

		//暗号化時のフォーマット追加
		/// <summary>
		/// 暗号化フォーマット
		/// </summary>
		private EncryptionFormatType encryptionFormat = EncryptionFormatType.DS2;

		/// <summary>
		/// 暗号化情報を取得するための定義
		/// </summary>
		internal enum EncryptType
		{
			/// <summary>
			/// Value before any Execute has succeeded; IsEncrypted reports false for it.
			/// </summary>
			Unknown = 0,            //不明
			/// <summary>
			/// Written by SetEncryptInfo when no encryption step applied to the result.
			/// </summary>
			None = 1,               //処理なし	
			/// <summary>
			/// Chosen when the encrypt password differs from the folder's auto-encrypt password,
			/// which includes a null auto password.
			/// </summary>
			Manual = 2,             //手動で入力した暗号化キーで暗号化
			/// <summary>
			/// Chosen when the encrypt password equals the folder's auto-encrypt password.
			/// </summary>
			Auto = 3                //自動生成された暗号化キーで暗号化
		}
		/// <summary>
		/// Written only by SetEncryptInfo, which Execute calls after a successful run, and read
		/// back through IsEncrypted together with the password field below.
		/// </summary>
		private EncryptType encryptedInfo_Type = EncryptType.Unknown;       //暗号化情報 type
		private string encryptedInfo_Password = null;                       //暗号化情報 password
		//置き換えで上書きされた場合の対応用
		/// <summary>
		///  強制的にリネームを行うか
		/// </summary>
		private bool bForceRename = false;
		//ゴミ箱生成のための情報を保持しておく
		private TrashDictationInfo trashInfo = null;

		/// <summary>
		/// Set only through SetSameFormatFlg. When it is true and a convert step is due,
		/// FileCopyWithProcess plain-copies or only decrypts instead of running the format
		/// converter.
		/// </summary>
		private bool bSameFomat = false;
		
		/// <summary>
		/// Passed to CopyItemFileSet in the direct-copy path of Execute; it defaults to true.
		/// </summary>
		private bool bCopyManagementFile = true;

		private bool bDoOverwrite = false;

		//Colloquy Transfer with Query and Search using Addin
		private int onlineFolder = -1;			//ネットワーク状況が変更されたかどうかを監視するためのフラグ
		/// <summary>
		/// Asks the displayEncryptDialog handler for a password and format only when encryption is
		/// permitted, the destination auto-encrypts, no encrypt password is held, the item is not
		/// yet encrypted and a handler is attached. The constructor copies the folder's non-null
		/// password into encryptPassword, so the prompt fires when that folder password is an empty
		/// string or the caller cleared EncryptPassword. Call it before Execute, because its answer
		/// changes IsProcessEncrypt and so the output file name.
		/// </summary>
		internal void CheckEncryptPassword()
		{
			//205+
			//自動暗号化中、かつ、処理対象が暗号化されていない場合
			if (isPermitEncryption && bEncryptFolder && string.IsNullOrEmpty(encryptPassword)
				&& !workItem.IsEncrypted && displayEncryptDialog != null)
			{
				// The handler's answers overwrite encryptPassword and encryptionFormat directly,
				// without the DS2-only check of the EncryptionFormat setter. autoEncryptPassword
				// is left as it was, so SetEncryptInfo later reports Manual unless the typed
				// password equals it.
				displayEncryptDialog(out encryptPassword, out encryptionFormat, workItem.FileName, workItem.FileFormat);
			}
			//205-
		}

		//205+
		internal delegate bool DisplayEnprypDialogEventHandler(out string passward, out EncryptionFormatType encryptFormat, string name, DssFileFormat fileFormat);
		/// <summary>
		/// Optional; with no handler attached, CheckEncryptPassword does nothing.
		/// </summary>
		internal event DisplayEnprypDialogEventHandler displayEncryptDialog;
		//205-

		private bool isPermitEncryption = true;

		/// <summary>
		/// プロセス処理用定義
		/// </summary>
		protected const uint PROCESSJOB_DECRYPT = 0x00000001;
		/// <summary>
		/// The three step flags are bits 1, 2 and 4 of the process mask that Execute builds;
		/// FileCopyWithProcess counts them by testing bits 0 to 2.
		/// </summary>
		protected const uint PROCESSJOB_CONVERT = 0x00000002;
		protected const uint PROCESSJOB_ENCRYPT = 0x00000004;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="destFolder">コピー先フォルダ</param>
		/// <param name="workItem">変換元の原稿</param>
		internal FileCopyAutoConvert(FolderReference destFolder, WorkItemProperties workItem)
		{
			// A null folder or item is logged as "(null)" and leaves every setting at its default;
			// Execute and ExecuteForAdapt then return FileCopyAutoConvertError.
			Logging.Info(className, "Constructor", Logging.Args(
				(destFolder != null) ? Logging.Str(destFolder.TargetPath) : "(null)",
				(workItem != null) ? workItem.FileName : "(null)"));

			this.destFolder = destFolder;
			this.workItem = workItem;

			// 自動変換設定を求める
			if (this.destFolder != null && this.workItem != null)
			{
				// Decided once here. IsProcessEncrypt and CheckEncryptPassword read this cached
				// result on every later call.
				isPermitEncryption = IsPermitEncryption(workItem.ObjectKind, this.destFolder.FolderType);

				//暗号化形式が「カスタム暗号」の場合、元ファイルの形式を変更
				if (this.destFolder.EncryptionFormat != null && this.workItem.FileFormat == DssFileFormat.DS2)
				{
					// Only DS2 sources switch to AES256. For other formats the default DS2 value
					// stays, and the EncryptionFormat setter also ignores changes for them.
					if (this.destFolder.EncryptionFormat.EncryptionFormatIs == EncryptionFormatType.AES256)
					{
						encryptionFormat = EncryptionFormatType.AES256;
					}
				}

				if (isPermitEncryption)
				{
					//返信用の手動暗号化が指定されている場合は自動暗号化を行わない
					bool isManualReplyEncryption = false;
					// A manual reply password on an item bound for a document e-mail or FTP folder
					// wins over folder auto-encryption. It becomes the encrypt password,
					// bEncryptFolder stays false and autoEncryptPassword stays null, so
					// SetEncryptInfo later reports Manual.
					if (this.destFolder.FolderType == FolderType.DocumentEMail ||
						this.destFolder.FolderType == FolderType.DocumentFTP)
					{
						if (workItem.ReplyEncryption != null &&
							workItem.ReplyEncryption.EncryptionType == ReplyEncryption.EncryptionPlace.Manual &&
							workItem.ReplyEncryption.Password != null &&
							workItem.ReplyEncryption.Password.Length > 0)
						{
							bEncryptFolder = false;
							encryptPassword = workItem.ReplyEncryption.Password;  
							isManualReplyEncryption = true;
						}
					}

					// Folder auto-encryption applies only when it is enabled, the folder password
					// is enabled and that password is non-null. The folder password then becomes
					// both the auto and the encrypt password, which SetEncryptInfo reads as Auto.
					if (!isManualReplyEncryption &&
						this.destFolder.AutoEncryption != null && this.destFolder.AutoEncryption.Enabled &&
						this.destFolder.Password != null && this.destFolder.Password.Enabled &&
						this.destFolder.Password.PasswordIs != null)
					{
						bEncryptFolder = destFolder.AutoEncryption.Enabled;
						autoEncryptPassword = this.destFolder.Password.PasswordIs;
						encryptPassword = autoEncryptPassword;
						//フォルダ設定による生成
						if (this.destFolder.FolderType == FolderType.DocumentEMail ||
							this.destFolder.FolderType == FolderType.DocumentFTP)
						{
							// Records on the source item that its reply encryption comes from the
							// folder. The item is the object the caller passed in, so the caller
							// sees this change.
							workItem.ReplyEncryption = new ReplyEncryption(ReplyEncryption.EncryptionPlace.Folder, encryptPassword);
						}
                        // In the transcription module, dictation e-mail and FTP destinations get
                        // the same folder-based reply encryption record.
                        if (FileOperation.Instance.Processor.MyModuleType == ModuleType.TranscriptionModule)
                        {
							if (this.destFolder.FolderType == FolderType.DictationEmail ||
								this.destFolder.FolderType == FolderType.DictationFTP)
							{
								//フォルダ設定による生成
								workItem.ReplyEncryption = new ReplyEncryption(ReplyEncryption.EncryptionPlace.Folder, encryptPassword);
							}
						}
					}
				}

				// Auto-conversion is taken only for items of known format whose folder conversion
				// target is not None. Otherwise convertFormat stays None, and no convert step runs
				// unless the ConvertFormat property sets one.
				if (this.workItem.FileFormat != DssFileFormat.UNKNOWN &&
					this.destFolder.AutoConversion != null &&
					this.destFolder.AutoConversion.Enabled &&
					this.destFolder.AutoConversion.Format != AudioFormat.None)
				{
					convertFormat = this.destFolder.AutoConversion.Format;
				}
			}
		}

		/// <summary>
		/// 暗号化処理を行うかどうか
		/// </summary>
		/// <param name="workItemKind"></param>
		/// <param name="myFolderType"></param>
		private bool IsPermitEncryption(WorkItemKind workItemKind, FolderType myFolderType)
		{
			// Encryption is refused only when the transcription module handles a dictation item
			// whose destination is not a dictation e-mail or FTP folder; every other case returns
			// true. For example, a dictation that the transcription module copies to a local
			// folder gives false.
			bool ret = true;
			if ((FileOperation.Instance.Processor.MyModuleType == ModuleType.TranscriptionModule) &&
				(workItemKind == WorkItemKind.Dictation))
			{
				if (myFolderType == FolderType.DictationEmail ||
					myFolderType == FolderType.DictationFTP)
				{
					ret = true;
				}
				else
				{
					ret = false;
				}
			}

			return ret;
		}


		/// <summary>
		/// 復号化パスワード
		/// </summary>
		internal string DecryptPassword
		{
			get { return decryptPassword; }
			set { decryptPassword = value; }
		}

		/// <summary>
		/// 暗号化パスワード
		/// </summary>
		internal string EncryptPassword
		{
			get { return encryptPassword; }
			set { encryptPassword = value; }
		}

		/// <summary>
		/// 変換フォーマット
		/// </summary>
		internal AudioFormat ConvertFormat
		{
			get { return convertFormat; }
			set { convertFormat = value; }
		}

		/// <summary>
		/// 変更するファイル名
		/// </summary>
		internal string NewName
		{
			get { return newName; }
			set { newName = value; }
		}

		/// <summary>
		/// リネーム書式
		/// </summary>
		internal ArrayList RenameFormat
		{
			get { return renameFormat; }
			set { renameFormat = value; }
		}

		/// <summary>
		/// リネーム書式セパレータ
		/// </summary>
		internal uint RenameFormatSeparator
		{
			get { return renameFormatSeparator; }
			set { renameFormatSeparator = value; }
		}

		/// <summary>
		/// 自動リネーム
		/// </summary>
		internal bool AutoRename
		{
			get { return autoRename; }
			set { autoRename = value; }
		}

		/// <summary>
		/// オフライン時にコピー先をローカルとして扱うか?
		/// </summary>
		internal bool EnableOffline
		{
			get { return enableOffline; }
			set { enableOffline = value; }
		}

		/// <summary>
		/// インポート／エクスポートの移行等の原稿ファイル処理か?
		/// </summary>
		internal bool IsImportExportProcess
		{
			get { return isImportExportProcess; }
			set
			{
				isImportExportProcess = value;

				// Setting true on a non-null item clears the item's link file and VR work doc
				// fields, so later copies carry neither companion file. Setting false afterwards
				// does not restore them.
				if ((workItem != null) && isImportExportProcess)
				{
					//原稿にリンクするファイルがないものとして処理する
					workItem.LinkFilePath = String.Empty;

					//バーチャル一時原稿をコピーしない
					workItem.VRWorkDoc = String.Empty;
				}
			}
		}

		internal bool CopyManagementFile
		{
			get { return bCopyManagementFile; }
			set { bCopyManagementFile = value; }
		}
		//置き換えで上書きされた場合の対応用
		internal bool ForceRename
		{
			get { return bForceRename; }
			set { bForceRename = value; }
		}

		internal bool IsOverwriteSelected
		{
			get { return bDoOverwrite; }
			set { bDoOverwrite = value; }
		}

		/// <summary>
		/// 出力ファイル名
		/// </summary>
		internal string OutputPath
		{
			// Rebuilt on every read and never cached, so Execute, the deleteItem lookup and
			// CopyWithProcessHelper each compute it again, and it follows any password or flag
			// changed in between. The extension is first undone for decryption, then replaced for
			// conversion, then marked for encryption, and only then is the base name replaced, so
			// the later renames keep the processed extension. Example: "a.dss" converted to WAV
			// and encrypted becomes "a.wav" and then "a.$wav".
			get
			{
				//コピー先パス取得
				string path = "";

				if (destFolder != null && workItem != null)
				{
					try
					{
						//コピー先パス取得
						path = Path2.Combine(GetDestFolderPath(), workItem.EditedFileName);

						//リネーム
						path = DecryptRename(path);
						path = ConvertRename(path);
						path = EncryptRename(path);

						//指定リネーム
						path = SpecifiedRename(path);
					}
					catch (Exception)
					{
						// Any exception while naming gives an empty path, which Execute and
						// ExecuteForAdapt turn into PathNameIsBad.
						path = string.Empty;
					}
					// Failures in the renames below are swallowed, and the path keeps the last
					// value assigned to it.
					try
					{
						//自動リネーム
						path = CustomRename(path);
						//改ページ対応 + バッティング対策 7514
						if (bForceRename)
						{
							// ForceRename asks for a sequential name even when nothing occupies
							// the path yet, while the else branch asks only when the file already
							// exists. Both leave the path alone unless autoRename is set.
							path = FileRename(path);
						}
						else
						{
							path = FileExistRename(path);
						}
						//改ページ対応 - バッティング対策 7514
					}
					catch (Exception)
					{
					}
				}

				return path;
			}
		}


		/// <summary>
		/// 復号化ファイル名
		/// </summary>
		internal string DecryptedFileName
		{
			// Unlike OutputPath, this starts from FileName rather than EditedFileName, applies
			// only the decryption rename and returns just the file name.
			get
			{
				//ファイル名取得
				string name = "";

				if (destFolder != null && workItem != null)
				{
					//変換元パス取得
					name = Path2.Combine(GetDestFolderPath(), workItem.FileName);
					//glfを変換し拡張子を取得
					name = DecryptRename(name);
					name = System.IO.Path.GetFileName(name);
				}

				return name;
			}
		}


		/// <summary>
		/// 変換ファイル名
		/// </summary>
		internal string ConvertedFileName
		{
			// Same base as DecryptedFileName plus the conversion extension, without the encryption
			// mark or any of the name-changing renames.
			get
			{
				//ファイル名取得
				String name = "";

				if (destFolder != null && workItem != null)
				{
					//変換元パス取得
					name = Path2.Combine(GetDestFolderPath(), workItem.FileName);
					//拡張子を変換し取得
					name = DecryptRename(name);
					name = ConvertRename(name);
					name = System.IO.Path.GetFileName(name);
				}

				return name;
			}
		}


		/// <summary>
		/// 暗号化ファイル名
		/// </summary>
		internal string EncryptedFileName
		{
			// Repeats the first three steps of OutputPath but skips SpecifiedRename, CustomRename
			// and sequential naming, so it can differ from the name the file actually gets.
			get
			{
				//ファイル名取得
				String name = "";

				if (destFolder != null && workItem != null)
				{
					//変換元パス取得
					name = Path2.Combine(GetDestFolderPath(), workItem.EditedFileName);
					//glfを変換し拡張子を取得
					name = DecryptRename(name);
					//拡張子を変換し取得
					name = ConvertRename(name);
					name = EncryptRename(name);
					name = System.IO.Path.GetFileName(name);
				}

				return name;
			}
		}

		/// <summary>
		/// 進捗状況更新関数を設定
		/// </summary>
		internal ProgressCallback UpdateProgress
		{
			set { callbackFunc = value; }
		}


		/// <summary>
		/// 暗号化時の書式を設定
		/// </summary>
		internal EncryptionFormatType EncryptionFormat
		{
			get { return encryptionFormat; }
			// Assignments are kept only for DS2 sources. For other formats the getter goes on
			// returning the value the constructor left.
			set
			{
				//dssとwavは暗号化フォーマットを指定される事は無い
				if (workItem.FileFormat == DssFileFormat.DS2)
				{
					encryptionFormat = value;
				}
			}
		}

		/// <summary>
		/// ゴミ箱作成仕様に対応させるための情報
		/// </summary>
		internal TrashDictationInfo TrashInfo
		{
			get { return trashInfo; }
			set { trashInfo = value; }
		}

		/// <summary>
		/// Turns a masked flag into a bool. For example, process &amp; PROCESSJOB_ENCRYPT gives 4
		/// or 0, so this returns true or false.
		/// </summary>
		internal bool IsTrue(uint ui)
		{
			if (ui != 0) return true;
			return false;
		}

		/// <summary>
		/// 復号化処理を行うか
		/// </summary>
		/// <returns>true=復号化する</returns>
		private bool IsProcessDecrypt()
		{
			// Decryption needs both an encrypted source and a decrypt password; an empty string
			// counts as no password.
			bool ret = false;
			if (workItem.IsEncrypted && !string.IsNullOrEmpty(decryptPassword))
			{
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// 変換処理を行うか
		/// </summary>
		/// <returns>true=変換する</returns>
		private bool IsProcessConvert()
		{
			// An encrypted source qualifies only when IsProcessDecrypt is also true. An encrypted
			// item without a decrypt password therefore keeps its format even when convertFormat
			// is set.
			bool ret = false;
			if (convertFormat != AudioFormat.None)
			{
				//暗号化されていないか、復号化される場合のみ変換可能
				if (!workItem.IsEncrypted || IsProcessDecrypt())
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// 暗号化処理を行うか
		/// </summary>
		/// <returns>true=暗号化する</returns>
		private bool IsProcessEncrypt()
		{
			// Needs permitted encryption and a non-empty encrypt password. An already encrypted
			// source qualifies only when it is also decrypted, so a second layer of encryption is
			// never added.
			bool ret = false;
			if (isPermitEncryption && !string.IsNullOrEmpty(encryptPassword))
			{
				//暗号化されていないか、復号化される場合のみ暗号化可能
				if (!workItem.IsEncrypted || IsProcessDecrypt())
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// 処理結果の暗号化情報を取得
		/// </summary>
		/// <param name="type">暗号化情報 type</param>
		/// <param name="pass">暗号化情報 password</param>
		/// <returns>true=暗号化された</returns>
		internal bool IsEncrypted(out EncryptType type, out string pass)
		{
			// Reports what SetEncryptInfo recorded. It gives false with Unknown and a null
			// password until Execute succeeds, false with None when no encryption ran, and true
			// with the password for Manual or Auto.
			type = encryptedInfo_Type;
			pass = encryptedInfo_Password;

			bool ret = false;
			if (type != EncryptType.Unknown && type != EncryptType.None)
			{
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// 暗号化情報をセット
		/// </summary>
		private void SetEncryptInfo()
		{
			// Re-evaluates IsProcessEncrypt instead of reading the process mask, so the result
			// follows the password fields as they are when Execute finishes.
			encryptedInfo_Password = null;
			encryptedInfo_Type = EncryptType.None;

			if (IsProcessEncrypt())
			{
				// String != compares values. For example, a null auto password with "abc" gives
				// Manual, and "abc" with "abc" gives Auto.
				if (autoEncryptPassword != encryptPassword)
				{
					encryptedInfo_Type = EncryptType.Manual;
				}
				else
				{
					encryptedInfo_Type = EncryptType.Auto;
				}
				encryptedInfo_Password = encryptPassword;
			}
		}

		/// <summary>
		/// 1ファイルの自動変換・コピー処理を実行する
		/// </summary>
		/// <param name="copy">false=移行, true=コピー</param>
		/// <param name="newWorkItem">追加したアイテム</param>
		/// <param name="overwriteItem">上書きしたアイテム</param>
		/// <param name="isEndTranscription">自動転記か</param>
		/// <returns>定義済みリザルトコード/WCSDictStatusManager.SearchResultCode</returns>
		internal ResultCode Execute(bool copy, out WorkItemProperties newWorkItem, out WorkItemProperties overwriteItem, bool isEndTranscription)
		{
			Logging.Info(className, "Execute", Logging.Args(copy));	    //└メソッド名、引数

			// Both outputs start null, so every early return leaves them null.
			newWorkItem = null;
			overwriteItem = null;
			
			if (destFolder == null || workItem == null)
			{
				Logging.Error(className, "Execute", "no item");			//└エラー出力
				return ResultCode.FileCopyAutoConvertError;
			}

			//コピー先パスチェック
			String destPath = OutputPath;

			// An empty path means OutputPath caught an exception while naming the file.
			if (destPath == String.Empty)
			{
				return ResultCode.PathNameIsBad;
			}
			if (destPath.Length > MAX_PATH)
			{
				// PathNameTooLong comes from the status manager's code set and is cast into
				// ResultCode.
				return (ResultCode)WCSDictStatusManager.SearchResultCode.PathNameTooLong;
			}
			if (DictationXML.GetManagementFileName(destPath).Length > MAX_PATH)
			{
				return (ResultCode)WCSDictStatusManager.SearchResultCode.PathNameTooLong;
			}

			// Collects the needed steps as bits. For example, an encrypted source with a decrypt
			// password going to an auto-encrypting folder gives 1 | 4 = 5, while 0 selects the
			// direct copy.
			uint process = 0;
			if (IsProcessDecrypt())
			{
				process |= PROCESSJOB_DECRYPT;
			}
			if (IsProcessConvert())
			{
				process |= PROCESSJOB_CONVERT;
			}
			if (IsProcessEncrypt())
			{
				process |= PROCESSJOB_ENCRYPT;
			}

			//コピー先フォルダとファイル作成
			try
			{
				// The destination folder, which may be the offline fallback from
				// GetDestFolderPath, is created before any file is written; a failure returns
				// FolderCreateError.
				if (!Directory.Exists(GetDestFolderPath()))
				{
					Directory.CreateDirectory(GetDestFolderPath());
				}
			}
			catch (Exception ex)
			{
				Logging.Error(className, "Execute", String.Empty, ex); //└エラー出力
				return ResultCode.FolderCreateError;
			}

			CallUpdateProgress(0);

			ResultCode ret = ResultCode.Continue;

			//ファイルパス取得
			String srcPath = Path2.Combine(workItem.FolderPath, workItem.FileName);
			// OutputPath is evaluated again here and once more below for the deleteItem lookup.
			String destFile = OutputPath;



			/// <summary>
			/// インストラクションコメントファイル
			/// </summary>
			String srcInstCommentPath = null;
			String destInstCommentPath = null;

			//インストラクションコメント
			if (!String.IsNullOrEmpty(workItem.InstructionCommentName))
			{
				// A recorded instruction comment travels with the item only if its file exists.
				// When it is missing, the source path goes back to null, no destination name is
				// made and every later step skips the comment.
				srcInstCommentPath = Path2.Combine(workItem.FolderPath, workItem.InstructionCommentName);

				if (File.Exists(srcInstCommentPath))
				{
					destInstCommentPath = FileOperationUtilities.GetInstructionCommentFileName(destFile);
				}
				else
				{
					srcInstCommentPath = null;
				}
			}

			/// <summary>
			/// バーチャル一時原稿
			/// </summary>
			String srcVRTempDocPath = null;
			String destVRTempDocPath = null;

			//バーチャル一時原稿
			if (!string.IsNullOrEmpty(workItem.VRWorkDoc))
			{
				// VRWorkDoc already holds a full path, so it is used as given, and the destination
				// name keeps its extension.
				srcVRTempDocPath = workItem.VRWorkDoc;	//拡張子を維持したい
				if (File.Exists(srcVRTempDocPath))
				{
					destVRTempDocPath = FileOperationUtilities.GetVRTempDocFileName(destFile, System.IO.Path.GetExtension(srcVRTempDocPath));
				}
				else
				{
					srcVRTempDocPath = null;
				}
			}

			WorkItemProperties deleteItem = null;
			// deleteItem is the item already cached at the output path in the destination folder,
			// if there is one. It is deleted before the copy and returned as overwriteItem.
			Folder folderRef = FileOperation.Instance.Processor.GetFolder(destFolder.IDString);
			if (folderRef != null)
			{
				deleteItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(folderRef, OutputPath);
			}
			//コピー元フォルダを取得
			Folder folder = FileOperation.Instance.Processor.GetFolder(workItem.FolderPath);


			// With no step bits, the file set is copied or moved directly, with retries at end of
			// transcription. Otherwise the steps run on temporary working files.
			if (process == 0)
			{
				ret = FileCopyWithNoProcess(destFile, srcPath, srcInstCommentPath, destInstCommentPath, srcVRTempDocPath, destVRTempDocPath, deleteItem, folderRef, copy, ref newWorkItem, ref overwriteItem, isEndTranscription);
			}
			else
			{
				// The retry copy exists only in the direct path, so a processed
				// end-of-transcription copy is just logged here and then handled like any other.
				if (isEndTranscription)
				{
					//本来起こってはならない
					Logging.Error(className, "Execute", "FileCopyWithProcessに対し、isEndTranscriptionがtrueとなることは想定していません");
				}
				ret = FileCopyWithProcess(process, srcPath, ref destFile, srcInstCommentPath, ref destInstCommentPath, srcVRTempDocPath, ref destVRTempDocPath, deleteItem, folderRef, copy, ref newWorkItem, ref overwriteItem);
			}

			// On success the encryption outcome is stored, and the new item's management XML is
			// rewritten for the managed source folder types listed below.
			if (ret == ResultCode.Continue)
			{
				//処理結果を反映
				SetEncryptInfo();		//暗号化情報をセット

				//コピー元がデバイスの場合は反映しない
				bool isDeviceFolder = FileOperation.Instance.Processor.IsDeviceFolder(srcPath);
				// Device sources are skipped, and so are unlisted source folder types and runs
				// that produced no item.
				if ((folder != null) && (newWorkItem != null) && !isDeviceFolder)
				{
					if (folder.MyFolderType == FolderType.CustomFolder ||
						folder.MyFolderType == FolderType.Finished ||
						folder.MyFolderType == FolderType.FolderA ||
						folder.MyFolderType == FolderType.FolderB ||
						folder.MyFolderType == FolderType.FolderC ||
						folder.MyFolderType == FolderType.FolderD ||
						folder.MyFolderType == FolderType.FolderE ||
						folder.MyFolderType == FolderType.FolderF ||
						folder.MyFolderType == FolderType.FolderG ||
						folder.MyFolderType == FolderType.MyDocument ||
						folder.MyFolderType == FolderType.RecordingTray ||
						folder.MyFolderType == FolderType.SubFolder ||
						folder.MyFolderType == FolderType.TranscriptionistTray)
					{
						// OriginalLocation is set for copies and for moves between different
						// folders; the two Folder objects are compared by reference.
						if (copy || folderRef != folder)
						{
							newWorkItem.OriginalLocation = srcPath;
						}

						DictationXML dictXML = new DictationXML(newWorkItem.FilePath, newWorkItem.ObjectKind);

						dictXML.Lock();
						dictXML.SaveAll(newWorkItem);
						dictXML.Unlock();
					}
				}

				// 100 is sent only on success; a failed run leaves the bar at the last value
				// reported.
				CallUpdateProgress(100);
			}

			Logging.FailedError(ret, className, "Execute", ret.ToString());			//へ失敗要因

			return ret;
		}

		/// <summary>
		/// 1ファイルの自動変換・コピー処理を実行する
		/// </summary>
		/// <param name="copy">false=移行, true=コピー</param>
		/// <param name="newWorkItem">追加したアイテム</param>
		/// <param name="overwriteItem">上書きしたアイテム</param>
		/// <returns>定義済みリザルトコード/WCSDictStatusManager.SearchResultCode</returns>
		internal ResultCode Execute(bool copy, out WorkItemProperties newWorkItem, out WorkItemProperties overwriteItem)
		{
			Logging.Info(className, "Execute", Logging.Args(copy));	    //└メソッド名、引数
			// Convenience overload that always runs as not end-of-transcription.
			return Execute(copy, out newWorkItem, out overwriteItem, false);
		}

		/// <summary>
		/// アダプテーションデータ作成用の定型文原稿を変換する
		/// </summary>
		/// <param name="newWorkItem">新しく作成された原稿情報</param>
		/// <returns></returns>
		internal ResultCode ExecuteForAdapt(out WorkItemProperties newWorkItem)
		{
			// Runs the same path checks as Execute, but never decrypts, converts or encrypts. It
			// carries the link file where Execute carries the VR work doc.
			Logging.Info(className, "ExecuteForAdapt", "start");
			newWorkItem = null;
			if (destFolder == null || workItem == null)
			{
				Logging.Error(className, "ExecuteForAdapt", "no item or folder");
				return ResultCode.FileCopyAutoConvertError;
			}

			//コピー先パスチェック
			String destPath = OutputPath;
			if (destPath == String.Empty)
			{
				Logging.Error(className, "ExecuteForAdapt", "出力ファイルパスにエラーがある");
				return ResultCode.PathNameIsBad;
			}
			if (destPath.Length > MAX_PATH)
			{
				Logging.Error(className, "ExecuteForAdapt", "ファイルパスが長すぎる");
				return (ResultCode)WCSDictStatusManager.SearchResultCode.PathNameTooLong;
			}
			if (DictationXML.GetManagementFileName(destPath).Length > MAX_PATH)
			{
				Logging.Error(className, "ExecuteForAdapt", "ファイルパスが長すぎる");
				return (ResultCode)WCSDictStatusManager.SearchResultCode.PathNameTooLong;
			}

			//コピー先フォルダとファイル作成
			try
			{
				if (!Directory.Exists(GetDestFolderPath()))
				{
					Directory.CreateDirectory(GetDestFolderPath());
				}
			}
			catch (Exception ex)
			{
				Logging.Error(className, "ExecuteForAdapt", String.Empty, ex); //└エラー出力
				return ResultCode.FolderCreateError;
			}
			CallUpdateProgress(0);
			ResultCode ret = ResultCode.Continue;
			//ファイルパス取得
			String srcPath = Path2.Combine(workItem.FolderPath, workItem.FileName);
			String destFile = OutputPath;


			/// <summary>
			/// インストラクションコメントファイル
			/// </summary>
			String srcInstCommentPath = null;
			String destInstCommentPath = null;

			//インストラクションコメント
			if (!String.IsNullOrEmpty(workItem.InstructionCommentName))
			{
				srcInstCommentPath = Path2.Combine(workItem.FolderPath, workItem.InstructionCommentName);

				if (File.Exists(srcInstCommentPath))
				{
					destInstCommentPath = FileOperationUtilities.GetInstructionCommentFileName(destFile);
				}
				else
				{
					srcInstCommentPath = null;
				}
			}

			/// <summary>
			/// 原稿リンクファイル
			/// </summary>
			String srcLinkFilePath = null;
			String destLinkFilePath = null;

			//原稿リンクファイル
			if (!string.IsNullOrEmpty(workItem.LinkFilePath))
			{
				// The link file's destination name uses the VR temp doc naming rule with the link
				// file's own extension.
				srcLinkFilePath = workItem.LinkFilePath;
				if (File.Exists(srcLinkFilePath))
				{
					destLinkFilePath = FileOperationUtilities.GetVRTempDocFileName(destFile, System.IO.Path.GetExtension(srcLinkFilePath));
				}
				else
				{
					srcLinkFilePath = null;
				}
			}

			WorkItemProperties deleteItem = null;
			Folder folderRef = FileOperation.Instance.Processor.GetFolder(destFolder.IDString);
			if (folderRef != null)
			{
				deleteItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(folderRef, OutputPath);
			}
			//コピー元フォルダを取得
			Folder folder = FileOperation.Instance.Processor.GetFolder(workItem.FolderPath);
			// Always the direct copy. There is no copy or move choice and no retry variant here.
			ret = FileCopyWithNoProcess_forAdapt(destFile, srcPath, srcInstCommentPath, destInstCommentPath, srcLinkFilePath, destLinkFilePath, deleteItem, folderRef, ref newWorkItem);

			if (ret == ResultCode.Continue)
			{
				Logging.Info(className, "ExecuteForAdapt", "処理成功");
				// Unlike Execute, there is no check of the source folder type or device. Any known
				// source folder gets OriginalLocation, the adaptation flag and a zero
				// transcription duration written into the XML.
				if ((folder != null) && (newWorkItem != null))
				{
					//処理結果を反映
					newWorkItem.OriginalLocation = srcPath;
					//アダプテーションデータ作成用の原稿として保存
					newWorkItem.IsAdaptationData = true;

					newWorkItem.TranscriptionDuration = 0;


					DictationXML dictXML = new DictationXML(newWorkItem.FilePath, newWorkItem.ObjectKind);

					dictXML.Lock();
					dictXML.SaveAll(newWorkItem);
					dictXML.Unlock();
				}

				CallUpdateProgress(100);
			}
			else
			{
				Logging.Error(className, "ExecuteForAdapt", "処理失敗" + ret.ToString());   //└エラー出力
			}

			return ret;
		}

		/// <summary>
		/// 同形式(dss⇔dss、ds2⇔ds2、wav⇔wav)の変換だけ行うかのフラグ設定
		/// </summary>
		internal void SetSameFormatFlg()
		{
			// The flag cannot be cleared. Once it is set, every later Execute on this instance
			// takes the same-format branch whenever a convert step is due.
			bSameFomat = true;
		}

		/// <summary>
		/// アダプテーションデータ作成用の原稿のコピー
		/// </summary>
		/// <param name="destPath"></param>
		/// <param name="orgPath"></param>
		/// <param name="orgICPath"></param>
		/// <param name="destICPath"></param>
		/// <param name="orgLinkedDocPath"></param>
		/// <param name="destVRTempDocPath"></param>
		/// <param name="deleteItem"></param>
		/// <param name="folder"></param>
		/// <param name="newWorkItem"></param>
		/// <returns></returns>
		private ResultCode FileCopyWithNoProcess_forAdapt(string destPath, string orgPath, string orgICPath, string destICPath, string orgLinkedDocPath, string destVRTempDocPath, WorkItemProperties deleteItem, Folder folder, ref WorkItemProperties newWorkItem)
		{
			// Clears whatever sits at the destination and copies the file set. It then builds the
			// new item from the copied management file, from the audio file, or by cloning the
			// source and saving fresh XML.
			ResultCode ret = ResultCode.Continue;
			Logging.Info(className, "FileCopyWithNoProcess_forAdapt", "Start");

			//コピー先とソースパスが同じ場合は終了
			if (String.Compare(destPath, orgPath, true) == 0)
			{
				// Paths are compared case-insensitively. A match would make the delete below
				// remove the source itself, so the method stops with PathNameIsBad.
				Logging.Info(className, "FileCopyWithNoProcess_forAdapt", "パスが同じなのでコピー処理しません");
				return ResultCode.PathNameIsBad;
			}

			string destManageFile = DictationXML.GetManagementFileName(destPath);

			// A registered item is removed with its whole file set; otherwise each expected file
			// is deleted by name. File.Delete does not fail when a file is absent, so only real
			// delete errors end the method.
			if (deleteItem != null)
			{
				ret = FileOperationUtilities.DeleteItemFileSet(deleteItem);
				if (ret != ResultCode.Continue)
				{
					Logging.Error(className, "FileCopyWithNoProcess_forAdapt", "上書きされるファイルの削除に失敗①");
					return ret;
				}
			}
			else
			{
				try
				{
					File.Delete(destPath);
					if (destICPath != null) File.Delete(destICPath);
					if (destVRTempDocPath != null) File.Delete(destVRTempDocPath);
					File.Delete(destManageFile);
				}
				catch (Exception ex)
				{
					Logging.Error(className, "FileCopyWithNoProcess_forAdapt", "上書きされるファイルの削除に失敗②", ex);
					return ResultCode.DeleteFileError;
				}
			}

			//コピー
			ret = FileOperationUtilities.CopyItemFileSet_forAdapt(workItem, Path.GetDirectoryName(destPath), Path.GetFileName(destPath), CallUpdateProgressHelper, trashInfo);
			if (ret != ResultCode.Continue)
			{
				Logging.Error(className, "FileCopyWithNoProcess_forAdapt", "コピー失敗" + ret.ToString());
				return ret;
			}
			// The management file is there if the copy brought it along, and its data is
			// preferred. If that yields no item, the item is rebuilt from the audio file, with its
			// upper-case extension as the only filter.
			if (File.Exists(destManageFile))
			{
				FileOperationProcessor.MakeNewWorkItemPropertyFromManageInfo(destPath, workItem.ObjectKind == WorkItemKind.Dictation ? FoldersTargetFile.Dictation : FoldersTargetFile.Template, out newWorkItem);
				if (newWorkItem == null)
				{
					List<string> exts = new List<string>();
					exts.Add(Path.GetExtension(destPath).ToUpper());
					FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(destPath, workItem.ObjectKind == WorkItemKind.Dictation ? FoldersTargetFile.Dictation : FoldersTargetFile.Template, exts, true, out newWorkItem);
				}
			}
			else
			{
				if (folder != null)
				{
					// With no management file and a known destination folder, the source item is
					// cloned, pointed at the new location, given a new GUID and saved as fresh
					// XML.
					newWorkItem = new WorkItemProperties(workItem);
					newWorkItem.FolderPath = System.IO.Path.GetDirectoryName(destPath);
					newWorkItem.FileName = System.IO.Path.GetFileName(destPath);
					newWorkItem.InstructionCommentName = (destICPath != null) ? System.IO.Path.GetFileName(destICPath) : "";
					newWorkItem.VRWorkDoc = String.IsNullOrWhiteSpace(destVRTempDocPath) ? String.Empty : destVRTempDocPath;
					newWorkItem.LinkFilePath = String.Empty;            // 登録同時書込みに対応していないビューアからの引き渡し用

					newWorkItem.GUID = Guid.NewGuid();
					if (Folder.IsNetworkFolder(newWorkItem.FolderPath))
					{
						newWorkItem.Location = LocationStatus.OnNetwork;
					}
					newWorkItem.LastMovedDate = DateTime.Now;

					DictationXML dictXML = new DictationXML(newWorkItem.FilePath, newWorkItem.ObjectKind);
					dictXML.Lock();
					dictXML.SaveAll(newWorkItem);
					dictXML.Unlock();
				}
			}

			// Flushes the destination drive before the item is reported.
			FileOperationUtilities.DeviceFlush(Path2.GetDrivePath(destPath));

			// Having no item here, for example with an unknown destination folder and no
			// management file, is reported as PathNameIsBad even though the files were copied.
			if (newWorkItem == null)
			{
				ret = ResultCode.PathNameIsBad;
			}

			Logging.Info(className, "FileCopyWithNoProcess_forAdapt", "End");

			return ret;
		}

		/// <summary>
		/// 変換なしiコピー処理
		/// </summary>
		/// <param name="destPath"></param>
		/// <param name="orgPath"></param>
		/// <param name="orgICPath"></param>
		/// <param name="destICPath"></param>
		/// <param name="orgVRTempDocPath"></param>
		/// <param name="destVRTempDocPath"></param>
		/// <param name="deleteItem"></param>
		/// <param name="folder"></param>
		/// <param name="copy"></param>
		/// <param name="newWorkItem"></param>
		/// <param name="overwriteItem"></param>
		/// <param name="isEndTranscription"></param>
		/// <returns></returns>
		private ResultCode FileCopyWithNoProcess(string destPath, string orgPath, string orgICPath, string destICPath, string orgVRTempDocPath, string destVRTempDocPath, WorkItemProperties deleteItem, Folder folder, bool copy, ref WorkItemProperties newWorkItem, ref WorkItemProperties overwriteItem, bool isEndTranscription)
		{
			ResultCode ret = ResultCode.Continue;

			Logging.Info(className, "Execute", "Direct Copy");

			//コピー先とソースパスが同じ場合は終了
			if (String.Compare(destPath, orgPath, true) == 0)
			{
				// Case-insensitive match; continuing would delete the source in the step below.
				Logging.Info(className, "FileCopyWithNoProcess", "パスが同じなのでコピー処理しません");
				return ResultCode.PathNameIsBad;
			}

			string destManageFile = DictationXML.GetManagementFileName(destPath);

			// Existing destination files are cleared the same way as in
			// FileCopyWithNoProcess_forAdapt, and a delete failure stops the copy.
			if (deleteItem != null)
			{
				ret = FileOperationUtilities.DeleteItemFileSet(deleteItem);
				if (ret != ResultCode.Continue)
				{
					Logging.Error(className, "FileCopyWithNoProcess", "上書きされるファイルの削除に失敗①");
					return ret;
				}
			}
			else
			{
				try
				{
					File.Delete(destPath);
					if (destICPath != null) File.Delete(destICPath);
					if (destVRTempDocPath != null) File.Delete(destVRTempDocPath);
					File.Delete(destManageFile);
				}
				catch (Exception ex)
				{
					Logging.Error(className, "FileCopyWithNoProcess", "上書きされるファイルの削除に失敗②", ex);
					return ResultCode.DeleteFileError;
				}
			}

			//自動転記のときはリトライ処理を行う
			if (isEndTranscription)
			{
				// End of transcription uses the retry variant, which takes neither trash info nor
				// the management-file flag. Passing !copy asks the utility to move instead of
				// copy.
				ret = FileOperationUtilities.CopyItemFileSet_Retry(workItem, Path.GetDirectoryName(destPath), Path.GetFileName(destPath), CallUpdateProgressHelper, !copy);
			}
			else
			{
				ret = FileOperationUtilities.CopyItemFileSet(workItem, Path.GetDirectoryName(destPath), Path.GetFileName(destPath), CallUpdateProgressHelper, !copy, trashInfo, CopyManagementFile);
			}

			if (ret != ResultCode.Continue)
			{
				return ret;
			}

			// Set only after a successful copy, so a failed run reports no overwritten item.
			overwriteItem = deleteItem;

			if (File.Exists(destManageFile))
			{
				FileOperationProcessor.MakeNewWorkItemPropertyFromManageInfo(destPath, workItem.ObjectKind == WorkItemKind.Dictation ? FoldersTargetFile.Dictation : FoldersTargetFile.Template, out newWorkItem);
				if (newWorkItem == null)
				{
					List<string> exts = new List<string>();
					exts.Add(Path.GetExtension(destPath).ToUpper());
					FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(destPath, workItem.ObjectKind == WorkItemKind.Dictation ? FoldersTargetFile.Dictation : FoldersTargetFile.Template, exts, true, out newWorkItem);
				}
				if (copy && folder != null && folder.MyFolderType != FolderType.Backup)
				{
					// A copy into any folder except Backup gets a new job number here. This branch
					// passes true, and the clone branch below passes false.
					FileOperationUtilities.SetNewJobNumber(newWorkItem, true);
				}
			}
			else
			{
				if (folder != null)
				{
					newWorkItem = new WorkItemProperties(workItem);
					newWorkItem.FolderPath = System.IO.Path.GetDirectoryName(destPath);
					newWorkItem.FileName = System.IO.Path.GetFileName(destPath);
					newWorkItem.InstructionCommentName = (destICPath != null) ? System.IO.Path.GetFileName(destICPath) : "";
					newWorkItem.VRWorkDoc = String.IsNullOrWhiteSpace(destVRTempDocPath) ? "" : destVRTempDocPath;

					if (copy)
					{
						// Only copies get a new GUID; a move keeps the source item's identity.
						newWorkItem.GUID = Guid.NewGuid();
					}
					if (Folder.IsNetworkFolder(newWorkItem.FolderPath))
					{
						newWorkItem.Location = LocationStatus.OnNetwork;
					}
					newWorkItem.LastMovedDate = DateTime.Now;
					if (folder.MyFolderType != FolderType.Backup)
					{
						FileOperationUtilities.SetNewJobNumber(newWorkItem, false);
					}
					if (copy)
					{
						// A copy drops the link and VR work doc references, which overrides the VR
						// path set a few lines above.
						newWorkItem.LinkFilePath = String.Empty;
						newWorkItem.VRWorkDoc = String.Empty;
					}
					DictationXML dictXML = new DictationXML(newWorkItem.FilePath, newWorkItem.ObjectKind);
					dictXML.Lock();
					dictXML.SaveAll(newWorkItem);
					dictXML.Unlock();
				}
				else
				{
					List<string> exts = new List<string>();
					exts.Add(Path.GetExtension(destPath).ToUpper());
					// Unknown destination folder: the item is built from the audio file alone and
					// no XML is written.
					FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(destPath, workItem.ObjectKind == WorkItemKind.Dictation ? FoldersTargetFile.Dictation : FoldersTargetFile.Template, exts, false, out newWorkItem);
				}
			}

			FileOperationUtilities.DeviceFlush(Path2.GetDrivePath(destPath));

			if (newWorkItem == null)
			{
				// A missing item is turned into PathNameIsBad, as in the adaptation variant.
				ret = ResultCode.PathNameIsBad;
			}
			return ret;
		}

		/// <summary>
		/// 各種制御付きコピー処理
		/// </summary>
		/// <param name="process"></param>
		/// <param name="orgPath"></param>
		/// <param name="destPath"></param>
		/// <param name="orgICPath"></param>
		/// <param name="destICPath"></param>
		/// <param name="orgVRTempDocPath"></param>
		/// <param name="destVRTempDocPath"></param>
		/// <param name="deleteItem"></param>
		/// <param name="folder"></param>
		/// <param name="copy"></param>
		/// <param name="newWorkItem"></param>
		/// <param name="overwriteItem"></param>
		/// <returns></returns>
		private ResultCode FileCopyWithProcess(uint process, string orgPath, ref string destPath, string orgICPath, ref string destICPath, string orgVRTempDocPath, ref string destVRTempDocPath, WorkItemProperties deleteItem, Folder folder, bool copy, ref WorkItemProperties newWorkItem, ref WorkItemProperties overwriteItem)
		{
			ResultCode ret = ResultCode.Continue;
			WorkItemProperties convertItem = null;

			//進捗表示用
			int process_count = 1;      //初期は１ファイルコピー
			int progPer = 0;            // プログレスバーの1処理の一定数
			int currentProcess = 0;     //進捗表示用カウント

			//進捗表示用
			for (int i = 0; i < 3; ++i)
			{
				if (IsTrue(process & ((uint)1 << i)))
				{
					process_count++;
				}
			}
			process_count += 3;         //処理用テンポラリへのコピー分
			// process_count counts one final move, one unit per set step bit and three temp
			// copies, and process_count - 1 slices share 0–89, which leaves 90–99 for
			// CopyWithProcessHelper. For mask 5 (decrypt and encrypt): 1 + 2 + 3 = 6 and progPer =
			// 90 / 5 = 18, so after the three copies decryption covers 54–71 and encryption 72–89.
			// All three bits give 7 and 15.
			progPer = 90 / (process_count - 1);

			//処理用テンポラリ（変換前の内容）
			string orgPathTemp = GetTempPath(orgPath);
			// Source copies sit in the temp root and outputs in its Output subfolder, named only
			// by file name, so a step's input and output can share a name without overwriting each
			// other. GetTempPath returns an empty string if it fails.
			string orgInstCommentPathTemp = string.IsNullOrEmpty(orgICPath) ? null : GetTempPath(orgICPath);
			string orgVRTempDocPathTemp = string.IsNullOrEmpty(orgVRTempDocPath) ? null : GetTempPath(orgVRTempDocPath);
			//処理用テンポラリ（変換後の内容）
			string destPathTemp = GetTempPath(destPath, "Output");
			string destInstCommentPathTemp = string.IsNullOrEmpty(destICPath) ? null : GetTempPath(destICPath, "Output");
			string destVRTempDocPathTemp = string.IsNullOrEmpty(destVRTempDocPath) ? null : GetTempPath(destVRTempDocPath);
			//テンポラリのクリアは最後に行う
			string[] tempPath = new string[] {
				orgPathTemp, orgInstCommentPathTemp, destPathTemp, destInstCommentPathTemp, orgVRTempDocPathTemp, destVRTempDocPathTemp
			};
			// The finally block deletes the temp files under their first computed names, on
			// success and on failure alike.
			try
			{
				#region
				// アクセスチェック
				ret = FileOperationUtilities.DirectoryAccessCheck(Path.GetDirectoryName(OutputPath));
				if (ret != ResultCode.Continue) return ret;

				// 処理用テンポラリファイルにコピー
				ret = FileOperationUtilities.CopyFile(new FileInfo(orgPath), orgPathTemp);
				if (ret != ResultCode.Continue)
				{
					return ret;
				}
				// currentProcess moves on once per temp copy even when a companion file is absent,
				// so the step slices always start after three units.
				currentProcess++;

				if (destInstCommentPathTemp != null)
				{
					ret = FileOperationUtilities.CopyFile(new FileInfo(orgICPath), orgInstCommentPathTemp);
					if (ret != ResultCode.Continue)
					{
						return ret;
					}
				}
				currentProcess++;
				if (destVRTempDocPathTemp != null)
				{
					ret = FileOperationUtilities.CopyFile(new FileInfo(orgVRTempDocPath), orgVRTempDocPathTemp);
					if (ret != ResultCode.Continue)
					{
						return ret;
					}
				}
				currentProcess++;

				// In same-format mode the converter is bypassed: a decrypt step alone makes the
				// output, or else a plain copy under the target extension does. When the decrypt
				// bit is also set in normal mode, ConvertExec gets the decrypt password and no
				// separate decrypt step runs. Each branch still advances currentProcess over every
				// slice it covers.
				if (IsTrue(process & PROCESSJOB_CONVERT)) //変換あり
				{
					//同形式変換の場合は変換を行わなずに暗号化Exe
					if (bSameFomat)
					{
						if (IsTrue(process & PROCESSJOB_DECRYPT))
						{
							ret = DecryptExec(currentProcess, progPer, ref destPathTemp, ref destInstCommentPathTemp, ref orgPathTemp, ref orgInstCommentPathTemp);
							if (ret != ResultCode.Continue)
							{
								return ret;
							}
							currentProcess++;
							currentProcess++;
						}
						else
						{
							ret = CopyExec(currentProcess, progPer, ref destPathTemp, orgPath, destInstCommentPathTemp, ref orgPathTemp, ref orgInstCommentPathTemp, out convertItem);
							if (ret != ResultCode.Continue)
							{
								return ret;
							}
							currentProcess++;
						}
					}
					else
					{
						ret = ConvertExec(currentProcess, progPer, ref destPathTemp, orgPath, destInstCommentPathTemp, ref orgPathTemp, ref orgInstCommentPathTemp, out convertItem);
						if (ret != ResultCode.Continue) return ret;
						currentProcess++;
						if (IsTrue(process & PROCESSJOB_DECRYPT))
						{
							currentProcess++;
						}
					}
				}
				else if (IsTrue(process & PROCESSJOB_DECRYPT))
				{
					// Decrypt-only case, used when no conversion is due.
					ret = DecryptExec(currentProcess, progPer, ref destPathTemp, ref destInstCommentPathTemp, ref orgPathTemp, ref orgInstCommentPathTemp);
					if (ret != ResultCode.Continue)
					{
						return ret;
					}
					currentProcess++;
				}

				if (IsTrue(process & PROCESSJOB_ENCRYPT))
				{
					// Encryption runs last and reads whatever orgPathTemp now names, which is the
					// plain working copy or the output of the earlier step.
					ret = EncryptExec(currentProcess, progPer, ref destPathTemp, orgPath, destInstCommentPathTemp, ref orgPathTemp, ref orgInstCommentPathTemp);
					if (ret != ResultCode.Continue)
					{
						return ret;
					}
					currentProcess++;
				}

				// 作成したファイルを処理用テンポラリフォルダから移動
				ret = CopyWithProcessHelper(process, orgPath, ref destPath, orgICPath, destICPath, orgVRTempDocPath, destVRTempDocPath, orgPathTemp, orgInstCommentPathTemp, orgVRTempDocPathTemp, folder, copy, ref newWorkItem, ref deleteItem, convertItem);
				if (ret != ResultCode.Continue)
				{
					return ret;
				}
				// A move to a different path deletes the original file set once the output is in
				// place. Otherwise, when a conversion ran, the new item's link file reference is
				// cleared.
				if (!copy && orgPath.ToUpper() != destPath.ToUpper())
				{
					// 移動削除
					FileOperationUtilities.DeleteItemFileSet(workItem);
				}
				else if (IsTrue(process & PROCESSJOB_CONVERT))
				{	//ジョブの戻りが発生するのは変換が入った時のみ
					//!!!!! - ここは「このまま処理を続けると重複したJobNumberが作られそう」と判断して動作するごまかし処理 !!!!
					//同形式の場合は以下を走らせると掛け合わせしていたものを出力で受け取るので、出力で上書きで行く
					newWorkItem.LinkFilePath = String.Empty;
				}

				// Only output encrypted with the folder's own auto-encrypt password is marked as
				// an encrypted location. A manual password leaves the mark as it was, and
				// decryption clears it.
				if (IsTrue(process & PROCESSJOB_ENCRYPT))
				{
					if (bEncryptFolder && encryptPassword == autoEncryptPassword)
					{
						FileOperation.Instance.Processor.SetEncryptedLocation(newWorkItem, true);
					}
				}
				else if (IsTrue(process & PROCESSJOB_DECRYPT))
				{
					FileOperation.Instance.Processor.SetEncryptedLocation(newWorkItem, false);
				}

				// The VR path comes back from the value the helper rebuilt from the final name.
				newWorkItem.VRWorkDoc = String.IsNullOrWhiteSpace(destVRTempDocPath) ? String.Empty : destVRTempDocPath;
				overwriteItem = deleteItem;

				FileOperationUtilities.DeviceFlush(Path2.GetDrivePath(destPath));
				#endregion
			}
			finally
			{
				// 処理用テンポラリファイル削除
				foreach (string path in tempPath)
				{
					// Missing temp files are skipped, so steps that never ran, or files already
					// moved away, cause no error.
					if (File.Exists(path))
					{
						FileOperationUtilities.DeleteFile(new FileInfo(path));
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// 制御付きコピーの後処理
		/// </summary>
		/// <param name="process"></param>
		/// <param name="orgPath"></param>
		/// <param name="destPath"></param>
		/// <param name="orgICPath"></param>
		/// <param name="destICPath"></param>
		/// <param name="orgVRTempDocPath"></param>
		/// <param name="destVRTempDocPath"></param>
		/// <param name="srcPath"></param>
		/// <param name="srcICPath"></param>
		/// <param name="srcVRTempDocPath"></param>
		/// <param name="folder"></param>
		/// <param name="copy"></param>
		/// <param name="newWorkItem"></param>
		/// <param name="deleteItem"></param>
		/// <param name="convertItem"></param>
		/// <returns></returns>
		private ResultCode CopyWithProcessHelper(uint process, string orgPath, ref string destPath, string orgICPath, string destICPath, string orgVRTempDocPath, string destVRTempDocPath, string srcPath, string srcICPath, string srcVRTempDocPath, Folder folder, bool copy, ref WorkItemProperties newWorkItem, ref WorkItemProperties deleteItem, WorkItemProperties convertItem)
		{
			ResultCode ret = ResultCode.Continue;

			//進捗表示用
			progressMin = 90;           // 初期は９０から
			// The move phase owns the last part of the bar, 90 to 99.
			progressMax = 99;           // 終了限界値は99まで

			destPath = OutputPath;      // コピー先のファイルの1回目ははここで取得（エンコーダ違いの波及は後で）
			//再度作成しなおす
			if (srcICPath != null) destICPath = FileOperationUtilities.GetInstructionCommentFileName(destPath);
			// The comment and VR names are rebuilt from the final output name, so they follow any
			// rename rather than the temp names.
			if (srcVRTempDocPath != null) destVRTempDocPath = FileOperationUtilities.GetVRTempDocFileName(destPath, System.IO.Path.GetExtension(srcVRTempDocPath));

			// アクセスチェック
			ret = FileOperationUtilities.DirectoryAccessCheck(System.IO.Path.GetDirectoryName(destPath));
			if (ret != ResultCode.Continue)
			{
				return ret;
			}

			//既定の初期出力フォルダには既存ファイルは無い筈

			//管理用ファイル
			bool workItemExists = File.Exists(DictationXML.GetManagementFileName(orgPath));

			// Whatever occupies the destination is removed first. Unlike the direct-copy path, a
			// delete failure here is only logged and the moves still go ahead.
			if (deleteItem != null)
			{
				FileOperationUtilities.DeleteItemFileSet(deleteItem);
			}
			else
			{
				try
				{
					File.Delete(destPath);
					if (destICPath != null) File.Delete(destICPath);
					if (destVRTempDocPath != null) File.Delete(destVRTempDocPath);
					File.Delete(DictationXML.GetManagementFileName(destPath));
				}
				catch (Exception ex)
				{
					Logging.Error(className, "Execute", String.Empty, ex); //└エラー出力
				}
			}

			// 新しいWorkItemを作成
			List<string> exts = new List<string>();
			//ファイル作成
			exts.Add(Path.GetExtension(destPath).ToUpper());
			// The converter's item, when there is one, carries the converted file's properties;
			// otherwise the source item is cloned.
			WorkItemProperties tmpWorkItem = (convertItem != null) ? new WorkItemProperties(convertItem) : new WorkItemProperties(workItem);
			tmpWorkItem.FolderPath = System.IO.Path.GetDirectoryName(destPath);
			if (DSS.FolderLib.Folder.IsNetworkFolder(destPath))
			{
				tmpWorkItem.Location = LocationStatus.OnNetwork;
			}
			tmpWorkItem.FileName = System.IO.Path.GetFileName(destPath);
			tmpWorkItem.InstructionCommentName = (destICPath != null) ? System.IO.Path.GetFileName(destICPath) : "";
			tmpWorkItem.VRWorkDoc = String.IsNullOrWhiteSpace(destVRTempDocPath) ? String.Empty : destVRTempDocPath;

			// The encryption flag is set to true after encryption, to false after decryption
			// alone, and otherwise inherited from the clone.
			if (IsTrue(process & PROCESSJOB_ENCRYPT))
			{
				tmpWorkItem.IsEncrypted = true;
				if (autoEncryptPassword != null && autoEncryptPassword == encryptPassword)
				{
					tmpWorkItem.IsEncrypted = true;
				}
			}
			else if (IsTrue(process & PROCESSJOB_DECRYPT))
			{
				tmpWorkItem.IsEncrypted = false;
			}

			if (copy)
			{
				// Copies get a fresh GUID; moves keep the cloned identity.
				tmpWorkItem.GUID = Guid.NewGuid();
			}

			//録音時間の取得
			//録音時間が取得できない場合は入力元の録音時間
			//それもない場合は暗号化されていなければヘッダから時間取得を行う
			//（暗号化されている場合はパスワード入力を行わないと読み込みが行えないので録音時間０とする）
			if (tmpWorkItem.RecordingTime == 0)
			{
				// Recording time falls back first to the source item's value. If that is also 0
				// and the result is unencrypted, it is read from the source file header, and
				// header errors are ignored and leave 0.
				if (workItem.RecordingTime > 0)
				{
					tmpWorkItem.RecordingTime = workItem.RecordingTime;
				}
				else if (!tmpWorkItem.IsEncrypted)
				{
					//コピーによりRecordingTimeが０になってしまう
					//## + 013V002対応 BugID.19
					try
					{
						// Device sources open in device mode only while a VPN session is active.
						bool isDevice = FileOperation.Instance.Processor.IsDeviceFolder(srcPath)
									 && RemoteSession.IsVpnMode;
						using (DssHeaderControl srcHeader = DssHeaderControl.GetHeaderControl(srcPath, isDevice))
						{
							if (srcHeader != null)
							{
								tmpWorkItem.RecordingTime = srcHeader.RecTimeLength;
							}
						}
					}
					catch (Exception)
					{
					}
					//## - 013V002対応 BugID.19
				}
			}

			// A known destination folder gets access-checked moves and trash tracking; an unknown
			// one gets the plain moves in the else branch.
			if (folder != null)
			{
				// コピー先に管理用ファイルがあるか確認
				string srcManageFile = DictationXML.GetManagementFileName(orgPath);
				string destManageFile = DictationXML.GetManagementFileName(destPath);

				// 上書き前にファイルに書き込みが無いかチェック
				// WCSDictStatusManager.FileAccessControllerを使用しないとネットワーク上のファイルはチェックできない
				FileAccessAuthority destDictAuth = FileAccessAuthority.GetAuthority(destPath);
				// Both authorities are taken before any move and released in the finally block. A
				// false IsAuthority skips that move and counts as PathNameIsBad.
				FileAccessAuthority destICAuth = FileAccessAuthority.GetAuthority(destICPath);
				TrashDictationInfo deleteTrashInfo = null;
				try
				{
					// rev914対応 FileAccessAuthorityのフルパスの問題を回避
					if (srcICPath != null)
					{
						// The instruction comment moves first. If it fails, its destination name
						// is queued for the trash, the temp copy is deleted, and the VR and audio
						// moves are skipped because ret is no longer Continue.
						ret = (destICAuth.IsAuthority) ? FileOperationUtilities.MoveFile(new FileInfo(srcICPath), destICPath) : ResultCode.PathNameIsBad;
						if (ret != ResultCode.Continue)
						{
							deleteTrashInfo = new TrashDictationInfo();
							deleteTrashInfo.RecordDate = DateTime.Now;
							deleteTrashInfo.FolderPath = System.IO.Path.GetDirectoryName(destPath);
							deleteTrashInfo.InstructionCommentName = System.IO.Path.GetFileName(destICPath);
							if (orgICPath.ToUpper() != srcICPath.ToUpper())
							{
								// 移動削除
								FileOperationUtilities.DeleteFile(new FileInfo(srcICPath));
							}
						}
					}
					if (ret == ResultCode.Continue)
					{
						if (srcVRTempDocPath != null)
						{
							// The VR move follows the same pattern: on failure its name joins the
							// trash entry and the temp file is deleted.
							ret = FileOperationUtilities.MoveFile(new FileInfo(srcVRTempDocPath), destVRTempDocPath);
							if (ret != ResultCode.Continue)
							{
								if (deleteTrashInfo == null)
								{
									deleteTrashInfo = new TrashDictationInfo();
									deleteTrashInfo.RecordDate = DateTime.Now;
									deleteTrashInfo.FolderPath = System.IO.Path.GetDirectoryName(destPath);
								}
								deleteTrashInfo.VRWorkDocName = System.IO.Path.GetFileName(destVRTempDocPath);
								if (orgVRTempDocPath.ToUpper() != srcVRTempDocPath.ToUpper())
								{
									// 移動削除
									FileOperationUtilities.DeleteFile(new FileInfo(srcVRTempDocPath));
								}
							}
						}
					}

					if (ret == ResultCode.Continue)
					{
						// The audio file moves last. The source management file is then copied for
						// a copy or moved for a move. If the audio move fails, its temp is deleted
						// and the audio name is queued for the trash.
						ret = (destDictAuth.IsAuthority) ? FileOperationUtilities.MoveFile(new FileInfo(srcPath), destPath) : ResultCode.PathNameIsBad;
						if (ret == ResultCode.Continue)
						{
							if (File.Exists(srcManageFile))
							{
								if (copy)
								{
									ret = FileOperationUtilities.CopyFile(new FileInfo(srcManageFile), destManageFile);
								}
								else
								{
									ret = FileOperationUtilities.MoveFile(new FileInfo(srcManageFile), destManageFile);
								}
							}
						}
						else if (orgPath.ToUpper() != srcPath.ToUpper())
						{
							// 移動削除
							FileOperationUtilities.DeleteFile(new FileInfo(srcPath));
						}

						if (ret != ResultCode.Continue)
						{
							if (deleteTrashInfo == null)
							{
								deleteTrashInfo = new TrashDictationInfo();
								deleteTrashInfo.RecordDate = DateTime.Now;
								deleteTrashInfo.FolderPath = System.IO.Path.GetDirectoryName(destPath);
							}
							deleteTrashInfo.DictationFileName = System.IO.Path.GetFileName(destPath);
						}
					}

					if (ret == ResultCode.Continue)
					{
						// The output item becomes newWorkItem only after every move has succeeded.
						newWorkItem = tmpWorkItem;
						newWorkItem.LastMovedDate = DateTime.Now;
						// The job number is reset when the source had no management file or this
						// is a copy, except when the destination is Backup.
						if ((!workItemExists || copy) && folder.MyFolderType != FolderType.Backup)
						{
							//変換がなくても輻輳処理の恐れがあるため必要に応じてJobNo戻しする
							FileOperationUtilities.SetNewJobNumber(newWorkItem, false);
						}
						DictationXML dictXML = new DictationXML(destPath, newWorkItem.ObjectKind);
						dictXML.Lock();
						// A failed XML save does not change ret; it only queues the audio name for
						// the trash.
						bool ret2 = dictXML.SaveAll(newWorkItem);
						dictXML.Unlock();
						if (!ret2)
						{
							// XML更新できなかっらゴミ箱へ
							if (deleteTrashInfo == null)
							{
								deleteTrashInfo = new TrashDictationInfo();
								deleteTrashInfo.RecordDate = DateTime.Now;
								deleteTrashInfo.FolderPath = System.IO.Path.GetDirectoryName(destPath);
							}
							deleteTrashInfo.DictationFileName = System.IO.Path.GetFileName(destPath);
						}
					}
				}
				catch (Exception ex)
				{
					// An exception is only logged, and ret keeps the last value it had.
					Logging.Error(className, "CopyWithProcessHelper", "to management folder", ex); //└エラー出力
				}
				finally
				{
					// A failed CloseFile also queues the audio name. Any trash entry then goes to
					// CleanTrash, and only a CleanTrash failure changes ret, to
					// FileCopyAutoConvertTrashError.
					if (!destDictAuth.CloseFile())
					{
						if (deleteTrashInfo == null)
						{
							deleteTrashInfo = new TrashDictationInfo();
							deleteTrashInfo.RecordDate = DateTime.Now;
							deleteTrashInfo.FolderPath = System.IO.Path.GetDirectoryName(destPath);
						}
						deleteTrashInfo.DictationFileName = System.IO.Path.GetFileName(destPath);
					}
					destDictAuth.Dispose();
					destICAuth.Dispose();

					//ゴミ箱作成
					if (deleteTrashInfo != null && !FileOperationTrashCleaner.CleanTrash(deleteTrashInfo))
					{
						ret = ResultCode.FileCopyAutoConvertTrashError;
					}
				}
			}
			else
			{
				// コピー先に管理用ファイルがあるか確認
				String srcManageFile = DictationXML.GetManagementFileName(orgPath);
				String destManageFile = DictationXML.GetManagementFileName(destPath);

				//ゴミができることはないパターン
				try
				{
					// Unmanaged destination: moves run in the order audio, comment, VR doc,
					// management file and stop at the first failure. XML is rewritten only if a
					// management file arrived, and no trash entry is made here.
					ret = FileOperationUtilities.MoveFile(new FileInfo(srcPath), destPath);
					if (ret == ResultCode.Continue)
					{
						if (srcICPath != null)
						{
							ret = FileOperationUtilities.MoveFile(new FileInfo(srcICPath), destICPath);
						}
					}
					if (ret == ResultCode.Continue)
					{
						if (srcVRTempDocPath != null)
						{
							ret = FileOperationUtilities.MoveFile(new FileInfo(srcVRTempDocPath), destVRTempDocPath);
						}
					}


					if (ret == ResultCode.Continue)
					{
						if (File.Exists(srcManageFile))
						{
							if (copy)
							{
								ret = FileOperationUtilities.CopyFile(new FileInfo(srcManageFile), destManageFile);
							}
							else
							{
								ret = FileOperationUtilities.MoveFile(new FileInfo(srcManageFile), destManageFile);
							}
						}
					}
					if (ret == ResultCode.Continue)
					{
						newWorkItem = tmpWorkItem;
						newWorkItem.LastMovedDate = DateTime.Now;
						if (File.Exists(destManageFile))
						{
							DictationXML dictXML = new DictationXML(destPath, newWorkItem.ObjectKind);
							dictXML.Lock();
							dictXML.SaveAll(newWorkItem);
							dictXML.Unlock();
						}
					}

				}
				catch (Exception ex)
				{
					Logging.Error(className, "CopyWithProcessHelper", "to unmanaged folder", ex); //└エラー出力
				}
			}
			return ret;
		}

		/// <summary>
		/// 復号処理部
		/// </summary>
		/// <param name="currentProcess"></param>
		/// <param name="progRange"></param>
		/// <param name="destPath"></param>
		/// <param name="destICPath"></param>
		/// <param name="srcPath"></param>
		/// <param name="srcICPath"></param>
		/// <returns></returns>
		private ResultCode DecryptExec(int currentProcess, int progRange, ref string destPath, ref string destICPath, ref string srcPath, ref string srcICPath)
		{
			// Decrypts the working copy into the output folder under the decrypted name, then
			// points the source variables at the result so the next step reads it.
			ResultCode ret = ResultCode.Continue;

			Logging.Info(className, "Execute", "Decrypt");
			destPath = DecryptRename(destPath);
			//進捗表示用
			progressMin = Math.Min((currentProcess) * progRange, 99);
			// With an instruction comment the slice is split, the audio taking the first half and
			// the comment the rest. For progRange 18 at step 3, the audio covers 54–63 and the
			// comment 64–71; without a comment the audio covers 54–71.
			progressMax = (srcICPath != null )? Math.Min((progressMin + (progRange / 2)), 99) : Math.Min((progressMin + progRange - 1), 99);

			ret = FileOperationUtilities.ConvertHeaderResult(DssCryptMulti.DecryptFile(destPath, srcPath,
				decryptPassword, EncDecCallback, 0, false));

			if (ret == ResultCode.Continue && srcICPath != null)
			{
				//進捗表示用
				progressMin = progressMax + 1;
				progressMax = Math.Min((currentProcess + 1) * progRange - 1, 99);
				destICPath = DecryptRename(destICPath);
				ret = FileOperationUtilities.ConvertHeaderResult(DssCryptMulti.DecryptFile(destICPath, srcICPath, decryptPassword, EncDecCallback, 0, false));
			}

			// The source variables point at the output even on failure; in that case the output
			// files are deleted just below.
			srcPath = destPath;
			srcICPath = destICPath;
			if (ret != ResultCode.Continue)
			{
				FileOperationUtilities.DeleteFile(new FileInfo(destPath));
				if (destICPath != null)
				{
					FileOperationUtilities.DeleteFile(new FileInfo(destICPath));
				}
			}

			return ret;
		}

		/// <summary>
		/// 変換処理部
		/// </summary>
		/// <param name="currentProcess"></param>
		/// <param name="progRange"></param>
		/// <param name="destPath"></param>
		/// <param name="orgPath"></param>
		/// <param name="destICPath"></param>
		/// <param name="srcPath"></param>
		/// <param name="srcICPath"></param>
		/// <param name="convertItem"></param>
		/// <returns></returns>
		private ResultCode ConvertExec(int currentProcess, int progRange, ref string destPath, string orgPath, string destICPath, ref string srcPath, ref string srcICPath, out WorkItemProperties convertItem)
		{
			ResultCode ret = ResultCode.Continue;
			convertItem = null;
			Logging.Info(className, "Execute", "Convert");
			// The output name gets the target format's extension; for example "a.dss" with a WAV
			// target becomes "a.wav".
			destPath = ConvertRename(destPath);

			//進捗表示用
			progressMin = Math.Min((currentProcess) * progRange, 99);
			progressMax = Math.Min((progressMin + progRange - 1), 99);

            //変換の実行
            FormatConverter fc = new FormatConverter();

			// The source reference is a clone of the item pointed at the current working files, so
			// the converter sees the item's properties at the temp location.
			DictationReference sourceRef = new DictationReference(new WorkItemProperties(workItem)
			{
				FolderPath = System.IO.Path.GetDirectoryName(srcPath),
				FileName = System.IO.Path.GetFileName(srcPath),
				InstructionCommentName = (srcICPath != null) ? System.IO.Path.GetFileName(srcICPath) : ""
			});

            // 処理変更（glfを経由させるケースでの正常動作を行わせるため）
            DictationReference destinationRef = new DictationReference(new WorkItemProperties() { FolderPath = Path.GetDirectoryName(destPath), FileName = Path.GetFileName(destPath), InstructionCommentName = (destICPath != null) ? Path.GetFileName(destICPath) : "" });

			//変換処理
			//復号化は行わない
			ret = fc.Preparation(destinationRef, sourceRef, decryptPassword, convertFormat);
			if (ret == ResultCode.Continue)
			{
				ConverterStatus status = ConverterStatus.Unprocessing;
				int progress = 0;
				// After Start(false) the loop polls status every 100 ms. It ends only on
				// Interruption or Complete, and a cancel from the callback calls Stop and keeps
				// polling until Interruption arrives.
				ret = fc.Start(false);
				while (true)
				{
					fc.GetStatus(out status);
					if (status == ConverterStatus.Interruption)
					{
						ret = ResultCode.Interruption_Normal;
						break;
					}
					else if (status == ConverterStatus.Complete)
					{
						//変換後のファイル名・パスを返值
						convertItem = fc.assumedDestDictations[0];
						break;
					}
					fc.GetProgress(out progress);
					// Maps the converter's percent into the step slice. For example, 50 % in 66–87
					// gives 50 * 21 / 100 + 66 = 76, capped at 99.
					int progressVal = Math.Min((progress) * (progressMax - progressMin) / 100 + progressMin, 99);

					// rev1681改修対応
					if (CallUpdateProgress(progressVal))
					{
						fc.Stop();
					}
					Thread.Sleep(100);
				}

			}

			// The converter is disposed before the old working input is removed. An input that is
			// the real source or the new output is never deleted.
			fc.Dispose();
			fc = null;

			//使わなくなった一時ファイルを削る
			if (srcPath.ToUpper() != orgPath.ToUpper() && srcPath.ToUpper() != destPath.ToUpper())
			{
				// 移動削除
				FileOperationUtilities.DeleteFile(new FileInfo(srcPath));
				if (srcICPath != null) FileOperationUtilities.DeleteFile(new FileInfo(srcICPath));
			}

			srcPath = destPath;
			// The next comment source name is derived from the new audio name, not taken from
			// destICPath.
			srcICPath = (destICPath != null) ? FileOperationUtilities.GetInstructionCommentFileName(destPath) : null;

			// エラー時は途中退出する前にいろいろ後始末
			if (ret != ResultCode.Continue)
			{
				FileOperationUtilities.DeleteFile(new FileInfo(destPath));
				if (destICPath != null)
				{
					FileOperationUtilities.DeleteFile(new FileInfo(destICPath));
				}
			}
			return ret;
		}

		/// <summary>
		/// 同形式変換の場合に実行される実行ファイル処理
		/// </summary>
		/// <param name="currentProcess"></param>
		/// <param name="progRange"></param>
		/// <param name="destPath"></param>
		/// <param name="orgPath"></param>
		/// <param name="destICPath"></param>
		/// <param name="srcPath"></param>
		/// <param name="srcICPath"></param>
		/// <param name="convertItem"></param>
		/// <returns></returns>
		private ResultCode CopyExec(int currentProcess, int progRange, ref string destPath, string orgPath, string destICPath, ref string srcPath, ref string srcICPath, out WorkItemProperties convertItem)
		{
			convertItem = null;
			Logging.Info(className, "Execute", "Convert");
			destPath = ConvertRename(destPath);

			//進捗表示用
			progressMin = Math.Min((currentProcess) * progRange, 99);
			progressMax = Math.Min((progressMin + progRange - 1), 99);

			ResultCode ret = FileCopyWithProgress.Copy(destPath, srcPath, null);
			// The comment is copied only when both the source and the destination comment paths
			// exist.
			if (ret == ResultCode.Continue && srcICPath != null && destICPath != null)
			{
				ret = FileCopyWithProgress.Copy(FileOperationUtilities.GetInstructionCommentFileName(destPath), srcICPath, null);
			}

			//使わなくなった一時ファイルを削る
			if (srcPath.ToUpper() != orgPath.ToUpper() && srcPath.ToUpper() != destPath.ToUpper())
			{
				// 移動削除
				FileOperationUtilities.DeleteFile(new FileInfo(srcPath));
				if (srcICPath != null) FileOperationUtilities.DeleteFile(new FileInfo(srcICPath));
			}

			srcPath = destPath;
			// As in ConvertExec, the comment source name is derived from the new audio name.
			srcICPath = (destICPath != null) ? FileOperationUtilities.GetInstructionCommentFileName(destPath) : null;

			// エラー時は途中退出する前にいろいろ後始末
			if (ret != ResultCode.Continue)
			{
				FileOperationUtilities.DeleteFile(new FileInfo(destPath));
				if (destICPath != null)
				{
					FileOperationUtilities.DeleteFile(new FileInfo(destICPath));
				}
			}
			return ret;
		}

		/// <summary>
		/// 暗号化処理部
		/// </summary>
		/// <param name="currentProcess"></param>
		/// <param name="progRange"></param>
		/// <param name="destPath"></param>
		/// <param name="orgPath"></param>
		/// <param name="destICPath"></param>
		/// <param name="srcPath"></param>
		/// <param name="srcICPath"></param>
		/// <returns></returns>
		private ResultCode EncryptExec(int currentProcess, int progRange, ref string destPath, string orgPath, string destICPath, ref string srcPath, ref string srcICPath)
		{
			ResultCode ret = ResultCode.Continue;

			Logging.Info(className, "Execute", "Encrypt");
			// The encrypted name depends on the format, so DS2 output can keep the same name as
			// its input.
			destPath = EncryptRename(destPath);
			// A DS2 keeps its name when encrypted, so after an earlier step it would be read and
			// written in one file; the encrypted file then goes to the source working folder.
			if (String.Compare(destPath, srcPath, true) == 0) destPath = GetTempPath(destPath);

			//進捗表示用
			progressMin = Math.Min((currentProcess) * progRange, 99);
			// The slice is split for an instruction comment in the same way as in DecryptExec.
			progressMax = (srcICPath != null) ? Math.Min((progressMin + (progRange / 2)), 99) : Math.Min((progressMin + progRange - 1), 99);

			ret = FileOperationUtilities.ConvertHeaderResult(DssCryptMulti.EncryptFile(destPath, srcPath,
				encryptPassword, EncDecCallback, 0, false, encryptionFormat));

			if (ret == ResultCode.Continue && srcICPath != null)
			{
				//進捗表示用
				progressMin = progressMax + 1;
				progressMax = Math.Min((currentProcess + 1) * progRange - 1, 99);
				destICPath = EncryptRename(destICPath);
				// The comment gets the same collision guard as the audio file.
				if (String.Compare(destICPath, srcICPath, true) == 0) destICPath = GetTempPath(destICPath);

				ret = FileOperationUtilities.ConvertHeaderResult(DssCryptMulti.EncryptFile(destICPath, srcICPath, encryptPassword, EncDecCallback, 0, false, encryptionFormat));
			}

			//使わなくなった一時ファイルを削る
			if (srcPath.ToUpper() != orgPath.ToUpper() && srcPath.ToUpper() != destPath.ToUpper())
			{
				// 移動削除
				FileOperationUtilities.DeleteFile(new FileInfo(srcPath));
				if (srcICPath != null) FileOperationUtilities.DeleteFile(new FileInfo(srcICPath));
			}

			srcPath = destPath;
			// Unlike ConvertExec, the comment source follows destICPath directly, including any
			// temp redirect.
			srcICPath = destICPath;

			// エラー時は途中退出する前にいろいろ後始末
			if (ret != ResultCode.Continue)
			{
				FileOperationUtilities.DeleteFile(new FileInfo(destPath));
				if (destICPath != null)
				{
					FileOperationUtilities.DeleteFile(new FileInfo(destICPath));
				}
			}

			return ret;
		}

		/// <summary>
		/// オーバーライド名によるファイル名変更を行う処理
		/// </summary>
		private string SpecifiedRename(string path)
		{
			// Replaces only the base name with NewName's base and keeps the processed extension.
			// For example, newName "memo.wav" on "C:\out\a.$dss" gives "C:\out\memo.$dss".
			string destPath = path;

			//処理対象がなかったらそのまま返す
			if (workItem == null) return destPath;

			//リネームファイル名があったらここでリネーム
			if (newName != null)
			{
				destPath = Path2.Combine(Path.GetDirectoryName(destPath), Path.GetFileNameWithoutExtension(newName) + Path.GetExtension(destPath));
			}
			return destPath;
		}

		/// <summary>
		/// 復号化する場合に暗号化ファイルの拡張子を元に戻すための処理
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private string DecryptRename(string path)
		{
			// Undoes the encryption mark when decryption will run. For example, "a.$wav" becomes
			// "a.wav", and a name without ".$" is rebuilt unchanged.
			string destPath = path;

			//処理対象がなかったらそのまま返す
			if (workItem == null) return destPath;

			//復号化する場合は拡張子の$を取り除く
			if (IsProcessDecrypt())
			{
				string ext = Path.GetExtension(destPath);
				ext = ext.Replace(".$", "."); //暗号化解除で*.**$のままリネームしていた不具合の修正 #69
				destPath = Path2.Combine(Path.GetDirectoryName(destPath), Path.GetFileNameWithoutExtension(destPath) + ext);
			}
			return destPath;
		}

		/// <summary>
		/// 処理結果フォーマットによるファイル名変更を行う処理
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private string ConvertRename(string path)
		{
			// ToFileFormat gives UNKNOWN only for None, which IsProcessConvert excludes, so the
			// new extension here is never empty.
			string destPath = path;

			//処理対象がなかったらそのまま返す
			if (workItem == null) return destPath;

			//変換ありが指定されている場合は変換フォーマットで拡張子を確定する
			if (IsProcessConvert())
			{
				destPath = Path2.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + GetExtention(ToFileFormat(convertFormat)));
			}
			return destPath;
		}

		/// <summary>
		/// 処理結果フォーマットによるファイル名変更を行う処理
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private string EncryptRename(string path)
		{
			// The format is the conversion target when one is set, and the source format
			// otherwise. DS2 names are left alone. Other formats get "$" after the dot unless
			// already marked, so ".wav" becomes ".$wav", and a name with no extension passes
			// through unchanged.
			DssFileFormat format = DssFileFormat.UNKNOWN;
			string destPath = path;

			//処理対象がなかったらそのまま返す
			if (workItem == null) return destPath;

			//暗号化ありが指定されている場合は書式をによってファイル名を変更する
			if (IsProcessEncrypt())
			{
				if (workItem != null)
				{
					format = workItem.FileFormat;
				}
				if (convertFormat != AudioFormat.None)
				{
					format = ToFileFormat(convertFormat);
				}
				//ds2以外は暗号化で拡張子に$を付ける
				if (format != DssFileFormat.DS2)
				{
					string ext = Path.GetExtension(destPath);
					if (!IsEncryptExtension(ext))
					{
						if (ext.Length >= 1)
						{
							ext = ext.Insert(1, "$");
						}
						destPath = Path2.Combine(Path.GetDirectoryName(destPath), Path.GetFileNameWithoutExtension(destPath) + ext);
					}
				}
			}
			return destPath;
		}

		/// <summary>
		/// True when the second character is "$": ".$dss" gives true, while ".dss", "." and an
		/// empty string give false.
		/// </summary>
		private bool IsEncryptExtension(string ext)
		{
			//".$**" の形式で暗号化ファイル
			if (!String.IsNullOrEmpty(ext))
			{
				if (ext.Length >= 2)
				{
					if (ext[1] == '$')
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// リネーム書式でファイル名を変更
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private string CustomRename(string path)
		{
			// Builds a name from the rename format for the item carrying the current file name,
			// and keeps only that name's base plus the path's own extension. Any exception returns
			// the path unchanged.
			string destPath = path;
			try
			{
				//ファイル名取得
				DictationRename rename = new DictationRename(this.renameFormat, this.renameFormatSeparator);
				DictationReference reference = new DictationReference(workItem);
				reference.FileName = Path.GetFileName(path);
				string name = Path.GetFileNameWithoutExtension(rename.GetFileName(reference));
				destPath = Path2.Combine(Path.GetDirectoryName(path), name + Path.GetExtension(path));
			}
			catch (Exception)
			{
				destPath = path;
			}
			return destPath;
		}

		/// <summary>
		/// ファイル存在チェック用
		/// </summary>
		/// <param name="path">置き換えチェック</param>
		/// <returns></returns>
		private string FileExistRename(string path)
		{

			// A sequential name is requested only when autoRename is on and the path already
			// exists.
			string destPath = path;
			if (autoRename && File.Exists(path))
			{
				FilenameGenerater.GetSequentialName(out destPath, path);
			}
			return destPath;
		}

		//置き換えで上書きされた場合の対応用
		/// <summary>
		/// 置き換えで飛ばされた場合もリネーム
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private string FileRename(string path)
		{
			// Asks for a sequential name whenever autoRename is on, whether or not the path
			// exists.
			string destPath = path;
			if (autoRename)
			{
				FilenameGenerater.GetSequentialName(out destPath, path);
			}
			return destPath;
		}

		/// <summary>
		/// 進捗状況更新
		/// </summary>
		/// <param name="progress">進捗 (0〜100)</param>
		/// <returns>処理取り消し要求があったか</returns>
		private bool CallUpdateProgress(int progress)
		{
			// The cancel flag is sticky. Once any callback answers true, every later call returns
			// true, which stops conversions and tells the encryption calls to stop for the rest of
			// this instance's use.
			if (callbackFunc != null)
			{
				if (callbackFunc(progress))
				{
					cancel = true;
				}
			}
			return cancel;
		}


		/// <summary>
		/// 進捗状況更新（ファイルコピーの進捗状況用）
		/// </summary>
		/// <param name="copySize">コピー済み合計サイズ</param>
		/// <param name="totalSize">全体合計サイズ</param>
		/// <returns>処理取り消し要求があったか</returns>
		private bool CallUpdateProgressHelper(long copySize, long totalSize)
		{
			//進捗を計算
			int progress = (int)((double)copySize / (double)totalSize * 100);

			// Copy progress uses the full 0–100 range rather than a step slice; for example, 512
			// of 2048 bytes gives 25.
			return CallUpdateProgress(progress);
		}


		/// <summary>
		/// AudioFormatをDssFileFormatに変換
		/// </summary>
		/// <param name="format">変換元</param>
		/// <returns>変換先</returns>
		private DssFileFormat ToFileFormat(AudioFormat format)
		{
			// Any value not listed, WAV included, maps to WAV.
			DssFileFormat fileFormat = DssFileFormat.UNKNOWN;
			switch (format)
			{
				case AudioFormat.None:
					fileFormat = DssFileFormat.UNKNOWN;
					break;
				case AudioFormat.DSS:
				case AudioFormat.DSS_QP:
					fileFormat = DssFileFormat.DSS;
					break;
				case AudioFormat.DS2:
				case AudioFormat.DS2_SP:
				case AudioFormat.DS2_QP:
					fileFormat = DssFileFormat.DS2;
					break;
				case AudioFormat.WMA:
				case AudioFormat.WMA_S:
				case AudioFormat.WMA_M:
				case AudioFormat.WMA_L:
				case AudioFormat.WMA_LL:
				case AudioFormat.WMA_ASR:
				case AudioFormat.WMA_PC:
				case AudioFormat.WMA_XQ:
					fileFormat = DssFileFormat.WMA;
					break;
				default:
					fileFormat = DssFileFormat.WAV;
					break;
			}
			return fileFormat;
		}


		/// <summary>
		/// 拡張子を返す
		/// </summary>
		/// <param name="fileFormat">ファイル形式</param>
		/// <returns>拡張子</returns>
		private string GetExtention(DssFileFormat fileFormat)
		{
			// WMA_ASR shares ".wma"; UNKNOWN and any other value give an empty string.
			string extention = "";
			switch (fileFormat)
			{
				case DssFileFormat.DSS:
					extention = ".dss";
					break;
				case DssFileFormat.DS2:
					extention = ".ds2";
					break;
				case DssFileFormat.WMA:
				case DssFileFormat.WMA_ASR:
					extention = ".wma";
					break;
				case DssFileFormat.WAV:
					extention = ".wav";
					break;
			}
			return extention;
		}


		/// <summary>
		/// 出力先フォルダパスの取得
		/// </summary>
		/// <returns></returns>
		private string GetDestFolderPath()
		{
			// The online state is probed once per instance on first use and cached in
			// onlineFolder, where -1 means unknown, 1 online and 0 offline; an unknown folder is
			// assumed online. When offline with EnableOffline true, the processor's offline path
			// replaces the target unless that path is empty.
			string destPath = "";

			if (destFolder != null && destFolder.TargetPath != null)
			{
				destPath = destFolder.TargetPath.PathIs;
				Folder folder = FileOperation.Instance.Processor.GetFolder(destFolder.IDString);

				//ネットワークの接続状態が確定していない場合は判定する
				if (this.onlineFolder < 0)
				{
					//オンラインであることを仮定しておく
					this.onlineFolder = 1;

					if (folder != null)
					{
						this.onlineFolder = (Folder.IsOnline(destPath, true)) ? 1 : 0;
					}
				}

				//変換後のパスがネットワークでオフライン状態である場合は、
				//オフライン時の保存先を使用する
				if (folder != null && this.onlineFolder == 0 && this.enableOffline)
				{
					string offlinePath = FileOperation.Instance.Processor.GetOfflinePath(folder);
					if (!String.IsNullOrEmpty(offlinePath))
					{
						destPath = offlinePath;
					}
				}
			}
			return destPath;
		}


		/// <summary>
		/// ワーキングパスの取得
		/// </summary>
		/// <param name="path">元のパス</param>
		/// <param name="subFolder">その下のフォルダ（出力用は "Output"）</param>
		/// <returns>ワーキングパス</returns>
		private string GetTempPath(string path, string subFolder = null)
		{
			// Keeps only the file name of path, under a fixed subfolder of the system temp folder,
			// plus subFolder when given. Any failure is logged and returns an empty string.
			string tempPath = String.Empty;

			try
			{
				string tempFolder = Path2.Combine(Path2.Combine(System.IO.Path.GetTempPath(), "Minoza"), subFolder);
				System.IO.Directory.CreateDirectory(tempFolder);
				tempPath = Path2.Combine(tempFolder, System.IO.Path.GetFileName(path));
			}
			catch (Exception ex)
			{
				Logging.Error(className, "GetTempPath", String.Empty, ex);
			}

			return tempPath;
		}

		/// <summary>
		/// 復号化・暗号化専用コールバック関数
		/// PLKからコールバック（0～99）が来て、それを進捗率に変換してコールバックする
		/// </summary>
		/// <param name="progress">進捗 (0〜99)</param>
		/// <param name="param">ユーザパラメータ（未使用）</param>
		/// <returns>0＝変換を実行, 1＝変換を終了</returns>
		byte EncDecCallback(int progress, int param)
		{
			//PLKの%を課題規定の%に変換
			int per = Math.Min((progress) * (progressMax - progressMin) / 100 + progressMin, 99);
			// Uses the same mapping as the conversion loop; for example, crypto progress 40 in a
			// 72–89 slice gives 40 * 17 / 100 + 72 = 78. A return of 1 tells the crypto call to
			// stop.
			byte retPlk = 0;

			// 戻り値でtrue&false制御
			if (CallUpdateProgress(per)) retPlk = 1;
			return retPlk;
		}

	}
}
