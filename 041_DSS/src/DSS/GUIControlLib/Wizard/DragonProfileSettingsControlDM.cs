/*
 * Extends the profile page to read and write the author's rule in the DM speech-recognition
 * settings held in the option cache. LoadOptions and SetAuthorID both select the profile of the
 * first non-default rule for the author. WriteBackOptions updates that rule or appends a new one.
 */
using System.Collections;
using System.Reflection;

using OptionManagement;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// DM のセットアップウィザードの Dragon のプロファイルのページです。作者とプロファイルの対応を
	/// DM の音声認識の設定（作者ごとの規則）に書き戻します。
	/// </summary>
	public class DragonProfileSettingsControlDM : DragonProfileSettingsControl
	{
		/// <summary>プロファイルを選ぶ作者を設定し、その作者の規則のプロファイルを選びます</summary>
		public void SetAuthorID(string authorID)
		{
			DragonProfileAuthorID = authorID;
			CfgWfVRUserMapRule rule = FindRule(GetMappingList());
			SelectedProfile = rule != null ? rule.strDnsProfile : string.Empty;
		}

		protected override void LoadOptions()
		{
			base.LoadOptions();
			CfgWfVRUserMapRule rule = FindRule(GetMappingList());
			SelectedProfile = rule != null ? rule.strDnsProfile : string.Empty;
		}

		/// <summary>作者の規則のプロファイルを選んだものにします（なければ規則を足す）</summary>
		public override bool WriteBackOptions()
		{
			// A page never confirmed by Retain, or a page with no author, has nothing to write and
			// counts as success.
			if (!base.WriteBackOptions() || string.IsNullOrEmpty(DragonProfileAuthorID))
			{
				return true;
			}
			CfgWfVRDragonDM dragon;
			if (CacheOptionManager.GetCfgWfVRDragonDM(out dragon) != Return.NoError || dragon == null)
			{
				WriteErrorLog(MethodBase.GetCurrentMethod(), "OptionManagerにDNSのXML情報がない");
				return false;
			}
			ArrayList mappingList = dragon.cntMappingList;
			CfgWfVRUserMapRule rule = FindRule(mappingList);
			if (rule == null)
			{
				// With no rule and None chosen, no empty rule is added. An existing rule with None
				// chosen gets an empty profile.
				if (string.IsNullOrEmpty(SelectedProfile))
				{
					return true;
				}
				rule = new CfgWfVRUserMapRule();
				rule.strAuthorID = DragonProfileAuthorID;
				mappingList.Add(rule);
			}
			rule.strDnsProfile = SelectedProfile;
			dragon.cntMappingList = mappingList;
			return CacheOptionManager.SetCfgWfVRDragonDM(dragon) == Return.NoError;
		}

		private ArrayList GetMappingList()
		{
			CfgWfVRDragonDM dragon;
			if (CacheOptionManager == null || CacheOptionManager.GetCfgWfVRDragonDM(out dragon) != Return.NoError || dragon == null)
			{
				return new ArrayList();
			}
			return dragon.cntMappingList;
		}

		private CfgWfVRUserMapRule FindRule(ArrayList mappingList)
		{
			foreach (CfgWfVRUserMapRule rule in mappingList)
			{
				// Default rules, where uiDefault is not 0, are skipped. Author IDs must match
				// exactly, case included.
				if (rule.uiDefault == 0 && rule.strAuthorID == DragonProfileAuthorID)
				{
					return rule;
				}
			}
			return null;
		}
	}
}
