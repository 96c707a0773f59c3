/*
 * Page with two launch links, for the DCP_Installation and ODTD_Installation targets, built like
 * Page3. Glossary text is set on construction and on each language change, and hovering underlines
 * a title and shows a hand cursor. A click bolds the title before Invoker starts the program.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LauncherR8Std
{
    public partial class Page4 : Page
	{
        public Page4()
		{
            InitializeComponent();
            GlobalNotify.GetInstance().LangCmbSelChangedEH += new GlobalNotify.CallLangCmbSelChangedEH(LangCmbSelChangedEH);
            SetString();
		}

        void ExecuteClickAction(int index)
        {
            // Only the two titles, TextBlock1 and TextBlock3, take part; index 0 or 1 bolds one
            // and resets the other.
            CommonAction.ExecuteClickAction(new TextBlock[] { TextBlock1, TextBlock3 }, index);
        }

        // 翻訳用の文字列をセットする
        private void SetString()
        {
            // Odd blocks hold titles and even blocks their descriptions; calling this again
            // overwrites all four texts in the newly selected language.
            TextBlock1.Text = Glossary.GetString(launcher.IDS_DCP_INSTALLATION);
            TextBlock2.Text = Glossary.GetString(launcher.IDS_DCP_INSTALLATION_DESC);
            TextBlock3.Text = Glossary.GetString(launcher.IDS_DORVETRO_DOWNLOADER_TOOL_DPM);
            TextBlock4.Text = Glossary.GetString(launcher.IDS_ODTD_DESC);
        }

        private void LangCmbSelChangedEH()
        {
            SetString();
        }

        private void TextBlock1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteClickAction(0);
            Invoker.Invoke(Invoker.InvokeTarget.DCP_Installation, Glossary.GetInitLanguage());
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
            // Both targets on this page are installer targets, so each click first passes
            // Invoker's busy check and gets a /l locale option.
            Invoker.Invoke(Invoker.InvokeTarget.ODTD_Installation, Glossary.GetInitLanguage());
        }

        private void TextBlock3_MouseEnter(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteEnterAction(this, TextBlock3);
        }

        private void TextBlock3_MouseLeave(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteLeaveAction(this, TextBlock3);
        }
    }
}
