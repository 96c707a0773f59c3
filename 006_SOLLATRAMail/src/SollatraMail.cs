/*
 * Puts one front over several mail back ends. Connect calls Init, which picks an IDSSMail
 * implementation by EnumMailType and stores it in m_mailLib; Send, the receive, delete and address
 * book calls then forward to it. Each forwarding method clears m_myError, logs, and catches any
 * exception. It turns that exception into USER_ERROR and keeps a SOLLATRAMailException in
 * m_myError, which error() returns when the library reports no error code. Connect must come
 * first, and Disconnect drops the library and resets the type to NONE. Small static helpers cover
 * the OUTLOOK address dialog, the OUTLOOK protocol check and Notes address conversion.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SOLLATRA.Mail;
using SOLLATRA.Mail.EMail;
using SOLLATRA.Mail.Notes;
using SOLLATRA.Mail.GroupWise;
using SOLLATRA.SOLLATRALogger;

namespace SOLLATRA.Mail
{
    /// <summary>
    /// 送信用メールアドレスｃｌａｓｓ。
    /// </summary>
    public class ShowAddressDlg
    {
        /// <summary>
        /// Create
        /// </summary>
        /// <param name="eType">Type</param>
        /// <returns>IDSSMailShowAddressDlg</returns>
        public static IDSSMailShowAddressDlg Create(EnumMailType eType)
        {
            // Only OUTLOOK yields a dialog object; every other type returns null, so callers must
            // check the result before using it.
            if (eType == EnumMailType.OUTLOOK)
            {
                // Each call gets a new object from GalraZo.CreateInstance; nothing is cached in
                // this class.
                return GalraZo.CreateInstance();
            }
            else
            {
                return null;
            }
        }
    }

    public class EnableCheckMailProtocol
    {
        public static bool IsEnableProtocol(EnumMailType eType)
        {
            // The logger is fetched on every call, so this static check keeps no state between
            // calls.
            ISollatraLog logger = LogManager.GetFileLogger(ComponentType.IF);
            logger.Info("EnableCheckMailProtocol", "IsEnableProtocol", "start");
            try
            {
                // Types other than OUTLOOK are never checked and fall through to the false at the
                // end.
                if (eType == EnumMailType.OUTLOOK)
                {
                    // An exception from creating the instance or from its IsEnableProtocol is
                    // caught below and turned into false, so a failure reads the same as a
                    // disabled protocol.
                    return GalraZo.CreateInstance().IsEnableProtocol();
                }
            }
            catch (Exception ex)
            {
                logger.Error("EnableCheckMailProtocol", "IsEnableProtocol", "fatal", ex);
            }
            // Reached for every non-OUTLOOK type and after any caught exception.
            return false;
        }
    }


    /// <summary>
    /// IFで送信アドレスからNotesアドレスへの変換処理メソッドを提供するためのクラス定義
    /// </summary>
    public class NotesAddressConv
    {
        /// <summary>
        /// 送信アドレスから変換処理を請け負うメソッド
        /// </summary>
        /// <param name="addressName">送信アドレス</param>
        public static string ConvAddress(string addressName)
        {
            // Forwards to the static NorteNix.ConvAddress and returns its result unchanged, with
            // no logging or exception handling here.
            return NorteNix.ConvAddress(addressName);
        }
    }
}

namespace SOLLATRA.Mail
{
    /// <summary>
    /// 各種メールライブラリの抽象定義
    /// </summary>
    public class SOLLATRAMail : IDSSMail,IDSSMapi
    {
        // エラークラス
        private SOLLATRAMailException m_myError;
        // メールライブラリクラス
        private IDSSMail m_mailLib;
        // メールボックスの種類
        private EnumMailType m_eMailType = EnumMailType.NONE;
        /// <summary>
        /// メール受信対象のInboxキーリスト
        /// </summary>
        private string[] m_targetInboxKeyList = null;

        /// <summary>
        /// Set only in the constructor; if GetFileLogger threw there, the field stays null, and the
        /// catch blocks below test it for null before calling Fatal.
        /// </summary>
        private ISollatraLog m_logger;

        /// <summary>
        /// 初期化処理
        /// </summary>
        public SOLLATRAMail()
        {
            // The constructor does not throw; a failure is kept in m_myError so that error() can
            // report it later while no library exists.
            try
            {
                m_logger = LogManager.GetFileLogger(ComponentType.IF);
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), ToString());
            }
            catch (Exception e)
            {
                m_myError = new SOLLATRAMailException(
                    EnumSOLLATRAMailResult.USER_ERROR, "SOLLATRAMail Constractor Error " ,e);
            }
        }

        /// <summary>
        /// IFでメール受信対象のInboxキーリストを設定する
        /// </summary>
        /// <param name="targetInboxKeyList">メール受信対象のInboxキーリスト</param>
        public void SetTargetInboxKeyList(ref string[] targetInboxKeyList)
        {
            // Only the reference is stored here; it is passed to the library during Connect, so a
            // list set after Connect stays in this field and is not forwarded until the next
            // Connect.
            m_targetInboxKeyList = targetInboxKeyList;
        }

        /// <summary>
        /// IFですべてのOutlookInboxInfoのリストを取得する
        /// </summary>
        public List<OutlookInboxInfo> GetAllInboxInfoList()
        {
            // 返却用
            List<OutlookInboxInfo> outlookInboxInfoList = null;

            // ライブラリクラスが生成されており、かつ、ライブラリクラスがIDSSMapiインターフェースをインプリメントしたInstanceの場合のみ処理を実施する
            if ((null != m_mailLib) && (m_mailLib is IDSSMapi))
            {
                outlookInboxInfoList = ((IDSSMapi)m_mailLib).GetAllInboxInfoList();
            }

            // Null when Connect has not created a library, or when the library does not implement
            // IDSSMapi.
            return outlookInboxInfoList;
        }

        /// <summary>
        /// 接続メソッド
        /// </summary>
        /// <param name="eType">メールボックスの種類</param>
        /// <param name="connectparam">ログインオブジェクトのパラメータ</param>
        /// <returns>結果コード</returns>
        public EnumSOLLATRAMailResult Connect(EnumMailType eType, MailConnect connectparam)
        {
            // Init overwrites this; it is returned as is only if logging throws before Init runs,
            // and the catch then replaces it anyway.
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.UNKNOWN_ERROR;
            try
            {
                // A null connectparam throws here and is reported as USER_ERROR by the catch
                // below.
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                    "Connect:" + eType.ToString() + ":" + connectparam.userName
                );

                // 初期化処理　インスタンス生成
                MyResult = Init(eType);
                // A non-success code from Init, such as the bad-parameter code for NONE or an
                // unlisted type, skips the library Connect and is returned to the caller as is.
                if (MyResult == EnumSOLLATRAMailResult.SUCCESS)
                {
                    // ライブラリクラスがIDSSMapiインターフェースをインプリメントしたInstanceの場合のみ処理を実施する
                    if (m_mailLib is IDSSMapi)
                    {
                        ((IDSSMapi)m_mailLib).SetTargetInboxKeyList(ref m_targetInboxKeyList);
                    }

                    // This flag is read from connectparam and does not depend on eType. The OAuth
                    // call writes its token into connectparam.password through the out parameter,
                    // so it must run before m_mailLib.Connect, which then reads that password.
                    if (connectparam.IsOutlook)
                    {
                        LorneNor.OAuthOutlook.GetInstance().ExecuteOAuthAndSetTokenToPassword(out connectparam.password);
                    }

                    // クラス実行
                    MyResult = m_mailLib.Connect(eType, connectparam);
                }
                // Logged only when no exception occurred; the failure path logs Fatal instead.
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "Connect end");
            }
            catch (Exception e)
            {
                // Any exception, including one from the library Connect or the OAuth step, becomes
                // USER_ERROR; the message names the type Init stored.
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail Connect Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                    MethodInfo.GetCurrentMethod().ToString(),e
                    );
                }
            }
            return MyResult;
        }

        /// <summary>
        /// 切断メソッド
        /// </summary>
        /// <returns>結果コード</returns>
        public EnumSOLLATRAMailResult Disconnect()
        {
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.SUCCESS;
            // Clearing the old error first makes error() reflect only this call, unless the
            // library itself holds a nonzero error code.
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "Disconnect");
                // Disconnecting without a library counts as success, so a repeated Disconnect
                // returns SUCCESS.
                if (m_mailLib == null)
                {
                    MyResult = EnumSOLLATRAMailResult.SUCCESS;
                }
                else
                {
                    MyResult = m_mailLib.Disconnect();

                }
                // Both fields are reset even when the library's Disconnect returned a failure
                // code. If that call threw, these lines are skipped and the library stays in
                // place.
                m_mailLib = null;
                m_eMailType = EnumMailType.NONE;
            }
            catch (Exception e)
            {
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail Disconnect Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(),e
                    );
                }
            }
            return MyResult;
        }

        /// <summary>
        /// 送信
        /// </summary>
        /// <param name="sendparam">送信データパラメータクラス</param>
        /// <returns>結果コード</returns>
        public EnumSOLLATRAMailResult Send(SendMailParams sendparam)
        {
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.SUCCESS;
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "Send");
                // The body counts as empty when it is null, empty, or made only of the characters
                // of Environment.NewLine. Spaces are not trimmed, so a body of " " is not empty.
                bool empty = false;
                string newLine = Environment.NewLine;
                string source = sendparam.text;
                if (string.IsNullOrEmpty(source))
                {
                    empty = true;
                }
                else if (string.IsNullOrEmpty(source.Trim(newLine.ToCharArray())))
                {
                    empty = true;
                }
                if (empty)
                {
                    // Appending to a null text gives just the file-name string, because string
                    // concatenation treats null as empty. The caller's sendparam is changed in
                    // place, so the caller sees the new text afterwards.
                    sendparam.text = sendparam.text + sendparam.Files.FileNamesString();
                }
                // Before Connect, m_mailLib is null; the resulting exception is caught and
                // returned as USER_ERROR.
                MyResult = m_mailLib.Send(sendparam);
            }
            catch (Exception e)
            {
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail Send Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(),e
                    );
                }
            }
            return MyResult;
        }

        /// <summary>
        /// メールの未読リスト取得
        /// </summary>
        /// <param name="listProfile">メールアドレスの配列</param>
        /// <returns>結果コード</returns>
        public EnumSOLLATRAMailResult SearchList(ref string[] listProfile)
        {
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.SUCCESS;
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "SearchList");
                // listProfile is passed by ref, so the library may replace the caller's array.
                MyResult = m_mailLib.SearchList(ref listProfile);
            }
            catch (Exception e)
            {
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail SearchList Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(),e
                    );
                }
            }
            return MyResult;
        }

        /// <summary>
        /// メールリスト取得を行う
        /// </summary>
        /// <param name="recvparam">受信データパラメータクラス</param>
        /// <param name="lastTime">メールの取得を行う期間</param>
        /// <returns>EnumSOLLATRAMailResult</returns>
        public EnumSOLLATRAMailResult Recvlist(ref RecvMailParamses recvparam, DateTime lastTime)
        {
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.SUCCESS;
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "Recvlist");
                // recvparam is passed by ref, so the library may replace the caller's collection
                // object; lastTime is forwarded unchanged.
                MyResult = m_mailLib.Recvlist(ref recvparam, lastTime);
            }
            catch (Exception e)
            {
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail Recvlist Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(),e
                    );
                }
            }
            return MyResult;
        }

        /// <summary>
        /// メールリスト取得を行う
        /// </summary>
        /// <param name="strFolder">フォルダ名</param>
        /// <param name="recvparam">受信データパラメータクラス</param>
        /// <param name="lastTime">メールの取得を行う期間</param>
        /// <returns>結果コード</returns>
        public EnumSOLLATRAMailResult Recvlist(string strFolder,ref RecvMailParamses recvparam, DateTime lastTime)
        {
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.SUCCESS;
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "Recvlist");
                // Same as the overload without a folder, except the folder name is forwarded to
                // the library too.
                MyResult = m_mailLib.Recvlist(strFolder, ref recvparam, lastTime);
            }
            catch (Exception e)
            {
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail Recvlist Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(),e
                    );
                }
            }
            return MyResult;
        }

        /// <summary>
        /// ファイル取得
        /// </summary>
        /// <param name="message">受信データパラメータクラス</param>
        /// <param name="fileItem">ファイルアイテムクラス</param>
        /// <returns>結果コード</returns>
        public EnumSOLLATRAMailResult Recvfile(
            RecvMailParams message, RecvMailFile fileItem)
        {
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.SUCCESS;
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "Recvfile");
                // Forwards both objects unchanged; any result filling happens inside the library.
                MyResult = m_mailLib.Recvfile(message,fileItem);
            }
            catch (Exception e)
            {
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail Recvfile Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(),e
                        );
                }
            }
            return MyResult;
        }

        /// <summary>
        /// POPメール受信時文字コードが無かった場合のための対応
        /// </summary>
        /// <param name="recvparam">受信データパラメータクラス</param>
        /// <param name="messageId">メッセージID</param>
        /// <returns>結果コード</returns>
        public EnumSOLLATRAMailResult GetMessageId(RecvMailParams recvparam, ref int messageId)
        {
            EnumSOLLATRAMailResult EnumMyResult = EnumSOLLATRAMailResult.SUCCESS;
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "GetMessageId");
                // The cast succeeds only when Init created a SOLLATRAMailPop, that is, after
                // Connect with POP3. With any other library the cast throws and the caller gets
                // USER_ERROR.
                EnumMyResult = ((SOLLATRAMailPop)m_mailLib).GetMessageId(recvparam, ref messageId);
            }
            catch (Exception e)
            {
                EnumMyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(EnumMyResult,
                    "SOLLATRAMail Deletemail Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(),e
                    );
                }
            }
            return EnumMyResult;
        }

        /// <summary>
        /// メール削除
        /// </summary>
        /// <param name="recvparam">受信データパラメータクラス</param>
        /// <returns>結果コード</returns>
        public EnumSOLLATRAMailResult Deletemail(RecvMailParams recvparam)
        {
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.SUCCESS;
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "Deletemail");
                // Forwarded unchanged; the library's result code is returned directly.
                MyResult = m_mailLib.Deletemail(recvparam);
            }
            catch (Exception e)
            {
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail Deletemail Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(),e
                        );
                }
            }
            return MyResult;
        }

        /// <summary>
        /// アドレス帳取得
        /// </summary>
        /// <param name="addrlist">アドレス帳パラメータクラス</param>
        /// <returns>結果コード</returns>
        public EnumSOLLATRAMailResult Addrlist(ref MailAddresses addrlist)
        {
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.SUCCESS;
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "Addrlist");
                // addrlist is passed by ref, so the library may replace the caller's object.
                MyResult = m_mailLib.Addrlist(ref addrlist);
            }
            catch (Exception e)
            {
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail Addrlist Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(),e
                        );
                }
            }
            return MyResult;
        }


        /// <summary>
        /// SOLLATRAMail.Addrlist
        /// </summary>
        public EnumSOLLATRAMailResult Addrlist(AddressBook selectaddressbook, ref MailAddresses addrlist)
        {
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.SUCCESS;
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "Addrlist");
                // This overload also forwards the chosen address book; it otherwise matches the
                // one above.
                MyResult = m_mailLib.Addrlist(selectaddressbook, ref addrlist);
            }
            catch (Exception e)
            {
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail Addrlist Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(), e
                        );
                }
            }
            return MyResult;
        }

        /// <summary>
        /// SOLLATRAMail.AddrBookList
        /// </summary>
        public EnumSOLLATRAMailResult AddrBookList(ref AddressBook[] addrList)
        {
            EnumSOLLATRAMailResult MyResult = EnumSOLLATRAMailResult.SUCCESS;
            m_myError = null;

            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), "AddrBookList");
                // The library may replace the caller's array through the ref parameter.
                MyResult = m_mailLib.AddrBookList(ref addrList);
            }
            catch (Exception e)
            {
                MyResult = EnumSOLLATRAMailResult.USER_ERROR;
                m_myError = new SOLLATRAMailException(MyResult,
                    "SOLLATRAMail AddrBookList Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(), e
                        );
                }
            }
            return MyResult;
        }

        /// <summary>
        /// 最後のエラーコードを得る
        /// </summary>
        /// <returns>エラーコード</returns>
        public int Lasterror()
        {
            // -1 is returned when no library exists (the null access throws and is caught) or when
            // the library's getter throws. Unlike the operations above, this method does not clear
            // m_myError first.
            int error = -1;

            try
            {
                error = m_mailLib.GetLatestLibErrorCode;
            }
            catch (Exception e)
            {
                m_myError = new SOLLATRAMailException(EnumSOLLATRAMailResult.USER_ERROR,
                    "SOLLATRAMail Lasterror Error " + m_eMailType.ToString(), e);
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                        MethodInfo.GetCurrentMethod().ToString(),e
                        );
                }
            }
            return error;
        }

        /// <summary>
        /// 最後のエラーコード
        /// </summary>
        public int GetLatestLibErrorCode
        {

            get
            {
                // Same -1 fallback as Lasterror, with the same error recording.
                int error = -1;

                try
                {
                    error = m_mailLib.GetLatestLibErrorCode;
                }
                catch (Exception e)
                {
                    m_myError = new SOLLATRAMailException(EnumSOLLATRAMailResult.USER_ERROR,
                        "SOLLATRAMail GetLatestLibErrorCode Error " + m_eMailType.ToString(), e);
                    if (m_logger != null)
                    {
                        m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                            MethodInfo.GetCurrentMethod().ToString(),e
                            );
                    }
                }
                return error;
            }
        }


        /// <summary>
        /// 全てのエラーメッセージ
        /// </summary>
        public string GetLatestLibErrorText
        {
            get
            {
                // An empty string is returned when there is no library or its getter throws.
                string error = string.Empty;

                try
                {
                    error = m_mailLib.GetLatestLibErrorText;
                }
                catch (Exception e)
                {
                    m_myError = new SOLLATRAMailException(EnumSOLLATRAMailResult.USER_ERROR,
                        "SOLLATRAMail GetLatestLibErrorText Error " + m_eMailType.ToString(), e);
                    if (m_logger != null)
                    {
                        m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(),
                            MethodInfo.GetCurrentMethod().ToString(),e
                            );
                    }
                }
                return error;

            }
        }

        /// <summary>
        /// エラーをすべて取得
        /// </summary>
        /// <returns>SOLLATRAMailException</returns>
        public SOLLATRAMailException error()
        {
            SOLLATRAMailException error = null;

            // The library's own error takes precedence, but only while a library exists and its
            // code is nonzero. A code of 0 falls through to this class's stored error.
            if ((m_mailLib != null) &&
                (m_mailLib.GetLatestLibErrorCode != 0))
            {
                error = m_mailLib.error();
            }
            else if (m_myError != null)
            {
                // m_myError holds the last exception caught by this class, or the constructor's
                // failure.
                error = m_myError;
            }
            else
            {
                // The fallback holds UNKNOWN_ERROR, a blank message and an empty Exception, so
                // callers never get null.
                error = new SOLLATRAMailException(EnumSOLLATRAMailResult.UNKNOWN_ERROR," ",new Exception());
            }
            return error;
        }

        /// <summary>
        /// インスタンスを生成
        /// </summary>
        /// <param name="eType">メールタイプ</param>
        /// <returns>EnumSOLLATRAMailResult</returns>
        private EnumSOLLATRAMailResult Init(EnumMailType eType)
        {
            // Called only from Connect. Each call replaces m_mailLib with a new object, and this
            // method does not disconnect the previous one.
            EnumSOLLATRAMailResult MyResult;
            try
            {
                m_logger.Info(ToString(), MethodInfo.GetCurrentMethod().ToString(), eType.ToString());
                MyResult = EnumSOLLATRAMailResult.SUCCESS;
                // Five types construct a new library sharing this class's logger; OUTLOOK instead
                // uses GalraZo.CreateInstance.
                switch (eType)
                {
                    case EnumMailType.SMTP:
                        m_mailLib = CreateSMTP();
                        break;

                    case EnumMailType.POP3:
                        m_mailLib = CreatePOP();
                        break;

                    case EnumMailType.IMAP:
                        m_mailLib = CreateIMAP();
                        break;

                    case EnumMailType.OUTLOOK:
                        m_mailLib = CreateOutlook();
                        break;

                    case EnumMailType.NOTES:
                        m_mailLib = CreateNOTES();
                        break;

                    case EnumMailType.GROUPWISE:
                        m_mailLib = CreateGROUPWISE();
                        break;

                    default:
                        // The default case leaves m_mailLib as it was and returns the
                        // bad-parameter code cast to the result enum. Connect stops because the
                        // code is not SUCCESS.
                        MyResult = (EnumSOLLATRAMailResult)SOLLATRAMailException.DSSMAIL_ERROR_BAD_PARAM;
                        break;
                }
                // This runs for the default case as well, so MailType then reports the requested
                // type even though no library was created for it.
                m_eMailType = eType;
            }
            catch (Exception e)
            {
                // After an exception, the state is reset to match a disconnected object, and the
                // connect-error code is returned in place of USER_ERROR.
                m_eMailType = EnumMailType.NONE;
                m_mailLib = null;
                MyResult = (EnumSOLLATRAMailResult)SOLLATRAMailException.DSSMAIL_ERROR_CONNECT_ERROR;
                if (m_logger != null)
                {
                    m_logger.Fatal(ToString(), MethodInfo.GetCurrentMethod().ToString(), e.ToString(), e);
                }
            }
            return MyResult;
        }

        /// <summary>
        /// デフォルトのプロファイル取得
        /// </summary>
        /// <returns>プロファイル名</returns>
        public static string GetDefalutProfileName()
        {
            // Static and independent of any connection; it works on a new OUTLOOK instance each
            // time.
            return GalraZo.CreateInstance().GetDefalutProfileName();
        }

        /// <summary>
        /// SMTP
        /// </summary>
        /// <returns>ライブラリクラスのインスタンス</returns>
        private IDSSMail CreateSMTP()
        {
            // The shared logger is handed over, so it may be null if the constructor failed to
            // obtain it.
            return new SOLLATRAMailSmtp(m_logger);
        }

        /// <summary>
        /// POP
        /// </summary>
        /// <returns>ライブラリクラスのインスタンス</returns>
        private IDSSMail CreatePOP()
        {
            // Only this library type supports GetMessageId, which casts m_mailLib to it.
            return new SOLLATRAMailPop(m_logger);
        }

        /// <summary>
        /// IMAP
        /// </summary>
        /// <returns>ライブラリクラスのインスタンス</returns>
        private IDSSMail CreateIMAP()
        {
            // Built with the same shared logger as the other libraries.
            return new SOLLATRAMailImap(m_logger);
        }

        /// <summary>
        /// outlook
        /// </summary>
        /// <returns>ライブラリクラスのインスタンス</returns>
        private IDSSMail CreateOutlook()
        {
            // Unlike the other factories, no logger is passed.
            return GalraZo.CreateInstance();
        }

        /// <summary>
        /// notes
        /// </summary>
        /// <returns>ライブラリクラスのインスタンス</returns>
        private IDSSMail CreateNOTES()
        {
            // This is the same type whose static ConvAddress is used by NotesAddressConv.
            return new NorteNix(m_logger);
        }

        /// <summary>
        /// groupwise
        /// </summary>
        /// <returns>ライブラリクラスのインスタンス</returns>
        private IDSSMail CreateGROUPWISE()
        {
            // Built with the shared logger like the SMTP, POP and IMAP libraries.
            return new SOLLATRAMailGroupWise(m_logger);
        }

        /// <summary>
        /// 使用メール受送信IFの種類を取得する
        /// </summary>
        public EnumMailType MailType
        {
            get
            {
                // NONE before the first Connect, after Disconnect and after an Init that threw;
                // otherwise the type passed to the last Init.
                return m_eMailType;
            }
        }
    }
}
