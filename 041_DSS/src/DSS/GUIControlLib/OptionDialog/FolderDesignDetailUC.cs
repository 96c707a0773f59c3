/*
 * Shows one folder's property page in a PropertyGrid and turns each grid edit into events for the
 * folder design page. The owner supplies PropertyHash, FolderHash and FolderPathHash, all keyed by
 * folder key, and then calls ChangeFolder. The key stored there is what
 * prgFolder_PropertyValueChanged uses to find the FolderReference. One edit can raise several
 * events in a fixed order: the property's own event, then cleaning, child, parent and tree events,
 * and finally ApplySetting.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// フォルダデザインの右側のページです。選んだフォルダのプロパティページをプロパティグリッドで編集し、
	/// 変わった項目（有効・名前・パス・バックアップ・クリーニング、子フォルダに引き継ぐ設定）をフォルダデザインに
	/// 通知します。
	/// </summary>
	public class FolderDesignDetailUC : SettingDetailUC
	{
		#region フィールド
		/// <summary>
		/// The owner replaces this table through PropertyHash, and ChangeFolder and
		/// ChangeFolderEnabled look pages up in it by folder key.
		/// </summary>
		private Hashtable _hstPropertyHash = new Hashtable();
		/// <summary>
		/// When a value changes, this table is looked up with the current key to get the folder's
		/// type, ID and subfolders.
		/// </summary>
		private Hashtable _hstFolderHash = new Hashtable();
		private Hashtable _hstFolderPathHash = new Hashtable();
		/// <summary>表示中のフォルダのキー</summary>
		private string _strCurrentKey;

		private PropertyGrid prgFolder;
		private Button btnReturn;
		#endregion

		#region イベント
		/// <summary>フォルダの有効・無効が変わった</summary>
		public event SetBoolEventHandler FolderEnabledChanged;
		/// <summary>フォルダの名前が変わった</summary>
		public event SetStringEventHandler FolderNameChanged;
		/// <summary>子フォルダに引き継ぐ設定が変わった（項目名・値・項目を持つ型・表示名）</summary>
		public event SetObjectByStringKeyEventHandler ParentPropertyChanged;
		/// <summary>サブフォルダの設定が変わった（項目名）</summary>
		public event SetStringEventHandler ChildPropertyChanged;
		/// <summary>バックアップが有効になった</summary>
		public event SimpleEventHandler BackupChangedToEnable;
		/// <summary>フォルダのパスが変わった</summary>
		public event FolderPathChangeEventHandler FolderPathChanged;
		/// <summary>クリーニングの設定が変わった</summary>
		public event SimpleEventHandler CleaningOptionChanged;
		/// <summary>ツリーの表示（ロック・暗号化の印）を描き直す</summary>
		public event SimpleEventHandler TreeViewUpdated;
		#endregion

		#region プロパティ
		/// <summary>キーとプロパティページ</summary>
		public Hashtable PropertyHash
		{
			get { return _hstPropertyHash; }
			set { _hstPropertyHash = value; }
		}

		/// <summary>キーとフォルダ</summary>
		public Hashtable FolderHash
		{
			get { return _hstFolderHash; }
			set { _hstFolderHash = value; }
		}

		/// <summary>キーとフォルダのパス</summary>
		public Hashtable FolderPathHash
		{
			get { return _hstFolderPathHash; }
			set { _hstFolderPathHash = value; }
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FolderDesignDetailUC()
		{
			InitializeComponent();
		}

		#region 公開メソッド
		/// <summary>キーのフォルダのプロパティページを表示します</summary>
		public void ChangeFolder(string key)
		{
			_strCurrentKey = key;
			// An unknown key gives null and an empty grid, so no edits can follow for it.
			prgFolder.SelectedObject = _hstPropertyHash[key];
		}

		/// <summary>キーのフォルダの有効・無効を変えます</summary>
		public void ChangeFolderEnabled(string key, bool blnEnabled)
		{
			DictationFolderPropertyPage page = _hstPropertyHash[key] as DictationFolderPropertyPage;
			// Keys whose page is not a DictationFolderPropertyPage are ignored.
			if (page == null)
				return;

			page.Enabled = blnEnabled;
			// Refresh makes the grid show the value that was just set from code.
			prgFolder.Refresh();
		}

		/// <summary>表示を更新します</summary>
		public void PropertyRefresh()
		{
			prgFolder.Refresh();
		}

		/// <summary>戻るボタンが表示されているか</summary>
		public bool LinkReturnButtonVisible()
		{
			return btnReturn.Visible;
		}

		public override void ShowLinkReturnButton()
		{
			btnReturn.Show();
		}

		public override void HideLinkReturnButton()
		{
			btnReturn.Hide();
		}
		#endregion

		#region イベントハンドラ
		/// <summary>
		/// プロパティグリッドで値が変わった：変わった項目に応じて通知し、編集されたことを伝えます。
		/// </summary>
		private void prgFolder_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Without a descriptor there is no property name, and without a current key there is
			// no folder to report on.
			if (e.ChangedItem == null || e.ChangedItem.PropertyDescriptor == null || _strCurrentKey == null)
				return;

			string name = e.ChangedItem.PropertyDescriptor.Name;
			object value = e.ChangedItem.Value;
			// This can be null; the Enabled, Name and Backup events still fire, but the path,
			// child and parent events need the folder.
			FolderReference folder = _hstFolderHash[_strCurrentKey] as FolderReference;

			switch (name)
			{
				// The switch goes by descriptor name; names not listed skip to the common steps
				// below.
				case "Enabled":
					if (FolderEnabledChanged != null && value is bool)
						FolderEnabledChanged((bool)value);
					break;
				case "Name":
				// NameDummy is reported exactly like Name.
				case "NameDummy":
					if (FolderNameChanged != null)
						FolderNameChanged(value as string);
					break;
				case "EditPath":
					if (FolderPathChanged != null && folder != null)
						FolderPathChanged((uint)folder.FolderType, (uint)folder.FolderID, e.OldValue as string, value as string);
					break;
				case "Backup":
					// Only a change to true is reported, so turning backup off raises nothing
					// here.
					if (BackupChangedToEnable != null && value is bool && (bool)value)
						BackupChangedToEnable();
					break;
			}
			// Any property declared on Clean counts as a cleaning change, whatever its name.
			if (e.ChangedItem.PropertyDescriptor.ComponentType == typeof(Clean) && CleaningOptionChanged != null)
			{
				CleaningOptionChanged();
			}

			// サブフォルダ・カスタムフォルダの設定は親に、子を持つフォルダの設定は子に伝える
			if (folder != null && (folder.FolderType == FolderType.SubFolder || folder.FolderType == FolderType.CustomFolder))
			{
				if (ChildPropertyChanged != null)
					ChildPropertyChanged(name);
			}
			// A subfolder that has subfolders of its own gets both the child and the parent event
			// for one edit.
			if (folder != null && folder.SubFolders != null && folder.SubFolders.Count > 0)
			{
				if (ParentPropertyChanged != null)
					ParentPropertyChanged(name, value, e.ChangedItem.PropertyDescriptor.ComponentType, e.ChangedItem.Label);
			}

			// This is raised after every accepted change, not only for lock or encryption
			// properties.
			if (TreeViewUpdated != null)
				TreeViewUpdated();

			// ApplySetting runs last, after every event handler has seen the change.
			ApplySetting();
		}

		private void btnReturn_Click(object sender, EventArgs e)
		{
			// This returns to the stored return category and subcategory; the button starts hidden
			// and is shown only by ShowLinkReturnButton.
			OnChangeCategory(null, null, _strReturnCategory, _strReturnSubCategory, null);
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// The anchors let the grid grow with the page while the return button stays at the top
		/// right.
		/// </summary>
		private void InitializeComponent()
		{
			this.prgFolder = new PropertyGrid();
			this.btnReturn = new Button();
			this.SuspendLayout();
			// 
			// btnReturn
			// 
			this.btnReturn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnReturn.Image = Accessor.GetImage("DM_TM_BackToOriginalPage");
			this.btnReturn.Location = new Point(560, 0);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.Size = new Size(80, 24);
			this.btnReturn.TabIndex = 1;
			this.btnReturn.Visible = false;
			this.btnReturn.Click += new EventHandler(this.btnReturn_Click);
			// 
			// prgFolder
			// 
			this.prgFolder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.prgFolder.Location = new Point(0, 28);
			this.prgFolder.Name = "prgFolder";
			this.prgFolder.Size = new Size(640, 508);
			this.prgFolder.TabIndex = 0;
			this.prgFolder.ToolbarVisible = false;
			this.prgFolder.PropertyValueChanged += new PropertyValueChangedEventHandler(this.prgFolder_PropertyValueChanged);
			// 
			// FolderDesignDetailUC
			// 
			this.Controls.Add(this.btnReturn);
			this.Controls.Add(this.prgFolder);
			this.Name = "FolderDesignDetailUC";
			this.Size = new Size(640, 536);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
