/*
 * Maps one toolbar's XML node onto unsigned integer properties for reading and changing its
 * settings. Every property hands a relative XPath constant to the inherited getUintValue, or to
 * setValue with the value turned into decimal text. Toolbar-wide settings sit on the node itself
 * (enabled) and on its position child (x and y). Each of the eleven items under items, from undo
 * to compound_word, has its own enabled and order attribute. Only constants are declared here, so
 * properties can be used in any order.
 */
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	///   This class represents an group of button elements. It allows one to access
	///   the individual attributes of each button element, and to make changes
	///   within the XML tree.
	/// </summary>
  public class UsrWcVREditorEditToolBar : XmlRefData
  {
    #region Property Constants
    private const string strEnabledXPath = "@enabled";
    private const string strPositionXXPath = "position/@x";
    private const string strPositionYXPath = "position/@y";
    /// <summary>
    /// Items are addressed by element name under items, so moving those elements around in the XML
    /// leaves every path valid. Each item's enabled and order constants point at the same element.
    /// </summary>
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
    private const string strSelectPreviousWordXPath = "items/select_previous_word/@enabled";
    private const string strSelectPreviousWordOrderXPath = "items/select_previous_word/@order";
    private const string strSelectNextWordXPath = "items/select_next_word/@enabled";
    private const string strSelectNextWordOrderXPath = "items/select_next_word/@order";
    private const string strMoveCursorBackwardXPath = "items/move_cursor_backward/@enabled";
    private const string strMoveCursorBackwardOrderXPath = "items/move_cursor_backward/@order";
    private const string strMoveCursorForwardXPath = "items/move_cursor_forward/@enabled";
    private const string strMoveCursorForwardOrderXPath = "items/move_cursor_forward/@order";
    private const string strCapitalizeWordXPath = "items/capitalize_word/@enabled";
    private const string strCapitalizeWordOrderXPath = "items/capitalize_word/@order";
    private const string strCompoundWordXPath = "items/compound_word/@enabled";
    private const string strCompoundWordOrderXPath = "items/compound_word/@order";
    #endregion

    #region Properties
    /// <summary>
    /// This is an unsigned number, not a boolean: the setter stores any value as text, 1 as "1" and
    /// 7 as "7", with no check that it is 0 or 1.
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

    /// <summary>
    /// Undo and redo are separate elements with separate flags, so disabling one leaves the other
    /// as it was.
    /// </summary>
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

    /// <summary>
    /// Nothing here compares this value with the other items' order values, so undo and redo could
    /// both be set to 3. Code that relies on distinct orders must check that itself.
    /// </summary>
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

    /// <summary>
    /// XPath matching is case-sensitive, so cut, copy and paste must appear in the XML with exactly
    /// these lower-case element names.
    /// </summary>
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

    /// <summary>
    /// The select_previous_word and select_next_word items, like the two cursor-move items below,
    /// each carry their own enabled and order attributes, so changing one leaves its partner
    /// untouched.
    /// </summary>
    public uint uiSelectPreviousWord
    {
      set
      {
        setValue(strSelectPreviousWordXPath, value.ToString());
      }
      get
      {
        return getUintValue(strSelectPreviousWordXPath);
      }
    }

    public uint uiSelectPreviousWordOrder
    {
      set
      {
        setValue(strSelectPreviousWordOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strSelectPreviousWordOrderXPath);
      }
    }

    public uint uiSelectNextWord
    {
      set
      {
        setValue(strSelectNextWordXPath, value.ToString());
      }
      get
      {
        return getUintValue(strSelectNextWordXPath);
      }
    }

    public uint uiSelectNextWordOrder
    {
      set
      {
        setValue(strSelectNextWordOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strSelectNextWordOrderXPath);
      }
    }

    /// <summary>
    /// Backward and forward moves are independent items; setting an order on one does not shift the
    /// other's.
    /// </summary>
    public uint uiMoveCursorBackward
    {
      set
      {
        setValue(strMoveCursorBackwardXPath, value.ToString());
      }
      get
      {
        return getUintValue(strMoveCursorBackwardXPath);
      }
    }

    public uint uiMoveCursorBackwardOrder
    {
      set
      {
        setValue(strMoveCursorBackwardOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strMoveCursorBackwardOrderXPath);
      }
    }

    public uint uiMoveCursorForward
    {
      set
      {
        setValue(strMoveCursorForwardXPath, value.ToString());
      }
      get
      {
        return getUintValue(strMoveCursorForwardXPath);
      }
    }

    public uint uiMoveCursorForwardOrder
    {
      set
      {
        setValue(strMoveCursorForwardOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strMoveCursorForwardOrderXPath);
      }
    }

    public uint uiCapitalizeWord
    {
      set
      {
        setValue(strCapitalizeWordXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCapitalizeWordXPath);
      }
    }

    public uint uiCapitalizeWordOrder
    {
      set
      {
        setValue(strCapitalizeWordOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCapitalizeWordOrderXPath);
      }
    }

    public uint uiCompoundWord
    {
      set
      {
        setValue(strCompoundWordXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCompoundWordXPath);
      }
    }

    /// <summary>
    /// This is the last item pair. Adding an item means two more constants in the region above and
    /// a pair of properties like these, with each getter and setter using the same constant.
    /// </summary>
    public uint uiCompoundWordOrder
    {
      set
      {
        setValue(strCompoundWordOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCompoundWordOrderXPath);
      }
    }

    #endregion Properties

    #region Constructors
    /// <summary>
    /// Only forwards the node to the base class; this constructor does not check that position or
    /// items children exist.
    /// </summary>
    public UsrWcVREditorEditToolBar(XmlNode xmlNode) : base(xmlNode)
    {
    }
    #endregion
	}
}
