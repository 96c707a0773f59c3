/*
 * Fetches and stores a mail profile's address list, choosing the source by the profile's protocol.
 * GetEmailAddressList returns the stored list from the option manager for POP and SMTP, and an
 * empty list for OpenClient and CAS. For every other protocol it connects through the mail library
 * using the profile's incoming server settings, and turns each returned entry into a
 * CfgMfMailAddressEx that carries Notes-specific fields. SetEmailAddressList writes a list back
 * only for POP and SMTP: through the option manager and, for a concrete OptionManager, into the
 * UtilDataManager cache. Failures are logged and leave the output list empty or partly filled.
 */
using DSS.GUIResourceLib;
using OptionManagement;
using System;
using System.Collections;
using System.Windows.Forms;

using DSS;
using SOLLATRA.Mail;
using EnumDSSMailResult = SOLLATRA.Mail.EnumSOLLATRAMailResult;
using DSSMail = SOLLATRA.Mail.SOLLATRAMail;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 拡張したメールアドレス
    /// </summary>
    public class CfgMfMailAddressEx : CfgMfMailAddress
    {
        /// <summary>
        /// Set in GetEmailAddressList from the address-list entry's m_MsgID, cast to uint.
        /// </summary>
        private uint _untNotesID;
        /// <summary>
        /// Notes ID プロパティ
        /// </summary>
        public uint NotesID
        {
            get { return _untNotesID; }
            set { _untNotesID = value; }
        }
        /// <summary>
        /// Set from the entry's m_strNotesAddrbookPath, so each converted entry keeps the
        /// address-book path it was read with.
        /// </summary>
        private string _strNotesAddressBook;
        /// <summary>
        /// NotesアドレスブックPath プロパティ
        /// </summary>
        public string NotesAddressBook
        {
            get { return _strNotesAddressBook; }
            set { _strNotesAddressBook = value; }
        }
    }
    /// <summary>
    /// メールアドレス管理クラス
    /// </summary>
    public class EmailAddressManager
    {
        /// <summary>
        /// シングルトンパターン
        /// </summary>
        private EmailAddressManager()
        {
        }
        /// <summary>
        /// アドレスリストの取得を行う
        /// </summary>
        /// <param name="objOptionManager">OptionManagerインスタンス</param>
        /// <param name="objCfgMfEmailProfile">CfgMfEmailProfileオブジェクト</param>
        /// <param name="arrEmailAddressList">アドレスリストの取得</param> 
        static public void GetEmailAddressList(IOptionManager objOptionManager, CfgMfEmailProfile objCfgMfEmailProfile, out System.Collections.ArrayList arrEmailAddressList)
        {
            // The list is created before any check, so every early return hands the caller a
            // non-null list; with a null profile it stays empty.
            arrEmailAddressList = new System.Collections.ArrayList();

            if (objCfgMfEmailProfile == null)
            {
                Log.Output(Log.LogType.Warn, "EmailAddressManager", "GetEmailAddressList", "メールプロファイルが存在しないため処理を抜ける");
                return;
            }

            // The connection settings are built from the profile for every protocol. They are used
            // only on the connection path below: for MCAPI, Notes and any protocol value the
            // switch does not name.
            MailConnect mailConnect = new MailConnect();
            mailConnect.userName = objCfgMfEmailProfile.strAccountName;
            mailConnect.password = objCfgMfEmailProfile.strPassword;
            mailConnect.hostName = objCfgMfEmailProfile.strServerInformationIncomming;
            // Any nonzero POP SSL port setting selects SSL; for example 0 gives NOT_SSL, and 1 or
            // 2 give SSL. The SSL mode value is cast to the enum unchanged.
            mailConnect.eSSL_Type = objCfgMfEmailProfile.clsDetail.uiPortSettingPOPSSL == 0 ? enumSSLType.NOT_SSL : enumSSLType.SSL;
            mailConnect.eSSL_Mode = (enumSSLMode)objCfgMfEmailProfile.clsDetail.uiPortSettingPOPSSLMode;
            // Stays DEFAULT for protocol values the switch does not handle, and those values still
            // go on to the connection attempt.
            EnumMailType mailType = EnumMailType.DEFAULT;

            Protocol eProtocol = (Protocol)objCfgMfEmailProfile.uiProtocol;
            switch (eProtocol)
            {
                case Protocol.POP:
                case Protocol.SMTP:
                    // POP/SMTPの場合、アドレスリストをプロファイルから取得して処理を抜ける
                    CfgMfPopSmtpAddress objCfgMfAddress = null;
                    // For POP/SMTP the result is the list held by the stored settings object. If
                    // none is stored, the empty list created above is returned.
                    objOptionManager.GetCfgMfPopSmtpAddress(out objCfgMfAddress);
                    if (objCfgMfAddress == null)
                    {
                        return;
                    }
                    arrEmailAddressList = objCfgMfAddress.arrMailAddress;
                    break;

                case Protocol.MCAPI:
                    mailType = EnumMailType.MCAPI;
                    break;

                case Protocol.NOTES:
                    mailType = EnumMailType.NOTES;
                    break;

                // OpenClientの場合
                case Protocol.OpenClient:
                case Protocol.CAS:
                    return; // 空のリストを返す

            }

            // メールプロトコルがPOP/SMTP以外の場合、通信を行いアドレスリストを取得する。
            if (objCfgMfEmailProfile.uiProtocol != (uint)Protocol.POP && objCfgMfEmailProfile.uiProtocol != (uint)Protocol.SMTP)
            {
                // Only MCAPI failures are shown to the user in a dialog; other protocols only log
                // them. Exceptions from connecting or reading are logged as fatal and end the
                // method.
                try
                {
                    DSSMail dssMail = new DSSMail();

                    EnumDSSMailResult Result;
                    Result = dssMail.Connect(mailType, mailConnect);

                    if (Result != EnumDSSMailResult.Successful)
                    {
                        // アドレスリスト取得に失敗した際の処理
                        Log.Output(Log.LogType.Info, "EmailAddressManager", "GetEmailAddressList", "接続が正常に終了できなかった");

                        if (eProtocol == Protocol.MCAPI)
                        {
                            // A Missing_Rights result gets its own message text (Glossary 3495).
                            // Every other connect failure uses 3496, the same text as a failed
                            // address-list read.
                            if (Result == EnumDSSMailResult.Missing_Rights)
                            {
                                MessageBox.Show(Glossary.GetString(3495), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show(Glossary.GetString(3496), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        return;
                    }

                    // アドレスリストの取得
                    MailAddresses Addrlist = new MailAddresses();
                    // Addrlist fills the passed collection by reference. A result other than
                    // Successful discards whatever it holds and leaves the output list empty.
                    Result = dssMail.Addrlist(ref Addrlist);

                    if (Result != EnumDSSMailResult.Successful)
                    {
                        if (eProtocol == Protocol.MCAPI)
                        {
                            MessageBox.Show(Glossary.GetString(3496), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // アドレスリスト取得に失敗した際の処理
                        Log.Output(Log.LogType.Info, "EmailAddressManager", "GetEmailAddressList", "アドレスリストの取得が正常に出来なかった");
                        return;
                    }

                    // メールアドレスをプロパティに保存
                    foreach (MailAddress address in Addrlist)
                    {
                        // Notes対応によりメールアドレスを拡張して、独自属性を付与
                        CfgMfMailAddressEx outMailAddressEx = new CfgMfMailAddressEx();
                        // Each entry is wrapped as CfgMfMailAddressEx, so the Notes message ID and
                        // address-book path travel together with the address and name.
                        outMailAddressEx.strAddress = address.Address;
                        outMailAddressEx.strName = address.Name;
                        outMailAddressEx.NotesID = (uint)address.m_MsgID;
                        outMailAddressEx.NotesAddressBook = address.m_strNotesAddrbookPath;
                        arrEmailAddressList.Add(outMailAddressEx);
                    }
                }
                catch (Exception err)
                {
                    // Entries added to the output list before the exception remain in it.
                    Log.Output(Log.LogType.Fatal, "EmailAddressManager", "GetEmailAddressList", "例外発生", err);
                    return;
                }
            }
        }

        /// <summary>
        /// アドレスリストの保存
        /// </summary>
        /// <param name="objOptionManager">OptionManagerインスタンス</param>
        /// <param name="objCfgMfEmailProfile">OptionManagerに接続し取得したデータ</param>
        /// <param name="arrEmailAddressList">アドレスリスト</param> 
        static public void SetEmailAddressList(IOptionManager objOptionManager, CfgMfEmailProfile objCfgMfEmailProfile, System.Collections.ArrayList arrEmailAddressList)
        {
            if (objCfgMfEmailProfile == null)
            {
                Log.Output(Log.LogType.Warn, "EmailAddressManager", "SetEmailAddressList", "メールプロファイルが存在しないため空のメールアドレスリストを返す");
                return;
            }

            // POP3/SMTPの場合
            Protocol eProtocol = (Protocol)objCfgMfEmailProfile.uiProtocol;
            // Only POP/SMTP lists are persisted; for any other protocol the call does nothing,
            // because those lists are read from the server in GetEmailAddressList.
            if (eProtocol == Protocol.POP || eProtocol == Protocol.SMTP)
            {
                CfgMfPopSmtpAddress objCfgMfAddress = null;
                objOptionManager.GetCfgMfPopSmtpAddress(out objCfgMfAddress);
                if (objCfgMfAddress == null)
                {
                    Log.Output(Log.LogType.Info, "EmailAddressManager", "GetEmailAddressList", "アドレスリストの取得が出来なかった");
                    return;
                }
                // The stored settings object is fetched first, so only its address list is
                // replaced before SetCfgMfPopSmtpAddress writes it back.
                objCfgMfAddress.arrMailAddress = arrEmailAddressList;
                objOptionManager.SetCfgMfPopSmtpAddress(objCfgMfAddress);

                // UtilDataManagerに保存
                if (objOptionManager is OptionManager)
                {
                    // The UtilDataManager cache is refreshed only when the manager is the concrete
                    // OptionManager type; with other IOptionManager implementations the cache is
                    // left unchanged here.
                    UtilDataManager.GetInstance().CfgPopSmtpAddress = objCfgMfAddress;
                }
            }
        }
    }
}
