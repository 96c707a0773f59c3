/*
 * Encrypts a DSS-format file through a native DssFormat.dll export. Encrypt first derives the
 * output path with GetRenamedFilePathForEncrypt, then passes that path, the source and the
 * password to the native call, returning the path on success and throwing otherwise.
 */
using System;
using System.Runtime.InteropServices;
using DSS.DssFormat;
using System.IO;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// DSSファイル暗号化ツール
    /// </summary>
    public class Encrypter
    {
        /// <summary>
        /// Values are passed to the native call as its version argument after a uint cast, so
        /// Standard sends 1 and High sends 2.
        /// </summary>
        public enum DssProEncryptionFormat : uint
        {
            Standard = 1,     // 標準
            High = 2,
        }

        /// <summary>
        /// Imported by export ordinal 83 rather than by name; strings are marshalled as UTF-16
        /// pointers.
        /// </summary>
        [DllImport("DssFormat.dll", EntryPoint = "#83", CharSet = CharSet.Unicode)]
        private static extern DssHeaderResult DssEncryptMultiExW(
            [MarshalAs(UnmanagedType.LPWStr), In]string dest,
            [MarshalAs(UnmanagedType.LPWStr), In]string source,
            [MarshalAs(UnmanagedType.LPWStr), In]string password,
            [In, MarshalAs(UnmanagedType.FunctionPtr)]DssProgressFunc callback,
            int param,
            uint version);

        /// <summary>
        /// 対象ファイルを暗号化する。
        /// 出力先ファイル名は自動で決める。
        /// </summary>
        /// <param name="sourceFilePath">入力ファイルパス</param>
        /// <param name="destinationFilePath">出力先ファイルパス</param>
        /// <param name="format">ファイル形式</param>
        /// <param name="encryptionPassword">暗号化パスワード</param>
        /// <param name="encryptionVersion">暗号化形式</param>
        /// <returns>出力ファイルパス</returns>
        public string Encrypt(string sourceFilePath, string destinationFilePath, DssFileFormat format, string encryptionPassword,
            DssProEncryptionFormat encryptionVersion = DssProEncryptionFormat.Standard)
        {
            string outputFileName = GetRenamedFilePathForEncrypt(destinationFilePath, format);

            DssHeaderResult dhr = DssHeaderResult.dssNone;
            // No progress callback is passed (null, with 0 as its parameter), so the call reports
            // only through its result.
            dhr = DssEncryptMultiExW(outputFileName, sourceFilePath, encryptionPassword, null, 0, (uint)encryptionVersion);

            if (dhr != DssHeaderResult.dssSuccess)
            {
                throw new System.ApplicationException("DssEncryptMultiExW() result = " + dhr.ToString());
            }
            return outputFileName;
        }

        private string GetRenamedFilePathForEncrypt(string filePath, DssFileFormat fileFormat)
        {
            string outputFileName = filePath;
            if (fileFormat != DssFileFormat.Windows)
            {
                string orgExt = Path.GetExtension(filePath); // .DSS
                // Example: "rec.DSS" gives ".DSS", which becomes ".$DSS" and then "rec.$DSS" in
                // the same folder; a file without an extension yields an empty string, so its name
                // is kept unchanged.
                if (orgExt.Length >= 1)
                {
                    orgExt = orgExt.Insert(1, "$"); // .$DSS
                }
                string newFileName = Path.GetFileNameWithoutExtension(filePath) + orgExt;
                outputFileName = Path.Combine(Path.GetDirectoryName(filePath), newFileName);
            }
            return outputFileName;
        }
    }
}
