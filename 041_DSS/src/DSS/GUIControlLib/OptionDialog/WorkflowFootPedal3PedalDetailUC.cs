/*
 * Base control for option pages that configure a three-pedal foot switch, where subclasses own the
 * combo boxes and pass them into these helpers. Each pedal has one combo box for continuous press
 * and one for short press, and the two item lists come from the base class. LoadOptions fetches
 * the configuration object from CacheOptionManager, keeps it in a field and maps its stored values
 * onto the selections. WriteBackOptions maps the selections back onto that same object and saves
 * it, so it saves nothing unless a load has already succeeded. SetPedalFunction shows one set of
 * combo boxes and hides the other, based on the pedal operation mode.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    public class WorkflowFootPedal3PedalDetailUC : WorkflowFootPedalDetailUC
    {
        /// <summary>
        /// Null until the parameterized LoadOptions gets a configuration, and WriteBackOptions then
        /// edits and saves this same instance.
        /// </summary>
        private OptionManagement.CfgWfFootPedal3Pedal objCfgWfFootPedal3Pedal;

        /// <summary>
        /// Disposed in Dispose only when disposing is true and the container exists.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected OptionManagement.CfgWfFootPedal3Pedal ObjCfgWfFootPedal3Pedal
        {
            get
            {
                return objCfgWfFootPedal3Pedal;
            }
            set
            {
                objCfgWfFootPedal3Pedal = value;
            }
        }

        #region 初期化処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorkflowFootPedal3PedalDetailUC()
        {
            // Designerのサポートに必要なコール
            InitializeComponent();
        }
        #endregion

        #region 公開メソッド
        #region WriteBackOptions 各規定値をXMLに書き出す
        /// <summary>
        /// 各規定値をXMLに書き出す
        /// </summary>
        public override bool WriteBackOptions()
        {
            // Only defers to the base class, so a subclass that owns the combo boxes must override
            // this to call the parameterized overload.
            return base.WriteBackOptions();
        }
        #endregion
        #endregion

        #region 非公開メソッド
        #region SetEachProfileSettings
        /// <summary>UsageRestrictionsによって有効・無効を変更するコントロールを有効・無効にする。</summary>
        protected override void SetEachProfileSettings()
        {
        }
        #endregion

        #region LoadOptions
        /// <summary>
        /// XMLから読みこんだ情報をフォームに表示
        /// </summary>
        protected override void LoadOptions()
        {
            // Only defers to the base class, so a subclass must override this to pass its combo
            // boxes to the parameterized overload.
            base.LoadOptions();
        }
        #endregion

        #region InitializeContinuousPressFootPedalComboBox
        /// <summary>
        /// 連続押しフットペダル選択肢設定
        /// </summary>
        protected void InitializeContinuousPressFootPedalComboBox(System.Windows.Forms.ComboBox ffPedal, System.Windows.Forms.ComboBox rewPedal, System.Windows.Forms.ComboBox listenPedal)
        {
            // Clearing first keeps a repeated call from adding the items twice.
            ffPedal.Items.Clear();
            rewPedal.Items.Clear();
            listenPedal.Items.Clear();

            // All three boxes get the same array, so a given index means the same function on
            // every pedal.
            ffPedal.Items.AddRange(ContinuousPressFunctionItems);
            rewPedal.Items.AddRange(ContinuousPressFunctionItems);
            listenPedal.Items.AddRange(ContinuousPressFunctionItems);

            // 規定値設定
            ffPedal.SelectedIndex = 2;
            // These fixed default indices 2, 0 and 1 need at least three entries in
            // ContinuousPressFunctionItems, or setting them throws.
            rewPedal.SelectedIndex = 0;
            listenPedal.SelectedIndex = 1;
        }
        #endregion

        #region InitializeShortPressFootPedalComboBox
        /// <summary>
        /// 短押しフットペダル選択肢設定
        /// </summary>
        protected void InitializeShortPressFootPedalComboBox(System.Windows.Forms.ComboBox ffPedal, System.Windows.Forms.ComboBox rewPedal, System.Windows.Forms.ComboBox listenPedal)
        {
            ffPedal.Items.Clear();
            rewPedal.Items.Clear();
            listenPedal.Items.Clear();

            // All three short-press boxes share one item list, so one index maps to one function
            // code for every pedal.
            ffPedal.Items.AddRange(ShortPressFunctionItems);
            rewPedal.Items.AddRange(ShortPressFunctionItems);
            listenPedal.Items.AddRange(ShortPressFunctionItems);

            // 規定値設定
            ffPedal.SelectedIndex = 3;
            // These default indices 3, 0 and 2 need at least four entries in
            // ShortPressFunctionItems.
            rewPedal.SelectedIndex = 0;
            listenPedal.SelectedIndex = 2;
        }
        #endregion

        #region LoadOptions
        /// <summary>
        /// XMLから読みこんだ情報をフォームに表示
        /// </summary>
        protected void LoadOptions(System.Windows.Forms.ComboBox pedalOperation, System.Windows.Forms.ComboBox ffContinuous, System.Windows.Forms.ComboBox rewContinuous, System.Windows.Forms.ComboBox listenContinuous, System.Windows.Forms.ComboBox ffShort, System.Windows.Forms.ComboBox rewShort, System.Windows.Forms.ComboBox listenShort)
        {
            // The flag stays true while code assigns the selections below and is cleared before
            // base.LoadOptions runs.
            _blnDataLoading = true;
            ObjCfgWfFootPedal3Pedal = ((OptionManagement.IOptionManager)CacheOptionManager).GetCfgWfFootPedal3Pedal();
            if (ObjCfgWfFootPedal3Pedal != null)
            {
                // The pedal operation is stored as the zero-based index itself, with no offset.
                pedalOperation.SelectedIndex = (int)ObjCfgWfFootPedal3Pedal.PedalOperation;
                // Function codes are stored one-based, so a stored FFContinuous of 3 selects index
                // 2.
                ffContinuous.SelectedIndex = (int)ObjCfgWfFootPedal3Pedal.FFContinuous - 1;
                rewContinuous.SelectedIndex = (int)ObjCfgWfFootPedal3Pedal.RewContinuous - 1;
                listenContinuous.SelectedIndex = (int)ObjCfgWfFootPedal3Pedal.ListenContinuous - 1;
                ffShort.SelectedIndex = (int)ObjCfgWfFootPedal3Pedal.FFShort - 1;
                rewShort.SelectedIndex = (int)ObjCfgWfFootPedal3Pedal.RewShort - 1;
                listenShort.SelectedIndex = (int)ObjCfgWfFootPedal3Pedal.ListenShort - 1;
            }
            else
            {
                // With no configuration, the combo boxes keep the defaults set by the Initialize
                // methods, and the field stays null, so a later WriteBackOptions returns false.
                Log.Output(Log.LogType.Error, "WorkflowHandsFreeRecordingDetailUC", "LoadOptions",
                    "OptionManagerにXML情報がない");
            }
            _blnDataLoading = false;
            base.LoadOptions();

        }
        #endregion

        #region WriteBackOptions
        /// <summary>
        /// フォームに入力された情報をXMLに書き出す。
        /// </summary>
        protected bool WriteBackOptions(System.Windows.Forms.ComboBox pedalOperation, System.Windows.Forms.ComboBox ffContinuous, System.Windows.Forms.ComboBox rewContinuous, System.Windows.Forms.ComboBox listenContinuous, System.Windows.Forms.ComboBox ffShort, System.Windows.Forms.ComboBox rewShort, System.Windows.Forms.ComboBox listenShort)
        {
            // Stays false unless the object was loaded, the base write succeeded and the manager
            // accepted the save.
            bool blnReturn = false;
            if (ObjCfgWfFootPedal3Pedal != null)
            {
                // The base settings are written first, and the pedal values are applied only if
                // that step succeeds.
                blnReturn = base.WriteBackOptions();
                if (blnReturn == true)
                {
                    // This is the inverse of the mapping in LoadOptions, so a selected index of 2
                    // is stored as 3.
                    ObjCfgWfFootPedal3Pedal.PedalOperation = (uint)pedalOperation.SelectedIndex;
                    ObjCfgWfFootPedal3Pedal.FFContinuous = ((uint)ffContinuous.SelectedIndex + 1);
                    ObjCfgWfFootPedal3Pedal.RewContinuous = ((uint)rewContinuous.SelectedIndex + 1);
                    ObjCfgWfFootPedal3Pedal.ListenContinuous = ((uint)listenContinuous.SelectedIndex + 1);
                    ObjCfgWfFootPedal3Pedal.FFShort = ((uint)ffShort.SelectedIndex + 1);
                    ObjCfgWfFootPedal3Pedal.RewShort = ((uint)rewShort.SelectedIndex + 1);
                    ObjCfgWfFootPedal3Pedal.ListenShort = ((uint)listenShort.SelectedIndex + 1);

                    // The manager reports success with a return value of 0, and any other value
                    // makes this method return false.
                    blnReturn = (((OptionManagement.IOptionManager)CacheOptionManager).SetCfgWfFootPedal3Pedal(ObjCfgWfFootPedal3Pedal) == 0) ? true : false;
                }
            }
            return blnReturn;
        }
        #endregion

        #region SetPedalFunction
        /// <summary>
        /// ペダルオペレーション変更時処理
        /// </summary>
        protected void SetPedalFunction(System.Windows.Forms.ComboBox pedalOperation, System.Windows.Forms.ComboBox ffContinuous, System.Windows.Forms.ComboBox rewContinuous, System.Windows.Forms.ComboBox listenContinuous, System.Windows.Forms.ComboBox ffShort, System.Windows.Forms.ComboBox rewShort, System.Windows.Forms.ComboBox listenShort)
        {
            // Index 0 selects continuous-press mode, which enables and shows the continuous boxes
            // and disables and hides the short-press boxes.
            if (pedalOperation.SelectedIndex == 0)
            {
                ffContinuous.Enabled = true;
                rewContinuous.Enabled = true;
                listenContinuous.Enabled = true;
                ffContinuous.Visible = true;
                rewContinuous.Visible = true;
                listenContinuous.Visible = true;
                ffShort.Enabled = false;
                rewShort.Enabled = false;
                listenShort.Enabled = false;
                ffShort.Visible = false;
                rewShort.Visible = false;
                listenShort.Visible = false;
            }
            else
            {
                // Any nonzero index is treated as short-press mode.
                ffShort.Enabled = true;
                rewShort.Enabled = true;
                listenShort.Enabled = true;
                ffShort.Visible = true;
                rewShort.Visible = true;
                listenShort.Visible = true;
                ffContinuous.Enabled = false;
                rewContinuous.Enabled = false;
                listenContinuous.Enabled = false;
                ffContinuous.Visible = false;
                rewContinuous.Visible = false;
                listenContinuous.Visible = false;
            }
            // Runs after the boxes have been swapped so the base class acts on the new mode.
            ApplySetting();
        }
        #endregion
        #endregion

        #region 終了処理
        /// <summary>
        /// 使用されているリソースに後処理を実行します、
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。 
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WorkflowFootPedal3PedalDetailUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "WorkflowFootPedal3PedalDetailUC";
            this.Size = new System.Drawing.Size(560, 307);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
