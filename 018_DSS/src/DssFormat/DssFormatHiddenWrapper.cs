using System.Runtime.InteropServices;

namespace DSS.DssFormat
{
    /// <summary>
    /// DssFormatHiddenWrapper のクラス群を宣言するためのファイルです。
    /// 当クラスは、<see cref="DssFormatWrapper.OpenFileW(out uint,string)"/>の動的フィールド取得型のDssOpenFileWが引数を取らない為、
    /// DssFormatWrapper.OpenFileWにパラメータを送る為に割り込む事が出来ないことから作成されました。
    /// </summary>
    internal sealed class DssFormatHiddenWrapper
    {
        /// <summary>日付情報 構造体の定義</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct DSSTIME
        {
            /// <summary>年</summary>
            internal ushort Year;

            /// <summary>月</summary>
            internal ushort Month;

            /// <summary>日</summary>
            internal ushort Day;

            /// <summary>時</summary>
            internal ushort Hour;

            /// <summary>分</summary>
            internal ushort Minute;

            /// <summary>秒</summary>
            internal ushort Second;
        }

        /// <summary>
        /// VPNモードで指定された DSS/DCS/RCS/WAV/MP3 などのファイルを開きます。
        /// </summary>
        /// <remarks>
        /// 開いたファイルは、かならずDssCloseFileで閉じます。
        /// </remarks>
        /// <param name="handle">
        /// 開かれたファイルのハンドル ID 番号
        /// 以後は DSS の読み込み/書き込みの API 関数へ渡されます
        /// </param>
        /// <param name="path">ファイル名。フルパスで指定します。</param>
        /// <returns>DSS の返却値（エラーコード）</returns>
        [DllImport("olycfasv.dll", EntryPoint = "DssOpenFileW", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern DssHeaderResult DssOpenFileW_VPN(out uint handle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string path);

        /// <summary>
        /// ファイルをクローズします。
        /// </summary>
        /// <param name="handle">DssOpenFile で取得したファイルのハンドル ID 番号</param>
        /// <returns>DSS の返却値（エラーコード）</returns>
        [DllImport("olycfasv.dll", EntryPoint = "DssCloseFile")]
        private static extern DssHeaderResult DssCloseFile_VPN(uint handle);

        /// <summary>
        /// 「DSS」ファイルに録音開始日時を登録します。
        /// </summary>
        /// <param name="handle">登録するDSSファイルの識別ハンドル</param>
        /// <param name="time">登録する日付</param>
        /// <returns>DSS 返却値（エラーコード）</returns>
        [DllImport("olycfasv.dll", EntryPoint = "DssSetRecStartDateTime", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern DssHeaderResult DssSetRecStartDateTime_VPN(uint handle, ref DssFormatHiddenWrapper.DSSTIME time);

        /// <summary>
        /// デスクトップモードで指定された DSS/DCS/RCS/WAV/MP3 などのファイルを開きます。
        /// </summary>
        /// <remarks>
        /// 開いたファイルは、かならずDssCloseFileで閉じます。
        /// </remarks>
        /// <param name="handle">
        /// 開かれたファイルのハンドル ID 番号
        /// 以後は DSS の読み込み/書き込みの API 関数へ渡されます
        /// </param>
        /// <param name="path">ファイル名。フルパスで指定します。</param>
        /// <returns>DSS の返却値（エラーコード）</returns>
        [DllImport("DssFormat.dll", EntryPoint = "DssOpenFileW", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern DssHeaderResult DssOpenFileW(out uint handle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string path);

        /// <summary>
        /// ファイルをクローズします。
        /// </summary>
        /// <param name="handle">DssOpenFile で取得したファイルのハンドル ID 番号</param>
        /// <returns>DSS の返却値（エラーコード）</returns>
        [DllImport("DssFormat.dll", EntryPoint = "DssCloseFile")]
        private static extern DssHeaderResult DssCloseFile(uint handle);

        /// <summary>
        /// 「DSS」ファイルに録音開始日時を登録します。
        /// </summary>
        /// <param name="handle">登録するDSSファイルの識別ハンドル</param>
        /// <param name="time">登録する日付</param>
        /// <returns>DSS 返却値（エラーコード）</returns>
        [DllImport("DssFormat.dll", EntryPoint = "#65", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern DssHeaderResult DssSetRecStartDateTime(uint handle, ref DssFormatHiddenWrapper.DSSTIME time);

        /// <summary>
        /// 指定された DSS/DCS/RCS/WAV/MP3 などのファイルを開きます。
        /// </summary>
        /// <param name="handle">
        /// 開かれたファイルのハンドル ID 番号
        /// 以後は DSS の読み込み/書き込みの API 関数へ渡されます
        /// </param>
        /// <param name="path">ファイル名。フルパスで指定します。</param>
        /// <param name="isVpnMode">VPNモードかどうか</param>
        /// <returns>DSS の返却値（エラーコード）</returns>
        public static DssHeaderResult OpenFileW(out uint handle, string path, bool isVpnMode)
        {
            // Every wrapper starts from DSS_NG, so an exception from the native call, such as a
            // missing DLL or entry point, comes back as DSS_NG and never propagates.
            DssHeaderResult result = DssHeaderResult.DSS_NG;
            // The handle is zeroed before the call so that it is still defined when the native
            // call throws before assigning it.
            handle = 0;
            try
            {
                // The flag picks the library: the VPN entry points live in olycfasv.dll and the
                // desktop ones in DssFormat.dll. A handle is only meaningful to the library that
                // opened it, so CloseFile and SetRecStartDateTime must be given the same flag as
                // OpenFileW.
                if (isVpnMode)
                {
                    result = DssFormatHiddenWrapper.DssOpenFileW_VPN(out handle, path);
                }
                else
                {
                    result = DssFormatHiddenWrapper.DssOpenFileW(out handle, path);
                }
            }
            catch (System.Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// ファイルをクローズします。
        /// </summary>
        /// <param name="handle">DssOpenFile で取得したファイルのハンドル ID 番号</param>
        /// <param name="isVpnMode">VPNモードかどうか</param>
        /// <returns>DSS の返却値（エラーコード）</returns>
        public static DssHeaderResult CloseFile(uint handle, bool isVpnMode)
        {
            // Any exception gives DSS_NG, so a failed close cannot be told apart from a close the
            // library rejected.
            DssHeaderResult result = DssHeaderResult.DSS_NG;
            try
            {
                if (isVpnMode)
                {
                    result = DssFormatHiddenWrapper.DssCloseFile_VPN(handle);
                }
                else
                {
                    result = DssFormatHiddenWrapper.DssCloseFile(handle);
                }
            }
            catch (System.Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// 「DSS」ファイルに録音開始日時を登録します。
        /// </summary>
        /// <param name="handle">登録するDSSファイルの識別ハンドル</param>
        /// <param name="time">登録する日付</param>
        /// <param name="isVpnMode">VPNモードかどうか</param>
        /// <returns>DSS 返却値（エラーコード）</returns>
        public static DssHeaderResult SetRecStartDateTime(uint handle, ref DssFormatHiddenWrapper.DSSTIME time, bool isVpnMode)
        {
            // The time is passed by ref as a packed run of six ushorts; the field order in DSSTIME
            // is the layout the native side reads, so fields must not be reordered or retyped.
            DssHeaderResult result = DssHeaderResult.DSS_NG;
            try
            {
                if (isVpnMode)
                {
                    result = DssFormatHiddenWrapper.DssSetRecStartDateTime_VPN(handle, ref time);
                }
                else
                {
                    // The desktop variant binds by ordinal #65 rather than by name, so it depends
                    // on the export ordering of DssFormat.dll.
                    result = DssFormatHiddenWrapper.DssSetRecStartDateTime(handle, ref time);
                }
            }
            catch (System.Exception)
            {
            }
            return result;
        }
    }
}
