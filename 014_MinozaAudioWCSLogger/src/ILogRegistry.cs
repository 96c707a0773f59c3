using System;

namespace Minoza.Audio.WCSLogger
{
	/// <summary>
	/// The logging settings that DssLoggerSetting reads: those of this namespace's LogRegistry
	/// (WCS and Wireless Downloader keys) or of DSS.DSSLogger.LogRegistry (DSSPlayerPro key).
	/// </summary>
	internal interface ILogRegistry : IDisposable
	{
		bool LoggingEnabled { get; }
		String OutputFileName { get; }
		LevelType LoggingLevel { get; }
	}
}
