/*
 * Exposes the main window's voice recognition tool bar as uint properties over one XML node. It
 * has the same shape as the standard tool bar: bar-level @enabled and position attributes, plus an
 * enabled and order pair for each button under items/. Getters go through the inherited
 * getUintValue, and setters write the value's decimal text through setValue with the same path, so
 * each property reads back the attribute it writes. The properties share no state beyond the
 * wrapped node and can be used in any order.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Main window: voice recognition tool bar
    /// Each button has an enabled flag and an order attribute for its place on the bar (items/&lt;button&gt;/@enabled, @order).
    /// </summary>
    public class UsrWcMainWindowVoiceToolBar : XmlRefData
    {
        /// <summary>
        /// Each button owns two constants that share the items element and differ only in the final
        /// attribute. Both must be renamed together if the element name in the XML changes.
        /// </summary>
        private const string strAdaptAllXPath = "items/adapt_all/@enabled";
        private const string strAdaptAllOrderXPath = "items/adapt_all/@order";
        private const string strAddFieldsToTemplateXPath = "items/add_fields_to_template/@enabled";
        private const string strAddFieldsToTemplateOrderXPath = "items/add_fields_to_template/@order";
        private const string strAddToAdaptXPath = "items/add_to_adapt/@enabled";
        private const string strAddToAdaptOrderXPath = "items/add_to_adapt/@order";
        /// <summary>
        /// The trailing q in element names such as add_to_recognition_q must match the XML exactly,
        /// because XPath compares element names character for character.
        /// </summary>
        private const string strAddToRecognitionQXPath = "items/add_to_recognition_q/@enabled";
        private const string strAddToRecognitionQOrderXPath = "items/add_to_recognition_q/@order";
        private const string strCheckAllItemsXPath = "items/check_all_items/@enabled";
        private const string strCheckAllItemsOrderXPath = "items/check_all_items/@order";
        /// <summary>
        /// clear_queue spells the word out, unlike the _q elements. Each path has to follow the
        /// element names in the XML exactly as they are written.
        /// </summary>
        private const string strClearQueueXPath = "items/clear_queue/@enabled";
        private const string strClearQueueOrderXPath = "items/clear_queue/@order";
        private const string strDoAcousticXPath = "items/do_acoustic/@enabled";
        private const string strDoAcousticOrderXPath = "items/do_acoustic/@order";
        private const string strDoRealTimeXPath = "items/do_real_time/@enabled";
        private const string strDoRealTimeOrderXPath = "items/do_real_time/@order";
        private const string strDoVocabularyXPath = "items/do_vocabulary/@enabled";
        private const string strDoVocabularyOrderXPath = "items/do_vocabulary/@order";
        /// <summary>
        /// remove_from_q and requeue are separate elements, each with its own enabled flag and
        /// order.
        /// </summary>
        private const string strRemoveFromQXPath = "items/remove_from_q/@enabled";
        private const string strRemoveFromQOrderXPath = "items/remove_from_q/@order";
        private const string strRequeueXPath = "items/requeue/@enabled";
        private const string strRequeueOrderXPath = "items/requeue/@order";
        /// <summary>
        /// start_recognition_q and stop_recognition_q are independent buttons. This class never
        /// keeps their enabled flags in step with each other.
        /// </summary>
        private const string strStartRecognitionQXPath = "items/start_recognition_q/@enabled";
        private const string strStartRecognitionQOrderXPath = "items/start_recognition_q/@order";
        private const string strStopRecognitionQXPath = "items/stop_recognition_q/@enabled";
        private const string strStopRecognitionQOrderXPath = "items/stop_recognition_q/@order";
        /// <summary>
        /// check_all_items and uncheck_all_items follow the same rule: two distinct elements, each
        /// read and written only through its own pair of paths.
        /// </summary>
        private const string strUncheckAllItemsXPath = "items/uncheck_all_items/@enabled";
        private const string strUncheckAllItemsOrderXPath = "items/uncheck_all_items/@order";

        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcMainWindowVoiceToolBar(XmlNode xmlNode)
            : base(xmlNode)
        {
        }

        /// <summary>whether the bar is shown (@enabled) and where (position/@x, @y)</summary>
        public uint uiEnabled
        {
            // A path of only @enabled refers to the tool bar node itself, not to a button. This
            // flag is therefore separate from every items/.../@enabled flag below.
            get { return getUintValue("@enabled"); }
            set { setValue("@enabled", value.ToString()); }
        }

        public uint uiPositionX
        {
            // Both coordinates sit on one position child element, so X and Y differ only in the
            // attribute name.
            get { return getUintValue("position/@x"); }
            // Example: setting 40 writes the text "40" to position/@y. A uint can never produce a
            // minus sign here.
            set { setValue("position/@x", value.ToString()); }
        }

        public uint uiPositionY
        {
            get { return getUintValue("position/@y"); }
            set { setValue("position/@y", value.ToString()); }
        }

        public uint uiAdaptAll
        {
            get { return getUintValue(strAdaptAllXPath); }
            set { setValue(strAdaptAllXPath, value.ToString()); }
        }

        public uint uiAdaptAllOrder
        {
            get { return getUintValue(strAdaptAllOrderXPath); }
            set { setValue(strAdaptAllOrderXPath, value.ToString()); }
        }

        public uint uiAddFieldsToTemplate
        {
            get { return getUintValue(strAddFieldsToTemplateXPath); }
            set { setValue(strAddFieldsToTemplateXPath, value.ToString()); }
        }

        public uint uiAddFieldsToTemplateOrder
        {
            get { return getUintValue(strAddFieldsToTemplateOrderXPath); }
            set { setValue(strAddFieldsToTemplateOrderXPath, value.ToString()); }
        }

        public uint uiAddToAdapt
        {
            get { return getUintValue(strAddToAdaptXPath); }
            set { setValue(strAddToAdaptXPath, value.ToString()); }
        }

        public uint uiAddToAdaptOrder
        {
            get { return getUintValue(strAddToAdaptOrderXPath); }
            set { setValue(strAddToAdaptOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// The enabled value is a plain uint, and the setter stores any number it receives without
        /// restricting it.
        /// </summary>
        public uint uiAddToRecognitionQ
        {
            get { return getUintValue(strAddToRecognitionQXPath); }
            set { setValue(strAddToRecognitionQXPath, value.ToString()); }
        }

        public uint uiAddToRecognitionQOrder
        {
            get { return getUintValue(strAddToRecognitionQOrderXPath); }
            set { setValue(strAddToRecognitionQOrderXPath, value.ToString()); }
        }

        public uint uiCheckAllItems
        {
            get { return getUintValue(strCheckAllItemsXPath); }
            set { setValue(strCheckAllItemsXPath, value.ToString()); }
        }

        public uint uiCheckAllItemsOrder
        {
            get { return getUintValue(strCheckAllItemsOrderXPath); }
            set { setValue(strCheckAllItemsOrderXPath, value.ToString()); }
        }

        public uint uiClearQueue
        {
            get { return getUintValue(strClearQueueXPath); }
            set { setValue(strClearQueueXPath, value.ToString()); }
        }

        public uint uiClearQueueOrder
        {
            get { return getUintValue(strClearQueueOrderXPath); }
            set { setValue(strClearQueueOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// do_acoustic, do_real_time and do_vocabulary are three separate elements. Their flags and
        /// orders do not affect one another.
        /// </summary>
        public uint uiDoAcoustic
        {
            get { return getUintValue(strDoAcousticXPath); }
            set { setValue(strDoAcousticXPath, value.ToString()); }
        }

        public uint uiDoAcousticOrder
        {
            get { return getUintValue(strDoAcousticOrderXPath); }
            set { setValue(strDoAcousticOrderXPath, value.ToString()); }
        }

        public uint uiDoRealTime
        {
            get { return getUintValue(strDoRealTimeXPath); }
            set { setValue(strDoRealTimeXPath, value.ToString()); }
        }

        public uint uiDoRealTimeOrder
        {
            get { return getUintValue(strDoRealTimeOrderXPath); }
            set { setValue(strDoRealTimeOrderXPath, value.ToString()); }
        }

        public uint uiDoVocabulary
        {
            get { return getUintValue(strDoVocabularyXPath); }
            set { setValue(strDoVocabularyXPath, value.ToString()); }
        }

        public uint uiDoVocabularyOrder
        {
            get { return getUintValue(strDoVocabularyOrderXPath); }
            set { setValue(strDoVocabularyOrderXPath, value.ToString()); }
        }

        /// <summary>
        /// No property here checks order values against other buttons. Two buttons can end up with
        /// the same order.
        /// </summary>
        public uint uiRemoveFromQ
        {
            get { return getUintValue(strRemoveFromQXPath); }
            set { setValue(strRemoveFromQXPath, value.ToString()); }
        }

        public uint uiRemoveFromQOrder
        {
            get { return getUintValue(strRemoveFromQOrderXPath); }
            set { setValue(strRemoveFromQOrderXPath, value.ToString()); }
        }

        public uint uiRequeue
        {
            get { return getUintValue(strRequeueXPath); }
            set { setValue(strRequeueXPath, value.ToString()); }
        }

        public uint uiRequeueOrder
        {
            get { return getUintValue(strRequeueOrderXPath); }
            set { setValue(strRequeueOrderXPath, value.ToString()); }
        }

        public uint uiStartRecognitionQ
        {
            get { return getUintValue(strStartRecognitionQXPath); }
            set { setValue(strStartRecognitionQXPath, value.ToString()); }
        }

        public uint uiStartRecognitionQOrder
        {
            get { return getUintValue(strStartRecognitionQOrderXPath); }
            set { setValue(strStartRecognitionQOrderXPath, value.ToString()); }
        }

        public uint uiStopRecognitionQ
        {
            get { return getUintValue(strStopRecognitionQXPath); }
            set { setValue(strStopRecognitionQXPath, value.ToString()); }
        }

        public uint uiStopRecognitionQOrder
        {
            get { return getUintValue(strStopRecognitionQOrderXPath); }
            set { setValue(strStopRecognitionQOrderXPath, value.ToString()); }
        }

        public uint uiUncheckAllItems
        {
            get { return getUintValue(strUncheckAllItemsXPath); }
            set { setValue(strUncheckAllItemsXPath, value.ToString()); }
        }

        /// <summary>
        /// This is the last order property of this bar. A new button needs a further pair of
        /// constants and properties in the same form.
        /// </summary>
        public uint uiUncheckAllItemsOrder
        {
            get { return getUintValue(strUncheckAllItemsOrderXPath); }
            set { setValue(strUncheckAllItemsOrderXPath, value.ToString()); }
        }
    }
}
