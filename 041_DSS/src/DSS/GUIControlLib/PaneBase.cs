using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// メイン画面のペイン（フォルダツリー、一覧、プロパティ）の基底クラスです。
	/// ペインの配色、常に表示の設定、オプション更新・終了時などの共通の呼び出し口を持ちます。
	/// </summary>
	public class PaneBase : UserControl
	{
		/// <summary>タイトルバーの背景色</summary>
		protected static readonly Color titleBarBgColor = Color.FromArgb(218, 227, 243);
		/// <summary>分割バーの色</summary>
		protected static readonly Color splitterColor = Color.FromArgb(190, 202, 222);
		/// <summary>選択項目の背景色</summary>
		protected static readonly Color selectionColor = Color.FromArgb(51, 153, 255);

		private bool keepVisible = true;

		/// <summary>a pane asks the main window to check its tool buttons again</summary>
		public delegate void ToolbarRefreshEvent();

		public PaneBase()
		{
			UtilDataManager.OptionDataUpdated += new EventHandler(OptionManagerUploaded);
		}

		/// <summary>
		/// 常に表示するか（false のときは自動で隠す）
		/// </summary>
		public virtual bool KeepVisible
		{
			get { return keepVisible; }
			set { keepVisible = value; }
		}

		/// <summary>
		/// ペインの中のコントロールにフォーカスがあるか（ウィンドウのメニューを開いている間は、ウィンドウのアクティブなコントロールがペインの中にあるか）
		/// </summary>
		public bool FocusedPane
		{
			get
			{
				Control active = this.FindForm();
				while (active is ContainerControl && active != this)
				{
					active = ((ContainerControl)active).ActiveControl;
				}
				return active == this || this.ContainsFocus;
			}
		}

		/// <summary>
		/// ペインの内容を初めて作ります。
		/// </summary>
		public virtual void Initialize()
		{
		}

		/// <summary>
		/// 前回選択していた項目を選択します。
		/// </summary>
		/// <returns>選択できたとき true</returns>
		public virtual bool SelectLastSelectedItem()
		{
			return false;
		}

		/// <summary>
		/// オプションから取得する設定を読み直します。
		/// </summary>
		public virtual void RestoreOptionManagerData()
		{
		}

		/// <summary>
		/// 表示内容を読み直します。
		/// </summary>
		public virtual void DataRefresh()
		{
		}

		/// <summary>
		/// メイン画面の終了直前に呼ばれます。
		/// </summary>
		public virtual void MainClosed()
		{
		}

		/// <summary>
		/// オプションが更新されたときに呼ばれます。
		/// </summary>
		protected virtual void OptionManagerUploaded(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				UtilDataManager.OptionDataUpdated -= new EventHandler(OptionManagerUploaded);
			}
			base.Dispose(disposing);
		}
	}
}
