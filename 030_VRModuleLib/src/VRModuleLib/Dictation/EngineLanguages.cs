namespace VRModuleLib.Dictation
{
    /// <summary>
    /// The language of a speaker as the application names it.
    /// </summary>
    public enum EngineLanguages
    {
        LangEnglish,
        LangUSEnglish,
        LangUKEnglish,
        LangAustralianEnglish,
        LangIndianEnglish,
        LangSingaporeanEnglish,
        LangFrench,
        LangGerman,
        LangItalian,
        LangDutch,
        LangSpanish,
        LangCastilianSpanish,
        LangLatinAmericanSpanish,
        LangPortuguese,
        LangJapanese,
    }
}
