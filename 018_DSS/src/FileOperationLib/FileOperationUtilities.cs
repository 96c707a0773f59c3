/*
 * Static helpers that the file operations call to handle one work item as a group of files on
 * disk. The name builders at the top produce the companion file paths, GetAttachedFiles keeps only
 * those that exist, and the delete, move and copy routines act on the main file together with that
 * list. Every change of process, status or job number follows one order: the in-memory item is
 * changed first, then the DSS header is written through WithHeader, then the manage file through
 * SaveManageFile under its lock, and finally the folder's WCS status file through WithWCSStatus.
 * Most failures are logged and returned as a ResultCode rather than thrown. Device flushing and
 * backup both reach the shared FileOperation.Instance processor, and both quietly succeed or fail
 * when it is absent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DSS.CFAWrapperLib;
using DSS.CommonGUILib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.UtilityLib;
using Minoza.Audio.WCSDictStatusManager;
using OptionManagement;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// File helpers of the file operations: the set of files one work item is stored as (the
    /// audio or document file, its manage file, its instruction comment "name_C.ext", its voice
    /// recognition document and its reservation file "name.ext.rsv"), the status and job number
    /// changes written to the manage file and the DSS header, name clashes, the conversions
    /// between option settings and folder settings, and the WCS status file of a folder.
    /// </summary>
    internal static class FileOperationUtilities
    {
        /// <summary>
        /// Passed as the first argument of every Logging call here, so each log entry shows which
        /// helper reported it.
        /// </summary>
        private const string CLASSNAME = "FileOperationUtilities";

        /// <summary>
        /// Ending of the file that reserves a name while its dictation is being made.
        /// </summary>
        internal const string MANAGE_RESEVATION_EXT = ".rsv";

        /// <summary>
        /// Two characters after the dictation's name give the name of its instruction comment.
        /// </summary>
        internal const string INSTRUCTION_COMMENT_ADD_NAME = "_C";

        /// <summary>
        /// How a name clash at the destination is resolved.
        /// </summary>
        internal enum ResolveFileAction
        {
            /// <summary>
            /// Nothing to resolve because the destination is free; resolvedPath is still the
            /// requested path.
            /// </summary>
            None,
            /// <summary>
            /// resolvedPath holds a new sequential name, which differs from the requested one
            /// ignoring case.
            /// </summary>
            Rename,
            /// <summary>
            /// Only the dialog produces this; resolvedPath stays the requested path, and the caller
            /// replaces the file there.
            /// </summary>
            Overwrite,
            /// <summary>
            /// The dialog closed with a choice that is neither Overwrite nor Rename; resolvedPath
            /// stays the requested path.
            /// </summary>
            Cancel,
            /// <summary>
            /// No distinct name could be generated; resolvedPath is set to empty.
            /// </summary>
            Stop,
        }

        #region names
        /// <summary>
        /// The ending is added to the whole path, extension included, so "C:\d\memo.dss" is
        /// reserved as "C:\d\memo.dss.rsv".
        /// </summary>
        internal static string GetManagementResvFileName(string filePath)
        {
            return filePath + MANAGE_RESEVATION_EXT;
        }

        /// <summary>
        /// Only the last extension is compared, ignoring case, so "memo.dss.RSV" counts; a null or
        /// empty path gives false before Path is called.
        /// </summary>
        internal static bool IsManageResevationFile(string filePath)
        {
            return !string.IsNullOrEmpty(filePath) && string.Compare(Path.GetExtension(filePath), MANAGE_RESEVATION_EXT, true) == 0;
        }

        /// <summary>
        /// The suffix goes between the base name and the extension in the same folder, so
        /// "C:\d\memo.dss" gives "C:\d\memo_C.dss"; a bare name without a folder gives a bare name,
        /// because a null folder becomes empty.
        /// </summary>
        internal static string GetInstructionCommentFileName(string filePath)
        {
            return Path.Combine(Path.GetDirectoryName(filePath) ?? string.Empty,
                Path.GetFileNameWithoutExtension(filePath) + INSTRUCTION_COMMENT_ADD_NAME + Path.GetExtension(filePath));
        }

        /// <summary>
        /// The voice recognition document (or linked file) of a dictation: its name with the
        /// document's extension.
        /// </summary>
        internal static string GetVRTempDocFileName(string filePath, string extension)
        {
            // Only the extension changes. It is appended directly, so it must carry its own dot:
            // "C:\d\memo.dss" with ".docx" gives "C:\d\memo.docx".
            return Path.Combine(Path.GetDirectoryName(filePath) ?? string.Empty, Path.GetFileNameWithoutExtension(filePath) + extension);
        }

        /// <summary>
        /// A document made from a template takes the document form of the template's extension.
        /// </summary>
        internal static string ExchangeDocumentsExt(string filePath)
        {
            // The extension is lowered before matching, so "Form.DOTX" becomes "Form.docx"; any
            // other extension, including a document one, returns the path unchanged.
            switch (Path.GetExtension(filePath).ToLower())
            {
                case ".dot": return Path.ChangeExtension(filePath, ".doc");
                case ".dotx": return Path.ChangeExtension(filePath, ".docx");
                case ".dotm": return Path.ChangeExtension(filePath, ".docm");
                case ".ott": return Path.ChangeExtension(filePath, ".odt");
            }
            return filePath;
        }

        /// <summary>
        /// An encrypted DSS file reports plain DSS in its header; its name tells DSS from DS2.
        /// </summary>
        internal static DssFileFormat GetEncryptedFileFormatFromPath(string filePath)
        {
            // A null path is treated as empty and gives Unknown instead of throwing; the match
            // ignores case, so ".DS2" gives DssPro.
            switch (Path.GetExtension(filePath ?? string.Empty).ToLower())
            {
                case ".dss": return DssFileFormat.Dss;
                case ".ds2": return DssFileFormat.DssPro;
            }
            return DssFileFormat.Unknown;
        }

        /// <summary>
        /// Keeps the single-byte characters of value that are not in removeChars, at most
        /// maxLength of them.
        /// </summary>
        internal static string RegulateSingleByteString(string value, string removeChars, int maxLength)
        {
            // Null and empty input both give empty, so callers never get null back.
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            StringBuilder regulated = new StringBuilder();
            foreach (char c in value)
            {
                // A character is kept only if all four tests pass: below 0x80, not a control
                // character, not listed in removeChars, and the limit not yet reached. Once the
                // limit is reached the rest are dropped, but the loop still runs to the end.
                // Example: "Ab\tc" with removeChars "c" and maxLength 5 gives "Ab". removeChars
                // must not be null.
                if (c < 0x80 && !char.IsControl(c) && removeChars.IndexOf(c) < 0 && regulated.Length < maxLength)
                {
                    regulated.Append(c);
                }
            }
            return regulated.ToString();
        }

        /// <summary>
        /// The cache of the folder tree of a module, in the user's application data.
        /// </summary>
        internal static string GetBinaryCacheFilePath(OptionManager optionManager, ModuleType moduleType)
        {
            string root;
            // The root comes from the option manager's alias. The user's roaming application data
            // folder is used when there is no manager, the alias is not resolved, or it resolves
            // to empty.
            if (optionManager == null || !optionManager.Alias2Dir("[AppDataFolder]", out root) || string.IsNullOrEmpty(root))
            {
                root = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
            // A fixed three-level subfolder under that root, which both modules share.
            string folder = Path.Combine(Path.Combine(Path.Combine(root, "Minoza"), "ODMSR8"), "DMTM");
            try
            {
                // CreateDirectory does nothing when the folder already exists. A failure is only
                // logged, and the path is still returned, so the error shows up when the cache is
                // written.
                Directory.CreateDirectory(folder);
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "GetBinaryCacheFilePath", folder, e);
            }
            // The dictation module gets one file name and every other module type the other, so
            // the two folder trees are cached apart.
            return Path.Combine(folder, (moduleType == ModuleType.DictationModule) ? "FolderCacheDM.bin" : "FolderCacheTM.bin");
        }

        /// <summary>
        /// Asks for a free name when destPath is taken: with prompt the user chooses between a
        /// new name, overwriting and skipping (Cancel); without, a new name is taken. Stop when
        /// no free name is left.
        /// </summary>
        internal static ResolveFileAction GetResolveFileName(string destPath, out string resolvedPath, bool prompt)
        {
            // Assigned first so that every return leaves the out value defined.
            resolvedPath = destPath;
            // An empty or free destination needs nothing resolved.
            if (string.IsNullOrEmpty(destPath) || !File.Exists(destPath))
            {
                return ResolveFileAction.None;
            }
            if (prompt)
            {
                // The dialog shows only the file name, not the folder, and is disposed when the
                // block ends.
                using (PromptFileRenameOverwite dialog = new PromptFileRenameOverwite(Path.GetFileName(destPath)))
                {
                    dialog.ShowDialog();
                    if (dialog.SelectedAction == PromptFileRenameOverwite.SelectAction.Overwrite)
                    {
                        return ResolveFileAction.Overwrite;
                    }
                    // Any selection other than Overwrite or Rename, including closing the dialog,
                    // is taken as Cancel.
                    if (dialog.SelectedAction != PromptFileRenameOverwite.SelectAction.Rename)
                    {
                        return ResolveFileAction.Cancel;
                    }
                }
            }
            // This point is reached with prompting off, or after the user picked Rename; in both
            // cases a new name is generated.
            string newPath;
            // Generation counts as failed if it reports an error, or if it returns the same path
            // ignoring case, which would overwrite the file in place.
            if (FilenameGenerater.GetSequentialName(out newPath, destPath) != ResultCode.Success || string.Compare(newPath, destPath, true) == 0)
            {
                resolvedPath = string.Empty;
                return ResolveFileAction.Stop;
            }
            resolvedPath = newPath;
            return ResolveFileAction.Rename;
        }

        /// <summary>
        /// Non-interactive form: a taken name is always renamed, or Stop is returned when no name
        /// is left.
        /// </summary>
        internal static ResolveFileAction GetResolveFileName(string destPath, out string resolvedPath)
        {
            return GetResolveFileName(destPath, out resolvedPath, false);
        }
        #endregion names

        #region single files
        /// <summary>
        /// Missing files and read errors both give false, with attributes left at Normal; errors
        /// are logged, never thrown.
        /// </summary>
        internal static bool GetFileFileAttributes(string filePath, out FileAttributes attributes)
        {
            attributes = FileAttributes.Normal;
            try
            {
                if (!File.Exists(filePath))
                {
                    return false;
                }
                attributes = File.GetAttributes(filePath);
                return true;
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "GetFileFileAttributes", filePath, e);
                return false;
            }
        }

        internal static void AddReadOnlyAttribute(string filePath)
        {
            FileAttributes attributes;
            // ReadOnly is added to the attributes already there, so hidden or archive flags are
            // kept; nothing happens if the file cannot be read.
            if (GetFileFileAttributes(filePath, out attributes))
            {
                SetAttributes(filePath, attributes | FileAttributes.ReadOnly);
            }
        }

        internal static void RemoveReadOnlyAttribute(string filePath)
        {
            FileAttributes attributes;
            // Attributes are written only when ReadOnly is actually set, so an unprotected file is
            // left untouched.
            if (GetFileFileAttributes(filePath, out attributes) && (attributes & FileAttributes.ReadOnly) != 0)
            {
                SetAttributes(filePath, attributes & ~FileAttributes.ReadOnly);
            }
        }

        /// <summary>
        /// A failure here is only logged, so the add and remove helpers cannot tell whether the
        /// change took effect.
        /// </summary>
        private static void SetAttributes(string filePath, FileAttributes attributes)
        {
            try
            {
                File.SetAttributes(filePath, attributes);
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "SetAttributes", filePath, e);
            }
        }

        /// <summary>
        /// The file can be read: it is there and no one holds it for writing.
        /// </summary>
        internal static ResultCode FilePreCheckCopy(string filePath, out FileInfo fileInfo)
        {
            // fileInfo stays null only for an empty path. Otherwise it is set before the checks,
            // so callers get it back even when a check fails.
            fileInfo = null;
            if (string.IsNullOrEmpty(filePath))
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                return ResultCode.ErrorFileNotFound;
            }
            try
            {
                // Opening for reading while allowing other readers fails with IOException when
                // another handle has the file open for writing. The stream is closed at once,
                // since only the open test matters.
                using (fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                }
            }
            catch (UnauthorizedAccessException)
            {
                // The account may not read the file at all; this is told apart from the file being
                // in use below.
                return ResultCode.ErrorFileAccess;
            }
            catch (IOException)
            {
                return ResultCode.ErrorFileAnotherProcessUsing;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// The file can be deleted: it is there, not write-protected and not in use.
        /// </summary>
        internal static ResultCode FilePreCheckDelete(string filePath, out FileInfo fileInfo)
        {
            fileInfo = null;
            if (string.IsNullOrEmpty(filePath))
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                return ResultCode.ErrorFileNotFound;
            }
            // Write protection is checked before the open test, so a protected file reports
            // ErrorFileReadOnly and not an access error.
            if (fileInfo.IsReadOnly)
            {
                return ResultCode.ErrorFileReadOnly;
            }
            try
            {
                // The open is exclusive and read-write, so any other open handle, even one that
                // only reads, makes it fail; that case is reported as locked.
                using (fileInfo.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
            }
            catch (UnauthorizedAccessException)
            {
                return ResultCode.ErrorFileAccess;
            }
            catch (IOException)
            {
                return ResultCode.ErrorFileLocked;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// For files reached through ClientDeviceFile there is no open test, only existence and the
        /// ReadOnly flag. Any exception from either call becomes ErrorFileAccess.
        /// </summary>
        internal static ResultCode FilePreCheckDelete_DeviceVPN(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            try
            {
                if (!ClientDeviceFile.Exists(filePath))
                {
                    return ResultCode.ErrorFileNotFound;
                }
                if ((ClientDeviceFile.GetAttributes(filePath) & FileAttributes.ReadOnly) != 0)
                {
                    return ResultCode.ErrorFileReadOnly;
                }
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "FilePreCheckDelete_DeviceVPN", filePath, e);
                return ResultCode.ErrorFileAccess;
            }
            return ResultCode.Success;
        }

        internal static ResultCode DeleteFile(FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            try
            {
                // FileInfo keeps the state read when it was created, for example by
                // FilePreCheckDelete, so it is refreshed before being trusted. A file that has
                // gone in the meantime gives ErrorFileNotFound.
                fileInfo.Refresh();
                if (!fileInfo.Exists)
                {
                    return ResultCode.ErrorFileNotFound;
                }
                if (fileInfo.IsReadOnly)
                {
                    // Write protection is cleared so that Delete does not fail on it. Callers that
                    // must respect protection, as DeleteItemFileSet does, check it before calling.
                    fileInfo.IsReadOnly = false;
                }
                fileInfo.Delete();
            }
            catch (UnauthorizedAccessException e)
            {
                Logging.Error(CLASSNAME, "DeleteFile", fileInfo.FullName, e);
                return ResultCode.ErrorFileAccess;
            }
            catch (IOException e)
            {
                Logging.Error(CLASSNAME, "DeleteFile", fileInfo.FullName, e);
                return ResultCode.ErrorFileAnotherProcessUsing;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// There is no argument check here: every exception, a bad path included, becomes
        /// ErrorCantDeleteFile.
        /// </summary>
        internal static ResultCode DeleteFile_DeviceVPN(string filePath)
        {
            try
            {
                ClientDeviceFile.Delete(filePath);
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "DeleteFile_DeviceVPN", filePath, e);
                return ResultCode.ErrorCantDeleteFile;
            }
            return ResultCode.Success;
        }

        internal static ResultCode CopyFile(FileInfo source, string destPath)
        {
            if (source == null || string.IsNullOrEmpty(destPath))
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            // Exists is the FileInfo's cached state, so a source deleted after the FileInfo was
            // made can still pass this test and then fail in CopyTo.
            if (!source.Exists)
            {
                return ResultCode.ErrorFileNotFound;
            }
            try
            {
                // The overwrite flag makes an existing destination file be replaced rather than
                // reported as a clash.
                source.CopyTo(destPath, true);
            }
            catch (UnauthorizedAccessException e)
            {
                Logging.Error(CLASSNAME, "CopyFile", destPath, e);
                return ResultCode.ErrorFileAccess;
            }
            catch (IOException e)
            {
                Logging.Error(CLASSNAME, "CopyFile", destPath, e);
                return ResultCode.ErrorFileIO;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Moves a file, over one already at destPath.
        /// </summary>
        internal static ResultCode MoveFile(FileInfo source, string destPath)
        {
            if (source == null || string.IsNullOrEmpty(destPath))
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            if (!source.Exists)
            {
                return ResultCode.ErrorFileNotFound;
            }
            // Source and destination are compared as full paths ignoring case. A move onto itself
            // is treated as done, which keeps the delete below from removing the source.
            if (string.Compare(source.FullName, Path.GetFullPath(destPath), true) == 0)
            {
                return ResultCode.Success;
            }
            try
            {
                if (File.Exists(destPath))
                {
                    // The destination's attributes are reset to Normal first, so a write-protected
                    // file there can be deleted; MoveTo does not replace an existing file.
                    File.SetAttributes(destPath, FileAttributes.Normal);
                    File.Delete(destPath);
                }
                source.MoveTo(destPath);
            }
            catch (UnauthorizedAccessException e)
            {
                Logging.Error(CLASSNAME, "MoveFile", destPath, e);
                return ResultCode.ErrorFileAccess;
            }
            catch (IOException e)
            {
                Logging.Error(CLASSNAME, "MoveFile", destPath, e);
                return ResultCode.ErrorMovingFile;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// The folder is there and a file can be made in it.
        /// </summary>
        internal static ResultCode DirectoryAccessCheck(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
            {
                return ResultCode.ErrorDirectoryNotFound;
            }
            // The probe gets a random name of 32 hex characters and the ".tmp" ending, so it
            // cannot clash with a dictation's files.
            string probe = Path.Combine(folderPath, Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                // DeleteOnClose removes the probe when the stream is disposed, so a passed check
                // leaves nothing behind. Any failure, including a full disk, is reported as an
                // access error.
                using (File.Create(probe, 1, FileOptions.DeleteOnClose))
                {
                }
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "DirectoryAccessCheck", folderPath, e);
                return ResultCode.ErrorDirectoryAccess;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Makes the reservation file of a name, which keeps the name from being taken while its
        /// dictation is made.
        /// </summary>
        internal static ResultCode CreateManageResevFile(string reservationPath, out FileInfo fileInfo)
        {
            fileInfo = null;
            if (string.IsNullOrEmpty(reservationPath))
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            try
            {
                // File.Create empties an existing file, so an old reservation is reused as an
                // empty one. The handle is closed at once, so the file only marks the name and is
                // not held open.
                using (File.Create(reservationPath))
                {
                }
                fileInfo = new FileInfo(reservationPath);
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "CreateManageResevFile", reservationPath, e);
                return ResultCode.ErrorInCreatingFile;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Writes the data of the removable drive out (FileOperationProcessor.DeviceFlush).
        /// </summary>
        internal static ResultCode DeviceFlush(string drivePath)
        {
            // Without the shared processor there is nothing to flush, and success is reported.
            if (FileOperation.Instance == null || FileOperation.Instance.Processor == null)
            {
                return ResultCode.Success;
            }
            return FileOperation.Instance.Processor.DeviceFlush(drivePath);
        }
        #endregion single files

        #region item file sets
        /// <summary>
        /// The files an item is stored as besides its own: manage file, instruction comment,
        /// voice recognition document and reservation file, those that are there.
        /// </summary>
        private static List<string> GetAttachedFiles(WorkItemProperties item)
        {
            List<string> files = new List<string>();
            // A stored instruction comment name is looked for in the item's folder; without one,
            // the name is derived from the item's path with the "_C" suffix.
            string instruction = string.IsNullOrEmpty(item.InstructionCommentName)
                ? GetInstructionCommentFileName(item.FilePath) : Path.Combine(item.FolderPath, item.InstructionCommentName);
            // Candidates are checked in this order: manage file, instruction comment, voice
            // recognition document, reservation. Only existing files are kept, and repeats are
            // dropped with a case-sensitive Contains. The main file is never in the list.
            foreach (string file in new string[] { DictationXML.GetManagementFileName(item.FilePath), instruction, item.VRWorkDoc, GetManagementResvFileName(item.FilePath) })
            {
                if (!string.IsNullOrEmpty(file) && File.Exists(file) && !files.Contains(file))
                {
                    files.Add(file);
                }
            }
            return files;
        }

        /// <summary>
        /// Deletes an item with its attached files. A write-protected (locked) item is refused
        /// unless ignoreReadOnly.
        /// </summary>
        internal static ResultCode DeleteItemFileSet(WorkItemProperties item, bool ignoreReadOnly)
        {
            if (item == null || string.IsNullOrEmpty(item.FilePath))
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            FileInfo main = new FileInfo(item.FilePath);
            // A missing main file is not refused; its attached files are still deleted below.
            if (main.Exists && main.IsReadOnly && !ignoreReadOnly)
            {
                return ResultCode.ErrorFileReadOnly;
            }
            // The attached files are collected before the main file is deleted, since their
            // existence is checked at this point.
            List<string> attached = GetAttachedFiles(item);
            if (main.Exists)
            {
                // If the main file fails to delete, the call returns before any attached file is
                // touched, so the set stays whole.
                ResultCode result = DeleteFile(main);
                if (result != ResultCode.Success)
                {
                    return result;
                }
            }
            foreach (string file in attached)
            {
                // Results are ignored here: an attached file that stays behind does not fail the
                // call.
                DeleteFile(new FileInfo(file));
            }
            return ResultCode.Success;
        }

        internal static ResultCode DeleteItemFileSet(WorkItemProperties item)
        {
            return DeleteItemFileSet(item, false);
        }

        /// <summary>
        /// Moves (renames) an item and its attached files to newFileName in folderPath.
        /// </summary>
        internal static ResultCode MoveItemFileSet(WorkItemProperties item, string folderPath, string newFileName)
        {
            if (item == null || string.IsNullOrEmpty(folderPath) || string.IsNullOrEmpty(newFileName))
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            string destPath = Path.Combine(folderPath, newFileName);
            // Keyed by source path, with the main file added first; the moves are carried out in
            // that order.
            Dictionary<string, string> moves = new Dictionary<string, string>();
            moves[item.FilePath] = destPath;
            foreach (string file in GetAttachedFiles(item))
            {
                // Each attached file is renamed to follow the new main name.
                moves[file] = GetAttachedDestination(item, file, destPath);
            }
            // Completed moves are kept in order so they can be undone if a later move fails.
            List<KeyValuePair<string, string>> done = new List<KeyValuePair<string, string>>();
            foreach (KeyValuePair<string, string> move in moves)
            {
                ResultCode result = MoveFile(new FileInfo(move.Key), move.Value);
                if (result != ResultCode.Success)
                {
                    // What was moved goes back, so the set stays whole under its old name.
                    foreach (KeyValuePair<string, string> back in done)
                    {
                        // Undo results are not checked; each file goes back from its new path to
                        // its old one.
                        MoveFile(new FileInfo(back.Value), back.Key);
                    }
                    return result;
                }
                done.Add(move);
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Where an attached file of item goes when the item goes to destPath.
        /// </summary>
        private static string GetAttachedDestination(WorkItemProperties item, string file, string destPath)
        {
            // The matching order is manage file, reservation, voice recognition document, and
            // everything else is treated as the instruction comment. Example: for item
            // "C:\a\memo.dss" moved to "D:\b\new.dss", "C:\a\memo_C.dss" becomes "D:\b\new_C.dss".
            if (string.Compare(file, DictationXML.GetManagementFileName(item.FilePath), true) == 0)
            {
                return DictationXML.GetManagementFileName(destPath);
            }
            if (string.Compare(file, GetManagementResvFileName(item.FilePath), true) == 0)
            {
                return GetManagementResvFileName(destPath);
            }
            // The document keeps its own extension, so "C:\a\memo.docx" becomes "D:\b\new.docx".
            if (string.Compare(file, item.VRWorkDoc ?? string.Empty, true) == 0)
            {
                return GetVRTempDocFileName(destPath, Path.GetExtension(file));
            }
            return GetInstructionCommentFileName(destPath);
        }

        /// <summary>
        /// Copies (or with move, moves) an item to destFileName in destFolder: its file with
        /// progress, its instruction comment and voice recognition document, and with
        /// copyManagementFile its manage file. A failed copy leaves nothing behind at the
        /// destination: the files made so far go to the trash cleaner.
        /// </summary>
        internal static ResultCode CopyItemFileSet(WorkItemProperties item, string destFolder, string destFileName,
            FileCopyWithProgress.CopyCallback progress, bool move, TrashDictationInfo trashInfo, bool copyManagementFile)
        {
            return CopyItemFileSet(item, destFolder, destFileName, progress, move, trashInfo, copyManagementFile, false);
        }

        /// <summary>
        /// As CopyItemFileSet, retrying a copy that fails while the file is busy, with the manage
        /// file.
        /// </summary>
        internal static ResultCode CopyItemFileSet_Retry(WorkItemProperties item, string destFolder, string destFileName,
            FileCopyWithProgress.CopyCallback progress, bool move)
        {
            // With no trash record, a failed copy cleans up only by deleting the files this call
            // made.
            return CopyItemFileSet(item, destFolder, destFileName, progress, move, null, true, true);
        }

        /// <summary>
        /// Copies an item for adaptation: its files without the manage file, which the caller
        /// makes anew.
        /// </summary>
        internal static ResultCode CopyItemFileSet_forAdapt(WorkItemProperties item, string destFolder, string destFileName,
            FileCopyWithProgress.CopyCallback progress, TrashDictationInfo trashInfo)
        {
            return CopyItemFileSet(item, destFolder, destFileName, progress, false, trashInfo, false, false);
        }

        private static ResultCode CopyItemFileSet(WorkItemProperties item, string destFolder, string destFileName,
            FileCopyWithProgress.CopyCallback progress, bool move, TrashDictationInfo trashInfo, bool copyManagementFile, bool retry)
        {
            if (item == null || string.IsNullOrEmpty(destFolder) || string.IsNullOrEmpty(destFileName))
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            string destPath = Path.Combine(destFolder, destFileName);
            // The reservation file is never copied. The manage file is dropped unless
            // copyManagementFile is set, so the forAdapt path leaves the destination without one.
            List<string> attached = GetAttachedFiles(item)
                .Where(f => string.Compare(f, GetManagementResvFileName(item.FilePath), true) != 0)
                .Where(f => copyManagementFile || string.Compare(f, DictationXML.GetManagementFileName(item.FilePath), true) != 0)
                .ToList();

            // The main file is copied first; attached files are copied only after it succeeds.
            ResultCode result = retry ? FileCopyWithProgress.Copy_Retry(destPath, item.FilePath, progress)
                : FileCopyWithProgress.Copy(destPath, item.FilePath, progress);
            // Holds the destination files in the order they were made, so that a failure can
            // remove them.
            List<string> made = new List<string>();
            if (result == ResultCode.Success)
            {
                made.Add(destPath);
                foreach (string file in attached)
                {
                    string dest = GetAttachedDestination(item, file, destPath);
                    result = CopyFile(new FileInfo(file), dest);
                    if (result != ResultCode.Success)
                    {
                        // The first failed attached copy stops the rest, and its result is carried
                        // to the cleanup below.
                        break;
                    }
                    made.Add(dest);
                }
            }
            if (result != ResultCode.Success)
            {
                Logging.Error(CLASSNAME, "CopyItemFileSet", destPath + " " + result.ToString());
                if (trashInfo != null)
                {
                    // The trash record is filled with the destination folder and names, so the
                    // cleaner addresses the copied set and not the source. The voice recognition
                    // name is left empty when the item has none.
                    trashInfo.RecordDate = DateTime.Now;
                    trashInfo.FolderPath = destFolder;
                    trashInfo.DictationFileName = destFileName;
                    trashInfo.InstructionCommentName = Path.GetFileName(GetInstructionCommentFileName(destPath));
                    trashInfo.VRWorkDocName = string.IsNullOrEmpty(item.VRWorkDoc) ? string.Empty
                        : Path.GetFileName(GetVRTempDocFileName(destPath, Path.GetExtension(item.VRWorkDoc)));
                    FileOperationTrashCleaner.CleanTrash(trashInfo);
                }
                // The files made here are then deleted directly as well; deletion results are not
                // checked, so a file the cleaner already removed changes nothing.
                foreach (string file in made)
                {
                    DeleteFile(new FileInfo(file));
                }
                return result;
            }
            if (move)
            {
                // Sources are deleted only after the whole set has been copied. The results are
                // not checked, so the call reports success once the copy is complete.
                DeleteFile(new FileInfo(item.FilePath));
                foreach (string file in attached)
                {
                    DeleteFile(new FileInfo(file));
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Takes a copy of an item into the module's backup folder; the copy keeps where the item
        /// was (that of backupItem when given) as its original location.
        /// </summary>
        internal static ResultCode BackupItem(Folder folder, WorkItemProperties item, WorkItemProperties backupItem,
            bool overwrite, string newName, FileCopyAutoConvert.ProgressCallback progress)
        {
            if (item == null || FileOperation.Instance == null)
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            // An item whose folder is the backup folder itself is not backed up again, and success
            // is reported.
            if (folder != null && folder.MyFolderType == FolderType.Backup)
            {
                return ResultCode.Success;
            }
            FileOperationProcessor processor = FileOperation.Instance.Processor;
            FolderReference backupRef;
            // The backup folder is found through a folder reference made for the backup type. A
            // missing reference or folder gives ErrorDirectoryNotFound.
            processor.CreateFolderReference(out backupRef, processor.ConvertFolderTypes(FolderType.Backup));
            Folder backupFolder = (backupRef != null) ? processor.GetFolder(backupRef.IDString) : null;
            if (backupFolder == null)
            {
                Logging.Error(CLASSNAME, "BackupItem", "No backup folder");
                return ResultCode.ErrorDirectoryNotFound;
            }
            FileCopyAutoConvert copy = new FileCopyAutoConvert(backupRef, item);
            copy.UpdateProgress = progress;
            // Without overwrite, a taken name in the backup folder gets a new name instead of
            // replacing the file.
            copy.AutoRename = !overwrite;
            if (!string.IsNullOrEmpty(newName))
            {
                copy.NewName = newName;
            }
            WorkItemProperties newItem;
            WorkItemProperties overwritten;
            // Watching is suspended while the copy and its manage file are written. The new item
            // is then added to the folder directly under its lock.
            backupFolder.SuspendWatch();
            ResultCode result = copy.Execute(true, out newItem, out overwritten);
            if (result == ResultCode.Success && newItem != null)
            {
                // backupItem, when given, supplies the original folder; otherwise the item's own
                // folder is recorded.
                newItem.OriginalLocation = (backupItem ?? item).FolderPath;
                newItem.BackupDate = DateTime.Now;
                DictationXML manageFile = new DictationXML(newItem.FilePath, newItem.ObjectKind);
                // The manage file is locked while it is loaded and saved. An existing one gets
                // only the two backup values, validated; a missing one is written whole from the
                // new item.
                manageFile.Lock();
                if (manageFile.LoadFromManageFile())
                {
                    manageFile.OriginalLocation = newItem.OriginalLocation;
                    manageFile.BackupDate = newItem.BackupDate;
                    manageFile.ValidateDictationXML("BackupItem");
                    manageFile.Save(newItem);
                }
                else
                {
                    manageFile.SaveAll(newItem);
                }
                manageFile.Unlock();
                // Under the folder's item lock, the replaced item is removed before the new one is
                // added, so the list never holds both.
                lock (backupFolder.workItemSync)
                {
                    if (overwritten != null)
                    {
                        backupFolder.DeleteItem(overwritten, Folder.EventType.Innner);
                    }
                    backupFolder.AddItem(newItem, Folder.EventType.Innner);
                }
            }
            // Reached after both success and failure, so the watch is resumed whenever Execute
            // returns.
            backupFolder.ResumeWatch();
            return result;
        }

        internal static ResultCode BackupItem(Folder folder, WorkItemProperties item)
        {
            return BackupItem(folder, item, null, false, null, null);
        }

        /// <summary>
        /// Drops from a list the items that are gone: null or with no file any more.
        /// </summary>
        internal static void RemoveInvalidItem(ref List<WorkItemProperties> items)
        {
            if (items == null)
            {
                return;
            }
            // An item with an empty path counts as gone too; the list is filtered in place.
            items.RemoveAll(i => i == null || string.IsNullOrEmpty(i.FilePath) || !File.Exists(i.FilePath));
        }
        #endregion item file sets

        #region status, job number
        /// <summary>
        /// Sets the process and status of an item, with history a process change entry of its
        /// edit history, in its DSS header and, with saveManageInfo, its manage file; the WCS
        /// status file of its folder follows.
        /// </summary>
        internal static ResultCode ChangeDictationProcessStatus(WorkItemProperties item, DictationProcess process, DictationStatus status, bool history, bool saveManageInfo)
        {
            return ChangeProcessStatus(item, process, status, history, saveManageInfo, EditJobHistory.JobKind.ProcessStatusWasChanged, false);
        }

        /// <summary>
        /// As ChangeDictationProcessStatus for a voice recognition step: the history entry names
        /// the recognition started, pended or finished.
        /// </summary>
        internal static ResultCode ChangeDictationProcessStatus_ForDNS(WorkItemProperties item, DictationProcess process, DictationStatus status, bool history, bool saveManageInfo)
        {
            return ChangeProcessStatus(item, process, status, history, saveManageInfo, RecognitionJobKind(status), false);
        }

        /// <summary>
        /// As ChangeDictationProcessStatus_ForDNS for the background recognition, which marks
        /// the recognition done when it finishes.
        /// </summary>
        internal static ResultCode ChangeDictationProcessStatus_ForDNS_BKVR(WorkItemProperties item, DictationProcess process, DictationStatus status, bool history, bool saveManageInfo)
        {
            return ChangeProcessStatus(item, process, status, history, saveManageInfo, RecognitionJobKind(status), status == DictationStatus.Finished);
        }

        /// <summary>
        /// Inprogress gives Started and Finished gives Finished; every other status, Interrupted
        /// and Waiting included, gives Pended.
        /// </summary>
        private static EditJobHistory.JobKind RecognitionJobKind(DictationStatus status)
        {
            switch (status)
            {
                case DictationStatus.Inprogress: return EditJobHistory.JobKind.VoiceRecognitionWasStarted;
                case DictationStatus.Finished: return EditJobHistory.JobKind.VoiceRecognitionWasFinished;
            }
            return EditJobHistory.JobKind.VoiceRecognitionWasPended;
        }

        private static ResultCode ChangeProcessStatus(WorkItemProperties item, DictationProcess process, DictationStatus status,
            bool history, bool saveManageInfo, EditJobHistory.JobKind kind, bool recognitionDone)
        {
            if (item == null)
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            // The entry is made before the values are overwritten below, so it records the old and
            // new pairs as text, e.g. "Recording/Finished" then "Transcription/Waiting".
            if (history)
            {
                AddHistory(item, EditJobHistory.HistoryKind.ProcessChanged, kind,
                    item.DictationProcess + "/" + item.DictationStatus, process + "/" + status);
            }
            item.DictationProcess = process;
            item.DictationStatus = status;
            // This only ever sets the flag to true; a later status change never clears it.
            if (recognitionDone)
            {
                item.RecognitionDone = true;
            }
            // The header is written even when saveManageInfo is off. WithHeader only logs its
            // failures, so they never change the result.
            WriteHeaderProcessStatus(item);
            ResultCode result = ResultCode.Success;
            if (saveManageInfo)
            {
                // The lambda copies the item's new values onto the loaded manage file; the history
                // is included so the entry added above is kept.
                result = SaveManageFile(item, "ChangeDictationProcessStatus", x =>
                {
                    x.DictationProcess = item.DictationProcess;
                    x.DictationStatus = item.DictationStatus;
                    x.RecognitionDone = item.RecognitionDone;
                    x.EditHistory = item.EditHistory;
                });
            }
            // The WCS status is updated whatever the manage file result was, and its own outcome
            // is not part of the returned code.
            WCSChangeProcessStatus(item.FolderPath, item.FileName, process, status);
            return result;
        }

        /// <summary>
        /// Marks the automatic recognition of an item done or not done.
        /// </summary>
        internal static ResultCode ChangeVoiceRecognitionDoneStatus(WorkItemProperties item, bool isDone, bool history, bool saveManageInfo)
        {
            if (item == null)
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            if (history)
            {
                // The entry records the old flag and the new one; the job kind is Finished when
                // isDone is true, and Pended otherwise.
                AddHistory(item, EditJobHistory.HistoryKind.PropertyChanged,
                    isDone ? EditJobHistory.JobKind.VoiceRecognitionWasFinished : EditJobHistory.JobKind.VoiceRecognitionWasPended,
                    item.RecognitionDone, isDone);
            }
            item.RecognitionDone = isDone;
            // Without saving, only the in-memory item and its history change.
            if (!saveManageInfo)
            {
                return ResultCode.Success;
            }
            return SaveManageFile(item, "ChangeVoiceRecognitionDoneStatus", x =>
            {
                x.RecognitionDone = item.RecognitionDone;
                x.EditHistory = item.EditHistory;
            });
        }

        /// <summary>
        /// Gives an item a new job number (from the job number file), with writeHeader into its
        /// DSS header and with saveManageFile into its manage file.
        /// </summary>
        internal static ResultCode SetNewJobNumber(WorkItemProperties item, bool saveManageFile, bool writeHeader)
        {
            if (item == null)
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            int jobNumber;
            // The number is taken before anything is written; on failure the item keeps its old
            // number.
            ResultCode result = JobNumber.GetNewNumber(out jobNumber);
            if (result != ResultCode.Success)
            {
                Logging.Error(CLASSNAME, "SetNewJobNumber", result.ToString());
                return result;
            }
            item.JobNumber = jobNumber;
            if (writeHeader)
            {
                // The header is written before the manage file. A header failure is only logged as
                // a warning, so the result reflects only the job number and the manage file.
                WithHeader(item.FilePath, h => h.JobNumber = jobNumber);
            }
            if (saveManageFile)
            {
                result = SaveManageFile(item, "SetNewJobNumber", x => x.JobNumber = jobNumber);
            }
            return result;
        }

        internal static ResultCode SetNewJobNumber(WorkItemProperties item, bool saveManageFile)
        {
            return SetNewJobNumber(item, saveManageFile, false);
        }

        internal static ResultCode SetNewJobNumber(WorkItemProperties item)
        {
            return SetNewJobNumber(item, false, false);
        }

        /// <summary>
        /// After a dictation went to an outbox (as fileName, over a file of that name when
        /// existedBefore): the item there takes the dictation's send reservation and waits to be
        /// sent.
        /// </summary>
        internal static ResultCode ChangeSendReservationInfo(WorkItemProperties dictation, Folder outBox, string fileName, bool existedBefore)
        {
            if (dictation == null || outBox == null || string.IsNullOrEmpty(fileName))
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            string path = Path.Combine(outBox.TargetPath, fileName);
            // The outbox cache is tried first. Otherwise the item is built from the file on disk,
            // with its own upper-cased extension as the only one accepted.
            WorkItemProperties item = FileOperationProcessor.GetWorkItemPropertiesFromCache(outBox, path);
            bool cached = item != null;
            if (!cached)
            {
                List<string> extensions = new List<string>();
                extensions.Add(Path.GetExtension(path).ToUpper());
                FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(path, outBox.TargetType, extensions, true, out item);
                if (item == null)
                {
                    return ResultCode.ErrorFileNotFound;
                }
            }
            item.SendReservationInfo = dictation.SendReservationInfo;
            // Sending together with Waiting marks the item as queued to be sent.
            item.DictationProcess = DictationProcess.Sending;
            item.DictationStatus = DictationStatus.Waiting;
            ResultCode result = SaveManageFile(item, "ChangeSendReservationInfo", x =>
            {
                x.SendReservationInfo = item.SendReservationInfo;
                x.DictationProcess = item.DictationProcess;
                x.DictationStatus = item.DictationStatus;
            });
            lock (outBox.workItemSync)
            {
                // A cached item, or a file that replaced an existing one, is updated in the
                // folder; any other item is added. Both happen under the folder's item lock.
                if (cached || existedBefore)
                {
                    outBox.ChangeItem(item, Folder.EventType.Innner);
                }
                else
                {
                    outBox.AddItem(item, Folder.EventType.Innner);
                }
            }
            return result;
        }

        private static void AddHistory(WorkItemProperties item, EditJobHistory.HistoryKind category, EditJobHistory.JobKind kind, object before, object after)
        {
            EditJobHistory entry = new EditJobHistory();
            entry.Category = category;
            entry.Kind = kind;
            // The editor is the current machine name and user name, and the date is local time.
            entry.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
            entry.EditDate = DateTime.Now;
            entry.OriginalValue = before;
            entry.AfterValue = after;
            // The history queue is made on the first entry, so an item with no history gets one
            // here.
            if (item.EditHistory == null)
            {
                item.EditHistory = new Queue<EditJobHistory>();
            }
            item.EditHistory.Enqueue(entry);
        }

        /// <summary>
        /// Writes changed values into the manage file of an item, or the whole item when it has
        /// none yet.
        /// </summary>
        private static ResultCode SaveManageFile(WorkItemProperties item, string caller, Action<DictationXML> apply)
        {
            try
            {
                // The manage file is addressed by the item's own path and kind.
                DictationXML manageFile = new DictationXML(item.FilePath, item.ObjectKind);
                manageFile.Lock();
                // The lock is taken before loading and released in finally, even when loading or
                // saving throws.
                try
                {
                    if (manageFile.LoadFromManageFile())
                    {
                        apply(manageFile);
                        manageFile.ValidateDictationXML(caller);
                        manageFile.Save(item);
                    }
                    else
                    {
                        // When no manage file could be loaded, every value is written from the
                        // item, not only the changed ones.
                        manageFile.SaveAll(item);
                    }
                }
                finally
                {
                    manageFile.Unlock();
                }
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, caller, item.FilePath, e);
                // Any failure, including one from locking, becomes ErrorFileIO and is logged under
                // the caller's name.
                return ResultCode.ErrorFileIO;
            }
            return ResultCode.Success;
        }

        private static void WriteHeaderProcessStatus(WorkItemProperties item)
        {
            DssProcessWord processWord;
            DssStatusWord statusWord;
            // The item's values are translated into header words before the header is opened.
            ConvertDictationProcessStatus(item.DictationProcess, item.DictationStatus, out processWord, out statusWord);
            WithHeader(item.FilePath, h =>
            {
                h.ProcessWord = processWord;
                h.StatusWord = statusWord;
            });
        }

        /// <summary>
        /// Applies a change to the DSS header of a file, when the file has one.
        /// </summary>
        private static void WithHeader(string filePath, Action<DssHeaderControl> change)
        {
            try
            {
                // The header object is disposed when the change is done. Files without a header
                // are skipped silently, and any exception is only a warning.
                using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(filePath, false))
                {
                    if (header != null && header.HasHeader)
                    {
                        change(header);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Warn(CLASSNAME, "WithHeader", filePath + " " + e.Message);
            }
        }

        /// <summary>
        /// The process and status of an item from its DSS header, for an item that gets a manage
        /// file: work the header shows in progress was interrupted, since no one here does it.
        /// </summary>
        internal static void ConvertDictationProcessStatus(DssProcessWord processWord, DssStatusWord statusWord, out DictationProcess process, out DictationStatus status)
        {
            ConvertDictationProcessStatusWithoutManagefile(processWord, statusWord, out process, out status);
            // Example: a header reading Transcription and Inprogress gives Transcription and
            // Interrupted here.
            if (status == DictationStatus.Inprogress)
            {
                status = DictationStatus.Interrupted;
            }
        }

        /// <summary>
        /// The process and status of an item from its DSS header as they stand (an item without
        /// manage file, on a recorder, keeps them in its header only).
        /// </summary>
        internal static void ConvertDictationProcessStatusWithoutManagefile(DssProcessWord processWord, DssStatusWord statusWord, out DictationProcess process, out DictationStatus status)
        {
            // An unknown process word falls back to Recording, and an unknown status word to
            // Pending.
            switch (processWord)
            {
                case DssProcessWord.Recording: process = DictationProcess.Recording; break;
                case DssProcessWord.Playback: process = DictationProcess.Playback; break;
                case DssProcessWord.Transcription: process = DictationProcess.Transcription; break;
                case DssProcessWord.Recognition: process = DictationProcess.VoiceRecognition; break;
                case DssProcessWord.Archive: process = DictationProcess.Archiving; break;
                default: process = DictationProcess.Recording; break;
            }
            switch (statusWord)
            {
                case DssStatusWord.Inprogress: status = DictationStatus.Inprogress; break;
                case DssStatusWord.Interrupted: status = DictationStatus.Interrupted; break;
                case DssStatusWord.Finished: status = DictationStatus.Finished; break;
                default: status = DictationStatus.Pending; break;
            }
        }

        /// <summary>
        /// The DSS header words of a process and status; those the header has no word for are
        /// written as the nearest it has.
        /// </summary>
        internal static void ConvertDictationProcessStatus(DictationProcess process, DictationStatus status, out DssProcessWord processWord, out DssStatusWord statusWord)
        {
            // A process with no header word, such as Sending, is written as None. Failed is
            // written as Interrupted and Waiting as Pending, so reading Waiting back from the
            // header gives Pending.
            switch (process)
            {
                case DictationProcess.Recording: processWord = DssProcessWord.Recording; break;
                case DictationProcess.Playback: processWord = DssProcessWord.Playback; break;
                case DictationProcess.Transcription: processWord = DssProcessWord.Transcription; break;
                case DictationProcess.VoiceRecognition: processWord = DssProcessWord.Recognition; break;
                case DictationProcess.Archiving: processWord = DssProcessWord.Archive; break;
                default: processWord = DssProcessWord.None; break;
            }
            switch (status)
            {
                case DictationStatus.Inprogress: statusWord = DssStatusWord.Inprogress; break;
                case DictationStatus.Interrupted:
                case DictationStatus.Failed: statusWord = DssStatusWord.Interrupted; break;
                case DictationStatus.Finished: statusWord = DssStatusWord.Finished; break;
                case DictationStatus.Pending:
                case DictationStatus.Waiting: statusWord = DssStatusWord.Pending; break;
                default: statusWord = DssStatusWord.None; break;
            }
        }

        /// <summary>
        /// The header words do not depend on a manage file, so this is the same mapping as the
        /// other overload.
        /// </summary>
        internal static void ConvertDictationProcessStatusWithoutManagefile(DictationProcess process, DictationStatus status, out DssProcessWord processWord, out DssStatusWord statusWord)
        {
            ConvertDictationProcessStatus(process, status, out processWord, out statusWord);
        }

        internal static ResultCode ConvertHeaderResult(DssHeaderResult result)
        {
            // Lock and sharing violations both give ErrorFileLocked, the three I/O faults give
            // ErrorFileIO, and any value not listed gives the generic Error.
            switch (result)
            {
                case DssHeaderResult.Success: return ResultCode.Success;
                case DssHeaderResult.ErrorInvalidParam: return ResultCode.ErrorInvalidArgument;
                case DssHeaderResult.ErrorFileNotFound: return ResultCode.ErrorFileNotFound;
                case DssHeaderResult.ErrorFileOpenFailed: return ResultCode.ErrorFileOpen;
                case DssHeaderResult.ErrorReadOnly: return ResultCode.ErrorFileReadOnly;
                case DssHeaderResult.ErrorLockedFile:
                case DssHeaderResult.SharingViolation: return ResultCode.ErrorFileLocked;
                case DssHeaderResult.ErrorNoDiskSpace: return ResultCode.ErrorFreeDiskSpace;
                case DssHeaderResult.ErrorFileIO:
                case DssHeaderResult.ErrorReadFault:
                case DssHeaderResult.ErrorWriteFault: return ResultCode.ErrorFileIO;
                case DssHeaderResult.ErrorEncrypted: return ResultCode.ErrorPasswordNecessary;
                case DssHeaderResult.ErrorDecrypt: return ResultCode.ErrorDecryptionFailure;
                case DssHeaderResult.ErrorInvalidPassword: return ResultCode.SB_VALIDTION_ERROR_FILE_PASSWORD_81981;
                case DssHeaderResult.ErrorNotSupport: return ResultCode.ErrorNoSupport;
            }
            return ResultCode.Error;
        }
        #endregion status, job number

        #region item data
        internal static void GetOptionItemData(DssOptionItem[] optionItems, WorkItemProperties item)
        {
            // A null array gives an empty queue; otherwise the array's order is kept.
            item.OptionItemData = new Queue<DssOptionItem>(optionItems ?? new DssOptionItem[0]);
        }

        internal static bool IsOptionItemChanged(Queue<DssOptionItem> before, Queue<DssOptionItem> after)
        {
            // Entries are compared pairwise by name and Id, in order, and a null queue equals an
            // empty one. The newline separator keeps name "a" with Id "bc" apart from name "ab"
            // with Id "c".
            return !(before ?? new Queue<DssOptionItem>()).Select(o => (o.Name ?? string.Empty) + "\n" + (o.Id ?? string.Empty))
                .SequenceEqual((after ?? new Queue<DssOptionItem>()).Select(o => (o.Name ?? string.Empty) + "\n" + (o.Id ?? string.Empty)));
        }

        internal static bool IsIndexMarkChanged(List<int> before, List<int> after)
        {
            // Order matters, and a null list equals an empty one.
            return !(before ?? new List<int>()).SequenceEqual(after ?? new List<int>());
        }

        internal static bool IsVerbalCommentChanged(List<DssVerbalComment> before, List<DssVerbalComment> after)
        {
            // Entries are compared by DssVerbalComment's own equality, in order; a null list
            // equals an empty one.
            return !(before ?? new List<DssVerbalComment>()).SequenceEqual(after ?? new List<DssVerbalComment>());
        }

        internal static bool IsEditHistoryChanged(Queue<EditJobHistory> before, Queue<EditJobHistory> after)
        {
            // The key is built from kind, category, edit time in ticks and the text of the old and
            // new values. The editor is not part of it, so two entries that differ only in editor
            // count as equal.
            Func<EditJobHistory, string> key = h => h.Kind + "\n" + h.Category + "\n" + h.EditDate.Ticks + "\n" + h.OriginalValue + "\n" + h.AfterValue;
            return !(before ?? new Queue<EditJobHistory>()).Select(key).SequenceEqual((after ?? new Queue<EditJobHistory>()).Select(key));
        }
        #endregion item data

        #region folders
        /// <summary>
        /// The folder above a subfolder: with toBase the first one that is not a subfolder,
        /// else its parent.
        /// </summary>
        internal static Folder GetSubfoldersParent(Folder folder, bool toBase)
        {
            // The walk starts at the parent, so the folder itself is never returned, and a null
            // folder gives null. Without toBase it goes one step. With toBase it climbs past
            // subfolder parents and returns null if the chain runs out.
            Folder parent = (folder != null) ? folder.ParentFolder : null;
            while (toBase && parent != null && parent.MyFolderType == FolderType.SubFolder)
            {
                parent = parent.ParentFolder;
            }
            return parent;
        }

        /// <summary>
        /// The folders A to G that the download from a recorder's folders fills.
        /// </summary>
        internal static bool IsDownloadTraysFolder(this FolderType folderType)
        {
            // This relies on FolderA to FolderG being one unbroken range in the enum's order.
            return folderType >= FolderType.FolderA && folderType <= FolderType.FolderG;
        }
        #endregion folders

        #region mail and FTP settings
        internal static void ConvertEMailAddressFromOption(ArrayList cfgAddresses, out EMailAddressList addresses)
        {
            addresses = new EMailAddressList();
            if (cfgAddresses == null)
            {
                return;
            }
            foreach (CfgWfMailAddressInfo cfg in cfgAddresses)
            {
                EMailAddress address = new EMailAddress();
                address.DispName = cfg.strName;
                address.Address = cfg.strEmailAddress;
                address.AddressType = cfg.strType;
                address.AddressPath = cfg.strNotesAddressBook;
                address.ProfileID = cfg.uiProfile;
                uint notesId;
                // A notes ID that is empty or not numeric becomes 0.
                address.ID = uint.TryParse(cfg.strNotesId, out notesId) ? notesId : 0;
                // The options keep the entry ID as hex text; an empty one becomes null, otherwise
                // HexToBytes turns it back into bytes.
                address.EntryID = string.IsNullOrEmpty(cfg.strEntryId) ? null : HexToBytes(cfg.strEntryId);
                addresses.Add(address);
            }
        }

        internal static void ConvertEMailAddressFromFolderReference(EMailAddressList addresses, out ArrayList cfgAddresses)
        {
            cfgAddresses = new ArrayList();
            if (addresses == null)
            {
                return;
            }
            foreach (EMailAddress address in addresses)
            {
                CfgWfMailAddressInfo cfg = new CfgWfMailAddressInfo();
                cfg.strName = address.DispName ?? string.Empty;
                cfg.strEmailAddress = address.Address ?? string.Empty;
                cfg.strType = address.AddressType ?? string.Empty;
                cfg.strNotesAddressBook = address.AddressPath ?? string.Empty;
                cfg.uiProfile = address.ProfileID;
                // 0 is written as empty, which the parse above reads back as 0, so the value
                // survives a round trip.
                cfg.strNotesId = (address.ID != 0) ? address.ID.ToString() : string.Empty;
                // BitConverter gives text like "0A-1B"; the dashes are removed to give "0A1B", the
                // form HexToBytes reads.
                cfg.strEntryId = (address.EntryID != null) ? BitConverter.ToString(address.EntryID).Replace("-", string.Empty) : string.Empty;
                cfgAddresses.Add(cfg);
            }
        }

        internal static bool CompareMailAddressList(ArrayList lhs, ArrayList rhs)
        {
            // Null lists count as empty. The comparison goes by position, so the same entries in
            // another order count as different.
            lhs = lhs ?? new ArrayList();
            rhs = rhs ?? new ArrayList();
            if (lhs.Count != rhs.Count)
            {
                return false;
            }
            for (int i = 0; i < lhs.Count; i++)
            {
                if (!((CfgWfMailAddressInfo)lhs[i]).IsSettingTheSame((CfgWfMailAddressInfo)rhs[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The FTP destinations of a folder, named after their FTP profile where it is known.
        /// </summary>
        internal static void ConvertFTPProfileFromOption(ArrayList cfgProfiles, out FTPProfileList profiles, OptionManager optionManager)
        {
            profiles = new FTPProfileList();
            if (cfgProfiles == null)
            {
                return;
            }
            foreach (CfgWfFTPInfo cfg in cfgProfiles)
            {
                // The name starts as the folder setting's own name and is replaced by the profile
                // name when the profile is found. The address is filled from the profile only when
                // the folder's is empty.
                FTPProfile profile = new FTPProfile(cfg.uiProfile, cfg.strName);
                profile.Address = cfg.strAddress;
                CfgMfFTPProfile cfgProfile;
                if (optionManager != null && optionManager.GetCfgMfFTPProfile(cfg.uiProfile, out cfgProfile) == Return.retSuccess && cfgProfile != null)
                {
                    profile.Name = cfgProfile.strProfileName;
                    if (string.IsNullOrEmpty(profile.Address))
                    {
                        profile.Address = cfgProfile.strServerInformationAddress;
                    }
                }
                profiles.Add(profile);
            }
        }

        internal static void ConvertFTPProfileFromFolderReference(FTPProfileList profiles, out ArrayList cfgProfiles, OptionManager optionManager)
        {
            cfgProfiles = new ArrayList();
            if (profiles == null)
            {
                return;
            }
            foreach (FTPProfile profile in profiles)
            {
                CfgWfFTPInfo cfg = new CfgWfFTPInfo();
                cfg.uiProfile = profile.ID;
                cfg.strName = profile.Name ?? string.Empty;
                cfg.strAddress = profile.Address ?? string.Empty;
                CfgMfFTPProfile cfgProfile;
                // The profile's server address is used only to fill an empty address; a folder's
                // own address is never replaced.
                if (string.IsNullOrEmpty(cfg.strAddress) && optionManager != null
                    && optionManager.GetCfgMfFTPProfile(profile.ID, out cfgProfile) == Return.retSuccess && cfgProfile != null)
                {
                    cfg.strAddress = cfgProfile.strServerInformationAddress ?? string.Empty;
                }
                cfgProfiles.Add(cfg);
            }
        }

        internal static bool CompareFTPInfoList(ArrayList lhs, ArrayList rhs)
        {
            lhs = lhs ?? new ArrayList();
            rhs = rhs ?? new ArrayList();
            if (lhs.Count != rhs.Count)
            {
                return false;
            }
            for (int i = 0; i < lhs.Count; i++)
            {
                if (!((CfgWfFTPInfo)lhs[i]).IsSettingTheSame((CfgWfFTPInfo)rhs[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static byte[] HexToBytes(string hex)
        {
            // Text of odd length or with a non-hex character is returned as its UTF-8 bytes rather
            // than rejected.
            if (hex.Length % 2 != 0 || !hex.All(Uri.IsHexDigit))
            {
                return Encoding.UTF8.GetBytes(hex);
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // Each pair of characters is read in base 16, so "0A1B" gives the bytes 0x0A and
                // 0x1B.
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
        #endregion mail and FTP settings

        #region WCS status file
        /// <summary>
        /// The WCS status of a dictation in its folder's status file follows its process and status.
        /// </summary>
        internal static bool WCSChangeProcessStatus(string folderPath, string fileName, DictationProcess process, DictationStatus status)
        {
            // The values are matched by number between the two enums. A process outside the WCS
            // range from Unknown to Delete becomes Unknown, and the status below follows the same
            // rule with Failed as its upper end.
            WCSDictationProcess wcsProcess = ((int)process >= (int)WCSDictationProcess.Unknown && (int)process <= (int)WCSDictationProcess.Delete)
                ? (WCSDictationProcess)(int)process : WCSDictationProcess.Unknown;
            WCSDictationStatus wcsStatus = ((int)status >= (int)WCSDictationStatus.Unknown && (int)status <= (int)WCSDictationStatus.Failed)
                ? (WCSDictationStatus)(int)status : WCSDictationStatus.Unknown;
            // Returns the manager's own result, or false when the folder is missing or the change
            // throws.
            return WithWCSStatus(folderPath, "WCSChangeProcessStatus", m => m.ChangeProcessStatus(fileName, wcsProcess, wcsStatus));
        }

        internal static bool WCSChangeFileName(string folderPath, string fileName, string newFileName)
        {
            return WithWCSStatus(folderPath, "WCSChangeFileName", m => m.ChangeFileName(fileName, newFileName));
        }

        internal static bool WCSChangeFolderPath(string folderPath, string fileName, string newFolderPath, string newFileName)
        {
            // The manager takes the new file name before the new folder path, the reverse of this
            // method's parameters.
            return WithWCSStatus(folderPath, "WCSChangeFolderPath", m => m.ChangeFolderPath(fileName, newFileName, newFolderPath));
        }

        /// <summary>
        /// Runs a change on the WCS status file of a folder; a folder that has none, or that can
        /// not be written, has no WCS status to change.
        /// </summary>
        private static bool WithWCSStatus(string folderPath, string caller, Func<WCSDictationStatusManager, bool> change)
        {
            // A missing folder gives false before any manager is made.
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
            {
                return false;
            }
            try
            {
                // A new manager is made over the folder for every change; an exception, such as a
                // folder that cannot be written, is only a warning and gives false.
                return change(new WCSDictationStatusManager(folderPath, false));
            }
            catch (Exception e)
            {
                Logging.Warn(CLASSNAME, caller, folderPath + " " + e.Message);
                return false;
            }
        }
        #endregion WCS status file
    }
}
