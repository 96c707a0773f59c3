/*
 * Shows the first launcher page: two labels whose text comes from the glossary by numeric ID and
 * is refreshed whenever GlobalNotify reports a language change. Clicking TextBlock1 highlights it
 * through CommonAction and then starts the InstallationGuide target through Invoker, passing the
 * glossary's initial language.
 */
using System.Windows.Controls;
using System.Windows.Input;
using GlossaryLibForLauncher;

namespace LauncherR8Std
{
    /// <summary>
    /// Page1.xaml の相互作用ロジック
    /// </summary>
    public partial class Page1 : Page
    {
        public Page1()
        {
            InitializeComponent();

            GlobalNotify.GetInstance().LangCmbSelChangedEH += LangCmbSelChangedEH;

            SetString();
        }

        private void SetString()
        {
            TextBlock1.Text = Glossary.GetString(20003);
            TextBlock2.Text = Glossary.GetString(20004);
        }

        /// <summary>
        /// 言語コンボボックス選択変更イベントハンドラ
        /// </summary>
        private void LangCmbSelChangedEH()
        {
            SetString();
        }

        private void ExecuteClickAction(int index)
        {
            // Only TextBlock1 is in the array, so 0 is the only index this page passes.
            CommonAction.ExecuteClickAction(new TextBlock[] { TextBlock1 }, index);
        }

        #region Event Handler

        private void TextBlock1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteClickAction(0);
            Invoker.Invoke(Invoker.InvokeTarget.InstallationGuide, Glossary.GetInitLanguage());
        }

        private void TextBlock1_MouseEnter(object sender, MouseEventArgs e)
        {
            // The underline is added on enter and cleared by setting null on leave, in addition to
            // CommonAction's own hover handling.
            TextBlock1.TextDecorations = System.Windows.TextDecorations.Underline;

            CommonAction.ExecuteEnterAction(this, TextBlock1);
        }

        private void TextBlock1_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock1.TextDecorations = null;

            CommonAction.ExecuteLeaveAction(this, TextBlock1);
        }

        #endregion Event Handler
    }
}
