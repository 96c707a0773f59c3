using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using OptionManagement;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 更新サービスの利用：更新情報（アップデータ情報XML）をサーバから取得し、新しい版があれば確認のうえ
	/// ダウンロードし、実行します。更新情報のURLは、インストール先の更新サービスの設定ファイルにあります。
	/// </summary>
	public class UpdateServiceWrapper
	{
		/// <summary>更新するソフトウェア（更新情報のモジュールの種類）</summary>
		public enum UpdateModuleType
		{
			DSSPlayerPro,
		}

		/// <summary>ファームウェアを更新する機種（更新情報のパッケージ名）</summary>
		public enum UpdateDeviceType
		{
			DS3400,
			DS3500,
			DS5000,
			DS5500,
			DS7000,
		}

		private const string cREGKEY_DICTATION_MODULE = @"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install";
		private const string cREGKEY_TRANSCRIPTION_MODULE = @"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install";
		private const string cREGVAL_PATH = "Path";
		private const string cCONFIGFILE_PATH = "UpdateService";
		private const string cCONFIGFILE_NAME = "olservice.dat";
		private const string cSTYLESHEET_NAME = "Description.xsl";
		private const string cTEMP_FOLDER = @"Minoza\UpdateManager";

		private bool initialized;
		private bool showErrorMessage;
		private string installPath;
		/// <summary>確認した更新（ダウンロードの対象）</summary>
		private ModuleInformation softwareModule;
		private string softwareBaseUrl;
		private DeviceInformation firmwareModule;

		/// <summary>
		/// 初期化：モジュールのインストール先を取得します。
		/// </summary>
		public void Initialize(OptionManager optionManager, OptionManagement.ModuleType moduleType, bool blnShowErrorMessage)
		{
			string regKey = (moduleType == OptionManagement.ModuleType.TM) ? cREGKEY_TRANSCRIPTION_MODULE : cREGKEY_DICTATION_MODULE;
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(regKey))
			{
				installPath = (key != null) ? key.GetValue(cREGVAL_PATH) as string : null;
			}
			showErrorMessage = blnShowErrorMessage;
			initialized = !string.IsNullOrEmpty(installPath);
		}

		/// <summary>
		/// ソフトウェアの更新を確認します。インストールされた版より新しい版があれば、confirm のときは説明を表示して確認します。
		/// </summary>
		public UpdateResult CheckSoftwareUpdate(UpdateModuleType moduleType, bool confirm, bool auto)
		{
			XmlDocument info = LoadUpdateInformation(true);
			if (info == null)
			{
				return UpdateResult.UPDATE_ERROR;
			}
			SoftwareUpdateInformation software = new SoftwareUpdateInformation(info);
			Version installed = ParseVersion(AppEnvironment.GetApplicationVersion());
			softwareModule = null;
			softwareBaseUrl = software.PackageBaseURL;
			foreach (ModuleInformation module in software.ModuleList)
			{
				if (module.ModuleType == moduleType.ToString() && ParseVersion(module.ModuleVersionString) > installed)
				{
					softwareModule = module;
				}
			}
			if (softwareModule == null)
			{
				return UpdateResult.UPDATE_NONE;
			}
			return (confirm && !Confirm(softwareBaseUrl, softwareModule.Description)) ? UpdateResult.UPDATE_CANCEL : UpdateResult.UPDATE_SUCCESS;
		}

		/// <summary>
		/// 確認したソフトウェアの更新をダウンロードします。
		/// </summary>
		public UpdateResult DownalodSoftwareUpdate(UpdateModuleType moduleType, out string filePath)
		{
			filePath = string.Empty;
			if (softwareModule == null)
			{
				return UpdateResult.UPDATE_ERROR;
			}
			return Download(softwareBaseUrl, softwareModule.FileName, softwareModule.ModuleName, softwareModule.ModuleVersionString, out filePath);
		}

		/// <summary>
		/// ダウンロードしたソフトウェアの更新（インストーラ）を実行します。
		/// </summary>
		public UpdateResult ExecuteSoftwareUpdate(string filePath, string arguments)
		{
			return Execute(filePath, arguments);
		}

		/// <summary>
		/// 機種のファームウェアの更新を確認します。録音機の版より新しい版があれば更新があります。
		/// </summary>
		public UpdateResult CheckFirmwareUpdate(UpdateDeviceType deviceType, int basisVersion, bool confirm)
		{
			XmlDocument info = LoadUpdateInformation(false);
			if (info == null)
			{
				return UpdateResult.UPDATE_ERROR;
			}
			firmwareModule = null;
			foreach (DeviceInformation device in new FirmwareUpdateInformation(info).DeviceList)
			{
				if (device.DeviceName == deviceType.ToString() && device.ModuleVersion > basisVersion)
				{
					firmwareModule = device;
				}
			}
			if (firmwareModule == null)
			{
				return UpdateResult.UPDATE_NONE;
			}
			return (confirm && !Confirm(firmwareModule.PackageURL, firmwareModule.Description)) ? UpdateResult.UPDATE_CANCEL : UpdateResult.UPDATE_SUCCESS;
		}

		/// <summary>
		/// 確認したファームウェアの更新をダウンロードします。
		/// </summary>
		public UpdateResult DownalodFirmwareUpdate(UpdateDeviceType deviceType, out string filePath)
		{
			filePath = string.Empty;
			if (firmwareModule == null)
			{
				return UpdateResult.UPDATE_ERROR;
			}
			return Download(firmwareModule.PackageURL, firmwareModule.FileName, firmwareModule.ModuleName, firmwareModule.ModuleVersionString, out filePath);
		}

		/// <summary>
		/// ダウンロードしたファームウェアの更新プログラムを実行します。
		/// </summary>
		public UpdateResult ExecuteFirmwareUpdate(string filePath)
		{
			return Execute(filePath, string.Empty);
		}

		/// <summary>
		/// 更新サービスの設定ファイルにあるURLから、更新情報を取得します。
		/// </summary>
		private XmlDocument LoadUpdateInformation(bool software)
		{
			if (!initialized)
			{
				return null;
			}
			try
			{
				string configPath = Path.Combine(Path.Combine(installPath, cCONFIGFILE_PATH), cCONFIGFILE_NAME);
				if (!File.Exists(configPath))
				{
					Log.Output(Log.LogType.Error, "UpdateServiceWrapper", "LoadUpdateInformation", "設定ファイルが存在しない({0})", configPath);
					return null;
				}
				XmlDocument config = new XmlDocument();
				config.LoadXml(new com.pelnotia.Service.Communication().ConfigLoad(configPath));
				ConfigureInformation configure = new ConfigureInformation(config);
				string url = software ? configure.SoftwareUpdateInfoURL : configure.FirmwareUpdateInfoURL;
				XmlDocument info = new XmlDocument();
				info.XmlResolver = null;
				using (WebClient client = new WebClient())
				{
					info.LoadXml(client.DownloadString(url));
				}
				return info;
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Error, "UpdateServiceWrapper", "LoadUpdateInformation", "更新情報が取得できない", ex);
				if (showErrorMessage)
				{
					MessageBox.Show(GUIResourceLib.Glossary.GetString(1557), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return null;
			}
		}

		/// <summary>
		/// 更新の説明を表示し、ダウンロードするか確認します。
		/// </summary>
		private bool Confirm(string baseUrl, string description)
		{
			string folder = Path.Combine(Path.GetTempPath(), cTEMP_FOLDER);
			Directory.CreateDirectory(folder);
			string descriptionPath = Path.Combine(folder, Path.GetFileName(description ?? string.Empty));
			try
			{
				using (WebClient client = new WebClient())
				{
					client.DownloadFile(new Uri(new Uri(baseUrl), description), descriptionPath);
				}
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Warn, "UpdateServiceWrapper", "Confirm", "説明が取得できない", ex);
			}
			using (UpdateServiceConfirmedDialog dialog = new UpdateServiceConfirmedDialog())
			{
				dialog.DescriptionFilePath = descriptionPath;
				dialog.StyleSheetFilePath = Path.Combine(Path.Combine(installPath, cCONFIGFILE_PATH), cSTYLESHEET_NAME);
				DialogResult result = dialog.ShowDialog();
				return result == DialogResult.OK || result == DialogResult.Yes;
			}
		}

		/// <summary>
		/// 更新のファイルをダウンロードダイアログでダウンロードします。
		/// </summary>
		private UpdateResult Download(string baseUrl, string fileName, string targetName, string version, out string filePath)
		{
			string folder = Path.Combine(Path.GetTempPath(), cTEMP_FOLDER);
			Directory.CreateDirectory(folder);
			filePath = Path.Combine(folder, Path.GetFileName(fileName ?? string.Empty));
			try
			{
				using (UpdateServiceUpdateDownloadDialog dialog = new UpdateServiceUpdateDownloadDialog(targetName, version))
				{
					dialog.DownloadURI = new Uri(new Uri(baseUrl), fileName);
					dialog.DownalodFilePath = filePath;
					DialogResult result = dialog.ShowDialog();
					if (result == DialogResult.Cancel)
					{
						return UpdateResult.UPDATE_CANCEL;
					}
					if (result != DialogResult.OK || !File.Exists(filePath))
					{
						Log.Output(Log.LogType.Error, "UpdateServiceWrapper", "Download", "ダウンロードできない({0})", dialog.ErrorMessage);
						return UpdateResult.UPDATE_ERROR;
					}
				}
				return UpdateResult.UPDATE_SUCCESS;
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Error, "UpdateServiceWrapper", "Download", "ダウンロードできない", ex);
				return UpdateResult.UPDATE_ERROR;
			}
		}

		/// <summary>
		/// ダウンロードした更新プログラムを起動します。
		/// </summary>
		private UpdateResult Execute(string filePath, string arguments)
		{
			try
			{
				if (!File.Exists(filePath))
				{
					return UpdateResult.UPDATE_ERROR;
				}
				Process.Start(filePath, arguments);
				return UpdateResult.UPDATE_SUCCESS;
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Error, "UpdateServiceWrapper", "Execute", "実行できない", ex);
				return UpdateResult.UPDATE_ERROR;
			}
		}

		private static Version ParseVersion(string version)
		{
			Version result;
			return Version.TryParse(version, out result) ? result : new Version(0, 0);
		}
	}
}
