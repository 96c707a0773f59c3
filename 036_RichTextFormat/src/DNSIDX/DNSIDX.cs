/*
 * Loads an XML index of recognized speech into three linked sections and turns them into a timed
 * playback list. LoadFile keeps only the XML declaration and the body, then fills the recognition
 * section (word ids with start and end times), then the render section (words and layout marks in
 * document order), then the TRN sections (groups of input word ids with one output text). Render
 * words point into the other two sections through their word ids. CreatePlaybackInfo walks the
 * render section, looks up timing by id, and emits tokens that each carry a character offset, a
 * length, a start time and a duration.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.XPath;
using System.Globalization;

namespace DNSIDX
{
    /// <summary>
    /// Base class that lets a caller attach any object to a recognized word through Tag; nothing
    /// else is stored.
    /// </summary>
    public class IDXBaseObject
    {
        private Object _tagObject;

        public IDXBaseObject() { }


        public Object Tag
        {
            get { return _tagObject; }
            set { _tagObject = value; }
        }
    }

    #region IDXDocument
    public class IDXDocument
    {
        /// <summary>
        /// Words read from WRD elements that have a Start attribute, with their timing; filled by
        /// LoadRecognitionSection.
        /// </summary>
        private IDXRecognitionWordCollection _recoSection;
        /// <summary>
        /// Words and layout marks in document order; CreatePlaybackInfo and GetText walk this list.
        /// </summary>
        private IDXRenderWordCollection _renderSection;
        /// <summary>
        /// Groups of input words that are shown as a single output string; filled by
        /// LoadTRNSections.
        /// </summary>
        private IDXTRNSectionCollection _trnSection;
        /// <summary>
        /// Chooses how LoadRecognitionSection reads times, and is then overwritten by
        /// IdentifyRecognitionMode from the loaded timing.
        /// </summary>
        private bool _bBackgroundReco;
        /// <summary>
        /// Kind of the last layout node seen while loading the render section: 0 after a REF, 1
        /// SPC, 2 NL, 3 NP, 4 TAB. It is never reset before a load, so it carries over between
        /// calls.
        /// </summary>
        private int _nLastNodeType;


        public IDXDocument(bool bBackgroundReco)
        {
            _recoSection = new IDXRecognitionWordCollection();
            _renderSection = new IDXRenderWordCollection();
            _trnSection = new IDXTRNSectionCollection();
            _bBackgroundReco = bBackgroundReco;
        }


        /// <summary>
        /// Joins the render words into plain text. Whitespace entries become one space; every other
        /// entry, including new lines, tabs and paragraphs, adds its stored node text. Returns ""
        /// when the render section is empty.
        /// </summary>
        public String GetText()
        {
            string strText = "";

            for (int i = 0; i < _renderSection.Count; i++)
            {
                if (_renderSection[i].WordType == IDXRenderSectionWordType.WhiteSpace)
                    strText += " ";
                else
                    strText += _renderSection[i].Word;

            }

            return strText;
        }


        /// <summary>
        /// Uses foreground reading (background flag false) and lets the caller choose whether
        /// silence is trimmed.
        /// </summary>
        public static IDXDocument CreateFromFile(string strFilename, bool bTrimSilence, Encoding enc)
        {
            return CreateFromFile(strFilename, false, bTrimSilence, enc);
        }

        /// <summary>
        /// Uses foreground reading and always trims silence.
        /// </summary>
        public static IDXDocument CreateFromFile(string strFilename, Encoding enc)
        {
            return CreateFromFile(strFilename, true, enc);
        }

        /// <summary>
        /// Errors during loading are logged rather than thrown, so the returned document can have
        /// empty or partly filled sections.
        /// </summary>
        public static IDXDocument CreateFromFile(string strFilename, bool bBackgroundReco, bool bTrimSilence, Encoding enc)
        {
            IDXDocument doc = new IDXDocument(bBackgroundReco);
            doc.LoadFile(strFilename, enc, bTrimSilence);
            return doc;
        }


        public IDXTRNSectionCollection TRNSection
        {
            get { return _trnSection; }
        }


        public IDXRecognitionWordCollection RecognitionSection
        {
            get { return _recoSection; }
        }


        public IDXRenderWordCollection RenderSection
        {
            get { return _renderSection; }
        }


        /// <summary>
        /// Builds playback tokens from the render section in order. startPosition is the running
        /// character offset in the output text. Each token's start time and duration come from the
        /// recognition word with the same id, with seconds scaled by 1000 and cut to int. Example:
        /// StartTime 1.25 and EndTime 1.8 give start 1250 and duration Math.Round(550) = 550.
        /// Entries with no timed word become NonVRText tokens with zero time, and NOSPEECH text is
        /// always NonVRText.
        /// </summary>
        public IDXPlaybackInfo CreatePlaybackInfo()
        {
            IDXPlaybackInfo playbackInfo;
            int startPosition = 0;
            double startTime = 0;

            playbackInfo = new IDXPlaybackInfo();

            for (int i = 0; i < _renderSection.Count; i++)
            {
                IDXRenderWord wordToRender;

                wordToRender = _renderSection[i];

                if (wordToRender.WordType == IDXRenderSectionWordType.VRText)
                {
                    // Render words that are inputs of a TRN section are replaced by that section's
                    // single output token.
                    if (IsTokenBelongToTRNSection(wordToRender))
                    {
                        IDXTRNSection trnSection;
                        IDXRecognizedWord recoWordFirst;
                        IDXRecognizedWord recoWordLast;
                        IDXPlaybackToken playbackToken;

                        // Can't be null here, because IsTokenBelongToTRNSection has just found it.
                        trnSection = this._trnSection.FindSectionByWordId(wordToRender.WordId);

                        //  lets bypass the input words of this TRN-Section
                        i += (trnSection.InputWords.Count - 1);

                        // The section's timing runs from the start of its first input word to the
                        // end of its last.
                        recoWordFirst = this._recoSection.FindWordById(trnSection.InputWords[0].WordId);
                        recoWordLast = this._recoSection.FindWordById(trnSection.InputWords[trnSection.InputWords.Count - 1].WordId);

                        // When either end has no timed word or the output is empty, the input
                        // words are still skipped but no token is emitted and the offset does not
                        // move.
                        if (recoWordFirst != null && recoWordLast != null && trnSection.OutputString.Length > 0)
                        {
                            startTime = recoWordFirst.StartTime * 1000;

                            double fDuration = Math.Round((recoWordLast.EndTime - recoWordFirst.StartTime) * 1000);

                            playbackToken = new IDXPlaybackToken(trnSection.OutputString, startPosition,
                                    trnSection.OutputString.Length, (int)startTime, (int)fDuration, IDXPlaybackTokenType.VRText);
                            playbackInfo.Tokens.Add(playbackToken);
                            startPosition += playbackToken.Length;
                        }
                    }
                    else
                    {
                        // A recognized word without timing data adds no token and no characters,
                        // so later offsets close up over it.
                        IDXRecognizedWord recoWord = _recoSection.FindWordById(wordToRender.WordId);

                        if (recoWord != null)
                        {
                            IDXPlaybackToken playbackToken;

                            startTime = recoWord.StartTime * 1000;
                            double fDuration = Math.Round((recoWord.EndTime - recoWord.StartTime) * 1000);

                            playbackToken = new IDXPlaybackToken(recoWord.Word, startPosition,
                                    recoWord.Word.Length, (int)startTime, (int)fDuration, IDXPlaybackTokenType.VRText);
                            playbackInfo.Tokens.Add(playbackToken);
                            startPosition += playbackToken.Text.Length;
                        }
                    }
                }
                else if (wordToRender.WordType == IDXRenderSectionWordType.WhiteSpace)
                {
                    // Layout entries keep id -1 unless LoadRenderSection gave them the id of the
                    // spoken command that produced them; only then can a timed word be found.
                    IDXRecognizedWord recoWord = _recoSection.FindWordById(wordToRender.WordId);

                    if (recoWord != null)
                    {
                        IDXPlaybackToken playbackToken;

                        startTime = recoWord.StartTime * 1000;
                        double fDuration = Math.Round((recoWord.EndTime - recoWord.StartTime) * 1000);

                        playbackToken = new IDXPlaybackToken(" ", startPosition,
                                1, (int)startTime, (int)fDuration, IDXPlaybackTokenType.VRText);
                        playbackInfo.Tokens.Add(playbackToken);
                    }
                    else
                    {
                        playbackInfo.Tokens.Add(new IDXPlaybackToken(" ", startPosition,
                                1, 0, 0, IDXPlaybackTokenType.NonVRText));
                    }

                    // The offset moves by one character whether or not the space was timed.
                    startPosition += 1;

                }
                else if (wordToRender.WordType == IDXRenderSectionWordType.NewLine)
                {
                    IDXRecognizedWord recoWord = _recoSection.FindWordById(wordToRender.WordId);

                    if (recoWord != null)
                    {
                        IDXPlaybackToken playbackToken;

                        startTime = recoWord.StartTime * 1000;
                        double fDuration = Math.Round((recoWord.EndTime - recoWord.StartTime) * 1000);

                        playbackToken = new IDXPlaybackToken("\n", startPosition,
                                1, (int)startTime, (int)fDuration, IDXPlaybackTokenType.VRText);
                        playbackInfo.Tokens.Add(playbackToken);
                    }
                    else
                    {
                        playbackInfo.Tokens.Add(new IDXPlaybackToken("\n", startPosition,
                                1, 0, 0, IDXPlaybackTokenType.NonVRText));
                    }
                    startPosition += 1;

                }
                else if (wordToRender.WordType == IDXRenderSectionWordType.NewParagraph)
                {
                    IDXRecognizedWord recoWord = _recoSection.FindWordById(wordToRender.WordId);

                    if(recoWord != null)
                    {
                        IDXPlaybackToken playbackToken;

                        startTime = recoWord.StartTime * 1000;
                        double fDuration = Math.Round((recoWord.EndTime - recoWord.StartTime) * 1000);

                        playbackToken = new IDXPlaybackToken("\n\n", startPosition,
                                2, (int)startTime, (int)fDuration, IDXPlaybackTokenType.VRText);
                        playbackInfo.Tokens.Add(playbackToken);
                    }
                    else
                    {
                        playbackInfo.Tokens.Add(new IDXPlaybackToken("\n\n", startPosition,
                                2, 0, 0, IDXPlaybackTokenType.NonVRText));
                    }
                    // A paragraph break is two characters ("\n\n"), so the offset moves by 2.
                    startPosition += 2;
                }
                else if (wordToRender.WordType == IDXRenderSectionWordType.TAB)
                {
                    IDXRecognizedWord recoWord = _recoSection.FindWordById(wordToRender.WordId);

                    if (recoWord != null)
                    {
                        IDXPlaybackToken playbackToken;

                        startTime = recoWord.StartTime * 1000;
                        double fDuration = Math.Round((recoWord.EndTime - recoWord.StartTime) * 1000);

                        playbackToken = new IDXPlaybackToken("\t", startPosition,
                                1, (int)startTime, (int)fDuration, IDXPlaybackTokenType.VRText);
                        playbackInfo.Tokens.Add(playbackToken);
                    }
                    else
                    {
                        playbackInfo.Tokens.Add(new IDXPlaybackToken("\t", startPosition,
                                1, 0, 0, IDXPlaybackTokenType.NonVRText));
                    }
                    startPosition += 1;
                }
                else if (wordToRender.WordType == IDXRenderSectionWordType.NormalText)
                {
                    // NOSPEECH text is never timed: start and duration are both 0.
                    playbackInfo.Tokens.Add(new IDXPlaybackToken(wordToRender.Word, startPosition,
                        wordToRender.Word.Length, 0, 0, IDXPlaybackTokenType.NonVRText));
                    startPosition += wordToRender.Word.Length;
                }
            }

            return playbackInfo;

        }

        /// <summary>
        /// True when any TRN section lists this word's id among its inputs.
        /// </summary>
        public Boolean IsTokenBelongToTRNSection(IDXRenderWord wordToCheck)
        {
            return (_trnSection.FindSectionByWordId(wordToCheck.WordId) != null);
        }

        /// <summary>
        /// Reads every REF, NOSPEECH, SPC, NP, NL and TAB element in document order into the render
        /// section, clearing it first. REF elements inside TRN inputs match //REF too, so TRN input
        /// words also show up here as VRText. Layout nodes get id -1. A failure converting any id
        /// ends the loop and keeps the entries added so far.
        /// </summary>
        private void LoadRenderSection(XPathNavigator idxNavigator)
        {
            //  Fill the render section
            try
            {
                XPathExpression queryRenderSection;
                XPathNodeIterator renderInterator;
                string strWordId;
                string strWord;
                string strCurrentNodeName;

                queryRenderSection = idxNavigator.Compile("//REF | //NOSPEECH | //SPC | //NP | //NL | //TAB");
                renderInterator = idxNavigator.Select(queryRenderSection);

                this._renderSection.Clear();

                while (renderInterator.MoveNext())
                {

                    IDXRenderSectionWordType eType;
                    IDXRenderWord wordToAdd;

                    strCurrentNodeName = renderInterator.Current.Name;

                    if (strCurrentNodeName == Global.Constants.DNSIDX_Nospeech_Tag)
                    {
                        strWordId = "-1";
                        eType = IDXRenderSectionWordType.NormalText;
                    }
                    else if (strCurrentNodeName == "SPC")
                    {
                        strWordId = "-1";
                        eType = IDXRenderSectionWordType.WhiteSpace;
                        // Records that a layout node was just added, so the next REF can be
                        // checked as the spoken command behind it.
                        _nLastNodeType = 1;
                    }
                    else if (strCurrentNodeName == "TAB")
                    {
                        strWordId = "-1";
                        eType = IDXRenderSectionWordType.TAB;
                        _nLastNodeType = 4;
                    }
                    else if (strCurrentNodeName == "NL")
                    {
                        strWordId = "-1";
                        eType = IDXRenderSectionWordType.NewLine;
                        _nLastNodeType = 2;
                    }
                    else if (strCurrentNodeName == "NP")
                    {
                        strWordId = "-1";
                        eType = IDXRenderSectionWordType.NewParagraph;
                        _nLastNodeType = 3;
                    }
                    else                                                        //REF
                    {
                        strWordId = renderInterator.Current.GetAttribute("WRD_Id", "");
                        strWord = renderInterator.Current.Value;

                        // A REF that comes straight after a layout node and whose text contains a
                        // voice command is not added as a word. Instead its id is given to the
                        // layout entry just before it, so the break gets the command's timing in
                        // CreatePlaybackInfo.
                        if (_nLastNodeType > 0 && strCurrentNodeName == "REF")
                        {
                            IDXWord wordPrev;
                            int nArrayIndex;

                            _nLastNodeType = 0;

                            nArrayIndex = this._renderSection.Count;

                            if (nArrayIndex > 0 && IsVoiceCommand(strWord))
                            {
                                nArrayIndex -= 1;
                                wordPrev = this._renderSection[nArrayIndex];
                                // Only an entry that has no id yet is updated; otherwise the REF
                                // is added as an ordinary word.
                                if (wordPrev.WordId == -1)
                                {
                                    _renderSection[nArrayIndex].WordId = Convert.ToInt16(strWordId);
                                    continue;   //  LEAVE THIS CI INTACT ... NEXT
                                }
                            }
                        }

                        eType = IDXRenderSectionWordType.VRText;
                        _nLastNodeType = 0;
                    }

                    // Layout and NOSPEECH entries also store the element's text content as their
                    // Word.
                    strWord = renderInterator.Current.Value;

                    // Convert.ToInt16 throws on an empty or out-of-range id, which ends loading of
                    // this section.
                    wordToAdd = new IDXRenderWord(Convert.ToInt16(strWordId), strWord, eType);
                    this._renderSection.Add(wordToAdd);
                }
            }
            catch(Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "RichTextDocument", "LoadRenderSection", ex.Message);
            }
        }


        /// <summary>
        /// Decides the mode from the timing data. Words whose start or end is 0 are skipped. A word
        /// counts as suppressed when either time is above 100000. If at least 90% of the counted
        /// words are suppressed, the mode becomes foreground (_bBackgroundReco false). Example: 9
        /// suppressed out of 10 gives 0.9, so foreground. With no counted words, 0/0 is NaN, the
        /// comparison is false, and the mode becomes background.
        /// </summary>
        public void IdentifyRecognitionMode()
        {
            double SUPRESSED_TIME_THREASHOLD = 100000;       //  seconds
            double fSuppressed = 0;
            double fTotalCi = 0;
            double FOREGROUND_MODE_THRESHOLD_FACTOR = 0.90f;  //  if over 90% of cis, has suppressed time stamp, it is foreground mode.

            try
            {
                int n;
                for (n = 0; n < this._recoSection.Count; n++)
                {
                    IDXRecognizedWord reco_ci = _recoSection[n];

                    //  seems that it is a rule to have both start & end nonzero.
                    if (reco_ci.StartTime == 0 || reco_ci.EndTime == 0)
                        continue;

                    if (reco_ci.StartTime > SUPRESSED_TIME_THREASHOLD ||
                        reco_ci.EndTime > SUPRESSED_TIME_THREASHOLD)
                    {
                        fSuppressed++;
                    }

                    fTotalCi++;
                }

                if ((fSuppressed / fTotalCi) >= FOREGROUND_MODE_THRESHOLD_FACTOR)
                    this._bBackgroundReco = false;
                else
                    this._bBackgroundReco = true;
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "IDXDocument", "IdentifyRecognitionMode", ex.Message);
            }
        }


        /// <summary>
        /// Moves all times back by the first word's start, so the first word starts at 0. Example:
        /// starts 200000.5 and 200001.0 become 0 and 0.5. The offset is read before the loop, so
        /// changing word 0 does not change it.
        /// </summary>
        public void AdjustTimeSignatures()
        {
            try
            {
                if (this._recoSection.Count > 0)
                {
                    double TIME_START_DIFF = this._recoSection[0].StartTime;

                    for (int n = 0; n < this._recoSection.Count; n++)
                    {
                        this._recoSection[n].StartTime -= TIME_START_DIFF;
                        this._recoSection[n].EndTime -= TIME_START_DIFF;
                    }
                }
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "IDXDocument", "AdjustTimeSignatures", ex.Message);
            }
        }


        /// <summary>
        /// Closes gaps by shifting each following word so that it starts exactly where the word
        /// before it ends, keeping its length. The shifts add up as the loop goes. Example: words
        /// 0–1, 3–4 and 5–6 become 0–1, 1–2 and 2–3. An overlap gives a negative gap and pushes the
        /// next word later.
        /// </summary>
        public void TrimSilence()
        {
            try
            {
                if (this._recoSection.Count > 0)
                {
                    double startPosition = this._recoSection[0].StartTime;

                    for (int n = 0; n < this._recoSection.Count - 1; n++)
                    {
                        IDXRecognizedWord reco_ci;
                        double TIME_START_DIFF;

                        reco_ci = this._recoSection[n];

                        TIME_START_DIFF = this._recoSection[n + 1].StartTime - reco_ci.EndTime;

                        this._recoSection[n + 1].StartTime -= TIME_START_DIFF;
                        this._recoSection[n + 1].EndTime -= TIME_START_DIFF;
                    }
                }
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "IDXDocument", "TrimSilence", ex.Message);
            }
        }


        /// <summary>
        /// Reads the Id, SRT, Start and End attributes of each WRD element that has a Start
        /// attribute. Times are parsed with the invariant culture, so the file's decimal point is
        /// read the same on every machine.
        /// </summary>
        private void LoadRecognitionSection(XPathNavigator idxNavigator, Boolean bTrimSilence)
        {
            //  Fill the recognition section
            try
            {
                XPathExpression queryRecoSection;
                XPathNodeIterator recoInterator;
                string strWordId;
                string strWord;
                string strStart;
                string strEnd;
                double fTimeLineBeginns = 0;

                queryRecoSection = idxNavigator.Compile("//WRD[@Start]");
                recoInterator = idxNavigator.Select(queryRecoSection);

                this._recoSection.Clear();

                while (recoInterator.MoveNext())
                {
                    strWordId = recoInterator.Current.GetAttribute("Id", "");
                    strWord = recoInterator.Current.GetAttribute("SRT", "");
                    strStart = recoInterator.Current.GetAttribute("Start", "");
                    strEnd = recoInterator.Current.GetAttribute("End", "");

                    IDXRecognizedWord wordToAdd;

                    if (this._bBackgroundReco)
                        wordToAdd = new IDXRecognizedWord(Convert.ToInt16(strWordId), strWord,
                                                        Convert.ToDouble(strStart, (IFormatProvider)(System.Globalization.CultureInfo.InvariantCulture)),
                                                        Convert.ToDouble(strEnd, (IFormatProvider)(System.Globalization.CultureInfo.InvariantCulture)));
                    else
                    {  //  starting at fTimeLineBeginns, we should read Time data RELATIVE to the file
                        // In foreground reading, times are made relative to the first Start. If
                        // that Start is 0, the offset stays unset until the first nonzero Start,
                        // which then becomes the offset.
                        if (fTimeLineBeginns == 0)
                            fTimeLineBeginns = Convert.ToDouble(strStart, (IFormatProvider)(System.Globalization.CultureInfo.InvariantCulture));

                        wordToAdd = new IDXRecognizedWord(Convert.ToInt16(strWordId), strWord,
                            (Convert.ToDouble(strStart, (IFormatProvider)(System.Globalization.CultureInfo.InvariantCulture)) - fTimeLineBeginns),
                            (Convert.ToDouble(strEnd, (IFormatProvider)(System.Globalization.CultureInfo.InvariantCulture)) - fTimeLineBeginns));
                    }

                    this._recoSection.Add(wordToAdd);
                }
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "RichTextDocument", "LoadRecognitionSection", ex.Message);
            }

            // These steps run even if parsing failed. Mode detection has to come before
            // AdjustTimeSignatures, because that shift brings suppressed times below the
            // threshold.
            IdentifyRecognitionMode();

            if (this._bBackgroundReco == false)
                AdjustTimeSignatures();

            if (bTrimSilence)
                TrimSilence();
        }

        /// <summary>
        /// True only when the trimmed, lower-cased word equals one of the table entries exactly.
        /// </summary>
        private Boolean IsWhiteSpace(string strWord)
        {
            string[] VoiceCommandTable = new string[] 
                { "\\new-paragraph\\new paragraph","\\new-paragraph\\next paragraph","\\next-paragraph\\next paragraph",
                "\\next-paragraph\\new paragraph","\\new-line\\next line","\\new-line\\new line","\\next-line\\new line",
                "\\next-line\\next line","\\next-line",  "\\new-line", "\\new-paragraph","\\next-paragraph"};

            for (int n = 0; n < VoiceCommandTable.Length; n++)
            {
                if (strWord.Trim().ToLower() == VoiceCommandTable[n])
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Uses substring matching on the trimmed, lower-cased word. Example: "\new-line\new line"
        /// contains "\new-line", so it matches.
        /// </summary>
        private Boolean IsVoiceCommand(string strWord)
        {
            strWord = strWord.Trim().ToLower();

            string[] VoiceCommandTable = {"\\new-line", "\\space-bar", "\\new-paragraph",
                "\\tab-key", "\\next-line", "\\next-paragraph"};

            for (int n = 0; n < VoiceCommandTable.Length; n++)
            {
                if (strWord.Contains(VoiceCommandTable[n]))
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Rebuilds the TRN sections from INP, REF-under-INP and OUT nodes in document order. Each
        /// INP starts collecting input words. An OUT sets the output, stores the section and starts
        /// a fresh one. Ids are read with Convert.ToInt32, and any failure ends the loop.
        /// </summary>
        private void LoadTRNSections(XPathNavigator idxNavigator)
        {
            string strInputWord = "";
            string strOutputWord = "";
            string strWordId = "";
            Boolean bInputsFound = false;

            //  Fill the TRN section
            try
            {
                IDXTRNSection trnSection;
                XPathExpression queryTRNSection;
                XPathNodeIterator TRNInterator;

                queryTRNSection = idxNavigator.Compile("//TRN/INP/REF | //TRN/OUT | //TRN/INP ");

                TRNInterator = idxNavigator.Select(queryTRNSection);

                trnSection = new IDXTRNSection();
                this._trnSection.Clear();

                while (TRNInterator.MoveNext())
                {
                    if (TRNInterator.Current.Name == "INP")
                    {
                        // A second INP before any OUT stores the earlier section with an empty
                        // output, which CreatePlaybackInfo then skips.
                        if (bInputsFound == true)
                        {
                            trnSection.OutputString = "";
                            this._trnSection.Add(trnSection);

                            trnSection = new IDXTRNSection();
                        }

                        bInputsFound = true;
                    }
                    else if (TRNInterator.Current.Name == "REF")
                    {
                        strInputWord = TRNInterator.Current.Value;
                        strWordId = TRNInterator.Current.GetAttribute("WRD_Id", "");

                        trnSection.InputWords.Add(new IDXWord(Convert.ToInt32(strWordId), strInputWord));
                    }
                    else if (TRNInterator.Current.Name == "OUT")
                    {
                        bInputsFound = false;
                        strOutputWord = TRNInterator.Current.Value;

                        trnSection.OutputString = strOutputWord;
                        this._trnSection.Add(trnSection);

                        // A new section is started only when more nodes follow; otherwise the
                        // stored section is the last one.
                        if (TRNInterator.CurrentPosition < TRNInterator.Count)
                            trnSection = new IDXTRNSection();
                    }
                }

                
                // Inputs left over at the end are stored with an empty output.
                if (bInputsFound == true)  //  we have inputs but have no output for this section
                {
                    bInputsFound = false;
                    trnSection.OutputString = "";
                    this._trnSection.Add(trnSection);
                }
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "IDXDocument", "LoadTRNSections", ex.Message);
            }
        }

        /// <summary>
        /// Returns the text from the first "&lt;?" to the first "?&gt;" inclusive, or "" when
        /// either is missing. If "?&gt;" comes first, the negative length makes Substring throw;
        /// the error is logged and "" is returned.
        /// </summary>
        private String GetXMLHeader(string strXmlData)
        {
            const string strHeaderStart = "<?";
            const string strHeaderEnd = "?>";
            string strHeader;
            int nHeaderBegins;
            int nHeaderEnds;

            strHeader = "";

            try
            {
                nHeaderBegins = strXmlData.IndexOf(strHeaderStart);
                nHeaderEnds = strXmlData.IndexOf(strHeaderEnd);

                if (nHeaderBegins != -1 && nHeaderEnds != -1)
                    strHeader = strXmlData.Substring(nHeaderBegins, (nHeaderEnds - nHeaderBegins) + strHeaderEnd.Length);
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "IDXDocument", "GetXMLHeader", ex.Message);
            }

            return strHeader;
        }

        /// <summary>
        /// Finds the body tags without regard to case by searching a lower-cased copy, then cuts
        /// the same range, tags included, from the original text. Returns "" when either tag is
        /// missing.
        /// </summary>
        private String GetXMLBody(string strXmlData)
        {
            const string strBodyStart = "<body>";
            const string strBodyEnd = "</body>";
            string strBody;
            int nBodyBegins;
            int nBodyEnds;

            strBody = "";

            try
            {
                string ss = strXmlData.ToLower();

                nBodyBegins = ss.IndexOf(strBodyStart);
                nBodyEnds = ss.IndexOf(strBodyEnd);

                if (nBodyBegins != -1 && nBodyEnds != -1)
                    strBody = strXmlData.Substring(nBodyBegins, (nBodyEnds - nBodyBegins) + strBodyEnd.Length);
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "IDXDocument", "GetXMLBody", ex.Message);
            }

            return strBody;
        }

        /// <summary>
        /// Replaces each vertical tab, a control character that XML 1.0 does not allow, with the
        /// placeholder character so the text can be parsed. Returns "" if the replacement fails.
        /// </summary>
        public string ApplyCharFilter(string strXmlData)
        {
            string strXmlSafeData = "";

            try
            {
                char c = Convert.ToChar(Global.Constants.DNSIDX_XmlVerticalTabChar);

                strXmlSafeData = strXmlData.Replace(c, Global.Constants.DNSIDX_XmlPlaceHolderChar);                
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "IDXDocument", "ApplyCharFilter", ex.Message);
            }

            return strXmlSafeData;
        }


        /// <summary>
        /// Anything between the declaration and the body, and anything after the body, is left out
        /// of the parsed document. A failure while reading or parsing is logged and returns early,
        /// leaving sections empty.
        /// </summary>
        private void LoadFile(string strFilename, Encoding oEncoding, Boolean bTrimSilence)
        {
            string strTemp;
            string strDocument;
            TextReader StreamForReading = null;

            ///  Read /strFilename/ into strDocument
            try
            {
                // With no encoding given, the reader detects the encoding from a byte order mark.
                if ( oEncoding == null )
                    StreamForReading = new StreamReader(strFilename, true);
                else
                    StreamForReading = new StreamReader(strFilename, oEncoding);
                strTemp = StreamForReading.ReadToEnd();

                StreamForReading.Close();

                strDocument = GetXMLHeader(strTemp);
                
                strDocument += ApplyCharFilter(GetXMLBody(strTemp));


            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "IDXDocument", "LoadFile", ex.Message);
                return;
            }

            //  create an xPathDocument/xPathNavigator from /strDocument/
            try
            {
                MemoryStream xmlStreamSource = null;
                XPathDocument idxDocument;
                XPathNavigator idxNavigator;

                // With no encoding given, the text is re-encoded as UTF-8, the encoding it was
                // read in and the one XML takes when the declaration names none.
                if ( oEncoding == null )
                    xmlStreamSource = new MemoryStream( Encoding.UTF8.GetBytes(strDocument));
                else
                    xmlStreamSource = new MemoryStream( oEncoding.GetBytes(strDocument) );

                idxDocument = new XPathDocument(xmlStreamSource);
                idxNavigator = idxDocument.CreateNavigator();

                // The order matters: TRN sections and the render section are read after the
                // timing, and CreatePlaybackInfo needs all three.
                LoadRecognitionSection(idxNavigator, bTrimSilence);

                LoadRenderSection(idxNavigator);

                LoadTRNSections(idxNavigator);

                xmlStreamSource.Close();
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error, "IDXDocument", "LoadFile", ex.Message);
                return;
            }
        }
    }
    #endregion IDXDocument

    #region IDXPlaybackInfo

    /// <summary>
    /// Holds the token list that CreatePlaybackInfo builds and that DssVerbalCommentProcessor
    /// changes in place.
    /// </summary>
    public class IDXPlaybackInfo
    {
        private IDXPlaybackTokenCollection _playbackTokens;

        public IDXPlaybackInfo()
        {
            _playbackTokens = new IDXPlaybackTokenCollection();
        }

        public IDXPlaybackTokenCollection Tokens
        {
            get { return _playbackTokens; }
            set { _playbackTokens = value; }
        }
    }

    /// <summary>
    /// One piece of output text. StartPosition and Length are character offsets in the joined text;
    /// StartTime and Duration are whole milliseconds, and both are 0 for NonVRText.
    /// </summary>
    public class IDXPlaybackToken
    {
        private string _strText;
        private int _nStartPosition;
        private int _nLength;
        private int _nDuration;
        private int _nStartTime;
        private IDXPlaybackTokenType _eTokenType;

        public IDXPlaybackToken(string strText, int nStartPosition, int nLength, int nStartTime, int nDuration, IDXPlaybackTokenType eTokenType)
        {
            _strText = strText;
            _nStartPosition = nStartPosition;
            _nLength = nLength;
            _nDuration = nDuration;
            _nStartTime = nStartTime;
            _eTokenType = eTokenType;
        }

        public IDXPlaybackTokenType TokenType
        {
            get { return _eTokenType; }
            set { _eTokenType = value; }
        }

        public string Text
        {
            get { return _strText; }
            set { _strText = value; }
        }

        public int StartPosition
        {
            get { return _nStartPosition; }
            set { _nStartPosition = value; }
        }

        public int Length
        {
            get { return _nLength; }
            set { _nLength = value; }
        }

        public int StartTime
        {
            get { return _nStartTime; }
            set { _nStartTime = value; }
        }

        public int Duration
        {
            get { return _nDuration; }
            set { _nDuration = value; }
        }
    }

    public class IDXPlaybackTokenCollection : System.Collections.CollectionBase
    {
        public int Add(IDXPlaybackToken tokenToAdd)
        {
            return (InnerList.Add(tokenToAdd));
        }

        public void Remove(IDXPlaybackToken tokenToRemove)
        {
            InnerList.Remove(tokenToRemove);
        }

        public IDXPlaybackToken this[int nIndex]
        {
            get { return ((IDXPlaybackToken)InnerList[nIndex]); }
            set { InnerList[nIndex] = value; }
        }
    }

    #endregion IDXPlaybackInfo

    #region IDXRecognitionWordCollection

    public class IDXRecognitionWordCollection : System.Collections.CollectionBase
    {
        public int Add(IDXRecognizedWord newItem)
        {
            return (InnerList.Add(newItem));
        }

        public void Remove(IDXRecognizedWord itemToRemove)
        {
            InnerList.Remove(itemToRemove);
        }

        public IDXRecognizedWord this[int nIndex]
        {
            get { return ((IDXRecognizedWord)InnerList[nIndex]); }
            set { InnerList[nIndex] = value; }
        }

        /// <summary>
        /// Linear scan that returns the first word with this id, or null.
        /// </summary>
        public IDXRecognizedWord FindWordById(int nWordId)
        {
            IDXRecognizedWord wordToReturn;

            wordToReturn = null;

            for (int i = 0; i < Count; i++)
            {
                if (this[i].WordId == nWordId)
                {
                    wordToReturn = this[i];
                    break;
                }
            }

            return wordToReturn;
        }
    }

    #endregion IDXRecognitionWordCollection

    #region IDXRecognizedWord

    public class IDXRecognizedWord : IDXBaseObject
    {
        private int _nWordId;
        private string _strWord;
        private double _fStartTime;
        private double _fEndTime;

        public IDXRecognizedWord(int nWordId, string strWord, double fStartTime, double fEndTime)
        {
            _nWordId = nWordId;
            _strWord = strWord;
            _fStartTime = fStartTime;
            _fEndTime = fEndTime;
        }

        public int WordId
        {
            get { return _nWordId; }
            set { _nWordId = value; }
        }

        public string Word
        {
            get { return _strWord; }
            set { _strWord = value; }
        }

        public double StartTime
        {
            get { return _fStartTime; }
            set { _fStartTime = value; }
        }

        public double EndTime
        {
            get { return _fEndTime; }
            set { _fEndTime = value; }
        }
    }

    #endregion IDXRecognizedWord

    #region IDXRenderWordCollection

    public class IDXRenderWordCollection : System.Collections.CollectionBase
    {
        public int Add(IDXRenderWord newItem)
        {
            return (InnerList.Add(newItem));
        }

        public void Remove(IDXRenderWord itemToRemove)
        {
            InnerList.Remove(itemToRemove);
        }

        public IDXRenderWord this[int nIndex]
        {
            get { return ((IDXRenderWord)InnerList[nIndex]); }
            set { InnerList[nIndex] = value; }
        }

        /// <summary>
        /// Linear scan that returns the first render word with this id, or null.
        /// </summary>
        public IDXRenderWord FindByWordId(int nWordId)
        {
            IDXRenderWord wordToReturn;

            wordToReturn = null;

            for (int i = 0; i < Count; i++)
            {
                if (this[i].WordId == nWordId)
                {
                    wordToReturn = this[i];
                    break;
                }
            }

            return wordToReturn;
        }
    }

    #endregion IDXRenderWordCollection

    #region IDXRenderWord

    /// <summary>
    /// WordType is fixed when the word is built, while WordId stays settable so the render loader
    /// can attach a command's id to a layout entry.
    /// </summary>
    public class IDXRenderWord : IDXWord
    {
        private IDXRenderSectionWordType _eType;

        public IDXRenderWord(int nWordId, string strText, IDXRenderSectionWordType eType) :
            base(nWordId, strText)
        {
            _eType = eType;
        }

        public IDXRenderSectionWordType WordType
        {
            get { return _eType; }
        }
    }

    #endregion IDXRenderWord

    #region IDXTRNSection

    /// <summary>
    /// OutputString stays null until LoadTRNSections sets it, which it does for every section it
    /// stores.
    /// </summary>
    public class IDXTRNSection
    {
        private IDXWordCollection _wordCollection;
        private string _strOutputString;

        public IDXTRNSection()
        {
            _wordCollection = new IDXWordCollection();
        }

        public IDXWordCollection InputWords
        {
            get { return _wordCollection; }
            set { _wordCollection = value; }
        }

        public string OutputString
        {
            get { return _strOutputString; }
            set { _strOutputString = value; }
        }
    }

    #endregion IDXTRNSection

    #region IDXTRNSectionCollection

    public class IDXTRNSectionCollection : System.Collections.CollectionBase
    {
        public int Add(IDXTRNSection sectionToAdd)
        {
            return (InnerList.Add(sectionToAdd));
        }

        public void Remove(IDXTRNSection sectionToRemove)
        {
            InnerList.Remove(sectionToRemove);
        }

        public IDXTRNSection this[int nIndex]
        {
            get { return ((IDXTRNSection)InnerList[nIndex]); }
            set { InnerList[nIndex] = value; }
        }

        /// <summary>
        /// The break leaves only the inner loop, so when several sections hold the id, the last of
        /// them is returned. Returns null when none holds it.
        /// </summary>
        public IDXTRNSection FindSectionByWordId(int nWordId)
        {
            IDXTRNSection sectionToReturn;

            sectionToReturn = null;

            for( int i=0; i < Count; i++ )
            {
                for( int j=0; j < this[i].InputWords.Count; j++ )
                {
                    if( this[i].InputWords[j].WordId == nWordId)
                    {
                        sectionToReturn = this[i];
                        break;
                    }
                }
            }

            return sectionToReturn;
        }     
    }

    #endregion IDXTRNSectionCollection

    #region IDXWord

    /// <summary>
    /// Id and text pair used for TRN input words and as the base of render words.
    /// </summary>
    public class IDXWord
    {
        private String _strText;
        private int _nWordId;

        public IDXWord(int nWordId, String strText)
        {
            _nWordId = nWordId;
            _strText = strText;
        }

        public int WordId
        {
            get { return _nWordId; }
            set { _nWordId = value; }
        }

        public String Word
        {
            get { return _strText; }
            set { _strText = value; }
        }
    }

    #endregion IDXWord

    #region IDXWordCollection

    public class IDXWordCollection : System.Collections.CollectionBase
    {
        public int Add(IDXWord wordToAdd)
        {
            return (InnerList.Add(wordToAdd));
        }

        public void Remove(IDXWord wordToRemove)
        {
            InnerList.Remove(wordToRemove);
        }

        public IDXWord this[int nIndex]
        {
            get { return ((IDXWord)InnerList[nIndex]); }
            set { InnerList[nIndex] = value; }
        }
    }
    #endregion IDXWordCollection
}
