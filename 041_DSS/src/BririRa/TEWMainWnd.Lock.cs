/*
 * Adds one static lock object, shared by every instance of the main window class.
 */
using DSS.GUIControlLib;
using System.Security.AccessControl;
using System.Windows.Forms;

namespace BririRa
{
    public partial class TEWMainWnd : System.Windows.Forms.Form
    {
        private static readonly object _lock = new object();
    }
}
