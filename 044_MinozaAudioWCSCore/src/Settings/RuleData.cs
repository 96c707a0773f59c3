/*
 * Holds one routing rule: an author ID, a worktype ID and a destination path. It is serialized as
 * a data contract with members in the order author, worktype, destination. The default constructor
 * sets all three to empty strings, while the three-argument constructor stores its arguments as
 * given, including null. CompareTo tests the rule against a pair of incoming IDs.
 */
using System;
using System.Runtime.Serialization;

namespace Minoza.Audio.WCSCore.Settings
{
    /// <summary>
    /// ルール毎の振り分け先・操作権情報
    /// </summary>
    [DataContract]
    public class RuleData
    {
        /// <summary>
        /// author ID
        /// </summary>
        private string authorID;

        /// <summary>
        /// worktype ID
        /// </summary>
        private string worktypeID;

        /// <summary>
        /// 振分先パス
        /// </summary>
        private string destination;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public RuleData()
        {
            authorID = String.Empty;
            worktypeID = String.Empty;
            destination = String.Empty;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="author">author ID</param>
        /// <param name="worktype">worktype ID</param>
        /// <param name="destination">振分先</param>
        public RuleData(string author, string worktype, string destination)
        {
            // No null check is made here; a null author or worktype passed to this constructor
            // counts as blank in CompareTo.
            authorID = author;
            worktypeID = worktype;
            this.destination = destination;
        }

        /// <summary>
        /// ルールのAuthor ID を取得・設定する。
        /// </summary>
        [DataMember(Order = 0)]
        public string AuthorID
        {
            set
            {
                authorID = value;
            }
            get
            {
                return authorID;
            }
        }

        /// <summary>
        /// ルールのWorktype ID を取得・設定する。
        /// </summary>
        [DataMember(Order = 1)]
        public string WorktypeID
        {
            set
            {
                worktypeID = value;
            }
            get
            {
                return worktypeID;
            }
        }

        /// <summary>
        /// ルールの振分先のフルパスを取得・設定する。<para/>
        /// 相対パスで分類先を作成する場合、先頭にカレントディレクトリを意味する".\"を付加する。
        /// </summary>
        [DataMember(Order = 2)]
        public string Destination
        {
            set
            {
                destination = value;
            }
            get
            {
                return destination;
            }
        }

        /// <summary>
        /// 指定したAuthor ID, Worktype IDに合致するかどうかを判定する。<para/>
        /// 合致条件は、指定したIDとこのインスタンスの持つID が一致していること。<para/>
        /// ただし、ID は大文字小文字を区別しない。<para/>
        /// また、このインスタンスの持つID に空文字が設定されている場合、どのような値が指定されても合致すると判定する。
        /// </summary>
        /// <param name="authorID">比較対象のAuthor ID。</param>
        /// <param name="worktypeID">比較対象のWorktype ID。</param>
        public bool CompareTo(string authorID, string worktypeID)
        {
            // A rule with both IDs null or empty never matches, so an all-blank rule cannot catch
            // every request. Once at least one ID is set, the blank one acts as a wildcard.
            if (string.IsNullOrEmpty(this.authorID) && string.IsNullOrEmpty(this.worktypeID))
            {
                return false;
            }
            // Null inputs are turned into empty strings so the ToUpper calls below cannot throw.
            if (authorID == null)
            {
                authorID = string.Empty;
            }
            if (worktypeID == null)
            {
                worktypeID = string.Empty;
            }
            // Comparison is case-insensitive because both sides are upper-cased. Example: rule
            // author "ABC" with an empty worktype matches ("abc", "anything"). Rule author "ABC"
            // with worktype "W1", checked against ("abc", "w2"), fails on the worktype and returns
            // false.
            if (string.IsNullOrEmpty(this.authorID) || this.authorID.ToUpper() == authorID.ToUpper())
            {
                if (string.IsNullOrEmpty(this.worktypeID) || this.worktypeID.ToUpper() == worktypeID.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
