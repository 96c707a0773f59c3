/*
 * Names three message text ids, 910000 to 910002, one apart in declaration order.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of messages.
    /// </summary>
    public static class Msg
    {
        public const int CANT_RESERVATE_CAUSE_PROCESS_STATUS = 910000;
        public const int CANT_RESERVATE_QUESTION = 910001;
        public const int CANT_RESERVATE_CAUSE_OTHERS_TRANSCIPTION = 910002;
    }
}
