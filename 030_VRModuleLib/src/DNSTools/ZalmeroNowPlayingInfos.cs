namespace DNSTools
{
    /// <summary>
    /// What the engine plays back, handed to the PlaybackNowPlaying event.
    /// </summary>
    public interface ZalmeroNowPlayingInfos
    {
    }
}
