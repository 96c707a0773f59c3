/*
 * Runs a one-page setup wizard for one connected recorder and keeps an XML list of the models that
 * have already been set up. The constructor shows a UserNameControl page. It loads the author IDs
 * from the device only when no ID was passed in and the model is one that holds an author ID. Next
 * calls Finish, which commits the page to the cached options, applies them, writes the chosen ID
 * to the device inside a critical section, and then adds the model name to the list. The static
 * helpers find a device's type by matching its model name against each DeviceType's model names,
 * and they read or extend the list file in the profile folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

using DSS.DeviceOperation;
using DSS.GUIControlLib.OptionDialog;
using DSS.GUIResourceLib;
using OptionManagement;
using static DSS.GUIControlLib.OptionDialog.DeviceSettingUC;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// 接続された機器のセットアップウィザードです。作者 ID のページ（機器の作者 ID を読む）で選んだ ID を
	/// オプションの作者の一覧と機器に書き、機種をセットアップ済みの一覧（プロファイルフォルダの DeviceWizardExcuted.xml）に加えます。
	/// 機器の機種の判定もここにあります。
	/// </summary>
	public class WizardFormDevice : WizardForm
	{
		/// <summary>セットアップ済みの機種の一覧のファイル名</summary>
		public const string DeviceWizardExcutedFileName = "DeviceWizardExcuted.xml";
		/// <summary>
		/// Root element, used when the list file does not exist yet; each model that has been set
		/// up is a child element named ExcutedModelName whose text is the model name.
		/// </summary>
		private const string ExcutedRootName = "DeviceWizardExcuted";
		private const string ExcutedModelName = "Model";

		/// <summary>
		/// Device whose model name goes into the title, and which receives the author ID in Finish.
		/// </summary>
		private Device targetDevice;
		private UserNameControl userNameControl;

		public WizardFormDevice(OptionManager optionManager, Device device)
			: this(optionManager, null, device)
		{
		}

		/// <param name="authorID">セットアップウィザードで機器に設定すると決めた作者 ID（オプションの作者の一覧の先頭にある）。null のときは機器から読む</param>
		public WizardFormDevice(OptionManager optionManager, CfgWfAuthorID authorID, Device device)
			: base(optionManager, false)
		{
			this.targetDevice = device;
			// The wizard has a single page, so the progress strip is sized to one step and hidden.
			this.MaxPageCount = 1;
			this.progressImage.MaxNum = this.MaxPageCount;
			this.panelProgress.Visible = false;
			this.IsNotNeedConfirmationOfClose = true;
			// With no device, the title ends in a space followed by an empty model name.
			string modelName = string.Empty;
			if (device != null)
			{
				device.GetModelName(out modelName);
			}
			LabelTitleText = Glossary.GetString(Glossary.ID.SETUP_WIZARD_DEVICE) + " " + modelName;

			this.userNameControl = new UserNameControl();
			// Edits on the page go into the wizard's cache and reach the options only when Finish
			// calls ApplyCache.
			this.userNameControl.CacheOptionManager = CacheOptionManager;
			this.userNameControl.OptionFilled += new Action<bool>(EnablesNextButton);
			this.userNameControl.Initialize();
			DeviceType type;
			GetDeviceTypeSupportGeneral(device, out type);
			// The device's IDs are read only when the caller supplied none and the model is a
			// recorder with an author ID.
			if (authorID == null && IsTargetDeviceToAuthorID(type))
			{
				this.userNameControl.LoadDataFromDevice(device);
			}
			SetMainPanel(this.userNameControl);
			SetAfterWelcomeButton();
			DisableSkipButton();
			this.userNameControl.EnablesButtonNext();
			// Next finishes the wizard instead of moving to another page.
			NextAction = delegate { Finish(); };
		}

		/// <summary>作者 ID をオプションと機器に書き、機種をセットアップ済みにして閉じます</summary>
		private void Finish()
		{
			// The checks short-circuit in order: retain, write back, apply. Any failure returns
			// with the wizard still open and nothing written to the device.
			if (!this.userNameControl.Retain() || !this.userNameControl.WriteBackOptions() || OptionManager.ApplyCache() != Return.NoError)
			{
				return;
			}
			CfgWfAuthorID authorID = this.userNameControl.DeviceSetAuthorIDInfo;
			string modelName;
			// The section covers both the device write and the model-name read, and using releases
			// it on the early return too.
			using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice))
			{
				// If the section cannot be taken or the write fails, the options stay applied but
				// the model is not listed, so the wizard will be offered again for this model.
				if (!critical.IsEnable() || targetDevice.SetAuthorID(authorID.strId) != DeviceOperation.ResultCode.SUCCESS)
				{
					Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "機器にAuthor IDを設定できない");
					return;
				}
				targetDevice.GetModelName(out modelName);
			}
			// The model is recorded only after a successful write to the device.
			SetDeviceWizardExcuted(modelName, Path.Combine(OptionManager.GetProfileFolderPath(), DeviceWizardExcutedFileName));
			Close();
		}

		#region 機種の判定
		/// <summary>機器の機種（どの機種でもないときは General）</summary>
		public static void GetDeviceTypeSupportGeneral(Device device, out DeviceType type)
		{
			// General is the result for a null device, a failed model read, or a name no type
			// lists.
			type = DeviceType.General;
			string modelName;
			if (device == null || device.GetModelName(out modelName) != DeviceOperation.ResultCode.SUCCESS)
			{
				return;
			}
			// Types are tried in enum value order and the first whose names contain the exact
			// model name wins, so a name listed under two types maps to the lower one.
			foreach (DeviceType candidate in Enum.GetValues(typeof(DeviceType)))
			{
				if (DeviceSettingUC.GetModelNames(candidate).Contains(modelName))
				{
					type = candidate;
					return;
				}
			}
		}

		/// <summary>作者 ID を持つ機種（レコーダー）</summary>
		public static bool IsTargetDeviceToAuthorID(DeviceType type)
		{
			// This depends on enum order: every value numerically from DS9500 through DS2400
			// counts, so adding members inside that range changes the result.
			return (type >= DeviceType.DS9500 && type <= DeviceType.DS2400) || type == DeviceType.DS9000AC;
		}

		/// <summary>機器のセットアップウィザードで設定する機種（作者 ID を持つレコーダー）</summary>
		public static bool IsTargetDeviceToDeviceSetupWizard(DeviceType type)
		{
			return IsTargetDeviceToAuthorID(type);
		}

		/// <summary>機器と通信できる</summary>
		public static bool IsDeviceCommunicationEnable(Device device)
		{
			return device != null && device.IsCommunicationEnable();
		}
		#endregion

		#region セットアップ済みの機種
		/// <summary>機種がセットアップ済みの一覧にある</summary>
		public static bool IsDeviceWizardExcuted(string modelName, string filePath)
		{
			XmlDocument document = LoadDeviceWizardExcuted(filePath);
			// Only direct children of the root named ExcutedModelName are compared, by exact text.
			foreach (XmlNode node in document.DocumentElement.SelectNodes(ExcutedModelName))
			{
				if (node.InnerText == modelName)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>機種をセットアップ済みの一覧に加えます</summary>
		public static void SetDeviceWizardExcuted(string modelName, string filePath)
		{
			// A model already in the list is not added again, so each model appears at most once.
			if (IsDeviceWizardExcuted(modelName, filePath))
			{
				return;
			}
			XmlDocument document = LoadDeviceWizardExcuted(filePath);
			XmlElement model = document.CreateElement(ExcutedModelName);
			model.InnerText = modelName;
			document.DocumentElement.AppendChild(model);
			// Saving creates the file when it was missing, holding the root and this first entry.
			document.Save(filePath);
		}

		/// <summary>接続中の機器のうち、セットアップウィザードで設定する機種でまだセットアップしていない最初のもの（ない場合は null）</summary>
		public static void GetDeviceWizardUnexecutedModle(out Device device, Device[] devices)
		{
			// Stays null when the array is empty or no device qualifies.
			device = null;
			string filePath = Path.Combine(UtilDataManager.GetInstance().OptionManager.GetProfileFolderPath(), DeviceWizardExcutedFileName);
			foreach (Device candidate in devices)
			{
				DeviceType type;
				GetDeviceTypeSupportGeneral(candidate, out type);
				string modelName;
				// A device whose model name cannot be read is skipped.
				if (IsTargetDeviceToDeviceSetupWizard(type) && candidate.GetModelName(out modelName) == DeviceOperation.ResultCode.SUCCESS
					&& !IsDeviceWizardExcuted(modelName, filePath))
				{
					device = candidate;
					return;
				}
			}
		}

		/// <summary>
		/// A missing file gives an in-memory document with only the root element; nothing is
		/// written to disk here. An existing file that is not well-formed XML makes Load throw.
		/// </summary>
		private static XmlDocument LoadDeviceWizardExcuted(string filePath)
		{
			XmlDocument document = new XmlDocument();
			if (File.Exists(filePath))
			{
				document.Load(filePath);
			}
			else
			{
				document.AppendChild(document.CreateElement(ExcutedRootName));
			}
			return document;
		}
		#endregion
	}
}
