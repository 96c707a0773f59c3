namespace DNSTools
{
    /// <summary>
    /// The custom dictation object a background recognition run registers and unregisters.
    /// </summary>
    public interface ZalmeroDictCustom : IZalmeroCustomDictation
    {
    }
}
