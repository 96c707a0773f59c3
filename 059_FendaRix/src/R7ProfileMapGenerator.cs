/*
 * Turns a profile XML document into a flat key-to-value dictionary. The constructor seeds a
 * UserProfileXmlManager from the bundled template for the requested version, with LATEST mapped to
 * 7000. SetXmlData validates a caller's document, reads its version from the root's version
 * attribute and swaps in a manager wrapping that document. If GetMapData is called before
 * SetXmlData, it reads the template instead. GetMapData hands the flattening to the manager and
 * turns exceptions or an empty result into error codes.
 */
using System;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Linq;
using FendaRix.Interfaces;

namespace FendaRix
{
    public class R7ProfileMapGenerator : IProfileMapGenerator
    {
        private UserProfileXmlManager userProfile;

        /// <summary>
        /// SetXmlData overwrites this with the detected version before the version checks run.
        /// After a rejected 6.4 or unknown document it therefore reports that version, while
        /// userProfile still holds the earlier manager.
        /// </summary>
        public pcProfileVersion ProfileVersion { get; private set; }

        public R7ProfileMapGenerator(pcProfileVersion version)
        {
            ProfileVersion = version;

            // LATEST has no template of its own here: the manager is built for 7000 while
            // ProfileVersion keeps LATEST.
            if (version == pcProfileVersion.PC_PROFILE_VERSION_LATEST)
            {
                userProfile = new UserProfileXmlManager(pcProfileVersion.PC_PROFILE_VERSION_7000);
            }
            else
            {
                userProfile = new UserProfileXmlManager(ProfileVersion);
            }
        }
        /// <summary>
        /// Pass member xml document.
        /// It must be executed before GetMapData() method. 
        /// </summary>
        /// <param name="profileXml">user profile xml</param>
        /// <returns></returns>
        public pcErrorCode SetXmlData(XDocument profileXml)
        {
            if (profileXml == null)
            {
                Log.Error("R7ProfileMapGenerator", nameof(SetXmlData), "NullXml");

                return pcErrorCode.E_PC_INVALID_XML;
            }

            XElement extractedProfile;
            try
            {
                // The absolute path is evaluated from the document root, so it matches only when
                // the root element is named Profile. A document with no root throws here and is
                // reported as invalid XML.
                extractedProfile = profileXml.Root.XPathSelectElement("/Profile");
            }
            catch
            {
                Log.Error("R7ProfileMapGenerator", nameof(SetXmlData), "InvalidXml");

                return pcErrorCode.E_PC_INVALID_XML;
            }

            if (extractedProfile == null)
            {
                Log.Error("R7ProfileMapGenerator", nameof(SetXmlData), "InvalidXml");

                return pcErrorCode.E_PC_INVALID_XML;
            }

            ProfileVersion = GetProfileVersion(profileXml);
            if (ProfileVersion == pcProfileVersion.PC_PROFILE_VERSION_UNSUPPORTED)
            {
                Log.Error("R7ProfileMapGenerator", nameof(SetXmlData), "UnsupportedVersion");

                return pcErrorCode.E_PC_UNSUPPORTED_VERSION;
            }

            // 6.4.x documents are recognised by GetProfileVersion but refused by this generator.
            if (ProfileVersion == pcProfileVersion.PC_PROFILE_VERSION_6400)
            {
                Log.Error("R7ProfileMapGenerator", nameof(SetXmlData), "R640 profile is not supported.");

                return pcErrorCode.E_PC_UNSUPPORTED_VERSION;
            }

            userProfile = new UserProfileXmlManager(profileXml, ProfileVersion);

            return pcErrorCode.S_PC_SUCCESS;
        }

        private pcProfileVersion GetProfileVersion(XDocument profile)
        {
            try
            {
                string version = profile.Root.Attribute("version").Value;

                if (version == "6.4.0.0" || version == "6.4.0.1")
                {
                    return pcProfileVersion.PC_PROFILE_VERSION_6400;
                }
                else if (version == "7.0.0.0")
                {
                    return pcProfileVersion.PC_PROFILE_VERSION_7000;
                }
            }
            catch
            {
                Log.Error("R7ProfileMapGenerator", nameof(GetProfileVersion), "UnsupportedVersion");

                return pcProfileVersion.PC_PROFILE_VERSION_UNSUPPORTED;
            }

            return pcProfileVersion.PC_PROFILE_VERSION_UNSUPPORTED;
        }

        /// <summary>
        /// get profile map from xml
        /// </summary>
        /// <param name="profileMap">out param</param>
        /// <returns>error code.</returns>
        public pcErrorCode GetMapData(out Dictionary<string, string> profileMap)
        {
            // Assigned up front so the out parameter holds an empty dictionary on every error
            // path.
            profileMap = new Dictionary<string, string>();

            try
            {
                profileMap = userProfile.GetMapDataUsingAbsoluteXPath();
            }
            catch (NullReferenceException ex)
            {
                Log.Error("UserProfileManager", ex.TargetSite.ToString(), "XPathAccessError");

                return pcErrorCode.E_PC_INTERNAL_ERROR;
            }
            catch (Exception ex)
            {
                Log.Error("UserProfileXmlManager", ex.TargetSite.ToString(), ex.Message);

                return pcErrorCode.E_PC_INTERNAL_ERROR;
            }

            // A document that flattens to no entries is reported as invalid XML, not as success.
            if (profileMap.Count() == 0)
            {
                Log.Error("R7ProfileMapGenerator", nameof(GetMapData), "NoProfileExists");

                return pcErrorCode.E_PC_INVALID_XML;
            }

            return pcErrorCode.S_PC_SUCCESS;
        }
    }
}
