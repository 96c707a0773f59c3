using Microsoft.Win32;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Checks, as a module starts, that the DSS codec's licence and filters are registered (the
    /// codec registration tool writes them); a module without them still plays through its own
    /// player, so the check only logs what is missing.
    /// </summary>
    public static class CodecFilterChecker
    {
        private const string CodecKey = @"SOFTWARE\Minoza\DSSPlayerPro\Codec";

        public static bool CheckCodecAndFilterRegistered()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(CodecKey))
            {
                if (key == null || key.ValueCount == 0)
                {
                    Log.Output(Log.LogType.Warn, "CodecFilterChecker", "CheckCodecAndFilterRegistered", "コーデックが登録されていない({0})", CodecKey);
                    return false;
                }
            }
            return true;
        }
    }
}
