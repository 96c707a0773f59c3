namespace DSS.PlayerLib
{
	/// <summary>
	/// Where a position change command is within its current one-second block. A value type: the
	/// command keeps a copy of the previous block's status.
	/// </summary>
	internal struct PositionChangeStatus
	{
		internal int SettingIndex;
		internal int ElapsedTimeInBlock;
		internal int BlockStartPosition;
		internal int BlockEndPosition;
		internal int OffsetPosition;
		internal double PlaySpeed;
	}
}
