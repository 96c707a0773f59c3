/*
 * Contract for loading a language table, fetching strings by id, and reporting the language.
 */
namespace GlossaryLibForLauncher
{
    public interface IGlossary
    {
        VelvodorDataKeep.GlossaryResult VelvodorCreateGlossInstance(string strLang);
        string GetDataString(int nId);
        string GetInitLanguage();
    }
}
