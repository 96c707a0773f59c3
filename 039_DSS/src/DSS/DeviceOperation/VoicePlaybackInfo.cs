/*
 * Holds the voice playback settings: play mode, speed mode with slow and fast speeds, back and
 * forward skip intervals and their maximum, REW behaviour, skip interval mode, noise cancel and
 * voice filter, together with a data version. The speed fields take PlaySpeed codes, where the
 * value is the speed times 8.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// 音声再生情報の型を定義しています。
	/// </summary>
	public class VoicePlaybackInfo : ICloneable
	{
		#region メンバ

		/** <summary>データバージョンです。</summary> */
		public uint version = 0x00000000;

		/** <summary>音声再生モードを指定します。</summary> */
		public DSS.DeviceOperation.PlayMode voicePlayMode;

		/** <summary>再生時の再生速度モードを指定します。</summary> */
		public DSS.DeviceOperation.PlaySpeedMode playSpeedMode;
		
		/** <summary>スロー再生時の再生速度を指定します。</summary> */
		public DSS.DeviceOperation.PlaySpeed slowPlayMode;
		
		/** <summary>ファスト再生時の再生速度を指定します。</summary> */
		public DSS.DeviceOperation.PlaySpeed fastPlayMode;
		
		/** <summary>バックスキップ移動時間を指定します。</summary> */
		public ushort backSkipInterval;
		
		/** <summary>REWボタン押下時の動作モードを指定します。</summary> */
		public DSS.DeviceOperation.RewMode setRewMode;
		
		/** <summary>前送りスキップ時間を指定します。</summary> */
		public ushort forwardSkipInterval;
		
		/** <summary>指定対象となるファイルに設定できる最大スキップ間隔です。</summary> */
		public byte maxSkipInterval;
		
		/** <summary>スキップ間隔を再生中に指定するかどうか設定します。</summary> */
		public DSS.DeviceOperation.SkipInterval skipIntervalMode;
		
		/** <summary>雑音カットモードを指定します。</summary> */
		public DSS.DeviceOperation.NoiseCancelMode noiseCancel;
		
		/** <summary>声の高さ調整モードを指定します。</summary> */
		public DSS.DeviceOperation.OnOffSetting voiceFilter;

		#endregion

		#region ICloneable メンバ

		/// <summary>戻り値は VoicePlaybackInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			// The class has no array fields, so a single MemberwiseClone is the whole copy and no
			// per-field duplication is needed.
			return this.MemberwiseClone();
		}

		#endregion	ICloneable メンバ
	}

}
