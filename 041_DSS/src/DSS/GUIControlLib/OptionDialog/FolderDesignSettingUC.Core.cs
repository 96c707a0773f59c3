/*
 * Holds the shared state of the folder design page: Hashtables keyed by the string from
 * GetFolderHashkey, change sets for added, removed and renamed subfolders, and the folder-type
 * rules and path and name checks that decide where folders may be made. AddFolder builds the tree
 * recursively and fills the key tables as it goes. LoadOptions sets _blnDataLoading for the whole
 * load and clears it even when loading throws. IsOverlapFolderPath reports a path that equals,
 * contains or lies inside any stored folder path, comparing normalized paths without case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// フォルダデザインページの、ほかの部分が使うフィールド・コンストラクタ・フォルダツリーの作成です。
	/// フォルダはキー（OptionBaseForm.GetFolderHashkey）でプロパティページ・フォルダ・パス等の表に持ちます。
	/// </summary>
	public partial class FolderDesignSettingUC : SettingUC
	{
		#region 定数
		/// <summary>無効フォルダのイメージキー</summary>
		private const string cDISABLEFOLDER = "DisableFolder";
		/// <summary>所有者管理のイメージキー</summary>
		private const string cOWNERSHIP = "OwnerShip";
		/// <summary>暗号化のイメージキー</summary>
		private const string cENCRYPTED = "Encrypted";
		/// <summary>変更不可のイメージキー</summary>
		private const string cCANNOTCHANGE = "CannotChange";
		/// <summary>カスタムフォルダのフォルダ種別（XML）の始まり</summary>
		private const uint cCUSTOMFOLDER = CfgFdFolder.cCUSTOMFOLDER;
		/// <summary>サブフォルダのフォルダ種別（XML）の始まり（カスタムフォルダの範囲の終わり）</summary>
		private const uint cSUBFOLDER = CfgFdFolder.cCUSTOMSUBFOLDER;
		/// <summary>
		/// 新しいカスタムフォルダを置くフォルダのパス（エイリアス）。パスを持たないトレイ（ディクテーション
		/// トレイ等）に作るカスタムフォルダは、ダウンロードトレイと同じこのフォルダの下に作ります。
		/// </summary>
		private const string cMESSAGEFOLDER = @"[PersonalFolder]DORVETRO\Message";
		#endregion

		#region フォルダ種別の判定
		/// <summary>
		/// カスタムフォルダを持つトレイ（ディクテーショントレイ、トランスクリプショニストトレイ、ドキュメント
		/// トレイ。018 の FolderDesignFacade.IsEnableCustomFolder と同じ規則）
		/// </summary>
		private static bool IsCustomFolderTray(FolderType type)
		{
			return type == FolderType.DictationTray || type == FolderType.TranscriptionistTray
				|| type == FolderType.DocumentTray;
		}

		/// <summary>
		/// ダウンロードトレイのフォルダ A～G
		/// </summary>
		private static bool IsFolderAtoG(FolderType type)
		{
			// This is a range check, so any type whose enum value lies between FolderA and FolderG
			// inclusive passes.
			return type >= FolderType.FolderA && type <= FolderType.FolderG;
		}

		/// <summary>
		/// このページで作ったフォルダ（カスタムフォルダとサブフォルダ）
		/// </summary>
		private static bool IsUserFolder(FolderType type)
		{
			return type == FolderType.CustomFolder || type == FolderType.SubFolder;
		}

		/// <summary>
		/// サブフォルダを作れるフォルダ：自分のディレクトリを持つフォルダ（018 の仮想フォルダ、つまりディクテーション・
		/// ダウンロード・ドキュメント・トランスクリプショニストの各トレイ、送信トレイ、音声認識のフォルダでない）のうち、
		/// バックアップとごみ箱を除くもの（018 の FolderDesignFacade.IsEnableSubFolder と同じ規則）
		/// </summary>
		private static bool CanHoldSubFolders(FolderType type)
		{
			// Only the listed types return false; any other type, including CustomFolder and
			// SubFolder, can hold subfolders.
			switch (type)
			{
				case FolderType.Unknown:
				case FolderType.PCRoot:
				case FolderType.DeviceManager:
				case FolderType.DeviceRoot:
				case FolderType.Backup:
				case FolderType.RecycleBox:
				case FolderType.DictationTray:
				case FolderType.DownloadTray:
				case FolderType.DictationOutBox:
				case FolderType.DocumentTray:
				case FolderType.TranscriptionistTray:
				case FolderType.DocumentOutBox:
				case FolderType.SpeechRecognition:
				case FolderType.SpeechRecognitionQueue:
				case FolderType.SpeechRecognitionFinished:
					return false;
			}
			return true;
		}

		/// <summary>
		/// パスが、このページのフォルダ（excludePath のフォルダを除く）かオフラインの基準フォルダと重なる
		/// （同じ・含む・含まれる）か（018 の NameAndPathCheck.IsOverlapPath の、このページのパスの表に対する版）
		/// </summary>
		private bool IsOverlapFolderPath(string targetPath, string excludePath, string offlineBasePath)
		{
			// A null or empty target never overlaps anything.
			if (string.IsNullOrEmpty(targetPath))
			{
				return false;
			}
			// The offline base is checked first, and excludePath does not apply to it.
			if (!string.IsNullOrEmpty(offlineBasePath) && IsOverlapPath(targetPath, offlineBasePath))
			{
				return true;
			}
			foreach (object value in _hstFolderPath.Values)
			{
				string path = value as string;
				if (string.IsNullOrEmpty(path))
				{
					continue;
				}
				// Skipping excludePath lets a folder keep its own current path; any stored path
				// equal to it is skipped, whichever key holds it.
				if (!string.IsNullOrEmpty(excludePath) && IsSamePath(path, excludePath))
				{
					continue;
				}
				// E.g. "C:\A" and "c:/a/b/" normalize to "C:\A\" and "c:\a\b\", and the second
				// starts with the first ignoring case, so they overlap.
				if (IsOverlapPath(targetPath, path))
				{
					return true;
				}
			}
			return false;
		}

		private static string NormalizePath(string path)
		{
			// Expects a non-null path. Slashes become backslashes and exactly one trailing
			// separator is kept, so "C:\A" equals "C:\A\\", and "C:\AB\" does not start with
			// "C:\A\".
			string normalized = path.Replace('/', '\\').TrimEnd('\\');
			return normalized + "\\";
		}

		private static bool IsSamePath(string path1, string path2)
		{
			// E.g. "C:/Data" and "c:\data\" are the same path.
			return string.Equals(NormalizePath(path1), NormalizePath(path2), StringComparison.OrdinalIgnoreCase);
		}

		private static bool IsOverlapPath(string path1, string path2)
		{
			string p1 = NormalizePath(path1);
			string p2 = NormalizePath(path2);
			// Overlap counts in either direction: the same path, the first inside the second, or
			// the second inside the first.
			return p1.StartsWith(p2, StringComparison.OrdinalIgnoreCase) || p2.StartsWith(p1, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// フォルダの並び（folders）に、self 以外でその名前（大文字小文字を区別しない）のフォルダがあるか
		/// </summary>
		private static bool ExistsFolderName(string name, FolderReference self, List<FolderReference> folders)
		{
			// A null list has no names to clash with.
			if (folders == null)
			{
				return false;
			}
			foreach (FolderReference folder in folders)
			{
				// self is skipped by reference only, so another object for the same folder still
				// counts as a clash; folders without a TargetName are ignored.
				if (folder == null || object.ReferenceEquals(folder, self) || folder.TargetName == null)
				{
					continue;
				}
				// The comparison ignores case, so "Work" clashes with "WORK".
				if (string.Equals(folder.TargetName.NameIs, name, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region フィールド
		private System.ComponentModel.IContainer components = null;

		/// <summary>ファイル操作</summary>
		private FileOperation fileOperation;
		/// <summary>モジュール種別</summary>
		private OptionManagement.ModuleType moduleType;

		/// <summary>キーとプロパティページ</summary>
		private Hashtable _hstFolderProperties = new Hashtable();
		/// <summary>キーとフォルダ</summary>
		private Hashtable _hstFolderList = new Hashtable();
		/// <summary>キーとフォルダのパス</summary>
		private Hashtable _hstFolderPath = new Hashtable();
		/// <summary>キーと親フォルダ</summary>
		private Hashtable _hstParentFolder = new Hashtable();
		/// <summary>フォルダ種別とキー（種別ごとの最初のフォルダ）</summary>
		private Hashtable _hstFoldertypes = new Hashtable();
		/// <summary>カスタムフォルダ・サブフォルダのキーと親フォルダ</summary>
		private Hashtable _hstCustomFolderTypes = new Hashtable();
		/// <summary>キーと CfgFdFolder</summary>
		private Hashtable _hstCfgFdFolderList = new Hashtable();
		/// <summary>フォルダ種別（XML）と CfgFdFolder</summary>
		private Hashtable _hstCfgFdFolderTypeList = new Hashtable();
		/// <summary>追加したサブフォルダ（キーとフォルダ）</summary>
		private Hashtable _hstAddSubFolder = new Hashtable();
		/// <summary>削除したサブフォルダ（キーとフォルダ）</summary>
		private Hashtable _hstRemoveSubFolder = new Hashtable();
		/// <summary>名前を変えたフォルダ（元のパスとキー）</summary>
		private Hashtable _hstRenameFolder = new Hashtable();
		/// <summary>サブフォルダの作成・削除・名前変更の要求</summary>
		private SubFolderCommandRequest subFolderRequest = new SubFolderCommandRequest();
		/// <summary>親と違う設定を持つ削除したカテゴリフォルダ</summary>
		private List<NodeParty> nodePartyList = new List<NodeParty>();
		/// <summary>ファイル操作から読んだ最上位フォルダ</summary>
		private List<FolderReference> _folderList = new List<FolderReference>();
		/// <summary>ほかのページで設定が変わったフォルダ種別（XML）</summary>
		private ArrayList _arrChangedFolders = new ArrayList();
		/// <summary>フォルダの詳細設定ページ</summary>
		private FolderDesignDetailUC _ucSettingDetail;
		/// <summary>既存のフォルダを選ぶダイアログ</summary>
		private FolderBrowserDialog dlgFldBrowser = new FolderBrowserDialog();

		/// <summary>最初の読み込みが済んだか（以降は変わったフォルダだけ更新）</summary>
		private bool _blnFirstLoad;
		/// <summary>子ノードのチェックを変更中</summary>
		private bool _blnChildNodeChecking;
		/// <summary>E-mail・FTP のプロファイル作成でほかのページへ移ったか</summary>
		private bool _isCreateEmailFTPProfileNotify;
		/// <summary>フォルダを移動したか</summary>
		private bool isMove;

		private LockButton btnAdd;
		private LockButton btnRemove;
		private LockButton btnNew;
		#endregion

		#region イベント
		/// <summary>
		/// フォルダのパスが変わった（フォルダ種別・フォルダ ID・変更前と変更後のパス）
		/// </summary>
		public event FolderPathChangeEventHandler FolderPathChanged;
		#endregion

		/// <summary>フォルダを移動したか</summary>
		private bool IsMove
		{
			get { return isMove; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FolderDesignSettingUC()
		{
			InitializeComponent();

			// Both are taken once at construction and kept for the life of the page.
			fileOperation = AppCoreModule.GetFileOperation();
			moduleType = UtilDataManager.GetInstance().ModuleType;

			// The tree's check boxes show each folder's enabled state, which AddFolder sets for
			// every node.
			trvSubCategory.CheckBoxes = true;
			trvSubCategory.ShowRootLines = true;
			CreateSubCategoryHash();
		}

		#region 公開メソッド
		/// <summary>
		/// ほかのページでフォルダの設定（XML のフォルダ種別）が変わったことを受け取ります。
		/// 次に読み込むときにそのフォルダを更新します。
		/// </summary>
		public void FolderInformationChange(uint uintFolderType)
		{
			// Each type is kept once, so repeated notices for one type lead to a single update.
			if (!_arrChangedFolders.Contains(uintFolderType))
			{
				_arrChangedFolders.Add(uintFolderType);
			}
		}
		#endregion

		#region 読み込み
		/// <summary>ボタンの文字列を設定します</summary>
		private void SetControls()
		{
			btnNew.Text = Glossary.GetString((int)Glossary.ID.FOLDERDESIGN_NEW_FOLDER);
			btnAdd.Text = Glossary.GetString((int)Glossary.ID.FOLDERDESIGN_ADD_FOLDER);
			btnRemove.Text = Glossary.GetString((int)Glossary.ID.FOLDERDESIGN_REMOVE_FOLDER);
			// All three buttons start disabled whatever is selected.
			btnNew.Enabled = false;
			btnAdd.Enabled = false;
			btnRemove.Enabled = false;
		}

		/// <summary>
		/// フォルダツリーを読み込み（読み込み済みなら変わったフォルダを更新し）、共有するフォルダ情報を設定します。
		/// </summary>
		private void LoadOptions()
		{
			// Without the cache manager nothing loads and _blnDataLoading is not touched.
			if (CacheOptionManager == null)
				return;

			// The flag is set before loading and cleared in finally, so an exception in
			// LoadFolderList, SetFolders or SetHash cannot leave it set.
			_blnDataLoading = true;
			try
			{
				LoadFolderList();
				SetFolders();
				// SetHash needs the detail page; before it exists, only the tree and the tables
				// are filled.
				if (_ucSettingDetail != null)
				{
					SetHash();
				}
			}
			finally
			{
				_blnDataLoading = false;
			}
		}
		#endregion

		#region フォルダツリー
		/// <summary>
		/// フォルダをツリーに追加し、そのプロパティページを読み込みます。
		/// </summary>
		/// <param name="trnParent">親ノード（null なら最上位）</param>
		/// <param name="folder">追加するフォルダ</param>
		/// <param name="blnAddSubFolders">フォルダのサブフォルダも追加するか</param>
		/// <param name="blnAddToParent">親フォルダのサブフォルダに加えるか（新しく作ったフォルダ）</param>
		/// <returns>追加したノード</returns>
		private DSSTreeNode AddFolder(DSSTreeNode trnParent, FolderReference folder, bool blnAddSubFolders, bool blnAddToParent)
		{
			// A null folder returns null without touching any table.
			if (folder == null)
				return null;

			FolderReference parentFolder = (trnParent != null) ? trnParent.TreeFolder : null;
			// The key indexes every table, so a second folder with the same key overwrites the
			// first in _hstFolderList and _hstParentFolder.
			string key = GetFolderHashkey(folder);

			_hstFolderList[key] = folder;
			if (parentFolder != null)
			{
				_hstParentFolder[key] = parentFolder;
				// Only new folders are added to the parent's SubFolders, loaded folders are
				// already there, and the Contains check prevents a duplicate entry.
				if (blnAddToParent)
				{
					if (parentFolder.SubFolders == null)
						parentFolder.SubFolders = new List<FolderReference>();
					if (!parentFolder.SubFolders.Contains(folder))
						parentFolder.SubFolders.Add(folder);
				}
			}
			// The first key recorded for a type wins, and later folders of that type are not
			// stored here.
			if (!_hstFoldertypes.ContainsKey(folder.FolderType))
			{
				_hstFoldertypes.Add(folder.FolderType, key);
			}

			// This runs before the node is built because the Checked value below reads the page
			// from _hstFolderProperties.
			LoadFolder(folder, parentFolder);

			// A folder with no target path is treated as local.
			bool isNet = (folder.TargetPath != null) && FolderAccessChecker.GetInstance().IsNetwork(folder.TargetPath.PathIs);
			DSSTreeNode node = new DSSTreeNode();
			node.TreeFolder = folder;
			node.Name = key;
			node.Tag = key;
			node.Text = (folder.TargetName != null) ? folder.TargetName.NameIs : String.Empty;
			// E.g. a network DictationTray gets "DictationTray_Close_Network" here and
			// "DictationTray_Open_Network" when selected.
			node.ImageKey = CreateImageKeyString(folder.FolderType, false, isNet);
			node.SelectedImageKey = CreateImageKeyString(folder.FolderType, true, isNet);
			DictationFolderPropertyPage page = _hstFolderProperties[key] as DictationFolderPropertyPage;
			// The property page's Enabled wins; without a page, a missing Enabled object counts as
			// enabled.
			node.Checked = (page != null) ? page.Enabled : (folder.Enabled == null || folder.Enabled.Enabled);

			if (trnParent != null)
				trnParent.Nodes.Add(node);
			else
				trvSubCategory.Nodes.Add(node);

			// The recursion passes blnAddToParent as false because these subfolders already belong
			// to the folder.
			if (blnAddSubFolders && folder.SubFolders != null)
			{
				foreach (FolderReference subFolder in folder.SubFolders)
				{
					AddFolder(node, subFolder, true, false);
				}
			}
			return node;
		}

		/// <summary>
		/// フォルダ種別と ID が同じフォルダのノードを探します。
		/// </summary>
		/// <param name="nodes">探すノード</param>
		/// <param name="type">フォルダ種別</param>
		/// <param name="folderID">フォルダ ID</param>
		/// <param name="blnSearchAll">子孫のノードも探すか</param>
		/// <param name="blnRemove">見つけたノードを取り除くか</param>
		private DSSTreeNode FindNode(TreeNodeCollection nodes, FolderType type, int folderID, bool blnSearchAll, bool blnRemove)
		{
			// The search is depth-first and returns the first match; nodes that are not
			// DSSTreeNode, or have no folder, are skipped along with their children.
			foreach (TreeNode treeNode in nodes)
			{
				DSSTreeNode node = treeNode as DSSTreeNode;
				if (node == null || node.TreeFolder == null)
					continue;

				// Nodes match by folder type and ID, not by reference, and with blnRemove the node
				// is detached before it is returned.
				if (node.TreeFolder.FolderType == type && node.TreeFolder.FolderID == folderID)
				{
					if (blnRemove)
						node.Remove();
					return node;
				}
				if (blnSearchAll)
				{
					DSSTreeNode found = FindNode(node.Nodes, type, folderID, true, blnRemove);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		/// <summary>
		/// 親フォルダのサブフォルダにフォルダがあるか調べ、blnRemove なら取り除きます。
		/// </summary>
		private bool FindFolder(FolderReference parentFolder, FolderReference folder, bool blnRemove)
		{
			if (parentFolder == null || parentFolder.SubFolders == null || folder == null)
				return false;

			for (int i = 0; i < parentFolder.SubFolders.Count; i++)
			{
				FolderReference subFolder = parentFolder.SubFolders[i];
				// A folder matches by reference or by equal type and ID, and only the first match
				// is removed.
				if (subFolder == folder || (subFolder.FolderType == folder.FolderType && subFolder.FolderID == folder.FolderID))
				{
					if (blnRemove)
						parentFolder.SubFolders.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// ツリーのイメージのキー（フォルダ種別・開いているか・ネットワーク上か）
		/// </summary>
		private string CreateImageKeyString(FolderType type, bool blnOpen, bool blnNetwork)
		{
			// The key always ends in _Open or _Close, with _Network appended for network folders,
			// so the image list must hold a key for each combination in use.
			return type.ToString() + (blnOpen ? "_Open" : "_Close") + (blnNetwork ? "_Network" : "");
		}

		/// <summary>
		/// 適応（アダプテーション）のフォルダを設定できるか：音声認識と適応が有効なとき
		/// </summary>
		private bool CheckAdaptationEnabled()
		{
			CfgWfVRGeneral cfgVRGeneral = null;
			// A null result from the cache counts as disabled.
			CacheOptionManager.GetCfgWfVRGeneral(out cfgVRGeneral);
			// Both uiEnableVR and uiDoAdaptation must convert to true.
			return (cfgVRGeneral != null) && UintToBool(cfgVRGeneral.uiEnableVR) && UintToBool(cfgVRGeneral.uiDoAdaptation);
		}
		#endregion
	}
}
