using NamedPipeMethod = DSS.UpdateManagerLibrary.NamedPipeMethod;

namespace UAService
{
    /// <summary>
    /// Checks one account on a thread of its own: asks its module for the account
    /// (dssp_msg_get_info) on the module's named pipe, "<module>_<account>". A module that does not
    /// answer is gone without logging out, so the account's logout is queued.
    /// </summary>
    class DiagnosisPerson
    {
        private AccountInfoStruct _clsAccountInfo;      // 診断するアカウント情報
        private AccountQueue _clsAccountQueue;          // アカウント登録要求キュー

        public DiagnosisPerson(AccountInfoStruct clsAccInfo, AccountQueue clsAccQueue)
        {
            _clsAccountInfo = clsAccInfo;
            _clsAccountQueue = clsAccQueue;
        }

        public void ThreadMain()
        {
            NamedPipeMethod namedPipeMethod = new NamedPipeMethod();
            InsideXMLMethod insideXMLMethod = new InsideXMLMethod();
            string strReadMessage = null;

            // モジュールのパイプに情報取得要求を書き込み、応答を読む
            if (namedPipeMethod.ConnectTo(_clsAccountInfo.ModuleName + "_" + _clsAccountInfo.AccountName))
            {
                if (namedPipeMethod.Write(insideXMLMethod.MakeGetInfoRequest(_clsAccountInfo)))
                {
                    strReadMessage = namedPipeMethod.Read();
                }
                namedPipeMethod.Close();
            }

            // 応答がなければログアウト依頼をQueueに追加
            if (strReadMessage == null)
            {
                AccountQueueStruct accQueueStruct = new AccountQueueStruct();
                accQueueStruct.AccInfo = _clsAccountInfo;
                accQueueStruct.AccInfo.Status = "10";
                accQueueStruct.blnAlways = false;
                _clsAccountQueue.Enqueue(accQueueStruct);
            }
        }
    }
}
