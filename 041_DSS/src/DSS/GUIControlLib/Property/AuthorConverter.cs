/*
 * Turns the author property into a drop-down in a property grid. The standard values are the
 * author ID list of the DictationPropertyPageForDM being edited, and the list is exclusive, so
 * only listed IDs can be chosen.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// 作者のドロップリスト用の変換クラス
    /// </summary>
    internal class AuthorConverter : StringConverter
    {
        /// <summary>
        /// スコープ内のリストの取得
        /// </summary>
        /// <param name="context">objectのプロパティを提供します。</param>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// スコープ内のリストの取得
        /// </summary>
        /// <param name="context">objectのコンテキスト</param>
        /// <returns>objectのプロパティ</returns>
        public override TypeConverter.StandardValuesCollection
        GetStandardValues(ITypeDescriptorContext context)
        {
            // プロパティ設定リストアウトの為にnullチェック
            if (((DictationPropertyPageForDM)context.Instance) != null)
            {
                // The list may start with an empty entry, added when the edited dictation has no
                // author, so that blank current value still appears.
                return new StandardValuesCollection((System.Collections.ICollection)((DictationPropertyPageForDM)context.Instance).authorIDList);
            }
            return null;
        }

        /// <summary>
        /// 指定されたコンテキスト（書式指定の文脈情報を提供するオブジェクト）を使用する場合、
        /// TypeConverter で GetStandardValues メソッドでサポートされている標準値のみを制御するかどうかを示す値を返す
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True keeps the user from typing a value outside the list.
            return true;
        }
    }
}
