/*
 * Exposes one toolbar's settings, kept as attributes in an XML node, as unsigned integer
 * properties. Each property pairs one relative XPath constant with the inherited getUintValue or
 * setValue helper, and setValue receives the value as decimal text. The node carries the toolbar's
 * enabled flag, a position child holds x and y, and each of the six items under items has an
 * enabled and an order attribute. The class keeps no state beyond its constants, so properties can
 * be used in any order.
 */
using System.Xml;

namespace OptionManagement
{
	public class UsrWcVREditorDragonToolBar: XmlRefData
  {
    #region Property Constants
    private const string strEnabledXPath = "@enabled";
    private const string strPositionXXPath = "position/@x";
    private const string strPositionYXPath = "position/@y";
    /// <summary>
    /// Each item has an enabled constant and an order constant that name the same element under
    /// items. XPath matching is case-sensitive, so the XML must use these element names exactly.
    /// </summary>
    private const string strCorrectionDialogXPath = "items/correction_dialog/@enabled";
    private const string strCorrectionDialogOrderXPath = "items/correction_dialog/@order";
    private const string strSpellDialogXPath = "items/spell_dialog/@enabled";
    private const string strSpellDialogOrderXPath = "items/spell_dialog/@order";
    private const string strTrainWordXPath = "items/train_word/@enabled";
    private const string strTrainWordXOrderPath = "items/train_word/@order";
    private const string strAddNewWordXPath = "items/add_new_word/@enabled";
    private const string strAddNewWordOrderXPath = "items/add_new_word/@order";
    private const string strAudioWizardXPath = "items/audio_wizard/@enabled";
    private const string strAudioWizardOrderXPath = "items/audio_wizard/@order";
    private const string strCreateNewCommandXPath = "items/create_new_command/@enabled";
    private const string strCreateNewCommandOrderXPath = "items/create_new_command/@order";
    #endregion

    #region Properties
    /// <summary>
    /// Stored as an unsigned number, not a boolean: assigning 2 writes "2", and nothing here limits
    /// the value to 0 or 1.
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
    /// The type is unsigned, so a negative coordinate cannot be set; assigning 120 writes "120".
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

    public uint uiCorrectionDialog
    {
      set
      {
        setValue(strCorrectionDialogXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCorrectionDialogXPath);
      }
    }

    /// <summary>
    /// The setter does not look at the other items' order values, so two items can end up with the
    /// same order.
    /// </summary>
    public uint uiCorrectionDialogOrder
    {
      set
      {
        setValue(strCorrectionDialogOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCorrectionDialogOrderXPath);
      }
    }

    public uint uiSpellDialog
    {
      set
      {
        setValue(strSpellDialogXPath, value.ToString());
      }
      get
      {
        return getUintValue(strSpellDialogXPath);
      }
    }

    public uint uiSpellDialogOrder
    {
      set
      {
        setValue(strSpellDialogOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strSpellDialogOrderXPath);
      }
    }

    public uint uiTrainWord
    {
      set
      {
        setValue(strTrainWordXPath, value.ToString());
      }
      get
      {
        return getUintValue(strTrainWordXPath);
      }
    }

    public uint uiTrainWordOrder
    {
      set
      {
        setValue(strTrainWordXOrderPath, value.ToString());
      }
      get
      {
        return getUintValue(strTrainWordXOrderPath);
      }
    }

    public uint uiAddNewWord
    {
      set
      {
        setValue(strAddNewWordXPath, value.ToString());
      }
      get
      {
        return getUintValue(strAddNewWordXPath);
      }
    }

    public uint uiAddNewWordOrder
    {
      set
      {
        setValue(strAddNewWordOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strAddNewWordOrderXPath);
      }
    }

    public uint uiAudioWizard
    {
      set
      {
        setValue(strAudioWizardXPath, value.ToString());
      }
      get
      {
        return getUintValue(strAudioWizardXPath);
      }
    }

    public uint uiAudioWizardOrder
    {
      set
      {
        setValue(strAudioWizardOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strAudioWizardOrderXPath);
      }
    }

    public uint uiCreateNewCommand
    {
      set
      {
        setValue(strCreateNewCommandXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCreateNewCommandXPath);
      }
    }

    public uint uiCreateNewCommandOrder
    {
      set
      {
        setValue(strCreateNewCommandOrderXPath, value.ToString());
      }
      get
      {
        return getUintValue(strCreateNewCommandOrderXPath);
      }
    }
    #endregion Properties

    #region Constructors
    /// <summary>
    /// Passes the node straight to the base class; nothing here checks that position or items
    /// children exist.
    /// </summary>
    public UsrWcVREditorDragonToolBar(XmlNode xmlNode) : base(xmlNode)
    {
    }
    #endregion
	}
}
