/*
 * Runs OptionManager against a profile that is rebuilt for every test. The constructor writes the
 * install registry values the manager reads and deletes the profile folder, so the first Open in
 * each test creates the profile from the default files. Open initializes a manager for one module
 * and fails the test unless that succeeds. Events attaches a list to a manager's change event, and
 * AssertEvent compares an event's uint fields with the enum values. Most tests change data through
 * one manager and read it back through a newly opened one, so a value passes only if it was
 * written to the profile file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using OptionManagement;
using Xunit;

namespace Tests
{
    /// <summary>017 OptionManager on a new profile: the default settings files of the install folder (tests/bin) and the profile folder of the test's home.</summary>
    public class OptionManagementTests
    {
        /// <summary>
        /// Both values are computed once for the class. The tests load the user-named XML file in
        /// this folder directly to check what a save wrote.
        /// </summary>
        static readonly string profileFolder = OptionManager.GetMinozaProfileBasePath(@"ODMSR8\DMTM");
        static readonly string profile = Path.Combine(profileFolder, Environment.UserName + ".xml");

        /// <summary>The install keys the option manager reads; each test starts without a profile.</summary>
        public OptionManagementTests()
        {
            // CreateSubKey opens the key or creates it, so the setup runs the same whether or not
            // an earlier run left the keys. Writing under LocalMachine needs rights to that hive.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Install"))
            {
                key.SetValue("InstallMode", "0");
                key.SetValue("ConfigManagementMode", "0");
                key.SetValue("Language", "ENU");
            }
            // Both module install paths point at the test's base directory, so each module type
            // finds the same default files there.
            foreach (string module in new[] { "Dictation Module", "Transcription Module" })
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\" + module + @"\Install"))
                {
                    key.SetValue("Path", AppDomain.CurrentDomain.BaseDirectory);
                }
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion"))
            {
                key.SetValue("MediaPathUnexpanded", Path.Combine(Path.GetTempPath(), "Media"));
            }
            // xUnit builds a new instance for every test, so this recursive delete runs before
            // each one and removes both the profile and Preference.xml.
            if (Directory.Exists(profileFolder))
            {
                Directory.Delete(profileFolder, true);
            }
        }

        /// <summary>
        /// Each call builds a separate manager that reads the profile as it stands on disk.
        /// Managers opened earlier stay alive and keep their own state.
        /// </summary>
        static OptionManager Open(ModuleType module)
        {
            OptionManager options = new OptionManager();
            Assert.Equal(Return.retSuccess, options.Initialize(module, false));
            return options;
        }

        /// <summary>
        /// The handler must be attached before the calls under test. It appends events in the order
        /// they are raised, so the list indexes follow the order of the calls.
        /// </summary>
        static List<OptionManagerEventArgs> Events(OptionManager options)
        {
            List<OptionManagerEventArgs> events = new List<OptionManagerEventArgs>();
            options.evtDataChangeEvent += (sender, e) => events.Add(e);
            return events;
        }

        /// <summary>
        /// The event args carry the operation and data type as uint, so the enums are cast before
        /// they are compared.
        /// </summary>
        static void AssertEvent(OptionManagerEventArgs e, OptionManagerEventArgs.Operation operation, OptionManagerEventArgs.DataType dataType)
        {
            Assert.Equal((uint)operation, e.uiOperation);
            Assert.Equal((uint)dataType, e.uiDataType);
        }

        /// <summary>
        /// The theory runs once per module. The section name checks that this module's own part of
        /// the profile received a FolderDesign node.
        /// </summary>
        [Theory]
        [InlineData(ModuleType.typeDM, "AuthorInformation")]
        [InlineData(ModuleType.typeTM, "TranscriptionInformation")]
        public void OpensSettingsOnANewProfile(ModuleType module, string section)
        {
            OptionManager options = Open(module);

            Assert.Equal(profile, options.strProfileName);
            XmlDocument saved = new XmlDocument();
            saved.Load(profile);
            // The file on disk already carries the version attribute right after Initialize, so
            // initializing on a new profile writes the file.
            Assert.Equal("8.1.0.0", saved.SelectSingleNode("/Profile/@version").Value);
            Assert.True(File.Exists(Path.Combine(profileFolder, "Preference.xml")));

            CfgFdFolder tray;
            // The tray id depends on the module: 1 for typeDM and 101 for typeTM. Both trays carry
            // the same name.
            Assert.Equal(Return.retSuccess, options.GetCfgFdFolder(module == ModuleType.typeDM ? 1u : 101u, out tray));
            Assert.Equal("Dictation Tray", tray.strName);
            Assert.NotNull(saved.SelectSingleNode("/Profile/" + section + "/FolderDesign"));
            UsrWcMainWindow window;
            Assert.Equal(Return.retSuccess, options.GetUsrWcMainWindow(out window));
        }

        [Fact]
        public void ASavedCategoryIsReadBackAfterReopening()
        {
            OptionManager options = Open(ModuleType.typeDM);
            CfgUsGeneral general;
            Assert.Equal(Return.retSuccess, options.GetCfgUsGeneral(out general));
            // The default language read here is ENU, the same code the constructor writes under
            // Install.
            Assert.Equal("ENU", general.strLanguageSelectionLanguage);

            general.strLanguageSelectionLanguage = "DEU";
            general.uiDictationColorHighPriorityValue = 7;
            Assert.Equal(Return.retSuccess, options.SetCfgUsGeneral(general));

            // Reading through a freshly opened manager proves that SetCfgUsGeneral wrote to the
            // profile file and did not only change memory.
            Assert.Equal(Return.retSuccess, Open(ModuleType.typeDM).GetCfgUsGeneral(out general));
            Assert.Equal("DEU", general.strLanguageSelectionLanguage);
            Assert.Equal(7u, general.uiDictationColorHighPriorityValue);
        }

        [Fact]
        public void ASetThroughTheBaseClassSavesAndRaisesTheChangeEvent()
        {
            OptionManager options = Open(ModuleType.typeDM);
            List<OptionManagerEventArgs> events = Events(options);
            // Both calls go through the IOptionManager reference, so the interface path is covered
            // as well as OptionManager's own members.
            IOptionManager caller = options;

            CfgFdFolder folder;
            Assert.Equal(Return.retSuccess, caller.GetCfgFdFolder(3, out folder));
            folder.strName = "Letters";
            Assert.Equal(Return.retSuccess, caller.SetCfgFdFolder(folder));

            // One Set raises exactly one event. Its pre object holds the old name, "Folder A", and
            // its post object holds the new name.
            AssertEvent(Assert.Single(events), OptionManagerEventArgs.Operation.OP_Set, OptionManagerEventArgs.DataType.DT_FolderList);
            Assert.Equal("Folder A", ((CfgFdFolder)events[0].clsPreObj).strName);
            Assert.Equal("Letters", ((CfgFdFolder)events[0].clsPostObj).strName);
            Assert.Equal(Return.retSuccess, Open(ModuleType.typeDM).GetCfgFdFolder(3, out folder));
            Assert.Equal("Letters", folder.strName);
        }

        [Fact]
        public void FoldersMailAndFtpProfilesAreAddedAndRemoved()
        {
            OptionManager options = Open(ModuleType.typeTM);
            List<OptionManagerEventArgs> events = Events(options);

            CfgFdFolder folder;
            Assert.Equal(Return.retSuccess, options.CreateCfgFdFolder(out folder));
            // A folder from CreateCfgFdFolder comes with uiType 4000. The parent, name and path
            // are filled in before AddCfgFdFolder.
            Assert.Equal(4000u, folder.uiType);
            folder.uiParent = 103;
            folder.strName = "Urgent";
            folder.strPath = @"[PersonalFolder]\Transcription\Urgent";
            Assert.Equal(Return.retSuccess, options.AddCfgFdFolder(folder));
            CfgMfEmailProfile mail;
            Assert.Equal(Return.retSuccess, options.CreateCfgMfEmailProfile(out mail));
            mail.strProfileName = "Office";
            Assert.Equal(Return.retSuccess, options.AddCfgMfEmailProfile(mail));
            CfgMfFTPProfile ftp;
            Assert.Equal(Return.retSuccess, options.CreateCfgMfFTPProfile(out ftp));
            ftp.strProfileName = "Server";
            Assert.Equal(Return.retSuccess, options.AddCfgMfFTPProfile(ftp));

            // The first manager stays open while this one reads the file, so the adds must already
            // be on disk.
            OptionManager reopened = Open(ModuleType.typeTM);
            ArrayList list;
            Assert.Equal(Return.retSuccess, reopened.GetCfgFdCustomFolderList(out list));
            Assert.Equal("Urgent", Assert.Single(list.ToArray()) is CfgFdFolder added ? added.strName : null);
            // On an empty profile the first mail profile and the first FTP profile each get id 1,
            // which is the id used to read and remove them.
            Assert.Equal(Return.retSuccess, reopened.GetCfgMfEmailProfile(1, out mail));
            Assert.Equal("Office", mail.strProfileName);
            Assert.Equal(Return.retSuccess, reopened.GetCfgMfFTPProfile(1, out ftp));
            Assert.Equal("Server", ftp.strProfileName);

            // The removals go through the original manager, the only one with a subscriber. The
            // folder is removed by its object, and the mail and FTP profiles by id.
            Assert.Equal(Return.retSuccess, options.RemoveCfgFdFolder(folder));
            Assert.Equal(Return.retSuccess, options.RemoveCfgMfEmailProfile(1));
            Assert.Equal(Return.retSuccess, options.RemoveCfgMfFTPProfile(1));

            reopened = Open(ModuleType.typeTM);
            Assert.Equal(Return.retSuccess, reopened.GetCfgFdCustomFolderList(out list));
            Assert.Empty(list);
            Assert.Equal(Return.retSuccess, reopened.GetCfgMfEmailProfileList(out list));
            Assert.Empty(list);
            Assert.Equal(Return.retSuccess, reopened.GetCfgMfFTPProfileList(out list));
            Assert.Empty(list);
            // Six events arrive: three adds, then three deletes, in the order of the calls. The
            // reopened managers have no handler, so their reads add nothing.
            Assert.Equal(6, events.Count);
            AssertEvent(events[0], OptionManagerEventArgs.Operation.OP_Add, OptionManagerEventArgs.DataType.DT_FolderList);
            AssertEvent(events[1], OptionManagerEventArgs.Operation.OP_Add, OptionManagerEventArgs.DataType.DT_EmailList);
            AssertEvent(events[2], OptionManagerEventArgs.Operation.OP_Add, OptionManagerEventArgs.DataType.DT_FtpList);
            AssertEvent(events[3], OptionManagerEventArgs.Operation.OP_Delete, OptionManagerEventArgs.DataType.DT_FolderList);
            AssertEvent(events[4], OptionManagerEventArgs.Operation.OP_Delete, OptionManagerEventArgs.DataType.DT_EmailList);
            AssertEvent(events[5], OptionManagerEventArgs.Operation.OP_Delete, OptionManagerEventArgs.DataType.DT_FtpList);
        }

        [Fact]
        public void EditsInTheCacheReachTheProfileOnlyWhenApplied()
        {
            OptionManager options = Open(ModuleType.typeDM);
            List<OptionManagerEventArgs> events = Events(options);

            CacheOptionManager cache;
            // Edits made through the CacheOptionManager stay out of the manager and the profile
            // until ApplyCache is called.
            Assert.Equal(Return.retSuccess, options.CreateCache(out cache));
            CfgMfFTPProfile ftp;
            Assert.Equal(Return.retSuccess, cache.CreateCfgMfFTPProfile(out ftp));
            ftp.strProfileName = "Draft";
            Assert.Equal(Return.retSuccess, cache.AddCfgMfFTPProfile(ftp));
            options.DeleteCache();
            // DeleteCache discards the cache together with its "Draft" add. ApplyCache with no
            // cache then returns retError.
            Assert.Equal(Return.retError, options.ApplyCache());

            Assert.Equal(Return.retSuccess, options.CreateCache(out cache));
            CfgFdFolder folder;
            Assert.Equal(Return.retSuccess, cache.GetCfgFdFolder(4, out folder));
            folder.strName = "Minutes";
            Assert.Equal(Return.retSuccess, ((IOptionManager)cache).SetCfgFdFolder(folder));
            // The same ftp object is added again, this time to the new cache, so it can reach the
            // profile only through this cache.
            Assert.Equal(Return.retSuccess, cache.AddCfgMfFTPProfile(ftp));
            // Before the cache is applied, the manager still returns the old name and has raised
            // no events.
            Assert.Equal(Return.retSuccess, options.GetCfgFdFolder(4, out folder));
            Assert.Equal("Folder B", folder.strName);
            Assert.Empty(events);

            // Applying the cache raises one event per cached edit, in the order the edits were
            // made: the Set first, then the Add.
            Assert.Equal(Return.retSuccess, options.ApplyCache());
            Assert.Equal(2, events.Count);
            AssertEvent(events[0], OptionManagerEventArgs.Operation.OP_Set, OptionManagerEventArgs.DataType.DT_FolderList);
            AssertEvent(events[1], OptionManagerEventArgs.Operation.OP_Add, OptionManagerEventArgs.DataType.DT_FtpList);
            OptionManager reopened = Open(ModuleType.typeDM);
            Assert.Equal(Return.retSuccess, reopened.GetCfgFdFolder(4, out folder));
            Assert.Equal("Minutes", folder.strName);
            ArrayList list;
            Assert.Equal(Return.retSuccess, reopened.GetCfgMfFTPProfileList(out list));
            // Exactly one FTP profile exists, so the cache deleted earlier left nothing behind.
            Assert.Equal("Draft", ((CfgMfFTPProfile)Assert.Single(list.ToArray())).strProfileName);
        }

        [Fact]
        public void AnOlderProfileIsMigratedOneStep()
        {
            // The first Open creates a current profile. The test then lowers its version attribute
            // and removes one device element to make it older.
            Open(ModuleType.typeDM);
            XmlDocument old = new XmlDocument();
            old.Load(profile);
            old.DocumentElement.SetAttribute("version", "8.0.3.0");
            XmlNode device = old.SelectSingleNode("/Profile/AuthorInformation/Device/DeviceList/Device[@name='DS-9600']");
            device.ParentNode.RemoveChild(device);
            old.Save(profile);

            // Reopening rewrites the file at the current version, and the removed device can be
            // read again.
            OptionManager options = Open(ModuleType.typeDM);

            XmlDocument saved = new XmlDocument();
            saved.Load(profile);
            Assert.Equal("8.1.0.0", saved.SelectSingleNode("/Profile/@version").Value);
            CfgDvDevice ds9600;
            Assert.Equal(Return.retSuccess, options.GetCfgDvDevice("DS-9600", out ds9600));
        }

        [Fact]
        public void AliasesAndFoldersConvertBothWays()
        {
            OptionManager options = Open(ModuleType.typeDM);
            string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            string dir;
            // Alias2Dir replaces the bracketed alias with the folder path and keeps the rest. For
            // example, "[CommonAppDataFolder]\Minoza" becomes the common data folder followed by
            // "\Minoza".
            Assert.True(options.Alias2Dir(@"[CommonAppDataFolder]\Minoza", out dir));
            Assert.Equal(common + @"\Minoza", dir);
            string alias;
            Assert.True(options.Dir2Alias(dir, out alias));
            // Dir2Alias gives the alias with no separator after the bracket, so a round trip does
            // not return the input string.
            Assert.Equal("[CommonAppDataFolder]Minoza", alias);
            // An alias the manager does not know returns false.
            Assert.False(options.Alias2Dir(@"[NoSuchFolder]\Minoza", out dir));
        }

        [Fact]
        public void AStoredPasswordIsEncryptedAndReadBack()
        {
            OptionManager options = Open(ModuleType.typeDM);
            CfgMfEmailProfile mail;
            Assert.Equal(Return.retSuccess, options.CreateCfgMfEmailProfile(out mail));
            mail.strPassword = "s3cret";
            Assert.Equal(Return.retSuccess, options.AddCfgMfEmailProfile(mail));

            XmlDocument saved = new XmlDocument();
            saved.Load(profile);
            // The XPath finds the Password of profile id 1 anywhere under MailFtp/Email.
            string stored = saved.SelectSingleNode("//MailFtp/Email//Profile[@id='1']/Password").InnerText;
            Assert.NotEqual("s3cret", stored);
            // The stored text differs from the plain password and consists only of pairs of
            // lowercase hex digits.
            Assert.Matches("^([0-9a-f]{2})+$", stored);

            // A new manager reads the stored form and returns the plain password.
            Assert.Equal(Return.retSuccess, Open(ModuleType.typeDM).GetCfgMfEmailProfile(1, out mail));
            Assert.Equal("s3cret", mail.strPassword);
        }

        [Fact]
        public void ReadingTheDefaultDragonUserKeepsTheMappingRules()
        {
            CfgWfVRDragonDM dragon;
            Assert.Equal(Return.retSuccess, Open(ModuleType.typeDM).GetCfgWfVRDragonDM(out dragon));
            // The default settings are read first. Their mapping list is then replaced by a
            // ProfileMapListWithDefault holding one rule.
            dragon.cntMappingList = new ProfileMapListWithDefault { new CfgWfVRUserMapRule { strAuthorID = "AUTHOR", strDnsProfile = "Speaker" } };

            ArrayList rules = dragon.cntMappingList;
            // The default user name is taken from the strDnsProfile of the rule in the mapping
            // list.
            Assert.Equal("Speaker", dragon.strDefaultUserName);
            // Putting the same list back keeps its single rule, and the rule keeps its author id.
            dragon.cntMappingList = rules;

            Assert.Equal("AUTHOR", ((CfgWfVRUserMapRule)Assert.Single(dragon.cntMappingList.ToArray())).strAuthorID);
        }

        [Fact]
        public void AMailAddressKeepsItsProfileNumber()
        {
            UsrOtherSettings other;
            Assert.Equal(Return.retSuccess, Open(ModuleType.typeDM).GetUsrOtherSettings(out other));
            // The address info is put in as a plain ArrayList element, and its uiProfile must
            // survive the assignment.
            other.arrSendViaEmailToList = new ArrayList { new CfgWfMailAddressInfo { strName = "Typist", strEmailAddress = "typist@example.com", uiProfile = 2 } };

            Assert.Equal(2u, ((CfgWfMailAddressInfo)Assert.Single(other.arrSendViaEmailToList.ToArray())).uiProfile);
        }

        [Fact]
        public void ADateTimeWithoutMillisecondsIsRead()
        {
            // DateTimeString.GetValue must parse a timestamp that has whole seconds only.
            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), DateTimeString.GetValue("2024-03-05T14:07:09"));
        }
    }
}
