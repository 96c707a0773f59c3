/*
 * Shows a modal progress dialog for a long-running asynchronous file command on a dedicated STA
 * thread, so the worker thread that owns this object can keep running. Setting Visible to true
 * starts that thread and blocks until the dialog's Shown event signals showEvent or three seconds
 * pass. Closing, message boxes, child forms and label updates are marshalled onto the dialog
 * thread with Control.Invoke. lockObject guards progressDialog and windowThread, and showForm
 * records whether the dialog is between Shown and FormClosing. The From, To and Remain setters
 * build label text when they are set, and UpdateWindow pushes those labels to the dialog.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using DSS.CommonGUILib;
using DSS.FileOperationLib.Log;

using GRS = DSS.GUIResourceLib.Glossary;
using DSS.App.FileDownloader;

namespace DSS.FileOperationLib.CommandProc
{
	#region ShowProgress
	/// <summary>
	/// Each instance drives at most one dialog at a time, because a new window thread is started
	/// only when both progressDialog and windowThread are null.
	/// </summary>
	internal class ShowProgress : IDisposable
	{
		private const string className = "ShowProgress";

		/// <summary>
		/// Created and shown on the window thread and disposed there when ShowDialog returns.
		/// Guarded by lockObject.
		/// </summary>
		private ProgressDialog progressDialog = null;
		private ProgressBarStyle style;

		private string caption = string.Empty;
		private string labelFrom = string.Empty;
		private string labelTo = string.Empty;
		private string labelRemain = string.Empty;

		private string valueFrom = string.Empty;
		private string valueTo = string.Empty;
		private long valueRemain = 0;
		private int valueProgress = 0;

		/// <summary>
		/// Chooses the title, animation and the label format used by the From, To and Remain
		/// setters.
		/// </summary>
		private AsyncCommand commandType;
		/// <summary>
		/// True from the dialog's Shown event until its FormClosing event. Every marshalled call
		/// checks it so that Invoke is never aimed at a dialog that is not on screen.
		/// </summary>
		private bool showForm = false;
		/// <summary>
		/// Set by the Cancel button and also whenever the window thread ends, so a dialog that
		/// closes for any reason reads as cancelled to the worker polling Cancel.
		/// </summary>
		private bool cancelFlag = false;

		private System.Threading.Thread windowThread = null;
		private object lockObject = new object();
		/// <summary>
		/// Handshake for showing: the Visible setter resets and waits on it, and
		/// progressDialog_Shown sets it. It is also set directly when no new thread is needed or
		/// the thread fails to start.
		/// </summary>
		private System.Threading.AutoResetEvent showEvent = new System.Threading.AutoResetEvent(false);
		/// <summary>
		/// Handshake for closing: CallClose resets and waits on it, and WindowThread sets it after
		/// ShowDialog returns and the dialog is disposed.
		/// </summary>
		private System.Threading.AutoResetEvent hideEvent = new System.Threading.AutoResetEvent(false);

		private bool videoConferenceRecording = false;
		private bool vcrIsCancelEnable = false;
		private bool vcrIsChangeCancelCaption = false;

		public ShowProgress(AsyncCommand commandType)
		{
			this.commandType = commandType;
		}

		/// <summary>
		/// Routes finalization through Dispose so that an undisposed instance still closes its
		/// dialog.
		/// </summary>
		~ShowProgress()
		{
			Dispose();
		}

		/// <summary>
		/// Closes the dialog first and waits up to three seconds for the window thread to finish.
		/// It then disposes any dialog still referenced.
		/// </summary>
		public void Dispose()
		{
			CallClose();

			lock (lockObject)
			{
				if (progressDialog != null)
				{
					progressDialog.Dispose();
					progressDialog = null;
				}
			}

			System.GC.SuppressFinalize(this);
		}

		#region publicmethod : UpdateWindow
		/// <summary>
		/// Blocks until the dialog thread has copied the current style, percentage and labels into
		/// the dialog. It does nothing when the dialog is not shown.
		/// </summary>
		public void UpdateWindow()
		{
			CallUpdateProgress();
		}
		#endregion
		#region プロパティ
		/// <summary>
		/// Reading reports whether a dialog exists with a created window handle. Writing true shows
		/// the dialog and writing false closes it.
		/// </summary>
		public bool Visible
		{
			get
			{
				bool visible = false;

				lock (lockObject)
				{
					if ((progressDialog != null) && (progressDialog.IsHandleCreated))
					{
						visible = true;
					}
				}

				return visible;
			}
			set
			{
				Logging.Debug(className, "Visible", value.ToString());
				
				if (value)
				{
					lock (lockObject)
					{
						// Reset before deciding, so that a signal left over from an earlier show
						// cannot end the wait below early.
						showEvent.Reset();

						if ((progressDialog == null) && (windowThread == null))
						{
							try
							{
								// The thread is foreground, so the process keeps running while the
								// dialog is open. It is STA because Windows Forms dialogs require
								// a single-threaded apartment.
								windowThread = new Thread(WindowThread);
								windowThread.Name = $"{nameof(ShowProgress)} - WindowThread";
								windowThread.IsBackground = false;
								windowThread.SetApartmentState(ApartmentState.STA);
								windowThread.Start();
							}
							catch (Exception e)
							{
								Logging.Error(className, "Visible", string.Empty, e);
								showEvent.Set();
							}
						}
						else
						{
							// The dialog or its thread already exists, so there is nothing to wait
							// for.
							showEvent.Set();
						}

						// Waits until the dialog has been shown, with a three-second limit. The
						// lock stays held, so other callers that take the lock cannot run until
						// the wait ends.
						showEvent.WaitOne(3000, false);
						Thread.Sleep(100);
					}
				}
				else
				{
					CallClose();
				}
			}
		}

		public bool Cancel
		{
			get { return this.cancelFlag; }
			set { this.cancelFlag = value; }
		}

		public string CustomCaption
		{
			get
			{
				return caption;
			}
			set
			{
				caption = (value != null) ? value : string.Empty;
			}
		}

		public ProgressBarStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}

		/// <summary>
		/// Only 0 to 100 is accepted. For example, setting 150 or -1 leaves the previous percentage
		/// in place.
		/// </summary>
		public int Progress
		{
			get
			{
				return valueProgress;
			}
			set
			{
				if ((value >= 0) && (value <= 100))
				{
					valueProgress = value;
					return;
				}
			}
		}

		public string From
		{
			get
			{
				return valueFrom;
			}
			// The label built depends on the command. For delete, import, export, paste and drop
			// commands the source text goes into labelTo, not labelFrom. For downloads an empty
			// source gives an empty label. Listed commands that have no action, and unlisted ones,
			// keep their labels unchanged.
			set
			{
				valueFrom = (value != null) ? value : string.Empty;

				switch (commandType)
				{
					case AsyncCommand.DoEncryptDictationFile:
					case AsyncCommand.DoEncryptDocumentFile:
					case AsyncCommand.DoDecryptDictationFile:
					case AsyncCommand.DoDecryptDocumentFile:
					case AsyncCommand.ConvertDictation:

						labelFrom = string.Format(GRS.GetString(1303), valueFrom);
						break;

					case AsyncCommand.DeleteDictation:
					case AsyncCommand.DeleteDocument:
					case AsyncCommand.DeleteFolder:
					case AsyncCommand.ImportFile:
					case AsyncCommand.ExportDictationFile:
					case AsyncCommand.ExportDocumentFile:
					case AsyncCommand.PasteFile:
					case AsyncCommand.FileDrop:
					case AsyncCommand.ExportAdaptationData:

						labelTo = valueFrom;
						break;

					case AsyncCommand.DownloadFromDevice:
					case AsyncCommand.DownloadFilesFromDevice:
					case AsyncCommand.AutoDownloadFromDevice:
					case AsyncCommand.WCSDownload:

						labelFrom = string.IsNullOrEmpty(valueFrom) ? string.Empty : string.Format(GRS.GetString(1234), valueFrom);
						break;

					case AsyncCommand.UploadToDevice:
					case AsyncCommand.JoinDictation:
					case AsyncCommand.SplitDictation:
					case AsyncCommand.StartBackgroundVR:
					case AsyncCommand.StartAcoAdaptation:
					case AsyncCommand.StartVocAdaptation:
					case AsyncCommand.StartVocExtention:
					case AsyncCommand.DeleteAdaptationLog:
					case AsyncCommand.RestorationNetwokStatus:

						break;
				}
			}
		}

		public string To
		{
			get
			{
				return valueTo;
			}
			// For downloads an empty destination gives a fixed resource string instead of the
			// formatted one. Commands not matched leave labelTo unchanged.
			set
			{
				valueTo = (value != null) ? value : string.Empty;

				switch (commandType)
				{
					case AsyncCommand.DoEncryptDictationFile:
					case AsyncCommand.DoEncryptDocumentFile:
					case AsyncCommand.DoDecryptDictationFile:
					case AsyncCommand.DoDecryptDocumentFile:
					case AsyncCommand.ConvertDictation:

						labelTo = string.Format(GRS.GetString(1233), valueTo);
						break;

					case AsyncCommand.DownloadFromDevice:
					case AsyncCommand.DownloadFilesFromDevice:
					case AsyncCommand.AutoDownloadFromDevice:
					case AsyncCommand.WCSDownload:

						labelTo = string.IsNullOrEmpty(valueTo) ? GRS.GetString(3097) : string.Format(GRS.GetString(1301), valueTo);
						break;

					case AsyncCommand.JoinDictation:

						labelTo = string.Format(GRS.GetString(1307), valueTo);
						break;

					case AsyncCommand.SplitDictation:

						labelTo = string.Format(GRS.GetString(1308), valueTo);
						break;

					case AsyncCommand.StartBackgroundVR:
					case AsyncCommand.StartAcoAdaptation:
					case AsyncCommand.StartVocAdaptation:
					case AsyncCommand.StartVocExtention:
					case AsyncCommand.DeleteAdaptationLog:
					case AsyncCommand.ExportAdaptationData:
					case AsyncCommand.RestorationNetwokStatus:

						break;
				}
			}
		}

		/// <summary>
		/// The value is in milliseconds, and any negative value is stored as -1.
		/// </summary>
		public long Remain
		{
			get
			{
				return valueRemain;
			}
			set
			{
				valueRemain = (value >= 0) ? value : -1;

				// Integer division truncates. For example, 12500 ms gives 12 seconds, and -1 gives
				// 0, which the label checks below discard.
				long seconds = valueRemain / 1000;

				// The remaining-time label is shown only for uploads that have a source and
				// downloads that have a destination. Set From or To before Remain, because the
				// check uses their values at this moment. Other commands keep labelRemain
				// unchanged.
				switch (commandType)
				{
					case AsyncCommand.UploadToDevice:

						labelRemain = (valueFrom.Length > 0) && (valueRemain >= 0) ? seconds.ToString() : string.Empty;
						break;

					case AsyncCommand.DownloadFromDevice:
					case AsyncCommand.DownloadFilesFromDevice:
					case AsyncCommand.AutoDownloadFromDevice:
					case AsyncCommand.WCSDownload:

						labelRemain = (valueTo.Length > 0) && (valueRemain >= 0) ? seconds.ToString() : string.Empty;
						break;
				}
			}
		}

		public bool VideoConferenceRecording
		{
			get { return videoConferenceRecording; }
			set { videoConferenceRecording = value; }
		}

		public bool VcrIsCancelEnable
		{
			get { return vcrIsCancelEnable; }
			set { vcrIsCancelEnable = value; }
		}

		public bool VcrIsChangeCancelCaption
		{
			get { return vcrIsChangeCancelCaption; }
			set { vcrIsChangeCancelCaption = value; }
		}
		#endregion
		#region publicmethod : ShowMessageBox
		private delegate DialogResult ShowMessageBoxMethod(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

		/// <summary>
		/// Shows the dialog if needed, then runs MessageBox.Show on the dialog thread with the
		/// dialog as owner. It returns Cancel for null text or caption, when the dialog is not
		/// shown, or on any exception.
		/// </summary>
		public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			if ((text == null) || (caption == null))
			{
				return DialogResult.Cancel;
			}

			DialogResult result = DialogResult.Cancel;

			try
			{
				lock (lockObject)
				{
					this.Visible = true;

					if (showForm)
					{
						if ((progressDialog != null) && (progressDialog.IsHandleCreated))
						{
							result = (DialogResult)progressDialog.Invoke(new ShowMessageBoxMethod(ShowMessageBoxInvoke), new object[] { text, caption, buttons, icon });
						}
					}
				}
			}
			catch (Exception e)
			{
				Logging.Error(className, "ShowMessageBox", string.Empty, e);
			}

			return result;
		}
		#endregion
		#region publicmethod : ShowForm
		/// <summary>
		/// Runs the caller's show method on the dialog thread, passing the progress dialog as the
		/// owner window. When no dialog is shown, it logs a warning and returns Cancel.
		/// </summary>
		public DialogResult ShowForm(ShowDialogMethod method)
		{
			if (method == null)
			{
				return DialogResult.Cancel;
			}

			DialogResult result = DialogResult.Cancel;

			try
			{
				lock (lockObject)
				{
					this.Visible = true;

					if (showForm && (progressDialog != null) && (progressDialog.IsHandleCreated))
					{
						result = (DialogResult)progressDialog.Invoke(new ShowDialogMethod(method), new object[] { (IWin32Window)progressDialog });
					}
					else
					{
						Logging.Warn(className, "ShowForm", "progressDialog is none");
					}
				}
			}
			catch (Exception e)
			{
				Logging.Error(className, "ShowForm", string.Empty, e);
			}

			return result;
		}

		public DialogResult ShowForm(Form form)
		{
			if (form == null)
			{
				return DialogResult.Cancel;
			}

			DialogResult result = DialogResult.Cancel;

			try
			{
				lock (lockObject)
				{
					this.Visible = true;

					if (showForm)
					{
						if ((progressDialog != null) && (progressDialog.IsHandleCreated))
						{
							// The child form centres on the progress dialog when it is visible,
							// and on the screen otherwise.
							if (progressDialog.Visible)
							{
								form.StartPosition = FormStartPosition.CenterParent;
							}
							else
							{
								form.StartPosition = FormStartPosition.CenterScreen;
							}

							result = (DialogResult)progressDialog.Invoke(new ShowDialogMethod(form.ShowDialog), new object[] { (IWin32Window)progressDialog });
						}
					}
				}
			}
			catch (Exception e)
			{
				Logging.Error(className, "ShowForm", string.Empty, e);
			}

			return result;
		}
		#endregion
		#region publicmethod : Invoke
		/// <summary>
		/// Runs a delegate on the dialog thread after making the dialog visible. It returns null
		/// when the delegate is null, the dialog is not shown, or the call throws.
		/// </summary>
		public object Invoke(Delegate method)
		{
			if (method == null)
			{
				return null;
			}

			object result = null;

			try
			{
				lock (lockObject)
				{
					this.Visible = true;

					if (showForm)
					{
						if ((progressDialog != null) && (progressDialog.IsHandleCreated))
						{
							result = (DialogResult)progressDialog.Invoke(method);
						}
					}
				}
			}
			catch (Exception e)
			{
				Logging.Error(className, "Invoke", string.Empty, e);
			}

			return result;
		}

		public object Invoke(Delegate method, params object[] args)
		{
			if (method == null)
			{
				return null;
			}

			object result = null;

			try
			{
				lock (lockObject)
				{
					this.Visible = true;

					if (showForm)
					{
						if ((progressDialog != null) && (progressDialog.IsHandleCreated))
						{
							result = (DialogResult)progressDialog.Invoke(method, args);
						}
					}
				}
			}
			catch (Exception e)
			{
				Logging.Error(className, "Invoke", string.Empty, e);
			}

			return result;
		}
		#endregion		
		#region privatemethod : CallUpdateProgress
		/// <summary>
		/// Only the reference is copied under the lock. The blocking Invoke runs outside it, so the
		/// lock is not held while the dialog thread does the update.
		/// </summary>
		private void CallUpdateProgress()
		{
			try
			{
				ProgressDialog dialog = null;

				lock (lockObject)
				{
					if (showForm)
					{
						if ((progressDialog != null) && (progressDialog.IsHandleCreated))
						{
							dialog = progressDialog;
						}
					}
				}

				if (dialog != null)
				{
					dialog.Invoke(new MethodInvoker(UpdateProgressInvoke));
				}
			}
			catch (Exception e)
			{
				Logging.Error(className, "CallUpdateProgress", string.Empty, e);
			}
		}
		#endregion
		#region privatemethod : CallClose
		/// <summary>
		/// Resets hideEvent and then either asks the dialog thread to close the dialog or sets the
		/// event at once when nothing is shown. The wait lasts until WindowThread has disposed the
		/// dialog, with a three-second limit.
		/// </summary>
		private void CallClose()
		{
			try
			{
				hideEvent.Reset();

				lock (lockObject)
				{
					if (showForm && (progressDialog != null) && (progressDialog.IsHandleCreated))
					{
						progressDialog.Invoke(new MethodInvoker(CloseInvoke));
					}
					else
					{
						hideEvent.Set();
					}
				}

				hideEvent.WaitOne(3000, false);
			}
			catch (Exception e)
			{
				Logging.Error(className, "CallClose", string.Empty, e);
			}
		}
		#endregion
		#region privatemethod : WindowThread
		/// <summary>
		/// Body of the window thread. It builds and configures the dialog, then blocks in
		/// ShowDialog until the dialog closes. Afterwards it disposes the dialog and signals
		/// hideEvent, marks the operation cancelled, and clears windowThread so a later Visible =
		/// true can start a new thread.
		/// </summary>
		private void WindowThread()
		{
			MethodBase methodBase = MethodBase.GetCurrentMethod();

			try
			{
				#region 表示位置用のフォームの取得
				Form parentForm = GetParentForm();
				#endregion
				#region ダイアログ：初期化＋表示
				// A non-empty CustomCaption overrides the title chosen for the command, so the
				// caption must be set before the dialog is shown.
				string title = (this.caption != string.Empty) ? this.caption : GetTitle(commandType);			// ダイアログの表題

				progressDialog = new ProgressDialog();
				{
					progressDialog.Text = title;
					progressDialog.Style = style;
					progressDialog.CancelButtonClicked += new EventHandler(progressDialog_CancelButtonClicked);
					progressDialog.Animation = GetImage(commandType);

					if ((parentForm != null) && (parentForm.Visible == true))
					{
						progressDialog.StartPosition = FormStartPosition.CenterParent;
					}
					else
					{
						progressDialog.StartPosition = FormStartPosition.CenterScreen;
					}
					progressDialog.TopMost = true;
					progressDialog.Shown += new EventHandler(progressDialog_Shown);
					progressDialog.FormClosing += new FormClosingEventHandler(progressDialog_FormClosing);

					// The video-conference options only matter when recording is on. They can
					// disable the Cancel button and replace its caption.
					if (this.videoConferenceRecording == true)
					{
						if (this.vcrIsCancelEnable == false)
						{
							progressDialog.EnableCancelButton = false;
						}
						if (this.vcrIsChangeCancelCaption == true)
						{
							progressDialog.CancelButtonCaption = GRS.GetString(4972);
						}
					}

					// Only this command keeps the dialog open after Cancel is pressed. It is then
					// closed through CallClose.
					if (commandType == AsyncCommand.DownloadFromDevice)
					{
						// キャンセルボタン押下時にダイアログを自動で閉じない
						progressDialog.CancelButtonManualCloseMode();
					}

					Logging.Debug(methodBase.DeclaringType.Name, methodBase.Name, "ShowDialog()");
					if (parentForm == null)
					{
						// 親ウインドウなしの場合はデスクトップ中央に表示する
						Logging.Warn(methodBase.DeclaringType.Name, methodBase.Name, "ShowDialog() because parentForm == null");
						progressDialog.ShowDialog();
					}
					else
					{
						if (System.Diagnostics.Debugger.IsAttached)
						{
							// LIB開発環境でのデバッグ時は親ウインドウに張り付かない(デバッグしやすさ向上)
							progressDialog.StartPosition = FormStartPosition.CenterScreen;
							progressDialog.ShowDialog();
						}
						else
						{
							// 親ウインドウをオーナーに指定して表示
							progressDialog.ShowDialog(parentForm);
						}
					}

					// Reached after the dialog has closed. The reference is cleared under the lock
					// so that Visible and the marshalled calls see that no dialog exists.
					lock (lockObject)
					{
						if (progressDialog != null)
						{
							progressDialog.Dispose();
							progressDialog = null;
						}
					}
				}
				#endregion
			}
			catch (Exception e)
			{
				Logging.Error(methodBase.DeclaringType.Name, methodBase.Name, string.Empty, e);

				try
				{
					// The same cleanup as the normal path, so a failure while showing still leaves
					// no dialog behind. Errors during cleanup are ignored.
					lock (lockObject)
					{
						if (progressDialog != null)
						{
							progressDialog.Dispose();
							progressDialog = null;
						}
					}
				}
				catch
				{
				}
			}

			// Set on both the normal and the exception path, so CallClose never has to wait the
			// full three seconds for a thread that has ended.
			hideEvent.Set();	// Visible = false を処理したスレッドへWindowThreadの終了を通知

			// Reported as cancelled even after a normal close, so a worker still polling Cancel
			// stops.
			this.cancelFlag = true;

			windowThread = null;
		}

		/// <summary>
		/// The top-left point that centres a window of the given size on the primary screen's working
		/// area.
		/// </summary>
		internal static Point GetStartPosition(Size size)
		{
			// Example: a working area at (0,0) of 1920x1040 and a size of 400x200 give (760, 420).
			// Integer division rounds odd differences down.
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			return new Point(area.Left + (area.Width - size.Width) / 2, area.Top + (area.Height - size.Height) / 2);
		}

		/// <summary>
		/// 現在のプロセスのメインウィンドウ名と一致するフォームを探す
		/// </summary>
		/// <returns>見つかったフォーム。見つからない場合はnull</returns>
		private static Form GetParentForm()
		{
			// The first open form whose text equals the process main window title is used as the
			// owner. A form title that differs from it gives null.
			using (Process process = Process.GetCurrentProcess())
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f.Text == process.MainWindowTitle)
					{
						return f;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Commands not listed get an empty title. ConvertDictation chooses its title by whether
		/// video-conference recording is on.
		/// </summary>
		private string GetTitle(AsyncCommand command)
		{
			string title = string.Empty;

			switch (command)
			{
				case AsyncCommand.ConvertDictation:

					if (this.videoConferenceRecording == false)
					{
						title = GRS.GetStringTrimAccesskey(1071);
					}
					else
					{
						title = GRS.GetStringTrimAccesskey(4968);
					}
					break;

				case AsyncCommand.DeleteDictation:
				case AsyncCommand.DeleteDocument:
				case AsyncCommand.DeleteFolder:

					title = GRS.GetString(1297);
					break;

				case AsyncCommand.DoDecryptDictationFile:
				case AsyncCommand.DoDecryptDocumentFile:

					title = GRS.GetString(1296);
					break;

				case AsyncCommand.DoEncryptDictationFile:
				case AsyncCommand.DoEncryptDocumentFile:

					title = GRS.GetString(1300);
					break;

				case AsyncCommand.DownloadFromDevice:
				case AsyncCommand.DownloadFilesFromDevice:
				case AsyncCommand.AutoDownloadFromDevice:
				case AsyncCommand.WCSDownload:

					title = GRS.GetString(1298);
					break;

				case AsyncCommand.ExportDictationFile:
				case AsyncCommand.ExportDocumentFile:

					title = GRS.GetString(1299);
					break;

				case AsyncCommand.PasteFile:
				case AsyncCommand.FileDrop:

					title = GRS.GetString(1302);
					break;

				case AsyncCommand.ImportFile:

					title = GRS.GetString(1304);
					break;

				case AsyncCommand.JoinDictation:

					title = GRS.GetString(1306);
					break;

				case AsyncCommand.SplitDictation:

					title = GRS.GetString(1309);
					break;

				case AsyncCommand.UploadToDevice:

					title = GRS.GetString(1310);
					break;

				case AsyncCommand.ExportAdaptationData:

					title = GRS.GetStringTrimAccesskey(2936);
					break;
			}

			return title;
		}

		/// <summary>
		/// Commands not listed pass an empty resource name to the accessor.
		/// </summary>
		private Image GetImage(AsyncCommand command)
		{
			string name = string.Empty;

			switch (command)
			{
				case AsyncCommand.DeleteDictation:
				case AsyncCommand.DeleteDocument:
				case AsyncCommand.DeleteFolder:

					name = "Animation_FileDelete";
					break;

				case AsyncCommand.ImportFile:
				case AsyncCommand.ExportDictationFile:
				case AsyncCommand.ExportDocumentFile:
				case AsyncCommand.PasteFile:
				case AsyncCommand.FileDrop:
				case AsyncCommand.UploadToDevice:
				case AsyncCommand.DownloadFromDevice:
				case AsyncCommand.DownloadFilesFromDevice:
				case AsyncCommand.AutoDownloadFromDevice:
				case AsyncCommand.DoEncryptDictationFile:
				case AsyncCommand.DoEncryptDocumentFile:
				case AsyncCommand.DoDecryptDictationFile:
				case AsyncCommand.DoDecryptDocumentFile:
				case AsyncCommand.ConvertDictation:
				case AsyncCommand.WCSDownload:

					name = "Animation_FileCopy";
					break;

				case AsyncCommand.JoinDictation:

					name = "Animation_Join";
					break;

				case AsyncCommand.SplitDictation:

					name = "Animation_Split";
					break;

				case AsyncCommand.ExportAdaptationData:

					name = "Animation_FileMove";
					break;
			}

			return DSS.GUIResourceLib.Accessor.GetImage(name);
		}

		#endregion

		#region ProgressDialogイベントハンドラ

		/// <summary>
		/// Pushes the values gathered before the dialog appeared. It then sets showForm and signals
		/// showEvent even when that push fails, so the Visible setter is released.
		/// </summary>
		private void progressDialog_Shown(object sender, EventArgs e)
		{
			try
			{
				progressDialog.ProgressBarProperty = valueProgress;

				progressDialog.FromLabelproperty = labelFrom;

				progressDialog.ToLabelProperty = labelTo;
				progressDialog.RemainingLabelProperty = labelRemain;
			}
			catch (Exception ex)
			{
				Logging.Error(className, "progressDialog_Shown", string.Empty, ex);
			}

			this.showForm = true;
			this.showEvent.Set();
		}

		private void progressDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cleared before the dialog is gone, so CallClose, UpdateWindow and the Invoke helpers
			// stop marshalling to it.
			this.showForm = false;
		}

		/// <summary>
		/// Only records the request. The worker must poll Cancel, and whether the dialog closes
		/// depends on the dialog's cancel mode.
		/// </summary>
		private void progressDialog_CancelButtonClicked(object sender, EventArgs e)
		{
			cancelFlag = true;
			Logging.Info(className, "progressDialog_CancelButtonClicked", "Cancel...");
		}

		#endregion

		#region ProgressDialog代理処理

		/// <summary>
		/// Runs on the dialog thread through CallUpdateProgress. At 100 percent with the dialog
		/// reporting completion, progress reading is switched off while the values are written, and
		/// it is switched back on after the dialog repaints.
		/// </summary>
		private void UpdateProgressInvoke()
		{
			try
			{
				if ((this.valueProgress == 100) && (progressDialog.IsComplated))
				{
					// %表示の読み取り情報更新を停止
					progressDialog.SetEnabledProgressReading(false);
				}

				progressDialog.Style = style;

				progressDialog.ProgressBarProperty = valueProgress;

				progressDialog.FromLabelproperty = labelFrom;

				progressDialog.ToLabelProperty = labelTo;
				progressDialog.RemainingLabelProperty = labelRemain;

				progressDialog.Update();
				progressDialog.TopMost = true;

				// %表示の読み取り情報更新を再開
				progressDialog.SetEnabledProgressReading(true);
			}
			catch (Exception ex)
			{
				Logging.Error(className, "UpdateProgressInvoke", string.Empty, ex);
			}
		}

		/// <summary>
		/// Runs on the dialog thread. Closing makes ShowDialog return in WindowThread, which then
		/// disposes the dialog and sets hideEvent.
		/// </summary>
		private void CloseInvoke()
		{
			try
			{
				progressDialog.Close();
			}
			catch (Exception ex)
			{
				Logging.Error(className, "CloseInvoke", string.Empty, ex);
			}
		}

		/// <summary>
		/// Runs on the dialog thread so the message box is modal to the progress dialog. Any
		/// exception gives Cancel.
		/// </summary>
		private DialogResult ShowMessageBoxInvoke(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			DialogResult result = DialogResult.Cancel;

			try
			{
				result = MessageBox.Show((IWin32Window)progressDialog, text, caption, buttons, icon);
			}
			catch (Exception e)
			{
				Logging.Error(className, "ShowMessageBoxInvoke", string.Empty, e);
			}

			return result;
		}

		#endregion
	}
	#endregion
}
