/*
 * Defines a tone adjustment control with 21 meter points from -100 to +100 in steps of 10. It
 * shows the selected point as a signed number, with a glossary word at 0. Opening the floating
 * form first runs a modal popup holding a ToneSmallControl. The popup writes each change straight
 * into InitValue and reads the final value back when it closes. The base class then does its own
 * floating-form step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// トーンのコントロールクラスを表します
	/// </summary>
	public class Tone : AdjustmentBase
	{
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// メーターの開始位置
		/// </summary>
		private int cSCALE_LEFT = 14;
		/// <summary>
		/// メーターの終了位置
		/// </summary>
		private int cSCALE_RIGHT = 78;

		/// <summary>
		/// Toneの値描画用Brush
		/// </summary>
		protected Brush _bshValueTRE = new SolidBrush(Color.FromArgb(System.Convert.ToInt32("D4", 16), System.Convert.ToInt32("4E", 16), System.Convert.ToInt32("4E", 16)));
		
        #region コンストラクター

		/// <summary>
		/// トーンのコントロールの新しいスナップインを作成します
		/// </summary>
		public Tone()
        {
			InitializeComponent();

			//IconButtonの初期化
			iconButton.ButtonImageNormal = Accessor.GetImage("Tone_Control_Normal");
			// The normal, down and hover images are reused as the matching active-state images.
			iconButton.ButtonImageNormalActive = Accessor.GetImage("Tone_Control_Normal");
			iconButton.ButtonImageDown = Accessor.GetImage("Tone_Control_On");
			iconButton.ButtonImageDownActive = Accessor.GetImage("Tone_Control_On");
            iconButton.ButtonImageHover = Accessor.GetImage("Tone_Control_Ov");
			iconButton.ButtonImageHoverActive = Accessor.GetImage("Tone_Control_Ov");
			iconButton.Image = Accessor.GetImage("Tone_Control_Normal");
			iconButton.ToolTipText = Glossary.GetString(1133);

			//スケール画像を保持
			scaleImage = Accessor.GetImage("Tone_Control_Scale");
		}
		#endregion

		/// <summary>
		/// メーターの初期化
		/// </summary>
		protected override void InitPoint()
		{
			// Index 10 holds 0; ValueName relies on this.
			int[] Value = new int[] { -100, -90, -80, -70, -60, -50, -40, -30, -20, -10, 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
			points = new structPoint[Value.Length];

			//メモリとメモリの間隔
			float f = (float)(this.cSCALE_RIGHT - this.cSCALE_LEFT) / Value.Length;

			// The step is 64/21 ≈ 3.05 px because it divides by the point count, e.g. cnt 10 gives
			// (int)(14.5 + 30.48) = 44. The end points are set to exactly 14 and 78.
			for (int cnt = 0; cnt < points.Length; cnt++)
			{
				points[cnt] = new structPoint();

				points[cnt].Value = Value[cnt];

				//座標を求める
				if (cnt == 0)
					points[cnt].X = cSCALE_LEFT;
				else if (cnt == points.Length - 1)
					points[cnt].X = cSCALE_RIGHT;
				else
					points[cnt].X = (int)(cSCALE_LEFT + 0.5 + f * cnt);
			}
		}

		/// <summary>
		/// コントロール表示用データ
		/// </summary>
		protected override string ValueName
		{
			get
			{
				string value;
				// Points below index 10 are negative and those above are positive, e.g. index 3
				// gives "-70" and index 17 gives "+70".
				if (pointIndex != 10)
				{
					if (pointIndex < 10)
						value = string.Format("-{0}", Math.Abs(points[pointIndex].Value));
					else
						value = string.Format("+{0}", Math.Abs(points[pointIndex].Value));
				}
				else
					value = Glossary.GetString(1730);

				return value;
			}
		}

		/// <summary>
		/// フロートボタン押下状態取得
		/// </summary>
		public bool extensionButtonState
		{
			get { return extensionFlag; }
		}

        /// <summary>
        /// 拡大コントロールを表示
        ///   オーバーライド
        /// </summary>
        public override void ShowFroatingForm()
        {
			//Popup表示するときにValueに値を移し替える
			tonereduction();
            // The popup is modal, so InitValue is final before the base behaviour runs.
            base.ShowFroatingForm();
        }

		/// <summary>
		/// フロートボタンを押下した際の動作
		/// </summary>
		private void tonereduction()
		{
			DMTMFloatingForm form = new DMTMFloatingForm();

			ToneSmallControl control = new ToneSmallControl();
			control.Value = this.InitValue;
			// Each change in the popup is copied to InitValue at once, not only when the popup
			// closes.
			control.ValueChanged += new EventBase.ValueChangedEventHandler(OnToneChanged);

			form.IconImage = Accessor.GetImage("Tone_Popup");
			form.SetControl(control, 1);

			form.StartPosition = FormStartPosition.Manual;
			Point point = new Point();
			// Centres the popup on this control horizontally and vertically, in the parent's
			// coordinates. PointToScreen then converts the point, so Parent must be set.
			point.X = this.Location.X - (form.Width - this.Width) / 2;
			point.Y = this.Location.Y + (this.Height - form.Height) / 2;
			form.Location = this.Parent.PointToScreen(point);

			form.TopMost = true;

			// Blocks until the popup closes.
			form.ShowDialog();
			
			form.RemoveControl(control);
			// Reads the popup's final value after the control is taken out of the form, and only
			// then disposes the form.
			this.InitValue = control.GetValueParameter();
			form.Dispose();
		}

		//値が変更された場合の動作
		private void OnToneChanged(object sender, ValueChangedEventArgs e)
		{
			// The event value is cast to int before it is stored.
			this.InitValue = (int)e.Value;
		}

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
		    base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Tone
            // 
            this.AllowDrop = true;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "Tone";
            this.Size = new System.Drawing.Size(61, 82);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
