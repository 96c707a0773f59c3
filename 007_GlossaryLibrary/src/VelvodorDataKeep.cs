/*
 * Finds the program's directory from the command line and loads i18n\<lang>\<name>.loc through
 * VelvodorDataSource.SetData. When the requested language's file is missing it falls back to ENU,
 * and the result code then says which case applied. The language list is built once from the
 * LanguageProfile.xml files in the i18n subfolders, sorted by SortOrder and cached. The name, ID
 * and OS-code lookups all read that cached list.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections.Generic;

namespace GlossaryLibrary
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class VelvodorDataKeep : VelvodorDataSource, IGlossaryApi
    {
        public enum GlossaryResult{
            Success = 0,
            LocNameEmpty,
            DefaultLangNotFound,
            AddLangNotFound,
            EnuLocNotFound,
            False,
            // The older names callers still write: the successes are the same value as Success,
            // the failure the same as False; the other successes are never returned here.
            OlySuccess = Success,
            NO_ERR_GLOSS_COMPLETE = Success,
            ERR_GLOSS_FAILED = False,
            /// <summary>
            /// These values go on from 6 (False is 5), so they never equal a failure code.
            /// </summary>
            OlySameInstance = False + 1,
            OlyDummyReturn,
            NO_ERR_GLOSS_ALREADY_EXIST,
            NO_ERR_GLOSS_EXIST_LOCALE,
        };

        /// <summary>
        /// Orders entries by ascending SortOrder. Entries with equal SortOrder compare as 0, and
        /// List.Sort is not stable, so their relative order is not fixed.
        /// </summary>
        public class LanguageComparer : IComparer<LanguageXML>
        {
            public int Compare(LanguageXML x, LanguageXML y)
            {
                if (x.SortOrder > y.SortOrder)
                    return 1;
                else if (x.SortOrder < y.SortOrder)
                    return -1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Holds the path of the program file itself, not a folder. Every i18n path is built from
        /// Path.GetDirectoryName of this value.
        /// </summary>
        private string strPath = string.Empty;
        /// <summary>
        /// Set to the language actually tried last. After a failed fallback it is still "ENU", even
        /// though nothing loaded.
        /// </summary>
        public string strSelectLang = "";
        /// <summary>
        /// Stays null until first needed. Once assigned it is never rebuilt, even when building it
        /// failed and left it empty.
        /// </summary>
        private List<LanguageXML> languageXmlList;

        public VelvodorDataKeep()
        {
        }

        public GlossaryResult VelvodorCreateGlossInstance(string strLocFile, string strLang)
        {
            GlossaryResult glossaryResult = GlossaryResult.Success;
            // Keeps the caller's language, because _Lang is overwritten with "ENU" during the
            // fallback.
            string langWork = strLang;

            // The path is resolved before the name is checked, so an empty name with no resolvable
            // path gives EnuLocNotFound, not LocNameEmpty.
            if(this.strPath == string.Empty)
            {
                if(!GetLocFilePath())
                    return GlossaryResult.EnuLocNotFound;
            }

            if(string.IsNullOrEmpty(strLocFile))
                return GlossaryResult.LocNameEmpty;

            if (string.IsNullOrEmpty(strLang))
                this._Lang = "ENU";
            else
                this._Lang = strLang;

            bool loaded = SetLocFile(strLocFile);

            if (loaded == true)
            {
                strSelectLang = _Lang;
                return GlossaryResult.Success;
            }

            // There is no retry when ENU was already the language (null, empty or "ENU" passed).
            // Such a failure goes straight to EnuLocNotFound, so this branch is only reached with
            // a non-empty langWork.
            if (this._Lang != "ENU")
            {
                this._Lang = "ENU";
                loaded = SetLocFile(strLocFile);
            }
            strSelectLang = _Lang;

            // Reaching here means the requested file was missing but the ENU one loaded. The
            // result is still a non-Success code, so the caller gets English texts plus a reason.
            if (loaded == true)
            {
                string defaultLang = "";
                string langProfile = Path.GetDirectoryName(this.strPath);
                langProfile += "\\i18n\\DefaultLanguage.xml";

                if(!File.Exists(langProfile))
                    return GlossaryResult.DefaultLangNotFound;

                FileStream fs = new FileStream(langProfile, FileMode.Open, FileAccess.Read);
                XmlTextReader reader = new XmlTextReader(fs);
                // With no resolver, the reader does not fetch external DTDs or entities.
                reader.XmlResolver = null;

                // When several DefaultLanguage elements occur, the text of the last one wins.
                while (reader.Read())
                {
                    reader.MoveToContent();

                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.LocalName.Equals("DefaultLanguage"))
                            defaultLang = reader.ReadString();
                    }
                }
                reader.Close();
                fs.Close();

                // This is a substring test. For example, if the file's text were "JPN KOR" and
                // "JPN" was requested, the result is DefaultLangNotFound; a request for "FRA"
                // gives AddLangNotFound.
                if (defaultLang.Contains(langWork))
                    glossaryResult = GlossaryResult.DefaultLangNotFound;
                else
                    glossaryResult = GlossaryResult.AddLangNotFound;
            }
            else
            {
                glossaryResult = GlossaryResult.EnuLocNotFound;
            }

            return glossaryResult;
        }

        public GlossaryResult VelvodorCreateGlossInstance(string strLocFile)
        {
            return this.VelvodorCreateGlossInstance(strLocFile, null);
        }

        public string GetDataString(int nId)
        {
            return base.GetData(nId);
        }

        /// <summary>
        /// If the list could not be built, the result may be empty rather than null.
        /// </summary>
        public List<LanguageXML> GetLanguageList()
        {
            if (this.languageXmlList == null)
            {
                CreateLanguageXMLList();
            }

            return languageXmlList;
        }

        /// <summary>
        /// Returns the ID of the first entry, in SortOrder, whose Name matches exactly. Returns ""
        /// when nothing matches or the list cannot be built.
        /// </summary>
        public string ChangeNametoID(string name)
        {
            if (languageXmlList == null && !CreateLanguageXMLList())
                return "";

            foreach (var n in languageXmlList)
            {
                if (n.Name == name)
                    return n.ID;
            }

            return "";
        }

        public string ChangeIDtoName(string id)
        {
            if (languageXmlList == null && !CreateLanguageXMLList())
                return "";

            foreach (var n in languageXmlList)
            {
                if (n.ID == id)
                    return n.Name;
            }

            return "";
        }

        /// <summary>
        /// setting lang id
        /// </summary>
        /// <param name="osID">LangID</param>
        /// <returns>Change ID</returns>
        public string ChangeOSIDtoLangID(string osID)
        {
            // When the list cannot be built, the code is handed back unchanged.
            if (languageXmlList == null)
            {
                if (!CreateLanguageXMLList())
                    return osID;
            }

            List<string> IDlist = new List<string>();

            foreach(var n in languageXmlList)
            {
                // Only three-character IDs take part in the matching.
                if (n.ID.Length == 3)
                    IDlist.Add(n.ID);
            }

            if(IDlist.Contains(osID))
            {
                foreach(var n in IDlist)
                {
                    if(osID.CompareTo(n) == 0)
                        return n;
                }
            }
            else
            {
                // Falls back to the first two characters, taking the first ID in SortOrder order.
                // Example: with IDs ENU and JPN, "ENG" gives "ENU". Here osID must have at least
                // two characters, or Substring throws.
                foreach(var n in IDlist)
                {
                    if(osID.Substring(0, 2).CompareTo(n.Substring(0, 2)) == 0)
                        return n;
                }
            }
            // When nothing matches, the input is returned as given.
            return osID;
        }

        /// <summary>
        /// Rejects a null entry or one whose ID is already listed. The first folder enumerated with
        /// a given ID is the one kept.
        /// </summary>
        private bool CheckXmlData(LanguageXML xmlData, List<LanguageXML> list)
        {
            if (xmlData == null)
                return false;

            foreach(var n in list)
            {
                if (n.ID == xmlData.ID)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A failed search still leaves strPath set to the second candidate. Later calls therefore
        /// see a non-empty path and skip the search.
        /// </summary>
        private bool GetLocFilePath()
        {
            if (this.strPath != "")
                return true;

            //exe info
            strPath = Environment.GetCommandLineArgs()[0];
            // The first command-line argument is the program path, and only its folder has to
            // exist.
            if(Directory.Exists(Path.GetDirectoryName(strPath)))
                return true;

            //base dir
            strPath = System.Windows.Forms.Application.StartupPath;
            // Appends a separator only when StartupPath lacks one, so the file name is never
            // joined without it.
            if(strPath[strPath.Length-1] != Path.DirectorySeparatorChar)
                strPath += System.IO.Path.DirectorySeparatorChar;
            strPath += Path.GetFileName(Environment.GetCommandLineArgs()[0]);

            if (Directory.Exists(Path.GetDirectoryName(strPath)))
                return true;

            return false;
        }

        private bool SetLocFile(string strLocFile)
        {
            if(this.strPath == "" && !GetLocFilePath())
                return false;

            // For a program at dir\tool.exe with _Lang "JPN" and name "Main", this builds
            // dir\i18n\JPN\Main.loc.
            StringBuilder strbFileName = new StringBuilder(Path.GetDirectoryName(this.strPath));

            strbFileName.Append("\\i18n\\");
            strbFileName.Append(this._Lang);
            strbFileName.Append("\\");
            strbFileName.Append(strLocFile);
            strbFileName.Append(".loc");

            // Checking File.Exists first means a missing file returns false before SetData is
            // called.
            return (File.Exists(strbFileName.ToString()) && base.SetData(strbFileName.ToString()));
        }

        private bool CreateLanguageXMLList()
        {
            // Returns at once once the list exists, even when an earlier build left it empty.
            if (this.languageXmlList != null)
                return true;

            // The list is assigned before the path check and the directory scan. A failure after
            // this point therefore leaves an empty cached list, not null.
            this.languageXmlList = new List<LanguageXML>();

            if (this.strPath == string.Empty)
            {
                if(!GetLocFilePath())
                    return false;
            }

            //LanguageProfile.xmlの存在確認
            var langDirectory = Directory.EnumerateDirectories(Path.GetDirectoryName(this.strPath) + "\\i18n");
            LanguageXML xmlData = new LanguageXML();

            foreach (var n in langDirectory)
            {
                if (Directory.Exists(n) && File.Exists(n + "\\LanguageProfile.xml"))
                {
                    FileStream fs = new FileStream(n + "\\LanguageProfile.xml", FileMode.Open, FileAccess.Read);
                    XmlTextReader reader = new XmlTextReader(fs);
                    reader.XmlResolver = null;

                    while(reader.Read())
                    {
                        reader.MoveToContent();

                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.LocalName.Equals("ID"))
                                xmlData.ID = reader.ReadString();
                            else if (reader.LocalName.Equals("Name"))
                                xmlData.Name = reader.ReadString();
                            else if (reader.LocalName.Equals("SortOrder"))
                                xmlData.SortOrder = int.Parse(reader.ReadString());
                        }
                    }
                    reader.Close();
                    fs.Close();

                    if (CheckXmlData(xmlData, this.languageXmlList))
                        this.languageXmlList.Add(xmlData);
                }
                // A new object for each folder, so the entry just added is not overwritten by the
                // next file.
                xmlData = new LanguageXML();
            }

            //sort
            if(this.languageXmlList != null)
            {
                LanguageComparer comparer = new LanguageComparer();
                this.languageXmlList.Sort(comparer);
            }

            return true;
        }

        /// <summary>
        /// Returns "ENU" until a create call has set strSelectLang.
        /// </summary>
        public string GetInitLanguage()
        {
            if(this.strSelectLang != "")
                return this.strSelectLang;
            return "ENU";
        }
    }
}
