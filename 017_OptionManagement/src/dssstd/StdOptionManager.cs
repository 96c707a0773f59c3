/*
 * Adapts the base option manager's configuration getters to a fixed standard edition. Most Get
 * calls first run the base implementation. Only when the base reports retSuccess is the returned
 * object rebuilt as a Std subclass from the same XmlDocument, so reads go through overrides that
 * return constant values, such as empty group and user permission strings, and ignore writes. Any
 * other return code sets the out parameter to null and is passed back unchanged. The email and FTP
 * profile members never call the base and behave as an always-empty store. No state is kept
 * between calls, and each call builds new wrapper objects.
 */
using System.Collections;
using DSSLogger;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdOptionManagerクラスの定義
	/// </summary>
	public class StdOptionManager : OptionManagement.dss.IOptionManager
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StdOptionManager()
		{
		}

		#region OptionMgn関連
		/// <summary>
		/// OptionMgn - Logging 構成管理取得
		/// </summary>
		/// <param name="clsObj">OptionMgnのLogging 構成管理情報</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgMnLogging(out OptionManagement.dss.CfgMnLogging clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgMnLogging(out clsObj);
			// The wrapper is built only on retSuccess. Any other code takes the else branch, so
			// clsObj.XML is never read after a failed base call.
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// StdCfgMnLogging gets the document the base object holds. Its user-operation and
				// encryption log permission strings then read as "" and drop assigned values.
				// Members it does not override keep the inherited behaviour over that XML.
				clsObj = new StdCfgMnLogging(clsObj.XML);
			}
			else
			{
				// Callers must check the return code or test for null before use, because this
				// discards whatever the base call assigned.
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// OptionMgn - SoftwareUpdate 構成管理取得
		/// </summary>
		/// <param name="clsObj">OptionMgnのSoftwareUpdate 構成管理情報</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgMnSoftwareUpdate(out OptionManagement.dss.CfgMnSoftwareUpdate clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgMnSoftwareUpdate(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// StdCfgMnSoftwareUpdate overrides only strGroup and strUser, which return "" and
				// ignore sets. Everything else comes from the inherited class over the same XML.
				clsObj = new StdCfgMnSoftwareUpdate(clsObj.XML);
			}
			else
			{
				// As in the other getters, a failed base call leaves the caller with null and the
				// base's error code.
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// OptionMgn - FirmwareUpdate 構成管理取得
		/// </summary>
		/// <param name="clsObj">OptionMgnのFirmwareUpdate 構成管理情報</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgMnFirmwareUpdate(out OptionManagement.dss.CfgMnFirmwareUpdate clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgMnFirmwareUpdate(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// The firmware-update wrapper has the same shape as the software-update one:
				// strGroup and strUser are fixed at "" and setting them has no effect.
				clsObj = new StdCfgMnFirmwareUpdate(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// OptionMgn - DeviceDetector 構成管理取得
		/// </summary>
		/// <param name="clsObj">OptionMgnのDeviceDetector 構成管理情報</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgMnDeviceDetector(out OptionManagement.dss.CfgMnDeviceDetector clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgMnDeviceDetector(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// StdCfgMnDeviceDetector pins only the auto start/stop group and user permission
				// strings to "".
				clsObj = new StdCfgMnDeviceDetector(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// OptionMgn - Permission 構成管理取得
		/// </summary>
		/// <param name="clsObj">OptionMgnのPermission 構成管理情報</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgMnPermission(out OptionManagement.dss.CfgMnPermission clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgMnPermission(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// StdCfgMnPermission returns "" for both strPermissionGroup and strPermissionUser,
				// whatever the XML contains.
				clsObj = new StdCfgMnPermission(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}
		#endregion // OptionMgn関連

		#region フォルダ管理関連
		/// <summary>
		/// フォルダ管理 - フォルダタイプリスト
		/// </summary>
		/// <param name="clsArray">フォルダリスト</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgFdFolderList(out System.Collections.ArrayList clsArray)
		{
			// funcRet is held and returned after the loop. The list the base produced is rewritten
			// element by element below.
			OptionManagement.dss.Return funcRet = base.GetCfgFdFolderList(out clsArray);

			// Each index from 0 to Count-1 is written back into its own slot. For example, a list
			// of 3 folders stays 3 entries in the same order, each now a StdCfgFdFolder. An empty
			// list skips the loop.
			for ( int iCnt = 0; iCnt < clsArray.Count; iCnt ++ )
			{
				// Every element must be a CfgFdFolder, because the cast is needed to reach its
				// XML. An element of another type makes the cast throw InvalidCastException.
				OptionManagement.dss.CfgFdFolder clsFolder = (OptionManagement.dss.CfgFdFolder)clsArray[iCnt];
				// The replacement reads auto-download, conversion, backup, cleaning, purge,
				// encryption and notification settings as constants. For example,
				// uiCleaningPeriod, uiCleaningUnit, uiPurgePeriod and uiPurgeUnit read 1, and most
				// other uint settings read 0. Each read of the mail and FTP properties returns a
				// new Std object.
				clsArray[iCnt] = new StdCfgFdFolder(clsFolder.XML);
			}
			// The base result is returned as it was; the wrapping loop cannot change it.
			return funcRet;
		}
		/// <summary>
		/// フォルダ管理 - フォルダタイプ毎の詳細情報取得
		/// </summary>
		/// <param name="uiFolderType">取得対象フォルダタイプ</param>
		/// <param name="clsObj">FolderMgnのフォルダ管理設定(フォルダタイプ毎の情報)</param>
		/// <returns>処理結果(戻り値参照)</returns>
		/// <returns>0:成功</returns>
		public override OptionManagement.dss.Return GetCfgFdFolder(uint uiFolderType,out OptionManagement.dss.CfgFdFolder clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgFdFolder(uiFolderType, out clsObj);
			// uiFolderType is used only by the base lookup. The wrapper does not depend on it, so
			// every folder type gets the same constant overrides.
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// This is the same StdCfgFdFolder wrapping used by GetCfgFdFolderList, so single
				// and list lookups report identical fixed values.
				clsObj = new StdCfgFdFolder(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}


		/// <summary>
		/// フォルダ管理 - デザイン設定取得処理
		/// </summary>
		/// <param name="clsObj">フォルダ管理 - デザイン設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		/// <returns>0:成功</returns>
		public override OptionManagement.dss.Return GetCfgFdFolderDesign(out OptionManagement.dss.CfgFdFolderDesign clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgFdFolderDesign(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// StdCfgFdFolderDesign fixes the new, add and delete folder permission strings,
				// group and user, at "".
				clsObj = new StdCfgFdFolderDesign(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}
		#endregion // フォルダ管理関連

		#region ワークフロー管理関連
		/// <summary>
		/// ワークフロー管理 - 全般設定取得処理
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - 全般設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		/// <returns>0:成功</returns>
		public override OptionManagement.dss.Return GetCfgWfGeneral(out OptionManagement.dss.CfgWfGeneral clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfGeneral(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// In StdCfgWfGeneral, uiResolveFilename always reads 1, and the delete-option,
				// time-sync, filename and refresh-interval permission strings read "".
				clsObj = new StdCfgWfGeneral(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// ワークフロー管理 - ダウンロード設定取得処理
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - ダウンロード設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		/// <returns>0:成功</returns>
		public override OptionManagement.dss.Return GetCfgWfDownload(out OptionManagement.dss.CfgWfDownload clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfDownload(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// StdCfgWfDownload reads every overridden uint option as 0 and every overridden
				// group or user string as "". This covers auto-download, download method, job
				// data, rename and delete.
				clsObj = new StdCfgWfDownload(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// ワークフロー管理 - インポート設定取得処理
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - インポート設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		/// <returns>0:成功</returns>
		public override OptionManagement.dss.Return GetCfgWfImport(out OptionManagement.dss.CfgWfImport clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfImport(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// In StdCfgWfImport, arrRenameFormat is filled lazily on first read with 19
				// CfgWfRenameFormat entries, where uiOrder and uiType both equal i+1. So the first
				// entry is 1/1 and the last is 19/19. The list is cached per instance, and a new
				// instance is built on every call here.
				clsObj = new StdCfgWfImport(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// ワークフロー管理 - 振り分け設定取得処理
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - 振り分け設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		/// <returns>0:成功</returns>
		public override OptionManagement.dss.Return GetCfgWfRouting(out OptionManagement.dss.CfgWfRouting clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfRouting(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// Routing is wrapped from the XML alone, with no module type, unlike the receive
				// and auto-collection getters below.
				clsObj = new StdCfgWfRouting(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// ワークフロー管理 - 作成者設定取得
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - 作成者設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		public override OptionManagement.dss.Return GetCfgWfAuthor(out OptionManagement.dss.CfgWfAuthor clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfAuthor(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// StdCfgWfAuthor returns a new empty ArrayList on every read of arrAuthorIDList
				// and drops assignments. Changes made to the returned list do not carry over to
				// the next read.
				clsObj = new StdCfgWfAuthor(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// ワークフロー管理 - ワークタイプ設定取得
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - ワークタイプ設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		public override OptionManagement.dss.Return GetCfgWfWorktype(out OptionManagement.dss.CfgWfWorktype clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfWorktype(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// StdCfgWfWorktype handles arrWorktypeIDList the same way: a new empty list on
				// each get, and its setter ignores the value.
				clsObj = new StdCfgWfWorktype(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// ワークフロー管理 - ダイレクトレコーディング取得
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - ダイレクトレコーディング</param>
		/// <returns>処理結果(戻り値参照)</returns>
		public override OptionManagement.dss.Return GetCfgWfDirectRecording(out OptionManagement.dss.CfgWfDirectRecording clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfDirectRecording(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// StdCfgWfDirectRecording reads its prompt, voice-comment and VCVA uint options as
				// 0, for example uiVCVALevel, and its group and user strings as "".
				clsObj = new StdCfgWfDirectRecording(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// ワークフロー管理 - 音声認識取得
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - 音声認識</param>
		/// <returns>処理結果(戻り値参照)</returns>
		public override OptionManagement.dss.Return GetCfgWfVoiceRecognition(out OptionManagement.dss.CfgWfVoiceRecognition clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfVoiceRecognition(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// StdCfgWfVoiceRecognition fixes only the range and other-settings permission
				// strings at "".
				clsObj = new StdCfgWfVoiceRecognition(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// ワークフロー管理 - 受信
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - 受信</param>
		/// <returns>処理結果(戻り値参照)</returns>
		public override OptionManagement.dss.Return GetCfgWfReceive(out OptionManagement.dss.CfgWfReceive clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfReceive(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// The numeric uiModelType member is cast straight to ModuleType and passed along
				// with the XML, so the wrapper's module type comes from this manager's state
				// rather than from an argument.
				clsObj = new StdCfgWfReceive(clsObj.XML, (OptionManagement.dss.ModuleType)uiModelType);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}
		/// <summary>
		/// ワークフロー管理 - 自動処理設定取得
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - 自動処理設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		public override OptionManagement.dss.Return GetCfgWfAutoCollection(out OptionManagement.dss.CfgWfAutoCollection clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfAutoCollection(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// This parameterless overload also takes its module type from uiModelType, cast
				// without any range check.
				clsObj = new StdCfgWfAutoCollection(clsObj.XML, (OptionManagement.dss.ModuleType)uiModelType);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// ワークフロー管理 - 自動処理取得
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - 自動処理設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		public override OptionManagement.dss.Return GetCfgWfAutoCollection(out OptionManagement.dss.CfgWfAutoCollection clsObj, uint _uiModeType)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfAutoCollection(out clsObj, _uiModeType);
			// The caller's _uiModeType is passed to the base first. It is used again below only to
			// choose the wrapper's module type.
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// Only two outcomes are possible: a value equal to the numeric value of
				// ModuleType.enDpm gives enDpm, and any other number gives enDss. So an
				// out-of-range value falls back to enDss instead of being cast as-is.
				OptionManagement.dss.ModuleType enModuleType =
					(OptionManagement.dss.ModuleType)(((uint)OptionManagement.dss.ModuleType.enDpm== _uiModeType)
					? OptionManagement.dss.ModuleType.enDpm 
					: OptionManagement.dss.ModuleType.enDss);

				// The wrapper gets the normalized enum, not the raw _uiModeType.
				clsObj = new StdCfgWfAutoCollection(clsObj.XML, enModuleType);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}


		/// <summary>
		/// ワークフロー管理 - ロギング設定取得
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - ロギング設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		public override OptionManagement.dss.Return GetCfgWfLogging(out OptionManagement.dss.CfgWfLogging clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfLogging(out clsObj);
			if (funcRet == OptionManagement.dss.Return.retSuccess)
			{
				// The logging wrapper is built from the XML alone; a failed base call yields null
				// below.
				clsObj = new StdCfgWfLogging(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}

			// 終了
			return funcRet;
		}

		/// <summary>
		/// ワークフロー管理 - 振り分け設定設定処理
		/// </summary>
		/// <param name="clsObj">ワークフロー管理 - 振り分け設定</param>
		/// <returns>処理結果(戻り値参照)</returns>
		/// <returns>0:成功</returns>
		public override OptionManagement.dss.Return SetCfgWfRouting(OptionManagement.dss.CfgWfRouting clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.SetCfgWfRouting(clsObj);

			// 終了
			return funcRet;
		}

        /// <summary>
        /// ワークフロー管理 - 通知設定取得
        /// </summary>
        /// <param name="clsObj">ワークフロー管理 - 通知設定</param>
        /// <returns>処理結果(戻り値参照)</returns>
        /// <returns>0:成功</returns>
        public override OptionManagement.dss.Return GetCfgWfNotification(out OptionManagement.dss.CfgWfNotification clsObj)
        {
            // 継承元の処理を実行
            OptionManagement.dss.Return funcRet = base.GetCfgWfNotification(out clsObj);
            if (funcRet == OptionManagement.dss.Return.retSuccess)
            {
                // The notification settings follow the same pattern: they are wrapped only on
                // retSuccess.
                clsObj = new StdCfgWfNotification(clsObj.XML);
            }
            else
            {
                clsObj = null;
            }

            // 終了
            return funcRet;
        }
		#endregion // ワークフロー管理関連

		#region 自動振り分け関連
		/// <summary>
		/// 自動振り分け - 振り分け設定取得
		/// </summary>
		/// <param name="clsObj">振り分け設定</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgWfAuthorRule(out OptionManagement.dss.CfgWfAuthorRule clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfAuthorRule(out clsObj);
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// Author-rule settings are rebuilt from the base object's XML when the lookup
				// succeeds.
				clsObj = new StdCfgWfAuthorRule(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}
			// Whether the call succeeded or failed, the base's code is returned unchanged.
			return funcRet;
		}
		#endregion // 自動振り分け関連


		#region Utility 構成管理関連
		/// <summary>
		/// Utility 構成管理取得
		/// </summary>
		/// <param name="clsObj">Utility 構成管理情報</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgWfTransctiption(out OptionManagement.dss.CfgWfTransctiption clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgWfTransctiption(out clsObj);
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// The transcription settings object is rebuilt from the same XmlDocument the base
				// returned.
				clsObj = new StdCfgWfTransctiption(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}
			return funcRet;
		}

		/// <summary>
		/// Utility 構成管理取得
		/// </summary>
		/// <param name="clsObj">Utility 構成管理情報</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgUsGeneral(out OptionManagement.dss.CfgUsGeneral clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgUsGeneral(out clsObj);
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// The utility general settings follow the same check-then-wrap pattern.
				clsObj = new StdCfgUsGeneral(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}
			return funcRet;
		}

		/// <summary>
		/// Utility 構成管理取得
		/// </summary>
		/// <param name="clsObj">Utility 構成管理情報</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgUsKeyboard(out OptionManagement.dss.CfgUsKeyboard clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgUsKeyboard(out clsObj);
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// Keyboard settings are wrapped only after a successful base read.
				clsObj = new StdCfgUsKeyboard(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}
			return funcRet;
		}

		/// <summary>
		/// Utility 構成管理取得
		/// </summary>
		/// <param name="clsObj">Utility 構成管理情報</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgUsPlaybackControl(out OptionManagement.dss.CfgUsPlaybackControl clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgUsPlaybackControl(out clsObj);
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// Playback-control settings are rebuilt from the base XML when the base call
				// succeeds.
				clsObj = new StdCfgUsPlaybackControl(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}
			return funcRet;
		}

		/// <summary>
		/// Utility 構成管理取得
		/// </summary>
		/// <param name="clsObj">Utility 構成管理情報</param>
		/// <returns>処理結果</returns>
		public override OptionManagement.dss.Return GetCfgUsTranscribeBar(out OptionManagement.dss.CfgUsTranscribeBar clsObj)
		{
			// 継承元の処理を実行
			OptionManagement.dss.Return funcRet = base.GetCfgUsTranscribeBar(out clsObj);
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// Transcribe-bar settings are wrapped on success and null on any other code.
				clsObj = new StdCfgUsTranscribeBar(clsObj.XML);
			}
			else
			{
				clsObj = null;
			}
			return funcRet;
		}
		#endregion

		
		#region 配信機能関連
		/// <summary>
		/// Email共通設定の取得
		/// EmailオプションプロパティページのGetObject処理
		/// </summary>
		public override OptionManagement.dss.Return GetCfgMfEmail( out OptionManagement.dss.CfgMfEmail clsObj  )
		{
			OptionManagement.dss.Return funcRet = base.GetCfgMfEmail( out clsObj );
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// The common email settings are re-created from the base object's XML.
				clsObj = new StdCfgMfEmail( clsObj.XML );
			}
			else
			{
				clsObj = null;
			}

			return funcRet;
		}


		/// <summary>
		/// プロファイルidの指定によるEmail配信プロファイルの取得
		/// 配信機能 - プロファイル管理
		/// </summary>
		/// <param name='uiId' type='uint' />
		/// <param name='clsObj' type=' CfgMfEmailProfile ' />
		public override OptionManagement.dss.Return GetCfgMfEmailProfile( uint uiId, out OptionManagement.dss.CfgMfEmailProfile clsObj )
		{
			// uiId goes only to the base lookup. Because GetCfgMfEmailProfileList here always
			// reports no profiles, callers cannot get a valid id from this class.
			OptionManagement.dss.Return funcRet = base.GetCfgMfEmailProfile( uiId, out clsObj );
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// A found profile is rebuilt from its XML, so the caller holds the wrapper, not
				// the base instance.
				clsObj = new StdCfgMfEmailProfile( clsObj.XML );
			}
			else
			{
				clsObj = null;
			}

			return funcRet;
		}

		/// <summary>
		/// Emailプロファイルリスト取得
		/// 配信機能:プロファイル管理リスト取得(常に空のリスト)
		/// </summary>
		/// <param name="clsArray" type=' System.Collections.ArrayList ' />
		public override OptionManagement.dss.Return GetCfgMfEmailProfileList( out System.Collections.ArrayList clsArray )
		{
			// The base is never called. Each call returns a new empty list with retSuccess, so the
			// caller gets an empty, non-null result.
			clsArray = new System.Collections.ArrayList();
			return OptionManagement.dss.Return.retSuccess;
		}

		/// <summary>
		/// EmailのProfile数
		/// 配信機能 - 件数取得
		/// </summary>
		/// <returns type='int' />
		public override int GetCfgMfEmailProfileCount(  )
		{
			// The count is fixed at 0, which matches the empty list above.
			return 0;
		}

		/// <summary>
		/// EmailプロファイルListAdd
		/// 配信機能：プロファイル管理追加
		/// </summary>
		/// <param name='clsObj' type=' CfgMfEmailProfile ' />
		public override OptionManagement.dss.Return AddCfgMfEmailProfile( OptionManagement.dss.CfgMfEmailProfile clsObj )
		{
			// clsObj is not stored, so a later list or count call still reports no email profiles
			// even though this returns retSuccess.
			return OptionManagement.dss.Return.retSuccess;
		}
	
		/// <summary>
		/// FTP共通設定の取得
		/// FTPオプションプロパティページのGetObject処理
		/// </summary>
		public override OptionManagement.dss.Return GetCfgMfFTP( out OptionManagement.dss.CfgMfFTP clsObj)
		{
			OptionManagement.dss.Return funcRet = base.GetCfgMfFTP( out clsObj );
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// The common FTP settings are wrapped from the base XML on success.
				clsObj = new StdCfgMfFTP( clsObj.XML );
			}
			else
			{
				clsObj = null;
			}

			return funcRet;
		}

		/// <summary>
		/// プロファイルidの指定によるFTP配信プロファイルの取得
		/// 配信機能 - プロファイル管理
		/// </summary>
		/// <param name='uiId' type='uint' />
		/// <param name='clsObj' type=' CfgMfFTPProfile ' />
		public override OptionManagement.dss.Return GetCfgMfFTPProfile( uint uiId, out OptionManagement.dss.CfgMfFTPProfile clsObj )
		{
			// As with email profiles, uiId is used only by the base lookup.
			OptionManagement.dss.Return funcRet = base.GetCfgMfFTPProfile( uiId, out clsObj );
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				clsObj = new StdCfgMfFTPProfile( clsObj.XML );
			}
			else
			{
				clsObj = null;
			}

			return funcRet;
		}

		/// <summary>
		/// FTPプロファイルリスト取得
		/// 配信機能:プロファイル管理リスト取得(常に空のリスト)
		/// </summary>
		/// <param name="clsArray" type=' ArrayList ' />
		public override OptionManagement.dss.Return GetCfgMfFTPProfileList( out ArrayList clsArray )
		{
			// This always returns a new empty list with retSuccess and never calls the base.
			clsArray = new ArrayList(  );
			return OptionManagement.dss.Return.retSuccess;
		}

		/// <summary>
		/// FTPのProfile数を返す
		/// 配信機能 - 件数取得
		/// </summary>
		/// <returns type='int' />
		public override int GetCfgMfFTPProfileCount(  )
		{
			// The count is fixed at 0, matching the empty FTP profile list.
			return 0;
		}

		/// <summary>
		/// FTPプロファイルListAdd
		/// 配信機能：プロファイル管理追加
		/// </summary>
		/// <param name='clsObj' type=' CfgMfFTPProfile ' />
		public override OptionManagement.dss.Return AddCfgMfFTPProfile( OptionManagement.dss.CfgMfFTPProfile clsObj )
		{
			// The profile is dropped, and success is reported without changing the list or the
			// count.
			return OptionManagement.dss.Return.retSuccess;
		}

		/// <summary>
		/// SendReceive共通設定の取得
		/// SendReceiveオプションプロパティページのGetObject処理
		/// </summary>
		public override OptionManagement.dss.Return GetCfgMfSendReceive( out OptionManagement.dss.CfgMfSendReceive clsObj  )
		{
			OptionManagement.dss.Return funcRet = base.GetCfgMfSendReceive( out clsObj );
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// Send/receive settings are re-created from the same XmlDocument when the base
				// call succeeds.
				clsObj = new StdCfgMfSendReceive( clsObj.XML );
			}
			else
			{
				clsObj = null;
			}

			return funcRet;
		}


		/// <summary>
		/// Proxy共通設定の取得
		/// Proxyオプションプロパティページのプロパティ取得
		/// </summary>
		public override OptionManagement.dss.Return GetCfgMfProxy( out OptionManagement.dss.CfgMfProxy clsObj  )
		{
			OptionManagement.dss.Return funcRet = base.GetCfgMfProxy( out clsObj );
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// Proxy settings follow the same wrap-on-success, null-on-failure rule.
				clsObj = new StdCfgMfProxy( clsObj.XML );
			}
			else
			{
				clsObj = null;
			}

			return funcRet;
		}

		/// <summary>
		/// Pop3/IMAP/MAPI/Smtp共通設定の取得
		/// ポップSMTPアドレスオプションプロパティページのGetObject処理
		/// </summary>
		public override OptionManagement.dss.Return GetCfgMfPopSmtpAddress( out OptionManagement.dss.CfgMfPopSmtpAddress clsObj  )
		{
			OptionManagement.dss.Return funcRet = base.GetCfgMfPopSmtpAddress( out clsObj );
			if ( funcRet == OptionManagement.dss.Return.retSuccess )
			{
				// Mail server and address settings are wrapped from the base XML when the read
				// succeeds.
				clsObj = new StdCfgMfPopSmtpAddress( clsObj.XML );
			}
			else
			{
				clsObj = null;
			}

			return funcRet;
		}

        /// <summary>
        /// Utility GetCfgUdDictationModule 共有メソッド
        /// </summary>
        /// <param name='clsObj' type='OptionManagement.dss.CfgUdDictationModule' />
        public OptionManagement.dss.Return GetCfgUdDictationModule(out OptionManagement.dss.CfgUdDictationModule clsObj)
        {
            // These methods are not overrides, but they still delegate to the base and apply the
            // same wrapping rule.
            OptionManagement.dss.Return funcRet = base.GetCfgUdDictationModule(out clsObj);

            if (funcRet == OptionManagement.dss.Return.retSuccess)
            {
                // The dictation-module wrapper is built from the XML of the object the base
                // produced.
                clsObj = new StdCfgUdDictationModule(clsObj.XML);
            }
            else
            {
                clsObj = null;
            }

            return funcRet;
        }

        /// <summary>
        /// FootControl GetCfgUdDeviceFirmware 共有メソッド
        /// </summary>
        /// <param name='clsObj' type='CfgUdDeviceFirmware' />
        public OptionManagement.dss.Return GetCfgUdDeviceFirmware(out OptionManagement.dss.CfgUdDeviceFirmware clsObj)
        {
            OptionManagement.dss.Return funcRet = base.GetCfgUdDeviceFirmware(out clsObj);

            if (funcRet == OptionManagement.dss.Return.retSuccess)
            {
                // Device firmware settings are rebuilt from the base XML on retSuccess.
                clsObj = new StdCfgUdDeviceFirmware(clsObj.XML);
            }
            else
            {
                clsObj = null;
            }

            return funcRet;
        }

        /// <summary>
        /// Utility GetCfgUdTranscriptionModule 共有メソッド
        /// </summary>
        /// <param name='clsObj' type='OptionManagement.dss.CfgUdTranscriptionModule' />
        public OptionManagement.dss.Return GetCfgUdTranscriptionModule(out OptionManagement.dss.CfgUdTranscriptionModule clsObj)
        {
            OptionManagement.dss.Return funcRet = base.GetCfgUdTranscriptionModule(out clsObj);

            if (funcRet == OptionManagement.dss.Return.retSuccess)
            {
                // The transcription-module settings get the same treatment, and funcRet is
                // returned as the base produced it.
                clsObj = new StdCfgUdTranscriptionModule(clsObj.XML);
            }
            else
            {
                clsObj = null;
            }

            return funcRet;
        }
		#endregion // 配信機能関連
	}
}
