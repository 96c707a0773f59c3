/*
 * Holds the voice recording settings: record mode, sensitivity, voice-operated mode, wind filter
 * and DVM level, together with a data version.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// 音声録音情報の型を定義しています。
	/// </summary>
	public class VoiceRecordInfo : ICloneable
	{
		#region メンバ

		/** <summary>データバージョンです。</summary> */
		public uint version = 0x00000000;

		/** <summary>音声録音モードを指定します。</summary> */
		public DSS.DeviceOperation.RecMode voiceRecMode;
		
		/** <summary>録音感度を指定します。</summary> */
		public DSS.DeviceOperation.RecSensitivity recSensitivity;

		/** <summary>音声操作のオン／オフを設定します。</summary> */
		public DSS.DeviceOperation.OnOffSetting vcvaMode;

		/** <summary>風切り音の低減処理のオン／オフを設定します。</summary> */
		public DSS.DeviceOperation.OnOffSetting windFilter;

		/** <summary>録音中のDVM機能の設定を行います。</summary> */
		public DSS.DeviceOperation.DVMSetting dvm;

		#endregion

		#region ICloneable メンバ

		/// <summary>戻り値は VoiceRecordInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			// No array fields are present, so MemberwiseClone alone returns the copy.
			return this.MemberwiseClone();
		}

		#endregion	ICloneable メンバ
	}
}
