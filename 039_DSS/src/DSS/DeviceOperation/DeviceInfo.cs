/*
 * Plain data record of a device's IDs, status and handle; both strings start empty rather than
 * null.
 */
namespace DSS.DeviceOperation
{
    public class DeviceInfo
    {
        public uint venderID;
        public uint productID;
        public uint version;
        public DeviceStatus status;
        public uint deviceHandle;
        public string product = "";
        public string serialNumber = "";

    }
}
