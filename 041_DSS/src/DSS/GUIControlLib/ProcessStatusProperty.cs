/*
 * Pairs a dictation status with a dictation process as two plain read-write properties, with no
 * checks on the values.
 */
namespace DSS.GUIControlLib
{
    internal class ProcessStatusProperty
    {
        private DictationStatus status;
        private DictationProcess process;

        public DictationStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        public DictationProcess Process
        {
            get { return this.process; }
            set { this.process = value; }
        }
    }
}
