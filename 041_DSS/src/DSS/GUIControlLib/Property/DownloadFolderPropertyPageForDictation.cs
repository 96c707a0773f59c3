/*
 * Property-grid page for a dictation download folder, built with whichever FolderType the caller
 * passes. Most overrides pass values straight to the base and exist only to mark inherited
 * settings browsable; the grid gets the property list through
 * FolderPropertySortableCustomTypeConverter. Only the Name and EditPath setters change what they
 * store: a rename is checked against the current name and folderType, and an edited path goes
 * through a NameAndPathCheck helper first.
 */
using System;
using DSS.FileOperationLib;
using System.ComponentModel;
using DSS.UtilityLib;
using DSS.FTP;

namespace DSS.GUIControlLib.Property
{
	/// <summary>
	/// 听写文件夹属性
	/// </summary>
	[TypeConverter(typeof(FolderPropertySortableCustomTypeConverter))]
	public class DownloadFolderPropertyPageForDictation : DictationFolderPropertyPage
	{
		/// <summary>
		/// Browsable(true) makes the grid list this inherited setting, and every other
		/// Browsable(true) override below does the same.
		/// </summary>
		[Browsable(true)]
		public override bool AutoDownload
		{
			get
			{
				return base.AutoDownload;
			}
			set
			{
				base.AutoDownload = value;
			}
		}

		[Browsable(true)]
		public override bool Backup
		{
			get
			{
				return base.Backup;
			}
			set
			{
				base.Backup = value;
			}
		}

		[Browsable(true)]
		public override Clean Clean
		{
			get
			{
				return base.Clean;
			}
			set
			{
				base.Clean = value;
			}
		}

		[Browsable(true)]
		public override BackgroundSpeechRecognition BackgroundSpeechRecognition
		{
			get { return base.BackgroundSpeechRecognition; }
			set { base.BackgroundSpeechRecognition = value; }
		}

		[Browsable(true)]
		public override FormatConversion FormatConversion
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

		[Browsable(true)]
		public override SubmitForEmail SubmitForEmail
		{
			get
			{
				return base.SubmitForEmail;
			}
			set
			{
				base.SubmitForEmail = value;
			}
		}

		[Browsable(true)]
		public override SubmitForEmailAlternative AutoSendViaEmailAlternative
		{
			get
			{
				return base.AutoSendViaEmailAlternative;
			}
			set
			{
				base.AutoSendViaEmailAlternative = value;
			}
		}

		[Browsable(true)]
		public override SubmitForFTP SubmitForFTP
		{
			get
			{
				return base.SubmitForFTP;
			}
			set
			{
				base.SubmitForFTP = value;
			}
		}

		[Browsable(true)]
		public override SubmitForFTPAlternative AutoSendViaFTPAlternative
		{
			get
			{
				return base.AutoSendViaFTPAlternative;
			}
			set
			{
				base.AutoSendViaFTPAlternative = value;
			}
		}

		[Browsable(true)]
		public override bool Encryption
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
		/// ReadOnly(false) lets the grid edit the folder name.
		/// </summary>
		[ReadOnly(false)]
		public override string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				// While base.Name is null, the value is stored as given with no check. Once a name
				// exists, each edit goes to GetFolderNameCheckResut together with the old name, a
				// null third argument and folderType, and the string it returns becomes the name.
				if (base.Name == null)
				{
					base.Name = value;
				}
				//验证格式，重命名
				else
					base.Name = NameAndPathCheck.GetFolderNameCheckResut(value.ToString(), base.Name, null, folderType);

			}
		}

		[Browsable(true)]
		public override bool SynchronizeFolderName
		{
			get
			{
				return base.SynchronizeFolderName;
			}
			set
			{
				base.SynchronizeFolderName = value;
			}
		}

		[Browsable(true)]
		public override bool Ownership
		{
			get
			{
				return base.Ownership;
			}
			set
			{
				base.Ownership = value;
			}
		}

		/// <summary>
		/// Browsable(true) together with ReadOnly(false) lets the grid both show and edit the
		/// password.
		/// </summary>
		[ReadOnly(false)]
		[Browsable(true)]
		public override string Password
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

		
		/// <summary>
		/// The grid converts this value with PathSettingConverter. The setter stores only what
		/// RemoveContinuedSlashOrBackSlash returns, never the raw text.
		/// </summary>
		[Browsable(true)]
		[TypeConverter(typeof(PathSettingConverter))]
		public override string EditPath
		{
			get
			{
				return base.EditPath;
			}
			set
			{
				base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
			}
		}

		/// <summary>
		/// This is a getter-only override that displays the base value. SizeOnDisk, Contains and
		/// Created follow the same pattern.
		/// </summary>
		[Browsable(true)]
		public override string Size
		{
			get
			{
				return base.Size;
			}
		}


		[Browsable(true)]
		public override string SizeOnDisk
		{
			get
			{
				return base.SizeOnDisk;
			}
		}


		[Browsable(true)]
		public override long Contains
		{
			get
			{
				return base.Contains;
			}
		}


		[Browsable(true)]
		public override DateTime Created
		{
			get
			{
				return base.Created;
			}
		}

		/// <summary>
		/// The caller's FolderType goes straight to the base constructor, and nothing else is set
		/// here.
		/// </summary>
		public DownloadFolderPropertyPageForDictation(FolderType type) : base(type)
		{

		}
	}
}
