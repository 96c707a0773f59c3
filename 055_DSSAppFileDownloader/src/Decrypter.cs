/*
 * Checks whether a DSS-format file can be decrypted with a given password. It calls a native
 * DssFormat.dll export, treats only the success header result as true, and logs any other outcome
 * as an error.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using DSS.DssFormat;

namespace DSS.App.FileDownloader
{
    internal class Decrypter
    {
        #region メソッド

        /// <summary>
        /// 復号テスト.
        /// originalモジュールのみ
        /// </summary>
        /// <param name="filePath">対象ファイル.</param>
        /// <param name="decryptionPassword">復号用のパスワード.</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool DecryptTest(string filePath, string decryptionPassword)
        {
            // Starts as a file-open error so that, if the native call throws (for example when the
            // DLL or export cannot be loaded), the method still returns false and logs this value
            // after the exception.
            DssHeaderResult result = DssHeaderResult.DSS_HEADER_FILEOPEN_ERR;

            try
            {
                result = DssDecryptTestW(filePath, decryptionPassword);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }

            if (result == DssHeaderResult.DSS_HEADER_SUCCESS)
            {
                return true;
            }

            DebugLogWritter.Error(MethodBase.GetCurrentMethod(),
                "result=[{0}]", result.ToString());
            return false;
        }

        /// <summary>
        /// The export is bound by ordinal rather than by name, and both strings are marshalled as
        /// null-terminated UTF-16 pointers.
        /// </summary>
        [DllImport("DssFormat.dll", EntryPoint = "#71", CharSet = CharSet.Unicode)]
        // ------------W 付をパラメータとして持つ関数の置き換え---------
        internal static extern DssHeaderResult DssDecryptTestW(
            [In, MarshalAs(UnmanagedType.LPWStr)]string source, 
            [In, MarshalAs(UnmanagedType.LPWStr)]string password);

        #endregion
    }
}
