namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// The state of a downloaded dictation in the download records. The download command stores
    /// Downloading, Success or Error; the status command reads a record that is still downloading as
    /// InProgressing and a failed one as Failed, and an unknown GUID as NotFound.
    /// </summary>
    public enum WebSendingStatus
    {
        Downloading = 0,
        Success,
        Error,
        NotFound,
        InProgressing = Downloading,
        Failed = Error,
    }
}
