/*
 * Welcome page that shows the connected device's model name and a check box for setting the device
 * up next. The form sets DeviceType before calling SetDeviceModelName, and MarkVoiceRecorder is
 * treated as no device.
 */
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using static DSS.GUIControlLib.OptionDialog.DeviceSettingUC;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// DM のセットアップウィザードのようこそのページです。接続中の機器の機種名を示し、
	/// その機器を続けて設定するかどうかを選びます（作者 ID を機器から読む、機器のセットアップウィザードを開く）。
	/// </summary>
	public class WelcomeControlDM : MainControlBase
	{
		private Label lblDescription;
		private Label lblDeviceModelName;
		private CheckBox chkSetupDevice;

		public WelcomeControlDM()
		{
			InitializeComponent();
			this.lblDescription.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_WELCOME_DESCRIPTION);
			this.chkSetupDevice.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_WELCOME_SETUP_DEVICE);
			this.DeviceType = DeviceType.MarkVoiceRecorder;
			// The check box stays disabled until SetDeviceModelName reports a device.
			this.chkSetupDevice.Enabled = false;
		}

		/// <summary>ようこそのページを表示している</summary>
		public bool IsViewing { get; set; }

		/// <summary>接続中の機器の機種（機器のないときは MarkVoiceRecorder）</summary>
		public DeviceType DeviceType { get; set; }

		/// <summary>接続中の機器を設定する</summary>
		public bool CheckedSetupDevice()
		{
			return chkSetupDevice.Enabled && chkSetupDevice.Checked;
		}

		/// <summary>機種名を示します。機器があれば、設定するかどうかを選べます</summary>
		public void SetDeviceModelName(string modelName, bool viewing)
		{
			this.lblDeviceModelName.Text = modelName;
			// With a device the box is enabled and checked. Without one it is disabled and
			// unchecked, so CheckedSetupDevice returns false.
			bool hasDevice = DeviceType != DeviceType.MarkVoiceRecorder;
			this.chkSetupDevice.Enabled = hasDevice;
			this.chkSetupDevice.Checked = hasDevice;
			if (viewing)
			{
				// Refresh redraws at once while the page is on screen, instead of waiting for the
				// next paint.
				this.Refresh();
			}
		}

		/// <summary>次へはいつでも押せる</summary>
		public void ExecuteEnablesButtonNext()
		{
			OnOptionFilled(true);
		}

		private void InitializeComponent()
		{
			this.lblDescription = new Label();
			this.lblDeviceModelName = new Label();
			this.chkSetupDevice = new CheckBox();
			this.SuspendLayout();
			this.lblDescription.Location = new Point(32, 48);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(588, 58);
			this.lblDeviceModelName.Location = new Point(46, 120);
			this.lblDeviceModelName.Name = "lblDeviceModelName";
			this.lblDeviceModelName.Size = new Size(560, 20);
			this.chkSetupDevice.AutoSize = true;
			this.chkSetupDevice.Location = new Point(46, 150);
			this.chkSetupDevice.Name = "chkSetupDevice";
			this.chkSetupDevice.TabIndex = 0;
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblDeviceModelName);
			this.Controls.Add(this.chkSetupDevice);
			this.Name = "WelcomeControlDM";
			this.Size = new Size(643, 371);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
