/*
 * Keeps account records in an ArrayList and lets callers read them by position or by account name
 * plus module name, and insert or replace them by name, with each access made under the list's
 * SyncRoot lock.
 */
namespace UAService
{
    /// <summary>
    /// The indexer is declared new, so it hides ArrayList's int indexer; code that holds the table
    /// through an ArrayList reference reaches the base indexer instead, without this lock.
    /// </summary>
    class AccountTable:System.Collections.ArrayList
    {
        /// <summary>
        /// indexer
        /// 以下のいずれかで参照、代入することができる
        /// ・object[int]
        /// ・object[AccountInfoStruct]
        /// </summary>
        public new AccountInfoStruct this[object objIndex]
        {
            get
            {
                // This empty record is returned unchanged when the key is null, when it has
                // another type, or when nothing matches, so a miss gives a default record rather
                // than an exception.
                AccountInfoStruct clsResult = new AccountInfoStruct(null);
                int intCounter;

                lock (SyncRoot)
                {
                    if (null != objIndex)
                    {
                        if (objIndex.GetType() == typeof(int))
                        {   // パラメータの型が(int)の場合
                            // An int key reads by position; an index outside 0 to Count-1 throws
                            // ArgumentOutOfRangeException from ArrayList.
                            intCounter = (int)objIndex;
                            clsResult = (AccountInfoStruct)base[intCounter];
                        }
                        else if (objIndex.GetType() == typeof(AccountInfoStruct))
                        {   // パラメータの型が(AccountInfoStruct)の場合
                            foreach (AccountInfoStruct clsInfo in this)
                            {
                                // Entries match when both AccountName and ModuleName are equal,
                                // other fields are ignored, and the first match wins.
                                if ((clsInfo.AccountName == ((AccountInfoStruct)objIndex).AccountName)
                                 && (clsInfo.ModuleName == ((AccountInfoStruct)objIndex).ModuleName))
                                {
                                    clsResult = clsInfo;
                                    break;
                                }
                            }
                        }
                    }
                }

                return clsResult;
            }
            set
            {
                int intResult;
                int intMax;
                int intCounter;

                lock (SyncRoot)
                {
                    intResult = -1;
                    intMax = base.Count;

                    // Only an AccountInfoStruct key changes the table; an int key leaves it as it
                    // was.
                    if (objIndex.GetType() == typeof(AccountInfoStruct))
                    {
                        for(intCounter = 0; 
                            intCounter < intMax;
                            intCounter++)
                        {
                            if ((((AccountInfoStruct)base[intCounter]).AccountName == ((AccountInfoStruct)objIndex).AccountName) 
                             && (((AccountInfoStruct)base[intCounter]).ModuleName == ((AccountInfoStruct)objIndex).ModuleName))
                            {
                                intResult = intCounter;
                                break;
                            }
                        }
                        // The matching entry is replaced by the assigned value, otherwise the
                        // value is appended; e.g. with only (A, M1) stored, key (A, M1) overwrites
                        // index 0 and key (A, M2) adds index 1.
                        if (intResult >= 0)
                        {
                            base[intResult] = value;
                        }
                        else
                        {
                            base.Add(value);
                        }
                    }
                }
            }
        }
    }
}
