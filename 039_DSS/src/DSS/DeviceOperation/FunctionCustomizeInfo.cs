namespace DSS.DeviceOperation
{
	/// <summary>
	/// 機能設定を行います。
	/// </summary>
	public class FunctionCustomizeInfo
	{
		/// <summary>
		/// データバージョンです。
		/// </summary>
		public uint						version				= 0x00000000;

		/// <summary>
		/// フォルダ数の最大数です。
		/// </summary>
		public byte						maxVoiceFolder;

		/// <summary>
		/// グリーティングメッセージの設定をします。
		/// </summary>
		public GreetingMessageSetting	greetingMessage;

		/// <summary>
		/// 電源オン時の作者ID設定を行います。
		/// </summary>
		public bool				powerOnAuthorID;

		/// <summary>
		/// 省電力移行開始秒数を設定します。
		/// </summary>
		public byte						powerSaveTime;

		/// <summary>
		/// 省電力移行中に液晶ディスプレイの表示を行わないようにする省電力設定をします。
		/// </summary>
		public bool				powerSaveLCD;

		/// <summary>
		/// アラームの警報レベル設定を行います。
		/// </summary>
		public byte						alarmSpec;

		/// <summary>
		/// 液晶ディスプレイの言語設定を行います。
		/// </summary>
		public LanguageSetting			lcdLanguage;

		/// <summary>
		/// 液晶ディスプレイの表示項目を設定します。
		/// </summary>
		public DisplayItem				lcdDisplay;

		/// <summary>
		/// 優先度表示の有効・無効設定をします。
		/// </summary>
		public bool				priorityDisp;

		/// <summary>
		/// キュー・レビュー再生速度切換点になる秒数を設定します。
		/// </summary>
		public byte						cueRevSpeedUpTime;

		/// <summary>
		/// 新規ファイル作成時に設定する保護機能の設定をします。
		/// </summary>
		public LockSetting				createFileLock;

		/// <summary>
		/// 新規ファイル作成時に設定する再生時の保護機能の設定をします。
		/// </summary>
		public LockSetting				createFilePlayLock;

		/// <summary>
		/// REC（録音ボタン）のカスタマイズを行います。
		/// </summary>
		public RecFunction				recButtonFunc;

		/// <summary>
		/// NEWボタンの機能をカスタマイズします。
		/// </summary>
		public NewButtonFunction		newButtonFunc;
	}
}
