/*
 * Decides which toolbar buttons of the device settings control are shown and which are enabled,
 * based on the current device type in _enumDeviceType and the selected subcategory string in
 * selectSubCategory. Subcategories are matched by comparing that string with enum member names
 * produced by ToString, so only an exact name match counts. The load/update and job-number checks
 * also open an AutoCriticalSection on the target device and ask IsEnable before enabling anything.
 * The visibility methods pick between the dropdown and plain variants of each button, and the
 * enabling methods then set both variants alike. Each method reads the shared fields when it is
 * called, so it has to run again after the device type or subcategory changes.
 */
using DSS.DeviceOperation;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceSettingUC : SettingUC
    {
        /// <summary>
        /// Computes one flag and applies it to all four load/update controls. A DS5000 with a
        /// PC-link or button-function subcategory is disabled without touching the device.
        /// Otherwise the device is locked and queried: a busy device, a USB device failing the mode
        /// test, or a serial device disables the buttons.
        /// </summary>
        private void SetToolLoadUpdateButtonEnable()
        {
            // Starts as true, so each path below can only clear it, and any case not caught stays
            // enabled.
            bool enable = true;
            // The device type must be DS5000. Because the test compares names as strings, a
            // subcategory named PCLink, ButtonFunction or PCLinkProgrammableButton matches here
            // whichever enum the name came from.
            if (this._enumDeviceType == DeviceSettingUC.DeviceType.DS5000 && (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.ButtonFunction.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.ButtonFunction.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.ButtonFunction.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.ButtonFunction.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.ButtonFunction.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.ButtonFunction.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.ButtonFunction.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2400.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2400.PCLinkProgrammableButton.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2600.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2600.PCLinkProgrammableButton.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2700.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2700.PCLinkProgrammableButton.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.PCLink.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.ButtonFunction.ToString()))
            {
                enable = false;
            }
            else
            {
                // The device object is looked up from the current type, so calls below act on
                // whichever device the control now shows.
                Device targetDevice = this.GetTargetDevice(this._enumDeviceType);
                // The using block disposes the critical section when the block ends, including
                // when GetType or GetMode throw, so the device is not left held.
                using (AutoCriticalSection autoCriticalSection = new AutoCriticalSection(targetDevice))
                {
                    // When IsEnable is false, the else branch disables the buttons and the device
                    // is neither typed nor queried for its mode.
                    if (autoCriticalSection.IsEnable())
                    {
                        // This value only satisfies the out parameter; GetType overwrites it, and
                        // it is read only when GetType returns SUCCESS.
                        DeviceTypeKind pType = default(DeviceTypeKind);
                        // If GetType does not return SUCCESS, enable keeps its initial true. Device
                        // types other than USB and SERIAL also leave it true. So an unclassified
                        // or unrecognised connection never disables the buttons here.
                        if (targetDevice.GetType(out pType) == DSS.DeviceOperation.ResultCode.SUCCESS)
                        {
                            // Only USB devices go on to the mode-flag test; serial devices are
                            // disabled outright below.
                            if (pType == DeviceTypeKind.USB)
                            {
                                uint pModeFlags;
                                targetDevice.GetMode(out pModeFlags);
                                // Enabled only when bit 0 is set and bit 4 is clear. For example,
                                // flags 0x01 keep the buttons enabled, 0x11 disables them because
                                // bit 4 is set, and 0x00 disables them because bit 0 is clear.
                                if ((pModeFlags & 1U) == 0U || (pModeFlags & 16U) != 0U)
                                    enable = false;
                            }
                            else if (pType == DeviceTypeKind.SERIAL)
                                enable = false;
                        }
                    }
                    else
                        enable = false;
                }
            }
            // Both the dropdown (tsrddb) and plain (tsrdbtn) controls get the same state, since
            // the visibility methods below decide which of the two the user sees.
            this.tsrddbLoad.Enabled = enable;
            this.tsrddbUpdate.Enabled = enable;
            this.tsrdbtnLoad.Enabled = enable;
            this.tsrdbtnUpdate.Enabled = enable;
        }

        /// <summary>
        /// Unlike load/update, reset starts disabled and is enabled only when the selected
        /// subcategory name appears in the list for the current device type. No device lock is
        /// taken, so the result depends only on the two fields.
        /// </summary>
        private void SetToolResetButtonEnable()
        {
            bool enable = false;
            // A device type with no case, and the RS types at the end, fall out of the switch with
            // the flag still false.
            switch (this._enumDeviceType)
            {
                case DeviceSettingUC.DeviceType.DS5500:
                    // Twelve names for DS5500; the same twelve appear for DS7000, DS9000, DS9100,
                    // DS3500 and DS5000, each checked against its own enum.
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.Recording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.Display.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.Dictation.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.AdministrativeSettingGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.AdministrativeSettingDisplay.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.Security.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.AuthorList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.WorktypeList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.Folder.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.Button.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5500.HandsFree.ToString())
                        enable = true;
                    break;
                case DeviceSettingUC.DeviceType.DS7000:
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.Recording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.Display.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.Dictation.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.AdministrativeSettingGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.AdministrativeSettingDisplay.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.Security.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.AuthorList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.WorktypeList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.Folder.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.Button.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS7000.HandsFree.ToString())
                        enable = true;
                    break;
                case DeviceSettingUC.DeviceType.DS9000:
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.Recording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.Display.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.Dictation.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.Security.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.AuthorList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.WorktypeList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.Folder.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.Button.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9000.HandsFree.ToString())
                        enable = true;
                    break;
                case DeviceSettingUC.DeviceType.DS9100:
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.Recording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.Display.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.Dictation.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.Security.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.AuthorList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.WorktypeList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.Folder.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.Button.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9100.HandsFree.ToString())
                        enable = true;
                    break;
                case DeviceSettingUC.DeviceType.DS9500:
                    // DS9500 adds four names beyond the common twelve, CommonEmail,
                    // WirelessNetwork, WirelessDownload and AdministrativeSettingsEmail, so reset
                    // is also offered on those pages.
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.Recording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.Display.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.CommonEmail.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.Dictation.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.Security.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.AuthorList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.WorktypeList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.Folder.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.Button.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.WirelessNetwork.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.WirelessDownload.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS9500.HandsFree.ToString())
                        enable = true;
                    break;
                case DeviceSettingUC.DeviceType.DS3500:
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.Recording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.Display.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.Dictation.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.AdministrativeSettingGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.AdministrativeSettingDisplay.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.Security.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.AuthorList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.WorktypeList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.Folder.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.Button.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3500.HandsFree.ToString())
                        enable = true;
                    break;
                // DS2400, DS2500 and DS2800 share this case and the DS2400 names. A DS2500 or
                // DS2800 subcategory therefore enables reset only if its string equals one of
                // these three DS2400 member names.
                case DeviceSettingUC.DeviceType.DS2400:
                case DeviceSettingUC.DeviceType.DS2500:
                case DeviceSettingUC.DeviceType.DS2800:
                    // Only the three common-settings pages (general, recording, display) count for
                    // this family; PC-link pages keep reset disabled.
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2400.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2400.CommonSettingsRecording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2400.CommonSettingsDisplay.ToString())
                        enable = true;
                    break;
                case DeviceSettingUC.DeviceType.DS2600:
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2600.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2600.CommonSettingsRecording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2600.CommonSettingsDisplay.ToString())
                        enable = true;
                    break;
                case DeviceSettingUC.DeviceType.DS2700:
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2700.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2700.CommonSettingsRecording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS2700.CommonSettingsDisplay.ToString())
                        enable = true;
                    break;
                case DeviceSettingUC.DeviceType.DS3400:
                    // The DS3400 list has eleven names and no HandsFree, so reset stays disabled
                    // on a HandsFree page for this type.
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.Recording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.Display.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.Dictation.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.AdministrativeSettingGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.AdministrativeSettingDisplay.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.Security.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.AuthorList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.WorktypeList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.Folder.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS3400.Button.ToString())
                        enable = true;
                    break;
                case DeviceSettingUC.DeviceType.DS5000:
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.CommonSettingsGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.Recording.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.Display.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.Dictation.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.AdministrativeSettingGeneral.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.AdministrativeSettingDisplay.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.Security.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.AuthorList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.WorktypeList.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.Folder.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.Button.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDS5000.HandsFree.ToString())
                        enable = true;
                    break;
                // The four DR types allow reset only on the Customize page.
                case DeviceSettingUC.DeviceType.DR1200:
                case DeviceSettingUC.DeviceType.DR2100:
                case DeviceSettingUC.DeviceType.DR2200:
                case DeviceSettingUC.DeviceType.DR2300:
                    // The same Customize check decides in SetToolDirectrecButtonVisible whether
                    // the plain load/update/reset buttons are shown.
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDirectrec.Customize.ToString())
                        enable = true;
                    break;
                // The five RM types allow reset on the general and recording pages only, matching
                // the names that SetToolRecmic2ButtonVisible uses to show these buttons.
                case DeviceSettingUC.DeviceType.RM4000P:
                case DeviceSettingUC.DeviceType.RM4010P:
                case DeviceSettingUC.DeviceType.RM4015P:
                case DeviceSettingUC.DeviceType.RM4100S:
                case DeviceSettingUC.DeviceType.RM4110S:
                    if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeRecmic2.Recmic2General.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeRecmic2.Recmic2Recording.ToString())
                        enable = true;
                    break;
                // RS27, RS28 and RS31 are listed with an immediate break, so reset stays disabled
                // for them.
                case DeviceSettingUC.DeviceType.RS27:
                case DeviceSettingUC.DeviceType.RS28:
                case DeviceSettingUC.DeviceType.RS31:
                    break;
            }
            // Both reset variants get the same flag; which one is visible is set by the visibility
            // methods.
            this.tsrddbReset.Enabled = enable;
            this.tsrdbtnReset.Enabled = enable;
        }

        /// <summary>
        /// Enables the job-number button only for the listed DS device types, and then only when a
        /// critical section on the device's job-master object reports IsEnable. Other device types
        /// never take the lock and keep the button disabled.
        /// </summary>
        private void SetToolSetJobNumberButtonEnable()
        {
            bool enable = false;
            // The grouping parentheses do not change the result; the whole test is an OR across
            // eleven DS device types.
            if (this._enumDeviceType == DeviceSettingUC.DeviceType.DS5500 || this._enumDeviceType == DeviceSettingUC.DeviceType.DS7000 || (this._enumDeviceType == DeviceSettingUC.DeviceType.DS9000 || this._enumDeviceType == DeviceSettingUC.DeviceType.DS9100) || (this._enumDeviceType == DeviceSettingUC.DeviceType.DS9500 || this._enumDeviceType == DeviceSettingUC.DeviceType.DS3500) || (this._enumDeviceType == DeviceSettingUC.DeviceType.DS5000 || this._enumDeviceType == DeviceSettingUC.DeviceType.DS2800 || (this._enumDeviceType == DeviceSettingUC.DeviceType.DS2700 || this._enumDeviceType == DeviceSettingUC.DeviceType.DS2600)) || (this._enumDeviceType == DeviceSettingUC.DeviceType.DS2500 || this._enumDeviceType == DeviceSettingUC.DeviceType.DS2400 || this._enumDeviceType == DeviceSettingUC.DeviceType.DS3400))
            {
                // This section passes DeviceObjectKind.JobMaster, unlike the load/update section,
                // which is opened with the device alone.
                using (AutoCriticalSection autoCriticalSection = new AutoCriticalSection(this.GetTargetDevice(this._enumDeviceType), DeviceObjectKind.JobMaster))
                {
                    if (autoCriticalSection.IsEnable())
                        enable = true;
                }
            }
            // Set even when the type check fails, so switching from a DS type to another type
            // clears a previously enabled button.
            this.tsrdbtnSetJobNumber.Enabled = enable;
        }

        /// <summary>
        /// Chooses the visibility layout by device family: one method for the IsRecMic1Type family,
        /// one for the IsRecMic2Type family, and the dropdown layout for all others.
        /// </summary>
        private void SetToolStripButtonVisible()
        {
            if (this.IsRecMic1Type(this._enumDeviceType))
            {
                this.SetToolDirectrecButtonVisible();
            }
            else
            {
                // The early return skips the plain-button hiding and the two helper calls below,
                // so the Recmic2 layout is left as its own method set it.
                if (this.IsRecMic2Type(this._enumDeviceType))
                {
                    this.SetToolRecmic2ButtonVisible();
                    return;
                }
                // Plain buttons are hidden first; the two helper calls run after this, so any
                // visibility they set on the same controls wins.
                bool visible = false;
                this.tsrdbtnLoad.Visible = visible;
                this.tsrdbtnUpdate.Visible = visible;
                this.tsrdbtnReset.Visible = visible;
                this.tsrdbtnImport.Visible = visible;
                this.tsrdbtnExport.Visible = visible;
                this.SetToolLoadUpdateResetButtonVisible();
                this.SetToolJobNumberButtonVisible();
            }
        }

        /// <summary>
        /// The net effect hides the dropdown variants, the separator and the job-number button. On
        /// the Customize page it shows plain load, update and reset and hides import and export; on
        /// any other page it shows only import and export.
        /// </summary>
        private void SetToolDirectrecButtonVisible()
        {
            bool showPlainButtons = true;
            this.tsrddbLoad.Visible = !showPlainButtons;
            this.tsrddbUpdate.Visible = !showPlainButtons;
            this.tsrddbReset.Visible = !showPlainButtons;
            this.tsrdSeparaterDS5000.Visible = !showPlainButtons;
            this.tsrdbtnSetJobNumber.Visible = !showPlainButtons;
            // These true values are overwritten below for all five plain buttons, so only the
            // later assignments decide what is shown.
            this.tsrdbtnLoad.Visible = showPlainButtons;
            this.tsrdbtnUpdate.Visible = showPlainButtons;
            this.tsrdbtnReset.Visible = showPlainButtons;
            this.tsrdbtnImport.Visible = showPlainButtons;
            this.tsrdbtnExport.Visible = showPlainButtons;
            bool showDeviceButtons = false;
            // Customize is the only subcategory that shows device buttons here, in step with the
            // reset check for the DR types.
            if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeDirectrec.Customize.ToString())
                showDeviceButtons = true;
            this.tsrdbtnLoad.Visible = showDeviceButtons;
            this.tsrdbtnUpdate.Visible = showDeviceButtons;
            this.tsrdbtnReset.Visible = showDeviceButtons;
            // Import and export are always the opposite of load, update and reset, so exactly one
            // of the two groups is visible.
            this.tsrdbtnImport.Visible = !showDeviceButtons;
            this.tsrdbtnExport.Visible = !showDeviceButtons;
        }

        /// <summary>
        /// Same layout as SetToolDirectrecButtonVisible, but two subcategories show the device
        /// buttons. For example, Recmic2Recording shows load, update and reset and hides import and
        /// export, while any other page shows only import and export.
        /// </summary>
        private void SetToolRecmic2ButtonVisible()
        {
            bool showPlainButtons = true;
            this.tsrddbLoad.Visible = !showPlainButtons;
            this.tsrddbUpdate.Visible = !showPlainButtons;
            this.tsrddbReset.Visible = !showPlainButtons;
            this.tsrdSeparaterDS5000.Visible = !showPlainButtons;
            this.tsrdbtnSetJobNumber.Visible = !showPlainButtons;
            this.tsrdbtnLoad.Visible = showPlainButtons;
            this.tsrdbtnUpdate.Visible = showPlainButtons;
            this.tsrdbtnReset.Visible = showPlainButtons;
            this.tsrdbtnImport.Visible = showPlainButtons;
            this.tsrdbtnExport.Visible = showPlainButtons;
            bool showDeviceButtons = false;
            // These two names match the ones that enable reset for the RM types, so a visible
            // reset button on these pages can also be enabled.
            if (this.selectSubCategory == DeviceSettingUC.SubCategoryTypeRecmic2.Recmic2General.ToString() || this.selectSubCategory == DeviceSettingUC.SubCategoryTypeRecmic2.Recmic2Recording.ToString())
                showDeviceButtons = true;
            this.tsrdbtnLoad.Visible = showDeviceButtons;
            this.tsrdbtnUpdate.Visible = showDeviceButtons;
            this.tsrdbtnReset.Visible = showDeviceButtons;
            // As in the Directrec layout, import and export take the opposite state, so the two
            // groups never show together.
            this.tsrdbtnImport.Visible = !showDeviceButtons;
            this.tsrdbtnExport.Visible = !showDeviceButtons;
        }
    }
}
