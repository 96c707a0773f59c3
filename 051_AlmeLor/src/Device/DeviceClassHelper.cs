/*
 * Maps a DeviceClass to three numbers: a class id, a device type id and a USB product id. Each
 * mapping is a separate switch, and a member missing from that switch throws
 * ArgumentOutOfRangeException, so the set of accepted classes differs per method. UNDEF and RS_32
 * have a case in none of the three, and DS_9000 and DS_9500 appear only in GetDeviceTypeId.
 * Several classes share one result, most often a plain model and its L variant, through
 * fall-through cases.
 */
using System;

namespace AlmeLor.Device
{
    public class DeviceClassHelper
    {
        /// <summary>
        /// Public USB vendor id kept beside the product ids, though no method in this class returns
        /// it.
        /// </summary>
        public const ushort VENDOR_MINOZA = 0x07B4;

        // swizzles and HID - device classes from the olydrv
        private const int HID_DEVICE_RS2728 = 2;
        private const int HID_DEVICE_RS3132 = 5;
        private const int HID_DEVICE_DR1000 = 0;
        private const int HID_DEVICE_DR2000 = 1;
        private const int DVR_DEVICE = 3;
        private const int HID_DEVICE_DRII = 4;
        private const int HID_DEVICE_KBDFS = 6;
        private const int HID_DEVICE_RM2 = 7;

        // note: DRs/DSs and other devices are catched in the driver;
        //       only those ids needed for quirk detections are in here
        private const int PID_RS2728 = 0x0218;
        /// <summary>
        /// PID_DR1000 and PID_DR2000 below both hold 0x0216.
        /// </summary>
        private const int PID_RS31 = 0x025F;
        private const int PID_RS32 = 0x026E;
        private const int PID_DR1000 = 0x0216;
        private const int PID_DR2000 = 0x0216;
        private const int PID_DR1200 = 0x0255;
        private const int PID_DR2200 = 0x0254;
        private const int PID_DR2100 = 0x0253;
        private const int PID_DR2300 = 0x0256;
        private const int PID_DS2400 = 0x022A;
        private const int PID_DS3400 = 0x0234;
        private const int PID_DS3500 = 0x0259;
        private const int PID_DS5000 = 0x0227;
        private const int PID_DS7000 = 0x024F;
        private const int PID_RM4000 = 0x0296;
        private const int PID_RM4010 = 0x0297;
        private const int PID_RM4015 = 0x0298;
        private const int PID_RM4100 = 0x0299;
        private const int PID_RM4110 = 0x029A;

        /// <summary>
        /// Class id for a device class. Each L variant returns its plain model's value, so DR_2300
        /// and DR_2300L both give 0xC03B. DS_3500, DS_5500 and DS_7000 all give 0xC1C1. Of RS_31
        /// and RS_32, only RS_31 has a case.
        /// </summary>
        public static uint GetDeviceClassId(DeviceClass cls)
        {
            switch (cls)
            {
                case DeviceClass.RS_28:
                    return 0xC036;
                case DeviceClass.RS_31:
                    return 0xC03E;
                case DeviceClass.DR_1200:
                case DeviceClass.DR_1200L:
                    return 0xC03A;
                case DeviceClass.DR_2100:
                case DeviceClass.DR_2100L:
                    return 0xC03D;
                case DeviceClass.DR_2200:
                case DeviceClass.DR_2200L:
                    return 0xC03C;
                case DeviceClass.DR_2300:
                case DeviceClass.DR_2300L:
                    return 0xC03B;
                case DeviceClass.DS_3400:
                    return 0xC1C0;
                case DeviceClass.DS_5000:
                    return 0xC037;
                case DeviceClass.DS_3500:
                case DeviceClass.DS_5500:
                case DeviceClass.DS_7000:
                    return 0xC1C1;
                case DeviceClass.RM_4000P:
                    return 0xC03F;
                case DeviceClass.RM_4010P:
                    return 0xC040;
                case DeviceClass.RM_4015P:
                    return 0xC041;
                case DeviceClass.RM_4100S:
                    return 0xC042;
                case DeviceClass.RM_4110S:
                    return 0xC043;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The returned numbers equal the HID constants above: RS_28 gives 2 (RS2728), RS_31 gives
        /// 5 (RS3132), every DR class gives 4 (DRII), every DS class gives 3 (DVR_DEVICE) and every
        /// RM class gives 7 (RM2). This is the only mapping here that accepts DS_9000 and DS_9500.
        /// </summary>
        public static uint GetDeviceTypeId(DeviceClass cls)
        {
            switch (cls)
            {
                case DeviceClass.RS_28:
                    return 2;
                case DeviceClass.RS_31:
                    return 5;
                case DeviceClass.DR_1200:
                case DeviceClass.DR_1200L:
                case DeviceClass.DR_2100:
                case DeviceClass.DR_2100L:
                case DeviceClass.DR_2200:
                case DeviceClass.DR_2200L:
                case DeviceClass.DR_2300:
                case DeviceClass.DR_2300L:
                    return 4;
                case DeviceClass.DS_3400:
                case DeviceClass.DS_3500:
                case DeviceClass.DS_5000:
                case DeviceClass.DS_5500:
                case DeviceClass.DS_7000:
                case DeviceClass.DS_9000:
                case DeviceClass.DS_9500:
                    return 3;
                case DeviceClass.RM_4000P:
                case DeviceClass.RM_4010P:
                case DeviceClass.RM_4015P:
                case DeviceClass.RM_4100S:
                case DeviceClass.RM_4110S:
                    return 7;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// USB product id taken from the PID_ constants. L variants reuse their plain model's id,
        /// so DR_1200L gives PID_DR1200 (0x0255). DS_5500 returns PID_DS5000, the same 0x0227 as
        /// DS_5000.
        /// </summary>
        public static uint GetUsbProductID(DeviceClass cls)
        {
            switch (cls)
            {
                case DeviceClass.RS_28:
                    return PID_RS2728;
                case DeviceClass.RS_31:
                    return PID_RS31;
                case DeviceClass.DR_1200:
                case DeviceClass.DR_1200L:
                    return PID_DR1200;
                case DeviceClass.DR_2100:
                case DeviceClass.DR_2100L:
                    return PID_DR2100;
                case DeviceClass.DR_2200:
                case DeviceClass.DR_2200L:
                    return PID_DR2200;
                case DeviceClass.DR_2300:
                case DeviceClass.DR_2300L:
                    return PID_DR2300;
                case DeviceClass.DS_3400:
                    return PID_DS3400;
                case DeviceClass.DS_5000:
                    return PID_DS5000;
                case DeviceClass.DS_3500:
                    return PID_DS3500;
                case DeviceClass.DS_5500:
                    return PID_DS5000;
                case DeviceClass.DS_7000:
                    return PID_DS7000;
                case DeviceClass.RM_4000P:
                    return PID_RM4000;
                case DeviceClass.RM_4010P:
                    return PID_RM4010;
                case DeviceClass.RM_4015P:
                    return PID_RM4015;
                case DeviceClass.RM_4100S:
                    return PID_RM4100;
                case DeviceClass.RM_4110S:
                    return PID_RM4110;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
