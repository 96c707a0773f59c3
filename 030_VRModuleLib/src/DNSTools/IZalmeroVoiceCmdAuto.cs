namespace DNSTools
{
    /// <summary>
    /// The commands of a voice command object: each command is added by its text, and all are
    /// cleared at once.
    /// </summary>
    public interface IZalmeroVoiceCmdAuto
    {
        void AddCommand(string Command);

        void ClearCommands();
    }
}
