/*
 * Builds the option panel for a three-pedal foot switch, where FF, Rew and Listen each get a
 * continuous-press and a short-press drop-down and a pedal-operation drop-down chooses between the
 * two sets. The inherited base class does the loading, saving and switching. This control only
 * hands it its seven combo boxes. SetEachProfileSettings runs SetControls, and each selection
 * change is sent on to SetPedalFunction or ApplySetting.
 */
using DSS.GUIResourceLib;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class WorkflowFootPedalRS28DetailUC : WorkflowFootPedal3PedalDetailUC 
    {
        public WorkflowFootPedalRS28DetailUC()
        {
            InitializeComponent();
        }

        private void SetControls()
        {
            // The inherited flag stays raised while the lists are filled and is cleared only after
            // all three initializers return.
            _blnDataLoading = true;

            lblPedalOperation.Text = Glossary.GetString(3452);//pedal operation
            Image imgRS28 = Accessor.GetImage("MM_RS28_NoLabel");
            if (imgRS28 != null)
            {
                // Redraws the image at the box size of 185 by 110, because the box centres its
                // image instead of stretching it.
                Bitmap img = new Bitmap(imgRS28, pctFootSwitch.Size);
                pctFootSwitch.Image = img;
            }

            #region Pedalfunction
            // Puts each short-press box on the spot of its continuous-press twin, so each pair
            // shares one place on screen.
            cboFFShort.Location = cboFFContinuous.Location;
            cboRewShort.Location = cboRewContinuous.Location;
            cboListenShort.Location = cboListenContinuous.Location;


            InitializePedalOperationComboBox(cboPedalOperation, ElroTia.PedalOperation.ContinuousPress);
            InitializeContinuousPressFootPedalComboBox(cboFFContinuous, cboRewContinuous, cboListenContinuous);
            InitializeShortPressFootPedalComboBox(cboFFShort, cboRewShort, cboListenShort);

            _blnDataLoading = false;

            #endregion
        }

        #region Public Methon
        #region WriteBackOptions
        public override bool WriteBackOptions()
        {
            // The combos go in the same order as in LoadOptions: operation, the continuous FF, Rew
            // and Listen boxes, then the short ones.
            return WriteBackOptions(cboPedalOperation, cboFFContinuous, cboRewContinuous, cboListenContinuous, cboFFShort, cboRewShort, cboListenShort);
        }
        #endregion
        #endregion

        #region Private Method
        
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        protected override void LoadOptions()
        {
            base.LoadOptions(cboPedalOperation, cboFFContinuous, cboRewContinuous, cboListenContinuous, cboFFShort, cboRewShort, cboListenShort);
        }
        #endregion

        #region Event Handling
        private void cboPedalOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetPedalFunction(cboPedalOperation, cboFFContinuous, cboRewContinuous, cboListenContinuous, cboFFShort, cboRewShort, cboListenShort);
        }

        private void pedalFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All six pedal-function boxes share this handler.
            ApplySetting();
        }
        #endregion
    }
}
