/*
 * Translates between the module's own enums for engine tools, tool status, recognition modes and
 * languages and the DNSTools Zalmero constants. One shared instance, obtained from GetInstance,
 * fills six static dictionaries in its constructor, and each Conv method is a plain dictionary
 * lookup on one of them. Status and recognition mode have a map in each direction, while tool type
 * and language convert one way only. A value not added in a BuildConvMap method has no entry, so
 * looking it up throws KeyNotFoundException.
 */
using System.Collections.Generic;

namespace VRModuleLib.Dictation
{
    internal class Helper
    {
        /// <summary>
        /// Tool type to Zalmero dialog constant, seven entries; read only by
        /// ConvEngToolTypeToZalmeroDialogConst, and no reverse map exists.
        /// </summary>
        private static Dictionary<EngineToolType, DNSTools.ZalmeroDialogConstants> _engToolToZalmeroDialogType;
        /// <summary>
        /// Module status to Zalmero status; built from the same five pairs as the reverse map
        /// below.
        /// </summary>
        private static Dictionary<EngineToolStatus, DNSTools.ZalmeroDlgStatusConstants> _engToolStatToNativeToolStat;
        /// <summary>
        /// Zalmero status to module status, the exact inverse of the map above.
        /// </summary>
        private static Dictionary<DNSTools.ZalmeroDlgStatusConstants, EngineToolStatus> _nativeStatToEngToolStat;
        /// <summary>
        /// Keyed by the module's RecognitionModes with Zalmero constants as values; read by
        /// ConvNativeRecoModeToEngRecoMode.
        /// </summary>
        private static Dictionary<RecognitionModes, DNSTools.ZalmeroRecognitionModeConstants> _nativeRecoModeToEngRecoMode;
        /// <summary>
        /// Keyed by Zalmero recognition constants with RecognitionModes as values; read by
        /// ConvZalmeroRecoModeToNativeMode.
        /// </summary>
        private static Dictionary<DNSTools.ZalmeroRecognitionModeConstants, RecognitionModes> _engRecoModeToNativeRecoMode;
        /// <summary>
        /// Keyed by Zalmero language constants with EngineLanguages as values; one way only, read
        /// by ConvZalmeroLangToEngLang.
        /// </summary>
        private static Dictionary<DNSTools.ZalmeroLanguageConstants, EngineLanguages> _engLangToZalmeroLang;
        /// <summary>
        /// Cached instance, set on the first GetInstance call and returned on every later one.
        /// </summary>
        private static Helper m_singleInstance;

        /// <summary>
        /// The maps are static, so every construction replaces all six dictionaries with fresh
        /// ones, including those the cached instance reads.
        /// </summary>
        public Helper()
        {
            // Allocation must precede the Build calls, which Add into these fields; starting from
            // empty dictionaries also keeps Add from throwing ArgumentException on keys from an
            // earlier construction.
            _engToolToZalmeroDialogType = new Dictionary<EngineToolType, DNSTools.ZalmeroDialogConstants>();
            _engToolStatToNativeToolStat = new Dictionary<EngineToolStatus, DNSTools.ZalmeroDlgStatusConstants>();
            _nativeStatToEngToolStat = new Dictionary<DNSTools.ZalmeroDlgStatusConstants, EngineToolStatus>();
            _nativeRecoModeToEngRecoMode = new Dictionary<RecognitionModes, DNSTools.ZalmeroRecognitionModeConstants>();
            _engRecoModeToNativeRecoMode = new Dictionary<DNSTools.ZalmeroRecognitionModeConstants, RecognitionModes>();
            _engLangToZalmeroLang = new Dictionary<DNSTools.ZalmeroLanguageConstants, EngineLanguages>();

            // Each Build method fills its own dictionaries, so their relative order does not
            // matter.
            BuildConvMap_EngineTools();
            BuildConvMap_DlgStatus();
            BuildConvMap_RecoModes();
            BuildConvMap_LangConstants();
        }

        /// <summary>
        /// Going through here rather than calling new keeps the static maps from being rebuilt on
        /// every use.
        /// </summary>
        public static Helper GetInstance()
        {
            if (m_singleInstance == null)
            {
                m_singleInstance = new Helper();
            }

            return m_singleInstance;
        }

        /// <summary>
        /// Fifteen pairs, each Zalmero language matched to the EngineLanguages value for the same
        /// language; any Zalmero language not listed cannot be converted.
        /// </summary>
        private void BuildConvMap_LangConstants()
        {
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangAustralianEnglish, EngineLanguages.LangAustralianEnglish);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangCastilianSpanish, EngineLanguages.LangCastilianSpanish);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangDutch, EngineLanguages.LangDutch);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangEnglish, EngineLanguages.LangEnglish);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangFrench, EngineLanguages.LangFrench);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangGerman, EngineLanguages.LangGerman);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangIndianEnglish, EngineLanguages.LangIndianEnglish);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangItalian, EngineLanguages.LangItalian);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangJapanese, EngineLanguages.LangJapanese);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangLatinAmericanSpanish, EngineLanguages.LangLatinAmericanSpanish);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangPortuguese, EngineLanguages.LangPortuguese);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangSingaporeanEnglish, EngineLanguages.LangSingaporeanEnglish);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangSpanish, EngineLanguages.LangSpanish);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangUKEnglish, EngineLanguages.LangUKEnglish);
            _engLangToZalmeroLang.Add(DNSTools.ZalmeroLanguageConstants.dgnlangUSEnglish, EngineLanguages.LangUSEnglish);
        }

        /// <summary>
        /// Seven tool types, each paired with one dialog constant, for example Spell with
        /// dgndlgAddWordsFromList; tool types not listed here cannot be converted.
        /// </summary>
        private void BuildConvMap_EngineTools()
        {
            _engToolToZalmeroDialogType.Add(EngineToolType.AddNewWord, DNSTools.ZalmeroDialogConstants.dgndlgAddWord);
            _engToolToZalmeroDialogType.Add(EngineToolType.AudioSetupWizard,DNSTools.ZalmeroDialogConstants.dgndlgAudioSetupWizard);
            _engToolToZalmeroDialogType.Add(EngineToolType.Spell, DNSTools.ZalmeroDialogConstants.dgndlgAddWordsFromList);
            _engToolToZalmeroDialogType.Add(EngineToolType.TrainWord, DNSTools.ZalmeroDialogConstants.dgndlgTrainWords);
            _engToolToZalmeroDialogType.Add(EngineToolType.FormattingOptions, DNSTools.ZalmeroDialogConstants.dgndlgFormattingOptions);
            _engToolToZalmeroDialogType.Add(EngineToolType.GeneralTraining, DNSTools.ZalmeroDialogConstants.dgndlgGeneralTraining_Obsolete );
            _engToolToZalmeroDialogType.Add(EngineToolType.AddNewCommand, DNSTools.ZalmeroDialogConstants.dgndlgNewCommandWizard);
        }

        /// <summary>
        /// Both status maps come from the same five pairs, so a round trip returns the start value:
        /// NotAvailable gives dgndlgstatusNotAvailable, which gives NotAvailable again.
        /// </summary>
        private void BuildConvMap_DlgStatus()
        {
            _engToolStatToNativeToolStat.Add(EngineToolStatus.OK, DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusOK);
            _engToolStatToNativeToolStat.Add(EngineToolStatus.NotSupported, DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusNotSupported);
            _engToolStatToNativeToolStat.Add(EngineToolStatus.NotAvailable, DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusNotAvailable);
            _engToolStatToNativeToolStat.Add(EngineToolStatus.DisabledOpenedSpeaker, DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusDisabledOpenedSpeaker);
            _engToolStatToNativeToolStat.Add(EngineToolStatus.DisabledForSpeaker, DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusDisabledForSpeaker);

            // Any pair added or changed above must be mirrored here, or the two status lookups
            // stop being inverses.
            _nativeStatToEngToolStat.Add(DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusOK, EngineToolStatus.OK);
            _nativeStatToEngToolStat.Add(DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusNotSupported, EngineToolStatus.NotSupported);
            _nativeStatToEngToolStat.Add(DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusNotAvailable, EngineToolStatus.NotAvailable);
            _nativeStatToEngToolStat.Add(DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusDisabledOpenedSpeaker, EngineToolStatus.DisabledOpenedSpeaker);
            _nativeStatToEngToolStat.Add(DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusDisabledForSpeaker, EngineToolStatus.DisabledForSpeaker);
        }

        /// <summary>
        /// Both recognition maps hold the same five pairs, so dgnrecmodeLetters converts to
        /// RecognitionModes.Letters and back again.
        /// </summary>
        private void BuildConvMap_RecoModes()
        {
            _engRecoModeToNativeRecoMode.Add(DNSTools.ZalmeroRecognitionModeConstants.dgnrecmodeNormal, RecognitionModes.Normal);
            _engRecoModeToNativeRecoMode.Add(DNSTools.ZalmeroRecognitionModeConstants.dgnrecmodeDictation, RecognitionModes.Dictation);
            _engRecoModeToNativeRecoMode.Add(DNSTools.ZalmeroRecognitionModeConstants.dgnrecmodeCommand, RecognitionModes.Command);
            _engRecoModeToNativeRecoMode.Add(DNSTools.ZalmeroRecognitionModeConstants.dgnrecmodeNumbers, RecognitionModes.Numbers);
            _engRecoModeToNativeRecoMode.Add(DNSTools.ZalmeroRecognitionModeConstants.dgnrecmodeLetters, RecognitionModes.Letters);

            // Mirror of the list above; the two lists must change together to stay inverse.
            _nativeRecoModeToEngRecoMode.Add(RecognitionModes.Normal, DNSTools.ZalmeroRecognitionModeConstants.dgnrecmodeNormal);
            _nativeRecoModeToEngRecoMode.Add(RecognitionModes.Dictation, DNSTools.ZalmeroRecognitionModeConstants.dgnrecmodeDictation);
            _nativeRecoModeToEngRecoMode.Add(RecognitionModes.Command, DNSTools.ZalmeroRecognitionModeConstants.dgnrecmodeCommand);
            _nativeRecoModeToEngRecoMode.Add(RecognitionModes.Numbers, DNSTools.ZalmeroRecognitionModeConstants.dgnrecmodeNumbers);
            _nativeRecoModeToEngRecoMode.Add(RecognitionModes.Letters, DNSTools.ZalmeroRecognitionModeConstants.dgnrecmodeLetters);
        }

        /// <summary>
        /// Throws KeyNotFoundException for any tool type outside the seven added in
        /// BuildConvMap_EngineTools.
        /// </summary>
        public DNSTools.ZalmeroDialogConstants ConvEngToolTypeToZalmeroDialogConst(EngineToolType eEngToolType)
        {
            return _engToolToZalmeroDialogType[eEngToolType];
        }

        /// <summary>
        /// Throws KeyNotFoundException for a status outside the five mapped pairs.
        /// </summary>
        public DNSTools.ZalmeroDlgStatusConstants ConvEngStatusToZalmeroDlgStatus(EngineToolStatus eStatus)
        {
            return _engToolStatToNativeToolStat[eStatus];
        }

        /// <summary>
        /// Inverse of ConvEngStatusToZalmeroDlgStatus, covering the same five statuses.
        /// </summary>
        public EngineToolStatus ConvZalmeroDlgStatusToEngStatus(DNSTools.ZalmeroDlgStatusConstants eStatus)
        {
            return _nativeStatToEngToolStat[eStatus];
        }

        /// <summary>
        /// Looks up the Zalmero-keyed map; an unmapped mode throws KeyNotFoundException.
        /// </summary>
        public RecognitionModes ConvZalmeroRecoModeToNativeMode(DNSTools.ZalmeroRecognitionModeConstants eMode)
        {
            return _engRecoModeToNativeRecoMode[eMode];
        }

        /// <summary>
        /// Inverse of ConvZalmeroRecoModeToNativeMode, covering the same five modes.
        /// </summary>
        public DNSTools.ZalmeroRecognitionModeConstants ConvNativeRecoModeToEngRecoMode(RecognitionModes eMode)
        {
            return _nativeRecoModeToEngRecoMode[eMode];
        }

        /// <summary>
        /// Throws KeyNotFoundException for any Zalmero language outside the fifteen added in
        /// BuildConvMap_LangConstants.
        /// </summary>
        public EngineLanguages ConvZalmeroLangToEngLang(DNSTools.ZalmeroLanguageConstants zalmeroLang)
        {
            return _engLangToZalmeroLang[zalmeroLang];
        }
    }
}
