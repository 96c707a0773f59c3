/*
 * Progress window for a long operation. It shows source and destination labels, shortened with
 * trailing dots when too wide, plus a progress bar, an optional animation and a remaining-time
 * line. IsComplated becomes true when the bar is set to 100 and false again when either label
 * changes. Cancel either raises CancelButtonClicked for the owner or closes the form.
 * CancelButtonManualCloseMode keeps the form open after cancel so the owner decides when to close
 * it. EnableCancelButton and CancelButtonCaption are read in the Load handler, so they must be set
 * before the form is shown.
 */
using System;
using System.Text;

using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// 処理の経過を表示するダイアログです。
    /// </summary>
    public class ProgressDialog : Form
    {
        /// <summary>
        /// The longest text kept when a label overflows; the last three of these 40 characters
        /// become PADCHAR dots.
        /// </summary>
        private const int MAXLENGTH = 40;
        private const char PADCHAR = '.';

        /// <summary>
        /// 全ての処理が問題なく終了したか否かを示します。
        /// </summary>
        private bool isComplated;

        /// <summary>
        /// Cancelボタンのキャプションが変更されたことを示します。
        /// </summary>
        private bool isChangeCancelCaption;

        /// <summary>
        /// Cancelボタンの変更に応じて、ProgressBarとCancelButtonの大きさ、位置を
        /// 調整するための定数です。
        /// </summary>
        private const int ADJUST_CANCEL_BUTTON_SIZE = 60;

        /// <summary>
        /// Text ids of the label formats the main window's progress shows: the source and the
        /// destination of a conversion, the file a split or a join makes, the recorder and the
        /// folder of a download.
        /// </summary>
        public const uint FROM_LABEL = 900100;
        public const uint TO_LABEL = 900101;
        public const uint SPLIT_LABEL = 900102;
        public const uint JOIN_LABEL = 900103;
        public const uint DOWNLOAD_FROM_LABEL = 900104;
        public const uint DOWNLOAD_TO_LABEL = 900105;

        #region コントロール関連

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button Cancel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label fromLabel;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.PictureBox animationPictureBox;
        private System.Windows.Forms.Label remainingLabel;

        #endregion

        /// <summary>
        /// Cancelボタンがクリックされたときに発生します。
        /// </summary>
        public event EventHandler CancelButtonClicked;

        #region パブリック メソッド

        /// <summary>
        /// Copies the icon from the open form named "MainWindow" if there is one. Any exception
        /// while scanning the open forms is ignored, and the form keeps its default icon.
        /// </summary>
        public ProgressDialog()
        {
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();

            // リソースからCancelボタンのキャプションを設定します。
            Cancel.Text = Glossary.GetString( 1002 );

            try 
            {
                FormCollection openWindows = Application.OpenForms;
                if ( openWindows != null )
                {
                    foreach ( Form window in openWindows )
                    {
                        if ( String.Compare( window.Name, "MainWindow" ) == 0 )
                        {
                            Icon = window.Icon;
                            break;
                        }
                    }
                }
            }
            catch ( Exception )
            {
            }
        }

        #endregion

        #region パブリック プロパティ

        /// <summary>
        /// 取得し、設定します。
        /// </summary>
        public bool ProgressCancel
        {
            get { return progressCancel; }
            set{progressCancel = value;}
        }

        private string path = "";

        private bool progressCancel = true;

        private bool enableCancelButton = true;

        /// <summary>
        /// "コピー元"を取得し、設定します。
        /// </summary>
        public string FromLabelproperty
        {
            get
            {
                return fromLabel.Text;
            }
            set
            {
                string oldText = fromLabel.Text;
                
                // The text is measured in the form's font against the label's fixed width of 413
                // px. If it overflows and has 40 or more characters, the first 37 are kept and
                // "..." is added: a 60-character path shows as 37 characters plus three dots.
                // Shorter values have their last three characters replaced by dots, so a
                // 25-character value shows its first 22 characters plus "...".
                if( fromLabel.CreateGraphics().MeasureString( value, this.Font ).Width > fromLabel.Width )
                {
                    if( value.Length >= MAXLENGTH )
                    {
                        fromLabel.Text = value.Substring( 0, MAXLENGTH - 3 ).PadRight( MAXLENGTH,PADCHAR );
                    }
                    else
                    {
                        fromLabel.Text = value.Substring( 0, value.Length - 3 ).PadRight( value.Length,PADCHAR );
                    }
                }
                else
                {
                    fromLabel.Text = value;
                }

                // A new path clears IsComplated, so completion refers to the item whose names are
                // shown.
                if (oldText != value)
                {
                    isComplated = false;
                }
            }
        }
        /// <summary>
        /// "コピー先"を取得し、設定します。
        /// </summary>
        public string ToLabelProperty
        {
            get
            {
                return toLabel.Text;
            }
            set
            {
                string oldText = toLabel.Text;

                // Uses the same shortening rule and 40-character limit as FromLabelproperty.
                if( toLabel.CreateGraphics().MeasureString( value, this.Font ).Width > toLabel.Width )
                {
                    if( value.Length >= MAXLENGTH )
                    {
                        toLabel.Text = value.Substring( 0, MAXLENGTH - 3 ).PadRight( MAXLENGTH, PADCHAR );
                    }
                    else
                    {
                        toLabel.Text = value.Substring( 0, value.Length - 3 ).PadRight( value.Length, PADCHAR );
                    }
                }
                else
                {
                    toLabel.Text = value;
                }

                if (oldText != value)
                {
                    isComplated = false;
                }
            }
        }
        /// <summary>
        /// プログレスバーの状態を取得し、設定します。
        /// </summary>
        public int ProgressBarProperty
        {
            get
            {
                return progressBar.Value;
            }
            set
            {
                // The bar starts at 50 from the designer and keeps the default range of 0 to 100;
                // WinForms throws ArgumentOutOfRangeException for values outside it. IsComplated
                // is set only at exactly 100 and is not cleared when the value drops; only a label
                // change clears it.
                progressBar.Value = value;
                if( progressBar.Value == 100 )
                    isComplated = true;
            }
        }
        /// <summary>
        /// タイトルを設定します。
        /// </summary>
        public string TitleProperty
        {
            set
            {
                Text = value;
            }
        }
        /// <summary>
        /// コピー中のフォルダ名(中身も含めて)を、設定する。
        /// </summary>
        public string PathSetting
        {
            set
            {
                path = System.IO.Directory.GetCurrentDirectory();
                path += value;
            }
        }
        /// <summary>
        /// アニメーション画像の設定する。
        /// </summary>
        public Image Animation
        {
            set
            {
                animationPictureBox.Image = value;
            }
        }
        /// <summary>
        /// 残り時間の設定をする。
        /// </summary>
        public string RemainingLabelProperty
        {
            set
            {
                string tmpTime = value;
                // Null or empty clears the line, so the resource text is never shown without a
                // value.
                if (tmpTime==null || tmpTime=="")
                {
                    remainingLabel.Text = "";
                    return;
                }
                // The value is inserted into the localized resource text by String.Format.
                remainingLabel.Text = String.Format(Glossary.GetString( 3018 ), value);
            }
        }
        /// <summary>
        /// プログレスバーのスタイルを取得し、設定する。
        /// </summary>
        public ProgressBarStyle Style
        {
            get
            {
                return progressBar.Style;
            }
            set
            {
                progressBar.Style = value;
            }
        }

        /// <summary>
        /// Cancelボタンを表示し、活性状態にするか 
        /// または Cancelボタンを非表示にし、非活性状態にするかの設定
        /// </summary>
        public bool EnableCancelButton
        {
            // Read only in the Load handler, so changing it after the form has loaded has no
            // visible effect.
            get { return enableCancelButton; }
            set { enableCancelButton = value; }
        }

        public void CancelButtonManualCloseMode()
        {
            // With DialogResult None, clicking Cancel no longer closes a modal dialog by itself.
            // Removing the control box also takes away the title-bar close button, so the owner
            // must close the form after handling CancelButtonClicked. Cancel_Click and
            // ProcessCmdKey both check for this mode.
            Cancel.DialogResult = DialogResult.None;
            ControlBox = false;
        }

        public bool IsComplated
        {
            get
            {
                return isComplated;
            }
        }

        public string CancelButtonCaption
        {
            set
            {
                Cancel.Text = value;
                isChangeCancelCaption = true;
            }
        }

        #endregion

        #region プライベート メソッド
        /// <summary>
        /// Form のための Accessibility 属性を設定する
        /// </summary>
        private void SetAccessibility()
        {
            this.AccessibleName = this.Text;
            this.AccessibleRole = AccessibleRole.Dialog;
        }

        /// <summary>
        /// 転送進捗通知(Progress Reading)を有効/無効に設定します。
        /// </summary>
        public void SetEnabledProgressReading( bool enables )
        {
            // Default lets the progress bar report its standard role to accessibility clients;
            // None removes that role.
            if( enables )
            {
                this.progressBar.AccessibleRole = AccessibleRole.Default;
            }
            else
            {
                this.progressBar.AccessibleRole = AccessibleRole.None;
            }
        }

        #region イベント

        /// <summary>
        /// ロードイベント
        /// </summary>
        private void ProgressDialog_Load( object sender, EventArgs e )
        {
            if ( !enableCancelButton )
            {
                // With cancel disabled, Esc no longer triggers a button, the button is hidden and
                // the title-bar close box is removed.
                CancelButton  = null;
                Cancel.Visible = false;
                this.ControlBox = false;
            }

            SetAccessibility();

            // A changed caption gets 60 more pixels. The button moves left by 60 and widens by 60,
            // so its right edge stays at 423. The bar shrinks from 330 to 270 wide, so it ends at
            // 282, before the button's new left edge at 288.
            if(isChangeCancelCaption)
            {
                Size originalSize = progressBar.Size;
                this.progressBar.Size = new Size(originalSize.Width - ADJUST_CANCEL_BUTTON_SIZE,
                    originalSize.Height);

                Point originalLocation = this.Cancel.Location;
                this.Cancel.Location = new Point(originalLocation.X - ADJUST_CANCEL_BUTTON_SIZE,
                    originalLocation.Y);
                originalSize = this.Cancel.Size;
                this.Cancel.Size = new Size(originalSize.Width + ADJUST_CANCEL_BUTTON_SIZE,
                    originalSize.Height);
            }
        }

        /// <summary>
        /// 閉じたときのイベント
        /// </summary>
        private void ProgressDialog_FormClosed( object sender, FormClosedEventArgs e )
        {
        }

        private void Cancel_Click( object sender, EventArgs e )
        {
            // With a subscriber, the owner handles the cancel; in manual close mode the button is
            // then disabled so it cannot be clicked again while the owner stops the work. In the
            // normal mode, the button's DialogResult of Cancel closes a modal dialog. Without a
            // subscriber, the form closes directly.
            if ( CancelButtonClicked != null )
            {
                CancelButtonClicked( this, new EventArgs() );
                if ( Cancel.DialogResult == DialogResult.None )
                {
                    Cancel.Enabled = false;
                }
            }
            else
            {
                //画面を閉じる
                Close();
            }
        }

        protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
        {
            // In manual close mode, Alt+F4 reaching this method is consumed by returning true, so
            // the form stays open. Subscribers are notified just as for the Cancel button. Other
            // keys, and Alt+F4 in the normal mode, get default handling.
            if ( Cancel.DialogResult == DialogResult.None && keyData == ( Keys.Alt | Keys.F4 ) )
            {
                if ( CancelButtonClicked != null )
                {
                    CancelButtonClicked( this, new EventArgs() );
                    Cancel.Enabled = false;
                }
                return true;
            }
            else
            {
                return base.ProcessCmdKey( ref msg, keyData );
            }
        }
        #endregion

        #endregion

        #region コンポーネント デザイナで生成されたコード 

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The designer components are disposed only on an explicit Dispose call, not on
                // the finalizer path.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        #region Windows フォーム デザイナで生成されたコード 
        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.Cancel = new System.Windows.Forms.Button();
            this.fromLabel = new System.Windows.Forms.Label();
            this.toLabel = new System.Windows.Forms.Label();
            this.animationPictureBox = new System.Windows.Forms.PictureBox();
            this.remainingLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 120);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(330, 12);
            this.progressBar.TabIndex = 0;
            this.progressBar.Value = 50;
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(348, 117);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 1;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(Cancel_Click);
            // 
            // fromLabel
            // 
            this.fromLabel.Location = new System.Drawing.Point(10, 71);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(413, 18);
            this.fromLabel.TabIndex = 2;
            // 
            // toLabel
            // 
            this.toLabel.Location = new System.Drawing.Point(10, 94);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(413, 18);
            this.toLabel.TabIndex = 3;
            // 
            // animationPictureBox
            // 
            this.animationPictureBox.Location = new System.Drawing.Point(42, 3);
            this.animationPictureBox.Name = "animationPictureBox";
            this.animationPictureBox.Size = new System.Drawing.Size(300, 65);
            this.animationPictureBox.TabIndex = 5;
            this.animationPictureBox.TabStop = false;
            // 
            // remainingLabel
            // 
            this.remainingLabel.Location = new System.Drawing.Point(10, 141);
            this.remainingLabel.Name = "remainingLabel";
            this.remainingLabel.Size = new System.Drawing.Size(413, 15);
            this.remainingLabel.TabIndex = 6;
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(435, 162);
            this.Controls.Add(this.remainingLabel);
            this.Controls.Add(this.animationPictureBox);
            this.Controls.Add(this.toLabel);
            this.Controls.Add(this.fromLabel);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.progressBar);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Convert to WAV file.";
            this.FormClosed += new FormClosedEventHandler(ProgressDialog_FormClosed);
            this.Load += new System.EventHandler(ProgressDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
		
        #endregion
        #endregion
    }
}
