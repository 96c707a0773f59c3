/*
 * Wraps one toolbar's XML node so its settings can be read and changed as unsigned integers. Each
 * property passes a relative XPath constant to the inherited getUintValue, or to setValue after
 * converting the value to decimal text. The toolbar's own enabled flag and its x and y position
 * come first. Then each of the six items under items (copy_to_clipboard, save,
 * send_for_correction, finished, pending, cancel) has an enabled and an order attribute on its
 * element. No other state is kept.
 */
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	///   This class represents an group of button elements. It allows one to access
	///   the individual attributes of each button element, and to make changes
	///   within the XML tree.
	/// </summary>
  public class UsrWcVREditorFileToolBar : XmlRefData
  {
    #region Property Constants
    private const string strEnabledXPath = "@enabled";
    private const string strPositionXXPath = "position/@x";
    private const string strPositionYXPath = "position/@y";
    /// <summary>
    /// Element names under items must match exactly, because XPath is case-sensitive. The enabled
    /// and order constants of one item always name the same element.
    /// </summary>
    private const string strCopyToClipboardXPath = "items/copy_to_clipboard/@enabled";
    private const string strCopyToClipboardOrderXPath = "items/copy_to_clipboard/@order";
    private const string strSaveXPath = "items/save/@enabled";
    private const string strSaveOrderXPath = "items/save/@order";
    private const string strSendForCorrectionXPath = "items/send_for_correction/@enabled";
    private const string strSendForCorrectionOrderXPath = "items/send_for_correction/@order";
    private const string strFinishedXPath = "items/finished/@enabled";
    private const string strFinishedOrderXPath = "items/finished/@order";
    private const string strPendingXPath = "items/pending/@enabled";
    private const string strPendingOrderXPath = "items/pending/@order";
    private const string strCancelXPath = "items/cancel/@enabled";
        private const string strCancelOrderXPath = "items/cancel/@order";
        #endregion

        #region Properties
        /// <summary>
        /// Stored as a number, not a boolean: assigning 5 writes "5", and nothing here narrows it
        /// to 0 or 1.
        /// </summary>
        public uint uiEnabled
        {
            set
            {
                setValue(strEnabledXPath, value.ToString());
            }
            get
            {
                return getUintValue(strEnabledXPath);
            }
        }

        /// <summary>
        /// The type is unsigned, so a negative coordinate cannot be set; 40 is written as "40".
        /// </summary>
        public uint uiPositionX
        {
            set
            {
                setValue(strPositionXXPath, value.ToString());
            }
            get
            {
                return getUintValue(strPositionXXPath);
            }
        }

        public uint uiPositionY
        {
            set
            {
                setValue(strPositionYXPath, value.ToString());
            }
            get
            {
                return getUintValue(strPositionYXPath);
            }
        }

        public uint uiCopyToClipboard
        {
            set
            {
                setValue(strCopyToClipboardXPath, value.ToString());
            }
            get
            {
                return getUintValue(strCopyToClipboardXPath);
            }
        }

        /// <summary>
        /// The order setter does not compare against other items, so copy_to_clipboard and save can
        /// share an order value, and nothing here renumbers the rest.
        /// </summary>
        public uint uiCopyToClipboardOrder
        {
            set
            {
                setValue(strCopyToClipboardOrderXPath, value.ToString());
            }
            get
            {
                return getUintValue(strCopyToClipboardOrderXPath);
            }
        }

        public uint uiSave
        {
            set
            {
                setValue(strSaveXPath, value.ToString());
            }
            get
            {
                return getUintValue(strSaveXPath);
            }
        }

        public uint uiSaveOrder
        {
            set
            {
                setValue(strSaveOrderXPath, value.ToString());
            }
            get
            {
                return getUintValue(strSaveOrderXPath);
            }
        }

        /// <summary>
        /// Holds only the enabled attribute of the send_for_correction element; no action is taken
        /// when it changes.
        /// </summary>
        public uint uiSendForCorrection
        {
            set
            {
                setValue(strSendForCorrectionXPath, value.ToString());
            }
            get
            {
                return getUintValue(strSendForCorrectionXPath);
            }
        }

        public uint uiSendForCorrectionOrder
        {
            set
            {
                setValue(strSendForCorrectionOrderXPath, value.ToString());
            }
            get
            {
                return getUintValue(strSendForCorrectionOrderXPath);
            }
        }

        /// <summary>
        /// finished and pending are separate elements with their own flags, so nothing here
        /// prevents enabling both at once.
        /// </summary>
        public uint uiFinished
        {
            set
            {
                setValue(strFinishedXPath, value.ToString());
            }
            get
            {
                return getUintValue(strFinishedXPath);
            }
        }

        public uint uiFinishedOrder
        {
            set
            {
                setValue(strFinishedOrderXPath, value.ToString());
            }
            get
            {
                return getUintValue(strFinishedOrderXPath);
            }
        }

        public uint uiPending
        {
            set
            {
                setValue(strPendingXPath, value.ToString());
            }
            get
            {
                return getUintValue(strPendingXPath);
            }
        }

        public uint uiPendingOrder
        {
            set
            {
                setValue(strPendingOrderXPath, value.ToString());
            }
            get
            {
                return getUintValue(strPendingOrderXPath);
            }
        }

        public uint uiCancel
        {
            set
            {
                setValue(strCancelXPath, value.ToString());
            }
            get
            {
                return getUintValue(strCancelXPath);
            }
        }

        /// <summary>
        /// This is the last item. A new item needs two constants and two matching properties, with
        /// each getter and setter sharing one constant.
        /// </summary>
        public uint uiCancelOrder
        {
            set
            {
                setValue(strCancelOrderXPath, value.ToString());
            }
            get
            {
                return getUintValue(strCancelOrderXPath);
            }
        }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// Hands the node to the base class unchanged; this constructor does not validate its
        /// structure.
        /// </summary>
        public UsrWcVREditorFileToolBar(XmlNode xmlNode) : base(xmlNode)
    {
    }
    #endregion
	}
}
