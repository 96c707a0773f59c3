namespace Minoza.Audio.WCSCore.Util
{
    /// <summary>
    /// How DORVETRO keeps its configuration (registry value ConfigManagementMode: 0 Individual,
    /// 1 AllUsers, 20 SCPManagement; anything else None).
    /// </summary>
    public enum ConfigManagementMode
    {
        None,
        Individual,
        AllUsers,
        SCPManagement,
        Registry,
    }
}
