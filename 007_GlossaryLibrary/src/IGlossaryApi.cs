using System.Collections.Generic;

namespace GlossaryLibrary
{
    /// <summary>
    /// Public surface of the glossary; both VelvodorDataKeep and VelvodorDataEscCodeCnv implement it,
    /// the latter with unescaped texts.
    /// </summary>
    public interface IGlossaryApi
    {
        GlossaryLibrary.VelvodorDataKeep.GlossaryResult VelvodorCreateGlossInstance(string strLocFile, string strLang);
        GlossaryLibrary.VelvodorDataKeep.GlossaryResult VelvodorCreateGlossInstance(string strLocFile);
        string GetDataString(int nId);
        List<LanguageXML> GetLanguageList();
        string ChangeNametoID(string name);
        string ChangeIDtoName(string id);

        string ChangeOSIDtoLangID(string osID);
        string GetInitLanguage();
    }
}
