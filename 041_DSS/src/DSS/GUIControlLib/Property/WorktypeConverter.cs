/*
 * Gives the work type property a fixed drop-down in a property grid, filled from the work type ID
 * list of the DictationPropertyPageForDM being edited.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// ワークタイプのドロップリスト用の変換クラス
    /// </summary>
    internal class WorktypeConverter : StringConverter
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
            if (((DictationPropertyPageForDM)context.Instance) != null)
            {
                // That list gets an empty entry in front whenever it exists, so a blank work type
                // can always be picked.
                return new StandardValuesCollection((System.Collections.ICollection)((DictationPropertyPageForDM)context.Instance).workTypeIDList);
            }
            // A null instance gives no list.
            return null;
        }

        /// <summary>
        /// Restricts input to the listed values.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
