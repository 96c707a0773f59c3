/*
 * Dialog for choosing whether downloaded dictation is converted automatically, the target audio
 * format and its attribute, and whether the source file is deleted. The format combo's index
 * selects, in parallel, one lookup table in audioFormatTableList (display string to
 * FormatAttribute) and one ordered key list in formatKeyList that fills the attribute combo; the
 * combo items and both lists must keep the same order. The tables are built only in the Load
 * handler, so SupportLP must be set before the dialog is shown, and a format assigned earlier is
 * stored and reapplied at Load. Setting switches between three layouts whose positions are
 * computed from the designer layout in the constructor.
 */
using static DSS.App.FileDownloader.DictationFile;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    public class ConvertDictationDialog : DialogForm
    {
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components, so the
            // check avoids a null call on dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.ComboBox _cboFormat;
        private System.Windows.Forms.Label _lblAttribute;
        private System.Windows.Forms.Label _lblFormat;
        private System.Windows.Forms.ComboBox _cboAttribute;
        private System.Windows.Forms.CheckBox _chkDelete;
        private System.Windows.Forms.GroupBox _grpAutoConvert;
        private System.Windows.Forms.CheckBox _chkEnableConverting;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._cboFormat = new System.Windows.Forms.ComboBox();
            this._cboAttribute = new System.Windows.Forms.ComboBox();
            this._lblAttribute = new System.Windows.Forms.Label();
            this._lblFormat = new System.Windows.Forms.Label();
            this._chkDelete = new System.Windows.Forms.CheckBox();
            this._grpAutoConvert = new System.Windows.Forms.GroupBox();
            this._chkEnableConverting = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(288, 156);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 21);
            this._btnOK.TabIndex = 7;
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(378, 156);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 21);
            this._btnCancel.TabIndex = 8;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _cboFormat
            // 
            this._cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboFormat.Enabled = false;
            this._cboFormat.FormattingEnabled = true;
            this._cboFormat.Location = new System.Drawing.Point(105, 36);
            this._cboFormat.Name = "_cboFormat";
            this._cboFormat.Size = new System.Drawing.Size(297, 23);
            this._cboFormat.TabIndex = 3;
            this._cboFormat.SelectedIndexChanged += new System.EventHandler(this._cboFormat_SelectedIndexChanged);
            // 
            // _cboAttribute
            // 
            this._cboAttribute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboAttribute.Enabled = false;
            this._cboAttribute.FormattingEnabled = true;
            this._cboAttribute.Location = new System.Drawing.Point(105, 71);
            this._cboAttribute.Name = "_cboAttribute";
            this._cboAttribute.Size = new System.Drawing.Size(297, 23);
            this._cboAttribute.TabIndex = 5;
            this._cboAttribute.SelectedIndexChanged += new System.EventHandler(this._cboAttribute_SelectedIndexChanged);
            // 
            // _lblAttribute
            // 
            this._lblAttribute.AutoSize = true;
            this._lblAttribute.Enabled = false;
            this._lblAttribute.Location = new System.Drawing.Point(30, 75);
            this._lblAttribute.Name = "_lblAttribute";
            this._lblAttribute.Size = new System.Drawing.Size(41, 15);
            this._lblAttribute.TabIndex = 4;
            this._lblAttribute.Text = "label1";
            // 
            // _lblFormat
            // 
            this._lblFormat.AutoSize = true;
            this._lblFormat.Enabled = false;
            this._lblFormat.Location = new System.Drawing.Point(30, 40);
            this._lblFormat.Name = "_lblFormat";
            this._lblFormat.Size = new System.Drawing.Size(41, 15);
            this._lblFormat.TabIndex = 2;
            this._lblFormat.Text = "label2";
            // 
            // _chkDelete
            // 
            this._chkDelete.AutoSize = true;
            this._chkDelete.Enabled = false;
            this._chkDelete.Location = new System.Drawing.Point(28, 100);
            this._chkDelete.Name = "_chkDelete";
            this._chkDelete.Size = new System.Drawing.Size(85, 19);
            this._chkDelete.TabIndex = 6;
            this._chkDelete.Text = "checkBox1";
            this._chkDelete.UseVisualStyleBackColor = true;
            // 
            // _grpAutoConvert
            // 
            this._grpAutoConvert.Location = new System.Drawing.Point(12, 12);
            this._grpAutoConvert.Name = "_grpAutoConvert";
            this._grpAutoConvert.Size = new System.Drawing.Size(450, 118);
            this._grpAutoConvert.TabIndex = 1;
            this._grpAutoConvert.TabStop = false;
            // 
            // _chkEnableConverting
            // 
            this._chkEnableConverting.AutoSize = true;
            this._chkEnableConverting.Location = new System.Drawing.Point(20, 10);
            this._chkEnableConverting.Name = "_chkEnableConverting";
            this._chkEnableConverting.Size = new System.Drawing.Size(85, 19);
            this._chkEnableConverting.TabIndex = 0;
            this._chkEnableConverting.Text = "checkBox2";
            this._chkEnableConverting.UseVisualStyleBackColor = true;
            this._chkEnableConverting.CheckedChanged += new System.EventHandler(this._chkEnableConverting_CheckedChanged);
            // 
            // ConvertDictationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(486, 189);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._cboAttribute);
            this.Controls.Add(this._chkDelete);
            this.Controls.Add(this._lblAttribute);
            this.Controls.Add(this._lblFormat);
            this.Controls.Add(this._chkEnableConverting);
            this.Controls.Add(this._cboFormat);
            this.Controls.Add(this._grpAutoConvert);
            this.Name = "ConvertDictationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.ConvertDictationDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region variable

        /// <summary>
        /// FullSetting is also the branch the Setting setter takes for any value other than the two
        /// reduced ones.
        /// </summary>
        public enum SettingOption
        {
            FullSetting,        // 自動変換ダイアログ設定
            AudioFormatOnly,    // フォーマットのみ設定可能ダイアログ
            OriginalFileDelete  // 変換元削除チェックボックスのみ表示ダイアログ
        }

        /// <summary>
        /// Indexed by the format combo's SelectedIndex; CreateFormatAttributeHashtable fixes the
        /// order as wave, DSS Pro, DSS, WMA.
        /// </summary>
        List<Hashtable> audioFormatTableList = new List<Hashtable>();

        /// <summary>
        /// Each table maps a localized display string to its FormatAttribute, so the text shown in
        /// the attribute combo is also the lookup key.
        /// </summary>
        Hashtable waveFormatAttributeTable = new Hashtable();
        Hashtable dssFormatAttributeTable = new Hashtable();
        Hashtable dssProFormatAttributeTable = new Hashtable();
        Hashtable wmaFormatAttributeTable = new Hashtable();

        /// <summary>
        /// Current selection; until Load it is only stored, and afterwards the attribute combo's
        /// handler keeps it in step with the selection.
        /// </summary>
        DictationFile.FormatAttribute audioFormat;

        SettingOption settingOption;

        #region 定数 座標設定
        /// <summary>
        /// フォーム座標設定
        /// </summary>
        protected struct Coordinates
        {
            /// <summary>
            /// Each instance holds one control's position, or the form's size, for all three
            /// layouts: the full values are the designer values, and the option and format values
            /// are derived from them in InitCoordinates.
            /// </summary>
            public int fullX; // 設定オプション全表示のX座標
            public int fullY;
            public int optionX; // 変換元削除チェックボックスのみ表示時のX座標
            public int optionY;
            public int formatX; // フォーマットのみ設定時のX座標
            public int formatY;
        }

        /// <summary>
        /// Holds the form's outer Size rather than a location, using the same three-layout fields.
        /// </summary>
        Coordinates formSize;
        Coordinates convertEnabledCheckBoxLocation;
        Coordinates autoConvertGroupBoxLocation;
        Coordinates formatLabelLocation;
        Coordinates formatComboBoxLocation;
        Coordinates attributeLabelLocation;
        Coordinates attributeComboBoxLocation;
        Coordinates deletedCheckBoxLocation;
        Coordinates okButtonLocation;
        Coordinates cancelButtonLocation;
        #endregion

        /// <summary>
        /// Parallel to audioFormatTableList; each inner list sets the display order for the
        /// attribute combo, which is independent of the hashtable's own enumeration order.
        /// </summary>
        List<List<string>> formatKeyList = new List<List<string>>();
        List<string> wavKeyList = new List<string>();
        List<string> dssProKeyList = new List<string>();
        List<string> dssKeyList = new List<string>();
        List<string> wmaKeyList = new List<string>();

        /// <summary>
        /// Read only when the tables and key lists are built at Load, where it adds the LP entries
        /// for DSS and DSS Pro.
        /// </summary>
        bool supportsLPMode = false;

        #endregion // variable

        #region accessor
        public bool AutoConvertCheck
        {
            get
            {
                // Writing a different value raises _chkEnableConverting_CheckedChanged, which
                // enables or disables all the setting controls together.
                return _chkEnableConverting.Checked;
            }
            set { _chkEnableConverting.Checked = value; }
        }

        // 取込後は原稿を削除するチェックボックスの制御用
        public bool DeleteCheck
        {
            get
            {
                // Reflects the checkbox even while it is hidden or disabled, so callers read
                // whatever state it was last given.
                return _chkDelete.Checked;
            }
            set
            {
                _chkDelete.Checked = value;
            }
        }

        /// <summary>
        /// Setting this first selects the format combo, which refills the attribute combo and
        /// resets audioFormat to that list's first entry through the attribute handler. The inner
        /// loop then selects the matching key, which fires the handler again and restores the
        /// value. Before Load the tables are empty, so only the field is stored.
        /// </summary>
        public FormatAttribute AudioFormat
        {
            get { return audioFormat; }
            set
            {
                audioFormat = value;
                int i = 0;
                foreach (Hashtable table in audioFormatTableList)
                {
                    if (table.ContainsValue(audioFormat))
                    {
                        // Changing the index raises _cboFormat_SelectedIndexChanged, which calls
                        // SetAttribute; if the index is already i, no event fires and the
                        // attribute items stay as they are.
                        _cboFormat.SelectedIndex = i;

                        foreach (DictionaryEntry de in table)
                        {
                            if ((DictationFile.FormatAttribute)de.Value == value)
                            {
                                // The key is found by value; it must also be present in the
                                // matching formatKeyList entry to be selectable in the combo.
                                _cboAttribute.SelectedItem = (string)de.Key;

                                // Stops at the first table and key that hold the value; a value
                                // found in no table leaves both combos unchanged.
                                return;
                            }
                        }
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Reverse lookup that returns the display string for audioFormat, or an empty string when
        /// no table holds it, as is always the case before Load.
        /// </summary>
        public string AudioFormatString
        {
            get
            {
                foreach (Hashtable table in audioFormatTableList)
                {
                    if (table.ContainsValue(audioFormat))
                    {
                        foreach (DictionaryEntry item in table)
                        {
                            if ((DictationFile.FormatAttribute)item.Value == audioFormat)
                            {
                                return (string)item.Key;
                            }
                        }
                    }
                }

                return string.Empty;
            }
            set
            {
                foreach (Hashtable table in audioFormatTableList)
                {
                    // The Hashtable indexer returns null for a missing key rather than throwing,
                    // so an unknown string passes through every table and changes nothing.
                    if (table[value] != null)
                    {
                        AudioFormat = (DictationFile.FormatAttribute)table[value];
                        break;
                    }
                }
            }
        }

        public SettingOption Setting
        {
            get { return settingOption; }
            // Each value moves the controls to the positions computed for that layout; the
            // reduced layouts hide the controls they leave out, as the GUIControlLib copy does.
            set
            {
                settingOption = value;

                switch (value)
                {
                    case SettingOption.AudioFormatOnly:
                        _grpAutoConvert.Visible = false;
                        _chkEnableConverting.Visible = false;
                        _chkDelete.Visible = false;
                        // The reduced layouts hide _chkEnableConverting, whose handler is the only
                        // other place the settings get enabled, so they are enabled here directly.
                        EnabledSettingItems(true);
                        CoordinatesFormatSetting();
                        break;
                    case SettingOption.OriginalFileDelete:
                        _grpAutoConvert.Visible = false;
                        _chkEnableConverting.Visible = false;
                        EnabledSettingItems(true);
                        CoordinatesOptionSetting();
                        break;
                    default:
                        // Only moves the controls back; visibility and enabled state are left as
                        // they were.
                        CoordinatesFullSetting();
                        break;
                }
            }
        }

        public bool SupportLP
        {
            // Write-only, and it has an effect only if set before Load, because the tables and key
            // lists are built then.
            set { supportsLPMode = value; }
        }

        #endregion // accessor


        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConvertDictationDialog()
        {
            // InitializeComponent must run first, because InitCoordinates reads the designer
            // positions and form size as the full-layout baseline.
            InitializeComponent();

            // Runs before any caller can set Setting, so the stored coordinates always come from
            // the designer layout.
            InitializeUserComponent();
        }

        /// <summary>
        /// フォーム初期化
        /// </summary>
        private void InitializeUserComponent()
        {
            #region 文言設定
            this.Text = Glossary.GetString(3501);
            _chkEnableConverting.Text = Glossary.GetString(3502);
            _lblFormat.Text = Glossary.GetString(new int[] { 3503, 1010 });
            _lblAttribute.Text = Glossary.GetString(new int[] { 1011, 3504, 1010 });
            _chkDelete.Text = Glossary.GetString(3505);
            _btnCancel.Text = Glossary.GetString(1002);
            _btnOK.Text = Glossary.GetString(1001);

            // The item order must match audioFormatTableList and formatKeyList, because the same
            // index selects from all three.
            _cboFormat.Items.Add(Glossary.GetString(10001));
            _cboFormat.Items.Add(Glossary.GetString(10003));
            _cboFormat.Items.Add(Glossary.GetString(10002));
            _cboFormat.Items.Add(Glossary.GetString(10004));
            #endregion

            // フォームのリサイズを有効/無効にした時に移動するオブジェクトの座標をリセット
            InitCoordinates();
        }
        #endregion // constructor


        /// <summary>
        /// Audioフォーマットハッシュテーブル作成メソッド
        /// </summary>
        private void CreateFormatAttributeHashtable()
        {
            // Hashtable.Add throws on a duplicate key, so two equal glossary strings would stop
            // the method at that point; the exception is only logged, and the tables would then
            // not be added to audioFormatTableList.
            try
            {
                // Each table is cleared before it is filled, so a repeated call does not hit
                // duplicate keys in the table itself.
                waveFormatAttributeTable.Clear();
                waveFormatAttributeTable.Add(Glossary.GetString(10101), FormatAttribute.PCM4410kHz16bitStereo);
                waveFormatAttributeTable.Add(Glossary.GetString(10102), FormatAttribute.PCM4410kHz16bitMono);
                waveFormatAttributeTable.Add(Glossary.GetString(10103), FormatAttribute.PCM3200kHz16bitStereo);
                waveFormatAttributeTable.Add(Glossary.GetString(10104), FormatAttribute.PCM3200kHz16bitMono);
                waveFormatAttributeTable.Add(Glossary.GetString(10105), FormatAttribute.PCM2205kHz16bitStereo);
                waveFormatAttributeTable.Add(Glossary.GetString(10106), FormatAttribute.PCM2205kHz16bitMono);
                waveFormatAttributeTable.Add(Glossary.GetString(10107), FormatAttribute.PCM1600kHz16bitStereo);
                waveFormatAttributeTable.Add(Glossary.GetString(10110), FormatAttribute.PCM1200kHz16bitMono);
                waveFormatAttributeTable.Add(Glossary.GetString(10114), FormatAttribute.PCM800kHz16bitMono);

                dssFormatAttributeTable.Clear();
                // The LP entries exist only when SupportLP was set to true before Load.
                if (supportsLPMode)
                {
                    dssFormatAttributeTable.Add(Glossary.GetString(10201), FormatAttribute.DSS63kbps8kHzMonoLP);
                }
                dssFormatAttributeTable.Add(Glossary.GetString(10202), FormatAttribute.DSS137kbps12kHzMonoSP);
                dssProFormatAttributeTable.Clear();
                if (supportsLPMode)
                {
                    dssProFormatAttributeTable.Add(Glossary.GetString(10301), FormatAttribute.DSSPro63kbps8kHzMonoLP);
                }
                dssProFormatAttributeTable.Add(Glossary.GetString(10302), FormatAttribute.DSSPro137kbps12kHzMonoSP);
                dssProFormatAttributeTable.Add(Glossary.GetString(10303), FormatAttribute.DSSPro28kbps16kHzMonoQP);

                wmaFormatAttributeTable.Clear();
                wmaFormatAttributeTable.Add(Glossary.GetString(10401), FormatAttribute.WMA8kbps800kHzMonoCBR);
                wmaFormatAttributeTable.Add(Glossary.GetString(10402), FormatAttribute.WMA16kbps2205kHzMonoCBR);
                wmaFormatAttributeTable.Add(Glossary.GetString(10403), FormatAttribute.WMA32kbps4410kHzMonoCBR);
                wmaFormatAttributeTable.Add(Glossary.GetString(10404), FormatAttribute.WMA48kbps4410kHzMonoCBR);
                wmaFormatAttributeTable.Add(Glossary.GetString(10405), FormatAttribute.WMA12kbps800kHzStereoCBR);
                wmaFormatAttributeTable.Add(Glossary.GetString(10406), FormatAttribute.WMA32kbps2250kHzStereoCBR);
                wmaFormatAttributeTable.Add(Glossary.GetString(10407), FormatAttribute.WMA64kbps4410kHzStereoCBR);
                wmaFormatAttributeTable.Add(Glossary.GetString(10408), FormatAttribute.WMA128kbps4410kHzStereoCBR);

                // Added in the same order as the format combo items and formatKeyList, so index i
                // names the same format in all three.
                audioFormatTableList.Add(waveFormatAttributeTable);
                audioFormatTableList.Add(dssProFormatAttributeTable);
                audioFormatTableList.Add(dssFormatAttributeTable);
                audioFormatTableList.Add(wmaFormatAttributeTable);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        /// <summary>
        /// 座標設定初期化
        /// </summary>
        private void InitCoordinates()
        {
            // 基準となるフォームの座標
            formSize.fullX = Size.Width;
            // The form is 486 x 189 in client size; Size here is the outer size, and the reduced
            // layouts are derived from it so that each one keeps the same border.
            formSize.fullY = Size.Height;

            // 全オプション表示座標
            convertEnabledCheckBoxLocation.fullX = _chkEnableConverting.Location.X;
            convertEnabledCheckBoxLocation.fullY = _chkEnableConverting.Location.Y;
            autoConvertGroupBoxLocation.fullX = _grpAutoConvert.Location.X;
            autoConvertGroupBoxLocation.fullY = _grpAutoConvert.Location.Y;
            formatLabelLocation.fullX = _lblFormat.Location.X;
            formatLabelLocation.fullY = _lblFormat.Location.Y;
            formatComboBoxLocation.fullX = _cboFormat.Location.X;
            formatComboBoxLocation.fullY = _cboFormat.Location.Y;
            attributeLabelLocation.fullX = _lblAttribute.Location.X;
            attributeLabelLocation.fullY = _lblAttribute.Location.Y;
            attributeComboBoxLocation.fullX = _cboAttribute.Location.X;
            attributeComboBoxLocation.fullY = _cboAttribute.Location.Y;
            deletedCheckBoxLocation.fullX = _chkDelete.Location.X;
            deletedCheckBoxLocation.fullY = _chkDelete.Location.Y;
            okButtonLocation.fullX = _btnOK.Location.X;
            okButtonLocation.fullY = _btnOK.Location.Y;
            cancelButtonLocation.fullX = _btnCancel.Location.X;
            cancelButtonLocation.fullY = _btnCancel.Location.Y;

            // Worked example: the OK button at (288,156) moves by -40,-39 to (248,117) in the
            // option layout, then 20 higher to (248,97) in the format layout; the form shrinks by
            // 40 x 36, and by a further 25 in height for the format layout.
            int offsetX = 40;
            int offsetY = 36;

            // 「変換元削除チェックボックスのみ」設定オプション時の座標
            formSize.optionX = formSize.fullX - offsetX;
            formSize.optionY = formSize.fullY - offsetY;

            // 自動変換チェックボックスは座標を移動しない
            convertEnabledCheckBoxLocation.optionX = convertEnabledCheckBoxLocation.fullX;
            convertEnabledCheckBoxLocation.optionY = convertEnabledCheckBoxLocation.fullY;
            autoConvertGroupBoxLocation.optionX = autoConvertGroupBoxLocation.fullX;
            autoConvertGroupBoxLocation.optionY = autoConvertGroupBoxLocation.fullY;

            #region オプション変更に伴う要素の座標移動設定
            // Shifting by 15 left and 20 up moves the remaining controls into the space of the
            // hidden group box; for example, the format label at (30,40) goes to (15,20) and the
            // delete checkbox at (28,100) to (13,80).
            formatLabelLocation.optionX = formatLabelLocation.fullX - 15;
            formatLabelLocation.optionY = formatLabelLocation.fullY - 20;
            formatComboBoxLocation.optionX = formatComboBoxLocation.fullX - 15;
            formatComboBoxLocation.optionY = formatComboBoxLocation.fullY - 20;
            attributeLabelLocation.optionX = attributeLabelLocation.fullX - 15;
            attributeLabelLocation.optionY = attributeLabelLocation.fullY - 20;
            attributeComboBoxLocation.optionX = attributeComboBoxLocation.fullX - 15;
            attributeComboBoxLocation.optionY = attributeComboBoxLocation.fullY - 20;
            deletedCheckBoxLocation.optionX = deletedCheckBoxLocation.fullX - 15;
            deletedCheckBoxLocation.optionY = deletedCheckBoxLocation.fullY - 20;

            okButtonLocation.optionX = okButtonLocation.fullX - 40;
            okButtonLocation.optionY = okButtonLocation.fullY - 39;
            cancelButtonLocation.optionX = cancelButtonLocation.fullX - 40;
            cancelButtonLocation.optionY = cancelButtonLocation.fullY - 39;
            #endregion

            // 「フォーマットのみ」設定オプション時の座標
            formSize.formatX = formSize.optionX;
            // The format layout reuses the option positions except for a form 25 shorter and
            // buttons 20 higher, filling the space the hidden delete checkbox leaves.
            formSize.formatY = formSize.optionY - 25;

            convertEnabledCheckBoxLocation.formatX = convertEnabledCheckBoxLocation.optionX;
            convertEnabledCheckBoxLocation.formatY = convertEnabledCheckBoxLocation.optionY;
            autoConvertGroupBoxLocation.formatX = autoConvertGroupBoxLocation.optionX;
            autoConvertGroupBoxLocation.formatY = autoConvertGroupBoxLocation.optionY;

            formatLabelLocation.formatX = formatLabelLocation.optionX;
            formatLabelLocation.formatY = formatLabelLocation.optionY;
            formatComboBoxLocation.formatX = formatComboBoxLocation.optionX;
            formatComboBoxLocation.formatY = formatComboBoxLocation.optionY;
            attributeLabelLocation.formatX = attributeLabelLocation.optionX;
            attributeLabelLocation.formatY = attributeLabelLocation.optionY;
            attributeComboBoxLocation.formatX = attributeComboBoxLocation.optionX;
            attributeComboBoxLocation.formatY = attributeComboBoxLocation.optionY;
            deletedCheckBoxLocation.formatX = deletedCheckBoxLocation.optionX;
            deletedCheckBoxLocation.formatY = deletedCheckBoxLocation.optionY;

            okButtonLocation.formatX = okButtonLocation.optionX;
            okButtonLocation.formatY = okButtonLocation.optionY - 20;
            cancelButtonLocation.formatX = cancelButtonLocation.optionX;
            cancelButtonLocation.formatY = cancelButtonLocation.optionY - 20;
        }

        /// <summary>
        /// Sets the order in which attribute strings appear; every key here must also be a key in
        /// the matching table, or choosing it leaves audioFormat unchanged. The wave list puts the
        /// strings mapped to stereo attributes before the mono ones, and DSS and DSS Pro add their
        /// LP entry last when supported.
        /// </summary>
        private void CreateSortStringList()
        {
            wavKeyList.Clear();
            wavKeyList.Add(Glossary.GetString(10101));
            wavKeyList.Add(Glossary.GetString(10103));
            wavKeyList.Add(Glossary.GetString(10105));
            wavKeyList.Add(Glossary.GetString(10107));
            wavKeyList.Add(Glossary.GetString(10102));
            wavKeyList.Add(Glossary.GetString(10106));
            wavKeyList.Add(Glossary.GetString(10110));
            wavKeyList.Add(Glossary.GetString(10114));

            dssKeyList.Clear();
            dssKeyList.Add(Glossary.GetString(10202));
            if (supportsLPMode)
            {
                dssKeyList.Add(Glossary.GetString(10201));
            }

            dssProKeyList.Clear();
            dssProKeyList.Add(Glossary.GetString(10303));
            dssProKeyList.Add(Glossary.GetString(10302));
            if (supportsLPMode)
            {
                dssProKeyList.Add(Glossary.GetString(10301));
            }

            wmaKeyList.Clear();
            // WMA keys are listed in reverse of their glossary numbering.
            wmaKeyList.Add(Glossary.GetString(10408));
            wmaKeyList.Add(Glossary.GetString(10407));
            wmaKeyList.Add(Glossary.GetString(10406));
            wmaKeyList.Add(Glossary.GetString(10405));
            wmaKeyList.Add(Glossary.GetString(10404));
            wmaKeyList.Add(Glossary.GetString(10403));
            wmaKeyList.Add(Glossary.GetString(10402));
            wmaKeyList.Add(Glossary.GetString(10401));

            formatKeyList.Add(wavKeyList);
            formatKeyList.Add(dssProKeyList);
            formatKeyList.Add(dssKeyList);
            formatKeyList.Add(wmaKeyList);
        }

        /// <summary>
        /// 属性プルダウン内文字列設定
        /// </summary>
        /// <param name="intIndex"></param>
        private void SetAttribute(int intIndex)
        {
            // Guards against -1 when the format combo has no selection, and against any index
            // before Load has built the lists.
            if ((intIndex < 0) || (intIndex >= formatKeyList.Count))
            {
                return;
            }

            //描画更新を停止
            _cboAttribute.BeginUpdate();

            // BeginUpdate and EndUpdate around this refill stop the combo from redrawing for each
            // added item.
            _cboAttribute.Items.Clear();
            foreach (var key in formatKeyList[intIndex])
            {
                _cboAttribute.Items.Add(key);
            }
            // Selecting the first entry raises _cboAttribute_SelectedIndexChanged, so audioFormat
            // becomes the format's first listed attribute whenever the format changes.
            _cboAttribute.SelectedIndex = 0;

            //アップデート完了
            _cboAttribute.EndUpdate();
        }

        /// <summary>
        /// 変換項目の操作制御
        /// </summary>
        private void EnabledSettingItems(Boolean blnEnabled)
        {
            // _chkEnableConverting itself is never disabled here, so the user can always switch
            // the settings back on.
            _grpAutoConvert.Enabled = blnEnabled;
            _chkDelete.Enabled = blnEnabled;
            _lblFormat.Enabled = blnEnabled;
            _cboFormat.Enabled = blnEnabled;
            _lblAttribute.Enabled = blnEnabled;
            _cboAttribute.Enabled = blnEnabled;
            _chkDelete.Enabled = blnEnabled;
        }

        /// <summary>
        /// 設定オプション全表示時のフォーム、オブジェクトを移動
        /// </summary>
        private void CoordinatesFullSetting()
        {
            // Restores the designer positions and size captured in InitCoordinates, undoing either
            // reduced layout.
            _chkEnableConverting.Location = new System.Drawing.Point(convertEnabledCheckBoxLocation.fullX, convertEnabledCheckBoxLocation.fullY);
            _lblFormat.Location = new System.Drawing.Point(formatLabelLocation.fullX, formatLabelLocation.fullY);
            _cboFormat.Location = new System.Drawing.Point(formatComboBoxLocation.fullX, formatComboBoxLocation.fullY);
            _lblAttribute.Location = new System.Drawing.Point(attributeLabelLocation.fullX, attributeLabelLocation.fullY);
            _cboAttribute.Location = new System.Drawing.Point(attributeComboBoxLocation.fullX, attributeComboBoxLocation.fullY);
            _chkDelete.Location = new System.Drawing.Point(deletedCheckBoxLocation.fullX, deletedCheckBoxLocation.fullY);
            _btnOK.Location = new System.Drawing.Point(okButtonLocation.fullX, okButtonLocation.fullY);
            _btnCancel.Location = new System.Drawing.Point(cancelButtonLocation.fullX, cancelButtonLocation.fullY);

            _grpAutoConvert.Location = new System.Drawing.Point(autoConvertGroupBoxLocation.fullX, autoConvertGroupBoxLocation.fullY);

            Size = new System.Drawing.Size(formSize.fullX, formSize.fullY);
        }

        /// <summary>
        /// 変換元削除チェックボックスのみ表示時のフォーム、オブジェクトを移動
        /// </summary>
        private void CoordinatesOptionSetting()
        {
            // Only the group box and the enable checkbox keep their full positions; they are
            // hidden in this layout anyway.
            _chkEnableConverting.Location = new System.Drawing.Point(convertEnabledCheckBoxLocation.optionX, convertEnabledCheckBoxLocation.optionY);
            _lblFormat.Location = new System.Drawing.Point(formatLabelLocation.optionX, formatLabelLocation.optionY);
            _cboFormat.Location = new System.Drawing.Point(formatComboBoxLocation.optionX, formatComboBoxLocation.optionY);
            _lblAttribute.Location = new System.Drawing.Point(attributeLabelLocation.optionX, attributeLabelLocation.optionY);
            _cboAttribute.Location = new System.Drawing.Point(attributeComboBoxLocation.optionX, attributeComboBoxLocation.optionY);
            _chkDelete.Location = new System.Drawing.Point(deletedCheckBoxLocation.optionX, deletedCheckBoxLocation.optionY);
            _btnOK.Location = new System.Drawing.Point(okButtonLocation.optionX, okButtonLocation.optionY);
            _btnCancel.Location = new System.Drawing.Point(cancelButtonLocation.optionX, cancelButtonLocation.optionY);

            _grpAutoConvert.Location = new System.Drawing.Point(autoConvertGroupBoxLocation.optionX, autoConvertGroupBoxLocation.optionY);

            Size = new System.Drawing.Size(formSize.optionX, formSize.optionY);
        }

        /// <summary>
        /// フォーマットのみ設定時のフォーム、オブジェクトを移動
        /// </summary>
        private void CoordinatesFormatSetting()
        {
            // Same positions as the option layout except for the buttons and the form height.
            _chkEnableConverting.Location = new System.Drawing.Point(convertEnabledCheckBoxLocation.formatX, convertEnabledCheckBoxLocation.formatY);
            _lblFormat.Location = new System.Drawing.Point(formatLabelLocation.formatX, formatLabelLocation.formatY);
            _cboFormat.Location = new System.Drawing.Point(formatComboBoxLocation.formatX, formatComboBoxLocation.formatY);
            _lblAttribute.Location = new System.Drawing.Point(attributeLabelLocation.formatX, attributeLabelLocation.formatY);
            _cboAttribute.Location = new System.Drawing.Point(attributeComboBoxLocation.formatX, attributeComboBoxLocation.formatY);
            _chkDelete.Location = new System.Drawing.Point(deletedCheckBoxLocation.formatX, deletedCheckBoxLocation.formatY);
            _btnOK.Location = new System.Drawing.Point(okButtonLocation.formatX, okButtonLocation.formatY);
            _btnCancel.Location = new System.Drawing.Point(cancelButtonLocation.formatX, cancelButtonLocation.formatY);

            _grpAutoConvert.Location = new System.Drawing.Point(autoConvertGroupBoxLocation.formatX, autoConvertGroupBoxLocation.formatY);

            Size = new System.Drawing.Size(formSize.formatX, formSize.formatY);
        }

        #region イベント
        /// <summary>
        /// 自動変換チェックボックスクリック時イベント
        /// </summary>
        private void _chkEnableConverting_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking disables the controls but keeps their values, which stay readable through
            // the properties.
            Boolean blnEnabled = _chkEnableConverting.Checked;

            EnabledSettingItems(blnEnabled);
        }

        private void _cboFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilling the attribute list also resets audioFormat, through the attribute handler.
            SetAttribute(_cboFormat.SelectedIndex);
        }

        private void _cboAttribute_SelectedIndexChanged(object sender, EventArgs e)
        {
            int formatIndex = _cboFormat.SelectedIndex;

            // Depends on the format combo order matching audioFormatTableList.
            Hashtable currentTable = audioFormatTableList[formatIndex];

            // SelectedItem is the display string and is used directly as the table key; a null
            // lookup leaves audioFormat unchanged.
            if (currentTable[_cboAttribute.SelectedItem] != null)
            {
                audioFormat = (DictationFile.FormatAttribute)currentTable[_cboAttribute.SelectedItem];
            }
        }

        private void ConvertDictationDialog_Load(object sender, EventArgs e)
        {
            // Both the tables and the key lists must exist before the stored format is reapplied
            // below.
            CreateFormatAttributeHashtable();
            CreateSortStringList();

            // Reassigning the stored value moves both combos to it now that the lookup data
            // exists; a format set before the dialog is shown would otherwise never appear
            // selected.
            AudioFormat = audioFormat;
        }
        #endregion
    }
}
