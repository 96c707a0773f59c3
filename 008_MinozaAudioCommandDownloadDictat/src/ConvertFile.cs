/*
 * Converts a downloaded dictation file in one of the DSS audio qualities to WAV through the OA
 * file-control component, replacing the original file when the conversion succeeds. ConvertToWav
 * starts an asynchronous conversion and then polls the shared progress-notification object every
 * 100 ms until its status leaves the executing state. It maps the outcome to a convertStatus
 * value. Cancellations and failures are written into the ErrorReport given to the constructor,
 * with the dictation's target file name as remarks. getOaPcmFormat turns the caller's numeric
 * format code into a PCM output format.
 */
using System;
using System.IO;
using interop.SoltaRel;
using Minoza.Audio.WCSCore.WCSLogger;
using System.Threading;

namespace Minoza.Audio.Command.DownloadDictation
{
    internal class ConvertFile
    {
        /// <summary>
        /// Result of ConvertToWav. A normal end is also returned when the file was skipped because
        /// its quality is not a DSS type.
        /// </summary>
        public enum convertStatus
        {
            CONVERT_TO_NORMAL_END = 0,
            CONVERT_TO_CANCEL_END,
            CONVERT_TO_ERROR
        }

        /// <summary>
        /// ErrorCode for user cancel.
        /// </summary>
        private const int E_OA_USER_CANCELLED_SINGLE_OPERATION = unchecked((int)0x80042800);

        /// <summary>
        /// An instance of the ErrorReport class.
        /// </summary>
        private ErrorReport ErrorReportIns;

        /// <summary>
        /// Stores whether wsh is started as WCS.
        /// </summary>
        private bool IsWCS;

        public ConvertFile(ErrorReport instance, bool isWCS)
        {
            ErrorReportIns = instance;
            IsWCS = isWCS;
        }

        /// <summary>
        /// Convert to WAV file.
        /// </summary>
        /// <param name="dictationInfo">Dictation information.</param>
        /// <param name="format">Conversion format.</param>
        /// <param name="password">Password of the dictation file.</param>
        /// <param name="progressNotify">Progress notification of the conversion.</param>
        /// <returns></returns>
        public convertStatus ConvertToWav(ref DictationInfo dictationInfo, int format, string password, ProgressNotificationConvertToWav progressNotify)
        {
            // The default is a normal end, so a file whose quality is not one of the six DSS
            // values is left as it is and reported as success.
            convertStatus convertEnd = convertStatus.CONVERT_TO_NORMAL_END;

            // A missing oaFile returns an error at once, without filling in ErrorReportIns.
            if (dictationInfo.oaFile == null)
            {
                //since this function means illegal value as oaAudioQuality which needs "Not found the type which executes" exceptiopn,
                //if oaAudioQuality is illegal value, that becomes error.
                return convertStatus.CONVERT_TO_ERROR;
            }

            // Only the SP, LP and QP qualities, each with and without SCVA, are converted.
            if ((dictationInfo.oaFile.AudioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP) ||
                (dictationInfo.oaFile.AudioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP_SCVA) ||
                (dictationInfo.oaFile.AudioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_LP) ||
                (dictationInfo.oaFile.AudioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_LP_SCVA) ||
                (dictationInfo.oaFile.AudioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_QP) ||
                (dictationInfo.oaFile.AudioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_QP_SCVA))
            {
                // The WAV is written beside the source with the same base name, so C:\dl\rec01.dss
                // gives C:\dl\rec01.wav.
                string wavStr = Path.GetDirectoryName(dictationInfo.fileFullPath) + "\\" + Path.GetFileNameWithoutExtension(dictationInfo.fileFullPath) + ".wav";

                IOAFileControl fileControl = new OAFileControl();
                try
                {
                    // Turning this off lets a WAV left over from an earlier run be overwritten.
                    fileControl.FailIfExists = false;
                    // In async mode the call returns before the conversion ends. The result
                    // arrives later through progressNotify's EndConvertToWav and ErrorCode, which
                    // the loop below reads.
                    fileControl.Convert(dictationInfo.oaFile, wavStr, getOaPcmFormat(format), password, null, oaProcessingMode.OA_FILECONTROL_PROCESSING_MODE_ASYNC, progressNotify);

                    // The loop has no timeout. It ends only when the notifier moves its status
                    // away from CONVERT_TO_WAV_EXECUTE.
                    while (true)
                    {
                        if (progressNotify.EndConvertToWav != ProgressNotificationConvertToWav.convertToWavStatus.CONVERT_TO_WAV_EXECUTE)
                        {
                            break;
                        }
                        //Wait until the conversion has finished.
                        Thread.Sleep(100);
                    }

                    // dictationInfo is passed by ref, so the caller sees the new path and name.
                    // For example, a targetFileName of rec01.dss becomes rec01.wav.
                    if (progressNotify.EndConvertToWav == ProgressNotificationConvertToWav.convertToWavStatus.CONVERT_TO_WAV_NORMAL_END)
                    {
                        //If convert is succeeded, need to delete original file and only keep new produced wav file
                        File.Delete(dictationInfo.fileFullPath);
                        //update fileFullPath
                        dictationInfo.fileFullPath = wavStr;
                        //modify *.dss to *.wav
                        dictationInfo.targetFileName = Path.GetFileNameWithoutExtension(dictationInfo.targetFileName) + ".wav";
                    }
                    else if (progressNotify.ErrorCode == E_OA_USER_CANCELLED_SINGLE_OPERATION)
                    {
                        // On a user cancel the original file stays in place. The message and
                        // countermeasure name the service or the downloader, depending on IsWCS.
                        convertEnd = convertStatus.CONVERT_TO_CANCEL_END;

                        ErrorReportIns.Info.Message = IsWCS ? "Wireless Communication Service stopped while processing the file." : "Wireless Downloader stopped while processing the file.";
                        ErrorReportIns.Info.Remarks = dictationInfo.targetFileName;
                        ErrorReportIns.Info.Countermeasure = IsWCS ? "Please start Wireless Communication Service and try again." : "Please start Wireless Downloader and try again.";
                        ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
                    }
                    else
                    {
                        // Any other error code is translated by COMExceptionManager. Its generic
                        // message is swapped for one specific to the conversion.
                        convertEnd = convertStatus.CONVERT_TO_ERROR;
                        COMExceptionManager.AnalyzeCOMException(progressNotify.ErrorCode, ref ErrorReportIns);
                        if (String.Compare(ErrorReportIns.Info.Message, "An unexpected error occurred.") == 0)
                        {
                            ErrorReportIns.Info.Message = "Failed to convert to WAVE format.";
                        }
                        ErrorReportIns.Info.Remarks = dictationInfo.targetFileName;
                        ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
                    }
                }
                catch (System.Runtime.InteropServices.COMException callEx)
                {
                    // This catches COM failures raised directly by setup or by Convert, rather
                    // than ones reported through the notifier. The exception's HResult is passed
                    // on for analysis.
                    COMExceptionManager.AnalyzeCOMException(callEx.HResult, ref ErrorReportIns);
                    ErrorReportIns.Info.Remarks = dictationInfo.targetFileName;
                    ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod(), callEx);
                    return convertStatus.CONVERT_TO_ERROR;
                }
                catch (Exception Ex)
                {
                    // Non-COM exceptions get a generic message. The exception itself is passed to
                    // the report.
                    ErrorReportIns.Info.Message = "An unexpected error occurred.";
                    ErrorReportIns.Info.Remarks = dictationInfo.targetFileName;
                    ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod(), Ex);
                    return convertStatus.CONVERT_TO_ERROR;
                }
            }

            // Reached after the polled outcome, or straight away when no conversion was needed.
            return convertEnd;
        }

        /// <summary>
        /// Format codes 1, 2 and 3 select 16-bit mono output at 11, 16 and 22 kHz. Any other value,
        /// such as 0 or 4, keeps the default, which takes the WAV format from the DSS file's
        /// recording settings.
        /// </summary>
        private oaPcmFormat getOaPcmFormat(int format)
        {
            oaPcmFormat oaFormat = oaPcmFormat.OA_PCM_FORMAT_DEFAULT;   //!< 出力されるWAVフォーマットをDSSファイルの録音設定に従って決定します。
            switch (format)
            {
                case 1:
                    oaFormat = oaPcmFormat.OA_PCM_FORMAT_11kHz_16bit_MONO;
                    break;
                case 2:
                    oaFormat = oaPcmFormat.OA_PCM_FORMAT_16kHz_16bit_MONO;
                    break;
                case 3:
                    oaFormat = oaPcmFormat.OA_PCM_FORMAT_22kHz_16bit_MONO;
                    break;
            }
            return oaFormat;
        }
    }
}
