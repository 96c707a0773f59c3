/*
 * Keeps option message text ids from 928000 to 928009, rising by one per constant in declaration
 * order.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the option messages.
    /// </summary>
    public static class OPTIONMESSAGE
    {
        public const int REQUIRED_ITEM = 928000;
        /// <summary>
        /// The MESSAGE002_ entries run together from 928001 to 928007, between REQUIRED_ITEM and
        /// ERROR015.
        /// </summary>
        public const int MESSAGE002_GROUP_PROXY = 928001;
        public const int MESSAGE002_LABEL_EXPLANATION = 928002;
        public const int MESSAGE002_RB_USE_WINDOWS_PROXY = 928003;
        public const int MESSAGE002_RB_DONOT_USE_PROXY = 928004;
        public const int MESSAGE002_RB_USE_THIS_SETTING = 928005;
        public const int MESSAGE002_LABEL_ADDRESS = 928006;
        public const int MESSAGE002_LABEL_PORT = 928007;
        public const int ERROR015 = 928008;
        public const int COMMON_TITLE = 928009;
    }
}
