/*
 * Shows a profile name and a checked list of inboxes, and stores the selection as a list of
 * EntryID strings. The wizard sets ProfileName and AllInboxEntryID, then calls SetControls to fill
 * the list. It can call LoadProfile to restore a saved selection, and SetProfile writes the
 * checked rows back. List row i is always read as allInboxEntryID[i], so the list has to be
 * refilled through SetControls whenever AllInboxEntryID changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using SOLLATRA.Mail;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// E-mail ウィザードの Outlook のページです。Outlook の既定のプロファイルの受信トレイから、
	/// 使う受信トレイを選びます（1 つ以上）。
	/// </summary>
	public class EmailWizardOutlookDetailUC : WizardDetailUC
	{
		private Label lblProfileName;
		private Label lblInbox;
		private CheckedListBox lstInbox;

		private string profileName = "";
		private List<OutlookInboxInfo> allInboxEntryID = new List<OutlookInboxInfo>();
		private bool modifyFlag;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EmailWizardOutlookDetailUC()
		{
			InitializeComponent();
		}

		/// <summary>Outlook のプロファイル名</summary>
		public string ProfileName
		{
			get { return profileName; }
			// A null value becomes an empty string, so SetControls never puts null into the label.
			set { profileName = (value != null) ? value : ""; }
		}

		/// <summary>Outlook のすべての受信トレイ</summary>
		public List<OutlookInboxInfo> AllInboxEntryID
		{
			get { return allInboxEntryID; }
			// A null value becomes an empty list, so the loops in SetControls, LoadProfile and
			// SetProfile need no null check.
			set { allInboxEntryID = (value != null) ? value : new List<OutlookInboxInfo>(); }
		}

		/// <summary>既存のプロファイルの変更か</summary>
		public bool ModifyFlag
		{
			get { return modifyFlag; }
			set { modifyFlag = value; }
		}

		/// <summary>受信トレイを 1 つ以上選んだか</summary>
		public bool IsOptionFilled
		{
			get { return lstInbox.CheckedItems.Count > 0; }
		}

		/// <summary>文字列と受信トレイの一覧を設定します（すべて選んだ状態で始めます）</summary>
		public void SetControls()
		{
			lblProfileName.Text = profileName;
			lblInbox.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_OUTLOOK_INBOX);
			// Clearing first lets SetControls run again without duplicating rows; every row starts
			// checked, so a new profile selects all inboxes.
			lstInbox.Items.Clear();
			foreach (OutlookInboxInfo inbox in allInboxEntryID)
			{
				lstInbox.Items.Add(inbox.InboxName, true);
			}
		}

		/// <summary>プロファイルで選ばれている受信トレイにチェックを付けます</summary>
		public void LoadProfile(OptionManagement.CfgMfEmailProfile objProfile)
		{
			// With no saved selection, every row stays as SetControls left it: all checked.
			if (objProfile.arrSelectedInbox == null)
				return;

			// Both counts bound the loop so neither list is indexed past its end; e.g. a saved
			// selection {"B"} against inboxes A, B, C leaves only the second row checked.
			for (int i = 0; i < allInboxEntryID.Count && i < lstInbox.Items.Count; i++)
			{
				lstInbox.SetItemChecked(i, objProfile.arrSelectedInbox.Contains(allInboxEntryID[i].EntryID));
			}
		}

		/// <summary>選んだ受信トレイをプロファイルに書きます</summary>
		public void SetProfile(OptionManagement.CfgMfEmailProfile objProfile)
		{
			List<string> selected = new List<string>();
			for (int i = 0; i < allInboxEntryID.Count && i < lstInbox.Items.Count; i++)
			{
				if (lstInbox.GetItemChecked(i))
					selected.Add(allInboxEntryID[i].EntryID);
			}
			// The protocol is written as Outlook even when selected is empty; IsOptionFilled is
			// what reports an empty choice.
			objProfile.uiProtocol = (uint)OptionManagement.Protocol.Outlook;
			objProfile.arrSelectedInbox = selected;
		}

		private void lstInbox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck はチェックが変わる前に来るので、変わった後の数で判断する
			int count = lstInbox.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0);
			// E.g. two rows are checked and the user unchecks one: 2 + 0 - 1 = 1, so the page
			// still counts as filled.
			OnOptionFilled(count > 0);
			OnOptionEdited();
		}

		/// <summary>
		/// CheckOnClick makes one click toggle a row, and each toggle goes through
		/// lstInbox_ItemCheck.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblProfileName = new Label();
			this.lblInbox = new Label();
			this.lstInbox = new CheckedListBox();
			this.SuspendLayout();
			this.lblProfileName.Location = new Point(24, 16);
			this.lblProfileName.Size = new Size(700, 20);
			this.lblInbox.Location = new Point(24, 48);
			this.lblInbox.Size = new Size(700, 20);
			this.lstInbox.CheckOnClick = true;
			this.lstInbox.Location = new Point(24, 72);
			this.lstInbox.Size = new Size(500, 200);
			this.lstInbox.Name = "lstInbox";
			this.lstInbox.ItemCheck += new ItemCheckEventHandler(this.lstInbox_ItemCheck);
			this.Controls.Add(this.lblProfileName);
			this.Controls.Add(this.lblInbox);
			this.Controls.Add(this.lstInbox);
			this.Name = "EmailWizardOutlookDetailUC";
			this.Size = new Size(775, 296);
			this.ResumeLayout(false);
		}
	}
}
