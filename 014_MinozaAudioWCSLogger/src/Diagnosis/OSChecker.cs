using System;

namespace Minoza.Audio.WCSLogger.Diagnosis
{
	/// <summary>
	/// OSの情報を取得する。
	/// </summary>
	internal static class OSChecker
	{
		/// <summary>
		/// The name and version of the operating system, with its word size, for the "OS : " line
		/// of the System Information block.
		/// </summary>
		internal static string GetOperatingSystemInfo()
		{
			return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " (64bit)" : " (32bit)");
		}
	}
}
