/*
 * Holds the timer recording settings as parallel arrays with one element per timer slot: on/off,
 * schedule, start and stop times, record mode, sensitivity and folder number, plus the timer count
 * and a data version. No code here checks that the arrays have the same length or match maxTimer.
 * Clone returns a copy whose non-null arrays are separate, so editing the copy's timers leaves the
 * original unchanged.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// タイマー録音情報の型を定義しています。
	/// </summary>
	public class TimerRecordingInfo : ICloneable
	{
		#region メンバ

		/** <summary>データバージョンです。</summary> */
		public uint version = 0x00000000;

		/** <summary>登録されたタイマー録音数です。</summary> */
		public ushort maxTimer;

		/** <summary>各タイマーの有効・無効設定です。<br/>登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public OnOffSetting[] enableList;

		/** <summary>各タイマーの動作スケジュール設定です。<br/>登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public DSS.DeviceOperation.Schedule[] timerScheduleList;

		/** <summary>各タイマーの動作開始時刻（時分のみ）設定です。<br/>登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public DateTime[] startTimeList;

		/** <summary>各タイマーの動作停止時刻（時分のみ）設定です。<br/>登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public DateTime[] stopTimeList;
		
		/** <summary>各タイマーにセットされた録音モードです。<br/>登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public DSS.DeviceOperation.RecMode[] recordModeList;
		
		/** <summary>各タイマーにセットされた録音感度設定です。<br/>登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary> */
		public DSS.DeviceOperation.RecSensitivity[] recSensitivityList;

		/// <summary>各タイマーにセットされたフォルダ番号です。<br/>登録可能最大数の配列を、正の方向に拡張して設定に使用してください。</summary>
		public DeviceVoiceFolderNo[] folderNoList;

		#endregion

		#region ICloneable メンバ

		/// <summary>戻り値は TimerRecordingInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			// MemberwiseClone copies the fields, but every array is still shared until it is
			// replaced below.
			TimerRecordingInfo info = (TimerRecordingInfo)this.MemberwiseClone();
			if (enableList != null) info.enableList		= (OnOffSetting[])enableList.Clone();
			// Each list is copied only when it is non-null. A missing list stays null in the copy.
			if (timerScheduleList != null)
				info.timerScheduleList	= (DSS.DeviceOperation.Schedule[])timerScheduleList.Clone();
			// DateTime is a struct, so the cloned array holds independent time values. Only the
			// hour and minute are meaningful here.
			if (startTimeList != null) info.startTimeList = (DateTime[])startTimeList.Clone();
			if (stopTimeList != null) info.stopTimeList	= (DateTime[])stopTimeList.Clone();
			if (recordModeList != null) info.recordModeList = (DSS.DeviceOperation.RecMode[])recordModeList.Clone();
			if (recSensitivityList != null) info.recSensitivityList = (DSS.DeviceOperation.RecSensitivity[])recSensitivityList.Clone();
			// Array.Clone keeps the length, so slot indexes in the copy line up with the
			// original's.
			if (folderNoList != null) info.folderNoList = (DeviceVoiceFolderNo[])folderNoList.Clone();
			// Returned as object, so callers cast it back to TimerRecordingInfo.
			return info;
		}
		
		#endregion	ICloneable メンバ
	}
}
