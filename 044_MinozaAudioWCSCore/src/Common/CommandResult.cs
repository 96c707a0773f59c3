namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// The result code of a command, sent as result.code of the response. 0 is success (the
    /// client counts only 0 as success); the CASE_ names are the update-firmware command's names,
    /// whose numbers they carry: 1xxx request, 2xxx file, 3xxx server errors.
    /// </summary>
    public enum CommandResult
    {
        Success = 0,
        CASE_SUCCESS_OK = Success,

        /// <summary>Succeeded, with nothing to send back.</summary>
        CASE_SUCCESS_NO_DATA = 1,

        ErrorInvalidRequestBody = 1000,
        ErrorInvalidCommandVersion = 1001,

        /// <summary>The method's version is newer than this service supports.</summary>
        VersionError = 1002,
        CASE_1002_VERSION_NOT_SUPPORTED = VersionError,

        ErrorNotSupportedCommand = 1003,

        CASE_2001_FILE_OPEN_FAILURE = 2001,
        CASE_2002_FIRMUPDATE_FILE_UNDETECTED = 2002,

        /// <summary>The destination folder does not exist.</summary>
        NoFolder = 2003,

        /// <summary>The uploaded file is not a dictation the service can read.</summary>
        UnknownAudioFormat = 2004,

        CASE_3000_SCPSERVER_CONNECT_FAILURE = 3000,
        CASE_3001_SCPSERVER_IS_BUSY = 3001,

        Failure = 9000,
        ErrorInternal = 9999,
    }
}
