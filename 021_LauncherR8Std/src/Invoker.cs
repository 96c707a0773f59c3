/*
 * Starts guide and installer programs whose relative paths are stored in .\Launcher.ini. Invoke
 * lets MakeInvokeCommand map a target to an ini section and key and read the path. It then starts
 * that path through the shell, with a "/l<locale>" argument where one was built. For installer
 * targets, Invoke first asks CheckInstallerStatus, which combines a named mutex with the process
 * id of the last installer started here. If an install is active, the click is dropped. That id
 * lives in static m_proceessID and is reset to -1 once nothing is running.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace LauncherR8Std
{
    public static class Invoker
    {
        public enum InvokeTarget
        {
            InstallationGuide,
            DORVETRO_MSI,
            DCP_Installation,
            WCS_Installation,
            ODTD_Installation,
            CITRIX_Installation,
            TERMINA_Installation,
        };

        /// <summary>
        /// CheckInstallerStatus treats the existence of this named mutex as an install in progress;
        /// this class only opens and closes it and never holds it.
        /// </summary>
        private const string INSTALLER_MUTEX = @"DORVETRO_INSTALLER3";

        private const int PROCESSID_DEFAULT = -1;

        private enum InstallerState
        {
            /// <summary>
            /// インストーラ起動なし
            /// </summary>
            None,
            /// <summary>
            /// インストールセットアップ起動中
            /// </summary>
            SetupStarting,
            /// <summary>
            /// MSI起動中
            /// </summary>
            MsiStarting,
        }

        private const string SECNAME_INSTGUIDE = "INST_GUIDE";
        private const string SECNAME_LAUNCH = "Launch";

        private const string PROPERTYNAME_DORVETRO_MSI = "ODMSR8_MSI";
        private const string PROPERTYNAME_DCP_INSTALLATION = "DCP_INSTALLATION";
        private const string PROPERTYNAME_WCS_INSTALLATION = "WCS_INSTALLATION";
        private const string PROPERTYNAME_ODTD_INSTALLATION = "ODTD_INSTALLATION";
        private const string PROPERTYNAME_CITRIX = "CITRIX_CLIENT";
        private const string PROPERTYNAME_TERMINAL = "TERMINAL_SERVICE";

        private const string INIFILE_PATH = @".\Launcher.ini";

        /// <summary>
        /// Win32 ini reader. It copies the value of lpKeyName in section lpApplicationName into the
        /// buffer, or lpDefault when the key is absent, and cuts the result to fit nSize
        /// characters.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(
            string lpApplicationName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedstring,
            int nSize,
            string lpFileName
        );

        /// <summary>
        /// Process id of the last installer-type program started here, or the -1 sentinel. It is
        /// static, so it is shared by the clicks on every page for the app's lifetime.
        /// </summary>
        private static int m_proceessID = PROCESSID_DEFAULT;

        /// <summary>
        /// Returns the ini value for target, or an empty string when the value is absent. Installer
        /// targets also get languageOption set to "/l" plus the decimal locale id, so LocaleID 1031
        /// gives "/l1031"; other targets leave it empty.
        /// </summary>
        private static string MakeInvokeCommand(InvokeTarget target, LanguageInfo languageInfo, out string languageOption)
        {

            string invokeCommand = string.Empty;

            string secName = string.Empty;
            string keyName = string.Empty;

            // 言語オプションに問題がなければ言語オプションを作成します。
            languageOption = string.Empty;

            switch (target)
            {
                // The guide is looked up by language, so the INST_GUIDE section needs a key per
                // language id, such as ENU, for anything to start.
                case InvokeTarget.InstallationGuide:

                    secName = SECNAME_INSTGUIDE;
                    keyName = languageInfo.LanguageID;

                    break;
                case InvokeTarget.DORVETRO_MSI:

                    secName = SECNAME_LAUNCH;
                    // DORVETRO_MSI gets neither a language option nor the busy check.
                    keyName = PROPERTYNAME_DORVETRO_MSI;

                    break;
                case InvokeTarget.DCP_Installation:

                    secName = SECNAME_LAUNCH;
                    keyName = PROPERTYNAME_DCP_INSTALLATION;

                    languageOption = string.Format(@"/l{0}",languageInfo.LocaleID.ToString());

                    break;
                case InvokeTarget.WCS_Installation:

                    secName = SECNAME_LAUNCH;
                    keyName = PROPERTYNAME_WCS_INSTALLATION;

                    languageOption = string.Format(@"/l{0}", languageInfo.LocaleID.ToString());

                    break;
                case InvokeTarget.ODTD_Installation:

                    secName = SECNAME_LAUNCH;
                    keyName = PROPERTYNAME_ODTD_INSTALLATION;

                    languageOption = string.Format(@"/l{0}", languageInfo.LocaleID.ToString());

                    break;
                case InvokeTarget.CITRIX_Installation:

                    secName = SECNAME_LAUNCH;
                    keyName = PROPERTYNAME_CITRIX;

                    languageOption = string.Format(@"/l{0}", languageInfo.LocaleID.ToString());

                    break;
                case InvokeTarget.TERMINA_Installation:
                    secName = SECNAME_LAUNCH;
                    keyName = PROPERTYNAME_TERMINAL;

                    languageOption = string.Format(@"/l{0}", languageInfo.LocaleID.ToString());

                    break;
            }

            if (!string.IsNullOrEmpty(secName) &&
                !string.IsNullOrEmpty(keyName))
            {
                // The 256-character buffer includes the terminator, so longer values come back
                // truncated.
                StringBuilder result = new StringBuilder(256);

                GetPrivateProfileString(secName, keyName, string.Empty, result, result.Capacity, INIFILE_PATH);

                invokeCommand = result.ToString();
            }

            return invokeCommand;
        }

        /// <summary>
        /// languageID must be a LanguageDictionary key. Otherwise the indexer throws
        /// KeyNotFoundException, and because that lookup sits outside the try, the exception
        /// reaches the caller.
        /// </summary>
        public static void Invoke(InvokeTarget target, string languageID)
        {
            // インストーラーの起動状態を確認し、起動していたら処理をキャンセルする

            if (IsExecInstallerTarget(target))
            {
                // Any running installer, of either kind, makes the click do nothing, without a
                // message.
                if (CheckInstallerStatus() != InstallerState.None)
                {
                    return;
                }
            }

            // 言語情報
            LanguageInfo languageInfo = LanguageDictionary.GetInstance().GetLanguageInfo(languageID);

            string languageOption;
            string invokeCommand = MakeInvokeCommand(target, languageInfo, out languageOption);

            // An empty command, from a missing ini entry, also ends the click silently.
            if (!string.IsNullOrEmpty(invokeCommand))
            {
                try
                {
                    // 新規プロセスの実行に関する情報を格納する
                    ProcessStartInfo processStartInfo = new ProcessStartInfo(
                        string.Format(@".\{0}", invokeCommand),
                        languageOption);

                    processStartInfo.UseShellExecute = true;        // ShellExecuteを使用して起動するかどうか
                    processStartInfo.CreateNoWindow = true;         // コンソールウィンドウで起動するかどうか
                    processStartInfo.Verb = "open";                 // 開く、もしくは編集する
                    processStartInfo.WindowStyle = ProcessWindowStyle.Normal;       // ウィンドウスタイル

                    // 外部プロセスを開始する
                    Process process = Process.Start(processStartInfo);

                    // Only installer targets record their id, so launching the guide or the MSI
                    // target never blocks later clicks.
                    if (IsExecInstallerTarget(target))
                    {
                        m_proceessID = process.Id;
                    }
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        /// <summary>インストーラ起動を検知するTargetかどうかを返す</summary>
        private static bool IsExecInstallerTarget(InvokeTarget target)
        {
            bool isExecInstallerTarget = false;

            switch (target)
            {
                case InvokeTarget.DCP_Installation:
                case InvokeTarget.WCS_Installation:
                case InvokeTarget.ODTD_Installation:
                case InvokeTarget.CITRIX_Installation:
                case InvokeTarget.TERMINA_Installation:
                    isExecInstallerTarget = true;
                    break;
            }

            return isExecInstallerTarget;
        }

        /// <summary>インストーラの起動状態を取得する</summary>
        private static InstallerState CheckInstallerStatus()
        {
            InstallerState state = InstallerState.None; 
            bool isOwner = false;

            // setup.exeの実行状態を調べる
            Mutex mutex = new Mutex(false, INSTALLER_MUTEX, out isOwner);

            if (mutex != null)
            {
                // The handle is closed at once, so the probe does not keep the name alive into
                // later checks.
                mutex.Close();
                mutex = null;
            }

            // An existing mutex counts as MsiStarting even when its holder was not started by this
            // class.
            if (!isOwner)
            {
                state = InstallerState.MsiStarting;
            }
            else
            {
                // インストーラーの種類を判別(プロセス情報の照合)する
                bool isSetupStarting = false;

                try
                {
                    // GetProcessById throws for the -1 sentinel or for a process that has exited,
                    // and the empty catch turns that into "not running".
                    Process process = Process.GetProcessById(m_proceessID);

                    if (process != null)
                    {
                        isSetupStarting = true;
                    }
                }
                catch (Exception)
                {
                }

                state = isSetupStarting ? InstallerState.SetupStarting : InstallerState.None;
            }

            // Once nothing is running the stored id is dropped, so later checks start from -1
            // until another installer is launched.
            if (state == InstallerState.None)
            {
                m_proceessID = PROCESSID_DEFAULT;
            }

            return state;
        }
    }
}
