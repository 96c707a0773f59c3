/*
 * Plays a sound file on one speaker: Play checks that the file exists, asks GetSpeakerName for a
 * device and hands both to a SimplePlayer. GetSpeakerName prefers the speaker name saved under the
 * current user's registry key when that speaker is among the connected devices, and otherwise
 * falls back to the system default speaker. Each failure is written to PlayerLog and ends the call
 * quietly, so callers get no result or exception to check.
 */
using DSS.PlayerLib;
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
namespace DssAppCore.Player
{
    /// <summary>
    /// 再生処理の機能を提供します。
    /// </summary>
    public class EasyPlayer
    {
        /// <summary>レジストリ情報（HKCU） スピーカー設定サブキー</summary>
        private const string AudioSubKeyName = @"Software\Minoza\ODMSR8\Audio";

        /// <summary>レジストリ情報（HKCU） 選択中スピーカーのデバイス名</summary>
        private const string SelectedSpeakerValueName = "SelectedSpeaker";

        /// <summary>
        /// 指定した音声ファイルを再生します。
        /// </summary>
        /// <param name="soundFilePath">再生する音声ファイルのパス</param>
        public static void Play(string soundFilePath)
        {
            // The catch below turns any exception from the lookup or the player into a log entry,
            // so a failed playback shows up only in the log.
            try
            {
                // 音声ファイルの存在チェック
                if (!File.Exists(soundFilePath))
                {
                    PlayerLog.Error(MethodBase.GetCurrentMethod(), "[{0}] is not exist.", soundFilePath);
                    return;
                }

                // スピーカー名の取得
                string speakerName = GetSpeakerName();
                // GetSpeakerName gives an empty string when no speaker is connected or the lookup
                // throws, and the null check also covers a null default name; in each case no
                // player is created.
                if (string.IsNullOrEmpty(speakerName))
                {
                    PlayerLog.Error(MethodBase.GetCurrentMethod(), "EasyPlayer.GetSpeakerName() is null or emply.");
                    return;
                }

                // ログ出力
                PlayerLog.Info(MethodBase.GetCurrentMethod(), "Player Name=[{0}]", speakerName);
                PlayerLog.Info(MethodBase.GetCurrentMethod(), "Sound File=[{0}]", soundFilePath);

                // 音声ファイル再生
                var player = new SimplePlayer();
                player.SetSpeakerDevice(speakerName); // スピーカー設定
                player.OpenFile(soundFilePath); // 音声ファイルを開く
                player.PlayAfterClose = true; // 再生完了時に自動でファイルを閉じるように設定
                player.Play();  // 再生開始
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        /// <summary>
        /// 再生するスピーカー名を取得します。
        /// </summary>
        /// <returns>再生するスピーカー名</returns>
        private static string GetSpeakerName()
        {
            try
            {
                // Null when the registry key or value is missing or unreadable; string.Compare
                // then reports no match with any device name, so the default speaker is used.
                string selectedSpeakerName = GetSelectedSpeakerName();
                string[] speakerNames = AudioUtilities.GetSpeakerDevices();

                if (speakerNames == null || speakerNames.Length == 0)
                {
                    PlayerLog.Warn(MethodBase.GetCurrentMethod(), "接続しているスピーカーがない");
                    return string.Empty;
                }

                foreach (string speakerName in speakerNames)
                {
                    // The match ignores case and the registry spelling is returned, so a saved
                    // "speakers" matches a device listed as "Speakers".
                    if (string.Compare(selectedSpeakerName, speakerName, true) == 0)
                    {
                        // レジストリの選択中スピーカーがパソコンに接続している場合、そのスピーカー名を返します。
                        return selectedSpeakerName;
                    }
                }

                // 上記以外の場合、パソコンのデフォルトのスピーカー名を返します。
                return AudioUtilities.GetDefaultSpeakerName();
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// レジストリによって選択されたスピーカー名を取得します。
        /// </summary>
        /// <returns>
        /// 選択されたスピーカー名。
        /// 取得に失敗した場合は、nullを返します。
        /// </returns>
        private static string GetSelectedSpeakerName()
        {
            RegistryKey audioSubKey = null;

            try
            {
                // サブキーを開く
                audioSubKey = Registry.CurrentUser.OpenSubKey(AudioSubKeyName);
                if (audioSubKey == null)
                {
                    PlayerLog.Error(MethodBase.GetCurrentMethod(), "Registry.CurrentUser.OpenSubKey() is null. subKey=[{0}]", AudioSubKeyName);
                    return null;
                }

                // GetValue returns null when the value is absent; a value stored as a non-string
                // type makes the cast throw, and the catch turns that into null.
                return (string)audioSubKey.GetValue(SelectedSpeakerValueName);
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                return null;
            }
            finally
            {
                // The finally block closes the key on every exit, including the early return and
                // the exception path.
                if (audioSubKey != null)
                {
                    audioSubKey.Close();
                }
            }
        }

    }
}
