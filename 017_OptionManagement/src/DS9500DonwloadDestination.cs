namespace OptionManagement
{
    /// <summary>
    /// Where dictations of a wireless recorder are downloaded
    /// </summary>
    public enum DS9500DonwloadDestination
    {
        Dest_DownloadDORVETRO = 0,
        WCS
    }
}
