/*
 * Opens the localized compiled HTML help file, either at its default page or at a numeric topic
 * ID. Any failure is logged, not thrown. The file path is built once from the install folder, the
 * language and a fixed file name, then kept in a static field for later calls.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using DSS;
using DSS.App.FileDownloader;

namespace DSS.App.FileDownloader
{
    public class HelpAccesser
    {
        /// <summary>
        /// Every value except COMMON is sent to the help viewer as a decimal topic ID, so changing
        /// a value changes which help topic opens.
        /// </summary>
        public enum HelpTopic
        {
            COMMON = 0,
            FD_FOLDER_SETTING = 601000,
            FD_OPT_TOP = 601100,
            FD_OPT_GENERAL = 601110,
            FD_OPT_DOWNLOAD = 601120,
            FD_OPT_ADV_DOWNLOAD = 601130,
            FD_OPT_LOGGING = 601140
        }

        private const string FileName = "FileDownloader.chm";
        private static string filePath = String.Empty;
        private const String LanguageRootPath = "i18n";
        private const string DefaultLanguageID = "ENU";

        public static void Show(HelpTopic topic = HelpTopic.COMMON)
        {
            try
            {
                // Resolved on the first call and then reused. If resolution throws, filePath stays
                // empty and the next call tries again.
                if (String.IsNullOrEmpty(filePath))
                {
                    filePath = GetHelpFilePath();
                }

                if (!File.Exists(filePath))
                {
                    // A string third argument selects the params object[] Error overload, so
                    // filePath fills the {0} placeholder.
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Help file is not exists. path=[{0}]", filePath);
                    return;
                }
                else
                {
                    if (topic == HelpTopic.COMMON)
                    {
                        Help.ShowHelp(new Control(), filePath);
                    }
                    else
                    {
                        // For example, FD_OPT_GENERAL is sent as topic "601110".
                        Help.ShowHelp(new Control(), filePath, HelpNavigator.TopicId, ((int)topic).ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // エラー メッセージをロギング
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        /// <summary>
        /// ヘルプファイルのパスを返す。
        /// </summary>
        private static String GetHelpFilePath()
        {
            // インストールフォルダのパスを取得する。
            String installDirPath = RegistryAccesser.GetInstallFolderPath();
            if (String.IsNullOrEmpty(installDirPath))
            {
                throw new ApplicationException("RegistryAccesser.GetInstallFolderPath() is null or empty.");
            }

            // The language comes from the configuration first, then from the registry, then falls
            // back to ENU. This gives, for example, InstallDir\i18n\ENU\FileDownloader.chm.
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

            return Path.Combine(installDirPath, LanguageRootPath, language, FileName);
        }
    }
}
