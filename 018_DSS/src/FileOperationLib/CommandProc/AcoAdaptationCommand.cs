/*
 * Runs acoustic adaptation of speech profiles on a dedicated STA thread. Start creates the control
 * handles and the thread, and ThreadFunc then drains a synchronized queue of AdaptationItem
 * objects one at a time. UpdateDictationList can replace the pending items while the thread is
 * running. For each item, progress is reported against the item's random folder at 0, 40, 80 and
 * 100 percent. Cancel sets the second control handle, and the loop checks IsAborted and IsCanceled
 * before taking each item. Once the queue is empty or the loop is stopped, the engine objects are
 * released, completion is reported, and AfterProcess runs.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Data;
using System.Collections;
using System.Xml.XPath;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using DSS;
using DSS.DictationLib;
using DSS.FileOperationLib.Log;
using RichTextFormat;
using DNSTools;

using DSS.FolderLib;
using DSS.DssFormat;
using DSS.UtilityLib;
using DSS.GUIResourceLib;
using DSS.FileOperationLib;
using OptionManagement;

namespace DSS.FileOperationLib.CommandProc
{
	internal sealed partial class AcoAdaptationCommand : CommandBase
	{
		#region 内部クラス定数群

		/// <summary>
		/// Label passed as the class name to Logging.Debug in Cancel.
		/// </summary>
		private const string className = "BackgroundVRCommand";

		#region ##－##－#### The generator added the structs. ####－##－##
		/// <summary>
		/// Pairs a command id with optional parameters; the speaker event handlers put one of these
		/// onto DragonQueue, always with null parameters.
		/// </summary>
		public struct dnsmessage
		{
			public DNSCommandList commandID;
			public object parms;

			public dnsmessage(DNSCommandList pCommandID, object Parametaers)
			{
				this.commandID = pCommandID;
				this.parms = Parametaers;
			}
		}
		
		/// <summary>
		/// Pairs a status text with a numeric progress value.
		/// </summary>
		public struct ProgressObj
		{
			public string progressStatus;
			public int progress;

			public ProgressObj(string pStatus, int prog)
			{
				this.progressStatus = pStatus;
				this.progress = prog;
			}
		}
		#endregion ##－##－#### The generator added the structs. ####－##－##

		/// <summary>
		/// Command ids carried by dnsmessage; the handlers in this class enqueue only
		/// SpeakerChanged and SpeakeClosing.
		/// </summary>
		public enum DNSCommandList
		{
			// ##－##－#### The generator added item. ####－##－##
			SpeakerChanged = 1,					//スピーカー切り替え

			TrainingUser = 2,					//トレーニングの開始
			TrainingModeUserChanged = 3,		//ユーザ切り替え
			CheckIsTrained = 4,					//ユーザのトレーニング状態を問い合わせ
			Progress = 5,						//学習進捗
			TranscriptionFinished = 6,			//音声認識完了通知

			SpeakeClosing = 7,						//スピーカーのクローズ

		}

		#endregion

		#region ##－##－#### The generator added the fields. ####－##－##
		/// <summary>
		/// Created unsignalled in Start; IsDNSMessage polls it and resets it under waitDNSSync, so
		/// each signal is consumed only once.
		/// </summary>
		private ManualResetEvent waitDNSHandle;
		private object waitDNSSync = new object();

		/// <summary>
		/// Created unsignalled in Start and set by NotifyVRManagerCleanUpFinish while holding
		/// vrEditorCleanUpSync.
		/// </summary>
		private ManualResetEvent waitVRManagerCleanUpHandle;
		private object vrEditorCleanUpSync = new object();

		/// <summary>
		/// バックグラウンドスレッドとのメッセージバッファ。
		/// </summary>
		/// <remarks>先入れ先出しバッファとして動作する。</remarks>
		private Queue DragonQueue;
		/// <summary>
		/// Holds pending AdaptationItem objects in order. Multi-step operations also lock SyncRoot
		/// so that clear-and-refill and count-then-dequeue cannot interleave.
		/// </summary>
		private Queue DictationQueue;

		#endregion ##－##－#### The generator added the fields. ####－##－##
		/// <summary>
		/// 音声認識設定
		/// </summary>
		private CfgWfVRDragonDM configDM = null;
		/// <summary>
		/// Loaded in ThreadFunc; UserMapping reads configDM for the Standard module and configTM
		/// for the TranscriptionModule.
		/// </summary>
		private CfgWfVRDragonTM configTM = null;

		/// <summary>
		/// Filled from the engine's roaming options after the engine is registered in ThreadFunc.
		/// </summary>
		private string roamingDirectory = "";
		private string roamingCacheDirectory = "";

		/// <summary>
		/// Extracts the plain text of an item's accurate document into a temporary text file, which
		/// becomes the correction text.
		/// </summary>
		private RichTextDocumentBuilder _oRichTextBuilder = new RichTextDocumentBuilder();

		/// <summary>
		/// Holds the master roaming directory when roaming is on, otherwise the engine's own
		/// SpeakerDirectory.
		/// </summary>
		private string speakerDirectory = "";

		private CfgWfAuthor _configAuthor = null;
		/// <summary>
		/// Captured in Start before the thread runs, so UserMapping already sees it on the worker
		/// thread.
		/// </summary>
		private ModuleType myModuleType;

		private bool roamingMode;
		/// <summary>
		/// True only when a background configuration exists and its uiEnableNoiceCancel equals 1;
		/// the converter then uses NC1 instead of NONE.
		/// </summary>
		private bool noiseCancel;

		/// <summary>
		/// Reference to the source dictation of the item being processed; rebuilt for each item.
		/// </summary>
		private DictationReference currentDict;

		/// <summary>
		/// Item currently being adapted, read by UserMapping and by the progress helper;
		/// previousAdaptItem keeps the item processed before it.
		/// </summary>
		private AdaptationItem currentAdaptItem;
		private AdaptationItem previousAdaptItem;

		/// <summary>
		/// Set to true just before a speaker select or close, so that exactly one following
		/// SpeakerChanged event is forwarded; cleared when that event is consumed or the engine
		/// call fails.
		/// </summary>
		private bool isSpeakerChanged; 

		/// <summary>
		/// Passes the command type, the start time and a one-second span to the base class; both
		/// queues are wrapped as synchronized before any thread exists.
		/// </summary>
		internal AcoAdaptationCommand(DateTime started)
			: base(AsyncCommand.StartAcoAdaptation, started, new TimeSpan(0, 0, 0, 1))
		{
			VRLog.Output(VRLog.LogType.Info, "AcoAdaptationCommand", "AcoAdaptationCommand()", "created");

			#region ##－##－#### The generator added the initialization codes. ####－##－##
			/// バックグラウンドスレッドとのメッセージバッファ
			DragonQueue = Queue.Synchronized(new Queue());
			DictationQueue = Queue.Synchronized(new Queue());

			#endregion ##－##－#### The generator added the initialization codes. ####－##－##
		}

		/// <summary>
		/// Replaces the pending items instead of appending to them, and keeps duplicates as given.
		/// An empty list leaves the queue empty, so the worker ends at its next check; the item
		/// already dequeued still finishes.
		/// </summary>
		public void UpdateDictationList(List<AdaptationItem> itemList)
		{
			VRLog.Output(VRLog.LogType.Info, "AcoAdaptationCommand", "UpdateDictationList", "Item list update called");
			lock (DictationQueue.SyncRoot)
			{
				// 積んであった古いデーターを消去して、新しい方を積む
				DictationQueue.Clear();			

				foreach (AdaptationItem item in itemList)
				{
					DictationQueue.Enqueue(item);
				}
				VRLog.Output(VRLog.LogType.Info, "AcoAdaptationCommand", "UpdateDictationList", "Item list updated");
			}
		}
		
		/// <summary>
		/// Returns false when a thread already exists, so each command instance can start only
		/// once; the handles are created before the thread so Cancel and IsDNSMessage have objects
		/// to act on.
		/// </summary>
		public bool Start(object parem, bool foreground)
		{
			if (myCommandThread != null) return false;
			Logging.Debug(
				MethodBase.GetCurrentMethod(),
				Logging.Args(parem, foreground)
				);

			#region ##－##－#### The generator added the processing codes. ####－##－##
			waitDNSHandle = new ManualResetEvent(false);
			waitVRManagerCleanUpHandle = new ManualResetEvent(false);

			// Control handles used by the base class; index 1 is the one Cancel sets.
			waitHandles = new ManualResetEvent[2];

			/// コマンドの制御用にハンドルを作る
			for (int i = 0; i < 2; i++)
			{
				waitHandles[i] = new ManualResetEvent(false);
			}

			myModuleType = FileOperation.Instance.Processor.MyModuleType;
			myCommandThread = new Thread(ThreadFunc);
			myCommandThread.Name = "AcoAdaptationCommand - ThreadFunc";
			// With foreground false the thread becomes a background thread and does not keep the
			// process alive.
			myCommandThread.IsBackground = !foreground;
			// The apartment state must be set before Thread.Start; the engine COM objects are
			// created on this thread inside ThreadFunc.
			myCommandThread.SetApartmentState(ApartmentState.STA);

			try
			{
				myCommandThread.Start(parem);
			}
			catch (Exception ex)
			{
				// If the thread cannot start, the failure is logged, Terminate runs, and the
				// caller gets false.
				VRLog.Output(VRLog.LogType.Info, MethodBase.GetCurrentMethod(), ex.Message);
				Logging.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
				Terminate();
				return false;
			}
			#endregion ##－##－#### The generator added the processing codes. ####－##－##
			return true;
		}

		/// <summary>
		/// WaitOne with a zero timeout polls without blocking; resetting right away consumes the
		/// signal. Any exception is swallowed and the result is false.
		/// </summary>
		internal bool IsDNSMessage()
		{
			bool dnsMessaged = false;
			lock(waitDNSSync)
			{
				try{
					dnsMessaged = waitDNSHandle.WaitOne(0,false);

					if(dnsMessaged)
						waitDNSHandle.Reset();
				}catch(Exception){}
			}
			
			return dnsMessaged;
		}

		/// <summary>
		/// Errors from setting the handle are logged and are not passed to the caller.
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
					VRLog.Output(VRLog.LogType.Error, method, ex.Message);
				}
			}
		}

		/// <summary>
		/// Only raises the cancel handle. The dictation in progress runs to its end, and the loop
		/// stops before dequeuing the next item.
		/// </summary>
		public void Cancel()
		{
			Logging.Debug(
				className,
				"Cancel",
				Logging.Args()
				);

			VRLog.Output(VRLog.LogType.Info, "AcoAdaptationCommand", "Cancel" , " In ");

			#region ##－##－#### The generator added the processing codes. ####－##－##
			lock(waitSync)
			{
				try{
					// コマンドの中断
					waitHandles[1].Set();
				}
				catch(Exception e)
				{
					VRLog.Output(VRLog.LogType.Error, "AcoAdaptationCommand", "Cancel" , e.Message);
				}
			}
			#endregion ##－##－#### The generator added the processing codes. ####－##－##
		}

		/// <summary>
		/// Returns false when the directory does not exist. Otherwise it compares each name the
		/// engine lists in that directory with an exact, case-sensitive Equals, so names that
		/// differ only in case do not match.
		/// </summary>
		private bool IsSpeakerAvailable(ZalmeroEngineControl ZalmeroEngineControl1, string speakerName, string effctveDir)
		{
			VRLog.Output(VRLog.LogType.Info, MethodBase.GetCurrentMethod(), "get_SpeakersInDirectory: " + effctveDir);

			if (Directory.Exists(effctveDir))
			{
				foreach(object element in ZalmeroEngineControl1.get_SpeakersInDirectory(effctveDir))
				{
					if(((string)element).Equals(speakerName)) return true;
				}
			}
			return false;
		}
		/// <summary>
		/// For単一ファイルの場合
		/// 発話者情報の解決
		/// </summary>
		/// <param name="speakerName"></param>
		/// <param name="bkDicSrc"></param>
		/// <param name="topic"></param>
		/// <returns></returns>
		private bool UserMapping(out string speakerName, out uint bkDicSrc, out string topic)
		{
			VRLog.Output(VRLog.LogType.Info, MethodBase.GetCurrentMethod(), "in");

			speakerName = currentAdaptItem.author;
			bkDicSrc = 0;
			topic = "";

			ArrayList mappingList;

			if (myModuleType == ModuleType.Standard && configDM != null)
			{
				mappingList = configDM.cntMappingList;
			}
			else if (myModuleType == ModuleType.TranscriptionModule && configTM != null)
			{
				mappingList = configTM.cntMappingList;
			}
			else
			{
				return false;
			}

			if (mappingList.Count > 0)
			{
				foreach (CfgWfVRUserMapRule rule in mappingList)
				{
					if (rule.strAuthorID.Equals(currentAdaptItem.author))
					{
						speakerName = rule.strDnsProfile;
						bkDicSrc = rule.uiDicSourceBG;
						topic = rule.strVocabulary;

						return true;
					}
				}
			}

			VRLog.Output(VRLog.LogType.Info, MethodBase.GetCurrentMethod(), "Couldn't find a matching profile");
			return false;
		}

		/// <summary>
		/// Tries each default password in list order with DecryptTest and keeps the first one that
		/// gives NoError. If none works, the password is empty and the result of the last attempt
		/// is returned; an empty list gives Unknown. The adaptation folder path stays empty when no
		/// folder reference is available.
		/// </summary>
		private DssHeaderResult GetDecryptablePassword(string originalLocationFolderPath, string filePath, out string decryptablePassword)
		{
			decryptablePassword = string.Empty;

			string adaptationFolderPath = string.Empty;
			FolderReference folderReference;
			FileOperation.Instance.GetFolder(out folderReference, FolderType.Adaptation);
			if (folderReference != null && folderReference.TargetPath != null)
			{
				adaptationFolderPath = folderReference.TargetPath.PathIs;
			}


			List<string> passwords = null;
			FileOperation.Instance.Processor.GetDefaultDecryptPassword(adaptationFolderPath, originalLocationFolderPath, true, out passwords);

			DssHeaderResult result = DssHeaderResult.Unknown;
			foreach (string strPassword in passwords)
			{
				result = DssCryptMulti.DecryptTest(filePath, strPassword, false);

				if (result == DssHeaderResult.NoError)
				{
					decryptablePassword = strPassword;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Sets the flag before the select, so the change event that follows is forwarded. The
		/// profile path is effectiveDir, a backslash and speakerName, and bkDicSrc is cast straight
		/// to the engine's source enum. On failure the flag is cleared and the exception is
		/// rethrown to the per-item catch in ThreadFunc.
		/// </summary>
		private void OpenSpeaker(ZalmeroEngineControl zalmeroEngine, string effectiveDir, string speakerName, string speakerTopic, uint bkDicSrc)
		{
			MethodBase method = MethodBase.GetCurrentMethod();

			try
			{
				VRLog.Output(VRLog.LogType.Info, method, "SpeakerTopicDictationSourceSelect speaker: " + effectiveDir + @"\" + speakerName);
				VRLog.Output(VRLog.LogType.Info, method, "SpeakerTopicDictationSourceSelect topic : " + speakerTopic);
				VRLog.Output(VRLog.LogType.Info, method, "SpeakerTopicDictationSourceSelect dicSrc: " + bkDicSrc.ToString());

				isSpeakerChanged = true;

				zalmeroEngine.SpeakerTopicDictationSourceSelect(
									effectiveDir + "\\" + speakerName,
									speakerTopic,
									(ZalmeroDictationSourceConstants)bkDicSrc);

				VRLog.Output(VRLog.LogType.Info, method, "isDragonSpeakerChanged set to true");
			}
			catch

			{
				isSpeakerChanged = false;
				VRLog.Output(VRLog.LogType.Error, method, "isDragonSpeakerChanged set to false");
				throw;
			}
		}

		/// <summary>
		/// Same flag handling as OpenSpeaker, around SpeakerClose.
		/// </summary>
		private void CloseSpeaker(ZalmeroEngineControl zalmeroEngine)
		{
			MethodBase method = MethodBase.GetCurrentMethod();

			try
			{
				isSpeakerChanged = true;
				zalmeroEngine.SpeakerClose();

				VRLog.Output(VRLog.LogType.Info, method, "isDragonSpeakerChanged set to true");
			}
			catch
			{
				isSpeakerChanged = false;
				VRLog.Output(VRLog.LogType.Error, method, "isDragonSpeakerChanged set to false");
				throw;
			}
		}

		/// <summary>
		/// Forwards a change only when OpenSpeaker or CloseSpeaker armed the flag; clearing it
		/// first limits each engine call to one queued message.
		/// </summary>
		private void ZalmeroEngine_SpeakerChanged()
		{
			if (!isSpeakerChanged)
				return;

			isSpeakerChanged = false;
			VRLog.Output(VRLog.LogType.Info, "AcoAdaptationCommand", "ZalmeroEngine_SpeakerChanged" , "Speaker change event occurred.");

			dnsmessage wNotice;

			wNotice = new dnsmessage(DNSCommandList.SpeakerChanged, null);

			lock(DragonQueue.SyncRoot)
			{
				DragonQueue.Enqueue(wNotice);
			}
		}

		/// <summary>
		/// Unlike the change handler, queues a closing message for every event, with no flag check.
		/// </summary>
		private void ZalmeroEngine_SpeakerClosing()
		{
			VRLog.Output(VRLog.LogType.Info, "AcoAdaptationCommand", "ZalmeroEngine_SpeakerClosing", "Speaker Close event occurred.");

			dnsmessage wNotice;

			wNotice = new dnsmessage(DNSCommandList.SpeakeClosing, null);

			lock(DragonQueue.SyncRoot)
			{
				DragonQueue.Enqueue(wNotice);
			}
		}

		#region  ##0--Code.win32.STRUCTURE

		// ##－##－#### The generator added the methods. ####－##－##
		private void KillNatSpeakProc()
		{
			Process zalmeroProcess = this.GetProcessByName("natspeak");

			if (zalmeroProcess != null)
			{
				try
				{
					VRLog.Output(VRLog.LogType.Info, "AcoAdaptationCommand", "KillNatSpeakProc", "zalmeroProcess.Kill()");

					zalmeroProcess.Kill();
				}
				catch (Exception ex)
				{
					VRLog.Output(VRLog.LogType.Error, "AcoAdaptationCommand", "KillNatSpeakProc", ex.Message);
				}
			}
		}


		/// <summary>
		/// Returns the first match or null; any further processes with the same name are ignored.
		/// </summary>
		private Process GetProcessByName(string strProcessName)
		{
			Process[] allProcess = Process.GetProcessesByName(strProcessName);
			if (allProcess.Length > 0)
				return allProcess[0];
			else
				return null;
		}

		/// <summary>
		/// When roaming is off, the configured directory is returned even if it is missing. When
		/// roaming is on, the master directory is used if it exists, otherwise the local cache; for
		/// example, an unreachable master directory makes profiles load from the cache.
		/// </summary>
		private string GetEffectiveSpeakerDirectory()
		{
			if (!roamingMode) return speakerDirectory;

			// ローミングモードのとき
			else if (Directory.Exists(speakerDirectory))
				return speakerDirectory;
			else
				return roamingCacheDirectory;
		}

		#endregion

		/// <summary>
		/// Reports the percent for the current item's random folder with result 0, the status text,
		/// and 1 as the final argument; the final reports at 100 use 0 there instead.
		/// </summary>
		private void ZalmeroDictCustom1_MakeChanges(short percent, string StatusDescription)
		{
			VRLog.Output(VRLog.LogType.Info, "AcoAdaptationCommand", "ZalmeroDictCustom1_MakeChanges", "progress: " + percent.ToString());

			FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentAdaptItem.randomFolder, percent, 0, DateTime.Now, StatusDescription, 1);
		}

		/// <summary>
		/// Closes the speaker first and then unregisters. An exception in CloseSpeaker skips
		/// UnRegister but is only logged, so shutdown continues; a null control does nothing.
		/// </summary>
		private void EndProcess(ZalmeroEngineControl ZalmeroEngineCtrl)
		{
			if (ZalmeroEngineCtrl != null)
			{
				try
				{
					VRLog.Output(VRLog.LogType.Info, "AcoAdaptationCommand", "EndProcess", "ZalmeroEngineCtrl.SpeakerClose()");
					this.CloseSpeaker(ZalmeroEngineCtrl);

					VRLog.Output(VRLog.LogType.Info, "AcoAdaptationCommand", "EndProcess", "ZalmeroEngineCtrl.UnRegister(false)");
					ZalmeroEngineCtrl.UnRegister(false);

					ZalmeroEngineCtrl = null;
				}
				catch (Exception ex)
				{
					VRLog.Output(VRLog.LogType.Error, "AcoAdaptationCommand", "EndProcess", ex.Message);
				}
			}
		}

		/// <summary>
		/// Formats the code in hexadecimal: for example, eCode -2147467259 gives "80004005", so the
		/// result is " (label:0x80004005)" followed by a newline and the message.
		/// </summary>
		private string createErrorMessage(int eCode, string eMessage)
		{
			string strErrCode   = string.Format("{0:X}", eCode);
			string errCodeLabel = Glossary.GetString(4037);
			return " (" + errCodeLabel + ":0x" + strErrCode + ")" + Environment.NewLine + eMessage;
		}

		/// <summary>
		/// Adapts the acoustics of the queued dictations' authors, one dictation after the other:
		/// the dictation's audio is decrypted with the first password that opens it and converted
		/// for the engine, the author's speech profile (through the user mapping) is opened, the
		/// audio is transcribed and corrected to the text of the dictation's accurate document, and
		/// the profile is saved, which adapts it. Progress is reported against the dictation's
		/// random folder; a cancel stops before the next dictation.
		/// </summary>
		public sealed override void ThreadFunc(object param)
		{
			MethodBase mb = MethodBase.GetCurrentMethod();
			VRLog.Output(VRLog.LogType.Info, mb, "In");
			// A missing parameter or dictation list ends the thread through AfterProcess without a
			// completion notification.
			DSS.FileOperationLib.CommandParams.AdaptationParam adaptationParam = param as DSS.FileOperationLib.CommandParams.AdaptationParam;
			if (adaptationParam == null || adaptationParam.DictationList == null)
			{
				VRLog.Output(VRLog.LogType.Error, mb, "param == null");
				AfterProcess(this);
				return;
			}
			UpdateDictationList(adaptationParam.DictationList);

			IOptionManager optionManager = FileOperation.Instance.Processor.MyOptionmanager;
			optionManager.GetCfgWfVRDragonDM(out configDM);
			optionManager.GetCfgWfVRDragonTM(out configTM);
			optionManager.GetCfgWfAuthor(out _configAuthor);
			CfgWfVRBackground configBackground;
			optionManager.GetCfgWfVRBackground(out configBackground);
			// The noise-cancel choice is read once here and applies to every item in this run.
			noiseCancel = configBackground != null && configBackground.uiEnableNoiceCancel == 1;

			// Per-item wave and text files go in this folder under random names, so items never
			// collide.
			string tempFolder = Path2.Combine(Path.GetTempPath(), "Minoza\\dns");
			ResultCode result = ResultCode.SUCCESS;
			ZalmeroEngineControl zalmeroEngine = null;
			ZalmeroDictCustom zalmeroDictCustom = null;
			try
			{
				Directory.CreateDirectory(tempFolder);
				zalmeroEngine = new ZalmeroEngineControl();
				zalmeroEngine.Register(null);
				// The roaming options are read only after Register on the engine control.
				roamingMode = Convert.ToBoolean(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionRoamingUserOn));
				roamingDirectory = Convert.ToString(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionMasterUserDirectory));
				roamingCacheDirectory = Convert.ToString(zalmeroEngine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionLocalCacheDirectory));
				speakerDirectory = roamingMode ? roamingDirectory : zalmeroEngine.SpeakerDirectory;
				zalmeroDictCustom = new ZalmeroDictCustom();
				zalmeroDictCustom.Register(null);

				while (true)
				{
					// Checked before each item, so a cancel leaves the remaining items unprocessed
					// and produces the ErrorCancel summary below.
					if (IsAborted() || IsCanceled())
					{
						result = ResultCode.ErrorCancel;
						break;
					}
					// The count check and the dequeue stay together under SyncRoot so a concurrent
					// UpdateDictationList cannot empty the queue between them.
					lock (DictationQueue.SyncRoot)
					{
						if (DictationQueue.Count == 0)
						{
							break;
						}
						previousAdaptItem = currentAdaptItem;
						currentAdaptItem = (AdaptationItem)DictationQueue.Dequeue();
					}
					ZalmeroDictCustom1_MakeChanges(0, currentAdaptItem.dictationPath);

					string speakerName;
					uint dicSource;
					string topic;
					// Whether or not a rule matched, speakerName holds a name to look up: the
					// mapped profile or the author.
					UserMapping(out speakerName, out dicSource, out topic);
					string effectiveDir = GetEffectiveSpeakerDirectory();
					if (!IsSpeakerAvailable(zalmeroEngine, speakerName, effectiveDir))
					{
						// No temporary files exist yet at this point; the item is reported
						// finished with NoDragonProfile and the loop moves on.
						FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentAdaptItem.randomFolder, 100, (int)BackgroundVRResultCode.NoDragonProfile, DateTime.Now, "", 0);
						continue;
					}

					string baseName = Path.Combine(tempFolder, Path.GetRandomFileName());
					string wavePath = baseName + ".wav";
					string textPath = baseName + ".txt";
					try
					{
						string password;
						DssHeaderResult passwordResult = GetDecryptablePassword(currentAdaptItem.folder, currentAdaptItem.dictationPath, out password);
						WorkItemProperties sourceItem = new WorkItemProperties();
						sourceItem.FolderPath = Path.GetDirectoryName(currentAdaptItem.dictationPath);
						sourceItem.FileName = Path.GetFileName(currentAdaptItem.dictationPath);
						currentDict = new DictationReference(sourceItem);
						WorkItemProperties waveItem = new WorkItemProperties();
						waveItem.FolderPath = tempFolder;
						waveItem.FileName = Path.GetFileName(wavePath);
						ResultCode convertResult;
						using (DSS.PlayerLib.FormatConverter converter = new DSS.PlayerLib.FormatConverter())
						{
							// The password is passed only when the decrypt test succeeded,
							// otherwise null. The output is 16-bit linear PCM, and the converter
							// settings are applied only after Preparation succeeds.
							convertResult = converter.Preparation(new DictationReference(waveItem), currentDict, passwordResult == DssHeaderResult.NoError ? password : null, AudioFormat.LPCM16_22);
							if (convertResult == ResultCode.SUCCESS)
							{
								// Instruction comments and verbal comments are removed from the
								// audio; the converter is disposed before the result is checked.
								converter.ExcludeInstructionComment = true;
								converter.DeleteVerbalComment = true;
								converter.NoiseCancelSetting = noiseCancel ? DSS.PlayerLib.NCParam.NC1 : DSS.PlayerLib.NCParam.NONE;
								convertResult = converter.Start(true);
							}
						}
						if (convertResult != ResultCode.SUCCESS)
						{
							// The conversion result code becomes the item's result; continue still
							// runs the finally block, so the temporary files are removed.
							FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentAdaptItem.randomFolder, 100, (int)convertResult, DateTime.Now, "", 0);
							continue;
						}
						ZalmeroDictCustom1_MakeChanges(40, currentAdaptItem.dictationPath);

						string correctText = string.Empty;
						// If text extraction fails, the correction text stays empty.
						if (_oRichTextBuilder.GetTextData(currentAdaptItem.accDocument, textPath) == RichTextFormat.ResultCode.Success)
						{
							correctText = File.ReadAllText(textPath);
						}

						// The profile is opened, the dictation state reset and the audio
						// transcribed. The recognized range from 0 to its length is then replaced
						// with the correct text, and that correction is what the profile learns
						// from.
						OpenSpeaker(zalmeroEngine, effectiveDir, speakerName, topic, dicSource);
						zalmeroDictCustom.Reset();
						zalmeroDictCustom.TranscribeFile(wavePath);
						string recognized = string.Empty;
						zalmeroDictCustom.TextGet(ref recognized, null, null);
						zalmeroDictCustom.TextSet(correctText, 0, recognized.Length);
						ZalmeroDictCustom1_MakeChanges(80, currentAdaptItem.dictationPath);
						// Saving stores the adapted profile; it is closed before the next item
						// opens its own.
						zalmeroEngine.SpeakerSave();
						CloseSpeaker(zalmeroEngine);
						FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentAdaptItem.randomFolder, 100, 0, DateTime.Now, "", 0);
					}
					catch (Exception ex)
					{
						// COM errors include their code in hexadecimal, others only the message.
						// Every exception in this block is reported for the item as
						// CouldNotLoadDragonUserProfile.
						string message = (ex is COMException) ? createErrorMessage(((COMException)ex).ErrorCode, ex.Message) : " : " + ex.Message;
						VRLog.Output(VRLog.LogType.Error, mb, message);
						FileOperation.Instance.Processor.NotifyAdaptProgressItem(currentAdaptItem.randomFolder, 100, (int)BackgroundVRResultCode.CouldNotLoadDragonUserProfile, DateTime.Now, message, 0);
					}
					finally
					{
						// Runs on success, failure and continue alike, deleting whichever
						// temporary files were created.
						foreach (string tempFile in new string[] { wavePath, textPath })
						{
							if (File.Exists(tempFile))
							{
								File.Delete(tempFile);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An error outside the per-item handling ends the whole loop with
				// UNEXPECTED_ERROR.
				VRLog.Output(VRLog.LogType.Error, mb, ex.Message);
				result = ResultCode.UNEXPECTED_ERROR;
			}
			finally
			{
				// The dictation object is unregistered before the engine's speaker is closed and
				// the engine unregistered.
				if (zalmeroDictCustom != null)
				{
					zalmeroDictCustom.UnRegister();
				}
				EndProcess(zalmeroEngine);
			}

			if (result == ResultCode.ErrorCancel)
			{
				// A cancel adds a progress report with an empty folder, which carries the cancel
				// result rather than an item's.
				FileOperation.Instance.Processor.NotifyAdaptProgressItem("", 100, (int)result, DateTime.Now, "", 0);
			}
			// Sent for every run that passed the parameter check, whatever the result.
			FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, result, null);
			VRLog.Output(VRLog.LogType.Info, mb, "Out");
			AfterProcess(this);
		}

		/// <summary>
		/// Left empty; progress is pushed directly through NotifyAdaptProgressItem.
		/// </summary>
		public sealed override void UpdateProgressNotify()
		{
		}
	}
}
