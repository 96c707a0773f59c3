/*
 * Runs a batch of conversion steps against a native convert control and reports progress and
 * status to listeners. Start resets the counters and runs ConvertProc either on the caller's
 * thread or on a new STA thread. ConvertProc calls the virtual NewProcess and CompleteProcess
 * hooks around each of maxProcess steps and polls objConvertControl until it leaves the Processing
 * state. In the threaded case a 100 ms WinForms timer reads the shared fields currentStatus and
 * currentProgress and raises UpdateProgress and UpdateStatus. Stop sets cancelFlag and waits for
 * the worker, and Dispose stops the run before releasing the control and the timer.
 */
using System;
using Clr = global::System;
using System.Reflection;


namespace DSS.PlayerLib
{
    /// <summary>
    /// ”»Ê©h$BÎàk(B
    /// </summary>
    /// <remarks>
    /// IConverter$B%â%C%¯(B
    /// Convert$B$N%Y©`©[(B
    /// COM$B%³%s%Ý©`%Í%s%È%³%s%È©[$Ä¤Ï%Õ¥¡%¯%È¥ê·¿(B
    /// </remarks>
    public class ConverterBase : IConverter, Clr.IDisposable
    {
        // --------------------------------------------------------------------
        #region Constructor and Destructor

        /// <summary>
        /// $B%³©`%ê%ó%°»Ð¶ê~×ÈË£Ôî(B
        /// </summary>
        public ConverterBase()
        {
            PlayerLog.Info(MethodBase.GetCurrentMethod(),
                PlayerLog.Args());

            // InitializeComponent has to run before Start or Stop, because both use timerProc.
            this.InitializeComponent();

            this.format = new AUDIOFORMAT();
        }



        /// <summary>
        /// ã·h
        /// </summary>
        ~ConverterBase()
        {
            this.Dispose();
        }



        public void Dispose()
        {
            PlayerLog.Info(MethodBase.GetCurrentMethod(),
                PlayerLog.Args());

            // Stop comes first so that the worker thread has exited before the control it polls is
            // released. Stop returns at once when nothing is processing.
            this.Stop();

            try
            {
                // The field is set to null after Release, so a second Dispose call skips the
                // release. An exception from Release is logged and does not prevent the timer and
                // container from being disposed.
                if (this.objConvertControl != null)
                {
                    AudioProcWrapper.Release(this.objConvertControl);
                    this.objConvertControl = null;
                }
            }
            catch(Exception e )
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
            }

            if (this.timerProc != null)
            {
                this.timerProc.Dispose();
                this.timerProc = null;
            }

            if (this.components != null)
            {
                this.components.Dispose();
                this.components = null;
            }
        }

        #region Constructor and Destructor <private>

        internal System.ComponentModel.Container components;

        /// <summary>
        /// ?”»Ê©X¥Æ©`¥¿¥¹ì¹úµÄ¸üÐÂÑz?MËÍ÷ó¥¿¥¤¥Þ$B!K(B
        /// </summary>
        internal System.Windows.Forms.Timer timerProc;

        #endregion

        #region Constructor and Destructor <Helper>

        /// <summary>
        /// The timer is owned by components, so disposing components also disposes the timer. While
        /// enabled it ticks every 100 ms, and only Start enables it.
        /// </summary>
        internal void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.timerProc = new System.Windows.Forms.Timer(this.components);
            this.timerProc.Interval = 100;
            this.timerProc.Tick += new System.EventHandler(this.timerProc_Tick);
        }

        #endregion

        #endregion


        // --------------------------------------------------------------------
        #region IConverter ¥á¥ó¥Ð¡

        /// <summary>
        /// Ñz?MËÍ÷ó¥¹¥ì¥Ã$B%É(B
        /// </summary>
        internal System.Threading.Thread thread;


        /// <summary>
        /// ”»Ê©©`£¥óÀ¥Ã¥Á
        /// </summary>
        internal IConvertControl objConvertControl;


        /// <summary>
        /// ”»Ê©¯_¤·
        /// </summary>
        internal bool cancelFlag;


        /// <summary>
        /// Õ¡¶ÈÃ÷ôº÷ó
        /// </summary>
        internal int currentProcess;


        /// <summary>
        /// Î©¶ÈÃ÷ôº÷ó
        /// </summary>
        internal int maxProcess;


        /// <summary>
        /// ”»Ê©ØÊ×È
        /// </summary>
        internal int currentProgress;


        /// <summary>
        /// Ç°xÆ×ÈØÊ×È¹ãÐÂÈÕ¤Æ¤o¤D$B%âE¡#¡E
        /// </summary>
        internal int prevProgress;

        
        /// <summary>
        /// ”»Ê©¥¹¥Æ©`¥¿¥¹ì¹úµÄ¸üÐÂ¥Ç©`¥¿¤Æ¤o¤D¤Ï¾ìÏÂÐÎD੠(B ¤´¥é¥ó ¾ìÐÂÀ½©[º÷ó$B%âE¡#¡E
        /// </summary>
        internal ConverterStatus currentStatus;

        /// <summary>
        /// ¥Õ¥«ÖÉ
        /// </summary>
        internal AUDIOFORMAT format;

        /// <summary>
        /// $B%Õ¥¡¥¤¥ëìü¦¹(B
        /// </summary>
        internal ConverterFileInfo[] fileInfo;

        /// <summary>
        /// ÙÈÖ¸3HÑDýøãëä ¥¤©`¥Ù¥ó¥È
        /// </summary>
        public event NumericValueEventHandler UpdateProgress;

        /// <summary>
        /// ¥¹¥Æ©`¥¿¥¹Ñz?MËÍ÷ó¥¤©`¥Ù¥ó¥È
        /// </summary>
        public event UpdateConvertStatusEventHandler UpdateStatus;


        // ”»ËÍKÔ¸¬àÊb›Ý~´¤TèÆÈø¹CµÄ(äkög€¸)
        internal DictationLib.DictationReference[] assumedDestDictations = new DictationLib.DictationReference[0];

        #region IConverter ¥á¥ó¥Ð¡ <implement>

        /// <summary>
        /// ”»ÊN¡E
        /// </summary>
        /// <returns></returns>
        public ResultCode Start()
        {
            // Asynchronous: the call returns once the worker thread has started, and the outcome
            // arrives later through UpdateStatus.
            return this.Start(false);
        }


        /// <summary>
        /// ”»Ê(²ÎÏÂÐÎD੠ ¥¹¥ì¥Ã¥É(äkÆµ»¨«¥º¥àìü¦¹Ì¤Ù)
        /// </summary>
        public ResultCode Start(bool sync)
        {
            // ”»Ê©ï¡¥íÃ÷ôº÷ó¤¬(B 0 ï¼Ì¤Ù¤Ï¥Æ©`¥¿¥¹ªÅï¡¼·¿óU¹ãÐÂÑz?MËÍ÷ó¤ÊØþDê¤Þì¹úµÄ
            if (this.maxProcess == 0 || this.currentStatus != ConverterStatus.Idle)
            {
                // Refused when there are no steps to run or the status is not Idle. Complete and
                // Interruption are not Idle, so a converter whose run has ended is refused too. No
                // field is touched and FAIL is returned.
                PlayerLog.Warn(MethodBase.GetCurrentMethod(),
                    ResultCode.FAIL.ToString());

                return ResultCode.FAIL;
            }

            ResultCode error = ResultCode.FAIL;


            // ”»Ê©é¡¥½©[º÷ó$BZðDê(B
            this.currentProcess = 0;
            this.currentProgress = 0;
            // The status becomes Processing before ConvertProc runs. This lets Stop act on the run
            // and makes a second Start fail.
            this.currentStatus = ConverterStatus.Processing;
            this.cancelFlag = false;


            // ï¡¼·óU¹ãÐÂ
            if (sync)
            {
                // Synchronous mode blocks until every step has ended. No timer runs and neither
                // event is raised on this path, so the caller learns the outcome from the return
                // value or GetStatus.
                this.ConvertProc();

                if (this.currentStatus == ConverterStatus.Complete)
                {
                    error = ResultCode.SUCCESS;
                }
            }
            // ¸üÐÂÑz?MËÍ÷ó
            else
            {
                this.thread = new System.Threading.Thread(this.ConvertProc);
                this.thread.Name = "ConvertBase - ConvertProc";
                // The apartment state must be set before Thread.Start. The worker runs in a
                // single-threaded COM apartment.
                this.thread.SetApartmentState(System.Threading.ApartmentState.STA);
                this.thread.Start();

                // From here the timer forwards the worker's progress every 100 ms on the thread
                // that owns the timer.
                this.timerProc.Enabled = true;

                this.CallUpdateStatus();

                // SUCCESS here only means the worker was started. A step that fails later shows up
                // as the Interruption status.
                error = ResultCode.SUCCESS;
            }

            PlayerLog.FailedError(error, MethodBase.GetCurrentMethod(),
                error.ToString());

            return error;
        }


        /// <summary>
        /// ”»Ê>U¤ß
        /// </summary>
        /// <returns></returns>
        public ResultCode Stop( )
        {
            // Only a run in progress is stopped. Calls made before any Start, after completion or
            // after an earlier Stop return SUCCESS without raising events.
            if (this.currentStatus != ConverterStatus.Processing)
            {
                return ResultCode.SUCCESS;
            }


            // ¥¿¥¤¥Þ¤òÖ¹;¤Æ¤`
            this.timerProc.Enabled = false;


            // ”»Ê©¯_¤·¼M£¬~ªÆÎó
            this.cancelFlag = true;


            // ÑzÀmËÍ÷ó¡¤í¥ó¥È¥í©`¥ë¤µ¤ì¤Æ¤k(äkÆµUserCancel)$B?U¹¡#ð#r»¯¼¼#E3#Ã#E `#x($B%¿¥¤¥Þì¹úµÄ(B BackGroundWorker o$B%¹¥ì¥Ã$B%É$Ë`#x¤ë$X(B
            if (this.thread != null)
            {
                // The worker sees cancelFlag on its next poll and calls Stop on the convert
                // control. Join blocks the caller until ConvertProc returns, which lasts until the
                // control leaves the Processing state. The timer was disabled first, so no Tick
                // reports this run and the single status notification below does instead.
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), "thread を終了待機します");

                this.thread.Join();
                this.thread = null;

                PlayerLog.Warn(MethodBase.GetCurrentMethod(), "thread が終了しました");
            }


            // ”»Ê©¤¬ÉËKX¹TÑïè[XÌT½ªØýÑ\d¤k
            if (this.currentStatus != ConverterStatus.Complete)
            {
                // $B0Ø¦¹¤Îª»Û£è(B
                this.currentProgress = 0;

                // Ö»`#x$B¸üÐÂÀÏ¶¨£è(B
                this.currentStatus = ConverterStatus.Interruption;
            }


            // Ö¸3H$B%³°Ù%bPt
            this.CallUpdateStatus();


            // Always SUCCESS. A run that finished just before the cancel stays Complete and is
            // reported as such, and any other run becomes Interruption with progress 0.
            return ResultCode.SUCCESS;
        }


        
        /// <summary>
        /// Ê×È¤rßöØ¤k
        /// </summary>
        public ResultCode GetProgress(out int progress)
        {

            progress = this.currentProgress;

            return ResultCode.SUCCESS;
        }


        /// <summary>
        /// ”»Ê©¥¹¥Æ©`¥¿¥¹rßöØ¤k
        /// </summary>
        public ResultCode GetStatus(out ConverterStatus status)
        {

            status = this.currentStatus;

            return ResultCode.SUCCESS;
        }


        /// <summary>
        /// ||WPÏ¹KÔIÍKD©`¥¿xn§èú
        /// </summary>
        public ResultCode GetAssumedOutputDictations(out DictationLib.DictationReference[] dictations)
        {

            // The field starts as an empty array, so until something fills it the caller receives
            // that empty array together with NO_DATA.
            dictations = this.assumedDestDictations;

            if (dictations.Length == 0)
            {
                return ResultCode.NO_DATA;
            }

            return ResultCode.SUCCESS;
        }


        #endregion

        #region IConverter ¥á¥ó¥Ð¡ <Helper>


        /// <summary>
        /// Ê×È¤rßöØ¤k
        /// </summary>
        internal virtual ResultCode NewProcess()
        {
            // °÷ëOÀ²1~øãØ¦˜Û|Ê—ÏÂÐÎD੠¥é¥¤¥é¥ó¥Ø¤¢àÊ—ÂÄ¤ªàÊöÓç?
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Both hooks return SUCCESS in this class. ConvertProc polls objConvertControl right after
        /// NewProcess succeeds, so that field must refer to a running control by then.
        /// CompleteProcess runs after the step reports Complete, and a non-SUCCESS result from
        /// either hook ends the run as Interruption.
        /// </summary>
        internal virtual ResultCode CompleteProcess()
        {
            // °÷ëOÀ²1~øãØ¦˜Û|Ê—ÏÂÐÎD੠¥é¥¤¥é¥ó¥Ø¤¢àÊ—ÂÄ¤ªàÊöÓç?
            return ResultCode.SUCCESS;
        }

        #endregion

        #region IConverter ¥á¥ó¥Ð¡ <private>

        /// <summary>
        /// ¥³¥ó¥Æ©`¥¹ˆ£‚ÚÌÎÝp
        /// </summary>
        internal void CallUpdateStatus()
        {
            // Listeners run synchronously on the calling thread. This is called from Start, Stop
            // and the timer, never from the worker.
            if (this.UpdateStatus != null)
            {
                this.UpdateStatus(this, new UpdateConvertStatusEventArgs(this.currentStatus));
            }
        }


        /// <summary>
        /// ØÊ×È¹ãÐÂëä ¥Ú¥ó¥È
        /// </summary>
        internal void CallUpdateProgress()
        {
            if (this.UpdateProgress != null)
            {
                // Called only from the timer's Tick, so UpdateProgress always arrives on the
                // timer's thread.
                this.UpdateProgress(this, new NumericValueEventArgs((long)this.currentProgress));
            }
        }


        #endregion

        #endregion


        // --------------------------------------------------------------------
        #region ”»Ê©

        /// <summary>
        /// ”»Ê©”»Ê©ì¹úµÄ¸üÐÂÎó(BThread ¥¿¥¹¥¯$Ë˜{ìþ»¥º©[¤«¤éÏÂÐÎD੠ô¼Ñzø¢˜)
        /// </summary>
        internal void ConvertProc()
        {
            // Each iteration runs one step and owns one convert control, from NewProcess to the
            // release below. The loop ends when currentProcess reaches maxProcess or a step fails.
            ResultCode error = ResultCode.NO_DATA;

            while (this.currentProcess < this.maxProcess)
            {
                // Ê×È¤È®»ú
                error = this.NewProcess();

                if (error == ResultCode.SUCCESS)
                {
                    // ó»¸´Â©é¡¥
                    while (true)
                    {
                        // ”»Ê©©¯_¤·PÔ¼Ó
                        if (this.cancelFlag)
                        {
                            // While cancelled, Stop is sent to the control on every poll. The loop
                            // itself is left only through the state checks below.
                            this.objConvertControl.Stop();
                        }


                        ApConvertState state = ApConvertState.Processing;
                        uint progress = 0;
                        this.objConvertControl.GetProgress(out progress);
                        this.objConvertControl.GetState(out state);


                        // ^h (BÕ¡¶ÈÃ÷ôº÷ó / Î©¶ÈÃ÷ôº÷ó * 100¡Ü½ôÃ÷ôº÷ó)
                        progress = (uint)(this.currentProcess * 100 / maxProcess + (int)progress / maxProcess);
                        // The cap at 99 means 100 is reached only when the last step completes,
                        // and Math.Max keeps the stored figure from moving backwards.
                        progress = Math.Min(progress, 99);
                        this.currentProgress = Math.Max(this.currentProgress, (int)progress);

                        if (state == ApConvertState.Complete)
                        {
                            error = ResultCode.SUCCESS;
                            break;
                        }
                        else if (state != ApConvertState.Processing)
                        {
                            // Any state other than Complete or Processing fails the step and ends
                            // the polling loop.
                            error = ResultCode.FAIL;
                            break;
                        }

                        System.Threading.Thread.Sleep(50);
                    }


                    // ”»ÊN¢
                    if (error == ResultCode.SUCCESS)
                    {
                        // Õ¡ÒÑ¿¸ú̀`ÒöÐÎD੠ËÖîÜ«¡$B¥ó¥È(B
                        error = this.CompleteProcess();

                        if (error == ResultCode.SUCCESS)
                        {
                            // Õ¡¶ÈÃ÷ôº÷ó$Xn§èú
                            this.currentProcess++;

                            if (this.currentProcess >= this.maxProcess)
                            {
                                this.currentProgress = 100;
                                this.currentStatus = ConverterStatus.Complete;
                            }
                            else
                            {
                                // Between steps, progress jumps to the exact share of finished
                                // steps, e.g. 2 of 4 done gives 2 * 100 / 4 = 50.
                                this.currentProgress = this.currentProcess * 100 / this.maxProcess;
                            }
                        }


                        // ”»Ê©¤ÎÖ»`#x¼ÙÀÏ¤ÎÊ—ÇP
                        else
                        {
                            // ¦Ì·Ê×È¡$Ý·ãr»¯(B
                            this.currentProgress = 0;

                            // ¥Æ©`¥¿¥¹Ñz˜¶¤á¾ìÏÂÐÎD੠(BÖ»`#x¼Ù $BÀÏ¶¨£è(B
                            this.currentStatus = ConverterStatus.Interruption;
                            error = ResultCode.FAIL;
                        }
                    }
                }


                // ObjectDisposedException$B¤GÍ¤E£²£Á©[»Â¤id-w[ÐÎD੠<¥¨¥é¥¤¥¯¤¬$B?ÇÐÐÎD>(B
                if (this.objConvertControl != null)
                {
                    // Each control is released and cleared after its step, whether the step
                    // succeeded or not. NewProcess therefore has to supply a new control for the
                    // next step, and Dispose finds nothing left to release.
                    AudioProcWrapper.Release(this.objConvertControl);
                    this.objConvertControl = null;
                }


                // ”»Ê©¤¬ÉËKÒöÐÎD©^`$X&Ë(B
                if (error != ResultCode.SUCCESS)
                {
                    // ??G»¯¤¬Æ‚D¤Ï¾ñëä°²âk$+$e
                    try
                    {
                        // On failure every listed file is deleted, not only the current step's:
                        // the temporary path if one is set, otherwise the destination path. A null
                        // fileInfo skips this, and delete errors are swallowed so the status still
                        // changes.
                        if (this.fileInfo != null)
                        {
                            for (int cnt = 0; cnt < this.fileInfo.Length; cnt++)
                            {
                                if (this.fileInfo[cnt].TempPath != null)
                                {
                                    System.IO.File.Delete(this.fileInfo[cnt].TempPath);
                                }
                                else if (this.fileInfo[cnt].DestPath != null)
                                {
                                    System.IO.File.Delete(this.fileInfo[cnt].DestPath);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // $B%¨¥é¥¤¥«úÓç?MËÍ÷ó¥¹¤úÒÙ¤M^h¤¹
                    this.currentStatus = ConverterStatus.Interruption;
                    break;
                }
            }


            PlayerLog.FailedError(error, MethodBase.GetCurrentMethod(),
                error.ToString());
        }

        #endregion


        // --------------------------------------------------------------------
        #region ¥¤©`¥Ù¥ó¥È

        /// <summary>
        /// ÑïÆÜÈÕÊ©Ê©Ç¶Ê×É[(BPt]
        /// ”»ÊN¢è[Ø¤k
        /// </summary>
        internal void timerProc_Tick(object sender, EventArgs e)
        {
            // ÑïÆÜÈÕÙÈìð»I
            if (this.currentStatus == ConverterStatus.Complete)
            {
                // Once the worker has set Complete, the timer stops itself and sends progress 100
                // and then the status, once each.
                this.timerProc.Enabled = false;

                this.currentProgress = 100;
                this.CallUpdateProgress();

                this.CallUpdateStatus();
            }
            // $BÖ»`#x¼Ù
            else if (this.currentStatus == ConverterStatus.Interruption)
            {
                // An interruption set by the worker after a failed step is reported here: progress
                // 0 first, then the status.
                this.timerProc.Enabled = false;

                this.currentProgress = 0;
                this.CallUpdateProgress();

                this.CallUpdateStatus();
            }
            // ”»ÊÐÎD੠(B ¤´¥é¥ó ¾ìÏÂØÊ×È
            else
            {
                // While processing, UpdateProgress is raised only when the value differs from the
                // last one sent, so a stalled step produces no repeated events.
                if (this.prevProgress != this.currentProgress)
                {
                    this.prevProgress = this.currentProgress;
                    this.CallUpdateProgress();
                }
            }
        }

        #endregion

    }
}
