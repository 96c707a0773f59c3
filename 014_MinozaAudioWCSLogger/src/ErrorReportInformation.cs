namespace Minoza.Audio.WCSLogger
{
	/// <summary>
	/// エラー情報クラス.
	/// </summary>
	public class ErrorReportInformation
	{
		/// <summary>
		/// Minoza Remote API.
		/// </summary>
		public string Olywcsrpc = string.Empty;

		/// <summary>
		/// 機種名.
		/// </summary>
		public string ModelName = string.Empty;

		/// <summary>
		/// シリアルナンバー.
		/// </summary>
		public string SerialNo = string.Empty;

		/// <summary>
		/// Command Name.
		/// </summary>
		public string CommandName = string.Empty;

		/// <summary>
		/// Request ID.
		/// </summary>
		public string Id = string.Empty;

		/// <summary>
		/// Cause of problem.
		/// </summary>
		public string Message = string.Empty;

		/// <summary>
		/// 要因詳細.
		/// </summary>
		public string Remarks = string.Empty;

		/// <summary>
		/// Countermeasure.
		/// </summary>
		public string Countermeasure = string.Empty;
	}
}
