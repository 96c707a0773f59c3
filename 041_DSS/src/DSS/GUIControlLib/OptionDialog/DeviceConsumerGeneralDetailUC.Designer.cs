using DSS.GUIResourceLib;
using OptionManagement;
namespace DSS.GUIControlLib.OptionDialog
{
	partial class DeviceConsumerGeneralDetailUC
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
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

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.grpBeepSound = new System.Windows.Forms.GroupBox();
			this.rbtBeepSoundOff = new System.Windows.Forms.RadioButton();
			this.rbtBeepSoundOn = new System.Windows.Forms.RadioButton();
			this.grpLEDMode = new System.Windows.Forms.GroupBox();
			this.rbtLEDModeOff = new System.Windows.Forms.RadioButton();
			this.rbtLEDModeOn = new System.Windows.Forms.RadioButton();
			this.grpBacklight = new System.Windows.Forms.GroupBox();
			this.rbtBacklightOff = new System.Windows.Forms.RadioButton();
			this.rbtBacklightOn = new System.Windows.Forms.RadioButton();
			this.grpContrast = new System.Windows.Forms.GroupBox();
			this.lblDark = new System.Windows.Forms.Label();
			this.lblFaint = new System.Windows.Forms.Label();
			this.tkbContrast = new System.Windows.Forms.TrackBar();
			this.grpClockFormat = new System.Windows.Forms.GroupBox();
			this.rbtClock24h = new System.Windows.Forms.RadioButton();
			this.rbtClock12h = new System.Windows.Forms.RadioButton();
			this.grpDateFormat = new System.Windows.Forms.GroupBox();
			this.chkUsePCSetting = new System.Windows.Forms.CheckBox();
			this.rbtDMY = new System.Windows.Forms.RadioButton();
			this.rbtYMD = new System.Windows.Forms.RadioButton();
			this.rbtMDY = new System.Windows.Forms.RadioButton();
			this.grpSleepMode = new System.Windows.Forms.GroupBox();
			this.rbtSleep2hour = new System.Windows.Forms.RadioButton();
			this.rbtSleep1hour = new System.Windows.Forms.RadioButton();
			this.rbtSleep30min = new System.Windows.Forms.RadioButton();
			this.rbtSleep20min = new System.Windows.Forms.RadioButton();
			this.rbtSleep10min = new System.Windows.Forms.RadioButton();
			this.rbtSleep5min = new System.Windows.Forms.RadioButton();
			this.rbtSleepOff = new System.Windows.Forms.RadioButton();
			this.grpChargeWhileConnected = new System.Windows.Forms.GroupBox();
			this.rbtConnectedOff = new System.Windows.Forms.RadioButton();
			this.rbtConnectedOn = new System.Windows.Forms.RadioButton();
			this.grpExternalMicrophone = new System.Windows.Forms.GroupBox();
			this.rbtExternalMono = new System.Windows.Forms.RadioButton();
			this.rbtExternalStereo = new System.Windows.Forms.RadioButton();
			this.rbtExternalAuto = new System.Windows.Forms.RadioButton();
			this.grpLanguage = new System.Windows.Forms.GroupBox();
			this.rbtGerman = new System.Windows.Forms.RadioButton();
			this.rbtFrench = new System.Windows.Forms.RadioButton();
			this.rbtEnglish = new System.Windows.Forms.RadioButton();
			this.rbtJapanese = new System.Windows.Forms.RadioButton();
			this.grpBeepSound.SuspendLayout();
			this.grpLEDMode.SuspendLayout();
			this.grpBacklight.SuspendLayout();
			this.grpContrast.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tkbContrast)).BeginInit();
			this.grpClockFormat.SuspendLayout();
			this.grpDateFormat.SuspendLayout();
			this.grpSleepMode.SuspendLayout();
			this.grpChargeWhileConnected.SuspendLayout();
			this.grpExternalMicrophone.SuspendLayout();
			this.grpLanguage.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpBeepSound
			// 
			this.grpBeepSound.Controls.Add(this.rbtBeepSoundOff);
			this.grpBeepSound.Controls.Add(this.rbtBeepSoundOn);
			this.grpBeepSound.Location = new System.Drawing.Point(6, 5);
			this.grpBeepSound.Name = "grpBeepSound";
			this.grpBeepSound.Size = new System.Drawing.Size(260, 50);
			this.grpBeepSound.TabIndex = 0;
			this.grpBeepSound.TabStop = false;
			this.grpBeepSound.Text = "grpBeepSound";
			// 
			// rbtBeepSoundOff
			// 
			this.rbtBeepSoundOff.AutoSize = true;
			this.rbtBeepSoundOff.Location = new System.Drawing.Point(120, 20);
			this.rbtBeepSoundOff.Name = "rbtBeepSoundOff";
			this.rbtBeepSoundOff.Size = new System.Drawing.Size(142, 21);
			this.rbtBeepSoundOff.TabIndex = 1;
			this.rbtBeepSoundOff.Text = "rbtBeepSoundOff";
			this.rbtBeepSoundOff.UseVisualStyleBackColor = true;
			// 
			// rbtBeepSoundOn
			// 
			this.rbtBeepSoundOn.AutoSize = true;
			this.rbtBeepSoundOn.Location = new System.Drawing.Point(15, 20);
			this.rbtBeepSoundOn.Name = "rbtBeepSoundOn";
			this.rbtBeepSoundOn.Size = new System.Drawing.Size(142, 21);
			this.rbtBeepSoundOn.TabIndex = 0;
			this.rbtBeepSoundOn.Text = "rbtBeepSoundOn";
			this.rbtBeepSoundOn.UseVisualStyleBackColor = true;
			// 
			// grpLEDMode
			// 
			this.grpLEDMode.Controls.Add(this.rbtLEDModeOff);
			this.grpLEDMode.Controls.Add(this.rbtLEDModeOn);
			this.grpLEDMode.Location = new System.Drawing.Point(6, 61);
			this.grpLEDMode.Name = "grpLEDMode";
			this.grpLEDMode.Size = new System.Drawing.Size(260, 50);
			this.grpLEDMode.TabIndex = 1;
			this.grpLEDMode.TabStop = false;
			this.grpLEDMode.Text = "grpLEDMode";
			// 
			// rbtLEDModeOff
			// 
			this.rbtLEDModeOff.AutoSize = true;
			this.rbtLEDModeOff.Location = new System.Drawing.Point(120, 20);
			this.rbtLEDModeOff.Name = "rbtLEDModeOff";
			this.rbtLEDModeOff.Size = new System.Drawing.Size(130, 21);
			this.rbtLEDModeOff.TabIndex = 1;
			this.rbtLEDModeOff.Text = "rbtLEDModeOff";
			this.rbtLEDModeOff.UseVisualStyleBackColor = true;
			// 
			// rbtLEDModeOn
			// 
			this.rbtLEDModeOn.AutoSize = true;
			this.rbtLEDModeOn.Location = new System.Drawing.Point(15, 20);
			this.rbtLEDModeOn.Name = "rbtLEDModeOn";
			this.rbtLEDModeOn.Size = new System.Drawing.Size(130, 21);
			this.rbtLEDModeOn.TabIndex = 0;
			this.rbtLEDModeOn.Text = "rbtLEDModeOn";
			this.rbtLEDModeOn.UseVisualStyleBackColor = true;
			// 
			// grpBacklight
			// 
			this.grpBacklight.Controls.Add(this.rbtBacklightOff);
			this.grpBacklight.Controls.Add(this.rbtBacklightOn);
			this.grpBacklight.Location = new System.Drawing.Point(6, 116);
			this.grpBacklight.Name = "grpBacklight";
			this.grpBacklight.Size = new System.Drawing.Size(260, 50);
			this.grpBacklight.TabIndex = 2;
			this.grpBacklight.TabStop = false;
			this.grpBacklight.Text = "grpBacklight";
			// 
			// rbtBacklightOff
			// 
			this.rbtBacklightOff.AutoSize = true;
			this.rbtBacklightOff.Location = new System.Drawing.Point(120, 20);
			this.rbtBacklightOff.Name = "rbtBacklightOff";
			this.rbtBacklightOff.Size = new System.Drawing.Size(125, 21);
			this.rbtBacklightOff.TabIndex = 1;
			this.rbtBacklightOff.Text = "rbtBacklightOff";
			this.rbtBacklightOff.UseVisualStyleBackColor = true;
			// 
			// rbtBacklightOn
			// 
			this.rbtBacklightOn.AutoSize = true;
			this.rbtBacklightOn.Location = new System.Drawing.Point(15, 20);
			this.rbtBacklightOn.Name = "rbtBacklightOn";
			this.rbtBacklightOn.Size = new System.Drawing.Size(125, 21);
			this.rbtBacklightOn.TabIndex = 0;
			this.rbtBacklightOn.Text = "rbtBacklightOn";
			this.rbtBacklightOn.UseVisualStyleBackColor = true;
			// 
			// grpContrast
			// 
			this.grpContrast.Controls.Add(this.lblDark);
			this.grpContrast.Controls.Add(this.lblFaint);
			this.grpContrast.Controls.Add(this.tkbContrast);
			this.grpContrast.Location = new System.Drawing.Point(6, 173);
			this.grpContrast.Name = "grpContrast";
			this.grpContrast.Size = new System.Drawing.Size(260, 77);
			this.grpContrast.TabIndex = 3;
			this.grpContrast.TabStop = false;
			this.grpContrast.Text = "grpContrast";
			// 
			// lblDark
			// 
			this.lblDark.Location = new System.Drawing.Point(135, 57);
			this.lblDark.Name = "lblDark";
			this.lblDark.Size = new System.Drawing.Size(100, 17);
			this.lblDark.TabIndex = 2;
			this.lblDark.Text = "lblDark";
			this.lblDark.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblFaint
			// 
			this.lblFaint.AutoSize = true;
			this.lblFaint.Location = new System.Drawing.Point(6, 57);
			this.lblFaint.Name = "lblFaint";
			this.lblFaint.Size = new System.Drawing.Size(54, 17);
			this.lblFaint.TabIndex = 1;
			this.lblFaint.Text = "lblFaint";
			// 
			// tkbContrast
			// 
			this.tkbContrast.Location = new System.Drawing.Point(6, 19);
			this.tkbContrast.Maximum = 12;
			this.tkbContrast.Minimum = 1;
			this.tkbContrast.Name = "tkbContrast";
			this.tkbContrast.Size = new System.Drawing.Size(229, 56);
			this.tkbContrast.TabIndex = 0;
			this.tkbContrast.Value = 1;
			// 
			// grpClockFormat
			// 
			this.grpClockFormat.Controls.Add(this.rbtClock24h);
			this.grpClockFormat.Controls.Add(this.rbtClock12h);
			this.grpClockFormat.Location = new System.Drawing.Point(6, 343);
			this.grpClockFormat.Name = "grpClockFormat";
			this.grpClockFormat.Size = new System.Drawing.Size(260, 50);
			this.grpClockFormat.TabIndex = 5;
			this.grpClockFormat.TabStop = false;
			this.grpClockFormat.Text = "grpClockFormat";
			// 
			// rbtClock24h
			// 
			this.rbtClock24h.AutoSize = true;
			this.rbtClock24h.Location = new System.Drawing.Point(120, 20);
			this.rbtClock24h.Name = "rbtClock24h";
			this.rbtClock24h.Size = new System.Drawing.Size(107, 21);
			this.rbtClock24h.TabIndex = 1;
			this.rbtClock24h.Text = "rbtClock24h";
			this.rbtClock24h.UseVisualStyleBackColor = true;
			// 
			// rbtClock12h
			// 
			this.rbtClock12h.AutoSize = true;
			this.rbtClock12h.Location = new System.Drawing.Point(15, 20);
			this.rbtClock12h.Name = "rbtClock12h";
			this.rbtClock12h.Size = new System.Drawing.Size(107, 21);
			this.rbtClock12h.TabIndex = 0;
			this.rbtClock12h.Text = "rbtClock12h";
			this.rbtClock12h.UseVisualStyleBackColor = true;
			// 
			// grpDateFormat
			// 
			this.grpDateFormat.Controls.Add(this.chkUsePCSetting);
			this.grpDateFormat.Controls.Add(this.rbtDMY);
			this.grpDateFormat.Controls.Add(this.rbtYMD);
			this.grpDateFormat.Controls.Add(this.rbtMDY);
			this.grpDateFormat.Location = new System.Drawing.Point(6, 253);
			this.grpDateFormat.Name = "grpDateFormat";
			this.grpDateFormat.Size = new System.Drawing.Size(260, 90);
			this.grpDateFormat.TabIndex = 4;
			this.grpDateFormat.TabStop = false;
			this.grpDateFormat.Text = "grpDateFormat";
			// 
			// chkUsePCSetting
			// 
			this.chkUsePCSetting.Location = new System.Drawing.Point(15, 45);
			this.chkUsePCSetting.Name = "chkUsePCSetting";
			this.chkUsePCSetting.Size = new System.Drawing.Size(236, 38);
			this.chkUsePCSetting.TabIndex = 3;
			this.chkUsePCSetting.Text = "chkUsePCSetting";
			this.chkUsePCSetting.UseVisualStyleBackColor = true;
			this.chkUsePCSetting.CheckedChanged += new System.EventHandler(this.chkUsePCSetting_CheckedChanged);
			// 
			// rbtDMY
			// 
			this.rbtDMY.AutoSize = true;
			this.rbtDMY.Location = new System.Drawing.Point(165, 20);
			this.rbtDMY.Name = "rbtDMY";
			this.rbtDMY.Size = new System.Drawing.Size(77, 21);
			this.rbtDMY.TabIndex = 2;
			this.rbtDMY.Text = "rbtDMY";
			this.rbtDMY.UseVisualStyleBackColor = true;
			// 
			// rbtYMD
			// 
			this.rbtYMD.AutoSize = true;
			this.rbtYMD.Location = new System.Drawing.Point(90, 20);
			this.rbtYMD.Name = "rbtYMD";
			this.rbtYMD.Size = new System.Drawing.Size(77, 21);
			this.rbtYMD.TabIndex = 1;
			this.rbtYMD.Text = "rbtYMD";
			this.rbtYMD.UseVisualStyleBackColor = true;
			// 
			// rbtMDY
			// 
			this.rbtMDY.AutoSize = true;
			this.rbtMDY.Location = new System.Drawing.Point(15, 20);
			this.rbtMDY.Name = "rbtMDY";
			this.rbtMDY.Size = new System.Drawing.Size(77, 21);
			this.rbtMDY.TabIndex = 0;
			this.rbtMDY.Text = "rbtMDY";
			this.rbtMDY.UseVisualStyleBackColor = true;
			// 
			// grpSleepMode
			// 
			this.grpSleepMode.Controls.Add(this.rbtSleep2hour);
			this.grpSleepMode.Controls.Add(this.rbtSleep1hour);
			this.grpSleepMode.Controls.Add(this.rbtSleep30min);
			this.grpSleepMode.Controls.Add(this.rbtSleep20min);
			this.grpSleepMode.Controls.Add(this.rbtSleep10min);
			this.grpSleepMode.Controls.Add(this.rbtSleep5min);
			this.grpSleepMode.Controls.Add(this.rbtSleepOff);
			this.grpSleepMode.Location = new System.Drawing.Point(273, 5);
			this.grpSleepMode.Name = "grpSleepMode";
			this.grpSleepMode.Size = new System.Drawing.Size(278, 125);
			this.grpSleepMode.TabIndex = 6;
			this.grpSleepMode.TabStop = false;
			this.grpSleepMode.Text = "grpSleepMode";
			// 
			// rbtSleep2hour
			// 
			this.rbtSleep2hour.AutoSize = true;
			this.rbtSleep2hour.Location = new System.Drawing.Point(14, 95);
			this.rbtSleep2hour.Name = "rbtSleep2hour";
			this.rbtSleep2hour.Size = new System.Drawing.Size(120, 21);
			this.rbtSleep2hour.TabIndex = 6;
			this.rbtSleep2hour.Text = "rbtSleep2hour";
			this.rbtSleep2hour.UseVisualStyleBackColor = true;
			// 
			// rbtSleep1hour
			// 
			this.rbtSleep1hour.AutoSize = true;
			this.rbtSleep1hour.Location = new System.Drawing.Point(120, 70);
			this.rbtSleep1hour.Name = "rbtSleep1hour";
			this.rbtSleep1hour.Size = new System.Drawing.Size(120, 21);
			this.rbtSleep1hour.TabIndex = 5;
			this.rbtSleep1hour.Text = "rbtSleep1hour";
			this.rbtSleep1hour.UseVisualStyleBackColor = true;
			// 
			// rbtSleep30min
			// 
			this.rbtSleep30min.AutoSize = true;
			this.rbtSleep30min.Location = new System.Drawing.Point(14, 70);
			this.rbtSleep30min.Name = "rbtSleep30min";
			this.rbtSleep30min.Size = new System.Drawing.Size(123, 21);
			this.rbtSleep30min.TabIndex = 4;
			this.rbtSleep30min.Text = "rbtSleep30min";
			this.rbtSleep30min.UseVisualStyleBackColor = true;
			// 
			// rbtSleep20min
			// 
			this.rbtSleep20min.AutoSize = true;
			this.rbtSleep20min.Location = new System.Drawing.Point(120, 45);
			this.rbtSleep20min.Name = "rbtSleep20min";
			this.rbtSleep20min.Size = new System.Drawing.Size(123, 21);
			this.rbtSleep20min.TabIndex = 3;
			this.rbtSleep20min.Text = "rbtSleep20min";
			this.rbtSleep20min.UseVisualStyleBackColor = true;
			// 
			// rbtSleep10min
			// 
			this.rbtSleep10min.AutoSize = true;
			this.rbtSleep10min.Location = new System.Drawing.Point(14, 45);
			this.rbtSleep10min.Name = "rbtSleep10min";
			this.rbtSleep10min.Size = new System.Drawing.Size(123, 21);
			this.rbtSleep10min.TabIndex = 2;
			this.rbtSleep10min.Text = "rbtSleep10min";
			this.rbtSleep10min.UseVisualStyleBackColor = true;
			// 
			// rbtSleep5min
			// 
			this.rbtSleep5min.AutoSize = true;
			this.rbtSleep5min.Location = new System.Drawing.Point(120, 20);
			this.rbtSleep5min.Name = "rbtSleep5min";
			this.rbtSleep5min.Size = new System.Drawing.Size(115, 21);
			this.rbtSleep5min.TabIndex = 1;
			this.rbtSleep5min.Text = "rbtSleep5min";
			this.rbtSleep5min.UseVisualStyleBackColor = true;
			// 
			// rbtSleepOff
			// 
			this.rbtSleepOff.AutoSize = true;
			this.rbtSleepOff.Location = new System.Drawing.Point(14, 20);
			this.rbtSleepOff.Name = "rbtSleepOff";
			this.rbtSleepOff.Size = new System.Drawing.Size(103, 21);
			this.rbtSleepOff.TabIndex = 0;
			this.rbtSleepOff.Text = "rbtSleepOff";
			this.rbtSleepOff.UseVisualStyleBackColor = true;
			// 
			// grpChargeWhileConnected
			// 
			this.grpChargeWhileConnected.Controls.Add(this.rbtConnectedOff);
			this.grpChargeWhileConnected.Controls.Add(this.rbtConnectedOn);
			this.grpChargeWhileConnected.Location = new System.Drawing.Point(273, 132);
			this.grpChargeWhileConnected.Name = "grpChargeWhileConnected";
			this.grpChargeWhileConnected.Size = new System.Drawing.Size(278, 50);
			this.grpChargeWhileConnected.TabIndex = 7;
			this.grpChargeWhileConnected.TabStop = false;
			this.grpChargeWhileConnected.Text = "grpChargeWhileConnected";
			// 
			// rbtConnectedOff
			// 
			this.rbtConnectedOff.AutoSize = true;
			this.rbtConnectedOff.Location = new System.Drawing.Point(120, 20);
			this.rbtConnectedOff.Name = "rbtConnectedOff";
			this.rbtConnectedOff.Size = new System.Drawing.Size(137, 21);
			this.rbtConnectedOff.TabIndex = 1;
			this.rbtConnectedOff.Text = "rbtConnectedOff";
			this.rbtConnectedOff.UseVisualStyleBackColor = true;
			// 
			// rbtConnectedOn
			// 
			this.rbtConnectedOn.AutoSize = true;
			this.rbtConnectedOn.Location = new System.Drawing.Point(14, 20);
			this.rbtConnectedOn.Name = "rbtConnectedOn";
			this.rbtConnectedOn.Size = new System.Drawing.Size(137, 21);
			this.rbtConnectedOn.TabIndex = 0;
			this.rbtConnectedOn.Text = "rbtConnectedOn";
			this.rbtConnectedOn.UseVisualStyleBackColor = true;
			// 
			// grpExternalMicrophone
			// 
			this.grpExternalMicrophone.Controls.Add(this.rbtExternalMono);
			this.grpExternalMicrophone.Controls.Add(this.rbtExternalStereo);
			this.grpExternalMicrophone.Controls.Add(this.rbtExternalAuto);
			this.grpExternalMicrophone.Location = new System.Drawing.Point(273, 184);
			this.grpExternalMicrophone.Name = "grpExternalMicrophone";
			this.grpExternalMicrophone.Size = new System.Drawing.Size(278, 82);
			this.grpExternalMicrophone.TabIndex = 8;
			this.grpExternalMicrophone.TabStop = false;
			this.grpExternalMicrophone.Text = "grpExternalMicrophone";
			// 
			// rbtExternalMono
			// 
			this.rbtExternalMono.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbtExternalMono.Location = new System.Drawing.Point(142, 41);
			this.rbtExternalMono.Name = "rbtExternalMono";
			this.rbtExternalMono.Size = new System.Drawing.Size(130, 38);
			this.rbtExternalMono.TabIndex = 2;
			this.rbtExternalMono.Text = "rbtExternalMono";
			this.rbtExternalMono.UseVisualStyleBackColor = true;
			// 
			// rbtExternalStereo
			// 
			this.rbtExternalStereo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbtExternalStereo.Location = new System.Drawing.Point(7, 41);
			this.rbtExternalStereo.Name = "rbtExternalStereo";
			this.rbtExternalStereo.Size = new System.Drawing.Size(131, 38);
			this.rbtExternalStereo.TabIndex = 1;
			this.rbtExternalStereo.Text = "rbtExternalStereo";
			this.rbtExternalStereo.UseVisualStyleBackColor = true;
			// 
			// rbtExternalAuto
			// 
			this.rbtExternalAuto.AutoSize = true;
			this.rbtExternalAuto.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbtExternalAuto.Location = new System.Drawing.Point(7, 20);
			this.rbtExternalAuto.Name = "rbtExternalAuto";
			this.rbtExternalAuto.Size = new System.Drawing.Size(128, 21);
			this.rbtExternalAuto.TabIndex = 0;
			this.rbtExternalAuto.Text = "rbtExternalAuto";
			this.rbtExternalAuto.UseVisualStyleBackColor = true;
			// 
			// grpLanguage
			// 
			this.grpLanguage.Controls.Add(this.rbtGerman);
			this.grpLanguage.Controls.Add(this.rbtFrench);
			this.grpLanguage.Controls.Add(this.rbtEnglish);
			this.grpLanguage.Controls.Add(this.rbtJapanese);
			this.grpLanguage.Location = new System.Drawing.Point(273, 267);
			this.grpLanguage.Name = "grpLanguage";
			this.grpLanguage.Size = new System.Drawing.Size(278, 75);
			this.grpLanguage.TabIndex = 9;
			this.grpLanguage.TabStop = false;
			this.grpLanguage.Text = "grpLanguage";
			// 
			// rbtGerman
			// 
			this.rbtGerman.AutoSize = true;
			this.rbtGerman.Location = new System.Drawing.Point(120, 45);
			this.rbtGerman.Name = "rbtGerman";
			this.rbtGerman.Size = new System.Drawing.Size(99, 21);
			this.rbtGerman.TabIndex = 3;
			this.rbtGerman.Text = "rbtGerman";
			this.rbtGerman.UseVisualStyleBackColor = true;
			// 
			// rbtFrench
			// 
			this.rbtFrench.AutoSize = true;
			this.rbtFrench.Location = new System.Drawing.Point(15, 45);
			this.rbtFrench.Name = "rbtFrench";
			this.rbtFrench.Size = new System.Drawing.Size(92, 21);
			this.rbtFrench.TabIndex = 2;
			this.rbtFrench.Text = "rbtFrench";
			this.rbtFrench.UseVisualStyleBackColor = true;
			// 
			// rbtEnglish
			// 
			this.rbtEnglish.AutoSize = true;
			this.rbtEnglish.Location = new System.Drawing.Point(120, 20);
			this.rbtEnglish.Name = "rbtEnglish";
			this.rbtEnglish.Size = new System.Drawing.Size(94, 21);
			this.rbtEnglish.TabIndex = 1;
			this.rbtEnglish.Text = "rbtEnglish";
			this.rbtEnglish.UseVisualStyleBackColor = true;
			// 
			// rbtJapanese
			// 
			this.rbtJapanese.AutoSize = true;
			this.rbtJapanese.Location = new System.Drawing.Point(15, 20);
			this.rbtJapanese.Name = "rbtJapanese";
			this.rbtJapanese.Size = new System.Drawing.Size(109, 21);
			this.rbtJapanese.TabIndex = 0;
			this.rbtJapanese.Text = "rbtJapanese";
			this.rbtJapanese.UseVisualStyleBackColor = true;
			// 
			// DeviceConsumerGeneralDetailUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpLanguage);
			this.Controls.Add(this.grpExternalMicrophone);
			this.Controls.Add(this.grpChargeWhileConnected);
			this.Controls.Add(this.grpSleepMode);
			this.Controls.Add(this.grpClockFormat);
			this.Controls.Add(this.grpDateFormat);
			this.Controls.Add(this.grpContrast);
			this.Controls.Add(this.grpBacklight);
			this.Controls.Add(this.grpLEDMode);
			this.Controls.Add(this.grpBeepSound);
			this.Name = "DeviceConsumerGeneralDetailUC";
			this.grpBeepSound.ResumeLayout(false);
			this.grpBeepSound.PerformLayout();
			this.grpLEDMode.ResumeLayout(false);
			this.grpLEDMode.PerformLayout();
			this.grpBacklight.ResumeLayout(false);
			this.grpBacklight.PerformLayout();
			this.grpContrast.ResumeLayout(false);
			this.grpContrast.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tkbContrast)).EndInit();
			this.grpClockFormat.ResumeLayout(false);
			this.grpClockFormat.PerformLayout();
			this.grpDateFormat.ResumeLayout(false);
			this.grpDateFormat.PerformLayout();
			this.grpSleepMode.ResumeLayout(false);
			this.grpSleepMode.PerformLayout();
			this.grpChargeWhileConnected.ResumeLayout(false);
			this.grpChargeWhileConnected.PerformLayout();
			this.grpExternalMicrophone.ResumeLayout(false);
			this.grpExternalMicrophone.PerformLayout();
			this.grpLanguage.ResumeLayout(false);
			this.grpLanguage.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpBeepSound;
		private System.Windows.Forms.GroupBox grpLEDMode;
		private System.Windows.Forms.GroupBox grpBacklight;
		private System.Windows.Forms.GroupBox grpContrast;
		private System.Windows.Forms.GroupBox grpClockFormat;
		private System.Windows.Forms.GroupBox grpDateFormat;
		private System.Windows.Forms.GroupBox grpSleepMode;
		private System.Windows.Forms.GroupBox grpExternalMicrophone;
		private System.Windows.Forms.GroupBox grpLanguage;
		private System.Windows.Forms.RadioButton rbtBeepSoundOff;
		private System.Windows.Forms.RadioButton rbtBeepSoundOn;
		private System.Windows.Forms.RadioButton rbtLEDModeOff;
		private System.Windows.Forms.RadioButton rbtLEDModeOn;
		private System.Windows.Forms.RadioButton rbtBacklightOff;
		private System.Windows.Forms.RadioButton rbtBacklightOn;
		private System.Windows.Forms.RadioButton rbtClock24h;
		private System.Windows.Forms.RadioButton rbtClock12h;
		private System.Windows.Forms.RadioButton rbtConnectedOff;
		private System.Windows.Forms.RadioButton rbtConnectedOn;
		private System.Windows.Forms.Label lblDark;
		private System.Windows.Forms.Label lblFaint;
		private System.Windows.Forms.TrackBar tkbContrast;
		private System.Windows.Forms.CheckBox chkUsePCSetting;
		private System.Windows.Forms.RadioButton rbtDMY;
		private System.Windows.Forms.RadioButton rbtYMD;
		private System.Windows.Forms.RadioButton rbtMDY;
		private System.Windows.Forms.RadioButton rbtSleep2hour;
		private System.Windows.Forms.RadioButton rbtSleep1hour;
		private System.Windows.Forms.RadioButton rbtSleep30min;
		private System.Windows.Forms.RadioButton rbtSleep20min;
		private System.Windows.Forms.RadioButton rbtSleep10min;
		private System.Windows.Forms.RadioButton rbtSleep5min;
		private System.Windows.Forms.RadioButton rbtSleepOff;
		private System.Windows.Forms.RadioButton rbtGerman;
		private System.Windows.Forms.RadioButton rbtFrench;
		private System.Windows.Forms.RadioButton rbtEnglish;
		private System.Windows.Forms.RadioButton rbtJapanese;
		private System.Windows.Forms.RadioButton rbtExternalMono;
		private System.Windows.Forms.RadioButton rbtExternalStereo;
		private System.Windows.Forms.RadioButton rbtExternalAuto;
        private System.Windows.Forms.GroupBox grpChargeWhileConnected;
	}
}
