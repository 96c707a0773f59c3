/*
 * Builds profile XML from a flat key/value map through a `UserProfileXmlManager` created for
 * version 6400. `SetMapData` writes each pair into that manager and collects the keys it refuses.
 * `GetXmlData` then returns the document the manager holds.
 */
using System;
using System.Collections.Generic;
using FendaRix.Interfaces;
using System.Xml.Linq;

namespace FendaRix
{
    //Profile Map to Profile XML
    public class R6ProfileXmlGenerator : IProfileXmlGenerator
    {
        pcProfileVersion version;
        /// <summary>
        /// Both 6400 and LATEST store 6400; any other value leaves `version` at the enum's default
        /// before the manager is built.
        /// </summary>
        public R6ProfileXmlGenerator(pcProfileVersion version)
        {
            if(version == pcProfileVersion.PC_PROFILE_VERSION_6400)
                this.version = version;
            if(version == pcProfileVersion.PC_PROFILE_VERSION_LATEST)
                this.version = pcProfileVersion.PC_PROFILE_VERSION_6400;
            userProfile = new UserProfileXmlManager(this.version);
        }

        public pcErrorCode SetMapData(Dictionary<string, string> profileMap, out List<string> invalidKeys)
        {
            invalidKeys = new List<string>();
            if (profileMap == null)
            {
                Log.Error("R6ProfileXmlGenerator", "SetMapData", "NullMap");
                return pcErrorCode.E_PC_INVALID_PARAM;
            }


            // Runs before any pair is written, so the entry is removed even if the map does not
            // contain that key.
            userProfile.RemoveFromProfileXml("DM_Workflow_Receive_ReceivedDocument_ExtensionList");

            // Writing continues past failures, so pairs accepted before or after a bad key stay in
            // the profile even when the method returns `E_PC_INVALID_KEY`.
            foreach (var pair in profileMap)
            {
                if (!userProfile.WriteToProfileXml(pair.Key, pair.Value))
                {
                    invalidKeys.Add(pair.Key);
                }
            }
            if (invalidKeys.Count > 0)
            {
                Log.Error("R6ProfileXmlGenerator", "SetMapData", "InvalidKey");
                return pcErrorCode.E_PC_INVALID_KEY;
            }
            return pcErrorCode.S_PC_SUCCESS;
        }

        public pcErrorCode GetXmlData(out XDocument profileXml)
        {
            // On an exception the caller receives this empty document.
            profileXml = new XDocument();
            try
            {
                profileXml = userProfile.GetUserProfileXml();
            }
            catch (NullReferenceException e)
            {
                Log.Error("UserProfileManager", e.TargetSite.ToString(), "XpathAccessError");
                return pcErrorCode.E_PC_INTERNAL_ERROR;
            }
            catch (Exception e)
            {
                Log.Error("UserProfileManager", e.TargetSite.ToString(), e.Message);
                return pcErrorCode.E_PC_INTERNAL_ERROR;
            }
            return pcErrorCode.S_PC_SUCCESS;
        }

        /// <summary>
        /// Shared by `SetMapData` and `GetXmlData`; writes accumulate across `SetMapData` calls on
        /// the same instance.
        /// </summary>
        private UserProfileXmlManager userProfile;

    }
}
