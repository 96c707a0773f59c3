namespace DSS.GUIControlLib
{
	/// <summary>
	/// Dictationファイルの保存場所が変更された時に呼ばれるメソッドを表します。
	/// </summary>
	/// <param name="sender">UtilDataManager</param>
	/// <param name="e">ファイルを移動するかどうか</param>
	public delegate void DictationMoveEventHandler(object sender, MoveEventArgs e);
}
