/*
 * Holds the alarm settings as parallel arrays, with one element per alarm slot, along with the
 * number of registered alarms and a data version. Clone returns a copy in which every non-null
 * array is a separate array, so changing elements on the copy leaves the original unchanged.
 * Nothing in this class ties the array lengths to numOfAlarmSetup or to one another, so each list
 * is copied at whatever length it has.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// アラーム情報の型を定義しています。
	/// </summary>
	public class AlarmPlaybackInfo : ICloneable
	{
		#region メンバ

		/** <summary>データバージョンです。</summary> */
		public uint version = 0x00000000;

		/** <summary>登録されたアラーム数です。</summary> */
		public ushort numOfAlarmSetup;
		
		/** <summary>各アラームの有効・無効設定のリストです。登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public OnOffSetting[] enableList;

		/** <summary>各アラームの動作スケジュール設定のリストです。登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public DSS.DeviceOperation.Schedule[] scheduleList;
		
		/** <summary>各アラームを動作させる日の設定値のリストです。登録可能最大数の配列を、正の方向に拡張して設定に使用してください。
		 * 年月日の年は4桁表示で2002年以降を、月は1～12、日は1～31を設定してください。
		 * e.g.)<br/>
		 * System.DateTime info = new System.DateTime(2003, 6, 1);
		 * </summary>
		 */
		public DateTime[] setupDateList;

		/** <summary>各アラームの動作アラーム音量設定のリストです。登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public byte[] volumeList;

		/** <summary>各アラームの動作アラーム音設定のリストです。登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public DSS.DeviceOperation.AlarmSoundKind[] kindList;

		/** <summary>各アラームに指定されたフォルダ番号のリストです。登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public DeviceVoiceFolderNo[] playFolderList;

		/** <summary>各アラームに指定されたファイル名のリストです。登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public string[] playFileNameList;

		#endregion

		#region ICloneable メンバ

		/// <summary>戻り値は AlarmPlaybackInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			// MemberwiseClone copies every field, but the array fields still point at the
			// original's arrays, so the lines below replace each of them.
			AlarmPlaybackInfo info = (AlarmPlaybackInfo)this.MemberwiseClone();
			// Array.Clone makes a new array of the same length holding the same elements. A null
			// list is skipped and stays null in the copy.
			if (enableList != null) info.enableList		= (OnOffSetting[])enableList.Clone();
			if (scheduleList != null) info.scheduleList	= (Schedule[])scheduleList.Clone();
			if (setupDateList != null) info.setupDateList	= (DateTime[])setupDateList.Clone();
			if (volumeList != null) info.volumeList		= (byte[])volumeList.Clone();
			if (kindList != null) info.kindList		= (AlarmSoundKind[])kindList.Clone();
			// The strings themselves stay shared, which causes no trouble because a string cannot
			// be changed in place.
			if (playFileNameList != null) info.playFileNameList	= (string[])playFileNameList.Clone();
			if (playFolderList != null) info.playFolderList	= (DeviceVoiceFolderNo[])playFolderList.Clone();
			// Returned as object to satisfy ICloneable, so callers cast it back to
			// AlarmPlaybackInfo.
			return info;
		}

		#endregion	ICloneable メンバ
	}
}
