// Stand-in for the audio engine's format conversion (AudioProc.dll, a codec library that can't be
// had here): one file into a format, keeping the selected ranges in their order (all of it without
// a selection). The engine stand-in has no codec, so audio in another coding becomes silence of
// the same length (see AudioFile.RangeAs); noise cancelling changes nothing of silence.
using System.Collections.Generic;
using DSS.PlayerLib;

namespace AudioProc
{
    internal class FormatConvertControl : ConvertControl, IFormatConvertControl
    {
        private string source;
        private string sourcePassword;
        private string output;
        private string outputPassword;
        private AUDIOFORMAT format;
        private readonly List<uint[]> selections = new List<uint[]>();

        public int Prepare(string destPath, string srcPath, string password, ref AUDIOFORMAT format)
        {
            if (!AudioFile.IsSupported(format))
            {
                return AudioEngine.Result(APErrorCode.AP_E_FORMAT_NOT_SUPPORT);
            }
            this.output = destPath;
            this.source = srcPath;
            this.sourcePassword = password;
            this.format = format;
            return 0;
        }

        public int SetOutputPath(string path, string password)
        {
            this.output = path;
            this.outputPassword = password;
            return 0;
        }

        public int AddSelection(uint start, uint end)
        {
            if (start >= end)
            {
                return AudioEngine.Result(APErrorCode.E_INVALIDARG);
            }
            this.selections.Add(new uint[] { start, end });
            return 0;
        }

        public int GetSelectionCount()
        {
            return this.selections.Count;
        }

        public int SetNoiseCancelValue(int value)
        {
            return 0;
        }

        protected override int Execute()
        {
            AudioFile file;
            int result = Read(this.source, this.sourcePassword, out file);
            if (result < 0)
            {
                return result;
            }
            List<uint[]> ranges = this.selections.Count > 0 ? this.selections : new List<uint[]> { new uint[] { 0, file.Duration } };
            List<byte> audio = new List<byte>();
            foreach (uint[] range in ranges)
            {
                audio.AddRange(file.RangeAs(this.format, range[0], range[1]));
            }
            return Output(this.format, file, audio.ToArray()).Save(this.output, this.outputPassword);
        }
    }
}
