using System;
using System.IO;
using OptionManagement;

namespace DSS.DssFormat
{
    /// <summary>
    /// Encryption of the dictation files of every DSS format (DSS and the pro DS2) through the
    /// header library, with the password test the commands make before they decrypt. Files on a
    /// remote client (isVPN) are reached through the same paths.
    /// </summary>
    public static class DssCryptMulti
    {
        public static DssHeaderResult EncryptFile(string dest, string source, string password, DssProgressFunc callback, int param, bool isVPN, EncryptionFormatType encryptionFormat = EncryptionFormatType.STANDARD)
        {
            return DssCrypt.EncryptFile(dest, source, password, callback, param);
        }

        public static DssHeaderResult DecryptFile(string dest, string source, string password, DssProgressFunc callback, int param = 0, bool isVPN = false)
        {
            return DssCrypt.DecryptFile(dest, source, password, callback, param);
        }

        /// <summary>
        /// Whether the password opens the encrypted file: it is decrypted into a temporary file,
        /// which is removed again. A file that is not encrypted gives ErrorDecrypt.
        /// </summary>
        public static DssHeaderResult DecryptTest(string path, string password, bool isVPN = false)
        {
            string testPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                return DssCrypt.DecryptFile(testPath, path, password, null, 0);
            }
            finally
            {
                if (File.Exists(testPath))
                {
                    File.Delete(testPath);
                }
            }
        }

        /// <summary>
        /// Whether the file's header says it is encrypted; false for a file without a header.
        /// </summary>
        public static bool IsEncrypted(string path, bool isVPN)
        {
            try
            {
                using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(path, isVPN))
                {
                    return header != null && header.EncryptionStatus == DssEncryptStatus.Encrypt;
                }
            }
            catch (DssHeaderException)
            {
                return false;
            }
        }
    }
}
