namespace DSS.GUIControlLib
{
	/// <summary>
	/// 音声認識・辞書適用の一覧（VRResultGridView、AdaptationWaitingList）に並ぶ行が実装するインターフェースです。
	/// </summary>
	public interface IMelonDataGridViewRow
	{
	}
}
