/*
 * Playback variant of the Express settings dialog. It hands the OptionManager to
 * SettingDialogBase, makes the base's cancel button respond to Escape, marks its kind as
 * ExpressPlaySetting, and uses the factory's shared title.
 */
using System.Windows.Forms;
using DSS.GUIControlLib.OptionDialog;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 設定ダイアログ
    /// </summary>
    public partial class ExpressPlaySettingDialog : SettingDialogBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExpressPlaySettingDialog(OptionManager objOptionManager)
            : base(objOptionManager)
        {
            InitializeComponent();
            // btnCancel comes from the base class, so it already exists by the time the
            // constructor body runs.
            this.CancelButton = this.btnCancel;
            this.SettingTypeKind = SettingType.ExpressPlaySetting;
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public override string Title
        {
            get
            {
                return ExpSettingDialogFactory.SettingTitle;
            }
        }
    }
}
