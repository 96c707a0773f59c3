namespace DSS.GUIControlLib
{
	/// <summary>
	/// 機器、フットスイッチ／ペダルから押下されたボタンの変換種別です。
	/// </summary>
	public enum EventConvertType
	{
		/// <summary>コマンドを持たない機器ボタン</summary>
		DeviceButton,
		/// <summary>機器ボタンに割り当てられたコマンド</summary>
		ButtonCommand,
		/// <summary>フットスイッチ／ペダルのコマンド</summary>
		PedalCommand
	}
}
