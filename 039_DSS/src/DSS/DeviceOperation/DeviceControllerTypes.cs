using System;

namespace DSS.DeviceOperation
{
	// ※※※※※※※※※※※※※※※※※※
	// ※ DeviceOperation Version 2.1.1.0 ※
	// ※※※※※※※※※※※※※※※※※※

	#region オーディオ情報クラス

	/// <summary>
	/// オーディオ情報クラスです。
	/// </summary>
	public class AudioInformation
	{
		/// <summary>マイク入力感度を指定します。</summary>
		public AudioRecSense micSense;
		/// <summary>録音中のLED動作モードを指定します。</summary>
		public LEDControlMode ledMode;
		/// <summary>録音中のLED動作条件を指定します。</summary>
		public LEDSwitchCondition ledSwitch;
	}

	#endregion

	#region ストレージ操作クラス

	/// <summary>
	/// ストレージ操作クラスです。
	/// </summary>
	public class StorageOperation
	{
		/// <summary>登録されている最大ボリューム数を返します。</summary>
		public uint maxVolume;

		/// <summary>
		/// 取得したボリューム名の配列を返します。<br/>
		/// 配列の添字は、SetTargetVolume の引数に設定して、動作対象とするボリュームを切替えるときに指定してください。
		/// </summary>
		public string[] volumeNameList;

		/// <summary>対応フォーマット形式を返します。</summary>
		public uint supportFormat;

		/// <summary>カードの装着状態を返します。</summary>
		public uint cardStat;
	}

	#endregion

	#region DVR設定クラス

	/// <summary>
	/// DVR設定クラスです。
	/// </summary>
	public class DVRConfiguration
	{
		/// <summary>
		/// フォルダ名の配列です。<br />
		/// 配列の添字は、SetTargetFolder の引数に設定して、動作対象とする録音ファイル格納先を切替えるときに指定してください。
		/// </summary>
		public string[] folderNameList;		// フォルダ名の設定

		/// <summary>DVRの日時を返します。</summary>
		public DateTime dateAndTime;

		/// <summary>アクセス元ソフトが認識しているDVRの対応ジョブ数を返します。</summary>
		public uint jobNumber;

		/// <summary>ダウンロード、アップロードの進捗状況を返します。</summary>
		public byte downloadProgress;

		/// <summary>DVRのDSSユーザID。</summary>
		public string userID = "";

		/// <summary>DVRのDSSシリアルID。</summary>
		public string serialID = "";

	}

	#endregion

	/// <summary>
	/// 自動ロック機構クラス。
	/// </summary>
	public class AutoCriticalSectionInvoke : IDisposable
	{
		/// <summary>
		/// Stays false when IncrementRefInvoke returns 0. Callers should check IsEnable before
		/// relying on the lock.
		/// </summary>
		private bool enable = false;

		/// <summary>
		/// AutoCriticalSectionInvokeクラスが有効かどうかを取得します。
		/// </summary>
		public bool IsEnable()
		{
			  return enable;
		}

		/// <summary>
		/// AutoCriticalSectionInvoke クラスのインスタンスを初期化し、DeviceController.IncrementRefInvoke()を呼び出します。
		/// </summary>
		public AutoCriticalSectionInvoke()
		{
			// A return of 0 marks the increment as failed. Any other value makes this instance
			// active.
			if(DeviceController.IncrementRefInvoke() == 0){
				enable = false;
			}else{
				enable = true;
			}
		}
		/// <summary>
		/// DeviceController.DecrementRefInvoke()を呼び出します。
		/// </summary>
		void IDisposable.Dispose()
		{
			// Always decrements, even when enable is false, so every construction must be matched
			// by exactly one Dispose. A using block does this.
			DeviceController.DecrementRefInvoke();
		}
	}

}
