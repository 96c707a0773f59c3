/*
 * Writes an environment report for one component to a log writer. It writes an OS line first,
 * then, for each expected module, either its file details or a NOT FOUND line. Diagnosis drives
 * the sequence. GetModuleList builds full paths from the component's install folder and the audio
 * SDK folder, both read from the registry, and FileInformation prints each path. GetInstallVersion
 * reads the Version value of the same install key for the log header.
 */
using System;
using System.Collections;
using System.IO;

namespace Minoza.Audio.WCSLogger.Diagnosis
{
	/// <summary>
	/// 環境情報を取得する。
	/// </summary>
	internal static class DSSDiagnosis
	{
		private const string REG_WCS = @"SOFTWARE\MINOZA\WirelessCommunicationService\Install";
		private const string REG_WD = @"SOFTWARE\MINOZA\ODMSR8\WirelessDownloader\Install";
		private const string REG_AUDIO_SDK = @"SOFTWARE\MINOZA\AudioSDK\Install";
		private const string VALUE_PATH = "Path";
		private const string VALUE_VERSION = "Version";

		/// <summary>
		/// Cached OS description, filled on first use and reused after that; an empty result is
		/// looked up again on the next call.
		/// </summary>
		private static string OSName;

		/// <summary>
		/// 引数が指定するコンポーネントの環境情報を配置する。
		/// </summary>
		/// <param name="component"></param>
		/// <param name="writer"></param>
		public static void Diagnosis(ComponentType component, ILogWriter writer)
		{
			if (component == ComponentType.Unknown || writer == null)
			{
				return;
			}

			// Any exception ends the report silently, so output can stop after the OS section. A
			// missing Plugins folder, for instance, makes EnumerateFiles throw before the module
			// header is written.
			try
			{
				CheckOperatingSystem(writer);
				writer.WriteLine("");
				ModuleInformation(component, writer);
				writer.WriteLine("");
			}
			catch
			{ }
		}

		private static void CheckOperatingSystem(ILogWriter writer)
		{
			if (string.IsNullOrEmpty(OSName))
			{
				OSName = OSChecker.GetOperatingSystemInfo();
			}

			writer.WriteLine("===== System Information =====");

			writer.WriteLine("    OS : " + OSName);
		}

		private static void ModuleInformation(ComponentType component, ILogWriter writer)
		{
			ArrayList moduleList = GetModuleList(component);

			if (moduleList.Count > 0)
			{
				writer.WriteLine("===== Module Information =====");

				foreach (string moduleFullName in moduleList)
				{
					FileInformation.PrintFileInfo(moduleFullName, writer);
				}
			}
		}

		private static ArrayList GetModuleList(ComponentType component)
		{
			ArrayList list = new ArrayList();

			string regDirPath;
			// Every component other than WirelessCommunicationService uses the Downloader install
			// key.
			if (component == ComponentType.WirelessCommunicationService)
			{
				regDirPath = REG_WCS;
			}
			else
			{
				regDirPath = REG_WD;
			}

			string dorvetroPath = RegistryAccessor.GetRegistryString(RegType.HKEY_LOCAL_MACHINE, regDirPath, VALUE_PATH);
			string pluginsDir = Path.Combine(dorvetroPath, "Plugins");
			string audioSDKPath = RegistryAccessor.GetRegistryString(RegType.HKEY_LOCAL_MACHINE, REG_AUDIO_SDK, VALUE_PATH);

			if (component == ComponentType.WirelessCommunicationService)
			{
				list.Add(Path.Combine(dorvetroPath, "WirelessCommunicationService.exe"));
			}
			else
			{
				list.Add(Path.Combine(dorvetroPath, "WirelessDownloader.exe"));
			}

			list.Add(Path.Combine(dorvetroPath, "WCSCore.dll"));
			list.Add(Path.Combine(dorvetroPath, "WCSDictStatusManager.dll"));
			list.Add(Path.Combine(dorvetroPath, "WCSLogger.dll"));

			foreach (string pluginsName in Directory.EnumerateFiles(pluginsDir, "*"))
			{
				string fileName = Path.GetFileName(pluginsName);
				// Keeps only files ending in .dll, in any case, whose name starts with "command",
				// in any case. CommandSend.DLL is listed; MyCommand.dll is not, because IndexOf
				// returns 2.
				if ((string.Compare(Path.GetExtension(fileName), ".dll", true) == 0) &&
					(fileName.IndexOf("command", StringComparison.OrdinalIgnoreCase) == 0))
				{
					list.Add(Path.Combine(pluginsDir, fileName));
				}
			}

			list.Add(Path.Combine(audioSDKPath, "OlyAudCom.dll"));

			return list;
		}

		/// <summary>
		/// 指定されたコンポーネントのバージョンを取得する。
		/// </summary>
		/// <param name="component"></param>
		/// <returns></returns>
		internal static string GetInstallVersion(ComponentType component)
		{
			string regDir = (component == ComponentType.WirelessCommunicationService) ? REG_WCS : REG_WD;
			return RegistryAccessor.GetRegistryString(RegType.HKEY_LOCAL_MACHINE, regDir, VALUE_VERSION);
		}
	}
}
