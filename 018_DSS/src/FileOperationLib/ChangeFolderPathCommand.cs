/*
 * Runs a folder-path change for a set of folder references on a background worker thread, while a
 * second thread keeps a ProgressDialog refreshed from a shared copy callback. Start launches both
 * threads. The worker hands each folder to FileOperation.Instance.Processor, then records the
 * result, closes the dialog on its UI thread and clears the dialog reference. progressMutex guards
 * the dialog reference and the waitShown flag, and a null dialog is what stops the progress
 * thread. WaitShowProgressDialog makes the worker wait briefly for the dialog's Shown event before
 * closing it, and Cancel aborts a worker that has not finished within about three seconds.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DSS.CommonGUILib;
using DSS.FileOperationLib.Log;
using DSS.App.FileDownloader;

namespace DSS.FileOperationLib;

internal class ChangeFolderPathCommand : IFoCommand
{
  protected const string className = "ChangeFolderPathCommand";

  /// <summary>
  /// The public constructor replaces a null argument with an empty array, so a null list simply
  /// processes nothing.
  /// </summary>
  protected FolderLib.FolderReference[] targetFolders = new FolderLib.FolderReference[0];

  protected bool afterOptionSetting;

  protected bool movetFiles;

  protected int allFileCount;

  protected ProgressDialog progressDialog;

  protected CommandSpecification commandSpecific;

  protected ResultCode commandResult;

  protected FoCommandStatus status;

  protected Thread procThread;

  protected Thread progressThread;

  protected AutoResetEvent stopEvent;

  protected bool progressLock;

  /// <summary>
  /// Set from the dialog's Shown event; Invoke calls are made only after this is true, so the
  /// dialog has a window to marshal them to.
  /// </summary>
  protected bool progressShown;

  /// <summary>
  /// Set by WaitShowProgressDialog under progressMutex; it tells the worker to wait up to 3000 ms
  /// for Shown before its final update and close.
  /// </summary>
  protected bool waitShown;

  /// <summary>
  /// Held while the dialog reference is read or cleared, so the progress thread cannot invoke on a
  /// dialog the worker is closing.
  /// </summary>
  protected Mutex progressMutex;

  protected CopyCallback copyCallback;

  protected ChangeFolderPathCommand()
  {
    this.commandSpecific = new CommandSpecification(syncMethod: true, AsyncCommand.Unknown);
    // Starts as the failure code, so CommandResult reports failure until the worker reaches the
    // end of its try block.
    this.commandResult = (ResultCode)(-100000);
    this.stopEvent = new AutoResetEvent(initialState: false);
    this.progressMutex = new Mutex(initiallyOwned: false);
  }

  internal ChangeFolderPathCommand(
    FolderLib.FolderReference[] folders,
    bool afterOptionSetting,
    bool moveFiles,
    int count,
    ProgressDialog dlg)
    : this()
  {
    this.targetFolders = folders != null ? folders : new FolderLib.FolderReference[0];
    this.afterOptionSetting = afterOptionSetting;
    this.movetFiles = moveFiles;
    this.allFileCount = count;
    this.progressDialog = dlg;
    if (this.progressDialog == null)
      return;
    // The handler is removed again when the worker finishes, or otherwise in the finalizer.
    this.progressDialog.Shown += new EventHandler(this.progressDialog_Shown);
  }

  ~ChangeFolderPathCommand()
  {
    if (this.progressDialog == null)
      return;
    this.progressDialog.Shown -= new EventHandler(this.progressDialog_Shown);
  }

  private void progressDialog_Shown(object sender, EventArgs e) => this.progressShown = true;

  public virtual ResultCode Start()
  {
    if (this.targetFolders == null)
      return (ResultCode)(-99998);
    // A command runs once: after Start the status leaves None, and further calls return the
    // failure code without starting threads.
    if (this.status != FoCommandStatus.None)
      return (ResultCode)(-100000);
    this.status = FoCommandStatus.Processing;
    if (this.procThread == null)
    {
      this.stopEvent.Reset();
      try
      {
        this.procThread = new Thread(new ThreadStart(this.ChangeFolderPathProc));
        this.procThread.Name = "ChangeFolderPathCommand - ChangeFolderPathProc";
        this.procThread.IsBackground = true;
        this.procThread.Priority = ThreadPriority.Normal;
        this.procThread.Start();
        // The progress thread is started only after the worker. If either start throws, procThread
        // is cleared and Start still returns 0.
        this.progressThread = new Thread(new ThreadStart(this.UpdateProgressProc));
        this.progressThread.Name = "ChangeFolderPathCommand - UpdateProgressProc";
        this.progressThread.IsBackground = true;
        this.progressThread.Priority = ThreadPriority.Normal;
        this.progressThread.Start();
      }
      catch (Exception ex)
      {
        Logging.Error(nameof (ChangeFolderPathCommand), nameof (Start), "Thread.Start()", ex);
        this.procThread = (Thread) null;
      }
    }
    return (ResultCode)0;
  }

  public ResultCode Cancel()
  {
    if (this.procThread != null)
    {
      this.stopEvent.Set();
      try
      {
        // Polls every 100 ms for up to 30 rounds, about 3 seconds, for the worker to leave
        // Processing on its own before aborting it.
        for (int index = 0; index < 30 && this.status == FoCommandStatus.Processing; ++index)
          Thread.Sleep(100);
        if (this.status == FoCommandStatus.Processing)
        {
          this.procThread.Abort();
          this.status = FoCommandStatus.Canceled;
        }
      }
      catch (Exception ex)
      {
        Logging.Error(nameof (ChangeFolderPathCommand), nameof (Cancel), string.Empty, ex);
      }
    }
    return (ResultCode)0;
  }

  public FoCommandStatus Status => this.status;

  public CommandSpecification CommandSpecific => this.commandSpecific;

  public ResultCode CommandResult => this.commandResult;

  /// <summary>
  /// Returns the failure code when there is no dialog, either because none was passed or because
  /// the worker has already finished and cleared it.
  /// </summary>
  public ResultCode WaitShowProgressDialog()
  {
    ResultCode resultCode = (ResultCode)0;
    this.progressMutex.WaitOne();
    if (this.progressDialog != null)
      this.waitShown = true;
    else
      resultCode = (ResultCode)(-100000);
    this.progressMutex.ReleaseMutex();
    return resultCode;
  }

  protected void ChangeFolderPathProc()
  {
    try
    {
      // notifyFunc is null, so the callback only stores progress; the progress thread picks it up
      // by polling.
      this.copyCallback = new CopyCallback(this.allFileCount, (MethodInvoker) null);
      foreach (FolderLib.FolderReference targetFolder in this.targetFolders)
      {
        // afterOptionSetting picks which processor method is used. commandSpecific is overwritten
        // by each call, so it ends up holding the value from the last folder.
        if (this.afterOptionSetting)
          FileOperation.Instance.Processor.ChangeFolderPathForOption(targetFolder, this.afterOptionSetting, this.movetFiles, this.copyCallback, out this.commandSpecific);
        else
          FileOperation.Instance.Processor.ChangeFolderPathForProperty(targetFolder, this.afterOptionSetting, this.movetFiles, this.copyCallback, out this.commandSpecific, false);
      }
      this.commandResult = (ResultCode)0;
    }
    catch (ThreadAbortException)
    {
      // ResetAbort lets the thread continue past the catch into the cleanup below, so the dialog
      // is still closed after Cancel aborts it.
      Thread.ResetAbort();
      this.status = FoCommandStatus.Canceled;
      this.commandResult = (ResultCode)(-100000);
    }
    catch (Exception ex)
    {
      Logging.Error(nameof (ChangeFolderPathCommand), nameof (ChangeFolderPathProc), string.Empty, ex);
      this.commandResult = (ResultCode)(-100000);
    }
    // A Canceled status set by the abort handler is kept. Otherwise, even after a logged
    // exception, status becomes Completed, and the failure shows only in commandResult.
    if (this.status == FoCommandStatus.Processing)
      this.status = FoCommandStatus.Completed;
    this.progressMutex.WaitOne();
    try
    {
      if (this.waitShown)
      {
        // Waits in 50 ms steps, at most 60 of them, for the Shown event.
        for (int millisecondsTimeout = 0; millisecondsTimeout < 3000; millisecondsTimeout += 50)
        {
          if (!this.progressShown)
            Thread.Sleep(50);
          else
            break;
        }
      }
      if (this.progressShown && this.progressDialog != null && this.progressDialog.IsHandleCreated)
      {
        // One last update puts the final file name and percentage on the dialog; the 100 ms pause
        // leaves it visible before the close.
        this.progressDialog.Invoke((Delegate) new MethodInvoker(this.UpdateProgressInvoker));
        Thread.Sleep(100);
        this.progressDialog.Invoke((Delegate) new MethodInvoker(this.CloseInvoker));
      }
    }
    catch (Exception ex)
    {
      Logging.Error(nameof (ChangeFolderPathCommand), nameof (ChangeFolderPathProc), string.Empty, ex);
    }
    if (this.progressDialog != null)
    {
      this.progressDialog.Shown -= new EventHandler(this.progressDialog_Shown);
      // Clearing the reference while still holding the mutex makes the progress thread return on
      // its next check.
      this.progressDialog = (ProgressDialog) null;
    }
    this.progressMutex.ReleaseMutex();
  }

  protected void UpdateProgressProc()
  {
    while (true)
    {
      // Tries the mutex for only 10 ms, so this loop never blocks for long behind the worker's
      // closing sequence.
      if (this.progressMutex.WaitOne(10, false))
      {
        if (this.progressDialog == null)
        {
          this.progressMutex.ReleaseMutex();
          return;
        }
        try
        {
          if (this.progressShown && this.progressDialog != null && this.progressDialog.IsHandleCreated)
            this.progressDialog.Invoke((Delegate) new MethodInvoker(this.UpdateProgressInvoker));
        }
        catch (Exception ex)
        {
          Logging.Error(nameof (ChangeFolderPathCommand), nameof (UpdateProgressProc), string.Empty, ex);
        }
        this.progressMutex.ReleaseMutex();
      }
      // Sleeps 50 ms between updates in 10 ms slices, returning as soon as the dialog reference is
      // cleared.
      for (int millisecondsTimeout = 0; millisecondsTimeout < 50; millisecondsTimeout += 10)
      {
        if (this.progressDialog == null)
          return;
        Thread.Sleep(10);
      }
    }
  }

  protected void CloseInvoker()
  {
    if (this.progressDialog == null)
      return;
    this.progressDialog.Close();
  }

  protected void UpdateProgressInvoker()
  {
    if (this.progressDialog == null || this.copyCallback == null)
      return;
    this.progressDialog.ToLabelProperty = this.copyCallback.DisplayFileName;
    this.progressDialog.ProgressBarProperty = this.copyCallback.DisplayProgress;
  }

  protected class CopyCallback : IFileCopyCallback
  {
    private int allFiles;
    private int procFiles;
    private string fromPath = string.Empty;
    private string toPath = string.Empty;
    private string displayFilename = string.Empty;
    private string prevPath = string.Empty;
    private int progressAll;
    private int progress;
    private MethodInvoker notifyFunc;

    public CopyCallback(int allCount, MethodInvoker notifyFunc)
    {
      this.allFiles = allCount;
      this.notifyFunc = notifyFunc;
    }

    public string From
    {
      get => this.fromPath;
      set => this.fromPath = value != null ? value : string.Empty;
    }

    public string To
    {
      get => this.toPath;
      set => this.toPath = value != null ? value : string.Empty;
    }

    public string DisplayFileName => this.displayFilename;

    public int DisplayProgress => this.progressAll;

    /// <summary>
    /// Turns a byte count into a percentage of the current file: 512 of 2048 bytes passes 25, and a
    /// zero total counts as 100 rather than dividing by zero.
    /// </summary>
    public bool CallbackSize(long copySize, long totalSize)
    {
      return totalSize == 0L ? this.CallbackPercentage(100) : this.CallbackPercentage((int) (copySize * 100L / totalSize));
    }

    /// <summary>
    /// With no file count the overall progress is pinned at 100, and a call that repeats the last
    /// percentage is ignored.
    /// </summary>
    public bool CallbackPercentage(int progress)
    {
      if (this.allFiles == 0)
      {
        this.progressAll = 100;
        return false;
      }
      if (this.progress == progress)
        return false;
      try
      {
        // A change in From after the first file means a new file has begun, so the finished-file
        // count goes up.
        if (this.fromPath != this.prevPath && this.prevPath != string.Empty)
          ++this.procFiles;
        this.prevPath = this.fromPath;
        this.progress = progress;
        // Overall percent is the finished files' share plus the current file's share. With 4
        // files, 1 finished and 50 on the current one: 1*100/4 + 50/4 = 25 + 12 = 37, clamped to
        // 0..100.
        int percent = this.procFiles * 100 / this.allFiles + progress / this.allFiles;
        int val2 = Math.Min(100, Math.Max(0, percent));
        // The file name and the notification change only when the overall percentage moves.
        if (val2 != this.progressAll)
        {
          this.progressAll = val2;
          this.displayFilename = System.IO.Path.GetFileName(this.fromPath);
          if (this.notifyFunc != null)
            this.notifyFunc();
        }
      }
      catch (Exception ex)
      {
        Logging.Error(nameof (ChangeFolderPathCommand), "CallcackPercentage", string.Empty, ex);
      }
      return false;
    }
  }
}
