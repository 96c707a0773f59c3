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
                        // A no-author entry is put in front only when this dictation has no author
                        // and the list is short enough, so the current value still shows in the
                        // drop-down.
                        if (( list.Count <= VersionCheck.VERSION3_1_0409_0013 ) && ( DictationInfo.AuthorID == DictationFile.NO_AUTHOR_ID))
                        {
                            list.Insert( 0, DictationFile.NO_AUTHOR_ID );
                        }
                    }
                    return list;
                }

                return null;
            }
        }

    }
}
