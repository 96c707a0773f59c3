namespace DSS.App.DORVETROExpress
{
    /// <summary>
    /// The running Express window as a later instance reaches it over the IPC channel: a start with
    /// /close asks it to end the recording or transcription and close.
    /// </summary>
    public interface IRemoteObject
    {
        void StartupNextInstance();
    }
}
