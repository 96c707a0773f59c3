namespace SCPClient
{
    /// <summary>
    /// An author of the server's device profile (data.meta_info.authorlist), and of the profile
    /// sent with the heartbeat. Field names are the JSON names.
    /// </summary>
    public class JsonAuthor
    {
        public string name;
        public string priority_level;
        public string is_default;
    }
}
