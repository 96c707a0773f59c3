/*
 * Exposes the text correction window's file toolbar settings as uint properties over one toolbar
 * element: a shown flag and x/y position for the toolbar, and a shown flag plus an order for each
 * button. Each getter passes its XPath constant to getUintValue, and each setter writes the
 * value's decimal text with setValue; both methods are inherited from XmlRefData. The paths are
 * relative, so they resolve against the node the constructor receives. Every property owns one
 * attribute, so calls can come in any order.
 */
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	///   The file toolbar of the text correction window. Each button has a shown flag and an order within the toolbar; the toolbar has its
	///   own shown flag and position.
	/// </summary>
  public class UsrWcTextCorrectionWindowFileToolBar : XmlRefData
  {
    #region Property Constants
    private const string strEnabledXPath = "@enabled";
    private const string strPositionXXPath = "position/@x";
    private const string strPositionYXPath = "position/@y";
    /// <summary>
    /// Element names in these paths use underscores, such as copy_to_clipboard, while property
    /// names use camel case. Renaming a property leaves the stored setting where it is, but editing
    /// one of these strings moves it to a different attribute.
    /// </summary>
    private const string strCopyToClipboardXPath = "items/copy_to_clipboard/@enabled";
    private const string strCopyToClipboardOrderXPath = "items/copy_to_clipboard/@order";
    private const string strSaveXPath = "items/save/@enabled";
    private const string strSaveOrderXPath = "items/save/@order";
    private const string strFinishedXPath = "items/finished/@enabled";
    private const string strFinishedOrderXPath = "items/finished/@order";
    private const string strPendingXPath = "items/pending/@enabled";
    private const string strPendingOrderXPath = "items/pending/@order";
    private const string strPrintXPath = "items/print/@enabled";
    private const string strPrintOrderXPath = "items/print/@order";
    private const string strPrintPreviewXPath = "items/print_preview/@enabled";
    private const string strPrintPreviewOrderXPath = "items/print_preview/@order";
    private const string strCancelXPath = "items/cancel/@enabled";
    private const string strCancelOrderXPath = "items/cancel/@order";
    #endregion

    #region Properties
    /// <summary>
    /// ToString on a uint gives plain digits, so setting 1 writes "1" with no separators or sign.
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
    /// The order is stored as given. Nothing here compares it with the other buttons' orders, so
    /// duplicates and gaps are kept as written.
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
    /// finished and pending are separate buttons, each with its own flag and order; setting one
    /// leaves the other's attributes unchanged.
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

    public uint uiPrint
    {
      set
      {
        setValue(strPrintXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPrintXPath);
      }
    }

    public uint uiPrintOrder
    {
      set
      {
        setValue(strPrintOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPrintOrderXPath);
      }
    }

    public uint uiPrintPreview
    {
      set
      {
        setValue(strPrintPreviewXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPrintPreviewXPath);
      }
    }

    public uint uiPrintPreviewOrder
    {
      set
      {
        setValue(strPrintPreviewOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPrintPreviewOrderXPath);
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
    #endregion

    /// <summary>
    /// Passes the file toolbar element to XmlRefData, whose getUintValue and setValue every
    /// property uses with its relative path.
    /// </summary>
    public UsrWcTextCorrectionWindowFileToolBar(XmlNode xmlNode)
      : base(xmlNode)
    {
    }
  }
}
