/*
 * Wizard page that lists the speech engine's speaker profiles in a drop-down whose first entry is
 * always None. SetDnsInstalled must run before Initialize, because LoadOptions reads the flag to
 * decide whether to ask the engine at all. DragonProfileSettingsControlDM adds reading and writing
 * of the author's rule.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using DNSTools;
using DSS.GUIResourceLib;
using OptionManagement;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// セットアップウィザードの Dragon のプロファイルのページです。音声認識エンジンの話者（プロファイル）から、
	/// 作者が使うものを選びます。
	/// </summary>
	public class DragonProfileSettingsControl : MainControlBase
	{
		protected Label lblDescription;
		protected ComboBox cboProfile;
		private bool isDnsInstalled;
		private string dragonProfileAuthorID = string.Empty;

		public DragonProfileSettingsControl()
		{
			this.lblDescription = new Label();
			this.lblDescription.Location = new Point(32, 48);
			this.lblDescription.Size = new Size(588, 29);
			this.cboProfile = new ComboBox();
			this.cboProfile.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboProfile.Location = new Point(46, 90);
			this.cboProfile.Name = "cboProfile";
			this.cboProfile.Size = new Size(285, 23);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.cboProfile);
			this.Name = "DragonProfileSettingsControl";
			this.Size = new Size(643, 371);
		}

		/// <summary>プロファイルを選ぶ作者</summary>
		public string DragonProfileAuthorID
		{
			get { return dragonProfileAuthorID; }
			protected set
			{
				// Null becomes empty, and the description label is refilled with the author ID
				// through the format string.
				dragonProfileAuthorID = value ?? string.Empty;
				this.lblDescription.Text = string.Format(Glossary.GetString(Glossary.ID.SETUP_WIZARD_DRAGON_PROFILE_DESCRIPTION), dragonProfileAuthorID);
			}
		}

		/// <summary>選んだプロファイル（なしは空文字列）</summary>
		public string SelectedProfile
		{
			// Index 0 is None and -1 means nothing is selected, so both give an empty string.
			get { return cboProfile.SelectedIndex > 0 ? (string)cboProfile.SelectedItem : string.Empty; }
			set
			{
				if (cboProfile.Items.Count == 0)
				{
					return;
				}
				// FindStringExact ignores case and returns -1 when no entry matches, so -1 or a
				// match on None both select None. Before LoadOptions the list is empty and the
				// value is ignored.
				int index = cboProfile.FindStringExact(value);
				cboProfile.SelectedIndex = index > 0 ? index : 0;
			}
		}

		/// <summary>Dragon がある（ないときはプロファイルを選べない）</summary>
		public void SetDnsInstalled(bool installed)
		{
			isDnsInstalled = installed;
			cboProfile.Enabled = installed;
		}

		/// <summary>エンジンの既定の話者フォルダのプロファイルを並べます（先頭はなし）</summary>
		protected override void LoadOptions()
		{
			cboProfile.Items.Clear();
			cboProfile.Items.Add(Glossary.GetString(Glossary.ID.NONE));
			if (isDnsInstalled)
			{
				try
				{
					ArrayList speakers;
					new CfgWfVRDragonController(new ZalmeroEngineControl()).getSpeakersDefaultDirectory(out speakers);
					foreach (string speaker in speakers)
					{
						cboProfile.Items.Add(speaker);
					}
				}
				catch (Exception ex)
				{
					// Engine errors are logged. The list then keeps None and any speakers added
					// before the failure.
					WriteErrorLog(MethodBase.GetCurrentMethod(), ex.Message, ex);
				}
			}
			cboProfile.SelectedIndex = 0;
		}
	}
}
