/*
 * Shows a check box and a drop-down list of the two routes, which map to routes by index. The
 * caller sets the properties, shows the dialog and reads them back after OK. The three lists are
 * only stored for the caller.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// The automatic routing of a folder's files to adaptation: on or off, and where to (the waiting
	/// list or the routing rules' destination). The routing rules and the mail and FTP profiles
	/// they name are handed in and back unchanged.
	/// </summary>
	public class AdaptationAutoRoutingDialog : DialogForm
	{
		private CheckBox useAutomaticRoutingCheckBox;
		private ComboBox routeComboBox;
		private Button okButton;
		private Button cancelButton;

		/// <summary>
		/// The combo items are added in this order, so a combo index is also an index into this
		/// array.
		/// </summary>
		private static readonly OptionManagement.AdaptationRoute[] routes = new OptionManagement.AdaptationRoute[] {
			OptionManagement.AdaptationRoute.AddToWaitingList, OptionManagement.AdaptationRoute.RouterDestination };

		public AdaptationAutoRoutingDialog()
		{
			InitializeComponent();
			foreach (OptionManagement.AdaptationRoute route in routes)
			{
				this.routeComboBox.Items.Add(AdaptationAutoRouting.ToText(route));
			}
			this.Route = OptionManagement.AdaptationRoute.AddToWaitingList;
		}

		public bool UseAutomaticRouting
		{
			get { return this.useAutomaticRoutingCheckBox.Checked; }
			set { this.useAutomaticRoutingCheckBox.Checked = value; }
		}

		public OptionManagement.AdaptationRoute Route
		{
			// With no selection (index -1), the first route, AddToWaitingList, is returned.
			get { return routes[Math.Max(0, this.routeComboBox.SelectedIndex)]; }
			// A route that is not in the array selects index 0.
			set { this.routeComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(routes, value)); }
		}

		/// <summary>
		/// The adaptation routing rules.
		/// </summary>
		public ArrayList RuleList { get; set; }

		public ArrayList EmailProfileList { get; set; }

		public ArrayList FtpProfileList { get; set; }

		private void InitializeComponent()
		{
			this.useAutomaticRoutingCheckBox = new CheckBox();
			this.routeComboBox = new ComboBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();
			this.useAutomaticRoutingCheckBox.Location = new Point(12, 12);
			this.useAutomaticRoutingCheckBox.Size = new Size(300, 24);
			this.useAutomaticRoutingCheckBox.Text = "Route to adaptation automatically";
			this.routeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.routeComboBox.Location = new Point(12, 42);
			this.routeComboBox.Size = new Size(300, 24);
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(156, 80);
			this.okButton.Size = new Size(75, 25);
			this.okButton.Text = Glossary.GetString(Glossary.OK);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(237, 80);
			this.cancelButton.Size = new Size(75, 25);
			this.cancelButton.Text = Glossary.GetString((int)Glossary.ID.Common_Cancel);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(324, 117);
			this.Controls.Add(this.useAutomaticRoutingCheckBox);
			this.Controls.Add(this.routeComboBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Name = "AdaptationAutoRoutingDialog";
			this.ResumeLayout(false);
		}
	}
}
