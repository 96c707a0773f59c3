/*
 * Holds one language entry, with an ID, a display name and a sort position that defaults to 0.
 * Glossary.GetLanguageList fills it from the library's own entries, and the sort property is
 * spelled SortOder.
 */
namespace Minoza.Audio.Resource.GUIResource
{
    public class LanguageXML
    {
        /// <summary>言語ID</summary>
        private string id;
        /// <summary>言語名</summary>
        private string name;
        /// <summary>並び順</summary>
        private int sortOrder = 0;

        /// <summary>言語ID</summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>言語名</summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>並び順</summary>
        public int SortOder
        {
            get { return sortOrder; }
            set { sortOrder = value; }
        }

    }
}
