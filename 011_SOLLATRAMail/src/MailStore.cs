/*
 * Plain data holder for one message store; the constructor sets both strings to empty and
 * IsDefault to false, so no property starts as null.
 */
namespace SOLLATRA.Mail
{
    public class MailStore
    {
        public MailStore()
        {
            this.StoreID = "";
            this.IsDefault = false;
            this.DisplayName = "";
        }

        public string StoreID
        {
            get;
            set;
        }

        public bool IsDefault
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }
    }
}
