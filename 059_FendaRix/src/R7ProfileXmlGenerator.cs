/*
 * Builds a profile XML document from a flat key-to-value dictionary, the reverse of the map
 * generator. The constructor fixes the version and creates a manager seeded from that version's
 * bundled template. SetMapData writes every entry into that document and collects the keys that
 * could not be mapped or written. GetXmlData then returns the document with blank elements
 * stripped. Both calls share one manager, so writes from successive SetMapData calls accumulate.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using FendaRix.Interfaces;

namespace FendaRix
{
    public class R7ProfileXmlGenerator : IProfileXmlGenerator
    {
        private UserProfileXmlManager userProfile;
        /// <summary>
        /// Only 6400, 7000 and LATEST (mapped to 7000) are assigned; any other value leaves the
        /// field at the enum's default value.
        /// </summary>
        private pcProfileVersion version;

        public R7ProfileXmlGenerator(pcProfileVersion version)
        {
            if (version == pcProfileVersion.PC_PROFILE_VERSION_6400)
            {
                this.version = version;
            }
            else if (version == pcProfileVersion.PC_PROFILE_VERSION_7000)
            {
                this.version = pcProfileVersion.PC_PROFILE_VERSION_7000;
            }
            else if (version == pcProfileVersion.PC_PROFILE_VERSION_LATEST)
            {
                this.version = pcProfileVersion.PC_PROFILE_VERSION_7000;
            }
            
            userProfile = new UserProfileXmlManager(this.version);
        }

        /// <summary>
        /// map에 userProfileXml에 쓸 element의 key와 value를 담는다.
        /// It must be executed before GetXmlData() method.
        /// </summary>
        /// <param name="profileMap">user profile map</param>
        public pcErrorCode SetMapData(Dictionary<string, string> profileMap, out List<string> invalidKeys)
        {
            // Created before the null check so callers always get a non-null list.
            invalidKeys = new List<string>();

            if (profileMap == null)
            {
                Log.Error("R7ProfileXmlGenerator", nameof(SetMapData), "NullMap");

                return pcErrorCode.E_PC_INVALID_PARAM;
            }

            // fix Object reference not set to an instance of an object error.
            userProfile.RemoveFromProfileXml("DM_Workflow_Receive_ReceivedDocument_ExtensionList");

            // Entries are written one by one, and a failure neither stops the loop nor undoes
            // earlier writes. With 10 entries and 2 unknown keys, 8 values land in the document,
            // both bad keys are listed, and E_PC_INVALID_KEY is returned.
            foreach (var profile in profileMap)
            {
                bool isWrite = false;
                try
                {
                    // False means the key did not map to an XPath; an exception from the write is
                    // logged and counted the same way.
                    isWrite = userProfile.WriteToProfileXml(profile.Key, profile.Value);
                }
                catch (Exception ex)
                {
                    Log.Error("R7ProfileXmlGenerator", nameof(SetMapData), ex.Message);
                    isWrite = false;
                }

                if (!isWrite)
                {
                    invalidKeys.Add(profile.Key);
                }
            }

            if (invalidKeys.Count > 0)
            {
                Log.Error("R7ProfileXmlGenerator", nameof(SetMapData), "InvalidKey");

                return pcErrorCode.E_PC_INVALID_KEY;
            }

            return pcErrorCode.S_PC_SUCCESS;
        }

        /// <summary>
        /// get user profile xml.
        /// </summary>
        /// <param name="profileXml">out param</param>
        /// <returns>error code.</returns>
        public pcErrorCode GetXmlData(out XDocument profileXml)
        {
            profileXml = new XDocument();

            try
            {
                // The manager strips blanks from a copy, so calling this repeatedly leaves the
                // working document unchanged.
                profileXml = userProfile.GetUserProfileXml();
            }
            catch (NullReferenceException ex)
            {
                Log.Error("UserProfileManager", ex.TargetSite.ToString(), "XpathAccessError");

                return pcErrorCode.E_PC_INTERNAL_ERROR;
            }
            catch (Exception ex)
            {
                Log.Error("UserProfileManager", ex.TargetSite.ToString(), ex.Message);

                return pcErrorCode.E_PC_INTERNAL_ERROR;
            }

            return pcErrorCode.S_PC_SUCCESS;
        }
    }
}
