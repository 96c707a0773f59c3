// Stand-in for the audio engine's join (AudioProc.dll, a codec library that can't be had here):
// files one after another into one, in a format (audio in another coding becomes silence of the
// same length, see AudioFile.RangeAs), with the first file's DSS header.
using System.Collections.Generic;
using DSS.PlayerLib;

namespace AudioProc
{
    internal class JoinControl : ConvertControl, IJoinControl
    {
        private readonly List<string[]> sources = new List<string[]>();
        private string output;
        private string outputPassword;
        private AUDIOFORMAT format;

        public int Prepare(string srcPath, string password)
        {
            this.sources.Clear();
            return this.AddJoinFile(srcPath, password);
        }

        public int AddJoinFile(string srcPath, string password)
        {
            this.sources.Add(new string[] { srcPath, password });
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

        public int SetOutputPath(string path, string password)
        {
            this.output = path;
            this.outputPassword = password;
            return 0;
        }

        protected override int Execute()
        {
            AudioFile first = null;
            List<byte> audio = new List<byte>();
            for (int i = 0; i < this.sources.Count && !this.Stopping; i++)
            {
                AudioFile file;
                int result = Read(this.sources[i][0], this.sources[i][1], out file);
                if (result < 0)
                {
                    return result;
                }
                first = first ?? file;
                audio.AddRange(file.RangeAs(this.format, 0, file.Duration));
                this.Progress(i + 1, this.sources.Count);
            }
            if (first == null)
            {
                return AudioEngine.Result(APErrorCode.AP_E_NOT_SELECTION);
            }
            return Output(this.format, first, audio.ToArray()).Save(this.output, this.outputPassword);
        }
    }
}
