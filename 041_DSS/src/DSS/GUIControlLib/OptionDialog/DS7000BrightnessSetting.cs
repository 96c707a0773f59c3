/*
 * Three brightness levels numbered 1 to 3; no member has the value 0.
 */
namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// DS-7000 の表示の明るさ（デバイス設定ファイルに書く値）
    /// </summary>
    public enum DS7000BrightnessSetting
    {
        Normal = 1,
        Bright = 2,
        Brighter = 3,
    }
}
