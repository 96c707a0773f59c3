/*
 * Noise is an adjustment control with four fixed points, values 0 to 3, that labels value 0 with a
 * glossary string and other values with their number. Showing its floating form first opens a
 * modal popup seeded with InitValue. The popup writes each change back to InitValue and leaves its
 * final value there when it closes. The file also holds an event-args class carrying a file name
 * and a result code.
 */
using System;
using System.Windows.Forms;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    public class Noise : AdjustmentBase
    {
        // Y座標
        private const int cY_POINT = 100;

        public Noise()
        {
            // デザイン コンポーネント割り当て
            InitializeComponent();

            // アイコンボタン設定
            iconButton.ButtonImageNormal = Accessor.GetImage("Noise_Control_Normal");
            // The Active image variants reuse the same images as the plain states, so the active
            // state looks the same as the inactive one.
            iconButton.ButtonImageNormalActive = Accessor.GetImage("Noise_Control_Normal");
            iconButton.ButtonImageDown = Accessor.GetImage("Noise_Control_On");
            iconButton.ButtonImageDownActive = Accessor.GetImage("Noise_Control_On");
            iconButton.ButtonImageHover = Accessor.GetImage("Noise_Control_Ov");
            iconButton.ButtonImageHoverActive = Accessor.GetImage("Noise_Control_Ov");
            iconButton.Image = Accessor.GetImage("Noise_Control_Normal");
            iconButton.ToolTipText = Glossary.GetString(1467);
        }

        protected override void InitPoint()
        {
            // バリュー
            int[] valueArray = new int[] { 0, 1, 2, 3 };
            // X座標
            int[] xArray = new int[]
			{
				14,
				46,
				62,
				78
			};
            // The array length comes from valueArray, so xArray must have at least as many entries
            // or the loop throws an index error.
            points = new AdjustmentBase.structPoint[valueArray.Length];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = default(AdjustmentBase.structPoint);
                points[i].Value = valueArray[i];
                points[i].X = xArray[i];
            }
        }

        protected override string ValueName
        {
            get
            {
                string displayName = "";
                // pointIndex must index into the points built by InitPoint. Value 0 shows a
                // glossary label, while for example value 2 shows "2".
                if (points[pointIndex].Value == 0)
                {
                    displayName = Glossary.GetString(1730);
                }
                else
                {
                    // [数字]
                    displayName = string.Format("{0}", points[pointIndex].Value);
                }
                return displayName;
            }
        }

        /// <summary>
        /// Read-only view of the base class's extensionFlag.
        /// </summary>
        public bool extensionButtonState
        {
            get
            {
                return this.extensionFlag;
            }
        }

        /// <summary>
        /// The modal popup runs to completion before the base implementation is called, so
        /// InitValue already holds the popup's result by then.
        /// </summary>
        public override void ShowFroatingForm()
        {
            noisereduction();
            base.ShowFroatingForm();
        }

        /// <summary>
        /// noisereduction
        /// </summary>
        private void noisereduction()
        {
            // フォーム作成
            DMTMFloatingForm floationgForm = new DMTMFloatingForm();
            NoiseSmallControl numberUpDownControl;
            numberUpDownControl = new NoiseSmallControl();

            // Seeding with InitValue makes the popup open at the current setting.
            numberUpDownControl.Value = InitValue;
            // Each change made in the popup updates InitValue at once, while the dialog is still
            // open.
            numberUpDownControl.ValueChanged += new EventBase.ValueChangedEventHandler(OnNoiseChanged);

            floationgForm.IconImage = Accessor.GetImage("Noise_Popup");
            floationgForm.SetControl(numberUpDownControl, 1.0);
            floationgForm.StartPosition = FormStartPosition.Manual;
            System.Drawing.Point _put = new System.Drawing.Point();
            // Centers the popup horizontally over this control: with width 61 and a popup width of
            // 121, X becomes Location.X - 30.
            _put.X = (this.Location.X - (floationgForm.Width - this.Width) / 2);
            _put.Y = (this.Location.Y + (this.Height - floationgForm.Height) / 2);
            // Location is in parent coordinates, so it is converted through Parent, which must
            // therefore be non-null.
            floationgForm.Location = this.Parent.PointToScreen(_put);

            floationgForm.TopMost = true;
            // ShowDialog blocks until the popup closes, and only then do the following lines run.
            floationgForm.ShowDialog();
            floationgForm.RemoveControl(numberUpDownControl);
            // The value read after closing overrides whatever the change events last wrote.
            InitValue = numberUpDownControl.GetValueParameter();

            floationgForm.Dispose();
        }

        /// <summary>
        /// OnValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNoiseChanged(object sender, ValueChangedEventArgs e)
        {
            InitValue = (int)e.Value;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
            // Noise
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Noise";
            this.Size = new System.Drawing.Size(61, 82);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
    }

    public class InitializeToRecordEndEventArgs : System.EventArgs
    {
        public InitializeToRecordEndEventArgs()
        {
            this.fileName = "";
            // Result stays INVALLID_PARAM and FileName stays empty until a caller sets them.
            this.result = ResultCode.INVALLID_PARAM;
        }

        public string FileName
        {
            set { fileName = value; }
            get { return fileName; }
        }

        public ResultCode Result
        {
            set { result = value; }
            get { return result; }
        }

        // ファイル名
        private string fileName;
        // 処理結果
        private ResultCode result;
    }
}
