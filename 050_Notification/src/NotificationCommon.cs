/*
 * Helpers that check whether the transcription or dictation module is in use and find its
 * executable. GetClientApplicationPath first reads a "Path" folder from a per-mode key under
 * HKEY_LOCAL_MACHINE, then falls back to the folder of the running executable. It returns the
 * first candidate file that exists, or null. IsInstalled is just a non-blank test on that result.
 * IsExecuting treats a null authorization from ExecuteAuthorize as "in use".
 */
using System;
using Microsoft.Win32;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using DSS.WorkflowLib;

namespace Notification
{
    /// <summary>
    /// NotificationCommon
    /// </summary>
    static class NotificationCommon
    {
        /// <summary>
        /// Mode selects one of these keys. Each key's "Path" value is expected to name the folder
        /// holding the matching executable.
        /// </summary>
        private const string REGISTRY_KEY_PATH_TM = @"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install";
        private const string REGISTRY_KEY_PATH_DM = @"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install";
        private const string PATH_TRANSCRIPTION_MODULE = "TranscriptionModule.exe";
        private const string PATH_DICTATION_MODULE = "DictationModule.exe";


        /// <summary>
        /// 指定の名前のアプリケーションが使用中であるかを示す
        /// </summary>
        /// <param name="applicationName">アプリケーション名</param>
        /// <returns>true:使用中、false:未使用</returns>
        internal static bool IsExecuting(string applicationName)
        {
            // A non-null authorization counts as "not executing" and is disposed at once by the
            // using block, so the check does not hold on to it.
            bool ret = false;

            using (ExecuteAuthorize authorize = ExecuteAuthorize.GetAuthorize(applicationName))
            {
                if (authorize == null)
                {
                    ret = true;
                }
            }

            return ret;
        }


        /// <summary>
        /// アプリのインストールが正常に行われているかを示す
        /// </summary>
        /// <param name="mode">モード</param>
        /// <returns>true:正常、false:エラー</returns>
        internal static bool IsInstalled(Mode mode)
        {
            // True when either the registry folder or the fallback folder contains the executable.
            return !string.IsNullOrWhiteSpace(NotificationCommon.GetClientApplicationPath(mode));
        }


        /// <summary>
        /// アプリケーションのパスを取得する
        /// </summary>
        /// <param name="mode">モード</param>
        /// <returns>ディレクトリのパス(null or empty:取得失敗)</returns>
        internal static string GetClientApplicationPath(Mode mode)
        {
            // For a Mode other than TM or DM, exeName stays empty. Each candidate then becomes a
            // bare directory path, which File.Exists rejects, so the method returns null.
            string registryKey = string.Empty; //参照するレジストリキー
            string exeName = string.Empty; //実行ファイル名

            switch (mode)
            {
                case Mode.TM:
                    registryKey = REGISTRY_KEY_PATH_TM;
                    exeName = PATH_TRANSCRIPTION_MODULE;
                    break;
                case Mode.DM:
                    registryKey = REGISTRY_KEY_PATH_DM;
                    exeName = PATH_DICTATION_MODULE;
                    break;
            }

            string retPath = null;

            try
            {
                string fileName = Path.GetFileName(Application.ExecutablePath);

                // OpenSubKey returns null for a missing key, which leaves retPath null and leads
                // to the fallback.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(registryKey);

                if (regKey != null)
                {
                    // A missing value gives the empty default. A value that is not a string makes
                    // the cast throw, and that is caught and logged below.
                    retPath = (string)regKey.GetValue("Path", "");

                    regKey.Close();
                }
            }
            catch (Exception e)
            {
                //レジストリの読み込み時点で例外が発生した場合はそのまま終了
                OutLog.Error(MethodInfo.GetCurrentMethod(), string.Empty, e);
            }

            //レジストリからパスの取得に成功した場合は参照できるかを確認する
            if (retPath != null && retPath.Length > 0)
            {
                // For example, a Path value of D:\Tools in TM mode gives
                // D:\Tools\TranscriptionModule.exe.
                retPath = Path.Combine(retPath, exeName);

                //存在を確認できなかった場合は取得失敗
                if (!File.Exists(retPath))
                {
                    retPath = null;
                }
            }
            else
            {
                // Null and empty registry results both collapse to null, so one check below
                // triggers the fallback.
                retPath = null;
            }

            //レジストリからパスの取得に失敗した場合は、旧バージョンとして同じディレクトリにある実行ファイルを参照する
            if (retPath == null)
            {
                // The fallback looks for the module in the same folder as the running program.
                retPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), exeName);

                //存在を確認できなかった場合は取得失敗
                if (!File.Exists(retPath))
                {
                    retPath = null;
                }
            }

            // Null means neither location holds the executable.
            return retPath;
        }
    }
}
