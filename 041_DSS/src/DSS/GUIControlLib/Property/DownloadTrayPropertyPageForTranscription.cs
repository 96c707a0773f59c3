/*
 * Property-grid page for the transcription download tray, built with FolderType.DownloadTray.
 * Every override passes values to the base and only attaches grid attributes. Enabled, Encryption,
 * Name and EditPath use category id 3244, while the download, submission and notification settings
 * use 1698. EditPath is the only setter that changes its input; names are stored exactly as given.
 */
using DSS.FileOperationLib;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.ComponentModel;
using DSS.UtilityLib;

namespace DSS.GUIControlLib.Property
{
	/// <summary>
	/// 转录下载托盘属性页
	/// </summary>
	public class DownloadTrayPropertyPageForTranscription : DictationFolderPropertyPage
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

		/// <summary>
		/// No rename check runs here: the value goes straight to the base.
		/// </summary>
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
		/// The grid converts this value with PathSettingConverter, and only the result of
		/// RemoveContinuedSlashOrBackSlash is stored.
		/// </summary>
		[ResourceCategory(3244)]
		[ResourceDescription(3131)]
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
		/// The download and submission settings reuse the same description ids as the dictation
		/// download tray page, under category 1698.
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

		[Browsable(true)]
		[ResourceCategory(1698)]
		[ResourceDescription(3125)]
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

		[ResourceDescription(3121)]
		[ResourceCategory(1698)]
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
		/// Notification joins the 1698 group with description id 3256; the dictation download tray
		/// page does not list it.
		/// </summary>
		[ResourceDescription(3256)]
		[ResourceCategory(1698)]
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
		/// BackgroundSpeechRecognition is browsable but carries no resource ids on this override.
		/// </summary>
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
		/// Nothing beyond the folder type is set during construction.
		/// </summary>
		public DownloadTrayPropertyPageForTranscription() : base(FolderType.DownloadTray)
		{
		}
	}
}
