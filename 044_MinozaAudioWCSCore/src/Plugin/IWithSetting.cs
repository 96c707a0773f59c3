using Minoza.Audio.WCSCore.Settings;

namespace Minoza.Audio.WCSCore.Plugin
{
    /// <summary>
    /// A request contract that needs the settings to validate itself; the command hands them in
    /// right after the request is parsed.
    /// </summary>
    public interface IWithSetting
    {
        IWCSSettings Settings { get; set; }
    }
}
