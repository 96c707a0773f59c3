using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A RecMic's settings: general, microphone profiles and the function of each button. The
	/// object keeps the values it was given until Transfer sends them.
	/// </summary>
	[ComImport]
	[Guid("309E18E0-ABB3-4A7B-B14C-CA492CEBF4A8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOARmSettings2 : IOARmSettings
	{
		oaBeepSounds Basic_General_BeepSound { get; set; }
		bool Basic_General_ButtonClickSuppression { get; set; }
		bool Basic_General_EnableTrackBall { get; set; }
		oaTrackBallSensitivity Basic_General_TrackBallSensitivity { get; set; }
		bool Basic_General_EnableVolumeControl { get; set; }
		oaMicMotionControl Basic_General_MicMotionControl { get; set; }
		oaMicStandDetection Basic_General_MicStandDetection { get; set; }
		oaMicSettingProfileType Basic_MicSetting_ActiveProfile { get; set; }
		OA_MICSETTINGPROFILE get_Basic_MicSetting_Profile(oaMicSettingProfileType profileType);
		void set_Basic_MicSetting_Profile(oaMicSettingProfileType profileType, OA_MICSETTINGPROFILE profile);
		oaPowerMode Basic_General_PowerMode { get; set; }
		oaRmButtonMode Basic_General_ButtonMode { set; }
		/// <summary>What a button sends in keyboard mode: a multimedia key, a shortcut, a mouse or a microphone event.</summary>
		void set_Basic_KeyboardSetting_MultimediaFunction(oaButtonID button, OA_KEYBOARD_MULTIMEDIA_FUNCTION function);
		void set_Basic_KeyboardSetting_ShortcutFunction(oaButtonID button, OA_KEYBOARD_SHORTCUT_FUNCTION function);
		void set_Basic_KeyboardSetting_MouseFunction(oaButtonID button, oaMouseEvent mouseEvent);
		void set_Basic_KeyboardSetting_MicrophoneFunction(oaButtonID button, oaMicFunctionEvent microphoneEvent);
		/// <summary>Each button set here sends nothing in keyboard mode.</summary>
		oaButtonID Basic_KeyboardSetting_DisableFunction { set; }
		[IndexerName("Basic_CustomButton_Function")]
		oaFunctionID this[oaButtonID button] { get; set; }
		void Transfer();
	}
}
