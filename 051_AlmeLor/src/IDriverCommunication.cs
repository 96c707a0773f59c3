using System.Collections.Generic;

namespace AlmeLor
{
    /// <summary>
    /// None means the read succeeded but had no event to report.
    /// </summary>
    public enum DeviceEventType
    {
        None = 0,
        Connect = 1,
        Disconnect = 2,
        ButtonEvent = 3
    }

    /// <summary>
    /// Contract shared by the ICA channel and the simulated source. GetConnectedDevices may throw
    /// NotSupportedException when the source cannot list devices.
    /// </summary>
    public interface IDriverCommunication
    {
        /// <summary>
        /// Gets the mode that the driver is communicating in,
        /// if applicable.
        /// </summary>
        RemoteMode? Mode { get; }
        /// <summary>
        /// Gets the client driver major version if applicable.
        /// </summary>
        uint ClientMajorVersion { get; }
        /// <summary>
        /// Gets the client driver minor version if applicable.
        /// </summary>
        uint ClientMinorVersion { get; }
        /// <summary>
        /// If true, polling is necessary to retrieve events.
        /// </summary>
        bool RequiresPolling { get; }

        /// <summary>
        /// Pumps up to once the next device event into eventDescr.
        /// </summary>
        /// <param name="eventDescr">Target struct to hold the event description.</param>
        /// <param name="verbose">if true, more log is generated.</param>
        /// <returns>true if an event is available.</returns>
        bool ReadEventcode(out DeviceEvent eventDescr, bool verbose = false);

        /// <summary>
        /// Fetches all devices the driver is currently aware of.
        /// </summary>
        List<DeviceData> GetConnectedDevices();

        /// <summary>
        /// Checks if the communications channel is alive
        /// on the remote client side.
        /// </summary>
        bool CheckAlive();
    }
}
