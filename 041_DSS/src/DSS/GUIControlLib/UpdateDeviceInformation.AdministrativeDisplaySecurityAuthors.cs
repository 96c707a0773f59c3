/*
 * Builds and writes three groups of administrative settings for one device: the display-area and
 * LED colour settings, the security settings, and the author profile list. Each group has a Create
 * method and an Update method. The Create method finds that group's option element in the device's
 * XML data and reads the current record from the device. It snapshots the record with Clone,
 * rewrites fields on the record itself wherever IsLocked or IsTransfer calls for it, and returns
 * the record only if a compare method finds a difference from the snapshot. The matching Update
 * method writes a non-null record back with UpdateOption.DSS_ID_SELLOCK, inside an
 * AutoCriticalSection on the device's storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceProcess;

using DSS;
using DSS.DeviceOperation;

using OptionManagement;

namespace DSS.GUIControlLib
{
    ///--------------------------
    /// UpdateDeviceInformation ///
    ///--------------------------
    /// <summary>
    /// Update elements on administrative device information list.
    /// </summary>
    partial class UpdateDeviceInformation
    {
        // ADVANCE DISPLAY SETTING /////////////////////////////////////////////////////////////
        /// <summary>
        /// Create administrative display info object for device update.
        /// </summary>
        /// <param name="targetDevice"> target device.</param>
        /// <param name="optDevice"> xml data of device.</param>
        /// <returns>administrative display info after update.</returns>
        private AdvancedDisplaySetting CreateUpdateAdministrativeDisplayInfo(Device targetDevice, CfgDvDevice optDevice)
        {
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeDisplayInfo", "GetXMLData");
            CfgDvElmtAdmDisplay adminDisplay = null;
            // Scans the device's element table and keeps the first value whose type is exactly
            // CfgDvElmtAdmDisplay. A subclass of that type would not match, because the test
            // compares types rather than using a cast check.
            foreach (DictionaryEntry hstElement in optDevice.hstElementList)
            {
                if (hstElement.Value.GetType() == typeof(CfgDvElmtAdmDisplay))
                {
                    // Get settings from xml data.
                    adminDisplay = (CfgDvElmtAdmDisplay)hstElement.Value;
                    break;
                }
            }
            // With no display element in the XML data there is nothing to apply, so null tells the
            // caller to skip the update.
            if (adminDisplay == null)
            {
                return null;
            }

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeDisplayInfo", "GetDeviceData");
            // The device read, the field rewrites and the comparison all run inside this block.
            // The using statement disposes the section on every exit path, including the early
            // null returns below.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                // When the section reports it is not enabled, the device is not read at all and
                // null is returned, the same result as "no change".
                if (!critical.IsEnable())
                {
                    return null;
                }

                AdvancedDisplaySetting advanceData = null;
                // The device fills advanceData through an out parameter. This object is the one
                // rewritten below and, if anything changed, returned to the caller.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out advanceData);
                if (advanceData == null)
                {
                    return null;
                }

                // Create update data for compare.
                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeDisplayInfo", "CreateUpdateData");
                // Snapshot taken before any field is rewritten. It keeps the values as read from
                // the device, so IsUpdateAdvancedDisplaySetting can tell whether the rewrites
                // below changed anything.
                AdvancedDisplaySetting updateData = (AdvancedDisplaySetting)advanceData.Clone();

                bool group_RemoteControl;
                // The upper area's group/user pair decides both its lock flag and whether its area
                // value is forced onto the device. The same local is reused for each later area
                // with that area's own pair.
                group_RemoteControl = IsLocked(adminDisplay.strUpperAreaGroup, adminDisplay.strUpperAreaUser);
                // A lock setting the device reports as DSS_ID_UNDEFINED is left untouched. Any
                // other value is replaced by ON when the pair is locked and OFF otherwise, so a
                // previously ON lock can be turned OFF here.
                if (advanceData.upperAreaLockSetting != LockSetting.DSS_ID_UNDEFINED)
                {
                    advanceData.upperAreaLockSetting = group_RemoteControl ? LockSetting.DSS_ID_ON : LockSetting.DSS_ID_OFF;
                }
                if (advanceData.upperAreaSetting != DisplayAreaSetting.DSS_ID_UNDEFINED)
                {
                    // The area value is written when the area is locked or when IsTransfer accepts
                    // the area's transfer value. Otherwise the device keeps its current area
                    // setting.
                    if (group_RemoteControl || IsTransfer(adminDisplay.uiUpperAreaTransferValue))
                    {
                        // Maps the numeric option code to a display-area value: 0 OFF, 1 MENU, 2
                        // REMAIN, 3 TIME, 4 INPUT_SIGNAL, 5 to 14 the sports and big-character
                        // variants, and 255 DSS_ID_INVALID. For example, uiUpperArea 7 gives
                        // BIG_CHARACTER. A code outside these values, such as 20, matches no
                        // branch and leaves the setting as read.
                        if (adminDisplay.uiUpperArea == 1)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.MENU;
                        }
                        else if (adminDisplay.uiUpperArea == 0)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.OFF;
                        }
                        else if (adminDisplay.uiUpperArea == 3)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.TIME;
                        }
                        else if (adminDisplay.uiUpperArea == 4)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.INPUT_SIGNAL;
                        }
                        else if (adminDisplay.uiUpperArea == 2)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.REMAIN;
                        }
                        else if (adminDisplay.uiUpperArea == 255)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.DSS_ID_INVALID;
                        }
                        else if (adminDisplay.uiUpperArea == 5)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.SPORTS_24H;
                        }
                        else if (adminDisplay.uiUpperArea == 6)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.SPORTS_12H;
                        }
                        else if (adminDisplay.uiUpperArea == 7)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.BIG_CHARACTER;
                        }
                        else if (adminDisplay.uiUpperArea == 8)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.SPORTS_REMAIN;
                        }
                        else if (adminDisplay.uiUpperArea == 9)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.SPORTS_REMAIN_24H;
                        }
                        else if (adminDisplay.uiUpperArea == 10)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.SPORTS_REMAIN_12H;
                        }
                        else if (adminDisplay.uiUpperArea == 11)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.BIG_CHARACTER_TIME_ONLY;
                        }
                        else if (adminDisplay.uiUpperArea == 12)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.BIG_CHARACTER_REMAIN;
                        }
                        else if (adminDisplay.uiUpperArea == 13)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.BIG_CHARACTER_REMAIN_ONLY;
                        }
                        else if (adminDisplay.uiUpperArea == 14)
                        {
                            advanceData.upperAreaSetting = DisplayAreaSetting.BIG_CHARACTER_INPUT_SIGNAL_ONLY;
                        }
                    }
                }

                // The middle area follows the same rules and code table as the upper area, using
                // its own group/user pair, transfer value and area code.
                group_RemoteControl = IsLocked(adminDisplay.strMiddleAreaGroup, adminDisplay.strMiddleAreaUser);
                if (advanceData.middleAreaLockSetting != LockSetting.DSS_ID_UNDEFINED)
                {
                    advanceData.middleAreaLockSetting = group_RemoteControl ? LockSetting.DSS_ID_ON : LockSetting.DSS_ID_OFF;
                }
                if (advanceData.middleAreaSetting != DisplayAreaSetting.DSS_ID_UNDEFINED)
                {
                    if (group_RemoteControl || IsTransfer(adminDisplay.uiMiddleAreaTransferValue))
                    {
                        if (adminDisplay.uiMiddleArea == 1)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.MENU;
                        }
                        else if (adminDisplay.uiMiddleArea == 0)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.OFF;
                        }
                        else if (adminDisplay.uiMiddleArea == 3)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.TIME;
                        }
                        else if (adminDisplay.uiMiddleArea == 4)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.INPUT_SIGNAL;
                        }
                        else if (adminDisplay.uiMiddleArea == 2)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.REMAIN;
                        }
                        else if (adminDisplay.uiMiddleArea == 255)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.DSS_ID_INVALID;
                        }
                        else if (adminDisplay.uiMiddleArea == 5)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.SPORTS_24H;
                        }
                        else if (adminDisplay.uiMiddleArea == 6)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.SPORTS_12H;
                        }
                        else if (adminDisplay.uiMiddleArea == 7)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.BIG_CHARACTER;
                        }
                        else if (adminDisplay.uiMiddleArea == 8)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.SPORTS_REMAIN;
                        }
                        else if (adminDisplay.uiMiddleArea == 9)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.SPORTS_REMAIN_24H;
                        }
                        else if (adminDisplay.uiMiddleArea == 10)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.SPORTS_REMAIN_12H;
                        }
                        else if (adminDisplay.uiMiddleArea == 11)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.BIG_CHARACTER_TIME_ONLY;
                        }
                        else if (adminDisplay.uiMiddleArea == 12)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.BIG_CHARACTER_REMAIN;
                        }
                        else if (adminDisplay.uiMiddleArea == 13)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.BIG_CHARACTER_REMAIN_ONLY;
                        }
                        else if (adminDisplay.uiMiddleArea == 14)
                        {
                            advanceData.middleAreaSetting = DisplayAreaSetting.BIG_CHARACTER_INPUT_SIGNAL_ONLY;
                        }
                    }
                }

                // The lower area repeats the same lock, transfer and code mapping, using the
                // lower-area fields of the XML element.
                group_RemoteControl = IsLocked(adminDisplay.strLowerAreaGroup, adminDisplay.strLowerAreaUser);
                if (advanceData.lowerAreaLockSetting != LockSetting.DSS_ID_UNDEFINED)
                {
                    advanceData.lowerAreaLockSetting = group_RemoteControl ? LockSetting.DSS_ID_ON : LockSetting.DSS_ID_OFF;
                }
                if (advanceData.lowerAreaSetting != DisplayAreaSetting.DSS_ID_UNDEFINED)
                {
                    if (group_RemoteControl || IsTransfer(adminDisplay.uiLowerAreaTransferValue))
                    {
                        if (adminDisplay.uiLowerArea == 1)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.MENU;
                        }
                        else if (adminDisplay.uiLowerArea == 0)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.OFF;
                        }
                        else if (adminDisplay.uiLowerArea == 3)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.TIME;
                        }
                        else if (adminDisplay.uiLowerArea == 4)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.INPUT_SIGNAL;
                        }
                        else if (adminDisplay.uiLowerArea == 2)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.REMAIN;
                        }
                        else if (adminDisplay.uiLowerArea == 255)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.DSS_ID_INVALID;
                        }
                        else if (adminDisplay.uiLowerArea == 5)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.SPORTS_24H;
                        }
                        else if (adminDisplay.uiLowerArea == 6)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.SPORTS_12H;
                        }
                        else if (adminDisplay.uiLowerArea == 7)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.BIG_CHARACTER;
                        }
                        else if (adminDisplay.uiLowerArea == 8)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.SPORTS_REMAIN;
                        }
                        else if (adminDisplay.uiLowerArea == 9)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.SPORTS_REMAIN_24H;
                        }
                        else if (adminDisplay.uiLowerArea == 10)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.SPORTS_REMAIN_12H;
                        }
                        else if (adminDisplay.uiLowerArea == 11)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.BIG_CHARACTER_TIME_ONLY;
                        }
                        else if (adminDisplay.uiLowerArea == 12)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.BIG_CHARACTER_REMAIN;
                        }
                        else if (adminDisplay.uiLowerArea == 13)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.BIG_CHARACTER_REMAIN_ONLY;
                        }
                        else if (adminDisplay.uiLowerArea == 14)
                        {
                            advanceData.lowerAreaSetting = DisplayAreaSetting.BIG_CHARACTER_INPUT_SIGNAL_ONLY;
                        }
                    }
                }

                // One group/user pair governs the LED colour lock. Its result is also passed to
                // all three SetLedColorSetting calls, so locking LED colour forces the
                // overwrite-record, insert-record and play colours together.
                group_RemoteControl = IsLocked(adminDisplay.LedColorGroup, adminDisplay.LedColorUser);
                if (advanceData.LedColorLockSetting != LockSetting.DSS_ID_UNDEFINED)
                {
                    advanceData.LedColorLockSetting = group_RemoteControl ? LockSetting.DSS_ID_ON : LockSetting.DSS_ID_OFF;
                }
                // Each call rewrites one LED colour field of advanceData through ref. The boolean
                // each call returns is not read here; the later comparison detects the change
                // instead.
                SetLedColorSetting(
                    adminDisplay.LedColorOverwriteRec,
                    adminDisplay.LedColorOverwriteRecTransferValue,
                    group_RemoteControl,
                    ref advanceData.LedColorOverwriteRec);
                SetLedColorSetting(
                    adminDisplay.LedColorInsertRec,
                    adminDisplay.LedColorInsertRecTransferValue,
                    group_RemoteControl,
                    ref advanceData.LedColorInsertRec);
                SetLedColorSetting(
                    adminDisplay.LedColorPlay,
                    adminDisplay.LedColorPlayTransferValue,
                    group_RemoteControl,
                    ref advanceData.LedColorPlay);

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeDisplayInfo", "StartCompareData");
                // Returns the rewritten record only when at least one compared field differs from
                // the snapshot. If every rewrite produced the value already on the device, the
                // method ends with null and no write is needed.
                if (IsUpdateAdvancedDisplaySetting(updateData, advanceData))
                {
                    return advanceData;
                }
            }

            // Reached when nothing changed. The caller's Update method treats this null as "do not
            // write".
            return null;
        }

        /// <summary>
        /// Set led color setting.
        /// </summary>
        /// <param name="optionLedColor">value of option data.</param>
        /// <param name="optionLedColorTransferValue">transfer option data of option data.</param>
        /// <param name="isLocked">true if device group is locked,false otherwise.</param
        /// <param name="deviceLedColor">value of led color.</param>
        /// <returns>true when led color updated,false otherwise.</returns>
        private bool SetLedColorSetting(
            uint optionLedColor,
            uint optionLedColorTransferValue,
            bool isLocked,
            ref LedColor deviceLedColor)
        {
            // Rewrites one LED colour in place and reports whether it assigned a value. A colour
            // the device reports as DSS_ID_UNDEFINED is never touched.
            bool isUpdated = false;
            if (deviceLedColor != LedColor.DSS_ID_UNDEFINED)
            {
                // Same gate as the display areas: the lock result from the caller or an accepted
                // transfer value lets the option colour overwrite the device colour.
                if (isLocked || IsTransfer(optionLedColorTransferValue))
                {
                    // Option codes 0 to 5 map to OFF, GREEN, YELLOW, RED, RGB and BACKLIGHT. For
                    // example, 3 sets RED and returns true. Any other code leaves the colour
                    // unchanged and the method returns false.
                    if (optionLedColor == 0)
                    {
                        deviceLedColor = LedColor.OFF;
                        isUpdated = true;
                    }
                    else if (optionLedColor == 1)
                    {
                        deviceLedColor = LedColor.GREEN;
                        isUpdated = true;
                    }
                    else if (optionLedColor == 2)
                    {
                        deviceLedColor = LedColor.YELLOW;
                        isUpdated = true;
                    }
                    else if (optionLedColor == 3)
                    {
                        deviceLedColor = LedColor.RED;
                        isUpdated = true;
                    }
                    else if (optionLedColor == 4)
                    {
                        deviceLedColor = LedColor.RGB;
                        isUpdated = true;
                    }
                    else if (optionLedColor == 5)
                    {
                        deviceLedColor = LedColor.BACKLIGHT;
                        isUpdated = true;
                    }
                }
            }
            // isUpdated is true when a code was written, even if it equals the colour already
            // stored. It does not mean the value actually changed.
            return isUpdated;
        }

        /// <summary>
        /// Compare before and after update data of administrative display info.
        /// </summary>
        /// <param name="compareData1">administrative display info before update.</param>
        /// <param name="compareData2">administrative display info after update.</param>
        /// <returns>Before and after data of administrative display info compare results.</returns>
        private bool IsUpdateAdvancedDisplaySetting(AdvancedDisplaySetting compareData1, AdvancedDisplaySetting compareData2)
        {
            // Compares the ten fields the Create method can rewrite and returns true at the first
            // difference. Fields not listed here are not compared, so a change to any other field
            // would not trigger a write.
            if (compareData1.upperAreaLockSetting != compareData2.upperAreaLockSetting)
            {
                return true;
            }
            if (compareData1.upperAreaSetting != compareData2.upperAreaSetting)
            {
                return true;
            }
            if (compareData1.middleAreaLockSetting != compareData2.middleAreaLockSetting)
            {
                return true;
            }
            if (compareData1.middleAreaSetting != compareData2.middleAreaSetting)
            {
                return true;
            }
            if (compareData1.lowerAreaLockSetting != compareData2.lowerAreaLockSetting)
            {
                return true;
            }
            if (compareData1.lowerAreaSetting != compareData2.lowerAreaSetting)
            {
                return true;
            }
            if (compareData1.LedColorLockSetting != compareData2.LedColorLockSetting)
            {
                return true;
            }
            if (compareData1.LedColorOverwriteRec != compareData2.LedColorOverwriteRec)
            {
                return true;
            }
            if (compareData1.LedColorInsertRec != compareData2.LedColorInsertRec)
            {
                return true;
            }
            if (compareData1.LedColorPlay != compareData2.LedColorPlay)
            {
                return true;
            }
            // Every compared field matched the snapshot, so nothing needs to be sent to the
            // device.
            return false;
        }

        /// <summary>
        /// Update administrative display lock info on storage.
        /// </summary>
        /// <param name="targetDevice"> target device.</param>
        /// <param name="advancedDisplay">administrative display info after update.</param>
        private void UpdateAdministrativeDisplayLockInfo(Device targetDevice, AdvancedDisplaySetting advancedDisplay)
        {
            // A missing device or a null record, which is what the Create method returns when
            // nothing changed, ends the call without touching storage.
            if (targetDevice == null || advancedDisplay == null)
            {
                return;
            }

            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                Log.Output(Log.LogType.Info, CLASSNAME, "UpdateAdministrativeDisplayLockInfo", "UpdateData");
                // The write happens only while the critical section reports it is enabled.
                // Otherwise the call returns silently and the record is not applied.
                if (!critical.IsEnable())
                {
                    return;
                }
                // Writes the whole display record back with the DSS_ID_SELLOCK update option,
                // under the same critical section type used when the record was read.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(
                    advancedDisplay,
                    UpdateOption.DSS_ID_SELLOCK);
            }
        }

        ///=======================================
        /// the part of a process of SYSTEM 3 page 
        ///=======================================
        /// <summary>
        /// Create administrative security info object for device update.
        /// </summary>
        /// <param name="targetDevice">target device.</param>
        /// <param name="optDevice">xml data of device.</param>
        /// <returns>administrative security info after update.</returns>

        // SECURITY SETTING /////////////////////////////////////////////////////////////
        private SecuritySetting CreateUpdateAdministrativeSecurityInfo(Device targetDevice, CfgDvDevice optDevice)
        {
            // Follows the same find-element, read, snapshot, rewrite and compare sequence as the
            // display method, this time for the security record and the CfgDvElmtAdmSecurity
            // element.
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeSecurityInfo", "GetXMLData");
            CfgDvElmtAdmSecurity adminSecurity = null;
            // The first value whose type is exactly CfgDvElmtAdmSecurity is used. If none exists,
            // the method returns null before the device is touched.
            foreach (DictionaryEntry hstElement in optDevice.hstElementList)
            {
                if (hstElement.Value.GetType() == typeof(CfgDvElmtAdmSecurity))
                {
                    // Get settings from xml data.
                    adminSecurity = (CfgDvElmtAdmSecurity)hstElement.Value;
                    break;
                }
            }
            if (adminSecurity == null)
            {
                return null;
            }

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeSecurityInfo", "GetDeviceData");
            // Reading and rewriting the security record happen inside one critical section. If it
            // is not enabled, or the device returns no record, the result is null.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                if (!critical.IsEnable())
                {
                    return null;
                }

                SecuritySetting security = null;
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out security);
                if (security == null)
                {
                    return null;
                }

                // Create update data for compare.
                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeSecurityInfo", "CreateUpdateData");
                // This clone holds the security values as read, for IsUpdateSecuritySetting to
                // compare against after the rewrites below.
                SecuritySetting updateData = (SecuritySetting)security.Clone();

                bool group_RemoteControl;
                // The authentication group/user pair governs four fields: the authentication lock,
                // PIN support, PIN timing, and the mistake count and UIN unlock that follow.
                group_RemoteControl = IsLocked(adminSecurity.strAuthenticationGroup, adminSecurity.strAuthenticationUser);
                if (security.authenticationLockSetting != LockSetting.DSS_ID_UNDEFINED)
                {
                    security.authenticationLockSetting = group_RemoteControl ? LockSetting.DSS_ID_ON : LockSetting.DSS_ID_OFF;
                }
                // PIN support is rewritten only when the device reports a defined value. Option
                // code 0 means OFF and any non-zero code means ON, so 1 and 7 both give ON.
                if (security.supportPINAuthentication != OnOffSetting.DSS_ID_UNDEFINED)
                {
                    if (group_RemoteControl || IsTransfer(adminSecurity.uiAuthenticationPINcodeTransferValue))
                    {
                        if (adminSecurity.uiAuthenticationPINcode == 0)
                        {
                            security.supportPINAuthentication = OnOffSetting.OFF;
                        }
                        else
                        {
                            security.supportPINAuthentication = OnOffSetting.ON;
                        }
                    }
                }

                // PIN timing maps code 0 to EACH_INITIALIZE and 1 to ONLY_POWER_ON. Any other code
                // leaves the device's timing as read.
                if (security.pinAuthenticationTiming != Timing.DSS_ID_UNDEFINED)
                {
                    if (group_RemoteControl || IsTransfer(adminSecurity.uiAuthenticationTimingTransferValue))
                    {
                        if (adminSecurity.uiAuthenticationTiming == 0)
                        {
                            security.pinAuthenticationTiming = Timing.EACH_INITIALIZE;
                        }
                        else if (adminSecurity.uiAuthenticationTiming == 1)
                        {
                            security.pinAuthenticationTiming = Timing.ONLY_POWER_ON;
                        }
                    }
                }

                // A stored count of 250 is treated like the undefined markers of the other fields
                // and is never overwritten. Any other stored count can be replaced.
                if (security.pinAuthenticationCount != 250)
                {
                    if (group_RemoteControl || IsTransfer(adminSecurity.uiMistakeCountTransferValue))
                    {
                        // The uint option value is narrowed to a byte. In the default unchecked
                        // context only the low eight bits survive, so 256 would become 0.
                        security.pinAuthenticationCount = (byte)adminSecurity.uiMistakeCount;
                    }
                }

                // UIN unlock uses the same zero-is-OFF, non-zero-is-ON rule as PIN support and is
                // still gated by the authentication lock result.
                if (security.enableUINUnlock != OnOffSetting.DSS_ID_UNDEFINED)
                {
                    if (group_RemoteControl || IsTransfer(adminSecurity.uiUINUnlockTransferValue))
                    {
                        if (adminSecurity.uiUINUnlock == 0)
                        {
                            security.enableUINUnlock = OnOffSetting.OFF;
                        }
                        else
                        {
                            security.enableUINUnlock = OnOffSetting.ON;
                        }
                    }
                }

                // A separate group/user pair governs data-loss prevention. It sets that lock flag
                // and gates the read-only mode below independently of the authentication pair.
                group_RemoteControl = IsLocked(adminSecurity.strDataLossPreventionGroup, adminSecurity.strDataLossPreventionUser);
                if (security.dataLossPreventionLockSetting != LockSetting.DSS_ID_UNDEFINED)
                {
                    security.dataLossPreventionLockSetting = group_RemoteControl ? LockSetting.DSS_ID_ON : LockSetting.DSS_ID_OFF;
                }
                // Read-only mode is set OFF for code 0 and ON for any other code, unless the
                // device reports it as DSS_ID_UNDEFINED.
                if (security.enableReadOnlyMode != OnOffSetting.DSS_ID_UNDEFINED)
                {
                    if (group_RemoteControl || IsTransfer(adminSecurity.uiDlpReadOnlyModeTransferValue))
                    {
                        if (adminSecurity.uiDlpReadOnlyMode == 0)
                        {
                            security.enableReadOnlyMode = OnOffSetting.OFF;
                        }
                        else
                        {
                            security.enableReadOnlyMode = OnOffSetting.ON;
                        }
                    }
                }

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeSecurityLockInfo", "StartCompareData");
                // The rewritten security record is returned only when a compared field differs
                // from the snapshot. Otherwise the method falls through to null.
                if (IsUpdateSecuritySetting(updateData, security))
                {
                    return security;
                }
            }

            // Null here means either nothing changed or a precondition above failed. Both cases
            // lead the Update method to skip the write.
            return null;
        }

        /// <summary>
        /// Compare before and after update data of administrative security info.
        /// </summary>
        /// <param name="compareData1">administrative security info before update.</param>
        /// <param name="compareData2">administrative security info after update.</param>
        /// <returns>Before and after data of administrative security info compare results.</returns>
        private bool IsUpdateSecuritySetting(SecuritySetting compareData1, SecuritySetting compareData2)
        {
            // Checks the seven security fields the Create method can rewrite, in order, and
            // returns true on the first mismatch.
            if (compareData1.authenticationLockSetting != compareData2.authenticationLockSetting)
            {
                return true;
            }
            if (compareData1.supportPINAuthentication != compareData2.supportPINAuthentication)
            {
                return true;
            }
            if (compareData1.pinAuthenticationTiming != compareData2.pinAuthenticationTiming)
            {
                return true;
            }
            if (compareData1.pinAuthenticationCount != compareData2.pinAuthenticationCount)
            {
                return true;
            }
            if (compareData1.enableUINUnlock != compareData2.enableUINUnlock)
            {
                return true;
            }
            if (compareData1.dataLossPreventionLockSetting != compareData2.dataLossPreventionLockSetting)
            {
                return true;
            }
            if (compareData1.enableReadOnlyMode != compareData2.enableReadOnlyMode)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Update administrative security lock info on storage.
        /// </summary>
        /// <param name="targetDevice"> target device.</param>
        /// <param name="securityData">administrative security info after update.</param>
        private void UpdateAdministrativeSecurityLockInfo(Device targetDevice, SecuritySetting securityData)
        {
            // A null record from the Create method means no change, so the call returns without
            // opening a critical section.
            if (targetDevice == null || securityData == null)
            {
                return;
            }

            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                Log.Output(Log.LogType.Info, CLASSNAME, "UpdateAdministrativeSecurityLockInfo", "UpdateData");
                if (!critical.IsEnable())
                {
                    return;
                }
                // Writes the full security record back using the same DSS_ID_SELLOCK option as the
                // other two groups.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(
                    securityData,
                    UpdateOption.DSS_ID_SELLOCK);
            }
        }

        // AUTHER PROFILE LIST /////////////////////////////////////////////////////////////
        /// <summary>
        /// Create administrative author info object for device update.
        /// </summary>
        /// <param name="targetDevice"> target device.</param>
        /// <param name="optDevice"> xml data of device.</param>
        /// <param name="optManager">option manager.</param>
        /// <returns>administrative author info after update.</returns>
        private AuthorProfileList CreateUpdateAdministrativeAuthorInfo(Device targetDevice, CfgDvDevice optDevice, OptionManager optManager)
        {
            // Builds the author profile list from two sources: the CfgDvElmtAdmAuthorList element
            // in the device's XML data, and the author ID list obtained from the option manager
            // before the device is read.
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeAuthorInfo", "GetXMLData");
            CfgDvElmtAdmAuthorList adminAuthor = null;
            foreach (DictionaryEntry hstElement in optDevice.hstElementList)
            {
                if (hstElement.Value.GetType() == typeof(CfgDvElmtAdmAuthorList))
                {
                    // Get settings from xml data.
                    adminAuthor = (CfgDvElmtAdmAuthorList)hstElement.Value;
                    break;
                }
            }
            if (adminAuthor == null)
            {
                return null;
            }

            //Reflect the CfgWfAuthor Id List in the Machine management profile.
            CfgWfAuthor wfAuthor = null;
            ((IOptionManager)optManager).GetCfgWfAuthor(out wfAuthor);

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeAuthorInfo", "GetDeviceData");
            // The option manager's author list is fetched outside this section. Only the device
            // read and the rewrite of its author record are guarded by it.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                if (!critical.IsEnable())
                {
                    return null;
                }

                AuthorProfileList authorProfileList = null;
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out authorProfileList);
                if (authorProfileList == null)
                {
                    return null;
                }


                // Create update data for compare.
                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeAuthorInfo", "CreateUpdateData");
                // Snapshot of the author record as read. The rewrites below assign new arrays
                // rather than editing the existing ones, and IsUpdateAuthorProfileList compares
                // those arrays against this clone.
                AuthorProfileList updateData = (AuthorProfileList)authorProfileList.Clone();

                bool group_RemoteControl;
                // The author-list setup pair governs the profile lock flag and whether the author
                // ID list is rebuilt. The display pair is evaluated separately further down.
                group_RemoteControl = IsLocked(adminAuthor.strAuthorListSetupGroup, adminAuthor.strAuthorListSetupUser);
                if (authorProfileList.authorProfileLockSetting != LockSetting.DSS_ID_UNDEFINED)
                {
                    authorProfileList.authorProfileLockSetting = group_RemoteControl ? LockSetting.DSS_ID_ON : LockSetting.DSS_ID_OFF;
                }
                // The author list is rebuilt when setup is locked or its transfer value is
                // accepted. Unlike the other fields, this rebuild has no undefined-value check on
                // the device side. Before the rebuild, the active index is preset to 65535 and
                // stays there when no transferred ID matches the primary author.
                if (group_RemoteControl || IsTransfer(adminAuthor.uiAuthorListSetupAuthorTransferValue))
                {
                    //Initialization of the primary auth + 1 number of active===================
                    authorProfileList.activeAuthorProfileList = 0 + 65535;

                    // With no author source, or an empty source list, the device list is cleared:
                    // the count becomes 0, both arrays become empty, and the active index stays at
                    // 65535.
                    if (wfAuthor == null
                            || wfAuthor.arrAuthorIDList == null
                            || wfAuthor.arrAuthorIDList.Count == 0)
                    {
                        //There is no change in list. It is cleared
                        authorProfileList.numOfAuthorProfileList = 0;
                        authorProfileList.authorIDList = new string[] { };
                        authorProfileList.priorityLevelList = new byte[] { };
                    }
                    else
                    {
                        //The number of the transferred items is set.""
                        int count = 0;
                        // First pass: counts the entries whose uiTransferToDevice is non-zero and
                        // records the position, among those entries only, of the one whose ID
                        // equals the primary author. For example, with A (transfer), B (no
                        // transfer) and C (transfer) and primary C, the active index becomes 1 and
                        // the count becomes 2.
                        for (int i = 0; i < wfAuthor.arrAuthorIDList.Count; i++)
                        {
                            CfgWfAuthorID cfgId = (CfgWfAuthorID)wfAuthor.arrAuthorIDList[i];
                            if (cfgId.uiTransferToDevice != 0)
                            {
                                // string.CompareTo performs a culture-sensitive comparison, and a
                                // result of 0 counts as a match. If several transferred IDs match,
                                // the last one sets the active index.
                                if (cfgId.strId.CompareTo(adminAuthor.strAuthorListPrimaryAuthor) == 0)
                                {
                                    authorProfileList.activeAuthorProfileList = (ushort)count;
                                }
                                count++;
                            }
                        }
                        // The count is narrowed to ushort and then used to size both arrays, so
                        // both arrays always hold exactly the number of transferred entries.
                        authorProfileList.numOfAuthorProfileList = (ushort)count;

                        //The list to transfer is set.
                        authorProfileList.authorIDList = new string[authorProfileList.numOfAuthorProfileList];
                        authorProfileList.priorityLevelList = new byte[authorProfileList.numOfAuthorProfileList];
                        // Second pass: copies the transferred entries in order into the compact
                        // arrays. i walks the full source list, while j advances only for copied
                        // entries. In the A/B/C example the ID array becomes A, C.
                        for (int i = 0, j = 0; i < wfAuthor.arrAuthorIDList.Count; i++)
                        {
                            CfgWfAuthorID cfgId = (CfgWfAuthorID)wfAuthor.arrAuthorIDList[i];
                            if (cfgId.uiTransferToDevice != 0)
                            {
                                authorProfileList.authorIDList[j] = cfgId.strId;
                                // The priority is narrowed from uint to byte. Index j lines up
                                // with the ID array, so each priority stays paired with its author
                                // ID.
                                authorProfileList.priorityLevelList[j] = (byte)cfgId.uiPriority;
                                j++;
                            }
                        }
                    }
                }

                // The author-list display pair governs the prompt lock and prompt setting,
                // independently of the setup pair used above.
                group_RemoteControl = IsLocked(adminAuthor.strAuthorListDisplayGroup, adminAuthor.strAuthorListDisplayUser);
                if (authorProfileList.promptLockSetting != LockSetting.DSS_ID_UNDEFINED)
                {
                    authorProfileList.promptLockSetting = group_RemoteControl ? LockSetting.DSS_ID_ON : LockSetting.DSS_ID_OFF;
                }
                // The prompt setting is rewritten only if the device reports a defined value. Code
                // 0 gives OFF and any other code gives ON.
                if (authorProfileList.promptSetting != OnOffSetting.DSS_ID_UNDEFINED)
                {
                    if (group_RemoteControl || IsTransfer(adminAuthor.uiAuthorListDisplayTransferValue))
                    {
                        if (adminAuthor.uiAuthorListDisplay == 0)
                        {
                            authorProfileList.promptSetting = OnOffSetting.OFF;
                        }
                        else
                        {
                            authorProfileList.promptSetting = OnOffSetting.ON;
                        }
                    }
                }

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeAuthorInfo", "StartCompareData");
                // The rebuilt record is returned when the lock flags, the active index, the lists
                // or the prompt fields differ from the snapshot.
                if (IsUpdateAuthorProfileList(updateData, authorProfileList))
                {
                    return authorProfileList;
                }
            }

            return null;
        }

        /// <summary>
        /// Compare before and after update data of administrative author info.
        /// </summary>
        /// <param name="compareData1">administrative author info before update.</param>
        /// <param name="compareData2">administrative author info after update.</param>
        /// <returns>Before and after data of administrative author info compare results.</returns>
        private bool IsUpdateAuthorProfileList(AuthorProfileList compareData1, AuthorProfileList compareData2)
        {
            // Returns true at the first difference. Order: profile lock, then the list block
            // (active index, counts, array lengths, array contents), then the prompt lock and
            // prompt setting.
            if (compareData1.authorProfileLockSetting != compareData2.authorProfileLockSetting)
            {
                return true;
            }
            {
                // Both arguments are cloned so that null arrays can be replaced with empty ones on
                // the clones rather than on the arguments. As a result, a null list and an empty
                // list compare as equal.
                AuthorProfileList copyData1 = (AuthorProfileList)compareData1.Clone();
                AuthorProfileList copyData2 = (AuthorProfileList)compareData2.Clone();

                if (copyData1.authorIDList == null)
                {
                    copyData1.authorIDList = new string[] { };
                }
                if (copyData2.authorIDList == null)
                {
                    copyData2.authorIDList = new string[] { };
                }
                if (copyData1.priorityLevelList == null)
                {
                    copyData1.priorityLevelList = new byte[] { };
                }
                if (copyData2.priorityLevelList == null)
                {
                    copyData2.priorityLevelList = new byte[] { };
                }
                // The active index is compared first, so two records with identical lists but
                // different primary positions, such as 1 versus 65535, count as changed.
                if (copyData1.activeAuthorProfileList != copyData2.activeAuthorProfileList)
                {
                    return true;
                }
                // Any mismatch in the stored count or either array length counts as a change. This
                // also guarantees that both arrays have equal lengths before the index loops below
                // run.
                if (copyData1.numOfAuthorProfileList != copyData2.numOfAuthorProfileList
                    || copyData1.authorIDList.Length != copyData2.authorIDList.Length
                    || copyData1.priorityLevelList.Length != copyData2.priorityLevelList.Length)
                {
                    return true;
                }
                for (int i = 0; i < copyData1.authorIDList.Length; i++)
                {
                    // The string inequality operator compares values, so equal IDs held in
                    // different string instances match. Order matters: A, C and C, A count as a
                    // change.
                    if (copyData1.authorIDList[i] != copyData2.authorIDList[i])
                    {
                        return true;
                    }
                }
                for (int i = 0; i < copyData1.priorityLevelList.Length; i++)
                {
                    if (copyData1.priorityLevelList[i] != copyData2.priorityLevelList[i])
                    {
                        return true;
                    }
                }
            }
            // The prompt fields are read from the original arguments. The clones were needed only
            // for the null-tolerant list comparison.
            if (compareData1.promptLockSetting != compareData2.promptLockSetting)
            {
                return true;
            }
            if (compareData1.promptSetting != compareData2.promptSetting)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Update administrative author lock info on storage.
        /// </summary>
        /// <param name="targetDevice"> target device.</param>
        /// <param name="authorProfileList">administrative author info after update.</param>
        private void UpdateAdministrativeAuthorLockInfo(Device targetDevice, AuthorProfileList authorProfileList)
        {
            // As with the other two groups, a null record from the Create method means there is
            // nothing to write.
            if (targetDevice == null || authorProfileList == null)
            {
                return;
            }

            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                Log.Output(Log.LogType.Info, CLASSNAME, "UpdateAdministrativeAuthorLockInfo", "UpdateData");
                if (!critical.IsEnable())
                {
                    return;
                }

                // Writes the rebuilt author record, including the new arrays and active index,
                // back to the device with the DSS_ID_SELLOCK update option.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(
                    authorProfileList,
                    UpdateOption.DSS_ID_SELLOCK);
            }
        }

    }
}
