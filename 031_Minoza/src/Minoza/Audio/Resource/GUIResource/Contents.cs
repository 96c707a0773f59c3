/*
 * Keeps port and server settings text ids from 919000 to 919012, each one above the previous in
 * declaration order.
 */
namespace Minoza.Audio.Resource.GUIResource
{
    /// <summary>
    /// Text ids of the port settings.
    /// </summary>
    public static class Contents
    {
        public const int DEVICE_MANAGEMENT = 919000;
        public const int SCP_SERVER_ADDRESS = 919001;
        public const int SCP_ADDRESSS_FOR_EXAMPLE = 919002;
        public const int DEVICE_MANAGEMENT_CHECKBOX = 919003;
        public const int SCP_SERVER_CONNECTION_TEST = 919004;
        /// <summary>
        /// DISCRIPTION_ and ADDRESSS are kept as spelled, because callers refer to these exact
        /// names.
        /// </summary>
        public const int DISCRIPTION_NOT_NUMERIC = 919005;
        public const int TITLE_MESSAGE_BOX = 919006;
        public const int DISCRIPTION_PORT_USING = 919007;
        public const int PORT = 919008;
        public const int HTTPS_PORT = 919009;
        public const int PORTNUMBER_CANNOT_CHANGED_WIN7 = 919010;
        /// <summary>
        /// The connection test results, OK at 919011 and NG at 919012, come after the port entries
        /// rather than beside SCP_SERVER_CONNECTION_TEST at 919004.
        /// </summary>
        public const int SCP_SERVER_CONNECTION_OK = 919011;
        public const int SCP_SERVER_CONNECTION_NG = 919012;
    }
}
