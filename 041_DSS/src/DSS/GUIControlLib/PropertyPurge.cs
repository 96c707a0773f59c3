/*
 * Declares a property-grid editor for a purge setting that asks for a modal editing style. It also
 * holds two helpers that map between uint flags and bool.
 */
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
    /// プロパティの「削除日付指定」を編集するためのユーザインターフェースクラス
    /// </summary>
    class PropertyPurge : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PropertyPurge()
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
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// uint型の数値をbool値へ変換する
        /// </summary>
        /// <param name="value">uint型の値</param>
        /// <returns>bool値</returns>
        private bool UintToBool(uint value)
        {
            // Only exactly 1 is true: 0, 2 or any other value gives false, so
            // BoolToUint(UintToBool(2)) yields 0.
            return (value == 1 ? true : false);
        }

        /// <summary>
        /// bool値をuint型の数値へ変換する
        /// </summary>
        /// <param name="value">bool値</param>
        /// <returns>uint型の値</returns>
        private uint BoolToUint(bool value)
        {
            // Produces only 0 or 1.
            return (value == true ? (uint)1 : (uint)0);
        }
    }
}
