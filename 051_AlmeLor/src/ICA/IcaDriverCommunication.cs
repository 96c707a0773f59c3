using Citrix.Cps.Wfapi;
using Citrix.Cps.Wfapi.VelvodorConnection;
using AlmeLor.ICA;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace AlmeLor.ICA
{
    /// <summary>
    /// Opens the VelvodorCom channel for the current session and chooses the protocol handler from
    /// the version the client reports.
    /// </summary>
    public class IcaDriverCommunication : AbstractDriverCommunication, IDriverCommunication
    {
        VirtualChannel velvodorComChannel = null;
        IIcaDriverHandler handler = null;

        public RemoteMode? Mode => RemoteMode.ICA;

        public uint ClientMajorVersion { get; private set; }
        public uint ClientMinorVersion { get; private set; }

        public bool RequiresPolling => handler.RequiresPolling;

        public IcaDriverCommunication(bool verbose = false)
        {
            int sessId = Process.GetCurrentProcess().SessionId;
            if(verbose)
                Console.WriteLine($"ICA: Attempting to open virtual channel VelvodorCom");
            velvodorComChannel = new VirtualChannel(sessId , "VelvodorCom" );

            if (verbose)
                Console.WriteLine($"ICA: Fetching driver information...");

            // ICA 3.1 sends additional device information on connect, so we need to pick
            // the driver handler based on the version the client reports.
            // This query should be done for all sorts of driver versions.
            // NOTE: do NOT Init anything on the driver/virtual channel before reading out the driver info!!

            var velvodorDriverInfo = VelvodorComDriverInfo.FromByteArray(velvodorComChannel.QueryClientData(), 0);
            // The version word has the major version in the high byte and the minor in the low
            // byte, so 0x0301 is version 3.1.
            if (verbose)
                Console.WriteLine($"ICA: Client-Version reported as: {velvodorDriverInfo.VelvodorClientVersion >> 8}.{velvodorDriverInfo.VelvodorClientVersion & 0xFF}");

            this.ClientMajorVersion = (ushort)(velvodorDriverInfo.VelvodorClientVersion >> 8);
            this.ClientMinorVersion = (ushort)(velvodorDriverInfo.VelvodorClientVersion & 0xFF);

            // Only 3.0 and 3.1 are accepted; any other version throws, so no instance exists
            // without a handler.
            if (ClientMajorVersion == 3 && ClientMinorVersion == 0)
                handler = new Channel.ICA.v30.Ica30Handler(velvodorComChannel);
            else if (ClientMajorVersion == 3 && ClientMinorVersion == 1)
                handler = new Channel.ICA.v31.Ica31Handler(velvodorComChannel);

            if (handler == null)
                throw new NotImplementedException($"Unsupported ICA driver version {ClientMajorVersion}.{ClientMinorVersion}");
        }

        public List<DeviceData> GetConnectedDevices()
        {
            return this.handler.GetConnectedDevices();
        }

        public bool ReadEventcode(out DeviceEvent eventDescr, bool verbose = false)
        {
            return handler.ReadEvent(out eventDescr, verbose);
        }

        /// <summary>
        /// A failing client-data query is taken to mean the channel is gone. Every exception
        /// counts, not just channel errors.
        /// </summary>
        public bool CheckAlive()
        {
            try
            {
                velvodorComChannel.QueryClientData();
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
