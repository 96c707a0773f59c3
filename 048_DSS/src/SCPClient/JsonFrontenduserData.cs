namespace SCPClient
{
    /// <summary>
    /// The user's data that /user/information answers (data): names and the modules the user has
    /// the rights for ("1" = yes). Field names are the JSON names.
    /// </summary>
    public class JsonFrontenduserData
    {
        public string username;
        public string firstname;
        public string lastname;
        public string has_dm;
        public string has_tm;
        public string has_filedownloader;
    }
}
