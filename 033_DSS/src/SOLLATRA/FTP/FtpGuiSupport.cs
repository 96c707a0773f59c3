/*
 * Maps the GUI's protocol combo box to protocol strings and default port strings, and wraps an
 * FtpClient session behind RalroVel, which forwards each call to one private RalroVelExec.
 * FtpConnect carries the host, port, credentials and passive flag, plus a protocol string that its
 * setter reduces to one of four constants. GetSelectedIndex and GetFtpProtocolType convert between
 * that string and combo indexes. RalroVelExec keeps the session handle (uint.MaxValue while
 * unconnected) and the last RalroVelException, which each failing operation replaces; Connect must
 * succeed before Upload, Download, Delete, Rename or FileList, since all of them use that handle.
 * Failures come back to callers as EnumRALROVELResult values and are logged, with
 * RalroVelException capturing the library's last error code and text.
 */
namespace SOLLATRA.FTP
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using DSS.FTP;
    using EnumRALROVELResult = DSS.FTP.EnumDSSFTPResult;
    /// <summary>
    /// GUIからのFTP使用時に使う情報を提供する。
    /// for S57-01操作におけるFTP接続情報を一元化して保持・提供するもの
    /// </summary>
    /// <remarks>for S57-01操作における画面の修正</remarks>
    public static class FtpGuiSupport
    {
        /// <summary>
        /// プロトコル選択Combobox の定数値
        /// </summary>
        /// <remarks>
        /// 本クラスからシリアライズしているSettingXmlファイルがあるので
        /// 本クラスのFtpプロトコルのフィールドの定数の値を変更しないこと。
        /// </remarks>
        public enum cmbValueProtocol
        {
            /// <summary>
            /// FTP
            /// </summary>
            cmbValueProtocolFtp,
            /// <summary>
            /// FTPS(over Implicit SSL)
            /// </summary>
            cmbValueProtocolFtpS,
            /// <summary>
            /// FTPS(over Explicit SSL)
            /// </summary>
            cmbValueProtocolFtpES,
            /// <summary>
            /// SFTP
            /// </summary>
            cmbValueProtocolSftp,
            /// <summary>
            /// 件数
            /// </summary>
            Count,
        }

        /// <summary>
        /// プロトコル選択Comboboxの値リスト
        /// </summary>
        public static string[] selectListProtocol = new string[]
        {
            "FTP",
            "FTPS(over Implicit SSL)",
            "FTPS(over Explicit SSL)",
            "SFTP"
        };

        /// <summary>
        /// FTPの標準ポート番号
        /// </summary>
        public static string cSTANDARDPORTNOFORFTP = "21";
    
        /// <summary>
        /// FTPSの標準ポート番号
        /// </summary>
        public static string cSTANDARDPORTNOFORFTPS = "990";

        /// <summary>
        /// SFTPの標準ポート番号
        /// </summary>
        public static string cSTANDARDPORTNOFORSFTP = "22";

        /// <summary>
        /// プロトコル選択Comboboxの番号から標準ポート番号を返す
        /// </summary>
        /// <param name="selectedIndex"></param>
        /// <returns>標準ポート番号</returns>
        public static string GetStandardPort(int selectedIndex)
        {
            // An index outside the enum, such as Count or a negative value, matches no case and
            // returns the empty string rather than a port.
            string returnValue = "";
            switch (selectedIndex)
            {
                // The cases cast the enum to int because the switch is on a combo index; the enum
                // members follow the order of selectListProtocol, so one index picks both the
                // shown text and the case here.
                case (int)cmbValueProtocol.cmbValueProtocolFtp:
                    returnValue = cSTANDARDPORTNOFORFTP;
                    break;
                case (int)cmbValueProtocol.cmbValueProtocolFtpS:
                    returnValue = cSTANDARDPORTNOFORFTPS;
                    break;
                // Both FTPS variants share the FTPS default, so index 2 (Explicit SSL) returns
                // "990", the same as index 1 (Implicit SSL).
                case (int)cmbValueProtocol.cmbValueProtocolFtpES:
                    returnValue = cSTANDARDPORTNOFORFTPS;
                    break;
                case (int)cmbValueProtocol.cmbValueProtocolSftp:
                    returnValue = cSTANDARDPORTNOFORSFTP;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// プロトコル選択Comboboxの番号からFTPのプロトコル種別文字列を返す
        /// </summary>
        /// <param name="selectedIndex"></param>
        /// <returns>FTPのプロトコル種別文字列</returns>
        /// <remarks>
        /// xmlファイルには前述した文字列をそのまま書いておく。
        /// </remarks>
        public static string GetFtpProtocolType(int selectedIndex)
        {
            string returnValue = "";
            // Negative indexes and Count and above return "" without entering the switch, so
            // callers get an empty protocol string, not an exception.
            if ((selectedIndex >= 0) && (selectedIndex < (int)cmbValueProtocol.Count))
            {
                switch (selectedIndex)
                {
                    case (int)cmbValueProtocol.cmbValueProtocolFtp:
                        // The returned strings are the FtpConnect constants, which are the values
                        // stored in the settings XML and read back through GetSelectedIndex.
                        returnValue = FtpConnect.FtpProtocolTypeFtp;
                        break;
                    case (int)cmbValueProtocol.cmbValueProtocolFtpS:
                        returnValue = FtpConnect.FtpProtocolTypeFtpS;
                        break;
                    case (int)cmbValueProtocol.cmbValueProtocolFtpES:
                        returnValue = FtpConnect.FtpProtocolTypeFtpES;
                        break;
                    case (int)cmbValueProtocol.cmbValueProtocolSftp:
                        returnValue = FtpConnect.FtpProtocolTypeSFtp;
                        break;
                }
            }
            return returnValue;            
        }

        /// <summary>
        /// FTPのプロトコル選択種別文字列からプロトコル選択Comboboxの選択Comboboxの番号に変換する
        /// </summary>
        /// <param name="value">xmlファイルに書かれたプロトコル選択Comboboxの番号</param>
        /// <returns>プロトコル選択Comboboxの選択Comboboxの番号</returns>
        /// <remarks>xmlファイルはどうなっているか分からないのでとりあえずここに処理入れておくが・・</remarks>
        public static int GetSelectedIndex(string value)
        {
            // Any string that matches none of the four constants, including null, "" or a
            // lower-case "ftp", falls back to index 0 (FTP), because == on strings is an exact,
            // case-sensitive comparison.
            int returnValue = (int)cmbValueProtocol.cmbValueProtocolFtp;

            // The comparisons are exact, so "FTPS" and "FTPES" stay distinct, and
            // GetSelectedIndex(GetFtpProtocolType(i)) gives back i for every i from 0 to 3.
            if (value == FtpConnect.FtpProtocolTypeFtp)
            {
                returnValue = (int)cmbValueProtocol.cmbValueProtocolFtp;
            }
            else if (value == FtpConnect.FtpProtocolTypeFtpS)
            {
                returnValue = (int)cmbValueProtocol.cmbValueProtocolFtpS;
            }
            else if (value == FtpConnect.FtpProtocolTypeFtpES)
            {
                returnValue = (int)cmbValueProtocol.cmbValueProtocolFtpES;
            }
            else if (value == FtpConnect.FtpProtocolTypeSFtp)
            {
                returnValue = (int)cmbValueProtocol.cmbValueProtocolSftp;
            }

            return returnValue;
        }


        /// <summary>
        /// ほぼ旧版と同じつじつま合わせロジック
        /// </summary>
        /// <param name="port"></param>
        /// <param name="sslFlag"></param>
        /// <returns></returns>
        public static string GetDefaultFtpProtocol(string port, bool sslFlag)
        {
            // Derives a protocol from a port string and an SSL flag. Without SSL the result is
            // "FTP" whatever the port. With SSL, port "990" gives "FTPES" and any other port, for
            // example "21", gives "FTPS".
            string returnValue = FtpConnect.FtpProtocolTypeFtp;

            if (sslFlag)
            {
                // The port is compared as a string, so values such as "0990" or " 990" do not
                // match cSTANDARDPORTNOFORFTPS and lead to "FTPS".
                if (port == cSTANDARDPORTNOFORFTPS)
                {
                    returnValue = FtpConnect.FtpProtocolTypeFtpES;
                }
                else
                {
                    returnValue = FtpConnect.FtpProtocolTypeFtpS;
                }
            }

            return returnValue;
        }
    }

    /// <summary>
    /// /// FTP接続情報
    /// </summary>
    /// <remarks>
    /// ※S57のリモート指示者でコードを借用:
    ///  別にSTATICへの動的メモリ割り当て禁止になっていないのに自作クラスのインスタンスをclassで
    ///  宣言した場合、参照型なのでインスタンス化に失敗した場合nullによるInvalidCastExceptionが
    ///  でることになる
    ///  よって、自作クラスのインスタンスを変数として利用する際には原則structでインスタンス化することにした
    ///  classでインスタンスを作りたいなら予めnullチェックやインスタンスの内容に意味があるか
    ///  テストを行なうこと
    /// </remarks>
    public struct FtpConnect
    {
        /// <summary>
        /// These four strings are the only values the protocol setter stores, the values
        /// GetFtpProtocolType returns, and the values GetSelectedIndex and RalroVelExec.Connect
        /// recognise.
        /// </summary>
        public const string FtpProtocolTypeFtp = "FTP";
        public const string FtpProtocolTypeFtpS = "FTPS";
        public const string FtpProtocolTypeFtpES = "FTPES";
        public const string FtpProtocolTypeSFtp = "SFTP";

        /// <summary>
        /// ホスト名
        /// </summary>
        public string hostName;

        /// <summary>
        /// ポート
        /// </summary>
        public UInt32 port;

        /// <summary>
        /// Backing field for protocol. In default(FtpConnect) it is null because the setter has not
        /// run, and Connect then matches none of the protocol branches and adds no protocol flags.
        /// </summary>
        private string _protocol;

        /// <summary>
        /// FTPのプロトコル種別
        /// </summary>
        /// <remarks>
        /// 前述したFTPプロトコル種別の3種以外が指定された場合"FTP"をセットする。
        /// </remarks>
        public string protocol
        {
            get { return _protocol; }
            set
            {
                // Any other value, including null, "" or "ftps" in lower case, is stored as "FTP".
                // Once the setter has run, the field therefore holds one of the four constants.
                if ((value != FtpProtocolTypeFtpS) && (value != FtpProtocolTypeFtpES) && (value != FtpProtocolTypeSFtp))
                {
                    _protocol = FtpProtocolTypeFtp;
                }
                else
                {
                    _protocol = value;
                }
            }
        }
        
        /// <summary>
        /// ユーザ名
        /// </summary>
        public string userName;

        /// <summary>
        /// パスワード
        /// </summary>
        public string password;

        /// <summary>
        /// パッシブモード（true:パッシブモードで使う）
        /// </summary>
        public bool isPassive;
    }

    /// <summary>
    /// FTP #LIST の 戻り情報（１つ）
    /// </summary>
    /// <remarks>
    /// ※S57のリモート指示者でコードを借用:
    /// Vector外から利用するstructをインスタンス化する際は
    /// 念のためnewを行うようにしているので、structクラスに
    /// 変更を入れない大丈夫と思うが、一応新版に書き換えてある
    /// </remarks>
    public class DirFile
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        public string szFileName;

        /// <summary>
        /// 所有者
        /// </summary>
        public string szFileOwner;

        /// <summary>
        /// グループ
        /// </summary>
        public string szFileGroup;

        /// <summary>
        /// ディレクトリ種別
        /// </summary>
        public bool isDirectory;

        /// <summary>
        /// サイズ
        /// </summary>
        public UInt32 dwFileSize;

        /// <summary>
        /// リンク数
        /// </summary>
        public UInt32 dwFileLinks;

        /// <summary>
        /// バージョン
        /// </summary>
        public UInt32 dwFileVersion;

        /// <summary>
        /// ファイルのパーミッション情報
        /// </summary>
        public UInt32 dwFilePerms;

        /// <summary>
        /// ファイル日時
        /// </summary>
        public DateTime stFileDate;

        /// <summary>
        /// 文字列に変換
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Doubled braces print literal braces. For example, a 1024-byte file "a.txt" gives
            // {DirFile:"a.txt",...,False,1024,...}, with bool as True/False and the date in the
            // current culture's default format.
            return string.Format("{{DirFile:\"{0}\",\"{1}\",\"{2}\",{3},{4},{5},{6},{7},{8}}}",
                szFileName, szFileOwner, szFileGroup, isDirectory, dwFileSize, dwFileLinks,
                dwFileVersion, dwFilePerms, stFileDate);
        }
    }

    /// <summary>
    /// FTP #LIST の 戻り情報(リスト)
    /// </summary>
    public class DirFileList : System.Collections.CollectionBase
    {
        /// <summary>
        /// 項目追加
        /// </summary>
        /// <param name="mailaddrs"></param>
        /// <returns></returns>
        public int Add(DirFile mailaddrs) 
        { 
            // Goes through List rather than InnerList, so CollectionBase's validation hooks run,
            // and returns the index the item was stored at.
            return List.Add(mailaddrs);
        }
        
        /// <summary>
        /// 添字指定でアイテム参照
        /// </summary>
        public DirFile this[int index] 
        { 
            get { 
                // The cast fails only if an object other than a DirFile was placed through the
                // non-generic IList interface. An out-of-range index throws
                // ArgumentOutOfRangeException.
                return (DirFile)List[index]; 
            } 
            set { 
                List[index] = value; 
            } 
        }

        /// <summary>
        /// 文字列に変換
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string retVal;
            // Example with two entries: "{DirFileList(2):{DirFile:...},{DirFile:...},}", where
            // each item is followed by a comma, including the last.
            retVal = String.Format("{{DirFileList({0}):",Count);
            foreach (DirFile s in this)
            {
                // Each entry is formatted through DirFile.ToString by string concatenation.
                retVal += s + ",";
            }
            retVal += "}";
            return retVal;
        }
    }

    /// <summary>
    /// FTPモジュール例外
    /// </summary>
    /// <remarks>
    /// ※S57のリモート指示者でコードを借用
    /// </remarks>
    public class RalroVelException : Exception
    {
        private uint m_localerror;
        private EnumRALROVELResult m_ErrType;
        private string m_errMessage;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eErr">発生原因</param>
        public RalroVelException(EnumRALROVELResult eErr)
        {
            // The error type comes from the caller, while the code and text are whatever FtpClient
            // reports when the constructor runs. For that reason the callers in this file build
            // this exception right after the failing library call.
            m_ErrType = eErr;
            m_localerror = FtpClient.GetLastError();
            StringBuilder sb = new StringBuilder();
            // Setting Length to 256 gives the builder 256 characters of room, and that length is
            // passed to GetErrorString as the buffer size.
            sb.Length = 256;
            FtpClient.GetErrorString(m_localerror, sb, sb.Length);
            // m_errMessage is set on this path, so Message appends the error type and library text
            // to the base message.
            m_errMessage = sb.ToString();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eErr">発生原因</param>
        /// <param name="ex">原因となった例外オブジェクト</param>
        public RalroVelException(EnumRALROVELResult eErr, Exception ex)
            : base(eErr.ToString(), ex)
        {
            // This constructor records no library error. The code is 0 and m_errMessage stays
            // null, so Message returns the base message (eErr.ToString()), and the cause is
            // available as InnerException.
            m_localerror = 0;
            m_ErrType = eErr;
        }

        /// <summary>
        /// Exception.Messageをオーバーライド
        /// </summary>
        public override string Message
        {
            get
            {
                // Only exceptions built from another exception have a null text. For the first
                // constructor base.Message is the default Exception text, because no message
                // reaches the base constructor.
                if (m_errMessage == null)
                {
                    return base.Message;
                }
                StringBuilder sb = new StringBuilder(base.Message);
                // Example: for ErrType EFTPConnectError with library text T, the result is the
                // base message directly followed by "err:EFTPConnectError msg:[T]", with no
                // separator between them.
                sb.AppendFormat("err:{0} msg:[{1}]", m_ErrType, m_errMessage);
                return sb.ToString();
            }
        }

        /// <summary>
        /// ライブラリエラーコード
        /// </summary>
        public uint LocalError
        {
            // 0 for exceptions built from a .NET exception; otherwise the code captured at
            // construction.
            get { return m_localerror; }
        }

        /// <summary>
        /// エラーの種別
        /// </summary>
        public EnumRALROVELResult ErrType
        {
            get { return m_ErrType; }
        }

        /// <summary>
        /// ライブラリ由来のエラー内容（文字列）
        /// </summary>
        public string GetLatestLibErrorText
        {
            // null for exceptions built from a .NET exception, so callers may get null here.
            get { return m_errMessage; }
        }
    }

    /// <summary>
    /// DSS製FTPライブラリ
    /// </summary>
    /// <remarks>
    /// ※S57のリモート指示者でコードを借用
    /// </remarks>
    public class RalroVel
    {
        private RalroVelExec m_ftp;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RalroVel()
        {
            // Each RalroVel owns one RalroVelExec, so it holds one connection handle and one
            // last-error record.
            m_ftp = new RalroVelExec();
        }

        /// <summary>
        /// FTP接続
        /// </summary>
        /// <param name="connect">接続情報</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Connect(FtpConnect connect)
        {
            // Forwards to the owned RalroVelExec. Results and the stored last error come from
            // there, so error() on this object reflects the most recent failure on the same
            // instance.
            return m_ftp.Connect(connect);
        }

        /// <summary>
        /// FTP切断
        /// </summary>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Disconnect()
        {
            // Disconnect can be called while unconnected and then returns EFTPNormal without
            // library calls.
            return m_ftp.Disconnect();
        }

        /// <summary>
        /// FTPアップロード
        /// </summary>
        /// <param name="szLocalFileName">アップロード対象ファイル名(ローカル)</param>
        /// <param name="szRemoteFileName">アップロード後のファイル名(リモート)</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Upload(string szLocalFileName, string szRemoteFileName)
        {
            // The remote name may include a directory; the executor changes into it and uploads
            // under a temporary name before renaming.
            return m_ftp.Upload(szLocalFileName,szRemoteFileName);
        }

        /// <summary>
        /// FTPダウンロード
        /// </summary>
        /// <param name="szLocalFileName">ダウンロード対象のファイル名(ローカル)</param>
        /// <param name="szRemoteFileName">ダウンロード対象のファイル名(リモート)</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Download(string szLocalFileName, string szRemoteFileName)
        {
            // The remote name may include a directory, handled as in Upload but without a
            // temporary name.
            return m_ftp.Download(szLocalFileName, szRemoteFileName);
        }

        /// <summary>
        /// FTPファイル削除
        /// </summary>
        /// <param name="szRemoteFileName">削除対象のファイル名(リモート)</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Delete(string szRemoteFileName)
        {
            // The remote name may include a directory, and a -1 from the library delete is
            // reported as EFTPDeleteFileError.
            return m_ftp.Delete(szRemoteFileName);
        }

        /// <summary>
        /// ファイル名変更
        /// </summary>
        /// <param name="from">元ファイル名</param>
        /// <param name="to">先ファイル名</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Rename(string from,string to)
        {
            // Both names must share the same directory part, or the call returns
            // EFTPPutFileRenameError.
            return m_ftp.Rename(from,to);
        }

        /// <summary>
        /// FTPファイルリスト
        /// </summary>
        /// <param name="szRemoteDir">対象ディレクトリ</param>
        /// <param name="fileList">ファイルリスト格納先</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult FileList(string szRemoteDir, ref DirFileList fileList)
        {
            // fileList is replaced with a new list by the executor, so any list the caller passed
            // in is not reused.
            return m_ftp.FileList(szRemoteDir, ref fileList);
        }

        /// <summary>
        /// FTP最終エラーコード取得
        /// </summary>
        public uint GetLatestLibErrorCode
        {
            get
            {
                // Reads LocalError of the last stored exception. Before any failure that is the
                // code captured when RalroVelExec built its initial EFTPNormal exception.
                return m_ftp.GetLatestLibErrorCode;
            }
        }

        /// <summary>
        /// FTP最終エラー文字列取得
        /// </summary>
        public string GetLatestLibErrorText
        {
            get 
            {
                return m_ftp.GetLatestLibErrorText;
            }
        }

        /// <summary>
        /// execの最終エラー取得
        /// </summary>
        public RalroVelException error()
        {
            // Returns the stored exception object itself. Later failures replace it, and
            // successful calls do not reset it.
            return m_ftp.error();
        }
    }

    /// <summary>
    /// DSS製FTP処理クラス
    /// </summary>
    /// <remarks>
    /// ※S57のリモート指示者でコードを借用
    /// </remarks>
    class RalroVelExec
    {
        const string CSTOOLS10_LICENSE_KEY = "YOUR_LICENSE_KEY";
        const string CSTOOLS_LICENSE_KEY = "YOUR_LICENSE_KEY";
        /// <summary>
        /// Session handle from FtpClient.Connect. uint.MaxValue means not connected; Disconnect
        /// tests for it and restores it.
        /// </summary>
        private uint m_hClient;
        /// <summary>
        /// Seconds. Passed to FtpClient.Connect as the timeout and shown in ToString.
        /// </summary>
        private uint m_ftpTimeout;
        /// <summary>
        /// Last failure recorded by any operation. It starts as an EFTPNormal exception, so the
        /// error getters and error() have an object before any call fails.
        /// </summary>
        private RalroVelException m_err;
        private SOLLATRALogger.ISollatraLog m_logger;
        /// <summary>
        /// Parameters of the last successful connect. FtpConnect is a struct, so this is a copy,
        /// and later changes to the caller's value do not reach it.
        /// </summary>
        private FtpConnect m_connectParams;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RalroVelExec()
        {
            // The initial exception is built before any connection, so the error getters never
            // return from a null m_err.
            m_err = new RalroVelException(EnumRALROVELResult.EFTPNormal);
            m_hClient = uint.MaxValue;
            m_ftpTimeout = 60;  // 60sec
            // Initialize runs once per RalroVelExec, before any connection is made.
            FtpClient.Initialize(CSTOOLS_LICENSE_KEY, 0);
            // All logging in this class goes through this FTP-component file logger, tagged with
            // ToString() and the signature of the current method.
            m_logger = SOLLATRALogger.LogManager.GetFileLogger(SOLLATRALogger.ComponentType.FTP);
        }

        /// <summary>
        /// FTP接続
        /// </summary>
        /// <param name="connect">接続情報</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Connect(FtpConnect connect)
        {
            // Stays EFTPUnknownError until the handle is valid and the UTF8 option has been sent.
            // The two catches overwrite it with the failure type.
            EnumRALROVELResult funcRet = EnumRALROVELResult.EFTPUnknownError;
            try
            {
                m_logger.Info(this.ToString(), 
                              System.Reflection.MethodBase.GetCurrentMethod().ToString(), 
                              "Connect");
                // securityid stays 0 unless one of the FTPS modes creates credentials, and flags
                // collects the option bits passed to FtpClient.Connect.
                uint securityid = 0;
                uint flags = 0;
                // The setter has already reduced protocol to a constant, so anything other than
                // FTPS, FTPES or SFTP arrives as "FTP" (or null for a default struct) and adds no
                // flags in this block.
                if (FtpConnect.FtpProtocolTypeFtpES == connect.protocol
                    || FtpConnect.FtpProtocolTypeFtpS == connect.protocol)
                {
                    if (FtpConnect.FtpProtocolTypeFtpES == connect.protocol)
                    {
                        // Option bits used for FTPES. FTPS sets a different value in the next
                        // branch.
                        flags |= 0x22000u;

                    }
                    else if (FtpConnect.FtpProtocolTypeFtpS == connect.protocol)
                    {
                        flags |= 0x1000u;
                    }                    
                    // Both FTPS variants create security credentials with the same fixed arguments
                    // and hand the resulting id to Connect.
                    string dummy = string.Empty;
                    FtpClient.CreateSecurityCredentials(
                        28u,
                        0u,
                        dummy, dummy, dummy, dummy,
                        0,
                        ref securityid);
                }
                else if (FtpConnect.FtpProtocolTypeSFtp == connect.protocol)
                {
                    // SFTP is logged separately and only sets its own flag; no security
                    // credentials are created for it.
                    m_logger.Info(this.ToString(),
                                  System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                  "SSH mode connect");
                    flags |=  0x4000u;
                }
                // for FTPS試験連携
                if (FtpConnect.FtpProtocolTypeSFtp != connect.protocol && connect.isPassive)
                {
                    flags |= 0x1u;
                }                
                // The returned handle is checked against uint.MaxValue, the same value that marks
                // the unconnected state.
                m_hClient = FtpClient.Connect(
                                    connect.hostName, 
                                    connect.port, 
                                    connect.userName, 
                                    connect.password,
                                    m_ftpTimeout, 
                                    flags,
                                    securityid);
                if (m_hClient == uint.MaxValue)
                {
                    // Thrown inside the try, so the catch below records it in m_err, logs it and
                    // returns EFTPConnectError instead of letting it propagate.
                    throw new RalroVelException(EnumRALROVELResult.EFTPConnectError);
                }
                //ログイン情報取得
                try
                {
                    // The login reply is only logged. The empty catch keeps an exception here from
                    // failing a connect that already has a valid handle.
                    StringBuilder sb = new StringBuilder(512);
                    int ret = FtpClient.GetResultString(m_hClient,sb,sb.Capacity+1);
                    // -1 means no reply text was returned; the connect goes on either way.
                    if (ret == -1)
                    {
                        m_logger.Info(this.ToString(),
                                      System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                      "Login Infomation --> no have");
                    }
                    else
                    {
                        m_logger.Info(this.ToString(),
                                      System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                      "Login Infomation --> " + sb.ToString());
                    }
                }
                catch
                {
                }
                // Sent straight after login, and its result is not checked.
                FtpClient.Command(m_hClient, "OPTS UTF8 OFF", null);

                //  パラメータを利用するために保持しておく
                m_connectParams = connect;

                // Success is set before the server-information query, so a problem there is at
                // most logged and does not change the returned result.
                funcRet = EnumRALROVELResult.EFTPNormal;

                //サーバー情報取得
                try
                {
                    StringBuilder serverinfo = null;
                    serverinfo = new StringBuilder(512);
                    // As with the login reply, the server information is only logged, and the
                    // empty catch below keeps its exceptions from failing the connect.
                    int ret = FtpClient.GetServerInformation(m_hClient, serverinfo, serverinfo.Capacity + 1);
                    if (ret == -1)
                    {
                        m_logger.Info(this.ToString(),
                                      System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                      "ServerInfomation --> error return");
                    }
                    else
                    {
                        m_logger.Info(this.ToString(),
                                      System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                      "ServerInfomation --> " + serverinfo.ToString());
                    }
                }
                catch
                {
                }

            }
            catch (RalroVelException err)
            {
                // Kept so that error() and the error getters report this failure until another one
                // replaces it.
                m_err = err;
                funcRet = err.ErrType;
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               err.ToString(),
                               string.Format("MailFTP::{0}({1})", err.ErrType, err.LocalError),
                               err);
                // If the library still reports a session on the handle, Disconnect logs out and
                // resets m_hClient to uint.MaxValue, so a failed connect does not leave a session
                // open.
                if (FtpClient.IsConnected(m_hClient) != 0)
                {
                    Disconnect();
                }
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped as EFTPExceptionError with the original as
                // InnerException, and the same cleanup follows.
                funcRet = EnumRALROVELResult.EFTPExceptionError;
                m_err = new RalroVelException(funcRet, ex);
                m_logger.Error(
                    this.ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    string.Format("MailFTP::{0}", funcRet), ex);
                if (FtpClient.IsConnected(m_hClient) != 0)
                {
                    Disconnect();
                }
            }
            return funcRet;
        }

        /// <summary>
        /// FTP切断
        /// </summary>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Disconnect()
        {
            EnumRALROVELResult funcRet = EnumRALROVELResult.EFTPUnknownError;
            try
            {
                // When not connected, the library calls are skipped and the method still returns
                // EFTPNormal, so it can be called more than once.
                if (m_hClient != uint.MaxValue)
                {
                    // Logout comes before Disconnect, and their results are not checked. The
                    // handle goes back to the sentinel only if both calls return without throwing.
                    FtpClient.Logout(m_hClient);
                    FtpClient.Disconnect(m_hClient);
                    m_hClient = uint.MaxValue;
                }
                funcRet = EnumRALROVELResult.EFTPNormal;
            }
            catch (RalroVelException err)
            {
                m_err = err;
                funcRet = err.ErrType;
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}({1})", funcRet, err.LocalError),
                               err);
            }
            catch (Exception ex)
            {
                funcRet = EnumRALROVELResult.EFTPExceptionError;
                m_err = new RalroVelException(funcRet, ex);
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}", funcRet), 
                               ex);
            }
            return funcRet;
        }

        /// <summary>
        /// アップロードパス作成
        /// </summary>
        /// <param name="strPath"></param>
        private void CreateDir(string strPath)
        {
        }

        /// <summary>
        /// FTPファイル名変更
        /// </summary>
        /// <param name="from">元ファイル名</param>
        /// <param name="to">先ファイル名</param>
        /// <returns>処理結果</returns>
        internal EnumRALROVELResult Rename(string from, string to)
        {
            int retVal;
            EnumRALROVELResult funcRet = EnumRALROVELResult.EFTPUnknownError;
            try
            {
                string orgFromPath = null;
                string fromFile = null;
                string orgToPath = null;
                string toFile = null;

                // Both names are split at the last slash or backslash. For example, "/out/a.tmp"
                // and "/out/a.dat" give directory "/out" with names "a.tmp" and "a.dat".
                SplitPath(from, out orgFromPath, out fromFile);
                SplitPath(to, out orgToPath, out toFile);

                // The directories must match, compared case-insensitively after backslashes become
                // slashes. "/out/a" to "/in/a" is rejected with EFTPPutFileRenameError, while two
                // bare names both give a null directory and pass.
                if (0 != string.Compare(orgFromPath, orgToPath, true))
                {
                    m_logger.Error(this.ToString(),
                        System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                        "パスが異なるため変名不可");
                    m_logger.Error(this.ToString(),
                        System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                        " from : {0}", from);
                    m_logger.Error(this.ToString(),
                        System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                        " to   : {0}", to);
                    throw new RalroVelException(EnumRALROVELResult.EFTPPutFileRenameError);
                }
                // If the shared directory cannot be entered, the full original names are used,
                // resolved from wherever the failed ChangeDirectory left the session.
                if (!string.IsNullOrEmpty(orgToPath))
                {
                    if (!ChangeDirectory(orgToPath))
                    {
                        toFile = to;
                        fromFile = from;
                    }
                }

                // An existing file with the target name is deleted first, with the result ignored,
                // so the rename replaces it; a missing target does not stop the rename.
                FtpClient.DeleteFile(m_hClient, toFile);

                // -1 marks failure here, as for the other FtpClient file calls in this class.
                retVal = FtpClient.RenameFile(m_hClient, fromFile, toFile);
                if (-1 == retVal)
                {
                    throw new RalroVelException(EnumRALROVELResult.EFTPPutFileRenameError);
                }
                funcRet = EnumRALROVELResult.EFTPNormal;
            }
            catch (RalroVelException err)
            {
                m_err = err;
                funcRet = err.ErrType;
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}({1})", funcRet, err.LocalError),
                               err);
            }
            catch (Exception ex)
            {
                funcRet = EnumRALROVELResult.EFTPExceptionError;
                m_err = new RalroVelException(funcRet, ex);
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}", funcRet), 
                               ex);
            }
            return funcRet;
        }

        /// <summary>
        /// FTPアップロード
        /// </summary>
        /// <param name="szLocalFileName">アップロード対象ファイル名(ローカル)</param>
        /// <param name="szOrgRemoteFileName">アップロード後のファイル名(リモート)</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Upload(string szLocalFileName, string szOrgRemoteFileName)
        {
            int retVal;
            EnumRALROVELResult funcRet = EnumRALROVELResult.EFTPUnknownError;
            try
            {
                CreateDir(szOrgRemoteFileName);

                string orgRemotePath = null;
                string remoteFileName = null;
                   
                // Splits as in Rename. For example, "/out/a.dat" gives directory "/out" and name
                // "a.dat".
                SplitPath(szOrgRemoteFileName, out orgRemotePath, out remoteFileName);

                // With no directory part, for example "a.dat" or "/a.dat", the file is written to
                // the session's current directory.
                if (!string.IsNullOrEmpty(orgRemotePath))
                {
                    if (!ChangeDirectory(orgRemotePath))
                    {
                        // ディレクトリ生成～移動に失敗した。
                        // FTPのルートにカレントディレクトリが移動しているので、ファイル名にフルパスを指定する。

                        remoteFileName = szOrgRemoteFileName;
                    }
                }

                // The data goes to a temporary name first. For example, "a.dat" is uploaded as
                // "a.dat.tmp" and renamed to "a.dat" only after the transfer and status checks, so
                // the final name is created only by that rename.
                string szTmpRemoteFileName = remoteFileName + ".tmp";
                m_logger.Info(this.ToString(),
                              System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                              szTmpRemoteFileName);
                
                // A temporary file left from an earlier attempt is removed first; the result is
                // ignored.
                FtpClient.DeleteFile(m_hClient, szTmpRemoteFileName);

                retVal = FtpClient.PutFile(m_hClient, szLocalFileName, szTmpRemoteFileName, 0, 0);
                if (-1 == retVal)
                {
                    throw new RalroVelException(EnumRALROVELResult.EFTPPutFileError);
                }
                {
                    bool bInLoop = true;
                    int status;
                    while (bInLoop)
                    {
                        // Polls the session status every 10 ms while it equals 9 and leaves at the
                        // first other value.
                        status = FtpClient.GetStatus(m_hClient);
                        if (9 != status)
                        {
                            bInLoop = false;
                        }
                        System.Threading.Thread.Sleep(10);
                    }
                    // After polling, a status of 5 is reported as EFTPPutFileDisconnectError
                    // before any rename is tried.
                    if (bInLoop
                        || 5 == FtpClient.GetStatus(m_hClient))
                    {
                        throw new RalroVelException(EnumRALROVELResult.EFTPPutFileDisconnectError);
                    }
                }

                // The existing target is deleted before the rename, with the result ignored, so
                // the new upload replaces it.
                FtpClient.DeleteFile(m_hClient, remoteFileName);

                // ---------リトライ処理追加---------------------
                int iTimes = FTPRegReader.GetTimes();
                // The retry count and interval come from FTPRegReader. The interval goes to
                // Thread.Sleep, so it is in milliseconds.
                int iInterval = FTPRegReader.GetInterval();

                m_logger.Info(this.ToString(),
                              System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                              "リトライ設定:" + iTimes.ToString() + "/" + iInterval.ToString());

                

                // As a do-while, the rename runs at least once even when the count is 0 or
                // negative. With a count of 3 and every rename failing, it runs 3 times (3→2→1→0)
                // with a sleep after each failure; with a count of 0 it runs once.
                do
                {
                    //エラーコードリセット
                    FtpClient.SetLastError(0);

                    // FTPサーバに一時名でアップロードされたファイルを元のファイル名にリネームする。
                    retVal = FtpClient.RenameFile(m_hClient, szTmpRemoteFileName, remoteFileName);
                    // A successful rename leaves the loop at once, so retVal is not -1 at the
                    // check after the loop.
                    if (retVal != -1)
                        //エラーが発生しなければリトライループ終了
                        break;
                    else
                    {
                        // Built only to capture the library's code and text for the retry log
                        // line, and not thrown. Because SetLastError(0) runs before each attempt,
                        // it reflects this attempt's failure.
                        RalroVelException err = new RalroVelException(EnumRALROVELResult.EFTPPutFileTmpRenameError);                        

                        iTimes--;

                        // A zero or negative interval becomes 1 ms.
                        System.Threading.Thread.Sleep(0 < iInterval ? iInterval : 1);
                        m_logger.Info(this.ToString(),
                              System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                              "リトライ中..." + err.GetLatestLibErrorText + "(" + err.LocalError.ToString() + ")");
                    }
                } while (0 < iTimes);   // <---　リトライ処理ここまで
                // After the last failed attempt retVal is still -1. A new exception captures the
                // last error and goes to the catch below.
                if (-1 == retVal)
                {
                    throw new RalroVelException(EnumRALROVELResult.EFTPPutFileTmpRenameError);
                }
                funcRet = EnumRALROVELResult.EFTPNormal;
            }
            catch (RalroVelException err)
            {
                m_err = err;
                funcRet = err.ErrType;
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}({1})", funcRet, err.LocalError), 
                               err);
            }
            catch (Exception ex)
            {
                funcRet = EnumRALROVELResult.EFTPExceptionError;
                m_err = new RalroVelException(funcRet, ex);
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}", funcRet), 
                               ex);
            }
            return funcRet;
        }

        /// <summary>
        /// FTPダウンロード
        /// </summary>
        /// <param name="szLocalFileName">ダウンロード対象のファイル名(ローカル)</param>
        /// <param name="szRemoteFileName">ダウンロード対象のファイル名(リモート)</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Download(string szLocalFileName, string szRemoteFileName)
        {
            EnumRALROVELResult funcRet = EnumRALROVELResult.EFTPUnknownError;
            try
            {
                int retVal;
                string orgRemotePath = null;
                string remoteFileName = null;

                // Splits and changes directory as in Upload, falling back to the full name when
                // the directory cannot be entered.
                SplitPath(szRemoteFileName, out orgRemotePath, out remoteFileName);

                if (!string.IsNullOrEmpty(orgRemotePath))
                {
                    if (!ChangeDirectory(orgRemotePath))
                    {
                        // ディレクトリ生成～移動に失敗した。
                        // FTPのルートにカレントディレクトリが移動しているので、ファイル名にフルパスを指定する。

                        remoteFileName = szRemoteFileName;
                    }
                }
                // Logs the requested name, not the possibly shortened name passed to GetFile.
                m_logger.Info(this.ToString(),
                              System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                              szRemoteFileName);
                // Unlike Upload there is no temporary name or status polling; only the -1 return
                // is checked.
                retVal = FtpClient.GetFile(m_hClient, szLocalFileName, remoteFileName, 0, 0);
                if (-1 == retVal)
                {
                    throw new RalroVelException(EnumRALROVELResult.EFTPGetFileError);
                }
                funcRet = EnumRALROVELResult.EFTPNormal;
            }
            catch (RalroVelException err)
            {
                m_err = err;
                funcRet = err.ErrType;
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}({1})", funcRet, err.LocalError), 
                               err);
            }
            catch (Exception ex)
            {
                funcRet = EnumRALROVELResult.EFTPExceptionError;
                m_err = new RalroVelException(funcRet, ex);
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}", funcRet),
                               ex);
            }
            return funcRet;
        }

        /// <summary>
        /// FTPファイル削除
        /// </summary>
        /// <param name="szRemoteFileName">削除対象のファイル名(リモート)</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult Delete(string szRemoteFileName)
        {
            EnumRALROVELResult funcRet = EnumRALROVELResult.EFTPUnknownError;
            try
            {
                int retVal;
                string orgRemotePath = null;
                string remoteFileName = null;

                SplitPath(szRemoteFileName, out orgRemotePath, out remoteFileName);

                if (!string.IsNullOrEmpty(orgRemotePath))
                {
                    if (!ChangeDirectory(orgRemotePath))
                    {
                        // ディレクトリ生成～移動に失敗した。
                        // FTPのルートにカレントディレクトリが移動しているので、ファイル名にフルパスを指定する。

                        remoteFileName = szRemoteFileName;
                    }
                }
                // Unlike the deletes inside Upload and Rename, this result is checked, and a -1
                // return gives EFTPDeleteFileError.
                retVal = FtpClient.DeleteFile(m_hClient, remoteFileName);
                if (-1 == retVal)
                {
                    throw new RalroVelException(EnumRALROVELResult.EFTPDeleteFileError);
                }
                funcRet = EnumRALROVELResult.EFTPNormal;
            }
            catch (RalroVelException err)
            {
                m_err = err;
                funcRet = err.ErrType;
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}({1})", funcRet, err.LocalError), 
                               err);
            }
            catch (Exception ex)
            {
                funcRet = EnumRALROVELResult.EFTPExceptionError;
                m_err = new RalroVelException(funcRet, ex);
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}", funcRet), 
                               ex);
            }
            return funcRet;
        }

        /// <summary>
        /// FTPファイルリスト
        /// </summary>
        /// <param name="szRemoteDir">対象ディレクトリ</param>
        /// <param name="fileList">ファイルリスト格納先</param>
        /// <returns>処理結果</returns>
        public EnumRALROVELResult FileList(string szRemoteDir, ref DirFileList fileList)
        {
            EnumRALROVELResult funcRet = EnumRALROVELResult.EFTPUnknownError;
            try
            {
                // The caller's list is replaced before anything else. After a failure it holds the
                // entries read so far, possibly none.
                fileList = new DirFileList();

                // null or "" means the root "/".
                if (szRemoteDir == null || "" == szRemoteDir)
                {
                    szRemoteDir = "/";
                }
                m_logger.Info(this.ToString(),
                              System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                              szRemoteDir);
                // Unlike ChangeDirectory, this does not go to "/" first, so a relative szRemoteDir
                // is resolved from the session's current directory, which earlier Upload,
                // Download, Delete or Rename calls may have changed.
                int retVal = FtpClient.ChangeDirectory(m_hClient, szRemoteDir);
                if (-1 == retVal)
                {
                    throw new RalroVelException(EnumRALROVELResult.EFTPOpenDirectoryError);
                }

                // Opens the listing of the directory just entered.
                retVal = FtpClient.OpenDirectory(m_hClient, "");
                if (-1 == retVal)
                {
                    throw new RalroVelException(EnumRALROVELResult.EFTPOpenDirectoryError);
                }
                FtpClient.FileStatus stStatus;
                stStatus = new FtpClient.FileStatus();
                // GetFirstFile and GetNextFile return 1 while an entry was read, and any other
                // value ends the loop. stStatus is reused for each entry, and each DirFile copies
                // its fields before the next read.
                retVal = FtpClient.GetFirstFile(m_hClient, ref stStatus);
                while (1 == retVal)
                {
                    DirFile dirfile = new DirFile();
                    dirfile.szFileName = stStatus.szFileName;
                    dirfile.szFileOwner = stStatus.szFileOwner;
                    dirfile.szFileGroup = stStatus.szFileGroup;
                    // Any nonzero bIsDirectory counts as a directory.
                    if (stStatus.bIsDirectory == 0)
                    {
                        dirfile.isDirectory = false;
                    }
                    else
                    {
                        dirfile.isDirectory = true;
                    }
                    dirfile.dwFileSize = stStatus.dwFileSize;
                    dirfile.dwFileLinks = stStatus.dwFileLinks;
                    dirfile.dwFileVersion = stStatus.dwFileVersion;
                    dirfile.dwFilePerms = stStatus.dwFilePerms;
                    // The library date fields become a DateTime with unspecified kind and no
                    // milliseconds. A field out of range, for example month 0, throws
                    // ArgumentOutOfRangeException, which the general catch reports as
                    // EFTPExceptionError.
                    dirfile.stFileDate = new DateTime(
                                            stStatus.stFileDate.wYear,
                                            stStatus.stFileDate.wMonth,
                                            stStatus.stFileDate.wDay,
                                            stStatus.stFileDate.wHour,
                                            stStatus.stFileDate.wMinute,
                                            stStatus.stFileDate.wSecond);
                    fileList.Add(dirfile);
                    retVal = FtpClient.GetNextFile(m_hClient, ref stStatus);
                }
                // The directory is closed after all entries are read. If closing fails, the call
                // returns EFTPCloseDirectoryError even though fileList is filled.
                retVal = FtpClient.CloseDirectory(m_hClient);
                if (-1 == retVal)
                {
                    throw new RalroVelException(EnumRALROVELResult.EFTPCloseDirectoryError);
                }
                funcRet = EnumRALROVELResult.EFTPNormal;
            }
            catch (RalroVelException err)
            {
                m_err = err;
                funcRet = err.ErrType;
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}({1})", funcRet, err.LocalError), 
                               err);
            }
            catch (Exception ex)
            {
                funcRet = EnumRALROVELResult.EFTPExceptionError;
                m_err = new RalroVelException(funcRet, ex);
                m_logger.Error(this.ToString(),
                               System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                               string.Format("MailFTP::{0}", funcRet), 
                               ex);
            }
            return funcRet;
        }


        /// <summary>
        /// FTP最終エラーコード取得
        /// </summary>
        public uint GetLatestLibErrorCode
        {
            get
            {
                // Returns the code of the last stored exception, not a new library query, so a
                // later successful call does not clear it.
                return m_err.LocalError;
            }
        }

        /// <summary>
        /// FTP最終エラー文字列取得
        /// </summary>
        public string GetLatestLibErrorText
        {
            get 
            {
                // Text of the last stored exception; null if that exception wrapped a .NET
                // exception.
                return m_err.GetLatestLibErrorText;
            }
        }

        /// <summary>
        /// execの最終エラー取得
        /// </summary>
        public RalroVelException error()
        {
            // Same object that RalroVel.error() returns to callers.
            return m_err;
        }

        public override string ToString()
        {
            // Example when not connected: "{RalroVel:4294967295,60 }". This text is the source name
            // in every log entry from this class.
            return string.Format("{{RalroVel:{0},{1} }}", m_hClient, m_ftpTimeout);
        }

        /// <summary>
        /// フルパスのディレクトリ部分とファイル名を切り分ける
        /// </summary>
        /// <param name="orgPath">フルパス</param>
        /// <param name="path">ディレクトリ部分</param>
        /// <param name="fname">ファイル名</param>
        /// <remarks>
        /// orgPath =   "c:\\test\\abc.txt"     ->   path = "c:/test", fname = "abc.txt" 
        /// orgPath =   "c:\\test\\"            ->   path = "c:/test", fname = null 
        /// orgPath =   "c:\\test"              ->   path = "c:", fname = "test" 
        /// orgPath =   "c:"                    ->   path = null, fname = "c:" 
        /// orgPath =   ""                      ->   path = null, fname = null 
        /// orgPath =   null                    ->   path = null, fname = null 
        /// </remarks>
        private void SplitPath(string orgPath, out string path, out string fname)
        {
            // null and "" give null for both outputs, so callers treat them as having no directory
            // part and skip the directory change.
            if (string.IsNullOrEmpty(orgPath))
            {
                path = null;
                fname = null;
                return;
            }
            // Backslashes become slashes so Windows-style and FTP-style separators split the same
            // way, and the returned directory uses slashes.
            string tmpPath = orgPath.Replace("\\", "/");
            int separatorIndex = tmpPath.LastIndexOf('/');
            if (-1 != separatorIndex)
            {
                // A leading separator gives an empty directory. "/a.dat" yields path "" and fname
                // "a.dat", and callers then skip the directory change because IsNullOrEmpty is
                // true.
                path = tmpPath.Substring(0, separatorIndex);
                // A trailing separator gives a null file name, so "out/" yields path "out" and
                // fname null.
                if (separatorIndex == (tmpPath.Length - 1))
                {
                    fname = null;
                }
                else
                {
                    // The name is cut from orgPath rather than tmpPath. The indexes agree because
                    // Replace swaps one character for one, and the text after the last separator
                    // contains no backslash, so both give the same result.
                    fname = orgPath.Substring(separatorIndex + 1);
                }
                return;
            }
            // With no separator the whole input is the file name. For example, "c:" gives path
            // null and fname "c:".
            path = null;
            fname = orgPath;
        }

        /// <summary>
        /// カレントディレクトリ移動
        /// </summary>
        /// <param name="remotePath">移動したいパス</param>
        private bool ChangeDirectory(string remotePath)
        {
            bool r = false;
            try
            {
                // Goes to the root first, so remotePath is resolved from "/" whatever earlier
                // calls left as the current directory; "out/sub" and "/out/sub" reach the same
                // place.
                int retVal = FtpClient.ChangeDirectory(m_hClient, "/");
                if (-1 == retVal)
                {
                    m_logger.Error(this.ToString(),
                                   System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                   "ルートへのカレント移動に失敗");
                    // Thrown only to reach the catch below, which logs it and turns it into false
                    // for the caller.
                    throw new RalroVelException(EnumRALROVELResult.EFTPOpenDirectoryError);
                }
                // A failure here leaves the session at the root, which is why callers fall back to
                // the full path.
                retVal = FtpClient.ChangeDirectory(m_hClient, remotePath);
                if (-1 == retVal)
                {
                    m_logger.Error(this.ToString(),
                                   System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                   "カレント移動に失敗 : {0}", remotePath);
                    throw new RalroVelException(EnumRALROVELResult.EFTPOpenDirectoryError);
                }
                m_logger.Info(this.ToString(),
                              System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                              "カレントフォルダの移動 : {0}", remotePath);
                // true only after both directory changes returned something other than -1.
                r = true;
            }
            catch(RalroVelException err)
            {
                // Only RalroVelException is turned into false here. Any other exception propagates
                // to the calling method's own catch.
                m_logger.Info(this.ToString(),
                              System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                              "カレント移動に失敗", (Exception)err);
                r = false;
            }
            return r;
        }
    }
}
