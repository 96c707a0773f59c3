/*
 * Maps the Worktype section of an XML settings document to and from plain objects, using the
 * CfgElementBase helpers. Simple string properties read and write single group and fixed
 * attributes by XPath. Two list properties build a new object list on every read and rebuild an
 * XML subtree on every write. arrWorktypeIDList turns each WorktypeID element into a
 * CfgWfWorktypeID that holds CfgWfOptionItem entries, and arrOptionItemLabelList turns each
 * OptionItemLabel element into a CfgWfWorktypeLabel. A write first passes the list node to
 * removeChild, then appends freshly built elements to it, and finally hands it back through
 * setXmlNode.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement {
  public class CfgWfWorktype : CfgElementBase {
    /// <summary>
    /// These point to the group and fixed attributes of the Add, Modify, Remove, Up and Down
    /// elements under Worktype/WorktypeList, and the string properties below use them.
    /// </summary>
    private const string strAddGroupXPath = "Worktype/WorktypeList/Add/@group";
    private const string strAddUserXPath = "Worktype/WorktypeList/Add/@fixed";
    private const string strModifyGroupXPath = "Worktype/WorktypeList/Modify/@group";
    private const string strModifyUserXPath = "Worktype/WorktypeList/Modify/@fixed";
    private const string strRemoveGroupXPath = "Worktype/WorktypeList/Remove/@group";
    private const string strRemoveUserXPath = "Worktype/WorktypeList/Remove/@fixed";
    private const string strUpGroupXPath = "Worktype/WorktypeList/Up/@group";
    private const string strUpUserXPath = "Worktype/WorktypeList/Up/@fixed";
    private const string strDownGroupXPath = "Worktype/WorktypeList/Down/@group";
    private const string strDownUserXPath = "Worktype/WorktypeList/Down/@fixed";

    private const string strWorktypeIDListXPath = "Worktype/WorktypeList/WorktypeIDList";
    private const string strWorktypeIDXPath = "Worktype/WorktypeList/WorktypeIDList/WorktypeID";
    private const string strOptionItemListXPath = "Worktype/WorktypeList/WorktypeIDList/WorktypeID/OptionItemList/";
    private const string strOptionItemXPath = "Worktype/WorktypeList/WorktypeIDList/WorktypeID/OptionItemList/OptionItem";
    /// <summary>
    /// This relative path is used after one WorktypeID element has been loaded as a standalone
    /// document, where WorktypeID is the root. It therefore selects only the option items of that
    /// one worktype.
    /// </summary>
    private const string strOptionItemSelectXPath = "WorktypeID/OptionItemList/OptionItem";
    /// <summary>
    /// These element names are matched when reading and created when writing. Matching uses
    /// string.Compare, which is case-sensitive, so an element with different casing is skipped.
    /// </summary>
    private const string strTagWorktypeID = "WorktypeID";
    private const string strTagId = "Id";
    private const string strTagBarcode = "Barcode";
    private const string strTagDescription = "Description";
    private const string strTagOptionItemList = "OptionItemList";
    private const string strTransferToDevice = "TransferToDevice";
    private const string strTagOptionItem = "OptionItem";
    private const string strTagEnable = "Enable";
    private const string strTagLabel = "Label";
    private const string strTagDefault = "Default";
    private const string strTagInitDisplay = "InitDisplay";
    private const string strTagScanStart = "ScanStart";
    private const string strTagScanEnd = "ScanEnd";
    private const string strValueInputLastTime = "ValueInputLastTime";

    /// <summary>
    /// These paths serve the OptionItemLabelList section, which sits beside WorktypeList under
    /// Worktype.
    /// </summary>
    private const string strOptionItemLabelListGrXPath = "Worktype/OptionItemLabelList/@group";
    private const string strOptionItemLabelListUserXPath = "Worktype/OptionItemLabelList/@fixed";
    private const string strOptionItemLabelListXPath = "Worktype/OptionItemLabelList";
    private const string strOptionItemLabelXPath = "Worktype/OptionItemLabelList/OptionItemLabel";
    private const string strTagOptionItemLabel = "OptionItemLabel";
    private const string strTagLabelNumber = "Number";
    private const string strTagLabelName = "DisplayName";

    /// <summary>
    /// Each property in this group reads or writes one attribute through the base getValue and
    /// setValue with its XPath constant, and keeps no state of its own.
    /// </summary>
    public string strWorktypeListAddGroup {
      get { return getValue(strAddGroupXPath); }
      set { setValue(strAddGroupXPath, value); }
    }
    public string strWorktypeListAddUser {
      get { return getValue(strAddUserXPath); }
      set { setValue(strAddUserXPath, value); }
    }
    public string strWorktypeListModifyGroup {
      get { return getValue(strModifyGroupXPath); }
      set { setValue(strModifyGroupXPath, value); }
    }
    public string strWorktypeListModifyUser {
      get { return getValue(strModifyUserXPath); }
      set { setValue(strModifyUserXPath, value); }
    }
    public string strWorktypeListRemoveGroup {
      get { return getValue(strRemoveGroupXPath); }
      set { setValue(strRemoveGroupXPath, value); }
    }
    public string strWorktypeListRemoveUser {
      get { return getValue(strRemoveUserXPath); }
      set { setValue(strRemoveUserXPath, value); }
    }
    public string strWorktypeListUpGroup {
      get { return getValue(strUpGroupXPath); }
      set { setValue(strUpGroupXPath, value); }
    }
    public string strWorktypeListUpUser {
      get { return getValue(strUpUserXPath); }
      set { setValue(strUpUserXPath, value); }
    }
    public string strWorktypeListDownGroup {
      get { return getValue(strDownGroupXPath); }
      set { setValue(strDownGroupXPath, value); }
    }
    public string strWorktypeListDownUser {
      get { return getValue(strDownUserXPath); }
      set { setValue(strDownUserXPath, value); }
    }
    public string strOptionItemListGroup {
      get { return getValue(strOptionItemLabelListGrXPath); }
      set { setValue(strOptionItemLabelListGrXPath, value); }
    }
    public string strOptionItemListUser {
      get { return getValue(strOptionItemLabelListUserXPath); }
      set { setValue(strOptionItemLabelListUserXPath, value); }
    }

    /// <summary>
    /// The getter reuses this list. Every read clears and refills this same instance, so a list
    /// returned by an earlier read, or one assigned through the setter, is emptied and refilled by
    /// the next read.
    /// </summary>
    private ArrayList _arrWorktypeIDList = new ArrayList();
    public ArrayList arrWorktypeIDList {
      get {
        _arrWorktypeIDList.Clear();
        // This creates one CfgWfWorktypeID per WorktypeID element, in document order. Children
        // other than the five known names are ignored, and absent ones leave the object's
        // defaults: null strings, zero numbers and an empty option list.
        foreach (XmlNode wtypenode in getXmlNodes(strWorktypeIDXPath)) {
          CfgWfWorktypeID wtype = new CfgWfWorktypeID();
          foreach (XmlNode childNode in wtypenode.ChildNodes) {
            if (string.Compare(childNode.Name, CfgWfWorktype.strTagId) == 0) {
              wtype.strId = childNode.InnerText;
            }
            else if (string.Compare(childNode.Name, CfgWfWorktype.strTagBarcode) == 0) {
              uint uiBarcode;
              // A Barcode that is empty, negative, non-numeric or above 4294967295 becomes
              // int.MaxValue (2147483647) instead of raising an error. Every numeric field read in
              // this class uses the same fallback.
              if (!uint.TryParse(childNode.InnerText, out uiBarcode)) {
                uiBarcode = int.MaxValue;
              }
              wtype.uiBarcode = uiBarcode;
            }
            else if (string.Compare(childNode.Name, CfgWfWorktype.strTagDescription) == 0) {
              wtype.strDescription = childNode.InnerText;
            }
            else if (string.Compare(childNode.Name, CfgWfWorktype.strTransferToDevice) == 0) {
              uint uiTransferToDevice;
              if (!uint.TryParse(childNode.InnerText, out uiTransferToDevice)) {
                uiTransferToDevice = int.MaxValue;
              }
              wtype.uiTransferToDevice = uiTransferToDevice;
            }
            else if (string.Compare(childNode.Name, CfgWfWorktype.strTagOptionItemList) == 0) {
              // The WorktypeID element is copied into a new document so that the relative XPath
              // below starts at this worktype and does not match the option items of every
              // worktype.
              XmlDocument doc = new XmlDocument();
              doc.LoadXml(wtypenode.OuterXml);
              XmlNodeList list3 = doc.SelectNodes(strOptionItemXPath);
              XmlNodeList nodewlist = doc.SelectNodes(strOptionItemSelectXPath);
              // This creates one CfgWfOptionItem per OptionItem, in document order, and maps its
              // seven known children by name.
              foreach (XmlNode nodew in nodewlist) {
                CfgWfOptionItem optw = new CfgWfOptionItem();
                foreach (XmlNode optionChildNode in nodew.ChildNodes) {
                  if (string.Compare(optionChildNode.Name, CfgWfWorktype.strTagEnable) == 0) {
                    uint uiEnable;
                    if (!uint.TryParse(optionChildNode.InnerText, out uiEnable)) {
                      uiEnable = int.MaxValue;
                    }
                    optw.uiEnable = uiEnable;
                  }
                  else if (string.Compare(optionChildNode.Name, CfgWfWorktype.strTagLabel) == 0) {
                    optw.strLabel = optionChildNode.InnerText;
                  }
                  else if (string.Compare(optionChildNode.Name, CfgWfWorktype.strTagDefault) == 0) {
                    optw.strDefault = optionChildNode.InnerText;
                  }
                  else if (string.Compare(optionChildNode.Name, CfgWfWorktype.strValueInputLastTime) == 0) {
                    optw.strValueInputLastTime = optionChildNode.InnerText;
                  }
                  else if (string.Compare(optionChildNode.Name, CfgWfWorktype.strTagInitDisplay) == 0) {
                    uint uiInitDisplay;
                    if (!uint.TryParse(optionChildNode.InnerText, out uiInitDisplay)) {
                      uiInitDisplay = int.MaxValue;
                    }
                    optw.uiInitDisplay = uiInitDisplay;
                  }
                  else if (string.Compare(optionChildNode.Name, CfgWfWorktype.strTagScanStart) == 0) {
                    uint uiScanStart;
                    if (!uint.TryParse(optionChildNode.InnerText, out uiScanStart)) {
                      uiScanStart = int.MaxValue;
                    }
                    optw.uiScanStart = uiScanStart;
                  }
                  else if (string.Compare(optionChildNode.Name, CfgWfWorktype.strTagScanEnd) == 0) {
                    uint uiScanEnd;
                    if (!uint.TryParse(optionChildNode.InnerText, out uiScanEnd)) {
                      uiScanEnd = int.MaxValue;
                    }
                    optw.uiScanEnd = uiScanEnd;
                  }
                }
                wtype.arrOptionItemList.Add(optw);
              }
            }
          }
          _arrWorktypeIDList.Add(wtype);
        }
        return _arrWorktypeIDList;
      }
      // The setter rebuilds WorktypeIDList from the given objects. The node must exist, because
      // its OwnerDocument creates every new element, and XmlNode.AppendChild rejects nodes that
      // belong to another document.
      set {
        _arrWorktypeIDList = value;
        XmlNode worktypenode = this.getXmlNode(CfgWfWorktype.strWorktypeIDListXPath);
        XmlDocument doc = worktypenode.OwnerDocument;
        this.removeChild(ref worktypenode);

        // Each entry must be a CfgWfWorktypeID, otherwise the typed foreach throws
        // InvalidCastException. Children are written in the order Id, Barcode, Description,
        // TransferToDevice, OptionItemList.
        foreach (CfgWfWorktypeID wtype in _arrWorktypeIDList) {
          XmlElement parent = doc.CreateElement(CfgWfWorktype.strTagWorktypeID);
          worktypenode.AppendChild(parent);
          //WorktypeID
          XmlElement id = doc.CreateElement(CfgWfWorktype.strTagId);
          id.InnerText = wtype.strId;
          parent.AppendChild(id);

          XmlElement barcode = doc.CreateElement(CfgWfWorktype.strTagBarcode);
          // Numbers are written in decimal, so 1 becomes "1", and a getter fallback of
          // int.MaxValue is written back as "2147483647".
          barcode.InnerText = wtype.uiBarcode.ToString();
          parent.AppendChild(barcode);
          XmlElement description = doc.CreateElement(CfgWfWorktype.strTagDescription);
          description.InnerText = wtype.strDescription;
          parent.AppendChild(description);
          XmlElement transferToDevice = doc.CreateElement(CfgWfWorktype.strTransferToDevice);
          transferToDevice.InnerText = wtype.uiTransferToDevice.ToString();
          parent.AppendChild(transferToDevice);
          XmlElement optionitemlist = doc.CreateElement(CfgWfWorktype.strTagOptionItemList);
          parent.AppendChild(optionitemlist);
          // Each entry must be a CfgWfOptionItem. Its fields are written in the order Enable,
          // Label, Default, ValueInputLastTime, InitDisplay, ScanStart, ScanEnd.
          foreach (CfgWfOptionItem optionitem in wtype.arrOptionItemList) {
            XmlElement item = doc.CreateElement(CfgWfWorktype.strTagOptionItem);
            optionitemlist.AppendChild(item);

            XmlElement enable = doc.CreateElement(CfgWfWorktype.strTagEnable);
            enable.InnerText = optionitem.uiEnable.ToString();
            item.AppendChild(enable);
            XmlElement label = doc.CreateElement(CfgWfWorktype.strTagLabel);
            label.InnerText = optionitem.strLabel;
            item.AppendChild(label);
            XmlElement def = doc.CreateElement(CfgWfWorktype.strTagDefault);
            def.InnerText = optionitem.strDefault;
            item.AppendChild(def);
            XmlElement valueInputLastTime = doc.CreateElement(CfgWfWorktype.strValueInputLastTime);
            valueInputLastTime.InnerText = optionitem.strValueInputLastTime;
            item.AppendChild(valueInputLastTime);
            XmlElement inidisplay = doc.CreateElement(CfgWfWorktype.strTagInitDisplay);
            inidisplay.InnerText = optionitem.uiInitDisplay.ToString();
            item.AppendChild(inidisplay);
            XmlElement scanStart = doc.CreateElement(CfgWfWorktype.strTagScanStart);
            scanStart.InnerText = optionitem.uiScanStart.ToString();
            item.AppendChild(scanStart);
            XmlElement scanEnd = doc.CreateElement(CfgWfWorktype.strTagScanEnd);
            scanEnd.InnerText = optionitem.uiScanEnd.ToString();
            item.AppendChild(scanEnd);
          }
        }
        // The node that received the new children is stored back under the same path, so the
        // change reaches the document held by the base class.
        this.setXmlNode(CfgWfWorktype.strWorktypeIDListXPath, worktypenode);
      }
    }
    /// <summary>
    /// This list is cleared and refilled on every read, the same way as _arrWorktypeIDList.
    /// </summary>
    private ArrayList _arrOptionItemLabelList = new ArrayList();
    public ArrayList arrOptionItemLabelList {
      get {
        _arrOptionItemLabelList.Clear();
        foreach (XmlNode node in getXmlNodes(strOptionItemLabelXPath)) {
          CfgWfWorktypeLabel label = new CfgWfWorktypeLabel();
          foreach (XmlNode child in node.ChildNodes) {
            if (string.Compare(child.Name, strTagLabelNumber) == 0) {
              uint uiNum = 0;
              // For example, <Number>3</Number> yields 3, while "abc" or an empty Number yields
              // 2147483647.
              if(!uint.TryParse(child.InnerText,out uiNum)){
                uiNum = int.MaxValue;
              }
              label.uiNumber = uiNum;
            } else if (string.Compare(child.Name, strTagLabelName) == 0) {
              label.strDisplayName = child.InnerText;
            }
          }
          _arrOptionItemLabelList.Add(label);
        }
        return _arrOptionItemLabelList;
      }
      // The steps match the arrWorktypeIDList setter, applied to OptionItemLabelList with one
      // OptionItemLabel (Number, DisplayName) per CfgWfWorktypeLabel. Each entry must be a
      // CfgWfWorktypeLabel.
      set {
        _arrOptionItemLabelList = value;
        XmlNode node = getXmlNode(strOptionItemLabelListXPath);
        XmlDocument doc = node.OwnerDocument;
        removeChild(ref node);
        foreach (CfgWfWorktypeLabel label in _arrOptionItemLabelList) {
          XmlElement parent = doc.CreateElement(CfgWfWorktype.strTagOptionItemLabel);
          node.AppendChild(parent);
          XmlElement num = doc.CreateElement(CfgWfWorktype.strTagLabelNumber);
          num.InnerText = label.uiNumber.ToString();
          parent.AppendChild(num);
          XmlElement name = doc.CreateElement(CfgWfWorktype.strTagLabelName);
          name.InnerText = label.strDisplayName;
          parent.AppendChild(name);

        }
        setXmlNode(strOptionItemLabelListXPath, node);
      }
    }
    /// <summary>
    /// The settings document goes to CfgElementBase, whose helpers are used by every property
    /// above.
    /// </summary>
    public CfgWfWorktype(XmlDocument xmlDoc) : base(xmlDoc) {
    }
  }

  /// <summary>
  /// This class holds a label list only in memory: it reads and writes nothing in the XML document,
  /// and the list stays null until it is assigned.
  /// </summary>
  public class CfgWfWorktypeLabelList : CfgElementBase {
    private ArrayList _arrOptionItemLabelList;
    public ArrayList arrOptionItemLabelList {
      get { return _arrOptionItemLabelList; }
      set { _arrOptionItemLabelList = value; }
    }
    public CfgWfWorktypeLabelList(XmlDocument xmlDoc) : base(xmlDoc) {
    }
  }

  /// <summary>
  /// A plain data object for one WorktypeID element, which the CfgWfWorktype getter fills and its
  /// setter serializes.
  /// </summary>
  public class CfgWfWorktypeID {
      /// <summary>The values of Priority as the device settings keep them</summary>
      public enum Priority : uint
      {
          /// <summary>
          /// The levels take the unsigned values 0 through 7 in declaration order.
          /// </summary>
          CfgWfAuthorIDPriority_Level0,
          CfgWfAuthorIDPriority_Level1,
          CfgWfAuthorIDPriority_Level2,
          CfgWfAuthorIDPriority_Level3,
          CfgWfAuthorIDPriority_Level4,
          CfgWfAuthorIDPriority_Level5,
          CfgWfAuthorIDPriority_Level6,
          CfgWfAuthorIDPriority_Level7,
      }

      /// <summary>The values of TransferToDevice as the device settings keep them</summary>
      public enum TransferToDevice : uint
      {
          /// <summary>
          /// Off is 0 and On is 1. uiTransferToDevice stores the raw number, so it compares with
          /// these values after a cast, for example (uint)TransferToDevice.On == 1.
          /// </summary>
          Off,
          On,
      }

      /// <summary>The values of Barcode as the device settings keep them</summary>
      public enum Barcode : uint
      {
          /// <summary>
          /// Off is 0 and Encode is 1, which match the raw numbers that uiBarcode holds.
          /// </summary>
          Off,
          Encode,
      }

    private string _strId;
    private uint _uiBarcode;
    private string _strDescription;
    /// <summary>
    /// The list is created empty so the reader can add option items to a new object without
    /// assigning a list first.
    /// </summary>
    private ArrayList _arrOptionItemList = new ArrayList();
    private uint _uiTransferToDevice;
    public string strId {
      get { return _strId; }
      set { _strId = value; }
    }
    public uint uiBarcode {
      get { return _uiBarcode; }
      set { _uiBarcode = value; }
    }
    public string strDescription {
      get { return _strDescription; }
      set { _strDescription = value; }
    }
    public ArrayList arrOptionItemList {
      get { return _arrOptionItemList; }
      set { _arrOptionItemList = value; }
    }
    public uint uiTransferToDevice {
      get { return _uiTransferToDevice; }
      set { _uiTransferToDevice = value; }
    }
  }

  public class CfgWfWorktypeLabel {
    /// <summary>
    /// The defaults of an empty string and 0 remain when a label element lacks DisplayName or
    /// Number.
    /// </summary>
    private string _strDisplayName = string.Empty;
    private uint _uiNumber = 0;
    public string strDisplayName {
      get { return _strDisplayName; }
      set { _strDisplayName = value; }
    }
    public uint uiNumber {
      get { return _uiNumber; }
      set { _uiNumber = value; }
    }
  }
}
