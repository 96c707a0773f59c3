using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace SCPClient.HardwareManager
{
    /// <summary>
    /// Fetches the firmware files the server names (a path or an address) into the temporary folder,
    /// in the background, so that a device check does not wait for one.
    /// </summary>
    class DownloadManager
    {
        public static DownloadManager Instance { get; } = new DownloadManager();

        private readonly Dictionary<string, Task<string>> downloads = new Dictionary<string, Task<string>>();

        /// <summary>
        /// The local copy of the file once its download has finished; null while it runs (the first
        /// call starts it). A failed download throws, and the next call starts it again.
        /// </summary>
        public string StartDownloadOrReturnDestFile(string source)
        {
            lock (downloads)
            {
                Task<string> download;
                if (!downloads.TryGetValue(source, out download))
                {
                    string folder = Path.Combine(Path.GetTempPath(), "Minoza", "SCPClient", "Firmware");
                    string destFile = Path.Combine(folder, Path.GetFileName(source));
                    download = Task.Run(() =>
                    {
                        Directory.CreateDirectory(folder);
                        using (WebClient client = new WebClient())
                        {
                            client.DownloadFile(new Uri(source), destFile);
                        }
                        return destFile;
                    });
                    downloads[source] = download;
                }
                if (!download.IsCompleted)
                {
                    return null;
                }
                downloads.Remove(source);
                return download.GetAwaiter().GetResult();
            }
        }
    }
}
