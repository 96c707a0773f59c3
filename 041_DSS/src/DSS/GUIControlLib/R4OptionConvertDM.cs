/*
 * Copies option settings for the DM module out of the registry keys read below into the option
 * structures held by the base class, then writes them all out together. The entry method first
 * asks IsExec whether this user still needs the copy. If so, it runs a fixed series of Get steps,
 * each filling one section field, and then calls SetAllDataToXML and SetApplyFlag(1). The folder
 * layout is built in two stages: IntiFolderList creates the entry list, then
 * GetFolderDesignFolderList fills it per entry. Current-user values are applied only when
 * isConvertCurrentUser is set, and folder attributes only when isConvertAllUsers is set.
 */
using System;
using System.Collections;
using Microsoft.Win32;

using OptionManagement;

namespace DSS.GUIControlLib {
	/// <summary>
	/// R7->R8b オプション情報引き継ぎクラス(DMモジュール用)
	/// </summary>
	internal class R4OptionConvertDM : R4OptionConverter {

		public R4OptionConvertDM(OptionManager optionManager, ModuleType mType)
			: base(optionManager, mType) {
			// The option manager and module type go to the base class; this constructor only logs.
			WriteLogMessage("DEBUG_INFO");
		}

		/// <summary>
		/// R4からオプションを継承して取り込む
		/// </summary>
		/// <returns>0; 正常終了 !0:作成失敗</returns>
		public int R4OptionConveterDM() {
			WriteLogMessageStart("R4OptionConvert", "R4OptionConveterDM");

			// A false result means the options were already copied, so the method returns 0
			// without reading or writing anything.
			bool ret = IsExec();//R8b版オプション格納dllからオプション内容取得（適用するユーザがオプション取得対象か？）
			if (!ret) {
				WriteLogMessage("オプション継承済み（DM)");
				WriteLogMessageEnd();
				return 0;
			}

			// GetCustomFolderInfo must run before GetFolderDesignFolderList, because
			// IntiFolderList iterates tempCustomFolderList. The return codes of these steps are
			// ignored, so a missing registry key affects only its own section and the remaining
			// steps still run.
			GetMailFtpPopSmtpAddress();		//「MAIL/FTPオプション」→POPサーバ（受信） / SMTPサーバ（送信）時のメールアドレス
			GetCustomFolderInfo();			//カスタムフォルダ
			GetMailFtpMail();				// 「MAIL/FTPオプション」→「メール」メール送受信間隔（分）
			GetMailFtpFTP();				// 「MAIL/FTPオプション」→「FTP/HTTP/HTTPS」FTP送受信間隔（分）
			GetFolderDesignFolderList();	// フォルダ構成
			GetWorkflowGeneral();           // 動作設定->「一般」（1/2）
			GetWorkflowDownload();          // 動作設定->「ダウンロード」（1/2）
			GetWorkflowDownloadRename();    // 動作設定->「ダウンロード」（2/2）
			GetWorkflowAuthor();			// 動作設定->「作業情報」（2/4）
			GetWorkflowWroktype();			// 動作設定->「作業情報」（3/4）
			GetWorkflowReceive();			// 動作設定->「受信」
			GetWorkflowDirectRecording();	// 動作設定->「直接録音」
			GetSendReceive();				// 送受信
			GetUserSetting();				//「ユーザ－設定」
			// Writing happens once, after every section has been gathered.
			SetAllDataToXML();				//xmlへオプション書き込み
			// The flag is set last, so an exception in any earlier step leaves it unset and the
			// copy is attempted again on the next run.
			SetApplyFlag(1);				//オプション継承済み

			WriteLogMessageEnd();
			return 0;
		}

		/// <summary>
		/// フォルダ構成初期値
		/// </summary>
		/// <returns>0: 正常終了 0以外：失敗</returns>
		protected int IntiFolderList() {
			WriteLogMessageStart("R4OptionConvert", "IntiFolderList");

			// The list is rebuilt from scratch on each call, so entries from a previous call are
			// discarded. Fixed entries come first in the order below, followed by one entry per
			// custom folder.
			folderDesignFolderList.folderList = new System.Collections.ArrayList();

			//ダウンロードトレイ
			FolderList tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)(uint)OptionManagement.FolderType.DownTray;
			tempInfoList.keyFolderEnable = "DownTrayEnable";
			// A null key field marks an entry that has no path or name value; only the enable key
			// is given for the download tray.
			tempInfoList.keyFolderPath = null;
			tempInfoList.keyFolderName = null;
			folderDesignFolderList.folderList.Add(tempInfoList);

			//フォルダA-G
			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.FolderA;
			tempInfoList.keyFolderEnable = "FolderAEnable";
			tempInfoList.keyFolderPath = "FolderAPath";
			tempInfoList.keyFolderName = "FolderAName";
			folderDesignFolderList.folderList.Add(tempInfoList);

			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.FolderB;
			tempInfoList.keyFolderEnable = "FolderBEnable";
			tempInfoList.keyFolderPath = "FolderBPath";
			tempInfoList.keyFolderName = "FolderBName";
			folderDesignFolderList.folderList.Add(tempInfoList);

			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.FolderC;
			tempInfoList.keyFolderEnable = "FolderCEnable";
			tempInfoList.keyFolderPath = "FolderCPath";
			tempInfoList.keyFolderName = "FolderCName";
			folderDesignFolderList.folderList.Add(tempInfoList);

			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.FolderD;
			tempInfoList.keyFolderEnable = "FolderDEnable";
			tempInfoList.keyFolderPath = "FolderDPath";
			tempInfoList.keyFolderName = "FolderDName";
			folderDesignFolderList.folderList.Add(tempInfoList);

			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.FolderE;
			tempInfoList.keyFolderEnable = "FolderEEnable";
			tempInfoList.keyFolderPath = "FolderEPath";
			tempInfoList.keyFolderName = "FolderEName";
			folderDesignFolderList.folderList.Add(tempInfoList);

			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.FolderF;
			tempInfoList.keyFolderEnable = "FolderFEnable";
			tempInfoList.keyFolderPath = "FolderFPath";
			tempInfoList.keyFolderName = "FolderFName";
			folderDesignFolderList.folderList.Add(tempInfoList);

			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.FolderG;
			tempInfoList.keyFolderEnable = "FolderGEnable";
			tempInfoList.keyFolderPath = "FolderGPath";
			tempInfoList.keyFolderName = "FolderGName";
			folderDesignFolderList.folderList.Add(tempInfoList);

			//ドキュメント
			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.DocumentType;
			tempInfoList.keyFolderEnable = "DocumentFolderEnable";
			tempInfoList.keyFolderPath = null;
			tempInfoList.keyFolderName = null;
			folderDesignFolderList.folderList.Add(tempInfoList);

			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.DocumentsUsers;
			// This entry shares its enable key with the document-type entry above, but it also has
			// a path key.
			tempInfoList.keyFolderEnable = "DocumentFolderEnable";
			tempInfoList.keyFolderPath = "DocumentsPath";
			tempInfoList.keyFolderName = null;
			folderDesignFolderList.folderList.Add(tempInfoList);

			//送信トレイ
			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.SendTray;
			tempInfoList.keyFolderEnable = "SentItemEnable";
			tempInfoList.keyFolderPath = "SentItemsPath";
			tempInfoList.keyFolderName = null;
			folderDesignFolderList.folderList.Add(tempInfoList);

			// バックアップ
			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.Backup;
			tempInfoList.keyFolderEnable = "BackupEnable";
			tempInfoList.keyFolderPath = "BackupPath";
			tempInfoList.keyFolderName = null;
			folderDesignFolderList.folderList.Add(tempInfoList);

			// メッセージトレイ
			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.MessageTray;
			tempInfoList.keyFolderEnable = "MessageTrayEnable";
			tempInfoList.keyFolderPath = "MessageTrayPath";
			tempInfoList.keyFolderName = null;
			folderDesignFolderList.folderList.Add(tempInfoList);

			// トランスファ終了
			tempInfoList = new FolderList();
			tempInfoList.folderType = (uint)OptionManagement.FolderType.Finished;
			tempInfoList.keyFolderEnable = "FinishedEnable";
			tempInfoList.keyFolderPath = "TransEndPath";
			tempInfoList.keyFolderName = null;
			folderDesignFolderList.folderList.Add(tempInfoList);

			//カスタムフォルダ
			foreach (CustomFolder tempCf in tempCustomFolderList.customFolderList) {
				WriteLogMessage("DEBUG_INFO");

				tempInfoList = new FolderList();
				// Custom entries take their folder type from the custom folder's id and carry name
				// and path directly, with no key fields. In the switch of
				// GetFolderDesignFolderList they therefore fall to the default case, unless an id
				// equals one of the listed enum values.
				tempInfoList.folderType = tempCf.id;
				tempInfoList.attributesName = tempCf.name;
				tempInfoList.attributesPath = tempCf.fullPath;
				folderDesignFolderList.folderList.Add(tempInfoList);

				WriteLogMessage("DEBUG_INFO");
			}

			WriteLogMessageEnd();

			// Always returns 0.
			return 0;
		}
		/// <summary>
		/// フォルダ構成取得
		/// </summary>
		/// <returns>0: 正常 0以外：失敗</returns>
		protected int GetFolderDesignFolderList() {
			WriteLogMessageStart("R4OptionConvert", "GetFolderDesignFolderList");

			//フォルダ構成 フォルダ情報リスト初期化
			IntiFolderList();

			//1度だけ取得しておく
			//DownLoad項目
			Object objAuto = null;
			Object objWave = null;
			Object objPassword = null;
			string strPassword = null;
			// -1 means "not read". The values stay -1 when the key or value is absent, and those
			// -1 values are then copied onto the folders.
			int tmpAd = -1;
			int tmpFC = -1;
			int tmpBk = -1;
			RegistryKey regkey;
			//Current User
			if (isConvertCurrentUser) {
				//General > Password
				regkey = CommonRegKey.OpenSubKey(RegkeyGeneral, false);
				if (regkey != null) {
					objPassword = regkey.GetValue("Password");
					if (objPassword != null) {
						// The stored value is binary; a value of any other registry type makes
						// this cast throw.
						byte[] barray = (byte[])objPassword;
						string valueString = null;
						GetDecryptPassword(barray, out valueString);
						strPassword = valueString;
						WriteLogMessage("DEBUG_INFO");
					} else {
						// An absent value becomes an empty string, which the IsNullOrEmpty check
						// further down treats like no password.
						strPassword = "";
						WriteLogMessage("DEBUG_INFO");
					}
					regkey.Close();
				} else {
					WriteLogMessageNoRegKey(RegkeyGeneral);
				}

				//Download > Auto/Wav
				regkey = CommonRegKey.OpenSubKey(RegkeyDownload, false);
				if (regkey != null) {
					//DownloadSettings > Auto
					objAuto = regkey.GetValue("Auto");
					if (objAuto != null) {
						tmpAd = (int)objAuto;
						WriteLogMessage("DEBUG_INFO");
					}

					//DownloadSettings > Wav
					objWave = regkey.GetValue("Wav");
					if (objWave != null) {
						tmpFC = (int)objWave;
						WriteLogMessage("DEBUG_INFO");
					}
					regkey.Close();
				} else {
					WriteLogMessageNoRegKey(RegkeyDownload);
				}

				// バックアップ
				regkey = CommonRegKey2.OpenSubKey(RegKeyBackupSetting, false);
				if (regkey != null) {
					objAuto = regkey.GetValue("BackupEnable");
					if (objAuto != null) {
						tmpBk = (int)objAuto;
						WriteLogMessage("DEBUG_INFO");
					}
					regkey.Close();
				} else {
					WriteLogMessageNoRegKey(RegKeyBackupSetting);
				}
			}


			//取得した情報をフォルダ情報リストへ登録
			foreach (FolderList folderWork in folderDesignFolderList.folderList) {
				//現在ユーザ
				if (isConvertCurrentUser) {
					//オートダウンロード・フォーマット変換
					FolderType FolderTypeTemp = (FolderType)(int)folderWork.folderType;
					// The download tray and folders A to G get the three current-user values. The
					// document-type entry gets its merged extension string. Every other entry gets
					// -1 for auto download and format conversion, and its backup field is left
					// untouched.
					switch (FolderTypeTemp){
					case FolderType.DownTray:
					case FolderType.FolderA:
					case FolderType.FolderB:
					case FolderType.FolderC:
					case FolderType.FolderD:
					case FolderType.FolderE:
					case FolderType.FolderF:
					case FolderType.FolderG:
						folderWork.autoDownload = tmpAd;
						folderWork.formatConversionEnabled = tmpFC;
						folderWork.backup = tmpBk;

						WriteLogMessage("DEBUG_INFO");
						break;
					case FolderType.DocumentType:
						//サポートドキュメントタイプ
						System.Collections.ArrayList arrExtList = null;
						// Extensions found in the registry are merged into the type string already
						// held in the option manager cache. For example, cached "DSS" plus a
						// registry entry "wav" gives "DSS;WAV".
						GetR4SupportDocumentType(out arrExtList);	//「文書」->「受信時に強制ダウンロード」のタイプを取得
						string RstrSupprotDocType = GetSupportDocument();	//「環境設定」->「ドキュメント」->「対応ドキュメントタイプ」に登録された拡張子を取得
						//タイプの登録まで
						folderWork.supportDocumentType = SetSupportDocument(RstrSupprotDocType, arrExtList);

						WriteLogMessage("DEBUG_INFO");
						break;
					default:
						folderWork.autoDownload = -1;
						folderWork.formatConversionEnabled = -1;

						WriteLogMessage("DEBUG_INFO");
						break;
					}
				}//~現在ユーザ

				//全ユーザ
				if (isConvertAllUsers) {
					//フォルダパス・名称取得
					FolderList tempFolderInfo = null;
					// Both variables refer to the same list entry, which GetFolderAttribute fills
					// by reference.
					tempFolderInfo = folderWork;
					GetFolderAttribute(ref tempFolderInfo);

					folderWork.attributesEnabled = tempFolderInfo.attributesEnabled;
					folderWork.attributesName = tempFolderInfo.attributesName;
					folderWork.attributesPath = tempFolderInfo.attributesPath;

					// Encryption, password and ownership are looked up only for entries that ended
					// up with a path.
					if (!String.IsNullOrEmpty(folderWork.attributesPath)) {
						//暗号化取得
						folderWork.attributesEncryption = GetFolderListEncriptyon(folderWork.attributesPath);
						//パスワード（General で取れたAdminパスワードをセット）
						if (!String.IsNullOrEmpty(strPassword)) {
							folderWork.attributesPassword = strPassword;
							WriteLogMessage("DEBUG_INFO");
						}
						//共有か取得
						folderWork.attributesOwnership = GetFolderListOwnership(folderWork.attributesPath);

						WriteLogMessage("DEBUG_INFO");
					}
				}//~全ユーザ
			}

			WriteLogMessageEnd();

			return 0;
		}

		/// <summary>
		/// 「動作設定」->「作業情報」（2/4）
		/// </summary>
		/// <returns>0：成功,0以外：失敗</returns>
		protected int GetWorkflowAuthor() {
			WriteLogMessageStart("R4OptionConvert", "GetWorkflowAuthor");

			// The section object is created before the key check, so a missing key still leaves an
			// empty author list and returns -1.
			workflowAuthor = new WorkflowAuthorInfo();

			RegistryKey OrganizationRegKey = null;
			OrganizationRegKey = CommonRegKey.OpenSubKey(RegkeyJobDataSetting, false);
			if (OrganizationRegKey == null) {
				WriteLogMessageNoRegKey(RegkeyJobDataSetting);
				WriteLogMessageEnd();
				return (-1);
			}

			Object objValue = null;

			//オーサ
			for (int i = 1; 10 >= i; i++) {
				WriteLogMessage("DEBUG_INFO");

				string keyName = String.Format("JobDataAuthor{0}", i);
				objValue = OrganizationRegKey.GetValue(keyName);
				if (objValue != null) {
					workflowAuthor.authorID.Add((string)objValue);
					WriteLogMessage("DEBUG_INFO");
				} else {
					WriteLogMessage("DEBUG_INFO");
				}
			}

			WriteLogMessageEnd();
			return (0);
		}

		/// <summary>
		/// 「動作設定」->「作業情報」（3/4）
		/// </summary>
		/// <returns>0：成功,0以外：失敗</returns>
		protected int GetWorkflowWroktype() {
			WriteLogMessageStart("R4OptionConvert", "GetWorkflowWroktype");

			workflowWorkType = new WorkflowWorkTypeInfo();

			RegistryKey OrganizationRegKey = null;
			OrganizationRegKey = CommonRegKey.OpenSubKey(RegkeyJobDataSetting, false);
			if (OrganizationRegKey == null) {
				WriteLogMessageNoRegKey(RegkeyJobDataSetting);
				WriteLogMessageEnd();
				return (-1);
			}

			Object objValue = null;

			//タイプ
			for (int i = 1; 10 >= i; i++) {
				string keyName = String.Format("JobDataWork{0}", i);
				objValue = OrganizationRegKey.GetValue(keyName);
				if (objValue != null) {
					workflowWorkType.workTypeID.Add((string)objValue);
					WriteLogMessage("DEBUG_INFO");
				} else {
					WriteLogMessage("DEBUG_INFO");
				}
			}

			WriteLogMessageEnd();
			return (0);
		}

		/// <summary>
		/// 「動作設定」→「直接録音」
		/// </summary>
		/// <returns>0:成功 !0:失敗</returns>
		protected int GetWorkflowDirectRecording() {
			WriteLogMessageStart("R4OptionConvert", "GetWorkflowDirectRecording");

			workflowDirectRecording = new WorkflowDirectRecordingInfo();

			RegistryKey regkey = null;
			//Remote/Directrec
			regkey = CommonRegKey.OpenSubKey(RegkeyRemoteDirectrec, false);
			if (regkey == null) {
				WriteLogMessageNoRegKey(RegkeyRemoteDirectrec);
				WriteLogMessageEnd();
				return -1;
			}
			Object objValue = null;
			// Absent values default to 0; present values must be DWORDs for the int cast to
			// succeed.
			objValue = regkey.GetValue("AutoStartRemoteWindow", 0);
			workflowDirectRecording.startOptionWithoutMainWindow = (int)objValue;
			objValue = regkey.GetValue("RemoteDirectrecReview", 0);
			workflowDirectRecording.buttonFunctionChangeREVtoREW = (int)objValue;

			WriteLogMessageEnd();
			return 0;
		}


		/// <summary>
		/// 動作設定->受信
		/// </summary>
		/// <returns>0：成功,0以外：失敗</returns>
		protected int GetWorkflowReceive() {
			WriteLogMessageStart("R4OptionConvert", "GetWorkflowReceive");

			workflowReceive = new WorkflowReceiveInfo();

			RegistryKey regkey = null;

			//受信
			regkey = CommonRegKey.OpenSubKey(RegkeyDocuments, false);
			if (regkey == null) {
				WriteLogMessageNoRegKey(RegkeyDocuments);
				WriteLogMessageEnd();
				return (-1);
			}

			//受信機能
			Object objValue = null;
			// These four switches are combined below rather than stored directly.
			objValue = regkey.GetValue("FunctionEnable", 0);
			int nEnable = (int)objValue;

			//E-mail格納
			objValue = regkey.GetValue("E-mailEnable", 0);
			int nMail = (int)objValue;

			//FTP格納
			objValue = regkey.GetValue("FTPEnable", 0);
			int nFTP = (int)objValue;

			//DICT,PDS,Audio含む
			objValue = regkey.GetValue("NotDSSEnable", 0);
			int nNotDSS = (int)objValue;

			objValue = regkey.GetValue("ChangeEnable", 1);
			workflowReceive.changeColor = (int)objValue;

			// This value is kept as a string, with "72" as its default. Text that does not parse
			// as an integer also falls back to 72.
			objValue = regkey.GetValue("Change Color Day", "72");
			int iTempChColHours = -1;
			bool bRet = int.TryParse((string)objValue, out iTempChColHours);
			if (bRet) {
				workflowReceive.changeColorHours = iTempChColHours;
				WriteLogMessage("DEBUG_INFO");
			} else {
				workflowReceive.changeColorHours = 72;
				WriteLogMessage("DEBUG_INFO");
			}

			//MailでDSS格納する
			if (nEnable == 1 && nMail == 1) {
				workflowReceive.documentEmail = 1;
				WriteLogMessage("DEBUG_INFO");
			} else {
				workflowReceive.documentEmail = 0;
				WriteLogMessage("DEBUG_INFO");
			}

			//FTPでDSS格納する
			if (nEnable == 1 && nFTP == 1) {
				workflowReceive.documentFTP = 1;
				WriteLogMessage("DEBUG_INFO");
			} else {
				workflowReceive.documentFTP = 0;
				WriteLogMessage("DEBUG_INFO");
			}

			//拡張子リスト
			RegistryKey wkregkey = null;
			wkregkey = regkey.OpenSubKey("Type");
			if (wkregkey != null) {
				WriteLogMessage("DEBUG_INFO");

				//extention情報取得
				objValue = wkregkey.GetValue("EntryCount", 0);
				int iExtention = (int)objValue;
				WriteLogMessage("DEBUG_INFO");

				//各拡張子
				workflowReceive.documentExtList = new System.Collections.ArrayList();
				for (int i = 1; i <= iExtention; i++) {
					string Rstrextention = String.Format("Ext{0:000}", i);
					objValue = wkregkey.GetValue(Rstrextention);
					WriteLogMessage("DEBUG_INFO");

					//拡張子を編集する（DSSPlayer_V147→の「.」以降の文字列「147」を取得する）
					string strAddExt = null;
					string strTargetExt = (string)objValue;
					// Keeps the text after the last dot: "sound.wav" becomes "wav". A dot at index
					// 0 or no dot at all keeps the whole string, so ".wav" stays ".wav".
					int iIndex = strTargetExt.LastIndexOf(".");
					if (0 < iIndex) {
						strAddExt = strTargetExt.Remove(0, iIndex + 1);
						WriteLogMessage("DEBUG_INFO");
					} else {
						strAddExt = strTargetExt;
						WriteLogMessage("DEBUG_INFO");
					}

					ExtentionList tempExtentionList = new ExtentionList();
					tempExtentionList.extention = strAddExt;

					//DSS以外も格納
					if (nEnable == 1 && nNotDSS == 1) {
						tempExtentionList.enable = 1;
						WriteLogMessage("DEBUG_INFO");
					} else {
						tempExtentionList.enable = 0;
						WriteLogMessage("DEBUG_INFO");
					}

					workflowReceive.documentExtList.Add(tempExtentionList);
					WriteLogMessage("DEBUG_INFO");
				}
			} else {
				WriteLogMessageNoRegKey("Type");
			}

			WriteLogMessageEnd();
			return (0);
		}

		/// <summary>
		/// プロダクトが対応している拡張子を登録
		/// </summary>
		/// <returns></returns>
		private int GetR4SupportDocumentType(out System.Collections.ArrayList arrExtList) {
			WriteLogMessageStart("R4OptionConvert", "GetR4SupportDocumentType");
			// The list stays null when the Documents key or its Type subkey is missing;
			// SetSupportDocument treats null as having nothing to add.
			arrExtList = null;

			RegistryKey regkey = null;

			//受信
			regkey = CommonRegKey.OpenSubKey(RegkeyDocuments, false);
			if (regkey == null) {
				WriteLogMessageNoRegKey(RegkeyDocuments);
				WriteLogMessageEnd();
				return (-1);
			}

			//拡張子リスト
			RegistryKey wkregkey = null;
			Object objValue = null;
			wkregkey = regkey.OpenSubKey("Type");
			if (wkregkey != null) {
				//extention情報取得
				objValue = wkregkey.GetValue("EntryCount", 0);
				int iExtention = (int)objValue;
				arrExtList = new System.Collections.ArrayList();

				//各拡張子(「EntryCount」 で取得した件数分繰り返す)
				for (int i = 1; i <= iExtention; i++) {
					string Rstrextention = String.Format("Ext{0:000}", i);
					WriteLogMessage("拡張子情報を取得");
					// An absent ExtNNN value defaults to an empty string, which is added to the
					// list as-is.
					objValue = wkregkey.GetValue(Rstrextention, "");

					//拡張子を編集する（DSSPlayer_V147→の「.」以降の文字列「147」を取得する）
					string strAddExt = null;
					string strTargetExt = (string)objValue;
					int iIndex = strTargetExt.LastIndexOf(".");
					if(0 < iIndex){
						strAddExt = strTargetExt.Remove(0, iIndex+1);
						WriteLogMessage("拡張子を編集して使用する");
					}else{
						strAddExt = strTargetExt;
						WriteLogMessage("取得した値を拡張子として使用する");
					}

					arrExtList.Add(strAddExt);
					WriteLogMessage("拡張子を登録");
				}
			} else {
				WriteLogMessageNoRegKey("Type");
			}

			WriteLogMessageEnd();
			return (0);
		}

		/// <summary>
		/// V4備考→→「送受信」->「動作設定」
		/// </summary>
		/// <returns>0：成功,0以外：失敗</returns>
		protected int GetSendReceive() {
			WriteLogMessageStart("R4OptionConvert", "GetSendReceive");

			mailFtpSendReceive = new MailFtpSendReceive();

			RegistryKey regkey = null;

			//全般
			regkey = CommonRegKey.OpenSubKey(RegkeyGeneral, false);
			if (regkey == null) {
				WriteLogMessageNoRegKey(RegkeyGeneral);
				WriteLogMessageEnd();
				return (-1);
			}

			//送信
			//自動送受信有効
			Object objValue = null;
			objValue = regkey.GetValue("AutoSendReceive", 0);
			mailFtpSendReceive.automaticallySend = (int)objValue;

			//sendFunction対応
			if (mailFtpSendReceive.automaticallySend == 1) {
				mailFtpSendReceive.sendFunction = 2;
				WriteLogMessage("sendFunction = 2");
			} else {
				mailFtpSendReceive.sendFunction = 1;
				WriteLogMessage("sendFunction = 1");
			}

			//自動送受信時間
			objValue = regkey.GetValue("SendReceiveTime", 0);
			mailFtpSendReceive.sendInterval = (int)objValue;

			//本体再起動をまたぐ場合のための設定
			//自動送受信有効
			objValue = regkey.GetValue("AutoSendReceive", 0);
			mailFtpSendReceive.automaticallyReceive = (int)objValue;

			//自動送受信時間
			objValue = regkey.GetValue("SendReceiveTime", 1);
			mailFtpSendReceive.receiveInterval = (int)objValue;

			WriteLogMessageEnd();
			return (0);
		}

		/// <summary>
		/// 「環境設定」->「ドキュメント」->「対応ドキュメントタイプ」
		/// （「ドキュメント」フォルダに登録する対応ドキュメントの種類設定値に登録された拡張子を取得）
		/// </summary>
		/// <returns></returns>
		protected string GetSupportDocument() {
			WriteLogMessageStart("R4OptionConvert", "GetSupportDocument");

			string retStr = null;
			System.Collections.ArrayList resultFolderList = null;
			((IOptionManager)cacheOptionManagerData).GetCfgFdFolderList(out resultFolderList);
			foreach (CfgFdFolder cfgFdFolderTemp in resultFolderList) {
				WriteLogMessage("フォルダ検索");

				if (cfgFdFolderTemp.uiType == (uint)OptionManagement.FolderType.DocumentType) {
					retStr = cfgFdFolderTemp.strSupprotDocumentType;
					WriteLogMessage("DocumentTypeを発見");
					WriteLogMessage("DocumentTypeの拡張子情報を取得");
				}
			}

			WriteLogMessageEnd();
			return retStr;
		}

		/// <summary>
		///引数ポイントに指定された文字列に拡張子リストを追加していく
		/// </summary>
		/// <param name="value"></param>
		/// <param name="arrExtList"></param>
		/// <returns></returns>
		protected string SetSupportDocument(string value, System.Collections.ArrayList arrExtList) {
			WriteLogMessageStart("R4OptionConvert", "SetSupportDocument");

			string retStr = value;
			// The existing string is split on ';' only to test membership, and new entries are
			// appended to the unsplit original.
			string[] arrSupportDocumentType = value.Split(';');
			int iSup = arrSupportDocumentType.Length;
			// A null list returns the input unchanged.
			if (arrExtList == null) {
				WriteLogMessage("登録するものが一件も存在しない。");
				WriteLogMessageEnd();
				return retStr;
			}
			//拡張子を大文字にしていく
			foreach (string extention in arrExtList) {
				//大文字へ変換
				bool bFlag = false;
				string upperStr = extention.ToUpper();
				WriteLogMessage("DEBUG_INFO");

				//登録済みの値と比較する
				for (int i = 0; iSup > i; i++) {
					// Matching ignores case and checks only the original entries, not extensions
					// appended in this loop. So a list holding "mp3" and "MP3" appends MP3 twice.
					int iRet = string.Compare(arrSupportDocumentType[i], extention, true);
					if (0 == iRet) {//一致する
						bFlag = true;
						WriteLogMessage("拡張子が一致");
						break;
					}
				}

				//文字列の形式：extention.exe;wav;
				if (!bFlag) {
					// Unmatched extensions are appended in upper case after a ';'. For example,
					// "DSS;WAV" with ["wav","mp3"] becomes "DSS;WAV;MP3".
					retStr = string.Format("{0};{1}", retStr, upperStr);
					WriteLogMessage("拡張子を追加");
				}
			}
			WriteLogMessageEnd();
			return retStr;
		}
	}
}
