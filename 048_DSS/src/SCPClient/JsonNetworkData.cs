namespace SCPClient
{
    /// <summary>
    /// A network of the server's device profile (data.meta_info.networklist). No device worker
    /// reads its fields.
    /// </summary>
    public class JsonNetworkData
    {
    }
}
