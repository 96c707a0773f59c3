// Stand-in for Outlook's interop types (see Application.cs): an entry of the address book, an
// Internet (SMTP) address.
namespace Microsoft.Office.Interop.Outlook
{
    public class AddressEntry
    {
        public AddressEntry(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; private set; }

        public string Address { get; private set; }

        public string Type
        {
            get { return "SMTP"; }
        }

        public OlAddressEntryUserType AddressEntryUserType
        {
            get { return OlAddressEntryUserType.olSmtpAddressEntry; }
        }

        public PropertyAccessor PropertyAccessor
        {
            get { return new PropertyAccessor(this); }
        }

        /// <summary>No entry here is an Exchange user.</summary>
        public ExchangeUser GetExchangeUser()
        {
            return null;
        }
    }
}
