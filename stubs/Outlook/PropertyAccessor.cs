// Stand-in for Outlook's interop types (see Application.cs): the MAPI properties of an address
// entry; it knows the SMTP address property.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public class PropertyAccessor
    {
        private const string PR_SMTP_ADDRESS = "http://schemas.microsoft.com/mapi/proptag/0x39FE001E";
        private readonly AddressEntry m_entry;

        public PropertyAccessor(AddressEntry entry)
        {
            m_entry = entry;
        }

        public string GetProperty(string SchemaName)
        {
            if (SchemaName != PR_SMTP_ADDRESS)
            {
                throw new COMException("The property " + SchemaName + " is unknown.");
            }
            return m_entry.Address;
        }
    }
}
