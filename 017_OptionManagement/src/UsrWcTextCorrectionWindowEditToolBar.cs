/*
 * Exposes the text correction window's edit toolbar settings: the toolbar's shown flag and x/y
 * position, plus a shown flag and an order for each of its buttons. Each getter passes its
 * relative XPath to the inherited getUintValue, and each setter writes value.ToString() through
 * setValue, so this class adds no parsing, defaults or checks of its own. Each property owns one
 * attribute, so they can be used in any order.
 */
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	///   The edit toolbar of the text correction window. Each button has a shown flag and an order within the toolbar; the toolbar has its
	///   own shown flag and position.
	/// </summary>
  public class UsrWcTextCorrectionWindowEditToolBar : XmlRefData
  {
    #region Property Constants
    private const string strEnabledXPath = "@enabled";
    private const string strPositionXXPath = "position/@x";
    private const string strPositionYXPath = "position/@y";
    private const string strUndoXPath = "items/undo/@enabled";
    private const string strUndoOrderXPath = "items/undo/@order";
    private const string strRedoXPath = "items/redo/@enabled";
    private const string strRedoOrderXPath = "items/redo/@order";
    private const string strCutXPath = "items/cut/@enabled";
    private const string strCutOrderXPath = "items/cut/@order";
    private const string strCopyXPath = "items/copy/@enabled";
    private const string strCopyOrderXPath = "items/copy/@order";
    private const string strPasteXPath = "items/paste/@enabled";
    private const string strPasteOrderXPath = "items/paste/@order";
    private const string strFindXPath = "items/find/@enabled";
    private const string strFindOrderXPath = "items/find/@order";
    #endregion

    #region Properties
    /// <summary>
    /// Writing 0 stores "0". The value is not limited to 0 and 1, so any uint the caller passes
    /// ends up in the attribute as decimal text.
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

    public uint uiUndo
    {
      set
      {
        setValue(strUndoXPath, value.ToString());
      }
      get
      {
        return getUintValue(strUndoXPath);
      }
    }

    public uint uiUndoOrder
    {
      set
      {
        setValue(strUndoOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strUndoOrderXPath);
      }
    }

    public uint uiRedo
    {
      set
      {
        setValue(strRedoXPath, value.ToString());
      }
      get
      {
        return getUintValue(strRedoXPath);
      }
    }

    public uint uiRedoOrder
    {
      set
      {
        setValue(strRedoOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strRedoOrderXPath);
      }
    }

    public uint uiCut
    {
      set
      {
        setValue(strCutXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCutXPath);
      }
    }

    public uint uiCutOrder
    {
      set
      {
        setValue(strCutOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCutOrderXPath);
      }
    }

    public uint uiCopy
    {
      set
      {
        setValue(strCopyXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCopyXPath);
      }
    }

    public uint uiCopyOrder
    {
      set
      {
        setValue(strCopyOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCopyOrderXPath);
      }
    }

    public uint uiPaste
    {
      set
      {
        setValue(strPasteXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPasteXPath);
      }
    }

    public uint uiPasteOrder
    {
      set
      {
        setValue(strPasteOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strPasteOrderXPath);
      }
    }

    public uint uiFind
    {
      set
      {
        setValue(strFindXPath, value.ToString());
      }
      get
      {
        return getUintValue(strFindXPath);
      }
    }

    public uint uiFindOrder
    {
      set
      {
        setValue(strFindOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strFindOrderXPath);
      }
    }
    #endregion

    /// <summary>
    /// The node goes straight to XmlRefData. The relative XPaths above point at the right
    /// attributes only when this is the edit toolbar element that holds the items child.
    /// </summary>
    public UsrWcTextCorrectionWindowEditToolBar(XmlNode xmlNode)
      : base(xmlNode)
    {
    }
  }
}
