/*
 * Runs vocabulary adaptation for a queue of dictations on a thread of its own. Start creates the
 * wait handles, records the module type and starts ThreadFunc on an STA thread. ThreadFunc fills
 * DictationQueue, reads the speech settings, registers the engine once, then takes the dictations
 * one at a time, opening the mapped profile and having the vocabulary tools rebuild it before
 * saving it. The tool's events report progress against the current dictation's random folder.
 * UpdateDictationList may swap the pending queue from another thread, Cancel sets a wait handle,
 * and the speaker event handlers post messages to DragonQueue, guarded by isSpeakerChanged.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using DSS.UtilityLib;
using DSS.GUIResourceLib;
using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;
using OptionManagement;
using System.Collections;
using DNSTools;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DSS.FileOperationLib.CommandParams;

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// このクラスはBackground Voice Reco Managerにてキックされる
    /// </summary>
    internal sealed partial class VocAdaptationCommand : CommandBase
    {
        #region Declear

        private const string className = "BackgroundVRCommand";

        /// <summary>
        /// Roaming values are read from the engine at the start of ThreadFunc;
        /// roamingCacheDirectory is the fallback GetEffectiveSpeakerDirectory uses when the master
        /// directory is missing.
        /// </summary>
        private string roamingDirectory = "";
        private string roamingCacheDirectory = "";
        /// <summary>
        /// Created by Start and polled by IsDNSMessage; it is null until Start runs.
        /// </summary>
        private ManualResetEvent waitDNSHandle;
        /// <summary>
        /// Created by Start and set by NotifyVRManagerCleanUpFinish; it is null until Start runs.
        /// </summary>
        private ManualResetEvent waitVRManagerCleanUpHandle;

        // メッセージ用Queue
        private Queue DragonQueue;
        /// <summary>
        /// Both queues are synchronized wrappers. Callers still lock SyncRoot when a step takes
        /// several calls, such as the clear and refill in UpdateDictationList or the count check
        /// and dequeue in ThreadFunc.
        /// </summary>
        private Queue DictationQueue;

        // 設定
        private CfgWfVRDragonDM configDM;
        /// <summary>
        /// Both settings objects are read from the option manager at the start of ThreadFunc;
        /// UserMapping uses the one for this module and treats null as no mapping.
        /// </summary>
        private CfgWfVRDragonTM configTM;
        CfgWfAuthor _configAuthor;

        /* モジュールタイプ */
        private ModuleType myModuleType;

        private RichTextFormat.RichTextDocumentBuilder _oRichTextBuilder =
            new RichTextFormat.RichTextDocumentBuilder();

        // Roaming設定
        private bool roamingMode;

        /// <summary>
        /// 現在処理中のDictation
        /// </summary>
        private AdaptationItem currentDict;
        /// <summary>
        /// 一つ前に処理した(or適正化待ちリストなら最後尾)のDictation
        /// </summary>
        private AdaptationItem previousDict;

        /// <summary>
        /// Params used to configure speaker
        /// </summary>
        private string speakerDirectory = "";
        private string dnsSpeakerName = "";
        private string dnsSpeakerTopic = "";
        /// <summary>
        /// Set just before a speaker is opened or closed. It is cleared by the SpeakerChanged
        /// handler when that handler queues its message, or by the open or close helper when the
        /// engine call throws.
        /// </summary>
        private bool isSpeakerChanged;

        /// <summary>
        /// Lock objects for the DNS wait handle and the cleanup wait handle.
        /// </summary>
        private object waitDNSSync = new object();
        private object vrEditorCleanUpSync = new object();

        #endregion

        #region CommandQueues

        /// <summary>
        /// Pairs a status text with a progress value.
        /// </summary>
        public struct ProgressObj
        {
            public string progressStatus;
            public int progress;

            public ProgressObj(string pStatus, int prog)
            {
                progressStatus = pStatus;
                progress = prog;
            }
        }
        /// <summary>
        /// Command identifiers carried in dnsmessage; the handlers shown enqueue SpeakerChanged and
        /// SpeakeClosing.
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

        /// <summary>
        /// Entry for DragonQueue: a command and an optional parameter object, which is null for
        /// both speaker events.
        /// </summary>
        public struct dnsmessage
        {
            public DNSCommandList commandID;
            public object parms;

            public dnsmessage(DNSCommandList pCommandID, object Parametaers)
            {
                commandID = pCommandID;
                parms = Parametaers;
            }
        }

        #endregion

        #region Constructor

        internal VocAdaptationCommand(DateTime started) :
            base(AsyncCommand.StartVocAdaptation, started, new TimeSpan(0, 0, 0, 1))
        {
            VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "VocAdaptationCommand()", "created");

            // Both queues exist from construction on, so UpdateDictationList and the speaker
            // handlers can enqueue before Start runs.
            DragonQueue = Queue.Synchronized(new Queue());
            DictationQueue = Queue.Synchronized(new Queue());
        }
        #endregion

        #region Main Methods

        /// <summary>
        /// Replaces the pending dictations with itemList, keeping its order. It works under the
        /// queue's SyncRoot, so ThreadFunc never dequeues from a half-filled queue, and the
        /// dictation already taken is not affected. An empty list leaves nothing pending, so the
        /// worker stops after its current item.
        /// </summary>
        public void UpdateDictationList(List<AdaptationItem> itemList)
        {
            VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "UpdateDictationList", "Item list update called");

            lock (DictationQueue.SyncRoot)
            {
                DictationQueue.Clear();

                foreach (AdaptationItem item in itemList)
                {
                    DictationQueue.Enqueue(item);
                }

                VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "UpdateDictationList", "Item list updated");
            }
        }
        /// <summary>
        /// メインスレッドを起床させる。
        /// </summary>
        /// <param name="parem"></param>
        /// <param name="foreground"></param>
        /// <returns></returns>
        public bool Start(object parem, bool foreground)
        {
            // A second Start is refused while a command thread object exists.
            if (myCommandThread != null)
            {
                return false;
            }
            MethodBase mb = MethodInfo.GetCurrentMethod();
            Logging.Debug(mb, Logging.Args(parem, foreground));

            waitDNSHandle = new ManualResetEvent(false);
            waitVRManagerCleanUpHandle = new ManualResetEvent(false);
            waitHandles = new ManualResetEvent[2];
            for (int i = 0; i < waitHandles.Length; i++)
            {
                waitHandles[i] = new ManualResetEvent(false);
            }

            // The module type is captured here, before the thread starts, so UserMapping in the
            // worker can use it.
            myModuleType = FileOperation.Instance.Processor.MyModuleType;

            myCommandThread = new Thread(new ParameterizedThreadStart(ThreadFunc));
            myCommandThread.Name = "VocAdaptationCommand - ThreadFunc";
            // A foreground request makes this a foreground thread, which keeps the process alive
            // until the thread ends.
            myCommandThread.IsBackground = !foreground;
            // The apartment state has to be set before the thread starts; the engine and tool
            // objects are created on this thread inside ThreadFunc.
            myCommandThread.SetApartmentState(ApartmentState.STA);
            try
            {
                VRLog.Output(VRLog.LogType.Info, mb, "In");
                // If starting throws, Terminate runs and false is returned.
                myCommandThread.Start(parem);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, mb, ex.Message);
                Logging.Error(mb, string.Empty, ex);
                Terminate();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Polls the handle with a zero timeout and resets it when signaled, so each signal is
        /// reported once. Before Start the handle is null, and the exception is logged with false
        /// returned.
        /// </summary>
        internal bool IsDNSMessage()
        {
            bool ret = false;

            lock (waitDNSSync)
            {
                try
                {
                    ret = waitDNSHandle.WaitOne(0, false);

                    if (true == ret)
                    {
                        waitDNSHandle.Reset();
                    }
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "VocAdaptationCommand", "IsDNSMessage", ex.Message);
                }
            }

            return ret;
        }

        public void NotifyVRManagerCleanUpFinish()
        {
            var method = MethodInfo.GetCurrentMethod();

            VRLog.Output(VRLog.LogType.Info, method, "Notify VRManager CleanUp Finish");

            lock (vrEditorCleanUpSync)
            {
                try
                {
                    // The manual-reset handle stays set after this call until something resets it.
                    waitVRManagerCleanUpHandle.Set();
                }
                catch (Exception e)
                {
                    VRLog.Output(VRLog.LogType.Error, method, e.Message);
                }
            }
        }

        /// <summary>
        /// 音声学習の中止
        /// </summary>
        public void Cancel()
        {
            VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "Cancel", "In");
            // Only the second wait handle is set here; the worker loop checks IsCanceled only
            // between dictations, not during one.
            lock (waitSync)
            {
                try
                {
                    waitHandles[1].Set();
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "VocAdaptationCommand", "Cancel", ex.Message);
                }
            }
        }

        /// <summary>
        /// True only when effctveDir exists and the engine lists a speaker whose name equals
        /// speakerName exactly, case included; a missing directory gives false without asking the
        /// engine.
        /// </summary>
        private bool IsSpeakerAvailable(ZalmeroEngineControl ZalmeroEngineControl1, string speakerName, string effctveDir)
        {
            VRLog.Output(VRLog.LogType.Info, MethodInfo.GetCurrentMethod(), "get_SpeakersInDirectory: " + effctveDir);

            if (Directory.Exists(effctveDir))
            {
                IEnumerable speakerArray = ZalmeroEngineControl1.get_SpeakersInDirectory(effctveDir);
                foreach (string val in speakerArray)
                {
                    if (val.Equals(speakerName))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Starts from the author as profile name, source 0 and an empty topic, picks the mapping
        /// list from this module's settings, and takes the first rule whose author ID equals the
        /// dictation's author. It returns false when there are no settings for the module or no
        /// match, keeping the defaults. ThreadFunc ignores the result, so an unmapped author with
        /// ID A1 is looked up as profile A1 with an empty topic.
        /// </summary>
        private bool UserMapping(out string speakerName, out uint bkDicSource, out string topic)
        {
            VRLog.Output(VRLog.LogType.Info, MethodInfo.GetCurrentMethod(), "in");
            speakerName = currentDict.author;
            bkDicSource = 0;
            topic = "";
            ArrayList mapList;
            if (myModuleType ==  ModuleType.DictationModule && configDM != null)
            {
                mapList = configDM.cntMappingList;
            }
            else if (myModuleType == ModuleType.TranscriptionModule && configTM != null)
            {
                mapList = configTM.cntMappingList;
            }
            else
            {
                return false;
            }

            if (mapList.Count > 0)
            {
                foreach (CfgWfVRUserMapRule rule in mapList)
                {
                    if (rule.strAuthorID.Equals(currentDict.author))
                    {
                        bkDicSource = rule.uiDicSourceBG;
                        speakerName = rule.strDnsProfile;
                        topic = rule.strVocabulary;
                        return true;
                    }
                }
            }
            VRLog.Output(VRLog.LogType.Info, MethodInfo.GetCurrentMethod(), "No matching profile found");
            return false;
        }


        /// <summary>
        /// スピーカーとトピック、ディクテーションソースを選択する
        /// </summary>
        private void OpenSpeaker(ZalmeroEngineControl zalmeroEngine, string effectiveDir, string speakerName, string speakerTopic,
            uint bkDicSrc)
        {
            MethodBase m = MethodInfo.GetCurrentMethod();
            try
            {
                VRLog.Output(VRLog.LogType.Info, m, "SpeakerTopicDictationSourceSelect speaker: " + effectiveDir + @"\" + speakerName);
                VRLog.Output(VRLog.LogType.Info, m, "SpeakerTopicDictationSourceSelect topic : " + speakerTopic);
                VRLog.Output(VRLog.LogType.Info, m, "SpeakerTopicDictationSourceSelect dicSrc: " + bkDicSrc.ToString());

                // The flag is raised before the call, so a SpeakerChanged event fired by the
                // select is queued. On failure it is lowered and the exception goes on to
                // ThreadFunc, which reports the dictation as not loadable.
                isSpeakerChanged = true;
                // The profile path is effectiveDir, a backslash and the name, so D:\Speakers and
                // P1 give D:\Speakers\P1; bkDicSrc is cast to the engine's dictation source enum.
                zalmeroEngine.SpeakerTopicDictationSourceSelect(
                    effectiveDir + @"\" + speakerName,
                    speakerTopic,
                    (ZalmeroDictationSourceConstants)bkDicSrc);
                VRLog.Output(VRLog.LogType.Info, m, "isDragonSpeakerChanged set to true");
            }
            catch (Exception)
            {
                isSpeakerChanged = false;
                VRLog.Output(VRLog.LogType.Error, m, "isDragonSpeakerChanged set to false");
                throw;
            }
        }

        private void CloseSpeaker(ZalmeroEngineControl zalmeroEngine)
        {
            MethodBase m = MethodInfo.GetCurrentMethod();
            try
            {
                // Same flag handling as OpenSpeaker. A rethrown exception reaches EndProcess,
                // which logs it and skips UnRegister.
                isSpeakerChanged = true;
                zalmeroEngine.SpeakerClose();
                VRLog.Output(VRLog.LogType.Info, m, "isDragonSpeakerChanged set to true");
            }
            catch (Exception)
            {
                isSpeakerChanged = false;
                VRLog.Output(VRLog.LogType.Error, m, "isDragonSpeakerChanged set to false");
                throw;
            }
        }

        /// <summary>
        /// OpenSpeaker()で呼び出されたトピックの変更通知がDragonSpeechのUI Threadから完了通知として受け取れなかったので
        /// Background Threadを利用した。
        /// </summary>
        private void ZalmeroEngine_SpeakerChanged()
        {
            // Only an open or close started here leads to a queued message, and clearing the flag
            // means one message per such call even if the event fires again.
            if (true == isSpeakerChanged)
            {
                /* trueになっていれば、手続き的にMainThread(RegisterUser)にて
                 * OpenSpeaker(Async)を発行済み
                 */
                isSpeakerChanged = false;
                dnsmessage message = new dnsmessage(DNSCommandList.SpeakerChanged, null);
                VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "ZalmeroEngine_SpeakerChanged", "Speaker Changed event occurred");
                lock (DragonQueue.SyncRoot)
                {
                    DragonQueue.Enqueue(message);
                }
            }
        }

        private void ZalmeroEngine_SpeakerClosing()
        {
            // SpeakeClosing is queued on every event, without the flag check that SpeakerChanged
            // uses.
            VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "ZalmeroEngine_SpeakerClosing", "Speaker closing event occurred");
            dnsmessage message = new dnsmessage(DNSCommandList.SpeakeClosing, null);
            lock (DragonQueue.SyncRoot)
            {
                DragonQueue.Enqueue(message);
            }
        }

        /// <summary>
        /// natspeak.exe プロセスを Kill する
        /// </summary>
        private void KillNatSpeakProc()
        {
            VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "KillNatSpeakProc", "In");

            // Only the first process with that name is killed; a failed kill is logged and
            // ignored.
            Process zalmeroProcess = GetProcessByName("natspeak");
            if (null != zalmeroProcess)
            {
                try
                {
                    VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "KillNatSpeakProc", "zalmeroProcess.Kill()");
                    zalmeroProcess.Kill();
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "VocAdaptationCommand", "KillNatSpeakProc", ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns the first match in the order the platform lists them, or null when none is
        /// running.
        /// </summary>
        private Process GetProcessByName(string strProcessName)
        {
            Process[] myAllProcess = null;
            myAllProcess = Process.GetProcessesByName(strProcessName);

            if (myAllProcess.Length > 0)
            {
                return myAllProcess[0];
            }

            return null;
        }

        /// <summary>
        /// 現在使うことができるspeakerのディレクトリを取得する。
        /// </summary>
        /// <returns></returns>
        private String GetEffectiveSpeakerDirectory()
        {
            //normal
            if (!roamingMode)
            {
                // Without roaming this is the engine's own speaker directory. With roaming it is
                // the master directory while that exists, otherwise the local cache.
                return speakerDirectory;
            }
            //roaming
            if (Directory.Exists(speakerDirectory))
            {
                return speakerDirectory;
            }
            else
            {
                return roamingCacheDirectory;
            }
        }
        #endregion

        #region TorlaNo EventHandlers
        /// <summary>
        /// 音声学習が終了した時のイベントハンドラ
        /// </summary>
        /// <param name="JobEventType"></param>
        /// <param name="Succeeded"></param>
        private void vocTools_OnFinish(Int16 JobEventType, bool Succeeded)
        {
            // Only logs; each dictation's completion is reported by ThreadFunc after SpeakerSave.
            VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "vocTools_OnFinish", "Voc Tool Finishe event occured");
        }

        /// <summary>
        /// 音声学習の進捗状況が変化した時のイベントハンドラ
        /// </summary>
        /// <param name="JobEventType"></param>
        /// <param name="Progress"></param>
        /// <param name="ProgressMax"></param>
        private void vocTools_OnProgress(Int16 JobEventType, int Progress, int ProgressMax)
        {
            // The two job phases share one bar. The first maps Progress to 0 to 50 by halving (40
            // gives 20) and the second to 50 to 100 (60 gives 80). ProgressMax is not used, and
            // other job types send nothing.
            int newVal = 0;
            //dgnjetAnalyzingWords 3
            if (JobEventType == 3)
            {
                newVal = Progress / 2;
                VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "vocTools_OnProgress", "dgnjetAnalyzingWords : " + newVal);

                FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentDict.randomFolder, newVal, 0, DateTime.Now, "", 0);
            }
            //dgnjetBuildingLM 6
            else if(JobEventType == 6)
            {
                newVal = Progress / 2 + 50;
                // A full second phase would give 100; it is held at 99 so that 100 is sent only
                // after SpeakerSave succeeds in ThreadFunc.
                if (newVal == 100)
                {
                    newVal = 99;
                }
                VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "vocTools_OnProgress", "dgnjetBuildingLM : " + newVal);

                FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentDict.randomFolder, newVal, 0, DateTime.Now, "", 0);
            }
        }

        /// <summary>
        /// 音声学習が開始された時のイベントハンドラ
        /// </summary>
        /// <param name="JobEventType"></param>
        private void vocTools_OnStart(Int16 JobEventType)
        {
            VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "vocTools_OnStart", "Voc Start event occured");
            // The start of a job resets the current dictation's progress to 0.
            FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentDict.randomFolder, 0, 0, DateTime.Now, "", 0);
        }
        #endregion

        #region ThreadFunc
        /// <summary>
        /// Adapts the vocabulary of the queued dictations' authors, one dictation after the other:
        /// the author's speech profile (through the user mapping of this module's speech settings)
        /// is opened and the vocabulary tools rebuild its language model, reporting their progress
        /// against the dictation's random folder. A cancel stops before the next dictation; the
        /// finish is reported when the queue is done.
        /// </summary>
        public sealed override void ThreadFunc(object param)
        {
            MethodBase mb = MethodInfo.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, mb, "In");
            AdaptationParam adaptationParam = param as AdaptationParam;
            // A missing param or list ends the thread with AfterProcess only; no finish
            // notification is sent.
            if (adaptationParam == null || adaptationParam.DictationList == null)
            {
                VRLog.Output(VRLog.LogType.Error, mb, "param == null");
                AfterProcess(this);
                return;
            }
            // The queue is loaded before the engine starts, and a later UpdateDictationList
            // replaces whatever is still pending.
            UpdateDictationList(adaptationParam.DictationList);

            IOptionManager optionManager = FileOperation.Instance.Processor.MyOptionmanager;
            // The settings are read once per run and used by UserMapping for every dictation.
            optionManager.GetCfgWfVRDragonDM(out configDM);
            optionManager.GetCfgWfVRDragonTM(out configTM);
            optionManager.GetCfgWfAuthor(out _configAuthor);

            ZalmeroEngineControl zalmeroEngine = null;
            TorlaNo.VocabularyTools vocTools = null;
            ResultCode result = ResultCode.SUCCESS;
            try
            {
                zalmeroEngine = new ZalmeroEngineControl();
                // The engine is registered once and reused for all dictations; the roaming options
                // and the speaker directory are read right after.
                zalmeroEngine.Register(null);
                roamingMode = Convert.ToBoolean(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionRoamingUserOn));
                roamingDirectory = Convert.ToString(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionMasterUserDirectory));
                roamingCacheDirectory = Convert.ToString(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionLocalCacheDirectory));
                speakerDirectory = roamingMode ? roamingDirectory : zalmeroEngine.SpeakerDirectory;

                while (true)
                {
                    // Abort or cancel is checked before each dequeue and sets the result to
                    // ErrorCancel.
                    if (IsAborted() || IsCanceled())
                    {
                        result = ResultCode.ErrorCancel;
                        break;
                    }
                    lock (DictationQueue.SyncRoot)
                    {
                        if (DictationQueue.Count == 0)
                        {
                            break;
                        }
                        // previousDict keeps the dictation handled before; both fields change
                        // together under the queue lock.
                        previousDict = currentDict;
                        currentDict = (AdaptationItem)DictationQueue.Dequeue();
                    }

                    uint dicSource;
                    UserMapping(out dnsSpeakerName, out dicSource, out dnsSpeakerTopic);
                    string effectiveDir = GetEffectiveSpeakerDirectory();
                    // A missing profile marks this dictation done at 100 with NoDragonProfile, and
                    // the loop moves on.
                    if (!IsSpeakerAvailable(zalmeroEngine, dnsSpeakerName, effectiveDir))
                    {
                        FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentDict.randomFolder, 100, (int)BackgroundVRResultCode.NoDragonProfile, DateTime.Now, "", 0);
                        continue;
                    }
                    try
                    {
                        // For each dictation the profile is opened, a new vocabulary tool works on
                        // it and is released, and the speaker is saved; 100 with code 0 is
                        // reported only after the save.
                        OpenSpeaker(zalmeroEngine, effectiveDir, dnsSpeakerName, dnsSpeakerTopic, dicSource);

                        vocTools = new TorlaNo.VocabularyTools();
                        vocTools.OnStart += vocTools_OnStart;
                        vocTools.OnProgress += vocTools_OnProgress;
                        vocTools.OnFinish += vocTools_OnFinish;
                        vocTools.Initialize(effectiveDir + @"\" + dnsSpeakerName, dnsSpeakerTopic);
                        vocTools.Uninitialize();
                        // Clearing vocTools after a normal release leaves EndProcess to release
                        // only a tool left over from an exception.
                        vocTools = null;
                        zalmeroEngine.SpeakerSave();
                        FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentDict.randomFolder, 100, 0, DateTime.Now, "", 0);
                    }
                    catch (Exception ex)
                    {
                        VRLog.Output(VRLog.LogType.Error, mb, ex.Message);
                        // A failure on one dictation is reported against that dictation and the
                        // loop continues; COM errors add their hex code through
                        // createErrorMessage.
                        string message = (ex is COMException) ? createErrorMessage(((COMException)ex).ErrorCode, ex.Message) : createErrorMessage(ex.Message);
                        FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentDict.randomFolder, 100, (int)BackgroundVRResultCode.CouldNotLoadDragonUserProfile, DateTime.Now, message, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-dictation try, such as creating or registering the
                // engine, end the loop with UNEXPECTED_ERROR.
                VRLog.Output(VRLog.LogType.Error, mb, ex.Message);
                result = ResultCode.UNEXPECTED_ERROR;
            }
            finally
            {
                // EndProcess runs on every path, releasing a left-over tool, closing the speaker
                // and unregistering the engine.
                EndProcess(zalmeroEngine, vocTools);
            }

            // A cancel sends an extra notice with an empty folder; the finish notice after it is
            // sent for every result.
            if (result == ResultCode.ErrorCancel)
            {
                FileOperation.Instance.Processor.NotifyAdaptProgressItem("", 100, (int)result, DateTime.Now, "", 0);
            }
            FileOperation.Instance.Processor.NotifyVocAdaptFinish(null, 100, (int)result, DateTime.Now, "", 0);
            VRLog.Output(VRLog.LogType.Info, mb, "Out");
            AfterProcess(this);
        }
        #endregion

        #region UtilityFunctions
        /// <summary>
        /// Each cleanup step has its own try, so a failing Uninitialize still lets the speaker
        /// close. A failing close, however, skips UnRegister, since both are in the same try.
        /// </summary>
        private void EndProcess(ZalmeroEngineControl ZalmeroEngineCtrl, TorlaNo.TorlaNo vocTools)
        {
            if (null != vocTools)
            {
                try
                {
                    VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "EndProcess", "vocTools.Uninitialize()");
                    vocTools.Uninitialize();
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "VocAdaptationCommand", "EndProcess", ex.Message);
                }
            }

            if (null != ZalmeroEngineCtrl)
            {
                //9.5から追加
                try
                {
                    VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "EndProcess", "ZalmeroEngineCtrl.SpeakerClose()");
                    CloseSpeaker(ZalmeroEngineCtrl);
                    VRLog.Output(VRLog.LogType.Info, "VocAdaptationCommand", "EndProcess", "ZalmeroEngineCtrl.UnRegister(false)");
                    ZalmeroEngineCtrl.UnRegister(false);
                    ZalmeroEngineCtrl = null;
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "VocAdaptationCommand", "EndProcess", ex.ToString());
                }
            }
        }

        private string createErrorMessage(int eCode, string eMessage)
        {
            // The code is written as upper-case hex in two's complement, so -2147467259 becomes
            // 80004005 and the result is " (" plus the glossary text, ":0x80004005)", a line break
            // and the message.
            string strErrorCode = String.Format("{0:X}", eCode);
            string strError = Glossary.GetString(GlossaryIndex.ERROR_CODE);
            return " (" + strError + ":0x" + strErrorCode + ")" + Environment.NewLine + eMessage;
        }

        private string createErrorMessage(string eMessage)
        {
            // Without a code, only " : " and the message are returned.
            return " : " + eMessage;
        }
        #endregion
        /// <summary>
        /// Intentionally empty: progress goes out through NotifyAdaptProgressItem from the
        /// vocabulary tool events and ThreadFunc.
        /// </summary>
        public override void UpdateProgressNotify()
        {
        }
    }
}
