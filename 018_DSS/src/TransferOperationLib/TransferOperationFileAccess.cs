/*
 * Manages the temporary folders and files used for sending and receiving.
 * TransferOperationPathAccess creates or removes a folder chosen by TransferOperationPath from a
 * module, mail or FTP, and direction. TransferOperationFileAccess reserves numbered empty files
 * inside that folder, and it copies, deletes and moves files. Reserving a file, copying and
 * deleting all take one static lock, so these steps do not interleave within the process. When a
 * file operation fails, PutlogFileStatus writes the file's attributes, drive and access rules to
 * the common log to help explain the failure.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;
using DSS.DSSLogger;
using System.Reflection;
using OptionManagement;

namespace DSS.TransferOperationLib
{
    /// <summary>
    /// 送って受信とTM／DM設定ファイルアクセスクラス。変換等を行うIO関連クラスへのインタフェースを扱うモジュールを作る
    /// </summary>
    internal static class TransferOperationPathAccess
    {
        /// <summary>
        /// Returns the folder for the combination and creates it first when it is absent. Any
        /// failure is logged with the three inputs and rethrown, so callers such as GetTempFileName
        /// receive it.
        /// </summary>
        internal static string GetTempPath(ModuleType myModuleType, MailFTP mailFTP, SendReceiveType eSendRecv)
        {
            string pathCollectionFile = string.Empty;
            try
            {
                //送って受信のフォルダを作成する
                pathCollectionFile = TransferOperationPath.GetTempPathName(myModuleType, mailFTP,eSendRecv);

                //フォルダが存在しなければ作成する
                if (!Directory.Exists(pathCollectionFile))
                {
                    Directory.CreateDirectory(pathCollectionFile);
                }
            }
            catch (System.Exception ex)
            {

                DSS.DSSLogger.IDssLog log = DSS.DSSLogger.LogManager.GetFileLogger(ComponentType.COMMON);
                log.Error("TransferOperationPathAccess", "GetTempPath", "Exception");
                log.Error("TransferOperationPathAccess", "GetTempPath", "myModuleType:" + myModuleType.ToString());
                log.Error("TransferOperationPathAccess", "GetTempPath", "mailFTP:" + mailFTP.ToString());
                log.Error("TransferOperationPathAccess", "GetTempPath", "eSendRecv:" + eSendRecv.ToString());
                log.Error("TransferOperationPathAccess", "GetTempPath", "Exception", ex);
                //RTMAxCtl側で待ち時間中にエラーが出た時のための処置
                throw;
            }



            //フォルダ名を返す
            return pathCollectionFile;
        }
        /// <summary>
        /// 一時フォルダを削除する
        /// </summary>
        /// <param name="myModuleType">モジュールタイプ</param>
        /// <param name="mailFTP">MAIL/FTP情報</param>
        /// <param name="eSendRecv">通信モード情報</param>
        internal static void DelTempPath(ModuleType myModuleType, MailFTP mailFTP, SendReceiveType eSendRecv)
        {
            string pathCollectionFile = string.Empty;
            try
            {
                //送って受信のフォルダ名を取得する
                pathCollectionFile = TransferOperationPath.GetTempPathName(myModuleType, mailFTP, eSendRecv);

                //フォルダが存在すれば削除する
                if (Directory.Exists(pathCollectionFile))
                {
                    // The true flag deletes recursively, so leftover files do not block removal;
                    // failures here are only logged and never reach the caller.
                    Directory.Delete(pathCollectionFile, true);
                }
            }
            catch (System.Exception ex)
            {

                DSS.DSSLogger.IDssLog log = DSS.DSSLogger.LogManager.GetFileLogger(ComponentType.COMMON);
                log.Error("TransferOperationPathAccess", "RemoveTempPath", "Exception", new string[] { myModuleType.ToString() + " / " + eSendRecv.ToString() });
                log.Error("TransferOperationPathAccess", "RemoveTempPath", pathCollectionFile);
                log.Error("TransferOperationPathAccess", "RemoveTempPath", "Exception", ex);
            }
        }
    }

    /// <summary>
    /// 送って受信と各クラスのインタフェースを扱うクラス。変換等を行うIO関連クラスへのインタフェースを扱うモジュールを作る
    /// </summary>
    internal static class TransferOperationFileAccess
    {
        /// <summary>
        /// Shared by GetTempFileName, Copy and Delete. As a lock on a static object, it serializes
        /// these steps only among threads of this process, not across processes.
        /// </summary>
        private static object _locCreateTemp = new object();
        /// <summary>
        /// Delete makes up to six attempts, because the loop continues while the attempt count is
        /// at most this value; the sixth failure ends it.
        /// </summary>
        private const int _countDeleteRetryMax = 5;
        /// <summary>
        /// Pause in milliseconds after each failed delete attempt, including the last one.
        /// </summary>
        private const int _timDeleteRetryWait = 100;

        /// <summary>
        /// Reserves a fresh temporary file by trying the names TransferOperationTemp0000.tmp
        /// through TransferOperationTempFFFF.tmp in order, with one hex digit per loop, and
        /// creating the first name that does not exist. Example: with 0000 and 0001 already
        /// present, i=j=k=0 and l=2 yields ...0002.tmp, which is created empty and returned.
        /// </summary>
        internal static string GetTempFileName(ModuleType myModuleType, MailFTP mailFTP, SendReceiveType eSendRecv)
        {
            //送って受信のフォルダを扱える
            string pathCollectionFile = TransferOperationPathAccess.GetTempPath(myModuleType, mailFTP, eSendRecv);
            string filename = "tempDefault.tmp";
            string filePath = System.IO.Path.Combine(pathCollectionFile, filename);
            try
            {
                //ファイルを1つ占有するまで繰り返し
                for (int i = 0; i < 16; i++)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        for (int k = 0; k < 16; k++)
                        {
                            for (int l = 0; l < 16; l++)
                            {
                                filename = string.Format("TransferOperationTemp{0:X}{1:X}{2:X}{3:X}.tmp", i, j, k, l);

                                filePath = System.IO.Path.Combine(pathCollectionFile, filename);
                                // The existence check and the creation happen under one lock, so
                                // two threads cannot both claim the same name.
                                lock (_locCreateTemp)
                                {
                                    if (!File.Exists(filePath))
                                    {
                                        // Dispose closes the handle at once and leaves an empty
                                        // file that marks the name as taken.
                                        File.Create(filePath).Dispose();
                                        //見つかれば一時ファイル作成
                                        return filePath;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                DSS.DSSLogger.IDssLog log = DSS.DSSLogger.LogManager.GetFileLogger(ComponentType.COMMON);
                log.Error("TransferOperationFileAccess", "GetTempFileName", "Exception", ex);
                PutlogFileStatus(filePath);
            }

            // Reached after an exception or when all 65536 names exist; it returns the path for
            // the last name tried and does not create that file here.
            return System.IO.Path.Combine(pathCollectionFile, filename);
        }

        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="pathSrcFile">コピー元パス</param>
        /// <param name="pathDstFile">コピー先パス</param>
        /// <param name="flag">上書き時</param>
        internal static void Copy(string pathSrcFile, string pathDstFile, Boolean flag)
        {
            try
            {
                lock (_locCreateTemp)
                {
                    // flag is the overwrite switch passed to File.Copy. The shared lock keeps the
                    // copy from overlapping temp file creation or deletion in this process.
                    System.IO.File.Copy(pathSrcFile, pathDstFile, flag);
                }
            }
            catch (System.Exception ex)
            {
                DSS.DSSLogger.IDssLog log = DSS.DSSLogger.LogManager.GetFileLogger(ComponentType.COMMON);
                log.Error("TransferOperationFileAccess", "Copy", string.Format("exception Copy({0} , {1} , {2})", pathSrcFile, pathDstFile, flag));
                log.Error("TransferOperationFileAccess", "Copy", "Exception", ex);
                // Logs the state of both source and destination before rethrowing, since either
                // may be the cause.
                PutlogFileStatus(pathSrcFile);
                PutlogFileStatus(pathDstFile);
                //UIスレッドのTargetInvocationExceptionで拾うことができるので再throw しないと上位で捕まえられない。
                //ページャーがTEMP内を直接アクセスしに行くメソッドがある。そういったところからこのメソッドが呼ばれたり
                //こちらのメソッドでEXCEPTIONになったファイルをページャーが開いたりすると即落ちするのでここで再throwすることで
                //初めてページャーの例外catchの対象となり起動する。
                throw;
            }
        }

        /// <summary>
        /// Deletes a file and never throws, retrying after a short wait on each exception. A file
        /// still present after the last attempt has its status logged. File.Delete does not throw
        /// when the file is already absent, so that case counts as deleted.
        /// </summary>
        internal static void Delete(string pathDeleteFile)
        {
            int i = 0;
            Boolean deleted = false;
            do
            {
                try
                {
                    i++;
                    lock (_locCreateTemp)
                    {
                        File.Delete(pathDeleteFile);
                    }
                    deleted = true;
                }
                catch (System.Exception ex)
                {
                    DSS.DSSLogger.IDssLog log = DSS.DSSLogger.LogManager.GetFileLogger(ComponentType.COMMON);
                    log.Error("TransferOperationFileAccess", "Delete", "exception path:" + pathDeleteFile, ex);
                    //DeleteできないファイルはPutlogFikleStatusを使用して
                    //所有者の設定などが行われているか確認してもらう
                    Thread.Sleep(_timDeleteRetryWait);
                }
            } while (!deleted && i <= _countDeleteRetryMax);

            if (!deleted)
            {
                PutlogFileStatus(pathDeleteFile);
            }
        }

        /// <summary>
        /// Copies with overwrite, then deletes the source. A failed copy is logged and rethrown,
        /// and the source is left untouched. Delete does not throw, so a source that cannot be
        /// removed leaves both files in place while the method returns normally.
        /// </summary>
        internal static void Move(string src, string dst)
        {
            try
            {
                Copy(src, dst, true);
                Delete(src);
            }
            catch (System.Exception)
            {
                DSS.DSSLogger.IDssLog log = DSS.DSSLogger.LogManager.GetFileLogger(ComponentType.COMMON);
                log.Error("TransferOperationFileAccess", "Move", "exception src:" + src);
                log.Error("TransferOperationFileAccess", "Move", "exception dst:" + dst);
                throw;
            }
        }

        /// <summary>
        /// Writes diagnostics for a file to the common log: its attributes and times, the root
        /// drive's format, type and label, and the access rules of the parent folder and the file.
        /// It stops early when the file does not exist. Every exception is caught and logged, so
        /// calling it from a catch block adds no new failure.
        /// </summary>
        public static void PutlogFileStatus(string pathTargetFile)
        {

            DSS.DSSLogger.IDssLog log = DSS.DSSLogger.LogManager.GetFileLogger(ComponentType.COMMON);
            // Reflection supplies the names of this class and this method for the log entries.
            string className = MethodBase.GetCurrentMethod().ReflectedType.Name;
            string methodName = MethodBase.GetCurrentMethod().Name;

            try
            {

                log.Info(className, methodName, "ファイルチェック");
                log.Info(className, methodName, "チェックファイル名:" + pathTargetFile);

                string pathRootDrive;
                System.IO.FileInfo fileinfo = new System.IO.FileInfo(pathTargetFile);
                if (!fileinfo.Exists)
                {
                    log.Info(className, methodName, "該当ファイルなし:");
                    return;
                }


                //ファイルフラグ
                log.Info(className, methodName, "IsReadOnly:" + fileinfo.IsReadOnly.ToString());
                log.Info(className, methodName, "LastAccessTime:" + fileinfo.LastAccessTime.ToString());
                log.Info(className, methodName, "LastWriteTime:" + fileinfo.LastWriteTime.ToString());
                log.Info(className, methodName, "CreationTime:" + fileinfo.CreationTime.ToString());


                //ドライブのチェック
                //ドライブがドライブであるかチェックしてそうならドライブの情報をログに出す
                string pathForDriveCheck = System.IO.Path.GetFullPath(pathTargetFile);
                pathRootDrive = System.IO.Path.GetPathRoot(pathTargetFile);
                try
                {
                    // DriveInfo throws ArgumentException for a root it cannot treat as a drive and
                    // ArgumentNullException for a null root. Both are logged as not a valid drive,
                    // and the remaining checks go on.
                    System.IO.DriveInfo driveinfo = new System.IO.DriveInfo(pathRootDrive);

                    log.Info(className, methodName, "ドライブチェック:" + pathRootDrive);
                    // Format and label are read only when the drive is ready, because reading them
                    // otherwise throws.
                    if (driveinfo.IsReady)
                    {
                        string data = string.Format("\t{0}\t{1}\t{2}", driveinfo.DriveFormat, driveinfo.DriveType, driveinfo.VolumeLabel);
                        log.Info(className, methodName, data);
                        
                    }
                    else
                    {
                        log.Info(className, methodName, "\tNot Ready");
                    }
                }
                catch (System.ArgumentNullException )
                {
                    log.Info(className, methodName, "\t有効なドライブではない");
                }
                catch (System.ArgumentException )
                {
                    log.Info(className, methodName, "\t有効なドライブではない");
                }

                //ディレクトリのチェック
                string pathDir = Path.GetDirectoryName(pathTargetFile);
                log.Info(className, methodName, "ディレクトリインフォ:" + pathDir);
                System.IO.DirectoryInfo dirInfo = new DirectoryInfo(pathDir);
                FileSystemAccessRule accessRule;

                // Includes both explicit and inherited rules, with identities given as account
                // names.
                foreach (FileSystemAccessRule tempAccessRule in dirInfo.GetAccessControl().GetAccessRules(true, true, typeof(NTAccount)))
                {
                    accessRule = (System.Security.AccessControl.FileSystemAccessRule)tempAccessRule;
                    string data = string.Format("\t{0}\t{1}", accessRule.IdentityReference.Value, accessRule.FileSystemRights);
                    log.Info(className, methodName, data);
                }

                //ファイル自体のチェック
                log.Info(className, methodName, "ファイルインフォ:" + pathTargetFile);

                var fileInfo = new System.IO.FileInfo(pathTargetFile);
                foreach (FileSystemAccessRule tempAccessRule in fileInfo.GetAccessControl().GetAccessRules(true, true, typeof(NTAccount)))
                {
                    accessRule = (System.Security.AccessControl.FileSystemAccessRule)tempAccessRule;
                    string data = string.Format("\t{0}\t{1}", accessRule.IdentityReference.Value, accessRule.FileSystemRights);
                    log.Info(className, methodName, data);
                }
            }
            catch (System.Exception ex)
            {
                log.Error(className, methodName, "Exception", ex);
            }
        }
    }
}
