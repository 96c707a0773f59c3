/*
 * Shows and edits the HTTPS port number, and lets a new value stand only when it passes
 * validation. Two HttpPort objects are kept: _port holds the value being edited and
 * _wcsCurrentPort the value last assigned through the Port property, while prePort remembers the
 * last accepted number for rollback. The constructor allows editing only on Windows version 6.2 or
 * later and otherwise shows a warning icon, whose tooltip text is set in SetStringData. Keystrokes
 * are filtered to digits, and leaving the text box runs CheckPort, which either accepts the number
 * or restores the previous one.
 */
namespace WCSSettingTool
{
    public partial class PortControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The last accepted port number, written back into _port and the text box when a new entry
        /// fails CheckPort.
        /// </summary>
        private int prePort;

        public int Port
        {
            get { return _port.Value; }
            set
            {
                // Setting Port from outside resets every copy: both HttpPort objects, the text box
                // and the rollback value all take the new number.
                _port.Set(value);
                _wcsCurrentPort.Set(value);

                HttpSPortText.Text = value.ToString();
                this.prePort = value;
            }
        }

        private Minoza.Audio.WCSCore.Common.HttpPort _port = new Minoza.Audio.WCSCore.Common.HttpPort();
        private Minoza.Audio.WCSCore.Common.HttpPort _wcsCurrentPort = new Minoza.Audio.WCSCore.Common.HttpPort();

        public PortControl()
        {
            this.InitializeComponent();

            // ツールチップを表示するアイコンを設定
            this.picToolTip.Location = new System.Drawing.Point(115, 53);
            // The icon is moved next to the text box and given a warning image; SetControlValid
            // shows it only when editing is locked.
            this.picToolTip.Image = Minoza.Audio.Resource.GUIResource.Accessor.GetImage("DM_TM_Icon_DG_Warning_16");

            // ポート番号設定の入力可能を決定する
            bool valid = false;
            OSChecker.OSVERSIONINFOEX osInfo;
            // If the OS query fails, valid stays false and the port cannot be edited.
            if (OSChecker.GetOperatingSystemInfo(out osInfo) == true)
            {
                System.Version winVer = new System.Version(osInfo.dwMajorVersion, osInfo.dwMinorVersion);
                // Only major.minor is compared, so 6.1 is below 6.2 and stays locked, while 6.2
                // and 6.3 unlock editing.
                System.Version win8Ver = new System.Version(6, 2);

                // Win8以上なら入力可能とする
                if (winVer >= win8Ver)
                {
                    valid = true;
                }
            }
            this.SetControlValid(valid);
        }

        /// <summary>
        /// ポート番号設定の入力可能・不可能を設定する
        /// </summary>
        /// <param name="valid"></param>
        private void SetControlValid(bool valid)
        {
            this.HttpSPortText.Enabled  = valid;

            // ポート番号が入力できないならば、ツールチップを表示する
            this.picToolTip.Visible = !valid;
        }

        /// <summary>
        /// ポート変更できるかを検証する。
        /// </summary>
        /// <returns></returns>
        private bool CheckPort(string targetPort)
        {
            // Validation runs in two stages: parse the number and compare it with _wcsCurrentPort,
            // then probe the port with a listener.
            try
            {
                // 実際に設定保存するわけではないので、ここで保存可能な数値か調べる
                int port = int.Parse(targetPort);
                // This changes _port even when the entry is later rejected, which is why
                // HttpSPortText_Leave sets it back; a number equal to the port last set through
                // Port is accepted at once, without the listener probe.
                _port.Set(port);

                // WCModuleが使用するポート番号も変更されるはずなので、一致するかを調べる
                if (_port.Value == _wcsCurrentPort.Value)
                {
                    // 調べているのは、保存可能な数値で、保存してはならないポート番号ではないか。
                    return true;
                }
            }
            catch (System.Exception)
            {
                // 整数に変換できないため、次Forで処理されるThrowExceptionを先に止める。
                System.Windows.Forms.MessageBox.Show(
                    Minoza.Audio.Resource.GUIResource.Glossary.GetString(Minoza.Audio.Resource.GUIResource.Contents.DISCRIPTION_NOT_NUMERIC),
                    Minoza.Audio.Resource.GUIResource.Glossary.GetString(Minoza.Audio.Resource.GUIResource.Contents.TITLE_MESSAGE_BOX),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                // Returning false makes HttpSPortText_Leave roll back to prePort.
                return false;
            }

            try
            {
                // 最後に、別のアドレスで使用されているかを調べる。
                System.Net.Sockets.TcpListener tcpListener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Parse("127.0.0.1"), Port);
                tcpListener.Start();
                tcpListener.Stop();
            }
            catch (System.Net.Sockets.SocketException)
            {
                System.Windows.Forms.MessageBox.Show(
                    Minoza.Audio.Resource.GUIResource.Glossary.GetString(Minoza.Audio.Resource.GUIResource.Contents.DISCRIPTION_PORT_USING),
                    Minoza.Audio.Resource.GUIResource.Glossary.GetString(Minoza.Audio.Resource.GUIResource.Contents.TITLE_MESSAGE_BOX),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // Reaching here means the number was stored in _port and the port could be bound.
            return true;
        }

        /// <summary>
        /// アプリケーションポートを変更する
        /// </summary>
        private void HttpSPortText_Leave(object sender, System.EventArgs e)
        {
            // Runs each time focus leaves the box, so a rejected entry is reverted before the user
            // moves on.
            if (!CheckPort(this.HttpSPortText.Text))
            {
                // 変更できないポートならば、設定を戻す
                this._port.Set(this.prePort);
                // Both _port and the text are reset because CheckPort has already written the
                // rejected number into _port.
                this.HttpSPortText.Text = this.prePort.ToString();
            }
            else
            {
                // 変更できるポートならば、設定を更新する
                this.prePort = _port.Value;
            }
        }

        /// <summary>
        /// Only control characters such as Backspace and digits reach the text box; every other key
        /// press is marked handled and dropped.
        /// </summary>
        private void HttpSPortText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // 数字以外の文字入力の封印
            if (char.IsControl(e.KeyChar))
            {
                // 制御文字なら通す（BS等）
                e.Handled = false;
                return;
            }

            if (char.IsDigit(e.KeyChar))
            {
                // 数字なら通す
                e.Handled = false;
                return;
            }

            // それ以外はキー入力を無視
            e.Handled = true;
        }

        #region IStringSetting メンバ
        /// <summary>
        /// Also sets the tooltip shown over the warning icon when port editing is locked.
        /// </summary>
        public void SetStringData()
        {
            //ポート
            this.HttpSPortGroup.Text =
                Minoza.Audio.Resource.GUIResource.Glossary.GetString(Minoza.Audio.Resource.GUIResource.Contents.PORT);

            this.HttpPortLabel.Text =
                Minoza.Audio.Resource.GUIResource.Glossary.GetString(Minoza.Audio.Resource.GUIResource.Contents.HTTPS_PORT);

            this.tipPort.SetToolTip(this.picToolTip, Minoza.Audio.Resource.GUIResource.Glossary.GetString(Minoza.Audio.Resource.GUIResource.Contents.PORTNUMBER_CANNOT_CHANGED_WIN7));
        }
        #endregion
    }
}
