
/*
 * Pairs a display name with a pedal command identifier value.
 */
namespace DSS.GUIControlLib.OptionDialog
{
    public class PedalCommandItem
    {
        public string CommandName { get; set; }
        public CommonMethods.PedalCommand CommandId { get; set; }

    }
}
