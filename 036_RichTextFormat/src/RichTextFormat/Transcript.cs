using System;
using System.Collections.Generic;

namespace RichTextFormat
{
    /// <summary>
    /// The recognised words of a document with time data: the bookmarks that name each word's place
    /// in the audio ("position_{start}_{duration}", as RichTextDocumentBuilder writes them), read as
    /// playback tokens, and the text that was not spoken (the "nospeech" bookmarks). A token's text
    /// runs from its bookmark to the next one (or the end of the text).
    /// </summary>
    public class Transcript
    {
        private const string PositionLabelPrefix = "position_";
        private const string NoSpeechLabel = "nospeech";

        private readonly RTFPlaybackTokenCollection _vrTokens = new RTFPlaybackTokenCollection();
        private readonly RTFPlaybackTokenCollection _nonVRTokens = new RTFPlaybackTokenCollection();

        /// <summary>
        /// The words with their text position and length, and their start and duration in the
        /// audio (ms), in the order of the text.
        /// </summary>
        public RTFPlaybackTokenCollection VRTokens
        {
            get { return _vrTokens; }
        }

        /// <summary>
        /// The text that was not spoken (typed), with its text position and length; no audio time.
        /// </summary>
        public RTFPlaybackTokenCollection NonVRTokens
        {
            get { return _nonVRTokens; }
        }

        /// <summary>
        /// Reads the document file; null when it can't be read.
        /// </summary>
        public static Transcript Create(string strDocPath)
        {
            RichTextDocument document = RichTextDocument.CreateFromFile(strDocPath);
            return (document == null) ? null : Create(document);
        }

        /// <summary>
        /// Reads the words of a document; null for no document.
        /// </summary>
        public static Transcript Create(RichTextDocument document)
        {
            if (document == null)
            {
                return null;
            }
            Transcript transcript = new Transcript();
            try
            {
                // A bookmark is a start and an end at one position; each label and place is taken once.
                List<RichTextBookmark> marks = new List<RichTextBookmark>();
                BookmarkIterator iterator = new BookmarkIterator(document.RootNode);
                for (RichTextBookmark mark = iterator.Next(); mark != null; mark = iterator.Next())
                {
                    RichTextBookmark last = (marks.Count > 0) ? marks[marks.Count - 1] : null;
                    if (last == null || last.Label != mark.Label || last.Position != mark.Position)
                    {
                        marks.Add(mark);
                    }
                }
                int nTextLength = document.GetText().Length;
                for (int i = 0; i < marks.Count; i++)
                {
                    int nEnd = (i + 1 < marks.Count) ? marks[i + 1].Position : nTextLength;
                    int nLength = Math.Max(0, nEnd - marks[i].Position);
                    int nStartTime, nDuration;
                    if (ParsePositionLabel(marks[i].Label, out nStartTime, out nDuration))
                    {
                        transcript._vrTokens.Add(new RTFPlaybackToken(marks[i].Position, nLength, nStartTime, nDuration));
                    }
                    else if (marks[i].Label != null && marks[i].Label.Trim() == NoSpeechLabel)
                    {
                        transcript._nonVRTokens.Add(new RTFPlaybackToken(marks[i].Position, nLength, 0, 0));
                    }
                }
            }
            catch (Exception e)
            {
                Log.VRLog.Output(Log.VRLog.LogType.Error, "Transcript", "Create", e.Message);
                return null;
            }
            return transcript;
        }

        /// <summary>
        /// "position_1500_320": start 1500 ms, duration 320 ms.
        /// </summary>
        private static bool ParsePositionLabel(string strLabel, out int nStartTime, out int nDuration)
        {
            nStartTime = 0;
            nDuration = 0;
            if (strLabel == null || !strLabel.StartsWith(PositionLabelPrefix))
            {
                return false;
            }
            string[] parts = strLabel.Substring(PositionLabelPrefix.Length).Trim().Split('_');
            return parts.Length == 2 && int.TryParse(parts[0], out nStartTime) && int.TryParse(parts[1], out nDuration);
        }
    }
}
