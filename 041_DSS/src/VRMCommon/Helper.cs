using System;

namespace VRMCommon
{
    /// <summary>
    /// Fills the details of the user who works on a file, for the document's tags.
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// A standalone installation's user: this machine's account (its domain, name and
        /// workstation); the other details come from the author settings of a workgroup.
        /// </summary>
        public void FillUserDetailsStandalone(ref DORVETROUser oDORVETROUser)
        {
            oDORVETROUser.UserDomain = Environment.UserDomainName;
            oDORVETROUser.UserName = Environment.UserName;
            oDORVETROUser.Workstation = Environment.MachineName;
        }
    }
}
