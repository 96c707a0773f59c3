/*
 * Encrypts a dictation file into a destination path through the DssEncryptMultiExW export of
 * DssFormat.dll. Encrypt first derives the output path with GetRenamedFilePathForEncrypt and picks
 * another path when a file already exists there. It also handles the case where that path is the
 * source file itself, clearing the file's read-only flag for the call and restoring it afterwards.
 * After the native call it either throws on failure or carries the source's read-only state over
 * to the encrypted file, then returns the path actually written.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using DSS.DssFormat;

namespace DSS.App.FileDownloader
{
    public class Encrypter
    {
        /// <summary>
        /// The numeric value is passed unchanged as the version argument of the native call.
        /// </summary>
        public enum DssProEncryptionFormat : uint
        {
            Standard = 1,
            High     = 2,
        }

        [DllImport("DssFormat.dll", EntryPoint = "#83", CharSet = CharSet.Unicode)]
        static extern DssHeaderResult DssEncryptMultiExW (
            [In, MarshalAs (UnmanagedType.LPWStr)] string dest,
            [In, MarshalAs (UnmanagedType.LPWStr)] string source,
            [In, MarshalAs (UnmanagedType.LPWStr)] string password,
            [In, MarshalAs (UnmanagedType.FunctionPtr)] DssProgressFunc callback,
            int param,
            uint version);

        /// <summary>
        /// 暗号化処理を行う
        /// </summary>
        /// <param name="sourceFilePath">未暗号化ファイルのパス</param>
        /// <param name="destinationFilePath">暗号化ファイルのパス</param>
        /// <param name="format">未暗号化ファイル形式</param>
        /// <param name="encryptionPassword">暗号化パスワード</param>
        /// <param name="encryptionVersion">暗号化バージョン</param>
        /// <returns>暗号化ファイルのパス</returns>
        public string Encrypt(string sourceFilePath, string destinationFilePath,
                              DssFileFormat format,
                              string encryptionPassword,
                              DssProEncryptionFormat encryptionVersion=DssProEncryptionFormat.Standard)
        {
            // For formats other than DssPro the extension gets a '$' after its dot, so the
            // encrypted file does not reuse the plain file's name.
            string renamedFilePath = GetRenamedFilePathForEncrypt(destinationFilePath, format);
            // When a file already exists at the target, DictationFile.GetAvoidDuplicationFilePath
            // supplies another path. A .ds2 target (extension compared case-insensitively) keeps
            // its path even if the file exists.
            if ((File.Exists(renamedFilePath)) && (string.Compare(Path.GetExtension(renamedFilePath), ".ds2", true) != 0))
            {
                renamedFilePath = DictationFile.GetAvoidDuplicationFilePath(renamedFilePath);
            }

            bool enableDifferntFile = false;
            bool isReadOnly = false;
            // The paths are compared case-insensitively, so names differing only in letter case
            // count as the same file.
            if (string.Compare(sourceFilePath, renamedFilePath, true) == 0)
            {
                // 例：ファイル形式変換+ファイル暗号化の組み合わせで、別フォルダーで同じファイル名がある時は
                // dataDestinationFilePathとrenamedFilePathが同じになる。
                // 同じファイルパスに暗号化してはいけないので、一時ファイルへ再形式化する。

                enableDifferntFile = true;

                FileInfo fileInfo = new FileInfo(sourceFilePath);
                isReadOnly = fileInfo.IsReadOnly;
                // Here the source is also the destination, so its read-only flag is cleared to let
                // the native call write it, and the old value is kept in isReadOnly for restoring
                // afterwards.
                fileInfo.IsReadOnly = false;
            }

            DssHeaderResult result = DssHeaderResult.ERROR;
            // No progress callback and a zero param are passed; the enum value selects the
            // encryption version.
            result = DssEncryptMultiExW(renamedFilePath, sourceFilePath, encryptionPassword, null, 0, (uint)encryptionVersion);

            if (result != DssHeaderResult.SUCCESS)
            {
                // For a DssPro target this result is treated like success: the read-only flag is
                // restored and the path is returned.
                if ((result == DssHeaderResult.E_COPY_WAV_NOT_ARRANGE) && (format == DssFileFormat.DssPro))
                {
                    if (enableDifferntFile)
                    {
                        FileInfo fileInfo = new FileInfo(renamedFilePath);
                        fileInfo.IsReadOnly = isReadOnly;
                    }

                    return renamedFilePath;
                }

                // Every other failure throws an ApplicationException carrying the result name.
                throw new ApplicationException("DssEncryptMultiExW() result = " + result.ToString());
            }

            if (enableDifferntFile)
            {
                FileInfo fileInfo = new FileInfo(renamedFilePath);
                fileInfo.IsReadOnly = isReadOnly;
            }
            else
            {
                FileInfo sourceFileInfo = new FileInfo(sourceFilePath);
                // Otherwise the destination is made read-only only when the source was; a writable
                // source leaves the destination's flag as the native call left it.
                if( sourceFileInfo.IsReadOnly )
                {
                    FileInfo destFileInfo = new FileInfo( renamedFilePath );
                    destFileInfo.IsReadOnly = sourceFileInfo.IsReadOnly;  // ReadOnly 
                }
            }        
            return renamedFilePath;
        }

		private string GetRenamedFilePathForEncrypt(string filePath, DssFileFormat fileFormat)
        {
            string renamedFilePath = filePath;
			if( fileFormat != DssFileFormat.DssPro ) 
            { 
                string extension   = Path.GetExtension( filePath ); 
                // Path.GetExtension returns an empty string for a name without an extension, and
                // such a name is left unchanged; "memo.wav" becomes "memo.$wav".
                if( extension.Length >= 1 ) 
                { 
                    extension = extension.Insert( 1, "$" ); 
                } 
                string fileName = Path.GetFileNameWithoutExtension( filePath ) + extension; 
                renamedFilePath = Path.Combine( Path.GetDirectoryName( filePath ), fileName ); 
            } 
            return renamedFilePath;
        }
    }
}
