/*
 * Holds one language: its three-letter id, display name and locale id. The setters are private, so
 * values are assigned only through Set.
 */
namespace LauncherR8Std
{
    public class LanguageInfo
    {
        public enum SetResult
        {
            SetSuccess,
            SetErrDataEmpty,
        };

        public string LanguageID
        {
            get;
            private set;
        }

        public string LanguageName
        {
            get;
            private set;
        }

        public int LocaleID
        {
            get;
            private set;
        }

        public SetResult Set(string languageID, string languageName, int localeID)
        {
            SetResult result = SetResult.SetSuccess;

            // Both strings must be non-empty. Otherwise nothing is assigned, earlier values stay,
            // and SetErrDataEmpty is returned. The locale id is never checked.
            if (!string.IsNullOrEmpty(languageID) &&
                !string.IsNullOrEmpty(languageName))
            {
                LanguageID = languageID;
                LanguageName = languageName;
                LocaleID = localeID;
            }
            else
            {
                result = SetResult.SetErrDataEmpty;
            }

            return result;
        }
    }
}
