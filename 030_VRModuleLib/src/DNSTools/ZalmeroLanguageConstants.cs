/*
 * Names the speaker languages as an enum whose members carry no explicit values.
 */
namespace DNSTools
{
    /// <summary>
    /// The language of a speaker.
    /// </summary>
    public enum ZalmeroLanguageConstants
    {
        /// <summary>
        /// C# numbers these members from 0 in declaration order, so dgnlangEnglish is 0,
        /// dgnlangUSEnglish is 1 and dgnlangJapanese is 14. Inserting, removing or moving a member
        /// renumbers every member after it.
        /// </summary>
        dgnlangEnglish,
        dgnlangUSEnglish,
        dgnlangUKEnglish,
        dgnlangAustralianEnglish,
        dgnlangIndianEnglish,
        dgnlangSingaporeanEnglish,
        dgnlangFrench,
        dgnlangGerman,
        dgnlangItalian,
        dgnlangDutch,
        dgnlangSpanish,
        dgnlangCastilianSpanish,
        dgnlangLatinAmericanSpanish,
        dgnlangPortuguese,
        dgnlangJapanese,
    }
}
