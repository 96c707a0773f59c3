// Stand-in for the speech engine's vocabulary tools object (the COM server of a host program that
// is not available here). Initializing with a speaker and vocabulary runs the tools' one job, the
// language-model build, and reports its start, progress and finish through the events; Stop
// before it ends makes it finish unsuccessfully.
namespace TorlaNo
{
    using System;

    public class VocabularyTools : TorlaNo
    {
        private const short BuildingLM = (short)ZalmeroJobEventTypeConstants.dgnjetBuildingLM;
        private bool _stopped;

        public event _DTorlaNoEvents_OnStartEventHandler OnStart;

        public event _DTorlaNoEvents_OnFinishEventHandler OnFinish;

        public event _DTorlaNoEvents_OnProgressEventHandler OnProgress;

        public event _DTorlaNoEvents_OnWarningEventHandler OnWarning;

        public event _DTorlaNoEvents_OnDisconnectEventHandler OnDisconnect;

        public string Speaker { get; private set; }

        public string Vocabulary { get; private set; }

        public void Initialize(string Speaker, string Vocabulary)
        {
            Initialize2(Speaker, Vocabulary, string.Empty);
        }

        public void Initialize2(string Speaker, string Vocabulary, string BaseVocabulary)
        {
            this.Speaker = Speaker;
            this.Vocabulary = Vocabulary;
            _stopped = false;
            OnStart?.Invoke(BuildingLM);
            for (int percent = 0; percent <= 100 && !_stopped; percent += 25)
            {
                OnProgress?.Invoke(BuildingLM, percent, 100);
            }
            OnFinish?.Invoke(BuildingLM, !_stopped);
        }

        public bool InitializeWithUI(int ParentWindow)
        {
            throw new NotSupportedException("The vocabulary tools stand-in has no user interface.");
        }

        public void Uninitialize()
        {
            Speaker = null;
            Vocabulary = null;
        }

        public object GetZalmeroSP()
        {
            throw new NotSupportedException("The vocabulary tools stand-in has no engine object.");
        }

        public void Stop()
        {
            _stopped = true;
        }

        public int GetLmoQueueSize(string Speaker, string Vocabulary)
        {
            return 0;
        }
    }
}
