/*
 * Converts between the alarm entries under /Element/AlarmSettingList and CfgDvAlarmSetting objects
 * held in an ArrayList. Reading rebuilds the list from every AlarmSetting node and parses the
 * numeric fields, turning any text that is not a uint into Int32.MaxValue. Writing clears the list
 * node through the base removeChild, appends one freshly built AlarmSetting per entry, and passes
 * the node to setXmlNode. The tag and attribute constants at the end are shared by both
 * directions. The private ArrayList is both the list the getter fills and the list the setter
 * stores.
 */
using System;
using System.Collections;
using System.Xml;

namespace OptionManagement
{
    public class CfgDvElmtAlarmPlayback:CfgDvElement
    {
        private const string strAlarmSettingListXPath = "/Element/AlarmSettingList";
        /// <summary>
        /// This concatenates to "/Element/AlarmSettingList/AlarmSetting", which selects every entry
        /// for the getter. The setter works on the list node itself.
        /// </summary>
        private const string strAlarmSettingXPath = strAlarmSettingListXPath + "/AlarmSetting";

        /// <summary>
        /// The getter returns this field, not a copy, and the setter stores the caller's list in
        /// it. So the next read clears and refills whichever list was last returned or set.
        /// </summary>
        private ArrayList _arrAlarmSettingList = new ArrayList();

        public ArrayList arrAlarmSettingList
        {
            get
            {
                // Clearing first keeps results from an earlier read from piling up. Without it,
                // each read would append every entry again.
                _arrAlarmSettingList.Clear();

                foreach (XmlNode objAlarmSetting in getXmlNodes(strAlarmSettingXPath))
                {
                    var objCfgDvAlarmSetting = new CfgDvAlarmSetting();

                    // InnerText joins the text of all children. An entry whose children are all
                    // empty, or that has none, is left out of the result even if it has a no
                    // attribute.
                    if (!string.IsNullOrEmpty(objAlarmSetting.InnerText))
                    {
                        //Noの取得
                        foreach (XmlAttribute objAttribute in objAlarmSetting.Attributes)
                        {
                            // Every attribute, not only "no", is parsed into uiNo, and the last
                            // one processed wins. With just no="3", uiNo becomes 3.
                            uint uiNo;
                            if (!UInt32.TryParse(objAttribute.Value, out uiNo))
                            {
                                // Text that is not a uint, such as "abc" or "-1", becomes
                                // 2147483647. The setter later writes that back as
                                // no="2147483647", so the fallback survives a round trip.
                                uiNo = System.Int32.MaxValue;
                            }
                            objCfgDvAlarmSetting.uiNo = uiNo;
                        }

                        foreach (XmlNode objChildNode in objAlarmSetting.ChildNodes)
                        {
                            // Children are matched by exact, case-sensitive name, so their order
                            // does not matter and unknown children are ignored. A missing child
                            // leaves its field as new CfgDvAlarmSetting() set it.
                            if (string.Compare(objChildNode.Name, strTagAlarmOnOff) == 0)
                            {
                                uint uiAlarmOnOff;
                                if (!UInt32.TryParse(objChildNode.InnerText, out uiAlarmOnOff))
                                {
                                    uiAlarmOnOff = System.Int32.MaxValue;
                                }
                                objCfgDvAlarmSetting.uiAlarmOnOff = uiAlarmOnOff;
                            }
                            if (string.Compare(objChildNode.Name, strTagSchedule) == 0)
                            {
                                uint uiSchedule;
                                if (!UInt32.TryParse(objChildNode.InnerText, out uiSchedule))
                                {
                                    uiSchedule = System.Int32.MaxValue;
                                }
                                objCfgDvAlarmSetting.uiSchedule = uiSchedule;
                            }
                            if (string.Compare(objChildNode.Name, strTagDate) == 0)
                            {
                                // Date and Time are copied as text without parsing, so whatever
                                // format the document uses passes through unchanged.
                                objCfgDvAlarmSetting.strDate = objChildNode.InnerText;
                            }
                            if (string.Compare(objChildNode.Name, strTagTime) == 0)
                            {
                                objCfgDvAlarmSetting.strTime = objChildNode.InnerText;
                            }
                            if (string.Compare(objChildNode.Name, strTagVolume) == 0)
                            {
                                uint uiVolume;
                                if (!UInt32.TryParse(objChildNode.InnerText, out uiVolume))
                                {
                                    uiVolume = System.Int32.MaxValue;
                                }
                                objCfgDvAlarmSetting.uiVolume = uiVolume;
                            }
                            if (string.Compare(objChildNode.Name, strTagPattern) == 0)
                            {
                                uint uiPattern;
                                if (!UInt32.TryParse(objChildNode.InnerText, out uiPattern))
                                {
                                    uiPattern = System.Int32.MaxValue;
                                }
                                objCfgDvAlarmSetting.uiPattern = uiPattern;
                            }
                            if (string.Compare(objChildNode.Name, strTagSound) == 0)
                            {
                                uint uiSound;
                                if (!UInt32.TryParse(objChildNode.InnerText, out uiSound))
                                {
                                    uiSound = System.Int32.MaxValue;
                                }
                                objCfgDvAlarmSetting.uiSound = uiSound;
                            }
                            if (string.Compare(objChildNode.Name, strTagFolderNo) == 0)
                            {
                                uint uiFolderNo;
                                if (!UInt32.TryParse(objChildNode.InnerText, out uiFolderNo))
                                {
                                    uiFolderNo = System.Int32.MaxValue;
                                }
                                objCfgDvAlarmSetting.uiFolderNo = uiFolderNo;
                            }
                            if (string.Compare(objChildNode.Name, strTagFile) == 0)
                            {
                                objCfgDvAlarmSetting.strFile = objChildNode.InnerText;
                            }
                        }
                        // An entry is added only once all its children have been scanned, and only
                        // if it passed the empty-text check above.
                        _arrAlarmSettingList.Add(objCfgDvAlarmSetting);
                    }
                }
                return _arrAlarmSettingList;
            }

            set
            {
                // The caller's list is kept by reference. Later changes to it show up in this
                // field, and the next read refills it.
                _arrAlarmSettingList = value;

                // Xmlを作る
                XmlDocument xmlDoc;
                XmlElement xmlElmAlarmSetting;
                XmlElement xmlElmAlarmOnOff;
                XmlElement xmlElmSchedule;
                XmlElement xmlElmDate;
                XmlElement xmlElmTime;
                XmlElement xmlElmVolume;
                XmlElement xmlElmPattern;
                XmlElement xmlElmSound;  //省略可能
                XmlElement xmlElmFolderNo;  //省略可能
                XmlElement xmlElmFile;  //省略可能
                XmlAttribute xmlAttributeNo;

                XmlNode xmlRoot;
                // The list node must exist. If no node comes back and the result is null, the next
                // line throws NullReferenceException.
                xmlRoot = getXmlNode(strAlarmSettingListXPath);
                // OwnerDocument is read before removeChild, which takes xmlRoot by ref and so may
                // replace that reference. The new elements must come from this document, because
                // AppendChild rejects nodes created by another XmlDocument.
                xmlDoc = xmlRoot.OwnerDocument;
                removeChild(ref xmlRoot);

                // Each item is cast to CfgDvAlarmSetting, so an item of any other type throws
                // InvalidCastException, and a null list throws in the foreach.
                foreach (CfgDvAlarmSetting objCfgDvAlarmSetting in _arrAlarmSettingList)
                {
                    xmlElmAlarmSetting = xmlDoc.CreateElement(strTagAlarmSetting);
                    // The element is attached before its attribute and children are added. That
                    // works because later changes go to the same attached node.
                    xmlRoot.AppendChild(xmlElmAlarmSetting);
                    xmlAttributeNo = xmlDoc.CreateAttribute(strxAttributeNo);
                    // The number is written in decimal, so uiNo 2 gives no="2".
                    xmlAttributeNo.InnerText = objCfgDvAlarmSetting.uiNo.ToString();
                    xmlElmAlarmSetting.SetAttributeNode(xmlAttributeNo);

                    xmlElmAlarmOnOff = xmlDoc.CreateElement(strTagAlarmOnOff);
                    xmlElmAlarmOnOff.InnerText = objCfgDvAlarmSetting.uiAlarmOnOff.ToString();
                    xmlElmAlarmSetting.AppendChild(xmlElmAlarmOnOff);

                    xmlElmSchedule = xmlDoc.CreateElement(strTagSchedule);
                    xmlElmSchedule.InnerText = objCfgDvAlarmSetting.uiSchedule.ToString();
                    xmlElmAlarmSetting.AppendChild(xmlElmSchedule);

                    xmlElmDate = xmlDoc.CreateElement(strTagDate);
                    xmlElmDate.InnerText = objCfgDvAlarmSetting.strDate;
                    xmlElmAlarmSetting.AppendChild(xmlElmDate);

                    xmlElmTime = xmlDoc.CreateElement(strTagTime);
                    // ToString() on strTime, and likewise on strFile, requires a non-null string.
                    // strDate is assigned directly.
                    xmlElmTime.InnerText = objCfgDvAlarmSetting.strTime.ToString();
                    xmlElmAlarmSetting.AppendChild(xmlElmTime);

                    xmlElmVolume = xmlDoc.CreateElement(strTagVolume);
                    xmlElmVolume.InnerText = objCfgDvAlarmSetting.uiVolume.ToString();
                    xmlElmAlarmSetting.AppendChild(xmlElmVolume);

                    xmlElmPattern = xmlDoc.CreateElement(strTagPattern);
                    xmlElmPattern.InnerText = objCfgDvAlarmSetting.uiPattern.ToString();
                    xmlElmAlarmSetting.AppendChild(xmlElmPattern);

                    // Sound, FolderNo and File are marked optional, but every entry always gets
                    // all three. Child order follows the sample XML, though the getter matches by
                    // name and would accept any order.
                    xmlElmSound = xmlDoc.CreateElement(strTagSound);
                    xmlElmSound.InnerText = objCfgDvAlarmSetting.uiSound.ToString();
                    xmlElmAlarmSetting.AppendChild(xmlElmSound);

                    xmlElmFolderNo = xmlDoc.CreateElement(strTagFolderNo);
                    xmlElmFolderNo.InnerText = objCfgDvAlarmSetting.uiFolderNo.ToString();
                    xmlElmAlarmSetting.AppendChild(xmlElmFolderNo);

                    xmlElmFile = xmlDoc.CreateElement(strTagFile);
                    xmlElmFile.InnerText = objCfgDvAlarmSetting.strFile.ToString();
                    xmlElmAlarmSetting.AppendChild(xmlElmFile);
                }
                // The rebuilt node goes back through the base setXmlNode at the same path it was
                // read from.
                setXmlNode(strAlarmSettingListXPath, xmlRoot);
            }
        }

        //XMLのイメージ
        //        <AlarmSettingList>
        //<AlarmSetting no=”1”>
        //    <AlarmOnOff>0</AlarmOnOff>
        //    <Schedule>0</Schedule>
        //    <Date>2017/04/24</Date>
        //    <Time>10:20</Time>
        //    <Volume>10</Volume>
        //    <Pattern>1</Pattern>
        //          < Sound >0</Sound>
        //            <FolderNo></FolderNo>
        //            <File></File>
        //</AlarmSetting >
        private const string strTagAlarmSetting = "AlarmSetting";
        /// <summary>
        /// Each name below is used both to match children when reading and to create elements when
        /// writing, so a change here affects both directions.
        /// </summary>
        private const string strxAttributeNo = "no";
        private const string strTagAlarmOnOff = "AlarmOnOff";
        private const string strTagSchedule = "Schedule";
        private const string strTagDate = "Date";
        private const string strTagTime = "Time";
        private const string strTagVolume = "Volume";
        private const string strTagPattern = "Pattern";
        private const string strTagSound = "Sound";
        private const string strTagFile = "File";
        private const string strTagFolderNo = "FolderNo";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XmlDocumentオブジェクト</param>
        public CfgDvElmtAlarmPlayback(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
