// Stand-in for the device-management (SCP) server client library, which can't be had here: its
// result codes, as the update-firmware command reads them.
namespace Minoza.Audio.SCPCommunicator
{
    public enum SCPResult
    {
        SUCCEED = 0,
        /// <summary>The settings tool's name of SUCCEED.</summary>
        SCP_SUCCESS = SUCCEED,
        /// <summary>The server is talking to the device already (HTTP 409); try again later.</summary>
        DEVICE_IS_USED,
        /// <summary>The server could not be reached.</summary>
        SCP_CONNECT_ERROR,
        /// <summary>The server answered, but not with the device's firmware command.</summary>
        DOWNLOAD_COMMAND_INFO_FAILURE,
    }
}
