namespace DSS.GUIControlLib
{
  /// <summary>
  /// ライセンスチェッカの基底クラス。製品ごとのチェック表を派生クラスが与えます。
  /// </summary>
  abstract class LicChecker
  {
    /// <summary>
    /// 製品ごとのチェック表
    /// </summary>
    protected abstract int[] d
    {
      get;
    }
  }
}
