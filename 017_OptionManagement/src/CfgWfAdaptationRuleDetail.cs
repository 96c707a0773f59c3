/*
 * Extends CfgWfRuleDetail with a rule type, an author ID that starts empty, and a lookup of the
 * e-mail profile from the inherited receiver lists.
 */
#region Using Directives

using System.Collections;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Augmented CfgWfRuleDetail for Adaptation-Rule
    /// </summary>
    public class CfgWfAdaptationRuleDetail : CfgWfRuleDetail
    {
        public uint RuleType { get; set; }
        private string authorID = string.Empty;
        public string AuthorID { get { return authorID; } set { authorID = value; } }

        /// <summary>
        /// Gets the ProfileID for the rule, -1 if not found
        /// </summary>
        /// <returns>ProfileID</returns>
        public int GetEmailProfileID()
        {
            // Lists are checked in To, Cc, Bcc order and only the first element of the first
            // non-null, non-empty list counts, e.g. an empty To and a Cc whose first entry has
            // uiProfile 3 give 3; with no receivers the result stays -1. Elements must be
            // CfgWfMailAddressInfo or the cast throws.
            ArrayList[] allreceivers = new ArrayList[] { arrMailToReceiver, arrMailCcReceiver, arrMailBccReceiver };
            int id = -1;
            foreach (ArrayList receivers in allreceivers)
            {
                if (receivers != null &&
                    receivers.Count >= 1)
                {
                    id = (int)((CfgWfMailAddressInfo)receivers[0]).uiProfile;
                    break;
                }
            }
            return id;
        }
    }
}
