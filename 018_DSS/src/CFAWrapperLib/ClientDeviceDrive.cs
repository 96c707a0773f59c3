/*
 * Drive size queries that all go through Common.GetDiskInfo. That method makes one native call
 * filling three values, and each method here returns one of them and discards the other two.
 * Reading two figures therefore costs two native calls, and a failing call throws from GetDiskInfo
 * before any value is returned.
 */
using DSS.FileOperationLib.Log;

namespace DSS.CFAWrapperLib
{
    /// <summary>
    /// デバイスドライブのクラス
    /// </summary>
    internal class ClientDeviceDrive
    {
        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private ClientDeviceDrive() { }
        #endregion

        #region プロパティ
        /// <summary>
        /// 指定したドライブ上の合計バイト数を取得します。
        /// </summary>
        /// <param name="path">ドライブ名(必ず"\\"がつく)</param>
        /// <returns>合計バイト数</returns>
        public static ulong GetTotalSize(string path)
        {
            ulong available, total, free;

            // Available and free are filled too but dropped; only the total is returned.
            Common.GetDiskInfo(path, out available, out total, out free);
            return total;
        }	

        /// <summary>
        /// 指定したドライブ上の空きバイト数を取得します。
        /// </summary>
        /// <param name="path">ドライブ名(必ず"\\"がつく)</param>
        /// <returns>空きバイト数</returns>
        public static ulong GetTotalFreeSpace(string path)
        {
            ulong available, total, free;
            
            Common.GetDiskInfo(path, out available, out total, out free);
            return free;
        }

        /// <summary>
        /// 指定したドライブのバイト数を取得します。
        /// </summary>
        /// <param name="path">ドライブ名(必ず"\\"がつく)</param>
        /// <returns>使用可能バイト数</returns>
        public static ulong GetAvailableFreeSpace(string path)
        {
            ulong available, total, free;

            // Available is returned separately from free because the native call reports them as
            // two distinct out values.
            Common.GetDiskInfo(path, out available, out total, out free);
            return available;
        }
        #endregion
    }
}
