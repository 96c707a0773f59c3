/*
 * Carries the recorder's general menu settings, such as beep, LED, backlight, display, clock,
 * volume, USB, power-save, microphone and media choices, together with the current author ID.
 * activeMediaSetting starts as MediaSetting.UnSupport and authorID as an empty string until a
 * caller fills them.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// 一般メニュー (General Menu) 設定情報クラスです。
	/// </summary>
	public class GeneralMenuInfo : ICloneable
	{
		/// <summary>データバージョンです。</summary>
		public uint version;

		/// <summary>ビープ音の設定を行います。</summary>
		public DSS.DeviceOperation.BeepSoundSetting beepSetting;

		/// <summary>状態表示用LEDの設定を行います。</summary>
		public DSS.DeviceOperation.OnOffSetting ledSetting;

		/// <summary>バックライトの動作の設定を行います。</summary>
		public DSS.DeviceOperation.OnOffSetting backlightSetting;

		/// <summary>液晶ディスプレイのコントラストの設定を行います。</summary>
		public byte lcdContrastSetting;

		/// <summary>液晶ディスプレイの表示言語の設定を行います。</summary>
		public LanguageSetting lcdDispLanguage;

		/// <summary>年月日表示の設定を行います。</summary>
		public DSS.DeviceOperation.DateFormat dateDispMode;

		/// <summary>時刻表示の設定を行います。</summary>
		public DSS.DeviceOperation.TimeFormat timeDispMode;

		/// <summary>ボリュームの設定を行います。</summary>
		public byte volume;

		/// <summary>クロック設定を行います。</summary>
		public DateTime clockData;

		/// <summary>USB通信モードの設定を行います。</summary>
		public SetModeKind usbClassSetting;

		/// <summary>USBで認識されたときの自動データダウンロードを有効にできます。</summary>
		public DSS.DeviceOperation.OnOffSetting autoDownloadEnable;

		/// <summary>USBで認識されたときのバッテリー（ICレコーダ本体）への充電機能を有効にします。</summary>
		public DSS.DeviceOperation.OnOffSetting usbChargeEnable;

		/// <summary>省電力設定のタイマー設定を行います。</summary>
		public PowerSaveTimer powerSaveTime;

		/// <summary>外部マイクの動作設定を行います。</summary>
		public DSS.DeviceOperation.ExternalMicrophone externalMic;
		
		/// <summary>アクティブのメディア設定を行います。</summary>
		public MediaSetting activeMediaSetting = MediaSetting.UnSupport;

		/// <summary>録音の際に登録する作者IDです。</summary>
		public string					authorID = "";
		/// <summary>作者IDサイズです。</summary>
		public ushort					authorIDSize;

		#region ICloneable メンバ

		/// <summary>戻り値は GeneralMenuInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			// The class has no array fields, so a single MemberwiseClone is the whole copy.
			// Assigning a new authorID on the copy leaves the original's string in place, since
			// only the reference was copied.
			return this.MemberwiseClone();
		}

		#endregion	ICloneable メンバ
	}
}
