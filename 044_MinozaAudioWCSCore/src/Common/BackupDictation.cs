/*
 * Copies a recorded file into a backup folder, and later removes that copy or prunes dated backup
 * folders. ExecuteBackup takes the root from SettingsManager and, in Day mode, adds a
 * year\month\day\serial subfolder. It then reserves a unique file name under a named mutex, copies
 * the file there and remembers the result in BackupFileFullPath. DeleteBackupFile reads that
 * remembered path, so it acts only after a successful ExecuteBackup on the same instance.
 * DeleteFolder walks the year, month and day levels recursively and deletes folders older than a
 * cutoff date.
 */
using System;
using System.IO;
using Minoza.Audio.WCSCore.WCSLogger;
using System.Reflection;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.WCSCore.Util;

namespace Minoza.Audio.WCSCore.Common
{
    public class BackupDictation
    {
        
        /// <summary>
        /// Name of the mutex held while a file name is chosen and reserved, so every caller that
        /// uses it picks names one at a time.
        /// </summary>
        static string BackupMutexName = "Oly_WCS_Backup_MutexName";

        /// <summary>
        /// Year folders outside PurgeFolderYearMin..PurgeFolderYearMax are never purged, even when
        /// their names are numeric.
        /// </summary>
        const int PurgeFolderYearMin = 2017;
        const int PurgeFolderYearMax = 2099;

        /// <summary>
        /// Set only after a successful copy; while it is empty, DeleteBackupFile does nothing.
        /// </summary>
        string BackupFileFullPath = string.Empty;

        public BackupDictation()
        {
        }

        public bool ExecuteBackup(string sirialNo, string dstFileName, string targetFileName)
        {
            string backupPath = FileUtility.GetUNCPath(SettingsManager.Instance.BackupPath);
            string fullBackupPath = backupPath;
            if (SettingsManager.Instance.BackupMode == BackupMode.Day)
            {
                DateTime time = DateTime.Now;
                // Month and day are zero-padded, so month 3, day 7 and serial A1 give the
                // subfolder <year>\03\07\A1, which is the layout DeleteFolder later walks.
                string backupFolder = string.Format(@"{0}\{1}\{2}\{3}", time.Year.ToString("D4"), time.Month.ToString("D2"), time.Day.ToString("D2"), sirialNo);
                fullBackupPath = Path2.Combine(backupPath, backupFolder);
            }

            Logger.LogInfo(MethodBase.GetCurrentMethod(), "backupPath :" + fullBackupPath + targetFileName);


            // If the folder cannot be created, the backup returns false before any file is
            // touched.
            if (Directory.Exists(fullBackupPath) == false)
            {
                try
                {
                    Directory.CreateDirectory(fullBackupPath);
                }
                catch (Exception ex)
                {
                    Logger.LogError(MethodBase.GetCurrentMethod(), "Failed to create backup folder.", ex);
                    return false;
                }
            }

            try
            {
                string distFile = string.Empty;

                // Choosing a free name and writing a one-byte placeholder happen under the same
                // lock, so a concurrent backup sees the reserved name as taken and picks another;
                // the slower copy runs after the lock is released.
                using (new ExclusiveLock(BackupMutexName))
                {
                    distFile = Path2.Combine(fullBackupPath, targetFileName);
                    if (File.Exists(distFile))
                    {
                        distFile = FileUtility.GetAvoidDuplicationFilePath(distFile);
                    }
                    File.WriteAllBytes(distFile, new byte[1]);
                }
                // Overwrite must be true because the placeholder written above already occupies
                // distFile.
                File.Copy(dstFileName, distFile, true);
                BackupFileFullPath = distFile;
            }
            catch (Exception eee)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "Failed to create backup file.", eee);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the file written by the last successful ExecuteBackup on this instance, then
        /// removes emptied parent folders up toward backupFolderName; every error is swallowed.
        /// </summary>
        public void DeleteBackupFile(string backupFolderName)
        {
            if (string.IsNullOrEmpty(BackupFileFullPath) == false)
            {
                string backupFullPath = BackupFileFullPath;
                if (File.Exists(backupFullPath))
                {
                    try
                    {
                        File.Delete(backupFullPath);

                        // Climbs from the file's folder upward and deletes each folder, including
                        // the one whose path equals backupFolderName, before the loop stops.
                        // Directory.Delete is non-recursive, so the first non-empty folder throws,
                        // the empty catch swallows the exception and the climb ends there. The
                        // match is an exact string comparison, so backupFolderName must be written
                        // the way Path.GetDirectoryName produces it.
                        do
                        {
                            backupFullPath = Path.GetDirectoryName(backupFullPath);
                            Directory.Delete(backupFullPath);
                        } while (string.Compare(backupFullPath, backupFolderName) != 0);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Deletes dated backup folders older than backupLastDate. Depth 0 lists year folders, 1
        /// lists month folders and 2 lists day folders; names that are not numbers, or that fall
        /// outside the valid range for their level, are left alone. A folder below the matching
        /// part of the cutoff is deleted with all its contents, an equal one is entered at the next
        /// level, and a later one is kept. For a cutoff of month 3, day 7, months 1 and 2 are
        /// deleted, month 3 is entered, days 1 to 6 in it are deleted and day 7 stays.
        /// </summary>
        public void DeleteFolder(string path, int depth, DateTime backupLastDate)
        {
            foreach (string directory in Directory.EnumerateDirectories(path))
            {
                int number = 0;
                try
                {
                    number = int.Parse(Path.GetFileName(directory));
                }
                catch
                {
                    continue;
                }

                int convPeriod = 0;
                switch (depth)
                {
                    case 0:
                        if (number < PurgeFolderYearMin || number > PurgeFolderYearMax)
                        {
                            continue;
                        }

                        convPeriod = backupLastDate.Year;
                        break;

                    case 1:
                        if (number < 1 || number > 12)
                        {
                            continue;
                        }

                        convPeriod = backupLastDate.Month;
                        break;

                    case 2:
                        // Day folders are checked against the real length of their month, which is
                        // read from the parent folder names.
                        if (number < 1 || number > GetDayInMonth(directory))
                        {
                            continue;
                        }

                        convPeriod = backupLastDate.Day;
                        break;
                }
                
                if (number < convPeriod)
                {
                    Directory.Delete(directory, true);
                }
                else if (number == convPeriod && depth < 2)
                {
                    DeleteFolder(directory, depth + 1, backupLastDate);
                }
            }
        }

        /// <summary>
        /// Expects the path to end in numeric year\month\day folders; DeleteFolder calls it only at
        /// depth 2, after the year and month names have passed their range checks.
        /// </summary>
        private int GetDayInMonth(string path)
        {
            string day = Path.GetFileName(path);
            path = Path.GetDirectoryName(path);

            string month = Path.GetFileName(path);
            path = Path.GetDirectoryName(path);

            string year = Path.GetFileName(path);

            return DateTime.DaysInMonth(int.Parse(year), int.Parse(month));
        }
    }
}
