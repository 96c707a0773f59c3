/*
 * Builds a fixed message dialog in code: a label with the disconnect text and two buttons whose
 * DialogResult values become the result of ShowDialog. The caller reads OK or Cancel, and the form
 * handles no events itself.
 */
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIControlLib.OptionDialog;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// セットアップ中の機器が外されたときに、つなぎ直すか（OK）ウィザードをやめるか（キャンセル）を尋ねるダイアログです。
	/// 同じ機種がつながるとウィザードが閉じます。
	/// </summary>
	public class DeviceDisconnectForm : CommonForm
	{
		private Label lblMessage;
		private Button btnOK;
		private Button btnCancel;

		public DeviceDisconnectForm()
		{
			// All three controls are created before SuspendLayout, so the property settings below
			// cause no layout until ResumeLayout.
			this.lblMessage = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblMessage.Location = new Point(16, 16);
			this.lblMessage.Size = new Size(360, 60);
			this.lblMessage.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_DEVICE_DISCONNECTED);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(190, 86);
			this.btnOK.Size = new Size(90, 25);
			this.btnOK.Text = Glossary.GetString(1001);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(286, 86);
			this.btnCancel.Size = new Size(90, 25);
			this.btnCancel.Text = Glossary.GetString(3030);
			// Enter presses OK and Esc presses Cancel, so keyboard answers give the same results
			// as the buttons.
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(392, 124);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.HelpButton = false;
			this.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_TITLE);
			this.ResumeLayout(false);
		}
	}
}
