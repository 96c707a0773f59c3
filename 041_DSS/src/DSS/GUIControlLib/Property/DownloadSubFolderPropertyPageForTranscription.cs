/*
 * Property-grid page for a sub-folder of a transcription download folder, built with
 * FolderType.SubFolder. Backup, format conversion, speech recognition, submission, ownership,
 * encryption and path are locked in the grid, while Notification, Password, Name and Enabled stay
 * editable and the size and date figures are shown. One constructor only locks the settings
 * objects. The other copies selected values and Locked flags from a parent page. A rename is
 * checked against the parent directory taken from Path.
 */
using System;
using DSS.FileOperationLib;
using System.ComponentModel;
using System.IO;
using DSS.UtilityLib;
using DSS.FTP;

namespace DSS.GUIControlLib.Property
{
	public class DownloadSubFolderPropertyPageForTranscription : DictationFolderPropertyPage
	{
		/// <summary>
		/// ReadOnly(true) locks the grid row, and the constructors separately set ReadOnly on the
		/// settings objects.
		/// </summary>
		[ReadOnly(true)]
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

		[ReadOnly(true)]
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
		[ReadOnly(true)]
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

		[ReadOnly(true)]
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
		[ReadOnly(true)]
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

		[ReadOnly(true)]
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

		/// <summary>
		/// Notification remains editable, and so does Password below, which has category and
		/// description ids.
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

		[ReadOnly(false)]
		public override string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				// A null base.Name takes the value unchecked. Otherwise the parent directory is
				// Path without its last base.Name.Length characters: for example, Path
				// T:\Trans\Job with Name Job gives T:\Trans\. That prefix goes to
				// GetFolderNameCheckResut with the old name and folderType, and Path must be at
				// least as long as the name for Substring to succeed.
				if (base.Name == null)
				{
					base.Name = value;
				}
				//从字符串数组的某个开始位置，以某个位置结束
				//验证格式，重命名
				else
					base.Name = NameAndPathCheck.GetFolderNameCheckResut(value.ToString(), base.Name, Path.Substring(0, Path.Length - base.Name.Length), folderType);
			}
		}

		[ReadOnly(true)]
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
		/// The path is locked in the grid, and this setter stores values unchanged.
		/// </summary>
		[ReadOnly(true)]
		[Browsable(true)]
		public override string EditPath
		{
			get
			{
				return base.EditPath;
			}
			set
			{
				base.EditPath = value;
			}
		}

		[Browsable(true)]
		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		[ReadOnly(true)]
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

		[ReadOnly(true)]
		[Browsable(true)]
		public override BackgroundSpeechRecognition BackgroundSpeechRecognition
		{
			get { return base.BackgroundSpeechRecognition; }
			set { base.BackgroundSpeechRecognition = value; }
		}

		/// <summary>
		/// Locks six settings objects and leaves Clean untouched, unlike the dictation sub-folder
		/// page. The base constructor must already have created each of these objects.
		/// </summary>
		public DownloadSubFolderPropertyPageForTranscription() : base(FolderType.SubFolder)
		{
			FormatConversion.ReadOnly = true;
			SubmitForEmail.ReadOnly = true;
			AutoSendViaEmailAlternative.ReadOnly = true;
			SubmitForFTP.ReadOnly = true;
			AutoSendViaFTPAlternative.ReadOnly = true;
			BackgroundSpeechRecognition.ReadOnly = true;
		}

		/// <summary>
		/// Copies AutoDownload, Backup, Notification, Name and Path, their Locked flags and
		/// EnabledLocked from the parent, cloning each settings object before locking it.
		/// Encryption, Ownership and Password are not copied from the parent.
		/// </summary>
		public DownloadSubFolderPropertyPageForTranscription(DictationFolderPropertyPage objParentProperty) : base(FolderType.SubFolder)
		{
			AutoDownload = objParentProperty.AutoDownload;
			AutoDownloadLocked = objParentProperty.AutoDownloadLocked;
			Backup = objParentProperty.Backup;
			BackupLocked = objParentProperty.BackupLocked;

			FormatConversion = (FormatConversion)objParentProperty.FormatConversion.Clone();
			FormatConversion.ReadOnly = true;//有些參數是DownloadFolder的性質，這裏不顯示
			BackgroundSpeechRecognition = (BackgroundSpeechRecognition)objParentProperty.BackgroundSpeechRecognition.Clone();
			BackgroundSpeechRecognition.ReadOnly = true;

			SubmitForEmail = (SubmitForEmail)objParentProperty.SubmitForEmail.Clone();
			SubmitForEmail.ReadOnly = true;
			AutoSendViaEmailAlternative = (SubmitForEmailAlternative)objParentProperty.AutoSendViaEmailAlternative.Clone();
			AutoSendViaEmailAlternative.ReadOnly = true;
			SubmitForFTP = (SubmitForFTP)objParentProperty.SubmitForFTP.Clone();
			SubmitForFTP.ReadOnly = true;
			AutoSendViaFTPAlternative = (SubmitForFTPAlternative)objParentProperty.AutoSendViaFTPAlternative.Clone();
			AutoSendViaFTPAlternative.ReadOnly = true;

			Notification = objParentProperty.Notification;
			NotificationLocked = objParentProperty.NotificationLocked;
			// Name comes before Path. If base.Name is already non-null at this point, the rename
			// check derives the parent directory from this page's own Path, not the parent's.
			Name = objParentProperty.Name;
			NameLocked = objParentProperty.NameLocked;
			Path = objParentProperty.Path;
			PathLocked = objParentProperty.PathLocked;
			EnabledLocked = objParentProperty.EnabledLocked;
		}
	}
}
