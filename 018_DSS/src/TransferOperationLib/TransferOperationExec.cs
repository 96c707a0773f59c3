/*
 * Runs each transfer on a background thread that Start launches. Start first sets the sending and
 * receiving flags under runLock, so only one transfer runs at a time. Run then sends by mail,
 * sends by FTP, receives by mail and receives by FTP, in that order. It counts items into the
 * shared sendReceiveStatusObject and reports every stage, so listeners can draw progress. The
 * volatile stopping flag, set by StopTransferOperation or Terminate, is checked between items, so
 * a transfer ends after the item in hand. Connections come from the mail and FTP profiles in the
 * OptionManager settings and are closed after each profile or item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using DSS.DictationLib;
using DSS.DSSLogger;
using DSS.FileOperationLib;
using DSS.FolderLib;
using OptionManagement;
using SOLLATRA.FTP;
using SOLLATRA.Mail;
using EnumDSSFTPResult = DSS.FTP.EnumDSSFTPResult;
using enumSystemType = DSS.FileOperationLib.SystemType;
using FolderType = DSS.FileOperationLib.FolderType;
using ModuleType = OptionManagement.ModuleType;

namespace DSS.TransferOperationLib
{
	/// <summary>
	/// Sends the dictations and documents waiting in the mail and FTP outboxes, and receives those
	/// sent to this user: by mail through SOLLATRAMail over the servers of a mail profile, by FTP
	/// through RalroVel to the servers of the FTP profiles. One transfer runs at a time, on a thread
	/// of its own, its stages reported through ChangeStatusbarSetting. Sent items go to the sent
	/// folders, received files to the folder GetRouting names (FileOperation does both). Received
	/// mails are kept in mailrecv.xml and received FTP files in ftpidx.xml, so none is received
	/// twice. Sending and receiving also run by themselves at the intervals of the send/receive
	/// settings (SRThread).
	/// </summary>
	public class TransferOperationExec
	{
		/// <summary>A mail that failed this many times in a row is left on the server and no longer tried.</summary>
		private const uint MaxReceiveFailures = 3;

		/// <summary>
		/// Set by the constructor and again by Initialize, so it holds the most recently built or
		/// initialized instance.
		/// </summary>
		public static TransferOperationExec myInstance;
		/// <summary>
		/// Shared progress counter for every transfer. Run clears it at the start, the send methods
		/// add to Total before sending, and Report reads it for each event.
		/// </summary>
		public static SendReceiveStatus sendReceiveStatusObject = new SendReceiveStatus();

		public event TransferEventHandler ChangeStatusbarSetting;

		private OptionManager optionManager;
		private ModuleType moduleType = ModuleType.DM;
		private SRThread automatic;
		private TransferMode automaticMode;
		/// <summary>
		/// Guards the check-and-set of sending and receiving in Start, so two callers cannot both
		/// find the instance idle.
		/// </summary>
		private readonly object runLock = new object();
		/// <summary>
		/// Volatile because the transfer thread clears these flags while other threads read them
		/// through IsSendStatus, IsReceiveStatus and Start.
		/// </summary>
		private volatile bool sending;
		private volatile bool receiving;
		/// <summary>
		/// Checked between items by every send and receive loop. Start resets it, so a later
		/// transfer is not stopped by an earlier request.
		/// </summary>
		private volatile bool stopping;

		public TransferOperationExec()
		{
			this.LogObject = LogManager.GetFileLogger(ComponentType.EmailFTP);
			myInstance = this;
		}

		public IDssLog LogObject { get; private set; }

		/// <summary>The module this transfers for, as FileOperation numbers it.</summary>
		public DSS.FileOperationLib.ModuleType MyModuleType
		{
			// Any module other than TM counts as the dictation module.
			get { return this.moduleType == ModuleType.TM ? DSS.FileOperationLib.ModuleType.TranscriptionModule : DSS.FileOperationLib.ModuleType.DictationModule; }
		}

		public bool IsSendStatus
		{
			get { return this.sending; }
		}

		public bool IsReceiveStatus
		{
			get { return this.receiving; }
		}

		private IOptionManager Options
		{
			get { return (IOptionManager)this.optionManager; }
		}

		private static FileOperationProcessor Processor
		{
			get { return FileOperation.Instance.Processor; }
		}

		#region start and end

		/// <summary>
		/// Takes the module and its settings, and starts automatic sending and receiving when the
		/// send/receive settings ask for it.
		/// </summary>
		public TransferResult Initialize(ModuleType moduleType, enumSystemType systemType, OptionManager optionManager, out TransferOperationExec transferopeInstance)
		{
			this.LogObject.Info(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "Initialize", StaticValues.INFO_TO_METHOD_START);
			transferopeInstance = this;
			myInstance = this;
			// A second call keeps the first settings and reports success, without starting
			// automatic transfers again.
			if (this.optionManager != null)
			{
				this.LogObject.Warn(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "Initialize", StaticValues.WARN_TO_1);
				return TransferResult.Success;
			}
			if (optionManager == null)
			{
				this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "Initialize", StaticValues.ERROR_TO_1);
				return TransferResult.E_Invalid;
			}
			this.optionManager = optionManager;
			this.moduleType = moduleType;
			// The history of received FTP files is kept per module, so it must be set before any
			// receive runs.
			ReceivedFileHistory.ModuleType = moduleType == ModuleType.TM ? ModuleTypes.TM : ModuleTypes.DM;
			// The folder of that history file must exist before the first received file is
			// recorded in it.
			Directory.CreateDirectory(Path.GetDirectoryName(ReceivedFileHistory.FilePath));
			return this.StartAutomatic();
		}

		/// <summary>Starts the automatic sending and receiving the send/receive settings turn on.</summary>
		private TransferResult StartAutomatic()
		{
			CfgMfSendReceive settings;
			if (this.Options.GetCfgMfSendReceive(out settings) != Return.SUCCESS || settings == null)
			{
				this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "StartAutomatic", StaticValues.ERROR_TO_2);
				return TransferResult.Error;
			}
			// Only the value 1 turns each direction on. For example, send 1 and receive 0 gives
			// TransferMode.Send, and both 0 start nothing but still return Success.
			bool send = settings.uiSendIntervalAutomaticallySend == 1;
			bool receive = settings.uiReceiveIntervalAutomaticallyReceive == 1;
			if (!send && !receive)
			{
				return TransferResult.Success;
			}
			this.automaticMode = send && receive ? TransferMode.All : send ? TransferMode.Send : TransferMode.Recv;
			this.automatic = new SRThread();
			this.automatic.SendingIntervalTime = settings.uiSendIntervalInterval;
			this.automatic.ReceivingIntervalTime = settings.uiReceiveIntervalInterval;
			TransferResult result = this.automatic.StartProcess(this.automaticMode);
			if (result != TransferResult.Success)
			{
				this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "StartAutomatic", StaticValues.ERROR_TO_25);
				// On failure no automatic thread is kept, so Terminate and SetNewProperty find
				// nothing to end.
				this.automatic = null;
			}
			return result;
		}

		/// <summary>Ends the automatic sending and receiving, and the transfer running.</summary>
		public TransferResult Terminate(TransferMode mode)
		{
			this.LogObject.Info(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "Terminate", StaticValues.INFO_TO_METHOD_START);
			// Only asks a transfer already running to stop after its current item; it does not
			// wait for that transfer.
			this.stopping = true;
			TransferResult result = TransferResult.Success;
			try
			{
				if (this.automatic != null)
				{
					result = this.automatic.Terminate(this.automaticMode);
					this.automatic = null;
				}
			}
			catch (Exception e)
			{
				this.LogObject.Fatal(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "Terminate", StaticValues.FATAL_TO_2, e);
				result = TransferResult.Error;
			}
			return result;
		}

		/// <summary>Follows a change of the send/receive settings: automatic transfers start again with the new ones.</summary>
		public void SetNewProperty(OptionManagerEventArgs e)
		{
			// Does nothing before Initialize has stored settings, or when the change is to any
			// other kind of setting.
			if (e == null || this.optionManager == null || e.uiDataType != (uint)OptionManagerEventArgs.ChangeDataType.CfgMfSendReceive)
			{
				return;
			}
			if (this.automatic != null)
			{
				this.automatic.Terminate(this.automaticMode);
				this.automatic = null;
			}
			// Its result is not returned, so a failure to restart shows only in the log.
			this.StartAutomatic();
		}

		/// <summary>A transfer the user asked for.</summary>
		public TransferResult StartTransferOperation(TransferMode mode)
		{
			return this.Start(mode, false, false) ? TransferResult.Success : TransferResult.Error;
		}

		/// <summary>
		/// Same as the three-argument form with isTmDictation false.
		/// </summary>
		public ResultCode StartTransferOperation(TransferMode mode, SendReceiveOption option)
		{
			return this.StartTransferOperation(mode, option, false);
		}

		/// <summary>A transfer started by the program; isTmDictation sends the transcription module's dictations without adaptation data.</summary>
		public ResultCode StartTransferOperation(TransferMode mode, SendReceiveOption option, bool isTmDictation)
		{
			// A refusal (not initialized, or a transfer already running) becomes
			// ErrorExecutionRestriction. Only SendReceiveOption.Auto marks the transfer as
			// automatic in its status events.
			return this.Start(mode, option == SendReceiveOption.Auto, isTmDictation) ? ResultCode.Success : ResultCode.ErrorExecutionRestriction;
		}

		/// <summary>Stops the running transfer after the item in hand.</summary>
		public TransferResult StopTransferOperation(TransferMode mode)
		{
			this.stopping = true;
			return TransferResult.Success;
		}

		/// <summary>
		/// Returns false without starting anything when Initialize or FileOperation has not run, or
		/// when a transfer is already in progress.
		/// </summary>
		private bool Start(TransferMode mode, bool isAutomatic, bool isTmDictation)
		{
			if (this.optionManager == null || FileOperation.Instance == null)
			{
				this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "StartTransferOperation", StaticValues.ERROR_TO_7);
				return false;
			}
			lock (this.runLock)
			{
				if (this.sending || this.receiving)
				{
					this.LogObject.Warn(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "StartTransferOperation", StaticValues.ERROR_TO_18);
					return false;
				}
				// The flags are set inside the lock, before the thread exists, so a second caller
				// sees the instance busy at once. Send sets only sending, Recv sets only
				// receiving, and All sets both.
				this.sending = mode != TransferMode.Recv;
				this.receiving = mode != TransferMode.Send;
				this.stopping = false;
			}
			Thread transfer = new Thread(() => this.Run(mode, isAutomatic, isTmDictation));
			transfer.Name = "TransferOperationExec - " + mode;
			// A background thread does not keep the process alive when the application exits
			// mid-transfer.
			transfer.IsBackground = true;
			transfer.Start();
			return true;
		}

		/// <summary>
		/// The &amp;= steps always call each method, even after an earlier one failed, so every
		/// stage gets its turn and success is true only when all of them succeeded.
		/// </summary>
		private void Run(TransferMode mode, bool isAutomatic, bool isTmDictation)
		{
			ChangeStatusbarSettingEventArgs args = new ChangeStatusbarSettingEventArgs(isAutomatic, mode);
			bool success = true;
			sendReceiveStatusObject.Clear();
			// An End event with an empty message comes before Init, so listeners reset any earlier
			// state before the new transfer is shown.
			this.Report(args, TransferStatusId.MailFtpTransfer_End, string.Empty, false);
			this.Report(args, TransferStatusId.MailFtpTransfer_Init, StaticValues.SENDRECEIVE, false);
			try
			{
				if (mode != TransferMode.Recv)
				{
					success &= this.SendMail(args, isTmDictation);
					success &= this.SendFtp(args, isTmDictation);
				}
				if (mode != TransferMode.Send)
				{
					success &= this.ReceiveMail(args);
					success &= this.ReceiveFtp(args);
				}
			}
			catch (Exception e)
			{
				this.LogObject.Fatal(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "StartTransferOperation", StaticValues.FATAL_TO_7, e);
				success = false;
			}
			finally
			{
				// The flags are cleared before the closing events, so a listener reacting to
				// TransferCompleted can start the next transfer.
				this.sending = false;
				this.receiving = false;
			}
			if (success)
			{
				// SEND_FINISHED is sent only on full success. TransferCompleted always follows,
				// with IsAllSuccess holding the outcome.
				this.Report(args, TransferStatusId.SEND_FINISHED, StaticValues.SENDRECEIVE + StaticValues.FINISHED, false);
			}
			args.IsAllSuccess = success;
			this.Report(args, TransferStatusId.MailFtpTransfer_TransferCompleted, string.Empty, false);
		}

		/// <summary>Tells the listeners the stage of the transfer.</summary>
		private void Report(ChangeStatusbarSettingEventArgs args, TransferStatusId status, string message, bool isMail)
		{
			if (status == TransferStatusId.SEND_FINISHED)
			{
				// Fills progress to its maximum, so the finished event shows a full bar even if
				// some counted items were never done.
				sendReceiveStatusObject.UpdateMaxProgress();
			}
			args.UpdatedEventArgs(status, sendReceiveStatusObject.GetProgress(), message, args.IsExecAutomatic, args.eSendAndRecv, isMail);
			try
			{
				// Copying the handler first keeps a listener that unsubscribes between the check
				// and the call from causing a null call. A listener's exception is logged and does
				// not end the transfer.
				TransferEventHandler handler = this.ChangeStatusbarSetting;
				if (handler != null)
				{
					handler(this, args);
				}
			}
			catch (Exception e)
			{
				this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "Report", status.ToString(), e);
			}
		}

		/// <summary>
		/// Logs the detailed text and shows the user-facing message as an error stage.
		/// </summary>
		private void ReportError(ChangeStatusbarSettingEventArgs args, string message, string log, bool isMail)
		{
			this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "Transfer", log);
			this.Report(args, TransferStatusId.MailFtpTransfer_Error, message, isMail);
		}
		#endregion

		#region sending

		/// <summary>
		/// Opens one connection per send item and sends each of its sets as a separate mail with
		/// the item's subject, body and recipients. Every set is recorded with its outcome, even
		/// when the connection failed, and the whole list is handed to SaveSent at the end.
		/// </summary>
		private bool SendMail(ChangeStatusbarSettingEventArgs args, bool isTmDictation)
		{
			List<SendItem> items;
			if (Processor.GetSendItems(SendReceiveMethod.EMail, out items, FileOperationProcessor.ItemParam.ITEM_ALL, isTmDictation) != ResultCode.Success)
			{
				this.ReportError(args, StaticValues.E_DOC_SEND_ERROR, StaticValues.ERROR_TO_33, true);
				return false;
			}
			bool success = true;
			List<SentItemSet> sent = new List<SentItemSet>();
			foreach (SendItem item in items)
			{
				// All sets are counted before any is sent, so progress is measured against the
				// full total from the start.
				sendReceiveStatusObject.Total += item.SendItems.Count;
			}
			foreach (SendItem item in items)
			{
				if (this.stopping)
				{
					break;
				}
				EMailData data = item.SendTargetInfo.EMail;
				this.Report(args, TransferStatusId.MailFtpTransfer_Connect, StaticValues.CONNECT, true);
				// Looks up the profile by name first, then by number. If the profile is missing or
				// the connection fails, mail stays null and every set of this item fails with a
				// single error reported.
				CfgMfEmailProfile profile = this.FindEmailProfile(data.Profile, data.ProfileID);
				SOLLATRAMail mail = profile != null ? this.ConnectMail(profile, SendReceiveType.Send) : null;
				if (mail == null)
				{
					this.ReportError(args, StaticValues.E_CONNECT, StaticValues.ERROR_TO_21, true);
				}
				foreach (SendItemsSet set in item.SendItems)
				{
					this.Report(args, TransferStatusId.MailFtpTransfer_Transmit, StaticValues.DOC_SEND, true);
					SendMailParams message = new SendMailParams();
					// The profile's own address takes precedence; the address stored with the item
					// is used only when the profile has none.
					message.From = profile != null && !string.IsNullOrEmpty(profile.strAddress) ? profile.strAddress : data.From;
					message.subject = data.Subject ?? string.Empty;
					message.text = data.Body ?? string.Empty;
					AddAddresses(message.to, data.To);
					AddAddresses(message.cc, data.Cc);
					AddAddresses(message.bcc, data.Bcc);
					foreach (string file in Attachments(set))
					{
						message.Files.Add(file);
					}
					// Only a failed send on a live connection gets its own error; sets that had no
					// connection were already reported once above.
					bool done = mail != null && mail.Send(message) == EnumSOLLATRAMailResult.SUCCESS;
					if (mail != null && !done)
					{
						this.ReportError(args, StaticValues.E_DOC_SEND_ERROR, StaticValues.ERROR_TO_27, true);
					}
					success &= done;
					sent.Add(new SentItemSet { SentItem = set, sentResult = done });
					sendReceiveStatusObject.Increment();
				}
				if (mail != null)
				{
					mail.Disconnect();
				}
			}
			return this.SaveSent(SendReceiveMethod.EMail, sent) && success;
		}

		/// <summary>
		/// Sends every set of an item to each FTP profile the item lists. Each profile gets a
		/// connection of its own.
		/// </summary>
		private bool SendFtp(ChangeStatusbarSettingEventArgs args, bool isTmDictation)
		{
			List<SendItem> items;
			if (Processor.GetSendItems(SendReceiveMethod.FTP, out items, FileOperationProcessor.ItemParam.ITEM_ALL, isTmDictation) != ResultCode.Success)
			{
				this.ReportError(args, StaticValues.E_DOC_SEND_ERROR, StaticValues.ERROR_TO_33, false);
				return false;
			}
			bool success = true;
			List<SentItemSet> sent = new List<SentItemSet>();
			foreach (SendItem item in items)
			{
				sendReceiveStatusObject.Total += item.SendItems.Count;
			}
			foreach (SendItem item in items)
			{
				if (this.stopping)
				{
					break;
				}
				// Each set goes to every profile of the item; it is sent when all of them took it.
				bool[] done = new bool[item.SendItems.Count];
				for (int i = 0; i < done.Length; i++)
				{
					done[i] = true;
				}
				foreach (FTPProfile target in item.SendTargetInfo.FTP.Profiles)
				{
					this.Report(args, TransferStatusId.MailFtpTransfer_Connect, StaticValues.CONNECT, false);
					CfgMfFTPProfile profile = this.FindFtpProfile(target.Name, target.ID);
					RalroVel ftp = profile != null ? this.ConnectFtp(profile) : null;
					if (ftp == null)
					{
						this.ReportError(args, StaticValues.E_CONNECT, StaticValues.ERROR_TO_11, false);
					}
					// Sending from the transcription module uses the profile's document directory
					// and sending from the dictation module its dictation directory. Receiving in
					// ReceiveFtp uses the opposite pair.
					string directory = profile == null ? null : this.moduleType == ModuleType.TM ? profile.strDirectryForDocument : profile.strDirectryForDictation;
					for (int i = 0; i < done.Length; i++)
					{
						this.Report(args, TransferStatusId.MailFtpTransfer_Transmit, StaticValues.DOC_SEND, false);
						// A set whose files are all absent counts as uploaded when connected.
						// Because of the &&, the first failed file stops the later files of that
						// set from being tried.
						bool uploaded = ftp != null;
						foreach (string file in Attachments(item.SendItems[i]))
						{
							uploaded = uploaded && ftp.Upload(file, RemotePath(directory, Path.GetFileName(file))) == EnumDSSFTPResult.EFTPNormal;
						}
						if (ftp != null && !uploaded)
						{
							this.ReportError(args, StaticValues.E_DOC_SEND_ERROR, StaticValues.ERROR_TO_44, false);
						}
						done[i] &= uploaded;
					}
					if (ftp != null)
					{
						ftp.Disconnect();
					}
				}
				// Sets are recorded and counted only after all profiles were tried, so their
				// outcome covers every target.
				for (int i = 0; i < done.Length; i++)
				{
					success &= done[i];
					sent.Add(new SentItemSet { SentItem = item.SendItems[i], sentResult = done[i] });
					sendReceiveStatusObject.Increment();
				}
			}
			return this.SaveSent(SendReceiveMethod.FTP, sent) && success;
		}

		/// <summary>
		/// An empty list counts as success without calling the processor, which happens when
		/// nothing was waiting or the loop stopped before the first item.
		/// </summary>
		private bool SaveSent(SendReceiveMethod method, List<SentItemSet> sent)
		{
			if (sent.Count == 0 || Processor.SaveSentItem(method, sent) == ResultCode.Success)
			{
				return true;
			}
			this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "SaveSentItem", StaticValues.ERROR_TO_42);
			return false;
		}

		/// <summary>The files of a set that are there: the item, its management file, instruction comment and recognized document.</summary>
		private static List<string> Attachments(SendItemsSet set)
		{
			List<string> files = new List<string>();
			// Missing or empty paths are skipped, and a path named twice is attached once. For
			// example, if the management file equals the item, one file is returned.
			foreach (string file in new string[] { set.SendItem, set.ManagementFile, set.InstructionComment, set.VoiceRecognizedDocument })
			{
				if (!string.IsNullOrEmpty(file) && File.Exists(file) && !files.Contains(file))
				{
					files.Add(file);
				}
			}
			return files;
		}

		/// <summary>
		/// A null list adds nothing; each address keeps its display name.
		/// </summary>
		private static void AddAddresses(MailAddresses to, EMailAddressList from)
		{
			if (from == null)
			{
				return;
			}
			foreach (EMailAddress address in from)
			{
				to.Add(new SOLLATRA.Mail.MailAddress(address.Address, address.DispName));
			}
		}

		/// <summary>
		/// Example: directory "in/" and name "a.wav" give "in/a.wav"; an empty directory gives just
		/// "a.wav", relative to the server's current directory.
		/// </summary>
		private static string RemotePath(string directory, string name)
		{
			return string.IsNullOrEmpty(directory) ? name : directory.TrimEnd('/') + "/" + name;
		}
		#endregion

		#region receiving

		/// <summary>
		/// Receives only through the default mail profile. When there is none, nothing is received
		/// and the stage counts as successful.
		/// </summary>
		private bool ReceiveMail(ChangeStatusbarSettingEventArgs args)
		{
			CfgMfEmailProfile profile = this.FindEmailProfile(null, 0);
			if (profile == null)
			{
				return true;
			}
			this.Report(args, TransferStatusId.MailFtpTransfer_Connect, StaticValues.CONNECT, true);
			SOLLATRAMail mail = this.ConnectMail(profile, SendReceiveType.Receive);
			if (mail == null)
			{
				this.ReportError(args, StaticValues.E_CONNECT, StaticValues.ERROR_TO_21, true);
				return false;
			}
			bool success = true;
			try
			{
				DateTime last;
				// A missing or unreadable stored date becomes DateTime.MinValue, so the server is
				// asked for all of its mails.
				if (!DateTime.TryParseExact(profile.strLastDateTime, StaticValues.DATETIME_FORMAT, null, System.Globalization.DateTimeStyles.None, out last))
				{
					last = DateTime.MinValue;
				}
				RecvMailParamses mails = new RecvMailParamses();
				if (mail.Recvlist(ref mails, last) != EnumSOLLATRAMailResult.SUCCESS)
				{
					this.ReportError(args, StaticValues.E_DIRLIST, StaticValues.ERROR_TO_56, true);
					return false;
				}
				string folder = TransferOperationPathAccess.GetTempPath(this.moduleType, MailFTP.Mail, SendReceiveType.Receive);
				MailRecvListFile history = new MailRecvListFile();
				DateTime newest = last;
				foreach (RecvMailParams received in mails)
				{
					if (this.stopping)
					{
						break;
					}
					// Mails without attachments are skipped. So are mails that have already failed
					// MaxReceiveFailures times for this profile, and those stay on the server.
					if (received.Files.Count == 0 || history.GetLastMailCount(profile.uiProfileId, received) >= MaxReceiveFailures)
					{
						continue;
					}
					this.Report(args, TransferStatusId.MailFtpTransfer_Receive, StaticValues.DOC_RECEIVE, true);
					// Each mail gets a fresh random subfolder, so attachments of different mails
					// with the same name cannot overwrite each other. The folder is deleted with
					// whatever is left in it right after saving.
					string mailFolder = Path.Combine(folder, Path.GetRandomFileName());
					Directory.CreateDirectory(mailFolder);
					bool saved = this.SaveMail(mail, received, mailFolder);
					Directory.Delete(mailFolder, true);
					// Records the outcome for this profile. That history is where the failure
					// count read above comes from.
					history.SetLastMail(profile.uiProfileId, saved, received);
					if (saved)
					{
						// A copy stays on the server only when the profile says so.
						if (profile.clsDetail.uiDeliveryServerSave != 1)
						{
							mail.Deletemail(received);
						}
						// Only saved mails move the date forward. For example, from a stored
						// 10:00, saved mails of 10:05 and 10:20 store 10:20 for the next run.
						newest = received.date > newest ? received.date : newest;
					}
					else
					{
						this.ReportError(args, StaticValues.E_DOC_RECEIVE_ERROR, StaticValues.ERROR_TO_64, true);
					}
					success &= saved;
				}
				// The profile is written back only when the date moved forward; a write failure is
				// logged and does not fail the receive.
				if (newest > last)
				{
					profile.strLastDateTime = newest.ToString(StaticValues.DATETIME_FORMAT);
					if (this.Options.SetCfgMfEmailProfile(profile) != Return.SUCCESS)
					{
						this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "ReceiveMail", StaticValues.ERROR_TO_58);
					}
				}
			}
			finally
			{
				// The connection is closed on every path, including the early return when listing
				// fails.
				mail.Disconnect();
			}
			return success;
		}

		/// <summary>Takes the files of a mail and saves them into their folder.</summary>
		private bool SaveMail(SOLLATRAMail mail, RecvMailParams received, string folder)
		{
			List<ReceivedFiles> files = new List<ReceivedFiles>();
			foreach (string name in received.Files)
			{
				// Only the file name part is kept, so the attachment lands directly in the mail's
				// folder.
				string path = Path.Combine(folder, Path.GetFileName(name));
				if (mail.Recvfile(received, new RecvMailFile { FileName = name, FilePath = path }) != EnumSOLLATRAMailResult.SUCCESS)
				{
					// One failed attachment fails the whole mail before anything is handed to
					// SaveReceived, so a mail is saved whole or not at all.
					return false;
				}
				ReceivedFiles file = new ReceivedFiles();
				file.receivedMethod = SendReceiveMethod.EMail;
				file.mailFrom = received.From.Address;
				file.MailTo = Addresses(received.to);
				file.MailCc = Addresses(received.cc);
				file.MailBcc = new List<string>();
				file.mailSubject = received.subject ?? string.Empty;
				file.mailBody = received.text ?? string.Empty;
				file.receivedFile = path;
				files.Add(file);
			}
			return this.SaveReceived(true, files);
		}

		/// <summary>
		/// Keeps only the bare address of each entry and drops display names.
		/// </summary>
		private static List<string> Addresses(MailAddresses addresses)
		{
			List<string> list = new List<string>();
			foreach (SOLLATRA.Mail.MailAddress address in addresses)
			{
				list.Add(address.Address);
			}
			return list;
		}

		/// <summary>
		/// Tries every FTP profile marked for receiving. A failed connection marks the stage failed
		/// but the other profiles are still tried.
		/// </summary>
		private bool ReceiveFtp(ChangeStatusbarSettingEventArgs args)
		{
			bool success = true;
			foreach (CfgMfFTPProfile profile in this.FtpProfiles())
			{
				// Once stopping is set, the remaining profiles are skipped without connecting.
				if (this.stopping || profile.uiProfileUseReceive != 1)
				{
					continue;
				}
				this.Report(args, TransferStatusId.MailFtpTransfer_Connect, StaticValues.CONNECT, false);
				RalroVel ftp = this.ConnectFtp(profile);
				if (ftp == null)
				{
					this.ReportError(args, StaticValues.E_CONNECT, StaticValues.ERROR_TO_11, false);
					success = false;
					continue;
				}
				try
				{
					success &= this.ReceiveFtp(args, profile, ftp);
				}
				finally
				{
					ftp.Disconnect();
				}
			}
			return success;
		}

		/// <summary>Takes the files of a profile's receiving directory that were not received before.</summary>
		private bool ReceiveFtp(ChangeStatusbarSettingEventArgs args, CfgMfFTPProfile profile, RalroVel ftp)
		{
			// The transcription module receives from the profile's dictation directory and the
			// dictation module from its document directory, the opposite of what SendFtp uploads
			// to.
			string directory = this.moduleType == ModuleType.TM ? profile.strDirectryForDictation : profile.strDirectryForDocument;
			// These are set before IsReceived and AppendReceivedFile run below, so those calls
			// work with this profile's server, port and directory.
			ReceivedFileHistory.ServerName = profile.strServerInformationAddress;
			ReceivedFileHistory.PortNumber = profile.uiServerInformationPort;
			ReceivedFileHistory.DirectoryName = directory;
			DirFileList list = new DirFileList();
			// An empty directory lists "." but downloads by bare file name, so both refer to the
			// server's current directory.
			if (ftp.FileList(string.IsNullOrEmpty(directory) ? "." : directory, ref list) != EnumDSSFTPResult.EFTPNormal)
			{
				this.ReportError(args, StaticValues.E_DIRLIST, StaticValues.ERROR_TO_49, false);
				return false;
			}
			string folder = Path.Combine(TransferOperationPathAccess.GetTempPath(this.moduleType, MailFTP.FTP, SendReceiveType.Receive), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			bool success = true;
			List<ReceivedFiles> files = new List<ReceivedFiles>();
			List<DirFile> taken = new List<DirFile>();
			foreach (DirFile entry in list)
			{
				// Subdirectories are skipped, and so is any file already received under the same
				// name and date, so a file replaced on the server with a new date is received
				// again.
				if (this.stopping || entry.isDirectory || ReceivedFileHistory.IsReceived(entry.szFileName, entry.stFileDate))
				{
					continue;
				}
				this.Report(args, TransferStatusId.MailFtpTransfer_Receive, StaticValues.DOC_RECEIVE, false);
				string path = Path.Combine(folder, entry.szFileName);
				if (ftp.Download(path, RemotePath(directory, entry.szFileName)) != EnumDSSFTPResult.EFTPNormal)
				{
					this.ReportError(args, StaticValues.E_DOC_RECEIVE_ERROR, StaticValues.ERROR_TO_50, false);
					success = false;
					// A failed download is left out of the batch, so it is neither recorded nor
					// deleted and will be tried again next time.
					continue;
				}
				ReceivedFiles file = new ReceivedFiles();
				file.receivedMethod = SendReceiveMethod.FTP;
				file.receivedFile = path;
				file.FtpProfile = profile.strProfileName;
				files.Add(file);
				taken.Add(entry);
			}
			if (files.Count > 0)
			{
				// All downloads of the profile are saved in one call. Only when that succeeds are
				// they recorded as received and, if the profile says so, deleted from the server;
				// otherwise none is recorded and all are fetched again next run.
				if (this.SaveReceived(false, files))
				{
					foreach (DirFile entry in taken)
					{
						ReceivedFileHistory.AppendReceivedFile(entry.szFileName, entry.stFileDate);
						if (profile.uiDetailDeleteFile == 1)
						{
							ftp.Delete(RemotePath(directory, entry.szFileName));
						}
					}
				}
				else
				{
					this.ReportError(args, StaticValues.E_DOC_RECEIVE_ERROR, StaticValues.ERROR_TO_53, false);
					success = false;
				}
			}
			// The temporary folder is removed with any files still in it, whatever the outcome.
			Directory.Delete(folder, true);
			return success;
		}

		/// <summary>
		/// Only the result code matters here; the saved paths, errors and work items the processor
		/// returns are dropped.
		/// </summary>
		private bool SaveReceived(bool isMail, List<ReceivedFiles> files)
		{
			string[] saved;
			List<TransferErrorData> errors = new List<TransferErrorData>();
			List<WorkItemProperties> items = new List<WorkItemProperties>();
			return Processor.SaveReceiveFile(isMail, files, out saved, ref errors, ref items) == ResultCode.Success;
		}

		/// <summary>
		/// The folder received files from a sender (a mail address or an FTP profile) go to: that of
		/// the first author rule naming the sender, else the inbox of dictations (transcription
		/// module) or the documents folder (dictation module); encrypted as that folder encrypts.
		/// </summary>
		public TransferResult GetRouting(string sender, out RoutingFolder routing)
		{
			routing = null;
			FolderReference folder = null;
			try
			{
				CfgWfAuthorRule rules;
				// When the rules cannot be read, the error is logged and routing falls back to the
				// default folder instead of failing.
				if (this.Options.GetCfgWfAuthorRule(out rules) == Return.SUCCESS && rules != null)
				{
					foreach (CfgWfAuthorRuleDetail rule in rules.cntAuthorRuleList)
					{
						string ruleSender = rule.clsSender == null ? null
							: rule.uiSenderType == (uint)AuthorRuleSendType.Email ? rule.clsSender.strEmailAddress : rule.clsSender.strName;
						// Email rules compare the rule's address and other rules its name,
						// ignoring case; for example, sender "A@x" matches a rule for "a@x". The
						// first match wins, and rules without a destination folder are passed
						// over.
						if (!string.IsNullOrEmpty(ruleSender) && string.Equals(ruleSender, sender, StringComparison.OrdinalIgnoreCase)
							&& !string.IsNullOrEmpty(rule.strDestinationFolder))
						{
							Processor.CreateFolderReference(out folder, rule.strDestinationFolder);
							break;
						}
					}
				}
				else
				{
					this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "GetRouting", StaticValues.ERROR_TO_15);
				}
				if (folder == null)
				{
					// No matching rule, or a rule whose folder reference came back null, leads
					// here.
					FileOperation.Instance.GetFolder(out folder, this.moduleType == ModuleType.TM ? FolderType.DictationInbox : FolderType.MyDocument);
				}
				if (folder == null)
				{
					this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "GetRouting", StaticValues.ERROR_TO_51);
					return TransferResult.Error;
				}
				routing = new RoutingFolder();
				routing.Path = folder.TargetPath.PathIs;
				routing.Encryption = folder.AutoEncryption != null && folder.AutoEncryption.Enabled;
				// The password is passed on only when the folder has one; otherwise it is null.
				routing.Password = folder.Password != null ? folder.Password.PasswordIs : null;
				return TransferResult.Success;
			}
			catch (Exception e)
			{
				this.LogObject.Fatal(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "GetRouting", StaticValues.FATAL_TO_5, e);
				return TransferResult.Error;
			}
		}
		#endregion

		#region connections

		/// <summary>Whether the mail profile's sending server takes a connection.</summary>
		public ResultCode Connect(string profile)
		{
			// An empty profile name with number 0 selects the default mail profile. Only the
			// sending side is tested, and the connection is closed at once.
			CfgMfEmailProfile settings = this.FindEmailProfile(profile, 0);
			SOLLATRAMail mail = settings != null ? this.ConnectMail(settings, SendReceiveType.Send) : null;
			if (mail == null)
			{
				// ErrorNoFound means there is no such profile, while Error means the profile
				// exists but its server refused the connection.
				return settings == null ? ResultCode.ErrorNoFound : ResultCode.Error;
			}
			mail.Disconnect();
			return ResultCode.Success;
		}

		/// <summary>Whether the FTP profile's server takes a connection.</summary>
		public ResultCode ConnectFTP(string profile)
		{
			// An empty name here matches the FTP profile whose number is 0, as FTP profiles have
			// no default.
			CfgMfFTPProfile settings = this.FindFtpProfile(profile, 0);
			RalroVel ftp = settings != null ? this.ConnectFtp(settings) : null;
			if (ftp == null)
			{
				return settings == null ? ResultCode.ErrorNoFound : ResultCode.Error;
			}
			ftp.Disconnect();
			return ResultCode.Success;
		}

		/// <summary>The mail profile of the name or number; the default profile when neither is given.</summary>
		private CfgMfEmailProfile FindEmailProfile(string name, uint id)
		{
			ArrayList profiles;
			if (this.Options.GetCfgMfEmailProfileList(out profiles) != Return.SUCCESS || profiles == null)
			{
				this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "FindEmailProfile", StaticValues.ERROR_TO_37);
				return null;
			}
			foreach (CfgMfEmailProfile profile in profiles)
			{
				// A name takes precedence over a number, and the default flag is used only when
				// neither is given. The first profile in list order that fits is returned.
				bool named = !string.IsNullOrEmpty(name) ? profile.strProfileName == name
					: id != 0 ? profile.uiProfileId == id
					: profile.uiProfileDefault == (uint)ProfileDefaultSetting.PROFILE_DEFAULT_ON;
				if (named)
				{
					return profile;
				}
			}
			return null;
		}

		/// <summary>
		/// Matches by name when one is given, else by number; returns null when nothing fits.
		/// </summary>
		private CfgMfFTPProfile FindFtpProfile(string name, uint id)
		{
			foreach (CfgMfFTPProfile profile in this.FtpProfiles())
			{
				if (!string.IsNullOrEmpty(name) ? profile.strProfileName == name : profile.uiProfileId == id)
				{
					return profile;
				}
			}
			return null;
		}

		/// <summary>
		/// A failed read of the settings is logged and yields an empty list, so callers simply loop
		/// over nothing.
		/// </summary>
		private IEnumerable FtpProfiles()
		{
			ArrayList profiles;
			if (this.Options.GetCfgMfFTPProfileList(out profiles) != Return.SUCCESS || profiles == null)
			{
				this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "FtpProfiles", StaticValues.ERROR_TO_10);
				return new ArrayList();
			}
			return profiles;
		}

		/// <summary>
		/// Connects to a mail profile's server: SMTP to send, POP3 or IMAP to receive for those
		/// profiles, the profile's own system otherwise. Null when the connection fails.
		/// </summary>
		private SOLLATRAMail ConnectMail(CfgMfEmailProfile profile, SendReceiveType direction)
		{
			// Account name and password are set first, and the other protocols use them unchanged.
			CfgMfEmailProfileDetail detail = profile.clsDetail;
			MailConnect connect = new MailConnect();
			connect.userName = profile.strAccountName;
			connect.password = profile.strPassword;
			EnumMailType type;
			switch ((Protocol)profile.uiProtocol)
			{
				case Protocol.POP3SMTP:
				case Protocol.IMAP:
					if (direction == SendReceiveType.Send)
					{
						type = EnumMailType.SMTP;
						connect.hostName = profile.strServerInformationOutgoing;
						connect.port = detail.uiPortSettingSMTPPort;
						connect.SetSSLParam(Ssl(detail.uiPortSettingSMTPSSL), (enumSSLMode)detail.uiPortSettingSMTPSSLMode);
						// Only the value 1 turns on outgoing authentication; any other value
						// leaves SMTP without authentication.
						if (detail.uiOutgoingServerValue == 1)
						{
							switch ((OutgoingServerAuthentication)detail.uiOutgoingServerAuthentication)
							{
								case OutgoingServerAuthentication.LogonUsing:
									connect.userName = detail.strOutgoingServerName;
									connect.password = detail.strOutgoingServerPass;
									connect.isSMTPAuth = true;
									break;
								case OutgoingServerAuthentication.BeforeSendingMail:
									// POP before SMTP: the receiving server's log-in opens the sending one.
									SOLLATRAMail pop = this.ConnectMail(profile, SendReceiveType.Receive);
									if (pop == null)
									{
										return null;
									}
									pop.Disconnect();
									break;
								default:
									// Any other authentication setting logs in to SMTP with the
									// account's own name and password.
									connect.isSMTPAuth = true;
									break;
							}
						}
					}
					else
					{
						type = (Protocol)profile.uiProtocol == Protocol.IMAP ? EnumMailType.IMAP : EnumMailType.POP3;
						connect.hostName = profile.strServerInformationIncomming;
						// IMAP also takes its port and SSL settings from the POP fields.
						connect.port = detail.uiPortSettingPOPPort;
						connect.SetSSLParam(Ssl(detail.uiPortSettingPOPSSL), (enumSSLMode)detail.uiPortSettingPOPSSLMode);
					}
					break;
				case Protocol.Outlook:
					type = EnumMailType.Outlook;
					break;
				case Protocol.Notes:
					type = EnumMailType.NOTES;
					break;
				case Protocol.GroupWise:
					type = EnumMailType.GROUPWISE;
					break;
				default:
					type = EnumMailType.MAPI;
					// For the remaining protocols the profile name is passed as the host name.
					connect.hostName = profile.strProfileName;
					break;
			}
			SOLLATRAMail mail = new SOLLATRAMail();
			try
			{
				if (mail.Connect(type, connect) == EnumSOLLATRAMailResult.SUCCESS)
				{
					return mail;
				}
			}
			catch (Exception e)
			{
				this.LogObject.Fatal(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "ConnectMail", StaticValues.FATAL_TO_20, e);
			}
			// Both a refused connection and an exception end here with a log entry, and the caller
			// gets null.
			this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "ConnectMail", StaticValues.ERROR_TO_21 + " " + connect);
			return null;
		}

		private static enumSSLType Ssl(uint setting)
		{
			// Only DETAIL_USE turns SSL on; every other value means no SSL.
			return setting == (uint)ProfileDetailSSL.DETAIL_USE ? enumSSLType.SSL : enumSSLType.NONE;
		}

		/// <summary>Connects to an FTP profile's server; null when the connection fails.</summary>
		private RalroVel ConnectFtp(CfgMfFTPProfile profile)
		{
			FtpConnect connect = new FtpConnect();
			connect.hostName = profile.strServerInformationAddress;
			connect.port = profile.uiServerInformationPort;
			connect.protocol = profile.strServerInformationProtocol;
			connect.userName = profile.strLoginID;
			connect.password = profile.strPassword;
			// Only the value 1 selects passive mode; any other value means active mode.
			connect.isPassive = profile.uiDetailPassiveMode == 1;
			RalroVel ftp = new RalroVel();
			try
			{
				if (ftp.Connect(connect) == EnumDSSFTPResult.EFTPNormal)
				{
					return ftp;
				}
			}
			catch (Exception e)
			{
				this.LogObject.Fatal(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "ConnectFtp", StaticValues.FATAL_TO_4, e);
			}
			this.LogObject.Error(StaticValues.TO_TRANSFEROPERATION_CLASSNAME, "ConnectFtp", StaticValues.ERROR_TO_11);
			return null;
		}
		#endregion
	}
}
