/*
 * Reuses the download-finished dialog for finished file moves by replacing its description text
 * with string 80037 and moving the link area's start.
 */
using System.Windows.Forms;
using DSS.DialogBox;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// このクラスはファイル移動完了を表すダイアログボックスです。
    /// </summary>
    public class MoveFinishMessageDialog : DownloadFinishMessageDialog
    {
        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        public MoveFinishMessageDialog()
        {
            this.DescriptionLinkLabelText = Glossary.GetString(80037);
            try
            {
                var linkArea = this.DescriptionLinkLabelLinkArea;
                // New start = text length + 2 + the integer parsed from string 80039, e.g. 30
                // characters and 5 give 37. A parse failure is logged, leaving the inherited link
                // area.
                var start = this.DescriptionLinkLabelText.Length + 2;
                start += int.Parse(Glossary.GetString(80039));
                linkArea.Start = start;
                this.DescriptionLinkLabelLinkArea = linkArea;
            }
            catch(System.Exception ex)
            {
                DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex);
                return;
            }
        }
    }
}
