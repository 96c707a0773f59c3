// Stand-in for Outlook's interop types (see Application.cs): the main window, which keeps its state.
namespace Microsoft.Office.Interop.Outlook
{
    public class Explorer
    {
        public OlWindowState WindowState { get; set; }

        public void Activate()
        {
            WindowState = OlWindowState.olNormalWindow;
        }
    }
}
