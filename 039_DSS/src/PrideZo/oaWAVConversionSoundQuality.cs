/*
 * Target sound quality for WAV conversion: a default (0), or 16-bit mono at 11, 16 or 22 kHz.
 */
using System.Runtime.InteropServices;

namespace PrideZo
{
    [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaWAVConversionSoundQuality")]
    public enum oaWAVConversionSoundQuality
    {
        OA_WAVCONVERSION_SOUNDQUALITY_DEFAULT = 0,

        OA_WAVCONVERSION_SOUNDQUALITY_11kHz_16bit_MONO = 1,

        OA_WAVCONVERSION_SOUNDQUALITY_16kHz_16bit_MONO = 2,

        OA_WAVCONVERSION_SOUNDQUALITY_22kHz_16bit_MONO = 3,
    }
}
