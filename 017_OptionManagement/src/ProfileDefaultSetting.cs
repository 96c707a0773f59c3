namespace OptionManagement
{
    /// <summary>
    /// Whether a mail profile is the default one (CfgMfEmailProfile.uiProfileDefault).
    /// </summary>
    public enum ProfileDefaultSetting : uint
    {
        PROFILE_DEFAULT_OFF = 0,
        PROFILE_DEFAULT_ON = 1,
    }
}
