namespace DNSTools
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because no InterfaceType attribute is given, the runtime treats this interface as dual, so
    /// each member is reached through a native vtable slot taken from its position in this
    /// declaration. Reordering, inserting or removing members shifts every later slot, and calls
    /// then land on the wrong native method even though the DispId values still match. New members
    /// belong at the end, in the order the component defines them.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, Guid("C7FD4142-4A89-45B7-B032-BAC457BED7A1")]

    public interface IZalmeroCustomDictation : IZalmeroDictCustomAuto7
    {
        /// <summary>
        /// Reserved for future use
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Register([In, System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  object Flags);

        /// <summary>
        /// Reserved for future use
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void UnRegister();

        /// <summary>
        /// Parent window handle
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int hWndActivate { [System.Runtime.InteropServices.DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Current activation state
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        bool Active { [System.Runtime.InteropServices.DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Sets the recognized text for this session.
        /// </summary>
        /// <param name="Text">The text to set</param>
        /// <param name="Start">Start position of insertion</param>
        /// <param name="Length">Length of text to replace</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void TextSet([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]  string Text, [In,  System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  object Start, [In,  System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  object Length);

        /// <summary>
        /// Gets the recognized text for this session.
        /// </summary>
        /// <param name="Text">The text to get</param>
        /// <param name="Start">Start position of text</param>
        /// <param name="Length">Length of text to return</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void TextGet([In, System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Text, [In,  System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  object Start, [In,  System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  object Length);

        /// <summary>
        /// Selects/Highlights text.
        /// </summary>
        /// <param name="Start">Start position of selection</param>
        /// <param name="Length">Length of text to select</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        void TextSelSet([In] int Start, [In] int Length);

        /// <summary>
        /// Brings up the Correction dialog.
        /// </summary>
        /// <param name="Reason">Reserved for future use.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        void CorrectionDialog([In, System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  object Reason);

        /// <summary>
        /// If true, the UI for QuickCorrectList is shown.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        bool ShowResultsBox { [System.Runtime.InteropServices.DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Sets the position of the Results Box used by QuickCorrectList. Setting these to all zero restores it to the default position.
        /// </summary>
        /// <param name="Left">Left coordinate(not window position)</param>
        /// <param name="Top">Top coordinate</param>
        /// <param name="Right">Right coordinate</param>
        /// <param name="Bottom">Bottom coordinate</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        void SetResultsBoxPos([In] int Left,  [In] int Top,  [In] int Right,  [In] int Bottom);

        /// <summary>
        /// Stops all current playback of audio streamed to the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        void PlaybackStop();

        /// <summary>
        /// Increases current playback through streamed audio.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        void PlaybackAccel();

        /// <summary>
        /// Decreases current playback through streamed audio.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        void PlaybackBrake();

        /// <summary>
        /// Changes the character string value that is output in the text stream (TextSet property/Event) to represent a new line.  The default setting is the Environment.NewLine characters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        string LineTerminator { [System.Runtime.InteropServices.DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Plays an audio file via speech recognition.
        /// </summary>
        /// <param name="File">File path to audio file.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(101)]
        void TranscribeFile([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]  string File);

        /// <summary>
        /// Stops audio file playback and transcription.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(102)]
        void TranscribeStop();

        /// <summary>
        /// Plays audio recently streamed to the application. This method is only functional if a microphone is the audio source.
        /// </summary>
        /// <param name="Start">Index of first buffer indexed back from latest buffer</param>
        /// <param name="Length">Number of buffers </param>
        /// <param name="Flags">Reserved.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(103)]
        void PlaybackEx([In] int Start, [In] int Length, [In] int Flags);

        /// <summary>
        /// Saves the current session to a XML file.
        /// </summary>
        /// <param name="FileName">Path to xml file where data is saved to.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(105)]
        void SessionSave([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Loads a XML session file.
        /// </summary>
        /// <param name="FileName">File path to XML audio session file.</param>
        /// <param name="Flags">Reserved for future use.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(106)]
        void SessionLoad([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string FileName, [In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  object Flags);

        /// <summary>
        /// Increases file transcription speed.
        /// </summary>
        /// <param name="Reserved">Reserved for future use.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(108)]
        void PlaybackSpeedUp([In,  System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  object Reserved);

        /// <summary>
        /// Decreases file transcription speed.
        /// </summary>
        /// <param name="Reserved">Reserved for future use.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(109)]
        void PlaybackSlowDown([In,  System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  object Reserved);

        /// <summary>
        /// Returns a ZalmeroStrings object containing the alternative words or phrases for recognition at the current caret position.
        /// </summary>
        /// <param name="MaxChoices">Maximum alternative choices to return.</param>
        [IndexerName("Choices")]
        [System.Runtime.InteropServices.DispId(113)]
        ZalmeroStrings this[[In] int MaxChoices] { [System.Runtime.InteropServices.DispId(113)] [MethodImpl(MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Displays a Quick Correct windows like that Dictate uses.
        /// </summary>
        /// <param name="NumChoices">Number of choices provided in Choices.</param>
        /// <param name="Choices">Strings containing alternative words/phrases to use when making a correction.</param>
        /// <param name="hWndParent">Parent window handle.</param>
        /// <param name="Flags">Reserved for future use.</param>
        /// <param name="Left">Left coordinate of the Results Box. Set -1 to use current setting.</param>
        /// <param name="Top">Top coordinate of the Results Box. Set -1 to use current setting.</param>
        /// <param name="Right">Right coordinate of the Results Box. Set -1 to use current setting.</param>
        /// <param name="Bottom">Bottom coordinate of the Results Box. Set -1 to use current setting.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(114)]
        void QuickCorrectList([In] int NumChoices, [In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ZalmeroStrings Choices, [In] int hWndParent, [In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  object Flags, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom);

        /// <summary>
        /// Replaces a misrecognized selection with the corrected text. Subsequent corrections are added to a user-specific cross reference list that is used to improve recognition.
        /// </summary>
        /// <param name="CorrectedText">The corrected text to replace the recognized word.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(116)]
        void QuickCorrect([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]  string CorrectedText);

        /// <summary>
        /// Saves the audio of the transcribed session.
        /// </summary>
        /// <param name="IndexedFileName">(Optional)File path to where the saved file's file names will use with an index. Note: To save snapshots this parameter must not be set and the file path provided to WaveFileName must be a folder</param>
        /// <param name="WaveFileName">File to save current audio to. This should be a folder if IndexedFileName is not supplied.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(122)]
        void SnapshotSave([In, System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object IndexedFileName, [In,  System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object WaveFileName);

        /// <summary>
        /// Clears the current session.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(123)]
        void Reset();
    }
 }
