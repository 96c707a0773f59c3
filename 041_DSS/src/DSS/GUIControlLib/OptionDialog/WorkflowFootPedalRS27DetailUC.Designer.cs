using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
    public class WorkflowFootPedalRS27DetailUC : WorkflowFootPedal3PedalDetailUC
    {
        private IContainer components;

        private Label lblPedalOperation;

        private PictureBox pctFootSwitch;

        private AdjustDDWidthComboBox cboFFContinuous;

        private AdjustDDWidthComboBox cboListenContinuous;

        private AdjustDDWidthComboBox cboRewContinuous;

        private ComboBox cboPedalOperation;

        private AdjustDDWidthComboBox cboFFShort;

        private AdjustDDWidthComboBox cboRewShort;

        private AdjustDDWidthComboBox cboListenShort;

        #region 初期化処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorkflowFootPedalRS27DetailUC()
        {
            // Designerのサポートに必要な呼び出し
            InitializeComponent();
        }
        #endregion

        #region 非公開メソッド
        #region SetControls
        /// <summary>
        /// Glossary関連設定
        /// </summary>
        private void SetControls()
        {
            _blnDataLoading = true;

            lblPedalOperation.Text = Glossary.GetString(3452);

            // 画像読み込み
            var img = Accessor.GetImage("MM_RS27_NoLabel");
            if (img != null)
            {
                var clone = new Bitmap(img, pctFootSwitch.Size);
                pctFootSwitch.Image = clone;
            }

            // 短押しコンボボックスの位置は連続押しコンボボックスと同じにしておく
            cboFFShort.Location = cboFFContinuous.Location;
            cboRewShort.Location = cboRewContinuous.Location;
            cboListenShort.Location = cboListenContinuous.Location;

            InitializePedalOperationComboBox(cboPedalOperation, PedalOperation.ContinuousPress);
            InitializeContinuousPressFootPedalComboBox(cboFFContinuous, cboRewContinuous, cboListenContinuous);
            InitializeShortPressFootPedalComboBox(cboFFShort, cboRewShort, cboListenShort);

            _blnDataLoading = false;
        }
        #endregion
        #endregion

        #region 公開メソッド
        #region WriteBackOptions 各規定値をXMLに書き出す
        /// <summary>
        /// 各規定値をXMLに書き出す
        /// </summary>
        public override bool WriteBackOptions()
        {
            return WriteBackOptions(cboPedalOperation, cboFFContinuous, cboRewContinuous, cboListenContinuous, cboFFShort, cboRewShort, cboListenShort);
        }
        #endregion
        #endregion

        #region 非公開メソッド
        #region SetEachProfileSettings
        /// <summary>UsageRestrictionsによって有効・無効を変更するコントロールを有効・無効にする。</summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }
        #endregion

        #region LoadOptions
        /// <summary>
        /// XMLから読みこんだ情報をフォームに表示
        /// </summary>
        protected override void LoadOptions()
        {
            LoadOptions(cboPedalOperation, cboFFContinuous, cboRewContinuous, cboListenContinuous, cboFFShort, cboRewShort, cboListenShort);
        }
        #endregion
        #endregion

        #region イベント処理
        #region cboPedalOperation_SelectedIndexChanged
        /// <summary>
        /// ペダルオペレーション変更時処理
        /// </summary>
        private void cboPedalOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetPedalFunction(cboPedalOperation, cboFFContinuous, cboRewContinuous, cboListenContinuous, cboFFShort, cboRewShort, cboListenShort);
        }
        #endregion

        #region pedalFunction_SelectedIndexChanged
        /// <summary>
        /// コンボボックス変更時処理
        /// </summary>
        private void pedalFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }
        #endregion
        #endregion

        #region 終了処理
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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
        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。 
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPedalOperation = new System.Windows.Forms.Label();
            this.pctFootSwitch = new System.Windows.Forms.PictureBox();
            this.cboListenContinuous = new AdjustDDWidthComboBox();
            this.cboFFContinuous = new AdjustDDWidthComboBox();
            this.cboRewContinuous = new AdjustDDWidthComboBox();
            this.cboPedalOperation = new System.Windows.Forms.ComboBox();
            this.cboFFShort = new AdjustDDWidthComboBox();
            this.cboRewShort = new AdjustDDWidthComboBox();
            this.cboListenShort = new AdjustDDWidthComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctFootSwitch)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPedalOperation
            // 
            this.lblPedalOperation.AutoSize = true;
            this.lblPedalOperation.Location = new System.Drawing.Point(0, 0);
            this.lblPedalOperation.Name = "lblPedalOperation";
            this.lblPedalOperation.Size = new System.Drawing.Size(93, 15);
            this.lblPedalOperation.TabIndex = 1;
            this.lblPedalOperation.Text = "pedal operation";
            // 
            // pctFootSwitch
            // 
            this.pctFootSwitch.Location = new System.Drawing.Point(200, 88);
            this.pctFootSwitch.Name = "pctFootSwitch";
            this.pctFootSwitch.Size = new System.Drawing.Size(185, 110);
            this.pctFootSwitch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctFootSwitch.TabIndex = 18;
            this.pctFootSwitch.TabStop = false;
            // 
            // cboListenContinuous
            // 
            this.cboListenContinuous.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListenContinuous.FormattingEnabled = true;
            this.cboListenContinuous.Location = new System.Drawing.Point(226, 204);
            this.cboListenContinuous.Name = "cboListenContinuous";
            this.cboListenContinuous.Size = new System.Drawing.Size(132, 23);
            this.cboListenContinuous.TabIndex = 4;
            this.cboListenContinuous.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // cboFFContinuous
            // 
            this.cboFFContinuous.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFFContinuous.FormattingEnabled = true;
            this.cboFFContinuous.Location = new System.Drawing.Point(61, 131);
            this.cboFFContinuous.Name = "cboFFContinuous";
            this.cboFFContinuous.Size = new System.Drawing.Size(132, 23);
            this.cboFFContinuous.TabIndex = 2;
            this.cboFFContinuous.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // cboRewContinuous
            // 
            this.cboRewContinuous.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRewContinuous.FormattingEnabled = true;
            this.cboRewContinuous.Location = new System.Drawing.Point(391, 131);
            this.cboRewContinuous.Name = "cboRewContinuous";
            this.cboRewContinuous.Size = new System.Drawing.Size(132, 23);
            this.cboRewContinuous.TabIndex = 3;
            this.cboRewContinuous.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // cboPedalOperation
            // 
            this.cboPedalOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPedalOperation.FormattingEnabled = true;
            this.cboPedalOperation.Location = new System.Drawing.Point(0, 16);
            this.cboPedalOperation.Name = "cboPedalOperation";
            this.cboPedalOperation.Size = new System.Drawing.Size(168, 23);
            this.cboPedalOperation.TabIndex = 1;
            this.cboPedalOperation.SelectedIndexChanged += new System.EventHandler(this.cboPedalOperation_SelectedIndexChanged);
            // 
            // cboFFShort
            // 
            this.cboFFShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFFShort.FormattingEnabled = true;
            this.cboFFShort.Location = new System.Drawing.Point(61, 160);
            this.cboFFShort.Name = "cboFFShort";
            this.cboFFShort.Size = new System.Drawing.Size(132, 23);
            this.cboFFShort.TabIndex = 2;
            this.cboFFShort.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // cboRewShort
            // 
            this.cboRewShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRewShort.FormattingEnabled = true;
            this.cboRewShort.Location = new System.Drawing.Point(391, 160);
            this.cboRewShort.Name = "cboRewShort";
            this.cboRewShort.Size = new System.Drawing.Size(132, 23);
            this.cboRewShort.TabIndex = 3;
            this.cboRewShort.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // cboListenShort
            // 
            this.cboListenShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListenShort.FormattingEnabled = true;
            this.cboListenShort.Location = new System.Drawing.Point(226, 232);
            this.cboListenShort.Name = "cboListenShort";
            this.cboListenShort.Size = new System.Drawing.Size(132, 23);
            this.cboListenShort.TabIndex = 4;
            this.cboListenShort.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // WorkflowFootPedalRS27DetailUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pctFootSwitch);
            this.Controls.Add(this.cboPedalOperation);
            this.Controls.Add(this.lblPedalOperation);
            this.Controls.Add(this.cboRewShort);
            this.Controls.Add(this.cboRewContinuous);
            this.Controls.Add(this.cboListenShort);
            this.Controls.Add(this.cboListenContinuous);
            this.Controls.Add(this.cboFFShort);
            this.Controls.Add(this.cboFFContinuous);
            this.Name = "WorkflowFootPedalRS27DetailUC";
            this.Size = new System.Drawing.Size(582, 279);
            ((System.ComponentModel.ISupportInitialize)(this.pctFootSwitch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
