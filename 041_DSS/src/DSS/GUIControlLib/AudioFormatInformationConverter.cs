using System.Collections.Generic;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// The texts of the automatic conversion's formats: each audio format with its text and the
	/// file format it belongs to. The audio formats of the format converter's list carry the texts
	/// of that list, in its order; the others are shown by their names.
	/// </summary>
	public static class AudioFormatInformationConverter
	{
		private struct AudioFormatInfo
		{
			public OptionManagement.AudioFormat AudioFormat;
			public int AudioFormatTextID;
			public OptionManagement.FileFormat FileFormat;

			public AudioFormatInfo(OptionManagement.AudioFormat audioFormat, int audioFormatTextID, OptionManagement.FileFormat fileFormat)
			{
				this.AudioFormat = audioFormat;
				this.AudioFormatTextID = audioFormatTextID;
				this.FileFormat = fileFormat;
			}

			public string AudioFormatText
			{
				get { return AudioFormatTextID != 0 ? Glossary.GetString(AudioFormatTextID) : AudioFormat.ToString(); }
			}
		}

		/// <summary>
		/// The file formats' texts, in the order of the file format converter's list.
		/// </summary>
		private static readonly Dictionary<OptionManagement.FileFormat, int> fileFormatTextIDs = new Dictionary<OptionManagement.FileFormat, int>
		{
			{ OptionManagement.FileFormat.VoIP, 3027 },
			{ OptionManagement.FileFormat.Wave, 3026 },
			{ OptionManagement.FileFormat.DS3, 1349 },
			{ OptionManagement.FileFormat.DS3_5, 3028 },
		};

		private static readonly AudioFormatInfo[] audioFormats = new AudioFormatInfo[]
		{
			new AudioFormatInfo(OptionManagement.AudioFormat.PCM, 1156, OptionManagement.FileFormat.VoIP),
			new AudioFormatInfo(OptionManagement.AudioFormat.GV171, 1158, OptionManagement.FileFormat.Wave),
			new AudioFormatInfo(OptionManagement.AudioFormat.GV218, 1161, OptionManagement.FileFormat.Wave),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_SP, 1163, OptionManagement.FileFormat.DS3),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_LP, 1157, OptionManagement.FileFormat.DS3),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_Std, 1162, OptionManagement.FileFormat.DS3),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_Ext, 1167, OptionManagement.FileFormat.DS3),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_Lng, 1172, OptionManagement.FileFormat.DS3),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_AC3, 2066, OptionManagement.FileFormat.DS3),
			new AudioFormatInfo(OptionManagement.AudioFormat.DSF_SP, 2065, OptionManagement.FileFormat.DS3),
			new AudioFormatInfo(OptionManagement.AudioFormat.DSF_LP, 1174, OptionManagement.FileFormat.DS3),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_Flac, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_Alac, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_SP723, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_SP06, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_SP02, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_SP_05, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_SP_02, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_5_PCM, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_5_Flac_24bit, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_5_Flac_48bit, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_5_Alac_24bit, 0, OptionManagement.FileFormat.DS3_5),
			new AudioFormatInfo(OptionManagement.AudioFormat.DS3_5_Alac_48bit, 0, OptionManagement.FileFormat.DS3_5),
		};

		/// <summary>
		/// The text of the file format the audio format belongs to; VoIP's for an audio format not
		/// in the table.
		/// </summary>
		public static string GetFileFormatString(OptionManagement.AudioFormat audioFormat)
		{
			foreach (AudioFormatInfo info in audioFormats)
			{
				if (info.AudioFormat == audioFormat)
				{
					return Glossary.GetString(fileFormatTextIDs[info.FileFormat]);
				}
			}
			return Glossary.GetString(fileFormatTextIDs[OptionManagement.FileFormat.VoIP]);
		}

		/// <summary>
		/// The file format of the text; VoIP for a text that names none.
		/// </summary>
		public static OptionManagement.FileFormat GetFileFormat(string text)
		{
			foreach (KeyValuePair<OptionManagement.FileFormat, int> pair in fileFormatTextIDs)
			{
				if (Glossary.GetString(pair.Value) == text)
				{
					return pair.Key;
				}
			}
			return OptionManagement.FileFormat.VoIP;
		}

		/// <summary>
		/// The text of the audio format; its name for one not in the table.
		/// </summary>
		public static string GetAudioFormatString(OptionManagement.AudioFormat audioFormat)
		{
			foreach (AudioFormatInfo info in audioFormats)
			{
				if (info.AudioFormat == audioFormat)
				{
					return info.AudioFormatText;
				}
			}
			return audioFormat.ToString();
		}

		/// <summary>
		/// The audio format as a setting keeps it: one of the table's formats stays, any other
		/// (an unknown or another product's format) becomes PCM, as GetAudioFormat's default.
		/// </summary>
		public static OptionManagement.AudioFormat ValidateAudioFormat(OptionManagement.AudioFormat audioFormat)
		{
			foreach (AudioFormatInfo info in audioFormats)
			{
				if (info.AudioFormat == audioFormat)
				{
					return audioFormat;
				}
			}
			return OptionManagement.AudioFormat.PCM;
		}

		/// <summary>
		/// The audio format of the text; PCM for a text that names none.
		/// </summary>
		public static OptionManagement.AudioFormat GetAudioFormat(string text)
		{
			foreach (AudioFormatInfo info in audioFormats)
			{
				if (info.AudioFormatText == text)
				{
					return info.AudioFormat;
				}
			}
			return OptionManagement.AudioFormat.PCM;
		}
	}
}
