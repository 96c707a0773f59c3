namespace DSS.PlayerLib
{
	/// <summary>
	/// The results the player's edit and move commands return, as the shared result codes.
	/// </summary>
	internal static class DSSResult
	{
		internal const ResultCode OK = ResultCode.Success;
		internal const ResultCode InvalidOperation = ResultCode.ErrorExecutionRestriction;
		internal const ResultCode CommandError = ResultCode.ErrorAudio;
		internal const ResultCode InternalError = ResultCode.Error;
		internal const ResultCode ArgumentOutOfRange = ResultCode.ErrorInvalidArgument;
		internal const ResultCode PositionNotFound = ResultCode.ErrorNoFound;
	}
}
