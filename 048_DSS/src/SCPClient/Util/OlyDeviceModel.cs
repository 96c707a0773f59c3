/*
 * Encodes device models as a Flags bit mask: each model has one bit, and series values OR those
 * bits so membership is a bitwise AND test.
 */
using System;
using interop.SoltaRel;

using JsonSerializer = Newtonsoft.Json.JsonSerializer;
using Formatting = Newtonsoft.Json.Formatting;

namespace SCPClient.Util
{
	[Flags]
	public enum OlyDeviceModel : int
	{
		UNKNOWN = 0x000000,
		DS3500 = 0x000001,
		DS5500 = 0x000002,
		DS7000 = 0x000004,
		DS9000 = 0x000008,
		DS9500 = 0x000010,
		/// <summary>
		/// DVR is 0x1F, all five DS bits; DS9_SERIES is 0x18.
		/// </summary>
		DVR = DS3500 | DS5500 | DS7000 | DS9000 | DS9500,
		DS9_SERIES = DS9000 | DS9500,
		DR1200 = 0x000020,
		DR2100 = 0x000040,
		DR2200 = 0x000080,
		DR2300 = 0x000100,
		RM4000P = 0x000200,
		/// <summary>
		/// Alias shares its P variant's bit, so ToString may print either name.
		/// </summary>
		RM4000 = RM4000P,
		RM4010P = 0x000400,
		RM4010 = RM4010P,
		RM4015P = 0x000800,
		RM4015 = RM4015P,
		RM4100S = 0x001000,
		RM4110S = 0x002000,
		DOLPHIN_SERIES = RM4000P | RM4010P | RM4015P | RM4100S | RM4110S,
		RS27H = 0x004000,
		RS28H = 0x008000,
		RS31H = 0x010000,
		/// <summary>
		/// FS is 0x1C000, the three RS bits.
		/// </summary>
		FS = RS27H | RS28H | RS31H,
	}
}
