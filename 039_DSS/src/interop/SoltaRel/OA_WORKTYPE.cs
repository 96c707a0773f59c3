/*
 * Worktype id and barcode option, followed by OA_DVROPTIONITEM records stored inline.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OA_WORKTYPE
{
	[MarshalAs(UnmanagedType.BStr)]
	public string id;

	public oaBarcodeOption barcodeOption;

	/// <summary>
	/// The native layout reserves exactly ten elements here.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
	public OA_DVROPTIONITEM[] optionItem;
}
