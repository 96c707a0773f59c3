using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// Properties of sub folder.
	/// </summary>
	public class SubFolderProperty : DictationFolderProperty
	{
		#region プロパティ

		/// <summary>
		/// Folder name
		/// </summary>
		[ReadOnly(false)]
		override public string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				// The first assignment, made while the name is still null, is stored as given.
				// Later renames go through the checker.
				if (null == base.Name)
				{
					base.Name = value;
				}
				else
				{
					// The parent part is Path with Name cut off the end. For example, Path
					// "C:\Dict\Sub" with Name "Sub" gives "C:\Dict\". Path must end with Name.
					base.Name = FolderNameAndPathChecker.GetAdjustedFolderName(value.ToString(), Name, Path.Substring(0, Path.Length - Name.Length), Folder.Type);
				}
			}
		}

		/// <summary>
		/// Path
		/// </summary>
		[ReadOnly(true), Browsable(true)]
		override public string Path
		{
			get
			{
				return base.Path;
			}
			set
			{
				base.Path = value;
			}
		}

		/// <summary>
		/// Synchronize folder with parent folder name
		/// </summary>
		[Browsable(false)]
		override public YesNo SynchronizeFolderName
		{
			get
			{
				return base.SynchronizeFolderName;
			}
			// Assignments are ignored, so the value always comes from the base class.
			set
			{
			}
		}

		/// <summary>
		/// Enables Encryption of data in folder
		/// </summary>
		[ReadOnly(true), Browsable(true)]
		override public YesNo Encryption
		{
			get
			{
				return base.Encryption;
			}
			set
			{
				base.Encryption = value;
			}
		}

		/// <summary>
		/// Password.
		/// </summary>
		[Browsable(true), ReadOnly(true)]
		override public string Password
		{
			get
			{
				return base.Password;
			}
			set
			{
				base.Password = value;
			}
		}

		//80018BT2：在子格納先リストにエンバードが表示される問題修正
		/// <summary>
		/// Auto Download
		/// </summary>
		[Browsable(false)]
		override public YesNo AutoDownload
		{
			get
			{
				return base.AutoDownload;
			}
			// Assignments are ignored here as well.
			set { }
		}
		
		/// <summary>
		/// Format Conversion
		/// </summary>
		[ReadOnly(true), Browsable(true)]
		override public FormatConversionProperty FormatConversion
		{
			get
			{
				return base.FormatConversion;
			}
			set
			{
				base.FormatConversion = value;
			}
		}

		#endregion

		#region コンストラクタ

		public SubFolderProperty(SubFolder folder)
			: base(folder)
		{
			// A sub folder's conversion settings cannot be edited from this page.
			FormatConversion.ReadOnly = true;
		}

		#endregion
	}
}
