/*
 * Holds the MUSIC playback settings: play mode, random mode, equalizer mode with five band values,
 * euphony, and three WOW parameters. The two arrays are created at their fixed sizes of 5 and 3,
 * so a new instance is ready to fill by index. Clone gives the copy its own arrays.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// MUSIC再生情報の型を定義しています。
	/// </summary>
	public class MusicPlaybackInfo : ICloneable
	{
		#region メンバ

		/** <summary>データバージョンです。</summary> */
		public uint version = 0x00000000;

		/** <summary>MUSIC再生モードを指定します。</summary> */
		public DSS.DeviceOperation.PlayMode musicPlayMode;

		/** <summary>ランダム再生モードを指定します。</summary> */
		public DSS.DeviceOperation.OnOffSetting randomMode;

		/** <summary>EQ設定モードを指定します。</summary> */
		public DSS.DeviceOperation.EqualizerMode equalizerMode;

		/** <summary>イコライザー設定値配列 (-9～9)<br/>配列要素数(5)</summary> */
		public byte[] equalizerSettingList = new byte[5];
		
		/** <summary>ユーフォニー設定を指定します。</summary> */
		public DSS.DeviceOperation.EuphonySetting euphony;

		/// <summary>WOW技術の各パラメータの設定値<br/>配列要素数(3)</summary>
		public WowParameter[] wowParamList	= new WowParameter [3];

		#endregion

		#region ICloneable メンバ

		/// <summary>戻り値は MusicPlaybackInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			// MemberwiseClone leaves both arrays shared with the original, so the next two lines
			// give the copy separate ones.
			MusicPlaybackInfo info = (MusicPlaybackInfo)this.MemberwiseClone();
			// The check matters only if a caller replaced the array with null. In that case the
			// copy keeps null as well.
			if (equalizerSettingList != null) info.equalizerSettingList	= (byte[])equalizerSettingList.Clone();
			if (wowParamList != null) info.wowParamList			= (WowParameter[])wowParamList.Clone();
			// Returned as object, so callers cast it back to MusicPlaybackInfo.
			return info;
		}

		#endregion	ICloneable メンバ
	}
}
