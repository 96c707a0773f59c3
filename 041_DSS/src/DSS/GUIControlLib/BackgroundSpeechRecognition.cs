/*
 * Holds the background speech-recognition settings as a property-grid page: an Enabled flag,
 * AutoEnqueue, a target choice, a rule list and the folder type. The target is stored as a uint of
 * BackgroundSRAddToRecognition and shown as one of four glossary strings, which the static
 * converters load lazily. IsCancelAutoQueueChanged checks a pending AutoEnqueue edit. If the
 * target is rule-based and has no rules, it offers the rule dialog; for a training folder or an
 * all-files target, it asks for confirmation. Clone copies the state to a page with the same
 * folder type and passes the change handlers on to it.
 */
namespace DSS.GUIControlLib
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DSS.GUIResourceLib;
	using OptionManagement;
	using FolderType = DSS.FileOperationLib.FolderType;
	using DSS.FileOperationLib;

	[TypeConverter(typeof(BackgroundSRPropertySortableTypeConverter))]
	public class BackgroundSpeechRecognition : PropertyPage, ICloneable
	{
		#region 変数

		private bool _blnLocked;
		private bool _blnEnabled;
		private bool _blnAutoEnqueue;
		private uint _targetFile;
		/// <summary>
		/// This starts as null. Clone hands the same list instance to the copy.
		/// </summary>
		private System.Collections.ArrayList _ruleList;

		#endregion

		#region プロパティ

		#region ロック状態
		[Browsable(false)]
		internal bool Locked
		{
			get { return this._blnLocked; }
			set
			{
				this._blnLocked = value;
				if (this._blnLocked)
					base.ReadOnly = true;
			}
		}
		#endregion

		#region 音声認識データ生成対象
		[TypeConverter(typeof(BoolConverter))]
		[ResourceDescription(3159)]
		[DefaultValue(false)]
		[ReadOnly(false)]
		[ResourceDisplayName(1558)]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(false)]
		public bool Enabled
		{
			get { return this._blnEnabled; }
			set
			{
				this._blnEnabled = value;
				//プロパティ変更通知
				this.OnPropertyChanged();
			}
		}

		[TypeConverter(typeof(BoolConverter))]
		[ResourceDescription(4571)]
		[DefaultValue(false)]
		[ReadOnly(false)]
		[ResourceDisplayName(4568)]
		[RefreshProperties(RefreshProperties.All)]
		public bool AutoEnqueue
		{
			get { return this._blnAutoEnqueue; }
			set
			{
				this._blnAutoEnqueue = value;
				//プロパティ変更通知
				this.OnPropertyChanged();
			}
		}
		#endregion

		#region 対象宛先
		[ResourceDescription(4572)]
		[ReadOnly(false)]
		[ResourceDisplayName(4569)]
		[RefreshProperties(RefreshProperties.All)]
		public string TargetFile
		{
			// A stored number that matches no member is shown as the DLReceiverNoRule text.
			get { return ToText(this._targetFile); }
			set
			{
				// Text that matches none of the first three strings, including null, is stored as
				// AllFilesWithRule.
				this._targetFile = ToUint(value);
				//プロパティ変更通知
				this.OnPropertyChanged();
			}
		}
		#endregion

		#region RuleList
		[ResourceDescription(3159)]
		[ReadOnly(false)]
		[ResourceDisplayName(1952)]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(false)]
		public System.Collections.ArrayList RuleList
		{
			get { return this._ruleList; }
			set
			{
				this._ruleList = value;
				//プロパティ変更通知
				this.OnPropertyChanged();
			}
		}
		#endregion

		#region FolderType
		[Browsable(false)]
		public FolderType FolderType { get; set; }
		#endregion

		#endregion

		#region コンストラクタ

		/// <summary>
		/// The constructor is private, so callers must go through the public one and supply a
		/// folder type.
		/// </summary>
		private BackgroundSpeechRecognition()
		{
			this._blnAutoEnqueue = false;
			this._targetFile = (uint)BackgroundSRAddToRecognition.DLReceiverNoRule; //default value
			this._ruleList = null;
		}
		public BackgroundSpeechRecognition(FolderType folderType)
			: this()
		{
			this.FolderType = folderType;
		}

		#endregion		

		public bool IsCancelAutoQueueChanged(PropertyDescriptor property, object value)
		{
			// 自動キューイングに関する項目以外が更新された場合
			// そのまま早期リターン処理に移行
			if (property.Name != "AutoEnqueue")
				return false;

			// Any boxed bool passes this test, true or false. So the checks below run whenever
			// AutoEnqueue is currently off and the new value is a bool.
			bool valueIsBoolean = value is bool;
			// 未だ有効化されていない状態で、自動キューイング可に変更された場合の挙動
			// 変更キャンセルの場合にも、そのまま早期リターン処理に移行
			if (!_blnAutoEnqueue && valueIsBoolean)
			{
				// 自動キューイング可に変更された状態で、
				// 対象宛先がDLRecWithRuleかAllFilesWithRuleのとき、
				// ルールリスト空なら
				if ((_targetFile == (uint)BackgroundSRAddToRecognition.DLReceiverWithRule
					|| _targetFile == (uint)BackgroundSRAddToRecognition.AllFilesWithRule)
					&& RuleList.Count < 1)
				{
					// The edit is cancelled unless the rule dialog leaves AutoEnqueue switched on.
					bool retCancel = true;
					// 既存のデータを確認すると処理
					if (MessageBox.Show(Glossary.GetString(4746),
										Glossary.GetString(3702),
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Question
									   ) == DialogResult.Yes)
					{
						// 変更反映が完了した場合はOKとする
						PropertyBackgroundSR.ShowBKSRDialog(this);
						// ShowBKSRDialog receives this page and may change it. The outcome is read
						// from the field after the dialog returns.
						if (this._blnAutoEnqueue == true)
							retCancel = false;
					}
					return retCancel;
				}
				// For example, a DLReceiverNoRule target in a non-training folder skips the
				// confirmation, and the method returns false.
				bool isTraining = false;
				// 自動キューイング可に変更された状態で、
				// フォルダタイプが学習フォルダの場合か、
				// 対象宛先がAllFilesNoRuleまたはAllFilesWithRuleの場合
				if (this.FolderType == FolderType.Training
					|| this._targetFile == (uint)BackgroundSRAddToRecognition.AllFilesNoRule
					|| this._targetFile == (uint)BackgroundSRAddToRecognition.AllFilesWithRule)
				{
					isTraining = true;
				}
				// Only a No answer cancels. Yes, or no prompt at all, lets the edit through.
				if (isTraining && ShowMessageBoxBKSRConfirm() == DialogResult.No)
					return true;
			}
			return false;
		}

		public static DialogResult ShowMessageBoxBKSRConfirm()
		{
			// The caption is chosen the same way as in the adaptation routing confirmation.
			bool isENSpeakerModeManagement = true;
			IOptionManager cacheOptionManager
				= UtilDataManager.GetInstance().OptionManager.cacheOptionManager;
			if (cacheOptionManager == null
				|| cacheOptionManager.uiModelType ==
				(uint)UiModelType.AppTypeNone)
			{
				isENSpeakerModeManagement = false;
			}
			string caption = string.Empty;
			if (isENSpeakerModeManagement)
			{
				caption = Glossary.GetString(2229);
			}
			else
			{
				caption = Glossary.GetString(1667);
			}
			// The message is glossary string 4741 with string 3732 inserted as its format
			// argument.
			return MessageBox.Show(
				string.Format(Glossary.GetString(4741),
					Glossary.GetString(3732)), //音声認識データ生成
				caption,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
		}

		public static BackgroundSRAddToRecognition
			ToBackgroundSRAddToRecognition(uint source)
		{
			switch (source)
			{
				case (uint)BackgroundSRAddToRecognition.DLReceiverNoRule:
					return BackgroundSRAddToRecognition.DLReceiverNoRule;
				case (uint)BackgroundSRAddToRecognition.DLReceiverWithRule:
					return BackgroundSRAddToRecognition.DLReceiverWithRule;
				case (uint)BackgroundSRAddToRecognition.AllFilesNoRule:
					return BackgroundSRAddToRecognition.AllFilesNoRule;
				case (uint)BackgroundSRAddToRecognition.AllFilesWithRule:
					return BackgroundSRAddToRecognition.AllFilesWithRule;
				// This fallback is DLReceiverNoRule, while ToUint falls back to AllFilesWithRule
				// for unmatched text.
				default://ここに来た場合は規定値を返す
					return BackgroundSRAddToRecognition.DLReceiverNoRule;
			}
		}
		public static BackgroundSRAddToRecognition
			ToBackgroundSRAddToRecognition(string source)
		{
			return ToBackgroundSRAddToRecognition(ToUint(source));
		}

		static string DLRecNoRuleText = string.Empty;
		static string DLRecUseRuleText = string.Empty;
		static string AllFilesNoRuleText = string.Empty;
		static string AllFilesUseRuleText = string.Empty;
		public static string ToText(uint source)
		{
			return ToText(ToBackgroundSRAddToRecognition(source));
		}
		public static string ToText(BackgroundSRAddToRecognition source)
		{
			InitializePropertyText(); // Class初期化

			switch (source)
			{
				case BackgroundSRAddToRecognition.DLReceiverNoRule:
					return DLRecNoRuleText;
				case BackgroundSRAddToRecognition.DLReceiverWithRule:
					return DLRecUseRuleText;
				case BackgroundSRAddToRecognition.AllFilesNoRule:
					return AllFilesNoRuleText;
				case BackgroundSRAddToRecognition.AllFilesWithRule:
					return AllFilesUseRuleText;
				default: //ここに来た場合は規定値を返す
					return DLRecNoRuleText;
			}
		}
		// プロパティの値(定数文字列)から、対応する enum値(uint型) を参照します.
		public static uint ToUint(string source)
		{
			InitializePropertyText(); // Class初期化

			// The texts are tested in this order, so if two glossary strings were equal, the
			// earlier member would win.
			if (source == DLRecNoRuleText)
			{
				return (uint)BackgroundSRAddToRecognition.DLReceiverNoRule;
			}
			else if (source == DLRecUseRuleText)
			{
				return (uint)BackgroundSRAddToRecognition.DLReceiverWithRule;
			}
			else if (source == AllFilesNoRuleText)
			{
				return (uint)BackgroundSRAddToRecognition.AllFilesNoRule;
			}
			else
			{
				return (uint)BackgroundSRAddToRecognition.AllFilesWithRule;
			}
		}
		public static void InitializePropertyText()
		{
			//UI表示用文言の取得
			if (string.IsNullOrEmpty(DLRecNoRuleText))
			{
				DLRecNoRuleText = Glossary.GetString(4745);
				DLRecUseRuleText = Glossary.GetString(4744);
				AllFilesNoRuleText = Glossary.GetString(4743);
				AllFilesUseRuleText = Glossary.GetString(4742);
			}
		}

		public override string ToString()
		{
			return string.Empty;
		}

		#region ICloneable メンバ

		public object Clone()
		{
			BackgroundSpeechRecognition clone = new BackgroundSpeechRecognition(this.FolderType);

			// Lock and Enabled are copied straight to the fields, so the copy's ReadOnly is not
			// forced. The next three go through setters, each raising OnPropertyChanged on the
			// clone before the handlers below are attached.
			clone._blnLocked = this._blnLocked;
			clone._blnEnabled = this._blnEnabled;
			clone.AutoEnqueue = this.AutoEnqueue;
			// TargetFile round-trips through its display text back to the same uint.
			clone.TargetFile = this.TargetFile;
			clone.RuleList = this.RuleList;

			foreach (var item in PropertyChangedDelagete)
			{
				clone.PropertyChanged += item;
			}

			return clone;
		}

		#endregion
	}
}
