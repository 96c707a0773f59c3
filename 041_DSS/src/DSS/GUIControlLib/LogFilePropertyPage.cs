using System.ComponentModel;
using DSS.DictationLib;
using DSS.UtilityLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// The LogFilePropertyPage is the derived class of PropertyPage.
	/// </summary>
	/// <seealso cref="PropertyPage" />
	[DefaultProperty("Name"), TypeConverter(typeof(LogPropertySortableTypeConverter))]
	public class LogFilePropertyPage : PropertyPage
	{
		/// <summary>It is stored for use.</summary>
		protected LogReference log;
		
		/// <summary>
		/// Generate constructor.
		/// </summary>
		/// <seealso cref="PropertyPage" />
		public LogFilePropertyPage() : base()
		{
		}
		
		/// <summary>Gets and sets log.</summary>
		[ Browsable(false) ]
		public LogReference Log
		{
			get
			{
				return log;
			}
			set
			{
				log = value;
			}
		}
		
		/// <summary>Gets file name.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryDetailID ),
			ResourceDescription((int) DescriptionsStrId.Desc_FileName) ,
			ReadOnly( false ),
			ColumnType(GeneralDataGridView.ColumnType.FileName)
		]
		public string FileName
		{
			// Only a getter is defined, so the name cannot be edited here even though the
			// attribute says ReadOnly false.
			get { return log.FileName; }
		}

		/// <summary>Gets author id.</summary>
		[
			ResourceCategory((int) ResourcesIndex.CategoryPriorityLevelID ),
			ResourceDescription((int) DescriptionsStrId.Desc_Author ),
			ReadOnly(true),
			ColumnType(GeneralDataGridView.ColumnType.Author)
		]
		public string Author
		{
			get	{return log.AuthorID;}
		}
	}
}
