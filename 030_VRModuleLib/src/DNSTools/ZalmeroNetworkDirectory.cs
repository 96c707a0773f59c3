namespace DNSTools
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// One roaming-user network directory: the name shown to the user and the path it stands for.
    /// Created with new, which reaches the class named by CoClass.
    /// </summary>
    [ComImport, Guid("2484FB8B-C7B2-4CC7-817C-47ECEC87C492"), CoClass(typeof(ZalmeroNetworkDirectoryClass))]
    public interface ZalmeroNetworkDirectory
    {
        string DisplayName { get; set; }

        string Location { get; set; }
    }
}
