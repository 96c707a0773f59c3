/*
 * Checks whether an encrypted dictation file can be decrypted with a given password. It calls the
 * DssDecryptTestW export of DssFormat.dll by ordinal, reduces its DssHeaderResult to a bool and
 * logs every failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using DSS.DssFormat;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// 暗号化ファイルの暗号化を解除する
    /// </summary>
    class Decrypter
    {
        [DllImport("DssFormat.dll", EntryPoint = "#71", CharSet = CharSet.Unicode)]
        internal static extern DssHeaderResult DssDecryptTestW( [In, MarshalAs( UnmanagedType.LPWStr )] string source,
                                                                [In, MarshalAs( UnmanagedType.LPWStr )] string password );

		/// <summary>
		/// 暗号化されたファイルの暗号化解除がテストする
		/// </summary>
		/// <param name="filePath">ファイルのパス</param>
		/// <param name="decryptionPassword">暗号化を解除するパスワード</param>
		/// <returns>true:暗号化を解除できる。false:暗号化を解除できない。</returns>
        public bool DecryptTest( string filePath, string decryptionPassword )
        {
            DssHeaderResult result = DssHeaderResult.ERROR;

            // An exception from the native call is logged and leaves result at ERROR, so it is
            // reported as false instead of being propagated.
            try
            {
                result = DssDecryptTestW( filePath, decryptionPassword );
            }
            catch ( Exception ex )
            {
				DebugLogWritter.Error( MethodBase.GetCurrentMethod(), "Exception", ex );
            }

            if ( result == DssHeaderResult.SUCCESS )
            {
                return true;
            }

            // Any result other than SUCCESS, including the ERROR left by an exception, is logged
            // by name before returning false.
            DebugLogWritter.Error( MethodBase.GetCurrentMethod(), "result=[{0}]", result.ToString() );
            return false;
        }
    }

}
