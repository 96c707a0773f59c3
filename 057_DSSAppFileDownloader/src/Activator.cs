/*
 * Keeps a second copy of the file downloader from running by taking a named, system-wide mutex and
 * holding it for the life of an Activator. Activate asks GetActivateMutex to create that mutex as
 * initially owned. If another process already owns the name, it gets null back and refuses the
 * start. The owned mutex stays in oacMutex until Dispose or the finalizer closes it, so the caller
 * must keep the Activator alive while the application runs.
 */
using System;
using System.Reflection;
using System.Threading;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// 多重起動管理
    /// </summary>
    public class Activator : IDisposable
    {
        /// <summary>
        /// Activator 動作モード
        /// </summary>
        public enum InstallMode
        {
            /// <summary>Standalone</summary> 
            Standalone = 0,

            /// <summary>Enterprise</summary> 
            Enterprise = 1,
        }

        /// <summary>
        /// ファイルダウンローダーが多重起動しないようにするインスタンス保持用
        /// </summary>
        private const string OACClientMutexName = "DorvetroFileDownloaderToolForSeldalix";

        /// <summary>
        /// 共用プロセスと排他するための指標を保持用
        /// </summary>
        private Mutex oacMutex;

        /// <summary>
        /// ディクテーションモジュールと排他するための指標
        /// </summary>
        private const string DictationModuleMutexName = "MINOZA-DICTATION";

        /// <summary>
        /// 文字起し入力モジュールと排他するための指標
        /// </summary>
        private const string TranscriptionModuleMutexName = "TRANSCRIPTION_MUTEX";

        /// <summary>
        /// Activater動作モード
        /// </summary>
        public InstallMode CurrentMode { get; set; }

        #region Constructor/Destructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Activator()
        {
            this.CurrentMode = InstallMode.Standalone;
        }

        /// <summary>
        /// モード指定コンストラクタ
        /// </summary>
        public Activator(InstallMode mode)
            : this()
        {
            this.CurrentMode = mode;
        }
        #endregion

        /// <summary>
        /// 多重起動管理メソッド
        /// </summary>
        /// <param name="isActiveFileDownloader">ファイルダウンローダーの起動状態</param>
        /// <returns>多重起動可否</returns>
        public bool Activate(out bool isActiveFileDownloader)
        {
            // The out flag is set to false first so every return path leaves it assigned; only the
            // refused path turns it true.
            isActiveFileDownloader = false;

            // 共用プロセスが多重起動されていたら抜ける
            if (IsActiveOtherProcess())
            {
                isActiveFileDownloader = true;  // このメッセージの表示判定に使用されているので設定
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the named mutex and asks for initial ownership. It returns the mutex only when
        /// this call created it (bExclusive true). It returns null when the name already exists,
        /// when mutexName is null, or when creation throws; callers read null as "someone else
        /// holds it".
        /// </summary>
        private Mutex GetActivateMutex(string mutexName)
        {
            try
            {
                if (mutexName == null)
                {
                    return null;
                }
                bool bExclusive;
                Mutex mutex = new Mutex(true, mutexName, out bExclusive);
                if (mutex == null)
                {
                    return null;
                }
                if (!bExclusive)
                {
                    mutex.Close();
                    mutex = null;
                }
                return mutex;
            }
            catch (Exception ex)
            {
                // Errors such as access being denied are logged and mapped to null.
                // IsActiveOtherProcess turns that null into true, so a failed check blocks startup
                // rather than letting a second copy run.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                return null;
            }
        }

        /// <summary>
        /// インスタンスが多重起動されているかどうかを返す。
        /// </summary>
        /// <returns>多重起動中、または、例外発生時はtrue、それ以外はfalse。</returns>
        private bool IsActiveOtherProcess()
        {
            // 既に起動している場合は早々に引き返す
            if (this.oacMutex != null)
            {
                // This instance already holds the mutex, so a repeated Activate on the same object
                // succeeds instead of mistaking its own mutex for another process.
                return false;
            }

            this.oacMutex = GetActivateMutex(OACClientMutexName);
            if (this.oacMutex == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 音声入力モジュールが起動しているかどうかを返す。
        /// </summary>
        /// <returns>起動中、または、例外発生時はtrue、それ以外はfalse。</returns>
        private bool IsActiveDictationModule()
        {
            return IsActiveMutex(DictationModuleMutexName);
        }

        /// <summary>
        /// 文字起し入力モジュールが動しているかどうかを返す。
        /// </summary>
        /// <returns>起動中、または、例外発生時はtrue、それ以外はfalse。</returns>
        private bool IsActiveTranscriptionModule()
        {
            return IsActiveMutex(TranscriptionModuleMutexName);
        }

        /// <summary>
        /// 任意の排他制御指標が起動しているかどうかを返す。
        /// </summary>
        /// <returns>起動中、または、例外発生時はtrue、それ以外はfalse。</returns>
        private bool IsActiveMutex(string mutexName)
        {
            // Probe only: if the mutex could be created here, nobody else holds the name, so the
            // handle is closed at once and false is returned. A null result means the name is
            // taken or the probe failed.
            Mutex mutex = GetActivateMutex(mutexName);
            if (mutex != null)
            {
                mutex.Close();
                return false;
            }
            else
            {
                return true;
            }
        }

        #region デストラクタ
        /// <summary>
        /// デストラクタ。
        /// </summary>
        ~Activator()
        {
            Dispose();
        }
        #endregion

        #region IDisposable メンバ
        public void Dispose()
        {
            // Closing the handle lets the next launch create the mutex afresh. Clearing the field
            // makes a second Dispose, such as the finalizer's call after an explicit Dispose, do
            // nothing.
            if (this.oacMutex != null)
            {
                this.oacMutex.Close();
                this.oacMutex = null;
            }
        }
        #endregion IDisposable メンバ
    }
}
