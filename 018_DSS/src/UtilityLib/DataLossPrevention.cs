/*
 * Reports whether any connected recorder has read-only mode on by asking each device in the
 * current controller's list. The answer is recomputed on every read and is never cached.
 */
using DSS.DeviceOperation;

namespace DSS.UtilityLib
{
    /// <summary>
    /// データ流出防止：接続中の録音機のセキュリティ設定で Read Only モードが有効になっているかどうか。
    /// 有効な間は、ダウンロードしたディクテーションを読み取り専用にし、インデックスマークなどの編集を行わない。
    /// </summary>
    public static class DataLossPrevention
    {
        /// <summary>
        /// Read Only モードが有効な録音機が接続されているかどうか
        /// </summary>
        public static bool Enables
        {
            get
            {
                DeviceController controller = DeviceController.GetNowInstance();
                // A missing controller gives false, the same answer as an empty device list.
                if (controller == null)
                {
                    return false;
                }
                Device[] devices;
                controller.GetDeviceList(out devices);
                foreach (Device device in devices)
                {
                    if (device.EnablesReadOnlyMode())
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
