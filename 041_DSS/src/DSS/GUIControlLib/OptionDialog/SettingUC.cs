/*
 * Base for one category page of the settings screen: derived classes fill _hstSubCategory with
 * sub-category names mapped to their SettingDetailUC pages and call ChangeSubCategory to show one
 * page in pnlSubCategory while hiding the previous one. Bulk operations such as WriteBackOptions,
 * CallLoadOptions and ResetKeepLinkReturnButtonVisible loop over every page in the table and skip
 * null entries for pages not yet built. The protected On methods and
 * SettingDetailUC_FolderInformationChanged let derived classes relay their pages' events through
 * this control's own events. Pages in the table are disposed together with this control.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DSS.FolderLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// 設定画面の 1 カテゴリ（ユーザー設定、フォルダデザイン、E-mail/FTP、デバイス…）の基底クラスです。
	/// 左のツリー（trvSubCategory）でサブカテゴリを選び、右のパネル（pnlSubCategory）にその詳細設定ページ
	/// （SettingDetailUC）を表示します。ページはサブカテゴリ名をキーに _hstSubCategory に持ちます。
	/// </summary>
	public class SettingUC : UserControl
	{
		#region フィールド
		/// <summary>サブカテゴリ名と詳細設定ページ（未生成なら null）</summary>
		protected Hashtable _hstSubCategory = new Hashtable();
		/// <summary>ツリーのイメージリスト</summary>
		protected ImageList _imglstTreeImages;
		/// <summary>既定のサブカテゴリ名</summary>
		protected string _strDefaultSubCategory;
		/// <summary>選択中のサブカテゴリ名</summary>
		protected string _strSelectedSubCtg;
		/// <summary>データロード中</summary>
		protected bool _blnDataLoading;

		/// <summary>ツリーの位置を示すグループ</summary>
		protected GroupBox grpTreeView;
		/// <summary>サブカテゴリのツリー</summary>
		protected TreeView trvSubCategory;
		/// <summary>詳細設定ページを表示するパネル</summary>
		protected Panel pnlSubCategory;

		private CacheOptionManager cacheOptionManager;
		private OptionBaseForm.ProfileType profile;
		private string profileName;
		private string speakerDevice;
		private int volumeInitValue;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region イベント
		/// <summary>適用ボタンが有効かどうかの問い合わせ</summary>
		public event CheckEventHandler CheckApply;
		/// <summary>設定が変更された</summary>
		public event SimpleEventHandler OptionEdited;
		/// <summary>別のカテゴリへの移動要求</summary>
		public event SetCategoryChangeEventHander CategoryChanged;
		/// <summary>フォルダの設定が変わった</summary>
		public event FolderInformationChangeEventHandler FolderInformationChanged;
		/// <summary>プロファイルが変更された</summary>
		public event ProfileChangeEventHandler ProfileChanged;
		/// <summary>プロファイルが削除された</summary>
		public event ProfileChangeEventHandler ProfileDeleted;
		#endregion

		#region プロパティ
		/// <summary>キャッシュオプションマネージャー</summary>
		public CacheOptionManager CacheOptionManager
		{
			get { return cacheOptionManager; }
			set { cacheOptionManager = value; }
		}

		/// <summary>プロファイル種類</summary>
		public OptionBaseForm.ProfileType Profile
		{
			get { return profile; }
			set { profile = value; }
		}

		/// <summary>プロファイル名</summary>
		public string ProfileName
		{
			get { return profileName; }
			set { profileName = value; }
		}

		/// <summary>通知音を鳴らすスピーカーデバイス</summary>
		public string SpeakerDevice
		{
			get { return speakerDevice; }
			set { speakerDevice = value; }
		}

		/// <summary>通知音の音量の初期値</summary>
		public int VolumeInitValue
		{
			get { return volumeInitValue; }
			set { volumeInitValue = value; }
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SettingUC()
		{
			InitializeComponent();
		}

		#region 派生クラスが実装するメソッド
		/// <summary>
		/// サブカテゴリのハッシュテーブルを作ります。派生クラスはキーを登録してから呼びます。
		/// </summary>
		protected virtual void CreateSubCategoryHash()
		{
			CreateTreeViewImageList();
		}

		/// <summary>
		/// ツリーのイメージリストを作ります。派生クラスは _imglstTreeImages を作ってから呼びます。
		/// </summary>
		protected virtual void CreateTreeViewImageList()
		{
			// A null list leaves the tree's current ImageList untouched, so a category with no
			// icons can skip creating one.
			if (_imglstTreeImages != null)
			{
				trvSubCategory.ImageList = _imglstTreeImages;
			}
		}

		/// <summary>プロファイル種類に応じて画面を作ります</summary>
		public virtual void SetEachProfileSettings()
		{
		}

		/// <summary>フォルダツリーを作ります（フォルダを持つカテゴリが実装します）</summary>
		public virtual void ConstructFolderTree()
		{
		}

		/// <summary>
		/// 指定したサブカテゴリの詳細設定ページを表示します（ページは派生クラスが生成済みであること）。
		/// </summary>
		public virtual void ChangeSubCategory(string strSubCtg)
		{
			// A null, unknown or not-yet-created sub-category leaves both the shown page and
			// _strSelectedSubCtg unchanged.
			if (strSubCtg == null)
				return;

			SettingDetailUC ucNext = _hstSubCategory[strSubCtg] as SettingDetailUC;
			if (ucNext == null)
				return;

			// The old page is hidden only when it differs from the new one, so reselecting the
			// shown page just brings it to the front; hiding the old page fires its
			// OnVisibleChanged, which hides its return button.
			if (!String.IsNullOrEmpty(_strSelectedSubCtg) && _strSelectedSubCtg != strSubCtg)
			{
				SettingDetailUC ucCurrent = _hstSubCategory[_strSelectedSubCtg] as SettingDetailUC;
				if (ucCurrent != null)
					ucCurrent.Visible = false;
			}

			ucNext.Visible = true;
			ucNext.BringToFront();
			_strSelectedSubCtg = strSubCtg;
		}

		/// <summary>
		/// 生成済みのすべての詳細設定ページを書き戻します。失敗したページを表示して false を返します。
		/// </summary>
		public virtual bool WriteBackOptions()
		{
			// Hashtable order is unspecified, so pages are checked in hash order rather than tree
			// order; the first page that fails is shown, and the pages after it are not written
			// back.
			foreach (DictionaryEntry de in _hstSubCategory)
			{
				SettingDetailUC ucDetail = de.Value as SettingDetailUC;
				if (ucDetail == null)
					continue;

				if (!ucDetail.WriteBackOptions())
				{
					ChangeSubCategory(de.Key.ToString());
					return false;
				}
			}
			return true;
		}

		/// <summary>生成済みのすべての詳細設定ページを読み込み直します</summary>
		public virtual void CallLoadOptions()
		{
			// The foreach casts each value to SettingDetailUC, so the table must hold only such
			// pages or null; null entries are skipped.
			foreach (SettingDetailUC ucDetail in _hstSubCategory.Values)
			{
				if (ucDetail != null)
					ucDetail.CallLoadOptions();
			}
		}
		#endregion

		#region 公開メソッド
		/// <summary>サブカテゴリの詳細設定ページ（未生成なら null）</summary>
		public SettingDetailUC GetSubCategory(string strSubCtg)
		{
			if (strSubCtg == null)
				return null;

			// Hashtable returns null for a missing key, so an unknown name and a page not yet
			// created both give null.
			return _hstSubCategory[strSubCtg] as SettingDetailUC;
		}

		/// <summary>各ページの戻るボタンの保持をやめ、戻るボタンを隠します</summary>
		public void ResetKeepLinkReturnButtonVisible()
		{
			foreach (SettingDetailUC ucDetail in _hstSubCategory.Values)
			{
				if (ucDetail != null)
				{
					// The flag is cleared before hiding, so later visibility changes also hide the
					// button.
					ucDetail.KeepLinkReturnButtonVisible = false;
					ucDetail.HideLinkReturnButton();
				}
			}
		}
		#endregion

		#region 派生クラス向けメソッド
		/// <summary>
		/// タグ（サブカテゴリ名・フォルダのキー）か表示名がサブカテゴリ名と同じノードを探します。
		/// </summary>
		protected TreeNode FindSubCategoryNode(string strSubCtg)
		{
			if (strSubCtg == null)
				return null;

			// Every node is searched by Tag before any node is searched by Text, so a Tag match
			// deep in the tree beats a Text match at the top; within each pass the search is
			// depth-first and returns the first hit.
			TreeNode node = FindNode(trvSubCategory.Nodes, strSubCtg, true);
			if (node == null)
				node = FindNode(trvSubCategory.Nodes, strSubCtg, false);
			return node;
		}

		private TreeNode FindNode(TreeNodeCollection nodes, string strSubCtg, bool byTag)
		{
			foreach (TreeNode node in nodes)
			{
				// Nodes without a Tag never match in the Tag pass.
				if (byTag ? (node.Tag != null && node.Tag.ToString() == strSubCtg) : node.Text == strSubCtg)
					return node;

				TreeNode found = FindNode(node.Nodes, strSubCtg, byTag);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>1 なら true</summary>
		protected bool UintToBool(uint value)
		{
			// Only exactly 1 maps to true; 2 gives false.
			return (1 == value);
		}

		/// <summary>true なら 1、false なら 0</summary>
		protected uint BoolToUint(bool value)
		{
			return (value ? 1u : 0u);
		}

		/// <summary>フォルダのキー</summary>
		protected string GetFolderHashkey(FolderReference folder)
		{
			// Gives the same key as the static OptionBaseForm.GetFolderHashkey, which it calls.
			return OptionBaseForm.GetFolderHashkey(folder);
		}

		/// <summary>適用ボタンが有効か（未適用の変更があるか）</summary>
		protected bool OnCheckApply()
		{
			// Without a subscriber the answer is false.
			if (CheckApply != null)
				return CheckApply();
			return false;
		}

		/// <summary>設定が変更されたことを通知します</summary>
		protected virtual void OnOptionEdited()
		{
			if (OptionEdited != null)
				OptionEdited();
		}

		/// <summary>別のカテゴリへの移動を要求します</summary>
		protected void OnCategoryChanged(object sender, CategoryChangeEventArgs objArgs)
		{
			if (CategoryChanged != null)
				CategoryChanged(sender, objArgs);
		}

		/// <summary>詳細設定ページからのフォルダの設定の変更を親へ伝えます</summary>
		protected void SettingDetailUC_FolderInformationChanged(uint uintFolderType)
		{
			if (FolderInformationChanged != null)
				FolderInformationChanged(uintFolderType);
		}

		/// <summary>プロファイルが変更されたことを親へ伝えます</summary>
		protected void OnProfileChanged(OptionManagement.XmlData profile)
		{
			if (ProfileChanged != null)
				ProfileChanged(profile);
		}

		/// <summary>プロファイルが削除されたことを親へ伝えます</summary>
		protected void OnProfileDeleted(OptionManagement.XmlData profile)
		{
			if (ProfileDeleted != null)
				ProfileDeleted(profile);
		}
		#endregion

		#region 後始末
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Pages in the table are disposed even when they are not currently shown in the
				// panel; pages already disposed are skipped.
				foreach (SettingDetailUC ucDetail in _hstSubCategory.Values)
				{
					if (ucDetail != null && !ucDetail.IsDisposed)
						ucDetail.Dispose();
				}
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// Controls added earlier sit higher in the z-order, so the panel is in front and the tree
		/// covers the group box, which has the same location and size.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpTreeView = new GroupBox();
			this.trvSubCategory = new TreeView();
			this.pnlSubCategory = new Panel();
			this.SuspendLayout();
			// 
			// grpTreeView
			// 
			this.grpTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.grpTreeView.Location = new System.Drawing.Point(12, 12);
			this.grpTreeView.Name = "grpTreeView";
			this.grpTreeView.Size = new System.Drawing.Size(220, 536);
			this.grpTreeView.TabIndex = 0;
			this.grpTreeView.TabStop = false;
			// 
			// trvSubCategory
			// 
			this.trvSubCategory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.trvSubCategory.HideSelection = false;
			this.trvSubCategory.Location = new System.Drawing.Point(12, 12);
			this.trvSubCategory.Name = "trvSubCategory";
			this.trvSubCategory.Size = new System.Drawing.Size(220, 536);
			this.trvSubCategory.TabIndex = 1;
			// 
			// pnlSubCategory
			// 
			this.pnlSubCategory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlSubCategory.Location = new System.Drawing.Point(240, 12);
			this.pnlSubCategory.Name = "pnlSubCategory";
			this.pnlSubCategory.Size = new System.Drawing.Size(642, 536);
			this.pnlSubCategory.TabIndex = 2;
			// 
			// SettingUC
			// 
			this.Controls.Add(this.pnlSubCategory);
			this.Controls.Add(this.trvSubCategory);
			this.Controls.Add(this.grpTreeView);
			this.Dock = DockStyle.Fill;
			this.Name = "SettingUC";
			this.Size = new System.Drawing.Size(894, 560);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
