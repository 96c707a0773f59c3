namespace DSS.GUIControlLib
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DSS.GUIResourceLib;
    using Label = System.Windows.Forms.Label;

    public class OptionItemInputButtonPage : WizardPageBase
    {
        private System.ComponentModel.IContainer components;
        private Label _lblButtonInput;
        private DataGridView _dgrdLabels;
        private DataGridViewTextBoxColumn _dgrdclmLabel;
        private DataGridViewTextBoxColumn _dgrdclmDefault;

        /////////////////////////////////////////////////////////////////////////////
        // constructor/destructor

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public OptionItemInputButtonPage()
        {
            this.InitializeComponent();
            this.InitializeUserComponent();
        }

        /// <summary>
        /// ウィザードページのコントロールのテキストを再設定する
        /// </summary>
		private void InitializeUserComponent()
        {
            // Title
            this.Title = Glossary.GetString(2704);

            // 説明
            this.Information = Glossary.GetString(2702);

            this._lblButtonInput.Text = Glossary.GetString(2703);

            //dgrdLabels
            this._dgrdclmLabel.HeaderText = Glossary.GetString(2712);
            this._dgrdclmDefault.HeaderText = Glossary.GetString(2705);
        }

		/// <summary>
        /// 次ページの有無
        /// </summary>
        /// <overrides>WizardPageBase</overrides>
        public override bool IsNextPage()
        {
            return false;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblButtonInput = new System.Windows.Forms.Label();
            this._dgrdLabels = new System.Windows.Forms.DataGridView();
            this._dgrdclmLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgrdclmDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._dgrdLabels)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblButtonInput
            // 
            this._lblButtonInput.AutoSize = true;
            this._lblButtonInput.Location = new System.Drawing.Point(47, 84);
            this._lblButtonInput.Name = "_lblButtonInput";
            this._lblButtonInput.Size = new System.Drawing.Size(41, 15);
            this._lblButtonInput.TabIndex = 1;
            this._lblButtonInput.Text = "label1";
            // 
            // _dgrdLabels
            // 
            this._dgrdLabels.AllowUserToDeleteRows = false;
            this._dgrdLabels.BackgroundColor = System.Drawing.Color.White;
            this._dgrdLabels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgrdLabels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._dgrdclmLabel,
            this._dgrdclmDefault});
            this._dgrdLabels.Location = new System.Drawing.Point(49, 108);
            this._dgrdLabels.Name = "_dgrdLabels";
            this._dgrdLabels.RowHeadersVisible = false;
            this._dgrdLabels.RowTemplate.Height = 21;
            this._dgrdLabels.Size = new System.Drawing.Size(345, 180);
            this._dgrdLabels.TabIndex = 2;
            // 
            // _dgrdclmLabel
            // 
            this._dgrdclmLabel.HeaderText = "Column1";
            this._dgrdclmLabel.Name = "_dgrdclmLabel";
            this._dgrdclmLabel.ReadOnly = true;
            this._dgrdclmLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this._dgrdclmLabel.Width = 170;
            // 
            // _dgrdclmDefault
            // 
            this._dgrdclmDefault.HeaderText = "Column1";
            this._dgrdclmDefault.Name = "_dgrdclmDefault";
            this._dgrdclmDefault.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this._dgrdclmDefault.Width = 172;
            // 
            // OptionItemInputButtonPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._lblButtonInput);
            this.Controls.Add(this._dgrdLabels);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OptionItemInputButtonPage";
            this.Controls.SetChildIndex(this._dgrdLabels, 0);
            this.Controls.SetChildIndex(this._lblButtonInput, 0);
            ((System.ComponentModel.ISupportInitialize)(this._dgrdLabels)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
