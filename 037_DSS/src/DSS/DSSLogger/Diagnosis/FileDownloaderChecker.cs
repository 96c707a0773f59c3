/*
 * Reads the File Downloader install path and version from the local-machine registry once, at
 * construction, and caches them. The getters only return these cached values, so an install or
 * removal that happens later is not seen until a new instance is made.
 */
using System;
using Minoza.Audio.WCSLogger.Diagnosis;

namespace DSS.DSSLogger.Diagnosis
{
    class FileDownloaderChecker
    {
        private const string REG_FD = @"Software\Minoza\ODMSR6\File Downloader\Install";
        private const string APP_VERSION = "Version";
        private const string APP_PATH = "Path";

        /// <summary>
        /// Starts as false and is set only by InternalInit; nothing resets it.
        /// </summary>
        private bool installed;
        private string appPathFD;
        private string versionFD;

        internal FileDownloaderChecker()
        {
            InternalInit();
        }

        private void InternalInit()
        {
            appPathFD = RegistryAccessor.GetRegistryString(RegType.HKEY_LOCAL_MACHINE, REG_FD, APP_PATH);
            versionFD = RegistryAccessor.GetRegistryString(RegType.HKEY_LOCAL_MACHINE, REG_FD, APP_VERSION);

            // Both values must be non-empty to count as installed. If either is missing, installed
            // stays false, but the other value is still kept and returned by its getter.
            if (!String.IsNullOrEmpty(appPathFD) && !String.IsNullOrEmpty(versionFD))
            {
                installed = true;
            }
        }

        /// <summary>
        /// FileDownloaderがインストールされていれば、true
        /// </summary>
        internal bool IsInstalled()
        {
            return installed;
        }

        /// <summary>
        /// FileDownloaderがインストールされていれば、FileDownloaderのバージョンを返す。
        /// </summary>
        /// <remarks>
        /// Ver4.0.0.0の場合、"4.0.0.0"を返す。
        /// FileDownloaderがインストールされていない場合はnull
        /// </remarks>
        internal string GetFDVersionString()
        {
            return versionFD;
        }

        /// <summary>
        /// FileDownloaderのインストール先
        /// </summary>
        internal string GetFDInstalledPath()
        {
            return appPathFD;
        }
    }
}
