/*
 * Keeps the configuration as Config.xml under the roaming application-data folder, with Config.bak
 * beside it. Load fills in a missing file from the backup, then from CustomConfigXml, then from
 * the default file, and parses it, restoring from the backup once if parsing fails. Save refreshes
 * the backup before writing and copies it back if the write fails. One static lock serialises Load
 * and Save across all instances in the process.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DSS.App.FileDownloader
{
	public class ConfigXml : ConfigBase
	{
		//\\ Constant
		private const string BackupFileName = "Config.bak";
		/// <summary>
		/// GetFilePath joins this with the ApplicationData folder and FileName, giving
		/// ApplicationData\Minoza\FileDownloader\FileName.
		/// </summary>
		private const string SubFolderPath = @"Minoza\FileDownloader";


		//\\ Properties
		/// <summary>
		/// Config.xmlのパスを取得する。
		/// </summary>
		private string FilePath { get; set; }

		/// <summary>
		/// ファイル操作用オブジェクト
		/// </summary>
		private static object FileAccessSynchronizer { get; set; }


		//\\ Ctor
		static ConfigXml()
		{
			FileAccessSynchronizer = new object();
		}

		public ConfigXml(bool initialize = true)
		{
			this.FilePath = GetFilePath();
			this.Load(initialize);
		}

		//\\ Methods
		#region Load
		/// <summary>
		/// Config.xmlをロードし、XmlDocumentオブジェクトを作成する。
		/// </summary>
		protected override void Load()
		{
			lock (FileAccessSynchronizer)
			{
				// Config.xmlがなければ複製する
				if (!File.Exists(this.FilePath))
				{
					// Configバックアップから復元する
					string backupFilePath = this.GetBackupFilePath();
					if (File.Exists(backupFilePath)) Copy(backupFilePath, this.FilePath, false);
				}

				// Config.xmlがなければ複製する
				if (!File.Exists(this.FilePath))
				{
					// Config.Emptyから複製する
					CustomConfigXml customConfig = new CustomConfigXml();
					if (!customConfig.CopyToConfig())
					{
						// Config.xmlのデフォルトファイルパスを取得する。
						string defaultFilePath = GetDefaultFilePath();

						// A missing default file is only logged; the Copy below then throws from
						// File.Copy.
						if (!File.Exists(defaultFilePath))
						{
							DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "[{0}] is not exist", defaultFilePath);
						}
						// Configフォルダへコピー
						Copy(defaultFilePath, this.FilePath, false);
					}
				}

				// Config.xmlをロードし、XmlDocumentオブジェクトを作成する。
				Exception exception = null;
				bool triedToRestoreConfigFile = false;
				// Makes at most two parse attempts. The first failure copies Config.bak over
				// Config.xml and retries. A second failure, or a missing backup, throws the first
				// exception recorded. The inner catch also turns a failed restore copy into that
				// first exception.
				while (true)
				{
					try
					{
						this.ConfigXmlDoc = new XmlDocument();
						this.ConfigXmlDoc.Load(this.FilePath);
						break;
					}
					catch (Exception ex)
					{
						try
						{
							if (exception == null) exception = ex;
							if (triedToRestoreConfigFile)
							{
								throw exception;
							}
							else
							{
								triedToRestoreConfigFile = true;

								string backupFilePath = this.GetBackupFilePath();
								if (File.Exists(backupFilePath))
								{
									Copy(backupFilePath, this.FilePath, true);
									continue;
								}
								else
								{
									throw exception;
								}
							}
						}
						catch (Exception)
						{
							if (exception != null) throw exception;
							else throw ex;
						}
					}
				}
			}
		}

		public override void Save()
		{
			lock (FileAccessSynchronizer)
			{
				// Config.xmlのバックアップファイルのパスを取得する
				string backupFilePath = this.GetBackupFilePath();

				// バックアップファイルを上書き保存
				File.Copy(this.FilePath, backupFilePath, true);

				// The backup copy runs before this try, so if it fails, Config.xml is untouched
				// and the error propagates. Errors while restoring the backup are ignored, so the
				// caller receives the save exception.
				try
				{
					// Config.xmlを上書き保存
					this.ConfigXmlDoc.Save(this.FilePath);
				}
				catch (Exception ex)
				{
					try
					{
						// バックアップファイルを正規のConfig.xmlとする
						File.Copy(backupFilePath, this.FilePath, true);
					}
					catch (Exception) { }

					throw ex;
				}
			}
		}

		/// <summary>
		/// Config.xmlのバックアップファイルのパスを取得する。
		/// </summary>
		private string GetBackupFilePath()
		{
			return Path.Combine(Path.GetDirectoryName(this.FilePath), BackupFileName);
		}

		/// <summary>
		/// ファイルを複製する
		/// ※フォルダがなければ作成する
		/// </summary>
		private void Copy(string sourceFilePath, string destinationFilePath, bool overwrite)
		{
			// Creates the destination folder first, because the application-data subfolder may not
			// exist yet when Config.xml is first created.
			DirectoryInfo destinationDir = new DirectoryInfo(Path.GetDirectoryName(destinationFilePath));
			if (!destinationDir.Exists)
			{
				destinationDir.Create();
			}

			File.Copy(sourceFilePath, destinationFilePath, overwrite);
		}

		/// <summary>
		/// Config.xmlのパスを取得する。
		/// </summary>
		public static string GetFilePath()
		{
			return Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), SubFolderPath, FileName });
		}

		#endregion
	}
}
