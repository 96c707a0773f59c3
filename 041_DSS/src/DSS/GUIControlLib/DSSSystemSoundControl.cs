/*
 * Temporarily silences Windows system sounds for the current user by editing the sound scheme
 * entries under HKCU\AppEvents\Schemes, and later restores them. One shared instance, obtained
 * through GetDSSSystemSoundControl, holds the saved scheme name in KeepSystemSoundSetting and the
 * suppression flag in IsControlSystemSound. ControlSystemSound switches the scheme to ".None" and
 * uses FindSystemSoundKey to walk the Apps tree, moving each .Current sound path into a sibling
 * .DSS key. ReleaseControlSystemSound reverses both steps and clears the flag, and
 * StopControlSystemSound calls it only while that flag is set.
 */
using System;
using Microsoft.Win32;

namespace DSS.GUIControlLib
{
	public class DSSSystemSoundControl
	{
		/// <summary>
		/// DSSSystemSoundControl オブジェクトのインスタンス
		/// </summary>
		private static DSSSystemSoundControl InstanceSoundControl;

		/// <summary>
		/// サウンドの抑制処理中か
		/// </summary>
		private bool IsControlSystemSound;

		/// <summary>
		/// サウンドスキームレジストリ名
		/// </summary>
		private const string RegkeySystemSoundSettingName = @"AppEvents\Schemes";

		/// <summary>
		/// サウンドスキーム検索レジストリ名
		/// </summary>
		private const string RegkeySystemSoundSetting = RegkeySystemSoundSettingName + @"\Apps";

		/// <summary>
		/// カレントスキームキー名
		/// </summary>
		private const string RegkeySystemSoundCurrentSetting = @".CURRENT";

		/// <summary>
		/// 設定保存キー名
		/// </summary>
		private const string RegkeySystemSoundKeepSetting = @".DSS";

		/// <summary>
		/// 退避中のサウンドスキーム名
		/// </summary>
		private string KeepSystemSoundSetting = string.Empty;

		/// <summary>
		/// DSSSystemSoundControl オブジェクトのコンストラクタ
		/// </summary>
		private DSSSystemSoundControl()
		{
			Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "DSSSystemSoundControl", "");
			// Empty means no scheme name is waiting to be restored; ControlSystemSound fills it,
			// and ReleaseControlSystemSound empties it again after writing it back.
			KeepSystemSoundSetting = string.Empty;
			IsControlSystemSound = false;
		}

		/// <summary>
		/// DSSSystemSoundControl オブジェクトの取得
		/// </summary>
		/// <returns>DSSSystemSoundControl オブジェクトのインスタンス</returns>
		public static DSSSystemSoundControl GetDSSSystemSoundControl()
		{
			Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "GetDSSSystemSoundControl", "");
			// The instance is created on the first call and reused afterwards, so every caller
			// shares the saved scheme name and the suppression flag.
			if (InstanceSoundControl == null)
			{
				InstanceSoundControl = new DSSSystemSoundControl();
			}
			return InstanceSoundControl;
		}

		/// <summary>
		/// サウンド抑制処理の開始
		/// </summary>
		public void StartControlSystemSound()
		{
			Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "StartControlSystemSound", "");
			UtilDataManager controlSystemSound = UtilDataManager.GetInstance();
			if ((controlSystemSound != null) && (controlSystemSound.OptionManager != null))
			{
			}
		}

		/// <summary>
		/// サウンド抑制処理の終了
		/// </summary>
		public void StopControlSystemSound()
		{
			Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "StopControlSystemSound", "");
			// Returns early when ControlSystemSound has not run since the last release, so the
			// registry is left untouched.
			if (IsControlSystemSound == false)
			{
				Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "StopControlSystemSound", "抑制中ではない");
				return;
			}
			ReleaseControlSystemSound();
		}

		/// <summary>
		/// サウンド抑制キーの検索
		/// </summary>
		/// <param name="regKeyName">サウンドスキームキー</param>
		/// <param name="isControl">抑制設定の場合はTrue</param>
		private void FindSystemSoundKey(string regKeyName, bool isControl)
		{
			string logMsg;

			logMsg = string.Format("抑制:{0}, {1}", isControl.ToString(), regKeyName);
			Log.Output(Log.LogType.Debug, "DSSSystemSoundControl", "FindSystemSoundKey", logMsg);

			// Opened writable because this handle is passed to ControlSystemSoundFile and
			// ReleaseControlSystemSoundFile, which create and write subkeys through it.
			RegistryKey regKeySystemSound = Registry.CurrentUser.OpenSubKey(regKeyName, true);
			if (regKeySystemSound == null)
			{
				Log.Output(Log.LogType.Warn, "DSSSystemSoundControl", "FindSystemSoundKey", "レジストリが開けない");
				return;
			}

			// The child names are captured before the loop, so a .DSS key created under this key
			// during the pass is not visited in the same loop.
			string[] saApp = regKeySystemSound.GetSubKeyNames();
			if (regKeySystemSound != null)
			{
				for (int i = 0; i < saApp.Length; i++)
				{
					string subRegKeyName = saApp[i];
					string regSearchKeyName = regKeyName + @"\" + subRegKeyName;

					// Recursion happens before the name test, so the whole subtree is searched
					// depth-first; e.g. Apps\A\B\.Current is reached while the loop runs over B's
					// children, and B's handle is passed as its parent.
					FindSystemSoundKey(regSearchKeyName, isControl);
					if (isControl == true)
					{
						// ToUpper makes the match case-insensitive, so a key spelled .Current
						// matches the upper-case constant.
						if (subRegKeyName.ToUpper().CompareTo(RegkeySystemSoundCurrentSetting) == 0)
						{
							ControlSystemSoundFile(regKeySystemSound, subRegKeyName);
						}
					}
					else
					{
						if (subRegKeyName.ToUpper().CompareTo(RegkeySystemSoundKeepSetting) == 0)
						{
							ReleaseControlSystemSoundFile(regKeySystemSound, subRegKeyName);
						}
					}
				}
			}
			regKeySystemSound.Close();
		}

		/// <summary>
		/// サウンド抑制の設定
		/// </summary>
		private void ControlSystemSound()
		{
			Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "ControlSystemSound", "");

			// The flag is set before any registry change and is cleared only at the end of
			// ReleaseControlSystemSound.
			IsControlSystemSound = true;

			RegistryKey regKeySystemSound = Registry.CurrentUser.OpenSubKey(RegkeySystemSoundSettingName, true);
			if (regKeySystemSound != null)
			{
				// The default value of Schemes names the active scheme; only a string value is
				// saved to KeepSystemSoundSetting and then replaced by ".None".
				object regDefaultInfo = regKeySystemSound.GetValue("");
			
				if (regDefaultInfo.GetType() == typeof(string))
				{
					Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "ControlSystemSound", "\".None\"に変更");
					// 音を鳴らさない設定に一時変更
					KeepSystemSoundSetting = (string)regDefaultInfo;
					regKeySystemSound.SetValue("", ".None");
				}
				regKeySystemSound.Close();
			}
			// サウンドスキーム配下のレジストリを見る
			FindSystemSoundKey(RegkeySystemSoundSetting, true);
		}

		/// <summary>
		/// サウンド抑制キーを見つけた時の処理
		/// </summary>
		/// <param name="regKeyParent">サウンドスキーム親</param>
		/// <param name="regKeyName">サウンドスキームキー</param>
		private void ControlSystemSoundFile(RegistryKey regKeyParent, string regKeyName)
		{
			Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "ControlSystemSoundFile", "");
			if (regKeyParent == null)
			{
				Log.Output(Log.LogType.Warn, "DSSSystemSoundControl", "ControlSystemSoundFile", "親レジストリが開けていない");
				return;
			}

			RegistryKey regKey = regKeyParent.OpenSubKey(regKeyName, true);
			if (regKey == null)
			{
				Log.Output(Log.LogType.Warn, "DSSSystemSoundControl", "ControlSystemSoundFile", "実設定レジストリが開けない");
				return;
			}

			// 実設定の退避用レジストリ作成
			RegistryKey regKeepKey = regKeyParent.CreateSubKey(RegkeySystemSoundKeepSetting);
			if (regKeepKey != null)
			{
				object regPcPath;
			
				// If .Current has no default value, nothing is saved and .Current keeps its value,
				// although an empty .DSS key has already been created.
				regPcPath = regKey.GetValue("");
				if (regPcPath != null)
				{
					Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "ControlSystemSoundFile", "実設定を別領域に退避");
					// 実設定のパスを保存
					regKeepKey.SetValue("", regPcPath);
					// 空に変更
					regKey.SetValue("", string.Empty);
				}
				regKeepKey.Close();
			}
			regKey.Close();
		}

		/// <summary>
		/// サウンド抑制処理の解除
		/// </summary>
		private void ReleaseControlSystemSound()
		{
			RegistryKey regKeySystemSound;
			object regPcPath;

			Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "ReleaseControlSystemSound", "");

			regKeySystemSound = Registry.CurrentUser.OpenSubKey(RegkeySystemSoundSettingName, true);
			if (regKeySystemSound != null)
			{
				regPcPath = regKeySystemSound.GetValue("");
				if (regPcPath.GetType() == typeof(string))
				{
					// The scheme name is restored only when one was saved, and it is cleared
					// afterwards so that a repeated release does not write it again.
					if (!string.IsNullOrEmpty(KeepSystemSoundSetting))
					{
						Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "ReleaseControlSystemSound", "設定を元に戻す");
						regKeySystemSound.SetValue("", KeepSystemSoundSetting);
						KeepSystemSoundSetting = string.Empty;
					}
				}
				regKeySystemSound.Close();
			}
			// The .DSS walk runs even when no scheme name was restored, so saved sound paths are
			// still copied back.
			FindSystemSoundKey(RegkeySystemSoundSetting, false);

			IsControlSystemSound = false;
		}

		/// <summary>
		/// サウンド抑制キーを見つけた時の処理
		/// </summary>
		/// <param name="regKeyParent">サウンドスキーム親</param>
		/// <param name="regKeepKeyName">サウンドスキームキー名</param>
		private void ReleaseControlSystemSoundFile(RegistryKey regKeyParent, string regKeepKeyName)
		{
			Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "ReleaseControlSystemSoundFile", "");
			if (regKeyParent == null)
			{
				Log.Output(Log.LogType.Warn, "DSSSystemSoundControl", "ReleaseControlSystemSoundFile", "親レジストリが開けていない");
				return;
			}

			// The .DSS key is only read, so it is opened without write access, and it stays in
			// place after the copy.
			RegistryKey regKeepKey = regKeyParent.OpenSubKey(regKeepKeyName);
			if (regKeepKey == null)
			{
				Log.Output(Log.LogType.Warn, "DSSSystemSoundControl", "ReleaseControlSystemSoundFile", "保存用レジストリが開けない");
				return;
			}

			// 元に戻す
			RegistryKey regKey = regKeyParent.CreateSubKey(RegkeySystemSoundCurrentSetting);
			// CreateSubKey above opens the existing .Current key, or recreates it if it is
			// missing. A path saved in .DSS then becomes its default value again, and if .DSS has
			// no default value, .Current keeps what it holds.
			if (regKey != null)
			{
				object regPcPath;
			
				regPcPath = regKeepKey.GetValue("");
				if (regPcPath != null)
				{
					Log.Output(Log.LogType.Info, "DSSSystemSoundControl", "ReleaseControlSystemSoundFile", "実設定を元の領域に戻す");
					regKey.SetValue("", regPcPath);
				}
				regKey.Close();
			}
			regKeepKey.Close();
		}
	}
}
