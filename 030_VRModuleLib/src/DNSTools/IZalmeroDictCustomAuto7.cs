namespace DNSTools
{
    /// <summary>
    /// The older custom dictation interface that IZalmeroCustomDictation extends.
    /// </summary>
    public interface IZalmeroDictCustomAuto7
    {
    }
}
