/*
 * Property-grid page for a sub-folder of a dictation download folder, always built with
 * FolderType.SubFolder. Most inherited settings are shown read-only, while Enabled, Name and the
 * size, count and creation figures remain open or visible. The parameterless constructor only
 * locks the settings objects. The other constructor copies values and Locked flags from a parent
 * page and clones each settings object before locking it. A rename is checked against the parent
 * directory, which is cut from the end of Path.
 */
using System;
using DSS.FileOperationLib;
using System.ComponentModel;
using System.IO;
using DSS.UtilityLib;
using DSS.FTP;

namespace DSS.GUIControlLib.Property
{
	public class DownloadSubFolderPropertyPageForDictation : DictationFolderPropertyPage
	{
		/// <summary>
		/// ReadOnly(true) locks the grid row. The constructors also set ReadOnly on the settings
		/// objects themselves, which carry their own flag.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(true)]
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
		[ReadOnly(true)]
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
		[ReadOnly(true)]
		public override BackgroundSpeechRecognition BackgroundSpeechRecognition
		{
			get { return base.BackgroundSpeechRecognition; }
			set { base.BackgroundSpeechRecognition = value; }
		}

		[Browsable(true)]
		[ReadOnly(true)]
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

		[Browsable(true)]
		[ReadOnly(true)]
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

		[Browsable(true)]
		[ReadOnly(true)]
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
		/// Enabled is browsable here and has no ReadOnly attribute on this override.
		/// </summary>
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

		[Browsable(true)]
		[ReadOnly(true)]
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
				// If base.Name is null, the value is stored unchecked. Otherwise the parent
				// directory is Path minus its last base.Name.Length characters: for example, Path
				// D:\Down\Sub with Name Sub gives D:\Down\. That prefix, the old name and
				// folderType then go to GetFolderNameCheckResut. Path must be at least as long as
				// the current name, or Substring throws ArgumentOutOfRangeException.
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

		[Browsable(true)]
		[ReadOnly(true)]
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
		/// The path cannot be edited in the grid, and this setter stores values unchanged, skipping
		/// RemoveContinuedSlashOrBackSlash.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(true)]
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
		[ReadOnly(true)]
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
		/// This constructor dereferences each settings object right after the base constructor
		/// runs, so the base must already have created them. Only their ReadOnly flags change here.
		/// </summary>
		public DownloadSubFolderPropertyPageForDictation() : base(FolderType.SubFolder)
		{
			//有些參數是DownloadFolder的性質，這裏不顯示
			Clean.ReadOnly = true;
			FormatConversion.ReadOnly = true;
			SubmitForEmail.ReadOnly = true;
			AutoSendViaEmailAlternative.ReadOnly = true;
			SubmitForFTP.ReadOnly = true;
			AutoSendViaFTPAlternative.ReadOnly = true;
			BackgroundSpeechRecognition.ReadOnly = true;
		}

		/// <summary>
		/// Copies each parent value and its Locked flag pair by pair. Each settings object is taken
		/// through Clone before ReadOnly is set, so the flag lands on the object Clone returned
		/// rather than on the parent's reference.
		/// </summary>
		public DownloadSubFolderPropertyPageForDictation(DictationFolderPropertyPage objParentProperty) : base(FolderType.SubFolder)
		{
			AutoDownload = objParentProperty.AutoDownload;
			AutoDownloadLocked = objParentProperty.AutoDownloadLocked;
			Backup = objParentProperty.Backup;
			BackupLocked = objParentProperty.BackupLocked;

			Clean = (Clean)objParentProperty.Clean.Clone();
			Clean.ReadOnly = true;
			FormatConversion = (FormatConversion)objParentProperty.FormatConversion.Clone();
			//有些參數是DownloadFolder的性質，這裏不顯示
			FormatConversion.ReadOnly = true;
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

			Encryption = objParentProperty.Encryption;
			EncryptionLocked = objParentProperty.EncryptionLocked;
			Ownership = objParentProperty.Ownership;
			OwnershipLocked = objParentProperty.OwnershipLocked;
			// Name is assigned before Path. If base.Name is still null here, the parent's name is
			// stored unchecked; otherwise the rename check reads Path before Path is copied from
			// the parent.
			Name = objParentProperty.Name;
			NameLocked = objParentProperty.NameLocked;
			Path = objParentProperty.Path;
			PathLocked = objParentProperty.PathLocked;
			// The password is taken from the parent's Pass member, not from its Password property.
			Password = objParentProperty.Pass;
			PasswordLocked = objParentProperty.PasswordLocked;
			EnabledLocked = objParentProperty.EnabledLocked;
		}
	}
}
