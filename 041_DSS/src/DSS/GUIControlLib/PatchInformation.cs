/*
 * Finds the patches installed for one module and describes them. The module's version is read from
 * the local machine registry, and that version picks a patch folder under the common application
 * data folder. Each subfolder's PatchInfo.xml supplies a label and a revision.
 * GetPatchInformationString joins the labels into one parenthesized, comma-separated string and
 * reports the highest numeric revision. PatchVersion wraps this to return only that revision.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Xml;

namespace DSS.DSSLogger.Diagnosis
{
    /// <summary>
    /// The DM and TM aliases share the values of R5_DM and R5_TM, so both names compare equal.
    /// </summary>
    [Flags]
    internal enum R5Module
    {
        R5_NONE = 0x00000000,
        R5_DM = 0x00000001,
        R5_TM = 0x00000002,

        // The names the About boxes give the modules
        DM = R5_DM,
        TM = R5_TM,
    }

    internal class PatchInformation
    {
        private const string REG_DM = @"Software\Minoza\ODMSR6\Dictation Module\Install";
        private const string REG_TM = @"Software\Minoza\ODMSR6\Transcription Module\Install";
        private const string APP_VERSION = "Version";

        private const string FILENAME_PATCHINFO = "PatchInfo.xml";

        /// <summary>
        /// Only exactly R5_DM or R5_TM selects a registry key. R5_NONE or a combination of flags
        /// finds no version, so the result is "" with versionNumber 0.
        /// </summary>
        private R5Module _module;

        public PatchInformation(R5Module module)
        {
            _module = module;
        }

        /// <summary>
        /// The patches of no module of R5 (the express player's About box): none are found.
        /// </summary>
        public PatchInformation()
            : this(R5Module.R5_NONE)
        {
        }

        /// <summary>
        /// Returns "" and 0 when the version or the folder can't be read. Folders with Revision 3
        /// and 12 and no DispInfo give "(Patch0003, Patch0012)" and 12. Entries follow the order
        /// Directory.GetDirectories returns.
        /// </summary>
        public string GetPatchInformationString(out int versionNumber)
        {
            versionNumber = 0;

            string sVersion = GetModuleVersionInRegistry();
            if (string.IsNullOrEmpty(sVersion))        // registryでR5モジュールのバージョンが取得できなかった
            {
                return ("");
            }

            // The folder is built as CommonApplicationData, then the fixed subpath, then the
            // registry version, then "Official".
            string patchRootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Minoza\Patch\DORVETRO");
            patchRootPath = Path.Combine(patchRootPath, sVersion);
            patchRootPath = Path.Combine(patchRootPath, "Official");

            string[] patchFolders = null;

            // Any failure to list the folder, not just a missing one, ends the search with "" and
            // 0.
            try
            {
                patchFolders = Directory.GetDirectories(patchRootPath);       // 登録済みのパッチ番号のディレクトリを取得
            }
            catch (DirectoryNotFoundException)
            {
                return ("");
            }
            catch (Exception)
            {
                return ("");
            }


            string patchInformation = "";
            bool bFirst = true;

            foreach (string folderName in patchFolders)
            {
                // 登録済みのパッチ番号のディレクトリ配下のPatchInfo.xml読み込む
                string sResult = "";
                string fileName = Path.Combine(folderName, FILENAME_PATCHINFO);

                if (File.Exists(fileName))
                {
                    try
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, external resources such as DTDs are not fetched while
                        // loading.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(fileName);

                        // XML読み込み
                        XmlNode parent = xmlDoc.SelectSingleNode("DSSPatch/PatchInfo");

                        // DispInfo要素を読み込む
                        XmlNode node;
                        // If DSSPatch/PatchInfo is absent, parent is null and this call throws.
                        // The catch below then skips the folder.
                        node = parent.SelectSingleNode("DispInfo");
                        if (node != null)
                        {
                            // DispInfo wins as the label. Revision is still read so it can raise
                            // versionNumber.
                            sResult = node.InnerText;
                        }
                        node = parent.SelectSingleNode("Revision");
                        if (node != null)
                        {
                            string sRev = node.InnerText;
                            int nRev;
                            if (int.TryParse(sRev, out nRev))
                            {
                                if (string.IsNullOrEmpty(sResult))
                                {
                                    // D4 zero-pads, so revision 7 becomes "Patch0007".
                                    sResult = "Patch" + nRev.ToString("D4");
                                }
                                // Keeps the running maximum. Because it starts at 0, a negative
                                // revision never lowers it, and the later uint cast stays
                                // non-negative.
                                versionNumber = ((nRev > versionNumber) ? nRev : versionNumber);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(sResult))
                                {
                                    // A non-numeric revision is used verbatim as the label but
                                    // never counts toward versionNumber.
                                    sResult = "Patch" + sRev;
                                }
                            }
                        }

                        // A folder with neither DispInfo nor Revision adds nothing, not even a
                        // separator.
                        if (!string.IsNullOrEmpty(sResult))
                        {
                            if (bFirst)
                            {
                                patchInformation = "(";
                                bFirst = false;
                            }
                            else
                            {
                                patchInformation += ", ";
                            }

                            patchInformation += sResult;
                        }
                    }
                    catch (Exception)
                    {
                        // なにもしない
                    }
                }
            }

            // The closing parenthesis is added only if an entry opened the string.
            if (!bFirst && patchInformation.Length > 0)
            {
                patchInformation += ")";
            }

            return (patchInformation);
        }

        #region GetModuleVersionInRegistry
        /// <summary>
        /// If the key is missing, rKey is null and GetValue throws. A non-string value makes the
        /// cast throw. Both are caught, leaving "". A missing value gives null, which the caller
        /// treats as empty.
        /// </summary>
        private string GetModuleVersionInRegistry()
        {
            string regKey;

            if (_module == R5Module.R5_DM)
                regKey = REG_DM;
            else if (_module == R5Module.R5_TM)
                regKey = REG_TM;
            else
                return ("");

            string sVersion = "";

            RegistryKey rKey = null;

            try
            {
                rKey = Registry.LocalMachine.OpenSubKey(regKey);
                sVersion = (string)rKey.GetValue(APP_VERSION);
            }
            catch (Exception)
            {
                // なにもしない
            }
            finally
            {
                // The key is closed on every path, including after an exception.
                if (rKey != null)
                    rKey.Close();
            }

            return (sVersion);
        }
        #endregion
    }

    public class PatchVersion
    {
        /// <summary>
        /// The private constructor leaves only the static method usable.
        /// </summary>
        private PatchVersion()
        {
        }

        public static uint GetPatchVersion(bool isDM)
        {
            R5Module module = (isDM ? R5Module.R5_DM : R5Module.R5_TM);

            PatchInformation patchInformation = new PatchInformation(module);

            int version = 0;
            // The display string is discarded. Only the highest numeric revision is kept, which is
            // 0 when none is found.
            patchInformation.GetPatchInformationString(out version);

            return ((uint)version);
        }
    }
}
