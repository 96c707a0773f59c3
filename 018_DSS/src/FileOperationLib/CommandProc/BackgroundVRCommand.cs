/*
 * Runs speech recognition in the background, on its own STA worker thread, for a list of
 * dictations. Each dictation's audio is turned into a document that is linked back to the
 * dictation. Start creates the wait handles and the thread. ThreadFunc takes dictations one at a
 * time from dictationList and, for each one: resolves its work item, opens the speaker profile
 * mapped to its author, converts the audio to a temporary wave file, transcribes it, fills an RTF
 * template with recognized text and metadata tags, copies the result beside the dictation, links
 * it, and updates the dictation's status. Other threads may replace the pending list through
 * UpdateDictationList (guarded by syncDictList), cancel through Cancel, or poll IsDNSMessage. The
 * per-item fields currentVRItem and workItem are set by the loop and read by the status, progress
 * and tag helpers. Engine event handlers queue dnsmessage values into dragonQueue, and
 * isSpeakerChanged gates which speaker-change events are queued.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DNSTools;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FileOperationLib.CommandParams;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;
using RichTextFormat;
using DSS.FileOperationLib.Log;
using DSS.PlayerLib;
using DSS.Data.ColumnProfiles;

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// This class defines background VR Command
    /// </summary>
    internal sealed partial class BackgroundVRCommand : CommandBase
    {
        #region constant
        //Template Cache
        private const string ChaheFileName = "DefaultTemplate";
        /// <summary>
        /// The same extension names three files: the temporary RTF output, the copy placed beside
        /// the dictation, and the default template in the item cache.
        /// </summary>
        private const string ChaheFileExt = ".rtf";
        /// <summary>
        /// Kinds of message the engine event handlers queue into dragonQueue. Numbering starts at
        /// 1, so a default (zero) value is not a member.
        /// </summary>
        public enum DNSCommandList
        {
            SpeakerChanged = 1,
            TrainingUser = 2,
            TrainingModeUserChanged = 3,
            CheckIsTrained = 4,
            Progress = 5,
            TranscriptionFinished = 6,
            SpeakeClosing = 7,
        }


        private static string dictationSource = string.Empty;

        #region inner class
        /// <summary>
        /// One queued engine event: its kind plus an optional payload. Every handler shown here
        /// enqueues it with a null payload.
        /// </summary>
        public struct dnsmessage
        {
            public DNSCommandList commandID;
            public Object parms;

            public dnsmessage(DNSCommandList pCommandID, Object Parametaers)
            {
                this.commandID = pCommandID;
                this.parms = Parametaers;
            }
        }
        #endregion

        #endregion

        #region private member variable

        /// <summary>
        /// Stays null until Start creates it. IsDNSMessage polls it and resets it while holding
        /// waitDNSSync.
        /// </summary>
        private  ManualResetEvent waitDNSHandle = null;
        /// <summary>
        /// Created by Start and signaled by NotifyVRManagerCleanUpFinish. Calling that method
        /// before Start only logs the resulting exception.
        /// </summary>
        private ManualResetEvent waitVRManagerCleanUpHandle = null;
        /// <summary>
        /// Wrapped with Queue.Synchronized, yet each handler also locks SyncRoot around Enqueue,
        /// which keeps any multi-step access by a reader consistent.
        /// </summary>
        private Queue dragonQueue;
        private object waitDNSSync = new object();
        /// <summary>
        /// Pending dictations. ThreadFunc removes items from the head, and UpdateDictationList may
        /// replace the whole content at any time; both do so only under syncDictList.
        /// </summary>
        private List<VoiceRecognitionItem> dictationList = null;
        private object syncDictList = new object();
        private object vrEditorCleanUpSync = new object();
        /// <summary>
        /// Holds whichever of configTM or configDM SetConfig picked for the module type. It stays
        /// null for any other module type.
        /// </summary>
        private CfgWfVRDragon config;
        private CfgWfVRDragonDM configDM;
        private CfgWfVRDragonTM configTM;
        /// <summary>
        /// Captured in Start, on the caller's thread, before the worker runs. SetConfig relies on
        /// it.
        /// </summary>
        private ModuleType myModuleType;
        /// <summary>
        /// These three roaming values are read from the engine once per run in ThreadFunc and then
        /// combined by GetEffectiveSpeakerDirectory.
        /// </summary>
        private string roamingDirectory = "";
        private string roamCacheDirectory = "";
        private string speakerDirectory = "";
        private bool roamingMode;
        /// <summary>
        /// Overwritten by CheckDictation for every dequeued item, even with null. OpenSpeaker,
        /// SetData and NotifyVRProgressItemExt all read it for the current dictation.
        /// </summary>
        private WorkItemProperties workItem = null;
        /// <summary>
        /// The dictation being processed. The status and progress helpers act on it, so it must be
        /// set before they are called.
        /// </summary>
        private VoiceRecognitionItem currentVRItem = null;
        private VoiceRecognitionItem previousVRItem = null;
        /// <summary>
        /// Armed just before a speaker is selected or closed, so that exactly the next
        /// SpeakerChanged event is queued. The handler clears it again.
        /// </summary>
        private bool isSpeakerChanged = false;
  
        #endregion

        #region public member function
        /// <summary>
        /// Only the queue and the list are built here. The wait handles are created in Start, so
        /// the cancel and cleanup methods need Start to have run first. The base also receives the
        /// StartBackgroundVR command kind and a one-second interval.
        /// </summary>
        internal BackgroundVRCommand(DateTime started)
            : base(AsyncCommand.StartBackgroundVR, started, new TimeSpan(0, 0, 0, 1, 0))
        {
            VRLog.Output(VRLog.LogType.Info, MethodBase.GetCurrentMethod(), "created");
            dragonQueue = Queue.Synchronized(new Queue());
            dictationList = new List<VoiceRecognitionItem>();
        }

        /// <summary>
        /// update processing dictation list
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool UpdateDictationList(object param)
        {
            // ThreadFunc's thread parameter must be a DNSDictationParam with a non-null list.
            // Otherwise AfterProcess runs here and false makes ThreadFunc return without sending a
            // completion notification.
            DNSDictationParam dnsdictationParam = param as DNSDictationParam;
            if (dnsdictationParam == null || dnsdictationParam.DictationList == null)
            {
                //error
                VRLog.Output(VRLog.LogType.Error, MethodBase.GetCurrentMethod(), "dnsParam == null");
                AfterProcess(this);
                return false;
            }
           
           // Hands the list to the public overload, which copies its items.
           this.UpdateDictationList(dnsdictationParam.DictationList);
           return true;
        }

        /// <summary>
        /// Replaces the pending list wholesale under syncDictList. An item ThreadFunc has already
        /// taken keeps being processed, and the items are copied, so later changes to the caller's
        /// list do not reach this command. A null itemList throws after the Clear, which leaves the
        /// pending list empty.
        /// </summary>
        public void UpdateDictationList(List<VoiceRecognitionItem> itemList)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, method, "Item list update called");
            lock (syncDictList)
            {
                // Clearing first means the new list replaces the old one rather than being
                // appended, so dictations dropped by the caller are not recognized.
                dictationList.Clear();
                foreach (VoiceRecognitionItem item in itemList)
                {
                    this.dictationList.Add(item);
                }
                VRLog.Output(VRLog.LogType.Info, method, "Item list updated");

            }
        }

        /// <summary>
        /// start background vr
        /// </summary>
        /// <param name="parem">thread parameter</param>
        /// <param name="foreground">run as foreground thread</param>
        public bool Start(object parem, bool foreground)
        {
            // Each instance runs at most one worker thread; a second call returns false without
            // changing anything.
            if (myCommandThread != null)
            {
                return false;
            }
            MethodBase method = MethodBase.GetCurrentMethod();
            DSS.FileOperationLib.Log.Logging.Debug(method, DSS.FileOperationLib.Log.Logging.Args(parem, foreground));

            // All handles are created unsignaled. There is one ManualResetEvent per WaitHandleKind
            // slot below WaitHandleNum, and Cancel later sets the Cancel slot.
            this.waitDNSHandle = new ManualResetEvent(false);
            this.waitVRManagerCleanUpHandle = new ManualResetEvent(false);
            this.waitHandles = new ManualResetEvent[(int)WaitHandleKind.WaitHandleNum];
            for (int i = 0; i < (int)WaitHandleKind.WaitHandleNum; i++)
            {
                this.waitHandles[i] = new ManualResetEvent(false);
            }

            // Read now so that SetConfig, running on the worker thread, picks the DragonTM or
            // DragonDM configuration for this module.
            this.myModuleType = FileOperation.Instance.Processor.MyModuleType;

            myCommandThread = new Thread(new ParameterizedThreadStart(ThreadFunc));
            myCommandThread.Name = "BackgroundVRCommand - ThreadFunc";
            // A background thread does not keep the process alive at exit; passing foreground as
            // true makes it do so.
            myCommandThread.IsBackground = !foreground;
            // The apartment state has to be set before Thread.Start, or the call throws. The
            // engine COM objects are then created on this STA thread inside ThreadFunc.
            myCommandThread.SetApartmentState(ApartmentState.STA);
            try
            {
                myCommandThread.Start(parem);
            }
            catch (Exception ex)
            {
                DSS.FileOperationLib.Log.Logging.Error(method, string.Empty, ex);
                // The thread did not start, so the command is terminated and the caller gets
                // false.
                Terminate();
                return false;
            }

            return true;
        }

        /// <summary>
        /// check whether a DNS message is signaled and reset it
        /// </summary>
        /// <returns>true if signaled</returns>
        internal bool IsDNSMessage()
        {
            // A zero-timeout WaitOne polls without blocking. Testing and resetting under
            // waitDNSSync means two concurrent callers cannot both see the same signal.
            MethodBase method = MethodBase.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, method, "In");
            bool result = false;

            lock (waitDNSSync)
            {
                try
                {
                    // If waitDNSHandle is still null, because Start has not run, the exception is
                    // caught below and false is returned.
                    result = waitDNSHandle.WaitOne(0, false);
                    if (result)
                    {
                        waitDNSHandle.Reset();
                    }
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, method, ex.Message, ex);
                }
            }

            return result;
        }

        /// <summary>
        /// user cancell process
        /// </summary>
        public void Cancel()
        {
            // Only signals the handle. ThreadFunc checks IsCanceled at the top of each loop pass,
            // so the dictation already being processed runs to its end before the loop stops with
            // ErrorCancel.
            MethodBase method = MethodBase.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, method, "In");
            lock (waitSync)
            {
                try
                {
                    waitHandles[(int)WaitHandleKind.Cancel].Set();
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, method, ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Signals waitVRManagerCleanUpHandle under vrEditorCleanUpSync. Any failure, such as a
        /// call before Start, is logged and swallowed.
        /// </summary>
        public void NotifyVRManagerCleanUpFinish()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, method, "Notify VRManager CleanUp Finish");
            lock (vrEditorCleanUpSync)
            {
                try
                {
                    waitVRManagerCleanUpHandle.Set();
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, method, ex.Message, ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// Recognizes the listed dictations one after the other, taking each from the head of the
        /// list (which UpdateDictationList may replace meanwhile): the author's speech profile of
        /// the user mapping is opened, the dictation's audio is converted for the engine and
        /// transcribed, the recognized text is written into the author's template as an RTF
        /// document that is linked to the dictation, and the dictation is marked recognized. Each
        /// step's failure is reported for that dictation, which is then released; a cancel stops
        /// before the next one.
        /// </summary>
        public sealed override void ThreadFunc(object param)
        {
            // The steps below must run in order: list, then config, then the engine objects. A
            // failure before the engine exists ends the run through AfterProcess alone.
            MethodBase method = MethodBase.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, method, "In");
            // On false, UpdateDictationList has already called AfterProcess, so the method returns
            // at once.
            if (!UpdateDictationList(param))
            {
                return;
            }
            // For a module type that is neither transcription nor dictation, config stays null and
            // the run ends in the error branch below.
            SetConfig();
            if (this.config == null)
            {
                VRLog.Output(VRLog.LogType.Error, method, "config == null");
                AfterProcess(this);
                return;
            }
            // Read once per run; every dictation in this run uses the same noise-cancel setting.
            bool noiseCancel = IsNoiceCancelEnable();
            // The temporary folder is created inside the try, so a failure to create it is caught
            // and reported as UNEXPECTED_ERROR.
            string tempFolder = Path2.Combine(Path.GetTempPath(), "Minoza\\dns");
            ResultCode result = ResultCode.SUCCESS;
            ZalmeroEngineControl zalmeroEngine = null;
            ZalmeroDictCustom zalmeroDictCustom = null;
            try
            {
                Directory.CreateDirectory(tempFolder);
                zalmeroEngine = new ZalmeroEngineControl();
                // Both engine objects are registered here and unregistered by EndProcess in the
                // finally block, whichever way the loop ends.
                zalmeroEngine.Register(null);
                this.roamingMode = Convert.ToBoolean(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionRoamingUserOn));
                this.roamingDirectory = Convert.ToString(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionMasterUserDirectory));
                this.roamCacheDirectory = Convert.ToString(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionLocalCacheDirectory));
                // In roaming mode the master user directory is stored;
                // GetEffectiveSpeakerDirectory falls back to the local cache if that directory is
                // missing when a speaker is opened.
                this.speakerDirectory = this.roamingMode ? this.roamingDirectory : zalmeroEngine.SpeakerDirectory;
                zalmeroDictCustom = new ZalmeroDictCustom();
                zalmeroDictCustom.Register(null);

                // Ends when the list is empty, on cancel or abort, or when an exception escapes
                // the per-item handling, for example from File.Delete or CloseSpeaker in its
                // finally block.
                while (true)
                {
                    // Checked before each dictation. Dictations still in the list stay
                    // unprocessed, and the run reports ErrorCancel.
                    if (IsAborted() || IsCanceled())
                    {
                        result = ResultCode.ErrorCancel;
                        break;
                    }
                    // The lock covers only the dequeue, so UpdateDictationList can replace the
                    // list while a dictation is being recognized.
                    lock (syncDictList)
                    {
                        if (this.dictationList.Count == 0)
                        {
                            break;
                        }
                        this.previousVRItem = this.currentVRItem;
                        this.currentVRItem = this.dictationList[0];
                        this.dictationList.RemoveAt(0);
                    }

                    Folder targetFolder = null;
                    // True means the folder or work item could not be resolved. That dictation is
                    // skipped without any progress notice or status change.
                    if (CheckDictation(ref targetFolder))
                    {
                        continue;
                    }
                    // The first progress notice for an item is 0 percent with mode 1 (in
                    // progress). Final notices use mode 0.
                    NotifyVRProgressItemExt(0, 0, "", 1);
                    string speakerName = string.Empty;
                    // OpenSpeaker has already reported why it failed. The status is then returned
                    // to RecordingFinished under the FileOperation process.
                    if (!OpenSpeaker(zalmeroEngine, ref speakerName))
                    {
                        ChangeDictationProcessStatusToRecordingFinished();
                        continue;
                    }

                    // One random base name is shared by the wave, index and RTF files, so the
                    // finally block can delete all three together.
                    string baseName = Path.Combine(tempFolder, Path.GetRandomFileName());
                    string wavePath = baseName + ".wav";
                    string idxPath = baseName + ".idx";
                    string rtfPath = baseName + ChaheFileExt;
                    try
                    {
                        // password stays null for unencrypted items and is only looked up for
                        // encrypted ones.
                        string password = null;
                        if (this.workItem.IsEncrypted)
                        {
                            FileOperation.Instance.Processor.GetDefaultDecryptPassword(this.workItem, out password);
                        }
                        // waveItem names the temporary wave file that the converter writes and
                        // that TranscribeFile then reads.
                        WorkItemProperties waveItem = new WorkItemProperties();
                        waveItem.FolderPath = tempFolder;
                        waveItem.FileName = Path.GetFileName(wavePath);
                        ResultCode convertResult;
                        using (FormatConverter converter = new FormatConverter())
                        {
                            // Conversion options are applied only after Preparation succeeds. Any
                            // failing code from either step is reported as the item's error code.
                            convertResult = converter.Preparation(new DictationReference(waveItem), new DictationReference(this.workItem), password, OptionManagement.AudioFormat.LPCM16_22);
                            if (convertResult == ResultCode.SUCCESS)
                            {
                                // With these settings the converter leaves instruction comments
                                // out of the audio and deletes verbal comments, and noise
                                // cancelling follows the run-wide setting.
                                converter.ExcludeInstructionComment = true;
                                converter.DeleteVerbalComment = true;
                                converter.NoiseCancelSetting = noiseCancel ? NCParam.NC1 : NCParam.NONE;
                                convertResult = converter.Start(true);
                            }
                        }
                        if (convertResult != ResultCode.SUCCESS)
                        {
                            // The converter's ResultCode is cast to int and sent as the error code
                            // with a final progress of 100.
                            NotifyVRProgressItemExt(100, (int)convertResult, "", 0);
                            ChangeDictationProcessStatusToRecordingFinished();
                            continue;
                        }
                        // Progress milestones: 30 after conversion, 80 after transcription, 100 at
                        // the end.
                        NotifyVRProgressItemExt(30, 0, "", 1);

                        // Reset clears the previous dictation's state. SnapshotSave writes the
                        // index file that ExportToRTF reads together with the template.
                        zalmeroDictCustom.Reset();
                        zalmeroDictCustom.TranscribeFile(wavePath);
                        zalmeroDictCustom.SnapshotSave(idxPath, null);
                        NotifyVRProgressItemExt(80, 0, "", 1);

                        string templateName;
                        // An empty verbal comment list is passed, because the converted audio no
                        // longer contains those comments.
                        BackgroundVRResultCode exportResult = ExportToRTF(zalmeroEngine, this.workItem, idxPath, rtfPath, new List<DssVerbalComment>(), out templateName);
                        if (exportResult != BackgroundVRResultCode.ExportSuccess)
                        {
                            NotifyVRProgressItemExt(100, (int)exportResult, templateName, 0);
                            ChangeDictationProcessStatusToRecordingFinished();
                            continue;
                        }
                        // Linking runs only after a successful export. A failure is reported with
                        // the BrassStudioExportError code, since linking has no code of its own.
                        if (LinkDocumentToDictation(this.currentVRItem.dictationPath, rtfPath) != ResultCode.Success)
                        {
                            NotifyVRProgressItemExt(100, (int)BackgroundVRResultCode.BrassStudioExportError, "", 0);
                            ChangeDictationProcessStatusToRecordingFinished();
                            continue;
                        }
                        // BackgroundVR with RecordingFinished is the one combination for which
                        // ChangeDictationProcessStatusForDNS also sets the recognition-done flag.
                        ChangeDictationProcessStatus(DictationProcess.BackgroundVR, DictationStatus.RecordingFinished);
                        NotifyVRProgressItemExt(100, 0, "", 0);
                    }
                    catch (Exception ex)
                    {
                        // COM errors get their hex HRESULT and a glossary label in the message;
                        // other errors are only prefixed with " : ".
                        string message = (ex is COMException) ? createErrorMessage(((COMException)ex).ErrorCode, ex.Message) : createErrorMessage(ex.Message);
                        VRLog.Output(VRLog.LogType.Error, method, message, ex);
                        NotifyVRProgressItemExt(100, (int)BackgroundVRResultCode.BrassStudioExportError, message, 0);
                        ChangeDictationProcessStatusToRecordingFinished();
                    }
                    finally
                    {
                        // Runs on every path, including continue, so no temporary file from this
                        // item is left behind.
                        foreach (string tempFile in new string[] { wavePath, idxPath, rtfPath })
                        {
                            if (File.Exists(tempFile))
                            {
                                File.Delete(tempFile);
                            }
                        }
                        // The speaker is closed after each dictation, since the next one may map to another profile.
                        if (!String.IsNullOrEmpty(zalmeroEngine.Speaker))
                        {
                            // The profile is saved before it is closed. CloseSpeaker arms
                            // isSpeakerChanged, and a failure to close propagates out of the loop
                            // to the outer catch.
                            zalmeroEngine.SpeakerSave();
                            CloseSpeaker(zalmeroEngine);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error outside the per-item handling ends the run. Items still queued are left
                // untouched, and the run reports UNEXPECTED_ERROR.
                VRLog.Output(VRLog.LogType.Error, method, ex.Message, ex);
                result = ResultCode.UNEXPECTED_ERROR;
            }
            finally
            {
                // Always unregisters both engine objects, and saves and closes any speaker that is
                // still open.
                EndProcess(zalmeroEngine, zalmeroDictCustom, true);
            }

            // The processor is notified with SUCCESS, ErrorCancel or UNEXPECTED_ERROR before
            // AfterProcess releases the command.
            FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, result, null);
            VRLog.Output(VRLog.LogType.Info, method, "Out");
            AfterProcess(this);
        }

        #region private member function

        /// <summary>
        /// Close Speaker
        /// </summary>
        /// <param name="zalmeroEngineCtrl">targeted engine control</param>
        private void CloseSpeaker(ZalmeroEngineControl zalmeroEngineCtrl)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            try
            {
                // The flag is armed before closing so that the SpeakerChanged event caused by the
                // close is queued. If the close fails, the flag is cleared and the exception is
                // rethrown to the caller.
                this.isSpeakerChanged = true;
                zalmeroEngineCtrl.SpeakerClose();
                VRLog.Output(VRLog.LogType.Info, method, "isDragonSpeakerChanged set to true");
            }
            catch
            {
                this.isSpeakerChanged = false;
                VRLog.Output(VRLog.LogType.Error, method, "isDragonSpeakerChanged set to false");
                throw;
            }
        }

        /// <summary>
        /// Open Speaker
        /// </summary>
        /// <param name="zalmeroEngine">targeted engine</param>
        /// <param name="speakerName"></param>
        /// <returns></returns>
        private bool OpenSpeaker(ZalmeroEngineControl zalmeroEngine, ref string speakerName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            // speakerName starts as the author ID, but only an author with a mapping rule can
            // continue. The first rule whose author ID matches exactly and case-sensitively
            // supplies the profile, vocabulary and dictation source.
            speakerName = workItem.AuthorID;
            bool isMapped = false;
            uint dicBg = 0;
            string vocabulary = string.Empty;
            if (this.config.cntMappingList.Count > 0)
            {
                foreach (CfgWfVRUserMapRule mapping in this.config.cntMappingList)
                {
                    if (mapping.strAuthorID.Equals(this.workItem.AuthorID))
                    {
                        speakerName = mapping.strDnsProfile;
                        dicBg = mapping.uiDicSourceBG;
                        vocabulary = mapping.strVocabulary;
                        isMapped = true;
                        break;
                    }
                }

            }

            // An author without a mapping rule, including every author when the mapping list is
            // empty, is reported as InvalidAuthorID.
            if (!isMapped)
            {
                VRLog.Output(VRLog.LogType.Info, method, "Invalid Author ID");
                NotifyVRProgressItemExt(100, (int)BackgroundVRResultCode.InvalidAuthorID, "", 0);
                return false;
            }

            try
            {
                #region Check Speakler Profile Existance
                // In roaming mode this is the master directory if it exists, otherwise the local
                // cache directory.
                string effectiveSpeakerDirectory = GetEffectiveSpeakerDirectory();

                VRLog.Output(VRLog.LogType.Info, method, "get_SpeakersInDirectory: " + effectiveSpeakerDirectory);
                bool flgSpeaker = false;
                // A missing directory is treated like a missing profile and reported as
                // NoDragonProfile.
                if (Directory.Exists(effectiveSpeakerDirectory))
                {
                    foreach (string sSpeaker in zalmeroEngine.get_SpeakersInDirectory(effectiveSpeakerDirectory))
                    {
                        // Profile names are matched case-insensitively, unlike the case-sensitive
                        // author match above.
                        if (String.Equals(sSpeaker, speakerName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            flgSpeaker = true;
                            break;
                        }
                    }
                }
                if (!flgSpeaker)
                {
                    VRLog.Output(VRLog.LogType.Info, method, "No Dragon Profile");
                    NotifyVRProgressItemExt(100, (int)BackgroundVRResultCode.NoDragonProfile, "", 0);
                    return false;
                }
                #endregion

                #region Select Speaker
                VRLog.Output(VRLog.LogType.Info, method, "SpeakerTopicDictationSourceSelect Speaker : " + effectiveSpeakerDirectory + "\\" + speakerName);

                VRLog.Output(VRLog.LogType.Info, method, "SpeakerTopicDictationSourceSelect Topic : " + vocabulary);

                VRLog.Output(VRLog.LogType.Info, method, "SpeakerTopicDictationSourceSelect dic Src : " + dicBg.ToString());

                // Armed before the select, so that the SpeakerChanged event fired by switching
                // profiles is queued once.
                this.isSpeakerChanged = true;

                // The profile path is directory plus backslash plus profile name. The stored
                // dictation source number is cast to the engine's enum.
                zalmeroEngine.SpeakerTopicDictationSourceSelect(effectiveSpeakerDirectory + "\\" + speakerName, vocabulary, (ZalmeroDictationSourceConstants)dicBg);

                VRLog.Output(VRLog.LogType.Info, method, "isDragonSpeakerChanged set to true");
                #endregion
            }
            catch (Exception ex)
            {
                // For a non-COM exception the message stays empty, and only the
                // CouldNotLoadDragonUserProfile code tells the failure apart.
                string message = string.Empty;
                COMException exCom = ex as COMException;
                if (exCom != null)
                {
                    message = createErrorMessage(exCom.ErrorCode, exCom.Message);
                }
                VRLog.Output(VRLog.LogType.Error, method, message, ex);
                NotifyVRProgressItemExt(100, (int)BackgroundVRResultCode.CouldNotLoadDragonUserProfile, message, 0);
                this.isSpeakerChanged = false;
                VRLog.Output(VRLog.LogType.Error, method, "isDragonSpeakerChanged set to false");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check Dictation
        /// </summary>
        /// <param name="targetFolder">target folder</param>
        /// <returns></returns>
        private bool CheckDictation(ref Folder targetFolder)
        {

            // Returns true to tell ThreadFunc to skip the dictation. Its side effects are setting
            // targetFolder and the workItem field.
            MethodBase method = MethodBase.GetCurrentMethod();

            bool result = false;

            // The folder lookup and cache reads happen under the processor's folder root lock,
            // like every other folder access in this command.
            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                targetFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, this.currentVRItem.dictationPath);
                if (targetFolder == null)
                {
                    result = true;
                    VRLog.Output(VRLog.LogType.Info, method, "targetFolder == null");
                }
                // The first lookup uses the dictation path as given. If it finds nothing, the file
                // name is joined to the folder's effective path and tried again, e.g.
                // "...\in\A1.dss" is retried as EffectivePath plus "\A1.dss".
                workItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(targetFolder, this.currentVRItem.dictationPath);
                if (workItem == null && targetFolder != null)
                {
                    VRLog.Output(VRLog.LogType.Info, method, "wrkitem == null for normal path");
                    string fname = System.IO.Path.GetFileName(this.currentVRItem.dictationPath);
                    string effectivePath = Path2.Combine(targetFolder.EffectivePath, fname);
                    workItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(targetFolder, effectivePath);
                    if (workItem == null)
                    {
                        VRLog.Output(VRLog.LogType.Info, method, "wrkitem == null for effective path");
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Puts a failed dictation back under the FileOperation process with RecordingFinished, and
        /// leaves the recognition-done flag unchanged.
        /// </summary>
        private ResultCode ChangeDictationProcessStatusToRecordingFinished()
        {
            return this.ChangeDictationProcessStatus(DictationProcess.FileOperation, DictationStatus.RecordingFinished);
        }

        /// <summary>
        /// Marks the current dictation as waiting for background recognition.
        /// </summary>
        private ResultCode ChangeDictationProcessStatusToVRWaiting()
        {
            return this.ChangeDictationProcessStatus(DictationProcess.BackgroundVR, DictationStatus.BackgroundVRWaiting);
        }


        /// <summary>
        /// Applies to currentVRItem, so it must be called only after ThreadFunc has set that field.
        /// </summary>
        private ResultCode ChangeDictationProcessStatus(DictationProcess process, DictationStatus status)
        {
            return ChangeDictationProcessStatusForDNS(this.currentVRItem.dictationPath, process, status);
        }

        /// <summary>
        /// Unlike CheckDictation, this resolves the item only through the folder's effective path.
        /// It returns CatSpecifiedButNoKeyFile when the folder or cached item cannot be found, and
        /// Success otherwise.
        /// </summary>
        private ResultCode ChangeDictationProcessStatusForDNS(string dicPath, DictationProcess process, DictationStatus status)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            ResultCode result = ResultCode.Success;

            Folder tgtFolder = null;
            WorkItemProperties wrkitem = null;

            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {

                tgtFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, dicPath);
                if (tgtFolder == null)
                {
                    VRLog.Output(VRLog.LogType.Info, method, "tgtFolder == null");
                    result = ResultCode.CatSpecifiedButNoKeyFile;
                    return result;
                }
                VRLog.Output(VRLog.LogType.Info, method, "wrkitem == null for normal path");
                string fname = System.IO.Path.GetFileName(dicPath);
                string effectivePath = Path2.Combine(tgtFolder.EffectivePath, fname);
                wrkitem = FileOperationProcessor.GetWorkItemPropertiesFromCache(tgtFolder, effectivePath);
                if (wrkitem == null)
                {
                    VRLog.Output(VRLog.LogType.Info, method, "wrkitem == null for effective path");
                    result = ResultCode.CatSpecifiedButNoKeyFile;
                    return result;
                }

                // A failure while changing the status is logged at Info level and swallowed, so
                // the method still returns Success.
                try
                {
                   this.ChangeDictationProcessStatus_ForDNS(wrkitem, process, status, true, true);
                    tgtFolder.ChangeItem(wrkitem, Folder.EventType.Innner);
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Info, method, ex.Message, ex);
                }
                // Only a successful recognition (BackgroundVR with RecordingFinished) also sets
                // the recognition-done status, followed by a second ChangeItem event.
                if (process == DictationProcess.BackgroundVR && status == DictationStatus.RecordingFinished)
                {
                    try
                    {
                        this.ChangeVoiceRecognitionDoneStatus(wrkitem, true, true,true);
                        tgtFolder.ChangeItem(wrkitem, Folder.EventType.Innner);

                    }
                    catch (Exception ex)
                    {
                        VRLog.Output(VRLog.LogType.Info, method, ex.Message, ex);

                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Link Document to disctation w.r.t. targeted workItem
        /// </summary>
        /// <param name="dicPath"></param>
        /// <param name="docPath"></param>
        /// <returns></returns>
        private ResultCode LinkDocumentToDictation(string dicPath, string docPath)
        {
            // The lookup and the link run under the folder root lock, but the file copy runs
            // outside it so file I/O does not hold the lock. Every failure returns
            // CatSpecifiedButNoKeyFile.
            MethodBase method = MethodBase.GetCurrentMethod();
            ResultCode result = ResultCode.Success;
            Folder tgtFolder = null;
            WorkItemProperties wrkitem = null;

            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                tgtFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, dicPath);
                if (tgtFolder == null)
                {
                    VRLog.Output(VRLog.LogType.Info, method, "tgtFolder == null");
                    result = ResultCode.CatSpecifiedButNoKeyFile;
                    return result;
                }
                VRLog.Output(VRLog.LogType.Info, method, "wrkitem == null for normal path");
                string fname = System.IO.Path.GetFileName(dicPath);
                string effectivePath = Path2.Combine(tgtFolder.EffectivePath, fname);
                wrkitem = FileOperationProcessor.GetWorkItemPropertiesFromCache(tgtFolder, effectivePath);
                if (wrkitem == null)
                {
                    VRLog.Output(VRLog.LogType.Info, method, "wrkitem == null for effective path");
                    result = ResultCode.CatSpecifiedButNoKeyFile;
                    return result;
                }
            }

            // The document is placed beside the dictation and named after it plus ".rtf", e.g.
            // work item file name "A1" in folder F gives "F\A1.rtf".
            string fpath = tgtFolder.EffectivePath + "\\" + wrkitem.FileName + ChaheFileExt;

            try
            {
                VRLog.Output(VRLog.LogType.Info, method, "Copy File");
                // Overwrite is true, so an existing document of the same name is replaced.
                File.Copy(docPath, fpath, true);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Info, method, ex.Message, ex);
                result = ResultCode.CatSpecifiedButNoKeyFile;
                return result;
            }

            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {

                try
                {
                    VRLog.Output(VRLog.LogType.Info, method, "Link Document");
                    // fpath is passed by ref, so the link call may change the path; the return
                    // value ignores it either way.
                    FileOperation.Instance.Processor.LinkDocumentToDictationForDNS(ref fpath, wrkitem, tgtFolder.EffectivePath, false);
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Info, method, ex.Message, ex);
                    result = ResultCode.CatSpecifiedButNoKeyFile;
                    return result;
                }
            }

            return result;
        }
      

        /// <summary>
        /// export recognized text to rtf using the template
        /// </summary>
        /// <param name="workItem">dictated workItem</param>
        /// <param name="idxfile">dictated file</param>
        /// <param name="targetPath">target path</param>
        /// <param name="templateName">output param of template full path</param>
        /// <returns></returns>
        private BackgroundVRResultCode ExportToRTF(ZalmeroEngineControl ZalmeroEngineControl1,WorkItemProperties workItem, string idxfile, string targetPath,List<DssVerbalComment> listVerbalComments,out string templateName)
        {
            // Returns NoRTFFile when no readable template exists, BrassStudioExportError when the
            // config is missing or generation fails, and ExportSuccess otherwise. templateName
            // receives the template's file name for error reports.
            MethodBase method = MethodBase.GetCurrentMethod();
            templateName = "";

            CfgWfVRTemplate configTemplate;
            ((IOptionManager)FileOperation.Instance.Processor.MyOptionmanager).GetCfgWfVRTemplate(out configTemplate);
            bool selectRTF = false;

            VRLog.Output(VRLog.LogType.Info, method, "In");
            String templatePath = "";  
            if (configTemplate == null)
            {
                VRLog.Output(VRLog.LogType.Info, method, "configTemplate == null");
                return BackgroundVRResultCode.BrassStudioExportError;
            }
            // When templates are enabled, the first rule in list order whose author and work type
            // each match, or are empty, wins. Example: rules (author "", type "LETTER") then
            // (author "A1", type "") for author A1 with type MEMO: the first fails on type and the
            // second is chosen.
            if (configTemplate.uiEnabled == 1)
            {
                foreach (CfgWfTemplate fileName in configTemplate.cntTemplateList)
                {
                    if (fileName.strAuthor.CompareTo(workItem.AuthorID) == 0 || String.IsNullOrEmpty(fileName.strAuthor))
                    {
                        if (fileName.strWorkType.CompareTo(workItem.WorkTypeID) == 0 || String.IsNullOrEmpty(fileName.strWorkType))
                        {
                            selectRTF = true;
                            templatePath = fileName.strName;
                            break;
                        }
                    }
                }
                if (!selectRTF)
                {
                    // With no matching rule, or templates disabled, the default template in the
                    // item cache is used. Its path is empty if the cache path could not be built.
                    templatePath = BackgroundVRCommand.GetVRListFilePath();
                }
            }
            else
            {
                templatePath = BackgroundVRCommand.GetVRListFilePath();
            }

            // The template must exist and be openable for reading. Otherwise NoRTFFile is returned
            // together with the template's name.
            bool blnExistTemplate = this.CheckTemplateFile(templatePath);
            templateName = System.IO.Path.GetFileName(templatePath);
            if (!blnExistTemplate)
            {
                return BackgroundVRResultCode.NoRTFFile;
            }

            RichTextDocumentBuilder rtb = new RichTextDocumentBuilder();

            DORVETROTags dorvetroTags = new DORVETROTags();
            // SetData fills the tags from workItem, so the workItem field must already hold this
            // dictation's properties.
            SetData(ZalmeroEngineControl1, dorvetroTags);

            try
            {
                VRLog.Output(VRLog.LogType.Info, method, "ExtractTimeDataFromIDX Called");
                VRLog.Output(VRLog.LogType.Info, method, "templatePath : " + templatePath);
                VRLog.Output(VRLog.LogType.Info, method, "idxfile : " + idxfile);
                VRLog.Output(VRLog.LogType.Info, method, "targetPath : " + targetPath);
                // The builder combines the template and the index file into the RTF at targetPath.
                // The two empty strings and the tag set are passed through unchanged.
                rtb.ExtractTimeDataFromIDX(templatePath, idxfile, targetPath, listVerbalComments, "", "", dorvetroTags);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, method, ex.Message, ex);
                return BackgroundVRResultCode.BrassStudioExportError;
            }

            return BackgroundVRResultCode.ExportSuccess;
        }

        /// <summary>
        /// Check whether rtf file exists
        /// </summary>
        /// <param name="templateFile">rtf file path to be checked</param>
        /// <returns>rtf file exists or not</returns>
        private bool CheckTemplateFile(string templateFile)
        {
            // Opening the file for reading is what catches a template that exists but is locked or
            // unreadable; any exception counts as not usable.
            try
            {
                if (!File.Exists(templateFile))
                {
                    return false;
                }
                FileStream fStr = new FileStream(templateFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                if (fStr != null)
                {
                    fStr.Close();
                    ((IDisposable)fStr).Dispose();
                    fStr = null;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// get recording length from dictation source
        /// </summary>
        /// <param name="pTime"></param>
        /// <returns>recording legth by mlsec</returns>
        private long GetTime(DNSTools.IZalmeroLongLong pTime)
        {
            long dwLong = 0;
            // Both parts are cast to long before shifting, so High's bits are not lost to a 32-bit
            // shift.
            dwLong = (long)pTime.Low;
            dwLong |= (long)pTime.High << 31;
            return dwLong;
        }

        /// <summary>
        /// Transcription Stop event is called.
        /// </summary>
        private void ZalmeroDictCustom1_TranscriptionStopped()
        {
            // Runs on the engine's event; it only queues a TranscriptionFinished message for
            // whoever reads dragonQueue.
            dnsmessage msg = new dnsmessage(DNSCommandList.TranscriptionFinished, null);
            VRLog.Output(VRLog.LogType.Info, MethodBase.GetCurrentMethod(), "Transcription Stopped event occured.");
            lock (dragonQueue.SyncRoot)
            {
                dragonQueue.Enqueue(msg);
            }
        }

        /// <summary>
        /// Speaker changed event is called
        /// </summary>
        private void ZalmeroEngine_SpeakerChanged()
        {
            // Only the first event after OpenSpeaker or CloseSpeaker arms the flag is queued.
            // Clearing the flag here drops further events until it is armed again.
            if (!this.isSpeakerChanged)
            {
                return;
            }
            this.isSpeakerChanged = false;
            dnsmessage msg = new dnsmessage(DNSCommandList.SpeakerChanged, null);
            VRLog.Output(VRLog.LogType.Info, MethodBase.GetCurrentMethod(), "Speaker Changed event occured.");
            lock (dragonQueue.SyncRoot)
            {
                dragonQueue.Enqueue(msg);
            }
        }

        /// <summary>
        /// Speaker closing event is called
        /// </summary>
        private void ZalmeroEngine_SpeakerClosing()
        {
            // Unlike SpeakerChanged, every closing event is queued, with no flag involved.
            VRLog.Output(VRLog.LogType.Info, MethodBase.GetCurrentMethod(), "Speaker Closing event occured.");
            dnsmessage msg = new dnsmessage(DNSCommandList.SpeakeClosing, null);
            lock (dragonQueue.SyncRoot)
            {
                dragonQueue.Enqueue(msg);
            }
        }

        /// <summary>
        /// check whether noise cancel is enabled
        /// </summary>
        /// <returns></returns>
        private bool IsNoiceCancelEnable()
        {
            // Only the value 1 turns noise cancelling on; a missing background config means it is
            // off.
            CfgWfVRBackground configBG;
            ((IOptionManager)FileOperation.Instance.Processor.MyOptionmanager).GetCfgWfVRBackground(out configBG);
            if (configBG == null)
            {
                return false;
            }
            if (configBG.uiEnableNoiceCancel == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// remove dragon speech upper admin
        /// </summary>
        void KillNatSpeakProc()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, method, "In");

            // Only the first process found with that name is killed, and a failure to kill it is
            // logged and ignored.
            Process targetProcess = GetProcessByName("natspeak");
            if (targetProcess != null)
            {
                try
                {
                    VRLog.Output(VRLog.LogType.Info, method, "zalmeroProcess.Kill()");
                    targetProcess.Kill();
                }
                catch (Exception exc2)
                {
                    VRLog.Output(VRLog.LogType.Error, method, exc2.Message, exc2);
                }
            }
        }

        /// <summary>
        /// GetProceessByName get the running process with the given name
        /// </summary>
        /// <param name="strProcessName">process name</param>
        /// <returns>process if running, otherwise null</returns>
        Process GetProcessByName(string strProcessName)
        {
            // With several matching processes, only the first in the returned array is used.
            Process[] p = Process.GetProcessesByName(strProcessName);
            if (p.Length > 0)
            {
                return p[0];
            }
            else
            {
                return null;
            }
        }

        private void SetConfig()
        {
            // The transcription module uses configTM and the dictation module uses configDM. For
            // any other type, config keeps its previous value.
            if (myModuleType == ModuleType.TranscriptionModule)
            {
                ((IOptionManager)FileOperation.Instance.Processor.MyOptionmanager).GetCfgWfVRDragonTM(out configTM);
                this.config = configTM;
            }
            else if (myModuleType == ModuleType.DictationModule)
            {
                ((IOptionManager)FileOperation.Instance.Processor.MyOptionmanager).GetCfgWfVRDragonDM(out configDM);
                this.config = configDM;
            }

        }
       
        /// <summary>
        /// notification for fileoperation processor
        /// </summary>
        /// <param name="prog">progress</param>
        /// <param name="eCode">result code</param>
        /// <param name="details">details</param>
        /// <param name="progsMode">the current VR progress step</param>
        private void NotifyVRProgressItemExt(int prog, int eCode, string details, int progsMode)
        {

            // Every notice carries currentVRItem, workItem and the current time. The caller
            // supplies the percentage, the error code (0 means none), details and the mode (1 = in
            // progress, 0 = final).
            FileOperation.Instance.Processor.NotifyVRProgressItemExt(currentVRItem, workItem, prog , eCode ,DateTime.Now, details, progsMode);
           
        }

        /// <summary>
        /// Get effective speaker directory according to roaming mode.
        /// </summary>
        /// <returns>roaming mode ? ( this.speakerDirectory is exist ? this.speakerDirectory : this.roamCacheDirectory ) : this.speakerDirectory</returns>
        private string GetEffectiveSpeakerDirectory()
        {
            // Outside roaming mode the engine's own speaker directory is used unchanged.
            if (this.roamingMode == false)
            {
                return this.speakerDirectory;
            }
            return ( Directory.Exists(this.speakerDirectory) ? this.speakerDirectory : this.roamCacheDirectory );
        }

        /// <summary>
        /// Dragon SDK templated event.
        /// When logging is on, heavy.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="numChars"></param>
        /// <param name="text"></param>
        /// <param name="selStart"></param>
        /// <param name="selNumChars"></param>
        private void ZalmeroDictCustom1_MakeChanges(ref int start, ref int numChars, ref string text, ref int selStart, ref int selNumChars)
        {
            // One Progress message is queued for every change the engine reports while
            // transcribing.
            dnsmessage msg = new dnsmessage(DNSCommandList.Progress, null);
            VRLog.Output(VRLog.LogType.Info, MethodBase.GetCurrentMethod(), "Event Ocuured");
            lock (dragonQueue.SyncRoot)
            {
                dragonQueue.Enqueue(msg);
            }
        }
        private string createErrorMessage(int eCode, string eMessage)
        {
            // The code is printed in hex; a negative HRESULT appears as its eight-digit two's
            // complement, e.g. -1 gives "FFFFFFFF". The result has the form " (label:0xFFFFFFFF)",
            // a newline, then the message.
            string hexCode = String.Format("{0:X}", eCode);
            string tmp = DSS.GUIResourceLib.Glossary.GetString(4037);
            return " (" + tmp + ":0x" + hexCode + ")" + Environment.NewLine + eMessage;
        }

        private string createErrorMessage(string eMessage)
        {
            // Gives non-COM errors the same leading separator as the COM variant, but without a
            // code.
            return " : " + eMessage;
        }

        /// <summary>
        /// release dictation and engine controls
        /// </summary>
        /// <param name="ZalmeroEngineCtrl"></param>
        /// <param name="ZalmeroDictCtm"></param>
        /// <param name="isCloseUser"></param>
        private void EndProcess(ZalmeroEngineControl ZalmeroEngineCtrl, ZalmeroDictCustom ZalmeroDictCtm, bool isCloseUser)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, method, "In");

            // Each release step has its own try, so one failing step does not stop the others. The
            // dictation object is unregistered before the engine.
            if (ZalmeroDictCtm != null)
            {
                try
                {
                    VRLog.Output(VRLog.LogType.Info, method, "ZalmeroDictCtm.UnRegister()");
                    ZalmeroDictCtm.UnRegister();
                    ZalmeroDictCtm = null;
                }
                catch (Exception e)
                {
                    VRLog.Output(VRLog.LogType.Error, method, e.Message, e);
                }
            }

            if (ZalmeroEngineCtrl != null)
            {
                try
                {
                    // The speaker is saved and closed only when asked to and when one is open;
                    // ThreadFunc has normally closed it already after the last item.
                    if (isCloseUser && !String.IsNullOrEmpty(ZalmeroEngineCtrl.Speaker))
                    {
                        VRLog.Output(VRLog.LogType.Info, method, "ZalmeroEngineCtrl.SpeakerSave()");
                        ZalmeroEngineCtrl.SpeakerSave();
                        VRLog.Output(VRLog.LogType.Info, method, "ZalmeroEngineCtrl.SpeakerClose()");
                        this.CloseSpeaker(ZalmeroEngineCtrl);
                    }
                }
                catch (Exception e1)
                {
                    VRLog.Output(VRLog.LogType.Error, method, e1.Message, e1);
                }

                try
                {
                    VRLog.Output(VRLog.LogType.Info, method, "ZalmeroEngineCtrl.UnRegister(false)");
                    // Setting the parameters to null affects only the local copies; ThreadFunc's
                    // variables still point at the unregistered objects.
                    ZalmeroEngineCtrl.UnRegister(false);
                    ZalmeroEngineCtrl = null;
                }
                catch (Exception e2)
                {
                    VRLog.Output(VRLog.LogType.Error, method, e2.Message, e2);
                }
            }
        }
        /// <summary>
        /// get default template file path
        /// </summary>
        /// <returns>RTF file path</returns>
        internal static string GetVRListFilePath()
        {
            // Builds cache path + "\" + "DefaultTemplate" + ".rtf", e.g. "C:\Cache" gives
            // "C:\Cache\DefaultTemplate.rtf". Returns an empty string when there is no cache path.
            string cachePath = GetItemCachePath();
            if (cachePath == null || cachePath == "")
            {
                return "";
            }
            StringBuilder filePath = new StringBuilder(cachePath);
            filePath.Append("\\");
            filePath.Append(ChaheFileName);
            filePath.Append(ChaheFileExt);
            return filePath.ToString();
        }
        /// <summary>
        /// get cache path
        /// </summary>
        /// <returns>cache path</returns>
        internal static string GetItemCachePath()
        {
            // The cache folder sits under the local application data folder and is created if
            // missing. If the creation throws, the combined path is still returned; only a failure
            // before the combine yields an empty string.
            string cachePath = "";
            try
            {
                cachePath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Minoza\\ODMSR8\\DMTM");
                if (!Directory.Exists(cachePath))
                {
                    Directory.CreateDirectory(cachePath);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, System.Reflection.MethodBase.GetCurrentMethod(), ex.Message, ex);
            }
            return cachePath;
        }


        /// <summary>
        /// get total length of verbal comments
        /// </summary>
        /// <param name="listVerbalComments">verbal comment list</param>
        /// <returns>length (ms)</returns>
        private int getVerbalCommentsLength(List<DssVerbalComment> listVerbalComments)
        {
            // Sums the length of each comment, e.g. (1000..2500) and (4000..4200) give 1700 ms; an
            // empty list gives 0.
            int nLen = 0;
            foreach (DssVerbalComment dvc in listVerbalComments)
            {
                nLen += dvc.EndTime - dvc.StartTime;
            }
            return nLen;
        }
        #region Setting for DORVETRO elements in 6.1 templates

        /// <summary>
        /// Progress for this command is pushed through NotifyVRProgressItemExt instead of the
        /// base's periodic progress update.
        /// </summary>
        public sealed override void UpdateProgressNotify()
        {
            // Do nothing(Override).
        }



        private void SetData(ZalmeroEngineControl ZalmeroEngineControl1, DORVETROTags dorvetroTags)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            // When the tags or workItem are null, the method returns early and no tags are set, so
            // the template is filled without metadata.
            if (dorvetroTags == null)
            {
                VRLog.Output(VRLog.LogType.Error, method, "dorvetroTags is null.");
                return;
            }

            if (workItem == null)
            {
                VRLog.Output(VRLog.LogType.Error, method, "workItem is null.");
                return;
            }

            //File Name
            dorvetroTags.FileName = workItem.FileName;

            //Author ID
            dorvetroTags.AuthorID = workItem.AuthorID;

            //Worktype ID
            dorvetroTags.WorktypeID = workItem.WorkTypeID;

            //Option Item
            if (workItem.OptionItemData != null)
            {
                // Copied into an array so SetOptionItem can address the items by position.
                DssOptionItem[] items = workItem.OptionItemData.ToArray();
                SetOptionItem(items,dorvetroTags);
            }

            //Comment
            dorvetroTags.Comment = workItem.Notes;

            //Priority
            dorvetroTags.Priority = (workItem.PriorityStatus == DssPriorityStatus.DSS_PRIORITY_HIGH) ? DSS.GUIResourceLib.Glossary.GetString(1153) : DSS.GUIResourceLib.Glossary.GetString(1108);

            //Priority Level
            dorvetroTags.PriorityLevel = workItem.PriorityLevel;

            //Job Number
            dorvetroTags.JobNumber = workItem.JobNumber;

            //Create Date
            dorvetroTags.CreateDate = workItem.CreatedDate;

            //Completed Date
            dorvetroTags.CompletedDate = workItem.CompletedDate;

            //Download Date
            dorvetroTags.DownloadDate = workItem.DownloadDate;

            //RecordingTime
            dorvetroTags.RecordingTime = GetRecordingTimeString(workItem.RecordingTime);

            //Receive Date,Sender,Receiver
            DateTime time = System.DateTime.MinValue;
            // Chooses the delivery record with the latest DelivDate among the send reservation,
            // the last send and the receive, checked in that order. The comparison is strict, so
            // on a tie the earlier record wins, and a record dated DateTime.MinValue is never
            // chosen.
            Delivery rcv = null;
            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        if (workItem.SendReservationInfo != null && workItem.SendReservationInfo.DelivDate > time)
                        {
                            rcv = workItem.SendReservationInfo;
                            time = workItem.SendReservationInfo.DelivDate;
                        }
                        break;
                    case 1:
                        if (workItem.LastSentInfo != null && workItem.LastSentInfo.DelivDate > time)
                        {
                            rcv = workItem.LastSentInfo;
                            time = workItem.LastSentInfo.DelivDate;
                        }
                        break;
                    case 2:
                        if (workItem.ReceiveInfo != null && workItem.ReceiveInfo.DelivDate > time)
                        {
                            rcv = workItem.ReceiveInfo;
                            time = workItem.ReceiveInfo.DelivDate;
                        }
                        break;
                }
            }
            // With no dated record, sender and receiver are set to empty strings and ReceiveDate
            // is not assigned.
            if (rcv != null)
            {
                //Sender
                dorvetroTags.Sender = GetSenderString(rcv);
                //Receiver
                dorvetroTags.Receiver = GetReceiverString(rcv);
                //Receive Date
                dorvetroTags.ReceiveDate = rcv.DelivDate;
            }
            else
            {
                //Sender
                dorvetroTags.Sender = "";
                //Receiver
                dorvetroTags.Receiver = "";
            }

            //Voice Recognition is completed date
            dorvetroTags.VRCompleted = System.DateTime.Now;

            //DNS Version(Check used version)
            dorvetroTags.DNSVersion = string.Format("{0}.{1}.{2}", DragonSpeech.VersionMajor, DragonSpeech.VersionMinor, DragonSpeech.VersionBuild);

            //VR Performed By
            dorvetroTags.VRPerformedBy = System.Environment.UserName;

            //Workstation
            dorvetroTags.Workstation = System.Environment.MachineName;

            // SetData may run before the config is loaded, so it is fetched here if needed.
            if (this.config == null)
            {
                this.SetConfig();
            }
            if (this.config != null)
            {
                //DNS User Profile
                dorvetroTags.DNSUserProfile = this.workItem.AuthorID;

                //mapping
                bool isMapped = false;
                // Uses the same first-match rule as OpenSpeaker. Without a match the author ID
                // stays as the profile name, and vocabulary and source are not set.
                if (this.config.cntMappingList.Count > 0)
                {
                    foreach (CfgWfVRUserMapRule mapping in this.config.cntMappingList)
                    {
                        if (mapping.strAuthorID.Equals(this.workItem.AuthorID))
                        {
                            //DNS User Profile
                            dorvetroTags.DNSUserProfile = mapping.strDnsProfile;
                            //DNS Vocabulary
                            dorvetroTags.DNSVocabulary = mapping.strVocabulary;
                            //Dictation Source
                            if (mapping.strDicSourceBG == string.Empty)
                            {
                                // The source name is written back into the mapping object, so
                                // later exports for this rule reuse it instead of asking the
                                // engine again.
                                mapping.strDicSourceBG = ZalmeroEngineControl1.DictationSourceNameGet((DNSTools.ZalmeroDictationSourceConstants)mapping.uiDicSourceBG);
                            }
                            dorvetroTags.DictationSource = mapping.strDicSourceBG;
                            isMapped = true;
                            break;
                        }
                    }
                }

                if (!isMapped)
                {
                    VRLog.Output(VRLog.LogType.Warn, method, "isMapped is false.");
                }

            }
        }

        /// <summary>
        /// DORVETRO Tag Receiver
        /// </summary>
        /// <param name="delivery"></param>
        /// <returns></returns>
        private string GetReceiverString(Delivery delivery)
        {

            // E-mail details take precedence over FTP. An e-mail receiver lists To, Cc and Bcc
            // sections, each with its glossary label and a colon, separated by "; ". E.g. To [a,
            // b] and Cc [c] give "To-label:a, b; Cc-label:c".
            string strReceiver = "";

            if (delivery != null)
            {

                if (delivery.EMail != null)
                {
                    StringBuilder sReceiver = new StringBuilder();

                    if (delivery.EMail.To != null && delivery.EMail.To.Count > 0)
                    {
                        sReceiver.Append(DSS.GUIResourceLib.Glossary.GetString(1691));
                        sReceiver.Append(":");

                        for (int i = 0; i < delivery.EMail.To.Count; i++)
                        {
                            sReceiver.Append(delivery.EMail.To[i]);
                            // The loop breaks after the last address, so no ", " is left trailing.
                            if (i >= (delivery.EMail.To.Count - 1))
                            {
                                break;
                            }
                            sReceiver.Append(", ");
                        }
                    }

                    if (delivery.EMail.Cc != null && delivery.EMail.Cc.Count > 0)
                    {
                        sReceiver.Append("; ");
                        sReceiver.Append(DSS.GUIResourceLib.Glossary.GetString(1699));
                        sReceiver.Append(":");

                        for (int i = 0; i < delivery.EMail.Cc.Count; i++)
                        {
                            sReceiver.Append(delivery.EMail.Cc[i]);
                            if (i >= (delivery.EMail.Cc.Count - 1))
                            {
                                break;
                            }
                            sReceiver.Append(", ");
                        }
                    }

                    if (delivery.EMail.Bcc != null && delivery.EMail.Bcc.Count > 0)
                    {
                        sReceiver.Append("; ");
                        sReceiver.Append(DSS.GUIResourceLib.Glossary.GetString(1700));
                        sReceiver.Append(":");

                        for (int i = 0; i < delivery.EMail.Bcc.Count; i++)
                        {
                            sReceiver.Append(delivery.EMail.Bcc[i]);
                            if (i >= (delivery.EMail.Bcc.Count - 1))
                            {
                                break;
                            }
                            sReceiver.Append(", ");
                        }
                    }
                    strReceiver = sReceiver.ToString();
                }
                else if (delivery.FTP != null)
                {
                    // For FTP, the profile names are joined with ", ".
                    List<string> names = delivery.FTP.Profiles.Names();
                    StringBuilder sReceiver = new StringBuilder();
                    for (int i = 0; i < names.Count; i++)
                    {
                        if (i != 0)
                        {
                            sReceiver.Append(", ");
                        }
                        sReceiver.Append(names[i]);
                    }
                    strReceiver = sReceiver.ToString();
                }

            }

            return strReceiver;
        }

        /// <summary>
        /// DORVETRO Tag Sender
        /// </summary>
        /// <param name="receive"></param>
        /// <returns></returns>
        private string GetSenderString(Delivery receive)
        {

            if (receive == null)
            {
                return "";
            }

            // A delivery with neither e-mail nor FTP details has no sender.
            if (receive.EMail == null && receive.FTP == null)
            {
                return "";
            }

            // For e-mail, the From field is the sender as stored.
            if (receive.EMail != null)
            {
	            return receive.EMail.From;
            }
            else if (receive.FTP != null)
            {
                List<string> names = receive.FTP.Profiles.Names();
                StringBuilder sNames = new StringBuilder();
                for (int i = 0; i < names.Count; i++)
                {
                    if (i != 0)
                    {
                        sNames.Append(", ");
                    }
                    sNames.Append(names[i]);
                }
                return sNames.ToString();
            }
            return "";
        }

        private string GetRecordingTimeString(int recordingTime)
        {
            int hh = 0;
            int mm = 0;
            int ss = 0;
 
            // Converts milliseconds to whole seconds, truncating. Hours are whole SEC_PER_HOUR
            // units, minutes are whole SEC_PER_MIN units of the remainder, and seconds are what is
            // left. "00" is a minimum width, so hours above 99 print with more digits.
            recordingTime = recordingTime / ColumnProfilesManager<Delivery.COLUMNS>.MLSEC_TO_SEC;

            hh = recordingTime / ColumnProfilesManager<Delivery.COLUMNS>.SEC_PER_HOUR;
            int tmp = recordingTime % ColumnProfilesManager<Delivery.COLUMNS>.SEC_PER_HOUR;
            mm = tmp / ColumnProfilesManager<Delivery.COLUMNS>.SEC_PER_MIN;
            ss = tmp % ColumnProfilesManager<Delivery.COLUMNS>.SEC_PER_MIN;

            return string.Format("{0:00}:{1:00}:{2:00}", hh, mm, ss);

        }

        private void SetOptionItem(DssOptionItem[] optionItems, DORVETROTags dorvetroTags)
        {
            // Items fill the numbered slots 1 to 10 in order, with the item Id as the value. Items
            // beyond the tenth are ignored, and slots without an item are left unset.
            for (int i = 0; i < optionItems.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        dorvetroTags.OptionItemName1 = optionItems[i].Name;
                        dorvetroTags.OptionItemValue1 = optionItems[i].Id;
                        break;
                    case 1:
                        dorvetroTags.OptionItemName2 = optionItems[i].Name;
                        dorvetroTags.OptionItemValue2 = optionItems[i].Id;
                        break;
                    case 2:
                        dorvetroTags.OptionItemName3 = optionItems[i].Name;
                        dorvetroTags.OptionItemValue3 = optionItems[i].Id;
                        break;
                    case 3:
                        dorvetroTags.OptionItemName4 = optionItems[i].Name;
                        dorvetroTags.OptionItemValue4 = optionItems[i].Id;
                        break;
                    case 4:
                        dorvetroTags.OptionItemName5 = optionItems[i].Name;
                        dorvetroTags.OptionItemValue5 = optionItems[i].Id;
                        break;
                    case 5:
                        dorvetroTags.OptionItemName6 = optionItems[i].Name;
                        dorvetroTags.OptionItemValue6 = optionItems[i].Id;
                        break;
                    case 6:
                        dorvetroTags.OptionItemName7 = optionItems[i].Name;
                        dorvetroTags.OptionItemValue7 = optionItems[i].Id;
                        break;
                    case 7:
                        dorvetroTags.OptionItemName8 = optionItems[i].Name;
                        dorvetroTags.OptionItemValue8 = optionItems[i].Id;
                        break;
                    case 8:
                        dorvetroTags.OptionItemName9 = optionItems[i].Name;
                        dorvetroTags.OptionItemValue9 = optionItems[i].Id;
                        break;
                    case 9:
                        dorvetroTags.OptionItemName10 = optionItems[i].Name;
                        dorvetroTags.OptionItemValue10 = optionItems[i].Id;
                        break;
                }
            }
        }
        #endregion
        #endregion
        
    }
}
