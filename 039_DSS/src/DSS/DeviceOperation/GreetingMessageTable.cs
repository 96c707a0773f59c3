namespace DSS.DeviceOperation
{
	/// <summary>
	/// グリーティングメッセージ設定の管理用クラスです。
	/// </summary>
	public class GreetingMessageTable
	{
		/// <summary>
		/// データバージョンです。
		/// </summary>
		public uint						version				= 0x00000000;

		/// <summary>
		/// グリーティングメッセージ最大数です。
		/// </summary>
		public ushort					maxCount;

		/// <summary>
		/// グリーティングメッセージサイズです。
		/// </summary>
		public ushort					greetingMessageSize;

		/// <summary>
		/// 登録されているグリーティングメッセージ数です。
		/// </summary>
		public ushort					registeredCount;

		/// <summary>
		/// グリーティングメッセージのリストです。
		/// </summary>
		public string[]					greetingMessageList;
	}
}
