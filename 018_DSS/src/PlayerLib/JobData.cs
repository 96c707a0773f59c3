/*
 * Holds a job's author and work-type ids, notes, option items, priority and file location as a
 * value type. The setters replace null with an empty string or an empty array, and PriorityLevel
 * ignores values outside 0 to 15. A default JobData keeps its fields null or zero until a setter
 * runs, so the getters can still return null. OptionItemData exposes the same option items as a
 * queue and is left out of XML serialization. The copy constructor gives the copy its own
 * option-item array.
 */
using DSS.DssFormat;

namespace DSS.PlayerLib
{
	#region JobData
	/// <summary>
	/// Jobデータ
	/// </summary>
	public struct JobData
	{
		/// <summary>Authorに対するID</summary>
		private string authorID;
		/// <summary>Work Typeに対するID</summary>
		private string workTypeID;
		/// <summary>オプションフィールド</summary>
		private DssOptionItem[] optionItems;
		/// <summary>NOTES</summary>
		private string notes;
		/// <summary>優先度ステータス</summary>
		private DssPriorityStatus priorityStatus;
		/// <summary>優先度レベル</summary>
		private int priorityLevel;

		/// <summary>Authorに対するIDを返します</summary>
		public string AuthorID
		{
			set
			{
				// null becomes the empty string, so once the setter has run, the getter never
				// returns null.
				authorID = (value != null ? value : string.Empty);
			}
			get
			{
				return authorID;
			}
		}

		/// <summary>Work TypeのIDを返します</summary>
		public string WorkTypeID
		{
			set
			{
				workTypeID = (value != null ? value : string.Empty );
			}
			get
			{
				return workTypeID;
			}
		}

		/// <summary>オプションフィールドを返します</summary>
		public DssOptionItem[] OptionItems
		{
			set
			{
				// A null array is stored as an empty array rather than null. A non-null array is
				// kept as the same reference, not copied.
				if(value != null)
				{
					optionItems = value;
				}
				else
				{
					optionItems = new DssOptionItem[0];
				}
			}
			get
			{
				return optionItems;
			}
		}

		/// <summary>NOTESを返します</summary>
		public string Notes
		{
			set
			{
				notes = (value != null ? value : string.Empty);
			}
			get
			{
				return notes;
			}
		}

		/// <summary>優先度ステータスを返します</summary>
		public DssPriorityStatus PriorityStatus
		{
			set
			{
				priorityStatus = value;
			}
			get
			{
				return priorityStatus;
			}
		}

		/// <summary>優先度レベルを返します既定値は[0]</summary>
		public int PriorityLevel
		{
			set
			{
				// An out-of-range value is dropped without notice and the previous level stays.
				// For example, setting 5 and then 16 leaves 5.
				if( (0 <= value) && (value <= 15) )
				{
					priorityLevel = value;
				}
			}
			get
			{
				return priorityLevel;
			}
		}

		/// <summary>ジョブのファイルのパスと名前 (the job data dialog shows and renames them)</summary>
		public string FilePath { get; set; }
		public string FileName { get; set; }

		/// <summary>オプションフィールド as the dictation's queue of option items</summary>
		// The option items as a queue (kept as OptionItems when the job data is stored as XML)
		[System.Xml.Serialization.XmlIgnore]
		public System.Collections.Generic.Queue<DssOptionItem> OptionItemData
		{
			set
			{
				// A null queue turns into a null array, which the OptionItems setter then stores
				// as an empty array.
				OptionItems = value != null ? value.ToArray() : null;
			}
			get
			{
				// Each read builds a new queue, so dequeuing from it leaves the stored items
				// unchanged. A null field reads as an empty queue.
				return new System.Collections.Generic.Queue<DssOptionItem>(optionItems ?? new DssOptionItem[0]);
			}
		}

		/// <summary>指定されたデータを等しいオブジェクトを格納した新しいインスタンスを初期化します</summary>
		public JobData(JobData data)
		{
			authorID = data.AuthorID;
			workTypeID = data.WorkTypeID;
			notes = data.Notes;
			optionItems = new DssOptionItem[0];
			priorityStatus = data.PriorityStatus;
			// The field priorityLevel is read directly, which gives the same value as the
			// property.
			priorityLevel = data.priorityLevel;

			// The copy gets a fresh array of the same length, filled with the Name and Id of each
			// source element. Replacing elements of the source array later does not change this
			// copy.
			if( data.OptionItems != null )
			{
				optionItems = new DssOptionItem[data.OptionItems.Length];
				for( int i = 0; i < data.OptionItems.Length; i++ )
				{
					optionItems[i].Name = data.OptionItems[i].Name;
					optionItems[i].Id = data.OptionItems[i].Id;
				}
			}

		}
	}
	#endregion
}
