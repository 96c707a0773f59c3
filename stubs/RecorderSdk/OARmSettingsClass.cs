// Stand-in for the recorder SDK (a COM server that can't be had here): a RecMic's settings object
// (IOARmSettings2), as QueryRmFunctionInterface hands it out. Each setting is the value of that
// name in the <Settings> section of the RecMic's device file (see RecorderValues); a button's
// function is Basic_CustomButton_Function with the button as index, a microphone profile
// Basic_MicSetting_Profile with the profile type as index.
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
        public oaFunctionID this[oaButtonID button] { get { return this.GetAt<oaFunctionID>("Basic_CustomButton_Function", button); } set { this.SetAt("Basic_CustomButton_Function", value, button); } }
    }
}
