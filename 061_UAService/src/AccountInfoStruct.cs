namespace UAService
{
    /// <summary>
    /// 管理しているアカウントの情報
    /// </summary>
    public struct AccountInfoStruct
    {
        public string AccountName;  //アカウント名
        public string ModuleName;   //モジュール名
        /// <summary>
        /// "01" logged in, "10" logged out (as the pipe requests set it).
        /// </summary>
        public string Status;       //ライセンスステータス

        /// <summary>
        /// Every field takes the value given; null marks an account that could not be read.
        /// </summary>
        public AccountInfoStruct(string strInitValue)
        {
            AccountName = strInitValue;
            ModuleName = strInitValue;
            Status = strInitValue;
        }
    }
}
