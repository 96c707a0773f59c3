/*
 * Runs OptionXml on a single XML file: loading it, reading and writing by XPath, and saving. The
 * first test uses the preference file in the user's application data folder. It moves any existing
 * folder aside and restores it in finally, and checks that each write keeps the file's previous
 * content in a .BackupXML file and leaves no .OptionXML file behind. The second test uses a random
 * temp file, where missing nodes fail, writes go directly to the file without a backup, and
 * malformed content makes both loading and writing fail.
 */
using System;
using System.IO;
using System.Xml;
using OptionXML;
using Xunit;

namespace Tests
{
    /// <summary>053_OptionXML: an option file loaded, read and written by XPath, and saved.</summary>
    public class OptionXmlTests
    {
        /// <summary>
        /// Both tests write this content first. The backup after the first write must match it
        /// exactly.
        /// </summary>
        const string Original = "<Preference><General><Language>ENU</Language></General></Preference>";

        [Fact]
        public void PreferenceFileIsReadWrittenAndSavedWithItsBackup()
        {
            // The user's preference file, named as the product names it; its saves are checked and backed up.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Minoza", "ODMSR8", "DMTM");
            // The user's own folder stands aside meanwhile and comes back after (the next tests read it).
            if (Directory.Exists(folder))
            {
                // The folder is moved instead of deleted, so finally can put it back.
                Directory.Move(folder, folder + ".aside");
            }
            try
            {
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, "Preference.xml");
                File.WriteAllText(file, Original);
                // The path is built by concatenation with backslashes and gives the same string as
                // the Path.Combine result on Windows.
                var options = new OptionXml(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Minoza\ODMSR8\DMTM\Preference.xml");

                // doc is loaded before the write below. It is used later for FileSave and
                // therefore does not contain that write.
                Assert.True(options.FileLoad(out XmlDocument doc));
                Assert.Equal("ENU", doc.SelectSingleNode("/Preference/General/Language").InnerText);
                Assert.True(options.FileSelectRead("/Preference/General/Language", out string language));
                Assert.Equal("ENU", language);

                Assert.True(options.FileSelectWrite("/Preference/General/Language", "DEU"));
                Assert.True(options.FileSelectRead("/Preference/General/Language", out language));
                Assert.Equal("DEU", language);
                // After one write, the backup holds the content from before that write, and no
                // .OptionXML file is left.
                Assert.Equal(Original, File.ReadAllText(file + ".BackupXML"));
                Assert.False(File.Exists(file + ".OptionXML"));

                doc.SelectSingleNode("/Preference/General").AppendChild(doc.CreateElement("Volume")).InnerText = "5";
                Assert.True(options.FileSave(doc));
                Assert.True(options.FileSelectRead("/Preference/General/Volume", out string volume));
                Assert.Equal("5", volume);
                // The backup now holds the DEU content, which is the file as it was just before
                // this save, not the original.
                Assert.Contains("<Language>DEU</Language>", File.ReadAllText(file + ".BackupXML"));
            }
            finally
            {
                // This cleanup runs even when an assertion fails, so the user's folder always
                // comes back.
                Directory.Delete(folder, true);
                if (Directory.Exists(folder + ".aside"))
                {
                    Directory.Move(folder + ".aside", folder);
                }
            }
        }

        [Fact]
        public void OtherFilesAreSavedWithoutBackupAndBrokenOrMissingNodesFail()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(file, Original);
            var options = new OptionXml(file);

            // A path with no matching node makes both FileSelectRead and FileSelectWrite return
            // false.
            Assert.False(options.FileSelectRead("/Preference/Missing", out string value));
            Assert.False(options.FileSelectWrite("/Preference/Missing", "1"));
            Assert.True(options.FileSelectWrite("/Preference/General/Language", "FRA"));
            Assert.Contains("<Language>FRA</Language>", File.ReadAllText(file));
            // A file other than the preference file is written in place, with no backup.
            Assert.False(File.Exists(file + ".BackupXML"));

            // Truncated XML makes FileLoad fail, and FileSelectWrite fails too because it cannot
            // load the file.
            File.WriteAllText(file, "<Preference><General>");
            Assert.False(options.FileLoad(out XmlDocument doc));
            Assert.False(options.FileSelectWrite("/Preference/General/Language", "FRA"));
        }
    }
}
