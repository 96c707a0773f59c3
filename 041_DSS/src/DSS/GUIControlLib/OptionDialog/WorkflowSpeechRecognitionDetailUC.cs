/*
 * Settings page for choosing the speech recognition output language. LoadOptions reads the
 * CfgWfVRSpeechRecognition object from CacheOptionManager and fills the language combo box with
 * six entries. It preselects an entry from the stored culture code or, when that code is empty,
 * from the application default language and the UI culture. WriteBackOptions turns the selected
 * index back into a culture code through GetLanguage and saves it only after the base write
 * succeeds. Changing the selection calls ApplySetting.
 */
using DSS.GUIResourceLib;
using OptionManagement;
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 訂正作業ダイアログ ワークフロー画面（ボイスリコグ±ボイスリコグおまかせ統合仕様のため不使用）
    /// </summary>
    public class WorkflowSpeechRecognitionDetailUC : SettingDetailUC
    {
        /// <summary>
        /// Filled by LoadOptions; while it is null, WriteBackOptions saves nothing and returns
        /// false.
        /// </summary>
        private CfgWfVRSpeechRecognition _objCfgWfVRSpeechRecognition = null;

        private IContainer components = null;
        private LockGroupBox grpLanguage;
        private ComboBox cmbLanguage;
        private Label lblLanguage;

        #region　コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorkflowSpeechRecognitionDetailUC()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// 表示文字設定
        /// </summary>
        private void SetControls()
        {
            // Localized captions from Glossary replace the designer's placeholder texts.
            grpLanguage.Text = Glossary.GetString(3342);
            lblLanguage.Text = Glossary.GetString(3343);
            _blnDataLoading = true;
            _blnDataLoading = false;
        }

        /// <summary>
        /// データの書き込み処理
        /// </summary>
        /// <returns>true:書き込み成功、false:書き込み失敗</returns>
        public override bool WriteBackOptions()
        {
            bool blnRet = false;

            if (_objCfgWfVRSpeechRecognition != null)
            {
                // The base settings must be written successfully before the language is stored; if
                // the base write fails, false is returned without saving.
                blnRet = base.WriteBackOptions();
                if (blnRet)
                {
                    // Looks up the combo box index among the VROutputLanguage keys in GetLanguage;
                    // an index matching no key, such as -1 when nothing is selected, is stored as
                    // "en-US".
                    _objCfgWfVRSpeechRecognition.uiVRLanguage = GetLanguage(cmbLanguage.SelectedIndex);
                    // Success means only that the manager returned Return.SUCCESS.
                    blnRet = CacheOptionManager.SetCfgWfVRSpeechRecognition(_objCfgWfVRSpeechRecognition) == Return.SUCCESS;
                }
            }

            return blnRet;
        }

        /// <summary>
        /// プロファイル毎の表示文言のセット
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// Options読み込み処理
        /// </summary>
        protected override void LoadOptions()
        {
            // The flag stays set while CreateLanguageList assigns SelectedIndex, and it is cleared
            // before base.LoadOptions runs.
            _blnDataLoading = true;

            if (CacheOptionManager.GetCfgWfVRSpeechRecognition(out _objCfgWfVRSpeechRecognition) == Return.SUCCESS)
            {
                if (_objCfgWfVRSpeechRecognition != null)
                {
                    CreateLanguageList(); // 言語リスト
                }
            }
            else
            {
                // On failure only an error is logged; the combo box keeps whatever items it
                // already had.
                Log.Output(Log.LogType.Error, "WorkflowTextCorrectionDetailUC", "LoadOptions", "OptionManagerにWorkflow/VoiceRecognitionのXML情報がない");
            }

            _blnDataLoading = false;
            base.LoadOptions();
        }
        /// <summary>
        /// 適用ボタンを押下可能にする
        /// </summary>
        private void control_ValueChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// 言語コンボボックス REC-RC-9914-02 言語の追加(中国語、日本語、スペイン語、イタリア語、ドイツ語、フランス語)
        /// </summary>
        private void CreateLanguageList()
        {
            // DropDownList allows no typed text, so the user can pick only one of the listed
            // entries.
            cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;

            #region 言語リスト生成
            // Clearing first keeps a repeated load from duplicating the six entries.
            cmbLanguage.Items.Clear();
            // The order fixes the index meaning used by both switches below: 0 en-GB, 1 en-US, 2
            // en-AU, 3 de-DE, 4 fr-FR, 5 es-ES.
            cmbLanguage.Items.Add(Glossary.GetString(3340));
            cmbLanguage.Items.Add(Glossary.GetString(3341));
            cmbLanguage.Items.Add(Glossary.GetString(3344));
            // REC-RC-9914-02 言語の追加(中国語、日本語、スペイン語、イタリア語、ドイツ語、フランス語)
            cmbLanguage.Items.Add(Glossary.GetString(1711));
            cmbLanguage.Items.Add(Glossary.GetString(1710));
            cmbLanguage.Items.Add(Glossary.GetString(1714));
            #endregion

            #region 選択状態の設定
            // A null or empty stored code means no language has been saved yet, so one is derived
            // from the current language settings.
            if (string.IsNullOrEmpty(_objCfgWfVRSpeechRecognition.uiVRLanguage))
            {
                // 現在の言語設定から決定
                switch (CommonData.DefaultLanguage)
                {
                    case "ENU":
                        // For ENU the UI culture decides: "en-GB" selects 0, "en-AU" selects 2,
                        // and any other culture, e.g. "en-CA", selects 1.
                        if (System.Globalization.CultureInfo.CurrentUICulture.Name == "en-GB")
                        {
                            // en-GB
                            cmbLanguage.SelectedIndex = 0;
                        }
                        else if (System.Globalization.CultureInfo.CurrentUICulture.Name == "en-AU")
                        {
                            // en-AU
                            cmbLanguage.SelectedIndex = 2;
                        }
                        else
                        {
                            // en-US
                            cmbLanguage.SelectedIndex = 1;
                        }
                        break;
                    case "DEU":// de-DE
                        cmbLanguage.SelectedIndex = 3;
                        break;
                    case "FRA":// fr-FR
                        cmbLanguage.SelectedIndex = 4;
                        break;
                    case "ESP":// es-ES
                        cmbLanguage.SelectedIndex = 5;
                        break;
                    // Any other default language falls back to en-US at index 1.
                    default:
                        cmbLanguage.SelectedIndex = 1; // en-US
                        break;
                }
            }
            else
            {
                // IniFileから
                switch (_objCfgWfVRSpeechRecognition.uiVRLanguage)
                {
                    // A stored code selects its matching entry, e.g. "fr-FR" selects index 4.
                    case "en-GB":
                        cmbLanguage.SelectedIndex = 0;
                        break;
                    case "en-AU":
                        cmbLanguage.SelectedIndex = 2;
                        break;
                    case "en-US":
                        cmbLanguage.SelectedIndex = 1;
                        break;
                    case "de-DE":
                        cmbLanguage.SelectedIndex = 3;
                        break;
                    case "fr-FR":
                        cmbLanguage.SelectedIndex = 4;
                        break;
                    case "es-ES":
                        cmbLanguage.SelectedIndex = 5;
                        break;
                    // Unrecognized stored codes, including case variants such as "EN-GB", fall
                    // back to en-US at index 1.
                    default:
                        cmbLanguage.SelectedIndex = 1; // en-US
                        break;
                }
            }
            #endregion
        }
        /// <summary>
        /// Maps a combo box index to a culture code through a dictionary rebuilt on every call and
        /// keyed by VROutputLanguage values.
        /// </summary>
        private string GetLanguage(int index)
        {
            // REC-RC-9914-02 言語の追加(中国語、日本語、スペイン語、イタリア語、ドイツ語、フランス語)
            Dictionary<int, string> dic = new Dictionary<int, string>();
            dic.Add((int)VROutputLanguage.British, "en-GB");
            dic.Add((int)VROutputLanguage.American, "en-US");
            dic.Add((int)VROutputLanguage.Australia, "en-AU");
            dic.Add((int)VROutputLanguage.German, "de-DE");
            dic.Add((int)VROutputLanguage.French, "fr-FR");
            dic.Add((int)VROutputLanguage.Spanish, "es-ES");

            // Any index that is not a key falls back to the American entry, "en-US".
            if(dic.ContainsKey(index))
            {
                return dic[index];
            }
            return dic[(int)VROutputLanguage.American];
        }
        /// <summary>
        /// 言語選択の変更
        /// </summary>
        private void CmbLanguage_SelectdIndexChanged(object sender, EventArgs e)
        {
            // Also raised by the SelectedIndex assignments in CreateLanguageList during loading.
            ApplySetting();
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WorkflowSpeechRecognitionDetailUC));
            this.grpLanguage = new LockGroupBox();
            this.cmbLanguage = new ComboBox();
            this.lblLanguage = new Label();
            this.grpLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLanguage
            // 
            this.grpLanguage.BackColor = Color.Transparent;
            this.grpLanguage.Controls.Add(this.cmbLanguage);
            this.grpLanguage.Controls.Add(this.lblLanguage);
            this.grpLanguage.ExecudeControls = new System.Collections.ArrayList();
            this.grpLanguage.Location = new Point(14, 22);
            this.grpLanguage.Name = "grpLanguage";
            this.grpLanguage.Size = new Size(600, 94);
            this.grpLanguage.TabIndex = 3;
            this.grpLanguage.TabStop = false;
            this.grpLanguage.Text = "Output Language";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Location = new Point(198, 37);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new Size(386, 23);
            this.cmbLanguage.TabIndex = 3;
            this.cmbLanguage.SelectedIndexChanged += new EventHandler(this.CmbLanguage_SelectdIndexChanged);
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new Point(49, 39);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new Size(143, 21);
            this.lblLanguage.TabIndex = 2;
            this.lblLanguage.Text = "Language";
            this.lblLanguage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // WorkflowSpeechRecognitionDetailUC
            // 
            this.Controls.Add(this.grpLanguage);
            this.Name = "WorkflowSpeechRecognitionDetailUC";
            this.grpLanguage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
