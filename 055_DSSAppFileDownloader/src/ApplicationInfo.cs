using System;
using System.Reflection;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// アプリ情報.
    /// </summary>
    public class ApplicationInfo
    {
        #region メソッド

        public static string GetApplicationShortName()
        {
            try
            {
                // GetEntryAssembly returns null when the process has no managed entry point; the
                // dereference that follows then throws and the catch returns an empty string.
                Assembly assembly = Assembly.GetEntryAssembly();
                System.Diagnostics.FileVersionInfo info =
                    System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
                return info.FileDescription;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
                return string.Empty;
            }
        }

        public static string GetApplicationLongName()
        {
            try
            {
                return Application.ProductName;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
                return string.Empty;
            }
        }

        public static string GetCopyright()
        {
            try
            {
                Assembly assembly = Assembly.GetEntryAssembly();
                object[] atts = assembly.GetCustomAttributes(
                    typeof(AssemblyCopyrightAttribute), false);

                if (atts == null)
                {
                    return string.Empty;
                }

                string copyRight = string.Empty;
                if (atts.Length > 0)
                {
                    copyRight = ((AssemblyCopyrightAttribute)(atts[0])).Copyright;
                }

                return copyRight;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
                return string.Empty;
            }
        }

        #endregion
    }
}
