/*
 * Holds the Player's playback, recording and speaker settings and the state of the open dictation,
 * and exposes them as properties. Each setter validates its input, stores the value in a field
 * and, when a native play control exists, forwards it, logging any exception instead of throwing.
 * While the player is loading, encrypted or in Prepare mode, reads of duration and position return
 * values taken from the dictation; otherwise they ask the live control. Speaker volume, mute and
 * device are kept in step across players through a list guarded by playerListLock, which the
 * constructor joins and Dispose leaves. OpenDictation checks its arguments before closing the
 * current dictation, records the new paths, mode, pending position and duration, sets Loading, and
 * then either opens at once or defers the open to timerOpen when opens come too close together.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DSS.DeviceOperation;
using DSS.DssFormat;
using DSS.DictationLib;
using OptionManagement;
using DSS.UtilityLib;

#endregion

namespace DSS.PlayerLib
{
    public sealed partial class Player : IDisposable
    {
        #region Field

        /// <summary>
        /// Starts at DS2 until another format is chosen.
        /// </summary>
        private OptionManagement.AudioFormat newRecordingAudioFormat = OptionManagement.AudioFormat.DS2;

        /// <summary>
        /// Written through the WindingSpeed property, whose setter replaces null with a fresh
        /// default instance and ignores a setting that has any rate out of range.
        /// </summary>
        private WindingSpeed windingSpeed = new WindingSpeed();
        /// <summary>
        /// Both flags are stored as given; their setters do no validation and do not touch the play
        /// control.
        /// </summary>
        private bool enableCueRev = true;
        private bool autoStopFfRew = true;

        /// <summary>
        /// Volume and microphone level start at 100, the top of the 0..100 range their setters
        /// accept; the speed value starts at 1.0, inside the accepted 0.5..2.0.
        /// </summary>
        private int speakerVolume = 100;
        private int microphoneLevel = 100;
        private double speedControlValue = 1.0;

        // 現在開いているデータ情報
        private PlayerState previousState = PlayerState.Stop;
        
        /// <summary>
        /// Path holders for the main audio and its instruction comment. OpenDictation sets
        /// commentFile to null when the dictation has no instruction comment, which is why FileName
        /// and IsEditedOfInstructionComment check it for null before use.
        /// </summary>
        private PlayerFilePath mainFile = new PlayerFilePath();
        private PlayerFilePath commentFile = new PlayerFilePath();
        /// <summary>
        /// During recording, IndexMarks and VerbalComments read the marks and comments in progress
        /// from here instead of from the saved header.
        /// </summary>
        private RecordingInfo recordingInfo = new RecordingInfo();
        /// <summary>
        /// Start points of a partial erase and of a verbal comment being recorded. int.MinValue
        /// means none is running.
        /// </summary>
        private int erasePosition = int.MinValue;
        private int verbalCommentPosition = int.MinValue;

        /// <summary>
        /// Header state of the main file. Outside recording, its IndexMark and VerbalComment lists
        /// feed the public arrays, and the Priority and CurrentJobData setters set its IsEdited
        /// flag.
        /// </summary>
        private HeaderHistory mainHistory = new HeaderHistory();
        private HeaderHistory icHistory = new HeaderHistory(10, 0, 0);
        private IndexMarkList writeIndexMark = new IndexMarkList();
        private VerbalCommentList writeVerbalComment = new VerbalCommentList();
        
        private double seekSpeed = 1.0;
        /// <summary>
        /// The Position setter sets this at every seek outside recording. DateTime.MinValue means
        /// no seek has happened yet.
        /// </summary>
        private DateTime seekStartTime = DateTime.MinValue;

        /// <summary>
        /// Starts at construction time, so an OpenDictation call that comes within
        /// DelayOpenThreshold ticks of construction is also deferred to timerOpen.
        /// </summary>
        private DateTime prevOpenTime = DateTime.Now;
        private List<object> delayReleaseList = new List<object>(); // メモリリークに使われるインスタンスを保持する
        /// <summary>
        /// Owned by the player and disposed in Dispose.
        /// </summary>
        private RecMicLedController ledController = new RecMicLedController();

        #endregion

        #region Properties

        /// <summary>
        /// The flag is stored in every mode, but the native VCVA level is sent only in Edit or
        /// EditDirect. In those modes the current control is cast to IRecControl; if that cast or
        /// the native call throws, the catch logs it and the stored flag stays changed.
        /// </summary>
        public bool EnableVcva
        {
            get
            {
                return enableVcva;
            }
            set
            {
                enableVcva = value;
                if (openMode == OpenMode.Edit || openMode == OpenMode.EditDirect)
                {
                    try
                    {
                        IRecControl recControl = (IRecControl)objCurrentPlayControl;
                        if (recControl != null)
                        {
                            // The native level is shifted by one so that 0 can mean "off": user
                            // level 0..9 is sent as 1..10, and disabling sends 0. For example
                            // level 4 enabled sends 5.
                            recControl.SetVCVALevel(enableVcva ? vcvaLevel + 1 : 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
            }
        }

        public int VcvaLevel
        {
            get
            {
                return vcvaLevel;
            }
            set
            {
                // Values outside 0..9 are ignored silently; the native level is pushed only while
                // a file is open for editing.
                if (value >= 0 && value <= 9)
                {
                    vcvaLevel = value;
                    if (openMode == OpenMode.Edit || openMode == OpenMode.EditDirect)
                    {
                        try
                        {
                            IRecControl recControl = (IRecControl)objCurrentPlayControl;
                            if (recControl != null)
                            {
                                // This uses the same shifted encoding as EnableVcva. Level 9 with
                                // VCVA enabled sends 10, and with VCVA disabled 0 is sent whatever
                                // the level.
                                recControl.SetVCVALevel(enableVcva ? vcvaLevel + 1 : 0);
                            }
                        }
                        catch (Exception ex)
                        {
                            PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The getter returns the stored instance itself.
        /// </summary>
        public WindingSpeed WindingSpeed
        {
            get
            {
                return windingSpeed;
            }
            set
            {
                if (value == null)
                {
                    windingSpeed = new WindingSpeed();
                    return;
                }
                // The setting is replaced only when all four rates lie in 0.5..100.0; otherwise
                // the old setting stays. Null resets to defaults.
                if (value.Level1Rate >= 0.5 && value.Level1Rate <= 100.0
                    && value.Level2Rate >= 0.5 && value.Level2Rate <= 100.0
                    && value.Level3Rate >= 0.5 && value.Level3Rate <= 100.0
                    && value.Level4Rate >= 0.5 && value.Level4Rate <= 100.0)
                {
                    // Example: rates 1.5, 3, 10 and 120 fail on the fourth check, so the earlier
                    // windingSpeed stays in place without any log entry.
                    windingSpeed = value;
                }
            }
        }

        public bool EnableCueAndRev
        {
            get
            {
                return enableCueRev;
            }
            set
            {
                enableCueRev = value;
            }
        }

        public bool AutoStopFfRew
        {
            get
            {
                return autoStopFfRew;
            }
            set
            {
                autoStopFfRew = value;
            }
        }

        /// <summary>
        /// Values below zero or above MaxAutoBackSpace are dropped, and the previous setting is
        /// kept. The value is only stored; no control call is made here.
        /// </summary>
        public int AutoBackSpace
        {
            get
            {
                return autoBackSpace;
            }
            set
            {
                if (value >= 0 && value <= MaxAutoBackSpace)
                {
                    autoBackSpace = value;
                }
            }
        }

        public int Duration
        {
            get
            {
                // Starts at zero, so a missing control or a native call that throws reports a
                // duration of 0.
                uint duration = 0;
                // While loading, encrypted or prepared, no play control is ready, so the duration
                // recorded in the dictation properties is reported instead.
                if (playerState == PlayerState.Loading || playerState == PlayerState.Encrypted || openMode == OpenMode.Prepare)
                {
                    duration = (uint)tempDuration;
                }
                else
                {
                    try
                    {
                        if (objCurrentPlayControl != null)
                        {
                            objCurrentPlayControl.GetDuration(out duration);
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
                return (int)duration;
            }
        }

        /// <summary>
        /// Follows the same rules as Duration, but reads objMainPlayControl instead of the current
        /// control, so it reports the main file's length whichever control is current.
        /// </summary>
        public int DurationOfMain
        {
            get
            {
                uint duration = 0;
                if (playerState == PlayerState.Loading || playerState == PlayerState.Encrypted || openMode == OpenMode.Prepare)
                {
                    duration = (uint)tempDuration;
                }
                else
                {
                    try
                    {
                        if (objMainPlayControl != null)
                        {
                            objMainPlayControl.GetDuration(out duration);
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
                return (int)duration;
            }
        }

        /// <summary>
        /// Reads the instruction comment's own control. When no comment control is loaded, zero is
        /// reported.
        /// </summary>
        public int DurationOfInstructionComment
        {
            get
            {
                uint duration = 0;
                if (playerState == PlayerState.Loading || playerState == PlayerState.Encrypted || openMode == OpenMode.Prepare)
                {
                    // The instruction comment has no stored length before loading completes, so
                    // zero is reported.
                    duration = 0;
                }
                else
                {
                    try
                    {
                        if (objInstructionPlayControl != null)
                        {
                            objInstructionPlayControl.GetDuration(out duration);
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
                return (int)duration;
            }
        }

        public int Position
        {
            get
            {
                // Before the open completes, the getter returns the pending value in tempPotision,
                // which the setter also writes during those states, so a value set early can be
                // read back.
                uint position = 0;
                if (playerState == PlayerState.Loading || playerState == PlayerState.Encrypted || openMode == OpenMode.Prepare)
                {
                    position = (uint)tempPotision;
                }
                else if (objCurrentPlayControl != null)
                {
                    try
                    {
                        objCurrentPlayControl.GetPosition(out position);
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
                return (int)position;
            }
            set
            {
                // Positions above the current Duration are ignored; during recording the position
                // cannot be moved, and the call is dropped.
                if (value >= 0 && value <= Duration)
                {
                    // While loading, the range check above uses Duration, which in this state is
                    // tempDuration from the dictation properties. For example, with a stored
                    // recording time of 60000, the value 60000 is kept and 60001 is dropped.
                    if (playerState == PlayerState.Loading || playerState == PlayerState.Encrypted || openMode == OpenMode.Prepare)
                    {
                        // Kept until the open finishes, then applied as the starting position.
                        tempPotision = value;
                        return;
                    }
                    if (playerState != PlayerState.Rec)
                    {
                        // Marks the start of a seek.
                        seekStartTime = DateTime.Now;
                        try
                        {
                            if (objCurrentPlayControl != null)
                            {
                                // Outside those states the bound is the live duration from the
                                // current control, and nothing else is recorded here.
                                objCurrentPlayControl.SetPosition((uint)value);
                            }
                        }
                        catch (Exception ex)
                        {
                            PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                        }
                    }
                }
            }
        }

        public bool IsStartPartialErase
        {
            get
            {
                // int.MinValue marks "no partial erase in progress"; any value of zero or more is
                // the start point.
                return erasePosition >= 0;
            }
        }

        /// <summary>
        /// Returns 0 both when no erase is running and when one started at 0. Only
        /// IsStartPartialErase tells these two cases apart.
        /// </summary>
        public int ErasePosition
        {
            get
            {
                // Clamped so callers never see the int.MinValue sentinel.
                return Math.Max(0, erasePosition);
            }
        }

        public bool IsStartVerbalComment
        {
            get
            {
                // Same sentinel rule as the erase position.
                return verbalCommentPosition >= 0;
            }
        }

        /// <summary>
        /// Clamped in the same way as ErasePosition, with the same ambiguity at 0; check
        /// IsStartVerbalComment first.
        /// </summary>
        public int VerbalCommentPosition
        {
            get
            {
                return Math.Max(0, verbalCommentPosition);
            }
        }

        public OpenMode OpenMode
        {
            get
            {
                return openMode;
            }
        }

        public PlayerState State
        {
            get
            {
                return playerState;
            }
        }

        /// <summary>
        /// Returns whatever GetCurrentDictationInfo hands back through its out argument, so callers
        /// should be ready for null.
        /// </summary>
        public DictationReference CurrentDictation
        {
            get
            {
                DictationReference dictation = null;
                GetCurrentDictationInfo(out dictation);
                return dictation;
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no main file name is set.
        /// </summary>
        public string FileName
        {
            get
            {
                string fileName = string.Empty;
                if (mainFile != null && mainFile.CurrentFileName != null)
                {
                    fileName = mainFile.CurrentFileName;
                }
                return fileName;
            }
            set
            {
                // A null name, or any mode other than Edit or EditDirect, leaves both paths
                // unchanged without a log entry.
                if (value != null && mainFile != null)
                {
                    if (openMode == OpenMode.Edit || openMode == OpenMode.EditDirect)
                    {
                        try
                        {
                            bool isEncrypted = objOpenDictation != null ? objOpenDictation.IsEncrypted : false;
                            string extension = FileUtil.GetExtension(fileType, isEncrypted);
                            string newExtension = System.IO.Path.GetExtension(value);
                            // The extension always follows the file type and encryption state; a
                            // name with a different extension keeps only its stem. For example
                            // "job.wav" on an encrypted DS2 file becomes "job" plus the encrypted
                            // extension.
                            if (extension.ToLower() != newExtension.ToLower())
                            {
                                // When the extensions differ only in case, the caller's spelling
                                // is kept, so ".DS2" and ".ds2" both pass as given.
                                newExtension = extension;
                            }
                            // Only the stem of value is used, because GetFileNameWithoutExtension
                            // drops any directory part as well as the extension.
                            mainFile.CurrentFileName = System.IO.Path.GetFileNameWithoutExtension(value) + newExtension;
                            if (commentFile != null)
                            {
                                // newExtension is reused to hold the comment file's old extension.
                                // It must be read here, before CurrentPath is replaced on the next
                                // line.
                                newExtension = System.IO.Path.GetExtension(commentFile.CurrentPath);
                                // The comment path is rebuilt from the new main path; its old
                                // extension is put back only when it matched the main file's
                                // extension.
                                commentFile.CurrentPath = FileUtil.GetNewInstructionCommentPath(mainFile.CurrentPath);
                                if (extension.ToLower() == newExtension.ToLower())
                                {
                                    commentFile.CurrentPath = System.IO.Path.ChangeExtension(commentFile.CurrentPath, newExtension);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no main path is set.
        /// </summary>
        public string FilePath
        {
            get
            {
                string filePath = string.Empty;
                if (mainFile != null && mainFile.CurrentPath != null)
                {
                    filePath = mainFile.CurrentPath;
                }
                return filePath;
            }
        }

        /// <summary>
        /// Accepted values are stored even when no control is open. A value outside 0.5..2.0, such
        /// as 2.5, is ignored without a log entry.
        /// </summary>
        public double SpeedFilterSetting
        {
            get
            {
                return speedControlValue;
            }
            set
            {
                if (value >= 0.5 && value <= 2.0)
                {
                    speedControlValue = value;
                    try
                    {
                        if (objCurrentPlayControl != null)
                        {
                            objCurrentPlayControl.SetSpeedControlValue(value);
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
            }
        }

        public NCParam NoiseCancelSetting
        {
            get
            {
                return noiseCancelerValue;
            }
            set
            {
                // Zero means off; any other value outside the three named levels is ignored.
                if ((int)value == 0 || value == NCParam.Low || value == NCParam.Middle || value == NCParam.High)
                {
                    noiseCancelerValue = value;
                    try
                    {
                        if (objCurrentPlayControl != null)
                        {
                            // The enum is passed to the control as its integer value, with 0 for
                            // off.
                            objCurrentPlayControl.SetNoiseCancelValue((int)value);
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Example: 150 is ignored and the previous tone stays; -100, 0 and 100 are all accepted.
        /// </summary>
        public int ToneControlSetting
        {
            get
            {
                return toneControlValue;
            }
            set
            {
                if (value >= -100 && value <= 100)
                {
                    toneControlValue = value;
                    try
                    {
                        if (objCurrentPlayControl != null)
                        {
                            // The second argument is the range bound matching the accepted
                            // -100..100.
                            objCurrentPlayControl.SetToneControlValue(value, 100);
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
            }
        }

        public CSParam ChannelSeparatorSetting
        {
            get
            {
                return channelSeparaterValue;
            }
            set
            {
                // Zero means off; only the named channels are accepted besides that.
                if ((int)value == 0 || value == CSParam.Lch || value == CSParam.Rch || value == CSParam.Mono)
                {
                    channelSeparaterValue = value;
                    try
                    {
                        if (objCurrentPlayControl != null)
                        {
                            // The value is passed as its integer, with 0 for off, in the same way
                            // as the noise canceler setting.
                            objCurrentPlayControl.SetChannelSeparatorValue((int)value);
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
            }
        }

        public bool InsertRecording
        {
            get
            {
                return insertRecording;
            }
            set
            {
                insertRecording = value;
                // The LED shows the insert mode only while stopped; during play or recording the
                // LED is left to the running state.
                if (playerState == PlayerState.Stop)
                {
                    if (insertRecording)
                    {
                        ChangeLEDCondition(DrLedConditionType.InsertRecording);
                        return;
                    }
                    ChangeLEDCondition(DrLedConditionType.Normal);
                }
            }
        }

        public OptionManagement.AudioFormat AudioFormat
        {
            get
            {
                return audioFormat;
            }
        }

        /// <summary>
        /// The getter always returns the stored sensitivity, even when an earlier set was refused.
        /// </summary>
        public AudioRecSense RecordingSensitive
        {
            get
            {
                return recSens;
            }
            set
            {
                bool condition;
                // The out argument is not used here; the sensitivity changes only when the current
                // state allows it.
                if (IsExecuteChangeRecordingSensitive(out condition))
                {
                    recSens = value;
                    // recSens is assigned before SetMicrophoneSense, which takes no argument, is
                    // called.
                    SetMicrophoneSense();
                }
            }
        }

        /// <summary>
        /// Unlike CurrentJobData, this setter does not check whether the dictation is locked. It
        /// marks the header edited and writes it at once.
        /// </summary>
        public DssPriorityStatus Priority
        {
            get
            {
                return jobData.PriorityStatus;
            }
            set
            {
                jobData.PriorityStatus = value;
                mainHistory.IsEdited = true;
                WriteHeaderInfo();
            }
        }

        public DateTime RecordingStartTime
        {
            get
            {
                return recStartTime;
            }
        }

        public DateTime RecordingEndTime
        {
            get
            {
                return recEndTime;
            }
        }

        /// <summary>
        /// Zero when mainHistory is null. Otherwise it is the capacity of the saved header's list,
        /// and this also holds during recording.
        /// </summary>
        public int IndexMarkCapacity
        {
            get
            {
                int capacity = 0;
                if (mainHistory != null)
                {
                    capacity = mainHistory.IndexMark.Capacity;
                }
                return capacity;
            }
        }

        /// <summary>
        /// Callers always get an array, never null. It is empty while the instruction comment is
        /// playing.
        /// </summary>
        public int[] IndexMarks
        {
            get
            {
                int[] marks = new int[0];
                if (!IsInstructionCommentPlay())
                {
                    if (playerState == PlayerState.Rec)
                    {
                        // During recording the marks come from the recording in progress, not from
                        // the saved header.
                        marks = recordingInfo.CurrentIndexMarks.ItemArray;
                    }
                    else
                    {
                        marks = mainHistory.IndexMark.ItemArray;
                    }
                }
                return marks;
            }
        }

        public int VerbalCommentCapacity
        {
            get
            {
                int capacity = 0;
                if (mainHistory != null)
                {
                    capacity = mainHistory.VerbalComment.Capacity;
                }
                return capacity;
            }
        }

        public DssVerbalComment[] VerbalComments
        {
            get
            {
                // As with IndexMarks, this never returns null, and it returns an empty array while
                // the instruction comment plays.
                DssVerbalComment[] comments = new DssVerbalComment[0];
                if (!IsInstructionCommentPlay())
                {
                    if (playerState == PlayerState.Rec)
                    {
                        VerbalCommentList list = recordingInfo.CurrentVerbalComments.Clone();
                        // Example: if a comment started at 5000 and Position is now 8000, the
                        // returned array ends with a comment from 5000 to 8000.
                        if (verbalCommentPosition >= 0)
                        {
                            // A verbal comment still being recorded is added to the copy, running
                            // up to the current position, without touching the stored list.
                            list.Add(new DssVerbalComment(verbalCommentPosition, Position));
                        }
                        comments = list.ItemArray;
                    }
                    else
                    {
                        comments = mainHistory.VerbalComment.ItemArray;
                    }
                }
                return comments;
            }
        }

        public JobData CurrentJobData
        {
            get
            {
                return jobData;
            }
            set
            {
                // A locked dictation rejects header changes silently; otherwise the header is
                // written at once.
                if (objOpenDictation == null || !objOpenDictation.IsLocked)
                {
                    jobData = value;
                    mainHistory.IsEdited = true;
                    WriteHeaderInfo();
                }
            }
        }

        /// <summary>
        /// Returns an empty string instead of null when no speaker has been chosen.
        /// </summary>
        public string SpeakerDevice
        {
            get
            {
                if (speakerName == null)
                {
                    return string.Empty;
                }
                return speakerName;
            }
        }

        /// <summary>
        /// Reports DeviceType.Company only when the device controller recognizes the current
        /// speaker name, and Other in every other case.
        /// </summary>
        public DeviceType SpeakerDeviceType
        {
            get
            {
                DeviceType type = DeviceType.Other;
                if (DeviceController.IsMinozaAudio(speakerName))
                {
                    type = DeviceType.Company;
                }
                return type;
            }
        }

        public string MicrophoneDevice
        {
            get
            {
                if (microphoneName == null)
                {
                    return string.Empty;
                }
                return microphoneName;
            }
        }

        /// <summary>
        /// Classified in the same way as the speaker, using the microphone name.
        /// </summary>
        public DeviceType MicrophoneDeviceType
        {
            get
            {
                DeviceType type = DeviceType.Other;
                if (DeviceController.IsMinozaAudio(microphoneName))
                {
                    type = DeviceType.Company;
                }
                return type;
            }
        }

        public int SpeakerVolume
        {
            get
            {
                return speakerVolume;
            }
            set
            {
                if (value >= 0 && value <= 100)
                {
                    speakerVolume = value;
                    try
                    {
                        if (objCurrentPlayControl != null)
                        {
                            objCurrentPlayControl.SetVolume(value);
                        }
                        // Other synchronized players receive the value through SyncSpeakerVolume
                        // rather than this setter, which keeps them from echoing it back in a
                        // loop.
                        if (SpeakerSynchronize)
                        {
                            // The lock keeps the list from changing while it is walked. Each other
                            // player's SyncSpeakerVolume runs while this lock is held.
                            lock (playerListLock)
                            {
                                for (int i = 0; i < playerList.Count; i++)
                                {
                                    // Example: with players A, B and C all synchronized, setting A
                                    // to 40 calls SyncSpeakerVolume(40) on B and C only; a player
                                    // not in the group is skipped.
                                    if (!playerList[i].Equals(this))
                                    {
                                        Player other = (Player)playerList[i];
                                        if (other.SpeakerSynchronize)
                                        {
                                            other.SyncSpeakerVolume(speakerVolume);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
            }
        }

        public bool SpeakerMute
        {
            get
            {
                return speakerMute;
            }
            set
            {
                // The flag is stored before the control call, so it stays changed even if SetMute
                // throws.
                speakerMute = value;
                try
                {
                    if (objCurrentPlayControl != null)
                    {
                        objCurrentPlayControl.SetMute(value);
                    }
                    // Same propagation rule as the volume, through SyncSpeakerMute.
                    if (SpeakerSynchronize)
                    {
                        lock (playerListLock)
                        {
                            for (int i = 0; i < playerList.Count; i++)
                            {
                                if (!playerList[i].Equals(this))
                                {
                                    Player other = (Player)playerList[i];
                                    if (other.SpeakerSynchronize)
                                    {
                                        other.SyncSpeakerMute(speakerMute);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                }
            }
        }

        public bool SpeakerSynchronize
        {
            get
            {
                return speakerSync;
            }
            set
            {
                try
                {
                    // On joining the sync group this player adopts volume, mute and device from
                    // the first player already synchronized. speakerSync is still false during
                    // this, so the setters do not push the values back to the others.
                    if (!speakerSync && value)
                    {
                        // If no other player is synchronized, this player keeps its own volume,
                        // mute and device and becomes the group's first member. Switching the flag
                        // off copies nothing.
                        lock (playerListLock)
                        {
                            for (int i = 0; i < playerList.Count; i++)
                            {
                                if (!playerList[i].Equals(this))
                                {
                                    Player other = (Player)playerList[i];
                                    if (other.SpeakerSynchronize)
                                    {
                                        SpeakerVolume = other.SpeakerVolume;
                                        SpeakerMute = other.SpeakerMute;
                                        SetSpeakerDevice(other.SpeakerDevice);
                                        // Only the first synchronized player found is copied from;
                                        // the loop stops there.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                }
                // Set after the copy and even if it failed, so the flag always reflects the
                // caller's request.
                speakerSync = value;
            }
        }

        /// <summary>
        /// Values outside 0..100, such as 101, are ignored, and the previous level is kept.
        /// </summary>
        public int MicrophoneLevel
        {
            get
            {
                return microphoneLevel;
            }
            set
            {
                if (value >= 0 && value <= 100)
                {
                    microphoneLevel = value;
                    try
                    {
                        if (objCurrentPlayControl != null)
                        {
                            // The microphone level is sent only in edit modes; otherwise it is
                            // only stored.
                            if (openMode == OpenMode.Edit || openMode == OpenMode.EditDirect)
                            {
                                IRecControl recControl = (IRecControl)objCurrentPlayControl;
                                if (recControl != null)
                                {
                                    recControl.SetMicrophoneLevel(value);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
            }
        }

        public bool IsSupportRecording
        {
            get
            {
                bool supported = false;
                // MP3, WMA and unknown formats can be played but not recorded into.
                if (audioFormat != OptionManagement.AudioFormat.Unknown
                    && audioFormat != OptionManagement.AudioFormat.MP3
                    && audioFormat != OptionManagement.AudioFormat.WMA)
                {
                    supported = true;
                }
                return supported;
            }
        }

        /// <summary>
        /// Every known format counts as editable, MP3 and WMA included; only Unknown does not,
        /// unlike IsSupportRecording.
        /// </summary>
        public bool IsSupportEdit
        {
            get
            {
                bool supported = false;
                if (audioFormat != OptionManagement.AudioFormat.Unknown)
                {
                    supported = true;
                }
                return supported;
            }
        }

        /// <summary>
        /// Reads the player state, not the dictation's own encryption flag, so it is true only
        /// while the state is PlayerState.Encrypted.
        /// </summary>
        public bool IsEncrypt
        {
            get
            {
                return playerState == PlayerState.Encrypted;
            }
        }

        /// <summary>
        /// Combines header edits with audio edits of the main file and of the instruction comment.
        /// The two audio checks always report false outside the edit modes.
        /// </summary>
        public bool IsEdited
        {
            get
            {
                bool edited = false;
                if (mainHistory.IsEdited || IsEditedOfMain || IsEditedOfInstructionComment)
                {
                    edited = true;
                }
                return edited;
            }
        }

        public bool IsEditedOfMain
        {
            get
            {
                bool edited = false;
                if (openMode == OpenMode.Edit || openMode == OpenMode.EditDirect)
                {
                    try
                    {
                        // A null control casts to null and reports not edited; a control that is
                        // not an IRecControl throws, and the catch logs it.
                        IRecControl recControl = (IRecControl)objMainPlayControl;
                        if (recControl != null && recControl.IsEdited())
                        {
                            edited = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
                return edited;
            }
        }

        public bool IsEditedOfInstructionComment
        {
            get
            {
                bool edited = false;
                if (openMode == OpenMode.Edit || openMode == OpenMode.EditDirect)
                {
                    try
                    {
                        // When the comment control exists, its own edit flag decides. When it does
                        // not, a commentFile with a non-empty OriginalFileName counts as edited.
                        if (objInstructionPlayControl != null)
                        {
                            IRecControl recControl = (IRecControl)objInstructionPlayControl;
                            if (recControl != null && recControl.IsEdited())
                            {
                                edited = true;
                            }
                        }
                        else if (commentFile != null && !string.IsNullOrEmpty(commentFile.OriginalFileName))
                        {
                            edited = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
                return edited;
            }
        }

        /// <summary>
        /// Whether the player plays for the stand-alone play bar (a linked file played on its own)
        /// rather than for a module's window; its owner sets it when it opens the file.
        /// </summary>
        public bool IsStandAlonePlay { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// OpenDictation can return before a deferred or asynchronous open has actually run, so its
        /// return value alone does not mark the end of loading.
        /// </summary>
        public event EventHandler OpenProcessEnded;
        public event NumericValueEventHandler OpenProgress;
        public event NumericValueEventHandler SaveProgress;
        public event NumericValueEventHandler UpdateDuration;
        public event NumericValueEventHandler UpdatePosition;
        public event UpdateVolumeEventHandler UpdateVolume;
        public event UpdateVolumeEventHandler UpdateMicrophoneLevel;
        public event UpdateLevelEventHandler UpdateLevel;
        public event UpdateStateEventHandler UpdateState;
        public event EventHandler UpdateDevice;
        public event EventHandler UpdateIndexMark;
        public event EventHandler UpdateVerbalComment;
        public event EventHandler UpdateInstructionCommentPlay;
        /// <summary>A speaker was plugged in or out (after UpdateDevice).</summary>
        public event EventHandler SpeakerNotificationEventHandler;

        #endregion
        
        #region Dispose

        public void Dispose()
        {
            PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), PlayerLog.Args());

            // The dictation is closed before the controls are released, since closing uses them.
            CloseDictation(false);
            ReleaseControl(false);

            // Removed under the same lock that the volume, mute and synchronize setters hold while
            // they walk the list.
            lock (playerListLock)
            {
                playerList.Remove(this);
            }

            // timerPlay and invokeControl are set to null after disposal, so a repeated Dispose
            // skips them.
            if (timerPlay != null)
            {
                timerPlay.Dispose();
                timerPlay = null;
            }
            if (invokeControl != null)
            {
                invokeControl.Dispose();
                invokeControl = null;
            }

            // components is non-null only until the first Dispose, so the header library is
            // finalized once per player even if Dispose runs again.
            if (components != null)
            {
                components.Dispose();
                components = null;

                DssHeaderControl.DssHeaderFinalize();

                if(DSS.WorkflowLib.RemoteSession.IsVpnMode) DssHeaderControl.DssHeaderFinalize_VPN();
            }

            ledController.Dispose();

            try
            {
                // objAudioProcMgr is set to null afterwards, so a second Dispose neither
                // unregisters nor releases it again.
                if (objAudioProcMgr != null)
                {
                    objAudioProcMgr.UnregisterNotification(objApNotification);
                    // The COM manager is released only after unregistering, so no notification
                    // reaches a released callback.
                    AudioProcWrapper.Release(objAudioProcMgr);
                    objAudioProcMgr = null;
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            // From here on, OpenDictation refuses with PL_AlreadyDisposed.
            disposed = true;
            // Finalization is suppressed only after all cleanup, so a failure before this still
            // leaves the finalizer to retry.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Constructor & Destructor

        public Player()
        {
            // Steps run in order: join the player list, wire notifications, initialize the header
            // library, get the audio processing manager, then pick a speaker.
            PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), PlayerLog.Args());

            // VS2015では初期化コードをアプリケーションから呼び出す必要有り
            InitializeComponent();

            lock (playerListLock)
            {
                // Registered so speaker volume, mute and device can be synchronized across all
                // open players; Dispose removes it.
                playerList.Add(this);
            }

            // Both notification objects route to the same OnNotification handler, so player and
            // audio-processor notifications are handled in one place.
            objPlayerNotification = new PlayerNotification();
            objPlayerNotification.Notification += new ApNotifyEventHandler(OnNotification);

            objApNotification = new AudioProcNotification();
            objApNotification.Notification += new ApNotifyEventHandler(OnNotification);

            // Intialize
            DssHeaderControl.DssHeaderInitialize();

            // The VPN header setup is paired with the VPN finalize in Dispose.
            if (DSS.WorkflowLib.RemoteSession.IsVpnMode) DssHeaderControl.DssHeaderInitialize_VPN();

            try
            {
                // If the manager cannot be obtained, construction still completes; the failure is
                // only logged as fatal, and Dispose later finds the field null and skips it.
                objAudioProcMgr = AudioProcWrapper.GetAudioProcManager();

                if (objAudioProcMgr != null)
                {
                    objAudioProcMgr.SetTemporaryFolderPath(FileUtil.GetTempFolderPath());
                    objAudioProcMgr.RegisterNotification(objApNotification);
                }
                else
                {
                    PlayerLog.Fatal(System.Reflection.MethodBase.GetCurrentMethod(), "AudioProc.Dll Load Error");
                }

                // The default device names are read inside the same try, so an exception from the
                // manager setup leaves speakerName and microphoneName unset.
                GetDefaultSpeakerName(out speakerName);
                GetDefaultMicrophoneName(out microphoneName);
            }
            catch (Exception ex)
            {
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            // Speaker choice order: the speaker stored in settings if still available, then the
            // system default, then the PC speaker.
            string defPcSpeaker = GetDefaultPCSpeaker();
            // pcSpeaker changes only when a default PC speaker name is found.
            if (!string.IsNullOrEmpty(defPcSpeaker))
            {
                pcSpeaker = defPcSpeaker;
                PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "PC Speaker: {0}", pcSpeaker);
            }

            // SpeakerSetting.SpeakerName holds the last speaker used, and IsAvailableSpeaker
            // decides whether it can be used again.
            string reg = SpeakerSetting.SpeakerName;
            if (IsAvailableSpeaker(reg))
            {
                SetSpeakerDevice(reg);
                PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "前回使用したSpeakerを使用");
            }
            else
            {
                // If neither a system default nor a PC speaker name is known, no speaker device is
                // chosen here.
                if (!string.IsNullOrEmpty(speakerName))
                {
                    SetSpeakerDevice(speakerName);
                    PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "システム既定のSpeakerを使用");
                }
                else if (!string.IsNullOrEmpty(pcSpeaker))
                {
                    SetSpeakerDevice(pcSpeaker);
                    PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), "PC Speakerを使用");
                }
            }
        }

        ~Player()
        {
            // The finalizer runs the full Dispose, including managed cleanup, when Dispose was
            // never called.
            this.Dispose();
        }

        #endregion

        #region Open & Close

        public ResultCode OpenDictation(DictationReference source, string password, OpenMode mode)
        {
            // Plain playback opens asynchronously by default; every other mode opens
            // synchronously.
            bool sync = true;
            if (mode == OpenMode.Play)
                sync = false;

            return OpenDictation(source, password, mode, sync);
        }

        /// <summary>
        /// The checks run in a fixed order: disposed, null source, Unknown mode, player condition,
        /// folder online, file present. Each failure returns its own code before anything is
        /// closed, so the dictation already open stays open.
        /// </summary>
        public ResultCode OpenDictation(DictationReference source, string password, OpenMode mode, bool sync)
        {
            if (disposed)
            {
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), ResultCode.PL_AlreadyDisposed.ToString());
                return ResultCode.PL_AlreadyDisposed;
            }

            if (source == null)
            {
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), ResultCode.PL_InvalidParam.ToString());
                return ResultCode.PL_InvalidParam;
            }
            if (mode == OpenMode.Unknown)
            {
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), ResultCode.PL_InvalidOpenMode.ToString());
                return ResultCode.PL_InvalidOpenMode;
            }

            if (!IsExecuteOpenDictation())
            {
                PlayerLog.Warn(System.Reflection.MethodBase.GetCurrentMethod(), ResultCode.PL_WrongCondition.ToString());
                return ResultCode.PL_WrongCondition;
            }

            // An offline folder is reported as PL_FolderIsNotFound before the file itself is
            // checked.
            if (!FolderAccessChecker.GetInstance().IsOnline(source.FolderPath))
            {
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), ResultCode.PL_FolderIsNotFound.ToString());
                return ResultCode.PL_FolderIsNotFound;
            }

            // Device-folder files are checked through the client device API only in VPN mode;
            // otherwise a plain file existence check is used.
            bool isDeviceFolder = DSS.FileOperationLib.FileOperation.IsDeviceFolder(source.FilePath) && DSS.WorkflowLib.RemoteSession.IsVpnMode;

            bool fileExist = false;
            if (isDeviceFolder)
            {
                fileExist = DSS.CFAWrapperLib.ClientDeviceFile.Exists(source.FilePath);
            }
            else
            {
                fileExist = System.IO.File.Exists(source.FilePath);
            }
            if (!fileExist)
            {
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), ResultCode.PL_FileIsNotFound.ToString());
                return ResultCode.PL_FileIsNotFound;
            }

            // Only an empty or null password is logged as is; any other value is masked.
            PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), PlayerLog.Args(source.FilePath, string.IsNullOrEmpty(password) ? password : "****", mode));

            //開こうとするものはミューテックスエラーワークアイテムであったら
            bool isMutexErrorDictation = false;
            // The remembered mutex failure is consumed by this call whatever is being opened, so
            // the saved position can be restored at most once and only for the same file.
            if (bMutexError && mutexEDictation != null)
            {
                if (mutexEDictation.FilePath == source.FilePath)
                {
                    isMutexErrorDictation = true;
                }
                bMutexError = false;
                mutexEDictation = null;
            }

            int nPosition = 0;
            // This comparison uses the previous dictation, so it runs before the reopen replaces
            // objOpenDictation.
            if (objOpenDictation != null && objOpenDictation.FilePath == source.FilePath)
            {
                // Reopening the same file for playback while it is already playing is a no-op,
                // which keeps the current position and avoids a reload.
                if (mode == openMode && mode == OpenMode.Play)
                {
                    return ResultCode.PL_Successful;
                }
                else if (OpenMode == OpenMode.Prepare && mode == OpenMode.Play)
                {
                    // In Prepare mode, Position returns tempPotision, the pending position, rather
                    // than asking a control. It is read here, before CloseDictation runs below.
                    nPosition = this.Position;
                }
            }

            PlayerFilePath mainPath = new PlayerFilePath(source.FilePath);
            PlayerFilePath iconPath = new PlayerFilePath(FileUtil.GetInstructionCommentPath(source));
            // A null comment path means the dictation has no instruction comment, and commentFile
            // stays null from here on.
            if (iconPath.CurrentPath == null)
            {
                iconPath = null;
            }

            // Starts as a critical error, so a path that neither succeeds nor sets a specific code
            // still reports failure.
            ResultCode result = ResultCode.PL_CriticalError;
            // 直前のオープン状態の保持はif文実行前に行う必要がある
            bool isOpened = (openMode != OpenMode.Unknown);

            // Everything from closing the current dictation onward runs in this try. Once the
            // close has run, a later failure leaves the player with nothing open, a case the state
            // table below accounts for.
            try
            {
                // Close current datas
                CloseDictation(openMode == OpenMode.Play, false);

                // Specified file is locked by other application
                if (mode == OpenMode.Edit || mode == OpenMode.EditDirect)
                {
                    // The lock check comes after the close, so an edit request on a locked file
                    // still closes whatever was open before.
                    if (source.IsLocked)
                    {
                        result = ResultCode.PL_FileHasBeenLocked;
                        // The exception only carries control to the shared catch; result already
                        // holds the lock error and is kept there.
                        throw new Exception();
                    }
                }

                // Set password
                if (source.IsEncrypted)
                {
                    // Only encrypted sources get a password, and the original and current
                    // passwords start equal. The password is copied to the comment path only when
                    // one exists.
                    mainPath.OriginalPassword = password;
                    if (iconPath != null)
                    {
                        iconPath.OriginalPassword = password;
                    }

                    mainPath.CurrentPassword = mainPath.OriginalPassword;
                    if (iconPath != null)
                    {
                        iconPath.CurrentPassword = iconPath.OriginalPassword;
                    }
                }

                // These assignments happen before the open itself, so even if OpenProcess fails,
                // FilePath, FileName and OpenMode already describe the new file.
                objOpenDictation = new DictationReference((WorkItemProperties)source);
                mainFile = mainPath;
                commentFile = iconPath;
                openMode = mode;
                tempPotision = 0;
                // Restores the position captured before the reopen only when it lies inside the
                // new recording, so a Prepare-to-Play switch keeps the listener's place; zero or
                // out-of-range values start from the beginning.
                if (nPosition != 0 && nPosition > 0 && nPosition <= source.RecordingTime)
                {
                    // Example: with Position 12000 in Prepare and a RecordingTime of 30000, the
                    // file reopens at 12000; with a RecordingTime of 10000 it starts at 0.
                    tempPotision = nPosition;
                }

                // Applied after the Prepare restore, so a saved mutex-error position takes
                // priority over it.
                if (isMutexErrorDictation)
                {
                    //ミューテックスエラーで開けなかった場合
                    //ミューテックスエラーで開けなかった状態の位置情報を復元する
                    tempPotision = nPositionAtMutexE;
                    nPositionAtMutexE = 0;
                }

                // tempDuration and the Loading state make Duration, Position and their siblings
                // report stored values until the open completes.
                tempDuration = source.RecordingTime;
                playerState = PlayerState.Loading;

                GetHeaderInfo(source);

                // 連続オープンの遅延を発生させるか判断しOpenProcessを実行する
                DateTime currentTime = DateTime.Now;
                // Opens that follow the previous one within DelayOpenThreshold ticks are deferred
                // to timerOpen and reported as successful at once; the real result then arrives
                // through the open process later. prevOpenTime is updated either way, so a steady
                // burst keeps deferring.
                if ((currentTime - prevOpenTime).Ticks < DelayOpenThreshold)
                {
                    // オープン操作を遅らせる
                    timerOpen.Enabled = true;
                    // The time difference is measured in TimeSpan ticks of 100 ns each.
                    result = ResultCode.PL_Successful;
                }
                else
                {
                    // sync comes from the caller, or from the three-argument overload, which makes
                    // only Play asynchronous.
                    result = OpenProcess(sync);
                }
                prevOpenTime = currentTime;
            }
            catch (Exception ex)
            {
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
                // A failure thrown after the deferred path had already set success must not be
                // reported as success.
                if (result == ResultCode.PL_Successful)
                {
                    result = ResultCode.PL_CriticalError;
                }
            }

            try
            {
                // オープンに問題があった場合（ワークアイテムが存在しなかった場合も含む）はエラーダイアログが出て、キャンセルすると開くデータがなくなる
                // 先に開いているデータがなくなるのはデバイスの仕様であり
                // UIも次のように次のような条件になっていることから、
                // 状態の更新も行うようにする
                // ＜オープン直前の状態＞   ＜結果＞   ＜挙動＞
                // 未オープン             成功       再生or編集
                // 未オープン             失敗       エラーダイアログが出る
                // 再生                   成功       ジョブ名を管理者から下書に切り替えて再生or編集
                //     :                  :          :
                //     :                  :          :
                // 再生                   成功       ジョブ名を残してオープンジョブなしの状態に
                // 再生                   失敗       エラーダイアログが出てオープンジョブなしの状態に
                // 編集                   成功       再生or編集
                // 編集                   失敗       エラーダイアログが出てオープンジョブなしの状態に
                if (isOpened || result == ResultCode.PL_Successful || result == ResultCode.PL_FileHasBeenDestroyed)
                {
                    // Listeners are refreshed when something was open before and has just been
                    // closed, when the open succeeded, or when the file was found destroyed; a
                    // first open that fails raises nothing.
                    CallUpdateState();
                    CallUpdateDuration(tempDuration);
                    CallUpdatePosition(tempPotision);
                    CallUpdateIndexMark();
                    CallUpdateVerbalComment();
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), "CallUpdate", ex);
            }

            // Called for every outcome, success included, with the result passed along.
            PlayerLog.FailedError(result, System.Reflection.MethodBase.GetCurrentMethod(), result.ToString());

            return result;
        }

        #endregion
    }
}
