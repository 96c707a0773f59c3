/*
 * Static checks and normalizers for folder names and paths while folder settings are edited:
 * length limits and truncation, forbidden-character and dot rules, separator cleanup,
 * case-insensitive duplicate and overlap detection, and mapping of network drives to UNC paths.
 * Path comparisons go through FolderPathPlastic, which upper-cases, unifies separators and fixes
 * the trailing separator, so paths that differ only in case or trailing separator compare equal.
 * Some checks show an error dialog as well as returning a result, so they are called from UI code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace DSS.App.FileDownloader
{
    public class FolderNameAndPathChecker
    {
        /// <summary>
        /// Matches any one of the characters Windows forbids in file and folder names.
        /// </summary>
        private const string InvalidFolderTextPattern = @"[\\/:*?""<>|]";
        private const int MaxPathLength = 254;
        public const int MaxFolderNameLength = 259;
        public const int MaxFolderPathLengthWithoutFolderName = 230;
        /// <summary>
        /// Matches a run of separators together with spaces beside them, so replacing it turns "a/
        /// /b" into "a\b" when the separator is a backslash.
        /// </summary>
        public const string ContinueSlashOrBackSlashOrSpace = @"(([/\\][ ]+)|([ ]+[/\\])|[/\\])+";
        /// <summary>
        /// Win32 shell check that a path string names a network resource; GetUNCPath calls it
        /// before asking for the drive's remote name.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool PathIsNetworkPath(
            [MarshalAs(UnmanagedType.LPTStr)] string pszPath
            );

        /// <summary>
        /// Win32 call that writes the remote name behind a local device name, such as a mapped
        /// drive letter, into remoteName.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        private static extern int WNetGetConnection(
            [MarshalAs(UnmanagedType.LPTStr)] string localName,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName,
            ref int length
            );

        /// <summary>
        /// The download tray may have an empty name, so only null counts as missing there; every
        /// other folder type also treats an empty string as missing.
        /// </summary>
        public static bool IsNullOrEmpty(string targetName, DictationFolder.FolderType targetFolderType)
        {
            if (targetFolderType == DictationFolder.FolderType.DownloadTray)
            {
                if (targetName == null)
                {
                    return true;
                }
                return false;
            }
            return string.IsNullOrEmpty(targetName);
        }

        /// <summary>
        /// Truncates to at most length characters; null or a shorter string comes back unchanged.
        /// </summary>
        public static string GetCheckStringLengthResult(string checkString,int length)
        {
            if (checkString != null && checkString.Length > length)
            {
                return checkString.Substring(0, length);
            }
            return checkString;
        }

        public static string GetFolderNameCheckResut(string folderName, string oldeName, string folderPath, DictationFolder.FolderType folderType)
        {
            return GetAdjustedFolderName(folderName, oldeName, folderPath, folderType);
        }

        /// <summary>
        /// Folders A to G and custom folders are cut to MaxFolderNameLength characters. A subfolder
        /// whose parent path already reaches MaxFolderPathLengthWithoutFolderName shows an error
        /// and keeps the old name; otherwise the name is cut so that path plus name fit that limit,
        /// for example a 20-character name under a 220-character path is cut to 10 characters. Any
        /// other type is returned unchanged.
        /// </summary>
        public static string GetAdjustedFolderName(string newFolderName, string oldFolderName, string folderPath, DictationFolder.FolderType folderType)
        {
            if (DictationFolder.IsFolderAToG(folderType) || folderType == DictationFolder.FolderType.CustomFolder)
            {
                if (newFolderName.Length > MaxFolderNameLength)
                {
                    newFolderName = newFolderName.Substring(0, MaxFolderNameLength);
                }
            }
            else if (folderType == DictationFolder.FolderType.SubFolder && folderPath.Length >= MaxFolderPathLengthWithoutFolderName)
            {
                MessageBox.ShowError(Glossary.GetString(80014));
                newFolderName = oldFolderName;
            }
            else if (folderType == DictationFolder.FolderType.SubFolder && (newFolderName.Length + folderPath.Length) > MaxFolderPathLengthWithoutFolderName)
            {
                newFolderName = newFolderName.Substring(0,MaxFolderPathLengthWithoutFolderName - folderPath.Length);
            }

            return newFolderName;
        }

        public static string GetTargetFolderPathString(string fullPath, string folderName, DictationFolder.FolderType folderType)
        {
            if (DictationFolder.IsFolderAToG(folderType) || folderType == DictationFolder.FolderType.CustomFolder)
            {
                 return string.Empty;
            }
            // Removes the last folderName.Length characters without checking that they match, so
            // "C:\a\b" with name "b" gives "C:\a\".
            return fullPath.Substring(0, fullPath.Length - folderName.Length);
        }
        
        /// <summary>
        /// check target file path:target file path is too long.
        /// </summary>
        public static bool IsFileNameTooLong(string targetFilePath)
        {
            // Null or empty never counts as too long; the limit is MaxPathLength, 254 characters.
            if (!string.IsNullOrEmpty(targetFilePath) && targetFilePath.Length > MaxPathLength)
            {
               return true;
            }
            return false;
        }

        /// <summary>
        /// Check too long path
        /// </summary>
        public static bool IsFolderPathTooLong(string targetFolderPath)
        {
            if (!string.IsNullOrEmpty(targetFolderPath) && targetFolderPath.Length > MaxFolderPathLengthWithoutFolderName)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// check target name:name is null or empty.
        /// </summary>
        public static bool IsValidName(string targetName, bool isAfterEdit)
        {
            //check targetName have been set.
            bool targetNameIsValid = true;
            string message = string.Empty;
            // The checks run in order (empty, forbidden characters, then a leading or trailing dot
            // only after an edit), and each failure sets the message. The dialog appears only when
            // isAfterEdit is true, so false validates silently.
            if (string.IsNullOrEmpty(targetName))
            {
                message = Glossary.GetFormatString(80007, 2006);
                targetNameIsValid = false;
            }

            if (targetNameIsValid == true)
            {
                if (Regex.IsMatch(targetName, InvalidFolderTextPattern))
                {
                    message = Glossary.GetFormatString(80015, 2006);
                    targetNameIsValid = false;
                }
            }

            if (isAfterEdit)
            {
                if (targetNameIsValid == true)
                {
                    if (targetName.StartsWith(".") || targetName.EndsWith("."))
                    {
                        message = Glossary.GetFormatString(80016, 2006);
                        targetNameIsValid = false;
                    }
                }

                if (!targetNameIsValid)
                {
                    FileDownloader.MessageBox.ShowError(message);
                }
            }

            return targetNameIsValid;
        }

        public static string RemoveInvalidChar(string targetName)
        {
            // Drops every forbidden character, so "a:b?c" becomes "abc".
            return Regex.Replace(targetName, InvalidFolderTextPattern, string.Empty);
        }

        public static string RemoveContinuedSlashOrBackSlash(string targetName)
        {
            if (string.IsNullOrEmpty(targetName))
            {
                return targetName;
            }
            // A run of separators becomes the platform's one, so a path typed as this system writes it reads back as typed
            // (Mono's property grid reports no change for a value that reads back otherwise).
            string adjustedName = targetName.Substring(0, 1) + Regex.Replace(targetName.Substring(1), ContinueSlashOrBackSlashOrSpace, Path.DirectorySeparatorChar.ToString());
            // Keeping the first character out of the replace lets a UNC prefix such as "\\server"
            // keep both backslashes; trailing backslashes are then trimmed.
            adjustedName = adjustedName.TrimEnd(@"\"[0]);
            // A drive letter without its backslash gets one, so "C:" becomes "C:\" and the
            // backslash trimmed from "C:\" is put back; if ":\" already appears, nothing is
            // inserted.
            if (adjustedName.LastIndexOf(@":\") == -1)
            {
                adjustedName = adjustedName.Replace(":", @":\");
            }
            return adjustedName;
        }
        
        /// <summary>
        /// Trims spaces around the base name and around the whole string, keeping the extension
        /// from the last dot; "  a .txt " becomes "a.txt".
        /// </summary>
        public static string RemoveSpace(string targetFileName)
        {
            if (targetFileName.LastIndexOf(".") != -1)
            {
                string extension = string.Empty;
                int extensionLength = targetFileName.LastIndexOf(".");
                extension = targetFileName.Substring(extensionLength);
                targetFileName = targetFileName.Substring(0, extensionLength).Trim(' ');
                targetFileName = targetFileName + extension;
            }
            return targetFileName.Trim(' ');
        }

        /// <summary>
        /// True when the new name equals the old one ignoring case, or, for paths, when after
        /// normalization either contains the other or they match once separator runs collapse.
        /// Empty input on either side gives false, and whenever newTargetName is not an existing
        /// directory the result is false, even when isPath is false.
        /// </summary>
        public static bool IsExistsOnlyOneself(string newTargetName, string oldTargetName,bool isPath)
        {
            bool result = false;
            if (string.IsNullOrEmpty(newTargetName) || string.IsNullOrEmpty(oldTargetName))
            {
                return result;
            }

            //Are new name and old name same?
            if (newTargetName.ToUpper().Equals(oldTargetName.ToUpper()))
            {
                result = true;
            }
            else if (isPath && result == false)
            {
                // Both sides are upper-cased and given a trailing separator, so "c:\a" and "C:\A\"
                // compare alike.
                newTargetName = FolderPathPlastic(newTargetName, true);
                oldTargetName = FolderPathPlastic(oldTargetName, true);

                if (newTargetName.ToUpper().Contains(oldTargetName.ToUpper()))
                {
                    result = true;
                }

                if (oldTargetName.ToUpper().Contains(newTargetName.ToUpper()))
                {
                    result = true;
                }
                else if (string.Compare(Regex.Replace(newTargetName, FolderNameAndPathChecker.ContinueSlashOrBackSlashOrSpace, @"\"),
                          Regex.Replace(oldTargetName, FolderNameAndPathChecker.ContinueSlashOrBackSlashOrSpace, @"\"),true) == 0)
                {
                    result = true;
                }
            }
            if (IsPathNotExist(newTargetName))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Looks for another custom folder or subfolder whose alias equals the name ignoring case.
        /// The folder being edited is skipped by reference, other types are ignored, and a null
        /// list or empty name never matches.
        /// </summary>
        public static bool ExistsFolderName(string targetFolderName, DictationTrayFolder tergetFolder, List<DictationTrayFolder> folderList)
        {
            if (folderList == null)
            {
                return false;
            }

            foreach (DictationTrayFolder folder in folderList)
            {
                if (folder != tergetFolder)
                {
                    if (folder.Type == DictationFolder.FolderType.CustomFolder || folder.Type == DictationFolder.FolderType.SubFolder)
                    {
                        if (IsSameFolderName(targetFolderName, folder.AliasFolderName))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// ignore case.
        /// </summary>
        private static bool IsSameFolderName(string targetFolderName, string folderName)
        {
            bool result = false;
            if (string.IsNullOrEmpty(targetFolderName))
            {
                result = false;
            }
            else if (string.Compare(targetFolderName, folderName, true) == 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// True when a file already exists at the path; null or empty gives false.
        /// </summary>
        public static bool IsSameFileName(string targetFilePath)
        {
            if (!string.IsNullOrEmpty(targetFilePath))
            {
                if (File.Exists(targetFilePath))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps every path to its normalized UNC form, skips empty registered entries, and reports
        /// an overlap as soon as one registered path clashes with the new path under IsSamePath.
        /// </summary>
        public static bool IsOverlapPath(string newFolderPath, string oldFolderPath, List<string> registedFolderPathList, string offlineFolderPath)
        {
            string newPath = GetUNCPath(newFolderPath);
            string oldPath = GetUNCPath(oldFolderPath);
            string offlinePath = GetUNCPath(offlineFolderPath);

            foreach (string path in registedFolderPathList)
            {
                if (string.IsNullOrEmpty(path))
                {
                    continue;
                }
                string registedPath = GetUNCPath(path);
                if (IsSamePath(newPath, oldPath, registedPath, offlinePath))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A registered path equal to the old path is the folder itself and never clashes, while a
        /// new path containing the offline path always clashes. Otherwise the paths clash when
        /// either contains the other, so "C:\A\" clashes with "C:\A\B\" but, thanks to the trailing
        /// separator, not with "C:\AB\".
        /// </summary>
        private static bool IsSamePath(string newFolderPath, string oldFolderPath, string registedFolderPath, string offlinePath)
        {
            if (string.IsNullOrEmpty(newFolderPath) || string.IsNullOrEmpty(registedFolderPath))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(oldFolderPath) && registedFolderPath.Equals(oldFolderPath) )
            {
                return false;
            }
            if (!string.IsNullOrEmpty(offlinePath) && (newFolderPath.Contains(offlinePath)) )
            {
                return true;
            }

            if (registedFolderPath.Contains(newFolderPath))
            {
                return true;
            }

            if (newFolderPath.Contains(registedFolderPath))
            {
                return true;
            }
            return false;
        }

        private static bool IsExsitsSubFolder(string path, string pathOn, string pathOff)
        {
            bool result = false;

            if (path.Equals(pathOn) || path.Contains(pathOff))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// For a network path, asks for the remote name of the first two characters as a drive such
        /// as "Z:", then rebuilds the path as that name, a separator, and the text after the first
        /// three characters; "Z:\docs" on share "\\srv\sh" becomes "\\SRV\SH\DOCS\". With no remote
        /// name, as for a path already in UNC form, or on an exception, which is logged, the input
        /// is kept. The result then goes through FolderPathPlastic.
        /// </summary>
        public static string GetUNCPath(string NetworkPath)
        {
            string AbsolutePath = NetworkPath;
            try
            {
                //If path is network path...
                if (PathIsNetworkPath(AbsolutePath))
                {
                    //Network Driver is in the head 2 characters.
                    string Drive = NetworkPath.Substring(0, 2);

                    //Get UNC path
                    StringBuilder sb = new StringBuilder(1024);
                    int length = 1024;
                    WNetGetConnection(Drive, sb, ref length);
                    if (sb.Length != 0)
                    {
                        //Replace to absolute path
                        sb.Append(Path.DirectorySeparatorChar);
                        sb.Append(NetworkPath.Remove(0, 3));
                        AbsolutePath = sb.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", exception);
            }
            AbsolutePath = FolderPathPlastic(AbsolutePath, true);
            return AbsolutePath;
        }

        /// <summary>
        /// Only a non-empty path naming no existing directory counts as missing; null or empty
        /// gives false.
        /// </summary>
        public static bool IsPathNotExist(string targetPath)
        {
            if (!string.IsNullOrEmpty(targetPath))
            {
                if (!Directory.Exists(targetPath))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Normalizes for comparison. A bare drive such as "c:" gets its separator, and a separator
        /// is inserted after a drive colon if missing. Trailing separators beyond the root are
        /// trimmed, one is appended when lastSeparator is set, and the result is upper-cased, so
        /// "c:docs\" becomes "C:\DOCS\".
        /// </summary>
        private static string FolderPathPlastic(string folderPath, bool lastSeparator)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return folderPath;
            }
            if (folderPath.Length == 2 && (folderPath[1] == Path.VolumeSeparatorChar ))
            {
                folderPath = folderPath + Path.DirectorySeparatorChar;
            }
            else if (folderPath.Length >= 3 && (folderPath[1] == Path.VolumeSeparatorChar) && (folderPath[2] != Path.DirectorySeparatorChar))
            {
                folderPath = folderPath.Insert(2, Path.DirectorySeparatorChar.ToString());
            }

            if (folderPath.Length > 3)
            {
                folderPath = folderPath.TrimEnd(new char[] { Path.DirectorySeparatorChar });
            }

            if (lastSeparator)
            {
                if (folderPath[folderPath.Length - 1] != Path.DirectorySeparatorChar)
                {
                    folderPath = folderPath + Path.DirectorySeparatorChar;
                }
            }
            // Either separator becomes the platform's one ("\" is this system's other separator where "/" is its own).
            folderPath = Regex.Replace(folderPath, @"[/\\]", Path.DirectorySeparatorChar.ToString()).ToUpper();
            return folderPath;
        }
        
        /// <summary>
        /// Gives "FolderA" to "FolderG" for the seven fixed folder types and an empty string for
        /// any other type.
        /// </summary>
        public static string GetDefaultDownloadFolderName(DictationFolder.FolderType folderType)
        {
            string folderName = string.Empty;

            switch (folderType)
            {
                case DictationFolder.FolderType.FolderA:
                    folderName = "FolderA";                 
                    break;
                case DictationFolder.FolderType.FolderB:    
                    folderName = "FolderB";
                    break;
                case DictationFolder.FolderType.FolderC:    
                    folderName = "FolderC";
                    break;
                case DictationFolder.FolderType.FolderD:   
                    folderName = "FolderD";
                    break;
                case DictationFolder.FolderType.FolderE:    
                    folderName = "FolderE";
                    break;
                case DictationFolder.FolderType.FolderF:   
                    folderName = "FolderF";
                    break;
                case DictationFolder.FolderType.FolderG:   
                    folderName = "FolderG";
                    break;
                default:
                    break;
            }
            return folderName;
        }
    }
}
