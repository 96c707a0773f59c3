namespace DSS.PlayerLib
{
	/// <summary>
	/// Audio file type, the first byte of AUDIOFORMAT (the numbers of DssFileFormat where both
	/// name a type).
	/// </summary>
	public enum FileType : byte
	{
		Unknown = 0,
		DSS = 1,
		DS2 = 2,
		WMA_DSS = 3,
		WMA_DRM = 4,
		WMA = 5,
		MP3 = 6,
		WAV = 7,
		OMF = 8,
		RCF = 9,
		RC3 = 10,
		REC = 11,
		/// <summary>
		/// The type a join may write in place; no recording format has it, so joins write to a
		/// temporary file first.
		/// </summary>
		Play = 0xFE,

		None = Unknown,
		NONE = Unknown,
		DssSp = DSS,
		// The conference recorder's names (027)
		General_1 = DSS, Light_1 = DS2, Wave = WAV, Wma = WMA,
	}
}
