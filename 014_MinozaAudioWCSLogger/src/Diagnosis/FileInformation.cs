/*
 * Prints one module's name, size in bytes, last write time and file version to a log writer, or a
 * NOT FOUND line with the full path. Exceptions are swallowed, so one unreadable file never stops
 * the caller's module list.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace Minoza.Audio.WCSLogger.Diagnosis
{
	/// <summary>
	/// 環境情報の各モジュールのファイル情報を取得する
	/// </summary>
	internal class FileInformation
	{
		/// <summary>
		/// The constructor is private because the class only offers a static method.
		/// </summary>
		private FileInformation()
		{ }

		/// <summary>
		/// 指定されたモジュールのファイル名、バージョン等を出力する。
		/// </summary>
		/// <param name="fileName">モジュールのフルパス</param>
		/// <param name="writer">指定した出力への出力</param>
		public static void PrintFileInfo(string fileName, ILogWriter writer)
		{
			try
			{
				if (File.Exists(fileName) == false)
				{
					writer.WriteLine("  -- " + fileName + " -- NOT FOUND");
					return;
				}

				FileInfo file = new FileInfo(fileName);
				writer.WriteLine("  -- " + file.Name + " --");
				writer.WriteLine("    File Size : " + file.Length);
				writer.WriteLine("    Last Modified : " + file.LastWriteTime);

				FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(fileName);
				writer.WriteLine("    File Version : " + versionInfo.FileVersion);
			}
			catch
			{ }
		}
	}
}
