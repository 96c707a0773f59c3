using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using DSS.UtilityLib;
using DSS.DictationLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// DictationファイルのProperty情報を扱うクラス(テキスト作成者用）
    /// </summary>
    public class DictationPropertyPageForTMRecycleBox : DictationPropertyPageForTM
    {
        /// <summary>
        /// 原稿場所プロパティ
        /// </summary>
        /// <remarks>
        /// プロパティパネルに「参照」を表示する為に、ReadOnly属性を付加する
        /// </remarks>
        [Browsable(true)]
        public override string OriginalLocation { get { return base.OriginalLocation; } }
    }
}
