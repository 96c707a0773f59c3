/*
 * Hosts the workflow category of the options screen: a tree of subcategories chosen by profile,
 * and a detail page for each one, built the first time it is shown. The constructor registers
 * every SubCategoryType name with no page yet. SetEachProfileSettings rebuilds the tree, and
 * selecting its first node fires AfterSelect, which calls ChangeSubCategory to create, wire and
 * show that page. Link requests raised by a page are handled here when they target the workflow
 * category and are passed up otherwise.
 */
using System.Windows.Forms;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// オプション画面のワークフローのカテゴリです。プロファイルに応じたワークフローの詳細設定ページ
	/// （書き起こし、自動分類、ダイレクト録音、リアルタイム音声認識、テキスト修正）をツリーに並べます。
	/// </summary>
	public class WorkflowSettingUC : SettingUC
	{
		/// <summary>
		/// サブカテゴリ（名前がツリーのタグ・ページのキー）
		/// </summary>
		public enum SubCategoryType
		{
			Author,
			Worktype,
			Transcription,
			AutoClassification,
			DirectRecording,
			RealTimeVR,
			TextCorrection,
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WorkflowSettingUC()
		{
			// Hooked before the tree is filled, so the selection made in SetTreeView already
			// creates a page.
			trvSubCategory.AfterSelect += new TreeViewEventHandler(trvSubCategory_AfterSelect);
			CreateSubCategoryHash();

			grpTreeView.Visible = false;
			trvSubCategory.ShowPlusMinus = false;
			trvSubCategory.ShowRootLines = false;
			_strDefaultSubCategory = SubCategoryType.Transcription.ToString();
		}

		/// <summary>プロファイルに応じたサブカテゴリを並べたツリーを作ります</summary>
		private void SetTreeView()
		{
			trvSubCategory.BeginUpdate();
			trvSubCategory.Nodes.Clear();

			// Author profiles get direct recording and auto classification, and every other
			// profile gets transcription; real-time VR and text correction are added for all
			// profiles.
			if (Profile == OptionBaseForm.ProfileType.Author || Profile == OptionBaseForm.ProfileType.AuthorGroup)
			{
				AddNode(Glossary.ID.WRORKFLOW_DIRECT_RECORDING, SubCategoryType.DirectRecording);
				AddNode(Glossary.ID.WORKFLOW_AUTO_CLASSIFICATION, SubCategoryType.AutoClassification);
			}
			else
			{
				AddNode(Glossary.ID.WORKFLOW_TRANSCRIPTION, SubCategoryType.Transcription);
			}
			AddNode(Glossary.ID.WORKFLOW_REAL_TIME_VR, SubCategoryType.RealTimeVR);
			AddNode(Glossary.ID.SETTING_TEXT_CORRECTION, SubCategoryType.TextCorrection);

			// 先頭を選ぶと AfterSelect でそのページが作られる
			if (trvSubCategory.Nodes.Count > 0)
				trvSubCategory.SelectedNode = trvSubCategory.Nodes[0];
			trvSubCategory.EndUpdate();
		}

		/// <summary>
		/// The enum value becomes the tag, and its name is the page key that AfterSelect passes on.
		/// </summary>
		private void AddNode(Glossary.ID textId, SubCategoryType type)
		{
			TreeNode node = trvSubCategory.Nodes.Add(Glossary.GetString((int)textId));
			node.Tag = type;
		}

		/// <summary>
		/// ページのキーを登録します（ページは最初に表示するときに作ります）
		/// </summary>
		protected override void CreateSubCategoryHash()
		{
			// Cleared and refilled so that each enum name is a key with no page yet; a page is
			// made only in ChangeSubCategory.
			_hstSubCategory.Clear();
			foreach (string name in System.Enum.GetNames(typeof(SubCategoryType)))
			{
				_hstSubCategory.Add(name, null);
			}
			base.CreateSubCategoryHash();
		}

		public override void SetEachProfileSettings()
		{
			SetTreeView();
		}

		/// <summary>
		/// サブカテゴリのページを（なければ作って）表示します。
		/// </summary>
		public override void ChangeSubCategory(string strSubCtg)
		{
			// A null or unregistered key is ignored.
			if (strSubCtg == null || !_hstSubCategory.ContainsKey(strSubCtg))
				return;

			if (_hstSubCategory[strSubCtg] == null)
			{
				// CreateDetail returns null for keys that have no page, and then nothing is stored
				// or shown, so the key stays without a page.
				SettingDetailUC ucDetail = CreateDetail(strSubCtg);
				if (ucDetail == null)
					return;

				_hstSubCategory[strSubCtg] = ucDetail;
				ucDetail.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
				// All the wiring is done before CallSetEachProfileSettings runs and before the
				// page joins the panel.
				ucDetail.CacheOptionManager = CacheOptionManager;
				ucDetail.CheckApply += new CheckEventHandler(OnCheckApply);
				ucDetail.OptionEdited += new SimpleEventHandler(OnOptionEdited);
				ucDetail.Profile = Profile;
				ucDetail.ProfileName = ProfileName;
				ucDetail.parentSettingUC = this;
				ucDetail.CallSetEachProfileSettings();
				pnlSubCategory.Controls.Add(ucDetail);
			}

			// Reached for pages that already exist as well, so the switch happens whether or not a
			// page was just created.
			base.ChangeSubCategory(strSubCtg);
		}

		/// <summary>サブカテゴリのページを作ります（ページのないサブカテゴリは null）</summary>
		private SettingDetailUC CreateDetail(string strSubCtg)
		{
			if (strSubCtg == SubCategoryType.Transcription.ToString())
				return new WorkflowTranscriptionDetailUC();
			if (strSubCtg == SubCategoryType.AutoClassification.ToString())
				return new WorkflowAutoClassificationDetailUC();
			if (strSubCtg == SubCategoryType.DirectRecording.ToString())
				return new WorkflowDirectRecordingDetailUC();
			if (strSubCtg == SubCategoryType.RealTimeVR.ToString())
				return new WorkflowRealTimeVRDetailUC();
			if (strSubCtg == SubCategoryType.TextCorrection.ToString())
				return new WorkflowTextCorrectionDetailUC();
			return null;
		}

		private void trvSubCategory_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Nodes without a tag are ignored.
			if (e.Node.Tag != null)
				ChangeSubCategory(e.Node.Tag.ToString());
		}

		/// <summary>ページのリンクからのカテゴリ変更：ワークフロー内ならページを切り替え、ほかは親へ</summary>
		private void SettingUC_CategoryChanged(object sender, CategoryChangeEventArgs objArgs)
		{
			// Links to any other category are passed up to the parent.
			if (OptionBaseForm.CategoryType.Workflow.ToString() != objArgs.DestinationCategory)
			{
				OnCategoryChanged(sender, objArgs);
				return;
			}

			// A destination that is not in the current tree ends the handling here; for example,
			// Transcription is absent under an author profile.
			TreeNode node = FindSubCategoryNode(objArgs.DestinationSubCategory);
			if (node == null)
				return;

			// Selecting the node raises AfterSelect, which builds and shows the page, so
			// GetSubCategory below finds it.
			trvSubCategory.SelectedNode = node;
			SettingDetailUC ucDetail = GetSubCategory(node.Tag.ToString());
			// The return button is set up only when both the source category and the source
			// subcategory are known.
			if (ucDetail != null && objArgs.SourceCategory != null && objArgs.SourceSubCategory != null)
			{
				ucDetail.SetReturnCategory(objArgs.SourceCategory, objArgs.SourceSubCategory);
				ucDetail.ShowLinkReturnButton();
				ucDetail.KeepLinkReturnButtonVisible = true;
			}
		}
	}
}
