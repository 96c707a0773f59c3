/*
 * Opens the compiled HTML help file, either at its top or at a numeric topic ID. The file is
 * located under the install folder's language directory, and its path is cached in a static field
 * for later calls.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    public class HelpAccesser
    {
        /// <summary>
        /// Each non-zero value is sent to the help file as a topic ID in decimal text, so
        /// FD_OPT_LOGGING goes as "601140".
        /// </summary>
        public enum HelpTopic
        {
            // 0 is open the top of help file.
            COMMON = 0,

            FD_FOLDER_SETTING = 601000,

            FD_OPT_TOP = 601100,
            FD_OPT_GENERAL = 601110,
            FD_OPT_DOWNLOAD = 601120,
            FD_OPT_ADV_DOWNLOAD = 601130,
            FD_OPT_LOGGING = 601140,

        }

        private const string FileName = "FileDownloader.chm";
        private const string LanguageRootPath = @"i18n";
        private const string DefaultLanguageID = "ENU"; // English

        private static string filePath = string.Empty;

        public static void Show(HelpTopic topic = HelpTopic.COMMON)
        {
            try
            {
                // The path is resolved on first use and reused afterwards; a failed lookup throws,
                // is logged below, and leaves the cache empty so the next call tries again.
                if (string.IsNullOrEmpty(filePath))
                {
                    filePath = GetHelpFilePath();
                }

                if (!File.Exists(filePath))
                {
                    DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Help file is not exists. path=[{0}]", filePath);
                    return;
                }

                if (topic == HelpTopic.COMMON)
                {
                    // A new control serves as the parent that Help.ShowHelp requires.
                    Help.ShowHelp(new Control(), filePath);
                }
                else
                {
                    Help.ShowHelp(new Control(), filePath, HelpNavigator.TopicId, ((int)topic).ToString());
                }
            }
            catch (Exception e)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", e);
            }
        }

        private static string GetHelpFilePath()
        {
            string helpFilePath = string.Empty;

            helpFilePath = RegistryAccesser.GetInstallFolderPath();
            if (string.IsNullOrEmpty(helpFilePath))
            {
                throw new ApplicationException("RegistryAccesser.GetInstallFolderPath() is null or empty.");
            }

            // The language comes from the configuration, then the registry, then "ENU", giving a
            // path such as install folder\i18n\ENU\FileDownloader.chm.
            ConfigXml configXml = new ConfigXml(true);

            string languageID = configXml.Language;
            if (string.IsNullOrEmpty(languageID))
            {
                languageID = RegistryAccesser.GetLanguage();
                if (string.IsNullOrEmpty(languageID))
                {
                    languageID = DefaultLanguageID;
                }
            }

            helpFilePath = Path.Combine(helpFilePath, LanguageRootPath, languageID, FileName);

            return helpFilePath;
        }
    }
}
