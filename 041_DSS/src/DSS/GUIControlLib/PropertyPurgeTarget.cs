using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using DSS.FolderLib;
using DSS.DictationLib;
using DSS.GUIControlLib.Property;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// プロパティの「削除対象フォルダ」を編集するためのユーザインターフェースクラス
    /// </summary>
    class PropertyPurgeTarget : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PropertyPurgeTarget()
            : base()
        {
        }

        /// <summary>
        /// コンボレベルで値の編集を指示する
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <returns>編集のスタイル</returns>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Shows a "..." button that opens a dialog, although the EditValue below does not use
            // the dialog.
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// uint型の数値をbool値へ変換する
        /// </summary>
        /// <param name="value">uint型の値</param>
        /// <returns>bool値</returns>
        private bool UintToBool(uint value)
        {
            // Only exactly 1 is true; any other value is false.
            return (value == 1 ? true : false);
        }

        /// <summary>
        /// bool値をuint型の数値へ変換する
        /// </summary>
        /// <param name="value">bool値</param>
        /// <returns>uint型の値</returns>
        private uint BoolToUint(bool value)
        {
            // Gives 1 for true and 0 for false, matching UintToBool.
            return (value == true ? (uint)1 : (uint)0);
        }

        /// <summary>
        /// プロパティの値の編集を行う
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <param name="provider">プロバイダ</param>
        /// <param name="value">値</param>
        /// <returns>編集後の値</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Returns null whatever value comes in, so the grid receives null as the edited value.
            return null;
        }
    }
}
