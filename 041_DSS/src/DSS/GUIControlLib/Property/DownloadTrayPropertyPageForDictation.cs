/*
 * Property-grid page for the dictation download tray, built with FolderType.DownloadTray. Every
 * override passes values to the base and only attaches grid attributes. Enabled, Encryption, Name
 * and EditPath share category id 3244, the download and submission settings share 1698, and each
 * has its own description id. EditPath is the only setter that transforms input; a new Name is
 * stored as given, with no GetFolderNameCheckResut call.
 */
using DSS.FileOperationLib;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.ComponentModel;
using DSS.UtilityLib;

namespace DSS.GUIControlLib.Property
{
	/// <summary>
	/// 听写下载托盘属性页
	/// </summary>
	public class DownloadTrayPropertyPageForDictation : DictationFolderPropertyPage
	{
		[ResourceCategory(3244)]
		[ResourceDescription(3128)]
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

		[ResourceCategory(3244)]
		[ResourceDescription(3129)]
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

		[ResourceCategory(3244)]
		[ResourceDescription(3130)]
		public override string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				base.Name = value;
			}
		}

		/// <summary>
		/// SynchronizeFolderName is made browsable with no resource ids of its own on this
		/// override.
		/// </summary>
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

		/// <summary>
		/// The grid converts this value with PathSettingConverter, and the setter keeps only what
		/// RemoveContinuedSlashOrBackSlash returns.
		/// </summary>
		[ResourceCategory(3244)]
		[ResourceDescription(3131)]
		[TypeConverter(typeof(PathSettingConverter))]
		[Browsable(true)]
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
		/// The download and submission settings from here down use description ids 3120 to 3127,
		/// one per setting, all under category 1698.
		/// </summary>
		[ResourceCategory(1698)]
		[ResourceDescription(3120)]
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
		[ResourceCategory(1698)]
		[ResourceDescription(3123)]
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

		[ResourceCategory(1698)]
		[ResourceDescription(3124)]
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

		[ResourceCategory(1698)]
		[ResourceDescription(3125)]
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

		[ResourceCategory(1698)]
		[ResourceDescription(3126)]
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

		[ResourceCategory(1698)]
		[ResourceDescription(3122)]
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
		/// Ownership and BackgroundSpeechRecognition below are browsable but carry no resource ids
		/// on these overrides.
		/// </summary>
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

		[Browsable(true)]
		public override BackgroundSpeechRecognition BackgroundSpeechRecognition
		{
			get
			{
				return base.BackgroundSpeechRecognition;
			}
			set
			{
				base.BackgroundSpeechRecognition = value;
			}
		}

		/// <summary>
		/// Only the folder type is passed to the base, and nothing else is set here.
		/// </summary>
		public DownloadTrayPropertyPageForDictation() : base(FolderType.DownloadTray)
		{
		}
	}
}
