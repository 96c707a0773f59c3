using System.Windows.Forms;
using DSS.GUIControlLib.OptionDialog;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 設定ダイアログ
    /// </summary>
    public partial class ExpressRecSettingDialog : SettingDialogBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExpressRecSettingDialog(OptionManager objOptionManager)
            : base(objOptionManager)
        {
            InitializeComponent();
            // Esc closes the dialog through the cancel button of the base dialog.
            this.CancelButton = this.btnCancel;
            // Marks this as the recording variant. The playback dialog sets ExpressPlaySetting
            // instead.
            this.SettingTypeKind = SettingType.ExpressRecSetting;
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public override string Title
        {
            get
            {
                // Both Express dialogs share one title.
                return ExpSettingDialogFactory.SettingTitle;
            }
        }
    }
}
