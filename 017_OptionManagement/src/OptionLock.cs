using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Group locks of the options: a locked option carries the name of the user's group in its group attribute.
    /// </summary>
    public static class OptionLock
    {
        /// <summary>
        /// Gives every group lock in the section of the user type the new group name.
        /// </summary>
        /// <param name="userType">User type (Author: AuthorInformation, Transcriptionist: TranscriptionInformation)</param>
        /// <param name="xmlRoot">Profile</param>
        /// <param name="strGroupName">New group name</param>
        public static void ReplaceGourpLock(UserType userType, XmlDocument xmlRoot, string strGroupName)
        {
            string strInformation = (userType == UserType.Author) ? "AuthorInformation" : "TranscriptionInformation";
            XmlNodeList locks = xmlRoot.SelectNodes("/Profile/" + strInformation + "//@group[. != '']");
            foreach (XmlAttribute groupLock in locks)
            {
                groupLock.Value = strGroupName;
            }
        }
    }
}
