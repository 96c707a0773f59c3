namespace DSS.CommonGUILib
{
    /// <summary>
    /// A dictation's process with its status, chosen as one value.
    /// </summary>
    public class ProcessStatus
    {
        public DictationProcess Process { get; set; }
        public DictationStatus Status { get; set; }

        public override string ToString()
        {
            return Process + " / " + Status;
        }
    }
}
