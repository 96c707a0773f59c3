/*
 * Holds one detected drive's letter and its vendor and product IDs. All three are set only by the
 * constructor, because the setters are private.
 */
namespace DSS.App.FileDownloader.DeviceUtils
{
    /// <summary>接続デバイス情報</summary>
    public class ConnectedDevice
    {
        public ConnectedDevice(string driveLetter, uint vendorID, uint productID)
        {
            this.DriveLetter = driveLetter;
            this.VendorID = vendorID;
            this.ProductID = productID;
        }

        /// <summary>ドライブレター</summary>
        public string DriveLetter { get; private set; }

        /// <summary>ベンダーID</summary>
        public uint VendorID { get; private set; }

        /// <summary>プロダクトID</summary>
        public uint ProductID { get; private set; }
    }
}
