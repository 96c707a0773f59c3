namespace DSS.PlayerLib
{
	/// <summary>
	/// The standard COM results the audio engine returns (HRESULTs as unsigned numbers).
	/// </summary>
	internal static class Constant
	{
		internal const uint S_OK = 0x00000000;
		internal const uint S_FALSE = 0x00000001;
		internal const uint E_NOINTERFACE = 0x80004002;
		internal const uint E_POINTER = 0x80004003;
		internal const uint E_HANDLE = 0x80070006;
		internal const uint E_OUTOFMEMORY = 0x8007000E;
		internal const uint E_INVALIDARG = 0x80070057;
	}
}
