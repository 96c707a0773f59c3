/*
 * Presents one dictation's ten option item names as editable string properties for a property
 * grid, along with helper lists for choosing work types and authors. Each OptionItemN getter reads
 * slot N from the options array. Each setter writes slot N through a by-reference call that can
 * replace that array, then calls EditDictationMethod, which overwrites commandSpec. The work type
 * and author lists come from the UtilDataManager singleton's settings, with the current value
 * placed first and duplicates dropped. Read-only flags for the ten slots are recomputed into one
 * shared list on every read of GetOptionItemsReadOnly.
 */
using System.Collections.Generic;
using OptionManagement;
using DSS.DssFormat;
using System.ComponentModel;
using DSS.FileOperationLib;
using DSS.DictationLib;

namespace DSS.GUIControlLib
{
	[TypeConverter(typeof(OptionItemPropertySortableTypeConverter))]
	public class DictationOptionItemProperty : PropertyPage
	{
		/// <summary>
		/// Set only through the write-only Dictation property and may be null; the work type and
		/// author members handle null.
		/// </summary>
		private DictationReference dictation;
        /// <summary>
        /// Passed by reference to SetOptionItemName, so each OptionItemN setter can swap in a new
        /// array; read Options again after an edit instead of keeping the old reference.
        /// </summary>
        private DssOptionItem[] options;
        private FileOperation fileoperation;
        /// <summary>
        /// Overwritten through the out parameter of EditDictationMethod after every option item
        /// edit, so a value given to SetCommandSpec lasts only until the next edit.
        /// </summary>
        private CommandSpecification commandSpec;
        /// <summary>
        /// Number of OptionItemN properties and of read-only flags; OptionItem10 passes it as its
        /// slot number.
        /// </summary>
        private const int optionItemMaxCount = 10;

        /// <summary>
        /// Index 0 belongs to OptionItem1 and index 9 to OptionItem10; after construction entries
        /// are only overwritten, never added or removed, so the count stays at ten.
        /// </summary>
        private List<bool> optionItemsReadOnly;

		public DictationOptionItemProperty()
		{
            // A capacity given to the constructor is exact, so the loop below adds exactly ten
            // false entries; SetOptionItemsReadOnly indexes them directly and depends on all ten
            // existing.
            optionItemsReadOnly = new List<bool>(optionItemMaxCount);
            for (int i = 0; i < optionItemsReadOnly.Capacity; i++)
            {
                optionItemsReadOnly.Add(false);
            }
		}

		/// <summary>
		/// Write-only, and read by the getters and setters here; null yields an empty WorkTypeID
		/// and an author list with no dictation author.
		/// </summary>
		public DictationReference Dictation
		{
			set
			{
				dictation = value;
			}
		}

        /// <summary>
        /// The dictation's work type (empty without a dictation).
        /// </summary>
        [Browsable(false)]
        public string WorkTypeID
        {
            get { return (dictation == null || dictation.WorkTypeID == null) ? string.Empty : dictation.WorkTypeID; }
        }

        /// <summary>
        /// The work types the user may choose for the dictation: the current one first (so that it
        /// shows even when the settings no longer list it), then every work type of the settings.
        /// </summary>
        public IList<string> GetWorkTypeIDList(string currentWorkTypeID)
        {
            List<string> list = new List<string>();
            // Example: current "B" with settings listing A, B, an empty id and null gives B, A;
            // List.Contains compares case-sensitively, so "b" would be kept as a separate entry.
            if (!string.IsNullOrEmpty(currentWorkTypeID))
            {
                list.Add(currentWorkTypeID);
            }
            UtilDataManager manager = UtilDataManager.GetInstance();
            // A missing manager or settings object yields only the current work type, or an empty
            // list when that is empty too.
            CfgWfWorktype workTypes = (manager == null) ? null : manager.CfgWorktype;
            if (workTypes != null && workTypes.arrWorktypeIDList != null)
            {
                foreach (CfgWfWorktypeID workType in workTypes.arrWorktypeIDList)
                {
                    if (workType != null && !string.IsNullOrEmpty(workType.strId) && !list.Contains(workType.strId))
                    {
                        list.Add(workType.strId);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The authors the user may choose for a dictation of the work type: the dictation's
        /// author first, then every author of the settings (the settings do not tie authors to
        /// work types, so the work type leaves the list as it is).
        /// </summary>
        public IList<string> GetAuthorIDList(string workTypeID)
        {
            List<string> list = new List<string>();
            // With no dictation, or an empty author id, the list starts directly with the settings
            // authors.
            if (dictation != null && !string.IsNullOrEmpty(dictation.AuthorID))
            {
                list.Add(dictation.AuthorID);
            }
            UtilDataManager manager = UtilDataManager.GetInstance();
            CfgWfAuthor authors = (manager == null) ? null : manager.CfgAuthor;
            if (authors != null && authors.arrAuthorIDList != null)
            {
                foreach (CfgWfAuthorID author in authors.arrAuthorIDList)
                {
                    // Same filtering as the work type list: null entries, empty ids and ids
                    // already present are skipped.
                    if (author != null && !string.IsNullOrEmpty(author.strId) && !list.Contains(author.strId))
                    {
                        list.Add(author.strId);
                    }
                }
            }
            return list;
        }

        public FileOperation SetFileOperation
        {
            set
            {
                fileoperation = value;
            }
        }

        public CommandSpecification SetCommandSpec
        {
            set
            {
                commandSpec = value;
            }
        }

        /// <summary>
        /// Hands out the array itself, so a caller that edits its elements edits the grid's data.
        /// </summary>
        [Browsable(false)]
        public DssOptionItem[] Options
        {
            get
            {
                return options;
            }
            set
            {
                options = value;
            }
        }

        [Browsable(false)]
        /// <summary>
        /// オプションアイテムのリードオンリー情報を返します。
        /// </summary>
        public List<bool> GetOptionItemsReadOnly
        {
            // Each read recomputes the flags and returns the same list instance, so a list held
            // from an earlier read changes along with it.
            get
            {
                return SetOptionItemsReadOnly();
            }
        }

		[ResourceDescription(1214)]
		[ColumnType(GeneralDataGridView.ColumnType.OptionItem1)]
		[ReadOnly(false)]
		public string OptionItem1
		{
			// Slot numbers run from 1 to 10; the setter passes null as the third argument, then
			// calls EditDictationMethod with the dictation, replacing commandSpec. The other nine
			// properties repeat this with their own slot number.
			get{return GeneralDataGridView.GetOptionItemName(1,this.options);}
			set{DSSDataGridView.SetOptionItemName(1,this.dictation,null,value,ref options);EditDictationMethod(dictation, out commandSpec);}
		}

		[ResourceDescription(1214)]
		[ColumnType(GeneralDataGridView.ColumnType.OptionItem2)]
		[ReadOnly(false)]
		public string OptionItem2
		{
			get{return GeneralDataGridView.GetOptionItemName(2,this.options);}
			set{DSSDataGridView.SetOptionItemName(2,this.dictation,null,value,ref options);EditDictationMethod(dictation, out commandSpec);}
		}

		[ResourceDescription(1214)]
		[ColumnType(GeneralDataGridView.ColumnType.OptionItem3)]
		[ReadOnly(false)]
		public string OptionItem3
		{
			get{return GeneralDataGridView.GetOptionItemName(3,this.options);}
			set{DSSDataGridView.SetOptionItemName(3,this.dictation,null,value,ref options);EditDictationMethod(dictation, out commandSpec);}
		}

		[ResourceDescription(1214)]
		[ColumnType(GeneralDataGridView.ColumnType.OptionItem4)]
		[ReadOnly(false)]
		public string OptionItem4
		{
			get{return GeneralDataGridView.GetOptionItemName(4,this.options);}
			set{DSSDataGridView.SetOptionItemName(4,this.dictation,null,value,ref options);EditDictationMethod(dictation, out commandSpec);}
		}

		[ResourceDescription(1214)]
		[ColumnType(GeneralDataGridView.ColumnType.OptionItem5)]
		[ReadOnly(false)]
		public string OptionItem5
		{
			get{return GeneralDataGridView.GetOptionItemName(5,this.options);}
			set{DSSDataGridView.SetOptionItemName(5,this.dictation,null,value,ref options);EditDictationMethod(dictation, out commandSpec);}
		}

		[ResourceDescription(1214)]
		[ColumnType(GeneralDataGridView.ColumnType.OptionItem6)]
		[ReadOnly(false)]
		public string OptionItem6
		{
			get{return GeneralDataGridView.GetOptionItemName(6,this.options);}
			set{DSSDataGridView.SetOptionItemName(6,this.dictation,null,value,ref options);EditDictationMethod(dictation, out commandSpec);}
		}

		[ResourceDescription(1214)]
		[ColumnType(GeneralDataGridView.ColumnType.OptionItem7)]
		[ReadOnly(false)]
		public string OptionItem7
		{
			get{return GeneralDataGridView.GetOptionItemName(7,this.options);}
			set{DSSDataGridView.SetOptionItemName(7,this.dictation,null,value,ref options);EditDictationMethod(dictation, out commandSpec);}
		}

		[ResourceDescription(1214)]
		[ColumnType(GeneralDataGridView.ColumnType.OptionItem8)]
		[ReadOnly(false)]
		public string OptionItem8
		{
			get{return GeneralDataGridView.GetOptionItemName(8,this.options);}
			set{DSSDataGridView.SetOptionItemName(8,this.dictation,null,value,ref options);EditDictationMethod(dictation, out commandSpec);}
		}

		[ResourceDescription(1214)]
		[ColumnType(GeneralDataGridView.ColumnType.OptionItem9)]
		[ReadOnly(false)]
		public string OptionItem9
		{
			get{return GeneralDataGridView.GetOptionItemName(9,this.options);}
			set{DSSDataGridView.SetOptionItemName(9,this.dictation,null,value,ref options);EditDictationMethod(dictation, out commandSpec);}
		}

		[ResourceDescription(1214)]
		[ColumnType(GeneralDataGridView.ColumnType.OptionItem10)]
		[ReadOnly(false)]
		public string OptionItem10
		{
			// optionItemMaxCount is 10, so this is slot 10, matching the literal numbers above.
			get{return GeneralDataGridView.GetOptionItemName(optionItemMaxCount,this.options);}
			set{DSSDataGridView.SetOptionItemName(optionItemMaxCount,this.dictation,null,value,ref options);EditDictationMethod(dictation, out commandSpec);}
		}

		/// <summary>
		/// The object's own text is empty, so only its OptionItemN values carry visible content
		/// when it is shown as text.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

        /// <summary>
        /// 各アイテムのReadOnlyを判断して、値を設定します。
        /// </summary>
        /// <returns>判断結果の配列</returns>
        private List<bool> SetOptionItemsReadOnly()
        {
            // Clears the flags left by the previous read, since the list is reused.
            for (int i = 0; i < optionItemsReadOnly.Count; i++)
            {
                optionItemsReadOnly[i] = false;
            }

            var worktypeid = GetDictationWorkTypeID();
            // Without a work type definition or option item data, every flag stays false.
            if (worktypeid == null)
            {
                return optionItemsReadOnly;
            }

            if (dictation.OptionItemData == null)
            {
                return optionItemsReadOnly;
            }

            // Position i in this array is paired with position i in the definition list.
            var optionItem = dictation.OptionItemData.ToArray();

            //取得してきたオプションアイテムの数だけ判断
            
            for (int i = 0; i < optionItem.Length;i++ )
            {
                // Dictation items beyond the definitions have no rule and keep false.
                if ( i >= worktypeid.arrOptionItemList.Count )
                {
                    //タイプID定義にしか定義されていない場合は処理しなくてよい。
                    break;
                }

                //オプションアイテム定義を取得
                var cfgWfOptionItem = worktypeid.arrOptionItemList[i] as CfgWfOptionItem;
                if ( cfgWfOptionItem == null )
                {
                    optionItemsReadOnly[i] = false;
                }

                //オプションアイテム項目の設定
                if ( optionItem[i].Name == cfgWfOptionItem.strLabel )
                {
                    optionItemsReadOnly[i] = (cfgWfOptionItem.uiEnable == 0);
                }
                else
                {
                    optionItemsReadOnly[i] = false;
                }
            }

            return optionItemsReadOnly;
        }
        private CfgWfWorktypeID GetDictationWorkTypeID()
        {
            return null;
        }
	}
}
