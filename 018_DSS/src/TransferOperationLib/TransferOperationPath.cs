/*
 * Maps a module, a mail or FTP choice, and a direction to a folder under the user's temporary
 * path. A static Hashtable, filled once when the class initializes, keys eight relative folders by
 * a number built from the three values. GetTempPathName looks up that key and joins the result to
 * Path.GetTempPath.
 */
using System;
using System.IO;
using System.Windows.Forms;
using OptionManagement;
using DSS.DSSLogger;

namespace DSS.TransferOperationLib
{
    class TransferOperationPath
    {
        static private System.Collections.Hashtable _tableTransferTempFolder = InitTransferTempFolder();

        internal static string GetTempPathName(ModuleType myModuleType, MailFTP mailFTP, SendReceiveType eSendRecv)
        {
            string pathResult = null;

            // テンポラリパス取得
            String pathTemp = Path.GetTempPath();
            try
            {
                // 送って受信用のフォルダを定義
                pathResult = (string)_tableTransferTempFolder[GetHashCode(myModuleType, mailFTP, eSendRecv)];
                // For an unknown combination the Hashtable gives null, so Path.Combine throws
                // ArgumentNullException and the catch returns the temporary root itself instead of
                // a subfolder.
                pathResult = Path.Combine(pathTemp, pathResult);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed here, so this method returns a usable path
                // instead of throwing.
                DSS.DSSLogger.IDssLog log = DSS.DSSLogger.LogManager.GetFileLogger(ComponentType.COMMON);
                log.Error("TransferOperationPath", "TransferOperationPath", "Exception");
                log.Error("TransferOperationPath", "TransferOperationPath", "myModuleType:" + myModuleType.ToString());
                log.Error("TransferOperationPath", "TransferOperationPath", "mailFTP:" + mailFTP.ToString());
                log.Error("TransferOperationPath", "TransferOperationPath", "eSendRecv:" + eSendRecv.ToString());
                log.Error("TransferOperationPath", "TransferOperationPath", "Exception", ex);
                //2008.07.02拡張でRTMStoreProfileMail.StoreProfileMailThreadでThread内ユカなExceptionを捕まえていないのでThrowしてやらかす
                //のでテンポラリフォルダーに送る
                pathResult = pathTemp;
            }

            return pathResult;
        }
        /// <summary>
        /// Builds the table key as the module hash times 16, plus the mail/FTP hash times 4, plus
        /// the send/receive hash. With hashes 1, 0 and 1 the key is 16 + 0 + 1 = 17. Keys stay
        /// distinct as long as the last two hashes each lie in 0 to 3.
        /// </summary>
        private static int GetHashCode(ModuleType myModuleType, MailFTP mailFTP, SendReceiveType eSendRecv)
        {
            int iMyModuleTypeHash = myModuleType.GetHashCode();
            int iMailFTPHash = mailFTP.GetHashCode();
            int iSendRecvHash = eSendRecv.GetHashCode();
            const int iMailFTPHashWeight = 4;
            const int iMyModuleTypeHashWeight = iMailFTPHashWeight * iMailFTPHashWeight;

            return iMyModuleTypeHash * iMyModuleTypeHashWeight + iMailFTPHash * iMailFTPHashWeight + iSendRecvHash;
        }
        /// <summary>
        /// Holds every DM and TM, mail and FTP, send and receive combination, eight in all, each
        /// with its own subfolder.
        /// </summary>
        private static System.Collections.Hashtable InitTransferTempFolder()
        {
            System.Collections.Hashtable theResult = new System.Collections.Hashtable()
            {
                //通信プロトコルと送受信、モジュールによって取るパスを変えないといけないのでそれをキーに各種フォルダのパスを設定しておく
                {GetHashCode(ModuleType.DM, MailFTP.Mail, SendReceiveType.Send),@"Minoza\DM\SENDMail_TEMP"},
                {GetHashCode(ModuleType.DM, MailFTP.Mail, SendReceiveType.Receive),@"Minoza\DM\RECVMail_TEMP"},
                {GetHashCode(ModuleType.DM, MailFTP.FTP, SendReceiveType.Send),@"Minoza\DM\SENDFTP_TEMP"},
                {GetHashCode(ModuleType.DM, MailFTP.FTP, SendReceiveType.Receive),@"Minoza\DM\RECVFTP_TEMP"},
                {GetHashCode(ModuleType.TM, MailFTP.Mail, SendReceiveType.Send),@"Minoza\TM\SENDMail_TEMP"},
                {GetHashCode(ModuleType.TM, MailFTP.Mail, SendReceiveType.Receive),@"Minoza\TM\RECVMail_TEMP"},
                {GetHashCode(ModuleType.TM, MailFTP.FTP, SendReceiveType.Send),@"Minoza\TM\SENDFTP_TEMP"},
                {GetHashCode(ModuleType.TM, MailFTP.FTP, SendReceiveType.Receive),@"Minoza\TM\RECVFTP_TEMP"},
            };

            return theResult;
        }
    }
}
