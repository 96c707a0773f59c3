namespace DSS.GUIControlLib
{
	/// <summary>
	/// 更新サービス（ソフトウェア・ファームウェアの更新）の結果
	/// </summary>
	public enum UpdateResult
	{
		/// <summary>成功（更新がある、ダウンロード・実行した）</summary>
		UPDATE_SUCCESS,
		/// <summary>更新はない</summary>
		UPDATE_NONE,
		/// <summary>ユーザーが取り消した</summary>
		UPDATE_CANCEL,
		/// <summary>エラー（設定がない、サーバに接続できない、ファイルがない）</summary>
		UPDATE_ERROR,
	}
}
