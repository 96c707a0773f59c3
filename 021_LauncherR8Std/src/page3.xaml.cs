/*
 * Page with three launch links: the MSI target, CITRIX_Installation and TERMINA_Installation. Its
 * texts come from Glossary and are reloaded whenever GlobalNotify reports a language change.
 * Hovering a title underlines it, and clicking bolds it before Invoker starts the program, passing
 * the glossary's initial language.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LauncherR8Std
{
    public partial class Page3 : Page
	{
        public Page3()
		{
            InitializeComponent();
            // InitializeComponent runs first, so TextBlock1 to TextBlock6 exist before SetString
            // or a language-change callback touches them.
            GlobalNotify.GetInstance().LangCmbSelChangedEH += new GlobalNotify.CallLangCmbSelChangedEH(LangCmbSelChangedEH);
            SetString();
		}
	
        void ExecuteClickAction(int index)
        {
            // Indexes 0, 1 and 2 map to TextBlock1, TextBlock3 and TextBlock5, the clickable
            // titles; the even-numbered blocks hold descriptions and are not styled.
            CommonAction.ExecuteClickAction(new TextBlock[] { TextBlock1, TextBlock3, TextBlock5 }, index);
        }

        // 翻訳用の文字列をセットする
        private void SetString()
        {
            TextBlock1.Text = Glossary.GetString(launcher.IDS_DORVETRO_MSI);
            TextBlock2.Text = Glossary.GetString(launcher.IDS_DORVETRO_MSI_DESC);
            TextBlock3.Text = Glossary.GetString(launcher.IDS_CITRIX_VD_TITLE);
            TextBlock4.Text = Glossary.GetString(launcher.IDS_CITRIX_VD_DESC);
            TextBlock5.Text = Glossary.GetString(launcher.IDS_TS_VD_TITLE);
            TextBlock6.Text = Glossary.GetString(launcher.IDS_TS_VD_DESC);
        }

        private void LangCmbSelChangedEH()
        {
            SetString();
        }

        private void TextBlock1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteClickAction(0);
            // The language comes from Glossary.GetInitLanguage, not from anything on the page, and
            // Invoke needs it to be a LanguageDictionary key.
            Invoker.Invoke(Invoker.InvokeTarget.DORVETRO_MSI, Glossary.GetInitLanguage());
        }

        private void TextBlock1_MouseEnter(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteEnterAction(this, TextBlock1);
        }

        private void TextBlock1_MouseLeave(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteLeaveAction(this, TextBlock1);
        }

        private void TextBlock3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteClickAction(1);
            // For this installer target the click may start nothing while another install runs,
            // though the title is already bolded.
            Invoker.Invoke(Invoker.InvokeTarget.CITRIX_Installation, Glossary.GetInitLanguage());
        }

        private void TextBlock3_MouseEnter(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteEnterAction(this, TextBlock3);
        }

        private void TextBlock3_MouseLeave(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteLeaveAction(this, TextBlock3);
        }

        private void TextBlock5_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteClickAction(2);
            Invoker.Invoke(Invoker.InvokeTarget.TERMINA_Installation, Glossary.GetInitLanguage());
        }

        private void TextBlock5_MouseLeave(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteLeaveAction(this, TextBlock5);
        }

        private void TextBlock5_MouseEnter(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteEnterAction(this, TextBlock5);
        }
    }
}
