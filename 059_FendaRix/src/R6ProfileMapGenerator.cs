/*
 * Turns profile XML into a flat key/value map. The constructor builds an empty
 * `UserProfileXmlManager`, falling back to version 6400 for an unsupported version. `SetXmlData`
 * checks the document's root and version attribute and replaces that manager with one built from
 * the document. `GetMapData` then asks the current manager for its absolute-XPath map.
 * `SetXmlData` must succeed first for the map to reflect a supplied document, because `GetMapData`
 * only reads whatever manager the last successful call left in place.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;
using FendaRix.Interfaces;

namespace FendaRix
{     
    public class R6ProfileMapGenerator : IProfileMapGenerator
    {
        /// <summary>
        /// Replaced on each successful `SetXmlData`; a failed call keeps the previous manager.
        /// </summary>
        private UserProfileXmlManager userProfile;

        #region Public properties

        public pcProfileVersion ProfileVersion { get; private set; }
        #endregion

        public R6ProfileMapGenerator(pcProfileVersion version)
        {
            ProfileVersion = version;
            if (version == pcProfileVersion.PC_PROFILE_VERSION_UNSUPPORTED)
                userProfile = new UserProfileXmlManager(pcProfileVersion.PC_PROFILE_VERSION_6400);
            else
                userProfile = new UserProfileXmlManager(ProfileVersion);
        }

        public pcErrorCode SetXmlData(XDocument profileXml)
        {
            if (profileXml == null)
            {
                Log.Error("R6ProfileMapGenerator", "SetXmlData", "NullXml");
                return pcErrorCode.E_PC_INVALID_XML;
            }
            XElement userProfile;
            try
            {
                // The absolute path only matches when the root element is `Profile`. A null `Root`
                // throws inside this try and is reported as invalid XML.
                userProfile = profileXml.Root.XPathSelectElement("/Profile");
            }
            catch
            {
                Log.Error("R6ProfileMapGenerator", "SetXmlData", "InvalidXml");
                return pcErrorCode.E_PC_INVALID_XML;
            }
            if (userProfile == null)
            {
                Log.Error("R6ProfileMapGenerator", "SetXmlData", "InvalidXml");
                return pcErrorCode.E_PC_INVALID_XML;
            }
            // `ProfileVersion` is overwritten even when it turns out unsupported, so after this
            // failure the property no longer matches the manager still in use.
            ProfileVersion = GetProfileVersion(profileXml);
            if (ProfileVersion == pcProfileVersion.PC_PROFILE_VERSION_UNSUPPORTED)
            {
                Log.Error("R6ProfileMapGenerator", "SetXmlData", "UnsupportedVersion");
                return pcErrorCode.E_PC_UNSUPPORTED_VERSION;
            }
            this.userProfile = new UserProfileXmlManager(profileXml, ProfileVersion);
            return pcErrorCode.S_PC_SUCCESS;
             
        }
        
        private pcProfileVersion GetProfileVersion(XDocument profile)
        {
            try
            {
                // A missing `version` attribute makes `.Value` throw, which the catch turns into
                // unsupported. Only the two exact strings below count as 6400.
                var ver = profile.Root.Attribute("version").Value;
                if (ver == "6.4.0.0" || ver == "6.4.0.1")
                    return pcProfileVersion.PC_PROFILE_VERSION_6400;
            }
            catch
            {
                Log.Error("R6ProfileMapGenerator", "GetProfileVersion", "UnsupportedVersion");
                return pcProfileVersion.PC_PROFILE_VERSION_UNSUPPORTED;
            }
            return pcProfileVersion.PC_PROFILE_VERSION_UNSUPPORTED;
        }
        
        public pcErrorCode GetMapData(out Dictionary<string, string> profileMap)
        {
            // If the manager throws, the caller still receives this empty dictionary rather than
            // null.
            profileMap = new Dictionary<string, string>();
            try
            {
                profileMap = userProfile.GetMapDataUsingAbsoluteXPath();
            }
            catch (NullReferenceException e)
            {
                Log.Error("UserProfileManager", e.TargetSite.ToString(), "XPathAccessError");
                return pcErrorCode.E_PC_INTERNAL_ERROR;
            }
            catch (Exception e)
            {
                Log.Error("UserProfileXmlManager", e.TargetSite.ToString(), e.Message);
                return pcErrorCode.E_PC_INTERNAL_ERROR;
            }
            // An empty map is reported as invalid XML rather than success.
            if (profileMap.Count() == 0)
            {
                Log.Error("R6ProfileMapGenerator", "GetMapData", "NoProfileExists");
                return pcErrorCode.E_PC_INVALID_XML;
            }
            return pcErrorCode.S_PC_SUCCESS;
        }
    }
}
