using AlmeLor.Device;
using System.Collections.Generic;
using System.Linq;

namespace AlmeLor.ICA
{
    /// <summary>
    /// A handler must support one protocol version and share the caller's virtual channel.
    /// </summary>
    internal interface IIcaDriverHandler
    {
        List<DeviceData> GetConnectedDevices();

        bool Initialize();

        bool RequiresPolling { get; }

        /// <summary>
        /// Reads VelvodorCom device events from the virtual channel.
        /// </summary>
        /// <param name="ev">Target structure that will contain the values from the response packet from the driver.</param>
        /// <param name="verbose">if true, enables verbose status messages.</param>
        /// <returns>true if device events were read, false otherwise.</returns>
        bool ReadEvent(out DeviceEvent ev, bool verbose = false);
    }
}
