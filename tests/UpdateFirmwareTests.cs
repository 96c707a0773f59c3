/*
 * Runs the wireless downloader in process through WirelessDownloaderHost.Run. An HttpListener on a
 * fixed port acts as the device-management server, and its address is written to the registry. The
 * same recorder request is sent twice, once with device management off and once with it on, and
 * both replies are checked as text. The second reply is checked as a multipart body that holds the
 * firmware bytes. The server thread stores the form of the sync call in a one-element array that
 * the test reads after Run returns.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Microsoft.Win32;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 001_MinozaAudioCommandUpdateFirmware: a recorder asks for new firmware. With device management
    /// off there is none; with it on, the firmware the device-management server gives for the device
    /// comes back as the part "olfirm.bin", and the update is reported back to the server.
    /// </summary>
    [Collection("WirelessDownloader")]
    public class UpdateFirmwareTests
    {
        /// <summary>
        /// The port is fixed because the same number is written into the registry address and the
        /// listener prefix.
        /// </summary>
        const int ServerPort = 18444;

        /// <summary>
        /// Writes the switch as an int, together with the server address, under the SCP key.
        /// </summary>
        static void SetDeviceManagement(int on)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Minoza\WirelessCommunicationService\SCP"))
            {
                key.SetValue("DeviceManagement", on);
                key.SetValue("Address", "http://localhost:" + ServerPort);
            }
        }

        /// <summary>
        /// The device-management server: it knows one firmware file, for serial 000123.
        /// </summary>
        static HttpListener StartServer(byte[] firmware, NameValueCollection[] sync)
        {
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://localhost:" + ServerPort + "/scp/");
            server.Start();
            new Thread(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        // GetContext throws once Dispose stops the listener, which ends this
                        // thread.
                        context = server.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // Both calls post form-encoded bodies, and parsing them gives the fields
                    // compared below.
                    NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
                    string path = context.Request.Url.AbsolutePath;
                    // Only serial 000123 at version 1.00 gets a file. The file is named in
                    // Content-Disposition and its new version is sent in a header.
                    if (path == "/scp/firmware" && form["serialno"] == "000123" && form["firmwareversion"] == "1.00")
                    {
                        context.Response.AddHeader("Content-Disposition", "attachment; filename=DS-A700_0200.bin");
                        context.Response.AddHeader("X-Firmware-Version", "2.00");
                        context.Response.OutputStream.Write(firmware, 0, firmware.Length);
                    }
                    else if (path == "/scp/firmware")
                    {
                        // Any other firmware query gets 204, no content.
                        context.Response.StatusCode = 204;
                    }
                    else if (path == "/scp/firmware/sync")
                    {
                        // The sync report is kept in the shared array for the test to read after
                        // Run ends.
                        sync[0] = form;
                    }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return server;
        }

        static string Ask()
        {
            // The status and content type are discarded; the tests look only at the text.
            return WirelessDownloaderHost.Post(WirelessDownloaderHost.Request("UpdateFirmware",
                "{\"version\":\"1.0\",\"deviceid\":1,\"firmmainversion\":\"1.00\",\"firmsubversion\":\"\",\"authorid\":\"AUTHOR\"}"), out HttpStatusCode status, out string type);
        }

        [Fact]
        public void WithoutDeviceManagementThereIsNoFirmwareAndWithItTheServersFirmwareIsSent()
        {
            byte[] firmware = new byte[3000];
            // A fixed seed gives the same 3000 bytes on every run.
            new Random(5).NextBytes(firmware);
            NameValueCollection[] sync = new NameValueCollection[1];
            string off = null, on = null;

            using (HttpListener server = StartServer(firmware, sync))
            {
                WirelessDownloaderHost.Run(() =>
                {
                    SetDeviceManagement(0);
                    off = Ask();
                    SetDeviceManagement(1);
                    on = Ask();
                    // Waits up to about five seconds for the sync report.
                    for (int i = 0; i < 50 && sync[0] == null; i++)
                    {
                        Thread.Sleep(100);
                    }
                });
                // Switched off again after the run.
                SetDeviceManagement(0);
            }

            Assert.Contains("\"code\":1}", off);
            Assert.Contains("\"firmmainversion\":\"\"", off);
            Assert.DoesNotContain("olfirm.bin", off);

            Assert.Contains("\"code\":0}", on);
            Assert.Contains("\"firmmainversion\":\"2.00\"", on);
            int header = on.IndexOf("filename=\"olfirm.bin\"");
            Assert.True(header > 0);
            // The part's body starts after the blank line that ends its headers, so the four
            // characters of CRLF CRLF are skipped.
            int start = on.IndexOf("\r\n\r\n", header) + 4;
            // Read as ISO-8859-1, each byte maps to exactly one char, so this string comparison is
            // byte for byte.
            Assert.Equal(Encoding.GetEncoding("ISO-8859-1").GetString(firmware), on.Substring(start, firmware.Length));

            Assert.NotNull(sync[0]);
            Assert.Equal("true", sync[0]["succeeded"]);
            Assert.Equal("2.00", sync[0]["newfirmwareversion"]);
        }
    }
}
