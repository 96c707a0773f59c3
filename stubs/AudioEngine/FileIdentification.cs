// Stand-in for the audio engine's file identification (AudioProc.dll, a codec library that can't
// be had here): a file is playable when the engine stand-in reads it (see AudioFile); an encrypted
// DSS file counts, since a password opens it.
using DSS.PlayerLib;

namespace AudioProc
{
    internal class FileIdentification : IFileIdentification
    {
        private bool playable;

        public int Identification(string path)
        {
            AudioFile file;
            bool encrypted;
            this.playable = AudioFile.Load(path, null, out file, out encrypted) >= 0 && (file != null || encrypted);
            return 0;
        }

        public int IsPlayAudio()
        {
            return this.playable ? 0 : 1;
        }
    }
}
