using System;
using System.IO;
using System.ComponentModel;
using System.Drawing.Design;

using DSS.DssFormat;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Summary of option item(OptionItem).
	/// </summary>
	[TypeConverter(typeof(PropertyResourceExpandableConverter)) ]
	public class DocumentOptionItemProperty
	{
		private DocumentReference document;
		private DssOptionItem[] options;

		/// <summary>Sets document.</summary>
		public DocumentReference Document
		{
			set
			{
				document = value;
			}
		}
		
		/// <summary>Gets and sets option item.</summary>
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
		/// <summary>Gets and sets option item name 1.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ReadOnly( true),
			ColumnType(GeneralDataGridView.ColumnType.OptionItem1)
		]
		public string OptionItem1
		{
			get
			{
				// Item numbers run from 1 to 10 and are mapped to the array by GetOptionItemName.
				return GeneralDataGridView.GetOptionItemName(1, options);
			}
		}

		/// <summary>Gets and sets option item name 2.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ReadOnly( true),
			ColumnType(GeneralDataGridView.ColumnType.OptionItem2)
		]
		public string OptionItem2
		{
			get
			{
				return GeneralDataGridView.GetOptionItemName(2, options);
			}
		}

		/// <summary>Gets and sets option item name 3.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ReadOnly( true),
			ColumnType(GeneralDataGridView.ColumnType.OptionItem3)
		]
		public string OptionItem3
		{
			get
			{
				return GeneralDataGridView.GetOptionItemName(3, options);
			}
		}

		/// <summary>Gets and sets option item name 4.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ReadOnly( true),
			ColumnType(GeneralDataGridView.ColumnType.OptionItem4)
		]
		public string OptionItem4
		{
			get
			{
				return GeneralDataGridView.GetOptionItemName(4, options);
			}
		}

		/// <summary>Gets and sets option item name 5.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ReadOnly( true),
			ColumnType(GeneralDataGridView.ColumnType.OptionItem5)
		]
		public string OptionItem5
		{
			get
			{
				return GeneralDataGridView.GetOptionItemName(5, options);
			}
		}
		
		/// <summary>Gets and sets option item name 6.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.OptionItem6)
		]
		public string OptionItem6
		{
			get
			{
				return GeneralDataGridView.GetOptionItemName(6, options);
			}
		}

		/// <summary>Gets and sets option item name 7.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ReadOnly( true),
			ColumnType(GeneralDataGridView.ColumnType.OptionItem7)
		]
		public string OptionItem7
		{
			get
			{
				return GeneralDataGridView.GetOptionItemName(7, options);
			}
		}

		/// <summary>Gets and sets option item name 8.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ReadOnly( true),
			ColumnType(GeneralDataGridView.ColumnType.OptionItem8)
		]
		public string OptionItem8
		{
			get
			{
				return GeneralDataGridView.GetOptionItemName(8, options);
			}
		}

		/// <summary>Gets and sets option item name 9.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ReadOnly( true),
			ColumnType(GeneralDataGridView.ColumnType.OptionItem9)
		]
		public string OptionItem9
		{
			get
			{
				return GeneralDataGridView.GetOptionItemName(9, options);
			}
		}

		/// <summary>Gets and sets option item name 10.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ReadOnly( true),
			ColumnType(GeneralDataGridView.ColumnType.OptionItem10)
		]
		public string OptionItem10
		{
			get
			{
				return GeneralDataGridView.GetOptionItemName(10, options);
			}
		}
		/// <returns>Empty string</returns>
		public override string ToString()
		{
			// An empty text keeps the collapsed row of the expandable property blank.
			return "";
		}
	}

	/// <summary>
	/// The DocumentFilePropertyPage is the derived class of PropertyPage for
	/// the document property.
	/// </summary>
	[DefaultProperty("Name"), TypeConverter(typeof(DocumentPropertySortableTypeConverter))]
	public class DocumentFilePropertyPage : PropertyPage
	{
		private DateTime sentDate, receivedDate;
		private DocumentReference document;
		private CommandSpecification commandSpec;
		private DocumentOptionItemProperty optionItem;
				
		/// <summary>
		/// Generate constructor.
		/// </summary>
		/// <seealso cref="PropertyPage" />
		public DocumentFilePropertyPage() : base()
		{
			sentDate = new DateTime();
			receivedDate = new DateTime();

			// This holder is never wired to edit commands here, and all its item properties are
			// read-only.
			optionItem = new DocumentOptionItemProperty();
		}

		/// <summary>Gets and sets document information.</summary>
		[ Browsable(false) ]
		public DocumentReference Document
		{
			get
			{
				return document;
			}
			set
			{
				document = value;
				optionItem.Document = document;
				// When the document has no option data, the previous array is kept, as on the
				// dictation page.
				if (document.OptionItemData != null)
				{
					optionItem.Options = document.OptionItemData.ToArray();
				}
			}
		}

		/// <summary>Gets and sets the priority level.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryPriorityLevelID),
			ResourceDescription((int)DescriptionsStrId.Desc_PriorityLv),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.PriorityLevel)
		]
		public virtual int PriorityLevel
		{
			get
			{
				return document.PriorityLevel;
			}
		}
		
		/// <summary>Gets and sets priority status.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryPriorityLevelID),
			ResourceDescription((int)DescriptionsStrId.Desc_Priority),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Priority)
		]
		public DssPriorityStatus Priority
		{
			get
			{
				return document.PriorityStatus;
			}
		}

		/// <summary>Gets and sets lock situation.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_Locked),
			TypeConverter(typeof(BoolConverter)),
			ReadOnly(false),
			ColumnType(GeneralDataGridView.ColumnType.Locked)
		]
		public bool Locked
		{
			get
			{
				return document.IsLocked;
			}
			set
			{
				// The edit is sent only when the lock state really changes.
				if (document.IsLocked != value)
				{
					document.IsLocked = value;
					EditDocumentMethod(document, out commandSpec);
				}
			}
		}

		/// <summary>Gets ecnryption status.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryDetailID),
			ResourceDescription((int)DescriptionsStrId.Desc_Encrypted),
			TypeConverter(typeof(BoolConverter)),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Encrypted)
		]
		public bool Encrypted
		{
			get
			{
				return document.IsEncrypted;
			}
		}
				
		/// <summary>Gets and sets comment use or not.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryWordProcessing),
			ResourceDescription((int)DescriptionsStrId.Desc_InstructionComment),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.InstructionComment),
			TypeConverter(typeof(BoolConverter))
		]
		public bool InstructionComment
		{
			get
			{
				if (document.InstructionCommentName != null 
					&& document.InstructionCommentName.Length != 0)
				{
					return true;
				}
				return false;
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
				return document.FileName;
			}
			set
			{
				// Renaming is compared case-sensitively; the same name skips every check.
				if (string.Compare(document.FileName, value) != 0)
				{
					// Rename confirmation Message
					if (!CommonMethods.ConfirmLockedFileRenaming(document, value))
					{
						return;
					}
					// File path too long check
					if (NameAndPathCheck.IsFileNameTooLong(document.FilePath))
					{
						CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.Cli_CancelByUsr);
						return;
					}
					// The name is set on the document before ChangeFileName, which takes the
					// updated document.
					document.FileName = value;
					ChangeFileName(document, out commandSpec);
				}
			}
		}

		/// <summary>Gets and sets author.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryPriorityLevelID),
			ResourceDescription((int)DescriptionsStrId.Desc_Author),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Author)
		]
		public string Author
		{
			get
			{
				return document.AuthorID;
			}
		}

		/// <summary>Gets and sets work type.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryPriorityLevelID),
			ResourceDescription((int)DescriptionsStrId.Desc_WorkType),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.WorkType)
		]
		public string WorkType
		{
			get
			{
				return document.WorkTypeID;
			}
		}

		/// <summary>Gets and sets transcriptionist.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryTypingID ),
			ResourceDescription((int)DescriptionsStrId.Desc_Transcriptionist),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Transcriptionist)
		]
		public string Transcriptionist
		{
			get
			{
				return document.TypistID;
			}
		}

		/// <summary>Gets and sets transcription start date.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryTypingID ),
			ResourceDescription((int)DescriptionsStrId.Desc_TranscriptionStarted),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.TranscriptionStarted),
		]
		public DateTime TranscriptionStarted
		{
			get
			{
				return document.TranscriptionStartedDate;
			}
		}

		/// <summary>Gets and sets transcription complete date.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryTypingID ),
			ResourceDescription((int)DescriptionsStrId.Desc_TranscriptionCompleted),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.TranscriptionCompleted)
		]
		public DateTime TranscriptionCompleted
		{
			get
			{
				return document.TranscriptionCompletedDate;
			}
		}

		/// <summary>Gets and sets file size.</summary>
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
				return GeneralDataGridView.GetFileSizeString(document.FileSize);
			}
		}

		/// <summary>Gets and sets dictation.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryWordProcessing),
			ResourceDescription((int)DescriptionsStrId.Desc_Dictation),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Dictation)
		]
		public string Dictation
		{
			get
			{
				return GeneralDataGridView.GetDocumentString(document.LinkFilePath);
			}
		}

		/// <summary>Gets and sets file format.</summary>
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
				return GeneralDataGridView.GetFileFormatString(document.FileName);
			}
		}

		/// <summary>Gets location.</summary>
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
				return document.FilePath;
			}
		}

		/// <summary>Gets document status.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryWordProcessing),
			ResourceDescription((int)DescriptionsStrId.Desc_ProcessStatus),
			ReadOnly(true),
			TypeConverter(typeof(PropertyProcessStatusConverter)),
			Editor(typeof(PropertyProcessStatus), typeof(UITypeEditor)),
			ColumnType(GeneralDataGridView.ColumnType.ProcessStatus)
		]
		public string ProcessStatus
		{
			get
			{
				// Process and status are combined into the single text shown in the combo.
				return GeneralDataGridView.GetProcessStatusStringForCombo(document.DictationProcess, document.DictationStatus);
			}
		}
		
		/// <summary>Gets voice recognition.</summary>
		[
			ResourceCategory((int)ResourcesIndex.CategoryWordProcessing),
			ResourceDescription((int)DescriptionsStrId.Desc_Encrypted),
			ReadOnly(true),
			ResourceDisplayName((int)PropertyPageStrId.VrRecognized),
			TypeConverter(typeof(BoolConverter)),
			ColumnType(GeneralDataGridView.ColumnType.VoiceRecognition)
		]
		public bool VoiceRecognition
		{
			get
			{
				return document.VoiceRecognition;
			}
		}

		/// <summary>Gets and sets option item(Optionitem).</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ResourceDescription( (int) DescriptionsStrId.Desc_OptionItem ),
			ReadOnly( false ),
			Browsable(true),
			ResourceDisplayName( (int) PropertyPageStrId.OptionItemDocument )
		]
		public DocumentOptionItemProperty Options
		{
			get
			{
				// Unlike the dictation page, this returns the holder even when there are no option
				// items.
				return optionItem;
			}

			set
			{
				optionItem = value;
			}
		}
	}

	/// <summary>
	/// The DSSPropertyGrid class is the derived class of PropertyGrid class for the file object property display.
	/// </summary>
	/// <seealso cref="PropertyGrid" />
	public class DSSPropertyGrid : System.Windows.Forms.PropertyGrid
	{
		/// <summary>Represents the method that handles a property change.</summary>
		public delegate void PropertyChangeEventHandler();

		/// <summary>Occurs after the custom property dialog has been accepted.</summary>
		public event PropertyChangeEventHandler ChangeHelpVisible;

		private System.Windows.Forms.GridItem lastSelectedGridItem = null;
		private OptionManagement.UsrWcDictationListViewProperty usrDictationProperty = null;

		/// <summary>
		/// Generate constructor.
		/// </summary>
		/// <seealso cref="PropertyGrid" />
		public DSSPropertyGrid() : base()
		{
			// OptionSetting copy

			usrDictationProperty = UtilDataManager.GetInstance().UsrDictationListViewProperty;
			lastSelectedGridItem = null;
			this.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(DSSPropertyGrid_SelectedGridItemChanged);
			// set where the framework's property grid has the colours (Mono's has not)
			typeof(System.Windows.Forms.PropertyGrid).GetProperty("ViewBorderColor")?.SetValue(this, System.Drawing.SystemColors.Control, null);
			// Matching the help border to its background colour keeps the border from being seen.
			typeof(System.Windows.Forms.PropertyGrid).GetProperty("HelpBorderColor")?.SetValue(this, this.HelpBackColor, null);

			// Toolstrip Hide
			this.ToolbarVisible = false;
			System.Windows.Forms.ToolStrip toolStrip = null;
			// The last ToolStrip among the child controls is the one that gets hidden.
			foreach (System.Windows.Forms.Control control in this.Controls)
			{
				if (control is System.Windows.Forms.ToolStrip)
				{
					toolStrip = control as System.Windows.Forms.ToolStrip;
				}
			}
			if (toolStrip == null)
			{
				// With no toolbar found, construction ends and nothing else is hidden.
				return;
			}
			for (int i=0; i<toolStrip.Items.Count; i++)
			{
				toolStrip.Items[i].Enabled = false;
				toolStrip.Items[i].Visible = false;
			}
		}

		/// <summary>
		/// Have a button in order to have a buttone which can display the button of the right margin of GUI object of tabe only in the property GUI purpose.
		/// </summary>
		/// <value>
		/// Buttone flag value
		/// </value>
		/// <remarks>
		/// Custom button is enabled.
		/// </remarks>
		public bool ButtonEnable
		{
			set
			{
				((System.Windows.Forms.ToolStrip)this.Controls[3]).Items["CustomToolstrip"].Visible = value;
				for (int i=0; i< ((System.Windows.Forms.ToolStrip)this.Controls[3]).Items.Count; i++)
				{
					if (((System.Windows.Forms.ToolStrip)this.Controls[3]).Items["CustomToolstrip"] == ((System.Windows.Forms.ToolStrip)this.Controls[3]).Items[i])
					{
						((System.Windows.Forms.ToolStrip)this.Controls[3]).Items[i-1].Visible = value;
					}
				}
			}
		}

		/// <summary>
		/// Select item.
		/// </summary>
		/// <param name="items">Selected item</param>
		/// <param name="name">File name</param>
		/// <returns>Selected item</returns>
		public System.Windows.Forms.GridItem SelectItem(System.Windows.Forms.GridItemCollection items, string name)
		{
			System.Windows.Forms.GridItemCollection gicActive = null;
			if (items != null)
			{
				gicActive = items;
			}
			else
			{
				// With no item collection given, the search starts from the root of the current
				// selection; this needs a selected item.
				System.Windows.Forms.GridItem giCategory = this.SelectedGridItem.Parent;
				if (giCategory == null) return null;
				while (giCategory.Parent != null)
				{
					giCategory = giCategory.Parent;
				}
				gicActive = giCategory.GridItems;
			}
			foreach (System.Windows.Forms.GridItem gi in gicActive)
			{
				// Labels are matched exactly and case-sensitively; the first match found
				// depth-first is selected.
				if (gi.Label == name)
				{
					this.SelectedGridItem = gi;
					return gi;
				}
				if (gi.GridItems != null && gi.GridItems.Count > 0) 
				{
					System.Windows.Forms.GridItem tgi = SelectItem(gi.GridItems, name);
					if (tgi != null) return tgi;
				}
			}
			return null;
		}

		/// <summary>The event for selected grid item.</summary>
		/// <param name="sender">Sender Item</param>
		/// <param name="e">Event argument</param>
		private void DSSPropertyGrid_SelectedGridItemChanged(object sender, System.Windows.Forms.SelectedGridItemChangedEventArgs e)
		{
			lastSelectedGridItem = this.SelectedGridItem;
		}

		/// <summary>The event in changing custom property item.</summary>
		public void PropertyCopy_Click(object sender, System.EventArgs e)
		{
			// Assigning the selected object back to itself makes the grid reload its values before
			// the clipboard text is read.
			SelectedObject = SelectedObject;
			string currentValue = (SelectedObject as PropertyPage).ClipboardData;
			if(currentValue != null)
				ClipboardHelper.SetText(currentValue);
		}

		/// <summary>The event of custom button click.</summary>
		/// <param name="sender">Sender Item</param>
		/// <param name="e">Event argument</param>
		private void CustomProperty_Click(object sender, System.EventArgs e)
		{
			ChangePropertyDialog customProeprtyForm = new ChangePropertyDialog();

			DictationFilePropertyPage dictationFilePropertyPage = SelectedObject as DictationFilePropertyPage;
			System.Collections.Generic.List<string> optionList = new System.Collections.Generic.List<string>();

			// Ten slots are always filled, with empty strings for missing items, so the dialog
			// gets a fixed list of ten.
			for (int i = 0; i < 10; i++)
			{
				if (dictationFilePropertyPage != null
					&& dictationFilePropertyPage.Options != null
					&& dictationFilePropertyPage.Options.Options != null
					&& i < dictationFilePropertyPage.Options.Options.Length
					&& !string.IsNullOrEmpty(dictationFilePropertyPage.Options.Options[i].Name))
				{
					optionList.Add(dictationFilePropertyPage.Options.Options[i].Name);
				}	
				else
				{
					optionList.Add(string.Empty);
				}
			}

			customProeprtyForm.OptionItemList = optionList;
			customProeprtyForm.DisplaySet();

			if (customProeprtyForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// After OK, the object is assigned again to rebuild the grid, then listeners are
				// notified.
				SelectedObject = SelectedObject;
				this.Invalidate();
				if (ChangeHelpVisible != null)
					ChangeHelpVisible();
			}
		}
	}
}
