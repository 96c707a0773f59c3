// Stand-in for the audio engine's split (AudioProc.dll, a codec library that can't be had here):
// one file into parts, each from its start to the next part's start or the end, in a format (audio
// in another coding becomes silence of the same length, see AudioFile.RangeAs).
using System.Collections.Generic;
using DSS.PlayerLib;

namespace AudioProc
{
    internal class SplitControl : ConvertControl, ISplitControl
    {
        private string source;
        private string sourcePassword;
        private AUDIOFORMAT format;
        private readonly List<KeyValuePair<uint, string[]>> parts = new List<KeyValuePair<uint, string[]>>();

        public int Prepare(string srcPath, string password)
        {
            this.source = srcPath;
            this.sourcePassword = password;
            return 0;
        }

        public int SetAudioFormat(ref AUDIOFORMAT format)
        {
            if (!AudioFile.IsSupported(format))
            {
                return AudioEngine.Result(APErrorCode.AP_E_FORMAT_NOT_SUPPORT);
            }
            this.format = format;
            return 0;
        }

        public int AddSplitInfo(string destPath, string password, uint startPosition)
        {
            this.parts.Add(new KeyValuePair<uint, string[]>(startPosition, new string[] { destPath, password }));
            return 0;
        }

        protected override int Execute()
        {
            AudioFile file;
            int result = Read(this.source, this.sourcePassword, out file);
            this.parts.Sort((a, b) => a.Key.CompareTo(b.Key));
            for (int i = 0; i < this.parts.Count && result >= 0 && !this.Stopping; i++)
            {
                uint end = i + 1 < this.parts.Count ? this.parts[i + 1].Key : file.Duration;
                byte[] audio = file.RangeAs(this.format, this.parts[i].Key, end);
                result = Output(this.format, file, audio).Save(this.parts[i].Value[0], this.parts[i].Value[1]);
                this.Progress(i + 1, this.parts.Count);
            }
            return result;
        }
    }
}
