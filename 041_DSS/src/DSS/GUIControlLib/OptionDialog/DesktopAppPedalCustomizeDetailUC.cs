/*
 * Hosts a foot pedal settings page that lets the user pick a pedal model from a combo box and
 * shows a separate settings control for that model inside a panel. Choosing an item raises
 * SelectedIndexChanged, which turns the index into a FootPedalModel and runs the switch routine.
 * That routine writes back the control currently shown, refreshes the RS27/RS28 partner from the
 * cache option manager, creates the new model's control on first use, and then shows it while
 * hiding the rest. Created child controls are kept in a hashtable keyed by model, and both the
 * cache option manager and write-back calls are passed on to each of them.
 */
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using OptionManagement;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Desktop app FootPedal設定画面クラス
    /// </summary>
    public class DesktopAppPedalCustomizeDetailUC : SettingDetailUC
    {
        #region enumの定義

        /// <summary>
        /// Values are used directly as combo box indexes: RS31 is 0, RS28 is 1 and RS27 is 2. The
        /// item order in InitializeFootPedalModelComboBox must therefore follow this declaration
        /// order.
        /// </summary>
        protected enum FootPedalModel
        {
            RS31,
            RS28,
            RS27,
        }

        #endregion

        #region  定数定義  

        private const string rs27ModelName = "RS-27";
        private const string rs28ModelName = "RS-28";
        private const string rs31ModelName = "RS-31";

        #endregion

        #region メンバー変数定義
        /// <summary>
        /// Model whose control is currently shown. It starts as RS31, the zero value, before any
        /// control exists, so a first selection of RS31 goes through the same-model branch of
        /// ChangeFootPeadlControl.
        /// </summary>
        private FootPedalModel selectedModel;
        /// <summary>
        /// Set when a failed write-back forces the combo back to the previous model, so that the
        /// re-entrant selection change clears the flag instead of reloading that control.
        /// </summary>
        private bool reselectPrevModelForError = false;
        private IContainer components;
        private LockGroupBox grpPedalCustomize;
        private Label lblFootSwitch;
        private ComboBox cboModel;
        private Panel pnlFootPedal;
        /// <summary>
        /// Maps each FootPedalModel to its child settings control, or to null until that model is
        /// first selected. Controls are kept after creation and are only hidden.
        /// </summary>
        private Hashtable footPedalControlTable = new Hashtable();
        #endregion

        public DesktopAppPedalCustomizeDetailUC()
        {
            InitializeComponent();

            // All three keys are added with null values, so later lookups and loops see every
            // model even before any control exists.
            InitializeFootPedalControlTable();
        }

        /// <summary>
        /// 各GUIのデータバインド
        /// </summary>
        private void SetControls()
        {
            // _blnDataLoading stays true while the combo index is set, and setting the index runs
            // the model switch through SelectedIndexChanged.
            _blnDataLoading = true;

            grpPedalCustomize.Text = DSS.GUIResourceLib.Glossary.GetString(1740);
            lblFootSwitch.Text = DSS.GUIResourceLib.Glossary.GetString(2244);

            DeviceController deviceController = DeviceController.GetInstance();
            FootPedalModel footPedalModel = FootPedalModel.RS31;
            // RS28 is preselected only when the device controller reports exactly this supported
            // model name; any other value leaves RS31.
            if (deviceController.GetSupportedFSModelName() == "FootSwitch RS Series")
            {
                footPedalModel = FootPedalModel.RS28;
            }

            InitializeFootPedalModelComboBox(footPedalModel);

            // The group box's view flag follows the parent's customization tool flag only when the
            // parent's type is exactly DeviceSettingUC. For any other parent, including
            // subclasses, it is left unchanged.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC temp = (DeviceSettingUC)parentSettingUC;
                grpPedalCustomize.CheckControlView = temp.IsDeviceCustomizationTool;
            }

            _blnDataLoading = false;
        }

        // ペダルモデルごとのコントロールクラスを保存するコレクションを初期化
        private void InitializeFootPedalControlTable()
        {
            footPedalControlTable.Clear();
            footPedalControlTable.Add(FootPedalModel.RS31, null);
            footPedalControlTable.Add(FootPedalModel.RS28, null);
            footPedalControlTable.Add(FootPedalModel.RS27, null);
        }

        // 足スイッチのモデル名コンボボックスを初期化
        private void InitializeFootPedalModelComboBox(FootPedalModel selectItem)
        {
            // The three texts line up with the enum order RS31, RS28, RS27, so the selected index
            // doubles as the model value.
            string[] items = { DSS.GUIResourceLib.Glossary.GetString(3017), DSS.GUIResourceLib.Glossary.GetString(3019), DSS.GUIResourceLib.Glossary.GetString(3018) };
            cboModel.Items.Clear();
            cboModel.Items.AddRange(items);
            // Assigning the index after the items are replaced raises SelectedIndexChanged, which
            // builds and shows the control for this model.
            cboModel.SelectedIndex = (int)selectItem;
        }

        /// <summary>
        /// Writes this page's own options through the base class first and only then each created
        /// child control. The first child that fails is logged and makes the result false, and
        /// children not yet created are skipped.
        /// </summary>
        public override bool WriteBackOptions()
        {
            bool result = false;

            result = base.WriteBackOptions();

            if (result)
            {

                foreach (SettingDetailUC temp in footPedalControlTable.Values)
                {
                    if (temp != null)
                    {
                        // Of the RS27 and RS28 pair, only the control for the selected model
                        // writes back, so the hidden partner cannot overwrite it. The RS31 control
                        // is written whenever it exists.
                        if (temp is DesktopAppDeviceRS27PedalCustomizeDetailUC && selectedModel == FootPedalModel.RS28
                            || temp is DesktopAppDeviceRS28PedalCustomizeDetailUC && selectedModel == FootPedalModel.RS27)
                        {
                            continue;
                        }

                        Log.Output(Log.LogType.Info, temp.GetType().Name, MethodBase.GetCurrentMethod().Name, "");
                        if (!temp.WriteBackOptions())
                        {
                            // OptionManagerへの設定に失敗
                            Log.Output(Log.LogType.Error, temp.GetType().Name, MethodBase.GetCurrentMethod().Name, "OptionManagerへの設定に失敗");
                            return false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 各プロファイルごとに異なるGUI設定
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // Texts and the initial model selection are set here rather than in the constructor.
            SetControls();
        }

        protected override void LoadOptions()
        {
            _blnDataLoading = true;
            //使用する、使用しないの項目はない想定
            
            _blnDataLoading = false;

            // base.LoadOptions runs after _blnDataLoading has been set back to false.
            base.LoadOptions();
        }

        /// <summary>
        /// Children created later receive the manager when they are built in
        /// ChangeFootPeadlControl, so only the existing ones need updating here.
        /// </summary>
        public override void ResetCacheOptionManager(CacheOptionManager cacheOptionManager)
        {
            base.ResetCacheOptionManager(cacheOptionManager);

            foreach (SettingDetailUC temp in footPedalControlTable.Values)
            {
                if (temp != null)
                {
                    temp.CacheOptionManager = cacheOptionManager;
                }
            }
        }

        // 足スイッチのモデル選択時のコントロール切り替え処理
        private void SetFootPedal()
        {
            // Example: index 2 becomes FootPedalModel.RS27.
            ChangeFootPeadlControl((FootPedalModel)cboModel.SelectedIndex);
        }

        // モデル名から表示コントロールを切り替えで出力する
        private void ChangeFootPeadlControl(FootPedalModel model)
        {
            // 有効なコントロールのオプションを記憶する
            SettingDetailUC settingDetailUC = (SettingDetailUC)footPedalControlTable[selectedModel];
            // The outgoing control's edits are written back before switching. When no control
            // exists yet for selectedModel, as on the first selection, this step is skipped.
            if (settingDetailUC != null)
            {
                var type = settingDetailUC.GetType();
                Log.Output(Log.LogType.Info, type.Name, "WriteBackOptions", "");
                if (!settingDetailUC.WriteBackOptions())
                {
                    Log.Output(Log.LogType.Error, type.Name, "WriteBackOptions", "OptionManagerへの設定に失敗");
                    // Putting the combo back on the previous model re-enters this method through
                    // SelectedIndexChanged. The flag makes that call leave the unsaved control as
                    // it is, and the switch is abandoned.
                    reselectPrevModelForError = true;
                    cboModel.SelectedIndex = (int)this.selectedModel;
                    return;
                }
                else
                {
                    //RS28の値をRS27で表示しておく
                    if (selectedModel == FootPedalModel.RS27)
                    {
                        // After RS27 has written its values, the RS28 control drops its cached
                        // device and fetches a fresh one under its own device name, then reloads,
                        // so it shows what RS27 just saved. Without a cache option manager its
                        // device stays null. The next branch does the same the other way round.
                        var settingDetailRS28UC = (SettingDetailUC)footPedalControlTable[FootPedalModel.RS28];
                        if (settingDetailRS28UC != null)
                        {
                            string value = settingDetailRS28UC.cacheDevice.strName;
                            settingDetailRS28UC.cacheDevice = null;
                            if (CacheOptionManager != null)
                            {
                                CfgDvDevice cfgDvDevice;
                                ((IOptionManager)CacheOptionManager).GetCfgDvDevice(value, out cfgDvDevice);
                                settingDetailRS28UC.cacheDevice = cfgDvDevice;
                            }
                            settingDetailRS28UC.CallLoadOptions();
                        }
                    }
                    else if (selectedModel == FootPedalModel.RS28)
                    {
                        var settingDetailRS27UC = (SettingDetailUC)footPedalControlTable[FootPedalModel.RS27];
                        if (settingDetailRS27UC != null)
                        {
                            string value = settingDetailRS27UC.cacheDevice.strName;
                            settingDetailRS27UC.cacheDevice = null;
                            if (CacheOptionManager != null)
                            {
                                CfgDvDevice cfgDvDevice;
                                ((IOptionManager)CacheOptionManager).GetCfgDvDevice(value, out cfgDvDevice);
                                settingDetailRS27UC.cacheDevice = cfgDvDevice;
                            }
                            settingDetailRS27UC.CallLoadOptions();
                        }
                    }

                }
            }

            var devName = string.Empty;
            // A control is built once per model; later selections reuse it from the table.
            if (footPedalControlTable[model] == null)
            {
                SettingDetailUC uc = null;


                if (model == FootPedalModel.RS27 || model == FootPedalModel.RS28)
                {
                    if (model == FootPedalModel.RS27)
                    {
                        uc = new DesktopAppDeviceRS27PedalCustomizeDetailUC();
                        devName = rs27ModelName;
                    }
                    else if (model == FootPedalModel.RS28)
                    {
                        uc = new DesktopAppDeviceRS28PedalCustomizeDetailUC();
                        devName = rs27ModelName;
                    }
                    else
                    {
                        Log.Output(Log.LogType.Error, GetType().Name, MethodBase.GetCurrentMethod().Name, "model = [{0}]", model.ToString());
                        return;
                    }
                }
                else if (model == FootPedalModel.RS31)
                {
                    uc = new DesktopAppDeviceRS31PedalCustomizeDetailUC();
                    devName = rs31ModelName;
                }
                else
                {
                    Log.Output(Log.LogType.Error, GetType().Name, MethodBase.GetCurrentMethod().Name, "model = [{0}]", model.ToString());
                    return;
                }
                footPedalControlTable[model] = uc;
                // The device entry is fetched by devName unless the new control already holds one
                // with exactly that name. With no cache option manager it is left null.
                if (uc.cacheDevice == null || uc.cacheDevice.strName.CompareTo(devName) != 0)
                {
                    uc.cacheDevice = null;
                    if (CacheOptionManager != null)
                    {
                        CfgDvDevice cfgDvDevice;
                        ((IOptionManager)CacheOptionManager).GetCfgDvDevice(devName, out cfgDvDevice);
                        uc.cacheDevice = cfgDvDevice;
                    }
                }
                // The child gets the same manager, profile and profile name as this page before
                // its profile settings run. Its CheckApply and OptionEdited events are routed to
                // this page's handlers.
                uc.CacheOptionManager = CacheOptionManager;
                uc.CheckApply += new CheckEventHandler(OnCheckApply);
                uc.OptionEdited += new SimpleEventHandler(OnOptionEdited);
                uc.Profile = Profile;
                uc.ProfileName = ProfileName;
                uc.CallSetEachProfileSettings();

                pnlFootPedal.Controls.Add(uc);
            }
            // Example: starting from RS31 and choosing RS27 makes RS27 current, shows and loads
            // its control, and hides every other created control.
            if (selectedModel != model)
            {
                selectedModel = model;
                settingDetailUC = (SettingDetailUC)footPedalControlTable[model];
                if (settingDetailUC != null)
                {
                    settingDetailUC.Visible = true;
                    settingDetailUC.CallLoadOptions();
                    // The child's link return button is hidden unless the child asks to keep it.
                    if(!settingDetailUC.KeepLinkReturnButtonVisible)
                    {
                        settingDetailUC.HideLinkReturnButton();
                    }
                }

                // 有効なコントロールの非表示
                foreach (DictionaryEntry entry in footPedalControlTable)
                {
                    if (entry.Value != null && !entry.Key.Equals(model))
                    {
                        ((SettingDetailUC)entry.Value).Visible = false;
                    }
                }

                Log.Output(Log.LogType.Info, GetType().Name, "ChangeSubCategory",
                    string.Format("Foot Pedal Model Change [{0}]", model));
            }
            else
            {
                // The same model arrives here in two cases. One is the first RS31 selection,
                // because selectedModel already starts as RS31. The other is the re-selection
                // after a failed write-back, where nothing is reloaded and the flag is reset.
                if (!reselectPrevModelForError)
                {
                    settingDetailUC = (SettingDetailUC)footPedalControlTable[model];
                    if (settingDetailUC != null)
                    {
                        settingDetailUC.Visible = true;
                        settingDetailUC.CallLoadOptions();
                    if(!settingDetailUC.KeepLinkReturnButtonVisible)
                    {
                        settingDetailUC.HideLinkReturnButton();
                    }
                    }
                }
                else
                {
                    reselectPrevModelForError = false;
                }
            }
        }

        private void cboModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFootPedal();
        }

        #region コンポーネント デザイナーで生成されたコード

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the group box holding the label, the combo box and the panel that receives child
        /// controls. It also wires the combo's SelectedIndexChanged event, which drives model
        /// switching.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DesktopAppPedalCustomizeDetailUC));
            this.grpPedalCustomize = new LockGroupBox();
            this.lblFootSwitch = new Label();
            this.pnlFootPedal = new Panel();
            this.cboModel = new ComboBox();
            this.grpPedalCustomize.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPedalCustomize
            // 
            this.grpPedalCustomize.Controls.Add(this.lblFootSwitch);
            this.grpPedalCustomize.Controls.Add(this.pnlFootPedal);
            this.grpPedalCustomize.Controls.Add(this.cboModel);
            this.grpPedalCustomize.ExecudeControls = new System.Collections.ArrayList();
            this.grpPedalCustomize.Location = new Point(8, 5);
            this.grpPedalCustomize.Name = "grpPedalCustomize";
            this.grpPedalCustomize.Size = new Size(608, 410);
            this.grpPedalCustomize.TabIndex = 0;
            this.grpPedalCustomize.TabStop = false;
            this.grpPedalCustomize.Text = "_Pedal Customize";
            // 
            // lblFootSwitch
            // 
            this.lblFootSwitch.AutoSize = true;
            this.lblFootSwitch.Location = new Point(22, 29);
            this.lblFootSwitch.Name = "lblFootSwitch";
            this.lblFootSwitch.Size = new Size(77, 15);
            this.lblFootSwitch.TabIndex = 8;
            this.lblFootSwitch.Text = "_FootSwitch:";
            // 
            // pnlFootPedal
            // 
            this.pnlFootPedal.Location = new Point(16, 72);
            this.pnlFootPedal.Name = "pnlFootPedal";
            this.pnlFootPedal.Size = new Size(584, 325);
            this.pnlFootPedal.TabIndex = 9;
            // 
            // cboModel
            // 
            this.cboModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboModel.FormattingEnabled = true;
            this.cboModel.Location = new Point(165, 29);
            this.cboModel.Name = "cboModel";
            this.cboModel.Size = new Size(168, 23);
            this.cboModel.TabIndex = 1;
            this.cboModel.SelectedIndexChanged += new EventHandler(this.cboModel_SelectedIndexChanged);
            // 
            // DesktopAppPedalCustomizeDetailUC
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.grpPedalCustomize);
            this.Name = "WorkflowHandsFreeRecordingDetailUC2";
            this.grpPedalCustomize.ResumeLayout(false);
            this.grpPedalCustomize.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
