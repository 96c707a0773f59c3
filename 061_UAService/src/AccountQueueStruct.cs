namespace UAService
{
    /// <summary>
    /// 管理しているアカウントの操作情報
    /// </summary>
    public struct AccountQueueStruct
    {
        public AccountInfoStruct AccInfo;  //管理しているアカウントの情報
        /// <summary>
        /// True means the account is used without an expiry.
        /// </summary>
        public bool blnAlways;      //無期限で使用するかしないか
    }
}
