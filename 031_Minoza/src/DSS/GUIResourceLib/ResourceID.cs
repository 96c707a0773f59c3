/*
 * Keeps text ids from 908000 to 908028 for device models and work item messages, each constant one
 * above the one before in declaration order. The values are const, so they are built into each
 * caller.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of device models and work item messages.
    /// </summary>
    public static class ResourceID
    {
        /// <summary>
        /// The first six ids, 908000 to 908005, mix error, warning and confirmation texts with
        /// DSSProductNameEN before the IDS_ entries begin.
        /// </summary>
        public const int Err_Work_item_Unacceptable_Status_MESSAGE = 908000;
        public const int Err_Work_item_Unacceptable_Status_Continue_MESSAGE = 908001;
        public const int DSSProductNameEN = 908002;
        public const int Warning_Work_item_Not_own_error_MESSAGE = 908003;
        public const int Confirm_Encrypt_Corfoler_MESSAGE = 908004;
        public const int Confirm_Encrypt_Corfoler_TITLE = 908005;
        /// <summary>
        /// The IDS_DCPOP_ entries run unbroken from 908006 to 908020; spellings such as Corfoler,
        /// ATESTTIMING and UINCODE are kept as written because callers use these exact names.
        /// </summary>
        public const int IDS_DCPOP_GROUP_PIN = 908006;
        public const int IDS_DCPOP_TEXT_PIN = 908007;
        public const int IDS_DCPOP_BUTTON_PIN = 908008;
        public const int IDS_DCPOP_GROUP_DEVICELOCK = 908009;
        public const int IDS_DCPOP_CHECK_PINCODE = 908010;
        public const int IDS_DCPOP_TEXT_ATESTTIMING = 908011;
        public const int IDS_DCPOP_RADIO_ATESTTIMING = 908012;
        public const int IDS_DCPOP_RADIO_WAKEUP = 908013;
        public const int IDS_DCPOP_TEXT_DEVICELOCK = 908014;
        public const int IDS_DCPOP_TEXT_ERRCOUNT = 908015;
        public const int IDS_DCPOP_CHECK_UINCODE = 908016;
        public const int IDS_DCPOP_TEXT_UINCODE = 908017;
        public const int IDS_DCPOP_GROUP_DATALOSS_PREVENTION = 908018;
        public const int IDS_DCPOP_CHECK_READONLYMODE = 908019;
        public const int IDS_DCPOP_DESC_READONLYMODE = 908020;
        /// <summary>
        /// The model names from 908021 to 908028 follow declaration order rather than model number:
        /// DS3400 is 908022 while DS3500 is 908027, so an id cannot be worked out from the model.
        /// </summary>
        public const int IDS_MODEL_NAME_DS5000 = 908021;
        public const int IDS_MODEL_NAME_DS3400 = 908022;
        public const int IDS_MODEL_NAME_DS7000 = 908023;
        public const int IDS_MODEL_NAME_DS9000 = 908024;
        public const int IDS_MODEL_NAME_DS9100 = 908025;
        public const int IDS_MODEL_NAME_DS9500 = 908026;
        public const int IDS_MODEL_NAME_DS3500 = 908027;
        public const int IDS_MODEL_NAME_DS5500 = 908028;
    }
}
