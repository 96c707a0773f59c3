namespace AlmeLor.Device
{
    /// <summary>
    /// Values are the class bytes sent by the driver, so existing numbers must not change.
    /// </summary>
    public enum DeviceClass
    {
        // USB: 0x0, mixed ids
        // Virt: INV
       
        UNDEF = 0,
        RS_28 = 1,
        RS_31 = 2, // 31 and 32 are identical
        RS_32 = 3,
        DR_1200 = 4, // 1100, 1200, 1250 are identical
        DR_1200L = 5, // 1AA0, 1AA6 (DR-1250L and DR-1100L)
        DR_2100 = 6,
        DR_2100L = 7, // 1EE6 (Pocket Memo)
        DR_2200 = 8,
        DR_2200L = 9, // 1CC6 (DR-2250L and DR-2200L)
        DR_2300 = 10,
        DR_2300L = 11, // 1BB6 (DR-2350L and DR-2300L)
        DS_3400 = 12,
        DS_5000 = 13,
        DS_3500 = 14,
        DS_5500 = 15,
        DS_7000 = 16,
        DS_9000 = 17,
        DS_9500 = 18,
        RM_4000P = 19,
        RM_4010P = 20,
        RM_4015P = 21,
        RM_4100S = 22,
        RM_4110S = 23,
    }

}
