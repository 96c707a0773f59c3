/*
 * Provides a speed adjustment control built on AdjustmentBase. It sets its button images, tooltip
 * and scale image from the resource library. It defines sixteen points from 50 to 200 percent and
 * shows the current one as a percentage. Before the base popup is shown, it runs a modal popup
 * with a small speed control that starts from InitValue. That popup writes every change back into
 * InitValue while it is open, and writes the final value again once it closes.
 */
using System.Windows.Forms;
using System.Text;


namespace DSS.GUIControlLib
{
    public class Speed : AdjustmentBase
    {
        /// <summary>
        /// Point i sits at 14 + 8*i, so 50% is at 14 and 200% (i = 15) is at 134.
        /// </summary>
        private const int cX_MERGIN = 14;
        private const int cINTERVAL = 8;

        private System.ComponentModel.IContainer components = null;

        public Speed()
        {

            this.InitializeComponent();
            // The active images are the same as the non-active ones, so activation does not change
            // the button's look.
            this.iconButton.ButtonImageNormal = GUIResourceLib.Accessor.GetImage("Speed_Control_Normal");
            this.iconButton.ButtonImageNormalActive = GUIResourceLib.Accessor.GetImage("Speed_Control_Normal");
            this.iconButton.ButtonImageDown = GUIResourceLib.Accessor.GetImage("Speed_Control_On");
            this.iconButton.ButtonImageDownActive = GUIResourceLib.Accessor.GetImage("Speed_Control_On");
            this.iconButton.ButtonImageHover = GUIResourceLib.Accessor.GetImage("Speed_Control_Ov");
            this.iconButton.ButtonImageHoverActive = GUIResourceLib.Accessor.GetImage("Speed_Control_Ov");
            this.iconButton.Image = GUIResourceLib.Accessor.GetImage("Speed_Control_Normal");
            this.iconButton.ToolTipText = GUIResourceLib.Glossary.GetString(1131);
            this.scaleImage = GUIResourceLib.Accessor.GetImage("Speed_Control_Scale");
        }

        protected override string ValueName
        {
            get
            {
                // For example, a point value of 120 is shown as "120%".
                return string.Format("{0}%", points[pointIndex].Value);
            }
        }
        public bool extensionButtonState
        {
            get
            {
                return extensionFlag;
            }
        }

        protected override void InitPoint()
        {
            int[] valueList = { 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200 };

            // One point is made per list entry, in ascending order.
            points = new structPoint[valueList.Length];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new structPoint();

                points[i].Value = valueList[i];
                points[i].X = cX_MERGIN + cINTERVAL * i;
            }
        }

        /// <summary>
        ///  値のポップアップを表示する.
        /// </summary>
        public override void ShowFroatingForm()
        {
            // This call blocks until the popup closes, so the base popup opens only after
            // InitValue has been updated.
            speedreduction();
            base.ShowFroatingForm();
        }

        private void speedreduction()
        {
            DMTMFloatingForm floatingForm = new DMTMFloatingForm();
            SpeedSmallControl speedControl = new SpeedSmallControl();            
            speedControl.Value = this.InitValue;
            // The handler copies each change into InitValue while the dialog is open.
            speedControl.ValueChanged += this.OnSpeedChanged;
            floatingForm.IconImage = GUIResourceLib.Accessor.GetImage("Speed_Popup");
            floatingForm.SetControl(speedControl, 1.0);
            floatingForm.StartPosition = FormStartPosition.Manual;
            System.Drawing.Point point = new System.Drawing.Point();
            // The popup is centred over this control in parent coordinates, then converted to
            // screen coordinates. If the control is 61 wide and the popup 201 wide, X is
            // Location.X - 70.
            point.X = this.Location.X - (floatingForm.Width - this.Width) / 2;
            point.Y = this.Location.Y + (this.Height - floatingForm.Height) / 2;
            floatingForm.Location = this.Parent.PointToScreen(point);
            floatingForm.TopMost = true;
            floatingForm.ShowDialog();
            floatingForm.RemoveControl(speedControl);

            // The final value is read after the dialog returns, so it overrides the last value set
            // by the change handler.
            this.InitValue = speedControl.GetValueParameter();
            floatingForm.Dispose();
        }

        private void OnSpeedChanged(object sender, ValueChangedEventArgs e)
        {
            // The event value is converted to int before it is stored in InitValue.
            this.InitValue = (int)e.Value;
        }


        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            // Speed
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Speed";
            this.Size = new System.Drawing.Size(61, 82);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
