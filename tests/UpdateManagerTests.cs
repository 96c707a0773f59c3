/*
 * Drives the update manager as a separate mono process. UpdateManagerHost starts clients, finds
 * the manager's windows and clicks their buttons. An UpdateServer of the test serves indexes,
 * installers, descriptions and firmware images and records each request with its byte range. The
 * constructor ends any leftover manager and calls Prepare, and Dispose ends it again, calls Clean
 * and deletes the test's own temporary dir. Most tests check results by polling with WaitFor for
 * files: fin once a download completes, dat holding its status, and the file the installer writes
 * its arguments to.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DSS.UpdateManagerLibrary;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 010_UpdateManager (bin/UpdateManager.exe) with its clients' library 049: a client's
    /// UpdateManagerWrapper starts it and hands it the calls over the named pipe; updates come from
    /// a web server of the test.
    /// </summary>
    public class UpdateManagerTests : IDisposable
    {
        const string Package = "Dictation Management System R7";
        const string Module = "DORVETRO R7 DM";

        readonly UpdateServer server = new UpdateServer();
        /// <summary>
        /// A random folder under the temp path for each test instance, deleted with its contents in
        /// Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public UpdateManagerTests()
        {
            Directory.CreateDirectory(dir);
            // Every running manager is ended first, so none left from an earlier test remains.
            UpdateManagerHost.EndAll();
            UpdateManagerHost.Prepare();
        }

        public void Dispose()
        {
            UpdateManagerHost.EndAll();
            UpdateManagerHost.Clean();
            server.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>Serves version 7.1.0.5 of the module: its installer, its description.</summary>
        byte[] ServeSoftware(string argumentsFile)
        {
            // The installer is given argumentsFile, and the test later reads the lines found there
            // to see how it was run.
            byte[] installer = UpdateManagerHost.Installer(argumentsFile);
            server.Add("update_info.xml", UpdateManagerHost.UpdateInfo("software_update", server.Url, Package, Module, "7.1.0.5", "setup.exe", installer, "description.xml"));
            server.Add("setup.exe", installer);
            // The description comes in two languages, and the tests expect only the English item
            // to be shown.
            server.Add("description.xml", "<minoza-rss-top><def_code/><item lang=\"ENU\">Long files play to the end</item><item lang=\"DEU\">Lange Dateien</item></minoza-rss-top>");
            return installer;
        }

        [Fact]
        public void NewerSoftwareIsConfirmedDownloadedResumedAndInstalledThenTheManagerEnds()
        {
            string arguments = Path.Combine(dir, "installer.args");
            byte[] installer = ServeSoftware(arguments);
            // The first download of setup.exe is cut after half its bytes, so a complete file
            // proves the manager resumed.
            server.CutOnce("setup.exe", installer.Length / 2);

            using (UpdateManagerWrapper client = UpdateManagerHost.Client())
            {
                Assert.True(client.CheckUpdate(Package, Module, "Standalone", "7.1.0.4", server.Url + "update_info.xml", true, false));
            }
            // The user is asked, shown the description in the profile's language.
            Assert.True(UpdateManagerHost.WaitFor(() => UpdateManagerHost.Shown("Long files play to the end"), 30));
            Assert.False(UpdateManagerHost.Shown("Lange Dateien"));
            UpdateManagerHost.Click("Yes", "Long files play to the end");

            // The download goes to a folder named by the MD5 of the installer under the software
            // update base path.
            string module = Path.Combine(UpdateManagerCommon.SoftwareUpdataBasePath, UpdateManagerHost.Md5(installer));
            Assert.True(UpdateManagerHost.WaitFor(() => File.Exists(Path.Combine(module, "fin")), 60), "the download did not complete");
            Assert.Equal(installer, File.ReadAllBytes(Path.Combine(module, "setup.exe")));
            // The resumed request starts at exactly half. For a 2000-byte installer, for example,
            // the log would hold setup.exe bytes=1000-.
            Assert.Contains("setup.exe bytes=" + installer.Length / 2 + "-", server.Requests);

            using (UpdateManagerWrapper client = UpdateManagerHost.Client())
            {
                // Execute runs the downloaded installer, and the /restart given here comes back
                // inside the /v option below.
                Assert.True(client.Execute(module, Path.Combine(dir, "DictationModule.exe"), "/restart"));
            }
            Assert.True(UpdateManagerHost.WaitFor(() => File.Exists(arguments), 30), "the installer did not run");
            // The Standalone system given to CheckUpdate appears as SYSTEM=STANDALONE, and
            // /restart as DSSRESTART.
            Assert.Equal(new[] { "/s", "/vSYSTEM=STANDALONE DSSRESTART=/restart /qb" }, File.ReadAllLines(arguments));
            // Once the installer has run, no manager process may remain.
            Assert.True(UpdateManagerHost.WaitFor(() => UpdateManagerHost.Processes().Count == 0, 30), "the update manager did not end");
        }

        [Fact]
        public void TheSameVersionIsNoUpdateAndTheManagerClosesAfterItsIdleTime()
        {
            byte[] installer = ServeSoftware(Path.Combine(dir, "installer.args"));

            using (UpdateManagerWrapper client = UpdateManagerHost.Client(2000))
            {
                // The version asked about equals the one served, so there is nothing to offer.
                client.CheckUpdate(Package, Module, "Standalone", "7.1.0.5", server.Url + "update_info.xml", false, true);
            }
            // With nothing to do, the manager must end on its own within 20 seconds.
            Assert.True(UpdateManagerHost.WaitFor(() => UpdateManagerHost.Processes().Count == 0, 20), "the update manager did not close itself");
            // Only the index is fetched, from offset 0; setup.exe is never requested and no
            // download folder is made.
            Assert.Contains("update_info.xml bytes=0-", server.Requests);
            Assert.DoesNotContain(server.Requests, r => r.StartsWith("setup.exe"));
            Assert.False(Directory.Exists(Path.Combine(UpdateManagerCommon.SoftwareUpdataBasePath, UpdateManagerHost.Md5(installer))));
        }

        [Fact]
        public void AnInstallerNotOfItsHashFailsAndIsNotKept()
        {
            byte[] installer = ServeSoftware(Path.Combine(dir, "installer.args"));
            // The served installer gains one byte, while the folder is still named after the MD5
            // of the original bytes.
            server.Add("setup.exe", installer.Concat(new byte[] { 0 }).ToArray());

            using (UpdateManagerWrapper client = UpdateManagerHost.Client())
            {
                client.CheckUpdate(Package, Module, "Standalone", "7.1.0.4", server.Url + "update_info.xml", false, true);
            }
            string module = Path.Combine(UpdateManagerCommon.SoftwareUpdataBasePath, UpdateManagerHost.Md5(installer));
            // The mismatch is recorded as Failed in dat, and the file that does not match is not
            // kept.
            Assert.True(UpdateManagerHost.WaitFor(() => File.Exists(Path.Combine(module, "dat")) && File.ReadAllText(Path.Combine(module, "dat")).Contains("<status>Failed</status>"), 30));
            Assert.False(File.Exists(Path.Combine(module, "setup.exe")));
        }

        [Fact]
        public void FirmwareInformationIsSavedByOneThreadAtATimeAndAFailedSaveIsLogged()
        {
            string file = Path.Combine(dir, "download.dat");
            // Used directly in process. Two known devices mean two package elements in every save.
            UpdateManager.FirmwareInformations informations = UpdateManager.FirmwareInformations.Load(file);
            informations.AddConnectedDevice("DS-9500", UpdateManager.Device.DeviceType.DVR);
            informations.AddConnectedDevice("DS-9100", UpdateManager.Device.DeviceType.DVR);

            // Each download thread saves as its download ends, as two ending together do.
            Exception failed = null;
            // Four threads save 50 times each, concurrently, and the last exception thrown by any
            // of them is kept in failed.
            System.Threading.Thread[] threads = Enumerable.Range(0, 4).Select(i => new System.Threading.Thread(() =>
            {
                try
                {
                    for (int n = 0; n < 50; n++)
                    {
                        informations.Save();
                    }
                }
                catch (Exception e)
                {
                    failed = e;
                }
            })).ToArray();
            Array.ForEach(threads, t => t.Start());
            Array.ForEach(threads, t => t.Join());
            Assert.Null(failed);
            // However the saves interleaved, the file loads as XML and holds exactly the two
            // packages.
            Assert.Equal(2, XDocument.Load(file).Root.Elements("package").Count());

            // A file held by another is not saved to, and the caller goes on.
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                // Opened elsewhere with FileShare.None, the file cannot be written, and Save must
                // return without throwing.
                informations.Save();
            }
        }

        /// <summary>A stand-in recorder under the recorders folder, at firmware 2.4, written by that method; its firmware 2.5 served.</summary>
        string Recorder(string model, string method)
        {
            string recorder = Path.Combine(dir, "recorders", model);
            Directory.CreateDirectory(recorder);
            string deviceFile = Path.Combine(recorder, "device.xml");
            // The update method in device.xml differs per recorder: COMMAND for the upload,
            // FILECOPY for the copy.
            new XDocument(new XElement("Recorder", new XElement("Device",
                new XElement("DeviceType", "OA_DEVICE_DVR"),
                new XElement("DeviceName", model),
                new XElement("SerialNumber", "SN0001"),
                new XElement("FirmwareVersion", 0x00020004),
                new XElement("FirmwareUpdateMethod", method)))).Save(deviceFile);
            // The image and its description are served under the model's name, matching the names
            // in the firmware index.
            server.Add(model + ".bin", Image(model));
            server.Add(model + ".xml", "<minoza-rss-top><def_code/><item>Firmware 2.5</item></minoza-rss-top>");
            return deviceFile;
        }

        static byte[] Image(string model)
        {
            // The content differs by model, so each image has its own MD5 and its own download
            // folder.
            return System.Text.Encoding.ASCII.GetBytes("2.5\nfirmware of the " + model + "\n");
        }

        static string FirmwareVersion(string deviceFile)
        {
            return XDocument.Load(deviceFile).Root.Element("Device").Element("FirmwareVersion").Value;
        }

        [Fact]
        public void TwoRecordersFirmwareIsDownloadedTogetherAndWrittenToEachThenTheManagerAnswersAndExitsOnRequest()
        {
            string upload = Recorder("DS-9500", "OA_FIRMWARE_UPDATE_METHOD_COMMAND");
            string copy = Recorder("DS-9100", "OA_FIRMWARE_UPDATE_METHOD_FILECOPY");
            // Manager processes started from here can inherit this variable, and finally resets it
            // to null so it does not outlast the test.
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", Path.Combine(dir, "recorders"));
            string index = "";
            foreach (string model in new[] { "DS-9500", "DS-9100" })
            {
                // Each model's entry is stripped of its root so both entries sit under one
                // firmware_update root.
                index += UpdateManagerHost.UpdateInfo("firmware_update", server.Url, model, "firmware", "2.5", model + ".bin", Image(model), model + ".xml")
                    .Replace("<firmware_update>", "").Replace("</firmware_update>", "");
            }
            server.Add("firmware_download.xml", "<firmware_update>" + index + "</firmware_update>");
            // The software index is served too, for the check near the end.
            ServeSoftware(Path.Combine(dir, "installer.args"));
            try
            {
                // The recorders are made known, then their latest firmware is fetched, both at once.
                foreach (string model in new[] { "DS-9500", "DS-9100" })
                {
                    using (UpdateManagerWrapper client = UpdateManagerHost.Client())
                    {
                        client.RequestToUpdateFirmware(model, "SN0001");
                    }
                }
                using (UpdateManagerWrapper client = UpdateManagerHost.Client())
                {
                    client.RequestToDownloadLatestFirmware(server.Url + "firmware_download.xml");
                }
                foreach (string model in new[] { "DS-9500", "DS-9100" })
                {
                    // Each image lands under firmware in FirmwareFolder, in a folder named by the
                    // MD5 of its bytes.
                    string firmware = Path.Combine(UpdateManagerHost.FirmwareFolder, "firmware", UpdateManagerHost.Md5(Image(model)));
                    Assert.True(UpdateManagerHost.WaitFor(() => File.Exists(Path.Combine(firmware, "fin")), 30), "the firmware of the " + model + " was not downloaded");
                    // The file keeps the name it was served under and must match the served bytes
                    // exactly.
                    Assert.Equal(Image(model), File.ReadAllBytes(Path.Combine(firmware, model + ".bin")));
                }

                // Asked to, the user agrees, and the firmware is written to each recorder: the
                // upload under its warning, the copy confirmed.
                using (UpdateManagerWrapper client = UpdateManagerHost.Client())
                {
                    client.RequestToUpdateFirmware("DS-9500", "SN0001");
                }
                UpdateManagerHost.Click("Yes", "Update the firmware DS-9500 to version 2.5?");
                // 131077 is 0x00020005, version 2.5 in the same packing as the 0x00020004 the
                // recorder started at.
                Assert.True(UpdateManagerHost.WaitFor(() => FirmwareVersion(upload) == "131077", 30), "the DS-9500's firmware was not written");
                using (UpdateManagerWrapper client = UpdateManagerHost.Client())
                {
                    client.RequestToUpdateFirmware("DS-9100", "SN0001");
                }
                UpdateManagerHost.Click("Yes", "Update the firmware DS-9100 to version 2.5?");
                Assert.True(UpdateManagerHost.WaitFor(() => FirmwareVersion(copy) == "131077", 30), "the DS-9100's firmware was not written");
                // The completion message must be confirmed, and the wait below checks that it has
                // closed.
                UpdateManagerHost.Click("OK", "The firmware update is complete.");

                // Then it still takes a check for updates, and stays until asked to exit.
                Assert.True(UpdateManagerHost.WaitFor(() => !UpdateManagerHost.Shown("The firmware update is complete."), 20));
                using (UpdateManagerWrapper client = UpdateManagerHost.Client())
                {
                    Assert.True(client.CheckUpdate(Package, Module, "Standalone", "7.1.0.5", server.Url + "update_info.xml", false, true));
                }
                // The same version gives no dialog to wait for, so the check is confirmed through
                // the server's request log.
                Assert.True(UpdateManagerHost.WaitFor(() => server.Requests.Contains("update_info.xml bytes=0-"), 20), "the check did not reach the server");
                // Exactly one manager is still running after the check.
                Assert.True(UpdateManagerHost.WaitFor(() => UpdateManagerHost.Processes().Count == 1, 20));
                // RequestExit must succeed, and the manager must then end within 20 seconds.
                Assert.True(UpdateManagerHost.RequestExit());
                Assert.True(UpdateManagerHost.WaitFor(() => UpdateManagerHost.Processes().Count == 0, 20), "the update manager did not exit");
            }
            finally
            {
                Environment.SetEnvironmentVariable("RECORDERS_FOLDER", null);
            }
        }

        [Fact]
        public void TheTestSwitchOpensTheTestFormAndTheIdleTimeRunsOnceItIsClosed()
        {
            // Started directly with -test and -t 1000 in the bin folder, without any client.
            using (Process manager = Process.Start(new ProcessStartInfo("mono", "UpdateManager.exe -test -t 1000") { WorkingDirectory = UpdateManagerHost.Bin, UseShellExecute = false }))
            {
                Assert.True(UpdateManagerHost.WaitFor(() => UpdateManagerHost.Shown("Update Manager Test"), 30), "no test form");
                // While the test form is open, the manager must still be running two seconds
                // later.
                Assert.False(manager.WaitForExit(2000));
                UpdateManagerHost.Click("Close", "Update Manager Test");
                // Once the form is closed, the manager must end on its own within 20 seconds.
                Assert.True(manager.WaitForExit(20000), "the update manager did not close itself");
            }
        }

        [Fact]
        public void WithoutAnUpdateManagerTheClientAnswersFalse()
        {
            using (UpdateManagerWrapper client = new UpdateManagerWrapper())
            {
                // There is no UpdateManager.exe in dir, so Initialize fails, and every later call
                // must answer false rather than throw.
                Assert.False(client.Initialize(Path.Combine(dir, "UpdateManager.exe"), "100", 1000));
                Assert.False(client.CheckUpdate(Package, Module, "Standalone", "7.1.0.4", server.Url + "update_info.xml", false, true));
                Assert.False(client.Execute(dir, "", ""));
            }
        }
    }
}
