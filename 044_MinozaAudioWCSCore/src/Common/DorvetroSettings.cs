/*
 * Finds the backup folder path set in a DMTM profile XML file and turns its bracketed folder alias
 * into a real directory. Initialize must run first: it reads
 * DorvetroRegistry.UIConfigManagementMode to decide whether the all-user layout applies, then
 * fills the static alias table that Alias2Dir reads. LoadBackupFolderPath then picks the
 * machine-wide or per-user profile file, reads the path of the folder entry with type 16 and
 * expands it. All state is static and shared, and LoadBackupFolderPath returns an empty string on
 * any failure.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Minoza.Audio.WCSCore.Util;

namespace Minoza.Audio.WCSCore.Common
{
    internal class DorvetroSettings
    {
        /// <summary>
        /// Maps alias tokens such as [AppDataFolder] to StringBuilder values holding the directory;
        /// readers call ToString on the values.
        /// </summary>
        private static Hashtable _DirectoryAliasDictionary = new Hashtable();

        private enum ConfigManagementMode
        {
            Individual = 0,
            AllUser = 1,
            SCPManagement = 20
        }

        private static bool isAllUser = false;

        /// <summary>
        /// Combined with BackupFolderTypeXPath, this selects the Folder element whose type
        /// attribute is 16; FolderPathXPath is then read relative to that element.
        /// </summary>
        private const string FolderListXPath = "/Profile/AuthorInformation/FolderDesign/FolderList/Folder";
        private const string BackupFolderTypeXPath = "[@type='16']";
        private const string FolderPathXPath = "Attribultes/Path";

        private const string cstrEnvALLUSERSPROFILE = "%ALLUSERSPROFILE%";
        private const string cstrDMTMProfilePath = @"\Minoza\ODMSR8\DMTM\";

        internal static void Initialize()
        {
            // Must be set before the alias table is built, because CreateAliasDictionaryToDirName
            // branches on it.
            isAllUser = IsAllUser();

            CreateAliasDictionaryToDirName();
        }

        internal static string LoadBackupFolderPath()
        {
            string backupFolderPath;

            try
            {
                // In all-user mode the profile is
                // <CommonApplicationData>\Minoza\ODMSR8\DMTM\<machine name>.xml; otherwise it is
                // <ApplicationData>\Minoza\ODMSR8\DMTM\<user name>.xml.
                System.Environment.SpecialFolder specialFolder = isAllUser ? System.Environment.SpecialFolder.CommonApplicationData : System.Environment.SpecialFolder.ApplicationData;
                StringBuilder profilePath = new StringBuilder();
                profilePath.Append(System.Environment.GetFolderPath(specialFolder));
                profilePath.Append(cstrDMTMProfilePath);
                profilePath.Append(isAllUser ? System.Environment.MachineName : System.Environment.UserName);
                profilePath.Append(".xml");

                XmlDocument xDoc = new XmlDocument();
                // A null resolver stops Load from fetching external DTDs or entities that the file
                // refers to.
                xDoc.XmlResolver = null;
                xDoc.Load(profilePath.ToString());

                // A missing node leaves a null reference here, and the exception that follows
                // becomes an empty result in the catch below.
                XmlNode backupFolderNode = xDoc.SelectSingleNode(FolderListXPath + BackupFolderTypeXPath);
                var backupFolderPathNode = backupFolderNode.SelectSingleNode(FolderPathXPath);

                // The boolean from Alias2Dir is ignored; when no alias matches, backupFolderPath
                // stays empty and is returned as is.
                Alias2Dir(backupFolderPathNode.InnerText, out backupFolderPath);
                return backupFolderPath;
            }
            catch
            {
                return string.Empty;
            }
        }

        private static bool IsAllUser()
        {
            var outputMode = DorvetroRegistry.UIConfigManagementMode;
            // Only AllUser counts; Individual, SCPManagement and any other value select the
            // per-user layout.
            return (outputMode == (uint)ConfigManagementMode.AllUser);
        }

        /// <summary>
        /// Rebuilds the alias table from scratch. Each special folder is requested through
        /// SHGetSpecialFolderPath and stored only when the call succeeds. A null media path returns
        /// false after the special folders are stored but before [MediaFolder] and [TempFolder] are
        /// added. Any exception also returns false and leaves whatever was stored so far.
        /// </summary>
        private static bool CreateAliasDictionaryToDirName()
        {
            try
            {
                _DirectoryAliasDictionary.Clear();
                Hashtable specialFolderHash = new Hashtable();
                specialFolderHash.Add("[AppDataFolder]", (int)System.Environment.SpecialFolder.ApplicationData);
                specialFolderHash.Add("[CommonAppDataFolder]", (int)System.Environment.SpecialFolder.CommonApplicationData);
                specialFolderHash.Add("[DesktopFolder]", (int)System.Environment.SpecialFolder.Desktop);
                specialFolderHash.Add("[LocalAppDataFolder]", (int)System.Environment.SpecialFolder.LocalApplicationData);
                specialFolderHash.Add("[PersonalFolder]", (int)System.Environment.SpecialFolder.MyDocuments);
                specialFolderHash.Add("[USERPROFILE]", (int)System.Environment.SpecialFolder.UserProfile);
                specialFolderHash.Add("[Templates]", (int)System.Environment.SpecialFolder.Templates);
                specialFolderHash.Add("[ProgramFilesFolder]", (int)System.Environment.SpecialFolder.ProgramFiles);

                foreach (DictionaryEntry specialFolder in specialFolderHash)
                {
                    // A capacity of 260 matches the Windows MAX_PATH buffer that
                    // SHGetSpecialFolderPath writes into.
                    StringBuilder folderPath = new StringBuilder(260);
                    if (NativeMethods.SHGetSpecialFolderPath(IntPtr.Zero, folderPath, (int)specialFolder.Value, false))
                    {
                        _DirectoryAliasDictionary[specialFolder.Key] = folderPath;
                    }
                }

                var mediaPath = DorvetroRegistry.MediaPathUnExpected;
                if (mediaPath == null)
                {
                    return false;
                }
                _DirectoryAliasDictionary["[MediaFolder]"] = new StringBuilder(mediaPath);
                _DirectoryAliasDictionary["[TempFolder]"] = new StringBuilder(System.IO.Path.GetTempPath());

                // In all-user mode, each stored path has its user-profile part replaced by the
                // expanded %ALLUSERSPROFILE% value, and [PersonalFolder] comes from the common
                // documents value instead. The results go into a separate table because a
                // Hashtable cannot be changed while it is being enumerated; the live table is then
                // cleared and refilled.
                if (isAllUser)
                {
                    string allUserProfile = System.Environment.ExpandEnvironmentVariables(cstrEnvALLUSERSPROFILE);
                    // If [USERPROFILE] was not stored, the as cast yields null and ToString
                    // throws, which the outer catch turns into false.
                    string userDocuments = (_DirectoryAliasDictionary["[USERPROFILE]"] as StringBuilder).ToString();

                    Hashtable allUserHashTable = new Hashtable();

                    foreach (DictionaryEntry entry in _DirectoryAliasDictionary)
                    {
                        if (string.Equals(entry.Key.ToString(), "[PersonalFolder]"))
                        {
                            var commonDocumentsPath = DorvetroRegistry.CommonDocuments;
                            if (commonDocumentsPath == null)
                            {
                                // Returning here leaves the table in its per-user form, since it
                                // is cleared only after this loop.
                                return false;
                            }
                            allUserHashTable[entry.Key] = commonDocumentsPath;
                        }
                        else
                        {
                            var entryValue = entry.Value.ToString();
                            allUserHashTable[entry.Key] = entryValue.Replace(userDocuments, allUserProfile);
                        }
                    }
                    _DirectoryAliasDictionary.Clear();

                    foreach (DictionaryEntry element in allUserHashTable)
                    {
                        _DirectoryAliasDictionary[element.Key] = new StringBuilder(element.Value.ToString());
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the first alias key found anywhere in strAliasPath, in the Hashtable's unspecified
        /// order, but cuts key.Length characters from the start, so the alias is expected as a
        /// prefix. For [MediaFolder]\Backup with media path D:\Media, a separator is added when
        /// missing and leading backslashes of the remainder are removed, giving D:\Media\Backup. A
        /// path equal to the alias returns the directory unchanged.
        /// </summary>
        private static bool Alias2Dir(string strAliasPath, out string strDirPath)
        {
            strDirPath = string.Empty;
            if (_DirectoryAliasDictionary == null)
            {
                return false;
            }

            string key = string.Empty;
            foreach (DictionaryEntry element in _DirectoryAliasDictionary)
            {
                if (strAliasPath.Contains(element.Key.ToString()))
                {
                    key = element.Key.ToString();
                    strDirPath = element.Value.ToString();
                    break;
                }
            }

            if (strDirPath == string.Empty)
            {
                return false;
            }

            if (strAliasPath.Length > key.Length)
            {
                if (!strDirPath.EndsWith(@"\"))
                {
                    strDirPath = strDirPath + @"\";
                }
                strDirPath = strDirPath + Regex.Replace(strAliasPath.Substring(key.Length), @"^\\+", string.Empty);
            }

            return true;
        }
    }
}
