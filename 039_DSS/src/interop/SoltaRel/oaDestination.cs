/*
 * Destination region codes: JP 0, US_EU 1, US 2, EU 3.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaDestination
{
	OA_DESTINATION_JP,
	OA_DESTINATION_US = 2,
	OA_DESTINATION_EU,
	/// <summary>
	/// Set explicitly to 1, while EU takes 3 by following US = 2.
	/// </summary>
	OA_DESTINATION_US_EU = 1
}
