/*
 * Keeps one shared lookup table that pairs each supported FormatAttribute with its display text,
 * the DssFileFormat it is stored as, and that file format's display text. The table is filled
 * once, when the static instance is created, and every public method is static and reads only that
 * table. The two string getters go from enum to text, and the two reverse getters scan the rows
 * for a matching text. ValidateAudioFormat rewrites some PCM choices to nearby formats that the
 * AudioFormatConverter dropdown offers. Unknown enums or texts fall back to fixed defaults instead
 * of raising an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using GlossaryLibrary;
using static DSS.App.FileDownloader.DictationFile;
using DSS.DssFormat;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// format converter for AudioFormatInformationConverter
	/// </summary>
	public class AudioFormatInformationConverter
	{
		/// <summary>
		/// Created by the static initializer the first time the class is used, so the constructor
		/// and every Glossary lookup in Initialize run once; a failure there, such as a duplicate
		/// key in Dictionary.Add, surfaces as a TypeInitializationException on any later call.
		/// </summary>
		private static AudioFormatInformationConverter onlyOneInstance = new AudioFormatInformationConverter();

		/// <summary>
		/// table that converts the audio format(FormatAttribute.???) defined in Dss.dll to a character string
		/// </summary>
		private Dictionary<FormatAttribute, AudioFormatInfo> audioFormatTable;

		/// <summary>
		/// One table row: the audio format and its text, plus the container format that audio
		/// format is stored in and that format's text. Several rows share one file format, e.g. all
		/// eight WMA rows carry DssFileFormat.Wma with glossary ID 10004.
		/// </summary>
		private struct AudioFormatInfo
		{
			/// <summary>
			/// FormatAttribute
			/// </summary>
			public FormatAttribute enumAudioFormat;

			/// <summary>
			/// Corresponding with FormatAttribute character string
			/// </summary>
			public string strAudioFormat;

			/// <summary>
			/// DssFileFormat defined in Dss.dll
			/// </summary>
			public DssFileFormat enumFileFormat;

			/// <summary>
			/// Corresponding with DssFileFormat character string
			/// </summary>
			public string strFileFormat;

			/// <summary>
			/// Resolves both glossary IDs immediately, so the row keeps the text Glossary returned
			/// at that moment and does not follow later changes.
			/// </summary>
			public AudioFormatInfo( FormatAttribute enumAudioFormat, int audioFormatID,
				DssFileFormat enumFileFormat, int fileFormatID )
			{
				this.enumAudioFormat = enumAudioFormat;
				this.strAudioFormat = Glossary.GetString( audioFormatID );
				this.enumFileFormat = enumFileFormat;
				this.strFileFormat = Glossary.GetString( fileFormatID );
			}
		}

		/// <summary>
		/// Private so that the static field is the only instance.
		/// </summary>
		private AudioFormatInformationConverter()
		{
			Initialize();
		}

		private void Initialize()
		{
			// Each key equals the enumAudioFormat stored in its row, which lets the reverse
			// lookups return the enum straight from pair.Value.
			audioFormatTable = new Dictionary<FormatAttribute, AudioFormatInfo>();

			// Every PCM row uses file format NotConvert with glossary ID 10001, the same text
			// GetFileFormatString returns for an unknown format.
			audioFormatTable.Add( FormatAttribute.PCM4410kHz16bitStereo,
				new AudioFormatInfo( FormatAttribute.PCM4410kHz16bitStereo,
					10101, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM4410kHz16bitMono,
				new AudioFormatInfo( FormatAttribute.PCM4410kHz16bitMono,
					10102, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM3200kHz16bitStereo,
				new AudioFormatInfo( FormatAttribute.PCM3200kHz16bitStereo,
					10103, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM3200kHz16bitMono,
				new AudioFormatInfo( FormatAttribute.PCM3200kHz16bitMono,
					10104, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM2205kHz16bitStereo,
				new AudioFormatInfo( FormatAttribute.PCM2205kHz16bitStereo,
					10105, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM2205kHz16bitMono,
				new AudioFormatInfo( FormatAttribute.PCM2205kHz16bitMono,
					10106, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM1600kHz16bitStereo,
				new AudioFormatInfo( FormatAttribute.PCM1600kHz16bitStereo,
					10107, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM1600kHz16bitMono,
				new AudioFormatInfo( FormatAttribute.PCM1600kHz16bitMono,
					10108, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM1200kHz16bitStereo,
				new AudioFormatInfo( FormatAttribute.PCM1200kHz16bitStereo,
					10109, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM1200kHz16bitMono,
				new AudioFormatInfo( FormatAttribute.PCM1200kHz16bitMono,
					10110, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM11025kHz16bitStereo,
				new AudioFormatInfo( FormatAttribute.PCM11025kHz16bitStereo,
					10111, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM11025kHz16bitMono,
				new AudioFormatInfo( FormatAttribute.PCM11025kHz16bitMono,
					10112, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM800kHz16bitStereo,
				new AudioFormatInfo( FormatAttribute.PCM800kHz16bitStereo,
					10113, DssFileFormat.NotConvert, 10001 ) );
			audioFormatTable.Add( FormatAttribute.PCM800kHz16bitMono,
				new AudioFormatInfo( FormatAttribute.PCM800kHz16bitMono,
					10114, DssFileFormat.NotConvert, 10001 ) );

			// Each file-format text ID maps to exactly one DssFileFormat in the table: 10001
			// NotConvert, 10002 Dss, 10003 DssPro, 10004 Wma. As a result, GetFileFormat gives the
			// same enum whichever matching row it meets first.
			audioFormatTable.Add( FormatAttribute.DSS137kbps12kHzMonoSP,
				new AudioFormatInfo( FormatAttribute.DSS137kbps12kHzMonoSP,
					10202, DssFileFormat.Dss, 10002 ) );

			audioFormatTable.Add( FormatAttribute.DSSPro137kbps12kHzMonoSP,
				new AudioFormatInfo( FormatAttribute.DSSPro137kbps12kHzMonoSP,
					10302, DssFileFormat.DssPro, 10003 ) );
			audioFormatTable.Add( FormatAttribute.DSSPro28kbps16kHzMonoQP,
				new AudioFormatInfo( FormatAttribute.DSSPro28kbps16kHzMonoQP,
					10303, DssFileFormat.DssPro, 10003 ) );

			audioFormatTable.Add( FormatAttribute.WMA8kbps800kHzMonoCBR,
				new AudioFormatInfo( FormatAttribute.WMA8kbps800kHzMonoCBR,
					10401, DssFileFormat.Wma, 10004 ) );
			audioFormatTable.Add( FormatAttribute.WMA16kbps2205kHzMonoCBR,
				new AudioFormatInfo( FormatAttribute.WMA16kbps2205kHzMonoCBR,
					10402, DssFileFormat.Wma, 10004 ) );
			audioFormatTable.Add( FormatAttribute.WMA32kbps4410kHzMonoCBR,
				new AudioFormatInfo( FormatAttribute.WMA32kbps4410kHzMonoCBR,
					10403, DssFileFormat.Wma, 10004 ) );
			audioFormatTable.Add( FormatAttribute.WMA48kbps4410kHzMonoCBR,
				new AudioFormatInfo( FormatAttribute.WMA48kbps4410kHzMonoCBR,
					10404, DssFileFormat.Wma, 10004 ) );
			audioFormatTable.Add( FormatAttribute.WMA12kbps800kHzStereoCBR,
				new AudioFormatInfo( FormatAttribute.WMA12kbps800kHzStereoCBR,
					10405, DssFileFormat.Wma, 10004 ) );
			audioFormatTable.Add( FormatAttribute.WMA32kbps2250kHzStereoCBR,
				new AudioFormatInfo( FormatAttribute.WMA32kbps2250kHzStereoCBR,
					10406, DssFileFormat.Wma, 10004 ) );
			audioFormatTable.Add( FormatAttribute.WMA64kbps4410kHzStereoCBR,
				new AudioFormatInfo( FormatAttribute.WMA64kbps4410kHzStereoCBR,
					10407, DssFileFormat.Wma, 10004 ) );
			audioFormatTable.Add( FormatAttribute.WMA128kbps4410kHzStereoCBR,
				new AudioFormatInfo( FormatAttribute.WMA128kbps4410kHzStereoCBR,
					10408, DssFileFormat.Wma, 10004 ) );
		}

		/// <summary>
		/// file format representation character strings
		/// </summary>
		public static string GetFileFormatString( FormatAttribute enumAudioFormat )
		{
			// The ContainsKey check avoids the KeyNotFoundException the indexer would throw for a
			// format with no row.
			if( !onlyOneInstance.audioFormatTable.ContainsKey( enumAudioFormat ) ){
				// return a character string in ‘no conversion’ for an unknown format
				return Glossary.GetString( 10001 );
			}

			return onlyOneInstance.audioFormatTable[enumAudioFormat].strFileFormat;
		}

		/// <summary>
		/// get a file format(DssFileFormat) corresponding with the character string
		/// </summary>
		public static DssFileFormat GetFileFormat( string formatText )
		{
			// Linear scan over all rows. string.Equals is ordinal and case sensitive here, and a
			// null formatText matches no row, so it ends at NotConvert.
			foreach( KeyValuePair<FormatAttribute, AudioFormatInfo> pair in onlyOneInstance.audioFormatTable ){
				AudioFormatInfo audioFormat = pair.Value;
				if( audioFormat.strFileFormat.Equals( formatText ) ){
					return audioFormat.enumFileFormat;
				}
			}

			// return DssFileFormat.NotConvert for an unknown character string
			return DssFileFormat.NotConvert;
		}

		/// <summary>
		/// An enum with no row gives glossary text 10101, the same text the PCM4410kHz16bitStereo
		/// row holds. This matches the fallback of GetAudioFormat, so an unknown format round-trips
		/// to PCM4410kHz16bitStereo.
		/// </summary>
		public static string GetAudioFormatString( FormatAttribute enumAudioFormat )
		{
			if( !onlyOneInstance.audioFormatTable.ContainsKey( enumAudioFormat ) ){
				// return a character string in 44.1kHz16bit(stereo) for an unknown format
				return Glossary.GetString( 10101 );
			}

			return onlyOneInstance.audioFormatTable[enumAudioFormat].strAudioFormat;
		}

		/// <summary>
		/// get a file format(FormatAttribute) corresponding with a character string from the table
		/// </summary>
		public static FormatAttribute GetAudioFormat( string strAudioFormat )
		{
			// Each row has its own audio text ID, so one row is expected to match; e.g. the text
			// for ID 10402 returns WMA16kbps2205kHzMonoCBR.
			foreach( KeyValuePair<FormatAttribute, AudioFormatInfo> pair in onlyOneInstance.audioFormatTable ){
				AudioFormatInfo audioFormat = pair.Value;
				if( audioFormat.strAudioFormat.Equals( strAudioFormat ) ){
					return audioFormat.enumAudioFormat;
				}
			}

			// return 44.1kHz16bit(stereo) for an unknown character string
			return FormatAttribute.PCM4410kHz16bitStereo;
		}

		/// <summary>
		/// convert the unavailable format to the available format
		/// </summary>
		public static FormatAttribute ValidateAudioFormat( FormatAttribute audioFormat )
		{
			// Starts from the input, so anything not named in the switch comes back unchanged,
			// including every DSS and WMA format.
			FormatAttribute retAudioFormat = audioFormat;
			switch( audioFormat ){
				case FormatAttribute.PCM3200kHz16bitMono:
					retAudioFormat = FormatAttribute.PCM3200kHz16bitStereo;
					break;
				case FormatAttribute.PCM1600kHz16bitMono:
					retAudioFormat = FormatAttribute.PCM1600kHz16bitStereo;
					break;
				// Three formats collapse to one: e.g. PCM11025kHz16bitStereo becomes
				// PCM1200kHz16bitMono. The six formats rewritten in this switch are exactly the
				// PCM entries left out of the AudioFormatConverter list, and each target is one
				// that list offers.
				case FormatAttribute.PCM1200kHz16bitStereo:
				case FormatAttribute.PCM11025kHz16bitStereo:
				case FormatAttribute.PCM11025kHz16bitMono:
					retAudioFormat = FormatAttribute.PCM1200kHz16bitMono;
					break;
				case FormatAttribute.PCM800kHz16bitStereo:
					retAudioFormat = FormatAttribute.PCM800kHz16bitMono;
					break;
				default:
					break;
			}

			return retAudioFormat;
		}
	}
}
