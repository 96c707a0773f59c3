/*
 * Extends FolderItem with a status that defaults to Downloaded, a link file path kept non-null,
 * and an archive date that stays DateTime.MinValue until set.
 */
using System;

namespace DSS.FolderXMLLib
{
	internal class VoiceFolderItem : FolderItem
	{
		private ItemStatus status = ItemStatus.Downloaded;
		private string linkPath = string.Empty;
		private DateTime archiveDate = DateTime.MinValue;
		public ItemStatus Status
		{
			get { return this.status; }
			set { this.status = value; }
		}

		public string LinkFilePath
		{
			get { return this.linkPath; }
			set { this.linkPath = (value != null) ? value : string.Empty; }
		}

		public DateTime ArchiveDate
		{
			get { return this.archiveDate; }
			set { this.archiveDate = value; }
		}
	}
}
