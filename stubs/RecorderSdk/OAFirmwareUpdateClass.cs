// Stand-in for the recorder SDK (a COM server that can't be had here): the firmware update of one
// recorder. FirmwareUpdateMethod is the <Device> value FirmwareUpdateMethod of the device file
// (the command method when the file has none). The stand-in's own firmware image is a file whose
// first line is the version it holds, major.minor (e.g. 2.5); PrepareFirmware reads it, and a file
// that is not such an image fails. StartUpdate writes the image on a thread of its own, as the SDK
// does: Begin, Progress, the new FirmwareVersion ((major << 16) | minor) into the device file, End;
// a recorder gone meanwhile reports FileControlError before End.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace interop.SoltaRel
{
    internal class OAFirmwareUpdateClass : IOAFirmwareUpdate
    {
        private const int E_INVALID_FIRMWARE = unchecked((int)0x80042104);
        private const int E_DEVICE_GONE = unchecked((int)0x80042101);

        private readonly RecorderFile file;
        private uint version;

        internal OAFirmwareUpdateClass(RecorderFile file)
        {
            this.file = file;
        }

        public oaFirmwareUpdateMethod FirmwareUpdateMethod
        {
            get
            {
                try
                {
                    return RecorderFile.Read<oaFirmwareUpdateMethod>(this.file.Load(RecorderFile.DeviceSection), "FirmwareUpdateMethod", null);
                }
                catch (COMException)
                {
                    return oaFirmwareUpdateMethod.OA_FIRMWARE_UPDATE_METHOD_COMMAND;
                }
            }
        }

        public void PrepareFirmware(string firmwarePath)
        {
            string[] parts = File.ReadAllLines(firmwarePath.Replace('\\', '/'))[0].Trim().Split('.');
            ushort major, minor;
            if (parts.Length != 2 || !ushort.TryParse(parts[0], out major) || !ushort.TryParse(parts[1], out minor))
            {
                throw new COMException("Not a firmware image: " + firmwarePath, E_INVALID_FIRMWARE);
            }
            this.version = ((uint)major << 16) | minor;
        }

        public uint TargetFirmwareVersion { get { return this.version; } }

        public void StartUpdate(OAProgressEvent progressEvent)
        {
            if (this.version == 0)
            {
                throw new COMException("No firmware prepared", E_INVALID_FIRMWARE);
            }
            new Thread(() =>
            {
                progressEvent.Begin();
                progressEvent.Progress(null, 0, 0);
                try
                {
                    this.file.Save(RecorderFile.DeviceSection, RecorderFile.Write("FirmwareVersion", null, this.version));
                    progressEvent.Progress(null, 100, 100);
                }
                catch (Exception)
                {
                    progressEvent.FileControlError(null, oaOperationCode.OA_OPERATION_COPY, E_DEVICE_GONE);
                }
                progressEvent.End();
            }).Start();
        }
    }
}
