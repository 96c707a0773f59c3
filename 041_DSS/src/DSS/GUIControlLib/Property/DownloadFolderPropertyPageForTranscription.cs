/*
 * Property-grid page for a transcription download folder, built with the caller's FolderType.
 * Every override passes values to the base and only changes how the grid presents them. The
 * submission settings get resource ids, Encryption and Ownership are shown but locked, and
 * Password and Notification are listed. As on the dictation folder page, only the Name and
 * EditPath setters transform input, through NameAndPathCheck.
 */
using DSS.FileOperationLib;
using System.ComponentModel;
using DSS.UtilityLib;
using DSS.FTP;

namespace DSS.GUIControlLib.Property
{
	/// <summary>
	/// 转录文件夹
	/// </summary>
	[TypeConverter(typeof(FolderPropertySortableCustomTypeConverter))]
	public class DownloadFolderPropertyPageForTranscription : DictationFolderPropertyPage
	{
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
		public override BackgroundSpeechRecognition BackgroundSpeechRecognition
		{
			get { return base.BackgroundSpeechRecognition; }
			set { base.BackgroundSpeechRecognition = value; }
		}

		/// <summary>
		/// The four submission settings share category id 1698, and each has its own description
		/// id.
		/// </summary>
		[ResourceDescription(3126)]
		[ResourceCategory(1698)]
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
		[ResourceDescription(3121)]
		[ResourceCategory(1698)]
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
		[ResourceCategory(1698)]
		[ResourceDescription(3127)]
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
		[ResourceDescription(3122)]
		[ResourceCategory(1698)]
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

		/// <summary>
		/// Notification is browsable here, whereas the dictation download folder page does not
		/// override it.
		/// </summary>
		[Browsable(true)]
		public override bool Notification
		{
			get
			{
				return base.Notification;
			}
			set
			{
				base.Notification = value;
			}
		}

		/// <summary>
		/// The value is visible but not editable in the grid. Ownership below uses the same pattern
		/// with its own description id under category 3244.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[ResourceCategory(3244)]
		[ResourceDescription(3259)]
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

		[ReadOnly(false)]
		public override string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				// The first assignment, made while base.Name is null, is stored unchecked. Later
				// edits go to GetFolderNameCheckResut with the old name, a null parent path and
				// folderType, and the returned string replaces the name.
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
		[ReadOnly(true)]
		[ResourceCategory(3244)]
		[ResourceDescription(3260)]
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
		/// Password has no ReadOnly attribute on this override and sits under category 3244 next to
		/// Encryption and Ownership.
		/// </summary>
		[Browsable(true)]
		[ResourceCategory(3244)]
		[ResourceDescription(3261)]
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
		/// An edited path is stored only after it passes through RemoveContinuedSlashOrBackSlash.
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
		/// Only the folder type reaches the base, and no settings are copied in.
		/// </summary>
		public DownloadFolderPropertyPageForTranscription(FolderType type) : base(type)
		{

		}
	}
}
