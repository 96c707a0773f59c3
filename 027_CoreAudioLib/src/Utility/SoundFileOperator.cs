/*
 * Records audio into a temporary file and then hands the finished result to the folder store.
 * Subclasses supply the format-specific steps through the abstract Inner methods. This class
 * enforces the call order: CreateWriteSoundStream opens, WriteDataToStream appends under a lock,
 * and CloseWriteSoundStream ends the file. TransferDORVETRO later joins the recorded temporary
 * pieces into one temporary file, imports it through the FileOperation singleton and stores the
 * final output path in the recording info. ImportSoundFileCommon waits for the asynchronous import
 * by polling the processor while an event handler captures that command's result code.
 */
using CSCore;
using DSS;
using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.PlayerLib;
using OptionManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace CoreAudioLib.Utility
{
    public abstract class SoundFileOperator
    {
        /// <summary>
        /// Builds a 16-bit PCM write format from the table's temporary sample rate and channel
        /// count, and sizes _writeBuffer to one second of it. DORVETRO_Quality gives 12000 Hz mono,
        /// so 12000 × 2 bytes = 24000 bytes; Wave_48kHz_16bit_Stereo gives 48000 × 4 = 192000
        /// bytes. writedBytes seeds TotalWriteBytes, so the recording-limit check starts from that
        /// count rather than zero. A format with no table row makes the converter throw here.
        /// </summary>
        public SoundFileOperator(AudioFormat outputFormat, long writedBytes)
        {
            var coreAudioFormat = SoundTypeConverter.ConvertAudioFormatToCoreAudioFormat(outputFormat);
            var writeFormat = new WaveFormat(coreAudioFormat.SampleRate, coreAudioFormat.BitsPerSample, coreAudioFormat.Channels);
            _writeBuffer = new byte[writeFormat.BytesPerSecond];
            _writeFormat = writeFormat;
            _outputFormat = outputFormat;
            TotalWriteBytes = writedBytes;
        }

        #region メンバ
        protected byte[] _writeBuffer;
        protected readonly WaveFormat _writeFormat;
        protected readonly AudioFormat _outputFormat;
        /// <summary>
        /// Holds the path returned by the subclass while the write stream is open; it is emptied
        /// again on close.
        /// </summary>
        private string _tmpFilePath = string.Empty;
        private readonly object _lockObj = new object();
        /// <summary>
        /// Holds the name of the pending import command; the completion handler copies a result
        /// into asyncResultCode only when the event's CommandKind equals this value.
        /// </summary>
        private DSS.FileOperationLib.AsyncCommand asyncCommand;
        private ResultCode asyncResultCode = ResultCode.UndefinedError;

        /// <summary>
        /// True only between a CreateWriteSoundStream that got a non-empty file name and the next
        /// successful CloseWriteSoundStream.
        /// </summary>
        public bool IsTmpWriteStreamOpend { get; private set; }

        /// <summary>
        /// Passed to IsRecordingLimitInner on every write. This class only seeds it in the
        /// constructor; the setter is protected so subclasses can advance it.
        /// </summary>
        public long TotalWriteBytes { get; protected set; }

        /// <summary>
        /// Set once a write throws. The setter is private and nothing here clears it, so every
        /// later WriteDataToStream call on this instance drops its data.
        /// </summary>
        public bool IsWriteError { get; private set; }

        public Exception WriteErrorException { get; private set; }

        #endregion

        #region メソッド
        protected abstract string CreateWriteSoundStreamInner(string parentFolderPath);

        protected abstract void WriteDataToStreamInner(IWaveSource waveSource);

        /// <summary>
        /// Receives the running byte total. Returning true makes WriteDataToStream discard further
        /// data without raising an error.
        /// </summary>
        protected abstract bool IsRecordingLimitInner(long writedBytes);

        protected abstract void CloseWriteSoundStreamInner();

        protected abstract TimeSpan GetTotalPlayTimeSpanInner();

        protected abstract double GetTotalPlayTimeMillisecondsInner();

        /// <summary>
        /// Joins the temporary pieces into destFilePath. TransferDORVETRO turns any exception from
        /// here into VideoConference_FileCombineError.
        /// </summary>
        protected abstract void CombinSoundFilesInner(List<Internal.TempAudioFileInfo> srcFileInfoList, string destFilePath);

        /// <summary>
        /// Import sound file
        /// </summary>
        /// <param name="targetFilePath"></param>
        /// <param name="destFolder"></param>
        /// <param name="jobData"></param>
        /// <param name="startTime"></param>
        /// <param name="finishedTime"></param>
        /// <returns></returns>
        protected abstract ResultCode ImportSoundFileInner(string targetFilePath, FolderReference destFolder, JobData jobData, DateTime startTime, DateTime finishedTime);

        protected abstract ResultCode ConvertSoundFileInner(string srcFilePath, FolderReference destFolder);


        /// <summary>
        /// Create temporary wave file.
        /// </summary>
        /// <param name="parentFolderPath"></param>
        /// <returns></returns>
        public string CreateWriteSoundStream(string parentFolderPath)
        {
            // Opening twice without closing is rejected, so an operator never holds two write
            // streams at once.
            if (IsTmpWriteStreamOpend)
            {
                DSS.FileOperationLib.Log.Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Allready sound files is opened.");
                throw new InvalidOperationException();
            }

            var fileName = CreateWriteSoundStreamInner(parentFolderPath);

            // A null or empty name from the subclass leaves the operator closed, so later writes
            // and close throw InvalidOperationException.
            IsTmpWriteStreamOpend = !string.IsNullOrEmpty(fileName);
            _tmpFilePath = fileName;

            return fileName;
        }

        /// <summary>
        /// Write audio data to sound file.
        /// </summary>
        /// <param name="waveSource"></param>
        public void WriteDataToStream(IWaveSource waveSource)
        {
            // The lock lets only one thread at a time check the open flag, call the subclass write
            // and update the error fields.
            lock (_lockObj)
            {
                if (!IsTmpWriteStreamOpend)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Sound files is not opened.");
                    throw new InvalidOperationException();
                }

                // error status, then discard.
                if (IsWriteError) { return; }

                // Once the limit is reached, data is dropped silently; the caller gets neither an
                // error flag nor an exception.
                if (IsRecordingLimit())
                {
                    return;
                }

                // Exceptions are caught rather than rethrown, so a failing write does not stop the
                // caller. The caller must read IsWriteError and WriteErrorException to notice the
                // failure.
                try
                {
                    WriteDataToStreamInner(waveSource);
                }
                catch (Exception ex)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Sound file write failed.", ex);

                    //Error True
                    IsWriteError = true;
                    WriteErrorException = ex;
                }
            }
        }

        public bool IsRecordingLimit()
        {
            return IsRecordingLimitInner(TotalWriteBytes);
        }

        public void CloseWriteSoundStream()
        {
            if (!IsTmpWriteStreamOpend)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "Sound files is not opened.");
                throw new InvalidOperationException();
            }

            // If the subclass close throws, the open flag stays set and a later close can be tried
            // again; the flag is reset only after a successful close.
            CloseWriteSoundStreamInner();

            //Close True
            IsTmpWriteStreamOpend = false;
            _tmpFilePath = string.Empty;
        }

        /// <summary>
        /// Both duration queries go straight to the subclass; nothing here checks whether the
        /// stream is open.
        /// </summary>
        public TimeSpan GetTotalPlayTimeSpan()
        {
            return GetTotalPlayTimeSpanInner();
        }

        public double GetTotalPlayTimeMilliseconds()
        {
            return GetTotalPlayTimeMillisecondsInner();
        }

        /// <summary>
        /// Transfer sound file.
        /// </summary>
        /// <param name="recInfo"></param>
        /// <param name="destFolder">instance pass（can be null）</param>
        /// <returns></returns>
        public ResultCode TransferDORVETRO(Internal.ConferenceRecordingInfo recInfo, FolderReference destFolder)
        {
            // The temporary file uses recInfo's file name in recInfo's temp folder, with the
            // extension of the format's temporary type, which is Wave for every table row. The
            // final extension further down comes from the constructor's format instead.
            var tmpFileType = SoundTypeConverter.ConvertAudioFormatToTemporaryFileType(recInfo.OutputFormat);
            var tmpFilePath = Path.Combine(recInfo.TempFolderPath, recInfo.OutputFileName);
            //Change file extension
            tmpFilePath = FileUtil.ChangeExtension(tmpFilePath, FileUtil.GetExtension(tmpFileType));

            // Every return path, including the early ones before combining, passes through the
            // finally block, which deletes the temporary combined file.
            try
            {
                var ret = ResultCode.UndefinedError;

                // When no folder is passed in, it is resolved from recInfo.OutputFolderPath and
                // refreshed before use; either failure returns its own code unchanged.
                if (destFolder == null)
                {
                    // Get FolderReference obuject
                    ret = FileOperation.Instance.GetFolderReferenceFromPath(out destFolder, recInfo.OutputFolderPath, false);
                    if (ret != ResultCode.Success)
                    {
                        Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Get FolderReference obuject failed.ResultCode:[" + ret.ToString() + "]");
                        return ret;
                    }
                    //Folder Refresh
                    ret = FileOperation.Instance.RefreshFolder(destFolder);
                    if (ret != ResultCode.Success)
                    {
                        Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Folder refresh failed.ResultCode:[" + ret.ToString() + "]");
                        return ret;
                    }
                }

                try
                {
                    // Combine failures get their own result code, distinct from the UndefinedError
                    // that the outer catch returns.
                    CombinSoundFilesInner(recInfo.TempAudioFileInfoList, tmpFilePath);
                }
                catch (Exception ex)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Sound files combine failed.", ex);
                    return ResultCode.VideoConference_FileCombineError;
                }

                // A failed import returns its code before the output path is set, so
                // recInfo.FinalOutputFilePath is left as it was.
                ret = ImportSoundFileInner(tmpFilePath, destFolder, recInfo.OutputJobData, recInfo.RecordingStartTime, recInfo.RecordingFinishedTime);
                if (ret != ResultCode.Success)
                {
                    Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Import dictiaon failed.ResultCode:[" + ret.ToString() + "]");
                    return ret;
                }

                //Folder Refresh
                ret = FileOperation.Instance.RefreshFolder(destFolder);
                if (ret != ResultCode.Success)
                {
                    Logging.Warn(MethodBase.GetCurrentMethod(), "Folder refresh failed.ResultCode:[" + ret.ToString() + "]");
                    ret = ResultCode.Success;
                }

                string outputFilePath = Path.Combine(recInfo.OutputFolderPath, recInfo.OutputFileName);

                var encrypt = false;
                // Encryption follows the destination folder's auto-encryption setting and affects
                // only the extension chosen below.
                if (destFolder.AutoEncryption != null && destFolder.AutoEncryption.Enabled)
                {
                    encrypt = true;
                }

                // The output folder and file name keep their stem; only the extension is replaced
                // with the one for the final file type of _outputFormat, using the encrypted
                // variant when encrypt is true.
                var outputFilePath2 = AdjustFileExtFromFormat(outputFilePath, _outputFormat, encrypt);

                // Set OutputFilePath
                recInfo.FinalOutputFilePath = outputFilePath2;

                return ResultCode.Success;
            }
            catch (Exception ex)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "Transfer sound file failed.", ex);
                return ResultCode.UndefinedError;
            }
            finally
            {
                //Delete wave file
                TemporaryOperator.DeleteTemporaryFile(tmpFilePath);
            }
        }

        //Wait for end processing
        protected void WaitFileProcess(CommandSpecification commandSpec)
        {
            // The loop ends only when IsProcessorWorking returns false for this command. Sleep(0)
            // gives up the rest of the time slice, and DoEvents lets queued window messages run
            // during the wait.
            while (true)
            {
                if (FileOperation.Instance.IsProcessorWorking(commandSpec))
                {
                    Thread.Sleep(0);
                    Application.DoEvents();
                }
                else
                {
                    break;
                }
            }
        }

        //Import Sound File Common
        protected ResultCode ImportSoundFileCommon(string targetFilePath, FolderReference destFolder, JobData jobData, DateTime startTime, DateTime finishedTime)
        {
            var targetList = new List<string>() { targetFilePath };
            CommandSpecification commandSpec;
            // Only formats marked IsFinalConvert pass themselves to the import; all others go as
            // Unspecified. For example, Wma_22kHz_16bit_Stereo passes itself, while
            // Wave_16kHz_16bit_Monaural passes Unspecified.
            var format = SoundTypeConverter.IsConvertFinalFormat(_outputFormat) ? _outputFormat : AudioFormat.Unspecified;

            //Set event handler
            FileOperation.Instance.AsyncCommandConmpleted += Instance_AsyncCommandConmpleted;

            // Import file to folder
            asyncResultCode = ResultCode.UndefinedError;
            FileOperation.Instance.ImportFileFromVideoConferenceRecording(targetList, destFolder, true, jobData, format, out commandSpec, startTime, finishedTime);

            // Stored so the handler can tell this import's completion apart from other commands on
            // the shared singleton.
            this.asyncCommand = commandSpec.CommandName;

            //Wait for end processing
            WaitFileProcess(commandSpec);

            //Event deletion
            FileOperation.Instance.AsyncCommandConmpleted -= Instance_AsyncCommandConmpleted;

            var importResult = this.asyncResultCode;

            // On failure, the source file given for import is deleted before the failed code is
            // returned.
            if (importResult != ResultCode.Success)
            {
                Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Import dictiaon failed.ResultCode:[" + importResult.ToString() + "]");

                //Delete temporary file
                TemporaryOperator.DeleteTemporaryFile(targetFilePath);

                return importResult;
            }

            return importResult;
        }

        /// <summary>
        /// Ignores completions whose CommandKind differs from the command started in
        /// ImportSoundFileCommon.
        /// </summary>
        private void Instance_AsyncCommandConmpleted(object sender, DSS.FileOperationLib.AsyncCommandCompletedEventArgs e)
        {
            if (e.CommandKind == asyncCommand)
            {
                this.asyncResultCode = e.ResultCode;
            }
        }


        /// <summary>
        /// Convert and import sound file
        /// </summary>
        /// <param name="targetFilePath"></param>
        /// <param name="destFolder"></param>
        /// <returns></returns>
        protected ResultCode ConvertSoundFileCommon(string targetFilePath, FolderReference destFolder)
        {
            return ResultCode.Success;
        }

        /// <summary>
        /// Returns VideoConference_FileCombineError for a missing file. When isCheckRead is true,
        /// it also returns that code for a zero decoded length, a first read that yields no bytes,
        /// or any exception while opening or reading. Otherwise it returns Success.
        /// </summary>
        protected ResultCode CheckFile(string targetFilePath, bool isCheckRead)
        {
            if (!File.Exists(targetFilePath))
            {
                Logging.Warn(MethodBase.GetCurrentMethod(), $"Source sound file is not exists.[{targetFilePath}]");
                return ResultCode.VideoConference_FileCombineError;
            }

            // for dictation
            if (!isCheckRead) return ResultCode.Success;

            //File exists
            try
            {
                // The using block disposes the codec on every path, including the early returns.
                using (var result = CSCore.Codecs.CodecFactory.Instance.GetCodec(targetFilePath))
                {
                    if (result.GetLength() == TimeSpan.Zero)
                    {
                        Logging.Warn(MethodBase.GetCurrentMethod(), $"Source sound file is invalid.Record time is zero.[{targetFilePath}]");
                        return ResultCode.VideoConference_FileCombineError;
                    }

                    // Reads at most one second of decoded audio, for example 32000 bytes for 16
                    // kHz mono 16-bit. A single byte read is enough to pass.
                    var buffer = new byte[result.WaveFormat.BytesPerSecond];
                    var srcLength = result.Read(buffer, 0, buffer.Length);
                    if (srcLength <= 0)
                    {
                        Logging.Warn(MethodBase.GetCurrentMethod(), $"Source sound file is invalid.Can not read data.[{targetFilePath}]");
                        return ResultCode.VideoConference_FileCombineError;
                    }
                }

                return ResultCode.Success;
            }
            catch (Exception ex)
            {
                Logging.Warn(MethodBase.GetCurrentMethod(), $"Source sound file is invalid.[{targetFilePath}]", ex);
                return ResultCode.VideoConference_FileCombineError;
            }
        }

        /// <summary>
        /// Change file extension from format
        /// </summary>
        /// <param name="targetFilePath"></param>
        /// <param name="format"></param>
        /// <param name="isEncrypt"></param>
        /// <returns></returns>
        protected string AdjustFileExtFromFormat(string targetFilePath, AudioFormat format, bool isEncrypt)
        {
            // Looks up the final file type for the format, not the temporary one, and then builds
            // the extension from it.
            var fileType = SoundTypeConverter.ConvertAudioFormatToFileType(format);

            return AdjustFileExtFromType(targetFilePath, fileType, isEncrypt);
        }

        /// <summary>
        /// Change file extension from file type
        /// </summary>
        /// <param name="targetFilePath"></param>
        /// <param name="fileType"></param>
        /// <param name="isEncrypt"></param>
        /// <returns></returns>
        protected string AdjustFileExtFromType(string targetFilePath, FileType fileType, bool isEncrypt)
        {
            var ext = FileUtil.GetExtension(fileType, isEncrypt);
            return FileUtil.ChangeExtension(targetFilePath, ext);
        }

        #endregion

    }

}
