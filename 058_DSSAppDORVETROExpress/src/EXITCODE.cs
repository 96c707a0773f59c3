namespace DSS.App.DORVETROExpress
{
    /// <summary>
    /// The exit codes of the program, which the program that started it reads. Each code that has a
    /// message is numbered after it: its glossary id (4535-4564) less 4500, so
    /// EXITCODE_NOT_LICENSED (38) is shown with text 4538. EXITCODE_NONE is a run that ended well.
    /// </summary>
    public enum EXITCODE
    {
        EXITCODE_NONE = 0,
        EXITCODE_INTERNAL_ERROR = 35,
        EXITCODE_ALREADY_RUNNING = 36,
        EXITCODE_ALREADY_RUNNING_INOTHER = 37,
        EXITCODE_NOT_LICENSED = 38,
        EXITCODE_INVALID_LICENSE = 39,
        EXITCODE_SYSTEM_DATE_TAMPERING = 40,
        EXITCODE_INVALID_COMMANDLINE_PARAMETER_1 = 41,
        EXITCODE_INVALID_COMMANDLINE_PARAMETER_2 = 42,
        EXITCODE_INVALID_COMMANDLINE_PARAMETER_3 = 43,
        EXITCODE_INVALID_COMMANDLINE_PARAMETER_4 = 44,
        EXITCODE_INVALID_COMMANDLINE_PARAMETER_5 = 45,
        EXITCODE_INVALID_COMMANDLINE_PARAMETER_6 = 46,
        EXITCODE_TARGET_FILE_NOT_FOUND = 47,
        EXITCODE_INVALID_TARGET_FILE_EXTENSION = 48,
        EXITCODE_INVALID_TARGET_FILE_PATH = 49,
        EXITCODE_INVALID_TARGET_FILE_NAME = 50,
        EXITCODE_INVALID_TARGET_FILE_PASS = 51,
        EXITCODE_INVALID_TARGET_FILE_DATA = 52,
        EXITCODE_SAME_TARGET_FILE_NAME_EXIST = 53,
        EXITCODE_STOP_BY_ERROR = 54,
        EXITCODE_EXCESSIVE_TRANSFER = 57,
        EXITCODE_TRIAL_EXPIRED = 64,
        /// <summary>An unexpected error; it has no message of the table (its own box tells it).</summary>
        EXITCODE_FATAL = 99,
    }
}
