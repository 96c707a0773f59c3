/*
 * Converts one dictation file to a chosen audio format and, unless excluded, converts its
 * instruction-comment file as a second job. Preparation checks the arguments and the target
 * format, then fills fileInfo with one or two entries and sets maxProcess to match. NewProcess
 * sets up and starts one native conversion for the entry at currentProcess, cutting out verbal
 * comments and applying the selected range and noise-cancel level. CompleteProcess acts only once
 * currentProcess reaches the last job: it moves temporary outputs into place and rebuilds the new
 * file's dictation properties and DSS header from the source dictation. The resulting reference is
 * stored in assumedDestDictations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using OptionManagement;
using ConversionStatus = DSS.PlayerLib.ConverterStatus;

namespace DSS.PlayerLib
{
    public sealed class FormatConverter : ConverterBase
    {
        /// <summary>
        /// When true, Preparation skips the instruction-comment lookup, so only the audio file is
        /// converted.
        /// </summary>
        private bool excludeInstructionComment;
        private bool deleteVerbalComment;
        private int[] selectRange;
        private NCParam noiseCancelerValue;

        private string encryptPassword = string.Empty;
        public string EncryptPassword
        {
            get { return this.encryptPassword; }
            set { this.encryptPassword = value != null ? value : string.Empty; }
        }

        public bool ExcludeInstructionComment
        {
            get
            {
                return this.excludeInstructionComment;
            }
            set
            {
                this.excludeInstructionComment = value;

                // Setting this to true while the status is still Undefined lowers an already
                // prepared job count of 2 to 1. The second fileInfo entry stays in the array but
                // is never run, and CompleteProcess then writes an empty instruction-comment name
                // because maxProcess is no longer above 1.
                if ((this.currentStatus == ConversionStatus.Undefined) && this.excludeInstructionComment && (base.maxProcess > 1))
                {
                    base.maxProcess = 1;
                }
            }
        }

        public bool DeleteVerbalComment
        {
            get
            {
                return this.deleteVerbalComment;
            }
            set
            {
                this.deleteVerbalComment = value;
            }
        }

        /// <summary>
        /// The field may be null, which NewProcess treats as "whole recording". The getter reports
        /// that case as { -1, -1 } but leaves the field null.
        /// </summary>
        public int[] SelectRange
        {
            get
            {
                return this.selectRange != null ? this.selectRange : new int[] { -1, -1 };
            }
            set
            {
                // Null or arrays whose length is not 2 are ignored, keeping the previous range.
                if (value != null && value.Length == 2)
                {
                    this.selectRange = value;
                }
            }
        }

        public NCParam NoiseCancelSetting
        {
            get
            {
                return this.noiseCancelerValue;
            }
            set
            {
                // Only these four levels are accepted; any other value is ignored and the previous
                // setting is kept.
                if (value == NCParam.Off ||
                    value == NCParam.Low ||
                    value == NCParam.Middle ||
                    value == NCParam.High)
                {
                    this.noiseCancelerValue = value;
                }
            }
        }

        /// <summary>
        /// 変換の用意を行います。
        /// 呼び出し後、通常は<see cref="ConverterBase.Execute"/>を呼び出し、
        /// EventHandler&lt;ConvertEventArgs&gt;クラスのCompletedイベントを待機することで、変換処理に関する情報を取得できます。
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="source"></param>
        /// <param name="password"></param>
        /// <param name="formatId"></param>
        /// <returns></returns>
        public ResultCode Preparation(
            DictationReference destination, DictationReference source,
            string password, AudioFormat formatId)
        {
            if ((destination == null) || (source == null))
            {
                PlayerLog.Error(MethodInfo.GetCurrentMethod(), ResultCode.ArgumentException.ToString());

                return ResultCode.ArgumentException;
            }

            // A converter can be prepared only once: a non-zero job count or a status other than
            // Undefined means Preparation already ran or a conversion is in progress.
            if ((base.maxProcess > 0) ||
                (this.currentStatus != ConversionStatus.Undefined))
            {
                PlayerLog.Warn(MethodInfo.GetCurrentMethod(), ResultCode.UnknownError.ToString());

                return ResultCode.UnknownError;
            }

            PlayerLog.Info(MethodInfo.GetCurrentMethod(), destination.FilePath);
            PlayerLog.Info(MethodInfo.GetCurrentMethod(), source.FilePath);
            PlayerLog.Info(MethodInfo.GetCurrentMethod(), formatId.ToString());

            // 変換先ファイルの情報を初期化する
            base.format = AudioFormatTable.IdToFormat(formatId);

            // IdToFormat yields FileType NONE for an identifier it cannot map, so the request is
            // rejected here.
            if ((FileType)base.format.FileType == FileType.NONE)
            {
                PlayerLog.Error(MethodInfo.GetCurrentMethod(), ResultCode.ArgumentException.ToString());

                return ResultCode.ArgumentException;
            }
            // WMA targets accept only IP3 or IP6 sources recorded in SP or LP quality. On this
            // return, maxProcess and fileInfo are still unset, so Preparation can be called again
            // with other arguments.
            if (formatId == AudioFormat.WMA1 || formatId == AudioFormat.WMA3)
            {
                if (((source.FileFormat != DssFileFormat.IP3) && (source.FileFormat != DssFileFormat.IP6)) ||
                    ((source.QualityDetail.Quality != DssQuality.SP) && (source.QualityDetail.Quality != DssQuality.LP)))
                {
                    PlayerLog.Warn(MethodInfo.GetCurrentMethod(), ResultCode.IncorrectFormat.ToString());

                    return ResultCode.IncorrectFormat;
                }
            }

            // A null or empty path means there is no instruction comment to carry along. Example:
            // a source with a comment file and excludeInstructionComment false gives maxProcess 2;
            // otherwise maxProcess is 1.
            string insCmtPath = (this.excludeInstructionComment == false) ? FileUtil.GetInstructionCommentPath(source) : null;
            base.maxProcess = string.IsNullOrEmpty(insCmtPath) ? 1 : 2;

            // Array elements are filled field by field without construction, so ConverterFileInfo
            // is a value type and the new entries start with all fields at their defaults.
            base.fileInfo = new ConverterFileInfo[base.maxProcess];
            base.fileInfo[0].SourceDictation = source;
            base.fileInfo[0].SourcePath = source.FilePath;
            base.fileInfo[0].DestPath = destination.FilePath;
            // The password is passed on only for encrypted sources; unencrypted ones get null.
            base.fileInfo[0].Password = (source.IsEncrypted == false) ? null : password;

            if (string.IsNullOrEmpty(insCmtPath) == false)
            {
                // This entry has no SourceDictation, so NewProcess never cuts verbal comments out
                // of the instruction-comment conversion.
                base.fileInfo[1].SourcePath = insCmtPath;
                base.fileInfo[1].DestPath = FileUtil.GetNewInstructionCommentPath(base.fileInfo[0].DestPath);
                base.fileInfo[1].Password = (source.IsEncrypted == false) ? null : password;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Starts the native conversion for fileInfo[currentProcess] and returns Success only when
        /// the final Start call reports a non-negative result.
        /// </summary>
        internal override ResultCode NewProcess()
        {
            PlayerLog.Info(MethodInfo.GetCurrentMethod(), PlayerLog.Args());

            ResultCode tempResult = ResultCode.UnknownError;
            IFormatConvertControl convertControlF;

            // Each job gets a fresh control object; the one left by the previous job is released
            // first.
            if (base.objConvertControl != null)
            {
                AudioProcWrapper.Release(base.objConvertControl);
                base.objConvertControl = null;
            }

            int tempCurrentProc = base.currentProcess;

            // A temporary output is used unless the target is WAV and the destination differs from
            // the source; ToUpper makes the path comparison case-insensitive. Example: WAV written
            // to a new path goes straight to DestPath, while any other type, or the same path,
            // goes to a temp file that CompleteProcess copies over DestPath.
            if (((FileType)base.format.FileType != FileType.WAV) || (base.fileInfo[tempCurrentProc].SourcePath.ToUpper() == base.fileInfo[tempCurrentProc].DestPath.ToUpper()))
            {
                base.fileInfo[tempCurrentProc].TempPath = FileUtil.GetTempPath((FileType)base.format.FileType);
            }

            string destPath = base.fileInfo[tempCurrentProc].DestPath;

            if (base.fileInfo[tempCurrentProc].TempPath != null)
            {
                destPath = base.fileInfo[tempCurrentProc].TempPath;
            }

            try
            {
                Object tempObj = AudioProcWrapper.GetFormatConvertControl();
                int tempRes;

                if (tempObj != null)
                {
                    base.objConvertControl = (IConvertControl)tempObj;
                    convertControlF = (IFormatConvertControl)base.objConvertControl;
                    // Prepare receives base.format by reference, so the native side can adjust the
                    // format that CompleteProcess later reads for capacities.
                    tempRes = convertControlF.Prepare(destPath, base.fileInfo[tempCurrentProc].SourcePath,
                        base.fileInfo[tempCurrentProc].Password, ref base.format);

                    if (tempRes >= 0)
                    {
                        // Verbal comments are removed by selecting only the audio between them.
                        // Example: comments at 1000–2000 and 5000–6000 in an 8000 recording give
                        // selections 0–1000, 2000–5000 and 6000–8000. With SelectRange { 1500,
                        // 7000 }, the first gap clips to 1500–1000 and is skipped, the second
                        // stays 2000–5000, and the tail becomes 6000–7000.
                        if (this.deleteVerbalComment &&
                            base.fileInfo[tempCurrentProc].SourceDictation != null &&
                            base.fileInfo[tempCurrentProc].SourceDictation.VerbalComment != null &&
                            base.fileInfo[tempCurrentProc].SourceDictation.VerbalComment.Count > 0)
                        {
                            uint m, n, start = 0;

                            // Each gap runs from the previous comment's EndTime to this comment's
                            // StartTime, taken in list order; start begins at 0 for the leading
                            // gap.
                            for (int i = 0; i < base.fileInfo[tempCurrentProc].SourceDictation.VerbalComment.Count; i++)
                            {
                                DssVerbalComment v = base.fileInfo[tempCurrentProc].SourceDictation.VerbalComment[i];
                                m = start;
                                n = (uint)v.StartTime;

                                if (this.selectRange != null)
                                {
                                    m = Math.Max(m, (uint)this.selectRange[0]);
                                    n = Math.Min(n, (uint)this.selectRange[1]);
                                }

                                if (n > m)
                                {
                                    tempRes = convertControlF.AddSelection(m, n);
                                }

                                start = (uint)v.EndTime;
                            }

                            // The final gap runs from the last comment's end to the recording's
                            // end.
                            m = start;
                            n = (uint)base.fileInfo[tempCurrentProc].SourceDictation.RecordingTime;

                            if (this.selectRange != null)
                            {
                                m = Math.Max(m, (uint)this.selectRange[0]);
                                n = Math.Min(n, (uint)this.selectRange[1]);
                            }

                            if (n > m)
                            {
                                tempRes = convertControlF.AddSelection(m, n);
                            }
                        }

                        // When no selection was added, because deletion is off or every gap was
                        // empty after clipping, the selected range alone becomes the selection.
                        // When gaps were added, the range was already applied by clipping them.
                        if ((this.selectRange != null) &&
                            (convertControlF.GetSelectionCount() == 0))
                        {
                            tempRes = convertControlF.AddSelection((uint)this.selectRange[0], (uint)this.selectRange[1]);
                        }

                        // The results of AddSelection and this call are overwritten by later
                        // calls; only the Start result decides the returned code.
                        tempRes = convertControlF.SetNoiseCancelValue((int)this.NoiseCancelSetting);

                        // An empty EncryptPassword leaves the output unencrypted; otherwise the
                        // same output path is set again together with the password.
                        if (this.encryptPassword != string.Empty)
                        {
                            tempRes = convertControlF.SetOutputPath(destPath, this.encryptPassword);
                        }

                        tempRes = convertControlF.Start(false);
                    }

                    if (tempRes >= 0)
                    {
                        tempResult = ResultCode.Success;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception yields UnknownError, since tempResult becomes Success only after
                // Start succeeds.
                PlayerLog.Error(MethodInfo.GetCurrentMethod(), string.Empty, e);

                if (tempResult == ResultCode.Success)
                {
                    tempResult = ResultCode.UnknownError;
                }
            }

            PlayerLog.FailedError(tempResult, MethodInfo.GetCurrentMethod(), tempResult.ToString());

            return tempResult;
        }

        /// <summary>
        /// Runs after a job but does its work only after the last one. Example: with maxProcess 2,
        /// the call at currentProcess 0 just returns Success, and the call at 1 finalizes both
        /// files.
        /// </summary>
        internal override ResultCode CompleteProcess()
        {
            PlayerLog.Info(MethodInfo.GetCurrentMethod(), PlayerLog.Args());

            ResultCode result = ResultCode.Success;

            try
            {
                if ((base.currentProcess + 1) >= base.maxProcess)
                {
                    // Every entry is checked, including the instruction comment, so each temp
                    // output replaces its DestPath (overwriting) and is deleted. Clearing TempPath
                    // stops a repeat call from copying again.
                    for (int i = 0; i < base.fileInfo.Length; ++i)
                    {
                        if (base.fileInfo[i].TempPath != null)
                        {
                            File.Copy(base.fileInfo[i].TempPath, base.fileInfo[i].DestPath, true);
                            File.Delete(base.fileInfo[i].TempPath);

                            base.fileInfo[i].TempPath = null;
                        }
                    }

                    // back-up from main property
                    DictationReference dictRef = null;
                    WorkItemProperties wip = null;

                    // Properties are read from the converted file itself; when none can be built,
                    // an empty reference is used.
                    FileOperationProcessor.MakeNewDictationProperty(new FileInfo(base.fileInfo[0].DestPath), out wip, false);

                    dictRef = (wip != null) ? new DictationReference(wip) : new DictationReference();

                    // Managed information is copied from the source dictation onto the new
                    // reference before the fields below are set.
                    FileOperation.Instance.CopyDictationManagedInfo(base.fileInfo[0].SourceDictation, dictRef);

                    wip = dictRef;

                    // The header control can be null, so every header edit below is guarded and
                    // the properties are still updated without it.
                    DssHeaderControl headerCtrl = DssHeaderControl.GetHeaderControl(
                        base.fileInfo[0].DestPath, false);

                    if (headerCtrl != null)
                    {
                        headerCtrl.AttributeFlag = DssAttributeFlag.NONE;
                    }

                    // The comment name is set only when two jobs were run; otherwise it is empty.
                    wip.InstructionCommentName =
                        ((base.maxProcess > 1) && (base.fileInfo.Length > 1)) ? Path.GetFileName(base.fileInfo[1].DestPath) : string.Empty;

                    if (base.fileInfo[0].SourceDictation.IndexMark != null)
                    {
                        IndexMarkList indexMarks = new IndexMarkList(
                            base.fileInfo[0].SourceDictation.IndexMark.ToArray());

                        // Marks are copied from the source and limited to the capacity allowed by
                        // the target file type before being stored in both the properties and the
                        // header.
                        indexMarks.Capacity = PlayerUtil.GetIndexMarkCapacity((FileType)base.format.FileType);
                        wip.IndexMark = new List<int>(indexMarks.ItemArray);

                        if (headerCtrl != null)
                        {
                            headerCtrl.IndexMarks.Items = indexMarks.ItemArray;
                        }
                    }

                    if (base.fileInfo[0].SourceDictation.VerbalComment != null)
                    {
                        VerbalCommentList verbalComments = new VerbalCommentList(
                            base.fileInfo[0].SourceDictation.VerbalComment.ToArray());

                        verbalComments.Capacity = PlayerUtil.GetVerbalCommentCapacity((FileType)base.format.FileType);
                        wip.VerbalComment = new List<DssVerbalComment>(verbalComments.ItemArray);

                        if (headerCtrl != null)
                        {
                            headerCtrl.VerbalComments.Items = verbalComments.ItemArray;
                        }
                    }

                    // A converted file that reports no recording time inherits the source's time.
                    if (wip.RecordingTime == 0)
                    {
                        wip.RecordingTime = base.fileInfo[0].SourceDictation.RecordingTime;
                    }

                    // The new file is marked as a finished recording, and its header as
                    // transcribed and completed. The lock attribute follows the copied IsLocked
                    // value.
                    wip.DictationProcess = DictationProcess.Recording;
                    wip.DictationStatus = DictationStatus.Finished;

                    if (headerCtrl != null)
                    {
                        headerCtrl.ProcessWord = DssProcessWord.TRANSCRIBED;
                        headerCtrl.StatusWord = DssStatusWord.COMPLETED;
                        headerCtrl.AttributeFlag = wip.IsLocked ? DssAttributeFlag.LOCKED : DssAttributeFlag.NONE;

                        // Syncing and disposing happen only when a header control was obtained.
                        FileOperationProcessor.SyncHeaderToInstructionComment(wip);

                        headerCtrl.Dispose();
                    }

                    base.assumedDestDictations = new DictationReference[] { dictRef };
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodInfo.GetCurrentMethod(), string.Empty, e);

                if (result == ResultCode.Success)
                {
                    result = ResultCode.UnknownError;
                }
            }

            PlayerLog.FailedError(result, MethodInfo.GetCurrentMethod(), result.ToString());

            return result;
        }
    }
}
