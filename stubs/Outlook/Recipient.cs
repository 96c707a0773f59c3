// Stand-in for Outlook's interop types (see Application.cs): one recipient, resolved to a mail
// address through its collection.
namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Resolve sets the address once, through the owning collection's Lookup; until then Resolved
    /// is false and AddressEntry is null.
    /// </summary>
    public class Recipient
    {
        private readonly Recipients m_owner;

        public Recipient(Recipients owner, string name)
        {
            m_owner = owner;
            Name = name;
            Type = (int)OlMailRecipientType.olTo;
        }

        public string Name { get; private set; }

        public string Address { get; private set; }

        public int Type { get; set; }

        public bool Resolved
        {
            get { return Address != null; }
        }

        public AddressEntry AddressEntry
        {
            get { return Resolved ? new AddressEntry(Name, Address) : null; }
        }

        public bool Resolve()
        {
            if (!Resolved)
            {
                Address = m_owner.Lookup(Name);
            }
            return Resolved;
        }

        public void Delete()
        {
            m_owner.Remove(this);
        }

        internal void SetAddress(string address)
        {
            Address = address;
        }
    }
}
