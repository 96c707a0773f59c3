/*
 * Works like the mail setting, but with a list of FTP profiles. Enabled is the only browsable row,
 * and the setters raise PropertyChanged. Switching the setting on with an empty profile list,
 * while no folder data is loading, asks listeners for an FTP profile by passing false. Clone
 * copies through CreateObject without raising events, and ToString joins the profile names with
 * ';'.
 */
using System;
using System.ComponentModel;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// フォルダのプロパティの「FTP で送信」（フォルダに入ったファイルを自動で FTP 送信する設定）です。
	/// FTP プロファイルのないまま有効にすると、プロファイルの作成を求める CreateProfileNotify が発生します。
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SubmitForFTP : PropertyPage, ICloneable
	{
		protected bool _blnEnabled;
		/// <summary>設定のダイアログ・表示の題名</summary>
		protected string _dialogTitle;
		private bool _blnLocked;
		private bool _blnPrompt;
		private FTPProfileList _profiles = new FTPProfileList();

		/// <summary>
		/// FTP プロファイルの作成を求めるときに発生します（引数はメールのとき true、FTP のとき false）。
		/// </summary>
		public event DictationFolderPropertyPage.CreateEmailFTPProfileNotifyEventHandler CreateProfileNotify;

		/// <summary>
		/// 有効・無効が切り替わったときに発生します。
		/// </summary>
		public event EnabledChangecdEventHandler EnabledChanged;

		public SubmitForFTP()
		{
			_dialogTitle = Glossary.GetString((int)EnumResourceName.OperationSubmitFTP);
		}

		[TypeConverter(typeof(BoolConverter))]
		[DefaultValue(false)]
		[ReadOnly(false)]
		[ResourceDisplayName((int)GlossaryEnum.趙_啟用)]
		public bool Enabled
		{
			get { return _blnEnabled; }
			set
			{
				_blnEnabled = value;
				OnPropertyChanged();
				OnEnabledChanged(value);
			}
		}

		[Browsable(false)]
		internal bool Locked
		{
			get { return _blnLocked; }
			set
			{
				_blnLocked = value;
				if (_blnLocked)
				{
					// Setting true also makes the page read-only; setting false leaves ReadOnly
					// unchanged.
					base.ReadOnly = true;
				}
			}
		}

		/// <summary>送信前に確認するか</summary>
		[Browsable(false)]
		public bool Prompt
		{
			get { return _blnPrompt; }
			set { _blnPrompt = value; OnPropertyChanged(); }
		}

		/// <summary>送信先の FTP プロファイル</summary>
		[Browsable(false)]
		public FTPProfileList Profiles
		{
			get { return _profiles; }
			// Null is replaced by an empty list, so Count and Names are always available.
			set { _profiles = value ?? new FTPProfileList(); OnPropertyChanged(); }
		}

		/// <summary>
		/// 題名
		/// </summary>
		[Browsable(false)]
		public string DialogTitle
		{
			get { return _dialogTitle; }
		}

		/// <summary>
		/// 有効にされたときに、FTP プロファイルがなければ作成を求めます（フォルダの値の読み込み中を除く）。
		/// </summary>
		protected void OnEnabledChanged(bool enabled)
		{
			if (EnabledChanged != null)
			{
				EnabledChanged(this, new EnabledChangedEventArgs(enabled));
			}
			// Only an empty profile list triggers the request, and not while SetFolderData is
			// true.
			if (enabled && !SetFolderData && _profiles.Count == 0 && CreateProfileNotify != null)
			{
				CreateProfileNotify(false);
			}
		}

		/// <summary>
		/// 複製の入れ物を作ります。
		/// </summary>
		protected virtual SubmitForFTP CreateObject()
		{
			return new SubmitForFTP();
		}

		public object Clone()
		{
			SubmitForFTP clone = CreateObject();
			clone._blnEnabled = _blnEnabled;
			clone._blnLocked = _blnLocked;
			clone._blnPrompt = _blnPrompt;
			// The clone gets a new FTPProfileList built from this one, not the same list object.
			clone._profiles = new FTPProfileList(_profiles);
			// The effective ReadOnly is stored as the clone's own flag; ParentEnabled is not
			// copied.
			clone.ReadOnly = ReadOnly;
			// The clone notifies the same subscribers as this page.
			foreach (var item in PropertyChangedDelagete)
			{
				clone.PropertyChanged += item;
			}
			return clone;
		}

		/// <summary>
		/// 無効のときは「オフ」、有効のときは送信先のプロファイルを表示します。
		/// </summary>
		public override string ToString()
		{
			if (!_blnEnabled)
			{
				return Glossary.GetString(1325);
			}
			// Profiles named A and B give "A;B"; if the setting is enabled with no profiles, the
			// text is empty.
			return string.Join(";", _profiles.Names().ToArray());
		}
	}
}
