/*
 * Numbers the device-button and foot-switch commands sent to the speech recognition editor; the
 * first four reuse the device's slider command values.
 */
using DSS.DeviceOperation;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 音声認識エディタに通知する、機器ボタン・フットスイッチのコマンド。
	/// フットスイッチのペダルに割り当てられるコマンドは、ペダルの設定と同じ値です。
	/// </summary>
	public enum CommandType : uint
	{
		None = 0,
		Rewind = Device.SLIDER_COMMAND.SLIDER_CMD_RW_PRESS,
		Play = Device.SLIDER_COMMAND.SLIDER_CMD_PLAY_STOP_PRESS,
		FF = Device.SLIDER_COMMAND.SLIDER_CMD_FF_PRESS,
		ChangeSpeedControl = Device.SLIDER_COMMAND.SLIDER_CMD_SPEED_PRESS,
		/// <summary>
		/// Record is 101 and each later member adds one, ending with Zoom at 113.
		/// </summary>
		Record = 101,
		Stop,
		PreviousIndex,
		NextIndex,
		AButton,
		BButton,
		CButton,
		UpArrow,
		DownArrow,
		Enter,
		GlobalCommand,
		Volume,
		Zoom,
	}
}
