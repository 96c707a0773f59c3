/*
 * Holds the MUSIC mode display setting as a data version and a playback display mode.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// MUSICモードの表示設定を行います。
	/// </summary>
	public class MusicDisplayInfo : ICloneable
	{
		/// <summary>データバージョンです。</summary>
		public uint						version;

		/// <summary>再生中のディスプレイ表示設定を行います。</summary>
		public DSS.DeviceOperation.DispModePlay			modePlay;

		#region ICloneable メンバ

		/// <summary>戻り値は、MusicDisplayInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			// Both fields are copied by value, so MemberwiseClone alone produces an independent
			// copy.
			return this.MemberwiseClone();
		}

		#endregion	ICloneable メンバ
	}
}
