using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using DSS.FeedbackLib;
using Microsoft.Win32;
using OptionManagement;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 018 FeedbackLib: the profile data anonymised by its XPath maps, zipped and POSTed to the URL of
    /// the install's UpdateService\olservice.dat. Feedback is sent only with a single-user licence key,
    /// which no install here has, so the test begins behind that check (UploadFeedbackInfo's IsPossible
    /// and its 90-day span) and runs the steps that follow it in their order. The maps are those of a
    /// 7.0.0.0 profile (a profile of another version, as the option manager's own 8.1.0.0, is left out
    /// of the zip), so the profile the option manager hands to feedback is one of that version.
    /// </summary>
    public class FeedbackTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void TheAnonymisedProfileIsZippedAndPostedToTheUrlOfTheConfigFile()
        {
            string install = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(install, "UpdateService"));
            new OptionManagementTests();
            OptionManager options = new OptionManager();
            Assert.Equal(Return.retSuccess, options.Initialize(ModuleType.typeDM, false));
            string profile = options.strProfileName;
            // A profile of the version the maps are for: a value of the key map and the elements of the parent map.
            File.WriteAllText(profile, "<Profile version=\"7.0.0.0\"><DOCUMENT><Z_WEB_REFERENCE><Z_WR_VALUE>Dr Secret</Z_WR_VALUE></Z_WEB_REFERENCE>"
                + "<Z_NO_08_RATEDETAIL><Z_AGT><Z_AGT_INFO/></Z_AGT></Z_NO_08_RATEDETAIL><Z_NO_03_PARTNER><Z_COM_NO/></Z_NO_03_PARTNER><Z_NO_07_CARGO><Z_CMD_INFO/></Z_NO_07_CARGO>"
                + "<Z_NO_22_FREETIMECOMPUTE/><Z_NO_13_FREECARGO/><Z_NO_10_BLVOYAGE/></DOCUMENT></Profile>");

            HttpListener server = new HttpListener();
            string url = "http://127.0.0.1:" + LocalServer.FreePort() + "/feedback/";
            server.Prefixes.Add(url);
            server.Start();
            File.WriteAllText(Path.Combine(install, "UpdateService", "olservice.dat"),
                "<services><dss_service_info><software_feedback_info><url>" + url + "</url></software_feedback_info></dss_service_info></services>");
            RegistryKey installKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install");
            object installed = installKey.GetValue("Path");
            installKey.SetValue("Path", install);
            try
            {
                Task<byte[]> posted = Task.Run(() =>
                {
                    HttpListenerContext context = server.GetContext();
                    MemoryStream body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    context.Response.Close();
                    return body.ToArray();
                });

                Feedback feedback = new Feedback(options, ModuleType.typeDM);
                Func<string, object[], object> step = (name, args) => typeof(Feedback).GetMethod(name, Any).Invoke(feedback, args);
                Assert.True(options.GetFeddkbackUserProfile(DSS.UtilityLib.AppEnvironment.GetLicenseKey(false)));
                foreach (string name in new[] { "CreateBasicInformation", "CreateFootSwitchFile", "AnonymizeUserProfile", "AnonymizeDeviceSetting", "CompressZipFile" })
                {
                    Assert.True((bool)step(name, null), name);
                }
                string zip = (string)typeof(Feedback).GetField("feedFileName", Any).GetValue(feedback);
                Assert.True((bool)step("Upload", new object[] { zip, step("LoadConfigFile", null) }));

                byte[] body = posted.Result;
                int start = IndexOf(body, "\r\n\r\n", 0) + 4;
                int end = IndexOf(body, "\r\n--", body.Length - 60);
                using (ZipArchive archive = new ZipArchive(new MemoryStream(body, start, end - start)))
                {
                    ZipArchiveEntry entry = archive.Entries.Single(e => e.Name == "R7_.xml");
                    string sent = new StreamReader(entry.Open()).ReadToEnd();
                    Assert.Contains("<Z_WR_VALUE>_________</Z_WR_VALUE>", sent);
                    Assert.DoesNotContain("Secret", sent);
                    Assert.Contains(archive.Entries, e => e.Name == "R7__BasicInfo.xml");
                }
            }
            finally
            {
                installKey.SetValue("Path", installed);
                installKey.Close();
                server.Close();
            }
        }

        /// <summary>Where the text first stands in the data from the position on.</summary>
        static int IndexOf(byte[] data, string text, int from)
        {
            byte[] part = Encoding.ASCII.GetBytes(text);
            for (int i = from; i + part.Length <= data.Length; i++)
            {
                if (data.Skip(i).Take(part.Length).SequenceEqual(part))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
