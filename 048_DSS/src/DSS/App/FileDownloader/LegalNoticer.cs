/*
 * Opens the localized trademarks file or third-party software file with Process.Start. The path is
 * rebuilt on every call from the install folder, the language and the file name. Every failure,
 * including a missing file, is logged instead of thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

using DSS;
using DSS.App.FileDownloader;

namespace DSS.App.FileDownloader
{
    public class LegalNoticer
    {
        private const string TrademarksFileName = "Trademarks.txt";
        private const string ThirdPartySoftwareFileName = "ThirdPartySoftware.txt";
        private const String LanguageRootPath = "i18n";
        private const string DefaultLanguageID = "ENU";

        public static void ShowTrademarks()
        {
            try
            {
                ShowLegalFile(TrademarksFileName);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        public static void ShowThirdPartySoftware()
        {
            try
            {
                ShowLegalFile(ThirdPartySoftwareFileName);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }

        }

        /// <summary>
        /// A missing file is logged and nothing is started. Otherwise Process.Start receives the
        /// text file's path itself rather than an executable.
        /// </summary>
        private static void ShowLegalFile(string legalFileName)
        {
            try
            {
                string filePath = GetLegalFilePath(legalFileName);

                if (!File.Exists(filePath))
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "legal file is not exists. path=[{0}]", filePath);
                    return;
                }
                else
                {
                    Process.Start(filePath);
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        /// <summary>
        /// Throws ApplicationException when no install path is found, and the callers log it. The
        /// language comes from the configuration, then the registry, then ENU, giving for example
        /// InstallDir\i18n\ENU\Trademarks.txt.
        /// </summary>
        private static string GetLegalFilePath(string legalFileName)
        {
            // インストールフォルダのパスを取得する。
            String installDirPath = RegistryAccesser.GetInstallFolderPath();
            if (String.IsNullOrEmpty(installDirPath))
            {
                throw new ApplicationException("RegistryAccesser.GetInstallFolderPath() is null or empty.");
            }

            String language = ConfigBase.CreateInstance(true).Language;

            if (String.IsNullOrEmpty(language))
            {
                language = RegistryAccesser.GetLanguage();
                if (String.IsNullOrEmpty(language))
                {
                    // 文字列がnull or empty
                    language = DefaultLanguageID;
                }
            }

            return Path.Combine(installDirPath, LanguageRootPath, language, legalFileName);
        }
    }
}
