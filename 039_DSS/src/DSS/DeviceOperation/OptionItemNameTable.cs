namespace DSS.DeviceOperation
{
	/// <summary>
	/// OPTION登録テーブル設定の管理用クラスです。
	/// </summary>
	public class OptionItemNameTable
	{
		/// <summary>
		/// データバージョンです。
		/// </summary>
		public uint						version				= 0x00000000;

		/// <summary>
		/// 設定可能最大数です。
		/// </summary>
		public ushort					maxCount;

		/// <summary>
		/// オプション名が入るバイト数です。
		/// </summary>
		public ushort					optionItemSize;

		/// <summary>
		/// 登録されているオプション数です。
		/// </summary>
		public ushort					registeredCount;

		/// <summary>
		/// 追加・削除設定を行います。<br/>
		/// true:OPTION追加 / false:OPTION削除
		/// </summary>
		public bool						input;

		/// <summary>
		/// 登録・削除設定を行います。<br/>
		/// OPTION1 ～ OPTION32 のうち登録削除するオプションを指定してください。<br/>
		/// 複数のビット指定で一度に複数登録削除できます。
		/// </summary>
		public uint						registration;

		/// <summary>
		/// オプション名のリストです。
		/// </summary>
		public string[]					optionItemNameList;
	}
}
