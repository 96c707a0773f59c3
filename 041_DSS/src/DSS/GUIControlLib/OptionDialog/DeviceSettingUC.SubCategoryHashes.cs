/*
 * Builds, for each supported device model, a table that maps a settings sub-category name to the
 * page control for it. CreateSubCategoryHash clears and refills one Hashtable per model, keyed by
 * the ToString of that model's sub-category enum, and calls the base implementation once all
 * tables are filled. Two helpers handle the RecMic2 and Directrec models. Each registers its
 * device type with a null value in per-page dictionaries shared between the helpers, then fills
 * that model's Hashtable from those dictionaries. Hashtable.Add and Dictionary.Add both throw on a
 * duplicate key, so every table and dictionary is cleared before it is filled.
 */
using System.Collections;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceSettingUC : SettingUC
    {
        /// <summary>
        /// Rebuilds every per-model table from scratch, so it can run more than once without Add
        /// failing on keys left from an earlier call. Each block clears one table and adds its
        /// pages. The number of entries differs by model: 13 for most, 15 for DS9500, 12 for DS3400
        /// and 5 for the DS2400, DS2600 and DS2700 models. The base implementation is called last,
        /// after every table below has been refilled.
        /// </summary>
        protected override void CreateSubCategoryHash()
        {
            //-------------------------------------------DS5500-------------------------------------------//
            _hstDS5500.Clear();

            // Keys are enum member names in string form, for example "CommonSettingsGeneral". A
            // lookup must use the same ToString text. A key built from another model's enum
            // matches here whenever the member name is the same, because the Hashtable compares
            // only the strings.
            _hstDS5500.Add(SubCategoryTypeDS5500.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneralDS5500);
            _hstDS5500.Add(SubCategoryTypeDS5500.Recording.ToString(), _ucRecordingDS5500);
            // The enum member Display maps to the common-settings display page. The administrative
            // display page below is keyed by a different member, AdministrativeSettingDisplay, so
            // the two never collide.
            _hstDS5500.Add(SubCategoryTypeDS5500.Display.ToString(), _ucCommonSettingsDisplayDS5500);

            // Each value is the control field as it is at this moment. If a field is null here,
            // its entry holds null, and later assigning that field does not change the table.
            _hstDS5500.Add(SubCategoryTypeDS5500.AdministrativeSettingGeneral.ToString(), _ucAdministrativeSettingsGeneralDS5500);
            _hstDS5500.Add(SubCategoryTypeDS5500.AdministrativeSettingDisplay.ToString(), _ucAdministrativeSettingsDisplayDS5500);
            _hstDS5500.Add(SubCategoryTypeDS5500.Security.ToString(), _ucSecurityDS5500);
            _hstDS5500.Add(SubCategoryTypeDS5500.WorktypeList.ToString(), _ucWorktypeListDS5500);
            _hstDS5500.Add(SubCategoryTypeDS5500.AuthorList.ToString(), _ucAuthorListDS5500);
            _hstDS5500.Add(SubCategoryTypeDS5500.Folder.ToString(), _ucFolderDS5500);
            _hstDS5500.Add(SubCategoryTypeDS5500.Dictation.ToString(), _ucDictationDS5500);
            _hstDS5500.Add(SubCategoryTypeDS5500.Button.ToString(), _ucButtonDS5500);
            _hstDS5500.Add(SubCategoryTypeDS5500.HandsFree.ToString(), _ucHandsFreeDS5500);
            // ButtonFunction is the last DS5500 page, for 13 entries in total.
            _hstDS5500.Add(SubCategoryTypeDS5500.ButtonFunction.ToString(), _ucButtonFunctionDS5500);
            //-------------------------------------------------------------------------------------------//

            //-------------------------------------------DS7000-------------------------------------------//
            _hstDS7000.Clear();

            // DS7000 uses the same 13 sub-category members as DS5500, but with its own enum and
            // its own set of controls.
            _hstDS7000.Add(SubCategoryTypeDS7000.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneralDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.Recording.ToString(), _ucRecordingDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.Display.ToString(), _ucCommonSettingsDisplayDS7000);

            _hstDS7000.Add(SubCategoryTypeDS7000.AdministrativeSettingGeneral.ToString(), _ucAdministrativeSettingsGeneralDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.AdministrativeSettingDisplay.ToString(), _ucAdministrativeSettingsDisplayDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.Security.ToString(), _ucSecurityDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.WorktypeList.ToString(), _ucWorktypeListDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.AuthorList.ToString(), _ucAuthorListDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.Folder.ToString(), _ucFolderDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.Dictation.ToString(), _ucDictationDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.Button.ToString(), _ucButtonDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.HandsFree.ToString(), _ucHandsFreeDS7000);
            _hstDS7000.Add(SubCategoryTypeDS7000.ButtonFunction.ToString(), _ucButtonFunctionDS7000);
            //-------------------------------------------------------------------------------------------//

            //-------------------------------------------DS9000-------------------------------------------//
            _hstDS9000.Clear();

            // DS9000 has the same 13-entry layout, with its own enum type and DS9000-suffixed
            // controls.
            _hstDS9000.Add(SubCategoryTypeDS9000.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneralDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.Recording.ToString(), _ucRecordingDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.Display.ToString(), _ucCommonSettingsDisplayDS9000);

            _hstDS9000.Add(SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString(), _ucAdministrativeSettingsGeneralDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString(), _ucAdministrativeSettingsDisplayDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.Security.ToString(), _ucSecurityDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.WorktypeList.ToString(), _ucWorktypeListDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.AuthorList.ToString(), _ucAuthorListDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.Folder.ToString(), _ucFolderDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.Dictation.ToString(), _ucDictationDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.Button.ToString(), _ucButtonDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.HandsFree.ToString(), _ucHandsFreeDS9000);
            _hstDS9000.Add(SubCategoryTypeDS9000.ButtonFunction.ToString(), _ucButtonFunctionDS9000);
            //-------------------------------------------------------------------------------------------//

            //-------------------------------------------DS9100-------------------------------------------//
            _hstDS9100.Clear();

            // DS9100 has the same 13 pages. The missing blank line between the common and
            // administrative groups makes no difference to the result.
            _hstDS9100.Add(SubCategoryTypeDS9100.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneralDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.Recording.ToString(), _ucRecordingDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.Display.ToString(), _ucCommonSettingsDisplayDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString(), _ucAdministrativeSettingsGeneralDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString(), _ucAdministrativeSettingsDisplayDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.Security.ToString(), _ucSecurityDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.WorktypeList.ToString(), _ucWorktypeListDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.AuthorList.ToString(), _ucAuthorListDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.Folder.ToString(), _ucFolderDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.Dictation.ToString(), _ucDictationDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.Button.ToString(), _ucButtonDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.HandsFree.ToString(), _ucHandsFreeDS9100);
            _hstDS9100.Add(SubCategoryTypeDS9100.ButtonFunction.ToString(), _ucButtonFunctionDS9100);
            //-------------------------------------------------------------------------------------------//

            //-------------------------------------------DS9500-------------------------------------------//
            _hstDS9500.Clear();

            // DS9500 starts with the same 13 pages as the models above and then adds two email
            // pages.
            _hstDS9500.Add(SubCategoryTypeDS9500.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneralDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.Recording.ToString(), _ucRecordingDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.Display.ToString(), _ucCommonSettingsDisplayDS9500);

            _hstDS9500.Add(SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString(), _ucAdministrativeSettingsGeneralDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString(), _ucAdministrativeSettingsDisplayDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.Security.ToString(), _ucSecurityDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.WorktypeList.ToString(), _ucWorktypeListDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.AuthorList.ToString(), _ucAuthorListDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.Folder.ToString(), _ucFolderDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.Dictation.ToString(), _ucDictationDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.Button.ToString(), _ucButtonDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.HandsFree.ToString(), _ucHandsFreeDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.ButtonFunction.ToString(), _ucButtonFunctionDS9500);

            // Two extra email entries exist only for DS9500 and bring its table to 15 entries. Any
            // code that loops over SubCategoryTypeDS9500 values expects these keys to be present.
            _hstDS9500.Add(SubCategoryTypeDS9500.CommonEmail.ToString(), _ucCommonSettingsEmailDS9500);
            _hstDS9500.Add(SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString(), _ucAdministrativeSettingsEmailDS9500);
            //-------------------------------------------------------------------------------------------//

            //-------------------------------------------DS3500-------------------------------------------//
            _hstDS3500.Clear();

            // DS3500 has the same 13-entry layout, with DS3500-suffixed controls.
            _hstDS3500.Add(SubCategoryTypeDS3500.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneralDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.Recording.ToString(), _ucRecordingDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.Display.ToString(), _ucCommonSettingsDisplayDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.AdministrativeSettingGeneral.ToString(), _ucAdministrativeSettingsGeneralDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.AdministrativeSettingDisplay.ToString(), _ucAdministrativeSettingsDisplayDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.Security.ToString(), _ucSecurityDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.WorktypeList.ToString(), _ucWorktypeListDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.AuthorList.ToString(), _ucAuthorListDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.Folder.ToString(), _ucFolderDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.Dictation.ToString(), _ucDictationDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.Button.ToString(), _ucButtonDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.HandsFree.ToString(), _ucHandsFreeDS3500);
            _hstDS3500.Add(SubCategoryTypeDS3500.ButtonFunction.ToString(), _ucButtonFunctionDS3500);
            //-------------------------------------------------------------------------------------------//



            //-------------------------------------------DS5000-------------------------------------------//
            _hstDS5000.Clear();

            // DS5000 is the only model here whose controls have no model suffix. Its keys still
            // come from its own SubCategoryTypeDS5000 enum.
            _hstDS5000.Add(SubCategoryTypeDS5000.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneral);
            _hstDS5000.Add(SubCategoryTypeDS5000.Recording.ToString(), _ucRecording);
            _hstDS5000.Add(SubCategoryTypeDS5000.Display.ToString(), _ucCommonSettingsDisplay);

            _hstDS5000.Add(SubCategoryTypeDS5000.AdministrativeSettingGeneral.ToString(), _ucAdministrativeSettingsGeneral);
            _hstDS5000.Add(SubCategoryTypeDS5000.AdministrativeSettingDisplay.ToString(), _ucAdministrativeSettingsDisplay);
            _hstDS5000.Add(SubCategoryTypeDS5000.Security.ToString(), _ucSecurity);
            _hstDS5000.Add(SubCategoryTypeDS5000.WorktypeList.ToString(), _ucWorktypeList);
            _hstDS5000.Add(SubCategoryTypeDS5000.AuthorList.ToString(), _ucAuthorList);
            _hstDS5000.Add(SubCategoryTypeDS5000.Folder.ToString(), _ucFolder);
            _hstDS5000.Add(SubCategoryTypeDS5000.Dictation.ToString(), _ucDictation);
            _hstDS5000.Add(SubCategoryTypeDS5000.Button.ToString(), _ucButton);
            _hstDS5000.Add(SubCategoryTypeDS5000.HandsFree.ToString(), _ucHandsFree);
            _hstDS5000.Add(SubCategoryTypeDS5000.ButtonFunction.ToString(), _ucButtonFunction);
            //-------------------------------------------------------------------------------------------//

            //-------------------------------------------DS2400-------------------------------------------//
            _hstDS2400.Clear();

            // The DS2400 family uses a smaller set: a Basic page, three common pages and a
            // programmable-button page, for 5 entries in total.
            _hstDS2400.Add(SubCategoryTypeDS2400.Basic.ToString(), _ucBasicTypeDS2400);


            // These keys use CommonSettingsRecording and CommonSettingsDisplay, not the Recording
            // and Display names used by the larger models. A lookup that uses those shorter names
            // finds nothing in this table.
            _hstDS2400.Add(SubCategoryTypeDS2400.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneralDS2400);
            _hstDS2400.Add(SubCategoryTypeDS2400.CommonSettingsRecording.ToString(), _ucCommonSettingsRecordingDS2400);
            _hstDS2400.Add(SubCategoryTypeDS2400.CommonSettingsDisplay.ToString(), _ucCommonSettingsDisplayDS2400);
            // The programmable-button page is keyed by PCLinkProgrammableButton, not by
            // ButtonFunction as in the larger models.
            _hstDS2400.Add(SubCategoryTypeDS2400.PCLinkProgrammableButton.ToString(), _ucPCLinkButtonFunctionDS2400);
            //-------------------------------------------------------------------------------------------//

            //-------------------------------------------DS2600-------------------------------------------//
            _hstDS2600.Clear();

            // DS2600 repeats the 5-entry DS2400 layout with its own enum and controls.
            _hstDS2600.Add(SubCategoryTypeDS2600.Basic.ToString(), _ucBasicTypeDS2600);

            _hstDS2600.Add(SubCategoryTypeDS2600.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneralDS2600);
            _hstDS2600.Add(SubCategoryTypeDS2600.CommonSettingsRecording.ToString(), _ucCommonSettingsRecordingDS2600);
            _hstDS2600.Add(SubCategoryTypeDS2600.CommonSettingsDisplay.ToString(), _ucCommonSettingsDisplayDS2600);
            _hstDS2600.Add(SubCategoryTypeDS2600.PCLinkProgrammableButton.ToString(), _ucPCLinkButtonFunctionDS2600);
            //-------------------------------------------------------------------------------------------//

            //-------------------------------------------DS2700-------------------------------------------//
            _hstDS2700.Clear();

            // DS2700 repeats the same 5-entry layout with DS2700-suffixed controls.
            _hstDS2700.Add(SubCategoryTypeDS2700.Basic.ToString(), _ucBasicTypeDS2700);

            _hstDS2700.Add(SubCategoryTypeDS2700.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneralDS2700);
            _hstDS2700.Add(SubCategoryTypeDS2700.CommonSettingsRecording.ToString(), _ucCommonSettingsRecordingDS2700);
            _hstDS2700.Add(SubCategoryTypeDS2700.CommonSettingsDisplay.ToString(), _ucCommonSettingsDisplayDS2700);
            _hstDS2700.Add(SubCategoryTypeDS2700.PCLinkProgrammableButton.ToString(), _ucPCLinkButtonFunctionDS2700);
            //-------------------------------------------------------------------------------------------//

            //-------------------------------------------DS3400-------------------------------------------//
            _hstDS3400.Clear();
            // DS3400 follows the larger layout but has no HandsFree entry, so it holds 12 pages.
            // Looking up "HandsFree" in this table returns null.
            _hstDS3400.Add(SubCategoryTypeDS3400.CommonSettingsGeneral.ToString(), _ucCommonSettingsGeneralDS3400);
            _hstDS3400.Add(SubCategoryTypeDS3400.Recording.ToString(), _ucRecordingDS3400);
            _hstDS3400.Add(SubCategoryTypeDS3400.Display.ToString(), _ucCommonSettingsDisplayDS3400);
            _hstDS3400.Add(SubCategoryTypeDS3400.AdministrativeSettingGeneral.ToString(), _ucAdministrativeSettingsGeneralDS3400);
            _hstDS3400.Add(SubCategoryTypeDS3400.AdministrativeSettingDisplay.ToString(), _ucAdministrativeSettingsDisplayDS3400);
            _hstDS3400.Add(SubCategoryTypeDS3400.Security.ToString(), _ucSecurityDS3400);
            _hstDS3400.Add(SubCategoryTypeDS3400.WorktypeList.ToString(), _ucWorktypeListDS3400);
            _hstDS3400.Add(SubCategoryTypeDS3400.AuthorList.ToString(), _ucAuthorListDS3400);
            _hstDS3400.Add(SubCategoryTypeDS3400.Folder.ToString(), _ucFolderDS3400);
            _hstDS3400.Add(SubCategoryTypeDS3400.Dictation.ToString(), _ucDictationDS3400);
            _hstDS3400.Add(SubCategoryTypeDS3400.Button.ToString(), _ucButtonDS3400);
            // ButtonFunction is added without a HandsFree entry before it. Among the larger models
            // it is the only one where that key is absent.
            _hstDS3400.Add(SubCategoryTypeDS3400.ButtonFunction.ToString(), _ucButtonFunctionDS3400);
            //-------------------------------------------------------------------------------------------//

            //--------------------------------------RecMic2------------------------------------//
            _dicDevTypeDirectrecCustomize.Clear();
            // All three dictionaries are cleared before any helper runs. Each helper calls
            // Dictionary.Add for its device type, and that call would throw if the key were
            // already present from an earlier build.
            _dicDevTypeDirectrecRecording.Clear();
            // The Customize and application dictionaries are shared by the RecMic2 and Directrec
            // helpers. Each DeviceType can therefore be passed to only one helper, and only once,
            // per rebuild.
            _dicDevTypeDirectrecDirectrecApp.Clear();

            // RM4110s
            CreatePageHashTableForRecmic2(DeviceType.RM4110S);
            // RM4100s	
            CreatePageHashTableForRecmic2(DeviceType.RM4100S);
            // RM4015P
            CreatePageHashTableForRecmic2(DeviceType.RM4015P);
            // RM4010P
            CreatePageHashTableForRecmic2(DeviceType.RM4010P);
            // RM4000P
            CreatePageHashTableForRecmic2(DeviceType.RM4000P);
            //--------------------------------------RecMic2------------------------------------//

            //--------------------------------------Directrec------------------------------------//

            // DR2300
            CreatePageHashTableForDirectrec(DeviceType.DR2300);
            // DR2200
            CreatePageHashTableForDirectrec(DeviceType.DR2200);
            // DR2100
            CreatePageHashTableForDirectrec(DeviceType.DR2100);
            // DR1200
            CreatePageHashTableForDirectrec(DeviceType.DR1200);

            //--------------------------------------Directrec------------------------------------//

            //--------------------------------------FootSwitch---------------------------------//
            _hstFootSwitchRS27.Clear();
            // All three foot-switch models map PedalCustomize to the same _ucPedalCustomize
            // instance, so they share a single page control.
            _hstFootSwitchRS27.Add(SubCategoryTypeFootSwitch.PedalCustomize.ToString(), _ucPedalCustomize);
            //--------------------------------------FootSwitch---------------------------------//

            //--------------------------------------FootSwitch---------------------------------//
            _hstFootSwitchRS28.Clear();
            // RS28 receives the same single PedalCustomize entry and shared control as RS27.
            _hstFootSwitchRS28.Add(SubCategoryTypeFootSwitch.PedalCustomize.ToString(), _ucPedalCustomize);
            //--------------------------------------FootSwitch---------------------------------//


            //--------------------------------------FootSwitch---------------------------------//
            _hstFootSwitchRS31.Clear();
            // RS31 follows the same pattern, which gives three tables that hold one shared
            // control.
            _hstFootSwitchRS31.Add(SubCategoryTypeFootSwitch.PedalCustomize.ToString(), _ucPedalCustomize);
            //--------------------------------------FootSwitch---------------------------------//

            base.CreateSubCategoryHash();
        }


        /// <summary>
        /// Registers a RecMic2 device type in all three per-page dictionaries and then fills its
        /// Hashtable with three entries. Calling it twice for the same type throws at the first
        /// dictionary Add.
        /// </summary>
        private void CreatePageHashTableForRecmic2(DeviceType deviceType)
        {

            // The dictionary slot for each page is created with a null value. That slot is what
            // the Hashtable entries below read from.
            _dicDevTypeDirectrecCustomize.Add(deviceType, null);
            _dicDevTypeDirectrecRecording.Add(deviceType, null);
            _dicDevTypeDirectrecDirectrecApp.Add(deviceType, null);
            // Fetches this device type's Hashtable from GetRecMicHashtable and clears it, so the
            // three Adds below start from an empty table.
            Hashtable hash = GetRecMicHashtable(deviceType);
            hash.Clear();
            // The indexer returns the dictionary value as it is now, which is null just after the
            // Add above. The Hashtable entry is therefore null, and assigning the dictionary slot
            // later does not update it.
            hash.Add(SubCategoryTypeRecmic2.Recmic2General.ToString(), _dicDevTypeDirectrecCustomize[deviceType]);
            hash.Add(SubCategoryTypeRecmic2.Recmic2Recording.ToString(), _dicDevTypeDirectrecRecording[deviceType]);
            hash.Add(SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString(), _dicDevTypeDirectrecDirectrecApp[deviceType]);

        }

        /// <summary>
        /// Like the RecMic2 helper, but a Directrec type gets only two pages. It is added to the
        /// Customize and application dictionaries and not to the Recording one.
        /// </summary>
        private void CreatePageHashTableForDirectrec(DeviceType deviceType)
        {
            // _dicDevTypeDirectrecRecording is left alone here, so Directrec types never have a
            // key in it. Indexing that dictionary with DR2300 or the other Directrec types would
            // throw KeyNotFoundException.
            _dicDevTypeDirectrecCustomize.Add(deviceType, null);
            _dicDevTypeDirectrecDirectrecApp.Add(deviceType, null);
            Hashtable hash = GetRecMicHashtable(deviceType);
            hash.Clear();
            // Keys come from SubCategoryTypeDirectrec, which has the members Customize and
            // ApplicationControl, not from the Recmic2 enum. Lookups for Directrec models must use
            // these names. Both values are null at this point, as in the RecMic2 helper.
            hash.Add(SubCategoryTypeDirectrec.Customize.ToString(), _dicDevTypeDirectrecCustomize[deviceType]);
            hash.Add(SubCategoryTypeDirectrec.ApplicationControl.ToString(), _dicDevTypeDirectrecDirectrecApp[deviceType]);
        }
    }
}
