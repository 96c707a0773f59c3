// Stand-in for what the audio engine's conversion controls have in common (AudioProc.dll, a codec
// library that can't be had here): the job runs once, on a thread of its own unless started to
// wait, until complete or stopped; its progress and state are asked for while it runs.
using System;
using System.Threading;
using DSS.PlayerLib;

namespace AudioProc
{
    internal abstract class ConvertControl : IConvertControl
    {
        private ApConvertState state = ApConvertState.Unprocessing;
        private uint progress;
        private volatile bool stopping;
        private Thread worker;

        /// <summary>The job: the HRESULT of writing the output files, checking Stopping between files.</summary>
        protected abstract int Execute();

        protected bool Stopping
        {
            get { return this.stopping; }
        }

        public int Start(bool sync)
        {
            if (this.state == ApConvertState.Processing)
            {
                return AudioEngine.Result(APErrorCode.AP_E_PROCESSING);
            }
            this.state = ApConvertState.Processing;
            this.progress = 0;
            this.stopping = false;
            if (sync)
            {
                this.Run();
                return this.state == ApConvertState.Complete ? 0 : AudioEngine.Result(APErrorCode.E_FAIL);
            }
            this.worker = new Thread(this.Run);
            this.worker.IsBackground = true;
            this.worker.Start();
            return 0;
        }

        private void Run()
        {
            int result;
            try
            {
                result = this.Execute();
            }
            catch (Exception)
            {
                result = AudioEngine.Result(APErrorCode.E_FAIL);
            }
            if (result >= 0 && !this.stopping)
            {
                this.progress = 100;
                this.state = ApConvertState.Complete;
            }
            else
            {
                this.state = ApConvertState.Interruption;
            }
        }

        public int Stop()
        {
            this.stopping = true;
            Thread running = this.worker;
            if (running != null && running != Thread.CurrentThread)
            {
                running.Join();
            }
            return 0;
        }

        public int GetProgress(out uint progress)
        {
            progress = this.progress;
            return 0;
        }

        public int GetState(out ApConvertState state)
        {
            state = this.state;
            return 0;
        }

        protected void Progress(int done, int total)
        {
            this.progress = (uint)(done * 100 / Math.Max(1, total));
        }

        /// <summary>Reads a source file, decrypting it with its password.</summary>
        protected static int Read(string path, string password, out AudioFile file)
        {
            bool encrypted;
            int result = AudioFile.Load(path, password, out file, out encrypted);
            return result >= 0 && file == null ? AudioEngine.Result(APErrorCode.AP_E_INVALID_PASSWORD) : result;
        }

        /// <summary>A new file in a format, keeping the DSS header block of its source when both are DSS files.</summary>
        protected static AudioFile Output(AUDIOFORMAT format, AudioFile source, byte[] audio)
        {
            AudioFile output = AudioFile.New(format);
            if ((FileType)format.FileType != FileType.WAV)
            {
                output.Header = source.Header;
            }
            output.Audio = audio;
            return output;
        }
    }
}
