/*
 * Builds new file paths beside a given source path that do not yet exist on disk, in three styles.
 * A numbered suffix gives name_1.ext, name_2.ext and so on; a pair of letter suffixes for a split
 * gives name_A, name_B and so on; a "-C" suffix names a joined file. Each search probes
 * File.Exists in order and takes the first free candidate, so a name is free only at the moment it
 * was checked and nothing reserves it. The overloads without an extension take it from the source
 * and delegate to the fuller overload, and NumberToAlphabet supplies the split letters.
 */
using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

namespace DSS.UtilityLib
{
	/// <summary>
	/// ファイル名を生成するクラス
	/// </summary>
	public class FilenameGenerater
	{
		/// <summary>
		/// The arguments are the name without extension, the counter and the extension;
		/// Path.GetExtension keeps the dot, so "a.txt" with 3 gives "a_3.txt".
		/// </summary>
		private const string sequentialNameFormat = "{0}_{1}{2}";

		/// <summary>
		/// 保存ファイルパスより、通しID付きファイル名を生成する
		/// </summary>
		/// <param name="dest">生成ファイル名</param>
		/// <param name="source">指定ファイル名</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetSequentialName(out string dest, string source)
		{
			// dest is set before any check so the out parameter is assigned on every return path;
			// on error the caller gets the source back.
			dest = source;
			if (source == null)
			{
				return ResultCode.Error;
			}

			return GetSequentialName(out dest, source, new List<string>());
		}

		/// <summary>
		/// 保存ファイルパス/除外リストファイルより、通しID付きファイル名を生成する
		/// </summary>
		/// <param name="dest">生成ファイル名</param>
		/// <param name="source">指定ファイル名</param>
		/// <param name="excludeList">除外リストファイル</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetSequentialName(out string dest, string source, List<string> excludeList)
		{
			dest = source;
			if ((source == null) ||
				(excludeList == null))
			{
				return ResultCode.Error;
			}

			string folderPath = Path.GetDirectoryName(source);
			string fileName = Path.GetFileNameWithoutExtension(source);
			string ext = Path.GetExtension(source);
			ResultCode result = ResultCode.Error;

			// Tries the counters 1 through 999998; if every candidate exists or is excluded,
			// result stays Error and dest still holds the source path.
			for (int i = 1; i < 999999; i++)
			{
				string nextFile = string.Format(sequentialNameFormat, fileName, i, ext);
				string nextPath = Path.Combine(folderPath, nextFile);
				if (!File.Exists(nextPath))
				{
					bool isExist = false;
					foreach (string exPath in excludeList)
					{
						// Both sides are lowercased, so the exclude list matches
						// case-insensitively, but only against full paths built the same way as
						// nextPath.
						if (nextPath.ToLower() == exPath.ToLower())
						{
							isExist = true;
							break;
						}
					}

					if (!isExist)
					{
						dest = nextPath;
						result = ResultCode.Success;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Builds the same name_number.ext pattern for a caller-chosen number without touching the
		/// disk; for example "dir\a.txt" with 4 gives "dir\a_4.txt". A null or empty source gives
		/// an empty string, and a source with no folder gives a bare file name.
		/// </summary>
		public static string CreateSequentialFormatName(string source, int number)
		{
			if (string.IsNullOrEmpty(source))
			{
				return string.Empty;
			}

			string folderPath = Path.GetDirectoryName(source);
			string fileName = Path.GetFileNameWithoutExtension(source);
			string ext = Path.GetExtension(source);
			var seqName = string.Format(sequentialNameFormat, fileName, number, ext);
			var path = seqName;
			if (!string.IsNullOrEmpty(folderPath))
			{
				path = Path.Combine(folderPath, seqName);
			}
			return path;
		}

		/// <summary>
		/// スプリットファイル名を生成する
		/// </summary>
		/// <param name="destlist">生成ファイル名</param>
		/// <param name="source">指定ファイル名</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetSplitName(out string[] destlist, string source)
		{
			destlist = new string[0];
			if (source == null)
			{
				return ResultCode.Error;
			}

			// The extension taken here already includes its dot, so the normalization in the
			// delegated overload leaves it unchanged.
			string ext = Path.GetExtension(source);
			return GetSplitName(out destlist, source, ext);
		}

		/// <summary>
		/// スプリットファイル名を生成する
		/// </summary>
		/// <param name="destlist">生成ファイル名</param>
		/// <param name="source">指定ファイル名</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetSplitName(out string[] destlist, string source, string ext)
		{
			destlist = new string[0];
			if (source == null)
			{
				return ResultCode.Error;
			}

			string folderPath = Path.GetDirectoryName(source);
			string fileName = Path.GetFileNameWithoutExtension(source);
			string fileExtension = ext;
			ResultCode result = ResultCode.Error;

			// Normalizes the extension: null means no extension, while "wav" and ".wav" both
			// become ".wav"; an empty string becomes a lone ".".
			if (fileExtension == null)
			{
				fileExtension = "";
			}
			else if ((fileExtension.Length == 0) || (fileExtension.Substring(0, 1) != "."))
			{
				fileExtension = fileExtension.Insert(0, ".");
			}

			// Always two slots. If the search runs out, result stays Error and any slot not filled
			// stays null.
			destlist = new string[2];
			int count = 0;
			for (int i = 0; i < 999999; i++)
			{
				// Letters start at A for index 0. Existing names are skipped, so the two results
				// need not be adjacent: if name_A exists, the pair is name_B and name_C.
				string nextFile = string.Format(sequentialNameFormat, fileName, NumberToAlphabet(i), fileExtension);
				string nextPath = Path.Combine(folderPath, nextFile);
				
				if (!File.Exists(nextPath))
				{
					destlist[count++] = nextPath;
					if (count >= 2)
					{
						result = ResultCode.Success;
						break;
					}
				}
			}

			return result;
		}


		/// <summary>
		/// 結合ファイル名を生成する
		/// </summary>
		/// <param name="dest">生成ファイル名</param>
		/// <param name="source">指定ファイル名</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetJoinName(out string dest, string source)
		{
			dest = source;
			if (source == null)
			{
				return ResultCode.Error;
			}

			string ext = Path.GetExtension(source);
			return GetJoinName(out dest, source, ext);
		}

		/// <summary>
		/// 結合ファイル名を生成する
		/// </summary>
		/// <param name="dest">生成ファイル名</param>
		/// <param name="source">指定ファイル名</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetJoinName(out string dest, string source, string ext)
		{
			dest = source;
			if (source == null)
			{
				return ResultCode.Error;
			}

			string folderPath = Path.GetDirectoryName(source);
			string fileName = Path.GetFileNameWithoutExtension(source);
			string fileExtension = ext;
			string nextFile = null;
			string nextPath = null;
			ResultCode result = ResultCode.Error;

			if (fileExtension == null)
			{
				fileExtension = "";
			}
			else if ((fileExtension.Length == 0) || (fileExtension.Substring(0, 1) != "."))
			{
				fileExtension = fileExtension.Insert(0, ".");
			}

			// The first candidate has no number and no underscore ("a-C.txt"). Only if that exists
			// does the loop try "a-C1.txt", "a-C2.txt" and so on.
			nextFile = string.Format("{0}-C{1}", fileName, fileExtension);
			nextPath = Path.Combine(folderPath, nextFile);

			if (!File.Exists(nextPath))
			{
				dest = nextPath;
				result = ResultCode.Success;
			}
			else
			{
				for (int i = 1; i < 999999; i++)
				{
					nextFile = string.Format("{0}-C{1}{2}", fileName, i, fileExtension);
					nextPath = Path.Combine(folderPath, nextFile);
					if (!File.Exists(nextPath))
					{
						dest = nextPath;
						result = ResultCode.Success;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Splits value into a leading part (value / 26) and a final letter (value % 26) and
		/// recurses on the leading part. For example, 27 gives leading 1 and index 1, so "A"+"B" =
		/// "AB"; 701 gives "ZZ"; 702 gives leading 27 and index 0, so "AA"+"A" = "AAA".
		/// </summary>
		private static string NumberToAlphabet(int value)
		{
			string letters = "";
			int leadingValue = value / "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;
			int lastLetterIndex = value % "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;
			
			if (leadingValue > 0)
			{
				// The leadingValue - 1 makes the leading digit start at A, not skip it, so 26 maps to AA
				// rather than BA.
				letters = NumberToAlphabet(leadingValue - 1) + "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring(lastLetterIndex, 1);
			}
			else
			{
				letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring(lastLetterIndex, 1);
			}

			return letters;
		}
	}
}
