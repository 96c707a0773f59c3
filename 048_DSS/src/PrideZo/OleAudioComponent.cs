/*
 * Declares two enums for an audio component, each tagged with TypeIdentifier under one shared GUID
 * so the runtime can treat them as equivalent to the same-named types of a COM library.
 */
using System.Runtime.InteropServices;
using SCPClient.Util;

namespace PrideZo
{
	// Defines the operating mode of USB connections.
	[TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaUSBModes")]
	public enum oaUSBModes
	{
		/// <summary>
		/// Each mode takes its own single bit, so modes can be combined as a mask.
		/// </summary>
		OA_USB_MODES_MODE1 = 0x01,  // == 1
		OA_USB_MODES_MODE2 = 0x02,  // == 2
		OA_USB_MODES_MODE3 = 0x04,  // == 4
		OA_USB_MODES_MODE4 = 0x08,  // == 8
		OA_USB_MODES_MODE5 = 0x10,  // == 16
		OA_USB_MODES_MODE6 = 0x20,  // == 32
		OA_USB_MODES_MODE7 = 0x40,  // == 64
	}

	// Various sound qualities for the WAV conversion.
	[TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaWAVConversionSoundQuality")]
	public enum oaWAVConversionSoundQuality
	{
		/// <summary>
		/// Default is zero, so unset fields read as default; the other qualities count up.
		/// </summary>
		OA_WAVCONVERSION_SOUNDQUALITY_DEFAULT = 0x0000,
		OA_WAVCONVERSION_SOUNDQUALITY_11kHz_16bit_MONO = 0x0001,
		OA_WAVCONVERSION_SOUNDQUALITY_16kHz_16bit_MONO = 0x0002,
		OA_WAVCONVERSION_SOUNDQUALITY_22kHz_16bit_MONO = 0x0003,
	}

}
