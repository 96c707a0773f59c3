namespace DSS.DeviceOperation
{
	/// <summary>
	/// ファンクションキー機能カスタマイズを行います。
	/// </summary>
	public class CustomizeButtonInfo
	{
		/// <summary>
		/// データバージョンです。
		/// </summary>
		public uint						version						= 0x00000000;

		/// <summary>
		/// 有効なボタンの個数です。
		/// </summary>
		public byte						numOfEnableButton;

		/// <summary>
		/// ボタン識別配列です。
		/// </summary>
		public ButtonID[]				buttonIDList;

		/// <summary>
		/// ボタンの短押し機能配列です。<br/>
		/// buttonIDListに対応しています。
		/// </summary>
		public FunctionID[]				shortPushList;

		/// <summary>
		/// ボタンの長押し機能配列です。<br/>
		/// buttonIDListに対応しています。
		/// </summary>
		public FunctionID[]				continuousPushList;

		/// <summary>
		/// メインウィンドウのボタン配列です。<br/>
		/// buttonIDListに対応しています。
		/// </summary>
		public FunctionID[]				mainWindowButtonList;

		/// <summary>
		/// 録音直前ウィンドウボタン配列です。<br/>
		/// buttonIDListに対応しています。
		/// </summary>
		public FunctionID[]				directRecordingWindowButtonList;
	}
}
