/*
 * Passes information-window and job-data requests on to VREventOperation, always with false as the
 * final flag, and raises a priority change through the changepriority delegate that
 * OnChangePriority subscribers fill.
 */
using System;
using VRMCommon;
using System.Windows.Forms;
using System.Drawing;


namespace VRELib
{
    public class VRVoiceInformationOperations : VoiceInformationOperations
    {
        public Func<bool> changepriority;

        public event Func<bool> OnChangePriority
        {
            add
            {
                changepriority += value;
            }
            remove
            {
                changepriority -= value;
            }
        }


        public void ChangePriority()
        {
            // There is no null check, so calling this with no subscriber throws
            // NullReferenceException; the bool result is discarded.
            this.changepriority();
        }



        public override void ShowInformationwindow(Point pntPosition, IWin32Window owner, bool bIsFootSwitchCmd = false)
        {
            VREventOperation.ShowInformationWindow(pntPosition, owner, false);
        }


        public void EditJobData(IWin32Window owner = null)
        {
            VREventOperation.ShowEditJobDataDialog(owner, false);
        }
    }
}
