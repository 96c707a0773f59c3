namespace DNSTools
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The voice command object; new ZalmeroVoiceCmd() creates the class named by CoClass.
    /// </summary>
    [ComImport, Guid("E738FEF8-9EAD-4A15-8ED2-63060278BD72"), CoClass(typeof(ZalmeroVoiceCmdClass))]
    public interface ZalmeroVoiceCmd : IZalmeroVoiceCommand
    {
    }
}
