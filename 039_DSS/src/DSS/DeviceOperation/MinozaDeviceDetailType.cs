using System;

using aud = interop.SoltaRel;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    [Flags]
    public enum MinozaDeviceDetailType : uint
    {
        /// <summary>
        /// Values appear grouped by high word: DVR types below 65536, Directrec at 65536+, foot
        /// switches at 131072+, removable drive at 196608+.
        /// </summary>
        Unknown             = 0,
        DvrDictationModel   = 1,
        DvrGeneral          = 16,
        DrDirectrecII       = 65538,
        DrRecMic1           = 65542,
        DrRecMic2           = 65546,
        FsThreePedal        = 131073,
        FsFourPedal         = 131074,
        HcThreeButtons      = 135169,
        RemovableDrive      = 196609,

        // DrLed is what every Directrec carries; the other names are bits none of the kinds above carries
        DrLed               = DrDirectrecII,
        DR20D               = 65552,
        DR35系              = 65568,
        OMD_UD_IC_WASAPI    = 65600,
        // the microphones of other makers with the recording microphone's extensions, whose settings
        // the Express window keeps in step with the profile
        EXTENDED_EXTERNAL_PRODUCT = 65664,
        // the models whose firmware the main window asks the update manager for as they connect
        DS5000              = 0x200000,
        WS813               = 0x400000,
        WS853               = 0x800000,
    }
}
