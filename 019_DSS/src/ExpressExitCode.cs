namespace DSS
{
    /// <summary>
    /// Express Exit code.
    /// </summary>
    public class ExpressExitCode
    {
        /// <summary>
        /// Normal termination.
        /// </summary>
        public const int ERROR_SUCCESS = 0;

        // Error code powered by DssMobile defines
        #region Error code powered by DssMobile
        /// <summary>
        /// Unhandled error
        /// </summary>
        public const int ERR_UNHANDLED_ERROR = 1;
        /// <summary>
        /// Unexpected error
        /// </summary>
        public const int ERR_UNEXPECTED_ERROR = -2081947647;
        /// <summary>
        /// Application forcibly terminated by the user
        /// </summary>
        public const int ERR_USER_CANCEL = -2081947646;
        /// <summary>
        /// Application corrupted
        /// </summary>
        public const int ERR_APPLICATION_CORRUPT = -2081947645;
        /// <summary>
        /// Process already started
        /// </summary>
        public const int ERR_INIT_PROCESS_ALREADY_STARTED = -2081947547;
        /// <summary>
        /// DORVETRO already started
        /// </summary>
        public const int ERR_INIT_DORVETRO_ALREADY_STARTED = -2081947546;
        /// <summary>
        /// Invalid license
        /// </summary>
        public const int ERR_INIT_INVALID_LICENSE = -2081947545;
        /// <summary>
        /// Speaker device not exists
        /// </summary>
        public const int ERR_INIT_SPEAKER_DEVICE_NOT_EXISTS = -2081947544;
        /// <summary>
        /// Microphone device not exists
        /// </summary>
        public const int ERR_INIT_MICROPHONE_DEVICE_NOT_EXISTS = -2081947543;
        /// <summary>
        /// License expired
        /// </summary>
        public const int ERR_INIT_LICENSE_EXPIRED = -2081947542;
        /// <summary>
        /// Parameter nothing
        /// </summary>
        public const int ERR_PARAMETER_NOTHING = -2081947447;
        /// <summary>
        /// Invalid run mode
        /// </summary>
        public const int ERR_PARAMETER_INVALID_MODE = -2081947446;
        /// <summary>
        /// Invalid password
        /// </summary>
        public const int ERR_PARAMETER_INVALID_PASSWORD = -2081947445;
        /// <summary>
        /// Invalid extension
        /// </summary>
        public const int ERR_PARAMETER_INVALID_EXTENSION = -2081947444;
        /// <summary>
        /// Invalid file name
        /// </summary>
        public const int ERR_PARAMETER_INVALID_FILENAME = -2081947443;
        /// <summary>
        /// Invalid folder path
        /// </summary>
        public const int ERR_PARAMETER_INVALID_FOLDERPATH = -2081947442;
        /// <summary>
        /// File not exists
        /// </summary>
        public const int ERR_FILE_FILE_NOT_EXISTS = -2081947347;
        /// <summary>
        /// Folder not exists
        /// </summary>
        public const int ERR_FILE_FOLDER_NOT_EXISTS = -2081947346;
        /// <summary>
        /// Folder access error
        /// </summary>
        public const int ERR_FILE_FOLDER_ACCESS = -2081947345;
        /// <summary>
        /// Read only
        /// </summary>
        public const int ERR_FILE_READ_ONLY = -2081947344;
        /// <summary>
        /// File name too long
        /// </summary>
        public const int ERR_FILE_NAME_TOO_LONG = -2081947343;
        /// <summary>
        /// Invalid format
        /// </summary>
        public const int ERR_FILE_INVALID_FORMAT = -2081947342;
        /// <summary>
        /// Cannot open
        /// </summary>
        public const int ERR_FILE_CANNOT_OPEN = -2081947341;
        /// <summary>
        /// Save error
        /// </summary>
        public const int ERR_FILE_SAVE_ERROR = -2081947340;
        /// <summary>
        /// Out of memory
        /// </summary>
        public const int ERR_OUTOFMEMORY = -2081947247;
        /// <summary>
        /// Cannot exec command in current status
        /// </summary>
        public const int ERR_CANNOT_EXEC_COMMAND_IN_CURRENT_STATUS = -2081947246;
        /// <summary>
        /// Transcription not found file
        /// </summary>
        public const int ERR_TRANSCRIPTION_NOT_FOUND_FILE = -2081947245;
        /// <summary>
        /// Execution restriction
        /// </summary>
        public const int ERR_EXECUTION_RESTRICTION = -2081947244;
        #endregion
    }
}
