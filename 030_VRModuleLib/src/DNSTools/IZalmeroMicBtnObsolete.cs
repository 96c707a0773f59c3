namespace DNSTools
{
    /// <summary>
    /// The older microphone button interface that IZalmeroMicBtn extends.
    /// </summary>
    public interface IZalmeroMicBtnObsolete
    {
    }
}
