/*
 * Turns ASCII text into lowercase hex ciphertext and back, using RC2 with a 128-bit key derived
 * from a fixed passphrase and a fixed 8-byte IV. ExecEncrypt and ExecDecrypt handle the text and
 * hex conversion and call the private Encrypt or Decrypt. Those methods derive the key again on
 * every call, store it in _byKey and build a fresh RC2 transform. Every instance derives the same
 * key from the same fields, so any instance can decrypt what another produced.
 */
using System;
using System.Text;

using System.IO;
using System.Security.Cryptography;
using System.Collections;

namespace com.pelnotia.Central.Common.Util
{
    public class CMCryptogram
    {
        #region #1 Constructor

        #endregion

        #region #2 Constant variable

		/// <summary>
		/// Passphrase passed to PasswordDeriveBytes on every call; changing it changes the derived
		/// key, and text encrypted earlier can then no longer be decrypted.
		/// </summary>
		const string _cstrMINOZA_KEY		= "YOUR_ENCRYPTION_KEY";      //暗号ｷｰ

        #endregion

        #region #3 Instance variable
        private string _strHashKey;
        /// <summary>
        /// Eight bytes, matching the RC2 block size; used both as the cipher IV and as the rgbIV
        /// argument to CryptDeriveKey.
        /// </summary>
        private byte[] _byIV;

        // variables that used to set key for algorithm
        private byte[] _byKey;
        /// <summary>
        /// Key length in bits; 128 bits gives a 16-byte RC2 key.
        /// </summary>
        private int _iKeySize = 128;
        #endregion

        #region #4 Public method 

        public CMCryptogram()
        {
            _strHashKey = _cstrMINOZA_KEY;
            // A fixed IV means the same plaintext always produces the same hex output.
            _byIV = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7 };
        }

        /// <summary>
        /// 暗号化処理
        /// </summary>
        /// <param name="strOrg">暗号化対象文字列</param>
        /// <param name="strEncrypted">暗号化された文字列</param>
        public bool ExecEncrypt(
            string strOrg, 
            out string strEncrypted)
        {
            strEncrypted = string.Empty;
            byte[] byEncrypted;

            // ASCII encoding replaces characters above 127 with '?', so such characters do not
            // survive a round trip; a null strOrg throws here.
            if (!Encrypt(Encoding.ASCII.GetBytes(strOrg), out byEncrypted))
            {
                return false;
            }

            StringBuilder sb = new StringBuilder();

            foreach (byte b in byEncrypted)
            {
                // Each byte becomes two lowercase hex digits, e.g. 0x0A gives "0a". With the
                // default PKCS7 padding, a 5-character input gives 8 cipher bytes and so 16 hex
                // characters.
                sb.Append(b.ToString("x2"));
            }
            strEncrypted = sb.ToString();

            return true;
        }

        /// <summary>
        /// 復号化処理
        /// </summary>
        /// <param name="strOrg">復号化対象文字列</param>
        /// <param name="strDecrypt">復号化された文字列</param>
        public bool ExecDecrypt(
            string strOrg,
            out string strDecrypt)
        {
            strDecrypt = string.Empty;

            // Each byte needs two hex digits, so an odd length cannot be parsed; a null strOrg
            // throws here.
            if (strOrg.Length % 2 != 0)
            {
                return false;
            }

            byte[] byOrg;
            byte[] byDecrypted;

            int index;
            ArrayList list = new ArrayList(0);
            for (index=0 ; index < strOrg.Length ; index+=2 )
            {
                string keta = strOrg.Substring(index, 2);
                // A pair that is not hex, such as "zz", throws FormatException, which reaches the
                // caller instead of producing false.
                list.Add(Convert.ToByte(keta,16));
            }
            byOrg = (byte[])list.ToArray(typeof(byte));

            if (!Decrypt(byOrg, out byDecrypted))
            {
                return false;
            }

            StringBuilder sb = new StringBuilder();

            foreach (byte b in byDecrypted)
            {
                // Casting each byte straight to char reverses the ASCII encoding used in
                // ExecEncrypt.
                sb.Append((char)b);
            }
            strDecrypt = sb.ToString();

            return true;
        }
        #endregion

        #region #5 Private method
        
        /// <summary>
        /// 暗号化処理
        /// </summary>
        /// <param name="byOrg">暗号化対象byte配列</param>
        /// <param name="byEncrypted">暗号化されたbyte配列</param>
        /// <returns>成否(true:成功,false:失敗)</returns>
        private bool Encrypt(byte[] byOrg, out byte[] byEncrypted)
        {
            // Specify a hash
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(this._strHashKey, null);

            // Set the secret key for the RC2ChryptoServiceProvider
            _byKey=pdb.CryptDeriveKey("RC2", "MD5", _iKeySize, this._byIV);

            //RC2CryptoServiceProviderを作る
            RC2CryptoServiceProvider rc2 = new RC2CryptoServiceProvider();
            //キーとIVを指定する
            rc2.Key = this._byKey;
            // Decrypt must use this same key and IV, or the padding check on reading fails.
            rc2.IV = this._byIV;
            //RC2CryptoServiceProviderに対応する暗号化を行うオブジェクトを作成
            ICryptoTransform encryptor =rc2.CreateEncryptor();

            //暗号化したデータを書き込むMemoryStreamを作る
            MemoryStream ms =new MemoryStream();
            //書き込むときに暗号化するCryptoStreamを作る
            CryptoStream cs =new CryptoStream(ms, encryptor, CryptoStreamMode.Write);

            //書き込む
            cs.Write(byOrg, 0, byOrg.Length);
            // Writes the final padded block; without this call, ms would lack the last block.
            cs.FlushFinalBlock();

            byEncrypted = ms.ToArray();

            // Always true here; any exception from the crypto calls reaches the caller instead.
            return true;

        }

        /// <summary>
        /// 復号化処理
        /// </summary>
        /// <param name="byOrg">復号化対象Byte配列</param>
        /// <param name="byDecrypted">復号化されたByte配列</param>
        private bool Decrypt(byte[] byOrg, out byte[] byDecrypted)
        {
            // Specify a hash
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(this._strHashKey, null);

            // Set the secret key for the RC2ChryptoServiceProvider
            _byKey = pdb.CryptDeriveKey("RC2", "MD5", _iKeySize, this._byIV);


            //RC2CryptoServiceProviderを作る
            RC2CryptoServiceProvider rc2 =new RC2CryptoServiceProvider();
            //キーとIVを指定する
            rc2.Key =this._byKey;
            // Same key derivation and IV as Encrypt, so ciphertext from any instance decrypts.
            rc2.IV = this._byIV;
            //RC2CryptoServiceProviderに対応する復号化を行うオブジェクトを作成
            ICryptoTransform decryptor =rc2.CreateDecryptor();

            //暗号化されたデータを読み込むためのMemoryStreamを作る
            MemoryStream ms =new MemoryStream(byOrg);
            //読み込むときに復号化するCryptoStreamを作る
            CryptoStream cs =new CryptoStream(ms, decryptor,CryptoStreamMode.Read);

            //復号化されたデータを取得
            ArrayList al =new ArrayList(0);
            int bytedata =0;
            do
            {
                // CryptoStream strips the padding at the end. Input whose length is not a multiple
                // of 8, or whose padding is invalid, makes this read throw CryptographicException.
                bytedata = cs.ReadByte();
                if (bytedata != -1)//EOFでない
                {
                    al.Add((byte)bytedata);
                }
            }
            while (bytedata != -1);//EOFでない
            //ArrayListをByte配列に変化す
            byDecrypted = (byte[])al.ToArray(typeof(byte));

            // Always true; failures surface as exceptions from the read loop.
            return true;

        }
        #endregion

    }
}
