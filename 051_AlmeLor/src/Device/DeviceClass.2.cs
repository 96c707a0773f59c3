/*
 * Device class codes. The members take each value from 0x01 to 0x16, and 0 is left unused, which
 * the version 3.1 handler treats as an unknown class.
 */
namespace AlmeLor.Device
{
    /// <summary>
    /// DLL Device Classes
    /// </summary>

    public enum DeviceClass
    {
        RS_28 = 0x01,
        /// <summary>
        /// RS_31 and RS_32 share the value 2, so an event with code 2 equals both names.
        /// </summary>
        RS_31 = 0x02,
        RS_32 = 0x02,
        DR_1200 = 0x03,
        DR_1200L = 0x04,
        DR_2100 = 0x05,
        DR_2100L = 0x06,
        DR_2200 = 0x07,
        DR_2200L = 0x08,
        DR_2300 = 0x09,
        DR_2300L = 0x0a,
        DS_3400 = 0x0b,
        DS_3500 = 0x0c,
        DS_5000 = 0x0d,
        DS_5500 = 0x0e,
        DS_7000 = 0x0f,
        DS_9000 = 0x15,
        DS_9500 = 0x16,
        RM_4000P = 0x10,
        RM_4010P = 0x11,
        RM_4015P = 0x12,
        RM_4100S = 0x13,
        RM_4110S = 0x14
    }
}
