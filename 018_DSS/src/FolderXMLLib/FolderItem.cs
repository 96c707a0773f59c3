/*
 * Base record for one entry in a folder list, holding a GUID, a file name and a folder path. Its
 * setters turn null into an empty string, and FilePath joins folder and name. FolderXml matches
 * any item that is a FolderItem by its file name.
 */
using System;
using System.IO;

namespace DSS.FolderXMLLib
{
	internal class FolderItem
	{
		protected Guid guid = Guid.Empty;
		protected string fileName = string.Empty;
		protected string folderPath = string.Empty;


		public string GUIDString
		{
			get
			{
				byte[] guidBytes = this.guid.ToByteArray();
				string guidString = string.Empty;
				if (guidBytes.Length == 16)
				{
					// Guid.ToByteArray stores the first three groups little-endian, so bytes 3..0,
					// 5-4 and 7-6 are reversed and the rest kept in order, giving the uppercase
					// dashed form, e.g. "00000000-0000-0000-0000-000000000000" for Guid.Empty.
					guidString = string.Format("{0}{1}{2}{3}-{4}{5}-{6}{7}-{8}{9}-{10}{11}{12}{13}{14}{15}",
                    guidBytes[3].ToString("X2"), guidBytes[2].ToString("X2"), guidBytes[1].ToString("X2"), guidBytes[0].ToString("X2"),
                    guidBytes[5].ToString("X2"), guidBytes[4].ToString("X2"),
                    guidBytes[7].ToString("X2"), guidBytes[6].ToString("X2"),
                    guidBytes[8].ToString("X2"), guidBytes[9].ToString("X2"),
                    guidBytes[10].ToString("X2"), guidBytes[11].ToString("X2"), guidBytes[12].ToString("X2"), guidBytes[13].ToString("X2"), guidBytes[14].ToString("X2"), guidBytes[15].ToString("X2"));
				}

				return guidString;
			}
		}



		public Guid GUID
		{
			get { return this.guid; }
			set { this.guid = value; }
		}



		public string FileName // file name with extension
		{
			get { return this.fileName; }
			set { this.fileName = (value != null) ? value : string.Empty; }
		}



		public string FolderPath
		{
			get { return this.folderPath; }
			set { this.folderPath = (value != null) ? value : string.Empty; }
		}



		public string FilePath
		{
			get
			{
				string filePath = string.Empty;
				try
				{
					// If Path.Combine throws on an invalid path, an empty string is returned
					// instead.
					filePath = Path.Combine(this.folderPath, this.fileName);
				}
				catch (Exception)
				{
				}

				return filePath;
			}
		}
	}
}
