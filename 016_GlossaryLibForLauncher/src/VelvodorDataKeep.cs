using System;
using System.IO;
using System.Runtime.InteropServices;

namespace GlossaryLibForLauncher
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class VelvodorDataKeep : VelvodorDataSource, IGlossary
    {
        public enum GlossaryResult { Success, LocNameEmpty, DefaultLangNotFound, AddLangNotFound, EnuLocNotFound, False };

        private string strPath = string.Empty;
        public string strSelectLang = "";

        public VelvodorDataKeep()
        {
        }

        //Creating a glossary instance
        public GlossaryResult VelvodorCreateGlossInstance(string strLang)
        {
            GlossaryResult result = GlossaryResult.Success;

            // The path is only resolved once; a failed lookup reports EnuLocNotFound before any
            // language is tried.
            if (strPath == string.Empty && !GetLocFilePath())
            {
                return GlossaryResult.EnuLocNotFound;
            }

            if (string.IsNullOrEmpty(strLang))
            {
                _Lang = "ENU";
            }
            else
            {
                _Lang = strLang;
            }

            //Reading localized file
            bool bRet = SetData(_Lang);
            if (bRet)
            {
                //Retaining the strings for the acquisition language.
                strSelectLang = _Lang;
                return GlossaryResult.Success;
            }

            //In the case of other than ENU, try again with ENU
            if (_Lang != "ENU")
            {
                _Lang = "ENU";
                // SetData clears the table before it reads, so rows added by the failed attempt
                // give way to the ENU rows.
                bRet = SetData(_Lang);
            }
            if (!bRet)
            {
                result = GlossaryResult.EnuLocNotFound;
            }
            //Retaining the strings for the acquisition language.
            strSelectLang = _Lang;

            return result;
        }

        //Get a string
        public string GetDataString(int nId)
        {
            return GetData(nId);
        }

        private bool GetLocFilePath()
        {
            if (strPath != "")
                return true;

            strPath = Environment.GetCommandLineArgs()[0];

            // Succeeds when the directory of the first command-line argument exists; the appended
            // file name below only matters otherwise.
            if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strPath)))
                return true;

            if (strPath[strPath.Length - 1] != Path.DirectorySeparatorChar)
                strPath += Path.DirectorySeparatorChar;

            strPath += Path.GetFileName(Environment.GetCommandLineArgs()[0]);

            if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strPath)))
                return true;

            return false;
        }

        //Returns the language in use
        public string GetInitLanguage()
        {
            // Before any load attempt this falls back to ENU.
            if (strSelectLang != "")
            {
                return strSelectLang;
            }

            return "ENU";
        }
    }
}
