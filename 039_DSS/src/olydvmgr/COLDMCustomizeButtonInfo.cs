using System;

namespace olydvmgr
{
	/// <summary>
	/// Dealer option: the functions assigned to a recorder's buttons. Part of the older device
	/// manager (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface COLDMCustomizeButtonInfo
	{
		uint Version { get; }
		byte NumOfCustomizeEnableButton { get; }
		ushort get_ButtonID(ushort index);
		byte get_ShortPush(ushort index);
		byte get_ContinuousPush(ushort index);
		byte get_UsbMode1(ushort index);
		byte get_UsbMode2(ushort index);
	}
}
