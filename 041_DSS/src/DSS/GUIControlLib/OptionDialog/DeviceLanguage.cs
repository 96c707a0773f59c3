/*
 * Maps each device display language stored in the options onto the device's own LanguageSetting
 * value. Because the values match, a stored value can be cast straight to LanguageSetting and back
 * without a lookup table.
 */
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// オプションに保存するデバイスの表示言語（値はデバイスの言語設定と同じ）
    /// </summary>
    public enum DeviceLanguage : uint
    {
        JApanese = LanguageSetting.Japanese,
        English = LanguageSetting.English,
        French = LanguageSetting.French,
        German = LanguageSetting.German,
        Italian = LanguageSetting.Italian,
        Spanish = LanguageSetting.Spanish,
        SimplifiedChinese = LanguageSetting.Chinese,
        Polish = LanguageSetting.Polish,
        Portuguese = LanguageSetting.Portuguese,
        Arabic = LanguageSetting.Arabic,
        Catalan = LanguageSetting.Catalan,
    }
}
