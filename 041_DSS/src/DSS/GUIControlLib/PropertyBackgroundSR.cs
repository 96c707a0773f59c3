/*
 * Edits a BackgroundSpeechRecognition property through BackgroundSpeechRecognitionDialog, either
 * from a property grid via EditValue or directly via the static ShowBKSRDialog. Both paths choose
 * the dialog's folder type from the property's FolderType. They hand the dialog a copy of the rule
 * list, so the property's own list is untouched on cancel. On OK they copy the recognition flag,
 * target file and rule list back. EditValue first requires the VR general setting to be on and the
 * UtilityLib speech engine check to pass; if either fails it shows a message and returns the value
 * unchanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DSS.FileOperationLib;
using DSS.GUIControlLib.OptionDialog;
using System.Drawing.Design;
using System.Reflection;
using DSS.UtilityLib;
using DSS.GUIResourceLib;


namespace DSS.GUIControlLib
{
    /// <summary>
    /// [バックグラウンド音声認識]
    /// プロパティグリッドのUITypeEditorを継承したクラスのため、バックグラウンド音声認識のダイアログを修正するときはここじゃないよ
    /// </summary>
    class PropertyBackgroundSR : System.Drawing.Design.UITypeEditor
    {
        #region コンストラクタ
        public PropertyBackgroundSR()
        { }
        #endregion

        #region UITypeEditor メンバ

        /// <summary>
        /// スタイルはダイアログタイプで
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown for any other type; Modal only with a context whose property type is
            // BackgroundSpeechRecognition.
            UITypeEditorEditStyle style = UITypeEditorEditStyle.DropDown;

            if ((context != null) && (context.PropertyDescriptor.PropertyType == typeof(BackgroundSpeechRecognition)))
            {
                style = UITypeEditorEditStyle.Modal;
            }

            return style;
        }

        /// <summary>
        /// バックグラウンド音声認識の設定用ダイアログ
        /// </summary>
        /// <param name="property">BackgroundSpeechRecognition</param>
        /// <returns>true:処理正常</returns>
        public static bool ShowBKSRDialog(BackgroundSpeechRecognition property)
        {
            try
            {
                BackgroundSpeechRecognitionDialog.BackgroundSRFolderType type = BackgroundSpeechRecognitionDialog.BackgroundSRFolderType.DownloadTray;
                // Only DictationInbox maps to Inbox; every other folder type maps to DownloadTray.
                if (property.FolderType == FolderType.DictationInbox)
                {
                    type = BackgroundSpeechRecognitionDialog.BackgroundSRFolderType.Inbox;
                }
                else
                {
                    type = BackgroundSpeechRecognitionDialog.BackgroundSRFolderType.DownloadTray;
                }

                using (BackgroundSpeechRecognitionDialog dialog = new BackgroundSpeechRecognitionDialog(type))
                {
                    // 一時オブジェクト初期化
                    dialog.AddToRecognition = true; //ダイアログ上では常に自動ルーティングを有効にしておく。
                    // The target file text is converted to the dialog's enum here and back with
                    // ToText on OK.
                    dialog.FunctionValue = BackgroundSpeechRecognition.ToBackgroundSRAddToRecognition(property.TargetFile);

                    //ダイアログ上で現在のルールを編集できないためコピーを返す事にする。
                    dialog.RuleList = OptionManagement.CfgWfRule.ListCopy(property.RuleList);

                    DialogResult ret = dialog.ShowDialog();
                    if (ret == DialogResult.OK)
                    {
                        // ダイアログからプロパティへ
                        property.Enabled = dialog.AddToRecognition;
                        // Enabled and AutoEnqueue are both set from the one dialog value, so after
                        // OK they always agree.
                        property.AutoEnqueue = dialog.AddToRecognition;
                        property.TargetFile = BackgroundSpeechRecognition.ToText(dialog.FunctionValue);
                        property.RuleList = dialog.RuleList;


                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from building the dialog or from writing back, is logged
                // and turned into false.
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), ex.Message, ex);
            }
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
            Log.Output(Log.LogType.Info, MethodBase.GetCurrentMethod(), "イベント発生");

            object ret = null;

            if (context.PropertyDescriptor.PropertyType == typeof(BackgroundSpeechRecognition))
            {
                // 一時オブジェクト初期化
                BackgroundSpeechRecognition property = value as BackgroundSpeechRecognition;

                // ダイアログボタンの活性制御
                OptionManagement.IOptionManager optionManager = UtilDataManager.GetInstance().AppropriateOptionManager;
                OptionManagement.CfgWfVRGeneral cfg = null;
                optionManager.GetCfgWfVRGeneral(out cfg);
                // Only a value of exactly 1 counts as enabled, and the dialog opens only when the
                // engine check on the next line passes as well.
                bool useDictationApplication = cfg.uiEnableVR == 1;
                bool installDragonSpeech = (UtilityLib.DragonSpeech.IsValid());

                if (useDictationApplication && installDragonSpeech)
                {
                    using (BackgroundSpeechRecognitionDialog dialog = new BackgroundSpeechRecognitionDialog(property.FolderType == FolderType.DictationInbox ? BackgroundSpeechRecognitionDialog.BackgroundSRFolderType.Inbox : BackgroundSpeechRecognitionDialog.BackgroundSRFolderType.DownloadTray))
                    {
                        // プロパティからダイアログへ
                        dialog.AddToRecognition = property.AutoEnqueue;
                        dialog.FunctionValue = BackgroundSpeechRecognition.ToBackgroundSRAddToRecognition(property.TargetFile);
                        dialog.RuleList = OptionManagement.CfgWfRule.ListCopy(property.RuleList);

                        DialogResult ret_dialog = dialog.ShowDialog();
                        if (ret_dialog == DialogResult.OK)
                        {
                            // ダイアログからプロパティへ
                            property.Enabled = dialog.AddToRecognition;
                            property.AutoEnqueue = dialog.AddToRecognition;
                            property.TargetFile = BackgroundSpeechRecognition.ToText(dialog.FunctionValue);
                            property.RuleList = dialog.RuleList;
                        }
                    }

                    // The clone is returned after OK and after cancel alike.
                    ret = property.Clone();
                }
                else
                {
                    // Here the same instance is returned instead of a clone, and none of its
                    // fields is changed.
                    MessageBox.Show(GUIResourceLib.Glossary.GetString(4573), context.PropertyDescriptor.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ret = property;
                }
            }

            return ret;
        }
        #endregion
    }
}
