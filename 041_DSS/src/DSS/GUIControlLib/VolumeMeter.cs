/*
 * Shows left and right levels as two vertical bars: each picture box displays the unlit image, and
 * its Paint handler draws the lit image over the lower part in proportion to the level. SetVolume
 * stores both levels and repaints both bars. A level of 100 lights the full height, and anything
 * above is clamped to it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ボリュームメータを制御
	/// </summary>
	public class VolumeMeter : UserControl
	{
		private uint leftVolume;				///< 左音量値
		private uint rightVolume;				///< 右音量値
		private const int cNUM_OF_LEVEL = 21;
		private const int cMAX_VOLUME = 100;
		private const int cMIN_VOLUME = 0;
		private Image volumeOnImageRight;		///< 右ボリューム画像
		private Image volumeOnImageLeft;		///< 左ボリューム画像

		/// <summary>
		/// Constructor for VolumeMeter
		/// </summary>
		public VolumeMeter()
		{
			InitializeComponent();
			
			rightVolume = 0;
			leftVolume = 0;			
			
			// Separate fields for each side, though both load the same image name.
			volumeOnImageRight = Accessor.GetImage("Volume_On");
			volumeOnImageLeft = Accessor.GetImage("Volume_On");

			this.pctRightVolumeMeter.Image = Accessor.GetImage("Volume_Off");
			this.pctLeftVolumeMeter.Image = Accessor.GetImage("Volume_Off");

			this.pctLeftCharacter.Image = Accessor.GetImage("Volume_Left");
			this.pctRightCharacter.Image = Accessor.GetImage("Volume_Right");
		}

		/// <summary>
		/// ボリューム値を指定します。
		/// </summary>
		/// <param name="uintLeft">左ボリューム値</param>
		/// <param name="uintRight">右ボリューム値</param>
		public void SetVolume(uint uintLeft,uint uintRight)
		{
			this.leftVolume = uintLeft;
			this.rightVolume = uintRight;
			// Passing true also invalidates the child picture boxes, whose Paint handlers do the
			// drawing; the control itself draws no bars.
			this.Invalidate(true);
		}

		/// <summary>
		/// 左ボリュームメータ描画
		/// </summary>
		/// <param name="sender">呼び出し元</param>
		/// <param name="e">イベント</param>
		private void pctLeftVolumeMeter_Paint(object sender, PaintEventArgs e)
		{
			uint maxWidth = (uint)pctLeftVolumeMeter.Width;
			uint maxHeight = (uint)pctLeftVolumeMeter.Height;

			// Example: a 70-pixel bar at level 50 lights 35 pixels, drawn from Y 35 to the bottom;
			// integer division drops fractions, so level 1 lights 0 pixels.
			uint intDrawHeight = (leftVolume * maxHeight) / 100;

			// A level above 100 would put the top above the bar, so the top is clamped to 0 and
			// the whole bar is lit.
			uint intDrawPosition = (uint)(( maxHeight >= intDrawHeight ) ? (maxHeight - intDrawHeight) : 0);

			Rectangle pos = new Rectangle(0, (int)intDrawPosition, (int)maxWidth, (int)(maxHeight - intDrawPosition));

			// Source and destination are the same rectangle, so the lit image is copied unscaled
			// and lines up with the unlit one beneath it.
			e.Graphics.DrawImage(this.volumeOnImageLeft, pos, pos, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// 右ボリュームメータ描画
		/// </summary>
		/// <param name="sender">呼び出し元</param>
		/// <param name="e">イベント</param>
		private void pctRightVolumeMeter_Paint(object sender, PaintEventArgs e)
		{
			uint maxWidth = (uint)pctRightVolumeMeter.Width;
			uint maxHeight = (uint)pctRightVolumeMeter.Height;

			// Same calculation as the left bar, using the right level.
			uint intDrawHeight = (rightVolume * maxHeight) / 100;

			uint intDrawPosition = (uint)(( maxHeight >= intDrawHeight ) ? (maxHeight - intDrawHeight) : 0);

			Rectangle pos = new Rectangle(0, (int)intDrawPosition, (int)maxWidth, (int)(maxHeight - intDrawPosition));

			e.Graphics.DrawImage(this.volumeOnImageRight, pos, pos, GraphicsUnit.Pixel);
		}

		#region Componentデザイナで生成されたコード

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.pctRightVolumeMeter = new System.Windows.Forms.PictureBox();
			this.pctLeftVolumeMeter = new System.Windows.Forms.PictureBox();
			this.pctLeftCharacter = new System.Windows.Forms.PictureBox();
			this.pctRightCharacter = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pctRightVolumeMeter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctLeftVolumeMeter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctLeftCharacter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctRightCharacter)).BeginInit();
			this.SuspendLayout();
			// 
			// pctRightVolumeMeter
			// 
			this.pctRightVolumeMeter.Location = new System.Drawing.Point(16, 6);
			this.pctRightVolumeMeter.Margin = new System.Windows.Forms.Padding(0);
			this.pctRightVolumeMeter.Name = "pctRightVolumeMeter";
			this.pctRightVolumeMeter.Size = new System.Drawing.Size(12, 70);
			this.pctRightVolumeMeter.TabIndex = 1;
			this.pctRightVolumeMeter.TabStop = false;
			this.pctRightVolumeMeter.Paint += new System.Windows.Forms.PaintEventHandler(this.pctRightVolumeMeter_Paint);
			// 
			// pctLeftVolumeMeter
			// 
			this.pctLeftVolumeMeter.Location = new System.Drawing.Point(0, 6);
			this.pctLeftVolumeMeter.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.pctLeftVolumeMeter.Name = "pctLeftVolumeMeter";
			this.pctLeftVolumeMeter.Size = new System.Drawing.Size(12, 70);
			this.pctLeftVolumeMeter.TabIndex = 0;
			this.pctLeftVolumeMeter.TabStop = false;
			this.pctLeftVolumeMeter.Paint += new System.Windows.Forms.PaintEventHandler(this.pctLeftVolumeMeter_Paint);
			// 
			// pctLeftCharacter
			// 
			this.pctLeftCharacter.Location = new System.Drawing.Point(0, 80);
			this.pctLeftCharacter.Margin = new System.Windows.Forms.Padding(0);
			this.pctLeftCharacter.Name = "pctLeftCharacter";
			this.pctLeftCharacter.Size = new System.Drawing.Size(12, 12);
			this.pctLeftCharacter.TabIndex = 2;
			this.pctLeftCharacter.TabStop = false;
			// 
			// pctRightCharacter
			// 
			this.pctRightCharacter.Location = new System.Drawing.Point(16, 80);
			this.pctRightCharacter.Margin = new System.Windows.Forms.Padding(0);
			this.pctRightCharacter.Name = "pctRightCharacter";
			this.pctRightCharacter.Size = new System.Drawing.Size(12, 12);
			this.pctRightCharacter.TabIndex = 4;
			this.pctRightCharacter.TabStop = false;
			// 
			// VolumeMeter
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.pctRightCharacter);
			this.Controls.Add(this.pctLeftCharacter);
			this.Controls.Add(this.pctRightVolumeMeter);
			this.Controls.Add(this.pctLeftVolumeMeter);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "VolumeMeter";
			this.Size = new System.Drawing.Size(28, 95);
			((System.ComponentModel.ISupportInitialize)(this.pctRightVolumeMeter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctLeftVolumeMeter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctLeftCharacter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctRightCharacter)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Componentデザイナで生成されたコード

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pctLeftVolumeMeter;
		private System.Windows.Forms.PictureBox pctRightVolumeMeter;
		private System.Windows.Forms.PictureBox pctLeftCharacter;
		private System.Windows.Forms.PictureBox pctRightCharacter;
	}
}
