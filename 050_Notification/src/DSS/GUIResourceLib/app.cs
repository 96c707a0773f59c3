/*
 * Groups public string constants that each pair a code-side name with a fixed text value, which
 * often differs from the name.
 */
namespace DSS.GUIResourceLib {
    public class app {
        /// <summary>
        /// Being const, each value is copied into calling assemblies at compile time, so editing
        /// one requires rebuilding every assembly that uses it.
        /// </summary>
        public const string wb__EmailCommunicationsConfiguration = "ConfigEmailProfile";
        public const string FunctionConfiguration = "Configuration";
        public const string cm__Delete = "DelRecepient";
        public const string cm__Edit = "EditRecepient";
        public const string cm__New = "NewRecepient";
        public const string DSS_Professional_DSS_GUI_Resource_Library_app = "NotificationHelp";
        public const string Service_Configuration = "NotificationService";
        public const string wb__PriorityRecipientsConfiguration = "PriorityRecipient";
        public const string FunctionFinePrint = "PrintDialog";
        public const string wb__ProcessNotificationMessages = "ProcessNotificationMessages";
    }
}
