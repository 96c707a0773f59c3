using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using DSS.UtilityLib;
using DSS.DictationLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// DictationファイルのProperty情報を扱うクラス(デスクトップ口述管理用）
    /// </summary>
    public class DictationPropertyPageForDMBackup : DictationPropertyPageForDM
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
