/*
 * Converts strings into hex text of their ciphertext and back, using two functions imported by
 * ordinal from a native library and one fixed password. ExecEncrypt sends the string's ASCII bytes
 * through EncryptWrapper and prints each result byte as two lowercase hex digits. ExecDecrypt
 * parses hex pairs back into bytes, runs DecryptWrapper and maps each output byte to one
 * character. Both wrappers call the native function twice: first with a null buffer to learn the
 * output size, then with a buffer of that size.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;

namespace OptionManagement {
  public class Cryptogram {
    /// <summary>
    /// _strHashKey takes this password, and every native call uses it.
    /// </summary>
    private const string _cstrMINOZA_KEY = "YOUR_CRYPT_KEY";
    /// <summary>
    /// EntryPoint "#1" binds to the export with ordinal 1 rather than to a name, and the password
    /// is marshalled as a UTF-16 string.
    /// </summary>
    [DllImport("CryptLib.dll"
      , EntryPoint = "#1"
      , CharSet = CharSet.Unicode)]
    extern private static bool Encrypt(
       byte[] dest               // 暗号化されたデータを返すバッファ
    ,out uint destCount        // byDest のアロケートされたバイトサイズを入れる変数のアドレス値
    ,byte[] source             // 暗号化するデータが入ったバッファ
    , uint sourceCount          // 暗号化するデータのサイズ
    ,[MarshalAs(UnmanagedType.LPWStr)]    // データを暗号化するためのパスワードを入れたバッファ
     string password
    );
    [DllImport("CryptLib.dll"
      , EntryPoint = "#2"
      , CharSet = CharSet.Unicode)]
    extern private static bool Decrypt(
       byte[] dest               // 復号化されたデータを返すバッファ
    ,out uint destCount        // byDest のアロケートされたバイトサイズを入れる変数のアドレス値
    ,byte[] source             // 復号化するデータが入ったバッファ
    , uint sourceCount          // 復号化するデータのサイズ
    ,[MarshalAs(UnmanagedType.LPWStr)]    // データを復号化するためのパスワードを入れたバッファ
     string password
    );
    private string _strHashKey;
    public Cryptogram() {
      _strHashKey = _cstrMINOZA_KEY;
    }
    /// <summary>
    /// ASCII encoding turns non-ASCII characters into '?' before encryption. The output has two hex
    /// digits per ciphertext byte, so bytes 10 and 255 give "0aff". On failure strEncrypted stays
    /// empty and the method returns false.
    /// </summary>
    public bool ExecEncrypt(string strOrg, out string strEncrypted) {
      strEncrypted = string.Empty;
      byte[] byEncrypted;
      byte[] byOrg = System.Text.Encoding.ASCII.GetBytes(strOrg);
      //	暗号化処理を実行
      if (!EncryptWrapper(byOrg, out byEncrypted)) {
        return false;
      }
      StringBuilder sb = new StringBuilder();
      foreach (byte b in byEncrypted)
      {
        sb.Append(b.ToString("x2"));
      }
      strEncrypted = sb.ToString();
      return true;
    }
    /// <summary>
    /// Upper- or lowercase hex is accepted. An odd length returns false before any parsing, while a
    /// non-hex pair makes Convert.ToByte throw FormatException. For example, "0aff" becomes the
    /// bytes 10 and 255.
    /// </summary>
    public bool ExecDecrypt(string strOrg, out string strDecrypt) {
      strDecrypt = string.Empty;
      //暗号化されたパスワードに変換
      if (strOrg.Length % 2 != 0) {
        return false;
      }
      byte[] byEncrypted, byOrg;
      ArrayList arrEncrypted = new ArrayList();
      for (int i = 0; i < strOrg.Length; i += 2) {
        string subStrOrg = strOrg.Substring(i, 2);
        arrEncrypted.Add(Convert.ToByte(subStrOrg, 16));
      }
      byOrg = (byte[])arrEncrypted.ToArray(typeof(byte));
      //	復号化処理を実行
      if (!DecryptWrapper(byOrg, out byEncrypted)) {
        return false;
      }
      StringBuilder sb = new StringBuilder();
      foreach (byte b in byEncrypted) {
        // Each decrypted byte becomes the character with the same code, 0 to 255, which reverses
        // the ASCII step of ExecEncrypt for ASCII text.
        sb.Append((char)b);
      }
      strDecrypt = sb.ToString();
      return true;
    }
    private bool EncryptWrapper(byte[] byOrg, out byte[] byEncrypted) {
      bool bRtn = false;
      byEncrypted = null;
      uint uiOrgLen = (uint)byOrg.Length;
      uint uiEncryptedLen = 0;
      string strPassWord = _strHashKey;
      // This is a size query: with a null destination only uiEncryptedLen is filled. The real call
      // follows only when this call succeeds and reports a non-zero size.
      bRtn = Encrypt(
         null
        ,out uiEncryptedLen
        ,byOrg
        ,uiOrgLen
        ,strPassWord
        );
      //暗号化された長さが返却されたら暗号化
      if (bRtn && uiEncryptedLen > 0) {
        byte[] byEnc = new byte[uiEncryptedLen];
        bRtn = Encrypt(
           byEnc
          ,out uiEncryptedLen
          ,byOrg
          ,uiOrgLen
          ,strPassWord
          );
        if (bRtn) {
          byEncrypted = byEnc;
        }
      }
      return bRtn;
    }
    private bool DecryptWrapper(byte[] byOrg, out byte[] byDecrypted) {
      bool bRtn = false;
      // byDecrypted starts as an empty array, so a successful size query that reports 0 gives an
      // empty decrypted string rather than null.
      byDecrypted = new byte[0];
      uint uiOrgLen = (uint)byOrg.Length;
      uint uiDecryptedLen = 0;
      string strPassWord = _strHashKey;
      bRtn = Decrypt(
         null
        ,out uiDecryptedLen
        ,byOrg
        ,uiOrgLen
        ,strPassWord
        );
      //復号化された長さが返却されたら復号化
      if (bRtn && uiDecryptedLen > 0) {
        byte[] byDec = new byte[uiDecryptedLen];
        bRtn = Decrypt(
           byDec
          ,out uiDecryptedLen
          ,byOrg
          ,uiOrgLen
          ,strPassWord
          );
        if (bRtn) {
          byDecrypted = byDec;
        }
      }
      return bRtn;
    }
  }
}
