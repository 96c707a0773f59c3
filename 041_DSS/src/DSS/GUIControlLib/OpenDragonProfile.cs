/*
 * Shows one row per profile, greys out the untrained ones, and lets the user pick one. Rows are
 * added in the order of profiles, so a row's index is also the profile's index in that list, which
 * SelectedProfile relies on. OK is enabled only while a row is selected and its profile is trained
 * or trainedOnly is false, and a double-click accepts only under the same condition.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 音声認識プロファイル（DNS プロファイルと作成者 ID の対応）の一覧から、開くプロファイルを選ぶダイアログです。
	/// </summary>
	public class OpenDragonProfile : Form
	{
		/// <summary>
		/// 一覧の 1 行：対応付けと、そのプロファイルが学習済みかどうか
		/// </summary>
		public class Profile
		{
			public Profile(CfgWfVRUserMapRule cfgProfileMap, bool isTrained)
			{
				CfgProfileMap = cfgProfileMap;
				IsTrained = isTrained;
			}

			/// <summary>対応付け</summary>
			public CfgWfVRUserMapRule CfgProfileMap { get; private set; }

			/// <summary>学習済みかどうか</summary>
			public bool IsTrained { get; private set; }

			/// <summary>既定の対応付けかどうか</summary>
			public bool IsDefault
			{
				// Only the value 1 counts as default; any other value gives false.
				get { return CfgProfileMap.uiDefault == 1; }
			}
		}

		private readonly ListView profileList = new ListView();
		private readonly Button okButton = new Button();
		private readonly Button cancelButton = new Button();
		private readonly List<Profile> profiles;
		private readonly bool trainedOnly;

		/// <param name="profiles">一覧のプロファイル</param>
		/// <param name="selectedIndex">最初に選択する行（-1 は先頭）</param>
		/// <param name="trainedOnly">学習済みのプロファイルだけを選べるようにするかどうか</param>
		public OpenDragonProfile(List<Profile> profiles, int selectedIndex, bool trainedOnly)
		{
			this.profiles = profiles;
			this.trainedOnly = trainedOnly;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 260);
			profileList.SetBounds(12, 12, 396, 200);
			profileList.View = View.Details;
			profileList.FullRowSelect = true;
			profileList.MultiSelect = false;
			// Keeps the selected row highlighted when the list loses focus.
			profileList.HideSelection = false;
			profileList.Columns.Add(Glossary.GetString(3789), 150);
			profileList.Columns.Add(Glossary.GetString(3788), 110);
			profileList.Columns.Add(Glossary.GetString(4574), 130);
			foreach (Profile profile in profiles)
			{
				ListViewItem item = new ListViewItem(new[] { profile.CfgProfileMap.strDnsProfile, profile.CfgProfileMap.strAuthorID, profile.CfgProfileMap.strVocabulary });
				if (!profile.IsTrained)
				{
					item.ForeColor = SystemColors.GrayText;
				}
				profileList.Items.Add(item);
			}
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(242, 222, 80, 26);
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(328, 222, 80, 26);
			Controls.AddRange(new Control[] { profileList, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			// Recomputed on every selection change, including when the selection is cleared.
			profileList.SelectedIndexChanged += delegate { okButton.Enabled = SelectedProfile != null && (SelectedProfile.IsTrained || !this.trainedOnly); };
			profileList.DoubleClick += delegate
			{
				if (okButton.Enabled)
				{
					DialogResult = DialogResult.OK;
				}
			};
			if (profiles.Count > 0)
			{
				// An index of -1 or one past the end selects the first row; with no profiles,
				// nothing is selected.
				profileList.Items[(selectedIndex >= 0 && selectedIndex < profiles.Count) ? selectedIndex : 0].Selected = true;
			}
			// Needed for an empty list, where no selection event runs; otherwise it repeats the
			// value the handler already set.
			okButton.Enabled = SelectedProfile != null && (SelectedProfile.IsTrained || !trainedOnly);
		}

		/// <summary>
		/// 選択されたプロファイル（選択がなければ null）
		/// </summary>
		public Profile SelectedProfile
		{
			// MultiSelect is false, so at most one index is selected.
			get { return (profileList.SelectedIndices.Count > 0) ? profiles[profileList.SelectedIndices[0]] : null; }
		}
	}
}
