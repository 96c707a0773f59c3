/*
 * Lets the user turn device management on or off and enter an SCP server address, with both values
 * kept under one current-user registry key. The constructor reads the registry into the check box
 * and text box, then enables or disables the address controls to match the check box, and the
 * CheckedChanged handler keeps them in step afterwards. DeviceManagement_Save writes the two
 * values back and is internal, so it is called from outside the control. The connection test
 * button turns the typed address into a server description, tries to initialize the SCP
 * communicator with it and reports the outcome in a message box.
 */
using System;
using System.Windows.Forms;
using Minoza.Audio.Resource.GUIResource;
using Minoza.Audio.SCPCommunicator;

namespace WCSSettingTool
{
    public partial class DeviceManagementControl : UserControl
    {
        /// <summary>
        /// The on/off flag and the server address are both stored under this one key in the current
        /// user's hive.
        /// </summary>
        private const string REG_KEY_WCS_SCP_SETTINGS = @"Software\Minoza\WirelessCommunicationService\SCP";
        private const string REG_NAME_DEVICE_MANAGEMENT = "DeviceManagement";
        private const string default_scp_address = "localhost:80";
        private const string REG_NAME_SCPADDRESS = "Address";
        
        public DeviceManagementControl()
        {
            this.InitializeComponent();
            DeviceManagement_Load();
            // Runs after loading so the sub-controls match the stored state; setting Checked to
            // the value it already has raises no CheckedChanged, so this explicit call is still
            // needed.
            ChangeDeviceManagementSubControlEnabled();
        }

        #region IStringSetting メンバ
        /// <summary>
        /// Replaces the designer's English captions with localized strings from Glossary.
        /// </summary>
        public void SetStringData()
        {
            this.DeviceManagementGroup.Text =       Glossary.GetString(Contents.DEVICE_MANAGEMENT);
            this.labelSCPServer.Text =              Glossary.GetString(Contents.SCP_SERVER_ADDRESS);
            this.labelExample.Text =                Glossary.GetString(Contents.SCP_ADDRESSS_FOR_EXAMPLE);
            this.deviceManagementCheckBox.Text =    Glossary.GetString(Contents.DEVICE_MANAGEMENT_CHECKBOX);
            this.btnConnectionTest.Text =           Glossary.GetString(Contents.SCP_SERVER_CONNECTION_TEST);
        }
        #endregion

        private void deviceManagementCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Any exception while toggling the controls is swallowed, so a check box click never
            // shows an error.
            try
            {
                ChangeDeviceManagementSubControlEnabled();
            }
            catch
            {
            }
        }

        private void ChangeDeviceManagementSubControlEnabled()
        {
            // All four address controls follow the check box, so with device management off the
            // address can be neither edited nor tested.
            this.SCPServerText.Enabled = this.deviceManagementCheckBox.Checked;
            this.labelSCPServer.Enabled = this.deviceManagementCheckBox.Checked;
            this.labelExample.Enabled = this.deviceManagementCheckBox.Checked;
            this.btnConnectionTest.Enabled = this.deviceManagementCheckBox.Checked;
        }

        private void DeviceManagement_Load()
        {
            // ﾚｼﾞｽﾄﾘの値を取得し、設定を反映する
            int deviceManagement = Minoza.Audio.WCSCore.Util.RegistryAccessor<int>.GetRegistryValue(Minoza.Audio.WCSCore.Util.RegType.CurrentUser, REG_KEY_WCS_SCP_SETTINGS, REG_NAME_DEVICE_MANAGEMENT, 0);
            // Only a stored value equal to DeviceManagementState.ON checks the box; any other
            // number, including the 0 passed as the default, leaves it unchecked.
            this.deviceManagementCheckBox.Checked = (deviceManagement == (int)DeviceManagementState.ON) ? true : false;

            string strScpAddress = Minoza.Audio.WCSCore.Util.RegistryAccessor<string>.GetRegistryValue(Minoza.Audio.WCSCore.Util.RegType.CurrentUser, REG_KEY_WCS_SCP_SETTINGS, REG_NAME_SCPADDRESS, default_scp_address);
            this.SCPServerText.Text = strScpAddress;
        }

        /// <summary>
        /// 保存ボタンを押した時のﾚｼﾞｽﾄﾘ保存
        /// </summary>
        internal void DeviceManagement_Save()
        {
            // コントロールの値をﾚｼﾞｽﾄﾘに登録する
            int deviceManagement = this.deviceManagementCheckBox.Checked ? (int)DeviceManagementState.ON : (int)DeviceManagementState.OFF;
            // The flag is written as the enum's integer value, the same form DeviceManagement_Load
            // compares against.
            Minoza.Audio.WCSCore.Util.RegistryAccessor<int>.SetRegistryValue(Minoza.Audio.WCSCore.Util.RegType.CurrentUser, REG_KEY_WCS_SCP_SETTINGS, REG_NAME_DEVICE_MANAGEMENT, deviceManagement);

            string strScpAddress = this.SCPServerText.Text;
            // The text is saved exactly as typed, without the scheme that CheckSCPServer adds for
            // testing.
            Minoza.Audio.WCSCore.Util.RegistryAccessor<string>.SetRegistryValue(Minoza.Audio.WCSCore.Util.RegType.CurrentUser, REG_KEY_WCS_SCP_SETTINGS, REG_NAME_SCPADDRESS, strScpAddress);
        }

        private bool CheckSCPServer()
        {
            bool ret = false;

            try
            {
                SCPServerInfo tempInfo = new SCPServerInfo();

                string address = this.SCPServerText.Text;
                if (address.IndexOf("://") < 0)
                {
                    address = "http://" + address;
                }
                Uri uri = new Uri(address);
                tempInfo.Address = uri.Host;
                // When the address gives no port, Uri supplies the scheme default, 80 for http and
                // 443 for https.
                tempInfo.Port = (ushort)uri.Port;
                tempInfo.Https = (string.Compare(uri.Scheme, "https", true) == 0);

                string[] userInfo = uri.UserInfo.Split(new char[] {':'});
                if (userInfo.Length == 2)
                {
                    tempInfo.UserName = userInfo[0];
                    tempInfo.Password = userInfo[1];
                }

                SCPCommunicator comm = SCPCommunicator.Instance();

                // The communicator is terminated only when initialization succeeds.
                SCPResult result = comm.Initialize(tempInfo);
                if (result == SCPResult.SCP_SUCCESS)
                {
                    ret = true;
                    comm.Terminate();
                }
            }
            catch (Exception)
            {
            }

            // Any exception, such as from an address Uri cannot parse, is swallowed and the result
            // stays false.
            return ret;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The check runs on the UI thread, so the wait cursor is shown only for the time the
            // call blocks.
            Cursor.Current = Cursors.WaitCursor;
            bool rc = CheckSCPServer();
            Cursor.Current = Cursors.Default;

            if (rc)
            {
                MessageBox.Show(
                    Glossary.GetString(Contents.SCP_SERVER_CONNECTION_OK),
                    Glossary.GetString(Contents.TITLE_MESSAGE_BOX),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(
                    Glossary.GetString(Contents.SCP_SERVER_CONNECTION_NG),
                    Glossary.GetString(Contents.TITLE_MESSAGE_BOX),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }
    }
}
