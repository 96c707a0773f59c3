using System;
using System.Reflection;
using Microsoft.Win32;

namespace DSS.UtilityLib
{
    /// <summary>
    /// The speaker chosen last, kept per user in the registry beside the microphone settings
    /// (MicrophoneSetting), where the easy player (EasyPlayer) reads it too.
    /// </summary>
    public class SpeakerSetting
    {
        private const string RegKey = @"Software\Minoza\ODMSR8\Audio";
        private const string RegSelectedSpeaker = @"SelectedSpeaker";

        /// <summary>
        /// 選択中のスピーカー名 (null when none was chosen)
        /// </summary>
        public static String SpeakerName
        {
            get
            {
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegKey))
                    {
                        return key != null ? key.GetValue(RegSelectedSpeaker) as String : null;
                    }
                }
                catch (Exception ex)
                {
                    DSS.PlayerLib.PlayerLog.Error(MethodBase.GetCurrentMethod(), "Speaker設定用レジストリの読み出しに失敗", ex);
                    return null;
                }
            }
            set
            {
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegKey))
                    {
                        key.SetValue(RegSelectedSpeaker, value, RegistryValueKind.String);
                    }
                }
                catch (Exception ex)
                {
                    DSS.PlayerLib.PlayerLog.Error(MethodBase.GetCurrentMethod(), "Speaker設定用レジストリの書き込みに失敗", ex);
                }
            }
        }
    }
}
