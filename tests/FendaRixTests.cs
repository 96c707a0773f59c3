/*
 * Converts profile settings between a flat key map and profile XML using the FendaRix generators,
 * in both directions. The first test fills an R7ProfileXmlGenerator with a map and takes its XML.
 * It checks the XML's version and where three values land, then reads that XML back through an
 * R7ProfileMapGenerator and checks each original key and value. The second test covers the error
 * codes for an unknown key, a null map, a 6.4 profile given to the 7.0 reader and a document with
 * a Settings root. It also checks that the 6.4 reader turns a comma decimal into a point.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using FendaRix;
using Xunit;

namespace Tests
{
    /// <summary>059_FendaRix: a key map turned into a profile XML and the XML back into the map.</summary>
    public class FendaRixTests
    {
        [Fact]
        public void MapBecomesProfileXmlAndTheXmlTheSameMap()
        {
            // Keys are element paths joined by underscores under a DM_ or TM_ prefix, and [n]
            // picks the nth repeated element counting from zero. Extension[0] appears both bare
            // and with an _enable suffix, so both forms must survive the round trip.
            var map = new Dictionary<string, string>
            {
                { "DM_UserSetting_PlaybackControl_AutoBackspace_Second", "2.5" },
                { "TM_UserSetting_PlaybackControl_WindingSpeed_Level3_rate", "3.5" },
                { "DM_FolderDesign_FolderList_FolderA_Attribultes_Name", "Letters" },
                { "DM_FolderDesign_FolderList_CustomFolder[0]_Attribultes_Name", "Urgent" },
                { "DM_FolderDesign_FolderList_CustomFolder[1]_Attribultes_Name", "Court" },
                { "TM_FolderDesign_FolderList_CustomFolder[0]_Attribultes_Name", "Typed" },
                { "DM_Workflow_Author_AuthorList_AuthorIDList_AuthorID[0]_Id", "JD" },
                { "DM_Workflow_Author_AuthorList_AuthorIDList_AuthorID[0]_Priority", "1" },
                { "DM_Workflow_Author_AuthorList_AuthorIDList_AuthorID[1]_Id", "MS" },
                { "TM_Workflow_Receive_ReceivedDictation_ExtensionList_Extension[0]", "ds2" },
                { "TM_Workflow_Receive_ReceivedDictation_ExtensionList_Extension[0]_enable", "0" },
            };

            var toXml = new R7ProfileXmlGenerator(pcProfileVersion.PC_PROFILE_VERSION_LATEST);
            // SetMapData reports every key it could not place through the out list, so success
            // also needs that list to be empty.
            Assert.Equal(pcErrorCode.S_PC_SUCCESS, toXml.SetMapData(map, out List<string> invalid));
            Assert.Empty(invalid);
            Assert.Equal(pcErrorCode.S_PC_SUCCESS, toXml.GetXmlData(out XDocument xml));
            // The generator was built for PC_PROFILE_VERSION_LATEST, and this shows that the
            // latest version writes 7.0.0.0.
            Assert.Equal("7.0.0.0", xml.Root.Attribute("version").Value);
            // 24 fixed author folders come first, so the first custom folder is the 25th.
            Assert.Equal("Urgent", xml.XPathSelectElement("/Profile/AuthorInformation/FolderDesign/FolderList/Folder[25]/Attribultes/Name").Value);
            // Folder A is found by its type attribute rather than by its position in the list.
            Assert.Equal("Letters", xml.XPathSelectElement("/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type='3']/Attribultes/Name").Value);
            // The map's AuthorID[1] is the second AuthorID element, because XPath positions count
            // from one.
            Assert.Equal("MS", xml.XPathSelectElement("/Profile/AuthorInformation/Workflow/Author/AuthorList/AuthorIDList/AuthorID[2]/Id").Value);

            var toMap = new R7ProfileMapGenerator(pcProfileVersion.PC_PROFILE_VERSION_LATEST);
            Assert.Equal(pcErrorCode.S_PC_SUCCESS, toMap.SetXmlData(xml));
            // The reader was built for LATEST, yet it reports 7000 once the document is read.
            Assert.Equal(pcProfileVersion.PC_PROFILE_VERSION_7000, toMap.ProfileVersion);
            Assert.Equal(pcErrorCode.S_PC_SUCCESS, toMap.GetMapData(out Dictionary<string, string> back));
            // The check runs one way: each original key must come back with its value, and keys
            // found only in back are not looked at.
            foreach (var entry in map)
            {
                Assert.True(back.ContainsKey(entry.Key), entry.Key);
                Assert.Equal(entry.Value, back[entry.Key]);
            }
            // Only CustomFolder[0] and [1] were set for DM, so no key is produced for a third
            // custom folder.
            Assert.False(back.ContainsKey("DM_FolderDesign_FolderList_CustomFolder[2]_Attribultes_Name"));
        }

        [Fact]
        public void UnknownKeysAreReportedAndEachGeneratorTakesItsVersion()
        {
            var toXml = new R7ProfileXmlGenerator(pcProfileVersion.PC_PROFILE_VERSION_7000);
            var map = new Dictionary<string, string> { { "DM_No_Such_Setting", "1" }, { "DM_UserSetting_PlaybackControl_AutoBackspace_Second", "3.0" } };
            // The unknown key fails the whole call, and only that key is listed; the valid
            // AutoBackspace key beside it is not.
            Assert.Equal(pcErrorCode.E_PC_INVALID_KEY, toXml.SetMapData(map, out List<string> invalid));
            Assert.Equal(new[] { "DM_No_Such_Setting" }, invalid);
            // A null map gives E_PC_INVALID_PARAM, and the out list is reassigned by the call.
            Assert.Equal(pcErrorCode.E_PC_INVALID_PARAM, toXml.SetMapData(null, out invalid));

            // A 6.4 profile: the 7.0 reader refuses it, the 6.4 reader reads its decimals in either notation.
            XDocument r6 = XDocument.Parse(FendaRix.Properties.Resources._6401);
            // A comma decimal separator, read below as "2.5".
            r6.XPathSelectElement("/Profile/AuthorInformation/UserSetting/PlaybackControl/WindingSpeed/Level2").SetAttributeValue("rate", "2,5");
            Assert.Equal(pcErrorCode.E_PC_UNSUPPORTED_VERSION, new R7ProfileMapGenerator(pcProfileVersion.PC_PROFILE_VERSION_LATEST).SetXmlData(r6));
            var r6Map = new R6ProfileMapGenerator(pcProfileVersion.PC_PROFILE_VERSION_6400);
            Assert.Equal(pcErrorCode.S_PC_SUCCESS, r6Map.SetXmlData(r6));
            Assert.Equal(pcErrorCode.S_PC_SUCCESS, r6Map.GetMapData(out Dictionary<string, string> values));
            Assert.Equal("2.5", values["DM_UserSetting_PlaybackControl_WindingSpeed_Level2_rate"]);
            // A root named Settings is refused as invalid XML, even though its version attribute
            // names 6.4.0.1.
            Assert.Equal(pcErrorCode.E_PC_INVALID_XML, r6Map.SetXmlData(XDocument.Parse("<Settings version=\"6.4.0.1\" />")));
        }
    }
}
