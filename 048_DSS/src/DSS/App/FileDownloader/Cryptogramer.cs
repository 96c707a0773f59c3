/*
 * Converts short strings to a hex text form and back by calling the ordinal exports of the native
 * CryptLib.dll, using the key held in hashKey. GetEncryptionString sends the ASCII bytes of the
 * input through EncryptWrapper and writes each result byte as two lowercase hex digits.
 * GetDecryptionString parses those digit pairs back into bytes, passes them through DecryptWrapper
 * and maps each byte to one char. Both wrappers call the native function twice: first with a null
 * buffer to learn the output size, then with a buffer of that size.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace DSS.App.FileDownloader
{
    public class Cryptogramer
    {
        #region プロパティ

        /// <summary>
        /// The export is bound by ordinal rather than by name. The wrappers first call it with a
        /// null dest and read destCount as the number of bytes to allocate.
        /// </summary>
        [DllImport("CryptLib.dll", EntryPoint = "#1", CharSet = CharSet.Unicode)]
        static extern bool Encrypt ( byte[] dest, out uint destCount, byte[] source, uint sourceCount, string password );

        [DllImport("CryptLib.dll", EntryPoint = "#2", CharSet = CharSet.Unicode)]
        static extern bool Decrypt ( byte[] dest, out uint destCount, byte[] source, uint sourceCount, string password );

        /// <summary>
        /// Key passed as the password to every native call in both directions, so text must be
        /// decrypted with the same value it was encrypted with.
        /// </summary>
        private string                      hashKey;
        private byte[]                      initializationVectorList;
        private const string HashCreatedKey = "PLACEHOLDER_HASH_KEY";
        private const int    KeySize        = 128;

        #endregion

        #region メソッド

        //---------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>   
        public Cryptogramer ()
        {
            // Every instance gets the same constant key, so text encrypted by one Cryptogramer can
            // be decrypted by any other.
            this.hashKey                  = HashCreatedKey;
            this.initializationVectorList = new byte[]{ 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };
        }
        
        //---------------------------------------------------------------------------
        /// <summary>
        /// 渡された文字を暗号化して、文字列として返す
        /// </summary>
        /// <param name="sourceString">暗号化する文字列</param>
        /// <returns>暗号化された文字列</returns>
        public string GetEncryptionString ( string sourceString )
        {
            // 暗号化（バイナリデータで取得）
            byte[] byEncrypted;
            // Encoding.ASCII turns characters outside ASCII into '?' before encryption, so only
            // ASCII text comes back unchanged from GetDecryptionString.
            EncryptWrapper ( Encoding.ASCII.GetBytes( sourceString ), out byEncrypted );
            
            // 複合化した文字列作成（16進数で変換して文字列化）
            StringBuilder result = new StringBuilder();
            foreach ( byte data in byEncrypted )
            {
                // Each byte becomes two lowercase hex digits, so bytes {0x0A, 0xFF} give "0aff".
                // The output is always twice the encrypted length, which the even-length check in
                // GetDecryptionString depends on.
                result.Append( data.ToString( "x2" ) );
            } 
            return result.ToString();
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// 渡された文字を複合化して、文字列として返す
        /// </summary>
        /// <param name="sourceString">複合化する文字列</param>
        /// <returns>複合化された文字列</returns>
        public string GetDecryptionString ( string sourceString )
        {
            // Null, empty or odd-length text cannot be split into whole hex byte pairs, so it
            // yields an empty string and never reaches the native call.
            if ( string.IsNullOrEmpty( sourceString ) || ( sourceString.Length % 2 != 0 ) )
            {
                return string.Empty;
            } 
           
            ArrayList toDecryptBytes = new ArrayList();
            for ( int loop = 0; loop < sourceString.Length; loop += 2 )
            {
                string tmpString = sourceString.Substring( loop, 2 );
                // Each two-character slice is parsed in base 16, so "3f0a" gives 0x3F then 0x0A. A
                // pair that is not hex makes Convert.ToByte throw FormatException.
                toDecryptBytes.Add( Convert.ToByte( tmpString, 16 ) );
            }
            byte[] toDecrypt = (byte[])toDecryptBytes.ToArray( typeof ( byte ) );

            // 複合処理
            byte[] byDecrypted;
            DecryptWrapper( toDecrypt, out byDecrypted );

            // 複合した文字列作成
            StringBuilder result = new StringBuilder();
            foreach ( byte data in byDecrypted )
            {
                // Each byte becomes the char with the same code, reversing the ASCII encoding used
                // when encrypting. If decryption failed the array is empty and the result is an
                // empty string.
                result.Append( (char)data );
            }
            return result.ToString(); 
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// 暗号関数ラッパー
        /// </summary>
        /// <param name="byOrg">暗号化するデータ</param>
        /// <param name="byEncrypted">暗号化されたデータ</param>
        /// <returns>
        ///	bool [成功：true][失敗：false]
        ///	暗号化されたデータをbyEncryptedで返す（戻り値がfalseの場合はnullがセットされる）
        /// </returns>
        private bool EncryptWrapper ( byte[] byOrg, out byte[] byEncrypted )
        {
            bool bFlag = false;
            byEncrypted = null;
      
            // バイナリデータ長取得   
            uint uiDataLenth = (uint)byOrg.Length;
            uint uiSourceSize = 0;
            string password = this.hashKey;
      
            // 暗号化後のデータサイズ長を取得
            bFlag = Encrypt( null, out uiSourceSize, byOrg, uiDataLenth, password );
            // When the size query fails or reports zero, no buffer is allocated and byEncrypted
            // keeps its initial null.
            if( bFlag && ( uiSourceSize > 0 ) )
            {
                // 暗号化バイナリ取得
                byte[] byEncryptedBuf = new byte[ uiSourceSize ];
                // The second call passes the same source, length and password as the first and
                // fills the buffer sized by it.
                bFlag = Encrypt( byEncryptedBuf, out uiSourceSize, byOrg, uiDataLenth, password );
                if( bFlag == true )
                {
                    byEncrypted = byEncryptedBuf;
                }
            }
      
            return bFlag;
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// 復号関数ラッパー
        /// </summary>
        /// <param name="byOrg">複合化するデータ</param>
        /// <param name="byDecrypted">複合化されたデータ</param>
        /// <returns>
        ///	bool [成功：true][失敗：false]
        ///	復合化されたデータをbyDecryptedで返す（戻り値がfalseの場合は空がセットされる）
        /// </returns>
        private bool DecryptWrapper ( byte[] byOrg, out byte[] byDecrypted )
        {
            bool bFlag = false;
            // Starts as an empty array rather than null, so GetDecryptionString can loop over it
            // even when decryption fails.
            byDecrypted = new Byte[0];
      
            // バイナリデータ長取得   
            uint uiDataLenth = (uint)byOrg.Length;
            uint uiSourceSize = 0;
            string password = this.hashKey;
      
            // 複合化後のデータサイズ長を取得
            bFlag = Decrypt( null, out uiSourceSize, byOrg, uiDataLenth, password );
            if( bFlag && ( uiSourceSize > 0 ) )
            {
                // 複合化バイナリ取得
                byte[] byDecryptedBuf = new byte[ uiSourceSize ];

                // Only a successful second call replaces the empty default with the filled buffer.
                bFlag = Decrypt( byDecryptedBuf, out uiSourceSize, byOrg, uiDataLenth, password );
                if( bFlag == true )
                {
                    byDecrypted = byDecryptedBuf;
                }
            }

            return bFlag;
        }
        
        #endregion        
    }

}
