/*
 * Status strip built from five text-and-icon labels and two hidden progress bars; callers address
 * the labels by index 0 to 4 through the Set and Get methods. The arrangement mode decides which
 * label stretches to fill the spare width. Clicks on two of the labels are forwarded as the
 * strip's own events, and IDWrite rebuilds ContentList from the author settings held by
 * UtilDataManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// メイン画面のステータスバーです。区画 0 に一覧の件数、1 にメッセージ、2 に送受信・フォルダ更新の状況、
	/// 3 にフットスイッチのアイコン、4 にネットワークの状況を出し、送受信とネットワークの進捗バーを持ちます。
	/// </summary>
	public class DSSStatusStrip : StatusStrip
	{
		/// <summary>
		/// 区画の並べ方
		/// </summary>
		public enum ArrangementModeType
		{
			/// <summary>通常（メッセージの区画が幅を取る）</summary>
			Normal,
			/// <summary>フォルダ更新中（状況の区画が幅を取る）</summary>
			RefreshFolder,
		}

		private const int cSECTION_COUNT = 5;

		/// <summary>
		/// Indexed by section number; Section guards every index-based access against values
		/// outside 0 to 4.
		/// </summary>
		private readonly ToolStripStatusLabel[] sections = new ToolStripStatusLabel[cSECTION_COUNT];
		private readonly ToolStripProgressBar progressBar;
		private readonly ToolStripProgressBar networkProgressBar;
		private ArrangementModeType arrangementMode = ArrangementModeType.Normal;
		private List<string> contentList;

		/// <summary>
		/// 区画 2（送受信の状況）がダブルクリックされたときに発生します。
		/// </summary>
		public event EventHandler Section2DoubleClick;

		/// <summary>
		/// 区画 3（フットスイッチのアイコン）がクリックされたときに発生します。
		/// </summary>
		public event EventHandler FootSwitchShowEvent;

		public DSSStatusStrip()
		{
			for (int i = 0; i < cSECTION_COUNT; i++)
			{
				sections[i] = new ToolStripStatusLabel();
				sections[i].TextAlign = ContentAlignment.MiddleLeft;
				sections[i].ImageAlign = ContentAlignment.MiddleLeft;
			}
			progressBar = new ToolStripProgressBar();
			progressBar.Visible = false;
			networkProgressBar = new ToolStripProgressBar();
			networkProgressBar.Visible = false;

			// Display order is sections 0, 1 and 2, the transfer bar, sections 3 and 4, then the
			// network bar, so each bar sits right after its status label.
			this.Items.Add(sections[0]);
			this.Items.Add(sections[1]);
			this.Items.Add(sections[2]);
			this.Items.Add(progressBar);
			this.Items.Add(sections[3]);
			this.Items.Add(sections[4]);
			this.Items.Add(networkProgressBar);

			// A ToolStripItem raises DoubleClick only when DoubleClickEnabled is true.
			sections[2].DoubleClickEnabled = true;
			sections[2].DoubleClick += delegate (object sender, EventArgs e)
			{
				if (Section2DoubleClick != null)
				{
					// Forwards with the strip, not the label, as the sender.
					Section2DoubleClick(this, e);
				}
			};
			sections[3].Click += delegate (object sender, EventArgs e)
			{
				if (FootSwitchShowEvent != null)
				{
					FootSwitchShowEvent(this, e);
				}
			};
			// Applies the default Normal mode, so section 1 springs from the start.
			Arrange();
		}

		/// <summary>
		/// 検索に使う ID（作成者 ID）の一覧
		/// </summary>
		public List<string> ContentList
		{
			get { return contentList; }
			set { contentList = value; }
		}

		/// <summary>
		/// 区画の並べ方
		/// </summary>
		public ArrangementModeType ArrangementMode
		{
			get { return arrangementMode; }
			set
			{
				arrangementMode = value;
				Arrange();
			}
		}

		/// <summary>
		/// 送受信の進捗バーを表示するか
		/// </summary>
		public bool VisibleProgress
		{
			get { return progressBar.Visible; }
			set { progressBar.Visible = value; }
		}

		/// <summary>
		/// ネットワークの進捗バーを表示するか
		/// </summary>
		public bool VisibleNetWorkProgress
		{
			get { return networkProgressBar.Visible; }
			set { networkProgressBar.Visible = value; }
		}

		private void Arrange()
		{
			// Exactly one of sections 1 and 2 springs, taking the width the other items leave
			// free.
			sections[1].Spring = (arrangementMode == ArrangementModeType.Normal);
			sections[2].Spring = (arrangementMode == ArrangementModeType.RefreshFolder);
		}

		private ToolStripStatusLabel Section(int index)
		{
			if (index < 0 || index >= cSECTION_COUNT)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			return sections[index];
		}

		/// <summary>
		/// 区画の文字列を設定します。
		/// </summary>
		public void SetText(int index, string text)
		{
			Section(index).Text = text;
		}

		/// <summary>
		/// 区画の文字列を取得します。
		/// </summary>
		public string GetText(int index)
		{
			return Section(index).Text;
		}

		/// <summary>
		/// 区画のアイコンを設定します。
		/// </summary>
		public void SetImage(int index, Image image)
		{
			Section(index).Image = image;
		}

		/// <summary>
		/// 区画のアイコンと文字列を設定します。
		/// </summary>
		public void SetImageText(int index, Image image, string text)
		{
			ToolStripStatusLabel section = Section(index);
			section.Image = image;
			section.Text = text;
		}

		/// <summary>
		/// 送受信の進捗（0～100）を設定します。
		/// </summary>
		public void SetPos(int pos)
		{
			// ToolStripProgressBar.Value throws outside its range, so values are clamped; with the
			// default range of 0 to 100, 150 becomes 100 and -5 becomes 0.
			progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, pos));
		}

		/// <summary>
		/// ネットワークの進捗（0～100）を設定します。
		/// </summary>
		public void SetNetworkPos(int pos)
		{
			networkProgressBar.Value = Math.Max(networkProgressBar.Minimum, Math.Min(networkProgressBar.Maximum, pos));
		}

		/// <summary>
		/// メッセージの区画を空に戻します。
		/// </summary>
		public void SetDefaultStatus()
		{
			sections[1].Text = string.Empty;
		}

		/// <summary>
		/// 一覧の件数（全件と選択件数）を区画 0 に出し、メッセージを空に戻します。
		/// </summary>
		public void SetDefaultStatus(GeneralDataGridView view)
		{
			SetDefaultStatus();
			if (view == null)
			{
				sections[0].Text = string.Empty;
				return;
			}
			// Selected rows come before total rows: 2 selected out of 10 shows as "2 / 10".
			sections[0].Text = string.Format("{0} / {1}", view.SelectedRows.Count, view.RowCount);
		}

		/// <summary>
		/// 検索に使う作成者 ID の一覧を、オプションの作成者設定から読み直します。
		/// </summary>
		public void IDWrite()
		{
			// Builds a new list and assigns it at the end, so a list taken earlier from
			// ContentList is left unchanged; with no author settings the result is empty.
			List<string> ids = new List<string>();
			CfgWfAuthor author = UtilDataManager.GetInstance().CfgAuthor;
			if (author != null)
			{
				foreach (CfgWfAuthorID id in author.arrAuthorIDList)
				{
					// Skips empty IDs and duplicates, keeping the first occurrence in setting
					// order.
					if (!string.IsNullOrEmpty(id.strId) && !ids.Contains(id.strId))
					{
						ids.Add(id.strId);
					}
				}
			}
			contentList = ids;
		}
	}
}
