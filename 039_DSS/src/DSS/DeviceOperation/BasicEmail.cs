/*
 * Holds per-author email address lists keyed by a ushort author number, with one lock value for
 * the whole set. Clone shares the dictionary between copies, while DeepClone copies it entry by
 * entry and copies each AuthorMailList through that class's own DeepClone. An author's active
 * profile number starts at the Def value until it is set.
 */
using System;
using System.Collections.Generic;
namespace DSS.DeviceOperation
{
    /// <summary>
    /// Basic Email List情報を管理するクラス
    /// </summary>
    public class BasicEmail : ICloneable
    {
        /// <summary>
        /// ディフォルト認証情報のキー
        /// </summary>
        public enum AuthorProfile : int
        {
            /// <summary>
            /// 65535 equals ushort.MaxValue, so the cast in AuthorMailList's field initializer
            /// keeps the value exactly.
            /// </summary>
            Def = 65535,
        }

        /// <summary>
        /// Basic Email List
        /// </summary>
        public Dictionary<ushort, AuthorMailList>   authorMailList = new Dictionary<ushort, AuthorMailList>();
        /// <summary>
        /// Basic Email Listのロック情報
        /// </summary>
        public LockSetting                          basicMailLockSetting;

        #region ICloneable メンバ
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public object Clone()
        {
            // Shallow copy: authorMailList is the same dictionary in both instances.
            return MemberwiseClone();
        }
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス（含：インスタンスの設定リストetc）</returns>
        public BasicEmail DeepClone()
        {
            BasicEmail temp                         = new BasicEmail();

            temp.basicMailLockSetting               = this.basicMailLockSetting;

            temp.authorMailList                     = new Dictionary<ushort, AuthorMailList>();
            foreach (var item in this.authorMailList)
            {
                // Keys come from an existing dictionary, so Add cannot hit a duplicate; a null
                // value throws here.
                temp.authorMailList.Add( item.Key, item.Value.DeepClone() );
            }

            return temp;
        }
        #endregion
    }
    /// <summary>
    /// AuthorMailList情報を管理するクラス
    /// </summary>
    public class AuthorMailList : ICloneable
    {
        /// <summary>
        /// Email Address一覧
        /// </summary>
        public List<string> MailAddress = new List<string>();

        /// <summary>
        /// デフォルトのメールプロファイル番号
        /// </summary>
        public ushort activeMailProfileNo = (ushort)BasicEmail.AuthorProfile.Def;

        #region ICloneable メンバ
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public object Clone()
        {
            // Shallow copy: the MailAddress list is shared with the original.
            return MemberwiseClone();
        }
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス（含：インスタンスの設定リストetc）</returns>
        public AuthorMailList DeepClone()
        {
            AuthorMailList temp = new AuthorMailList();
            temp.activeMailProfileNo = this.activeMailProfileNo;
            temp.MailAddress = new List<string>();
            // Copying the strings one by one gives the copy its own list; the strings themselves
            // are shared, which is enough because strings cannot change.
            foreach (var item in this.MailAddress)
            {
                temp.MailAddress.Add(item);
            }

            return temp;
        }
        #endregion
    }

}
