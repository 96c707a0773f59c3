using System;
using System.IO;
using Minoza.Audio.WCSCore.Util;

namespace WCSSettingTool
{
    /// <summary>
    /// The HTTPS port of the wireless communication service and the certificate bound to it. The
    /// service reads the port from the registry. Mono's HttpListener takes a port's certificate and
    /// key from ~/.config/.mono/httplistener/&lt;port&gt;.cer and .pvk (where
    /// build/WirelessDownloader/https-cert.sh puts them), so the certificate of the current port
    /// is bound to a new one by copying them.
    /// </summary>
    static class HttpsPortInstallerWCS
    {
        private const string REG_KEY_WCS_SETTINGS = @"Software\Minoza\WirelessCommunicationService";
        private const string REG_NAME_PORTNO = "Port";
        private const int default_portNo = 8000;

        public static int GetCurrentPortValue()
        {
            return RegistryAccessor<int>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WCS_SETTINGS, REG_NAME_PORTNO, default_portNo);
        }

        /// <summary>
        /// Binds the certificate of the current port to port and makes it the service's port. appId
        /// names the application of a binding in Windows' HTTP server; Mono's listener has none.
        /// Only the current port's certificate (certificateHash null) can be bound here.
        /// </summary>
        /// <returns>false when it can't be bound; the port then stays as it was.</returns>
        public static bool ModifyHttpsPort(int port, string appId, string certificateHash)
        {
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
                int currentPort = GetCurrentPortValue();
                if (certificateHash != null || !File.Exists(Path.Combine(folder, currentPort + ".cer")))
                {
                    return false;
                }

                if (port != currentPort)
                {
                    File.Copy(Path.Combine(folder, currentPort + ".cer"), Path.Combine(folder, port + ".cer"), true);
                    File.Copy(Path.Combine(folder, currentPort + ".pvk"), Path.Combine(folder, port + ".pvk"), true);
                }
                return RegistryAccessor<int>.SetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WCS_SETTINGS, REG_NAME_PORTNO, port);
            }
            catch
            {
                return false;
            }
        }
    }
}
