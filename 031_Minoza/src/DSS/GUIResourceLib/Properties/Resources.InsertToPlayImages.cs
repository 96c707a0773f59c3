namespace DSS.GUIResourceLib.Properties {
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Insert_Off {
            // Every getter in this class uses the same two steps. It looks the literal name up
            // through ResourceManager with resourceCulture, then casts the result. Nothing is
            // cached in this class, so each read of a property goes back to ResourceManager. Code
            // that draws the image repeatedly can keep the returned reference rather than reading
            // the property on every paint.
            get {
                // If the resource set has no entry named "IO_Insert_Off", GetObject returns null.
                // The cast then passes the null through, so the property yields null instead of
                // throwing. Callers that draw the result directly need the entry to exist.
                object obj = ResourceManager.GetObject("IO_Insert_Off", resourceCulture);
                // This is a direct cast, not "as". An entry of another type stored under this
                // name, such as an Icon, throws InvalidCastException here rather than returning
                // null.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Insert_Off_200percent {
            get {
                // The 200percent image is a separate entry. This class never chooses between it
                // and IO_Insert_Off by display scale, so the caller has to pick the property that
                // fits the current DPI.
                object obj = ResourceManager.GetObject("IO_Insert_Off_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Insert_Off_Active {
            get {
                // The string literal decides what is loaded, not the property name. Renaming the
                // property alone leaves the lookup unchanged, and renaming only the literal breaks
                // it.
                object obj = ResourceManager.GetObject("IO_Insert_Off_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Insert_Off_Active_200percent {
            get {
                // Suffixes stack in a fixed order: base name, then "_Active", then "_200percent".
                // A literal written as "IO_Insert_Off_200percent_Active" would not match this
                // entry.
                object obj = ResourceManager.GetObject("IO_Insert_Off_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Dwn {
            // The overwrite button is keyed "IO_Ov_Write_", with Dwn, Hi, Normal and Off states.
            // Each state has an _Active form and a 200percent form.
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Dwn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Dwn_200percent {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Dwn_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Dwn_Active {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Dwn_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Dwn_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Dwn_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Hi {
            // The Hi state follows the same four-entry pattern: base, _200percent, _Active, and
            // _Active_200percent.
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Hi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Hi_200percent {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Hi_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Hi_Active {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Hi_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Hi_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Hi_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Normal {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Normal_200percent {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Normal_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Normal_Active {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Normal_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Normal_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Normal_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Off {
            // The Off state completes the four overwrite states. Together with the two insert
            // entries, this accounts for every "IO_" key in this class.
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Off_200percent {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Off_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Off_Active {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Off_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IO_Ov_Write_Off_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("IO_Ov_Write_Off_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Join {
            // These single-image entries have no state, active or scale variants in this class.
            // Each getter returns just the one stored Bitmap, or null if it is absent.
            get {
                object obj = ResourceManager.GetObject("Join", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Keep {
            get {
                object obj = ResourceManager.GetObject("Keep", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap KeyboardSettings {
            get {
                object obj = ResourceManager.GetObject("KeyboardSettings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Level_Active {
            get {
                object obj = ResourceManager.GetObject("Level_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Level_Back {
            get {
                object obj = ResourceManager.GetObject("Level_Back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Level_Controler {
            // "Controler" is spelled with one "l" in the key. The literal must keep that spelling
            // to find the stored entry.
            get {
                object obj = ResourceManager.GetObject("Level_Controler", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Level_Controler_200percent {
            get {
                object obj = ResourceManager.GetObject("Level_Controler_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Level_Controler_Dwn {
            // The Dwn and Ov forms of the level controller each have a 200percent partner. None
            // has an _Active form here.
            get {
                object obj = ResourceManager.GetObject("Level_Controler_Dwn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Level_Controler_Dwn_200percent {
            get {
                object obj = ResourceManager.GetObject("Level_Controler_Dwn_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Level_Controler_Ov {
            get {
                object obj = ResourceManager.GetObject("Level_Controler_Ov", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Level_Controler_Ov_200percent {
            get {
                object obj = ResourceManager.GetObject("Level_Controler_Ov_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Level_Volume_off {
            // "off" and "on" are lowercase in these two keys, unlike "Off" elsewhere. Lookups with
            // the default settings are case-sensitive, so the casing must stay as written.
            get {
                object obj = ResourceManager.GetObject("Level_Volume_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Level_Volume_on {
            get {
                object obj = ResourceManager.GetObject("Level_Volume_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap LevelBar {
            // "LevelBar" has no separating underscore, unlike the "Level_" entries. It is a
            // separate key, not a variant of them.
            get {
                object obj = ResourceManager.GetObject("LevelBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Lock {
            get {
                object obj = ResourceManager.GetObject("Lock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap LoggingOn {
            get {
                object obj = ResourceManager.GetObject("LoggingOn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_2_Normal {
            // The Mic_2 set has Normal, Dwn, Hi and Off states, each with an _Active form. No
            // 200percent variants exist in this class for any microphone state.
            get {
                object obj = ResourceManager.GetObject("Mic_2_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_2_Normal_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_2_Normal_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_2_Normal_Dwn {
            // Down is abbreviated "Dwn" in microphone keys, but "Down" in PB_Inst_comment and
            // Noise keys. The literal for each family must use that family's spelling.
            get {
                object obj = ResourceManager.GetObject("Mic_2_Normal_Dwn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_2_Normal_Dwn_Active {
            // For microphone images, _Active is appended after the state: Normal_Dwn_Active, not
            // Normal_Active_Dwn.
            get {
                object obj = ResourceManager.GetObject("Mic_2_Normal_Dwn_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_2_Normal_Hi {
            get {
                object obj = ResourceManager.GetObject("Mic_2_Normal_Hi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_2_Normal_Hi_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_2_Normal_Hi_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_2_Off {
            get {
                object obj = ResourceManager.GetObject("Mic_2_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_2_Off_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_2_Off_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_C_Normal {
            // Mic_C mirrors Mic_2 state for state. Adding a state to one set does not add it to
            // the other.
            get {
                object obj = ResourceManager.GetObject("Mic_C_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_C_Normal_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_C_Normal_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_C_Normal_Dwn {
            get {
                object obj = ResourceManager.GetObject("Mic_C_Normal_Dwn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_C_Normal_Dwn_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_C_Normal_Dwn_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_C_Normal_Hi {
            get {
                object obj = ResourceManager.GetObject("Mic_C_Normal_Hi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_C_Normal_Hi_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_C_Normal_Hi_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_C_Off {
            get {
                object obj = ResourceManager.GetObject("Mic_C_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_C_Off_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_C_Off_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_D_Normal {
            // Mic_D mirrors the same six normal-state entries and two off-state entries as Mic_2
            // and Mic_C.
            get {
                object obj = ResourceManager.GetObject("Mic_D_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_D_Normal_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_D_Normal_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_D_Normal_Dwn {
            get {
                object obj = ResourceManager.GetObject("Mic_D_Normal_Dwn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_D_Normal_Dwn_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_D_Normal_Dwn_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_D_Normal_Hi {
            get {
                object obj = ResourceManager.GetObject("Mic_D_Normal_Hi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_D_Normal_Hi_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_D_Normal_Hi_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_D_Off {
            get {
                object obj = ResourceManager.GetObject("Mic_D_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mic_D_Off_Active {
            get {
                object obj = ResourceManager.GetObject("Mic_D_Off_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS27 {
            get {
                object obj = ResourceManager.GetObject("MM_RS27", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS27_NoLabel {
            get {
                object obj = ResourceManager.GetObject("MM_RS27_NoLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS27_withLabel {
            // withLabel and NoLabel are two independent entries for the same device picture. No
            // fallback links them, so a missing labelled image yields null rather than the
            // unlabelled one.
            get {
                object obj = ResourceManager.GetObject("MM_RS27_withLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS27_withLabelDEU {
            // The DEU suffix is part of the resource name, not a culture. resourceCulture does not
            // switch between MM_RS27_withLabel and this entry, so the caller must choose the
            // German-labelled image itself.
            get {
                object obj = ResourceManager.GetObject("MM_RS27_withLabelDEU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS28 {
            get {
                object obj = ResourceManager.GetObject("MM_RS28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS28_NoLabel {
            get {
                object obj = ResourceManager.GetObject("MM_RS28_NoLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS28_withLabel {
            get {
                object obj = ResourceManager.GetObject("MM_RS28_withLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS28_withLabelDEU {
            get {
                object obj = ResourceManager.GetObject("MM_RS28_withLabelDEU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS31_NoLabel {
            // Unlike RS27 and RS28, the RS31 set has no entry named plainly "MM_RS31" in this
            // class. Only the NoLabel, withLabel and withLabelDEU forms and "MM_tentative_RS31"
            // are exposed.
            get {
                object obj = ResourceManager.GetObject("MM_RS31_NoLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS31_withLabel {
            get {
                object obj = ResourceManager.GetObject("MM_RS31_withLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS31_withLabelDEU {
            get {
                object obj = ResourceManager.GetObject("MM_RS31_withLabelDEU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS32_NoLabel {
            // The RS32 set likewise exposes only the NoLabel, withLabel and withLabelDEU forms.
            // Code that builds property names by pattern must not expect a bare "MM_RS32".
            get {
                object obj = ResourceManager.GetObject("MM_RS32_NoLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS32_withLabel {
            get {
                object obj = ResourceManager.GetObject("MM_RS32_withLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_RS32_withLabelDEU {
            get {
                object obj = ResourceManager.GetObject("MM_RS32_withLabelDEU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_tentative_RS31 {
            // "MM_tentative_RS31" has a lowercase word inside the key. The literal must match that
            // casing.
            get {
                object obj = ResourceManager.GetObject("MM_tentative_RS31", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_WindingDownArrow {
            // The four winding arrows are separate Bitmaps, one per direction. Nothing here
            // rotates one image to produce the others.
            get {
                object obj = ResourceManager.GetObject("MM_WindingDownArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_WindingLeftArrow {
            get {
                object obj = ResourceManager.GetObject("MM_WindingLeftArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_WindingRightArrow {
            get {
                object obj = ResourceManager.GetObject("MM_WindingRightArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MM_WindingUpArrow {
            get {
                object obj = ResourceManager.GetObject("MM_WindingUpArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MoveToFolder {
            get {
                object obj = ResourceManager.GetObject("MoveToFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewDictation {
            get {
                object obj = ResourceManager.GetObject("NewDictation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewFolder {
            get {
                object obj = ResourceManager.GetObject("NewFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise {
            get {
                object obj = ResourceManager.GetObject("Noise", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_200percent {
            get {
                object obj = ResourceManager.GetObject("Noise_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Active_1_ {
            get {
                // The key holds a double underscore between "1" and "200percent" in the next
                // getter. This one ends in a single trailing underscore. Both strings must match
                // the stored names character for character, so tidying the underscores in the
                // literal would make the lookup return null.
                object obj = ResourceManager.GetObject("Noise_Active_1_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Active_1__200percent {
            get {
                // "Noise_Active_1__200percent" is the high-resolution partner of
                // "Noise_Active_1_". It is formed by appending "_200percent" to a name that
                // already ends in an underscore, which is where the double underscore comes from.
                object obj = ResourceManager.GetObject("Noise_Active_1__200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Control_Normal {
            // "Noise_Control_Normal", "_On" and "_Ov" have no 200percent partners here. Only
            // "Noise_Control_Scale" does.
            get {
                object obj = ResourceManager.GetObject("Noise_Control_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Control_On {
            get {
                object obj = ResourceManager.GetObject("Noise_Control_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Control_Ov {
            get {
                object obj = ResourceManager.GetObject("Noise_Control_Ov", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Control_Scale {
            // The scale image and its 200percent partner come as a pair. A caller scaling by DPI
            // must switch both the scale and any control images it draws over it.
            get {
                object obj = ResourceManager.GetObject("Noise_Control_Scale", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Control_Scale_200percent {
            get {
                object obj = ResourceManager.GetObject("Noise_Control_Scale_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Down {
            // Noise_Down and Noise_OV each come in four forms: base, _200percent, _Active, and
            // _Active_200percent.
            get {
                object obj = ResourceManager.GetObject("Noise_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Down_200percent {
            get {
                object obj = ResourceManager.GetObject("Noise_Down_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Down_Active {
            get {
                object obj = ResourceManager.GetObject("Noise_Down_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Down_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("Noise_Down_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_OV {
            // "OV" is uppercase in the Noise keys, but "Ov" elsewhere. Each literal must keep its
            // own casing.
            get {
                object obj = ResourceManager.GetObject("Noise_OV", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_OV_200percent {
            get {
                object obj = ResourceManager.GetObject("Noise_OV_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_OV_Active {
            get {
                object obj = ResourceManager.GetObject("Noise_OV_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_OV_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("Noise_OV_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Popup {
            // The popup background has a normal and a 200percent form, with no _Active state.
            get {
                object obj = ResourceManager.GetObject("Noise_Popup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Noise_Popup_200percent {
            get {
                object obj = ResourceManager.GetObject("Noise_Popup_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NoiseCancel_High {
            // NoiseCancel_High and NoiseCancel_Low have no scale or active variants in this class.
            get {
                object obj = ResourceManager.GetObject("NoiseCancel_High", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NoiseCancel_Low {
            get {
                object obj = ResourceManager.GetObject("NoiseCancel_Low", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (アイコン).
        /// </summary>
        internal static System.Drawing.Icon none {
            get {
                // This entry is read as a System.Drawing.Icon, not a Bitmap. The resource stored
                // under "none" must therefore be an icon. A bitmap under this name would make the
                // direct cast throw InvalidCastException when the property is read.
                object obj = ResourceManager.GetObject("none", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MinozaDeviceSpeaker {
            get {
                object obj = ResourceManager.GetObject("MinozaDeviceSpeaker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OptionItem_WizardTop {
            get {
                // The key "OptionItem_WizardTop" is looked up exactly as written. Underscores and
                // case must match the stored entry.
                object obj = ResourceManager.GetObject("OptionItem_WizardTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options {
            get {
                object obj = ResourceManager.GetObject("Options", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (アイコン).
        /// </summary>
        internal static System.Drawing.Icon outbox {
            get {
                // "outbox" is the second Icon-typed entry. The same rule holds: the stored object
                // must be an Icon, or the cast throws. A caller that needs a Bitmap from it has to
                // convert it, because this getter does not.
                object obj = ResourceManager.GetObject("outbox", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap partition {
            get {
                // "partition" is lowercase in the key. With the default case-sensitive lookup,
                // "Partition" would not find it.
                object obj = ResourceManager.GetObject("partition", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Paste {
            get {
                object obj = ResourceManager.GetObject("Paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Disable {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Disable_Active {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_Disable_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Disable1 {
            get {
                // "PB_Inst_comment_Disable1" and "PB_Inst_comment_Disable" are unrelated keys as
                // far as this class goes. Only the "1" family has a 200percent partner here, while
                // only the unsuffixed family has an _Active partner.
                object obj = ResourceManager.GetObject("PB_Inst_comment_Disable1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Disable1_200percent {
            get {
                // This high-resolution image pairs with "PB_Inst_comment_Disable1", not with
                // "PB_Inst_comment_Disable". The "1" stays in front of "_200percent".
                object obj = ResourceManager.GetObject("PB_Inst_comment_Disable1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Down {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Down_Active {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Down_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Down1 {
            get {
                // The Off_Down1 entry mirrors Off_Down. A caller switching between the "1" set and
                // the plain set has to change every state it uses, because the _Active and
                // _200percent variants live in different sets.
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Down1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Down1_200percent {
            get {
                // This entry keeps the "1" before the scale suffix, giving
                // "PB_Inst_comment_Off_Down1_200percent".
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Down1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Normal {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Normal_Active {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Normal_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Normal1 {
            get {
                // The Normal1 key belongs to the set that has 200percent variants. The plain
                // Normal key belongs to the set that has _Active variants.
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Normal1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Normal1_200percent {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Normal1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Ov {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Ov", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Ov_Active {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Ov_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Ov1 {
            get {
                // Off_Ov1 follows the same split: its high-resolution partner is the next getter,
                // and it has no _Active form in this class.
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Ov1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_Off_Ov1_200percent {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_Off_Ov1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Down {
            get {
                // The comment button exposes On and Off states, each with Down, Normal and Ov
                // images. Reading a state that has no entry here needs a new getter with a
                // matching literal.
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Down_Active {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Down_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Down1 {
            get {
                // On_Down1 pairs with the next getter for 200 percent scale. It has no _Active
                // counterpart here.
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Down1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Down1_200percent {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Down1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Normal {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Normal_Active {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Normal_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Normal1 {
            get {
                // On_Normal1 is the "1" set's normal image. Its 200percent partner follows.
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Normal1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Normal1_200percent {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Normal1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Ov {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Ov", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Ov_Active {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Ov_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Ov1 {
            get {
                // On_Ov1 ends the "1" set for the On state. Its 200percent partner follows.
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Ov1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PB_Inst_comment_On_Ov1_200percent {
            get {
                object obj = ResourceManager.GetObject("PB_Inst_comment_On_Ov1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PCSpeaker
        {
            get
            {
                // PCSpeaker has no summary block but follows the same lookup and cast as every
                // other getter. It returns null for a missing "PCSpeaker" entry and throws on an
                // entry that is not a Bitmap.
                object obj = ResourceManager.GetObject("PCSpeaker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Play {
            get {
                object obj = ResourceManager.GetObject("Play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Play_Active {
            get {
                object obj = ResourceManager.GetObject("Play_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Play_Active1 {
            // "Play_Active1" is its own key, distinct from "Play_Active". Nothing here falls back
            // from one to the other.
            get {
                object obj = ResourceManager.GetObject("Play_Active1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap play_btn {
            // "play_btn" starts with a lowercase letter while the neighbouring "Play_btn_Disable"
            // does not. With ResourceManager's default case-sensitive lookup, the literal must
            // keep this casing.
            get {
                object obj = ResourceManager.GetObject("play_btn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Play_btn_Disable {
            // "Play_btn_Disable" is capitalised differently from "play_btn". Keep each literal
            // exactly as stored rather than making the two consistent.
            get {
                object obj = ResourceManager.GetObject("Play_btn_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Play_Off {
            get {
                object obj = ResourceManager.GetObject("Play_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Play_Off_Active {
            get {
                object obj = ResourceManager.GetObject("Play_Off_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Play_Off1 {
            // "Play_Off1" belongs with "Play_Off1_200percent". "Play_Off" and "Play_Off_Active"
            // form the other pair.
            get {
                object obj = ResourceManager.GetObject("Play_Off1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Play_Off1_200percent {
            // The high-resolution image pairs with "Play_Off1". There is no "Play_Off_200percent"
            // or "Play_Off_Active_200percent" in this class.
            get {
                object obj = ResourceManager.GetObject("Play_Off1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
