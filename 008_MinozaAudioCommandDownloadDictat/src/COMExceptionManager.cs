/*
 * Turns an HRESULT raised by the OA file library into user-facing text on an ErrorReport.
 * AnalyzeCOMException reads the signed HRESULT as unsigned and compares it with SdkErrorCode. It
 * sets Info.Message, and for errors the user can act on also Info.Countermeasure. Remarks and the
 * call to Error are left to its callers.
 */
using Minoza.Audio.WCSCore.WCSLogger;

namespace Minoza.Audio.Command.DownloadDictation
{
    internal class COMExceptionManager
    {
        /// <summary>
        /// Declared as uint because every code lies above int.MaxValue and cannot be written as a
        /// positive int.
        /// </summary>
        internal enum SdkErrorCode : uint
        {
            E_OA_NOT_EXISTS = 0x80042300,
            E_OA_FILE_UNSUPPORTED = 0x80042301,
            E_OA_FILE_OPEN_FAILED = 0x80042302,
            E_OA_FILE_READ_FAILED = 0x80042303,
            E_OA_FILE_WRITE_FAILED = 0x80042304,
            E_OA_ENUM_FILE_NOMORE = 0x80042305,
            E_OA_OPERATION_CANCELED = 0x80042306,
            E_OA_FILENAME_EXTENSION_INVALID = 0x80042400,
            E_OA_FILE_UNSUPPORT_OPERATION = 0x80042401,
            E_OA_PASSWORD_ERROR = 0x80042402,
            E_OA_WRONG_LICENSE_ID = 0x80042403,
            E_OA_REMOTE_FILE_UNSUPPORTED = 0x80042404,
            E_OA_FILE_NOT_LICENSED_MINOZA = 0x80042405
        }

        internal static void AnalyzeCOMException(int hResult, ref ErrorReport instance)
        {
            // The cast keeps the bit pattern, so a negative int HResult becomes the unsigned value
            // that SdkErrorCode declares.
            uint errorCode = (uint)hResult;

            // Codes declared but not handled here, such as E_OA_ENUM_FILE_NOMORE or
            // E_OA_OPERATION_CANCELED, fall through to the generic message.
            switch ((SdkErrorCode)errorCode)
            {
                case SdkErrorCode.E_OA_NOT_EXISTS:
                    instance.Info.Message = "The file or directory doesn't exist.";
                    // Each case returns so the generic message below does not overwrite it. Cases
                    // without a countermeasure leave whatever Countermeasure the report already
                    // held.
                    return;

                case SdkErrorCode.E_OA_FILE_UNSUPPORTED:
                    instance.Info.Message = "A DSS file which does not have DSS header was specified.";
                    return;

                case SdkErrorCode.E_OA_FILE_OPEN_FAILED:
                    instance.Info.Message = "Failed to open the file. For example, when user specified not existing file or a file without access rights.";
                    instance.Info.Countermeasure = "Ensure the file exists and the user has appropriate permissions to access the specified file.";
                    return;

                case SdkErrorCode.E_OA_FILE_READ_FAILED:
                    instance.Info.Message = "Failed to read the file.";
                    instance.Info.Countermeasure = "Ensure the user has appropriate permissions to access the specified file.";
                    return;

                case SdkErrorCode.E_OA_FILE_WRITE_FAILED:
                    instance.Info.Message = "Failed to write the file.";
                    instance.Info.Countermeasure = "Ensure the user has appropriate permissions to access the specified file.";
                    return;

                case SdkErrorCode.E_OA_FILE_UNSUPPORT_OPERATION:
                    instance.Info.Message = "This operation cannot be performed on the specified file. For example, when decryption is attempted on a non encrypted file.";
                    return;

                case SdkErrorCode.E_OA_PASSWORD_ERROR:
                    instance.Info.Message = "Password is invalid";
                    instance.Info.Countermeasure = "Please enter the correct password.";
                    return;

                case SdkErrorCode.E_OA_WRONG_LICENSE_ID:
                    instance.Info.Message = "License ID is invalid";
                    instance.Info.Countermeasure = "Integrator needs to confirm the license key is correct.";
                    return;

                case SdkErrorCode.E_OA_FILE_NOT_LICENSED_MINOZA:
                    instance.Info.Message = "This function cannot work with a DSS file recorded by other than Minoza recorder.";
                    return;
            }

            // Used for any unlisted code. ConvertToWav compares Message with this exact text to
            // put its own conversion message in its place.
            instance.Info.Message = "An unexpected error occurred.";
        }
    }
}
