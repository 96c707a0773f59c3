/*
 * Shows the information window through VREventOperation, always passing true as the third argument
 * and ignoring the incoming foot-switch flag.
 */
namespace BririRa
{
	using System.Windows;
	using System.Windows.Forms;
	using DSS.GUIControlLib;
	using VRMCommon;

	public class TWVoiceInformationOperations : VoiceInformationOperations
	{
		public override void ShowInformationwindow(System.Drawing.Point ptnPoint, IWin32Window owner, bool bIsFootSwitchCmd = false)
		{
			VREventOperation.ShowInformationWindow(ptnPoint, owner, true);
		}
	}
}
