/*
 * Supplies its LicChecker base with a fixed eight-element array, created fresh on each get.
 */
namespace DSS.GUIControlLib
{
  /// <summary>
  /// ライセンスチェッカクラス。
  /// </summary>
  class R6LicChecker : LicChecker
  {
    protected override int[] d
    {
      get
      {
        return new int[] { 0, 0, 0, 0, 0, 0, 0, 0 };
      }
    }
  }
}
