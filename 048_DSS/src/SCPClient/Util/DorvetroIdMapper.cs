/*
 * Converts names between a local spelling and an upper-case form with ä, ö and ü spelled out,
 * through one shared instance. Each forward mapping records the converted form as a key pointing
 * to its input, so a later reverse mapping of that key returns the exact original. Keys never seen
 * fall back to lower-casing, so umlauts and case come back only for values mapped forward earlier
 * in the same process.
 */
using System.Collections.Generic;

namespace SCPClient.Util
{
    class DorvetroIdMapper
    {
        const string logComponent = "ID Mapper";

        /// <summary>
        /// Created lazily by Get and then reused, so both tables are shared by every caller.
        /// </summary>
        private static DorvetroIdMapper instance;

        /// <summary>
        /// Key is the converted form; value is the last original that produced it.
        /// </summary>
        private Dictionary<string, string> usernameTranslation = new Dictionary<string, string>();
        private Dictionary<string, string> worktypeTranslation = new Dictionary<string, string>();

        public static DorvetroIdMapper Get()
        {
            if (instance == null)
            {
                instance = new DorvetroIdMapper();
            }
            return instance;
        }

        /// <summary>
        /// With error set to true, any call to this method fails to compile.
        /// </summary>
        [System.Obsolete("Unnecessary as of SCP 7.1", true)]
        public string MapUsernameForDorvetro(string usernameScp)
        {
            // Example: "Müller" becomes "Mueller", then "MUELLER". Only lower-case umlauts are
            // replaced, and a null input throws.
            string usernameDorvetro = usernameScp.Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").ToUpper();
            if (!usernameTranslation.ContainsKey(usernameDorvetro))
            {
                Log.Debug(logComponent, "Mapping username '" + usernameScp + "' to: '" + usernameDorvetro + "'", Log.Meta.Message);
            }
            // Overwritten on each call, so if "müller" and "Mueller" both give "MUELLER", reverse
            // mapping returns whichever came later.
            usernameTranslation[usernameDorvetro] = usernameScp;

            return usernameDorvetro;
        }

        [System.Obsolete("Unnecessary as of SCP 7.1", true)]
        public string MapUsernameFromDorvetro(string usernameDorvetro)
        {
            string usernameScp;
            string newUsernameScp;
            if (usernameTranslation.TryGetValue(usernameDorvetro, out newUsernameScp))
            {
                usernameScp = newUsernameScp;
            }
            else
            {
                // An unmapped "MUELLER" returns "mueller", with no umlaut restored.
                usernameScp = usernameDorvetro.ToLower();
            }
            Log.Debug(logComponent, "Mapping username '" + usernameDorvetro + "' back to: '" + usernameScp + "'", Log.Meta.Message);

            return usernameScp;
        }

        public string MapWorktypeForDorvetro(string worktypeScp)
        {
            string worktypeDorvetro = worktypeScp.Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").ToUpper();
            if (!worktypeTranslation.ContainsKey(worktypeDorvetro))
            {
                Log.Debug(logComponent, "Mapping worktype '" + worktypeScp + "' to: '" + worktypeDorvetro + "'", Log.Meta.Message);
            }
            // Same overwrite rule as for usernames: the latest original wins for a shared key.
            worktypeTranslation[worktypeDorvetro] = worktypeScp;

            return worktypeDorvetro;
        }

        public string MapWorktypeFromDorvetro(string worktypeDorvetro)
        {
            string worktypeScp;
            string newWorktypeScp;
            if (worktypeTranslation.TryGetValue(worktypeDorvetro, out newWorktypeScp))
            {
                worktypeScp = newWorktypeScp;
            }
            else
            {
                // An unmapped "UEBER" returns "ueber".
                worktypeScp = worktypeDorvetro.ToLower();
            }
            Log.Debug(logComponent, "Mapping username '" + worktypeDorvetro + "' back to: '" + worktypeScp + "'", Log.Meta.Message);

            return worktypeScp;
        }
    }
}
