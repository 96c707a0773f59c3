// Stand-in for the device-management (SCP) server client library: the firmware command of one
// device. CheckFirmware posts the device (authorid, modelname, serialno, firmwareversion) to
// /scp/firmware: 200 brings the firmware file (its name in Content-Disposition, its version in
// X-Firmware-Version), which is saved in a temporary folder; 204 means no update; 409 means the
// server is busy with the device. SyncFirmware posts the outcome to /scp/firmware/sync.
using System;
using System.IO;
using System.Net;
using System.Net.Mime;

namespace Minoza.Audio.SCPCommunicator
{
    public class SCPCommandFirmwareUpdate : IDisposable
    {
        private readonly SCPCommunicator communicator;

        private readonly SCPDeviceInfo deviceInfo;

        private string folder;

        internal SCPCommandFirmwareUpdate(SCPCommunicator communicator, SCPDeviceInfo deviceInfo)
        {
            this.communicator = communicator;
            this.deviceInfo = deviceInfo;
        }

        public SCPResult CheckFirmware(out FirmwareInfo firmwareInfo)
        {
            firmwareInfo = new FirmwareInfo();
            SCPResult result = communicator.Send("POST", "scp/firmware", DeviceForm(), out HttpWebResponse response);
            if (response == null)
            {
                return result;
            }

            using (response)
            {
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        string fileName = new ContentDisposition(response.Headers["Content-Disposition"]).FileName;
                        folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                        Directory.CreateDirectory(folder);
                        using (Stream input = response.GetResponseStream())
                        using (FileStream output = File.Create(Path.Combine(folder, fileName)))
                        {
                            input.CopyTo(output);
                        }
                        firmwareInfo.Path = folder;
                        firmwareInfo.FileName = fileName;
                        firmwareInfo.FirmVersion = response.Headers["X-Firmware-Version"];
                        return SCPResult.SUCCEED;
                    case HttpStatusCode.NoContent:
                        return SCPResult.SUCCEED;
                    case HttpStatusCode.Conflict:
                        return SCPResult.DEVICE_IS_USED;
                    default:
                        return SCPResult.DOWNLOAD_COMMAND_INFO_FAILURE;
                }
            }
        }

        /// <summary>
        /// Tells the server whether the device got the firmware of the given version.
        /// </summary>
        public SCPResult SyncFirmware(bool succeeded, string firmVersion)
        {
            string form = DeviceForm() + "&succeeded=" + (succeeded ? "true" : "false") + "&newfirmwareversion=" + Uri.EscapeDataString(firmVersion ?? "");
            SCPResult result = communicator.Send("POST", "scp/firmware/sync", form, out HttpWebResponse response);
            if (response != null)
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    result = SCPResult.DOWNLOAD_COMMAND_INFO_FAILURE;
                }
                response.Close();
            }
            return result;
        }

        private string DeviceForm()
        {
            return "authorid=" + Uri.EscapeDataString(deviceInfo.AuthorID ?? "")
                + "&modelname=" + Uri.EscapeDataString(deviceInfo.ModelName ?? "")
                + "&serialno=" + Uri.EscapeDataString(deviceInfo.SerialNo ?? "")
                + "&firmwareversion=" + Uri.EscapeDataString(deviceInfo.FirmwareVersion ?? "");
        }

        /// <summary>
        /// Deletes the fetched firmware file.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (folder != null && Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
            catch (Exception)
            {
            }
            folder = null;
        }
    }
}
