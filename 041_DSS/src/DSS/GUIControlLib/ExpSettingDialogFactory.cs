/*
 * Picks the settings dialog for the current Express mode. GetDialog takes the shared OptionManager
 * from UtilDataManager and builds either the recording or the playback dialog around it, based on
 * ExpressParams.Mode. SettingTitle supplies the localized title that both dialogs return.
 */
using System.Text;
using DSS.GUIControlLib.OptionDialog;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// ダイアログファクトリークラス
    /// <remarks>
    /// GetDialogメソッドを使用すると、開くべきダイアログを生成して返します。
    /// </remarks>
    /// </summary>
    public static class ExpSettingDialogFactory
    {
        /// <summary>
        /// 設定ダイアログ取得
        /// </summary>
        /// <returns>編集モードによる設定ダイアログ</returns>
        public static SettingDialogBase GetDialog()
        {
            // オプション管理オブジェクト取得
            OptionManager objOptionManager = UtilDataManager.GetInstance().OptionManager;

            SettingDialogBase objDialog = null;

            // Only Rec selects the recording dialog. Play and any other mode value fall through to
            // the playback dialog, so the method never returns null.
            switch (ExpressParams.Mode)
            {
                case ExpressMode.Rec:
                    objDialog = new ExpressRecSettingDialog(objOptionManager);
                    break;
                case ExpressMode.Play:
                default:
                    objDialog = new ExpressPlaySettingDialog(objOptionManager);
                    break;
            }

            return objDialog;
        }

        /// <summary>
        /// 設定ダイアログタイトル取得
        /// </summary>
        public static string SettingTitle
        {
            get
            {
                // The title is read from the glossary on every access; it is not cached.
                return GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.ODMSEXPRESS_SETTING);
            }
        }
    }
}
