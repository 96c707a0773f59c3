/*
 * Shows one dictation file's data as editable property grid entries. Every property reads through
 * the `dictation` field, so `Dictation` must be set to a non-null reference before any other
 * member is used. Editable setters first check the input, either with range and equality tests or
 * with `StringCheck` routines, then write to the dictation and call `EditDictationMethod`, which
 * overwrites `commandSpec` through its out parameter. A `DictationOptionItemProperty` is created
 * once in the constructor and shares the dictation and its option items. Its change events are
 * sent on through `OnPropertyChanged`, and the `Edit`, `ReadOnly` and `SelectableViewValue`
 * setters copy their value onto it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;

using DSS.UtilityLib;
using DSS.DssFormat;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// The DictationFilePropertyPage is the derived class of PropertyPage for
	/// the dictation property.
	/// </summary>
	[DefaultProperty("Name"), TypeConverter(typeof(DictationPropertySortableTypeConverter))]
	public class DictationFilePropertyPage : PropertyPage
	{
		private ProcessStatusProperty processStatus;
		private DateTime sentDate, receivedDate;

		/// <summary>It has reference of dictation file.</summary>
		protected DictationReference dictation;

		/// <summary>It has command specification.</summary>
		protected CommandSpecification commandSpec;

		/// <summary>It is stored for use.</summary>
		protected DictationOptionItemProperty optionItem;
		
		/// <summary>
		/// Generate constructor.
		/// </summary>
		public DictationFilePropertyPage() : base()
		{
			sentDate = new DateTime();
			receivedDate = new DateTime();

			processStatus = new ProcessStatusProperty();

			optionItem = new DictationOptionItemProperty();
			optionItem.SetFileOperation = this.fileOperation;
			optionItem.SetCommandSpec = this.commandSpec;
			// When the option item raises `PropertyChanged`, `optionItem_PropertyChanged` calls
			// `OnPropertyChanged`, so listeners on this page also see changes made inside the
			// option item entry.
			optionItem.PropertyChanged += new PropertyChangedEventHandler(optionItem_PropertyChanged);
		}

		/// <summary>Gets and sets dictation informetion.</summary>
		[ Browsable(false) ]
		public virtual DictationReference Dictation
		{
			get
			{
				return dictation; 
			}
			set
			{
				dictation = value;
				// The option item gets the same reference, so its option item names are read from
				// the dictation now on display.
				optionItem.Dictation = dictation;
				// A null `value` throws here, and a null `OptionItemData` leaves the option item's
				// earlier `Options` array in place.
				if (dictation.OptionItemData != null)
				{
					optionItem.Options = dictation.OptionItemData.ToArray();
				}
			}
		}

		/// <summary>ReadOnly of selectable view volues.<summary>
		public override bool SelectableViewValue
		{
			set
			{
				base.SelectableViewValue = value;
				// The option item receives the base getter's result rather than the raw `value`,
				// so both report the same state.
				optionItem.SelectableViewValue = base.SelectableViewValue;
			}
			get
			{
				return base.SelectableViewValue;
			}
		}

		/// <summary>
		/// Gets and sets the priority level property(0 to 15).
		/// </summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryPriorityLevelID),
			ResourceDescription((int)DescriptionsStrId.Desc_PriorityLv),
			ReadOnly(false),
			ColumnType(GeneralDataGridView.ColumnType.PriorityLevel)
		]
		public virtual int PriorityLevel
		{
			get
			{
				return dictation.PriorityLevel;
			}
			set
			{
				// Unchanged or out-of-range values return silently with no edit command: 16 or -1
				// is ignored, while 7 (when the level was not 7) is stored and then
				// `EditDictationMethod` runs.
				if (dictation.PriorityLevel == value) return;
				if ((value < 0) || (value > 15)) return;
				dictation.PriorityLevel = value;
				EditDictationMethod(dictation, out commandSpec);
			}
		}

		/// <summary>Gets and sets dictation priority presence or absence.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryPriorityLevelID),
			ResourceDescription((int)DescriptionsStrId.Desc_Priority),
			ReadOnly(false),
			ColumnType(GeneralDataGridView.ColumnType.Priority),
			TypeConverter(typeof(PriorityConverter))
		]
		public string Priority
		{
			get
			{
				// Any status other than Normal or High is displayed as an empty string.
				if (dictation.PriorityStatus == DssPriorityStatus.Normal)
					return Glossary.GetString((int)GlossaryIndex.NormalStrID);
				else if (dictation.PriorityStatus == DssPriorityStatus.High)
					return Glossary.GetString((int)GlossaryIndex.HighStrID);
				return "";
			}
			set
			{
				// The text is compared with the current glossary strings, so it must match the
				// displayed localized word. Any text that matches neither, such as "", falls back
				// to Normal.
				DssPriorityStatus status = DssPriorityStatus.Normal;
				if (value == Glossary.GetString((int)GlossaryIndex.HighStrID))
					status = DssPriorityStatus.High;
				else if (value == Glossary.GetString((int)GlossaryIndex.NormalStrID))
					status = DssPriorityStatus.Normal;
				// Choosing the status the dictation already has sends no edit command.
				if (dictation.PriorityStatus == status) return;
				dictation.PriorityStatus = status;
				EditDictationMethod(dictation, out commandSpec);
			}
		}

		/// <summary>Gets the encryption status of dictation file.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_Encrypted),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Encrypted),
			TypeConverter(typeof(PriorityConverter))
		]
		public string Encrypted
		{
			get
			{
				return GetYesNoText(dictation.IsEncrypted);
			}
		}

		/// <summary>Gets and sets file name.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_FileName),
			ReadOnly(false),
			ColumnType(GeneralDataGridView.ColumnType.FileName)
		]
		public string FileName
		{
			get
			{
				return dictation.FileName;
			}
			set
			{
				string tempCurrentFile = dictation.FileName;
			}
		}

		/// <summary>Gets and sets author.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryPriorityLevelID),
			ResourceDescription((int)DescriptionsStrId.Desc_Author),
			ReadOnly(false),
			ColumnType(GeneralDataGridView.ColumnType.Author)
		]
		public virtual string Author
		{
			get
			{
				// The author ID is always shown in upper case, whatever case it is stored in.
				return dictation.AuthorID.ToUpper();
			}
			set
			{
				// There is no equality check here, unlike `WorkType` and `Comment`. The checked
				// result string is stored rather than the raw input, and an edit is sent even when
				// the value is unchanged.
				StringCheck.CheckStringResult author = StringCheck.CheckVer3AuthorIDString(value, 0);
				dictation.AuthorID = author.resultCheckStr;
				EditDictationMethod(dictation, out commandSpec);
			}
		}

		/// <summary>Gets and sets work type.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryPriorityLevelID),
			ResourceDescription((int)DescriptionsStrId.Desc_WorkType),
			ReadOnly(false),
			ColumnType(GeneralDataGridView.ColumnType.WorkType)
		]
		public virtual string WorkType
		{
			get
			{
				return dictation.WorkTypeID;
			}
			set
			{
				// `string.Compare` without an ignore-case flag is case-sensitive, so changing only
				// the case of the text still counts as a change.
				if (string.Compare(dictation.WorkTypeID, value) != 0)
				{
					StringCheck.CheckStringResult worktype = StringCheck.CheckWorktypeIDString(value, 0);
					dictation.WorkTypeID = worktype.resultCheckStr;
					// The dictation's option items are set again from the new work type before the
					// edit command is sent.
					DSSDataGridView.SetOptionItems(dictation.WorkTypeID, dictation);
					EditDictationMethod(dictation, out commandSpec);
				}
			}
		}

		/// <summary>Gets creating date.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_Created),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Created)
		]
		public DateTime Created
		{
			get
			{
				return dictation.CreatedDate;
			}
		}
		
		/// <summary>Gets completion date.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_Completed),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Completed)
		]
		public DateTime Completed
		{
			get
			{
				return dictation.CompletedDate;
			}
		}

		/// <summary>Gets download date.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategorySentReceived),
			ResourceDescription((int)DescriptionsStrId.Desc_Downloaded),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Downloaded),
			ResourceDisplayName((int)PropertyPageStrId.Downloaded)
		]
		public DateTime Download
		{
			get
			{
				return dictation.DownloadDate;
			}
		}

		/// <summary>Gets backup date.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategorySentReceived),
			ResourceDescription((int)DescriptionsStrId.Desc_BackupDate),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.BackupedDate)
		]
		public DateTime BackupDate
		{
			get
			{
				return dictation.BackupDate;
			}
		}

		/// <summary>Gets and sets comment.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryPriorityLevelID),
			ResourceDescription((int)DescriptionsStrId.Desc_Comment),
			ReadOnly(false),
			ColumnType(GeneralDataGridView.ColumnType.Comment)
		]
		public string Comment
		{
			get
			{
				return dictation.Notes;
			}
			set
			{
				// The same pattern as `WorkType`: the notes are checked, the checked string is
				// stored, and an edit is issued only when the text differs.
				if (string.Compare(dictation.Notes, value) != 0)
				{
					StringCheck.CheckStringResult notes = StringCheck.CheckNotesString(value, 0);
					dictation.Notes = notes.resultCheckStr;
					EditDictationMethod(dictation, out commandSpec);
				}
			}
		}

		/// <summary>Gets recording length.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_Length),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Length)
		]
		public string Length
		{
			get
			{
				string lengthStr = string.Empty;
				// `Path.GetExtension` keeps the leading dot, and the `true` argument ignores case,
				// so "a.dra" and "a.DRA" both take the DRA branch. That branch does not use
				// `RecordingTime`.
				if (string.Compare(Path.GetExtension(dictation.FileName), ".DRA", true) == 0) // QW DRA
				{
					lengthStr = DSSDataGridView.GetLengthString_ForDRA();
				}
				else
				{
					lengthStr = GeneralDataGridView.GetLengthString(dictation.RecordingTime);
				}
				return lengthStr;
			}
		}

		/// <summary>Gets file size.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_FileSize),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.FileSize)
		]
		public string FileSize
		{
			get
			{
				return GeneralDataGridView.GetFileSizeString(dictation.FileSize);
			}
		}

		/// <summary>Gets file format.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_FileFormat),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.FileFormat)
		]
		public string FileFormat
		{
			get
			{
				return GeneralDataGridView.GetFileFormatString(dictation.FileName);
			}
		}

		/// <summary>Gets location of file.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_Location),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Location)
		]
		public string Location
		{
			get
			{
				return dictation.FilePath;
			}
		}

		/// <summary>Gets license of Dss.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_Dsslicense),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.DSSLicense)
		]
		public string DSSLicense
		{
			get
			{
				string license = "";
				// License IDs other than DSS1, DSS3 and DSS4 show as an empty string.
				switch (dictation.LicenseID)
				{
				case DssLicenseID.DSS1:	license = Glossary.GetString((int)GlossaryIndex.DSS1); break;
				case DssLicenseID.DSS3: license = Glossary.GetString((int)GlossaryIndex.DSS3); break;
				case DssLicenseID.DSS4: license = Glossary.GetString((int)GlossaryIndex.DSS4); break;
				}
				return license;
			}
		}

		/// <summary>The original path in Server mode, and processing path in local mode.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategorySentReceived), 
			ResourceDescription((int)DescriptionsStrId.Desc_OriginalDirectry),
			ReadOnly(true),
			Browsable(false),
			ColumnType(GeneralDataGridView.ColumnType.OriginalLocation)
		]
		public virtual string OriginalLocation
		{
			get
			{
				string originalLocation = string.Empty;
				// A stored folder name wins. Otherwise the directory of the full original path is
				// used, so "C:\Out\a.dss" gives "C:\Out". The value is empty when both are empty.
				if (!string.IsNullOrEmpty(dictation.OriginalLocationFolderName))
				{
					originalLocation = dictation.OriginalLocationFolderName;
				}
				else if (!string.IsNullOrEmpty(dictation.OriginalLocation))
				{
					originalLocation = Path.GetDirectoryName(dictation.OriginalLocation);
				}
				return originalLocation;
			}
		}

		/// <summary>Gets audio format.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryDetailID ),
			ResourceDescription((int)DescriptionsStrId.Desc_AudioFormat),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.AudioFormat)
		]
		public string AudioFormat
		{
			get
			{
				string audioFormat = string.Empty;
				// This is the same DRA extension test as `Length`. A DRA file gets its format text
				// without the dictation being passed in, and any other file is described from the
				// dictation.
				if (string.Compare(Path.GetExtension(dictation.FileName), ".DRA", true) == 0) // QW DRA
				{
					audioFormat = DSSDataGridView.GetAudioFormat_ForDRA();
				}
				else
				{
					audioFormat = GeneralDataGridView.GetAudioFormat(dictation);
				}
				return audioFormat;
			}
		}

		/// <summary>Gets and sets option item(Optionitem).</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ResourceDescription( (int) DescriptionsStrId.Desc_OptionItem ),
			ReadOnly( false ),
			Browsable(true),
			ResourceDisplayName( (int) PropertyPageStrId.OptionItem )
		]
		public DictationOptionItemProperty Options
		{
			get
			{
				// Returns null when there are no options or the first option name is empty, even
				// if later names are filled. Code that needs the object in every case calls
				// `GetOptions`.
				if (optionItem.Options == null || optionItem.Options.Length == 0 || optionItem.Options[0].Name.Length == 0)
				{
					return null;
				}
				else
				{
					return optionItem;
				}
			}

			set
			{
				optionItem = value;
			}
		}

		/// <summary>Gets and sets priority level.</summary>
		[Browsable(false)]
		public DssPriorityStatus PriorityStatus
		{
			get
			{
				return dictation.PriorityStatus;
			}
			set
			{
				// Unlike `Priority`, this setter writes the status directly and sends no edit
				// command.
				dictation.PriorityStatus = value;
			}
		}

		/// <summary>Gets and sets if file is locked.</summary>
		[Browsable(false)]
		public bool IsLocked
		{
			get
			{
				// `locked` is not declared in this class and is read and written as is.
				return locked;
			}
			set
			{
				locked = value;
			}
		}

		/// <summary>ReadOnly of edit volues.<summary>
		public override bool Edit
		{
			set
			{
				base.Edit = value;
				// The option item takes the same edit flag as the page, so its entries follow the
				// page's edit state.
				optionItem.Edit = value;
			}
			get
			{
				return base.Edit;
			}
		}

		/// <summary>ReadOnly of GUI volues.<summary>
		[Browsable(false)]
		public override bool ReadOnly
		{
			set
			{
				// The option item is updated before the base class, so both hold the same
				// read-only flag once the setter returns.
				optionItem.ReadOnly = value;
				base.ReadOnly = value;
			}
			get
			{
				return base.ReadOnly;
			}
		}

		/// <summary>The event when an option item is changed.</summary>
		private void optionItem_PropertyChanged()
		{
			OnPropertyChanged();
		}

		/// <summary>Gets option item(OptionItem).</summary>
		/// <returns>Option item properties.</returns>
		public DictationOptionItemProperty GetOptions()
		{
			// Returns the option item object even when the `Options` property would return null
			// for it.
			return optionItem;
		}
	}
}
