using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// ウィザード（E-mail・FTP・ローミング）の 1 ページの基底クラスです。
	/// 必須項目がそろったかどうかを OptionFilled で、値の変更を OptionEdited で通知します。
	/// </summary>
	public class WizardDetailUC : UserControl
	{
		/// <summary>必須項目がそろったかどうか</summary>
		public event SetBoolEventHandler OptionFilled;
		/// <summary>値が変更された</summary>
		public event SimpleEventHandler OptionEdited;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WizardDetailUC()
		{
			this.Dock = DockStyle.Fill;
		}

		/// <summary>OptionFilled を発生させます</summary>
		protected void OnOptionFilled(bool blnFilled)
		{
			if (OptionFilled != null)
				OptionFilled(blnFilled);
		}

		/// <summary>OptionEdited を発生させます</summary>
		protected void OnOptionEdited()
		{
			if (OptionEdited != null)
				OptionEdited();
		}
	}
}
