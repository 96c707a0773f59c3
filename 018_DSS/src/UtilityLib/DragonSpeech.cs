using System;
using System.Threading;
using DNSTools;
using DSS.PlayerLib;

namespace DSS.UtilityLib
{
    /// <summary>
    /// Hands dictation audio files to the speech engine's transcription, one after the other. For
    /// each file the owner is asked first (Processing with the file's path: false skips the file),
    /// and told when it is done (Processed); the run ends Complete. What the engine did not reach
    /// is the remainder.
    /// </summary>
    public class DragonSpeech : IDisposable
    {
        private static int runningCount;
        private static short versionMajor;
        private static short versionMinor;
        private static short versionBuild;

        private readonly DnsNotification notification = new DnsNotification();
        private string[] fileList = new string[0];
        private int nextIndex;
        private DragonSpeechState state = DragonSpeechState.Unprocessing;
        private Thread worker;

        /// <summary>
        /// The progress of the files, as DnsNotification reports it.
        /// </summary>
        public event UpdateDSProcessEventHandler UpdateDSProcess;

        public DragonSpeech()
        {
            notification.Notification += (sender, e) => UpdateDSProcess == null || UpdateDSProcess(this, e);
        }

        #region engine
        /// <summary>
        /// Whether the speech engine is there: it answers with its version.
        /// </summary>
        public static bool IsValid()
        {
            try
            {
                ZalmeroEngineControl engine = new ZalmeroEngineControl();
                engine.GetEngineVersion(ref versionMajor, ref versionMinor, ref versionBuild);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Whether a transcription run is going on in this process.
        /// </summary>
        public static bool IsVRRunning()
        {
            return Interlocked.CompareExchange(ref runningCount, 0, 0) > 0;
        }

        public static short VersionMajor
        {
            get { IsValid(); return versionMajor; }
        }

        public static short VersionMinor
        {
            get { IsValid(); return versionMinor; }
        }

        public static short VersionBuild
        {
            get { IsValid(); return versionBuild; }
        }
        #endregion

        public DragonSpeechState State
        {
            get { return state; }
        }

        /// <summary>
        /// The files to transcribe, in order.
        /// </summary>
        public void SetFileList(string[] files)
        {
            fileList = files ?? new string[0];
            nextIndex = 0;
        }

        /// <summary>
        /// The files the run did not reach.
        /// </summary>
        public void GetRemainderList(out string[] remainder)
        {
            int count = Math.Max(0, fileList.Length - nextIndex);
            remainder = new string[count];
            Array.Copy(fileList, nextIndex, remainder, 0, count);
        }

        /// <summary>
        /// Transcribes the files, waiting for the end when sync is set, else on a thread of its own.
        /// </summary>
        public ResultCode Start(bool sync)
        {
            if (sync)
            {
                Run();
            }
            else
            {
                worker = new Thread(Run);
                worker.IsBackground = true;
                worker.Start();
            }
            return ResultCode.SUCCESS;
        }

        private void Run()
        {
            Interlocked.Increment(ref runningCount);
            ZalmeroEngineControl engine = null;
            ZalmeroDictCustom dictation = null;
            try
            {
                SetState(DragonSpeechState.Preparing);
                engine = new ZalmeroEngineControl();
                engine.Register(null);
                dictation = new ZalmeroDictCustom();
                dictation.Register(null);
                for (; nextIndex < fileList.Length; nextIndex++)
                {
                    state = DragonSpeechState.Processing;
                    if (notification.OnConfirmProcess(fileList[nextIndex]) != 0)
                    {
                        SetState(DragonSpeechState.Skip);
                        continue;
                    }
                    dictation.TranscribeFile(fileList[nextIndex]);
                    SetState(DragonSpeechState.Processed);
                }
                SetState(DragonSpeechState.Complete);
            }
            catch (Exception)
            {
                SetState(DragonSpeechState.Interruption);
            }
            finally
            {
                if (dictation != null)
                {
                    dictation.UnRegister();
                }
                if (engine != null)
                {
                    engine.UnRegister(false);
                }
                Interlocked.Decrement(ref runningCount);
            }
        }

        private void SetState(DragonSpeechState newState)
        {
            state = newState;
            notification.OnUpdateState((RecognitionState)newState);
        }

        public void Dispose()
        {
            if (worker != null)
            {
                worker.Join();
                worker = null;
            }
        }
    }
}
