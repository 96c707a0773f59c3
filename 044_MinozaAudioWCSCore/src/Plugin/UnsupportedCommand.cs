/*
 * Command whose Execute does nothing, so Result keeps its initial ErrorNotSupportedCommand value;
 * it uses the basic-info request and response types and reports version 1.0.
 */
namespace Minoza.Audio.WCSCore.Plugin
{
	using Common;

	/// <summary>
	/// 未実装のコマンド
	/// </summary>
	class UnsupportedCommand : AbstractWCSCommand<RequestBasicInfo, ResponseBasicInfo>
	{
		/// <summary>
		/// 遠隔操作のバージョン。
		/// </summary>
		public override string CommandVersion
		{
			get
			{
				return "1.0";
			}
		}

		/// <summary>
		/// 結果
		/// </summary>
		public override CommandResult Result { get; protected set; } = CommandResult.ErrorNotSupportedCommand;

		/// <summary>
		/// 実行
		/// </summary>
		protected override void Execute()
		{
		}
	}
}
