using System;
using System.Collections.Generic;
using GlossaryLibrary;
using DSS.GUIResourceLib.Properties;

namespace DSS.GUIResourceLib
{
    public class LanguageXML
    {
        private string id;
        private string name;
        private int sortOrder;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int SortOder
        {
            get { return sortOrder; }
            set { sortOrder = value; }
        }
    }

    public partial class Glossary
    {
        /// <summary>
        /// The language whose texts Initialize loaded: ENU when the requested one fell back.
        /// </summary>
        public static string NowLnag { get; private set; }

        /// <summary>
        /// Stays null until Initialize runs; only GetString checks for that.
        /// </summary>
        static private GlossaryLibrary.IGlossaryApi glossary;
        
        public enum GlossaryResult
        {
            Success,
            LocNameEmpty,
            DefaultLangNotFound,
            AddLangNotFound,
            EnuLocNotFound,
            DllReadError
        };

        public Glossary()
        {
        }

        public static GlossaryResult Initialize(string loc, string lang)
        {
            glossary = new VelvodorDataKeep();
            if (glossary == null)
            {
                return Glossary.GlossaryResult.DllReadError;
            }

            GlossaryResult result = (GlossaryResult)glossary.VelvodorCreateGlossInstance(loc, lang);
            NowLnag = glossary.GetInitLanguage();
            return result;
        }

        /// <summary>
        /// Returns an empty string before Initialize instead of failing.
        /// </summary>
        public static string GetString(int id)
        {
            if (glossary == null)
                return "";

            // Turns literal backslash-r-backslash-n first, then backslash-n, into real line
            // breaks; in the other order the pair would leave a stray "\r" text.
            return glossary.GetDataString(id).Replace("\\r\\n", Environment.NewLine).Replace("\\n", Environment.NewLine);
        }

        public static string GetStringTrimAccesskey(int id)
        {
            return GetString(id).Replace("&","");
        }

        /// <summary>
        /// The text of an id that callers hold as an unsigned number (an id table member cast to
        /// uint).
        /// </summary>
        public static string GetString(uint id)
        {
            return GetString((int)id);
        }

        public static string GetStringTrimAccesskey(uint id)
        {
            return GetStringTrimAccesskey((int)id);
        }

        /// <summary>
        /// The text of an id of the ID table; callers pass the member itself.
        /// </summary>
        public static string GetString(ID id)
        {
            return GetString((int)id);
        }

        public static string GetStringTrimAccesskey(ID id)
        {
            return GetStringTrimAccesskey((int)id);
        }

        /// <summary>
        /// The text of an id that the engine names among its result codes (the number in the name).
        /// </summary>
        public static string GetString(DSS.ResultCode id)
        {
            return GetString((int)id);
        }

        public static string GetStringTrimAccesskey(DSS.ResultCode id)
        {
            return GetStringTrimAccesskey((int)id);
        }

        /// <summary>
        /// The text without its access-key ampersands, as GetStringTrimAccesskey gives it.
        /// </summary>
        public static string GetStringReplace(int id)
        {
            return GetStringTrimAccesskey(id);
        }

        public static string GetFormatString(int id, params object[] args)
        {
            // Throws FormatException when the text has a placeholder beyond args, or when it is
            // empty from a missing glossary.
            return string.Format(GetString(id), args);
        }

        public static List<LanguageXML> GetLanguageList()
        {
            List<LanguageXML> languageList = new List<LanguageXML>();
            // Throws NullReferenceException if Initialize has not been called, and so does
            // GetInitLanguage.
            foreach (GlossaryLibrary.LanguageXML lang in glossary.GetLanguageList())
            {
                LanguageXML langTmp = new LanguageXML();
                langTmp.ID = lang.ID;
                langTmp.Name = lang.Name;
                langTmp.SortOder = lang.SortOrder;

                languageList.Add(langTmp);
            }

            return languageList;
        }

        public static string GetInitLanguage()
        {
            return glossary.GetInitLanguage();
        }
    }
}
