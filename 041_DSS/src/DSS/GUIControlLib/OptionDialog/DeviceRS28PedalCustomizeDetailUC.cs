/*
 * Binds three main pedal combo boxes and three secondary combo boxes to base-class routines that
 * load, show and save pedal settings, and supplies its own foot switch images by resource key. A
 * main combo change calls a base handler with its matching secondary combo. A secondary combo
 * change writes options back unless _blnDataLoading is set, then calls ApplySetting.
 */
using DSS.GUIResourceLib;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceRS28PedalCustomizeDetailUC : DesktopAppDevice3PedalFootSwitchPedalCustomizeDetailUC
    {

        #region Constructors

        public DeviceRS28PedalCustomizeDetailUC()
        {
            InitializeComponent();
        }

        #endregion


        //Override during combo loading of corresponding UC
        protected override Image GetGeneralFootSwitchImage()
        {
            return Accessor.GetImage("MM_RS28_withLabel");
        }


        protected override Image GetDeuFootSwitchImage()
        {
            return Accessor.GetImage("MM_RS28_withLabelDEU");
        }

        #region Methods

        private void SetControls()
        {
            // Both arrays list the pedals as FF, Listen, Rew, so each main combo sits at the same
            // index as its secondary combo; keep the two orders matched.
            ComboBox[] cboMainArray = new ComboBox[] { cboFF, cboListen, cboRew };
            ComboBox[] cboSubArray = new ComboBox[] { cboFFSub, cboListenSub, cboRewSub };
            SetControls(_grpPedalCustomize, lblRew, lblListen, lblFF, cboMainArray, cboSubArray);

            //change device image
            _blnDataLoading = true;
            // The image is scaled to the picture box size, so it fills the box exactly.
            Bitmap bitmap = new Bitmap(GetFootSwitchImage(), pctDeviceImage.Size);
            pctDeviceImage.Image = bitmap;
            _blnDataLoading = false;
        }


        //For DeviceSettingDlg
        public override Boolean WriteBackOptions()
        {
            // The arguments run FF, Rew, Listen here, unlike the array order in SetControls.
            return WriteBackOptions(cboFF, cboRew, cboListen, cboFFSub, cboRewSub, cboListenSub);
        }

        //For CustomizeFootSwitchDlg
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }


        protected override void LoadOptions()
        {
            // The lock state goes in by ref so the base LoadOptions can change it, and the result
            // is written back to the group box.
            Boolean blnControlLocked = _grpPedalCustomize.ControlLocked;
            LoadOptions(cboFF, cboRew, cboListen, ref blnControlLocked);
            _grpPedalCustomize.ControlLocked = blnControlLocked;
        }

        //For DeviceSettingDlg
        public override void CallLoadOptions()
        {
            LoadOptions();
        }

        #endregion

        #region Events

        private void cboFF_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboFF_SelectedIndexChanged(cboFF, cboFFSub);
        }

        private void cboRew_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboRew_SelectedIndexChanged(cboRew, cboRewSub);
        }

        private void cboListen_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboListen_SelectedIndexChanged(cboListen, cboListenSub);
        }

        private void cboSub_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes made while data is loading are not written back, but ApplySetting
            // runs in both cases.
            if (_blnDataLoading == false)
            {
                WriteBackOptions();
            }
            ApplySetting();
        }

        #endregion
    }
}
