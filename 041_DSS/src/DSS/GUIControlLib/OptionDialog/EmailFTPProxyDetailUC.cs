/*
 * A settings page for the mail/FTP proxy, where three radio buttons choose between Internet
 * Explorer's settings, no proxy, or a typed address and port. LoadOptions reads a CfgMfProxy from
 * CacheOptionManager into _objCfgMfProxy, which sets the group's lock state, the checked radio and
 * both text boxes. WriteBackOptions later edits that same object and stores it back, so it returns
 * false if loading never produced one. CheckForLack checks the address and port only when the
 * typed-proxy mode is chosen. The radio and text handlers switch the boxes on or off and report
 * each change through ApplySetting.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net;

using DSS.GUIResourceLib;

using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Eメール・FTPのProxyの設定のUI
    /// </summary>
    public partial class EmailFTPProxyDetailUC : SettingDetailUC
    {
        #region フィールド
        /// <summary>
        /// Proxyのオプション情報
        /// </summary>
        private CfgMfProxy _objCfgMfProxy = null;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EmailFTPProxyDetailUC()
        {
            InitializeComponent();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// コントロール初期値設定
        /// </summary>
        private void SetControls()
        {
            // This marker is appended to the address and port labels only, marking the two fields
            // that CheckForLack requires in typed-proxy mode.
            string strRequired = Glossary.GetString(OPTIONMESSAGE.REQUIRED_ITEM);

            _grpProxy.Text = Glossary.GetString(OPTIONMESSAGE.MESSAGE002_GROUP_PROXY);
            _lblCaption.Text = Glossary.GetString(OPTIONMESSAGE.MESSAGE002_LABEL_EXPLANATION);
            _rbtInternetExplorer.Text = Glossary.GetString(OPTIONMESSAGE.MESSAGE002_RB_USE_WINDOWS_PROXY);
            _rbtNotProxy.Text = Glossary.GetString(OPTIONMESSAGE.MESSAGE002_RB_DONOT_USE_PROXY);
            _rbtThisProxy.Text = Glossary.GetString(OPTIONMESSAGE.MESSAGE002_RB_USE_THIS_SETTING);

            _lblAddress.Text = Glossary.GetString(OPTIONMESSAGE.MESSAGE002_LABEL_ADDRESS) + strRequired;
            _lblport.Text = Glossary.GetString(OPTIONMESSAGE.MESSAGE002_LABEL_PORT) + strRequired;

            // The image is set here, but the button stays hidden (Visible false in the designer)
            // until ShowLinkReturnButton is called.
            btnReturn.Image = Accessor.GetImage(@"DM_TM_BackToOriginalPage");
        }

        /// <summary>
        /// 前ページへ戻るボタン表示
        /// </summary>
        public override void ShowLinkReturnButton()
        {
            this.btnReturn.Show();
        }

        /// <summary>
        /// 前ページへ戻るボタン非表示
        /// </summary>
        public override void HideLinkReturnButton()
        {
            this.btnReturn.Hide();
        }

        /// <summary>
        /// ファイルへのオプションの書き込みを行います。
        /// </summary>
        /// <returns>成功した場合はTrueを返します。</returns>
        public override bool WriteBackOptions()
        {
            //このメソッドを実行することによってEdited
            //フラグがFalseに戻されます。
            bool ret = false;

            // With no object from LoadOptions, nothing is copied or stored and false is returned.
            if (_objCfgMfProxy != null)
            {
                // The base write runs first, and if it returns false, the fields are neither
                // copied nor stored.
                ret = base.WriteBackOptions();
                if (ret)
                {
                    // If none of the three buttons is checked, uiProxyValue keeps its loaded
                    // value.
                    if (_rbtInternetExplorer.Checked)
                    {
                        _objCfgMfProxy.uiProxyValue = (uint)Proxy.IE;
                    }
                    else if (_rbtNotProxy.Checked)
                    {
                        _objCfgMfProxy.uiProxyValue = (uint)Proxy.NONE;
                    }
                    else if (_rbtThisProxy.Checked)
                    {
                        _objCfgMfProxy.uiProxyValue = (uint)Proxy.SETTING;
                    }

                    // The address is copied in every mode, so text left in the disabled box is
                    // saved even when no proxy or Internet Explorer's settings are chosen.
                    _objCfgMfProxy.strProxyAddress = _txtAddress.Text;
                    // A port box that does not hold a number keeps the stored port.
                    uint uiPort;
                    if (uint.TryParse(_txtPort.Text, out uiPort))
                    {
                        _objCfgMfProxy.uiProxyPort = uiPort;
                    }

                    // Only Return.normal counts as success; any other result code makes the method
                    // return false.
                    ret = (CacheOptionManager.SetCfgMfProxy(_objCfgMfProxy) == Return.normal) ? true : false;
                }
            }
            return ret;
        }
        protected override void SetEachProfileSettings()
        {
            // The page texts and return-button image are refreshed each time profile settings are
            // applied.
            this.SetControls();
        }

        /// <summary>
        /// 設定情報の読み込みを行う。
        /// </summary>
        protected override void LoadOptions()
        {
            // The flag stays true while the controls are filled, and it is reset before
            // base.LoadOptions runs, whether or not the read succeeded.
            _blnDataLoading = true;

            if (CacheOptionManager.GetCfgMfProxy(out _objCfgMfProxy) == Return.normal)
            {
                if (null != _objCfgMfProxy)
                {
                    // The lock state comes from the stored group and user strings and applies to
                    // the whole group box.
                    _grpProxy.ControlLocked = GetLockCondition(_objCfgMfProxy.strProxyGroup, _objCfgMfProxy.strProxyUser);

                    // An unknown value leaves whichever button was already checked; the designer
                    // starts with Internet Explorer's settings.
                    switch (_objCfgMfProxy.uiProxyValue)
                    {
                        case (uint)Proxy.IE:
                            // Setting Checked raises the CheckedChanged handlers, so the address
                            // and port boxes are enabled or disabled as part of loading.
                            _rbtInternetExplorer.Checked = true;
                            break;
                        case (uint)Proxy.NONE:
                            _rbtNotProxy.Checked = true;
                            break;
                        case (uint)Proxy.SETTING:
                            _rbtThisProxy.Checked = true;
                            break;
                        default:
                            break;
                    }

                    _txtAddress.Text = _objCfgMfProxy.strProxyAddress;
                    // The stored number is shown as plain decimal text, so a port of 8080 appears
                    // as "8080".
                    _txtPort.Text = Convert.ToInt32(_objCfgMfProxy.uiProxyPort).ToString();
                }
            }
            else
            {
                // On a failed read, the controls keep their current contents.
                Log.Output(Log.LogType.Error, "EmailFTPProxyDetailUC", "LoadOptions", "OptionManagerにMailFtp/ProxyのXML情報がない");
            }

            _blnDataLoading = false;
            base.LoadOptions();
        }

        /// <summary>
        /// 入力漏れがないかどうか確認する。
        /// </summary>
        /// <returns>正しく入力されていればtrueを返す。</returns>
        protected override bool CheckForLack()
        {
            // Only the typed-proxy mode is validated here; the other two modes go straight to the
            // base check.
            if (_rbtThisProxy.Checked)
            {
                try
                {
                    //入力チェック
                    if (string.IsNullOrEmpty(_txtAddress.Text))
                    {
                        Log.Output(Log.LogType.Error, "EmailFTPProxyDetailUC", "CheckForLack", "Proxyアドレスが入力されていない");
                        // The same message, ERROR015, is shown for an empty address, a bad address
                        // and a bad port.
                        MessageBox.Show(Glossary.GetString(OPTIONMESSAGE.ERROR015), Glossary.GetString(OPTIONMESSAGE.COMMON_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // The WebProxy is built only to test the input and is then dropped. An empty
                    // or non-numeric port makes int.Parse throw FormatException, and an address
                    // that cannot form a URI throws UriFormatException.
                    WebProxy tmpWebProxy = new WebProxy(_txtAddress.Text, int.Parse(_txtPort.Text));
                }
                catch (UriFormatException uriFormatException)
                {
                    Log.Output(Log.LogType.Error, "EmailFTPProxyDetailUC", "CheckForLack", "入力されたProxyアドレスが有効でない", uriFormatException);
                    MessageBox.Show(Glossary.GetString(OPTIONMESSAGE.ERROR015), Glossary.GetString(OPTIONMESSAGE.COMMON_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                catch (FormatException formatException)
                {
                    Log.Output(Log.LogType.Error, "EmailFTPProxyDetailUC", "CheckForLack", "入力されたProxyポートが有効でない", formatException);
                    MessageBox.Show(Glossary.GetString(OPTIONMESSAGE.ERROR015), Glossary.GetString(OPTIONMESSAGE.COMMON_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            return base.CheckForLack();
        }

        /// <summary>
        /// 各設定値の正当性をチェックします。（入力チェック）
        /// </summary>
        /// <returns>
        /// 入力が不正な場合は、falseを返す。
        /// </returns>
        protected override bool CheckValue()
        {
            // This adds no checks of its own.
            return base.CheckValue();
        }

        #endregion
        #region イベントハンドラ

        /// <summary>
        /// Proxyチェックイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This handler serves both the Internet Explorer and no-proxy buttons; it disables the
            // boxes but leaves their text, which WriteBackOptions still copies.
            _txtAddress.Enabled = false;
            _txtPort.Enabled = false;
            this.ApplySetting();
        }

        /// <summary>
        /// Proxy変更イベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void _rbtThisProxy_CheckedChanged(object sender, EventArgs e)
        {
            // This handler does not read Checked, so it also runs when the button is cleared.
            _txtAddress.Enabled = true;
            _txtPort.Enabled = true;
            this.ApplySetting();
        }

        /// <summary>
        /// オプション編集
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void option_Edited(object sender, EventArgs e)
        {
            // Typing in either the address or port box is reported the same way as a mode change.
            this.ApplySetting();
        }

        #endregion

        /// <summary>
        /// 前ページへ戻るボタンクリック時イベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // This goes back to the category and subcategory held in _strReturnCategory and
            // _strReturnSubCategory, passing null for the other arguments.
            base.OnChangeCategory(null, null, this._strReturnCategory, this._strReturnSubCategory, null);
        }
    }
}
