// Stand-in for Outlook's interop types (see Application.cs): an Exchange user (none exist here).
namespace Microsoft.Office.Interop.Outlook
{
    public class ExchangeUser
    {
        public string PrimarySmtpAddress { get; set; }
    }
}
