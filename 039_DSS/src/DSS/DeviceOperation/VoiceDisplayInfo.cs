/*
 * Holds the voice mode display settings: a data version plus the display modes used during
 * playback and during recording.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// 音声モードの表示設定を行います。
	/// </summary>
	public class VoiceDisplayInfo : ICloneable
	{
		/// <summary>データバージョンです。</summary>
		public uint version = 0x00000000;

		/// <summary>音声モード再生中のディスプレイ表示設定を行います。</summary>
		public DSS.DeviceOperation.DispModePlay	modePlay;

		/// <summary>音声モード録音中のディスプレイ表示設定を行います。</summary>
		public DSS.DeviceOperation.DispModeRec	modeRec;

		#region ICloneable メンバ

		/// <summary>戻り値は VoiceDisplayInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			// Every field is an enum or a number, so MemberwiseClone already yields an independent
			// copy.
			return this.MemberwiseClone();
		}

		#endregion	ICloneable メンバ
	}
}
