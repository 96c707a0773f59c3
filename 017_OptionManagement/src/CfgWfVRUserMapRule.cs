
/*
 * Holds one mapping rule: an author ID, a DNS profile, a vocabulary, real-time and background
 * dictionary sources each kept as a string and a number, and a default marker. It has no behavior
 * beyond its properties and Clone. CfgWfVRDragonDM treats the rule whose uiDefault is 1 as the
 * default.
 */
namespace OptionManagement
{
    public class CfgWfVRUserMapRule
    {
        /// <summary>
        /// All strings start empty and all numbers start at 0, so a new rule has no profile and is
        /// not the default.
        /// </summary>
        private string _strAuthorID = string.Empty;
        public string strAuthorID
        {
            get
            {
                return _strAuthorID;
            }
            set
            {
                _strAuthorID = value;
            }
        }

        private string _strDnsProfile = string.Empty;
        public string strDnsProfile
        {
            get
            {
                return _strDnsProfile;
            }
            set
            {
                _strDnsProfile = value;
            }
        }

        //Vocabulary
        private string _strVocabulary = string.Empty;

        public string strVocabulary
        {
            get
            {
                return _strVocabulary;
            }
            set
            {
                _strVocabulary = value;
            }
        }

        /// <summary>
        /// The string and numeric dictionary source fields are independent, and setting one does
        /// not change the other.
        /// </summary>
        private string _strDicSourceRT = string.Empty;
        public string strDicSourceRT
        {
            get
            {
                return _strDicSourceRT;
            }
            set
            {
                _strDicSourceRT = value;
            }
        }

        private uint _uiDicSourceRT = 0;
        public uint uiDicSourceRT
        {
            get
            {
                return _uiDicSourceRT;
            }
            set
            {
                _uiDicSourceRT = value;
            }
        }

        private string _strDicSourceBG = string.Empty;
        public string strDicSourceBG
        {
            get
            {
                return _strDicSourceBG;
            }
            set
            {
                _strDicSourceBG = value;
            }
        }

        private uint _uiDicSourceBG = 0;
        public uint uiDicSourceBG
        {
            get
            {
                return _uiDicSourceBG;
            }
            set
            {
                _uiDicSourceBG = value;
            }
        }

        /// <summary>
        /// CfgWfVRDragonDM's single-rule read picks the first rule whose value here is exactly 1.
        /// Any other value, 2 included, does not mark the default.
        /// </summary>
        private uint _uiDefault = 0;
        public uint uiDefault
        {
            get
            {
                return _uiDefault;
            }
            set
            {
                _uiDefault = value;
            }
        }

        /// <summary>
        /// Copies all eight properties into a new rule. Since strings are immutable, changing the
        /// copy never alters the original. A property added later is left at its initial value in
        /// the copy unless it is also added here.
        /// </summary>
        public CfgWfVRUserMapRule Clone()
        {
            CfgWfVRUserMapRule newMap = new CfgWfVRUserMapRule();
            newMap.strAuthorID = this.strAuthorID;
            newMap.strDnsProfile = this.strDnsProfile;
            newMap.strVocabulary = this.strVocabulary;
            newMap.strDicSourceRT = this.strDicSourceRT;
            newMap.uiDicSourceRT = this.uiDicSourceRT;
            newMap.strDicSourceBG = this.strDicSourceBG;
            newMap.uiDicSourceBG = this.uiDicSourceBG;
            newMap.uiDefault = this.uiDefault;
            return newMap;
        }
    }
}
