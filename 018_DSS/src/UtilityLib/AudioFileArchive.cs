using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace DSS.UtilityLib
{
    /// <summary>
    /// Archives that carry a dictation with its files (a recording and its XML).
    /// </summary>
    public static class AudioFileArchive
    {
        /// <summary>
        /// Extracts the zip file into a folder of its own under the temporary folder and returns the
        /// paths of the files it held.
        /// </summary>
        public static List<string> ExtractZipFile(string zipPath)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Minoza", "Archive", Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            List<string> files = new List<string>();
            using (ZipArchive archive = ZipFile.OpenRead(zipPath))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.Name.Length == 0)
                    {
                        continue;
                    }
                    string path = Path.Combine(folder, entry.Name);
                    entry.ExtractToFile(path, true);
                    files.Add(path);
                }
            }
            return files;
        }
    }
}
