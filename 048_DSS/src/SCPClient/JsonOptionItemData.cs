namespace SCPClient
{
    /// <summary>
    /// An option item of a worktype (JsonWorktype.option_items). Field names are the JSON names.
    /// </summary>
    public class JsonOptionItemData
    {
        public string checked_flag;
        public string label;
        public string default_value;
        public string initial_value;
        public string starting_decimal;
        public string ending_decimal;
    }
}
