/*
 * Keeps description text ids from 938000 to 938015, with each constant one above the previous, so
 * DIRECTORYNAME_RULE, the last, is 938015.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the descriptions of the folder property pages.
    /// </summary>
    public static class ResouceDescriptions
    {
        public const int ENABLED_SPEECH_RECOGNITION_PROPERTY = 938000;
        public const int DIRECTORYNAME = 938001;
        /// <summary>
        /// PASSWORD here is 938002 and differs from GlossaryIndex.PASSWORD at 921012; the two can
        /// only be told apart by the class name used to reach them.
        /// </summary>
        public const int PASSWORD = 938002;
        public const int PURGE = 938003;
        public const int ROUTING_TARGET_FOLDER = 938004;
        public const int PURGE_ROUTING_TARGET_FOLDER = 938005;
        public const int SUPPORT_DOCUMENT_TYPE = 938006;
        public const int FINISHED_CLEAN = 938007;
        public const int FINISHED_CLEAN_TRANSCRIPTION = 938008;
        public const int CLEAN_FORWARDED = 938009;
        public const int TRANSCRIPTIONISTTRAY_ENABLED = 938010;
        public const int TRANSCRIPTIONISTTRAY_NAME = 938011;
        public const int FOLDER_ENABLED = 938012;
        public const int CLEAN = 938013;
        public const int FOLDER_ENABLEDSEND = 938014;
        public const int DIRECTORYNAME_RULE = 938015;
    }
}
