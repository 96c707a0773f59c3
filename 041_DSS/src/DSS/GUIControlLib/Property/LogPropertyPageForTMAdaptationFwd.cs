/*
 * Adds nothing to LogFilePropertyPage; it inherits all of its behaviour unchanged.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using DSS.UtilityLib;

namespace DSS.GUIControlLib.Property
{
    public class LogPropertyPageForTMAdaptationFwd : LogFilePropertyPage
    {
    }
}
