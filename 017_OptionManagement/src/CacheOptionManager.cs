/*
 * Extends the base option manager so that each successful change to folder options, E-mail
 * profiles, FTP profiles, send/receive settings and general settings is also recorded as an
 * OptionManagerEventArgs in an in-memory list. Set and Remove overrides first read the current
 * value through the matching getter, then call the base method, and append an event only when both
 * succeed; Add overrides record only the after object. Initialize and ClearEvent empty the list,
 * and arrEvent hands it to callers. Profile data is built on its first assignment and kept until
 * DelOdProfileData; default data is built on the first SetOdDefaultData call.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	/// キャッシュオプションマネージャー
	/// 厳密に言うと、端末内でのみファイルにアクセスするオプションマネージャ
	/// キャッシュオプションマネージャで取得したデータを、アプリケーションレベルで
	/// 判断したり、サーバへ送信したりする仕組みは、上位に次オプションマネージャを
	/// 利用することで実現する
	/// </summary>
	public class CacheOptionManager : IOptionManager
	{
		/// <summary>
		/// プロファイルＸＭＬ
		/// 親クラスのコンストラクタが探知確認付きのプロパティを
		/// 利用するため、親のコンストラクタの後DefaultXmlから生成する必要がある
		/// </summary>
		public override XmlDocument odProfile
		{
			// Returns null while no profile has been assigned or after DelOdProfileData, otherwise
			// the XML held by the profile data object.
			get
			{
				if (odProfileData == null)
				{
					return null;
				}
				else
				{
					return odProfileData.XML;
				}
			}
			set
			{
				// Only the first assignment takes effect; later values are ignored until
				// DelOdProfileData clears the field, so replacing a profile means deleting it
				// first.
				if(odProfileData==null) 
				{
					odProfileData =new OdProfileData(value);
				}
			}
		}

		/// <summary>
		/// プロファイルデータの破棄
		/// </summary>
		public void DelOdProfileData()
		{
			// Clearing the field lets the next odProfile assignment build new profile data.
			odProfileData = null;
		}

		/// <summary>
		/// デフォルトデータの設定
		/// </summary>
		/// <param name="xmlDoc">デフォルトＸＭＬ</param>
		public void SetOdDefaultData(XmlDocument xmlDoc)
		{
			// Once default data exists, later calls are ignored, so the first XmlDocument passed
			// wins.
			if(odDefaultData == null)
			{
				odDefaultData = new OdDefaultData(xmlDoc);
			}
		}

		/// <summary>
		/// オプションマネージャーの初期化
		/// </summary>
		/// <param name="uiModelType">モデルタイプ</param>
		/// <param name="emSystem">システム種別</param>
		public override void Initialize(uint uiModelType, ModuleType emSystem)
		{
			uiModelType_ = uiModelType;
			emSysMode_ = emSystem;
			// Events from before initialization are discarded, so each session starts with an
			// empty change list.
			ClearEvent();
		}

		/// <summary>
		/// イベントのクリア
		/// </summary>
		public void ClearEvent()
		{
			arrEvent_.Clear();
		}

		/// <summary>
		/// フォルダオプションの取得
		/// </summary>
		/// <param name="uiType">フォルダオプションの取得</param>
		/// <param name="clsObj">フォルダオプションクラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return GetCfgFdFolder(uint uiType, out CfgFdFolder clsObj)
		{
			// Delegates to the overload with false; any result other than retError, including the
			// 'no target' value, is reported as retSuccess.
			if(this.GetCfgFdFolder(uiType, false, out clsObj) == Return.retError)
			{
				return Return.retError;
			}

			return Return.retSuccess;
		}

		/// <summary>
		/// フォルダオプションの更新
		/// </summary>
		/// <param name="clsObj">フォルダオプションクラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return SetCfgFdFolder(CfgFdFolder clsObj)
		{
			CfgFdFolder tmp;
			// The current folder with the same uiType is read before the base update, so the
			// event's before-object is what the lookup returned before the change; a failed lookup
			// stops the update from running at all.
			if(this.GetCfgFdFolder(clsObj.uiType, false, out tmp) == Return.retError)
			{
				return Return.retError;
			}
			if(base.SetCfgFdFolder(clsObj) == Return.retError)
			{
				return Return.retError;
			}

			// Folder events are recorded only while _blnMtCheck is false; when it is true the
			// change still reaches the base but leaves no event.
			if(!_blnMtCheck)
			{
				OptionManagerEventArgs arg = new OptionManagerEventArgs();
				// Codes used throughout: operation 1 for Set, 2 for Add, 3 for Remove; data type 1
				// folder, 2 E-mail profile, 3 FTP profile, 4 send/receive, 5 general settings.
				arg.uiOperation = 1;
				arg.uiDataType = 1;
				arg.clsPreObj = tmp;
				arg.clsPostObj = clsObj;

				arrEvent_.Add(arg);
			}

			return Return.retSuccess;
		}

		/// <summary>
		/// フォルダオプションの更新（一斉）
		/// </summary>
		/// <param name="arrFolders">フォルダオプションのArrayList</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return SetCfgFdFolders(ArrayList arrFolders)
		{
			ArrayList tmp;
			// The whole folder list is read before the bulk update so each incoming folder can be
			// paired with its previous entry.
			Return rts = this.GetCfgFdFolderList(out tmp);

			if(rts == Return.retError)
			{
				return rts;
			}
			rts = base.SetCfgFdFolders(arrFolders);
			if(rts == Return.retError)
			{
				return rts;
			}

			if(!_blnMtCheck)
			{
				foreach(CfgFdFolder FolderData in arrFolders)
				{
					OptionManagerEventArgs arg = new OptionManagerEventArgs();
					arg.uiOperation = 1;
					arg.uiDataType= 1;
					arg.clsPostObj = FolderData;
					// Pairs by uiType and the first match wins. Example: snapshot types 1 and 2
					// with input types 2 and 7 give an event for 2 whose before-object is the old
					// folder 2, and an event for 7 whose before-object is left unset.
					foreach(CfgFdFolder data in tmp)
					{
						if(FolderData.uiType == data.uiType)
						{
							arg.clsPreObj = data;
							break;
						}
					}

					arrEvent_.Add(arg);
				}
			}

			return Return.retSuccess;
		}

		/// <summary>
		/// 全体設定の更新
		/// </summary>
		/// <param name="clsObj">全体設定クラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return SetCfgWfGeneral(CfgWfGeneral clsObj)
		{
			CfgWfGeneral tmp;
			if(this.GetCfgWfGeneral(out tmp) == Return.retError)
			{
				return Return.retError;
			}
			if(base.SetCfgWfGeneral(clsObj) == Return.retError)
			{
				return Return.retError;
			}

			// Unlike the folder methods, this event is recorded regardless of _blnMtCheck; the
			// E-mail, FTP and send/receive methods behave the same way.
			OptionManagerEventArgs arg = new OptionManagerEventArgs();
			arg.uiOperation = 1;
			arg.uiDataType = 5;
			arg.clsPreObj = tmp;
			arg.clsPostObj = clsObj;

			arrEvent_.Add(arg);

			return Return.retSuccess;
		}

		/// <summary>
		/// E-mail送受信情報の更新
		/// </summary>
		/// <param name="clsObj">E-mail送受信情報クラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return SetCfgMfEmailProfile(CfgMfEmailProfile clsObj)
		{
			CfgMfEmailProfile tmp;
			// Looked up by the incoming object's uiProfileId, so the before-object is whatever the
			// getter returns for that id.
			if(this.GetCfgMfEmailProfile(clsObj.uiProfileId, out tmp) == Return.retError)
			{
				return Return.retError;
			}
			if(base.SetCfgMfEmailProfile(clsObj) == Return.retError)
			{
				return Return.retError;
			}

			OptionManagerEventArgs arg = new OptionManagerEventArgs();
			arg.uiOperation = 1;
			arg.uiDataType = 2;
			arg.clsPreObj = tmp;
			arg.clsPostObj = clsObj;

			arrEvent_.Add(arg);

			return Return.retSuccess;
		}

		/// <summary>
		/// FTP送受信情報の更新
		/// </summary>
		/// <param name="clsObj">FTP送受信情報クラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return SetCfgMfFTPProfile(CfgMfFTPProfile clsObj)
		{
			CfgMfFTPProfile tmp;
			if(this.GetCfgMfFTPProfile(clsObj.uiProfileId, out tmp) == Return.retError)
			{
				return Return.retError;
			}
			if(base.SetCfgMfFTPProfile(clsObj) == Return.retError)
			{
				return Return.retError;
			}

			OptionManagerEventArgs arg = new OptionManagerEventArgs();
			arg.uiOperation = 1;
			arg.uiDataType = 3;
			arg.clsPreObj = tmp;
			arg.clsPostObj = clsObj;

			arrEvent_.Add(arg);

			return Return.retSuccess;
		}

		/// <summary>
		/// 送受信情報の更新
		/// </summary>
		/// <param name="clsObj">送受信情報クラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return SetCfgMfSendReceive(CfgMfSendReceive clsObj)
		{
			CfgMfSendReceive tmp;
			// Send/receive and general settings have no key; the single current value is read.
			if(this.GetCfgMfSendReceive(out tmp) == Return.retError)
			{
				return Return.retError;
			}
			if(base.SetCfgMfSendReceive(clsObj) == Return.retError)
			{
				return Return.retError;
			}

			OptionManagerEventArgs arg = new OptionManagerEventArgs();
			arg.uiOperation = 1;
			arg.uiDataType = 4;
			arg.clsPreObj = tmp;
			arg.clsPostObj = clsObj;

			arrEvent_.Add(arg);

			return Return.retSuccess;
		}

		/// <summary>
		/// フォルダオプションの追加
		/// </summary>
		/// <param name="clsObj">フォルダオプションクラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return AddCfgFdFolder(CfgFdFolder clsObj)
		{
			if(base.AddCfgFdFolder(clsObj) == Return.retError)
			{
				return Return.retError;
			}

			if(!_blnMtCheck)
			{
				OptionManagerEventArgs arg = new OptionManagerEventArgs();
				arg.uiOperation = 2;
				arg.uiDataType = 1;
				// An add has no previous state, so the before-object is null and the added folder
				// is the after-object.
				arg.clsPreObj = null;
				arg.clsPostObj = clsObj;

				arrEvent_.Add(arg);
			}

			return Return.retSuccess;
		}

		/// <summary>
		/// E-mail送受信情報の追加
		/// </summary>
		/// <param name="clsObj">E-mail送受信情報クラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return AddCfgMfEmailProfile(CfgMfEmailProfile clsObj)
		{
			// Any non-success result from the base add, not only retError, is returned as is and
			// records no event; the folder add checks only for retError.
			Return rts = base.AddCfgMfEmailProfile(clsObj);

			if(rts != Return.retSuccess)
			{
				return rts;
			}

			OptionManagerEventArgs arg = new OptionManagerEventArgs();
			arg.uiOperation = 2;
			arg.uiDataType = 2;
			arg.clsPreObj = null;
			arg.clsPostObj = clsObj;

			arrEvent_.Add(arg);

			return Return.retSuccess;
		}

		/// <summary>
		/// FTP送受信情報の追加
		/// </summary>
		/// <param name="clsObj">FTP送受信情報クラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return AddCfgMfFTPProfile(CfgMfFTPProfile clsObj)
		{
			Return rts = base.AddCfgMfFTPProfile(clsObj);

			if(rts != Return.retSuccess)
			{
				return rts;
			}

			OptionManagerEventArgs arg = new OptionManagerEventArgs();
			arg.uiOperation = 2;
			arg.uiDataType = 3;
			arg.clsPreObj = null;
			arg.clsPostObj = clsObj;

			arrEvent_.Add(arg);

			return Return.retSuccess;
		}

		/// <summary>
		/// フォルダオプションの削除
		/// </summary>
		/// <param name="clsObj">フォルダオプションクラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return RemoveCfgFdFolder(CfgFdFolder clsObj)
		{
			// No lookup is made here: the object passed in becomes the before-object and the
			// after-object is null.
			if(base.RemoveCfgFdFolder(clsObj) == Return.retError)
			{
				return Return.retError;
			}
			if(!_blnMtCheck)
			{
				OptionManagerEventArgs arg = new OptionManagerEventArgs();
				arg.uiOperation = 3;
				arg.uiDataType = 1;
				arg.clsPreObj = clsObj;
				arg.clsPostObj = null;

				arrEvent_.Add(arg);
			}

			return Return.retSuccess;
		}

		/// <summary>
		/// フォルダオプションの削除(サブフォルダ向け)
		/// </summary>
		/// <param name="clsObj">フォルダオプションクラス</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return RemoveCfgFdFolderForSubfolder(CfgFdFolder clsObj)
		{
			// Same base removal as RemoveCfgFdFolder, but no event is recorded whatever
			// _blnMtCheck holds.
			if(base.RemoveCfgFdFolder(clsObj) == Return.retError)
			{
				return Return.retError;
			}
			return Return.retSuccess;
		}

		/// <summary>
		/// E-mail送受信情報の削除
		/// </summary>
		/// <param name="uiId">送受信No.</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return RemoveCfgMfEmailProfile(uint uiId)
		{
			CfgMfEmailProfile tmp;
			// Read first so the event can carry the profile as it was before the base removal
			// runs.
			if(GetCfgMfEmailProfile(uiId, out tmp) == Return.retError)
			{
				return Return.retError;
			}
			if(base.RemoveCfgMfEmailProfile(uiId) == Return.retError)
			{
				return Return.retError;
			}

			OptionManagerEventArgs arg = new OptionManagerEventArgs();
			arg.uiOperation = 3;
			arg.uiDataType = 2;
			arg.clsPreObj = tmp;
			arg.clsPostObj = null;

			arrEvent_.Add(arg);

			return Return.retSuccess;
		}
		
		/// <summary>
		/// FTP送受信情報の削除
		/// </summary>
		/// <param name="uiId">送受信No.</param>
		/// <returns>2:成功、1:更新対象なし、0:失敗</returns>
		public override Return RemoveCfgMfFTPProfile(uint uiId)
		{
			CfgMfFTPProfile tmp;
			// Any lookup result other than retSuccess is returned at once, so a non-error 'no
			// target' result removes nothing and records nothing.
			Return rts = GetCfgMfFTPProfile(uiId, out tmp);
			if(rts !=Return.retSuccess)
			{
				return rts;
			}
			rts = base.RemoveCfgMfFTPProfile(uiId);
			if(rts == Return.retError)
			{
				return Return.retError;
			}

			OptionManagerEventArgs arg = new OptionManagerEventArgs();
			arg.uiOperation = 3;
			arg.uiDataType = 3;
			arg.clsPreObj = tmp;
			arg.clsPostObj = null;

			arrEvent_.Add(arg);


			return Return.retSuccess;
		}

		/// <summary>
		/// イベント配列の取得
		/// </summary>
		/// <returns>イベント配列</returns>
		public ArrayList arrEvent
		{
			// Returns the internal list itself, so changes made by a caller and later ClearEvent
			// calls affect the same list.
			get
			{
				return arrEvent_;
			}
		}
		/// <summary>
		/// Filled only by the overrides above after their base call succeeds, and created with the
		/// instance, so it is never null.
		/// </summary>
		private ArrayList arrEvent_ = new ArrayList();
	}
}
