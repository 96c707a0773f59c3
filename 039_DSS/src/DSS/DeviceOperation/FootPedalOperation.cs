namespace DSS.DeviceOperation
{
	/// <summary>
	/// フットスイッチ機能カスタマイズを行います。
	/// </summary>
	public class FootPedalOperation
	{
		/// <summary>
		/// データバージョンです。
		/// </summary>
		public uint						version;

		/// <summary>
		/// モードボタンに対応する機能です。
		/// </summary>
		public FunctionID mode;

		/// <summary>
		/// 早送りボタンに対応する機能です。
		/// </summary>
		public FunctionID ffButton;
	
		/// <summary>
		/// リスニングボタンに対応する機能です。
		/// </summary>
		public FunctionID listenButton;
	
		/// <summary>
		/// 巻き戻しボタンに対応する機能です。
		/// </summary>
		public FunctionID rewButton;
	}
}
