using System;

namespace olydvmgr
{
	/// <summary>
	/// General menu settings of a recorder (media, beep, LED, display, clock, author ID). Part of
	/// the older device manager (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface IOLDMGeneralMenuInfo3
	{
		uint Version { get; }
		byte ActiveMediaSetting { get; set; }
		void Flush();
		byte BeepSetting { get; set; }
		byte LEDSetting { get; set; }
		byte BacklightSetting { get; set; }
		byte LcdContrastSettting { get; set; }
		byte LcdDispLanguage { get; set; }
		byte DateDispMode { get; set; }
		byte TimeDispMode { get; set; }
		byte Volume { get; set; }
		DateTime ClockData { get; set; }
		byte UsbClassSetting { get; set; }
		byte AutoDownloadEnable { get; set; }
		byte UsbChargeEnable { get; set; }
		byte PowerSaveTimerSetting { get; set; }
		byte ExternalMic { get; set; }
		ushort AuthorIDSize { get; }
		string AuthorID { get; set; }
		void Set();
		void Reset();
	}
}
