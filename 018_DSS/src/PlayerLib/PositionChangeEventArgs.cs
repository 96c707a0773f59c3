/*
 * Bundles mutable fields for a playback position change: display offset, an optional play request
 * with a relative position, and a speed rate.
 */
using System;
using System.Security.Permissions;


using DSS;
using OM = OptionManagement;

namespace DSS.PlayerLib
{
	/// <summary>
	/// 再生位置変更イベント情報を保持するクラス
	/// </summary>
	internal class PositionChangeEventArgs : EventArgs
	{
		internal bool EnableDisplayPosition;
		internal int OffsetForDisplay;

		internal bool SetPlay;
		internal int PlayRelativePosition;

		internal double SpeedRate;

		internal PositionChangeEventArgs()
		{
		}
	}
}
