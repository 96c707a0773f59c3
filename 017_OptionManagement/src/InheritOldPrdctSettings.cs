/*
 * Carries settings from an older installed release (R5, R6 or R7) into a newer one (R7 or R8), but
 * only while no profile exists yet for the newer release. A public entry method reads the
 * management type from the machine registry, checks which profile files exist, and picks the
 * newest older source. It then hands off to a dispatcher that chooses the per-user or the all-user
 * path. Those paths copy the profile XML and its companion files, then other per-user files, then
 * selected current-user registry values, and never overwrite anything already at the destination.
 * A current-user registry flag records success so later calls do nothing.
 */
using System;
using System.Text;
using Microsoft.Win32;
using DSS.DSSLogger;

namespace OptionManagement
{
    /// <summary>
    /// The only state is the shared static logger. Each call to an entry method re-reads the
    /// registry and file system, so it can be called repeatedly; the existence checks and the
    /// inherited flag keep it from repeating work.
    /// </summary>
    public class InheritOldPrdctSettings
    {
        #region 定数定義

        /// <summary>
        /// Per-user preference file name, copied together with its backup by every OtherSettings
        /// method. Unlike the profile XML, its name is fixed and does not depend on the user or the
        /// machine.
        /// </summary>
        private const string cstrPreferenceFile = "Preference.xml";
        //インストール時の構成ファイル構成
        private const string cstrRegKeyDSSPlayerProInstall = @"SOFTWARE\Minoza\ODMSR8\Install";
        /// <summary>
        /// Both values live under the install key in the local-machine hive and are parsed as
        /// unsigned integers. GetSystemManagementType combines them into a SystemManagementType.
        /// </summary>
        private const string cstrRegValInstallMode = "InstallMode";
        private const string cstrRegValConfigManagementMode = "ConfigManagementMode";
        //設定継承済みかどうか判定用のレジストリ
        private const string cstrRegKeyInherited = @"SOFTWARE\Minoza\ODMSR8\InheritPreviousSettings";
        /// <summary>
        /// Integer value under the inherited key in the current-user hive; any nonzero value counts
        /// as already inherited. The R7 and R8 entry methods read and write the same key and value,
        /// so success through either one stops both from running again for that user.
        /// </summary>
        private const string cstrRegValInherited = "Inherited";
        //R8関連
        private const string cstrApplicationPath = @"\Minoza\ODMSR8\DMTM\";
        /// <summary>
        /// The profile folder names have no leading separator because GetMinozaProfileBasePath
        /// joins them with Path.Combine below the roaming application-data folder. A name may hold
        /// a nested folder separated by a backslash.
        /// </summary>
        private const string cstrProfileLocationFolderName = @"ODMSR8\DMTM";
        //R7関連
        private const string cstrR7ApplicationPath = @"\Minoza\ODMSR7\DMTM\";
        private const string cstrR7ProfileLocationFolderName = @"ODMSR7\DMTM";
        //旧(R6)関連
        private const string cstrR6ApplicationPath = @"\Minoza\ODMSR6\DMTM\";
        private const string cstrR6ProfileLocationFolderName = @"ODMSR6\DMTM";
        //旧旧(R5)関連
        private const string cstrR5ApplicationPath = @"\Minoza\DSSPlayerProR5\";
        private const string cstrR5ProfileLocationFolderName = @"DSSPlayerProR5";

        /// <summary>
        /// Appended to the user name or the machine name to form the profile file name. The .repo
        /// suffix and the OptionXml backup suffix are then appended to that full name, so companion
        /// files carry two extensions, as in name.xml.repo.
        /// </summary>
        private const string cstrExtension = ".xml";
        private const string cstrExtRepo = ".repo";

        #endregion

        #region ログ出力に必要なもの

        /// <summary>
        /// Single static file logger for the option component, shared by all instances. Every log
        /// call below tags its entries with cstrClassNameOptionManager.
        /// </summary>
        private static IDssLog iDssLog_ = LogManager.GetFileLogger(ComponentType.Option);

        private const string cstrClassNameOptionManager = "OptionManager";
        private const string cstrMethodNameGetSystemManagementType = "GetSystemManagementType";
        private const string cstrInfoMethodStart = "Method_Start";
        private const string cstrInfoMethodEnd = "Method_End";
        private const string cstrFatalRegistry = "exception:Registry";
        /// <summary>
        /// Tag for every log line written by MoveFileIfNotExist, both for the move and for the
        /// later delete of the old file.
        /// </summary>
        private const string cstrMethodNameMoveFileForRoaming = "MoveFileForRoaming";
        #endregion

        public InheritOldPrdctSettings()
        {
        }

        /// <summary>
        /// Entry point for inheriting into R7. It does nothing when an R7 profile already exists or
        /// the inherited flag is set. Otherwise it tries R6 and falls back to R5, so at most one
        /// older release is used, and it sets the flag only when the chosen inheritance returns
        /// true.
        /// </summary>
        public void InheritOldPrdctSettingsR7()
        {
            SystemManagementType sysMgt = SystemManagementType.None;
            // The boolean result is ignored. If the lookup fails, sysMgt stays None, every Exists
            // check then returns false, and nothing is inherited.
            GetSystemManagementType(out sysMgt);
            if (ExistsR7Profile(sysMgt) == false)
            {
                bool inheriated = false;
                // Checked after the profile test, so the flag is read only when there is no
                // current profile.
                if (ExistsInheritPreviousSettings() == false)
                {
                    if (ExistsR6Profile(sysMgt))
                        inheriated = InheritR6toR7Settings(sysMgt);
                    else if (ExistsR5Profile(sysMgt))
                        inheriated = InheritR5toR7Settings(sysMgt);
                    // When neither older profile exists, inheriated stays false and the flag stays
                    // unset, so the whole check runs again on the next call.
                    if (inheriated)
                        SetInheritPreviousSettings();
                }
            }
        }

        /// <summary>
        /// Entry point for inheriting into R8. It follows the same pattern as the R7 method but has
        /// three candidate sources.
        /// </summary>
        public void InheritOldPrdctSettingsR8()
        {
            SystemManagementType sysMgt = SystemManagementType.None;
            GetSystemManagementType(out sysMgt);

            if (ExistsR8Profile(sysMgt) == false)
            {
                bool inheriated = false;
                if (ExistsInheritPreviousSettings() == false)
                {
                    // Sources are tried newest first: R7, then R6, then R5. For example, if both
                    // an R7 and an R5 profile exist, only the R7 settings are copied and the R5
                    // files are never read.
                    if (ExistsR7Profile(sysMgt))
                        inheriated = InheritR7toR8Settings(sysMgt);
                    else if (ExistsR6Profile(sysMgt))
                        inheriated = InheritR6toR8Settings(sysMgt);
                    else if (ExistsR5Profile(sysMgt))
                        inheriated = InheritR5toR8Settings(sysMgt);
                    // The inherit methods return true whenever no exception escapes, so the flag
                    // is also set when some individual file copies were skipped.
                    if (inheriated)
                        SetInheritPreviousSettings();
                }
            }
        }

        /// <summary>
        /// Maps the management type onto a copy strategy. The two individual types and
        /// SCPManagement use per-user files named after the user. The two all-user types use the
        /// shared machine-named file. None, or any other value, inherits nothing and returns false.
        /// </summary>
        private bool InheritR5toR7Settings(SystemManagementType sysMgt)
        {
            bool blRet = false;

            if (sysMgt == SystemManagementType.StandaloneSystemIndividual
                || sysMgt == SystemManagementType.WorkgroupSystemIndividual
                || sysMgt == SystemManagementType.SCPManagement)
            {
                blRet = InheritIndividualR5toR7Settings();
            }
            else if (sysMgt == SystemManagementType.StandaloneSystemAllUser
                || sysMgt == SystemManagementType.WorkgroupSystemAllUser)
            {
                blRet = InheritAllUsersR5toR7Settings();
            }
            else
            {
                blRet = false;
            }
            return blRet;
        }

        /// <summary>
        /// Copies the per-user R5 profile into the R7 roaming folder, then its companion files and
        /// the remaining settings, but only when the main profile copy actually takes place.
        /// </summary>
        private bool InheritIndividualR5toR7Settings()
        {
            string strMethod = "InheritIndividualR5toR7Settings";

            string strDstPath = GetMinozaProfileBasePath(cstrR7ProfileLocationFolderName);
            string strSrcPath = GetMinozaProfileBasePath(cstrR5ProfileLocationFolderName);
            // For a user logged on as user1, the target is user1.xml in both the source and the
            // destination folders.
            string strTargetFile = Environment.UserName + cstrExtension;

            try
            {
                // CopyFileIfNotExist returns true only after a real copy. When the destination
                // profile already exists or the source is missing, the companion files, the other
                // files and the registry values are all left alone.
                if (CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile))
                {
                    //設定ファイルを使用する場合、設定ファイルのバックアップとリポジトリファイルをコピーしておく
                    OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                    // The .repo file and the backup file use the profile's full name as their
                    // prefix. The OptionXml built with an empty argument is used only to supply
                    // strBackupExtension. Their results are not checked, so a missing companion
                    // file does not stop the remaining steps.
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + cstrExtRepo);
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + XmlOption.strBackupExtension);
                    // The boolean result is discarded. Exceptions inside are caught and logged
                    // there and do not change this method's result.
                    InheritR5toR7OtherSettings();
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                // Reached only for exceptions raised outside CopyFileIfNotExist, which catches its
                // own, for example while building OptionXml.
                return false;
            }
            // Also true when the main copy was skipped, so the caller sets the inherited flag in
            // that case too.
            return true;
        }

        /// <summary>
        /// All-user variant. It reads and writes below CommonApplicationData, shared by every user
        /// of the machine, and keys the profile on the machine name instead of the user name.
        /// </summary>
        private bool InheritAllUsersR5toR7Settings()
        {
            string strMethod = "InheritAllUsersR5toR7Settings";

            string CommonDoc = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string strDstPath = System.IO.Path.Combine(CommonDoc, @"Minoza\ODMSR7\DMTM\");
            string strSrcPath = System.IO.Path.Combine(CommonDoc, @"Minoza\DSSPlayerProR5\");
            //マシン名ファイルをコピーする
            string strTargetFile = Environment.MachineName + cstrExtension;
            try
            {
                // For a machine named PC01 the file is PC01.xml. The rest of the body mirrors the
                // individual variant, including the per-user OtherSettings step.
                if (CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile))
                {
                    //設定ファイルを使用する場合、設定ファイルのバックアップとリポジトリファイルをコピーしておく
                    OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + cstrExtRepo);
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + XmlOption.strBackupExtension);
                    //個別設定や音声レベルなどのコピー
                    InheritR5toR7OtherSettings();
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies fixed-name files and then registry values. It always works in the per-user
        /// roaming folders, even when called from the all-user path, so in all-user mode the
        /// profile is machine-wide while these files still follow the calling user.
        /// </summary>
        private bool InheritR5toR7OtherSettings()
        {
            string strMethod = "InheritR5toR7OtherSettings";
            string strDstPath = GetMinozaProfileBasePath(cstrR7ProfileLocationFolderName);
            string strSrcPath = GetMinozaProfileBasePath(cstrR5ProfileLocationFolderName);

            try
            {
                // Each copy below is independent: a missing source file is skipped and the next
                // copy is still tried.
                OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                //個別設定
                CopyFileIfNotExist(strSrcPath, strDstPath, cstrPreferenceFile);
                //個別設定バックアップ
                CopyFileIfNotExist(strSrcPath, strDstPath, cstrPreferenceFile + XmlOption.strBackupExtension);
                //システム通知内容保存ファイル
                CopyFileIfNotExist(strSrcPath, strDstPath, "Notification.dat");
                //メール受信文書選択基本情報
                CopyFileIfNotExist(strSrcPath, strDstPath, "mailrecv.xml");
                //FTP
                CopyFileIfNotExist(strSrcPath, strDstPath, "ftpidx.xml");
                //レジストリのコピー
                InheritR5toR7HKCURegistry();
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the audio and FTP retry values in the current-user hive from the R5 keys to the
        /// R7 keys, keeping any value already present under the R7 keys. It returns true
        /// unconditionally, and its caller ignores the result.
        /// </summary>
        private bool InheritR5toR7HKCURegistry()
        {
            //音声のマイクとスピーカーの設定。
            string r5AudioKey = @"SOFTWARE\Minoza\DSSPlayerPro\Audio";
            string r7AudioKey = @"SOFTWARE\Minoza\ODMSR7\Audio";
            string MicrophoneType = "MicrophoneType";
            string PCMicrophone = "PCMicrophone";
            string SelectedSpeaker = "SelectedSpeaker";
            // -1 is the marker for a missing DWORD, so a source that actually stores -1 is treated
            // as absent and is never copied.
            CopyHKCURegistryDWORDIfNotExist(r5AudioKey, r7AudioKey, MicrophoneType, -1);
            // String values use null as the marker; only a non-null result counts as present.
            CopyHKCURegistryStringIfNotExist(r5AudioKey, r7AudioKey, PCMicrophone, null);
            CopyHKCURegistryStringIfNotExist(r5AudioKey, r7AudioKey, SelectedSpeaker, null);

            //FTPのリトライ数
            string r5FTPKey = @"SOFTWARE\Minoza\DSSPlayerPro\TransferSetting\FTPSetting";
            string r7FTPKey = @"SOFTWARE\Minoza\ODMSR7\TransferSetting\FTPSetting";
            string RetryTimes = "RetryTimes";
            string RetryInterval = "RetryInterval";
            CopyHKCURegistryDWORDIfNotExist(r5FTPKey, r7FTPKey, RetryTimes, -1);
            CopyHKCURegistryDWORDIfNotExist(r5FTPKey, r7FTPKey, RetryInterval, -1);

            return true;
        }

        /// <summary>
        /// Same dispatch as the R5-to-R7 method, with R6 as the source.
        /// </summary>
        private bool InheritR6toR7Settings(SystemManagementType sysMgt)
        {
            bool blRet = false;

            if (sysMgt == SystemManagementType.StandaloneSystemIndividual
                || sysMgt == SystemManagementType.WorkgroupSystemIndividual
                || sysMgt == SystemManagementType.SCPManagement)
            {
                blRet = InheritIndividualR6toR7Settings();
            }
            else if (sysMgt == SystemManagementType.StandaloneSystemAllUser
                || sysMgt == SystemManagementType.WorkgroupSystemAllUser)
            {
                blRet = InheritAllUsersR6toR7Settings();
            }
            else
            {
                blRet = false;
            }
            return blRet;
        }

        /// <summary>
        /// Per-user R6-to-R7 copy with the same gating as the R5 version: companion files and other
        /// settings follow only a successful main copy.
        /// </summary>
        private bool InheritIndividualR6toR7Settings()
        {
            string strMethod = "InheritIndividualR6toR7Settings";

            string strDstPath = GetMinozaProfileBasePath(cstrR7ProfileLocationFolderName);
            string strSrcPath = GetMinozaProfileBasePath(cstrR6ProfileLocationFolderName);
            string strTargetFile = Environment.UserName + cstrExtension;

            try
            {
                if (CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile))
                {
                    //設定ファイルを使用する場合、設定ファイルのバックアップとリポジトリファイルをコピーしておく
                    OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + cstrExtRepo);
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + XmlOption.strBackupExtension);
                    InheritR6toR7OtherSettings();
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// All-user R6-to-R7 copy from the shared R6 folder to the shared R7 folder, keyed by
        /// machine name.
        /// </summary>
        private bool InheritAllUsersR6toR7Settings()
        {
            string strMethod = "InheritAllUsersR5Settings";

            string CommonDoc = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string strDstPath = System.IO.Path.Combine(CommonDoc, @"Minoza\ODMSR7\DMTM\");
            string strSrcPath = System.IO.Path.Combine(CommonDoc, @"Minoza\ODMSR6\DMTM\");
            //マシン名ファイルをコピーする
            string strTargetFile = Environment.MachineName + cstrExtension;
            try
            {
                if (CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile))
                {
                    //設定ファイルを使用する場合、設定ファイルのバックアップとリポジトリファイルをコピーしておく
                    OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + cstrExtRepo);
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + XmlOption.strBackupExtension);
                    //個別設定や音声レベルなどのコピー
                    InheritR6toR7OtherSettings();
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds two things to the R5 set of copied files: files from the local application-data
        /// folders, and the DisableAD key in the registry step.
        /// </summary>
        private bool InheritR6toR7OtherSettings()
        {
            string strMethod = "InheritR6toR7OtherSettings";
            string strDstPath = GetMinozaProfileBasePath(cstrR7ProfileLocationFolderName);
            string strSrcPath = GetMinozaProfileBasePath(cstrR6ProfileLocationFolderName);
            // Both application paths sit under LocalApplicationData and are built by
            // concatenation, which depends on the leading backslash in the constants.
            string strDstAppPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                                 + cstrR7ApplicationPath;
            string strSrcAppPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                                 + cstrR6ApplicationPath;

            try
            {
                OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                //個別設定
                CopyFileIfNotExist(strSrcPath, strDstPath, cstrPreferenceFile);
                //個別設定バックアップ
                CopyFileIfNotExist(strSrcPath, strDstPath, cstrPreferenceFile + XmlOption.strBackupExtension);
                //システム通知内容保存ファイル
                CopyFileIfNotExist(strSrcPath, strDstPath, "Notification.dat");
                //メール受信文書選択基本情報
                CopyFileIfNotExist(strSrcPath, strDstPath, "mailrecv.xml");
                //FTP
                CopyFileIfNotExist(strSrcPath, strDstPath, "ftpidx.xml");

                //ローミングエリアへ引っ越しをする
                MoveFileIfNotExist(strSrcAppPath, strDstAppPath, "VRLists_DM.xml");
                // The two list files are moved, not copied, so afterwards each exists only in the
                // R7 folder; if both locations already had one, the R6 file is deleted. The
                // template below is copied, so the R6 template stays.
                MoveFileIfNotExist(strSrcAppPath, strDstAppPath, "VRLists_TM.xml");
                //リプレースのデフォルトテンプレートはバックアップしてある
                CopyFileIfNotExist(strSrcAppPath, strDstAppPath, "DefaultTemplate.rtf");

                //レジストリのコピー
                InheritR6toR7HKCURegistry();
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the same audio and FTP values as the R5 version, read from the R6 keys, and adds
        /// the DisableAD key.
        /// </summary>
        private bool InheritR6toR7HKCURegistry()
        {
            //音声のマイクとスピーカーの設定。
            string r6AudioKey = @"SOFTWARE\Minoza\ODMSR6\Audio";
            string r7AudioKey = @"SOFTWARE\Minoza\ODMSR7\Audio";
            string MicrophoneType = "MicrophoneType";
            string PCMicrophone = "PCMicrophone";
            string SelectedSpeaker = "SelectedSpeaker";
            CopyHKCURegistryDWORDIfNotExist(r6AudioKey, r7AudioKey, MicrophoneType, -1);
            CopyHKCURegistryStringIfNotExist(r6AudioKey, r7AudioKey, PCMicrophone, null);
            CopyHKCURegistryStringIfNotExist(r6AudioKey, r7AudioKey, SelectedSpeaker, null);

            //FTPのリトライ数
            string r6FTPKey = @"SOFTWARE\Minoza\ODMSR6\TransferSetting\FTPSetting";
            string r7FTPKey = @"SOFTWARE\Minoza\ODMSR7\TransferSetting\FTPSetting";
            string RetryTimes = "RetryTimes";
            string RetryInterval = "RetryInterval";
            CopyHKCURegistryDWORDIfNotExist(r6FTPKey, r7FTPKey, RetryTimes, -1);
            CopyHKCURegistryDWORDIfNotExist(r6FTPKey, r7FTPKey, RetryInterval, -1);

            //アクティブデスクトップの利用
            string r6ADKey = @"SOFTWARE\Minoza\ODMSR6\DisableAD";
            string r7ADKey = @"SOFTWARE\Minoza\ODMSR7\DisableAD";
            try
            {
                // Only the presence of the old DisableAD key is carried over: the R7 key is
                // created or opened, and no values under it are copied. Any exception here is
                // swallowed, so the method still returns true.
                if (Registry.CurrentUser.OpenSubKey(r6ADKey) != null)
                    Registry.CurrentUser.CreateSubKey(r7ADKey);
            }
            catch (Exception)
            {
            }

            return true;
        }

        /// <summary>
        /// Dispatcher for R5 to R8, mapping management types exactly as the R7 dispatchers do.
        /// </summary>
        private bool InheritR5toR8Settings(SystemManagementType sysMgt)
        {
            bool blRet = false;

            if (sysMgt == SystemManagementType.StandaloneSystemIndividual
                || sysMgt == SystemManagementType.WorkgroupSystemIndividual
                || sysMgt == SystemManagementType.SCPManagement)
            {
                blRet = InheritIndividualR5toR8Settings();
            }
            else if (sysMgt == SystemManagementType.StandaloneSystemAllUser
                || sysMgt == SystemManagementType.WorkgroupSystemAllUser)
            {
                blRet = InheritAllUsersR5toR8Settings();
            }
            else
            {
                blRet = false;
            }
            return blRet;
        }

        /// <summary>
        /// 設定の継承(R5→R8)
        /// </summary>
        /// <returns></returns>
        private bool InheritIndividualR5toR8Settings()
        {
            string strMethod = "InheritIndividualR5toR8Settings";

            // The destination is the current R8 roaming folder; the source is the single-level R5
            // folder.
            string strDstPath = GetMinozaProfileBasePath(cstrProfileLocationFolderName);
            string strSrcPath = GetMinozaProfileBasePath(cstrR5ProfileLocationFolderName);
            string strTargetFile = Environment.UserName + cstrExtension;

            try
            {
                if (CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile))
                {
                    //設定ファイルを使用する場合、設定ファイルのバックアップとリポジトリファイルをコピーしておく
                    OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + cstrExtRepo);
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + XmlOption.strBackupExtension);
                    // Runs only after the main profile was copied, and its result is ignored.
                    InheritR5toR8OtherSettings();
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定の継承(R5→R8)
        /// </summary>
        /// <returns></returns>
        private bool InheritAllUsersR5toR8Settings()
        {
            string strMethod = "InheritAllUsersR5toR8Settings";

            string CommonDoc = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Shared folders below CommonApplicationData; the R5 source has no nested subfolder.
            string strDstPath = System.IO.Path.Combine(CommonDoc, @"Minoza\ODMSR8\DMTM\");
            string strSrcPath = System.IO.Path.Combine(CommonDoc, @"Minoza\DSSPlayerProR5\");
            //マシン名ファイルをコピーする
            string strTargetFile = Environment.MachineName + cstrExtension;
            try
            {
                if (CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile))
                {
                    //設定ファイルを使用する場合、設定ファイルのバックアップとリポジトリファイルをコピーしておく
                    OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + cstrExtRepo);
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + XmlOption.strBackupExtension);
                    //個別設定や音声レベルなどのコピー
                    InheritR5toR8OtherSettings();
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定の継承(R5→R8)
        /// </summary>
        /// <returns></returns>
        private bool InheritR5toR8OtherSettings()
        {
            string strMethod = "InheritR5toR7OtherSettings";
            string strDstPath = GetMinozaProfileBasePath(cstrProfileLocationFolderName);
            string strSrcPath = GetMinozaProfileBasePath(cstrR5ProfileLocationFolderName);

            try
            {
                // Copies the same five fixed-name files as the R5-to-R7 step. No local
                // application-data files are handled for an R5 source.
                OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                //個別設定
                CopyFileIfNotExist(strSrcPath, strDstPath, cstrPreferenceFile);
                //個別設定バックアップ
                CopyFileIfNotExist(strSrcPath, strDstPath, cstrPreferenceFile + XmlOption.strBackupExtension);
                //システム通知内容保存ファイル
                CopyFileIfNotExist(strSrcPath, strDstPath, "Notification.dat");
                //メール受信文書選択基本情報
                CopyFileIfNotExist(strSrcPath, strDstPath, "mailrecv.xml");
                //FTP
                CopyFileIfNotExist(strSrcPath, strDstPath, "ftpidx.xml");

                //レジストリのコピー
                InheritR5toR8HKCURegistry();
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定の継承(R5→R8)
        /// </summary>
        /// <returns></returns>
        private bool InheritR5toR8HKCURegistry()
        {
            //音声のマイクとスピーカーの設定。
            string r5AudioKey = @"SOFTWARE\Minoza\DSSPlayerPro\Audio";
            // Reads from the same R5 keys as the R5-to-R7 registry step and writes under the R8
            // keys. No DisableAD key is handled for an R5 source.
            string r8AudioKey = @"SOFTWARE\Minoza\ODMSR8\Audio";
            string MicrophoneType = "MicrophoneType";
            string PCMicrophone = "PCMicrophone";
            string SelectedSpeaker = "SelectedSpeaker";
            CopyHKCURegistryDWORDIfNotExist(r5AudioKey, r8AudioKey, MicrophoneType, -1);
            CopyHKCURegistryStringIfNotExist(r5AudioKey, r8AudioKey, PCMicrophone, null);
            CopyHKCURegistryStringIfNotExist(r5AudioKey, r8AudioKey, SelectedSpeaker, null);

            //FTPのリトライ数
            string r5FTPKey = @"SOFTWARE\Minoza\DSSPlayerPro\TransferSetting\FTPSetting";
            string r8FTPKey = @"SOFTWARE\Minoza\ODMSR8\TransferSetting\FTPSetting";
            string RetryTimes = "RetryTimes";
            string RetryInterval = "RetryInterval";
            CopyHKCURegistryDWORDIfNotExist(r5FTPKey, r8FTPKey, RetryTimes, -1);
            CopyHKCURegistryDWORDIfNotExist(r5FTPKey, r8FTPKey, RetryInterval, -1);

            return true;
        }

        /// <summary>
        /// Dispatcher for R6 to R8, second in line after R7 in the R8 entry method.
        /// </summary>
        private bool InheritR6toR8Settings(SystemManagementType sysMgt)
        {
            bool blRet = false;

            if (sysMgt == SystemManagementType.StandaloneSystemIndividual
                || sysMgt == SystemManagementType.WorkgroupSystemIndividual
                || sysMgt == SystemManagementType.SCPManagement)
            {
                blRet = InheritIndividualR6toR8Settings();
            }
            else if (sysMgt == SystemManagementType.StandaloneSystemAllUser
                || sysMgt == SystemManagementType.WorkgroupSystemAllUser)
            {
                blRet = InheritAllUsersR6toR8Settings();
            }
            else
            {
                blRet = false;
            }
            return blRet;
        }

        /// <summary>
        /// 設定の継承(R6→R8)
        /// </summary>
        /// <returns></returns>
        private bool InheritIndividualR6toR8Settings()
        {
            string strMethod = "InheritIndividualR6toR8Settings";

            // Per-user R6-to-R8 copy, from the R6 roaming folder to the R8 roaming folder.
            string strDstPath = GetMinozaProfileBasePath(cstrProfileLocationFolderName);
            string strSrcPath = GetMinozaProfileBasePath(cstrR6ProfileLocationFolderName);
            string strTargetFile = Environment.UserName + cstrExtension;

            try
            {
                if (CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile))
                {
                    //設定ファイルを使用する場合、設定ファイルのバックアップとリポジトリファイルをコピーしておく
                    OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + cstrExtRepo);
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + XmlOption.strBackupExtension);
                    InheritR6toR8OtherSettings();
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定の継承(R6→R8)
        /// </summary>
        /// <returns></returns>
        private bool InheritAllUsersR6toR8Settings()
        {
            string strMethod = "InheritAllUsersR6Settings";

            string CommonDoc = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Shared R6 and R8 folders; both use the nested folder layout.
            string strDstPath = System.IO.Path.Combine(CommonDoc, @"Minoza\ODMSR8\DMTM\");
            string strSrcPath = System.IO.Path.Combine(CommonDoc, @"Minoza\ODMSR6\DMTM\");
            //マシン名ファイルをコピーする
            string strTargetFile = Environment.MachineName + cstrExtension;
            try
            {
                if (CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile))
                {
                    //設定ファイルを使用する場合、設定ファイルのバックアップとリポジトリファイルをコピーしておく
                    OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + cstrExtRepo);
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + XmlOption.strBackupExtension);
                    //個別設定や音声レベルなどのコピー
                    InheritR6toR8OtherSettings();
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定の継承(R6→R8)
        /// </summary>
        /// <returns></returns>
        private bool InheritR6toR8OtherSettings()
        {
            string strMethod = "InheritR6toR8OtherSettings";
            // The local destination uses cstrApplicationPath, the R8 application path, while the
            // source uses the R6 application path.
            string strDstPath = GetMinozaProfileBasePath(cstrProfileLocationFolderName);
            string strSrcPath = GetMinozaProfileBasePath(cstrR6ProfileLocationFolderName);
            string strDstAppPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                                 + cstrApplicationPath;
            string strSrcAppPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                                 + cstrR6ApplicationPath;

            try
            {
                OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                //個別設定
                CopyFileIfNotExist(strSrcPath, strDstPath, cstrPreferenceFile);
                //個別設定バックアップ
                CopyFileIfNotExist(strSrcPath, strDstPath, cstrPreferenceFile + XmlOption.strBackupExtension);
                //システム通知内容保存ファイル
                CopyFileIfNotExist(strSrcPath, strDstPath, "Notification.dat");
                //メール受信文書選択基本情報
                CopyFileIfNotExist(strSrcPath, strDstPath, "mailrecv.xml");
                //FTP
                CopyFileIfNotExist(strSrcPath, strDstPath, "ftpidx.xml");

                //ローミングエリアへ引っ越しをする
                MoveFileIfNotExist(strSrcAppPath, strDstAppPath, "VRLists_DM.xml");
                // After this step each list file exists only in the R8 local folder. If it was
                // already there, the R6 file is deleted instead of being moved.
                MoveFileIfNotExist(strSrcAppPath, strDstAppPath, "VRLists_TM.xml");
                //リプレースのデフォルトテンプレートはバックアップしてある
                CopyFileIfNotExist(strSrcAppPath, strDstAppPath, "DefaultTemplate.rtf");

                //レジストリのコピー
                InheritR6toR8HKCURegistry();
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定の継承(R6→R8)
        /// </summary>
        /// <returns></returns>
        private bool InheritR6toR8HKCURegistry()
        {
            //音声のマイクとスピーカーの設定。
            string r6AudioKey = @"SOFTWARE\Minoza\ODMSR6\Audio";
            // Same value set as the R6-to-R7 registry step, written under the R8 keys.
            string r8AudioKey = @"SOFTWARE\Minoza\ODMSR8\Audio";
            string MicrophoneType = "MicrophoneType";
            string PCMicrophone = "PCMicrophone";
            string SelectedSpeaker = "SelectedSpeaker";
            CopyHKCURegistryDWORDIfNotExist(r6AudioKey, r8AudioKey, MicrophoneType, -1);
            CopyHKCURegistryStringIfNotExist(r6AudioKey, r8AudioKey, PCMicrophone, null);
            CopyHKCURegistryStringIfNotExist(r6AudioKey, r8AudioKey, SelectedSpeaker, null);

            //FTPのリトライ数
            string r6FTPKey = @"SOFTWARE\Minoza\ODMSR6\TransferSetting\FTPSetting";
            string r8FTPKey = @"SOFTWARE\Minoza\ODMSR8\TransferSetting\FTPSetting";
            string RetryTimes = "RetryTimes";
            string RetryInterval = "RetryInterval";
            CopyHKCURegistryDWORDIfNotExist(r6FTPKey, r8FTPKey, RetryTimes, -1);
            CopyHKCURegistryDWORDIfNotExist(r6FTPKey, r8FTPKey, RetryInterval, -1);

            //アクティブデスクトップの利用
            string r6ADKey = @"SOFTWARE\Minoza\ODMSR6\DisableAD";
            // As in the R7 case, only the key itself is created when the R6 key exists; errors are
            // ignored.
            string r8ADKey = @"SOFTWARE\Minoza\ODMSR8\DisableAD";
            try
            {
                if (Registry.CurrentUser.OpenSubKey(r6ADKey) != null)
                    Registry.CurrentUser.CreateSubKey(r8ADKey);
            }
            catch (Exception)
            {
            }

            return true;
        }

        /// <summary>
        /// Dispatcher for R7 to R8, the first source tried by InheritOldPrdctSettingsR8.
        /// </summary>
        private bool InheritR7toR8Settings(SystemManagementType sysMgt)
        {
            bool blRet = false;

            if (sysMgt == SystemManagementType.StandaloneSystemIndividual
                || sysMgt == SystemManagementType.WorkgroupSystemIndividual
                || sysMgt == SystemManagementType.SCPManagement)
            {
                blRet = InheritIndividualR7toR8Settings();
            }
            else if (sysMgt == SystemManagementType.StandaloneSystemAllUser
                || sysMgt == SystemManagementType.WorkgroupSystemAllUser)
            {
                blRet = InheritAllUsersR7toR8Settings();
            }
            else
            {
                blRet = false;
            }
            return blRet;
        }

        private bool InheritIndividualR7toR8Settings()
        {
            string strMethod = "InheritIndividualR7toR8Settings";

            // Per-user R7-to-R8 copy; both folders use the nested folder layout.
            string strDstPath = GetMinozaProfileBasePath(cstrProfileLocationFolderName);
            string strSrcPath = GetMinozaProfileBasePath(cstrR7ProfileLocationFolderName);
            string strTargetFile = Environment.UserName + cstrExtension;

            try
            {
                if (CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile))
                {
                    //設定ファイルを使用する場合、設定ファイルのバックアップとリポジトリファイルをコピーしておく
                    OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + cstrExtRepo);
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + XmlOption.strBackupExtension);
                    InheritR7toR8OtherSettings();
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        private bool InheritAllUsersR7toR8Settings()
        {
            string strMethod = "InheritAllUsersR7toR8Settings";

            string CommonDoc = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // All-user R7-to-R8 copy between the shared folders, keyed by machine name.
            string strDstPath = System.IO.Path.Combine(CommonDoc, @"Minoza\ODMSR8\DMTM\");
            string strSrcPath = System.IO.Path.Combine(CommonDoc, @"Minoza\ODMSR7\DMTM\");
            //マシン名ファイルをコピーする
            string strTargetFile = Environment.MachineName + cstrExtension;
            try
            {
                if (CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile))
                {
                    //設定ファイルを使用する場合、設定ファイルのバックアップとリポジトリファイルをコピーしておく
                    OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + cstrExtRepo);
                    CopyFileIfNotExist(strSrcPath, strDstPath, strTargetFile + XmlOption.strBackupExtension);
                    //個別設定や音声レベルなどのコピー
                    InheritR7toR8OtherSettings();
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        private bool InheritR7toR8OtherSettings()
        {
            string strMethod = "InheritR7toR8OtherSettings";
            // Same steps as the R6-to-R8 version, with the R7 roaming and local folders as the
            // sources.
            string strDstPath = GetMinozaProfileBasePath(cstrProfileLocationFolderName);
            string strSrcPath = GetMinozaProfileBasePath(cstrR7ProfileLocationFolderName);
            string strDstAppPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                                 + cstrApplicationPath;
            string strSrcAppPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                                 + cstrR7ApplicationPath;

            try
            {
                OptionXML.OptionXml XmlOption = new OptionXML.OptionXml("");
                //個別設定
                CopyFileIfNotExist(strSrcPath, strDstPath, cstrPreferenceFile);
                //個別設定バックアップ
                CopyFileIfNotExist(strSrcPath, strDstPath, cstrPreferenceFile + XmlOption.strBackupExtension);
                //システム通知内容保存ファイル
                CopyFileIfNotExist(strSrcPath, strDstPath, "Notification.dat");
                //メール受信文書選択基本情報
                CopyFileIfNotExist(strSrcPath, strDstPath, "mailrecv.xml");
                //FTP
                CopyFileIfNotExist(strSrcPath, strDstPath, "ftpidx.xml");

                //ローミングエリアへ引っ越しをする
                MoveFileIfNotExist(strSrcAppPath, strDstAppPath, "VRLists_DM.xml");
                // Moves the list files out of the R7 local folder, or deletes them there when R8
                // already has them.
                MoveFileIfNotExist(strSrcAppPath, strDstAppPath, "VRLists_TM.xml");
                //リプレースのデフォルトテンプレートはバックアップしてある
                CopyFileIfNotExist(strSrcAppPath, strDstAppPath, "DefaultTemplate.rtf");

                //レジストリのコピー
                InheritR7toR8HKCURegistry();
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, strMethod, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the audio, FTP retry and DisableAD settings from the R7 keys to the R8 keys,
        /// keeping any value already present under R8.
        /// </summary>
        private bool InheritR7toR8HKCURegistry()
        {
            //音声のマイクとスピーカーの設定。
            string r7AudioKey = @"SOFTWARE\Minoza\ODMSR7\Audio";
            string r8AudioKey = @"SOFTWARE\Minoza\ODMSR8\Audio";
            string MicrophoneType = "MicrophoneType";
            string PCMicrophone = "PCMicrophone";
            string SelectedSpeaker = "SelectedSpeaker";
            CopyHKCURegistryDWORDIfNotExist(r7AudioKey, r8AudioKey, MicrophoneType, -1);
            CopyHKCURegistryStringIfNotExist(r7AudioKey, r8AudioKey, PCMicrophone, null);
            CopyHKCURegistryStringIfNotExist(r7AudioKey, r8AudioKey, SelectedSpeaker, null);

            //FTPのリトライ数
            string r7FTPKey = @"SOFTWARE\Minoza\ODMSR7\TransferSetting\FTPSetting";
            string r8FTPKey = @"SOFTWARE\Minoza\ODMSR8\TransferSetting\FTPSetting";
            string RetryTimes = "RetryTimes";
            string RetryInterval = "RetryInterval";
            CopyHKCURegistryDWORDIfNotExist(r7FTPKey, r8FTPKey, RetryTimes, -1);
            CopyHKCURegistryDWORDIfNotExist(r7FTPKey, r8FTPKey, RetryInterval, -1);

            //アクティブデスクトップの利用
            string r7ADKey = @"SOFTWARE\Minoza\ODMSR7\DisableAD";
            string r8ADKey = @"SOFTWARE\Minoza\ODMSR8\DisableAD";
            try
            {
                if (Registry.CurrentUser.OpenSubKey(r7ADKey) != null)
                    Registry.CurrentUser.CreateSubKey(r8ADKey);
            }
            catch (Exception)
            {
            }

            return true;
        }

        #region　設定の継承(R5,R6からのファイルコピー)

        /// <summary>
        /// システム管理モード識別値取得関数
        /// </summary>
        /// <param name="emSysMgt">システム管理モード識別値</param>
        /// <returns>true:正常、false：システム管理モード識別値取得失敗</returns>
        protected bool GetSystemManagementType(out SystemManagementType emSysMgt)
        {
            // The end entry is logged only on the successful path below, not on the early false
            // returns.
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetSystemManagementType, cstrInfoMethodStart);

            // Assigned before any return, so the out parameter holds None whenever the method
            // returns false.
            emSysMgt = SystemManagementType.None;

            try
            {
                // Opened from the local-machine hive; a missing key returns false and leaves None.
                Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerProInstall);
                if (regKey == null)
                {
                    return false;
                }
                else
                {
                    uint installMode;
                    uint configManagementMode;

                    // GetValue returns null for a missing value, so ToString throws and control
                    // goes to the catch, which logs at fatal level and returns false. A value that
                    // is present but not an unsigned number makes TryParse fail, and the method
                    // returns false without logging.
                    if (!uint.TryParse(regKey.GetValue(cstrRegValInstallMode).ToString(), out installMode))
                        return false;

                    if (!uint.TryParse(regKey.GetValue(cstrRegValConfigManagementMode).ToString(), out configManagementMode))
                        return false;

                    // Checked in this order: InstallMode 1 with ConfigManagementMode 20 gives
                    // SCPManagement. ConfigManagementMode 0 gives the individual types and 1 gives
                    // the all-user types; InstallMode 0 chooses Standalone and any other
                    // InstallMode chooses Workgroup. Example: InstallMode 2 with
                    // ConfigManagementMode 1 gives WorkgroupSystemAllUser.
                    if (installMode == 1 && configManagementMode == 20)
                    {
                        emSysMgt = SystemManagementType.SCPManagement;
                    }
                    else if (configManagementMode == 0)
                    {
                        //個別設定
                        if (installMode == 0)
                        {
                            emSysMgt = SystemManagementType.StandaloneSystemIndividual;
                        }
                        else
                        {
                            emSysMgt = SystemManagementType.WorkgroupSystemIndividual;
                        }
                    }
                    else if (configManagementMode == 1)
                    {
                        //全体設定
                        if (installMode == 0)
                        {
                            emSysMgt = SystemManagementType.StandaloneSystemAllUser;
                        }
                        else
                        {
                            emSysMgt = SystemManagementType.WorkgroupSystemAllUser;
                        }
                    }

                    // Any other combination, such as ConfigManagementMode 20 with InstallMode 0,
                    // leaves None but still returns true.
                    iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetSystemManagementType, cstrInfoMethodEnd);
                    return true;
                }
            }
            catch (System.Exception)
            {
                // Any exception, including one from reading a missing value, is logged at fatal
                // level and turns into false with None.
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameGetSystemManagementType, cstrFatalRegistry);
                return false;
            }
        }

        /// <summary>
        /// Reads the inherited flag with 0 passed as the default, so a missing key or value counts
        /// as not inherited.
        /// </summary>
        private bool ExistsInheritPreviousSettings()
        {
            //現在のユーザーからレジストリキーを取得して存在を確認する
            int inherited = RegistryAccessor<int>.GetRegistryValue(
                RegType.HKEY_CURRENT_USER, cstrRegKeyInherited, cstrRegValInherited, 0);
            if (inherited != 0)
                return true;
            else
                return false;
        }

        private void SetInheritPreviousSettings()
        {
            // Writes 1. ExistsInheritPreviousSettings only checks for nonzero, and nothing in this
            // type resets the value.
            int settingvalue = 1;
            RegistryAccessor<int>.SetRegistryValue(
                RegType.HKEY_CURRENT_USER, cstrRegKeyInherited, cstrRegValInherited, settingvalue);
        }

        /// <summary>
        /// R5のProfile存在確認
        /// </summary>
        /// <param name="managementType"></param>
        /// <returns></returns>
        private bool ExistsR5Profile(SystemManagementType managementType)
        {
            // R5 profile check. The individual and SCP types look for the user-name file in the
            // per-user roaming R5 folder, and the all-user types look for the machine-name file in
            // the shared R5 folder; None and other values give false. These folders and names
            // match the ones used by the R5 copy methods, so a true result sets up a real copy.
            if (managementType == SystemManagementType.StandaloneSystemIndividual
                || managementType == SystemManagementType.WorkgroupSystemIndividual
                || managementType == SystemManagementType.SCPManagement)
            {
                string profileBasePath = GetMinozaProfileBasePath(cstrR5ProfileLocationFolderName);
                string profilePath = Environment.UserName + cstrExtension;

                return System.IO.File.Exists(System.IO.Path.Combine(profileBasePath, profilePath));
            }
            else if (managementType == SystemManagementType.StandaloneSystemAllUser
                || managementType == SystemManagementType.WorkgroupSystemAllUser)
            {
                string basePath = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Minoza\DSSPlayerProR5\");
                string profileName = Environment.MachineName + cstrExtension;

                return System.IO.File.Exists(System.IO.Path.Combine(basePath, profileName));
            }
            else
                return false;
        }

        /// <summary>
        /// R6のProfile存在確認
        /// </summary>
        /// <param name="managementType"></param>
        /// <returns></returns>
        private bool ExistsR6Profile(SystemManagementType managementType)
        {
            // Same rules as the R5 check, applied to the R6 folders.
            if (managementType == SystemManagementType.StandaloneSystemIndividual
                || managementType == SystemManagementType.WorkgroupSystemIndividual
                || managementType == SystemManagementType.SCPManagement)
            {
                string profileBasePath = GetMinozaProfileBasePath(cstrR6ProfileLocationFolderName);
                string profilePath = Environment.UserName + cstrExtension;

                return System.IO.File.Exists(System.IO.Path.Combine(profileBasePath, profilePath));
            }
            else if (managementType == SystemManagementType.StandaloneSystemAllUser
                || managementType == SystemManagementType.WorkgroupSystemAllUser)
            {
                string basePath = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Minoza\ODMSR6\DMTM\");
                string profileName = Environment.MachineName + cstrExtension;

                return System.IO.File.Exists(System.IO.Path.Combine(basePath, profileName));
            }
            else
                return false;
        }

        /// <summary>
        /// R7(DORVETRO Ver7.0)のProfile存在確認
        /// </summary>
        /// <param name="managementType"></param>
        /// <returns></returns>
        private bool ExistsR7Profile(SystemManagementType managementType)
        {
            // Same rules, applied to the R7 folders. The result is used in two places: to skip the
            // R7 entry point when R7 is already set up, and as the first source candidate for R8.
            if (managementType == SystemManagementType.StandaloneSystemIndividual
                || managementType == SystemManagementType.WorkgroupSystemIndividual
                || managementType == SystemManagementType.SCPManagement)
            {
                string profileBasePath = GetMinozaProfileBasePath(cstrR7ProfileLocationFolderName);
                string profilePath = Environment.UserName + cstrExtension;

                return System.IO.File.Exists(System.IO.Path.Combine(profileBasePath, profilePath));
            }
            else if (managementType == SystemManagementType.StandaloneSystemAllUser
                || managementType == SystemManagementType.WorkgroupSystemAllUser)
            {
                string basePath = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Minoza\ODMSR7\DMTM\");
                string profileName = Environment.MachineName + cstrExtension;

                return System.IO.File.Exists(System.IO.Path.Combine(basePath, profileName));
            }
            else
                return false;
        }

        /// <summary>
        /// R8(DORVETRO Ver8.0)のProfile存在確認
        /// </summary>
        /// <param name="managementType"></param>
        /// <returns></returns>
        private bool ExistsR8Profile(SystemManagementType managementType)
        {
            // Same rules, applied to the R8 folders; a true result makes the R8 entry point do
            // nothing.
            if (managementType == SystemManagementType.StandaloneSystemIndividual
                || managementType == SystemManagementType.WorkgroupSystemIndividual
                || managementType == SystemManagementType.SCPManagement)
            {
                string profileBasePath = GetMinozaProfileBasePath(cstrProfileLocationFolderName);
                string profilePath = Environment.UserName + cstrExtension;

                return System.IO.File.Exists(System.IO.Path.Combine(profileBasePath, profilePath));
            }
            else if (managementType == SystemManagementType.StandaloneSystemAllUser
                || managementType == SystemManagementType.WorkgroupSystemAllUser)
            {
                string basePath = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Minoza\ODMSR8\DMTM\");
                string profileName = Environment.MachineName + cstrExtension;

                return System.IO.File.Exists(System.IO.Path.Combine(basePath, profileName));
            }
            else
                return false;
        }

        /// <summary>
        /// r5Key is the source key and r6Key the destination, for any pair of releases. invalidData
        /// is both the default passed to the reader and the marker for an absent value, so the
        /// destination is written only when it lacks the value and the source has one.
        /// </summary>
        private void CopyHKCURegistryStringIfNotExist(
            string r5Key, string r6Key, string valueName, string invalidData)
        {
            //r6Keyにvalueが存在しなければ、r5Keyから取得してr6Keyにセットする。
            string r6String = RegistryAccessor<string>.GetRegistryValue(
                RegType.HKEY_CURRENT_USER, r6Key, valueName, invalidData);
            // String equality compares values, so with null as the marker this is in effect a null
            // test.
            if (r6String == invalidData)
            {
                string r5String = RegistryAccessor<string>.GetRegistryValue(
                    RegType.HKEY_CURRENT_USER, r5Key, valueName, invalidData);
                if (r5String != invalidData)
                    RegistryAccessor<string>.SetRegistryValue(
                        RegType.HKEY_CURRENT_USER, r6Key, valueName, r5String);
            }
        }

        /// <summary>
        /// DWORD counterpart of the string method, again with r5Key as the source and r6Key as the
        /// destination.
        /// </summary>
        private void CopyHKCURegistryDWORDIfNotExist(
            string r5Key, string r6Key, string valueName, int invalidData)
        {
            //r6Keyにvalueが存在しなければ、r5Keyから取得してr6Keyにセットする。
            int r6Value = RegistryAccessor<int>.GetRegistryValue(
                RegType.HKEY_CURRENT_USER, r6Key, valueName, invalidData);
            // Example with marker -1: a missing destination reads as -1 and the source holds 3, so
            // 3 is written. If the destination holds 5, the source is never read. If the source
            // stores -1, it counts as absent and nothing is written.
            if (r6Value == invalidData)
            {
                int r5Value = RegistryAccessor<int>.GetRegistryValue(
                    RegType.HKEY_CURRENT_USER, r5Key, valueName, invalidData);
                if (r5Value != invalidData)
                    RegistryAccessor<int>.SetRegistryValue(
                        RegType.HKEY_CURRENT_USER, r6Key, valueName, r5Value);
            }
        }

        /// <summary>
        /// 移動先がなければ、移動元をコピー
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="dstPath"></param>
        /// <param name="targetFile"></param>
        private bool CopyFileIfNotExist(string srcPath, string dstPath, string targetFile)
        {
            string strMethod = "CopyFileIfNotExist";

            // Null or empty arguments give false before any file access.
            if (String.IsNullOrEmpty(srcPath) || String.IsNullOrEmpty(dstPath) || String.IsNullOrEmpty(targetFile))
                return false;
            string strSrcFile = System.IO.Path.Combine(srcPath, targetFile);
            string strDstFile = System.IO.Path.Combine(dstPath, targetFile);
            // Never overwrites. An existing destination file, or a missing source file, returns
            // false without touching anything.
            if (!System.IO.File.Exists(strDstFile) && System.IO.File.Exists(strSrcFile))
            {
                try
                {
                    // Creates the whole destination folder chain on first use, because the newer
                    // release's folder may not exist yet.
                    if (!System.IO.Directory.Exists(dstPath))
                        System.IO.Directory.CreateDirectory(dstPath);
                    // File.Copy without the overwrite flag throws if the destination appeared
                    // after the check. That case and any I/O or permission error go to the catch,
                    // so callers never get an exception from here.
                    System.IO.File.Copy(strSrcFile, strDstFile);

                    iDssLog_.Info(cstrClassNameOptionManager, strMethod, "設定の継承:{0}", strDstFile);
                    return true;
                }
                catch (Exception ex)
                {
                    // The log message names the two folders, not the file.
                    string strMsg = string.Format("設定の継承用コピーに失敗 Src:{0} Dst:{1}", srcPath, dstPath);
                    iDssLog_.Error(cstrClassNameOptionManager, strMethod, strMsg, ex);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 移動先がなければ、移動元を移動
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="dstPath"></param>
        /// <param name="targetFile"></param>
        private bool MoveFileIfNotExist(string srcPath, string dstPath, string targetFile)
        {
            // Uses the same argument and existence checks as CopyFileIfNotExist, but the source is
            // removed afterwards, and true means no error occurred rather than that a move took
            // place.
            if (String.IsNullOrEmpty(srcPath) || String.IsNullOrEmpty(dstPath) || String.IsNullOrEmpty(targetFile))
                return false;
            string strSrcFile = System.IO.Path.Combine(srcPath, targetFile);
            string strDstFile = System.IO.Path.Combine(dstPath, targetFile);
            if (!System.IO.File.Exists(strDstFile) && System.IO.File.Exists(strSrcFile))
            {
                try
                {
                    if (!System.IO.Directory.Exists(dstPath))
                        System.IO.Directory.CreateDirectory(dstPath);
                    // File.Move removes the source, so the file then exists only at the
                    // destination.
                    System.IO.File.Move(strSrcFile, strDstFile);

                    iDssLog_.Info(cstrClassNameOptionManager, cstrMethodNameMoveFileForRoaming, "Roaming用に移動:{0}", strDstFile);
                }
                catch (Exception ex)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("ProfileのRoaming用移動に失敗 Src:{0} Dst:{1}", srcPath, dstPath);
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameMoveFileForRoaming, sb.ToString(), ex);
                    return false;
                }
                // Returned after a successful move.
                return true;
            }
            else
            {
                //移動先にも移動元にもある場合は移動元を削除
                if (System.IO.File.Exists(strSrcFile))
                {
                    // Reached when the destination already exists; deleting the old source leaves
                    // a single file. A failed delete is logged and returns false.
                    try
                    {
                        System.IO.File.Delete(strSrcFile);
                    }
                    catch (Exception ex)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat("旧設定ファイルの削除(移動なし)に失敗:{0}", strSrcFile);
                        iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameMoveFileForRoaming, sb.ToString(), ex);
                        return false;
                    }
                }
            }
            // Also returned when neither file exists or only the destination exists. For example,
            // with both files missing the checks above lead straight here with true.
            return true;
        }

        /// <summary>
        /// Minozaプロファイル保存パスを取得する
        /// </summary>
        /// <param name="subFolderName"></param>
        /// <returns></returns>
        private string GetMinozaProfileBasePath(string subFolderName)
        {
            // Starts from the per-user roaming ApplicationData folder plus the fixed vendor
            // folder. A sub-folder name such as X\Y is then combined below it.
            String basePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Minoza");
            if (!string.IsNullOrEmpty(subFolderName))
            {
                basePath = System.IO.Path.Combine(basePath, subFolderName);
            }

            // Adds the trailing backslash that callers rely on. A null or empty sub-folder name
            // returns the vendor folder itself with the backslash.
            if (!basePath.EndsWith(@"\"))
            {
                basePath += @"\";
            }

            return basePath;
        }

        #endregion
    }
}
