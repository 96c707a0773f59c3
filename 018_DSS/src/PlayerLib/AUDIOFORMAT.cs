using System;
using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
	/// <summary>
	/// The audio engine's AUDIOFORMAT structure: file type (FileType), quality, encryption, and
	/// the PCM figures of the audio. Laid out as the engine reads it (packed, 15 bytes).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AUDIOFORMAT
	{
		public byte FileType;
		public byte Quality;
		public byte Encrypt;
		public UInt16 Channels;
		public UInt32 SamplesPerSec;
		public UInt32 BitsPerSec;
		public UInt16 BitsPerSample;

		/// <summary>
		/// The rates are taken as the callers hold them (the format tables' unsigned numbers, the
		/// DSS header's signed ones).
		/// </summary>
		public AUDIOFORMAT(byte fileType, uint quality, uint encrypt, UInt16 channels, long samplesPerSec, long bitsPerSec, UInt16 bitsPerSample)
		{
			this.FileType = fileType;
			this.Quality = (byte)quality;
			this.Encrypt = (byte)encrypt;
			this.Channels = channels;
			this.SamplesPerSec = (UInt32)samplesPerSec;
			this.BitsPerSec = (UInt32)bitsPerSec;
			this.BitsPerSample = bitsPerSample;
		}
	}
}
