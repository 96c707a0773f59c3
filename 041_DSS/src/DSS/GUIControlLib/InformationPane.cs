/*
 * Holds a single grid, created in the constructor and styled with the inherited title-bar and
 * selection colours. Every view accessor returns that same grid, and the two list properties build
 * a new one-item list on each call, so changing a returned list does not affect the pane.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// メイン画面下部の情報ペインです。選択中の項目に関係するファイルを一覧（情報表示部の DSSDataGridView）で表示します。
	/// </summary>
	public class InformationPane : ListPaneBase
	{
		private readonly DSSDataGridView informationDataGridView;

		public InformationPane()
		{
			informationDataGridView = new DSSDataGridView();
			informationDataGridView.ParentPaneType = DSSDataGridView.PaneType.Information;
			informationDataGridView.Dock = DockStyle.Fill;
			informationDataGridView.GridColor = titleBarBgColor;
			informationDataGridView.DefaultCellStyle.SelectionBackColor = selectionColor;
			this.Controls.Add(informationDataGridView);
		}

		public override DSSDataGridView CurrentView
		{
			get { return informationDataGridView; }
		}

		public override GeneralDataGridView CurrentViewEx
		{
			get { return informationDataGridView; }
		}

		public override List<DSSDataGridView> Views
		{
			get { return new List<DSSDataGridView>() { informationDataGridView }; }
		}

		public override List<GeneralDataGridView> ViewsEx
		{
			get { return new List<GeneralDataGridView>() { informationDataGridView }; }
		}

		public override void DataRefresh()
		{
			// The current row is recorded before DataRefresh(false) reloads the grid, while it
			// still holds the old rows.
			informationDataGridView.MemoryCurrentRow();
			informationDataGridView.DataRefresh(false);
		}

		public override void RestoreOptionManagerData()
		{
			informationDataGridView.RestoreOptionManagerData();
		}
	}
}
