/*
 * Builds and registers the folder entries shown on the folder design page of the option dialog.
 * Each entry is a FolderReference paired with a property page, stored under one GetFolderHashkey
 * key in shared hashtables together with its path and its parent. CreateCustomFolder handles
 * direct children of a custom-folder tray and passes any other parent to
 * CreateSubFolderPropertyPage. AddSubFolders, AddDirectSubFolders and InsertCustomFolder walk
 * directories on disk to add whole trees to the tree view. SetFileOperationCommand keeps pending
 * add, remove and rename operations, letting an add and a later remove of the same path cancel
 * out, then SetHash republishes the tables; SetHash reads the detail control that
 * ChangeSubCategoryByKey creates lazily, so that must run first.
 */
#region using句
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DSS.FolderLib;
using DSS.FileOperationLib;
using DSS.GUIResourceLib;
using DSS.GUIControlLib.Property;
using ModuleType = OptionManagement.ModuleType;
#endregion

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// フォルダデザインページのUC
	/// </summary>
	public partial class FolderDesignSettingUC : SettingUC
	{
		#region メソッド
		/// <summary>
		/// フォルダー情報からフォルダリファレンスを生成する
		/// </summary>
		/// <param name="strName">フォルダ名</param>
		/// <param name="strPath">フォルダフルパス</param>
		/// <param name="parentFolder">親フォルダ（生成するフォルダはこのフォルダの子フォルダとなる）</param>
		/// <returns>フォルダ情報のフォルダリファレンスを生成し戻す</returns>
		private FolderReference CreateCustomFolder(string strName, string strPath, FolderReference parentFolder)
		{
			// With no parent there is no place in the tree for the folder, so null comes back and
			// no table is touched.
			if (parentFolder == null)
			{
				return null;
			}

			DSS.FileOperationLib.FolderType type = parentFolder.FolderType;
			// Only a direct child of a tray that holds custom folders becomes a custom folder with its
			// own defaults. Under any other folder, the path becomes a subfolder that takes the
			// parent's locks.
			if (IsCustomFolderTray(type))
			{
				// フォルダーを新規追加し、フォルダーを作成します。
				int nID = GetRandomFolderID(FolderType.CustomFolder);					// ユニークなフォルダID番号の取得
				// The ID is the lowest number still free under the CustomFolder prefix (see
				// GetRandomFolderID), and passing the parent places the reference under it.
				FolderReference objFolder = new FolderReference(strPath, FolderType.CustomFolder, nID, parentFolder);

				// フォルダー名
				objFolder.TargetName.NameIs = strName;
				// フォルダの有効
				objFolder.Enabled.Enabled = true;
				// 自動バックアップ
				objFolder.AutoBackup.Enabled = true;
				// 通知先
				objFolder.Notification.Enabled = true;
				// 適正化キュー
				//	(サブフォルダがある＆ファイルタイプがFolderPropertyで定義された以外)のフォルダが対象
				objFolder.AdaptationQueuing.Enabled = false;

				// 暗号・所有自動チェック
				FolderAttributeXml objFolderAttributeXml = new FolderAttributeXml(strPath);
				// Encryption and ownership are copied to the reference only when the folder's
				// attribute file exists and has been loaded.
				if (objFolderAttributeXml.IsExist)
				{
					objFolderAttributeXml.Load();
					// 自動暗号化
					objFolder.AutoEncryption.Enabled = objFolderAttributeXml.Encryption;
					// 所有者管理
					objFolder.Ownership.Enabled = objFolderAttributeXml.Ownership;
				}

				// The same key indexes the parent here and, below, the page, the reference and the
				// path, so all four tables line up entry for entry.
				string key = GetFolderHashkey(objFolder);
				_hstCustomFolderTypes.Add(key, parentFolder);

				DictationFolderPropertyPage objChildItem = null;
				// Author and author-group profiles get the dictation page; every other profile
				// gets the transcription page.
				if (Profile == OptionBaseForm.ProfileType.Author || Profile == OptionBaseForm.ProfileType.AuthorGroup)
				{
					objChildItem = new CustomFolderPropertyPageForDictation();
				}
				else
				{
					objChildItem = new CustomFolderPropertyPageForTranscription();
				}

				objChildItem.Backup = true;
				objChildItem.VisibledGeneralCategory = false;

				// フォルダの名称
				objChildItem.NameDummy = strName;
				// フォルダの有効チェック状態
				objChildItem.Enabled = true;
				// 通知先
				objChildItem.Notification = true;
				// メール通知プロファイル・FTP通知プロファイルを作成ボタンが押下された場合のイベント
				objChildItem.CreateEmailFTPProfileNotify += FolderDesignSettingUC_CreateEmailFTPProfileNotify;

				// An empty path leaves dummyPath unset; otherwise it takes the path as held by the
				// reference's TargetPath, not strPath itself.
				if (!string.IsNullOrEmpty(strPath))
				{
					objChildItem.dummyPath = objFolder.TargetPath.PathIs;
				}

				// 暗号・所有自動チェック
				objChildItem.Encryption = objFolderAttributeXml.Encryption;
				objChildItem.Ownership = objFolderAttributeXml.Ownership;
				// After these three Adds the new key is present in four tables, which
				// ChangeSubCategoryByKey and SetHash pass on to the detail control.
				_hstFolderProperties.Add(key, objChildItem);										// プロパティページをHashに保存
				_hstFolderList.Add(key, objFolder);													// FolderReferenceをHashに保存
				_hstFolderPath.Add(key, objChildItem.Path);					// フォルダ名前・パスをHashに保存

				return objFolder;
			}
			else
			{
				// Any parent that is not a custom-folder tray gets a SubFolder entry instead of a
				// custom folder.
				return CreateSubFolderPropertyPage(strPath, parentFolder);
			}
		}

		/// <summary>
		/// フォルダプロパティページを生成する
		/// </summary>
		/// <param name="strFolderPath">フォルダのパス</param>
		/// <param name="parentFolder">親フォルダ（生成するフォルダはこのフォルダの子フォルダとなる）</param>
		/// <returns>フォルダリファレンスを生成し戻す</returns>
		private FolderReference CreateSubFolderPropertyPage(string strFolderPath, FolderReference parentFolder)
		{
			if (parentFolder == null)
			{
				return null;
			}

			// パス情報からフォルダ名の取得。
			string name = Path.GetFileName(strFolderPath);

			string parentKey = GetFolderHashkey(parentFolder);
			// The parent's page must already be registered, because its Enabled and EnabledLocked
			// values are copied to the child further down.
			DictationFolderPropertyPage objParentItem = (DictationFolderPropertyPage)_hstFolderProperties[parentKey];			// 表示されているページ

			// CheckParentDownloadTrayFolder turns the parent key into the key of the folder whose
			// type picks the page class; if that key has no reference, nothing is registered and
			// null is returned.
			string strDownloadParentkey = CheckParentDownloadTrayFolder(parentKey);
			FolderReference objDownloadParentFolder = _hstFolderList[strDownloadParentkey] as FolderReference;
			if (objDownloadParentFolder == null)
			{
				return null;
			}

			FolderType type = objDownloadParentFolder.FolderType;

			DictationFolderPropertyPage objChildItem = null;

			// The download tray and its folders A to G.
			if (type == FolderType.DownloadTray || IsFolderAtoG(type))
			{
				// In this branch moduleType, not the profile, decides between the dictation and
				// transcription page.
				if (moduleType == ModuleType.typeDM)
				{
					objChildItem = new DownloadSubFolderPropertyPageForDictation(objParentItem)
					{
						NameDummy = name,
						dummyPath = strFolderPath
					};
				}
				else
				{
					objChildItem = new DownloadSubFolderPropertyPageForTranscription(objParentItem)
					{
						NameDummy = name,
						dummyPath = strFolderPath
					};
				}

			}
			else if (type == FolderType.DictationInbox)
			{
				// Inbox subfolders use one page class whatever the module or profile.
				objChildItem = new InboxSubFolderPropertyPage(objParentItem)
				{
					NameDummy = name,
					dummyPath = strFolderPath
				};
			}
			else
			{
				// Every other folder type falls back to the same profile test used in
				// CreateCustomFolder.
				if (Profile == OptionBaseForm.ProfileType.Author || Profile == OptionBaseForm.ProfileType.AuthorGroup)
				{
					objChildItem = new SubFolderPropertyPageForDictation(objParentItem)
					{
						NameDummy = name,
						dummyPath = strFolderPath
					};
				}
				else
				{
					objChildItem = new SubFolderPropertyPageForTranscription(objParentItem)
					{
						NameDummy = name,
						dummyPath = strFolderPath
					};
				}
			}

			// Subfolders always get FolderType.SubFolder, so their IDs come from the SubFolder
			// prefix no matter which branch chose the page.
			int nID = GetRandomFolderID(FolderType.SubFolder);					// ユニークなフォルダID番号の取得
			FolderReference objFolder = new FolderReference(strFolderPath, FolderType.SubFolder, nID, parentFolder);

			// The name is the last path segment, so "C:\\Work\\Done" is named "Done".
			if (objFolder.TargetName != null)
			{
				objFolder.TargetName.NameIs = Path.GetFileName(strFolderPath);
			}

			// 親フォルダが、下位層フォルダに対して、影響を与える。
			if (parentFolder != null)
			{
				// Copies each lock flag from parent to child, so a setting locked on the parent is
				// locked on the new subfolder too.
				InheritanceLockedFolderInforamtion(objFolder, parentFolder);
			}

			string key = GetFolderHashkey(objFolder);

			if (objChildItem != null)
			{
				// The child page copies only the enabled state and its lock from the parent page;
				// other settings come from the page constructors, which receive the parent page.
				objChildItem.Enabled = objParentItem.Enabled;
				objChildItem.EnabledLocked = objParentItem.EnabledLocked;
				objChildItem.VisibledGeneralCategory = false;

				_hstFolderProperties.Add(key, objChildItem);										// プロパティページをHashに保存
				_hstFolderList.Add(key, objFolder);													// FolderReferenceをHashに保存
				_hstFolderPath.Add(key, objChildItem.Path);					// フォルダ名前・パスをHashに保存
			}

			// This Add sits outside the page check, so the parent link is stored for every
			// reference built here.
			_hstCustomFolderTypes.Add(key, parentFolder);

			return objFolder;
		}

		/// <summary>
		/// フォルダIDをランダムで取得する
		/// </summary>
		/// <param name="type">FolderType オブジェクト</param>
		/// <returns>フォルダID</returns>
		private int GetRandomFolderID(FolderType type)
		{
			string strShortKey = type.ToString();
			string key = "";
			int id = 0;

			// Probes the type name, a slash and 0, 1, 2 and so on against _hstFolderProperties and
			// returns the first number whose key is absent; with "SubFolder/0" and "SubFolder/1"
			// taken, SubFolder yields 2. The loop ends only when a free number is found.
			while (true)
			{
				key = strShortKey + "/" + id.ToString();
				if (!_hstFolderProperties.Contains(key))
					return id;
				id++;
			}
		}

		/// <summary>
		/// 子フォルダは、親フォルダのロック情報を取得する
		/// </summary>
		/// <param name="objChildFolder">子フォルダ</param>
		/// <param name="objParentFolder">親フォルダ</param>
		private void InheritanceLockedFolderInforamtion(FolderReference objChildFolder, FolderReference objParentFolder)
		{
			// A null on either side makes the whole copy a no-op.
			if (objChildFolder == null || objParentFolder == null)
			{
				return;
			}

			// Each block below copies only the Locked flag, never the setting's value, and only
			// when both folders carry that setting.
			if (objChildFolder.AutoDownload != null && objParentFolder.AutoDownload != null)
			{
				objChildFolder.AutoDownload.Locked = objParentFolder.AutoDownload.Locked;
			}

			if (objChildFolder.AutoBackup != null && objParentFolder.AutoBackup != null)
			{
				objChildFolder.AutoBackup.Locked = objParentFolder.AutoBackup.Locked;
			}

			if (objChildFolder.AutoCleaning != null && objParentFolder.AutoCleaning != null)
			{
				objChildFolder.AutoCleaning.Locked = objParentFolder.AutoCleaning.Locked;
			}

			if (objChildFolder.Enabled != null && objParentFolder.Enabled != null)
			{
				objChildFolder.Enabled.Locked = objParentFolder.Enabled.Locked;
			}

			if (objChildFolder.AutoEncryption != null && objParentFolder.AutoEncryption != null)
			{
				objChildFolder.AutoEncryption.Locked = objParentFolder.AutoEncryption.Locked;
			}

			if (objChildFolder.AutoConversion != null && objParentFolder.AutoConversion != null)
			{
				objChildFolder.AutoConversion.Locked = objParentFolder.AutoConversion.Locked;
			}

			if (objChildFolder.TargetName != null && objParentFolder.TargetName != null)
			{
				objChildFolder.TargetName.Locked = objParentFolder.TargetName.Locked;
			}

			if (objChildFolder.Notification != null && objParentFolder.Notification != null)
			{
				objChildFolder.Notification.Locked = objParentFolder.Notification.Locked;
			}

			if (objChildFolder.Ownership != null && objParentFolder.Ownership != null)
			{
				objChildFolder.Ownership.Locked = objParentFolder.Ownership.Locked;
			}

			if (objChildFolder.Password != null && objParentFolder.Password != null)
			{
				objChildFolder.Password.Locked = objParentFolder.Password.Locked;
			}

			if (objChildFolder.TargetPath != null && objParentFolder.TargetPath != null)
			{
				objChildFolder.TargetPath.Locked = objParentFolder.TargetPath.Locked;
			}

			if (objChildFolder.AutoPurge != null && objParentFolder.AutoPurge != null)
			{
				objChildFolder.AutoPurge.Locked = objParentFolder.AutoPurge.Locked;
			}

			if (objChildFolder.SupprotDocumentType != null && objParentFolder.SupprotDocumentType != null)
			{
				objChildFolder.SupprotDocumentType.Locked = objParentFolder.SupprotDocumentType.Locked;
			}

			if (objChildFolder.AutoSubmitForEMail != null && objParentFolder.AutoSubmitForEMail != null)
			{
				objChildFolder.AutoSubmitForEMail.Locked = objParentFolder.AutoSubmitForEMail.Locked;
			}

			if (objChildFolder.AutoSubmitForEMailAlternative != null && objParentFolder.AutoSubmitForEMailAlternative != null)
			{
				objChildFolder.AutoSubmitForEMailAlternative.Locked = objParentFolder.AutoSubmitForEMailAlternative.Locked;
			}

			if (objChildFolder.AutoSubmitForFTP != null && objParentFolder.AutoSubmitForFTP != null)
			{
				objChildFolder.AutoSubmitForFTP.Locked = objParentFolder.AutoSubmitForFTP.Locked;
			}

			if (objChildFolder.AutoSubmitForFTPAlternative != null && objParentFolder.AutoSubmitForFTPAlternative != null)
			{
				objChildFolder.AutoSubmitForFTPAlternative.Locked = objParentFolder.AutoSubmitForFTPAlternative.Locked;
			}

			if (objChildFolder.AdaptationQueuing != null && objParentFolder.AdaptationQueuing != null)
			{
				objChildFolder.AdaptationQueuing.Locked = objParentFolder.AdaptationQueuing.Locked;
			}
		}

		/// <summary>
		/// 設定画面上のフォルダ・ツリー構造のフォルダを自動追加する
		/// </summary>
		/// <param name="strFolderPath">追加後のフォルダのパス</param>
		/// <param name="key">親フォルダのキー（生成するフォルダはこの親フォルダの子フォルダとなる）</param>
		/// <param name="trnParent">ツリーノード（自動追加された新規フォルダはこのツリーノードの子フォルダとなる）</param>
		private void AddSubFolders(string strFolderPath, string key, DSSTreeNode trnParent)
		{
			// A path missing on disk adds nothing, which also ends the recursion at that branch.
			if (!Directory.Exists(strFolderPath))
				return;

			ArrayList arrCfgFdList;
			CacheOptionManager.GetCfgFdCustomFolderList(out arrCfgFdList);

			// Depth first: each subdirectory is registered, added to the tree, and then its own
			// subdirectories are added beneath it.
			foreach (string strSubFolderPath in Directory.EnumerateDirectories(strFolderPath + "\\"))
			{
				// The parent reference is fetched by key on every pass; key names the folder whose
				// node is trnParent.
				FolderReference pFolder = _hstFolderList[key] as FolderReference;
				FolderReference subFolder = CreateSubFolderPropertyPage(strSubFolderPath, pFolder);
				AddFolder(trnParent, subFolder, true, true);

				// FindNode finds the node that AddFolder just created by type and ID; it becomes
				// the parent for the next level, and the child's key becomes the next key.
				DSSTreeNode trnChild = FindNode(trnParent.Nodes, subFolder.FolderType, subFolder.FolderID, true, false);
				string subKey = GetFolderHashkey(subFolder);

				AddSubFolders(strSubFolderPath, subKey, trnChild);
			}
		}

		/// <summary>
		/// 設定画面上のフォルダ・ツリー構造のフォルダを取得する
		/// </summary>
		/// <param name="strPath">初期読み込み時のフォルダ</param>
		/// <param name="arrSubFolderList">戻り値（検索で取得したフォルダリストを格納する）</param>
		private void GetSubFolders(string strPath, ref ArrayList arrSubFolderList)
		{
			// Pre-order: the starting path goes in first, then each subtree, so C:\A with child
			// C:\A\B gives C:\A followed by C:\A\B.
			arrSubFolderList.Add(strPath);

			foreach (string strSubFolderPath in Directory.EnumerateDirectories(strPath + "\\"))
			{
				GetSubFolders(strSubFolderPath, ref arrSubFolderList);
			}
		}

		/// <summary>
		/// 設定画面上のフォルダ・ツリー構造のフォルダを1階層ずつ自動追加する
		/// </summary>
		/// <param name="strPath">追加後のフォルダのパス</param>
		/// <param name="ParentNode">親ツリーノード（ここに自動追加された新規フォルダのツリーノードは挿入される）</param>
		private void AddDirectSubFolders(string strPath, DSSTreeNode ParentNode)
		{
			IEnumerable<string> folders = null;
			try
			{
				// Any enumeration error, such as a missing folder or denied access, leaves folders
				// null, and this level adds nothing.
				folders = Directory.EnumerateDirectories(strPath + "\\");
			}
			catch (Exception)
			{

			}

			if (folders == null)
			{
				return;
			}

			bool IsSame = false;
			// Only direct children of a tray that holds custom folders pass true as AddFolder's last argument.
			// Deeper levels pass false.
			if (ParentNode != null && IsCustomFolderTray(ParentNode.TreeFolder.FolderType))
			{
				IsSame = true;
			}

			foreach (string strSubFolderPath in folders)
			{
				// フォルダIDをランダムで取得
				int nID = GetRandomFolderID(FolderType.SubFolder);
				// ParentNode has to be non-null here, since its TreeFolder is read for every
				// child.
				FolderReference objReference = new FolderReference(strSubFolderPath, FolderType.SubFolder, nID, ParentNode.TreeFolder);

				// GetFileNameWithoutExtension drops the text after the last dot, so a directory
				// named "Notes.old" is named "Notes".
				objReference.TargetName.NameIs = Path.GetFileNameWithoutExtension(strSubFolderPath);

				DSSTreeNode objChildNode = AddFolder(ParentNode, objReference, false, IsSame);
				string strSubKey = GetFolderHashkey(objReference);

				// 以前削除されたフォルダは、復元できるように
				if (_hstRemoveSubFolder != null && _hstRemoveSubFolder.Count > 0)
				{
					string strValue = "";
					bool HasValue = false;
					// A pending removal with the same target path as this directory is dropped, so
					// the folder counts as restored; if several match, the last one seen is
					// removed. The Remove happens after the loop because a Hashtable cannot be
					// changed while it is being enumerated.
					foreach (DictionaryEntry objRemoveNode in _hstRemoveSubFolder)
					{
						FolderReference objTargetKey = objRemoveNode.Value as FolderReference;
						if (objReference.TargetPath.PathIs == objTargetKey.TargetPath.PathIs)
						{
							strValue = (string)objRemoveNode.Key;
							HasValue = true;
						}

					}
					if (HasValue)
					{
						_hstRemoveSubFolder.Remove(strValue);
					}
				}

				// Recursion continues below the child, with the node just added as its parent.
				AddDirectSubFolders(strSubFolderPath, objChildNode);
			}
		}

		/// <summary>
		/// 選択したフォルダに子フォルダを追加する
		/// </summary>
		/// <param name="strName">追加後のフォルダの名称（ユーザーが任意で指定）</param>
		/// <param name="strPath">追加後のフォルダのパス（ユーザーが任意で指定）</param>
		private void AddCustomFolder(string strName, string strPath)
		{
			// Nothing is added when no node is selected.
			if (this.trvSubCategory.SelectedNode == null)
			{
				return;
			}

			DSSTreeNode SelectNode = this.trvSubCategory.SelectedNode as DSSTreeNode;
			string strOption = (string)(this.trvSubCategory.SelectedNode).Tag;

			// フォルダーを新規追加し、ツリー上に表示します。
			FolderReference objFolder = CreateCustomFolder(strName, strPath, SelectNode.TreeFolder);
			AddFolder(SelectNode, objFolder, false, true);

			// The new node is found by type and ID so it can be selected again after the sort.
			DSSTreeNode customNode = FindNode(SelectNode.Nodes, objFolder.FolderType, objFolder.FolderID, false, false);

			string strKey = GetFolderHashkey(objFolder);
			// Records the add as pending; if the same path was pending removal,
			// SetFileOperationCommand cancels the two out.
			SetFileOperationCommand(strKey, objFolder, "", FileOperationCommand.Add);

			// Sorting between BeginUpdate and EndUpdate keeps the tree from repainting part way
			// through.
			this.trvSubCategory.BeginUpdate();
			this.trvSubCategory.Sort();
			this.trvSubCategory.EndUpdate();

			// GridViewで追加したフォルダを選んだ状態にさせます。
			this.trvSubCategory.SelectedNode = customNode;
		}

		/// <summary>
		/// 親フォルダのファイルタイプの規定の子フォルダタイプへの日常ファイル操作命令一覧を登録する
		/// </summary>
		/// <param name="key">親フォルダのキー</param>
		/// <param name="command">ファイル操作命令（FileOperationCommand.Add, FileOperationCommand.Remove, FileOperationCommand.Rename）</param>
		private void SetFileOperationCommand(string key, FolderReference targetFolder, string path, FileOperationCommand command)
		{
			//_fileOperationCommandで、削除命令とリネーム命令を管理しています。処理として削除＆作成しているため、作成したものを削除した場合は何もしないことになります。削除したものを戻した場合も何もしません。
			string strKey = "";
			bool isSame = false;

			switch (command)
			{
				// Add: a pending removal with the same target path is dropped and nothing new is
				// recorded; otherwise the folder is recorded under key unless key is already
				// present.
				case FileOperationCommand.Add:
					//以前削除されたフォルダかどうかの判定
					if (_hstRemoveSubFolder != null && _hstRemoveSubFolder.Count > 0)
					{
						foreach (DictionaryEntry objRemoveNode in _hstRemoveSubFolder)
						{
							FolderReference objTargetKey = objRemoveNode.Value as FolderReference;
							if (objTargetKey != null && objTargetKey.TargetPath.PathIs == targetFolder.TargetPath.PathIs)
							{
								strKey = (string)objRemoveNode.Key;
								isSame = true;
							}
						}
					}
					if (isSame)
					{
						// 以前削除されたフォルダは、復元できるようにする
						_hstRemoveSubFolder.Remove(strKey);
					}
					else
					{
						if (!_hstAddSubFolder.ContainsKey(key))
							_hstAddSubFolder.Add(key, targetFolder);
					}
					break;

				// Remove works the other way round: a pending add with the same path is dropped,
				// or else the removal is recorded.
				case FileOperationCommand.Remove:
					//以前作成したフォルダを操作する場合はハッシュから削除 
					if (_hstAddSubFolder != null && _hstAddSubFolder.Count > 0)
					{
						foreach (DictionaryEntry objRemoveNode in _hstAddSubFolder)
						{
							FolderReference objTargetKey = objRemoveNode.Value as FolderReference;
							if (objTargetKey != null && objTargetKey.TargetPath.PathIs == targetFolder.TargetPath.PathIs)
							{
								strKey = (string)objRemoveNode.Key;
								isSame = true;
							}
						}
					}
					if (isSame)
					{
						_hstAddSubFolder.Remove(strKey);
					}
					else
					{
						if (!_hstRemoveSubFolder.ContainsKey(key))
							_hstRemoveSubFolder.Add(key, targetFolder);
					}

					//今まで作成したものを一旦削除し、再度作りなおしている為、リネームは作成されます。削除した時点でリネームになっている場合は、リネームの情報はなくします				

					string strRenameKey = "";
					// The rename table is keyed by target path, so a rename pending for the
					// removed folder's path is discarded as well.
					foreach (DictionaryEntry renameNode in _hstRenameFolder)
					{
						if ((string)renameNode.Key == targetFolder.TargetPath.PathIs)
						{
							strRenameKey = (string)renameNode.Key;
						}
					}
					if (strRenameKey != "")
						_hstRenameFolder.Remove(strRenameKey);
					break;

				// Rename: a folder that is itself a pending add gets no rename entry; otherwise
				// the target path is mapped to key.
				case FileOperationCommand.Rename:
					//以前作成したフォルダを操作する場合は名称だけ変更する。リネームは規定にないため
					if (_hstAddSubFolder != null && _hstAddSubFolder.Count > 0)
					{
						foreach (DictionaryEntry objRemoveNode in _hstAddSubFolder)
						{
							FolderReference objTargetKey = objRemoveNode.Value as FolderReference;
							if (objTargetKey != null && objTargetKey.TargetPath.PathIs == targetFolder.TargetPath.PathIs)
							{
								strKey = (string)objRemoveNode.Key;
								isSame = true;
							}
						}
					}
					if (isSame)
					{
						// This lookup only checks that the add entry still has a path; either way
						// nothing more is recorded.
						FolderReference targetItem = _hstAddSubFolder[strKey] as FolderReference;
						if (targetItem == null || targetItem.TargetPath == null)
						{
							break;
						}
					}
					else
					{
						_hstRenameFolder.Add(targetFolder.TargetPath.PathIs, key);
					}
					break;
			}

			// Every command ends by republishing the tables through SetHash.
			SetHash();
		}

		/// <summary>
		/// 選択したフォルダに子フォルダと、そのフォルダに含まれるフォルダをすべて追加する
		/// </summary>
		/// <param name="strName">追加後のフォルダの名称（ユーザーが任意で指定）</param>
		/// <param name="strPath">追加後のフォルダのパス（ユーザーが任意で指定）</param>
		private void InsertCustomFolder(string strName, string strPath)
		{
			DSSTreeNode SelectNode = (this.trvSubCategory.SelectedNode as DSSTreeNode);
			if (SelectNode == null)
			{
				return;
			}

			string strOption = (string)(SelectNode).Tag;		//option設定のstring

			// Maps each registered page's path to its key, so both strPath and its parent
			// directory can be looked up as registered folders.
			Hashtable hstSelectFolderProperties = new Hashtable();
			//作成しようとしているフォルダが登録済みか調べる

			foreach (DictionaryEntry objFolderHashTable in _hstFolderProperties)
			{
				string key = (string)objFolderHashTable.Key;
				DictationFolderPropertyPage objFolderPropertyPage = (objFolderHashTable.Value as DictationFolderPropertyPage);

				string strHash = "";
				if (objFolderPropertyPage.Path != null)
				{
					strHash = objFolderPropertyPage.Path;
					// The first page seen with a given path wins; later pages with the same path
					// are skipped.
					if (hstSelectFolderProperties.ContainsKey(objFolderPropertyPage.Path))
					{
						continue;
					}
				}

				FolderReference objFolderFuncRef = _hstFolderList[key] as FolderReference;
				if (string.IsNullOrEmpty(strHash))
				{
					// Pages without a path are kept only for custom-folder trays, under the empty
					// string.
					if (IsCustomFolderTray(objFolderFuncRef.FolderType))
					{
						hstSelectFolderProperties.Add(strHash, key);
					}
				}
				else
				{
					hstSelectFolderProperties.Add(strHash, key);
				}
			}

			//配下の作成対象フォルダの、CFGタグを作成する
			ArrayList objCfgFoldersList;
			// Asks the cache manager for one new configuration entry; element 0 is that entry.
			CacheOptionManager.CreateCfgFdFolders(1, out objCfgFoldersList);

			DSSTreeNode parentNode = null;
			// Any exception in this block is swallowed; the tree is still re-sorted, and
			// parentNode stays null, so the selection does not change.
			try
			{
				OptionManagement.CfgFdFolder objNewCfgFolder = (OptionManagement.CfgFdFolder)objCfgFoldersList[0];

				string strCfgPath = PathToOption(strPath);

				// GetParent returns null for a root such as "C:\\", and the path then stands as
				// its own parent; combining with an empty string leaves the parent's full name
				// unchanged.
				System.IO.DirectoryInfo ParentPath = System.IO.Directory.GetParent(strPath);
				string strParentPath = string.Empty;
				if (ParentPath != null)
				{
					strParentPath = System.IO.Path.Combine(ParentPath.FullName, "");
				}
				else
				{
					strParentPath = strPath;
				}

				uint type;
				string parentKey = "";
				if (hstSelectFolderProperties.ContainsKey(strParentPath))
				{
					parentKey = (string)hstSelectFolderProperties[strParentPath];
				}
				else
				{
					// When the parent directory is not a registered folder, the selected tray,
					// which the folder is added under, stands in as parent.
					parentKey = strOption;
				}
				FolderReference objParentFolder = _hstFolderList[parentKey] as FolderReference;
				// The option-level type of the parent folder becomes uiParent of the new
				// configuration entry.
				fileOperation.GetOptionFolderType(out type, objParentFolder);
				objNewCfgFolder.uiParent = type;

				objNewCfgFolder.strPath = strCfgPath;
				objNewCfgFolder.strName = Path.GetFileNameWithoutExtension(strPath);

				// Only a path not yet registered is added; for a registered one the method only
				// re-sorts the tree.
				if (!hstSelectFolderProperties.ContainsKey(strPath))
				{
					DSSTreeNode objSelectNode = this.trvSubCategory.SelectedNode as DSSTreeNode;
					FolderReference newFolder = CreateCustomFolder(strName, strPath, SelectNode.TreeFolder);

					// The configuration entry is stored both by folder key and by uiType; a later
					// entry with the same uiType replaces the earlier one.
					_hstCfgFdFolderList.Add(GetFolderHashkey(newFolder), objNewCfgFolder);

					if (_hstCfgFdFolderTypeList.ContainsKey(objNewCfgFolder.uiType))
					{
						_hstCfgFdFolderTypeList[objNewCfgFolder.uiType] = objNewCfgFolder;
					}
					else
					{
						_hstCfgFdFolderTypeList.Add(objNewCfgFolder.uiType, objNewCfgFolder);
					}
					CacheOptionManager.AddCfgFdFolder(objNewCfgFolder);
					parentNode = AddFolder(objSelectNode, newFolder, false, true);
					// After the folder's node is in place, every directory below it on disk is
					// added under it.
					AddDirectSubFolders(strPath, parentNode);
				}
			}
			catch (Exception)
			{
			}
			this.trvSubCategory.BeginUpdate();
			this.trvSubCategory.Sort();
			this.trvSubCategory.EndUpdate();

			// GridViewで追加したフォルダを選んだ状態にさせます。
			if (parentNode != null) { this.trvSubCategory.SelectedNode = parentNode; }
		}

		/// <summary>
		/// 設定オプション画面の指定した設定項目を表示
		/// </summary>
		/// <param name="strSubCtg"></param>
		public override void ChangeSubCategory(string strSubCtg)
		{
			// A sub-category name with no matching node does nothing.
			DSSTreeNode tn = (DSSTreeNode)FindSubCategoryNode(strSubCtg);
			if (tn != null)
			{
				string key = GetFolderHashkey(tn.TreeFolder);
				ChangeSubCategoryByKey(key);
			}
		}

		/// <summary>
		/// 設定オプション画面の指定した設定項目を表示
		/// </summary>
		/// <param name="key"></param>
		private void ChangeSubCategoryByKey(string key)
		{
			// The detail control is built on the first call only: it is given the profile, the
			// shared tables and event handlers, and is placed on the panel. Later calls just
			// switch the folder it shows.
			if (this._ucSettingDetail == null)
			{
				_ucSettingDetail = new FolderDesignDetailUC();
				_ucSettingDetail.Profile = this.Profile;

				this._ucSettingDetail.PropertyHash = this._hstFolderProperties;
				this._ucSettingDetail.FolderHash = this._hstFolderList;
				this._ucSettingDetail.FolderPathHash = this._hstFolderPath;
				// イベントを送り返す。
				this._ucSettingDetail.CheckApply += new CheckEventHandler(this.OnCheckApply);
				this._ucSettingDetail.OptionEdited += new SimpleEventHandler(base.OnOptionEdited);
				this._ucSettingDetail.FolderEnabledChanged += new SetBoolEventHandler(_ucSettingDetail_FolderEnabledChanged);
				this._ucSettingDetail.FolderNameChanged += new SetStringEventHandler(_ucSettingDetail_FolderNameChanged);
				this._ucSettingDetail.ParentPropertyChanged += new SetObjectByStringKeyEventHandler(_ucSettingDetail_ParentPropertyChanged);
				this._ucSettingDetail.ChildPropertyChanged += new SetStringEventHandler(_ucSettingDetail_ChildPropertyChanged);
				this._ucSettingDetail.BackupChangedToEnable += new SimpleEventHandler(_ucSettingDetail_BackupChangedToEnable);
				this._ucSettingDetail.FolderPathChanged += new FolderPathChangeEventHandler(_ucSettingDetail_FolderPathChanged);
				this._ucSettingDetail.CleaningOptionChanged += new SimpleEventHandler(_ucSettingDetail_CleaningOptionChanged);
				this._ucSettingDetail.TreeViewUpdated += new SimpleEventHandler(ucSettingDetail_TreeViewUpdated);

				// Runs after Profile and the tables have been assigned above.
				this._ucSettingDetail.CallSetEachProfileSettings();

				this._ucSettingDetail.CategoryChanged += new SetCategoryChangeEventHander( _ucSettingDetail_CategoryChanged );
				//子UCから親UCのメソッドにアクセスするプロパティ
				this._ucSettingDetail.parentSettingUC = this;

				this.pnlSubCategory.Controls.Add(this._ucSettingDetail);
			}

			this._ucSettingDetail.ChangeFolder(key);
		}

		/// <summary>
		/// フォルダ設定画面系のHashtableを最新の状態に更新させる
		/// </summary>
		private void SetHash()
		{
			// Reassigns the current tables to the detail control and to the static lists on
			// OptionBaseForm.
			_ucSettingDetail.PropertyHash = _hstFolderProperties;
			_ucSettingDetail.FolderHash = _hstFolderList;
			_ucSettingDetail.FolderPathHash = _hstFolderPath;
			OptionBaseForm.CfgFdFolderList = _hstCfgFdFolderList;
			OptionBaseForm.CfgFdFolderTypeList = _hstCfgFdFolderTypeList;
			OptionBaseForm.FolderProperties = _hstFolderProperties;
		}

		/// <summary>
		/// 指定keyの子フォルダのFolderType一覧を求める
		/// </summary>
		/// <param name="key">親フォルダのキー</param>
		/// <param name="arrChildFolderTypeList">戻り値（子フォルダのFolderType一覧を格納して戻す）</param>
		private void GetChildFolderTypes(string key, out ArrayList arrChildFolderTypeList)
		{
			// The out list stays null when key has no page, so callers must check it.
			arrChildFolderTypeList = null;
			DictationFolderPropertyPage objParentPropertyPage = (DictationFolderPropertyPage)_hstFolderProperties[key];
			if (objParentPropertyPage == null)
			{
				return;
			}
			string name = objParentPropertyPage.Name;
			// The parent's tree node is found through the page's Name.
			DSSTreeNode objParentNode = (DSSTreeNode)this.FindSubCategoryNode(name);

			arrChildFolderTypeList = new ArrayList();
			arrChildFolderTypeList.Clear();

			CollectedChiledFolderTypes(objParentNode, ref arrChildFolderTypeList);
		}

		/// <summary>
		/// 指定keyの子孫のFolderType一覧を再帰的に求める
		/// </summary>
		/// <param name="trnChild">親フォルダのキー</param>
		/// <param name="arrChildFolderTypeList">戻り値（子フォルダのFolderType一覧を格納して戻す）</param>
		private void CollectedChiledFolderTypes(DSSTreeNode trnChild, ref ArrayList arrChildFolderTypeList)
		{
			// Post-order: descendants are added before their ancestors, and the starting node is
			// included when its Tag is set. A node with a null Tag is left out, but its
			// descendants are still visited. The list holds tree nodes, not FolderType values.
			foreach (DSSTreeNode subNode in trnChild.Nodes)
			{
				CollectedChiledFolderTypes(subNode, ref arrChildFolderTypeList);
			}
			if (trnChild.Tag == null)
			{
				return;
			}

			arrChildFolderTypeList.Add(trnChild);

		}

		/// <summary>
		/// 指定フォルダのパスを求める(選択したフォルダから親フォルダにかけてのパス情報)
		/// </summary>
		/// <param name="node">カスタムフォルダのノード情報</param>
		/// <returns>戻り値（指定フォルダのパスを戻す）</returns>
		private string GetCustomPath(DSSTreeNode node)
		{
			// A null node gives an empty path.
			if (node == null)
			{
				return "";
			}
			DSSTreeNode nd = node;
			string strMakePath = "";
			// Climbs from the node's parent, collecting SubFolder ancestor names nearest first,
			// until the first non-SubFolder ancestor, which replaces node; the node's own name is
			// not included.
			while (true)
			{
				nd = nd.Parent as DSSTreeNode;
				if (nd == null)
				{
					break;
				}
				if (nd.TreeFolder.FolderType != FolderType.SubFolder)
				{
					node = nd;
					break;
				}
				strMakePath = strMakePath + nd.TreeFolder.TargetName.NameIs + "\\";
			}
			string strTmpPath = "";
			string[] arrPath = strMakePath.Split('\\');

			uint type;
			// Reading the pieces backwards puts them top-down, and the empty piece left by the
			// trailing backslash is skipped; collected "B\\A\\" becomes "A\\B\\".
			for (int i = (arrPath.Length - 1); i >= 0; i--)
			{
				if (arrPath[i] != "")
				{
					strTmpPath = strTmpPath + arrPath[i] + "\\";
				}
			}

			// If no non-SubFolder ancestor was found, node is still the starting node. The result
			// prefixes the decimal option type, so type 5 with A and B gives "5\\A\\B\\".
			fileOperation.GetOptionFolderType(out type, node.TreeFolder);
			strTmpPath = type.ToString() + "\\" + strTmpPath;

			return strTmpPath;
		}


		#endregion
	}
}
