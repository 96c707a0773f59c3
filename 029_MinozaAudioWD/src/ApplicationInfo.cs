using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace Minoza.Audio.WD
{
    /// <summary>
    /// アプリケーション情報を提供するクラス
    /// </summary>
    public class ApplicationInfo
    {
        /// <summary>
        /// アプリケーション固有の短い名称を取得する
        /// </summary>
        /// <returns>アプリケーション固有の短い名称</returns>
        public static string GetApplicationShortName()
        {
            string result = ""; // 戻り値

            try
            {
                // バージョン情報を持つVersionInfoクラスを取得
                result = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileDescription;
            }
            catch
            {
                // Any failure yields an empty name, including a null from GetEntryAssembly when
                // there is no managed entry point.
                return String.Empty;
            }

            return result;
        }

        /// <summary>
        /// アプリケーションの製品名を取得する。
        /// </summary>
        /// <returns>アプリケーションの製品名</returns>
        public static string GetApplicationLongName()
        {
            string result = ""; // 戻り値

            try
            {
                result = Application.ProductName;
            }
            catch
            {
                // A failed lookup gives an empty string rather than an exception.
                return String.Empty;
            }

            return result;
        }

        /// <summary>
        /// 著作権情報を取得する。
        /// </summary>
        /// <returns>アプリケーションの著作権情報</returns>
        public static string GetCopyright()
        {
            string result = ""; // 戻り値

            try
            {
                // Only attributes declared on the entry assembly itself are read, because inherit
                // is false.
                object[] attr = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attr != null)
                {
                    result = String.Empty;
                    if (attr.Length > 0)
                    {
                        // When several attributes are present, only the first one is used.
                        result = ((AssemblyCopyrightAttribute)attr[0]).Copyright;
                    }
                }
                else
                {
                    result = String.Empty;
                }
            }
            catch
            {
                // Errors, including a null entry assembly, end in an empty string.
                return String.Empty;
            }

            return result;
        }
    }
}
