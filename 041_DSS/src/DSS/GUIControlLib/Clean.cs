/*
 * Holds the automatic folder-cleaning settings as a property-grid page: an on/off flag, a Manual
 * or AutomaticDeletion option shown as glossary text, and an age condition made of a period and a
 * unit. Target caches a summary of the condition and rebuilds it whenever the cache is empty.
 * Assigning Condition rebuilds it at once. ToString returns the disabled text unless Enabled is
 * set, and the cached summary otherwise.
 */
namespace DSS.GUIControlLib
{
	using System;
	using System.ComponentModel;
	using DSS.FileOperationLib;
	using DSS.FileOperationLib.FolderAttributes;
	using static DSS.FileOperationLib.FolderAttributes.AutoCleaning;
	using DSS.GUIResourceLib;

	[TypeConverter(typeof(CleanPropertySortableTypeConverter))]
	public class Clean : PropertyPage, ICloneable
	{
		#region 変数

		private bool _blnLocked;
		private Conditions _objCondition;
		private String _strTarget;
		private bool _blnEnabled;
		private Options _enumOptions;
		protected FolderType _folderType;

		#endregion

		#region プロパティ

		#region FolderType
		[Browsable(false)]
		public FolderType FolderType
		{
			set { _folderType = value; }
			get { return _folderType; }
		}
		#endregion

		#region ロック状態
		[Browsable(false)]
		internal bool Locked
		{
			get { return _blnLocked; }
			set
			{
				_blnLocked = value;
				if (_blnLocked)
					base.ReadOnly = true;
			}
		}
		#endregion

		#region コンフリクト
		[TypeConverter(typeof(PropertyConditions))]
		[ReadOnly(true)]
		[ResourceDisplayName(1464)]
		[Browsable(false)]
		public Conditions Condition
		{
			set
			{
				_objCondition = value;
				// The value must not be null, because CreateTargetString reads its Period. Setting
				// Target raises its own notification, so each assignment notifies twice.
				this.Target = CreateTargetString(_objCondition);
				OnPropertyChanged();
			}
			get { return _objCondition; }
		}
		#endregion

		#region ダイヤログ表示	
		[ReadOnly(true)]
		[ResourceDescription(3158)]
		[ResourceDisplayName(3191)]
		public String Target
		{
			get
			{
				// An empty cache is rebuilt from the current condition on read.
				if (String.IsNullOrEmpty(_strTarget))
				{
					_strTarget = CreateTargetString(_objCondition);
				}

				return _strTarget;
			}
			set
			{
				_strTarget = value;
				OnPropertyChanged();
			}
		}
		#endregion

		#region 有効／無効
		[TypeConverter(typeof(BoolConverter))]
		[ResourceDescription(3156)]
		[DefaultValue(false)]
		[ReadOnly(false)]
		[ResourceDisplayName(1558)]
		public bool Enabled
		{
			set
			{
				_blnEnabled = value;
				OnPropertyChanged();
			}
			get { return _blnEnabled; }
		}
		#endregion

		#region フォルダクリーン設定
		[ResourceDescription(3157)]
		[ReadOnly(false)]
		[TypeConverter(typeof(PropertyAutoCleaningOptions))]
		[ResourceDisplayName(1656)]
		public String Option
		{
			set
			{
				// Text that matches neither glossary string sets Unkown, which the getter turns
				// back into an empty string.
				if (value == Glossary.GetString(2396))
				{
					_enumOptions = Options.Manual;
				}
				else if (value == Glossary.GetString(1783))
				{
					_enumOptions = Options.AutomaticDeletion;
				}
				else
				{
					_enumOptions = Options.Unkown;
				}

				OnPropertyChanged();
			}
			get
			{
				string retValue = "";

				// Unkown and any other value fall through the switch and yield an empty string.
				switch (_enumOptions)
				{
					case Options.Manual:
						retValue = Glossary.GetString(2396);
						break;

					case Options.AutomaticDeletion:
						retValue = Glossary.GetString(1783);
						break;
				}

				return retValue;
			}
		}
		#endregion

		#region 有効／無効
		[Browsable(false)]
		public Options Options
		{
			set
			{
				_enumOptions = value;
				OnPropertyChanged();
			}
			get { return _enumOptions; }
		}
		#endregion

		#endregion

		#region コンストラクタ

		public Clean()
		{
			// The default condition is one day, so an untouched page summarises as "1 " followed
			// by the day text.
			_objCondition = new Conditions();
			_objCondition.Period = 1;
			_objCondition.Unit = Conditions.Units._day;
			_enumOptions = Options.Manual;
		}

		#endregion		

		public override String ToString()
		{
			if (String.IsNullOrEmpty(_strTarget))
			{
				_strTarget = CreateTargetString(_objCondition);
			}

			// A disabled page shows glossary text 1325 in place of the summary, even though the
			// summary is still cached.
			if (_blnEnabled != true)
			{
				return Glossary.GetString(1325);
			}

			return _strTarget;
		}

		public string CreateTargetString(Conditions condition)
		{
			// For example, Period 3 with unit _month gives "3 " plus glossary string 2542. A unit
			// outside the three cases leaves just "3 ".
			string str = condition.Period.ToString() + " ";

			switch ((Conditions.Units)condition.Unit)
			{
				case Conditions.Units._year:
					str += Glossary.GetString(2792);
					break;
				case Conditions.Units._month:
					str += Glossary.GetString(2542);
					break;
				case Conditions.Units._day:
					str += Glossary.GetString(2541);
					break;
			}

			return str;
		}

		#region ICloneable メンバ

		public object Clone()
		{
			// The constructor's defaults are overwritten field by field, so no change notification
			// fires and the cached Target text carries over.
			Clean clone = new Clean();

			clone._blnLocked = _blnLocked;
			clone._blnEnabled = _blnEnabled;
			clone._objCondition = _objCondition;
			clone._strTarget = _strTarget;
			clone._enumOptions = _enumOptions;
			clone._folderType = _folderType;

			foreach (var item in PropertyChangedDelagete)
			{
				clone.PropertyChanged += item;
			}

			return clone;
		}

		#endregion
	}
}
