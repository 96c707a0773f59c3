// Stand-in for the speech engine's custom dictation object (the COM server of a host program that
// is not available here). It holds the dictated text; transcribing a file checks that the audio is
// there and keeps it, but there is no recognizer, so no words are added to the text. A snapshot
// writes the text as an index file (IDX, the words with their times: none here) and copies the
// transcribed audio beside it. Playback, correction and the results box are the engine's user
// interface and audio: those members throw NotSupportedException.
namespace DNSTools
{
    using System;
    using System.IO;
    using System.Security;

    public class ZalmeroDictCustomClass : ZalmeroDictCustom
    {
        private string _text = string.Empty;
        private string _transcribedFile;
        private bool _registered;

        public int hWndActivate { get; set; }

        public bool Active { get; set; }

        public bool ShowResultsBox { get; set; }

        public string LineTerminator { get; set; } = "\r\n";

        public void Register(object Flags)
        {
            _registered = true;
        }

        public void UnRegister()
        {
            _registered = false;
        }

        public void TextSet(string Text, object Start, object Length)
        {
            int start = Start == null ? 0 : Convert.ToInt32(Start);
            int length = Length == null ? _text.Length - start : Convert.ToInt32(Length);
            _text = _text.Remove(start, length).Insert(start, Text ?? string.Empty);
        }

        public void TextGet(ref string Text, object Start, object Length)
        {
            int start = Start == null ? 0 : Convert.ToInt32(Start);
            int length = Length == null ? _text.Length - start : Convert.ToInt32(Length);
            Text = _text.Substring(start, length);
        }

        public void TextSelSet(int Start, int Length)
        {
            if (Start < 0 || Start + Length > _text.Length)
            {
                throw new ArgumentOutOfRangeException("Start");
            }
        }

        /// <summary>
        /// Takes the audio file to transcribe. There is no recognizer here: the text stays as it is.
        /// </summary>
        public void TranscribeFile(string File)
        {
            if (!_registered)
            {
                throw new InvalidOperationException("The custom dictation object is not registered.");
            }
            if (!System.IO.File.Exists(File))
            {
                throw new FileNotFoundException("Audio file not found.", File);
            }
            _transcribedFile = File;
        }

        public void TranscribeStop()
        {
        }

        public void SessionSave(string FileName)
        {
            File.WriteAllText(FileName, _text);
        }

        public void SessionLoad(string FileName, object Flags)
        {
            _text = File.ReadAllText(FileName);
        }

        /// <summary>
        /// Writes the text as an index file, and the transcribed audio as the wave file when one is named.
        /// </summary>
        public void SnapshotSave(object IndexedFileName, object WaveFileName)
        {
            string text = _text.Length == 0 ? string.Empty : "<NOSPEECH>" + SecurityElement.Escape(_text) + "</NOSPEECH>";
            File.WriteAllText((string)IndexedFileName, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<IDX><body>" + text + "</body></IDX>\n");
            if (WaveFileName != null && _transcribedFile != null)
            {
                File.Copy(_transcribedFile, (string)WaveFileName, true);
            }
        }

        public void Reset()
        {
            _text = string.Empty;
            _transcribedFile = null;
        }

        public ZalmeroStrings this[int MaxChoices]
        {
            get { return new ZalmeroStringsClass(new string[0]); }
        }

        public void CorrectionDialog(object Reason)
        {
            throw new NotSupportedException("The speech engine stand-in has no correction dialog.");
        }

        public void SetResultsBoxPos(int Left, int Top, int Right, int Bottom)
        {
            throw new NotSupportedException("The speech engine stand-in has no results box.");
        }

        public void PlaybackStop()
        {
            throw new NotSupportedException("The speech engine stand-in has no playback.");
        }

        public void PlaybackAccel()
        {
            throw new NotSupportedException("The speech engine stand-in has no playback.");
        }

        public void PlaybackBrake()
        {
            throw new NotSupportedException("The speech engine stand-in has no playback.");
        }

        public void PlaybackEx(int Start, int Length, int Flags)
        {
            throw new NotSupportedException("The speech engine stand-in has no playback.");
        }

        public void PlaybackSpeedUp(object Reserved)
        {
            throw new NotSupportedException("The speech engine stand-in has no playback.");
        }

        public void PlaybackSlowDown(object Reserved)
        {
            throw new NotSupportedException("The speech engine stand-in has no playback.");
        }

        public void QuickCorrectList(int NumChoices, ZalmeroStrings Choices, int hWndParent, object Flags, int Left, int Top, int Right, int Bottom)
        {
            throw new NotSupportedException("The speech engine stand-in has no correction dialog.");
        }

        public void QuickCorrect(string CorrectedText)
        {
            throw new NotSupportedException("The speech engine stand-in has no correction dialog.");
        }
    }
}
