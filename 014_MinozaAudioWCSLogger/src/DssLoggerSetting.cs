/*
 * Holds one component's logging settings: a registry reader that it owns and disposes, plus five
 * per-level flags computed once from its level. OutputFileName, EnableLogging and LoggingLevel
 * read through to the reader on each access.
 */
using System;
using Microsoft.Win32;

namespace Minoza.Audio.WCSLogger
{
	/// <summary>
	/// Summary description for DssLoggerSetting.
	/// </summary>
	internal class DssLoggerSetting : IDisposable
	{
		protected ILogRegistry registry;
		
		/// <summary>
		/// These defaults are overwritten by SetRegistryInfo, which every constructor path runs.
		/// </summary>
		public bool IsDebugEnabled = false;
		public bool IsInfoEnabled = true;
		public bool IsWarnEnabled = true;
		public bool IsErrorEnabled = true;
		public bool IsFatalEnabled = true;
		
		internal DssLoggerSetting(ComponentType component)
			: this(new LogRegistry(component))
		{
		}

		internal DssLoggerSetting(ILogRegistry registry)
		{
			// Get Setting From Registry
			SetRegistryInfo(registry);
		}

		public void Dispose()
		{
			if (registry != null)
			{
				registry.Dispose();
			}
		}

		/// <summary>
		/// The registry must be stored first, because every flag below reads LoggingLevel through
		/// it. A flag is true when the configured level is not greater than that level in enum
		/// order, so with LevelInfo configured, IsInfoEnabled is true.
		/// </summary>
		internal void SetRegistryInfo(ILogRegistry logReg) 
		{
			this.registry = logReg;
			this.IsDebugEnabled = ((this.LoggingLevel > LevelType.LevelDebug) ? false : true);
			this.IsInfoEnabled = ((this.LoggingLevel > LevelType.LevelInfo) ? false : true);
			this.IsWarnEnabled = ((this.LoggingLevel > LevelType.LevelWarn) ? false : true );
			this.IsErrorEnabled = ((this.LoggingLevel > LevelType.LevelError) ? false : true );
			this.IsFatalEnabled = ((this.LoggingLevel > LevelType.LevelFatal) ? false : true );		
		}

		public String OutputFileName { get { return registry.OutputFileName; } }
		public bool EnableLogging { get { return registry.LoggingEnabled; } }
		public LevelType LoggingLevel { get { return registry.LoggingLevel; } }
	}
}
