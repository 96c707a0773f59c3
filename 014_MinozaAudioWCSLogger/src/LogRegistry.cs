/*
 * Reads one component's logging settings from the Windows registry once, at construction, and
 * serves the cached values; later registry changes are not seen by this instance.
 * WirelessCommunicationService reads under HKEY_LOCAL_MACHINE, and every other component under
 * HKEY_CURRENT_USER, each at its own Logging key. LoadSettings fills the output path, the enabled
 * flag and the level in turn. Each reader opens and closes its own key and falls back to a default
 * when the key or value is missing or unreadable.
 */
using System;
using System.IO;


using Microsoft.Win32;

namespace Minoza.Audio.WCSLogger
{
	/// <summary>
	/// LogRegistry の概要の説明です。
	/// </summary>
	internal class LogRegistry : ILogRegistry
	{
		/// <summary>
		/// These defaults hold only until LoadSettings runs in the constructor.
		/// </summary>
		private string outputFile = "";
		private ComponentType component;
		
		private bool    loggingEnabled = false;
		private LevelType level = LevelType.LevelInfo;
		
		internal const string BaseRegistryKeyWcs = @"Software\Minoza\WirelessCommunicationService\Logging";
		internal const string BaseRegistryKeyWd = @"Software\Minoza\ODMSR8\WirelessDownloader\Logging";
		private const string OutputPahtValueName = "OutputPath";
		private const string EnableLoggingValueName = "EnableLogging";
		private const string LevleValueName = "Level";
		
		internal LogRegistry(ComponentType component)
		{   
			this.component = component;
			LoadSettings();
		}
		
		/// <summary>
		/// Nothing is held between calls, so the finalizer and Dispose have nothing to release.
		/// </summary>
		~LogRegistry()
		{   
			Dispose();
		}
		public void Dispose()
		{
		}
		public bool LoggingEnabled
		{
			get
			{
				return this.loggingEnabled;
			}
		}
		
		public String OutputFileName
		{
			get
			{
				return this.outputFile;
			}
		}
		public LevelType LoggingLevel
		{
			get
			{
				return this.level;
			}
		}
		
		private void LoadSettings()
		{
			this.outputFile = GetOutputFileName();
			this.loggingEnabled = GetEnabledSetting();
			this.level = GetLevelSetting();
		}

		private string GetOutputFileName()
		{
			string outputFilePath = "";
			
			try
			{
				string outputDir = "";
				RegistryKey rk = GetRegistryKey(this.RegistrySubName);
				if (rk != null)
				{
					// A value that is not a string makes this cast throw, which lands in the catch
					// and switches to the default folder.
					outputDir = (string)rk.GetValue(OutputPahtValueName);
					rk.Close();
				}

				//ログの出力フォルダがレジストリに設定されていなかった場合デフォルトのログ出力フォルダを設定する
				if (string.IsNullOrEmpty(outputDir))
				{
					outputDir = this.GetDefaultOutputPath();
				}

				//ログ出力フォルダが存在しない場合は作成する
				if (!Directory.Exists(outputDir))
				{
					// The log folder is created on demand. If the configured folder cannot be
					// created, the catch falls back to the default folder, and a failure there
					// propagates out of the constructor.
					Directory.CreateDirectory(outputDir);
				}

				outputFilePath = Path.Combine(outputDir, this.GenerateLogFileName());
			}
			catch
			{
				string outputDir = this.GetDefaultOutputPath();

				Directory.CreateDirectory(outputDir);
				outputFilePath = Path.Combine(outputDir, this.GenerateLogFileName());
			}

			return outputFilePath;
		}

		private LevelType GetLevelSetting()
		{
			LevelType setting = LevelType.LevelInfo;

			try
			{
				RegistryKey rk = GetRegistryKey(this.RegistrySubName);
				if (rk != null)
				{
					try
					{
						// A missing Level value counts as 4, which is LevelInfo, and a non-integer
						// value throws on the cast and leaves LevelInfo. Values 1 to 5 map Fatal
						// through Debug, 0 is off, and 6 or more is LevelAll; a negative value
						// matches no branch and stays LevelInfo.
						int levelValue = (int)rk.GetValue(LevleValueName, 4);
						if (levelValue == 1)
						{
							setting = LevelType.LevelFatal;
						}
						else if (levelValue == 2)
						{
							setting = LevelType.LevelError;
						}
						else if (levelValue == 3)
						{
							setting = LevelType.LevelWarn;
						}
						else if (levelValue == 4)
						{
							setting = LevelType.LevelInfo;
						}
						else if (levelValue == 5)
						{
							setting = LevelType.LevelDebug;
						}
						else if (levelValue == 0)
						{
							setting = LevelType.LevelOff;
						}
						else if (levelValue > 5)
						{
							setting = LevelType.LevelAll;
						}
					}
					catch
					{}
					finally
					{
						rk.Close();
					}
				}
			}
			catch
			{}

			return setting;
		}

		private bool GetEnabledSetting()
		{
			bool setting = false;

			try
			{
				RegistryKey rk = GetRegistryKey(this.RegistrySubName);
				if (rk != null)
				{
					try
					{
						// Logging is on only for the integer value 1. A missing value reads as 0,
						// and a non-integer value throws on the cast; both give false.
						if ((int)rk.GetValue(EnableLoggingValueName, 0) == 1)
						{
							setting = true;
						}
						else
						{
							setting = false;
						}
					}
					catch
					{
						setting = false;
					}
					finally
					{
						rk.Close();
					}
				}
				else
				{
					setting = false;
				}
			}
			catch
			{
				setting = false;
			}

			return setting;
		}

		private string GetComponentName()
		{
			return this.component.ToString();
		}

		private string GenerateLogFileName()
		{
			// The log file is named after the running process with .vshost removed, so a process
			// named App.vshost writes App.log.
			return System.Diagnostics.Process.GetCurrentProcess().ProcessName.Replace(".vshost","") + ".log";
		}

		private string RegistrySubName
		{
			get
			{
				string registrySubName;
				if (this.component == ComponentType.WirelessCommunicationService)
				{
					registrySubName = LogRegistry.BaseRegistryKeyWcs;
				}
				else
				{
					registrySubName = LogRegistry.BaseRegistryKeyWd;
				}

				return registrySubName;
			}
		}

		private RegistryKey GetRegistryKey(string registrySubName)
		{
			RegistryKey rk;
			if (this.component == ComponentType.WirelessCommunicationService)
			{
				// OpenSubKey opens the key read-only and returns null when it is absent; each
				// caller closes the key it gets.
				rk = Registry.LocalMachine.OpenSubKey(registrySubName);
			}
			else
			{
				rk = Registry.CurrentUser.OpenSubKey(registrySubName);
			}

			return rk;
		}

		private string GetDefaultOutputPath()
		{
			string path = string.Empty;
			if (this.component == ComponentType.WirelessCommunicationService)
			{
				path = @"C:\ProgramData\Minoza\WCS\Log";
			}
			else
			{
				// Resolves to an DORVETRO\Log folder under the current user's Documents folder.
				path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DORVETRO\\Log");
			}
			return path;
		}

		/// <summary>
		/// Opens or creates the key, with write access, in the same hive GetRegistryKey reads.
		/// </summary>
		private RegistryKey CreateSubKey(string registrySubName)
		{
			RegistryKey key;
			if (this.component == ComponentType.WirelessCommunicationService)
			{
				key = Registry.LocalMachine.CreateSubKey(registrySubName);
			}
			else
			{
				key = Registry.CurrentUser.CreateSubKey(registrySubName);
			}

			return key;
		}
	}
}
