namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// RecMic/DirectRec のアプリケーション制御詳細UC：直接録コモンアプリ用のボタン割り当て（基底クラスの
    /// 一覧）を、機種のオプション設定の DirectRec 要素で扱う。
    /// </summary>
    public class DeviceDirectrecDirectrecAppDetailUC : DeviceDirectrecCommonAppDetailUC
    {
    }
}
