/*
 * Holds the voice guidance settings: an on/off switch, the playback speed mode, the slow and fast
 * speeds, and the volume level, together with a data version.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// ボイスガイダンス設定情報クラスです。
	/// </summary>
	public class VoiceGuidanceInfo : ICloneable
	{
		/// <summary>データバージョンです。</summary>
		public uint				version = 0x00000000;

		/// <summary>ボイスガイダンスの設定を行います。</summary>
		public DSS.DeviceOperation.OnOffSetting			enable;

		/// <summary>ボイスガイダンスが有効のときの再生モードを指定します。</summary>
		public DSS.DeviceOperation.PlaySpeedMode		playMode;

		/// <summary>スロー再生時の再生速度を設定します。</summary>
		public DSS.DeviceOperation.PlaySpeed			slowPlaySpeed;
		
		/// <summary>ファスト再生時の再生速度を設定します。</summary>
		public DSS.DeviceOperation.PlaySpeed			fastPlaySpeed;

		/// <summary>ボイスガイダンスの音量を設定します。</summary>
		public DSS.DeviceOperation.VoiceGuidVolume		volumeLevel;

		#region ICloneable メンバ

		/// <summary>戻り値は VoiceGuidanceInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			// There are no array fields, so MemberwiseClone alone produces the copy without any
			// extra duplication step.
			return this.MemberwiseClone();
		}

		#endregion	ICloneable メンバ
	}
}
