/*
 * Answers static questions about the machine and the installed program: the Windows release and
 * service pack from GetVersionEx and GetNativeSystemInfo, the browser release from a LocalMachine
 * registry key, the component kind from the executable's file name, and shell folder paths from
 * SHGetFolderPath. Four install strings are shared static caches that GetUserInformation fills
 * together. Each getter calls it only while its own field is null, so the first getter call reads
 * all four and later calls return cached values. The OS query, the folder lookup and the install
 * read catch and drop exceptions.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DSS.UtilityLib
{
    /// <summary>
    ///  このアプリケーションの環境
    /// </summary>
    public class AppEnvironment
    {
        /// <summary>
        /// Null means not yet read. GetUserInformation sets all four to at least string.Empty
        /// before reading anything, so after one read none of them is null again.
        /// </summary>
        static private string registerUserName;
        static private string companyName;
        static private string licenseKey;
        static private string appVersion;

        /// <summary>
        /// Win32 values passed to GetSystemMetrics, compared with wProductType and
        /// wProcessorArchitecture, or passed to SHGetFolderPath as CSIDL folder ids.
        /// </summary>
        const int SM_SERVERR2 = 89;
        const int VER_NT_WORKSTATION = 1;
        const int PROCESSOR_ARCHITECTURE_AMD64 = 9;
        const int CSIDL_PROGRAM_FILES_COMMON = 43;
        const int CSIDL_PROGRAM_FILES_COMMONX86 = 44;

        /// <summary>
        /// OS バージョン取得
        /// </summary>
        /// <returns>OS バージョンを返します</returns>
        static public OSVersion GetOSVersion()
        {
            // The result is an OSVersion flag set: one release value chosen from the platform id
            // and the major and minor numbers, with SP and x64 flags ORed in on NT. For example,
            // NT 5.1 with CSD text "Service Pack 3" on an AMD64 processor gives WindowsXP | SP3 |
            // x64.
            OSVERSIONINFOEX osVersionInfoEx = new OSVERSIONINFOEX();
            SYSTEM_INFO systemInfo = new SYSTEM_INFO();
            string atrs = "";
            OSVersion osVersion = OSVersion.Unknown;

            // GetVersionEx reads this size field to decide which structure layout to fill, so the
            // field must be set before the call.
            osVersionInfoEx.dwOSVersionInfoSize = (uint)Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            try
            {
                // A zero return means the call failed, and the method stops with Unknown. An
                // exception from either call is dropped and the switch still runs on whatever the
                // structures hold.
                if (0 == Win32.GetVersionEx(ref osVersionInfoEx))
                {
                    return OSVersion.Unknown;
                }
                // GetNativeSystemInfo reports the real processor architecture even for a 32-bit
                // process under WOW64. The x64 checks below rely on that.
                Win32.GetNativeSystemInfo(ref systemInfo);
            }
            catch (Exception )
            {
            }

            switch ((VER_PLATFORM)osVersionInfoEx.dwPlatformId)
            {
                case VER_PLATFORM.WIN32s:
                    osVersion = OSVersion.Windows31;
                    break;

                case VER_PLATFORM.WIN32_WINDOWS:
                    // On the 9x line the second character of the CSD text is taken as the release
                    // letter. Shorter text leaves atrs empty, so the plain release is chosen.
                    if (osVersionInfoEx.szCSDVersion.Length >= 2)
                    {
                        atrs = osVersionInfoEx.szCSDVersion.Substring(1, 1);
                    }
                    // Major 4, minor 0: letter B gives OSR2, C gives OSR2.5, and anything else
                    // gives plain 95. For example, CSD text " C" yields Windows95OSR25.
                    if (osVersionInfoEx.dwMajorVersion == 4 && osVersionInfoEx.dwMinorVersion == 0)
                    {
                        if (atrs == "B")
                        {
                            osVersion = OSVersion.Windows95OSR2;
                        }
                        else if (atrs == "C")
                        {
                            osVersion = OSVersion.Windows95OSR25;
                        }
                        else
                        {
                            osVersion = OSVersion.Windows95;
                        }
                    }
                    else if (osVersionInfoEx.dwMajorVersion == 4 && osVersionInfoEx.dwMinorVersion == 10)
                    {
                        // Minor 10 with letter A or B gives the second edition; any other letter
                        // gives plain 98.
                        if (atrs == "A" || atrs == "B")
                        {
                            osVersion = OSVersion.Windows98SE;
                        }
                        else
                        {
                            osVersion = OSVersion.Windows98;
                        }
                    }
                    else if (osVersionInfoEx.dwMajorVersion == 4 && osVersionInfoEx.dwMinorVersion == 90)
                    {
                        osVersion = OSVersion.WindowsMe;
                    }
                    break;

                case VER_PLATFORM.WIN32_NT:
                    // Some NT numbers match no branch, such as major 5 with a minor above 2, or a
                    // major above 6. Those keep the Unknown value, with any SP and x64 flags still
                    // ORed onto it.
                    if (osVersionInfoEx.dwMajorVersion <= 3)
                    {
                        osVersion = OSVersion.WindowsNT3;
                    }
                    else if (osVersionInfoEx.dwMajorVersion == 4)
                    {
                        osVersion = OSVersion.WindowsNT4;
                    }
                    else if (osVersionInfoEx.dwMajorVersion == 5 && osVersionInfoEx.dwMinorVersion == 0)
                    {
                        osVersion = OSVersion.Windows2000;
                    }
                    else if (osVersionInfoEx.dwMajorVersion == 5 && osVersionInfoEx.dwMinorVersion == 1)
                    {
                        osVersion = OSVersion.WindowsXP;
                    }
                    else if (osVersionInfoEx.dwMajorVersion == 5 && osVersionInfoEx.dwMinorVersion == 2)
                    {
                        // NT 5.2 is split three ways. A non-zero SM_SERVERR2 metric gives the R2
                        // server. A workstation product on AMD64 gives 64-bit XP, already carrying
                        // x64. Anything else gives the 2003 server.
                        if (Win32.GetSystemMetrics(SM_SERVERR2) != 0)
                        {
                            osVersion = OSVersion.WindowsServer2003R2;
                        }
                        else if (osVersionInfoEx.wProductType == VER_NT_WORKSTATION
                            && systemInfo.wProcessorArchitecture == PROCESSOR_ARCHITECTURE_AMD64)
                        {
                            osVersion = OSVersion.WindowsXP | OSVersion.x64;
                        }
                        else
                        {
                            osVersion = OSVersion.WindowsServer2003;
                        }
                    }
                    else if (osVersionInfoEx.dwMajorVersion == 6)
                    {
                        // Major 6 is split only by product type, whatever the minor number.
                        if (osVersionInfoEx.wProductType == VER_NT_WORKSTATION)
                        {
                            osVersion = OSVersion.WindowsVista;
                        }
                        else
                        {
                            osVersion = OSVersion.WindowsServerLonghorn;
                        }
                    }

                    // Only the first 14 characters are compared, the length of "Service Pack N".
                    // If the CSD text is shorter, atrs is still the empty initial string on NT, so
                    // no SP flag is added.
                    if (osVersionInfoEx.szCSDVersion.Length >= 14)
                    {
                        atrs = osVersionInfoEx.szCSDVersion.Substring(0, 14);
                    }
                    if (atrs == "Service Pack 1")
                    {
                        osVersion |= OSVersion.SP1;
                    }
                    else if (atrs == "Service Pack 2")
                    {
                        osVersion |= OSVersion.SP2;
                    }
                    else if (atrs == "Service Pack 3")
                    {
                        osVersion |= OSVersion.SP3;
                    }
                    else if (atrs == "Service Pack 4")
                    {
                        osVersion |= OSVersion.SP4;
                    }
                    else if (atrs == "Service Pack 5")
                    {
                        osVersion |= OSVersion.SP5;
                    }
                    else if (atrs == "Service Pack 6")
                    {
                        osVersion |= OSVersion.SP6;
                    }
                    else if (atrs == "Service Pack 7")
                    {
                        osVersion |= OSVersion.SP7;
                    }
                    else if (atrs == "Service Pack 8")
                    {
                        osVersion |= OSVersion.SP8;
                    }

                    // ORed for any NT release on AMD64. For the 64-bit XP case the flag is already
                    // set, so ORing it again changes nothing.
                    if (systemInfo.wProcessorArchitecture == PROCESSOR_ARCHITECTURE_AMD64)
                    {
                        osVersion |= OSVersion.x64;
                    }
                    break;
            }

            return osVersion;
        }

        /// <summary>
        /// インスト－ルされている IEのバージョン取得
        /// </summary>
        /// <returns>IEのバージョンを返します</returns>
        static public IEVersion GetIEVersion()
        {
            // Maps the dotted Version value from the browser's registry key to an IEVersion
            // release, with SP flags ORed in from build thresholds. A Version of six characters or
            // fewer is not parsed. In that case a non-empty Build alone gives
            // InternetExplorer3_pre, and with neither value the result stays Unknown.
            string strVersion = "";
            string strBuild = "";
            IEVersion ieVersion = IEVersion.Unknown;

            // OpenSubKey opens the key read-only. A missing key leaves both strings empty.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer");
            if (regKey != null)
            {
                strVersion = (string)regKey.GetValue("Version", "");
                strBuild = (string)regKey.GetValue("Build", "");
                regKey.Close();
            }
            if (strVersion.Length > 6)
            {
                int mainVer = 0;
                int subVer = 0;
                int buildVer = 0;
                int revisionVer = 0;
                // With fewer than three parts all numbers stay zero, which lands in the
                // earliest-release branch. A fourth part supplies the revision, which only the
                // version 6 check uses. For example, "6.0.2900.2180" gives main 6, sub 0, build
                // 2900 and revision 2180.
                string[] vers = strVersion.Split(new char[] { '.' });
                if (vers.GetLength(0) >= 3)
                {
                    mainVer = Convert.ToInt32(vers[0]);
                    subVer = Convert.ToInt32(vers[1]);
                    buildVer = Convert.ToInt32(vers[2]);
                }
                if (vers.GetLength(0) >= 4)
                {
                    revisionVer = Convert.ToInt32(vers[3]);
                }

                if (mainVer < 4 || (mainVer == 4 && subVer < 71))
                {
                    // Ver.4.0 beta2以前
                    ieVersion = IEVersion.InternetExplorer3_pre;
                }
                else if (mainVer == 4 && subVer == 71)
                {
                    // Ver.4.0
                    ieVersion = IEVersion.InternetExplorer4;
                }
                else if (mainVer == 4 && subVer == 72)
                {
                    // Thresholds are tested from highest to lowest, so only one SP flag is set:
                    // builds from 3612 get SP2, and builds from 3110 get SP1.
                    ieVersion = IEVersion.InternetExplorer401;
                    if (buildVer >= 3612)
                    {
                        ieVersion |= IEVersion.SP2;
                    }
                    else if (buildVer >= 3110)
                    {
                        ieVersion |= IEVersion.SP1;
                    }
                }
                else if (mainVer == 5 && subVer == 0)
                {
                    // For 5.00, builds up to 2314 and build 2614 count as the first 5 release, and
                    // all others as 5.01. For example, build 3502 gives InternetExplorer501 | SP3.
                    if (buildVer <= 2314 || buildVer == 2614)
                    {
                        ieVersion |= IEVersion.InternetExplorer5;
                    }
                    else
                    {
                        ieVersion |= IEVersion.InternetExplorer501;
                    }

                    if (buildVer >= 3700)
                    {
                        ieVersion |= IEVersion.SP4;
                    }
                    else if (buildVer >= 3502)
                    {
                        ieVersion |= IEVersion.SP3;
                    }
                    else if (buildVer >= 3314)
                    {
                        ieVersion |= IEVersion.SP2;
                    }
                    else if (buildVer >= 3103)
                    {
                        ieVersion |= IEVersion.SP1;
                    }
                }
                else if (mainVer == 5 && subVer == 50)
                {
                    // Builds from 4807 get SP2, and builds from 4522 get SP1.
                    ieVersion = IEVersion.InternetExplorer55;
                    if (buildVer >= 4807)
                    {
                        ieVersion |= IEVersion.SP2;
                    }
                    else if (buildVer >= 4522)
                    {
                        ieVersion |= IEVersion.SP1;
                    }
                }
                else if (mainVer == 6)
                {
                    ieVersion = IEVersion.InternetExplorer6;
                    // SP2 needs both build 3790 or more and revision 3959 or more; otherwise a
                    // build from 2800 gives SP1. So "6.0.2900.2180" yields InternetExplorer6 |
                    // SP1.
                    if (buildVer >= 3790 && revisionVer >= 3959)
                    {
                        ieVersion |= IEVersion.SP2;
                    }
                    else if (buildVer >= 2800)
                    {
                        ieVersion |= IEVersion.SP1;
                    }
                }
                else if (mainVer == 7)
                {
                    ieVersion = IEVersion.InternetExplorer7;
                }
                else if (mainVer > 7)
                {
                    // Every major version above 7 collapses into this one value, with no SP flags.
                    ieVersion = IEVersion.InternetExplorer7_later;
                }
            }
            else if (strBuild.Length > 0)
            {
                // Ver.4.0 beta2以前
                ieVersion = IEVersion.InternetExplorer3_pre;
            }

            return ieVersion;
        }

        /// <summary>
        /// 起動したアプリケーションがどの部品かを返す
        /// </summary>
        /// <returns>部品のタイプを返します</returns>
        static public ComponentType GetComponentType()
        {
            // Compares the lowered first four characters of the executable's file name, so
            // "TRAN.EXE" matches "tran". Names shorter than four characters are compared whole and
            // give Unknown, like any unmatched prefix.
            ComponentType type = ComponentType.Unknown;
            string name = Path.GetFileName(Application.ExecutablePath);
            string prefix = name.Substring(0, Math.Min(4, name.Length)).ToLower();
            if (prefix == "play")
            {
                type = ComponentType.PlaybackControl;
            }
            else if (prefix == "tran")
            {
                type = ComponentType.TranscriptionModule;
            }
            else if (prefix == "dict")
            {
                type = ComponentType.DictationModule;
            }
            else if (prefix == "noti")
            {
                type = ComponentType.Notification;
            }

            return type;
        }

        /// <summary>
        /// ユーザログイン名の取得
        /// </summary>
        /// <returns>ログイン名</returns>
        static public string GetUserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// 機器名称の取得
        /// </summary>
        /// <returns>機器名称</returns>
        static public string GetMachineName()
        {
            // Returned upper-cased, so compare it with upper-case text.
            return Environment.MachineName.ToUpper();
        }

        /// <summary>
        /// インスト－ルされている時に指定されたユーザ名(Register Name)
        /// </summary>
        /// <returns>ユーザ名</returns>
        static public string GetRegisterName()
        {
            // A null cache triggers one registry read that fills all four values. After that read,
            // a missing value shows as an empty string, not null.
            if (registerUserName == null)
            {
                GetUserInformation();
            }
            return registerUserName;
        }

        /// <summary>
        /// インスト－ルされている時に指定された組織名(Company Name)
        /// </summary>
        /// <returns>組織名</returns>
        static public string GetCompanyName()
        {
            if (companyName == null)
            {
                GetUserInformation();
            }
            return companyName;
        }

        /// <summary>
        /// インスト－ルされている時のLicense Key
        /// </summary>
        /// <returns>License Key</returns>
        static public string GetLicenseKey(bool force = false)
        {
            // force re-reads the registry even when the value is cached, which refreshes all four
            // cached values, not only the key.
            if (licenseKey == null | force)
            {
                GetUserInformation();
            }
            return licenseKey;
        }

        /// <summary>
        /// このアプリケーションのバージョン
        /// （レジストリから取得したもの）
        /// </summary>
        /// <returns>バージョン</returns>
        static public string GetApplicationVersion()
        {
            if (appVersion == null)
            {
                GetUserInformation();
            }
            return appVersion;
        }

        /// <summary>
        /// 特殊フォルダのパスを取得する
        /// </summary>
        /// <param name="folder">取得したいフォルダの指定</param>
        /// <returns>成功した場合はフォルダのパス、失敗した場合はstring.Empty</returns>
        static public string GetFolderPath(SpecialFolderEx folder)
        {
            // string.Empty is returned when the lookup returns a failure code or throws.
            string path = string.Empty;

            try
            {
                // 280 characters is more than the MAX_PATH buffer SHGetFolderPath requires.
                StringBuilder pathBuilder = new StringBuilder(280);

                // 共有フォルダの場合は Common Files (x86) と Common Files を探す
                if (folder == SpecialFolderEx.MinozaShared)
                {
                    // The x86 Common Files id is tried first. The second call runs only if the
                    // first returns a non-zero (failed) HRESULT. Either success gets the shared
                    // subfolder name appended.
                    if (Win32.SHGetFolderPath(IntPtr.Zero, CSIDL_PROGRAM_FILES_COMMONX86, IntPtr.Zero, 0, pathBuilder) == 0 ||
                        Win32.SHGetFolderPath(IntPtr.Zero, CSIDL_PROGRAM_FILES_COMMON, IntPtr.Zero, 0, pathBuilder) == 0)
                    {
                        path = Path.Combine(pathBuilder.ToString(), "Minoza Shared");
                    }
                }
                else
                {
                    // The enum value is passed straight through as the CSIDL number, so
                    // SpecialFolderEx values must equal the Windows CSIDL ids.
                    if (Win32.SHGetFolderPath(IntPtr.Zero, (int)folder, IntPtr.Zero, 0, pathBuilder) == 0)
                    {
                        path = pathBuilder.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }

            return path;
        }

        /// <summary>
        /// Register Name, Company Name, License Key, VersionをレジストリからGetする。
        /// </summary>
        static private void GetUserInformation()
        {
            // Clearing first means that a missing key, a missing value or an exception part-way
            // through still leaves every cache non-null, so the getters do not read again.
            registerUserName = string.Empty;
            companyName = string.Empty;
            licenseKey = string.Empty;
            appVersion = string.Empty;

            try
            {
                string name = Path.GetFileName(Application.ExecutablePath);
                string installName = @"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install";
                string userInformationName = @"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install\UserInformation";
                // Only names whose lowered form starts with "tra" read the transcription keys;
                // every other executable reads the dictation keys. A name shorter than three
                // characters makes Substring throw, the catch drops it, and all four values stay
                // empty.
                if (name.ToLower().Substring(0, 3) == "tra")
                {
                    installName = @"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install";
                    userInformationName = @"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install\UserInformation";
                }

                // The Install key holds the license key and the version, and its UserInformation
                // subkey holds the company and user names. A missing key leaves only its own two
                // values empty.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(installName);
                if (regKey != null)
                {
                    licenseKey = (string)regKey.GetValue("LicenseKey", string.Empty);
                    appVersion = (string)regKey.GetValue("Version", string.Empty);
                    regKey.Close();
                }

                regKey = Registry.LocalMachine.OpenSubKey(userInformationName);
                if (regKey != null)
                {
                    companyName = (string)regKey.GetValue("CompanyName", string.Empty);
                    registerUserName = (string)regKey.GetValue("UserName", string.Empty);
                    regKey.Close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
