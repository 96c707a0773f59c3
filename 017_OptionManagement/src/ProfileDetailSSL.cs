namespace OptionManagement
{
    /// <summary>
    /// Whether a mail profile's server connection uses SSL (CfgMfEmailProfileDetail.uiPortSettingSMTPSSL, uiPortSettingPOPSSL).
    /// </summary>
    public enum ProfileDetailSSL : uint
    {
        DETAIL_NONE = 0,
        DETAIL_USE = 1,
    }
}
