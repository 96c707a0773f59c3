using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;

using DSS.UtilityLib;
using DSS.DictationLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// DictationファイルのProperty情報を扱うクラス(デスクトップ口述管理用）
    /// </summary>
    public class DictationPropertyPageForDM : DictationFilePropertyPage
    {
        /// <summary>The author id of a dictation without an author.</summary>
        internal const string NO_AUTHOR_ID = "";

        /// <summary>
        /// ワークタイプリストの取得プロパティ
        /// </summary>
        /// <remarks>
        /// ドロップリスト表示用
        /// </remarks>
        internal IList<string> workTypeIDList
        {
            // A new list is built on every read, with a blank first entry so the drop-down can
            // clear the work type. If the option item returns null, the result is null.
            get
            {
                if (this.optionItem != null)
                {
                    IList<string> list = this.optionItem.GetWorkTypeIDList(this.optionItem.WorkTypeID);
                    if (list != null)
                    {
                        list.Insert(0, "");
                    }
                    return list;
                }

                return null;
            }
        }

        /// <summary>
        /// 作者リストの取得プロパティ
        /// </summary>
        /// <remarks>
        /// ドロップリスト表示用
        /// </remarks>
        internal IList<string> authorIDList
        {
            get
            {
                if (this.optionItem != null)
                {
                    IList<string> list = this.optionItem.GetAuthorIDList(this.optionItem.WorkTypeID);
                    if (list != null)
                    {
                        // A no-author entry is put in front when this dictation has no author, so the
                        // current value still shows in the drop-down. (The check was written against a
                        // version table and a dictation file class that exist nowhere; the dictation
                        // of this page and its empty author id are what it names.)
                        if (this.dictation != null && string.IsNullOrEmpty(this.dictation.AuthorID))
                        {
                            list.Insert( 0, NO_AUTHOR_ID );
                        }
                    }
                    return list;
                }

                return null;
            }
        }

    }
}
