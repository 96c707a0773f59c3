using System.Collections.Generic;

namespace SCPClient
{
    /// <summary>
    /// A worktype of the server's device profile (data.meta_info.worktypelist), and of the profile
    /// sent with the heartbeat. Field names are the JSON names.
    /// </summary>
    public class JsonWorktype
    {
        public string name;
        public string barcode_input_option;
        public string is_default;
        public List<JsonOptionItemData> option_items = new List<JsonOptionItemData>();
    }
}
