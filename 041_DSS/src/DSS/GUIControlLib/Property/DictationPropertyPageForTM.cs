/*
 * Shows a dictation's author and work type for editing in a property grid. Setting Dictation also
 * points the option item at that dictation and loads its option data. Each editable setter acts
 * only when the value actually differs: it validates the new text, stores the checked result on
 * the dictation, and then saves the dictation through EditDictationMethod.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using DSS.UtilityLib;
using DSS.DictationLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// DictationファイルのProperty情報を扱うクラス(テキスト作成者用）
    /// </summary>
    public class DictationPropertyPageForTM: DictationFilePropertyPage
    {
        /// <summary>
        /// 口述ファイルプロパティ
        /// </summary>
        [Browsable(false)]
        public override DictationReference Dictation
        {
            get
            {
                return dictation;
            }
            set
            {
                dictation = value;
                // The option item and the dictation are switched together, so the options loaded
                // below belong to the new dictation.
                optionItem.Dictation = dictation;
                if (dictation.OptionItemData != null)
                {
                    this.optionItem.Options = dictation.OptionItemData.ToArray();
                }
                else
                {
                    // Clears options left from an earlier dictation when this one has none.
                    this.optionItem.Options = null;
                }
            }
        }
        
        /// <summary>
        /// 作者プロパティ
        /// </summary>
        [
        ResourceCategory(Res.Id.AuthorSettingReference),
        ResourceDescription(Res.Id.AuthorDescription),
        ReadOnly(false),
        ColumnType(GeneralDataGridView.ColumnType.Author)
        ]
        public override string Author
        {
            get
            {
                //作者IDが未設定の場合は空文字を返す
                if (dictation.AuthorID == null)
                {
                    return "";
                }
                // Shown upper-cased: a stored "ab12" appears as "AB12", and a null ID shows as
                // empty text.
                return dictation.AuthorID.ToUpper();
            }
            set 
            {
                // Compared case-sensitively against the stored ID, so confirming "AB12" over a
                // stored "ab12" still counts as a change and is validated and saved.
                if (String.Compare(dictation.AuthorID, value) != 0)
                {
                    // The checked result, not the raw input, is what gets stored, so the saved ID
                    // can differ from what was typed.
                    StringCheck.CheckStringResult ssca = StringCheck.CheckVer3AuthorIDString(value, 0);
                    dictation.AuthorID = ssca.resultCheckStr;
                    // 口述ファイルのプロパティを更新する
                    EditDictationMethod(dictation, out commandSpec);
                }
            }
        }

        /// <summary>
        /// ワークタイププロパティ
        /// </summary>
        [
        ResourceCategory(Res.Id.AuthorSettingReference),
        ResourceDescription(Res.Id.WorkTypeDescription),
        ReadOnly(false),
        ColumnType(GeneralDataGridView.ColumnType.WorkType)
        ]
        public override string WorkType
        {
            get
            {
                return dictation.WorkTypeID;
            }
            set 
            {
                if (String.Compare(dictation.WorkTypeID, value) != 0)
                {
                    StringCheck.CheckStringResult sscw = StringCheck.CheckWorktypeIDString(value, 0);
                    dictation.WorkTypeID = sscw.resultCheckStr;
                    // Runs after the work type is stored and before saving, so the saved dictation
                    // carries the options for the new work type.
                    DSSDataGridView.SetOptionItems(dictation.WorkTypeID, dictation);
                    // 口述ファイルのプロパティを更新する
                    EditDictationMethod(dictation, out commandSpec);
                }
            }
        }
    }
}
