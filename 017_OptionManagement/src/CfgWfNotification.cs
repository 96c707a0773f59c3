/*
 * Exposes the notification settings of one XML configuration document as typed properties, each
 * bound to a fixed XPath under /Notification/Notification and read or written through the
 * inherited getValue, getUintValue and setValue helpers. Text settings pass through unchanged,
 * while uint settings are written as decimal text with ToString and read back through
 * getUintValue. Each display item (priority level, file name, author, work type, folder, received,
 * sender and option items 1 to 10) has an on/off value and an order attribute, and the comment
 * item has its own display and order attributes. The Set...Order methods take the comment's slot
 * out of an item's position before storing it, and the Get...Order methods put that slot back on
 * reading. Callers should therefore pass the same comment order to both, such as the value
 * returned by GetNotificationCommentOrder.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Notification section class（Workflow）
    /// </summary>
    public class CfgWfNotification : CfgElementBase
    {
        #region XPath definition for Section Notification/Setting

        /// <summary>
        /// XPath definition for Notification/Setting/Group List setting
        /// </summary>
        private const string strNotificationGroupXPath =
            "/Notification/Notification/@group";

        /// <summary>
        /// XPath definition for Notification/Setting/Specify User setting
        /// </summary>
        private const string strNotificationUserXPath =
            "/Notification/Notification/@fixed";

        /// <summary>
        /// XPath definition for Notification/Setting/Notify Dictation
        /// </summary>
        private const string strNotificationNotifyNewDictationXPath =
            "/Notification/Notification/NotifyNewDictation";

        /// <summary>
        /// XPath definition for Notification/Setting/Interval(minutes)
        /// </summary>
        private const string strNotificationIntervalXPath =
            "/Notification/Notification/Interval";

        /// <summary>
        /// XPath definition for Notification/Setting/Remind
        /// </summary>
        private const string strNotificationRemaindDictationXPath =
            "/Notification/Notification/RemaindDictation";

        /// <summary>
        /// XPath definition for Notification/Setting/High Priority
        /// </summary>
        private const string strNotificationHighPriorityDictationXPath =
            "/Notification/Notification/HighPriorityDictation";

        /// <summary>
        /// XPath definition for Notification/Setting/Dialog Notification
        /// </summary>
        private const string strNotificationDialogNotificationXPath =
            "/Notification/Notification/DialogNotification";

        /// <summary>
        /// XPath definition for Notification/Setting/Sound Notification
        /// </summary>
        private const string strNotificationSoundNotificationXPath =
            "/Notification/Notification/SoundNotification";

        /// <summary>
        /// XPath definition for Notification/Setting/Sound File
        /// </summary>
        private const string strNotificationSoundFileXPath =
            "/Notification/Notification/SoundFile";

        /// <summary>
        /// XPath definition for Notification/Setting/Closing
        /// </summary>
        private const string strNotificationClosingXPath =
            "/Notification/Notification/Closing";

        /// <summary>
        /// XPath definition for Notification/Setting/Display Priority Level
        /// </summary>
        private const string strDispItemsPriorityLevelXPath =
            "/Notification/Notification/DisplayItems/PriorityLevel";
        /// <summary>
        /// Selects the order attribute on the same PriorityLevel element whose text the previous
        /// XPath reads. When the value comes through SetNotificationPriorityLevelOrder, it is kept
        /// with the comment's slot removed, so it can be one lower than the position the caller
        /// works with.
        /// </summary>
        private const string strDispItemsPriorityLevelOrderXPath =
            "/Notification/Notification/DisplayItems/PriorityLevel/@order";

        /// <summary>
        /// XPath definition for Notification/Setting/Display File Name
        /// </summary>
        private const string strDispItemsFileNameXPath =
            "/Notification/Notification/DisplayItems/FileName";
        /// <summary>
        /// Order attribute of the FileName element. GetNotificationFileNameOrder reads it and adds
        /// the comment slot back, while the raw uiNotificationFileNameOrder property returns it as
        /// stored.
        /// </summary>
        private const string strDispItemsFileNameOrderXPath =
            "/Notification/Notification/DisplayItems/FileName/@order";

        /// <summary>
        /// XPath definition for Notification/Setting/Display Author ID
        /// </summary>
        private const string strDispItemsAuthorIDXPath =
            "/Notification/Notification/DisplayItems/AuthorID";
        /// <summary>
        /// Order attribute of the AuthorID element. With the comment at position 2, an author
        /// position of 5 is kept here as 4.
        /// </summary>
        private const string strDispItemsAuthorIDOrderXPath =
            "/Notification/Notification/DisplayItems/AuthorID/@order";

        /// <summary>
        /// XPath definition for Notification/Setting/Display Worktype
        /// </summary>
        private const string strDispItemsWorkTypeIDXPath =
            "/Notification/Notification/DisplayItems/WorkTypeID";
        /// <summary>
        /// Order attribute of the WorkTypeID element, written by SetNotificationWorktypeIDOrder and
        /// decoded by GetNotificationWorktypeIDOrder.
        /// </summary>
        private const string strDispItemsWorkTypeIDOrderXPath =
            "/Notification/Notification/DisplayItems/WorkTypeID/@order";

        /// <summary>
        /// XPath definition for Notification/Setting/Display Folder
        /// </summary>
        private const string strDispItemsFolderXPath =
            "/Notification/Notification/DisplayItems/Folder";
        /// <summary>
        /// Order attribute of the Folder element. It uses the same compressed numbering as the
        /// other item orders, with no gap where the comment sits.
        /// </summary>
        private const string strDispItemsFolderOrderXPath =
            "/Notification/Notification/DisplayItems/Folder/@order";

        /// <summary>
        /// XPath definition for Notification/Setting/Display Received
        /// </summary>
        private const string strDispItemsReceivedXPath =
            "/Notification/Notification/DisplayItems/Received";
        /// <summary>
        /// Order attribute of the Received element. A position below the comment's is stored
        /// unchanged.
        /// </summary>
        private const string strDispItemsReceivedOrderXPath =
            "/Notification/Notification/DisplayItems/Received/@order";

        /// <summary>
        /// XPath definition for Notification/Setting/Display Sender
        /// </summary>
        private const string strDispItemsSenderXPath =
            "/Notification/Notification/DisplayItems/Sender";
        /// <summary>
        /// Order attribute of the Sender element. A position at or above the comment's is stored
        /// one lower.
        /// </summary>
        private const string strDispItemsSenderOrderXPath =
            "/Notification/Notification/DisplayItems/Sender/@order";

        /// <summary>
        /// XPath definition for Notification/Setting/OptionItemX
        /// </summary>
        private const string strDispItemsOptionItem1XPath =
            "/Notification/Notification/DisplayItems/OptionItem1";
        /// <summary>
        /// Each option item has its own element named with its number, and XPath matches element
        /// names exactly, so this path selects OptionItem1 and never OptionItem10.
        /// </summary>
        private const string strDispItemsOptionItem1OrderXPath =
            "/Notification/Notification/DisplayItems/OptionItem1/@order";

        /// <summary>
        /// Display value for option item 2. The ten option items are separately named children of
        /// DisplayItems, not entries in a list node, so each needs its own pair of XPaths.
        /// </summary>
        private const string strDispItemsOptionItem2XPath =
            "/Notification/Notification/DisplayItems/OptionItem2";
        /// <summary>
        /// Order attribute for option item 2, kept in the same compressed numbering as every other
        /// item order.
        /// </summary>
        private const string strDispItemsOptionItem2OrderXPath =
            "/Notification/Notification/DisplayItems/OptionItem2/@order";

        /// <summary>
        /// Display value for option item 3, read and written as uint text.
        /// </summary>
        private const string strDispItemsOptionItem3XPath =
            "/Notification/Notification/DisplayItems/OptionItem3";
        private const string strDispItemsOptionItem3OrderXPath =
            "/Notification/Notification/DisplayItems/OptionItem3/@order";

        /// <summary>
        /// Display value for option item 4.
        /// </summary>
        private const string strDispItemsOptionItem4XPath =
            "/Notification/Notification/DisplayItems/OptionItem4";
        private const string strDispItemsOptionItem4OrderXPath =
            "/Notification/Notification/DisplayItems/OptionItem4/@order";

        /// <summary>
        /// Display value for option item 5.
        /// </summary>
        private const string strDispItemsOptionItem5XPath =
            "/Notification/Notification/DisplayItems/OptionItem5";
        private const string strDispItemsOptionItem5OrderXPath =
            "/Notification/Notification/DisplayItems/OptionItem5/@order";

        /// <summary>
        /// Display value for option item 6.
        /// </summary>
        private const string strDispItemsOptionItem6XPath =
            "/Notification/Notification/DisplayItems/OptionItem6";
        private const string strDispItemsOptionItem6OrderXPath =
            "/Notification/Notification/DisplayItems/OptionItem6/@order";

        /// <summary>
        /// Display value for option item 7.
        /// </summary>
        private const string strDispItemsOptionItem7XPath =
            "/Notification/Notification/DisplayItems/OptionItem7";
        private const string strDispItemsOptionItem7OrderXPath =
            "/Notification/Notification/DisplayItems/OptionItem7/@order";

        /// <summary>
        /// Display value for option item 8.
        /// </summary>
        private const string strDispItemsOptionItem8XPath =
            "/Notification/Notification/DisplayItems/OptionItem8";
        private const string strDispItemsOptionItem8OrderXPath =
            "/Notification/Notification/DisplayItems/OptionItem8/@order";

        /// <summary>
        /// Display value for option item 9.
        /// </summary>
        private const string strDispItemsOptionItem9XPath =
            "/Notification/Notification/DisplayItems/OptionItem9";
        private const string strDispItemsOptionItem9OrderXPath =
            "/Notification/Notification/DisplayItems/OptionItem9/@order";

        /// <summary>
        /// Display value for option item 10. The element name is OptionItem10, so it never collides
        /// with OptionItem1's path.
        /// </summary>
        private const string strDispItemsOptionItem10XPath =
            "/Notification/Notification/DisplayItems/OptionItem10";
        /// <summary>
        /// Order attribute for option item 10, the last of the ten option item orders.
        /// </summary>
        private const string strDispItemsOptionItem10OrderXPath =
            "/Notification/Notification/DisplayItems/OptionItem10/@order";

        /// <summary>
        /// XPath definition for Notification/Setting/Auto Closing
        /// </summary>
        private const string strDispItemsAutoClosingXPath =
            "/Notification/Notification/DisplayItems/AutoClosing";

        /// <summary>
        /// XPath definition for Notification/Setting/Closing Time
        /// </summary>
        private const string strDispItemsClosingTimeXPath =
            "/Notification/Notification/DisplayItems/ClosingTime";

        /// <summary>
        /// XPath definition for Notification/Setting/Display Comment
        /// </summary>
        private const string strDispItemsCommentDisplayXPath =
            "/Notification/Notification/DisplayItems/AdditionalItems/Comment/@display";
        /// <summary>
        /// The comment's order sits under AdditionalItems rather than directly under DisplayItems.
        /// Unlike the item orders it is stored as given, because it is the reference point that the
        /// other orders are shifted around.
        /// </summary>
        private const string strDispItemsCommentOrderXPath =
            "/Notification/Notification/DisplayItems/AdditionalItems/Comment/@order";

        #endregion

        #region property

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Group list"of setting information
        /// </summary>
        public string strNotificationGroup
        {
            // Returns the group attribute of the Notification element as raw text, with no parsing
            // or splitting.
            get
            {
                return getValue(strNotificationGroupXPath);
            }

            // Writes the caller's string into the group attribute exactly as passed.
            set
            {
                setValue(strNotificationGroupXPath, value);
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Specify User"of setting information
        /// </summary>
        public string strNotificationUser
        {
            // Returns the fixed attribute of the Notification element as raw text.
            get
            {
                return getValue(strNotificationUserXPath);
            }

            // Writes the string into the fixed attribute unchanged.
            set
            {
                setValue(strNotificationUserXPath, value);
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Notify Dictation"of setting information
        /// </summary>
        public uint uiNotificationNotifyNewDictation
        {
            // Reads the NotifyNewDictation element and converts its text through getUintValue.
            get
            {
                return getUintValue(strNotificationNotifyNewDictationXPath);
            }

            // Stored as decimal text, so 1 is written as "1".
            set
            {
                setValue(strNotificationNotifyNewDictationXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Interval(minutes)"of setting information
        /// </summary>
        public uint uiNotificationInterval
        {
            // Reads the Interval element through getUintValue; this layer applies no range check.
            get
            {
                return getUintValue(strNotificationIntervalXPath);
            }

            // Any uint is accepted and written as decimal text, from 0 up to 4294967295.
            set
            {
                setValue(strNotificationIntervalXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Remind"of setting information
        /// </summary>
        public uint uiNotificationRemaindDictation
        {
            // The element name RemaindDictation is used as it stands, so the XPath matches only an
            // element spelled that way.
            get
            {
                return getUintValue(strNotificationRemaindDictationXPath);
            }

            set
            {
                setValue(strNotificationRemaindDictationXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/High Priority"of setting information
        /// </summary>
        public uint uiNotificationHighPriorityDictation
        {
            get
            {
                return getUintValue(strNotificationHighPriorityDictationXPath);
            }

            // Writes the HighPriorityDictation flag as decimal text.
            set
            {
                setValue(strNotificationHighPriorityDictationXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Dialog Notification"of setting information
        /// </summary>
        public uint uiNotificationDialogNotification
        {
            // Reads the DialogNotification element as a uint.
            get
            {
                return getUintValue(strNotificationDialogNotificationXPath);
            }

            set
            {
                setValue(strNotificationDialogNotificationXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Sound Notification"of setting information
        /// </summary>
        public uint uiNotificationSoundNotification
        {
            // Reads the SoundNotification element as a uint, kept apart from the sound file path
            // below.
            get
            {
                return getUintValue(strNotificationSoundNotificationXPath);
            }

            set
            {
                setValue(strNotificationSoundNotificationXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Sound File"of setting information
        /// </summary>
        public string strNotificationSoundFile
        {
            // Returns the SoundFile element's text as stored, with no path handling.
            get
            {
                return getValue(strNotificationSoundFileXPath);
            }

            // Writes the sound file string unchanged.
            set
            {
                setValue(strNotificationSoundFileXPath, value);
            }
        }


        /// <summary>
        /// Read・Write Property for "Notification/Setting/Closing"of setting information
        /// </summary>
        public uint uiNotificationClosing
        {
            // Reads the Closing element directly under Notification, which is a different node
            // from AutoClosing and ClosingTime under DisplayItems.
            get
            {
                return getUintValue(strNotificationClosingXPath);
            }

            set
            {
                setValue(strNotificationClosingXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Priority Level"of setting information
        /// </summary>
        public uint uiNotificationPriorityLevel
        {
            // Reads the PriorityLevel element's own value; its position is kept in the order
            // attribute on the same element.
            get
            {
                return getUintValue(strDispItemsPriorityLevelXPath);
            }

            set
            {
                setValue(strDispItemsPriorityLevelXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Priority Level order"of setting information
        /// </summary>
        public uint uiNotificationPriorityLevelOrder
        {
            // Returns the stored, compressed position. GetNotificationPriorityLevelOrder adds the
            // comment slot back to give the position the caller works with.
            get
            {
                return getUintValue(strDispItemsPriorityLevelOrderXPath);
            }

            // Assigning here stores the value as given and skips the comment adjustment that
            // SetNotificationPriorityLevelOrder performs.
            set
            {
                setValue(strDispItemsPriorityLevelOrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display File Name"of setting information
        /// </summary>
        public uint uiNotificationFileName
        {
            get
            {
                return getUintValue(strDispItemsFileNameXPath);
            }

            set
            {
                setValue(strDispItemsFileNameXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display File Name order"of setting information
        /// </summary>
        public uint uiNotificationFileNameOrder
        {
            // Raw stored file name order. Reading it directly bypasses AdjustOrderInReading.
            get
            {
                return getUintValue(strDispItemsFileNameOrderXPath);
            }

            // Raw write of the file name order, with no shift around the comment.
            set
            {
                setValue(strDispItemsFileNameOrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Author ID"of setting information
        /// </summary>
        public uint uiNotificationAuthorID
        {
            get
            {
                return getUintValue(strDispItemsAuthorIDXPath);
            }

            set
            {
                setValue(strDispItemsAuthorIDXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Author ID order"of setting information
        /// </summary>
        public uint uiNotificationAuthorIDOrder
        {
            // Raw stored author order, one lower than the displayed position whenever it was
            // written at or above the comment's slot.
            get
            {
                return getUintValue(strDispItemsAuthorIDOrderXPath);
            }

            set
            {
                setValue(strDispItemsAuthorIDOrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display work type"of setting information
        /// </summary>
        public uint uiNotificationWorkTypeID
        {
            get
            {
                return getUintValue(strDispItemsWorkTypeIDXPath);
            }

            set
            {
                setValue(strDispItemsWorkTypeIDXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display work type order"of setting information
        /// </summary>
        public uint uiNotificationWorkTypeIDOrder
        {
            // Raw stored work type order.
            get
            {
                return getUintValue(strDispItemsWorkTypeIDOrderXPath);
            }

            set
            {
                setValue(strDispItemsWorkTypeIDOrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display folderr"of setting information
        /// </summary>
        public uint uiNotificationFolder
        {
            get
            {
                return getUintValue(strDispItemsFolderXPath);
            }

            set
            {
                setValue(strDispItemsFolderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display folder order"of setting information
        /// </summary>
        public uint uiNotificationFolderOrder
        {
            // Raw stored folder order.
            get
            {
                return getUintValue(strDispItemsFolderOrderXPath);
            }

            set
            {
                setValue(strDispItemsFolderOrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Received"of setting information
        /// </summary>
        public uint uiNotificationReceived
        {
            get
            {
                return getUintValue(strDispItemsReceivedXPath);
            }

            set
            {
                setValue(strDispItemsReceivedXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Received order"of setting information
        /// </summary>
        public uint uiNotificationReceivedOrder
        {
            // Raw stored received order.
            get
            {
                return getUintValue(strDispItemsReceivedOrderXPath);
            }

            set
            {
                setValue(strDispItemsReceivedOrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Sender"of setting information
        /// </summary>
        public uint uiNotificationSender
        {
            get
            {
                return getUintValue(strDispItemsSenderXPath);
            }

            set
            {
                setValue(strDispItemsSenderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Sender order"of setting information
        /// </summary>
        public uint uiNotificationSenderOrder
        {
            // Raw stored sender order.
            get
            {
                return getUintValue(strDispItemsSenderOrderXPath);
            }

            set
            {
                setValue(strDispItemsSenderOrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Option Item x"of setting information
        /// </summary>
        public uint uiNotificationOptionItem1
        {
            // Reads the OptionItem1 element's value as a uint.
            get
            {
                return getUintValue(strDispItemsOptionItem1XPath);
            }

            set
            {
                setValue(strDispItemsOptionItem1XPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Option Item x order"of setting information
        /// </summary>
        public uint uiNotificationOptionItem1Order
        {
            // Raw stored order for option item 1. The matching Get and Set methods apply the
            // comment shift.
            get
            {
                return getUintValue(strDispItemsOptionItem1OrderXPath);
            }

            set
            {
                setValue(strDispItemsOptionItem1OrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Same pattern as option item 1, bound to the OptionItem2 XPaths.
        /// </summary>
        public uint uiNotificationOptionItem2
        {
            get
            {
                return getUintValue(strDispItemsOptionItem2XPath);
            }

            set
            {
                setValue(strDispItemsOptionItem2XPath, value.ToString());
            }
        }

        /// <summary>
        /// Raw stored order for option item 2.
        /// </summary>
        public uint uiNotificationOptionItem2Order
        {
            get
            {
                return getUintValue(strDispItemsOptionItem2OrderXPath);
            }

            set
            {
                setValue(strDispItemsOptionItem2OrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Bound to the OptionItem3 element.
        /// </summary>
        public uint uiNotificationOptionItem3
        {
            get
            {
                return getUintValue(strDispItemsOptionItem3XPath);
            }

            set
            {
                setValue(strDispItemsOptionItem3XPath, value.ToString());
            }
        }

        public uint uiNotificationOptionItem3Order
        {
            get
            {
                return getUintValue(strDispItemsOptionItem3OrderXPath);
            }

            set
            {
                setValue(strDispItemsOptionItem3OrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Bound to the OptionItem4 element.
        /// </summary>
        public uint uiNotificationOptionItem4
        {
            get
            {
                return getUintValue(strDispItemsOptionItem4XPath);
            }

            set
            {
                setValue(strDispItemsOptionItem4XPath, value.ToString());
            }
        }

        public uint uiNotificationOptionItem4Order
        {
            get
            {
                return getUintValue(strDispItemsOptionItem4OrderXPath);
            }

            set
            {
                setValue(strDispItemsOptionItem4OrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Bound to the OptionItem5 element.
        /// </summary>
        public uint uiNotificationOptionItem5
        {
            get
            {
                return getUintValue(strDispItemsOptionItem5XPath);
            }

            set
            {
                setValue(strDispItemsOptionItem5XPath, value.ToString());
            }
        }

        public uint uiNotificationOptionItem5Order
        {
            get
            {
                return getUintValue(strDispItemsOptionItem5OrderXPath);
            }

            set
            {
                setValue(strDispItemsOptionItem5OrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Bound to the OptionItem6 element.
        /// </summary>
        public uint uiNotificationOptionItem6
        {
            get
            {
                return getUintValue(strDispItemsOptionItem6XPath);
            }

            set
            {
                setValue(strDispItemsOptionItem6XPath, value.ToString());
            }
        }

        public uint uiNotificationOptionItem6Order
        {
            get
            {
                return getUintValue(strDispItemsOptionItem6OrderXPath);
            }

            set
            {
                setValue(strDispItemsOptionItem6OrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Bound to the OptionItem7 element.
        /// </summary>
        public uint uiNotificationOptionItem7
        {
            get
            {
                return getUintValue(strDispItemsOptionItem7XPath);
            }

            set
            {
                setValue(strDispItemsOptionItem7XPath, value.ToString());
            }
        }

        public uint uiNotificationOptionItem7Order
        {
            get
            {
                return getUintValue(strDispItemsOptionItem7OrderXPath);
            }

            set
            {
                setValue(strDispItemsOptionItem7OrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Bound to the OptionItem8 element.
        /// </summary>
        public uint uiNotificationOptionItem8
        {
            get
            {
                return getUintValue(strDispItemsOptionItem8XPath);
            }

            set
            {
                setValue(strDispItemsOptionItem8XPath, value.ToString());
            }
        }

        public uint uiNotificationOptionItem8Order
        {
            get
            {
                return getUintValue(strDispItemsOptionItem8OrderXPath);
            }

            set
            {
                setValue(strDispItemsOptionItem8OrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Bound to the OptionItem9 element.
        /// </summary>
        public uint uiNotificationOptionItem9
        {
            get
            {
                return getUintValue(strDispItemsOptionItem9XPath);
            }

            set
            {
                setValue(strDispItemsOptionItem9XPath, value.ToString());
            }
        }

        public uint uiNotificationOptionItem9Order
        {
            get
            {
                return getUintValue(strDispItemsOptionItem9OrderXPath);
            }

            set
            {
                setValue(strDispItemsOptionItem9OrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Bound to the OptionItem10 element.
        /// </summary>
        public uint uiNotificationOptionItem10
        {
            get
            {
                return getUintValue(strDispItemsOptionItem10XPath);
            }

            set
            {
                setValue(strDispItemsOptionItem10XPath, value.ToString());
            }
        }

        /// <summary>
        /// Raw stored order for option item 10, the last one that SetNotificationOptionItem10Order
        /// writes.
        /// </summary>
        public uint uiNotificationOptionItem10Order
        {
            get
            {
                return getUintValue(strDispItemsOptionItem10OrderXPath);
            }

            set
            {
                setValue(strDispItemsOptionItem10OrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Display Comment"of setting information
        /// </summary>
        public uint uiNotificationCommentDisplay
        {
            get
            {
                // The comment's display flag is an attribute named display, not element text like
                // the other items' flags, but it is still parsed through getUintValue.
                return getUintValue(strDispItemsCommentDisplayXPath);
            }

            set
            {
                setValue(strDispItemsCommentDisplayXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Comment order"of setting information
        /// </summary>
        public uint uiNotificationCommentOrder
        {
            // Returns the comment order exactly as stored. This is the reference value, not a
            // compressed one.
            get
            {
                return getUintValue(strDispItemsCommentOrderXPath);
            }

            // Writing here changes the reference point. Item orders stored earlier will decode
            // differently if the new value is later passed as commentOrder.
            set
            {
                setValue(strDispItemsCommentOrderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Auto Closing"of setting information
        /// </summary>
        public uint uiNotificationAutoClosing
        {
            get
            {
                // Reads AutoClosing under DisplayItems as a uint.
                return getUintValue(strDispItemsAutoClosingXPath);
            }

            set
            {
                setValue(strDispItemsAutoClosingXPath, value.ToString());
            }
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display Closing Time"of setting information
        /// </summary>
        public uint uiNotificationClosingTime
        {
            get
            {
                // Reads ClosingTime under DisplayItems as a uint, independent of the AutoClosing
                // value.
                return getUintValue(strDispItemsClosingTimeXPath);
            }

            set
            {
                setValue(strDispItemsClosingTimeXPath, value.ToString());
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">Input XML document</param>
        public CfgWfNotification(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }

        /// <summary>
        /// Order for setting file(xml)
        /// </summary>
        /// <param name="order"></param>
        /// <param name="commentOrder"></param>
        /// <returns></returns>
        private uint AdjustOrderInWritting(uint order, uint commentOrder)
        {
            // Starts from the position the caller works with, where the comment takes up one slot
            // in the sequence.
            uint newOrder = order;
            // Positions at or after the comment's slot move down by one so the stored sequence has
            // no gap. With commentOrder 3, order 5 becomes 4 and order 2 stays 2.
            if (newOrder >= commentOrder) {
                // An order equal to commentOrder is also decremented, so 3 becomes 2 and later
                // reads back as 2, not 3. With both values 0, decrementing the uint in the default
                // unchecked context wraps to 4294967295.
                newOrder--;
            }
            // This is the value that the Set...Order methods pass to the raw order properties.
            return (newOrder);
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display Priority Level"of setting information
        /// </summary>
        public void SetNotificationPriorityLevelOrder(uint order, uint commentOrder)
        {
            // Compresses the caller's position. For example, order 7 with the comment at 2 is
            // stored as 6.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            // Goes through the property setter, so the compressed number lands as decimal text in
            // the PriorityLevel order attribute.
            uiNotificationPriorityLevelOrder = newOrder;
        }
        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display File Name"of setting information
        /// </summary>
        public void SetNotificationFileNameOrder(uint order, uint commentOrder)
        {
            // With the comment at 1, file name order 1 is stored as 0, the same value order 0
            // would produce.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            // Stores the result in the FileName order attribute.
            uiNotificationFileNameOrder = newOrder;
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display Author Name"of setting information
        /// </summary>
        public void SetNotificationAuthorIDOrder(uint order, uint commentOrder)
        {
            // An author position of 4 with the comment at 6 is below the comment and is stored
            // unchanged as 4.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            // Stores the result in the AuthorID order attribute.
            uiNotificationAuthorIDOrder = newOrder;
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display Work Type"of setting information
        /// </summary>
        public void SetNotificationWorktypeIDOrder(uint order, uint commentOrder)
        {
            // A work type position of 8 with the comment at 6 is stored as 7.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            // Stores the result in the WorkTypeID order attribute.
            uiNotificationWorkTypeIDOrder = newOrder;
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Folder"of setting information
        /// </summary>
        public void SetNotificationFolderOrder(uint order, uint commentOrder)
        {
            // A folder position of 1 with the comment at 1 becomes 0.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            // Stores the result in the Folder order attribute.
            uiNotificationFolderOrder = newOrder;
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display Received"of setting information
        /// </summary>
        public void SetNotificationReceivedOrder(uint order, uint commentOrder)
        {
            // Received position 10 with the comment at 4 is stored as 9.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            // Stores the result in the Received order attribute.
            uiNotificationReceivedOrder = newOrder;
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Sender"of setting information
        /// </summary>
        public void SetNotificationSenderOrder(uint order, uint commentOrder)
        {
            // Sender position 3 with the comment at 9 stays 3.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            // Stores the result in the Sender order attribute.
            uiNotificationSenderOrder = newOrder;
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display Option Item x"of setting information
        /// </summary>
        public void SetNotificationOptionItem1Order(uint order,
            uint commentOrder)
        {
            // Same compression as the fixed items; option item 1 at position 12 with the comment
            // at 5 is stored as 11.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            // Stores the result in the OptionItem1 order attribute.
            uiNotificationOptionItem1Order = newOrder;
        }

        public void SetNotificationOptionItem2Order(uint order,
            uint commentOrder)
        {
            // Applies the same shift to option item 2.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            uiNotificationOptionItem2Order = newOrder;
        }

        public void SetNotificationOptionItem3Order(uint order,
            uint commentOrder)
        {
            // Applies the same shift to option item 3.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            uiNotificationOptionItem3Order = newOrder;
        }

        public void SetNotificationOptionItem4Order(uint order,
            uint commentOrder)
        {
            // Applies the same shift to option item 4.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            uiNotificationOptionItem4Order = newOrder;
        }

        public void SetNotificationOptionItem5Order(uint order,
            uint commentOrder)
        {
            // Applies the same shift to option item 5.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            uiNotificationOptionItem5Order = newOrder;
        }

        public void SetNotificationOptionItem6Order(uint order,
            uint commentOrder)
        {
            // Applies the same shift to option item 6.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            uiNotificationOptionItem6Order = newOrder;
        }

        public void SetNotificationOptionItem7Order(uint order,
            uint commentOrder)
        {
            // Applies the same shift to option item 7.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            uiNotificationOptionItem7Order = newOrder;
        }

        public void SetNotificationOptionItem8Order(uint order,
            uint commentOrder)
        {
            // Applies the same shift to option item 8.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            uiNotificationOptionItem8Order = newOrder;
        }

        public void SetNotificationOptionItem9Order(uint order,
            uint commentOrder)
        {
            // Applies the same shift to option item 9.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            uiNotificationOptionItem9Order = newOrder;
        }

        public void SetNotificationOptionItem10Order(uint order,
            uint commentOrder)
        {
            // Applies the same shift to option item 10; position 20 with the comment at 20 is
            // stored as 19.
            uint newOrder = AdjustOrderInWritting(order, commentOrder);
            uiNotificationOptionItem10Order = newOrder;
        }
        
        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Comment"of setting information
        /// </summary>
        public void SetNotificationCommentOrder(uint order)
        {
            // Stored with no adjustment, because this is the value the other order methods take as
            // commentOrder. Writing it before or after the item orders makes no difference to what
            // those methods store, since each one uses the commentOrder passed to it.
            uiNotificationCommentOrder = order;
        }

        /// <summary>
        /// Additional information order from
        /// SetNotificationXXX
        /// </summary>
        /// <param name="order"></param>
        /// <param name="commentOrder"></param>
        /// <returns></returns>
        private uint AdjustOrderInReading(uint order, uint commentOrder) {
            // Starts from the compressed value read from the order attribute.
            uint newOrder = order;
            // Stored values at or after the comment's slot move up by one to make room for the
            // comment. With commentOrder 3, stored 4 reads as 5 and stored 2 stays 2.
            if (newOrder >= commentOrder) {
                // A stored 4294967295 wraps to 0 in the default unchecked context, whatever the
                // commentOrder.
                newOrder++;
            }
            // Reverses AdjustOrderInWritting for every order not equal to commentOrder; for
            // example 5 is written as 4 and read back as 5.
            return (newOrder);
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display Priority Level"of setting information
        /// </summary>
        public uint GetNotificationPriorityLevelOrder(uint commentOrder)
        {
            // Reads the raw stored priority level order through the property.
            uint order = uiNotificationPriorityLevelOrder;
            // With the comment at 2, a stored 6 is returned as 7.
            return AdjustOrderInReading(order, commentOrder);
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display File Name"of setting information
        /// </summary>
        public uint GetNotificationFileNameOrder(uint commentOrder)
        {
            // Reads the raw stored file name order.
            uint order = uiNotificationFileNameOrder;
            // A stored 0 with the comment at 1 returns 0.
            return AdjustOrderInReading(order, commentOrder);
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Author Name"of setting information
        /// </summary>
        public uint GetNotificationAuthorIDOrder(uint commentOrder)
        {
            uint order = uiNotificationAuthorIDOrder;
            // A stored author order of 4 with the comment at 6 returns 4.
            return AdjustOrderInReading(order, commentOrder);
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Work Type"of setting information
        /// </summary>
        public uint GetNotificationWorktypeIDOrder(uint commentOrder)
        {
            uint order = uiNotificationWorkTypeIDOrder;
            // A stored work type order of 7 with the comment at 6 returns 8.
            return AdjustOrderInReading(order, commentOrder);
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Dispay Folder"of setting information
        /// </summary>
        public uint GetNotificationFolderOrder(uint commentOrder)
        {
            uint order = uiNotificationFolderOrder;
            // A stored folder order of 0 with the comment at 1 returns 0, so a folder written at
            // position 1 does not read back as 1.
            return AdjustOrderInReading(order, commentOrder);
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display Received"of setting information
        /// </summary>
        public uint GetNotificationReceivedOrder(uint commentOrder)
        {
            uint order = uiNotificationReceivedOrder;
            // A stored received order of 9 with the comment at 4 returns 10.
            return AdjustOrderInReading(order, commentOrder);
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display Sender"of setting information
        /// </summary>
        public uint GetNotificationSenderOrder(uint commentOrder)
        {
            uint order = uiNotificationSenderOrder;
            // A stored sender order of 3 with the comment at 9 returns 3.
            return AdjustOrderInReading(order, commentOrder);
        }

        /// <summary>
        /// Read and write allowed Property for "Notification/Setting/Display Option Item x"of setting information
        /// </summary>
        public uint GetNotificationOptionItem1Order(uint commentOrder)
        {
            uint order = uiNotificationOptionItem1Order;
            // A stored option item 1 order of 11 with the comment at 5 returns 12.
            return AdjustOrderInReading(order, commentOrder);
        }

        public uint GetNotificationOptionItem2Order(uint commentOrder)
        {
            uint order = uiNotificationOptionItem2Order;
            // Applies the same expansion to option item 2's stored order.
            return AdjustOrderInReading(order, commentOrder);
        }

        public uint GetNotificationOptionItem3Order(uint commentOrder)
        {
            uint order = uiNotificationOptionItem3Order;
            // Applies the same expansion to option item 3.
            return AdjustOrderInReading(order, commentOrder);
        }

        public uint GetNotificationOptionItem4Order(uint commentOrder)
        {
            uint order = uiNotificationOptionItem4Order;
            // Applies the same expansion to option item 4.
            return AdjustOrderInReading(order, commentOrder);
        }

        public uint GetNotificationOptionItem5Order(uint commentOrder)
        {
            uint order = uiNotificationOptionItem5Order;
            // Applies the same expansion to option item 5.
            return AdjustOrderInReading(order, commentOrder);
        }

        public uint GetNotificationOptionItem6Order(uint commentOrder)
        {
            uint order = uiNotificationOptionItem6Order;
            // Applies the same expansion to option item 6.
            return AdjustOrderInReading(order, commentOrder);
        }

        public uint GetNotificationOptionItem7Order(uint commentOrder)
        {
            uint order = uiNotificationOptionItem7Order;
            // Applies the same expansion to option item 7.
            return AdjustOrderInReading(order, commentOrder);
        }

        public uint GetNotificationOptionItem8Order(uint commentOrder)
        {
            uint order = uiNotificationOptionItem8Order;
            // Applies the same expansion to option item 8.
            return AdjustOrderInReading(order, commentOrder);
        }

        public uint GetNotificationOptionItem9Order(uint commentOrder)
        {
            uint order = uiNotificationOptionItem9Order;
            // Applies the same expansion to option item 9.
            return AdjustOrderInReading(order, commentOrder);
        }

        public uint GetNotificationOptionItem10Order(uint commentOrder)
        {
            uint order = uiNotificationOptionItem10Order;
            // Applies the same expansion to option item 10; a stored 19 with the comment at 20
            // returns 19.
            return AdjustOrderInReading(order, commentOrder);
        }

        /// <summary>
        /// Read・Write Property for "Notification/Setting/Display Comment"of setting information
        /// </summary>
        public uint GetNotificationCommentOrder()
        {
            // Returns the stored comment position unchanged. A caller can pass it as commentOrder
            // to the Get...Order methods so that they decode with the same reference point used
            // when writing.
            return uiNotificationCommentOrder;
        }

        #endregion
    }
}
