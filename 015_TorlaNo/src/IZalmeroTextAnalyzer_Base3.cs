using System;
using System.Runtime.InteropServices;

namespace TorlaNo
{
    /// <summary>
    /// Analyzes documents and texts.
    /// </summary>
    [ComImport, Guid("529BE09D-1833-4EBC-9DDF-64AD1CD9ACF9"), TypeLibType(4288)]
    public interface IZalmeroTextAnalyzer_Base3 : global::TorlaNo.IZalmeroTextAnalyzer_Base2
    {
        #region Published members

        /// <summary>
        /// Determines if a document type is supported
        /// </summary>
        /// <param name="FileExtension">Total filename, path included. If only the extension is supplied, the file do not have to exist.</param>
        [DispId(1610743808)]
        bool CanProcessDocumentType([MarshalAs(UnmanagedType.BStr), In] string FileExtension);

        /// <summary>
        /// Ignores punctation when the analyzer is producing output
        /// </summary>
        [DispId(1610743809)]
        bool IgnorePunctuation { get; [param: In] set; }

        /// <summary>
        /// Processes the specified document file
        /// </summary>
        /// <param name="FileName">Full path of a file to be analyzed</param>
        /// <param name="RejectIfPasswordProtected">If true, no dialog will be shown for password protected files. Instead an error will be generated.</param>
        [DispId(1610743811)]
        global::TorlaNo.IZalmeroText ProcessDocument([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool RejectIfPasswordProtected = false);

        /// <summary>
        /// Extracts word list from specified documented
        /// </summary>
        /// <param name="FileName">Full path of a file from which the word list is to be obtained.</param>
        [DispId(1610743812)]
        global::TorlaNo.IZalmeroWords ProcessWordList([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Produes an output document
        /// </summary>
        /// <param name="Text">Text it produced output from</param>
        /// <param name="FileName">Full path of a file to which the output is to be writen.</param>
        [DispId(1610743813), TypeLibFunc(64)]
        void ProduceTextDocument([MarshalAs(UnmanagedType.Interface), In] global::TorlaNo.IZalmeroText Text, [In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Compares text
        /// </summary>
        /// <param name="ReferenceText">Reference text</param>
        /// <param name="DraftText">Draft text</param>
        /// <returns>Text comparison result</returns>
        [DispId(1610809344)]
        global::TorlaNo.IZalmeroTextComparisonResult CompareTexts([In, MarshalAs(UnmanagedType.BStr)] string ReferenceText, [In, MarshalAs(UnmanagedType.BStr)] string DraftText);

        /// <summary>
        /// Ignores spaces during text comparison
        /// </summary>
        [DispId(1610809345)]
        bool IgnoreSpaces { [TypeLibFunc(65)] get; [TypeLibFunc(65)] [param: In] set; }

        /// <summary>
        /// Randomizes the results.
        /// </summary>
        [DispId(1610809347)]
        bool RandomizeResults { [TypeLibFunc(65)] get; [TypeLibFunc(65)] [param: In] set; }

        /// <summary>
        /// Clears the viewers
        /// </summary>
        [DispId(1610809349), TypeLibFunc(64)]
        void FlushViewers();

        /// <summary>
        /// Tokenizes the specified text string utilizing the analyzer's settings
        /// </summary>
        /// <param name="Text">String to tokenize</param>
        /// <returns>A list of utterances</returns>
        [DispId(1610874880)]
        DNSTools.ZalmeroStrings TokenizeText([In, MarshalAs(UnmanagedType.BStr)] string Text);

        /// <summary>
        /// When set to True collects the contextual information for each word added to the analyzer.
        /// </summary>
        [DispId(1610940416)]
        bool CollectWordContextInfo { get; [param: In] set; }

        /// <summary>
        /// Determines how many contextual example phrases for each unknown word will be collected.
        /// </summary>
        [DispId(1610940418)]
        int MaxWordContextInfoCollected { get; }

        #endregion


    }
}
