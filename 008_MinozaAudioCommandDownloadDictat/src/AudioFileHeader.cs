/*
 * Validates a received audio file in three ordered steps and then copies its header into a
 * dictation record. CheckAudioFile maps the path's extension to a FileExtention value, then opens
 * the file through OAFileControl to get OaFile, then checks the license ID and that the audio
 * quality fits the extension. Each step stops the chain and fills ErrorReportIns when it fails.
 * OaFile is the state the other public methods share: UpdateJobNumber and
 * SetDictationInfoByAudioFileHeader do nothing while it is null, and setOaFile then hands back
 * null. They are only useful after CheckAudioFile has opened the file.
 */
using System;
using System.IO;
using interop.SoltaRel;
using Minoza.Audio.WCSCore.WCSLogger;

namespace Minoza.Audio.Command.DownloadDictation
{
    /// <summary>
    /// Wraps one audio file for one download; each instance keeps its own path, extension and
    /// opened OA file.
    /// </summary>
    internal class AudioFileHeader
    {
        /// <summary>
        /// Set by CheckExtention and read by CheekExtensionFormat to choose which audio qualities
        /// count as a match.
        /// </summary>
        private enum FileExtention
        {
            ExtentionDss = 0,
            ExtentionDs2,
            ExtentionMp3,
            ExtentionWav
        }

        /// <summary>
        /// A path to execute the CheckAudioFile method.
        /// </summary>
        private string CheckPath;

        /// <summary>
        /// An instance of the OA file.
        /// </summary>
        private OAFile OaFile;

        /// <summary>
        /// Stores file extension.
        /// </summary>
        private FileExtention Extention;

        /// <summary>
        /// Validated Dictation File Name
        /// </summary>
        private string DownloadFileName = string.Empty;

        /// <summary>
        /// An instance of the ErrorReport class.
        /// </summary>
        private ErrorReport ErrorReportIns;

        /// <summary>
        /// Keeps the caller's ErrorReport so every failure here lands in the command's own report,
        /// and keeps the download file name that each error puts into Remarks.
        /// </summary>
        public AudioFileHeader(ErrorReport instance, string downloadFileName)
        {
            ErrorReportIns = instance;
            DownloadFileName = downloadFileName;
        }

        /// <summary>
        /// Chacks an audio file header and then gets an OA file information about audio.
        /// </summary>
        /// <param name="path">A path of file to check</param>
        /// <returns>Processing results</returns>
        public bool CheckAudioFile(string path)
        {
            // Stored in a field because CheckExtention and CheckAudioFileFormat read the path from
            // CheckPath rather than from a parameter.
            CheckPath = path;
            // The extension is checked before the file is opened, so an unsupported type is
            // reported without calling the OA library. The Extention value it sets is needed by
            // the last step.
            if (!CheckExtention())
            {
                return false;
            }
            // This step assigns OaFile. CheekExtensionFormat dereferences OaFile, so it runs only
            // when this step returned true.
            if (!CheckAudioFileFormat())
            {
                return false;
            }
            if (!CheekExtensionFormat())
            {
                return false;
            }
            // Reached only when all three checks passed, which leaves OaFile opened and Extention
            // set for the other methods.
            return true;
        }

        /// <summary>
        /// Returns an OA file interface object.
        /// </summary>
        /// <param name="oaFile"></param>
        public void setOaFile(ref OAFile oaFile)
        {
            try
            {
                // Passes out the same OA file reference held here, so the caller and this instance
                // share one object. If CheckAudioFile never opened the file, the caller receives
                // null.
                oaFile = OaFile;
            }
            catch (Exception Ex)
            {
                Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "An unexpected error occurred.", Ex);
            }
        }

        /// <summary>
        /// Update a job number attribute of OA file.
        /// </summary>
        /// <returns>True:"Success that update a job number attribute", False:"Failed to update"</returns>
        public bool UpdateJobNumber()
        {
            // With no opened file there is nothing to write. The method still reports true.
            if (OaFile != null)
            {
                int jobNumber = 0;
                // A new number is drawn from JobNumber and written into the header as a uint, so
                // 42 is stored as 42.
                JobNumber.GetNewNumber(out jobNumber);
                #region Update JobNumber Info
                // Specifies to an interface that can change the manufacture specification area.
                try
                {
                    // The job number field is writable only through IOAManufacturerFile, so the OA
                    // file is cast to it. A cast or write failure is logged and swallowed, and the
                    // download goes on with the old number.
                    IOAManufacturerFile ioa = (IOAManufacturerFile)OaFile;
                    if (ioa != null)
                    {
                        ioa.DssJobNumber = (uint)jobNumber;
                    }
                }
                catch (Exception Ex)
                {
                    Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "An unexpected error occurred.", Ex);
                }
                #endregion
            }
            // Returns true on every path, including when the cast or the write failed, so callers
            // cannot detect a failed update from this value.
            return true;
        }

        #region Step2 Dictation Info Setting
        /// <summary>
        /// Sets the Audio File Header Information of a DictationInfo structure.
        /// </summary>
        /// <param name="dictationInfo">A DictationInfo structure to set audio file header information.</param>
        public void SetDictationInfoByAudioFileHeader(ref DictationInfo dictationInfo)
        {
            // Each header field is read in its own try block, so one property that throws only
            // blanks that field. The remaining fields are still filled.
            if (OaFile != null)
            {
                //Get from Header Information
                #region Get Encrypted VP Information
                try
                {
                    // Fields that fail to read get neutral values: false, an empty string, 0,
                    // Unknown, or new DateTime() for dates.
                    dictationInfo.fileEncrypted = OaFile.FileEncrypted;
                }
                catch (Exception)
                {
                    dictationInfo.fileEncrypted = false;
                }
                #endregion
                #region Get Author ID
                try
                {
                    dictationInfo.authorID = OaFile.DssAuthorID;
                }
                catch (Exception)
                {
                    dictationInfo.authorID = string.Empty;
                }
                #endregion
                #region Get WorkType ID
                try
                {
                    dictationInfo.worktypeID = OaFile.DssWorkTypeID;
                }
                catch (Exception)
                {
                    dictationInfo.worktypeID = string.Empty;
                }
                #endregion
                #region Get Job Number
                try
                {
                    // The job number is kept as text, so 42 becomes "42". Execute calls
                    // UpdateJobNumber first, so this is the newly assigned number.
                    dictationInfo.jobNumber = OaFile.DssJobNumber.ToString();
                }
                catch (Exception)
                {
                    dictationInfo.jobNumber = string.Empty;
                }
                #endregion
                #region Get priority status
                try
                {
                    // Only Normal and High map to real statuses. Any other OA status, or a failed
                    // read, gives Unknown.
                    dictationInfo.priorityStatus = GetPriorityStatus(OaFile.DssPriority);
                }
                catch (Exception)
                {
                    dictationInfo.priorityStatus = PriorityStatus.Unknown;
                }
                #endregion
                #region Get priority level
                try
                {
                    dictationInfo.priorityLevel = OaFile.DssPriorityLevel;
                }
                catch (Exception)
                {
                    dictationInfo.priorityLevel = 0;
                }
                #endregion
                #region Get recording start time
                try
                {
                    dictationInfo.createdDate = OaFile.DssRecStartDateTime;
                }
                catch (Exception)
                {
                    // new DateTime() equals DateTime.MinValue, which stands for a missing start or
                    // end time.
                    dictationInfo.createdDate = new DateTime();
                }
                #endregion
                #region Get recording end time
                try
                {
                    dictationInfo.completedDate = OaFile.DssRecEndDateTime;
                }
                catch (Exception)
                {
                    dictationInfo.completedDate = new DateTime();
                }
                #endregion
                uint optionCount;
                try
                {
                    // The header's option item count bounds the loop below. If the count cannot be
                    // read, the loop runs zero times.
                    optionCount = OaFile.DssOptionItemMaxCount;
                }
                catch (Exception)
                {
                    optionCount = 0;
                }

                // Option item idx of the file is copied into the same index of
                // dictationInfo.optionItems, so that array must hold at least optionCount entries.
                for (uint idx = 0; idx < optionCount; idx++)
                {
                    try
                    {
                        dictationInfo.optionItems[idx].Id = OaFile[idx].id;
                    }
                    catch (Exception)
                    {
                        dictationInfo.optionItems[idx].Id = string.Empty;
                    }
                    try
                    {
                        dictationInfo.optionItems[idx].Name = OaFile[idx].name;
                    }
                    catch (Exception)
                    {
                        dictationInfo.optionItems[idx].Name = string.Empty;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Checks an extension of audio file.
        /// </summary>
        /// <returns>True:"The requested audio file type", False:"Unsupported audio file type"</returns>
        private bool CheckExtention()
        {
            // Comparisons ignore case, so ".DSS" is accepted like ".dss". Any extension other than
            // these four goes to the error branch and the method returns false.
            bool isOk = true;
            string fileExtension = Path.GetExtension(CheckPath);
            if (string.Compare(fileExtension, ".dss", true) == 0)
            {
                Extention = FileExtention.ExtentionDss;
            }
            else if (string.Compare(fileExtension, ".ds2", true) == 0)
            {
                Extention = FileExtention.ExtentionDs2;
            }
            else if (string.Compare(fileExtension, ".mp3", true) == 0)
            {
                Extention = FileExtention.ExtentionMp3;
            }
            else if (string.Compare(fileExtension, ".wav", true) == 0)
            {
                Extention = FileExtention.ExtentionWav;
            }
            else
            {
                // The message is paired with the download file name in Remarks before Error
                // records it.
                ErrorReportIns.Info.Message = "This file extension is not supported.";
                ErrorReportIns.Info.Remarks = DownloadFileName;
                ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// Checks a file format of the audio file through the OA-SDK.
        /// </summary>
        /// <returns></returns>
        private bool CheckAudioFileFormat()
        {
            bool isReadable = true;

            // Gets an OAFile interface.
            IOAFileControl fileControl = new OAFileControl();

            try
            {
                // GetDssFileInterface opens and parses the file at CheckPath. Its result becomes
                // OaFile, which every later step and public method reads.
                OaFile = fileControl.GetDssFileInterface(CheckPath);
            }
            catch (System.Runtime.InteropServices.COMException callEx)
            {
                // COM Exception
                COMExceptionManager.AnalyzeCOMException(callEx.HResult, ref ErrorReportIns);
                // AnalyzeCOMException has just set Message, and for some codes Countermeasure,
                // from the HRESULT. Only Remarks is added here before the error is raised.
                ErrorReportIns.Info.Remarks = DownloadFileName;
                ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod(), callEx);
                isReadable = false;
            }
            catch (Exception Ex)
            {
                // Any non-COM failure gets the generic message and also leaves OaFile unassigned.
                ErrorReportIns.Info.Message = "An unexpected error occurred.";
                ErrorReportIns.Info.Remarks = DownloadFileName;
                ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod(), Ex);
                isReadable = false;
            }
            return isReadable;
        }

        /// <summary>
        /// Confirmed whether a check extension and a file format are in agreement.
        /// </summary>
        /// <returns></returns>
        private bool CheekExtensionFormat()
        {
            bool isEqual = false;

            // A file whose license ID is not the expected one is rejected with its own message
            // before its audio quality is examined.
            if (OaFile.DssLicenseID == oaDssLicenseID.OA_DSS_LICENSEID_MINOZA)
            {
                oaAudioQuality audioQuality = OaFile.AudioQuality;
                // Each case lists the qualities accepted for the extension set by CheckExtention,
                // with or without SCVA. A .dss file must be SP, while a .ds2 file may be SP, LP or
                // QP.
                switch (Extention)
                {
                    // DSS File
                    case FileExtention.ExtentionDss:
                        if (audioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP ||
                            audioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP_SCVA)
                        {
                            isEqual = true;
                        }
                        break;

                    // DS2 File
                    case FileExtention.ExtentionDs2:
                        if (audioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_LP ||
                            audioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_LP_SCVA ||
                            audioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_QP ||
                            audioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_QP_SCVA ||
                            audioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP ||
                            audioQuality == oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP_SCVA)
                        {
                            isEqual = true;
                        }
                        break;

                    // MP3 File
                    case FileExtention.ExtentionMp3:
                        if (audioQuality == oaAudioQuality.OA_AUDIO_QUALITY_MP3)
                        {
                            isEqual = true;
                        }
                        break;

                    // WAV File
                    case FileExtention.ExtentionWav:
                        if (audioQuality == oaAudioQuality.OA_AUDIO_QUALITY_PCM)
                        {
                            isEqual = true;
                        }
                        break;
                }
            }
            else
            {
                ErrorReportIns.Info.Message = "This dictation file is not supported.";
                ErrorReportIns.Info.Remarks = DownloadFileName;
                ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
                // isEqual is still false here, so a wrong license always fails the check.
                return isEqual;
            }

            // A correct license with a quality that does not fit the extension fails the check,
            // for example a .mp3 whose header reports PCM.
            if (!isEqual)
            {
                ErrorReportIns.Info.Message = "This file is not valid.";
                ErrorReportIns.Info.Remarks = DownloadFileName;
                ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
            }
            return isEqual;
        }

        #region Get Priority Status
        /// <summary>
        /// Gets the status of an priority information.
        /// </summary>
        /// <param name="oaPriorityStatus">A priority status of an OA file.</param>
        /// <returns>A status of an priority information.</returns>
        private PriorityStatus GetPriorityStatus(oaDssPriorityStatus oaPriorityStatus)
        {
            // Starts as Unknown, so values not listed in the switch return Unknown.
            PriorityStatus priorityStatus = PriorityStatus.Unknown;
            switch (oaPriorityStatus)
            {
                case oaDssPriorityStatus.OA_DSS_PRIORITYSTATUS_NORMAL:
                    priorityStatus = PriorityStatus.Normal;
                    break;
                case oaDssPriorityStatus.OA_DSS_PRIORITYSTATUS_HIGH:
                    priorityStatus = PriorityStatus.High;
                    break;
            }

            return priorityStatus;
        }
        #endregion
    }
}
