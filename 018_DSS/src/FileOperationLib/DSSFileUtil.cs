using System.IO;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// File helpers of the file operation.
    /// </summary>
    internal static class DSSFileUtil
    {
        /// <summary>
        /// Deletes the file, read-only or not.
        /// </summary>
        internal static void FileDelete(string path)
        {
            File.SetAttributes(path, FileAttributes.Normal);
            File.Delete(path);
        }
    }
}
