/*
 * Two property grid editors for folder cleanup settings, both driving CleaningSettingsDialog.
 * PropertyClean edits a whole Clean value. It converts the option, enabled flag, period and unit
 * into the dialog's OptionManagement enums. On OK it converts them back and rebuilds the Target
 * text. PropertyCleanTarget works when the grid's selected object is itself a Clean: it opens the
 * dialog through its bool constructor, reads back only period and unit, and returns the rebuilt
 * Target string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using DSS.GUIResourceLib;
using DSS.GUIControlLib.OptionDialog;
using OptionManagement;
using DSS.FileOperationLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    ///[クリーンアップ設定]プロパティーの作成
    /// </summary>
    public class PropertyClean : UITypeEditor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PropertyClean()
        {
        }

        /// <summary>
        /// 編集スタイルを取得します。
        /// </summary>
        /// <param name="context">編集コンテキストを指定するITypeDescriptorContextインターフェイス</param>
        /// <returns>編集スタイルの取得時にはModal</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal regardless of context or property type.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// クリーンアップ設定をダイアログで編集します
        /// </summary>
        /// <param name="context">編集コンテキストを指定するITypeDescriptorContextインターフェイス</param>
        /// <param name="provider">編集サービスを取得するためのIserviceProviderインターフェイス</param>
        /// <param name="value">クリーンアップ設定</param>
        /// <returns>クリーンアップ設定</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Log.Output(Log.LogType.Info, "PropertyClean", "EditValue", "イベント発生");

            Clean clean = value as Clean;
            // The dialog's folder type comes from the page's folder when there is one, otherwise
            // from GetFolderType; with no page the dialog keeps its own default.
            DictationFolderPropertyPage prop = context.Instance as DictationFolderPropertyPage;
            CleaningSettingsDialog dlg = new CleaningSettingsDialog();
            if (prop != null)
            {
                if (prop.Folder != null)
                {
                    dlg.type = prop.Folder.FolderType;
                }
                else
                {
                    dlg.type = prop.GetFolderType;
                }
            }

            // Only checkout maps to CHECKOUT and any other option becomes ALLDELETE; on OK,
            // ALLDELETE maps back to always, so a value that was neither checkout nor always comes
            // back as always.
            if (clean.Options == FileOperationLib.FolderAttributes.AutoCleaning.Options.checkout)
            {
                dlg.Option = OptionManagement.FolderCleaningOption.CHECKOUT;
            }
            else
            {
                dlg.Option = OptionManagement.FolderCleaningOption.ALLDELETE;
            }

            //クリーンアップ実行の有無
            dlg.EnableCleaning = clean.Enabled;
            //クリーンアップ対象期間
            dlg.Period = (int)(clean.Condition.Period > 99 ? 1 : clean.Condition.Period);
            //クリーンアップ対象単位
            OptionManagement.FolderPeriodUnit period = OptionManagement.FolderPeriodUnit.MONTH;
            // A unit with no case here leaves the MONTH default in place.
            switch (clean.Condition.Unit)
            {
                case FileOperationLib.FolderAttributes.Conditions.Units.month:
                    period = OptionManagement.FolderPeriodUnit.MONTH;
                    break;
                case FileOperationLib.FolderAttributes.Conditions.Units.week:
                    period = OptionManagement.FolderPeriodUnit.WEEK;
                    break;
                case FileOperationLib.FolderAttributes.Conditions.Units.day:
                    period = OptionManagement.FolderPeriodUnit.DAY;
                    break;
            }
            dlg.Unit = period;
            dlg.StartPosition = FormStartPosition.CenterParent;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.Option == OptionManagement.FolderCleaningOption.CHECKOUT)
                {
                    clean.Options = FileOperationLib.FolderAttributes.AutoCleaning.Options.checkout;
                }
                else
                {
                    clean.Options = FileOperationLib.FolderAttributes.AutoCleaning.Options.always;
                }
                clean.Enabled = dlg.EnableCleaning;
                // The dialog's period is written back as it is, cast to uint.
                clean.Condition.Period = (uint)dlg.Period;
                // A dialog unit with no case here leaves the condition's unit unchanged.
                switch (dlg.Unit)
                {
                    case OptionManagement.FolderPeriodUnit.MONTH:
                        clean.Condition.Unit = FileOperationLib.FolderAttributes.Conditions.Units.month;
                        break;
                    case OptionManagement.FolderPeriodUnit.WEEK:
                        clean.Condition.Unit = FileOperationLib.FolderAttributes.Conditions.Units.week;
                        break;
                    case OptionManagement.FolderPeriodUnit.DAY:
                        clean.Condition.Unit = FileOperationLib.FolderAttributes.Conditions.Units.day;
                        break;
                }
                // Target is rebuilt from the new condition so that its text matches the period and
                // unit just stored.
                clean.Target = clean.CreateTargetString(clean.Condition);
            }
            // A clone is returned after cancel as well, carrying the unchanged settings.
            return (Clean)clean.Clone();
        }
    }

    /// <summary>
    /// [クリーンアップ対象]プロパティーの作成
    /// </summary>
    public class PropertyCleanTarget : UITypeEditor
    {
        #region 開始イベント

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private PropertyCleanTarget()
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">プロパティの型</param>
        public PropertyCleanTarget(Type type)
            : this()
        { }
        #endregion

        #region UITypeEditor メンバ

        /// <summary>
        /// Always modal.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Log.Output(Log.LogType.Info, "PropertyCleanTarget", "EditValue", "イベント発生");

            // The dialog opens only when the grid's selected object is a Clean; otherwise the
            // value is returned untouched.
            if (!(context.Instance is Clean)) return value;
            Clean clean = context.Instance as Clean;
            // The true argument selects the dialog's other constructor; afterwards only period and
            // unit are read from the dialog.
            CleaningSettingsDialog dlg = new CleaningSettingsDialog(true);
            if (clean != null)
            {
                dlg.type = clean.FolderType;
            }
            // Here both ends are clamped, so 0 or 150 become 1 while 45 stays 45.
            dlg.Period = (int)(clean.Condition.Period > 99 || clean.Condition.Period < 1 ? 1 : clean.Condition.Period);
            OptionManagement.FolderPeriodUnit period = OptionManagement.FolderPeriodUnit.MONTH;
            switch (clean.Condition.Unit)
            {
                case FileOperationLib.FolderAttributes.Conditions.Units.month:
                    period = OptionManagement.FolderPeriodUnit.MONTH;
                    break;
                case FileOperationLib.FolderAttributes.Conditions.Units.week:
                    period = OptionManagement.FolderPeriodUnit.WEEK;
                    break;
                case FileOperationLib.FolderAttributes.Conditions.Units.day:
                    period = OptionManagement.FolderPeriodUnit.DAY;
                    break;
            }
            dlg.Unit = period;
            dlg.StartPosition = FormStartPosition.CenterParent;

            // Option and enabled flag are never touched by this editor, only the condition and
            // Target.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                clean.Condition.Period = (uint)dlg.Period;
                switch (dlg.Unit)
                {
                    case OptionManagement.FolderPeriodUnit.MONTH:
                        clean.Condition.Unit = FileOperationLib.FolderAttributes.Conditions.Units.month;
                        break;
                    case OptionManagement.FolderPeriodUnit.WEEK:
                        clean.Condition.Unit = FileOperationLib.FolderAttributes.Conditions.Units.week;
                        break;
                    case OptionManagement.FolderPeriodUnit.DAY:
                        clean.Condition.Unit = FileOperationLib.FolderAttributes.Conditions.Units.day;
                        break;
                }
                clean.Target = clean.CreateTargetString(clean.Condition);
            }
            // The result is a copy of the Target string, rebuilt only on OK; after a cancel it is
            // the existing text.
            return (string)clean.Target.Clone();
        }
        #endregion
    }
}
