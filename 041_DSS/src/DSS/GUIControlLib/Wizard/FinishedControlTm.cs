/*
 * Finished wizard page variant whose constructor swaps the description label text for a glossary
 * string.
 */
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Wizard
{
    public class FinishedControlTm : FinishedControl
    {
        public FinishedControlTm()
        {
            this.lblDescription.Text = Glossary.GetString(4656);
        }
    }
}
