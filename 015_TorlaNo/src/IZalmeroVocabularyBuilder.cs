using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace TorlaNo
{
    /// <summary>
    /// Builds and edits a vocabulary.
    /// </summary>
    [ComImport, Guid("7FB60DE1-F919-42EC-95A1-5B473A1A64A5"), TypeLibType(4288)]
    public interface IZalmeroVocabularyBuilder : global::TorlaNo.IZalmeroVocabularyBuilder_Base1
    {
        /// <summary>
        /// Saves changes
        /// </summary>
        [DispId(1610743808)]
        void SaveChanges();

        /// <summary>
        /// The number of words that can still be added
        /// </summary>
        [DispId(1610743809)]
        int WordFreeSpace { get; }

        /// <summary>
        /// Returns the words for this vocabulary's builder
        /// </summary>
        /// <param name="UserAddedOnly">Set to true to return only words added by a user - default false</param>
        [DispId(1610743810)]
        global::TorlaNo.IZalmeroWords GetWords([In] bool UserAddedOnly = false);

        /// <summary>
        /// Adds words to lexicon
        /// </summary>
        /// <param name="WordsToAdd">Words to add</param>
        /// <param name="MinimalFrequency">The minimal acceptable frequency of a word.</param>
        /// <returns>The list of added words.</returns>
        [DispId(1610743811)]
        global::TorlaNo.IZalmeroWords AddWords([In, MarshalAs(UnmanagedType.Interface)] IZalmeroWords WordsToAdd, [In] int MinimalFrequency = 1);

        /// <summary>
        /// Removes words from lexicon
        /// </summary>
        /// <param name="WordsToRemove">Words to remove</param>
        /// <returns>The list of removed words</returns>
        [DispId(1610743812)]
        global::TorlaNo.IZalmeroWords RemoveWords([In, MarshalAs(UnmanagedType.Interface)] IZalmeroWords WordsToRemove);

        /// <summary>
        /// Train specified words
        /// </summary>
        /// <param name="Words">Words to train</param>
        /// <param name="ParentWindow">Handle of the parent window</param>
        /// <param name="DialogCaption">Text caption of the training dialog box</param>
        [DispId(1610743813)]
        bool TrainWords([In, MarshalAs(UnmanagedType.Interface)] IZalmeroWords Words, [In, ComAliasName("stdole.OLE_HANDLE")] int ParentWindow = 0, [In, MarshalAs(UnmanagedType.BStr)] string DialogCaption = "");

        /// <summary>
        /// The language model builder for this vocabulary
        /// </summary>
        [DispId(1610743814)]
        global::TorlaNo.IZalmeroLMBuilder LMBuilder { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Allow to edit word
        /// </summary>
        /// <param name="Word">Word to edit</param>
        /// <param name="ParentWindow">Handle of the parent window</param>
        [DispId(1610743815)]
        bool EditWord([In, MarshalAs(UnmanagedType.Interface)] IZalmeroWord Word, [In, ComAliasName("stdole.OLE_HANDLE")] int ParentWindow = 0);

        /// <summary>
        /// Gets word property
        /// </summary>
        /// <param name="Word">The word to get properties of</param>
        [DispId(1610743816)]
        ZalmeroWordPropertyConstants GetWordProperty([In, MarshalAs(UnmanagedType.Interface)] IZalmeroWord Word);

        /// <summary>
        /// Gets word formatting
        /// </summary>
        /// <param name="Word">The word to get formatting of</param>
        [DispId(1610743817)]
        ZalmeroWordFormattingConstants GetWordFormating([In, MarshalAs(UnmanagedType.Interface)] IZalmeroWord Word);

        /// <summary>
        /// Sets word formatting
        /// </summary>
        /// <param name="Word">The word to set formatting to</param>
        /// <param name="Formating">The new formatting</param>
        [DispId(1610743818)]
        void SetWordFormating([In, MarshalAs(UnmanagedType.Interface)] IZalmeroWord Word, [In] ZalmeroWordFormattingConstants Formating);

        /// <summary>
        /// Gets the alternate form of a word
        /// </summary>
        /// <param name="Word">Native word</param>
        /// <returns>Alternate word</returns>
        [DispId(1610809344)]
        string GetWordAlternateForm([In, MarshalAs(UnmanagedType.BStr)] string Word);

        /// <summary>
        /// Sets the alternate form of a word
        /// </summary>
        /// <param name="Word">Native word</param>
        /// <param name="AlternateForm">The alternate form of the word</param>
        [DispId(1610809345)]
        void SetWordAlternateForm([In, MarshalAs(UnmanagedType.BStr)] string Word, [In, MarshalAs(UnmanagedType.BStr)] string AlternateForm);

        /// <summary>
        /// Gets the default alternate form of a word
        /// </summary>
        /// <param name="Word">Native word</param>
        /// <returns>Default alternate form corresponding to the Word</returns>
        [DispId(1610809346)]
        string GetWordDefaultAlternateForm([In, MarshalAs(UnmanagedType.BStr)] string Word);

        /// <summary>
        /// Updates the topic with the vocabulary delta file
        /// </summary>
        /// <param name="DeleteDeltaFile">False if the delta file should not be deleted</param>
        [DispId(1610874880)]
        void UpdateTopicWithVocabularyDeltaFile([In] bool DeleteDeltaFile = true);

        /// <summary>
        /// Update topic with a vocabulary
        /// </summary>
        /// <param name="VocabularyPath">The vocabulary to update the topic with</param>
        [DispId(1610874881), TypeLibFunc(65)]
        void UpdateTopicWithVocabulary([In, MarshalAs(UnmanagedType.BStr)] string VocabularyPath);

        /// <summary>
        /// Updates the topic associated with this vocabulary
        /// </summary>
        /// <param name="UpdateVocabularyPath">Location of the vocabulary file to update this topic with</param>
        /// <param name="CancelVocabularyPath">Location of the vocabulary file to cancel this topic with</param>
        [DispId(1610874882)]
        void UpdateTopicWithVocabularyEx([In, MarshalAs(UnmanagedType.BStr)] string UpdateVocabularyPath, [In, MarshalAs(UnmanagedType.BStr)] string CancelVocabularyPath);

        /// <summary>
        /// Cancels the topic update
        /// </summary>
        [DispId(1610874883)]
        void CancelTopicUpdate();
    }
}
