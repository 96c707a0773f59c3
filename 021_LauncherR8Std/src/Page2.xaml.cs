/*
 * Shows a launcher page with two glossary-driven labels that are refreshed when GlobalNotify
 * reports a language change. Clicking TextBlock1 highlights it through CommonAction and then
 * invokes the WCS_Installation target with the glossary's initial language; TextBlock2 only
 * receives text.
 */
using System.Windows.Controls;
using System.Windows.Input;
using GlossaryLibForLauncher;

namespace LauncherR8Std
{
    /// <summary>
    /// Page2.xaml の相互作用ロジック
    /// </summary>
    public partial class Page2 : Page
    {
        public Page2()
        {
            InitializeComponent();

            GlobalNotify.GetInstance().LangCmbSelChangedEH += LangCmbSelChangedEH;

            SetString();
        }

        private void ExecuteClickAction(int index)
        {
            // The array holds only TextBlock1, so index 0 is the only valid value here.
            CommonAction.ExecuteClickAction(new TextBlock[] { TextBlock1 }, index);
        }

        #region Event Handler

        private void SetString()
        {
            TextBlock1.Text = Glossary.GetString(20012);
            TextBlock2.Text = Glossary.GetString(20013);
        }

        /// <summary>
        /// 言語コンボボックス選択変更イベントハンドラ
        /// </summary>
        private void LangCmbSelChangedEH()
        {
            SetString();
        }

        private void TextBlock1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteClickAction(0);
            // Highlighting runs before the launch call, so the clicked label is already marked
            // whatever Invoke then does.
            Invoker.Invoke(Invoker.InvokeTarget.WCS_Installation, Glossary.GetInitLanguage());
        }

        private void TextBlock1_MouseEnter(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteEnterAction(this, TextBlock1);
        }

        private void TextBlock1_MouseLeave(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteLeaveAction(this, TextBlock1);
        }

        #endregion Event Handler
    }
}
