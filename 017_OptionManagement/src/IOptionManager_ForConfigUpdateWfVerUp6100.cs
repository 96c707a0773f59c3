using System;
using System.Xml;
using System.IO;

namespace OptionManagement
{
    /// <summary>
    /// オプションマネージャエンジンの機能を提供します。
    /// </summary>
    public partial class IOptionManager
    {
        /// <summary>
        /// ConfigUpdate v6.1.0.0:デバイスエレメントにTransferLock/TransferValueの属性追加
        /// </summary>
        /// <param name="odProfile"></param>
        private void UpdateConfigFile_6_1_0_0forDvTransferAttribute(ref OdProfileData odProfile)
        {
            // Paths of the DS-2400 setting nodes that must carry TransferLock. The device name is
            // written into each path, so these strings hold no format placeholder. They cover
            // element types 101, 102 and 103, and lock a whole setting such as DateFormat rather
            // than its children.
            string[] transferLockAttributeXPathes = new string[]{
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/BeepSound",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/PowerSave",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/USBClass",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/CardSelect",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/DisableSDCardSlot",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/CueReviewSound",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/CueReviewSpeed",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"102\"]/DSSRecordingMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"102\"]/MicrophoneSensitivity",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"102\"]/VCVAMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/Backlight",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/LEDMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/Contrast",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/DateFormat",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/ClockFormat",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/Language"
            };
            // Paths of the DS-2400 nodes that must carry TransferValue. Unlike the lock list, it
            // includes the type 1 AuthorID and FolderName nodes. It also reaches into DateFormat's
            // Format and UsePCSetting children instead of naming DateFormat itself, so the two
            // lists are probed and repaired separately.
            string[] transferValueAttributeXPathes = new string[]{
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"1\"]/AuthorID",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"1\"]/FolderNameList/FolderName",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/BeepSound",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/PowerSave",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/USBClass",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/CardSelect",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/DisableSDCardSlot",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/CueReviewSound",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"101\"]/CueReviewSpeed",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"102\"]/DSSRecordingMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"102\"]/MicrophoneSensitivity",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"102\"]/VCVAMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/Backlight",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/LEDMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/Contrast",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/DateFormat/Format",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/DateFormat/UsePCSetting",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/ClockFormat",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"DS-2400\"]/ElementList/Element[@type=\"103\"]/Language"
            };
            // An empty device name is passed because these paths already name DS-2400, and
            // string.Format returns a string without placeholders unchanged. The shared overload
            // can therefore treat fixed and templated lists alike. Both arrays are then replaced
            // with new ones before the next devices are handled.
            UpdateConfigFile_6_1_0_0forDvTransferAttribute(ref odProfile, "", transferLockAttributeXPathes, transferValueAttributeXPathes);
          

            // for device DS-3400
            transferLockAttributeXPathes = new string[] {
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/BeepSound",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/PowerSave",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/USBClass",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/CardSelect",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/DisableSDCardSlot",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/CueReviewSound",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/CueReviewSpeed",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"102\"]/DSSRecordingMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"102\"]/MicrophoneSensitivity",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"102\"]/VCVAMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/Backlight",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/LEDMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/Contrast",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/DateFormat",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/ClockFormat",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/Language",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/Permission",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/SplashMessage",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/Alarm",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/SlideSwitchGuide",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"105\"]/UpperArea",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"105\"]/LowerArea",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"106\"]/Authentication",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"107\"]/AuthorList/AuthorSetup",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"107\"]/DisplayAuthorList",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"108\"]/WorktypeList/WorktypeSetup",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"108\"]/DisplayWorktypeList",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"109\"]/FolderDesign/FolderList/Folder",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"110\"]/DSSMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"110\"]/RecordingBehavior",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"110\"]/DownloadFile",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/SlideSwitch",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/RecMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting"
            };
            // TransferValue paths for the DS-3400 and DS-5000 passes, with {0} filled in by the
            // overload. Like the lock list before it, this list extends the DS-2400 set with
            // element types 104 to 112. Where the lock list names a group such as Permission,
            // Alarm, Authentication, Folder or FunctionButton, this list names the leaves beneath
            // it. For example, F1 to F3 each contribute NEWMode, STOPMode, RECMode and PLAYMode.
            // The same two arrays are passed once with DS3400 and once with DS5000, and each call
            // probes and repairs only that device's nodes.
            transferValueAttributeXPathes = new string[] {
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/BeepSound",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/PowerSave",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/USBClass",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/CardSelect",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/DisableSDCardSlot",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/CueReviewSound",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"101\"]/CueReviewSpeed",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"102\"]/DSSRecordingMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"102\"]/MicrophoneSensitivity",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"102\"]/VCVAMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/Backlight",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/LEDMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/Contrast",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/DateFormat/Format",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/DateFormat/UsePCSetting",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/ClockFormat",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"103\"]/Language",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/Permission/DeletePermission",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/Permission/MenuPermission",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/Permission/RewPermission",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/SplashMessage/SplashType",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/SplashMessage/CustomMessage",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/Alarm/AlarmError",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/Alarm/AlarmPreEnd",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/Alarm/AlarmImportant",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/Alarm/AlarmGeneral",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"104\"]/SlideSwitchGuide",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"105\"]/UpperArea/Value",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"105\"]/LowerArea/Value",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"106\"]/Authentication/AuthenticationMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"106\"]/Authentication/AuthenticationTiming",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"106\"]/Authentication/AuthenticationTryCount",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"106\"]/Authentication/UINMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"107\"]/AuthorList/AuthorSetup",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"107\"]/DisplayAuthorList",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"108\"]/WorktypeList/WorktypeSetup",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"108\"]/DisplayWorktypeList",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"109\"]/FolderDesign/FolderList/Folder/Enabled",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"109\"]/FolderDesign/FolderList/Folder/FolderName",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"109\"]/FolderDesign/FolderList/Folder/WorkType",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"109\"]/FolderDesign/FolderList/Folder/AutoLock",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"109\"]/FolderDesign/FolderList/Folder/Encryption",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"109\"]/FolderDesign/FolderList/Folder/Password",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"110\"]/DSSMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"110\"]/RecordingBehavior",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"110\"]/DownloadFile",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/SlideSwitch/SlideButtonType",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F1/NEWMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F1/STOPMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F1/RECMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F1/PLAYMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F2/NEWMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F2/STOPMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F2/RECMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F2/PLAYMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F3/NEWMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F3/STOPMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F3/RECMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/FunctionButton/FunctionButtonList/F3/PLAYMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"111\"]/RecMode/RecButtonMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting/Operation",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting/PushMode",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting/REWPedal",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting/LISTENPedal",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting/FFPedal",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting/LEFTPedal",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting/TOPPedal",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting/RIGHTPedal",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting/CENTERPedal",
                "/Profile/AuthorInformation/Device/DeviceList/Device[@name=\"{0}\"]/ElementList/Element[@type=\"112\"]/HandsFreeSetting/Model"
            };
            // DS-3400
            UpdateConfigFile_6_1_0_0forDvTransferAttribute(ref odProfile, DS3400, transferLockAttributeXPathes, transferValueAttributeXPathes);

            // DS-5000
            UpdateConfigFile_6_1_0_0forDvTransferAttribute(ref odProfile, DS5000, transferLockAttributeXPathes, transferValueAttributeXPathes);
        }

        /// <summary>
        /// ConfigUpdate v6.1.0.0:デバイスエレメントにTransferLock/TransferValueの属性追加
        /// </summary>
        /// <param name="odProfile"></param>
        private void UpdateConfigFile_6_1_0_0forDvTransferAttribute(ref OdProfileData odProfile, string deviceName, string[] transferLockAttributeXPathes, string[] transferValueAttributeXPathes)
        {
            // The profile is handled through an XmlData reference so the shared
            // isNotExistAttribute and RepairAttribute helpers can take it; RepairAttribute
            // receives it by ref.
            XmlData od = odProfile;
            // Set as soon as any listed node lacks its attribute; it alone decides whether the
            // repair pass below runs.
            bool isNotExist = false;

            // 属性が足りないか調査
            foreach(string attr in transferLockAttributeXPathes)
            {
                // For DS-2400 this returns the path as written. For the other devices it puts the
                // device name into the Device name predicate.
                string tmpXPath = string.Format(attr, deviceName);
                // Stops at the first lock path whose node lacks TransferLock, since one missing
                // attribute is enough to trigger the full repair.
                if(isNotExistAttribute(od, tmpXPath, strTransferLock))
                {
                    isNotExist = true;
                    break;
                }
            }
            // The value list is probed only when every lock path already has its attribute. If a
            // lock attribute was missing, the repair runs anyway, so a second scan would change
            // nothing.
            if(!isNotExist)
            {
                foreach(string attr in transferValueAttributeXPathes)
                {
                    string tmpXPath = string.Format(attr, deviceName);
                    // Same probe for TransferValue, again ending at the first path that reports a
                    // missing attribute.
                    if(isNotExistAttribute(od, tmpXPath, strTransferValue))
                    {
                        isNotExist = true;
                        break;
                    }
                }
            }

            // 属性が足りなければ作成してあげる
            if(isNotExist)
            {
                // transferLock
                string lockVal = "0";
                // transferLock属性追加
                foreach(string attr in transferLockAttributeXPathes)
                {
                    // Every lock path is passed to RepairAttribute with the value "0", not just
                    // the paths found missing. For example, if only the DS-2400 Backlight node
                    // lacked TransferLock, RepairAttribute is still called for all 16 DS-2400 lock
                    // paths and then for all its value paths.
                    string tmpXPath = string.Format(attr, deviceName);
                    RepairAttribute(ref od, tmpXPath, strTransferLock, lockVal);
                }

                // transferValue
                {
                    // TransferValue is given "0" on every path in the value list, and this pass
                    // runs even when only a lock attribute was missing.
                    string transferVal = "0";
                    // transferValue属性追加
                    foreach(string attr in transferValueAttributeXPathes)
                    {
                        string tmpXPath = string.Format(attr, deviceName);
                        RepairAttribute(ref od, tmpXPath, strTransferValue, transferVal);
                    }
                }
            }
        }

        /// <summary>
        /// ConfigUpdate v6.1.0.0:フットスイッチ設定のノード追加
        /// </summary>
        /// <param name="odProfile"></param>
        private Return UpdateConfigFile_6_1_0_0forDvPedalCustomize(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // The foot-switch update passes the fixed pedal name "RS-32" to
            // AppendNodeForFootSwitch and returns its result unchanged.
            return AppendNodeForFootSwitch("RS-32", ref odProfile, odDefault);
        }
             
        /// <summary>In OM6.1.0.0, Adds the extended keyboard settings </summary>       
        /// <param name="odProfile">Object data to update</param>     
        /// <param name="odDefault">Source data for update</param>
        /// <returns> </returns>
        private Return UpdateConfigFile_6_1_0_0forKeyboardSettings(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Any exception below ends the method with retError, for example a null node
            // dereferenced when an expected Keyboard, Category or Command element is absent.
            // Changes already made stay in the profile, so a failure in the strTm pass leaves the
            // strDm ExtendedKeyboard in place.
            try
            {
                // Two passes: index 0 handles the strDm branch and index 1 the strTm branch. The
                // index also picks which default command is merged and which stroke may be
                // cleared.
                for (int targetDevice = 0; targetDevice < 2; targetDevice++)
                {
                    string target = targetDevice == 0 ? strDm : strTm;
                  
                    // strUsKeyboardXPath is formatted with the branch name to locate the parent
                    // node that holds the user's Keyboard node.
                    string targetNodePath = string.Format(strUsKeyboardXPath, target);

                    System.Xml.XmlNode oProfileNode = odProfile.getXmlNode(targetNodePath);
                    // When that parent is missing, the method returns retSuccess at once, so a
                    // missing strDm parent also skips the strTm pass.
                    if (oProfileNode == null) { return Return.retSuccess; }

                    System.Xml.XmlNode oOldKeyboardNode = oProfileNode.SelectSingleNode("Keyboard");
                    // The ExtendedKeyboard element is created by the profile's own XmlDocument so
                    // it can be appended there. It starts as a copy of the current Keyboard's
                    // children and attributes, keeping the user's existing assignments.
                    System.Xml.XmlElement appendElement = odProfile.XML.CreateElement("ExtendedKeyboard");
                    appendElement.InnerXml = oOldKeyboardNode.InnerXml;
                    foreach (XmlAttribute oKeyboardAttribute in oOldKeyboardNode.Attributes)
                    {
                        appendElement.SetAttribute(oKeyboardAttribute.Name, oKeyboardAttribute.Value);
                    }

                    // The default data holds an ExtendedKeyboard at the same path, and only its
                    // extra command parts are taken. The same path string is reused at the end to
                    // find the profile's ExtendedKeyboard nodes.
                    string appendElementPath = string.Format(strUsKeyboardXPath, target) + "/ExtendedKeyboard";
                    System.Xml.XmlNode oDefaultKeyboardNode = odDefault.getXmlNode(appendElementPath);

                    //デフォルト設定から拡張登録されている１つのストロークを抜き出しておきます。                  
                    string strokeProhibiting = string.Empty;
                    if (targetDevice == 0)
                    {
                        // For strDm, the default's category 4 ExtraCommandList is copied into a
                        // new element of the same name and added to the copied category 4. Only
                        // its children are copied, not its attributes. The stroke of command 407
                        // in that list is read into strokeProhibiting as the stroke to test for
                        // clashes.
                        System.Xml.XmlNode defaultProhibitiveElement = oDefaultKeyboardNode.SelectSingleNode("Category[@type='4']/ExtraCommandList");
                        System.Xml.XmlElement appendElementProhibitive = odProfile.XML.CreateElement(defaultProhibitiveElement.Name);
                        appendElementProhibitive.InnerXml = defaultProhibitiveElement.InnerXml;
                        // Category 4 must already exist in the copied Keyboard content; if it does
                        // not, SelectSingleNode yields null and the catch returns retError.
                        appendElement.SelectSingleNode("Category[@type='4']").AppendChild(appendElementProhibitive);
                        GetAttribute(defaultProhibitiveElement.SelectSingleNode("Command[@id='407']"), "@storoke", out strokeProhibiting);
                    }
                    else
                    {
                        // For strTm, the whole default category 5 is copied with its children and
                        // attributes and appended as a new category under ExtendedKeyboard.
                        System.Xml.XmlNode defaultSpecialElement = oDefaultKeyboardNode.SelectSingleNode("Category[@type='5']");
                        System.Xml.XmlElement appendElementSpecial = odProfile.XML.CreateElement(defaultSpecialElement.Name);
                        appendElementSpecial.InnerXml = defaultSpecialElement.InnerXml;
                        foreach (XmlAttribute oElement in defaultSpecialElement.Attributes)
                        {
                            appendElementSpecial.SetAttribute(oElement.Name, oElement.Value);
                        }
                        appendElement.AppendChild(appendElementSpecial);
                        // Command 504 in category 5's CommandList supplies the stroke to test for
                        // this branch.
                        GetAttribute(defaultSpecialElement.SelectSingleNode("CommandList/Command[@id='504']"), "@storoke", out strokeProhibiting);
                    }

                    //以前のキーボードストロークに登録されていないかを調査しておきます。                   
                    bool isExixtedRegisterdStroke = false;
                    // Searches categories 1 to 4 of the user's existing keyboard, in both
                    // CommandList and ExtraCommandList, for a command whose stroke equals the
                    // newly added one. Both the inner and outer loops stop at the first hit.
                    for (int category = 1; category <= 4; category++)
                    {
                        // Paths come from a fixed /Profile/{branch}/UserSetting/Keyboard/Keyboard
                        // prefix plus the category number; category 2, for example, yields
                        // .../Category[@type='2']/CommandList/Command.
                        string xPath = string.Format("/Profile/{0}/UserSetting/Keyboard/Keyboard/Category[@type='{1}']", target, category) + "/CommandList/Command";
                        foreach (System.Xml.XmlNode oSpecialCommand in odProfile.getXmlNodes(xPath))
                        {
                            string oldStroke;
                            GetAttribute(oSpecialCommand, "@storoke", out oldStroke);

                            // The comparison ignores case, so a default stroke "Ctrl+F1" and a
                            // stored "ctrl+f1" count as the same key combination.
                            if (string.Compare(strokeProhibiting, oldStroke, true) == 0)
                            {
                                isExixtedRegisterdStroke = true;
                                break;
                            }
                        }
                        if (isExixtedRegisterdStroke)
                        {
                            break;
                        }
                        else
                        {
                            // A category's extra commands are checked only when its regular
                            // commands gave no match.
                            string xPath2 = string.Format("/Profile/{0}/UserSetting/Keyboard/Keyboard/Category[@type='{1}']", target, category) + "/ExtraCommandList/Command";
                            foreach (System.Xml.XmlNode oProhibitiveCommand in odProfile.getXmlNodes(xPath2))
                            {
                                string oldProhibitive;
                                GetAttribute(oProhibitiveCommand, "@storoke", out oldProhibitive);

                                if (string.Compare(strokeProhibiting, oldProhibitive, true) == 0)
                                {
                                    isExixtedRegisterdStroke = true;
                                    break;
                                }
                            }
                            if (isExixtedRegisterdStroke)
                            {
                                break;
                            }
                        }
                    }

                    //以前のストロークに登録されていれば空にします。                   
                    if (isExixtedRegisterdStroke)
                    {
                        // On a clash, the added command keeps its place but its stroke is set to
                        // empty, so it does not take over a key combination the user already has.
                        // The lookup runs on appendElement, the detached copy, so the default data
                        // is not touched.
                        if (targetDevice == 0)
                        {
                            // For strDm the cleared stroke belongs to command 407 in category 4's
                            // ExtraCommandList, the command read from the defaults earlier.
                            SetAttribute(appendElement.SelectSingleNode("Category[@type='4']/ExtraCommandList/Command[@id='407']"), "@storoke", "");
                        }
                        else
                        {
                            // For strTm it is command 504 in category 5's CommandList, matching
                            // the stroke tested above.
                            SetAttribute(appendElement.SelectSingleNode("Category[@type='5']/CommandList/Command[@id='504']"), "@storoke", "");
                        }
                    }

                    // The new element goes after any existing children of the keyboard parent.
                    oProfileNode.AppendChild(appendElement);
                    // Every ExtendedKeyboard node at this path is fetched, and all matches after
                    // the first are removed so only one remains. If the profile already had one
                    // and matches arrive in document order, the earlier node survives and the copy
                    // just added is removed, so rerunning the update does not pile up duplicates.
                    System.Xml.XmlNodeList delNodes = odProfile.getXmlNodes(appendElementPath);
                    if (delNodes != null)
                    {
                        for (int i = 1; i < delNodes.Count; i++)
                        {
                            // RemoveChild requires each extra match to be a direct child of
                            // oProfileNode; a match elsewhere throws and is reported as retError.
                            oProfileNode.RemoveChild(delNodes[i]);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // The exception itself is discarded; callers only see retError.
                return Return.retError;
            }

            // Reached only after both branches finish without an exception, or when one returned
            // early because its keyboard parent is absent.
            return Return.retSuccess;
        }


        /// <summary>In OM6.1.0.0, Updates the function button settings of the devices </summary>       
        /// <param name="odProfile">Object data to update</param>     
        /// <returns> </returns>
        private Return UpdateConfigFile_6_1_0_0forDVFunctionButton(ref OdProfileData odProfile)
        {
            return UpdateConfigFile_6_0_0_2forDVFunctionButton(ref odProfile);
        }


        /// <summary>In OM6.1.0.0, Adds the adaptation data folders for FolderDesign function </summary>       
        /// <param name="odProfile">Object data to update</param>     
        /// <param name="odDefault">Source data for update</param>
        /// <returns> </returns>
        private Return UpdateConfigFile_6_1_0_0forAdaptationDataFolder(ref OdProfileData odProfile, OdDefaultData odDefault)
        {

            // Each of the two profile branches gets one FolderDesign folder: strDm the folder
            // numbered 20 and strTm the folder numbered 125. Each number is formatted into
            // strFdFolderXPath together with the branch name.
            string[] targets = { strDm, strTm };

            foreach (string target in targets)
            {
                string nodePath = string.Empty;
                // Any target other than strDm takes the else branch, which with this array means
                // only strTm.
                if (target.Equals(strDm))
                {
                    nodePath = string.Format(strFdFolderXPath, target, 20u);//(20,"WordProcessor Conversion Adaptation Data"); 
                }
                else
                {
                    nodePath = string.Format(strFdFolderXPath, target, 125u);//(125,"Transcriptionist Scanned Source Document");                    
                }
                // The folder node is appended under the branch's folder-list parent, built from
                // strFdFolderAppendXPath.
                string addNodePath = string.Format(strFdFolderAppendXPath, target);

                // The default data is passed as the source of the node to insert, and the profile
                // is the document that receives it.
                Return ret = AppendNode(nodePath, addNodePath, ref odProfile, odDefault);
                // Only retError stops the loop, returning at once, so a strDm failure skips strTm;
                // any other result moves on to the next branch.
                if (ret == Return.retError) { return ret; }
            }

            // Reached when neither append returned retError; their individual results are not
            // passed on.
            return Return.retSuccess;
        }



        /// <summary>In OM6.1.0.0, Adds the forwarded data folder for FolderDesign function </summary>       
        /// <param name="odProfile">Object data to update</param>     
        /// <param name="odDefault">Source data for update</param>
        /// <returns> </returns>
        private Return UpdateConfigFile_6_1_0_0forForwardedFolder(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Only the strTm branch receives folder 126; there is no strDm counterpart in this
            // step.
            string nodePath = string.Format(strFdFolderXPath, strTm, 126u); //(126, "After Auto Forwarding Data");
            string addNodePath = string.Format(strFdFolderAppendXPath, strTm);
            // Unlike the two-branch folder step, AppendNode's result is returned directly,
            // whatever it is.
            return AppendNode(nodePath, addNodePath, ref odProfile, odDefault);
        }


        /// <summary>
        /// In OM6.1.0.0当ファイル固有のメソッド。<br/>
        /// ExtraAdaptationRuleを適応。
        /// </summary>
        /// <param name="odProfile">オプション管理ファイル</param>
        /// <param name="odDefault">デフォルトファイル</param>
        /// <returns>処理結果(リターンコード)</returns>
        private Return UpdateConfigFile_6_1_0_0forAdaptationRuleList(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Appends the node found at WfVRGeneralRuleListXPath under the parent at
            // WfVRGeneralAdaptationXPath and returns AppendNode's result unchanged.
            return AppendNode(
                WfVRGeneralRuleListXPath,
                WfVRGeneralAdaptationXPath,
                ref odProfile, odDefault);
        }



        /// <summary> Append of Node(Profile) </summary>
        /// <param name="targetNodePath"> Target path </param>
        /// <param name="targetParentNodePath"> Path of parent node where object node is to be added  </param>              
        /// <param name="odProfile">Object data of node addition </param>
        /// <param name="odDefault"> Update source data </param>                
        /// <returns> OD_SUCCESS : Processing OK, OD_FAILED; Processing NG </returns>
        private Return AppendNode(string targetNodePath, string targetParentNodePath, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // A ref argument must match the parameter's type exactly, so the profile is held in an
            // XmlData local and passed by ref to the XmlData overload. Afterwards it is written
            // back, so the caller sees any reference that overload sets.
            XmlData tmpPro = odProfile;
            // Because tmpPro is typed XmlData, this call binds to the XmlData overload and cannot
            // bind back to this one.
            Return ret = AppendNode(targetNodePath, targetParentNodePath,
                ref tmpPro, (XmlData)odDefault);
            // The local is converted back to OdProfileData so the caller's ref variable receives
            // it.
            odProfile = (OdProfileData)tmpPro;
            return ret;
        }


        /// <summary> Append of Node(default) </summary>
        /// <param name="targetNodePath"> Target path </param>
        /// <param name="targetParentNodePath"> Path of parent node where object node is to be added  </param>              
        /// <param name="odProfile">Object data of node addition </param>
        /// <param name="odDefault"> Update source data </param>                
        /// <returns> OD_SUCCESS : Processing OK, OD_FAILED; Processing NG </returns>
        private Return AppendNode(string targetNodePath, string targetParentNodePath, ref OdAppliData odProfile, OdDefaultAppliData odDefault)
        {
            // Same adapter for application data: OdAppliData and OdDefaultAppliData are handed to
            // the XmlData overload through a local. The resulting reference is converted back into
            // the caller's variable.
            XmlData tmpAppli = odProfile;
            Return ret = AppendNode(targetNodePath, targetParentNodePath,
                ref tmpAppli, (XmlData)odDefault);
            // Written back even when the inner call reports retError, so the caller always holds
            // what the inner call left.
            odProfile = (OdAppliData)tmpAppli;
            return ret;
        }
    }
}
