// Stand-in for Outlook's interop types (see Application.cs): the address dialog. No one can pick
// names here: showing it resolves the names it holds against the address book, as when the user
// presses OK, and drops those that do not resolve when resolution is forced.
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public class SelectNamesDialog
    {
        public SelectNamesDialog(Application application, NameSpace session)
        {
            Application = application;
            Recipients = new Recipients(session);
        }

        public Application Application { get; private set; }

        public Recipients Recipients { get; private set; }

        public string Caption { get; set; }

        public bool ForceResolution { get; set; }

        public OlDefaultSelectNamesDisplayMode DisplayMode { get; private set; }

        public void SetDefaultDisplayMode(OlDefaultSelectNamesDisplayMode defaultMode)
        {
            DisplayMode = defaultMode;
        }

        public bool Display()
        {
            Recipients.ResolveAll();
            if (ForceResolution)
            {
                foreach (Recipient recipient in Recipients.Cast<Recipient>().Where(item => !item.Resolved))
                {
                    recipient.Delete();
                }
            }
            return true;
        }
    }
}
