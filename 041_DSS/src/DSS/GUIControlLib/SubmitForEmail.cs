/*
 * Holds a folder's send-by-mail setting as an expandable grid value whose only browsable row is
 * Enabled. The profile, recipients, subject and body are kept for other editors. Every setter
 * except ProfileId and Locked raises PropertyChanged, and Enabled also raises EnabledChanged and
 * may ask for a mail profile. ToString gives the collapsed text of the row. Clone builds a copy
 * through the overridable CreateObject and copies fields directly, so no events fire while it
 * copies.
 */
using System;
using System.ComponentModel;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// フォルダのプロパティの「電子メールで送信」（フォルダに入ったファイルを自動でメール送信する設定）です。
	/// メールプロファイルのないまま有効にすると、プロファイルの作成を求める CreateProfileNotify が発生します。
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SubmitForEmail : PropertyPage, ICloneable
	{
		protected bool _blnEnabled;
		/// <summary>設定のダイアログ・表示の題名</summary>
		protected string _dialogTitle;
		private bool _blnLocked;
		private bool _blnPrompt;
		private string _strProfile;
		private uint _uiProfileId;
		private EMailAddressList _toList = new EMailAddressList();
		private EMailAddressList _ccList = new EMailAddressList();
		private EMailAddressList _bccList = new EMailAddressList();
		private string _strSubject = string.Empty;
		private string _strBody = string.Empty;

		/// <summary>
		/// メールプロファイルの作成を求めるときに発生します（引数はメールのとき true）。
		/// </summary>
		public event DictationFolderPropertyPage.CreateEmailFTPProfileNotifyEventHandler CreateProfileNotify;

		/// <summary>
		/// 有効・無効が切り替わったときに発生します。
		/// </summary>
		public event EnabledChangecdEventHandler EnabledChanged;

		public SubmitForEmail()
		{
			// The title is read from the glossary once, at construction.
			_dialogTitle = Glossary.GetString((int)EnumResourceName.OperationSubmitEmail);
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
				// The change is reported before the profile check, so subscribers already see the
				// new value.
				OnEnabledChanged(value);
			}
		}

		[Browsable(false)]
		internal bool Locked
		{
			get { return _blnLocked; }
			set
			{
				// Setting true also makes the page read-only; setting false leaves ReadOnly
				// unchanged.
				_blnLocked = value;
				if (_blnLocked)
				{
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

		[Browsable(false)]
		public string Profile
		{
			get { return _strProfile; }
			set { _strProfile = value; OnPropertyChanged(); }
		}

		[Browsable(false)]
		public uint ProfileId
		{
			get { return _uiProfileId; }
			// Unlike the other setters, this sends no change notification.
			set { _uiProfileId = value; }
		}

		[Browsable(false)]
		public EMailAddressList TOList
		{
			get { return _toList; }
			// Null is replaced by an empty list, so ToString and Clone never receive null.
			set { _toList = value ?? new EMailAddressList(); OnPropertyChanged(); }
		}

		[Browsable(false)]
		public EMailAddressList CCList
		{
			get { return _ccList; }
			set { _ccList = value ?? new EMailAddressList(); OnPropertyChanged(); }
		}

		[Browsable(false)]
		public EMailAddressList BCCList
		{
			get { return _bccList; }
			set { _bccList = value ?? new EMailAddressList(); OnPropertyChanged(); }
		}

		[Browsable(false)]
		public string Subject
		{
			get { return _strSubject; }
			set { _strSubject = value; OnPropertyChanged(); }
		}

		[Browsable(false)]
		public string Body
		{
			get { return _strBody; }
			set { _strBody = value; OnPropertyChanged(); }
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
		/// 有効にされたときに、メールプロファイルがなければ作成を求めます（フォルダの値の読み込み中を除く）。
		/// </summary>
		protected void OnEnabledChanged(bool enabled)
		{
			if (EnabledChanged != null)
			{
				EnabledChanged(this, new EnabledChangedEventArgs(enabled));
			}
			// A profile is requested only when the setting is switched on, only when SetFolderData
			// is false so loading a saved enabled state does not prompt, only when no profile name
			// is stored, and only if someone listens. The argument true marks the mail case.
			if (enabled && !SetFolderData && string.IsNullOrEmpty(_strProfile) && CreateProfileNotify != null)
			{
				CreateProfileNotify(true);
			}
		}

		/// <summary>
		/// 複製の入れ物を作ります。
		/// </summary>
		protected virtual SubmitForEmail CreateObject()
		{
			// Derived classes override this so Clone returns their own type.
			return new SubmitForEmail();
		}

		public object Clone()
		{
			SubmitForEmail clone = CreateObject();
			clone._blnEnabled = _blnEnabled;
			clone._blnLocked = _blnLocked;
			clone._blnPrompt = _blnPrompt;
			clone._strProfile = _strProfile;
			clone._uiProfileId = _uiProfileId;
			// The clone gets new EMailAddressList objects built from these lists, not the same
			// list objects.
			clone._toList = new EMailAddressList(_toList);
			clone._ccList = new EMailAddressList(_ccList);
			clone._bccList = new EMailAddressList(_bccList);
			clone._strSubject = _strSubject;
			clone._strBody = _strBody;
			// ReadOnly returns the effective value, so a page that is read-only only because its
			// parent is disabled gives a clone whose own flag is true. ParentEnabled is not
			// copied.
			clone.ReadOnly = ReadOnly;
			// Current PropertyChanged subscribers are attached to the clone as well, so its edits
			// notify the same owners.
			foreach (var item in PropertyChangedDelagete)
			{
				clone.PropertyChanged += item;
			}
			return clone;
		}

		/// <summary>
		/// 無効のときは「オフ」、有効のときは宛先を表示します。
		/// </summary>
		public override string ToString()
		{
			if (!_blnEnabled)
			{
				return Glossary.GetString(1325);
			}
			// When enabled, the row shows the receiver names of the To list only.
			return _toList.GetReceiverName();
		}
	}
}
