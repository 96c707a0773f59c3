/*
 * Reads and writes one user's File Downloader settings as a flat key-to-value dictionary through
 * ApiConnection. Load fetches the profile, converts each value by key pattern, fills two empty
 * path defaults and caches the result for five seconds. Save skips the server when the fresh cache
 * already holds equivalent settings; otherwise it replaces the cache, converts the values back and
 * posts them. The cache and ApiConnection are static, so every FDManager instance shares them, and
 * ApiConnection must be set before either method is called.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using SCPClient;
using SCPClient.Modules;
using SCPClient.Util;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Loads and saves the per-user File Downloader settings through /fd/userprofile. The server
    /// holds flags as 1/0 and DORVETRO worktype ids, while callers see Yes/No and mapped worktypes.
    /// Load and Save must convert in matching pairs.
    /// </summary>
    public class FDManager
    {
        // FD App name
        public const string FD_APP_NAME = "FD_APP_NAME";
        // FD file version
        public const string FD_FILE_VERSION = "FD_FILE_VERSION";

        // CONTENTS - *[GeneralSettings]
        public const string FD_GENERAL_DICT_ROOT_PATH = "FD_GENERAL_DICT_ROOT_PATH";
        public const string FD_GENERAL_DOWNLOAD_TRAY_NAME = "FD_GENERAL_DOWNLOAD_TRAY_NAME";
        public const string FD_GENERAL_OFFLINE_FOLDER_NAME = "FD_GENERAL_OFFLINE_FOLDER_NAME";
        public const string FD_GENERAL_LOG_FOLDER_NAME = "FD_GENERAL_LOG_FOLDER_NAME";
        public const string FD_GENERAL_TEMP_PATH = "FD_GENERAL_TEMP_PATH";
        public const string FD_GENERAL_OFFLINE_MONITERLININTERVAL = "FD_GENERAL_OFFLINE_MONITERLININTERVAL";
        public const string FD_GENERAL_DEBUG_BALLONINTERVAL = "FD_GENERAL_DEBUG_BALLONINTERVAL";
        public const string FD_GENERAL_DEBUG_TIPDISPLAYTIME = "FD_GENERAL_DEBUG_TIPDISPLAYTIME";

        // CONTENTS - *[OptionSettings]
        public const string FD_OPTION_LANGUAGE = "FD_OPTION_LANGUAGE";
        public const string FD_OPTION_SELECTFILEDOWNLOAD = "FD_OPTION_SELECTFILEDOWNLOAD";
        public const string FD_OPTION_ORIGINALDELETION_ENEBLE = "FD_OPTION_ORIGINALDELETION_ENEBLE";
        public const string FD_OPTION_ORIGINALDELETION_CONFIRM = "FD_OPTION_ORIGINALDELETION_CONFIRM";
        public const string FD_OPTION_ORIGINALDELETION_DELETELOCKEDFILE = "FD_OPTION_ORIGINALDELETION_DELETELOCKEDFILE";
        public const string FD_OPTION_RENAME_ENABLE = "FD_OPTION_RENAME_ENABLE";
        // Variadic
        public const string FD_OPTION_RENAME_X_FORMAT = "FD_OPTION_RENAME[{0}]_FORMAT";
        // Variadic
        public const string FD_OPTION_RENAME_X_PRIORITY = "FD_OPTION_RENAME[{0}]_PRIORITY";
        // Variadic
        public const string FD_OPTION_RENAME_X_ENABLE = "FD_OPTION_RENAME[{0}]_ENABLE";
        public const string FD_OPTION_RENAME_SEPARATOR = "FD_OPTION_RENAME_SEPARATOR";
        public const string FD_OPTION_ADVANCEDDOWNLOAD_ENABLE = "FD_OPTION_ADVANCEDDOWNLOAD_ENABLE";
        public const string FD_OPTION_ADVANCEDDOWNLOAD_ROUTINGRULE = "FD_OPTION_ADVANCEDDOWNLOAD_ROUTINGRULE";
        public const string FD_OPTION_ADVANCEDDOWNLOAD_SPECIFICFOLDER = "FD_OPTION_ADVANCEDDOWNLOAD_SPECIFICFOLDER";
        // Variadic
        public const string FD_OPTION_ADVANCEDDOWNLOAD_RULE_X_PRIORITY = "FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_PRIORITY";
        // Variadic
        public const string FD_OPTION_ADVANCEDDOWNLOAD_RULE_X_AUTHOR = "FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_AUTHOR";
        // Variadic
        public const string FD_OPTION_ADVANCEDDOWNLOAD_RULE_X_WORKTYPE = "FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_WORKTYPE";
        // Variadic
        public const string FD_OPTION_ADVANCEDDOWNLOAD_RULE_X_FOLDER = "FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_FOLDER";

        public const string FD_OPTION_DOWNLOADLOG_ENABLE = "FD_OPTION_DOWNLOADLOG_ENABLE";
        public const string FD_OPTION_DOWNLOADLOG_PATH = "FD_OPTION_DOWNLOADLOG_PATH";

        // CONTENTS - *[FolderSettings]
        public const string FD_FOLDER_X_ID = "FD_FOLDER[{0}]_ID";
        public const string FD_FOLDER_X_PARENTID = "FD_FOLDER[{0}]_PARENTID";
        public const string FD_FOLDER_X_TYPE = "FD_FOLDER[{0}]_TYPE";
        public const string FD_FOLDER_X_NAME = "FD_FOLDER[{0}]_NAME";
        /// <summary>
        /// The FD_FOLDER_X_* names are templates for string.Format with a folder index: index 1
        /// gives FD_FOLDER[1]_PATH, a key IsDefaultValue knows.
        /// </summary>
        public const string FD_FOLDER_X_PATH = "FD_FOLDER[{0}]_PATH";
        public const string FD_FOLDER_X_SYNCFOLDERNAME = "FD_FOLDER[{0}]_SYNCFOLDERNAME";
        public const string FD_FOLDER_X_ENABLE = "FD_FOLDER[{0}]_ENABLE";
        public const string FD_FOLDER_X_AUTODOWNLOAD = "FD_FOLDER[{0}]_AUTODOWNLOAD";
        public const string FD_FOLDER_X_ENCRYPTION_ENABLE = "FD_FOLDER[{0}]_ENCRYPTION_ENABLE";
        /// <summary>
        /// This key ends in "PASSWORD", so Load and Save send it through the Cryptogramer branch
        /// whenever InsecureTransmission is on.
        /// </summary>
        public const string FD_FOLDER_X_ENCRYPTION_PASSWORD = "FD_FOLDER[{0}]_ENCRYPTION_PASSWORD";
        public const string FD_FOLDER_X_ENCRYPTION_FORMAT = "FD_FOLDER[{0}]_ENCRYPTION_FORMAT";
        public const string FD_FOLDER_X_CONVERSION_ENALBE = "FD_FOLDER[{0}]_CONVERSION_ENALBE";
        public const string FD_FOLDER_X_CONVERSION_ATTRIBUTEID = "FD_FOLDER[{0}]_CONVERSION_ATTRIBUTEID";
        public const string FD_FOLDER_X_CONVERSION_DELETEFILE = "FD_FOLDER[{0}]_CONVERSION_DELETEFILE";

        /// <summary>
        /// Load and Save both read Connected and Username from this property. It must be assigned
        /// before either method runs.
        /// </summary>
        public static ApiConnection ApiConnection { get; set; }
        private DorvetroIdMapper idMapper = DorvetroIdMapper.Get();

        /// <summary>
        /// Keys are matched with EndsWith, so "_ENABLE" covers keys such as FD_OPTION_RENAME_ENABLE
        /// and FD_FOLDER[2]_ENCRYPTION_ENABLE, and "_ENALBE" covers the CONVERSION key as spelled
        /// above. Load and Save test this list before the ADVANCEDDOWNLOAD branch, so
        /// FD_OPTION_ADVANCEDDOWNLOAD_ENABLE is treated as a Yes/No flag.
        /// </summary>
        private static string[] booleanFieldsPostfix =
        {"_SELECTFILEDOWNLOAD", "_ORIGINALDELETION_ENEBLE", "_ORIGINALDELETION_CONFIRM", "_ORIGINALDELETION_DELETELOCKEDFILE",
             "_ENABLE", "_ENALBE", "_SYNCFOLDERNAME", "_AUTODOWNLOAD", "_DELETEFILE"};

        /// <summary>
        /// Shared by all instances. cacheValid is the moment, CacheDuration seconds after the last
        /// fill, when the cache stops counting as fresh.
        /// </summary>
        private static Dictionary<string, string> cache = null;
        private static DateTime cacheValid;
        private const int CacheDuration = 5;

        public Dictionary<string, string> Load()
        {
            try
            {
                // The server is queried only when there is no cache or the cache has expired.
                // Within the five-second window, calls are answered from the cache.
                if (cache == null || DateTime.Now > cacheValid)
                {
                    Dictionary<string, string> rawSettings = new Dictionary<string, string>();
                    // When not connected this returns null at once, even if an expired cache is
                    // still held.
                    if (!ApiConnection.Connected)
                    {
                        return null;
                    }
                    JObject response = ApiConnection.Call("/fd/userprofile",
                        new System.Collections.Specialized.NameValueCollection() { 
                        { "username", ApiConnection.Username },
                        { "create_user", "0" }
                    }, 5000);
                    // A response counts as successful only when "success" is a JSON boolean with
                    // the value true. Any other value, including the string "true", is treated as
                    // a failure.
                    if (response["success"].Type == JTokenType.Boolean && response["success"].ToObject<bool>())
                    {
                        rawSettings = response["data"].ToObject<Dictionary<string, string>>();
                    }
                    else
                    {
                        rawSettings = null;
                    }

                    // Take a copy of the settings on success. The DB may be temporarily unavailable (e.g. rebooting) - 
                    // in which case unset settings will have been reset (these settings only store diffs from defaults)
                    Dictionary<string, string> settings = new Dictionary<string, string>();
                    if (rawSettings != null)
                    {
                        foreach (var entry in rawSettings)
                        {
                            // Under InsecureTransmission the password from the server is encrypted
                            // with DORVETROCrypt before callers see it, and Save decrypts it back.
                            // Empty passwords pass through unchanged.
                            if (ModuleProperties.InsecureTransmission && entry.Key.EndsWith("PASSWORD") && !String.IsNullOrEmpty(entry.Value))
                            {
                                settings[entry.Key] = new Cryptogramer().GetEncryptionString(entry.Value);
                            }
                            else if (booleanFieldsPostfix.Any(postfix => entry.Key.EndsWith(postfix)))
                            {
                                // Only "1" becomes "Yes". Any other server value, including an
                                // empty string, becomes "No".
                                settings[entry.Key] = (entry.Value == "1" ? "Yes" : "No");
                            }
                            else if (entry.Key.StartsWith("FD_OPTION_ADVANCEDDOWNLOAD"))
                            {
                                // Special values that we need to map
                                if (entry.Key.EndsWith("_AUTHOR"))
                                {
                                    settings[entry.Key] = entry.Value;
                                }
                                else if (entry.Key.EndsWith("_WORKTYPE"))
                                {
                                    // Inverse of MapWorktypeFromDorvetro in Save.
                                    settings[entry.Key] = idMapper.MapWorktypeForDorvetro(entry.Value);
                                }
                                else
                                {
                                    settings[entry.Key] = entry.Value;
                                }
                            }
                            else
                            {
                                settings[entry.Key] = entry.Value;
                            }
                        }
                    }
                    else
                    {
                        if (cache == null)
                        {
                            // With no earlier cache, a failed response gives the caller null
                            // rather than an empty dictionary.
                            return null;
                        }
                    }
                    // Patch for items that should no be empty (defaults to overwrite blank string with default value)
                    if (settings.TryGetValue(FD_GENERAL_DICT_ROOT_PATH, out string v1) && String.IsNullOrEmpty(v1))
                    {
                        // The patch applies only when the key exists with an empty value; a
                        // missing key stays missing. This value is the same one IsDefaultValue
                        // accepts for this key.
                        settings[FD_GENERAL_DICT_ROOT_PATH] = @"[MyDocument]\Minoza File Downloader\";
                    }
                    if (settings.TryGetValue(FD_GENERAL_TEMP_PATH, out string v2) && String.IsNullOrEmpty(v2))
                    {
                        // The default is stored with %TEMP% already expanded to the current user's
                        // temp path. IsDefaultValue accepts both this form and the unexpanded one.
                        settings[FD_GENERAL_TEMP_PATH] = Environment.ExpandEnvironmentVariables(@"%TEMP%\Minoza\Download");
                    }

                    cache = settings;
                    cacheValid = DateTime.Now.AddSeconds(CacheDuration);
                }
            }
            catch (WebException)
            {
                // Do nothing, recent cache will be returned
            }

            // Callers get a copy, so editing the returned dictionary does not change the cache.
            // Save relies on this: it compares the caller's dictionary with the cache to decide
            // whether anything changed. After a WebException, this returns whatever cache was
            // held, even an expired one.
            return cache == null ? null : new Dictionary<string, string>(cache);
        }

        public void Save(Dictionary<string, string> metaKey)
        {
            // A save is skipped only while the cache is fresh and DictsDiffer finds no real
            // change. After the cache expires, Save always posts, even identical settings.
            if (cache != null && DateTime.Now < cacheValid && !DictsDiffer(cache, metaKey))
            {
                return;
            }
            // When not connected, nothing is saved and the cache is left unchanged.
            if (!ApiConnection.Connected)
            {
                return;
            }

            // The cache is set before the server call and holds a copy of the caller's dictionary. If
            // the call fails, Load still returns these values until the cache expires.
            cache = new Dictionary<string, string>(metaKey);
            cacheValid = DateTime.Now.AddSeconds(CacheDuration);

            // Need to change Y/N format to 0/1 to keep compatibility with dorvetro
            Dictionary<string, string> settings = new Dictionary<string, string>();
            foreach (var entry in metaKey)
            {
                if (ModuleProperties.InsecureTransmission && entry.Key.EndsWith("PASSWORD") && !String.IsNullOrEmpty(entry.Value))
                {
                    // This reverses the encryption Load applies, so the server receives the plain
                    // password.
                    settings[entry.Key] = new Cryptogramer().GetDecryptionString(entry.Value);
                }
                else if (booleanFieldsPostfix.Any(postfix => entry.Key.EndsWith(postfix)))
                {
                    // Only "Yes" becomes "1". "No", an empty string or any other text becomes "0".
                    settings[entry.Key] = entry.Value == "Yes" ? "1" : "0";
                }
                else if (entry.Key.StartsWith("FD_OPTION_ADVANCEDDOWNLOAD"))
                {
                    // Special values that we need to map
                    if (entry.Key.EndsWith("_AUTHOR"))
                    {
                        settings[entry.Key] = entry.Value;
                    }
                    else if (entry.Key.EndsWith("_WORKTYPE"))
                    {
                        // The reverse of MapWorktypeForDorvetro in Load, so a worktype read, left
                        // unedited and saved goes back in the server's form.
                        settings[entry.Key] = idMapper.MapWorktypeFromDorvetro(entry.Value);
                    }
                    else
                    {
                        settings[entry.Key] = entry.Value;
                    }
                }
                else
                {
                    settings[entry.Key] = entry.Value;
                }
            }

            try
            {
                // The converted dictionary is sent as one JSON object in profile_data, so the
                // whole profile goes out in one call. Only a WebException is caught and logged
                // here.
                ApiConnection.Call("/fd/userprofile",
                    new System.Collections.Specialized.NameValueCollection() { 
                        { "username", ApiConnection.Username },
                        { "create_user", "0" },
                        { "profile_data", JsonConvert.SerializeObject(settings) }
                }, 5000);
            }
            catch (WebException ex)
            {
                Log.Error("FD Wrapper", "Failed to save FD profile", ex);
            }
        }

        /// <summary>
        /// Except compares key and value together. A key with changed values therefore shows up
        /// twice: once from a and once from b. For example, a {TEMP_PATH: ""} and b {TEMP_PATH:
        /// "%TEMP%\Minoza\Download"} give two entries and count 2. Both entries pass the
        /// empty-versus-default test, count falls to 0, and the result is false. A key present in
        /// only one dictionary, or any other changed value, returns true at once.
        /// </summary>
        private bool DictsDiffer(Dictionary<string, string> a, Dictionary<string, string> b)
        {
            var diff = a.Except(b).Concat(b.Except(a));
            int count = diff.Count();
            foreach (KeyValuePair<string, string> kvp in diff)
            {
                // The XOR is true when the key exists in exactly one dictionary, which means a
                // setting was added or removed.
                if (a.ContainsKey(kvp.Key) ^ b.ContainsKey(kvp.Key))
                {
                    return true;
                }
                if (a.ContainsKey(kvp.Key)) // a.ContainsKey(kvp.Key) && b.ContainsKey(kvp.Key)
                {
                    // The test reads both dictionaries by key rather than using kvp.Value, so both
                    // entries for one key give the same answer. Only an empty value in a replaced
                    // by a default value in b is excused.
                    if (String.IsNullOrEmpty(a[kvp.Key]) && IsDefaultValue(kvp.Key, b[kvp.Key]))
                    {
                        --count;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return count > 0;
        }

        private bool IsDefaultValue(string key, string value)
        {
            // Only the listed keys have known defaults; every other key returns false, so any
            // change to it counts as a real change. The temp path accepts both the expanded form
            // that Load writes and the unexpanded %TEMP% form.
            switch (key)
            {
                case "FD_FOLDER[1]_PATH":
                    return value == @"[MyDocument]\Minoza File Downloader\Message\FolderA";
                case "FD_FOLDER[2]_PATH":
                    return value == @"[MyDocument]\Minoza File Downloader\Message\FolderB";
                case "FD_FOLDER[3]_PATH":
                    return value == @"[MyDocument]\Minoza File Downloader\Message\FolderC";
                case "FD_FOLDER[4]_PATH":
                    return value == @"[MyDocument]\Minoza File Downloader\Message\FolderD";
                case "FD_FOLDER[5]_PATH":
                    return value == @"[MyDocument]\Minoza File Downloader\Message\FolderE";
                case "FD_FOLDER[6]_PATH":
                    return value == @"[MyDocument]\Minoza File Downloader\Message\FolderF";
                case "FD_FOLDER[7]_PATH":
                    return value == @"[MyDocument]\Minoza File Downloader\Message\FolderG";
                case FD_GENERAL_DICT_ROOT_PATH:
                    return value == @"[MyDocument]\Minoza File Downloader\";
                case FD_GENERAL_TEMP_PATH:
                    return value == Environment.ExpandEnvironmentVariables(@"%TEMP%\Minoza\Download") || value == @"%TEMP%\Minoza\Download";
                default:
                    return false;
            }
        }
    }
}
