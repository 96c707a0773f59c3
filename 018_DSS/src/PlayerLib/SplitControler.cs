/*
 * Splits one dictation at a given position into two files in a chosen audio format and carries the
 * source's instruction comment over to both. Preparation always builds four fileInfo entries: 0
 * and 1 are the two audio halves of the same source, and 2 and 3 are instruction-comment copies
 * named after each half. maxProcess counts jobs, not entries: 2 when the source has a comment
 * file, else 1. NewProcess runs job 0 as a single native split that writes both halves, and job 1
 * as a format conversion of the comment into entry 2. After the last job, CompleteProcess moves
 * temp files into place, copies entry 2's comment to entry 3, and divides verbal comments and
 * index marks between the two halves at splitPosition.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using DSS.DictationLib;
using DSS.DssFormat;
using OptionManagement;
using DSS.FileOperationLib;
using ConversionStatus = DSS.PlayerLib.ConverterStatus;

namespace DSS.PlayerLib
{
    /// <summary>
    /// IC録音器に録音された音声の分割と変換を行うためのコントローラです。
    /// </summary>
    public sealed class SplitControler : ConverterBase
    {
        /// <summary>
        /// An empty value leaves the outputs unencrypted; NewProcess passes null to the split
        /// control in that case.
        /// </summary>
        private string encryptPassword = string.Empty;
        public string EncryptPassword
        {
            get { return this.encryptPassword; }
            set { this.encryptPassword = (value != null) ? value : string.Empty; }
        }

        /// <summary>
        /// Offset in the source where the second half begins. CompleteProcess uses it as the first
        /// half's recording time and subtracts it from the source time for the second half, so it
        /// uses the same units as RecordingTime.
        /// </summary>
        private int splitPosition = 0;

        /// <summary>
        /// コンバータを初期化します。
        /// 呼び出し後、通常は<see cref="ConverterBase.Execute"/>を呼び出し、
        /// EventHandler&lt;ConvertEventArgs&gt;クラスのCompletedイベントを待機することで、変換処理に関する情報を取得できます。
        /// </summary>
        /// <param name="destination1"></param>
        /// <param name="destination2"></param>
        /// <param name="source"></param>
        /// <param name="password"></param>
        /// <param name="position"></param>
        /// <param name="formatId"></param>
        /// <returns></returns>
        public ResultCode Preparation(
            DictationReference destination1, DictationReference destination2,
            DictationReference source, string password, int position, AudioFormat formatId)
        {
            // A zero split position is rejected along with null references; this path returns
            // without logging.
            if ((destination1 == null) || (destination2 == null) || (source == null) || (position == 0))
            {
                return ResultCode.ArgumentException;
            }

            // A controller can be prepared only once: a non-zero job count or a status other than
            // Undefined means it was already prepared or is running.
            if ((base.maxProcess > 0) ||
                (base.currentStatus != ConversionStatus.Undefined))
            {
                PlayerLog.Warn(MethodInfo.GetCurrentMethod(), ResultCode.UnknownError.ToString());

                return ResultCode.UnknownError;
            }

            PlayerLog.Info(MethodInfo.GetCurrentMethod(), destination1.FilePath);
            PlayerLog.Info(MethodInfo.GetCurrentMethod(), destination2.FilePath);
            PlayerLog.Info(MethodInfo.GetCurrentMethod(), source.FilePath);
            PlayerLog.Info(MethodInfo.GetCurrentMethod(), position.ToString());
            PlayerLog.Info(MethodInfo.GetCurrentMethod(), formatId.ToString());

            base.format = AudioFormatTable.IdToFormat(formatId);

            // IdToFormat yields FileType NONE for an identifier it cannot map.
            if ((FileType)base.format.FileType == FileType.NONE)
            {
                PlayerLog.Error(MethodInfo.GetCurrentMethod(), ResultCode.ArgumentException.ToString());

                return ResultCode.ArgumentException;
            }
            // WMA targets accept only IP3 or IP6 sources recorded in SP or LP quality. Nothing
            // else has been set yet when this check fails.
            if (formatId == AudioFormat.WMA1 || formatId == AudioFormat.WMA3)
            {
                if (((source.FileFormat != DssFileFormat.IP3) && (source.FileFormat != DssFileFormat.IP6)) ||
                    ((source.QualityDetail.Quality != DssQuality.SP) && (source.QualityDetail.Quality != DssQuality.LP)))
                {
                    PlayerLog.Warn(MethodInfo.GetCurrentMethod(), ResultCode.IncorrectFormat.ToString());

                    return ResultCode.IncorrectFormat;
                }
            }

            string insCmtPath = FileUtil.GetInstructionCommentPath(source);
            // Unlike the single-file converter, the instruction comment is always looked up, and
            // only a null path means one job.
            base.maxProcess = (insCmtPath != null) ? 2 : 1;

            // Four entries are created regardless of maxProcess. When there is no comment, entries
            // 2 and 3 keep a null SourcePath but still get destination paths derived from the
            // halves.
            base.fileInfo = new ConverterFileInfo[4];
            base.fileInfo[0].SourceDictation = source;
            base.fileInfo[0].SourcePath = source.FilePath;
            base.fileInfo[0].DestPath = destination1.FilePath;
            base.fileInfo[0].Password = (source.IsEncrypted == false) ? null : password;

            base.fileInfo[1].SourceDictation = source;
            base.fileInfo[1].SourcePath = source.FilePath;
            base.fileInfo[1].DestPath = destination2.FilePath;
            base.fileInfo[1].Password = (source.IsEncrypted == false) ? null : password;

            base.fileInfo[2].SourcePath = insCmtPath;
            base.fileInfo[2].DestPath = FileUtil.GetNewInstructionCommentPath(base.fileInfo[0].DestPath);
            base.fileInfo[2].Password = (source.IsEncrypted == false) ? null : password;

            base.fileInfo[3].SourcePath = insCmtPath;
            base.fileInfo[3].DestPath = FileUtil.GetNewInstructionCommentPath(base.fileInfo[1].DestPath);
            base.fileInfo[3].Password = (source.IsEncrypted == false) ? null : password;

            // Stored for both the native split and the later division of comments and marks.
            this.splitPosition = position;

            return ResultCode.Success;
        }

        /// <summary>
        /// Maps the job index to fileInfo entries: job 0 covers entries 0 and 1, and any later job
        /// covers only entry 2. Returns Success only when the last native call reports a
        /// non-negative result.
        /// </summary>
        internal override ResultCode NewProcess()
        {
            PlayerLog.Info(MethodInfo.GetCurrentMethod(), PlayerLog.Args());

            ResultCode tempResult = ResultCode.UnknownError;

            // The control from the previous job is released so each job starts with a fresh one.
            if (base.objConvertControl != null)
            {
                AudioProcWrapper.Release(base.objConvertControl);
                base.objConvertControl = null;
            }

            int tempCurrentProcNum = base.currentProcess;
            int tempCurrentProc = 0;
            // With four entries, job 0 gives tempCurrentProc 0 and tempMaxProcess 2, and job 1
            // gives tempCurrentProc 2 and tempMaxProcess 1.
            int tempMaxProcess = base.fileInfo.Length / 2;

            if (1 <= base.currentProcess)
            {
                tempCurrentProc = base.fileInfo.Length / 2;
                tempMaxProcess = 1;
            }

            // Temp outputs are used for RCF, RC3 or REC targets, or when the source path equals
            // either of the job's first two destination paths, compared case-insensitively. For
            // job 1 that second comparison looks at entry 3. One temp path is requested per
            // output, so for job 0 both halves get one together.
            if (((FileType)base.format.FileType == FileType.RCF) ||
                ((FileType)base.format.FileType == FileType.RC3) ||
                ((FileType)base.format.FileType == FileType.REC) ||
                (base.fileInfo[tempCurrentProc].SourcePath.ToUpper() == base.fileInfo[tempCurrentProc].DestPath.ToUpper()) ||
                (base.fileInfo[tempCurrentProc].SourcePath.ToUpper() == base.fileInfo[tempCurrentProc + 1].DestPath.ToUpper()))
            {
                string[] tempPath = FileUtil.GetTempPath((FileType)base.format.FileType, tempMaxProcess);

                for (int i = 0; i < tempMaxProcess; ++i)
                {
                    base.fileInfo[tempCurrentProc + i].TempPath = tempPath[i];
                }
            }

            try
            {
                Object tempObj;
                int tempRes;

                // Job 0 splits the audio; every later job is a plain format conversion.
                if (tempCurrentProcNum == 0)
                {
                    tempObj = AudioProcWrapper.GetSplitControl();
                    if (tempObj != null)
                    {
                        base.objConvertControl = (IConvertControl)tempObj;
                        ISplitControl splitControl = (ISplitControl)base.objConvertControl;

                        tempRes = splitControl.Prepare(base.fileInfo[tempCurrentProc].SourcePath,
                            base.fileInfo[tempCurrentProc].Password);

                        if (tempRes >= 0)
                        {
                            splitControl.SetAudioFormat(ref base.format);

                            // Both halves use temp paths or both use their destinations, because
                            // temp paths are assigned to the pair together. The first half starts
                            // at 0 and the second at splitPosition.
                            if (base.fileInfo[tempCurrentProc].TempPath != null)
                            {
                                tempRes = splitControl.AddSplitInfo(base.fileInfo[tempCurrentProc].TempPath,
                                    this.encryptPassword != string.Empty ? this.encryptPassword : null, 0);

                                // tempRes from the first AddSplitInfo is overwritten here, so only
                                // this call's result gates Start.
                                tempRes = splitControl.AddSplitInfo(base.fileInfo[tempCurrentProc + 1].TempPath,
                                    this.encryptPassword != string.Empty ? this.encryptPassword : null, (uint)this.splitPosition);
                            }
                            else
                            {
                                tempRes = splitControl.AddSplitInfo(base.fileInfo[tempCurrentProc].DestPath,
                                    this.encryptPassword != string.Empty ? this.encryptPassword : null, 0);

                                tempRes = splitControl.AddSplitInfo(base.fileInfo[tempCurrentProc + 1].DestPath,
                                    this.encryptPassword != string.Empty ? this.encryptPassword : null, (uint)this.splitPosition);
                            }

                            if (tempRes >= 0)
                            {
                                tempRes = splitControl.Start(false);
                            }

                            if (tempRes >= 0)
                            {
                                tempResult = ResultCode.Success;
                            }
                        }
                    }
                }
                else
                {
                    tempObj = AudioProcWrapper.GetFormatConvertControl();
                    if (tempObj != null)
                    {
                        base.objConvertControl = (IConvertControl)tempObj;
                        IFormatConvertControl convertControlF = (IFormatConvertControl)base.objConvertControl;
                        // The comment conversion writes to its temp path when one was assigned.
                        string destPath = (base.fileInfo[tempCurrentProc].TempPath != null) ?
                            base.fileInfo[tempCurrentProc].TempPath : base.fileInfo[tempCurrentProc].DestPath;

                        tempRes = convertControlF.Prepare(destPath, base.fileInfo[tempCurrentProc].SourcePath,
                            base.fileInfo[tempCurrentProc].Password, ref base.format);

                        // Output encryption is set only after a successful Prepare and only when a
                        // password was given.
                        if ((tempRes >= 0) && (this.encryptPassword != string.Empty))
                        {
                            tempRes = convertControlF.SetOutputPath(destPath, this.encryptPassword);
                        }

                        if (tempRes >= 0)
                        {
                            tempRes = convertControlF.Start(false);
                        }

                        if (tempRes >= 0)
                        {
                            tempResult = ResultCode.Success;
                        }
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
        /// Does its work only after the last job; an earlier call just returns Success. Builds
        /// properties and headers for both halves, places the comment copies, then splits comments
        /// and marks between the halves.
        /// </summary>
        internal override ResultCode CompleteProcess()
        {
            PlayerLog.Info(MethodInfo.GetCurrentMethod(), PlayerLog.Args());

            ResultCode result = ResultCode.Success;

            try
            {
                if ((base.currentProcess + 1) >= base.maxProcess)
                {
                    // Sized to the number of audio halves, which is 2 with the four-entry layout.
                    DictationReference[] dictRef = new DictationReference[base.fileInfo.Length / 2];
                    WorkItemProperties[] wip = new WorkItemProperties[base.fileInfo.Length / 2];
                    DssHeaderControl[] headerCtrl = new DssHeaderControl[base.fileInfo.Length / 2];

                    for (int i = 0; i < (base.fileInfo.Length / 2); ++i)
                    {
                        // The temp output of each half is copied over its destination,
                        // overwriting, then deleted, and TempPath is cleared.
                        if (base.fileInfo[i].TempPath != null)
                        {
                            File.Copy(base.fileInfo[i].TempPath, base.fileInfo[i].DestPath, true);
                            File.Delete(base.fileInfo[i].TempPath);

                            base.fileInfo[i].TempPath = null;
                        }

                        // back-up from main property
                        FileOperationProcessor.MakeNewDictationProperty(new FileInfo(base.fileInfo[i].DestPath), out wip[i], false);

                        dictRef[i] = (wip[i] != null) ? new DictationReference(wip[i]) : new DictationReference();

                        FileOperation.Instance.CopyDictationManagedInfo(base.fileInfo[i].SourceDictation, dictRef[i]);

                        wip[i] = dictRef[i];

                        headerCtrl[i] = DssHeaderControl.GetHeaderControl(
                            base.fileInfo[i].DestPath, false);

                        if (headerCtrl[i] != null)
                        {
                            headerCtrl[i].AttributeFlag = DssAttributeFlag.NONE;
                        }
                    }

                    // Entry 2 holds the converted comment; both comment destinations are filled
                    // from it. Example without a temp file: at i = 2 the file is already in place,
                    // and at i = 3 entry 2's DestPath is copied to entry 3's DestPath. With a temp
                    // file, both are copied from the temp.
                    int destOffset = base.fileInfo.Length / 2;

                    for (int i = destOffset; i < base.fileInfo.Length; ++i)
                    {
                        // A null SourcePath on entry 2 means the source had no comment, so nothing
                        // is copied.
                        if (base.fileInfo[destOffset].SourcePath != null)
                        {
                            if (base.fileInfo[destOffset].TempPath != null)
                            {
                                File.Copy(base.fileInfo[destOffset].TempPath, base.fileInfo[i].DestPath, true);
                            }
                            else if (i != destOffset)
                            {
                                File.Copy(base.fileInfo[destOffset].DestPath, base.fileInfo[i].DestPath, true);
                            }
                        }

                        // Entry 2 belongs to the first half and entry 3 to the second. The name is
                        // set only when a file exists at that path, otherwise it stays empty.
                        wip[i - destOffset].InstructionCommentName = string.Empty;

                        if ((base.fileInfo[i].DestPath != null) &&
                            File.Exists(base.fileInfo[i].DestPath))
                        {
                            wip[i - destOffset].InstructionCommentName = Path.GetFileName(base.fileInfo[i].DestPath);
                        }
                    }

                    // Both lists start as full copies of the source's verbal comments. The first
                    // keeps what lies before splitPosition and the second what lies from it on,
                    // both limited to the capacity of the target file type. Each list goes to its
                    // half's properties and, when present, its header.
                    if (base.fileInfo[0].SourceDictation.VerbalComment != null)
                    {
                        VerbalCommentList verbalComments_1 = new VerbalCommentList(
                            base.fileInfo[0].SourceDictation.VerbalComment.ToArray());
                            
                        VerbalCommentList verbalComments_2 = new VerbalCommentList(
                            base.fileInfo[0].SourceDictation.VerbalComment.ToArray());

                        verbalComments_1.RemoveRange(this.splitPosition, int.MaxValue, false);
                        verbalComments_2.RemoveRange(0, this.splitPosition, true);

                        verbalComments_1.Capacity = PlayerUtil.GetVerbalCommentCapacity((FileType)base.format.FileType);
                        // The second half uses the same capacity as the first because both share
                        // one target file type.
                        verbalComments_2.Capacity = verbalComments_1.Capacity;

                        wip[0].VerbalComment = new List<DssVerbalComment>(verbalComments_1.ItemArray);
                        wip[1].VerbalComment = new List<DssVerbalComment>(verbalComments_2.ItemArray);

                        if (headerCtrl[0] != null)
                        {
                            headerCtrl[0].VerbalComments.Items = verbalComments_1.ItemArray;
                        }

                        if (headerCtrl[1] != null)
                        {
                            headerCtrl[1].VerbalComments.Items = verbalComments_2.ItemArray;
                        }
                    }

                    // Index marks are divided the same way as verbal comments.
                    if (base.fileInfo[0].SourceDictation.IndexMark != null)
                    {
                        IndexMarkList indexMarks_1 = new IndexMarkList(
                            base.fileInfo[0].SourceDictation.IndexMark.ToArray());
                            
                        IndexMarkList indexMarks_2 = new IndexMarkList(
                            base.fileInfo[0].SourceDictation.IndexMark.ToArray());

                        indexMarks_1.RemoveRange(this.splitPosition, int.MaxValue, false);
                        indexMarks_2.RemoveRange(0, this.splitPosition, true);

                        indexMarks_1.Capacity = PlayerUtil.GetIndexMarkCapacity((FileType)base.format.FileType);
                        indexMarks_2.Capacity = indexMarks_1.Capacity;

                        wip[0].IndexMark = new List<int>(indexMarks_1.ItemArray);
                        wip[1].IndexMark = new List<int>(indexMarks_2.ItemArray);

                        if (headerCtrl[0] != null)
                        {
                            headerCtrl[0].IndexMarks.Items = indexMarks_1.ItemArray;
                        }

                        if (headerCtrl[1] != null)
                        {
                            headerCtrl[1].IndexMarks.Items = indexMarks_2.ItemArray;
                        }
                    }

                    // A half whose file reports no recording time gets a derived one. Example: a
                    // 60000 source split at 20000 gives 20000 for the first half and 40000 for the
                    // second.
                    for (int i = 0; i < (base.fileInfo.Length / 2); ++i)
                    {
                        if (wip[i].RecordingTime == 0)
                        {
                            if (i == 0)
                            {
                                wip[i].RecordingTime = this.splitPosition;
                            }
                            else
                            {
                                wip[i].RecordingTime = base.fileInfo[0].SourceDictation.RecordingTime - this.splitPosition;
                            }
                        }

                        wip[i].DictationProcess = DictationProcess.Recording;
                        wip[i].DictationStatus = DictationStatus.Finished;

                        // Only the second half has its transcription duration reset; the first
                        // keeps the value copied from the source.
                        if (i != 0)
                        {
                            wip[i].TranscriptionDuration = 0;
                        }

                        // Header status, process and lock attribute are updated and synced only
                        // when a header control was obtained, and the control is disposed
                        // afterward.
                        if (headerCtrl[i] != null)
                        {
                            headerCtrl[i].ProcessWord = DssProcessWord.TRANSCRIBED;
                            headerCtrl[i].StatusWord = DssStatusWord.COMPLETED;
                            headerCtrl[i].AttributeFlag = wip[i].IsLocked ? DssAttributeFlag.LOCKED : DssAttributeFlag.NONE;

                            FileOperationProcessor.SyncHeaderToInstructionComment(wip[i]);

                            headerCtrl[i].Dispose();
                        }
                    }

                    // Both half references are exposed, in split order.
                    base.assumedDestDictations = dictRef;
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
