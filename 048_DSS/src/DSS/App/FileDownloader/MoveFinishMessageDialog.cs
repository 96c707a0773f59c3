/*
 * Shows a variant of the download-finished message whose link label text comes from glossary entry
 * 80037, with the clickable part of the link moved to start at a computed offset.
 */
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    /// <summary>
    ///  Move completion message dialog.
    /// </summary>
    public class MoveFinishMessageDialog : DownloadFinishMessageDialog
    {
        public MoveFinishMessageDialog()
        {
            this.DescriptionLinkLabelText = Glossary.GetString(80037);
            try
            {
                LinkArea linkArea = this.DescriptionLinkLabelLinkArea;
                // The offset is the text length plus 2 plus the integer in entry 80039: a
                // 30-character text and an entry of "5" give a start of 37. If that entry does not
                // parse, the exception is only logged, and the text set above stays with the link
                // area unchanged.
                int start = (DescriptionLinkLabelText.Length + 2) + int.Parse(Glossary.GetString(80039));
                linkArea.Start = start;
                this.DescriptionLinkLabelLinkArea = linkArea;
            }
            catch (System.Exception exception)
            {
                DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", exception);
            }
        }		
        
    }
}
