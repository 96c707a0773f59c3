/*
 * Adapts an Outlook SelectNamesDialog to IOutlookAddressDialog. Recipients exposes the dialog's
 * recipients through an OutlookRecipients wrapper. Display sets the mode, caption and forced
 * resolution, restores the active explorer window, shows the dialog, and minimizes that window
 * afterwards.
 */
using OutlookInterop = Microsoft.Office.Interop.Outlook;

namespace SOLLATRA.Mail
{
    internal class OutlookAddressDialog : IOutlookAddressDialog
    {
        private OutlookInterop.SelectNamesDialog m_dialog;
        public OutlookAddressDialog(OutlookInterop.SelectNamesDialog dialog)
        {
            this.m_dialog = dialog;
        }

        public IOutlookRecipients Recipients
        {
            get 
            {
                // A new wrapper is built on each access, around the dialog's own Recipients
                // collection.
                return new OutlookRecipients(m_dialog.Recipients);
            }
        }

        public void Display(string caption, AddressDialogMode mode)
        {
            if (mode == AddressDialogMode.Mail)
            {
                m_dialog.SetDefaultDisplayMode(OutlookInterop.OlDefaultSelectNamesDisplayMode.olDefaultMail);
            }
            else
            {
                m_dialog.SetDefaultDisplayMode(OutlookInterop.OlDefaultSelectNamesDisplayMode.olDefaultSingleName);
            }

            m_dialog.Caption = caption;
            m_dialog.ForceResolution = true;

            // ActiveWindow can be another window type, for which the as cast yields null; then the
            // window state is left alone before and after the dialog.
            OutlookInterop.Explorer exp = m_dialog.Application.ActiveWindow() as OutlookInterop.Explorer;
            if (exp != null)
            {
                exp.Activate();
                exp.WindowState = Microsoft.Office.Interop.Outlook.OlWindowState.olNormalWindow;
            }
            
            m_dialog.Display();

            if (exp != null)
            {
                exp.WindowState = Microsoft.Office.Interop.Outlook.OlWindowState.olMinimized;
            }
        }
    }
}
