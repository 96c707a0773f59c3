/*
 * Checks the dictation model against files on disk. Helpers build a unique temp folder and a DSS
 * dictation whose header names an author and a work type, and each test reads back what the
 * library wrote. One test puts a dictation into a folder object and round-trips its job data and
 * status through the manage file. Another checks that a second file-access authority is refused
 * while the first is held. The last saves and reloads a folder's attribute file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using DSS;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.FolderXMLLib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 018's dictation and folder model: a folder and its dictations (DSS.FolderLib), a dictation's
    /// manage file (DSS.DictationXMLLib) and a folder's attribute file (DSS.FolderXMLLib).
    /// </summary>
    public class DictationModelTests
    {
        /// <summary>A dictation as a recorder records it: audio bytes with a DSS header of an author and a work type.</summary>
        internal static string NewDictation(string folder, string name, int audioBytes = 1370)
        {
            string path = Path.Combine(folder, name);
            // The audio is all zero bytes of the given length (1370 by default); the header
            // written below supplies the author and work type the tests read back.
            File.WriteAllBytes(path, new byte[audioBytes]);
            // The header library is initialised before any header control is taken, and the
            // assertion stops the test here if that fails.
            Assert.Equal(DssHeaderResult.Success, DssHeaderControl.DssHeaderInitialize());
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                // A new header is made before its info is read, changed and written back, so
                // AUTHOR and LETTER go into a fresh header.
                control.DSSNewHeader(null);
                control.GetHeaderInfo(out DssHeaderInfo info);
                info.AuthorID = "AUTHOR";
                control.SetHeaderInfo(info);
                control.SetOptionalHeaderInfo(new DssOptionalInfo { WorkTypeID = "LETTER" });
            }
            return path;
        }

        internal static string NewFolder()
        {
            // A GUID in the N format gives a 32-digit directory name, so separate runs do not
            // share a folder; the last segment is named Folder A.
            string folder = Path.Combine(Path.GetTempPath(), "dictations-" + Guid.NewGuid().ToString("N"), "Folder A");
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ADictationInANewFolderKeepsItsJobDataAndStatusInItsManageFile()
        {
            string folderPath = NewFolder();
            // The folder object is given .DS2 as its extension, the extension of the dictation
            // created next.
            Assert.True(FileOperationProcessor.MakePCFolderObject(folderPath, FoldersTargetFile.Dictation, FolderType.FolderA, null, new ArrayList { ".DS2" }, false, out Folder folder));
            string path = NewDictation(folderPath, "DS0001.DS2");

            Assert.True(FileOperationProcessor.MakeNewDictationProperty(new FileInfo(path), out WorkItemProperties item, true));
            Assert.True(folder.AddItem(item, Folder.EventType.Innner));
            // The added item is kept by reference under its own hash key, not as a copy.
            Assert.Same(item, folder.WorkItems[item.GetHashKey()]);
            Assert.Equal("AUTHOR", item.AuthorID);
            Assert.Equal("LETTER", item.WorkTypeID);

            DictationXML xml = new DictationXML(path);
            Assert.True(xml.IsExist());
            // The manage file is locked around the load, change and save, and unlocked after.
            xml.Lock();
            Assert.True(xml.LoadFromManageFile(out WorkItemProperties loaded));
            Assert.Equal("AUTHOR", loaded.AuthorID);
            Assert.Equal(item.GUID, loaded.GUID);
            xml.WorkTypeID = "MEMO";
            xml.DictationStatus = DictationStatus.Finished;
            Assert.True(xml.Save());
            xml.Unlock();

            // A fresh DictationXML reads the file again, so these checks see what Save wrote
            // rather than the first object's fields.
            Assert.True(new DictationXML(path).LoadFromManageFile(out loaded));
            Assert.Equal("MEMO", loaded.WorkTypeID);
            Assert.Equal(DictationStatus.Finished, loaded.DictationStatus);
            Assert.Equal("DS0001.DS2", loaded.FileName);
            Assert.Equal(new DictationReference(loaded).FilePath, path);
        }

        [Fact]
        public void ADictationIsRefusedToASecondWriterWhileTheFirstHoldsIt()
        {
            string path = NewDictation(NewFolder(), "DS0002.DS2");
            using (FileAccessAuthority first = FileAccessAuthority.GetAuthority(path, 0))
            {
                Assert.True(first.IsAuthority);
                // While the first authority is not yet disposed, a second request for the same
                // path is refused.
                using (FileAccessAuthority second = FileAccessAuthority.GetAuthority(path, 200))
                {
                    Assert.False(second.IsAuthority);
                }
            }
            // Once both are disposed the path is free, so a new request gets the authority.
            using (FileAccessAuthority again = FileAccessAuthority.GetAuthority(path, 0))
            {
                Assert.True(again.IsAuthority);
            }
        }

        [Fact]
        public void AFolderKeepsItsAttributesInItsAttributeFile()
        {
            string folderPath = NewFolder();
            FolderAttributeXml attributes = new FolderAttributeXml(folderPath) { Encryption = true };
            Assert.True(attributes.Save());

            FolderAttributeXml read = new FolderAttributeXml(folderPath);
            Assert.True(read.Load());
            Assert.True(read.Encryption);
            // Ownership was never set, so it reads back false.
            Assert.False(read.Ownership);
            // The attribute file is FolderAttr.xml in the folder itself, and Encryption is kept as
            // a cryptical element under attribute.
            Assert.NotNull(XDocument.Load(Path.Combine(folderPath, "FolderAttr.xml")).Root.Element("attribute").Element("cryptical"));
        }
    }
}
