using System;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace UAService
{
    /// <summary>
    /// The licence-account service. Between start and stop it serves the modules' requests on the
    /// named pipe (InsideAccessManager), hands the queued logins and logouts on to the licence
    /// manager (LM) and tells a waiting login the LM's answer, answers the LM's queries about an
    /// account from the account table, and has DiagnosisTimer check the accounts.
    /// Its settings are HKLM values under _cRegPath: the LM's address and port, and the address and
    /// port the LM reaches the service at.
    /// </summary>
    public class UAService : ServiceBase
    {
        //! レジストリ
        internal const string _cRegPath = @"SOFTWARE\Minoza\ODMSR6\UAService";
        //! LMのアドレス、ポート番号、更新日時
        internal const string _cRegKeyServerName = "ServerName";
        internal const string _cRegKeyServerPort = "ServerPort";
        internal const string _cRegKeyUpdateTime = "UpdateTime";
        //! LMからの確認要求を受けるアドレス、ポート番号
        private const string _cRegKeyIPAddress = "IPAddress";
        private const string _cRegKeyPort = "Port";

        //! 監視間隔、通信エラー時の再試行間隔（msec)
        public const int InsideAccessManagerCycleTime = 1000;

        //! LM情報 (null: レジストリから読み直す)
        private static string _strLMIPAddress;
        private static int _intLMPort;
        private static readonly object _objLMInfoLock = new object();

        private AccountTable _clsAccountTable;                  //! アカウント情報保持テーブル
        private AccountQueue _clsAccountQueue;                  //! アカウント登録要求キュー
        private InsideAccessManager _clsInsideAccessManager;    //! パイプ要求処理
        private LicenseNotice _dlgLicenseNotice;                //! ログイン要求へのライセンス通知
        private DiagnosisTimer _clsDiagnosisTimer;              //! アカウント診断
        private Thread[] _clsThreads;

        public UAService()
        {
            ServiceName = "UAService";
        }

        public static string LMIPAddress
        {
            get
            {
                ReadLMInfo();
                return _strLMIPAddress;
            }
        }

        public static int LMPort
        {
            get
            {
                ReadLMInfo();
                return _intLMPort;
            }
        }

        public static string ComputerName
        {
            get { return Environment.MachineName; }
        }

        public static string IPAddress
        {
            get { return Convert.ToString(GetRegistryValue(_cRegKeyIPAddress, string.Empty)); }
        }

        public static int Port
        {
            get { return Convert.ToInt32(GetRegistryValue(_cRegKeyPort, 0)); }
        }

        /// <summary>
        /// Forgets the LM's address and port, so that they are read from the registry again.
        /// </summary>
        public static void ClearLMInfo()
        {
            lock (_objLMInfoLock)
            {
                _strLMIPAddress = null;
            }
        }

        private static void ReadLMInfo()
        {
            lock (_objLMInfoLock)
            {
                if (_strLMIPAddress == null)
                {
                    _strLMIPAddress = Convert.ToString(GetRegistryValue(_cRegKeyServerName, string.Empty));
                    _intLMPort = Convert.ToInt32(GetRegistryValue(_cRegKeyServerPort, 0));
                }
            }
        }

        private static object GetRegistryValue(string strName, object objDefault)
        {
            using (RegistryKey rKey = Registry.LocalMachine.OpenSubKey(_cRegPath))
            {
                return (rKey == null) ? objDefault : rKey.GetValue(strName, objDefault);
            }
        }

        protected override void OnStart(string[] args)
        {
            ApplicationLog.AppStart();

            _clsAccountTable = new AccountTable();
            _clsAccountQueue = new AccountQueue();
            _clsInsideAccessManager = new InsideAccessManager(_clsAccountQueue);
            _dlgLicenseNotice = new LicenseNotice(_clsInsideAccessManager.LicenseNotice);

            _clsThreads = new Thread[] {
                new Thread(new ThreadStart(_clsInsideAccessManager.ThreadMain)),
                new Thread(new ThreadStart(AccountQueueThreadMain)),
                new Thread(new ThreadStart(OutsideAccessThreadMain)) };
            foreach (Thread clsThread in _clsThreads)
            {
                clsThread.IsBackground = true;
                clsThread.Start();
            }

            _clsDiagnosisTimer = new DiagnosisTimer(_clsAccountTable, _clsAccountQueue);
            _clsDiagnosisTimer.Start();
        }

        protected override void OnStop()
        {
            _clsDiagnosisTimer.Stop();
            foreach (Thread clsThread in _clsThreads)
            {
                clsThread.Abort();
            }

            ApplicationLog.AppStop();
        }

        /// <summary>
        /// Takes the logins and logouts from the queue and reports each to the LM. A login is kept
        /// in the account table and the LM's result goes to the login waiting for it; a logout takes
        /// the account out of the table, and one of an account the table does not hold is an error.
        /// When the LM can't be reached the error is logged and the request tried again after
        /// InsideAccessManagerCycleTime.
        /// </summary>
        private void AccountQueueThreadMain()
        {
            AccountQueueStruct accQueueStruct;
            AccountInfoStruct accRegistered;
            int intResult;

            while (true)
            {
                accQueueStruct = _clsAccountQueue.Dequeue();

                //! キューが空
                if (accQueueStruct.AccInfo.AccountName == null)
                {
                    Thread.Sleep(InsideAccessManagerCycleTime);
                    continue;
                }

                accRegistered = _clsAccountTable[accQueueStruct.AccInfo];
                if (!accQueueStruct.blnAlways && accRegistered.AccountName == null)
                {
                    ApplicationLog.Error(this.ToString(), string.Format("{0} ({1:D})\n{2} {3}", ResultCode.CannotDelAccount,
                        ResultCode.CannotDelAccount, accQueueStruct.AccInfo.AccountName, accQueueStruct.AccInfo.ModuleName));
                    continue;
                }

                if (!SendReg(accQueueStruct.AccInfo, out intResult))
                {
                    ApplicationLog.Error(this.ToString(), string.Format("LM communication error ({0}:{1})", LMIPAddress, LMPort));
                    Thread.Sleep(InsideAccessManagerCycleTime);
                    _clsAccountQueue.Enqueue(accQueueStruct);
                    continue;
                }

                if (accQueueStruct.blnAlways)
                {
                    _clsAccountTable[accQueueStruct.AccInfo] = accQueueStruct.AccInfo;
                    _dlgLicenseNotice(intResult);
                }
                else
                {
                    lock (_clsAccountTable.SyncRoot)
                    {
                        _clsAccountTable.Remove(accRegistered);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the account to the LM (send_reg_account_R6) and gives its result code, -1 for an
        /// answer that can't be read. False when the LM does not answer.
        /// </summary>
        private bool SendReg(AccountInfoStruct accInfo, out int intResult)
        {
            HTTPMethod http = new HTTPMethod();
            OutsideXMLMethod outsideXmlMethod = new OutsideXMLMethod();
            string strWriteMessage = outsideXmlMethod.MakeSendRequest(accInfo);
            string strReadMessage;

            intResult = -1;
            if (!http.Connect(LMIPAddress, LMPort) || !http.Write(strWriteMessage))
            {
                return false;
            }
            ApplicationLog.SendRegLog(strWriteMessage);

            strReadMessage = http.Read();
            if (strReadMessage == null)
            {
                return false;
            }

            intResult = outsideXmlMethod.AnalyzeSendResponse(strReadMessage);
            if (intResult == -1)
            {
                ApplicationLog.BadResultReceive(strReadMessage);
            }
            return true;
        }

        /// <summary>
        /// Answers the LM's queries about an account (query_reg_account) at IPAddress:Port with the
        /// account as the account table holds it; a query that can't be read gets 400 Bad Request.
        /// </summary>
        private void OutsideAccessThreadMain()
        {
            HTTPMethod http = new HTTPMethod();
            OutsideXMLMethod outsideXmlMethod = new OutsideXMLMethod();
            string strReadMessage;
            AccountInfoStruct accInfo;

            while (true)
            {
                if (!http.Listen(IPAddress, Port))
                {
                    Thread.Sleep(InsideAccessManagerCycleTime);
                    continue;
                }

                strReadMessage = http.Read();
                accInfo = outsideXmlMethod.AnalyzeQueryRequest(strReadMessage);
                if (accInfo.AccountName == null)
                {
                    ApplicationLog.BadResultReceive(strReadMessage);
                    http.BadRequestSend();
                }
                else
                {
                    http.Write(outsideXmlMethod.MakeQueryResponse(_clsAccountTable[accInfo]));
                }
                http.Close();
            }
        }
    }
}
