/*
 * Reads a whole local file and returns its contents as base64 text for the write-profile requests.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;

namespace SOLLATRA.RepositoryServiceCommunicator
{
    /// <summary>
    /// class of Base64 utility
    /// </summary>
    static class UtilBase64
    {
        internal static string FileToBase64(string fileName)
        {
            // Open file, and creat Base64 encoding string.
            if (!File.Exists(fileName)) {
                // A missing file returns null instead of throwing.
                return null;
            }
            // FileShare.ReadWrite lets the file be opened while another handle has it open for
            // reading or writing.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                // The buffer is sized from the stream length; for example, three bytes encode to
                // four base64 characters.
                byte[] fileBytes = new byte[fs.Length];
                fs.Read(fileBytes, 0, (int)fs.Length);
                return Convert.ToBase64String(fileBytes);
            }
        }
    }
}
