/*
 * Picks a file path that does not exist yet by adding an underscore and a counter to the given
 * file name.
 */
using System;
using System.IO;
using System.Text;

namespace Minoza.Audio.WCSLogger.Util
{
	/// <summary>
	/// Utility クラスの概要の説明です。
	/// </summary>
	internal static class Utility {

		/// <summary>
		/// ファイルの重複を回避したパスを返します
		/// </summary>
		/// <param name="sourceFilePath"></param>
		/// <returns></returns>
		internal static String GetAvoidDuplicationFilePath(String sourceFilePath)
		{
			String directory = Path.GetDirectoryName(sourceFilePath);
			String fileNameWithoutExtension = 
				Path.GetFileNameWithoutExtension(sourceFilePath);
			String path = Path.Combine(directory, fileNameWithoutExtension);
			String extension = Path.GetExtension(sourceFilePath);
			
			StringBuilder sb = new StringBuilder();
			// Counts up from 1 and returns the first free name, so the unnumbered source path
			// itself is never returned. Example: for C:\logs\scan.txt it tries C:\logs\scan_1.txt,
			// then scan_2.txt if that one exists.
			for(ulong i = 1; i <= ulong.MaxValue; i++) {
				sb.Append(path);
				sb.Append("_");
				sb.Append(i.ToString());
				sb.Append(extension);
				// Clearing sb after a taken name makes the next pass build a fresh candidate
				// instead of extending the old one.
				if(File.Exists(sb.ToString()) == false)
					break;
				else
					sb.Clear();
			}

			return sb.ToString();
		}
	}
}
