/*
 * Runs a background command that adds words to speech profiles through the Zalmero engine and the
 * TorlaNo vocabulary tools. Start creates the wait handles and launches ThreadFunc on an STA
 * thread. ThreadFunc reads the user-mapping options, resolves each author to a profile and
 * directory, opens it, feeds it that author's words, saves, then releases the engine and reports
 * completion. Cancel sets a handle that ThreadFunc checks between authors. When the engine's
 * speaker handlers here are invoked, they queue dnsmessage entries, and the isSpeakerChanged flag
 * set by OpenSpeaker and CloseSpeaker decides whether a speaker change is queued.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using RichTextFormat;
using DSS.GUIResourceLib;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;
using OptionManagement;

using DNSTools;
using System.Collections.Generic;
using DSS.FileOperationLib.CommandParams;

namespace DSS.FileOperationLib.CommandProc
{
	sealed internal partial class VocExtentionCommand : CommandBase
	{
		private const string className = "VocExtentionCommand";
		/// <summary>
		/// Created in Start and read by IsDNSMessage, which consumes its signal; nothing in this
		/// class sets it.
		/// </summary>
		private ManualResetEvent waitDNSHandle;
		/// <summary>
		/// Built as a synchronized wrapper in the constructor; the enqueueing handlers also lock
		/// SyncRoot around each Enqueue.
		/// </summary>
		private Queue DragonQueue;
		
		/// <summary>
		/// Filled by ThreadFunc from the option manager; UserMapping reads only the one matching
		/// myModuleType, so the other may stay unused.
		/// </summary>
		private CfgWfVRDragonDM configDM;
		private CfgWfVRDragonTM configTM;
		private ModuleType myModuleType;

		private RichTextDocumentBuilder _oRichTextBuilder = new RichTextDocumentBuilder();

		/// <summary>
		/// Pairs a status text with a progress number.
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
		/// These three, and speakerDirectory, are read from the engine in ThreadFunc before any
		/// author is handled, and GetEffectiveSpeakerDirectory depends on them.
		/// </summary>
		private bool roamingMode = false;
		private string roamingDirectory = "";
		private string roamingCacheDirectory = "";

		private string speakerDirectory = "";
		/// <summary>
		/// Serializes the test-and-reset in IsDNSMessage so two callers cannot both see the same
		/// signal.
		/// </summary>
		private object waitDNSSync = new object();

		private DictationReference currentDict = null;

		/// <summary>
		/// Gate for ZalmeroEngine_SpeakerChanged: only a change that follows OpenSpeaker or
		/// CloseSpeaker produces a queue entry, and the handler clears the flag, so one open yields
		/// at most one message.
		/// </summary>
		private bool isSpeakerChanged = false;

		/// <summary>
		/// Passes the command kind, start time and a one-second TimeSpan to the base.
		/// </summary>
		internal VocExtentionCommand(DateTime started)
			: base(AsyncCommand.StartVocExtention, started, new TimeSpan(0, 0, 0, 1))
		{
			VRLog.Output(
				VRLog.LogType.Info,
				className, "VocExtentionCommand()", "created");
			DragonQueue = Queue.Synchronized(new Queue());
		}

		/// <summary>
		/// Returns false when a command thread already exists, so a second Start on the same
		/// instance does nothing.
		/// </summary>
		public bool Start(object parem, bool foreground)
		{
			if (myCommandThread != null)
				return false;
            Logging.Debug(
				className,
				"Start",
				Logging.Args(parem, foreground));
            VRLog.Output(
				VRLog.LogType.Info,
				className,
				"Start",
				"In");
			// Handles are created before the thread starts so Cancel and IsDNSMessage have objects
			// to signal from then on; one ManualResetEvent is made per WaitHandleKind value.
			waitDNSHandle = new ManualResetEvent(false);
			waitHandles = new ManualResetEvent[(int)WaitHandleKind.WaitHandleNum];
			for (int i = 0; i < (int)WaitHandleKind.WaitHandleNum; i++)
				waitHandles[i] = new ManualResetEvent(false);
            
			myModuleType = FileOperation.Instance.Processor.MyModuleType;
			myCommandThread = new Thread(new ParameterizedThreadStart(ThreadFunc));
			myCommandThread.Name = "VocExtentionCommand - ThreadFunc";
			// A foreground request keeps the process alive until the thread ends; otherwise it is
			// a background thread.
			myCommandThread.IsBackground = !foreground;
			// Apartment state must be set before Start; the engine and vocabulary tools are
			// created on this thread.
			myCommandThread.SetApartmentState(ApartmentState.STA);
			try
			{
				myCommandThread.Start(parem);
			}
			catch (Exception ex)
			{
				VRLog.Output(
					VRLog.LogType.Error,
					className, "Start", ex.Message);
                Logging.Error(
					className, "Start", string.Empty, ex);
				// If the thread cannot start, the command is terminated and false is returned
				// rather than leaving a half-started command.
				Terminate();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Non-blocking poll: WaitOne(0) returns at once, and a set handle is reset in the same
		/// lock, so each signal is reported true exactly once. If Start has not run, the null
		/// handle throws, the error is logged and false is returned.
		/// </summary>
		internal bool IsDNSMessage()
		{
			bool ret = false;

			lock(waitDNSSync)
			{
				try
				{
					ret = waitDNSHandle.WaitOne(0, false);
					if (ret == true)
					{
						waitDNSHandle.Reset();
					}
				}
				catch (Exception ex)
				{
					VRLog.Output(VRLog.LogType.Error,
						className, "IsDNSMessage", ex.Message);
				}
			}
			return ret;
		}

		/// <summary>
		/// Only sets the Cancel handle; ThreadFunc sees it at the top of its author loop, so an
		/// author already in progress finishes first.
		/// </summary>
		public void Cancel()
		{
			Logging.Debug(
				className,
				"Cancel",
				Logging.Args());
			VRLog.Output(
				VRLog.LogType.Info,
				className,
				"Cancel",
				"In");
			lock(waitSync)
			{
				try
				{
					waitHandles[(int)WaitHandleKind.Cancel].Set();
				}
				catch (Exception ex)
				{
					VRLog.Output(
						VRLog.LogType.Error,
						className, "Cancel", ex.Message);
				}
			}
		}

        /// <summary>
        /// Returns false without asking the engine when the directory does not exist, so a missing
        /// roaming path counts as a missing profile.
        /// </summary>
        private bool IsSpeakerAvailable(
            ZalmeroEngineControl ZalmeroEngineControl1,
            string speakerName,
            string effctveDir)
        {
            VRLog.Output(VRLog.LogType.Info, 
                MethodBase.GetCurrentMethod(),
                $"get_SpeakersInDirectory: {effctveDir}");
            if (Directory.Exists(effctveDir) == false)
            {
                return false;
            }
            foreach (object sp in ZalmeroEngineControl1.get_SpeakersInDirectory(effctveDir))
            {
                string name = (string)sp;
                // The name match is exact and case-sensitive, so "Spk1" does not match "spk1".
                if (name.Equals(speakerName) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches the mapping list of the current module type and copies the first rule whose
        /// author ID equals authorID exactly. Returns false when the module's config is null, the
        /// list is empty or nothing matches.
        /// </summary>
        private bool UserMapping(string authorID, out string speakerName, out uint bkDicSource, out string topic)
        {
            VRLog.Output(VRLog.LogType.Info,
                MethodBase.GetCurrentMethod(), "in");
            // Outputs are defaulted first, so on false the caller gets dictation source 0, an
            // empty topic and an empty speaker name.
            bkDicSource = 0;
            topic = "";
            speakerName = "";

            ArrayList list;
            if (myModuleType == ModuleType.DictationModule
                 && configDM != null)
            {
                list = configDM.cntMappingList;
            }
            else if (myModuleType == ModuleType.TranscriptionModule
                 && configTM != null)
            {
                list = configTM.cntMappingList;
            }
            else
            {
                return false;
            }
            if (list.Count > 0)
            {
                foreach (CfgWfVRUserMapRule m in list)
                {
                    if (m.strAuthorID.Equals(authorID) == true)
                    {
                        bkDicSource = m.uiDicSourceBG;
                        speakerName = m.strDnsProfile;
                        topic = m.strVocabulary;
                        return true;
                    }
                }
            }
            VRLog.Output(VRLog.LogType.Info,
                MethodBase.GetCurrentMethod(), "No matching profile found");
            return false;
        }
        /// <summary>
        /// Selects the profile at effectiveDir joined with speakerName, e.g. "D:\Profiles" and
        /// "spk1" give "D:\Profiles\spk1". The uint source is cast through int to the engine's
        /// enum, so 0 becomes that enum's zero value.
        /// </summary>
        private void OpenSpeaker(
            ZalmeroEngineControl zalmeroEngine, 
            string effectiveDir,
            string speakerName, 
            string speakerTopic, 
            uint bkDicSrc)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            try
            {
                VRLog.Output(VRLog.LogType.Info, m, 
                    $"SpeakerTopicDictationSourceSelect speaker: {effectiveDir}\\{speakerName}");
                VRLog.Output(VRLog.LogType.Info, m, 
                    $"SpeakerTopicDictationSourceSelect topic : {speakerTopic}");
                VRLog.Output(VRLog.LogType.Info, m, 
                    $"SpeakerTopicDictationSourceSelect dicSrc: {bkDicSrc}");
                // Set before the selection so a SpeakerChanged notification caused by it finds the
                // flag true and is queued.
                isSpeakerChanged = true;
                zalmeroEngine.SpeakerTopicDictationSourceSelect(
                    $"{effectiveDir}\\{speakerName}",
                    speakerTopic, (ZalmeroDictationSourceConstants)(int)bkDicSrc);
                VRLog.Output(VRLog.LogType.Info, m,
                    "isDragonSpeakerChanged set to true");
                return;
            }
            catch
            {
                // On failure the flag is cleared so a later stray event is ignored, and the
                // exception is rethrown to ThreadFunc's outer handler.
                isSpeakerChanged = false;
                VRLog.Output(VRLog.LogType.Error, m,
                    "isDragonSpeakerChanged set to false");
                throw;
            }
        }
        /// <summary>
        /// Same flag handling as OpenSpeaker, but around SpeakerClose.
        /// </summary>
        private void CloseSpeaker(ZalmeroEngineControl zalmeroEngine)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            try
            {
                isSpeakerChanged = true;
                zalmeroEngine.SpeakerClose();
                VRLog.Output(VRLog.LogType.Info, m,
                    "isDragonSpeakerChanged set to true");
                return;
            }
            catch
            {
                isSpeakerChanged = false;
                VRLog.Output(VRLog.LogType.Error, m,
                    "isDragonSpeakerChanged set to false");
                throw;
            }
        }
        private void ZalmeroEngine_SpeakerChanged()
        {
            if (isSpeakerChanged == false)
            {
                return;
            }
            isSpeakerChanged = false;

            VRLog.Output(VRLog.LogType.Info,
                className,
                "ZalmeroEngine_SpeakerChanged",
                "Event occured");

            dnsmessage dnsm = new dnsmessage(DNSCommandList.SpeakerChanged, null);
            lock (DragonQueue.SyncRoot)
            {
                DragonQueue.Enqueue(dnsm);
            }
            return;
        }

        /// <summary>
        /// Kills only the first process found with that name and logs, but does not rethrow, any
        /// failure.
        /// </summary>
        private void KillNatSpeakProc()
        {
            Process process = GetProcessByName("natspeak");
            if (process != null)
            {
                try
                {
                    VRLog.Output(VRLog.LogType.Info,
                        className,
                        "KillNatSpeakProc", "zalmeroProcess.Kill");
                    process.Kill();
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Info,
                        className,
                        "KillNatSpeakProc", ex.Message);
                }
            }
        }

        private Process GetProcessByName(string strProcessName)
        {
            Process[] processes = Process.GetProcessesByName(strProcessName);
            // Returns null when no process matches, and processes[0] when one or more do.
            return processes.Length > 0 ? processes[0] : null;
        }

        /// <summary>
        /// In roaming mode the master directory is used if it exists, else the local cache. Outside
        /// roaming mode this is the engine's own speaker directory.
        /// </summary>
        private String GetEffectiveSpeakerDirectory()
		{
			if (roamingMode)
			{
				if (Directory.Exists(speakerDirectory))
				{
					return speakerDirectory;
				}
				else
				{
					return roamingCacheDirectory;
				}
			}
			return speakerDirectory;
		}


		private string createErrorMessage(int eCode, string eMessage)
		{
			// Hex without padding: 255 becomes "FF", and a negative code such as -1 becomes
			// "FFFFFFFF".
			string errCodeStr = string.Format("{0:X}", eCode);

			string strTmp = Glossary.GetString(4037);
			// Builds " (" + the glossary text + ":0xFF)", then a newline and the message.
			return " (" + strTmp + ":0x" + errCodeStr + ")" + Environment.NewLine + eMessage;
		}

		private string createErrorMessage(string eMessage)
		{
            return " : " + eMessage;
		}

		/// <summary>
		/// Forwards Progress unchanged as the item's progress. JobEventType and ProgressMax do not
		/// enter the reported value.
		/// </summary>
		private void vocTools_OnProgress(short JobEventType, int Progress, int ProgressMax)
		{
			int p = Progress;
			VRLog.Output(
				VRLog.LogType.Info,
				className, "vocTools_OnProgress", "Progress " + p.ToString());
			FileOperation.Instance.Processor.NotifyVRProgressItem(currentDict, p, 0, DateTime.Now, "", 2);
		}

		/// <summary>
		/// Closes the speaker and then unregisters. If either throws, it is logged and swallowed,
		/// so this never raises out of ThreadFunc's finally; a failed close also skips UnRegister.
		/// </summary>
		private void EndProcess(ZalmeroEngineControl ZalmeroEngineCtrl)
		{
			if (ZalmeroEngineCtrl != null)
			{
				try
				{
					VRLog.Output(
						VRLog.LogType.Info,
						className, "EndProcess", "ZalmeroEngineCtrl.SpeakerClose()");
					CloseSpeaker(ZalmeroEngineCtrl);
					VRLog.Output(
						VRLog.LogType.Info,
						className, "EndProcess", "ZalmeroEngineCtrl.UnRegister(false)");
					ZalmeroEngineCtrl.UnRegister(false);
					ZalmeroEngineCtrl = null;
				}
				catch (Exception ex)
				{
					VRLog.Output(VRLog.LogType.Error,
						className, "EndProcess", ex.Message);
				}
			}
		}

		/// <summary>
		/// Unlike the SpeakerChanged handler, this queues a message on every call, with no flag
		/// check.
		/// </summary>
		private void ZalmeroEngine_SpeakerClosing()
		{
			VRLog.Output(
				VRLog.LogType.Info,
				className,
				"ZalmeroEngine_SpeakerClosing",
				"Speaker close event occurred.");

			dnsmessage dnsm = new dnsmessage(DNSCommandList.SpeakeClosing, null);
			lock (DragonQueue.SyncRoot)
			{
				DragonQueue.Enqueue(dnsm);
			}
			return;
		}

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
		/// <summary>
		/// Numbering starts at 1, so the later members are 2 through 7, and
		/// default(DNSCommandList), which is 0, matches no named member.
		/// </summary>
		public enum DNSCommandList
		{
			SpeakerChanged = 1,
			TrainingUser,
			TrainingModeUserChanged,
			CheckIsTrained,
			Progress,
			TranscriptionFinished,
			SpeakeClosing
		}

		/// <summary>
		/// Adds the listed words to the vocabularies of their authors' speech profiles: for each
		/// author (in the order the words come) the profile of the user mapping is opened, the
		/// vocabulary tools are initialized on its topic (rebuilding its language model, with
		/// progress reported), and each word is given its spoken form through the tools' vocabulary
		/// builder, which then saves the changes. A cancel stops before the next author.
		/// </summary>
		public sealed override void ThreadFunc(object param)
		{
			VRLog.Output(VRLog.LogType.Info, className, "ThreadFunc", "In");
			// A wrong type or a missing word list ends the command through AfterProcess without
			// sending the progress or completion notifications.
			DNSVocExtParm extParam = param as DNSVocExtParm;
			if (extParam == null || extParam.WordList == null)
			{
				VRLog.Output(VRLog.LogType.Error, className, "ThreadFunc", "param == null");
				AfterProcess(this);
				return;
			}

			IOptionManager optionManager = FileOperation.Instance.Processor.MyOptionmanager;
			optionManager.GetCfgWfVRDragonDM(out configDM);
			optionManager.GetCfgWfVRDragonTM(out configTM);

			// Distinct authors in first-seen order, e.g. words by A, B, A give [A, B], so each
			// profile is opened once.
			List<string> authors = new List<string>();
			foreach (DSS.UtilityLib.vocAdaptWord word in extParam.WordList)
			{
				if (!authors.Contains(word.author))
				{
					authors.Add(word.author);
				}
			}

			ResultCode result = ResultCode.SUCCESS;
			ZalmeroEngineControl zalmeroEngine = null;
			try
			{
				zalmeroEngine = new ZalmeroEngineControl();
				zalmeroEngine.Register(null);
				// The roaming options are read only after Register, because they come from the
				// registered engine.
				roamingMode = Convert.ToBoolean(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionRoamingUserOn));
				roamingDirectory = Convert.ToString(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionMasterUserDirectory));
				roamingCacheDirectory = Convert.ToString(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionLocalCacheDirectory));
				speakerDirectory = roamingMode ? roamingDirectory : zalmeroEngine.SpeakerDirectory;

				foreach (string author in authors)
				{
					// Checked before each author; a cancel overrides any earlier error with
					// ErrorCancel.
					if (IsAborted() || IsCanceled())
					{
						result = ResultCode.ErrorCancel;
						break;
					}
					string speakerName;
					uint dicSource;
					string topic;
					// Without a mapping the author name is used as the profile name, with an empty
					// topic and source 0.
					if (!UserMapping(author, out speakerName, out dicSource, out topic))
					{
						speakerName = author;
					}
					string effectiveDir = GetEffectiveSpeakerDirectory();
					if (!IsSpeakerAvailable(zalmeroEngine, speakerName, effectiveDir))
					{
						VRLog.Output(VRLog.LogType.Info, className, "ThreadFunc", "No speaker profile: " + speakerName);
						result = ResultCode.UNEXPECTED_ERROR;
						// A missing profile marks the result as an error but moves on to the next
						// author. result is never reset to SUCCESS, so any failure shows in the
						// final code.
						continue;
					}
					// An exception here is rethrown to the outer catch, which ends the loop for
					// all remaining authors.
					OpenSpeaker(zalmeroEngine, effectiveDir, speakerName, topic, dicSource);

					TorlaNo.VocabularyTools vocTools = new TorlaNo.VocabularyTools();
					vocTools.OnProgress += vocTools_OnProgress;
					try
					{
						// The profile path is built the same way as in OpenSpeaker, so the tools
						// work on the profile just selected.
						vocTools.Initialize(effectiveDir + @"\" + speakerName, topic);
						TorlaNo.IZalmeroVocabularyBuilder builder = (TorlaNo.IZalmeroVocabularyBuilder)vocTools.GetZalmeroSP();
						foreach (DSS.UtilityLib.vocAdaptWord word in extParam.WordList)
						{
							if (word.author == author)
							{
								// An empty or null spoken form falls back to the written form. The
								// whole list is scanned once per author, so n words and m authors
								// take n×m checks.
								builder.SetWordAlternateForm(word.writtenForm, string.IsNullOrEmpty(word.spokenForm) ? word.writtenForm : word.spokenForm);
							}
						}
						// The vocabulary changes are saved before the profile, and both run before
						// Uninitialize in the finally block.
						builder.SaveChanges();
						zalmeroEngine.SpeakerSave();
					}
					catch (Exception ex)
					{
						// A failure inside one author's vocabulary work is logged and the loop
						// continues with the next author.
						VRLog.Output(VRLog.LogType.Error, className, "ThreadFunc", ex.Message);
						result = ResultCode.UNEXPECTED_ERROR;
					}
					finally
					{
						// Runs for every author whose tools were created, even when Initialize or
						// the builder threw.
						vocTools.Uninitialize();
					}
				}
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, className, "ThreadFunc", ex.Message);
				result = ResultCode.UNEXPECTED_ERROR;
			}
			finally
			{
				// The engine is closed and unregistered whether the loop finished, broke on cancel
				// or threw.
				EndProcess(zalmeroEngine);
			}

			// Reports 100 with the final result code before the completion notice, then
			// AfterProcess ends the command.
			FileOperation.Instance.Processor.NotifyVRProgressItem(currentDict, 100, (int)result, DateTime.Now, "", 2);
			FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, result, null);
			VRLog.Output(VRLog.LogType.Info, className, "ThreadFunc", "Out");
			AfterProcess(this);
		}

		public sealed override void UpdateProgressNotify()
		{
		}
	}
}
