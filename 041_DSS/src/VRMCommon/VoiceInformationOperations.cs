using System.Drawing;
using System.Windows.Forms;
using DSS.GUIControlLib;

namespace VRMCommon
{
    /// <summary>
    /// The voice information commands of an editor window (the information window of the dictation
    /// being edited), done through the window's voice recognition event operation.
    /// </summary>
    public abstract class VoiceInformationOperations
    {
        public VoiceRecognitionEventOperation VREventOperation { get; set; }

        public abstract void ShowInformationwindow(Point ptnPoint, IWin32Window owner, bool bIsFootSwitchCmd = false);
    }
}
