// Stand-in for the recorder SDK (a COM server that can't be had here): a RecMic's settings object
// (IOARmSettings2), as QueryRmFunctionInterface hands it out. Each setting is the value of that
// name in the <Settings> section of the RecMic's device file (see RecorderValues); a button's
// function is Basic_CustomButton_Function with the button as index, a microphone profile
// Basic_MicSetting_Profile with the profile type as index, what a button sends in keyboard mode
// Basic_KeyboardSetting_*Function with the button as index (Basic_KeyboardSetting_Disabled for a
// button that sends nothing).
namespace interop.SoltaRel
{
    internal class OARmSettingsClass : RecorderValues, IOARmSettings2
    {
        internal OARmSettingsClass(RecorderFile file)
            : base(file, RecorderFile.SettingsSection)
        {
        }

        public uint Basic_General_ClickLock { get { return this.Get<uint>(); } set { this.Set(value); } }
        public oaBeepSounds Basic_General_BeepSound { get { return this.Get<oaBeepSounds>(); } set { this.Set(value); } }
        public bool Basic_General_ButtonClickSuppression { get { return this.Get<bool>(); } set { this.Set(value); } }
        public bool Basic_General_EnableTrackBall { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaTrackBallSensitivity Basic_General_TrackBallSensitivity { get { return this.Get<oaTrackBallSensitivity>(); } set { this.Set(value); } }
        public bool Basic_General_EnableVolumeControl { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaMicMotionControl Basic_General_MicMotionControl { get { return this.Get<oaMicMotionControl>(); } set { this.Set(value); } }
        public oaMicStandDetection Basic_General_MicStandDetection { get { return this.Get<oaMicStandDetection>(); } set { this.Set(value); } }
        public oaMicSettingProfileType Basic_MicSetting_ActiveProfile { get { return this.Get<oaMicSettingProfileType>(); } set { this.Set(value); } }
        public OA_MICSETTINGPROFILE get_Basic_MicSetting_Profile(oaMicSettingProfileType profileType) { return this.GetAt<OA_MICSETTINGPROFILE>("Basic_MicSetting_Profile", profileType); }
        public void set_Basic_MicSetting_Profile(oaMicSettingProfileType profileType, OA_MICSETTINGPROFILE profile) { this.SetAt("Basic_MicSetting_Profile", profile, profileType); }
        public oaPowerMode Basic_General_PowerMode { get { return this.Get<oaPowerMode>(); } set { this.Set(value); } }
        public oaRmButtonMode Basic_General_ButtonMode { set { this.Set(value); } }
        public void set_Basic_KeyboardSetting_MultimediaFunction(oaButtonID button, OA_KEYBOARD_MULTIMEDIA_FUNCTION function) { this.SetAt("Basic_KeyboardSetting_MultimediaFunction", function, button); }
        public void set_Basic_KeyboardSetting_ShortcutFunction(oaButtonID button, OA_KEYBOARD_SHORTCUT_FUNCTION function) { this.SetAt("Basic_KeyboardSetting_ShortcutFunction", function, button); }
        public void set_Basic_KeyboardSetting_MouseFunction(oaButtonID button, oaMouseEvent mouseEvent) { this.SetAt("Basic_KeyboardSetting_MouseFunction", mouseEvent, button); }
        public void set_Basic_KeyboardSetting_MicrophoneFunction(oaButtonID button, oaMicFunctionEvent microphoneEvent) { this.SetAt("Basic_KeyboardSetting_MicrophoneFunction", microphoneEvent, button); }
        public oaButtonID Basic_KeyboardSetting_DisableFunction { set { this.SetAt("Basic_KeyboardSetting_Disabled", true, value); } }
        public oaFunctionID this[oaButtonID button] { get { return this.GetAt<oaFunctionID>("Basic_CustomButton_Function", button); } set { this.SetAt("Basic_CustomButton_Function", value, button); } }
    }
}
