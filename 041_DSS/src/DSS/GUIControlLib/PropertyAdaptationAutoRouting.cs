/*
 * Lets a property grid edit an AdaptationAutoRouting value through a modal dialog instead of an
 * inline editor. GetEditStyle chooses the modal style for that property type. EditValue unpacks
 * the value into an enabled flag and a route and passes them to ShowAdaptationAutoRoutingDialog.
 * That method loads the routing rule and the email and FTP profile lists from the option manager
 * through the private getters, then fills the dialog. On OK it writes the edited flag and route
 * back through its ref parameters and saves the rule list with SetConfigRoutingRule; nothing is
 * saved unless the dialog returns OK.
 */
using DSS.GUIControlLib.OptionDialog;
using DSS.GUIResourceLib;
using OptionManagement;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// [自動ルーティング]
    /// プロパティグリッドのUITypeEditorを継承したクラスのため、自動ルーティングのダイアログを修正するときはここじゃないよ
    /// </summary>
    class PropertyAdaptationAutoRouting : System.Drawing.Design.UITypeEditor
    {
        public PropertyAdaptationAutoRouting()
        {

        }

        /// <summary>
        /// スタイルはダイアログタイプで
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown is the fallback for every other property type; Modal is chosen only when a
            // context is supplied and its property type is AdaptationAutoRouting.
            UITypeEditorEditStyle style = UITypeEditorEditStyle.DropDown;

            if ((context != null) && (context.PropertyDescriptor.PropertyType == typeof(AdaptationAutoRouting)))
            {
                style = UITypeEditorEditStyle.Modal;
            }

            return style;
        }

        /// <summary>
        /// CfgWfVRAdaptationRoutingRuleを取得する
        /// </summary>
        /// <returns>取得成功時：CfgWfVRAdaptationRoutingRule
        /// 失敗時：null</returns>
        private static OptionManagement.CfgWfVRAdaptationRoutingRule GetConfigRoutingRule()
        {
            OptionManagement.CfgWfVRAdaptationRoutingRule cfgRoutingRule;
            // Both a non-NoError return and a null out value count as failure, so callers only
            // need to test the result for null.
            OptionManagement.Return ret = UtilDataManager.GetInstance().AppropriateOptionManager.GetCfgWfVRAdaptationRoutingRule(out cfgRoutingRule);
            if ((ret != OptionManagement.Return.NoError) || (cfgRoutingRule == null))
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "optionManager.GetCfgWfVRAdaptationRoutingRule()に失敗");
                return null;
            }

            return cfgRoutingRule;
        }

        /// <summary>
        /// CfgWfVRAdaptationRoutingRuleを設定する
        /// </summary>
        /// <param name="cfgRoutingRule">CfgWfVRAdaptationRoutingRule</param>
        private static void SetConfigRoutingRule(OptionManagement.CfgWfVRAdaptationRoutingRule cfgRoutingRule)
        {
            // A failed save is only logged; the caller gets no result and carries on as if it had
            // succeeded.
            OptionManagement.Return ret = UtilDataManager.GetInstance().AppropriateOptionManager.SetCfgWfVRAdaptationRoutingRule(cfgRoutingRule);
            if (ret != OptionManagement.Return.NoError)
            {
                Log.Output(Log.LogType.Error, System.Reflection.MethodBase.GetCurrentMethod(), "optionManager.SetCfgWfVRAdaptationRoutingRule()に失敗");
            }
        }

        /// <summary>
        /// メール送信先設定一覧を取得する
        /// </summary>
        /// <returns>取得成功時：メール送信先設定一覧
        /// 失敗時：null</returns>
        private static ArrayList GetConfigEmailProfileList()
        {
            ArrayList emailProfileList;
            // Same contract as the rule getter: an error code or a null list is logged and turned
            // into null.
            OptionManagement.Return ret = UtilDataManager.GetInstance().AppropriateOptionManager.GetCfgMfEmailProfileList(out emailProfileList);
            if (ret != OptionManagement.Return.NoError || emailProfileList == null)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "optionManager.GetCfgMfEmailProfileList()に失敗");
                return null;
            }

            return emailProfileList;
        }

        /// <summary>
        /// FTP送信先設定一覧を取得する
        /// </summary>
        /// <returns>取得成功時：FTP送信先設定一覧
        /// 失敗時：null</returns>
        private static ArrayList GetConfigFtpProfileList()
        {
            OptionManagement.IOptionManager om = UtilDataManager.GetInstance().AppropriateOptionManager;
            ArrayList ftpProfileList = null;
            // The list starts as null so that it is null if the call leaves it unset, and the null
            // check below treats that as failure.
            OptionManagement.Return ret = om.GetCfgMfFTPProfileList(out ftpProfileList);
            if (ret != OptionManagement.Return.NoError || ftpProfileList == null)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "optionManager.GetCfgMfFTPProfileList()に失敗");
                return null;
            }

            return ftpProfileList;
        }

        /// <summary>
        /// 自動ルーティングのダイアログ表示
        /// </summary>
        /// <param name="usesAutomaticRouting"></param>
        /// <param name="route"></param>
        /// <returns></returns>
        public static bool ShowAdaptationAutoRoutingDialog(ref bool usesAutomaticRouting, ref OptionManagement.AdaptationRoute route)
        {
            // The using block disposes the dialog on every exit, including the early returns
            // below.
            using (AdaptationAutoRoutingDialog dlg = new AdaptationAutoRoutingDialog())
            {
                // 一時オブジェクト初期化
                // ダイアログクラスではルーティングルールが使用されているがダイアログ自体ではプロパティダイアログが管理している。
                // 各プロパティ情報が変化したらダイアログ（親）が持つ全ページから情報を取得し再構成を行う。
                // このためこのクラスは親からの情報の取得と最後に情報を送信する時のみ使えば良い
                OptionManagement.CfgWfVRAdaptationRoutingRule cfgRoutingRule = GetConfigRoutingRule();
                // Each of the three loads is checked before the dialog is filled; any failure
                // returns false without showing the dialog and leaves both ref arguments
                // unchanged.
                if ((cfgRoutingRule == null) || (cfgRoutingRule.RuleList == null))
                {
                    Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "(cfgRoutingRule == null) || (cfgRoutingRule.RuleList == null)");
                    return false;
                }

                ArrayList emailProfileList = GetConfigEmailProfileList();
                if (emailProfileList == null)
                {
                    Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "emailProfileList == null");
                    return false;
                }

                ArrayList ftpProfileList = GetConfigFtpProfileList();
                if (ftpProfileList == null)
                {
                    Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "ftpProfileList == null");
                    return false;
                }

                // プロパティをダイアログへ
                dlg.UseAutomaticRouting = usesAutomaticRouting;
                // The caller's values go into the dialog as they are and are replaced only after
                // OK.
                dlg.Route = route;
                dlg.RuleList = cfgRoutingRule.RuleList;
                dlg.EmailProfileList = emailProfileList;
                dlg.FtpProfileList = ftpProfileList;

                DialogResult ret = dlg.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    // ダイアログからプロパティへ
                    usesAutomaticRouting = dlg.UseAutomaticRouting;
                    route = dlg.Route;
                    // The edited rule list goes back into the same configuration object that was
                    // loaded, so the save below writes the other settings in it unchanged.
                    cfgRoutingRule.RuleList = dlg.RuleList;

                    // ダイアログからルーティングルールは処理しないため設定
                    SetConfigRoutingRule(cfgRoutingRule);

                    // True is returned even if the save just above failed, because
                    // SetConfigRoutingRule reports nothing back.
                    return true;
                }
            }
            // Reached when the dialog closes with anything other than OK; nothing is written back
            // or saved.
            return false;
        }

        /// <summary>
        /// EditStyle = Modalで使用するダイアログの作成
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            MethodBase mb = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, mb, "イベント発生");

            object ret = null;

            // For any other property type, ret stays null.
            if (context.PropertyDescriptor.PropertyType == typeof(AdaptationAutoRouting))
            {
                AdaptationAutoRouting property = value as AdaptationAutoRouting;
                bool usesAutomaticRouting = property.Enabled;
                // The route is kept as text on the property, converted to AdaptationRoute for the
                // dialog, and turned back into text with ToText on success.
                OptionManagement.AdaptationRoute route = AdaptationAutoRouting.ToAdaptationRoute(property.Route);

                if (ShowAdaptationAutoRoutingDialog(ref usesAutomaticRouting, ref route))
                {
                    property.Enabled = usesAutomaticRouting;
                    property.Route = AdaptationAutoRouting.ToText(route);
                }
                // A clone is returned whether or not the dialog succeeded, so the grid always gets
                // a new instance; after a cancel it holds the unchanged values.
                ret = property.Clone();
            }

            return ret;
        }
    }
}
