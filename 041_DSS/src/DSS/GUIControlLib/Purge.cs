/*
 * Holds the folder purge settings as a property-grid page: an on/off flag and an age condition
 * made of a period and a unit. Target caches a summary of the condition, rebuilding it when the
 * cache is empty and when Condition is assigned. ToString returns the disabled text unless Enabled
 * is set, and the cached summary otherwise.
 */
namespace DSS.GUIControlLib
{
	using System;
	using System.ComponentModel;
	using DSS.FileOperationLib;
	using DSS.FileOperationLib.FolderAttributes;
	using DSS.GUIResourceLib;

	[TypeConverter(typeof(PurgePropertySortableTypeConverter))]
	public class Purge : PropertyPage, ICloneable
	{
		#region 変数

		private bool _blnLocked;
		private Conditions _objCondition;
		private bool _blnEnabled;
		private string _strTarget;
		private FolderType _folderType;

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
		[ResourceDescription(1702)]
		[Browsable(false)]
		[ResourceDisplayName(1464)]
		public Conditions Condition
		{
			set
			{
				_objCondition = value;
				// The value must not be null, because CreateTargetString reads its Period. The
				// Target setter notifies too, so each assignment raises two notifications.
				this.Target = CreateTargetString(_objCondition);
				OnPropertyChanged();
			}
			get { return _objCondition; }
		}
		#endregion

		
		#region ダイアログ表示	
		[ResourceDescription(1702)]
		[ResourceDisplayName(1952)]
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
		[ResourceDescription(1500)]
		[DefaultValue(true)]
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

		#endregion

		#region コンストラクタ

		/// <summary>
		/// _blnEnabled is not set here, so a new Purge starts disabled.
		/// </summary>
		public Purge()
		{
			_objCondition = new Conditions();
			_objCondition.Period = 1;
			_objCondition.Unit = Conditions.Units._day;
		}
		#endregion

		public override String ToString()
		{
			if (String.IsNullOrEmpty(_strTarget))
			{
				_strTarget = CreateTargetString(_objCondition);
			}

			// A disabled page shows glossary text 1325 even though the summary is cached.
			if (_blnEnabled != true)
			{
				return Glossary.GetString(1325);
			}

			return _strTarget;
		}

		public string CreateTargetString(Conditions condition)
		{
			// For example, Period 2 with unit _year gives "2 " plus glossary string 2792. A unit
			// outside the three cases leaves only the number and a space.
			string str = condition.Period.ToString() + " ";

			switch ((Conditions.Units)condition.Unit)
			{
				case Conditions.Units._year:
					//"年"
					str += Glossary.GetString(2792);
					break;
				case Conditions.Units._month:
					//"ヶ月"
					str += Glossary.GetString(2542);
					break;
				case Conditions.Units._day:
					//"日"
					str += Glossary.GetString(2541);
					break;
			}

			return str;
		}

		#region ICloneable メンバ

		public object Clone()
		{
			// The clone's default condition is replaced by this page's condition, and the cached
			// text is copied.
			Purge clone = new Purge();

			clone._blnLocked = _blnLocked;
			clone._objCondition = _objCondition;
			clone._blnEnabled = _blnEnabled;
			clone._strTarget = _strTarget;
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
