/*
 * Holds one language entry. ID and Name start empty and SortOrder at 0. VelvodorDataKeep fills one
 * entry from each i18n folder's LanguageProfile.xml and then orders the list by SortOrder.
 */
namespace GlossaryLibrary
{
    public class LanguageXML
    {
        private string id;
        private string name;
        private int sortOrder;

        public LanguageXML()
        {
            this.id = string.Empty;
            this.name = string.Empty;
            this.sortOrder = 0;
        }

        public string ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public int SortOrder
        {
            get { return this.sortOrder; }
            set { this.sortOrder = value; }
        }
    }
}
