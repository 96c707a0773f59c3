/*
 * Keeps device name text ids from 924000 to 924008, one apart in declaration order, in a namespace
 * one level below the other id classes.
 */
namespace DSS.GUIResourceLib.ResourcesGUICtrlLib
{
    /// <summary>
    /// Text ids of the device names.
    /// </summary>
    public static class GLOS
    {
        public const int ID_DEVICE_NAME_DR1200 = 924000;
        public const int ID_DEVICE_NAME_DR2100 = 924001;
        public const int ID_DEVICE_NAME_DR2200 = 924002;
        public const int ID_DEVICE_NAME_DR2300 = 924003;
        /// <summary>
        /// The five RM entries follow the four DR entries, taking 924004 to 924008.
        /// </summary>
        public const int ID_DEVICE_NAME_RM4000P = 924004;
        public const int ID_DEVICE_NAME_RM4010P = 924005;
        public const int ID_DEVICE_NAME_RM4015P = 924006;
        public const int ID_DEVICE_NAME_RM4100S = 924007;
        public const int ID_DEVICE_NAME_RM4110S = 924008;
    }
}
