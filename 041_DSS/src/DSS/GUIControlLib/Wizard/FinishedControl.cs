/*
 * Last wizard page, holding only a label with the finish text sized to the page area. It loads no
 * options, so the base LoadOptions and WriteBackOptions apply.
 */
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// セットアップウィザードの完了のページです。
	/// </summary>
	public class FinishedControl : MainControlBase
	{
		protected Label lblDescription;

		public FinishedControl()
		{
			this.lblDescription = new Label();
			this.lblDescription.Location = new Point(32, 48);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(588, 58);
			this.lblDescription.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_FINISH_DESCRIPTION);
			this.Controls.Add(this.lblDescription);
			this.Name = "FinishedControl";
			this.Size = new Size(643, 371);
		}
	}
}
