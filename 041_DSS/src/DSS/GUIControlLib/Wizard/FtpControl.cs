/*
 * Wizard page that hosts FTPWizardDetailUC and forwards that control's OptionFilled event as its
 * own. Retain passes only when the required fields are filled. WriteBackOptions then copies the
 * entered values into the FTP profile with the same name, or creates and adds a new profile.
 */
using System;
using System.Collections;
using System.Reflection;

using OptionManagement;
using SOLLATRA.GUIControlLib.OptionDialog;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// セットアップウィザードの FTP のページです。FTP 設定ウィザードの詳細ページで FTP プロファイルを入力し、
	/// 書き戻しで新しいプロファイルとして（同じ名前があればそれを変えて）追加します。
	/// </summary>
	public class FtpControl : MainControlBase
	{
		private FTPWizardDetailUC ucDetail;

		public FtpControl()
		{
			this.ucDetail = new FTPWizardDetailUC();
			// The module type is taken from the UtilDataManager singleton when the page is built.
			this.ucDetail.ModuleType = (uint)UtilDataManager.GetInstance().ModuleType;
			this.ucDetail.OptionFilled += delegate (bool filled) { OnOptionFilled(filled); };
			this.Controls.Add(this.ucDetail);
		}

		/// <summary>入力のページ</summary>
		public FTPWizardDetailUC DetailPage
		{
			get { return ucDetail; }
		}

		/// <summary>必須項目がそろったかどうかを通知します</summary>
		public void ExecuteEnablesButtonNext()
		{
			OnOptionFilled(ucDetail.IsOptionFilled);
		}

		public override bool Retain()
		{
			// An incomplete page stays unconfirmed, so AppliesSetting is not set and nothing is
			// written later.
			if (!ucDetail.IsOptionFilled)
			{
				return false;
			}
			return base.Retain();
		}

		/// <summary>入力した FTP プロファイルをキャッシュに書き戻します</summary>
		public override bool WriteBackOptions()
		{
			if (!base.WriteBackOptions())
			{
				return true;
			}
			ArrayList profileList;
			if (CacheOptionManager.GetCfgMfFTPProfileList(out profileList) != Return.NoError || profileList == null)
			{
				WriteErrorLog(MethodBase.GetCurrentMethod(), "profileList == null");
				return false;
			}
			CfgMfFTPProfile profile = null;
			// The loop has no break, so if several profiles share the name, the last one is used.
			foreach (CfgMfFTPProfile item in profileList)
			{
				if (item.strProfileName == ucDetail.ProfileName)
				{
					profile = item;
				}
			}
			bool isNew = profile == null;
			if (isNew && CacheOptionManager.CreateCfgMfFTPProfile(out profile) != Return.NoError)
			{
				return false;
			}
			profile.strProfileName = ucDetail.ProfileName;
			profile.strLoginID = ucDetail.LogonID;
			profile.strPassword = ucDetail.Password;
			profile.strServerInformationProtocol = ucDetail.Protocol;
			profile.strServerInformationAddress = ucDetail.Address;
			// Convert.ToUInt32 throws if the port is not a valid unsigned 32-bit number.
			profile.uiServerInformationPort = Convert.ToUInt32(ucDetail.Port);
			// SSL is 1 for FTPES and FTPS, and passive mode is always 0 for SFTP.
			profile.uiServerInformationSSL = BoolToUint(ucDetail.Protocol == "FTPES" || ucDetail.Protocol == "FTPS");
			profile.strDirectryForDictation = ucDetail.ForDictation;
			profile.strDirectryForDocument = ucDetail.ForDocument;
			profile.uiDetailPassiveMode = BoolToUint(ucDetail.Protocol != "SFTP" && ucDetail.Passive);
			profile.uiDetailDeleteFile = BoolToUint(ucDetail.DeleteFiles);
			// A new profile is added, and a found one is replaced through Set.
			Return ret = isNew ? CacheOptionManager.AddCfgMfFTPProfile(profile) : CacheOptionManager.SetCfgMfFTPProfile(profile);
			return ret == Return.NoError;
		}
	}
}
