/*
 * Hotkey handler whose process override only forwards to fileEventOperation.StartVoiceRecognition,
 * adding no checks or state of its own.
 */
using System.Windows.Forms;

namespace DSS.GUIControlLib {
    //***********************************************************************************
    /// <summary>
    /// 音声認識の開始を行うクラス
    /// </summary>
    public class StartViceRecognition : GUIHotkeyInfo {
		public override void process() {
			this.fileEventOperation.StartVoiceRecognition();
		}
	}
}
