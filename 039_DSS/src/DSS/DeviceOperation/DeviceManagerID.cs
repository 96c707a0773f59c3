using System;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Interface IDs for the audio SDK's COM interfaces. The fields are static and not readonly, so
    /// an assignment anywhere changes the ID for every caller.
    /// </summary>
    internal class DeviceManagerID
    {
        public DeviceManagerID()
        {
        }

        // message:IOADvrSettings3 guid:IID_IOADvrSettings3
        public static Guid IID_IOADvrSettings3 =
            new Guid(0xD27E602D, 0x5D5A, 0x4C0C, 0xAB, 0x9F, 0x95, 0x38, 0x25, 0x1D, 0x7F, 0x3E);

        // message:IOADvrCapabilities2 guid:IID_IOADvrCapabilities2
        public static Guid IID_IOADvrCapabilities2 =
            new Guid(0x13FAF8BA, 0xD30A, 0x4EC9, 0xA3, 0x6F, 0x70, 0xB8, 0xA8, 0x99, 0x8C, 0x7A);

        // message:IOARmSettings2 guid:IID_IOARmSettings2
        public static Guid IID_IOARmSettings2 =
            new Guid(0x309E18E0, 0xABB3, 0x4A7B, 0xB1, 0x4C, 0xCA, 0x49, 0x2C, 0xEB, 0xF4, 0xA8);

        // message:IOARmCapabilities2 guid:IID_IOARmCapabilities2
        public static Guid IID_IOARmCapabilities2 =
            new Guid(0x73ADD64C, 0x9F40, 0x4C22, 0xA4, 0x4C, 0x4F, 0x6F, 0xE3, 0xD1, 0x39, 0xE1);

        // message:IOAFsCapabilities guid:IID_IOAFsCapabilities
        public static Guid IID_IOAFsCapabilities =
            new Guid(0x17B47D8B, 0x6954, 0x4213, 0xAE, 0xB8, 0x06, 0xF0, 0x81, 0xBD, 0xE7, 0xB0);
        /// <summary>
        /// Each numbered variant has its own GUID and is a separate interface, so querying one does
        /// not yield another.
        /// </summary>
        public static Guid IID_IOAManufacturerDvrDevice =
            new Guid(0x9BE55A99, 0xFA0D, 0x4FA1, 0x91, 0x27, 0x2C, 0x03, 0x4A, 0xBB, 0xAE, 0x58);
        public static Guid IID_IOAManufacturerDvrDevice2 =
            new Guid(0x9743197C, 0x2A8D, 0x4DC5, 0xBE, 0x40, 0xE7, 0xBF, 0xCB, 0x3D, 0xBD, 0x29);
        public static Guid IID_IOLDMFolderPropertyList4 =
            new Guid(0x91B958C5, 0x43CA, 0x407D, 0x81, 0x86, 0xC6, 0x34, 0xF1, 0x17, 0xF5, 0x5D);
        public static Guid IID_IOAManufacturerDvrDevice3 =
            new Guid(0x9AADD001, 0x1C9F, 0x42FE, 0x9E, 0xF8, 0xC1, 0x02, 0x37, 0x19, 0x79, 0xF4);
        public static Guid IID_IOAManufacturerDvrDevice4 =
            new Guid(0x98339239, 0x8574, 0x4078, 0xB4, 0x61, 0x01, 0x26, 0x18, 0x1E, 0x16, 0xA0);
    }
}
