/*
 * Answers, for each folder attribute, whether a folder of a given FolderType supports it under the
 * dictation module or the other module type. Each answer is SupportKind.Supported or NotSupported.
 * Every method is a pure lookup on its two enum arguments with no shared state, so calls may come
 * in any order. Most rules join explicit FolderType cases with the types for which the
 * IsDownloadTraysFolder() extension returns true. Several methods give the same answer for both
 * module types, and a few read neither argument.
 */
using DSS.FolderLib;

namespace DSS.FileOperationLib.FolderAttributes
{
	/// <summary>
	/// ’Pˆê‚ĚĎŕ čŕŤsŚŔțZ‚ł‚ę‚ç‚É‚˘‚Áˇg®ě‚ĚwŽĆ«b•Ęˇh
	/// (SHIPPER/TRANSCRIPTIONIST‚Ŕ—Düˇm‚ł‚ę‚ç‚ŞMaster/Dictation FolderˇIWorkFolder‚Ĺgˇm‚ł‚ę‚đT‚Ę)
	/// </summary>
	internal static class IsSupported
	{
		/// <summary>
		/// Both branches hold the same list, DownloadTray, CustomFolder and download-tray folders,
		/// so the result does not depend on moduleType. Example: CustomFolder returns Supported in
		/// either branch.
		/// </summary>
		internal static SupportKind AutoBackup(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				switch(folderType)
				{
					case FolderType.DownloadTray:
					case FolderType.CustomFolder:
						return SupportKind.Supported;

					default:
						// Reached by every type not matched above. The extension check gives
						// download-tray folders the same answer as DownloadTray itself.
						if(folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
			else
			{
				switch(folderType)
				{
					case FolderType.DownloadTray:
					case FolderType.CustomFolder:
						return SupportKind.Supported;

					default:
						if(folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
		}

		/// <summary>
		/// Unlike AutoBackup, the two module types differ here. The dictation module adds SentItem
		/// and Finished to the usual tray list. The other module supports only Forwarded and
		/// Finished and never consults IsDownloadTraysFolder().
		/// </summary>
		internal static SupportKind AutoCleaning(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				switch(folderType)
				{
					case FolderType.DownloadTray:
					case FolderType.CustomFolder:
					case FolderType.SentItem:
					case FolderType.Finished:
						return SupportKind.Supported;

					default:
						if(folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
			else
			{
				switch(folderType)
				{
					// Types that match no case fall out of the switch to the NotSupported return
					// below, so DownloadTray is not supported for this module type.
					case FolderType.Forwarded:
					case FolderType.Finished:
						return SupportKind.Supported;
				}

				return SupportKind.NotSupported;
			}
		}

		/// <summary>
		/// Depends only on folderType: Adaptation alone is supported, under either module.
		/// </summary>
		internal static SupportKind AdaptationQueuing(ModuleType moduleType, FolderType folderType)
		{
			if(folderType == FolderType.Adaptation)
				return SupportKind.Supported;

			return SupportKind.NotSupported;
		}

		/// <summary>
		/// Matches AutoBackup for the dictation module. The other module also supports
		/// DictationInbox, which is checked after the download-tray test.
		/// </summary>
		internal static SupportKind AutoConversion(ModuleType moduleType, FolderType folderType)
		{
			if (moduleType == ModuleType.DictationModule)
			{
				switch(folderType)
				{
					case FolderType.DownloadTray:
					case FolderType.CustomFolder:
						return SupportKind.Supported;

					default:
						if (folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
			else
			{
				switch(folderType)
				{
					case FolderType.DownloadTray:
					case FolderType.CustomFolder:
						return SupportKind.Supported;

					default:
						if (folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else if (folderType == FolderType.DictationInbox)
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
		}

		/// <summary>
		/// Its rules match AutoConversion case for case, including DictationInbox for the
		/// non-dictation module.
		/// </summary>
		internal static SupportKind BackgroundSR(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				switch(folderType)
				{
					case FolderType.DownloadTray:
					case FolderType.CustomFolder:
						return SupportKind.Supported;

					default:
						if(folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
			else
			{
				switch(folderType)
				{
					case FolderType.DownloadTray:
					case FolderType.CustomFolder:
						return SupportKind.Supported;

					default:
						if(folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else if (folderType == FolderType.DictationInbox)
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
		}

		/// <summary>
		/// Both branches test the same pair, so only DownloadTray and download-tray folders are
		/// supported whatever moduleType is. CustomFolder, accepted by most other checks, is not.
		/// </summary>
		internal static SupportKind AutoDownload(ModuleType moduleType, FolderType folderType)
		{
			if (moduleType == ModuleType.DictationModule)
			{
				if (folderType == FolderType.DownloadTray || folderType.IsDownloadTraysFolder())
					return SupportKind.Supported;
			}
			else
			{
				if (folderType == FolderType.DownloadTray || folderType.IsDownloadTraysFolder())
					return SupportKind.Supported;
			}

			return SupportKind.NotSupported;
		}

		/// <summary>
		/// Dictation module: CustomFolder, SubFolder and download-tray folders. Other module: those
		/// three plus DocumentEMail, DocumentFTP, DictationEmail and DictationFTP. That set is
		/// split over two tests which both return Supported.
		/// </summary>
		internal static SupportKind AutoEncryption(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				if(folderType == FolderType.CustomFolder || folderType == FolderType.SubFolder || folderType.IsDownloadTraysFolder())
					return SupportKind.Supported;
			}
			else
			{
				if(folderType == FolderType.CustomFolder || folderType == FolderType.SubFolder || folderType.IsDownloadTraysFolder() 
					|| folderType == FolderType.DocumentEMail || folderType == FolderType.DocumentFTP)
					return SupportKind.Supported;

				if(folderType == FolderType.DictationEmail || folderType == FolderType.DictationFTP)
					return SupportKind.Supported;
			}

			return SupportKind.NotSupported;
		}

		/// <summary>
		/// Backup, RecycleBox and Adaptation are supported under both modules. AdaptationForwarded
		/// is added only for the non-dictation module.
		/// </summary>
		internal static SupportKind AutoPurge(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				if(folderType == FolderType.Backup || folderType == FolderType.RecycleBox || folderType == FolderType.Adaptation)
					return SupportKind.Supported;
			}
			else
			{
				if(folderType == FolderType.Backup || folderType == FolderType.RecycleBox || folderType == FolderType.Adaptation || folderType == FolderType.AdaptationForwarded)
					return SupportKind.Supported;
			}

			return SupportKind.NotSupported;
		}

		/// <summary>
		/// This method and the three after it share one rule that reads only folderType:
		/// DownloadTray, CustomFolder and download-tray folders.
		/// </summary>
		internal static SupportKind AutoSubmitForEMail(ModuleType moduleType, FolderType folderType)
		{
			switch(folderType)
			{
				case FolderType.DownloadTray:
				case FolderType.CustomFolder:
					return SupportKind.Supported;

				default:
					if(folderType.IsDownloadTraysFolder())
						return SupportKind.Supported;
					else
						return SupportKind.NotSupported;
			}
		}

		internal static SupportKind AutoSubmitForEMailAlternative(ModuleType moduleType, FolderType folderType)
		{
			switch(folderType)
			{
				case FolderType.DownloadTray:
				case FolderType.CustomFolder:
					return SupportKind.Supported;

				default:
					if(folderType.IsDownloadTraysFolder())
						return SupportKind.Supported;
					else
						return SupportKind.NotSupported;
			}
		}

		internal static SupportKind AutoSubmitForFTP(ModuleType moduleType, FolderType folderType)
		{
			switch(folderType)
			{
				case FolderType.DownloadTray:
				case FolderType.CustomFolder:
					return SupportKind.Supported;

				default:
					if(folderType.IsDownloadTraysFolder())
						return SupportKind.Supported;
					else
						return SupportKind.NotSupported;
			}
		}

		internal static SupportKind AutoSubmitForFTPAlternative(ModuleType moduleType, FolderType folderType)
		{
			switch(folderType)
			{
				case FolderType.DownloadTray:
				case FolderType.CustomFolder:
					return SupportKind.Supported;

				default:
					if(folderType.IsDownloadTraysFolder())
						return SupportKind.Supported;
					else
						return SupportKind.NotSupported;
			}
		}

		/// <summary>
		/// Every folder type under either module is supported, and neither argument is read;
		/// TargetName behaves the same way.
		/// </summary>
		internal static SupportKind Enabled(ModuleType moduleType, FolderType folderType)
		{
			return SupportKind.Supported;
		}

		/// <summary>
		/// Returns NotSupported early for the dictation module, so the switch applies only to the
		/// other module. There DictationInbox joins the usual tray list.
		/// </summary>
		internal static SupportKind Notification(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
				return SupportKind.NotSupported;

			switch(folderType)
			{
				case FolderType.DownloadTray:
				case FolderType.CustomFolder:
				case FolderType.DictationInbox:
					return SupportKind.Supported;

				default:
					if(folderType.IsDownloadTraysFolder())
						return SupportKind.Supported;
					else
						return SupportKind.NotSupported;
			}
		}

		/// <summary>
		/// The non-dictation branch has no explicit DownloadTray case. DownloadTray is therefore
		/// supported there only if IsDownloadTraysFolder() returns true for it.
		/// </summary>
		internal static SupportKind Ownership(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				switch(folderType)
				{
					case FolderType.DownloadTray:
					case FolderType.CustomFolder:
					case FolderType.SubFolder:
						return SupportKind.Supported;

					default:
						if(folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
			else
			{
				if(folderType == FolderType.CustomFolder || folderType == FolderType.SubFolder || folderType.IsDownloadTraysFolder())
					return SupportKind.Supported;
			}

			return SupportKind.NotSupported;
		}

		/// <summary>
		/// Dictation module: CustomFolder, MyDocument, download-tray folders and Adaptation. The
		/// other module adds DictationInbox, DocumentEMail, DocumentFTP, DictationEmail and
		/// DictationFTP. The else-if chain is tested in order, but every matching branch returns
		/// Supported, so the order does not change the result.
		/// </summary>
		internal static SupportKind Password(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				switch(folderType)
				{
					case FolderType.CustomFolder:
					case FolderType.MyDocument:
						return SupportKind.Supported;

					default:
						if(folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else if(folderType == FolderType.Adaptation)
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
			else
			{
				switch(folderType)
				{
					case FolderType.CustomFolder:
					case FolderType.DictationInbox:
					case FolderType.MyDocument:
						return SupportKind.Supported;

					default:
						if(folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else if(folderType == FolderType.DocumentEMail || folderType == FolderType.DocumentFTP)
							return SupportKind.Supported;
						else if(folderType == FolderType.Adaptation)
							return SupportKind.Supported;
						else if(folderType == FolderType.DictationEmail || folderType == FolderType.DictationFTP)
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
		}

		/// <summary>
		/// Uses the same lists as Password, except that Adaptation is not supported under either
		/// module.
		/// </summary>
		internal static SupportKind EncryptionFormat(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				switch(folderType)
				{
					case FolderType.CustomFolder:
					case FolderType.MyDocument:
						return SupportKind.Supported;

					default:
						if(folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
			else
			{
				switch(folderType)
				{
					case FolderType.CustomFolder:
					case FolderType.DictationInbox:
					case FolderType.MyDocument:
						return SupportKind.Supported;

					default:
						if(folderType.IsDownloadTraysFolder())
							return SupportKind.Supported;
						else if(folderType == FolderType.DocumentEMail || folderType == FolderType.DocumentFTP)
							return SupportKind.Supported;
						else if(folderType == FolderType.DictationEmail || folderType == FolderType.DictationFTP)
							return SupportKind.Supported;
						else
							return SupportKind.NotSupported;
				}
			}
		}

		/// <summary>
		/// Both branches test the same single case, so only DocumentTray is supported, whatever
		/// moduleType is.
		/// </summary>
		internal static SupportKind DocumentType(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				if(folderType == FolderType.DocumentTray)
					return SupportKind.Supported;
			}
			else
			{
				if(folderType == FolderType.DocumentTray)
					return SupportKind.Supported;
			}

			return SupportKind.NotSupported;
		}

		internal static SupportKind TargetName(ModuleType moduleType, FolderType folderType)
		{
			return SupportKind.Supported;
		}

		/// <summary>
		/// The logic is inverted: every type is supported except the listed trays, and that list
		/// differs by module. Example: TranscriptionistTray returns NotSupported for the other
		/// module. For the dictation module it returns Supported, because that switch does not list
		/// it and falls through to the final return.
		/// </summary>
		internal static SupportKind TargetPath(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				switch(folderType)
				{
					case FolderType.DictationTray:
					case FolderType.DocumentTray:
						return SupportKind.NotSupported;
				}
			}
			else
			{
				switch(folderType)
				{
					case FolderType.DictationTray:
					case FolderType.DocumentTray:
					case FolderType.TranscriptionistTray:
						return SupportKind.NotSupported;
				}
			}

			return SupportKind.Supported;
		}

		/// <summary>
		/// Both branches apply the same rule, DownloadTray, download-tray folders and CustomFolder.
		/// Anything else reaches the NotSupported return.
		/// </summary>
		internal static SupportKind SyncFolderName(ModuleType moduleType, FolderType folderType)
		{
			if(moduleType == ModuleType.DictationModule)
			{
				if(folderType == FolderType.DownloadTray || folderType.IsDownloadTraysFolder() || folderType == FolderType.CustomFolder)
				  return SupportKind.Supported;
			}
			else
			{

                if (folderType == FolderType.DownloadTray || folderType.IsDownloadTraysFolder() || folderType == FolderType.CustomFolder)
                {
                    return SupportKind.Supported;
                }

			}

			return SupportKind.NotSupported;
		}


	}
}
