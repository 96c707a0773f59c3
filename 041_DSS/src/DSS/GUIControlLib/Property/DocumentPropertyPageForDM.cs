using DSS.UtilityLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// DocumentファイルのProperty情報を扱うクラス(文書校正者用）
    /// </summary>
    public class DocumentPropertyPageForDM : DocumentFilePropertyPage
    {
    }
}
