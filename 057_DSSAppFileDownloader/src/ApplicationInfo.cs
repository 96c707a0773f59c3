/*
 * Reads display strings from the entry assembly's metadata for dialog titles and about text. Each
 * getter logs a warning and returns an empty string instead of throwing, so callers can use the
 * result directly.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    public class ApplicationInfo
    {
        public static string GetApplicationShortName()
        {
            try
            {
                Assembly currentAssembly = Assembly.GetEntryAssembly();
                // The short name is the FileDescription field of the executable's version
                // resource, read from the file on disk at the entry assembly's location.
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(currentAssembly.Location);
                return versionInfo.FileDescription;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
                return String.Empty;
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
                return String.Empty;
            }
        }

        public static string GetCopyright()
        {
            try
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                object[] attributes = entryAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes == null)
                {
                    return String.Empty;
                }
                string copyright = String.Empty;
                if (attributes.Length > 0)
                {
                    copyright = ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
                }
                return copyright;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
                return String.Empty;
            }
        }
    }
}
