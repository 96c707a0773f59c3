/*
 * Shows a dialog that reports, per device option, whether a settings update worked, with an
 * expandable list of results. Each DeviceUpdateResult pairs an option name with an UpdateResult
 * and turns that result into display text once, when it is built. The form's constructor stores
 * the results and opens the detail list at the start only if at least one result is not Success.
 * SetResultList fills the list, and ChangeDetailView resizes the window to show or hide it.
 * Clicking the detail button flips detailView and calls ChangeDetailView again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// ロック結果を表示するダイアログ
	/// </summary>
	public class DeviceSettingResult : Form
	{
        /// <summary>
        /// One row of the dialog, holding an option name and its outcome; the display text is
        /// worked out in the constructor and has no setter, so it never changes afterwards.
        /// </summary>
        public class DeviceUpdateResult
		{
			/// <summary>
			/// Each member has an explicit number, so any code that stores or compares these as
			/// integers depends on the values staying as they are.
			/// </summary>
			public enum UpdateResult
			{
				Success = 0,
				LockFail = 1,
				UnSupportFail = 2,
				UnSupportValueFail = 3,
				DSSClassicFail = 4,
				LowerAreaLockFail = 5,
				AnotherAreaLockFail = 6,
				RecordingFormatLockFail = 7,
				MicSensitivityLockFail = 8,
				VcvaModeLockFail = 9,
				MicModeLockFail = 10,
				UnSupportHighEncryptionFail = 11,
				UnSupportSpecifiedLightingTime = 12,
				UnSupportVoiceRecognition = 13,
				UnSupportVoiceRecognitionNo = 14,
				UnSupportFirmwareVersion = 15,
				UseWCSAndNotUncPath = 16,
				NoUpdate = 17,
			};

			private UpdateResult enumUpdateResult;

			public const string noUpdateErrString = "NoUpdate";

			/// <summary>
			/// Chooses the localized text for the result through the if/else chain; each failure
			/// kind has its own glossary entry.
			/// </summary>
			public DeviceUpdateResult(string option, UpdateResult result)
			{
				optionString = option;
				enumUpdateResult = result;

				if (result == UpdateResult.Success)
				{
					updateResultString = Glossary.GetString(2009);
				}
				else if (result == UpdateResult.LockFail)
				{
					updateResultString = Glossary.GetString(2010);
				}
				else if (result == UpdateResult.UnSupportFail)
				{
					updateResultString = Glossary.GetString(2022);
				}
				else if (result == UpdateResult.UnSupportValueFail)
				{
					updateResultString = Glossary.GetString(2164);
				}
				else if (result == UpdateResult.DSSClassicFail)
				{
					updateResultString = Glossary.GetString(2171);
				}
				else if (result == UpdateResult.LowerAreaLockFail)
				{
					updateResultString = Glossary.GetString(2172);
				}
				else if (result == UpdateResult.AnotherAreaLockFail)
				{
					updateResultString = Glossary.GetString(2173);
				}
				else if (result == UpdateResult.RecordingFormatLockFail)
				{
					updateResultString = Glossary.GetString(2192);
				}
				else if (result == UpdateResult.MicSensitivityLockFail)
				{
					updateResultString = Glossary.GetString(2193);
				}
				else if (result == UpdateResult.VcvaModeLockFail)
				{
					updateResultString = Glossary.GetString(2194);
				}
				else if (result == UpdateResult.MicModeLockFail)
				{
					updateResultString = Glossary.GetString(2677);
				}
				else if (result == UpdateResult.UnSupportHighEncryptionFail)
				{
					updateResultString = Glossary.GetString(2381);
				}
				else if (result == UpdateResult.UnSupportSpecifiedLightingTime)
				{
					updateResultString = Glossary.GetString(2414);
				}
				else if (result == UpdateResult.UnSupportVoiceRecognition)
				{
					updateResultString = Glossary.GetString(2415);
				}
				else if (result == UpdateResult.UnSupportVoiceRecognitionNo)
				{
					updateResultString = Glossary.GetString(2417);
				}
				else if (result == UpdateResult.UnSupportFirmwareVersion)
				{
					updateResultString = Glossary.GetString(2437);
				}
				else if (result == UpdateResult.UseWCSAndNotUncPath)
				{
					updateResultString = Glossary.GetString(2674);
				}
				else
				{
					// NoUpdate, and any value not named above, gets the literal "NoUpdate" instead
					// of localized text.
					updateResultString = noUpdateErrString;
				}
			}

			private string optionString = "";
			public string optionName
			{
				get { return optionString; }
			}

			private string updateResultString = "";
			public string resultString
			{
				get { return updateResultString; }
			}

			public UpdateResult resultValue
			{
				get { return enumUpdateResult; }
			}
		}

        /// <summary>
        /// detailAllow decides whether the detail list can ever be shown; detailView is the current
        /// expanded or collapsed state, which the detail button flips.
        /// </summary>
        private bool detailAllow;
		private bool detailView;
		private DeviceUpdateResult[] updateResultList;
		/// <summary>
		/// Client height for the expanded layout, read right after the designer layout is applied
		/// (575 by 266 before any font scaling).
		/// </summary>
		private int detailTrueHeight;
		private string detailTrueString;
		private string detailFalseString;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceSettingResult(bool detailAllowInit, DeviceUpdateResult[] resultList)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            // Has to run after InitializeComponent, because InitializeControl reads ClientSize and
            // sets text on controls that InitializeComponent creates.
            InitializeControl(detailAllowInit, resultList);
		}

		/// <summary>
		/// デフォルト値を設定する。
		/// </summary>
		private void InitializeControl(bool detailAllowInit, DeviceUpdateResult[] resultList)
		{
			detailAllow = detailAllowInit;
			updateResultList = resultList;
			detailTrueHeight = this.ClientSize.Height;
			//
			Text = Glossary.GetString(2005);
			// Draws the system information icon into a bitmap, because the PictureBox takes an
			// Image and not an Icon.
			Bitmap bmpinfo = new Bitmap(SystemIcons.Information.Width, SystemIcons.Information.Height);
			Graphics g = Graphics.FromImage(bmpinfo);
			g.DrawIcon(System.Drawing.SystemIcons.Information, 0, 0);
			g.Dispose();
			informationPictureBox.Image = bmpinfo;
			DeviceUpdateMessageLabel.Text = Glossary.GetString(2006);
			okButton.Text = Glossary.GetString(3029);
			detailTrueString = "<< " + Glossary.GetString(2007);
			detailFalseString = Glossary.GetString(2007) + " >>";
			//
			if (resultList != null)
			{
				// Stops at the first result that is not Success; a null list, or a list where
				// every result is Success, leaves detailView false, so the dialog opens collapsed.
				for (int i = 0; i < resultList.Length; i++)
				{
					if (resultList[i].resultValue != DeviceUpdateResult.UpdateResult.Success)
					{
						detailView = true;
						break;
					}
				}
			}
			if (detailView == true)
			{
				this.detailButton.Text = detailTrueString;
			}
			else
			{
				this.detailButton.Text = detailFalseString;
			}
			// The list is filled before the first resize, so its rows are in place whether or not
			// it starts out visible.
			SetResultList();
			ChangeDetailView();
		}

		/// <summary>
		/// 結果一覧を表示する
		/// </summary>
		private void SetResultList()
		{
			detailListView.Columns.Add(Glossary.GetString(1092));
			detailListView.Columns.Add(Glossary.GetString(2008));
			// For the designer width of 548, the first column gets 182 and the second gets 548 -
			// 182 - 5 = 361.
			detailListView.Columns[0].Width = (detailListView.Size.Width / 3);
			detailListView.Columns[1].Width = detailListView.Size.Width - detailListView.Columns[0].Width - 5;
			if (updateResultList != null)
			{
				for (int i = 0; i < updateResultList.Length; i++)
				{
					// One row per result: option name in the first column and result text in the
					// second, in array order.
					ListViewItem viewItem = new ListViewItem(new string[]{
																			 updateResultList[i].optionName,
																			 updateResultList[i].resultString });
					detailListView.Items.Add(viewItem);
				}
			}
		}

		/// <summary>
		/// ウインドウの高さを変更する
		/// </summary>
		private void ChangeDetailView()
		{
			// The list is shown only when it is both allowed and toggled on; otherwise it is cut
			// off.
			if (detailAllow == true && detailView == true)
			{
				this.ClientSize = new Size(this.ClientSize.Width, detailTrueHeight);
				borderLabel.Visible = true;
				detailListView.Visible = true;
			}
			else
			{
				// Collapsing sets the client height to the list's top edge (79 in the designer
				// layout), so the list falls outside the window.
				this.ClientSize = new Size(this.ClientSize.Width, detailListView.Location.Y);
				borderLabel.Visible = false;
				detailListView.Visible = false;
				if (detailAllow == false)
				{
					// When details are not allowed, the toggle button is also hidden, so the user
					// can never expand the list.
					detailButton.Visible = false;
				}
			}
		}

		/// <summary>
		/// okButton is also the form's CancelButton with DialogResult.Cancel, so pressing Esc
		/// closes the dialog the same way.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Flips detailView, updates the button text to match ("&lt;&lt; " when expanded, "
		/// &gt;&gt;" when collapsed), and then resizes the window.
		/// </summary>
		private void detailButton_Click(object sender, EventArgs e)
		{
			if (detailView == true)
			{
				detailView = false;
			}
			else
			{
				detailView = true;
			}
			if (detailView == true)
			{
				this.detailButton.Text = detailTrueString;
			}
			else
			{
				this.detailButton.Text = detailFalseString;
			}
			ChangeDetailView();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
        private void InitializeComponent()
		{
            this.DeviceUpdateMessageLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.detailButton = new System.Windows.Forms.Button();
            this.informationPictureBox = new System.Windows.Forms.PictureBox();
            this.detailListView = new System.Windows.Forms.ListView();
            this.borderLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.informationPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // DeviceUpdateMessageLabel
            // 
            this.DeviceUpdateMessageLabel.AutoSize = true;
            this.DeviceUpdateMessageLabel.Location = new System.Drawing.Point(59, 36);
            this.DeviceUpdateMessageLabel.Name = "DeviceUpdateMessageLabel";
            this.DeviceUpdateMessageLabel.Size = new System.Drawing.Size(162, 15);
            this.DeviceUpdateMessageLabel.TabIndex = 0;
            this.DeviceUpdateMessageLabel.Text = "Device Setting was updated.";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(488, 7);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // detailButton
            // 
            this.detailButton.Location = new System.Drawing.Point(488, 36);
            this.detailButton.Name = "detailButton";
            this.detailButton.Size = new System.Drawing.Size(75, 23);
            this.detailButton.TabIndex = 2;
            this.detailButton.Text = "Detail";
            this.detailButton.UseVisualStyleBackColor = true;
            this.detailButton.Click += new System.EventHandler(this.detailButton_Click);
            // 
            // informationPictureBox
            // 
            this.informationPictureBox.Location = new System.Drawing.Point(15, 23);
            this.informationPictureBox.Name = "informationPictureBox";
            this.informationPictureBox.Size = new System.Drawing.Size(38, 36);
            this.informationPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.informationPictureBox.TabIndex = 3;
            this.informationPictureBox.TabStop = false;
            // 
            // detailListView
            // 
            this.detailListView.Location = new System.Drawing.Point(13, 79);
            this.detailListView.Name = "detailListView";
            this.detailListView.Size = new System.Drawing.Size(548, 175);
            this.detailListView.TabIndex = 5;
            this.detailListView.UseCompatibleStateImageBehavior = false;
            this.detailListView.View = System.Windows.Forms.View.Details;
            // 
            // borderLabel
            // 
            this.borderLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.borderLabel.Location = new System.Drawing.Point(12, 66);
            this.borderLabel.Name = "borderLabel";
            this.borderLabel.Size = new System.Drawing.Size(550, 2);
            this.borderLabel.TabIndex = 6;
            // 
            // DeviceSettingResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(575, 266);
            this.Controls.Add(this.borderLabel);
            this.Controls.Add(this.detailListView);
            this.Controls.Add(this.informationPictureBox);
            this.Controls.Add(this.detailButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.DeviceUpdateMessageLabel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceSettingResult";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Settings";
            ((System.ComponentModel.ISupportInitialize)(this.informationPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label DeviceUpdateMessageLabel;
        private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button detailButton;
		private System.Windows.Forms.PictureBox informationPictureBox;
		private System.Windows.Forms.ListView detailListView;
		private System.Windows.Forms.Label borderLabel;
    }
}
