/*
 * Stores the settings in Config.xml under the user's roaming AppData folder, with Config.bak
 * beside it as the copy from before the last save. When the file is missing, Load tries the
 * backup, then CustomConfigXml, then the install folder's default file. It then parses the file
 * and restores from the backup once if parsing fails. Save copies the current file to the backup
 * before writing and puts the backup back if the write fails. One static lock object serializes
 * Load and Save across all instances in the process, though not across processes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DSS.App.FileDownloader
{
    public class ConfigXml : ConfigBase
    {
        private const string BackupFileName = "Config.bak";
        private const string SubFolderPath = @"OBVOZA\ODTD";

        private string FilePath { get; set; }

        /// <summary>
        /// Static, so every ConfigXml instance locks on the same object.
        /// </summary>
        private static object FileAccessSynchronizer { get; set; }

        #region Construct/Destruct
        static ConfigXml()
        {
            // Config.xml にアクセスする際の排他オブジェクト（スレッド間対策）
            FileAccessSynchronizer = new object();
        }

        public ConfigXml(bool initialize = true)
            : base()
        {
            // FilePath must be set before Load runs, because Load reads, copies and restores
            // through it.
            this.FilePath = GetFilePath();

            //CreateInstance内でInitializeのLoad直後に書き込みが走り
            // 終了処理と被り既存ファイルを上書きができなくなる
            Load(false);
        }
        #endregion

        #region ConfigFileBase実装
        protected override void Load()
        {
            // XMLドキュメントの取得は同一プロセス内のスレッド間で排他制御を行う
            lock (FileAccessSynchronizer)
            {
                // 必要に応じて Config.xml を作成する
                if (System.IO.File.Exists(this.FilePath) == false)
                {
                    string backupFilePath = GetBackupFilePath();
                    if (System.IO.File.Exists(backupFilePath))
                    {
                        // overwrite is false, but Config.xml is known to be missing here, so the
                        // copy simply restores the backup.
                        this.Copy(backupFilePath, this.FilePath, false);
                    }
                }

                if (System.IO.File.Exists(this.FilePath) == false)
                {
                    var customConfig = new CustomConfigXml();
                    // The default file is the last resort, used only when neither the backup nor
                    // CustomConfigXml produced a Config.xml.
                    if (!customConfig.CopyToConfig())
                    {
                        string defaultFilePath = GetDefaultFilePath();
                        if (!System.IO.File.Exists(defaultFilePath))
                        {
                            DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "[{0}] is not exist", defaultFilePath);
                        }
                        // If the default file is missing too, the warning is logged and File.Copy
                        // then throws FileNotFoundException out of Load.
                        this.Copy(defaultFilePath, this.FilePath, false);
                    }
                }

                // FilePathの Config.xml からデータを読み込む
                Exception firstException = null;
                // At most one recovery attempt is made. After the first parse failure the backup
                // overwrites Config.xml and parsing runs again; a second failure, or a missing
                // backup, ends the loop.
                bool isRetried = false;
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
                            if (firstException == null)
                            {
                                firstException = ex;
                            }
                            if (!isRetried)
                            {
                                isRetried = true;
                                string backupFilePath = GetBackupFilePath();
                                if (System.IO.File.Exists(backupFilePath))
                                {
                                    Copy(backupFilePath, this.FilePath, true);
                                    continue;
                                }
                                else
                                {
                                    throw firstException;
                                }
                            }
                            else
                            {
                                throw firstException;
                            }
                        }
                        catch (Exception)
                        {
                            // Every failure inside recovery lands here and is replaced by the
                            // first parse error, so callers see why the original file could not be
                            // read. That includes the deliberate rethrows and a failed backup
                            // copy.
                            if (firstException != null)
                            {
                                throw firstException;
                            }
                            else
                            {
                                throw ex;
                            }
                        }
                    }
                }
            }
        }

        public override void Save()
        {
            // XMLドキュメントの保存は同一プロセス内のスレッド間で排他制御を行う
            lock (FileAccessSynchronizer)
            {
                string backupFilePath = GetBackupFilePath();
                // The backup is taken before writing, so it holds the file as it was before this
                // Save. File.Copy throws if Config.xml does not exist yet.
                System.IO.File.Copy(this.FilePath, backupFilePath, true);
                try
                {
                    ConfigXmlDoc.Save(this.FilePath);
                }
                catch (Exception ex)
                {
                    try
                    {
                        // A failed restore is ignored so that the original save error is the one
                        // rethrown.
                        System.IO.File.Copy(backupFilePath, this.FilePath, true);
                    }
                    catch (Exception)
                    {
                    }
                    throw ex;
                }
            }
        }

        private string GetBackupFilePath()
        {
            string backupFilePath = System.IO.Path.Combine(Path.GetDirectoryName(this.FilePath), BackupFileName);
            return backupFilePath;
        }
        #endregion

        /// <summary>
        /// Creates the destination folder first, since the AppData subfolder may not exist yet and
        /// File.Copy does not create directories.
        /// </summary>
        private void Copy(string sourceFilePath, string destinationFilePath, bool overwrite)
        {
            DirectoryInfo info = new DirectoryInfo(Path.GetDirectoryName(destinationFilePath));
            if (info.Exists == false)
            {
                info.Create();
            }
            System.IO.File.Copy(sourceFilePath, destinationFilePath, overwrite);
        }

        /// <summary>
        /// Combines the current user's roaming AppData folder, the fixed subfolder and Config.xml;
        /// no file is touched here.
        /// </summary>
        public static string GetFilePath()
        {
            return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), SubFolderPath, FileName);
        }
    }
}
