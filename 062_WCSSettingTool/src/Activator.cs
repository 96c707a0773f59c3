/*
 * Acts as a single-instance guard: Activate tries to create and take ownership of a named system
 * mutex, and if that name already existed, the new handle is closed and the caller is told another
 * instance holds it. The owned mutex stays in a field until Dispose or the finalizer closes it, so
 * the guard lasts as long as this object. Creation failures count as "another process is running".
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace WCSSettingTool
{
    sealed class Activator : IDisposable
    {
        // *****************
        // Const member
        // *****************
        private const string WirelessDownloaderMutexName = "WCSSettingTool Mutex Name";

        #region IDisposable members

        // ********************************
        // Field member
        // ********************************
        /// <summary>
        /// Mutexオブジェクト(アプリケーション多重起動防止用)
        /// </summary>
        private Mutex wirelessDownloaderMutex = null;

        # endregion IDisposable members

        // ********************************
        // Method
        // ********************************
        /// <summary>
        /// WirelessDownloaderが起動中かどうかチェックを行います。
        /// </summary>
        /// <param name="isActiveWirelessDownloader">WirelessDownloaderが起動中の場合</param>
        /// <returns>true : 起動中ではない, false : 起動中である</returns>
        public bool Activate(out bool isActiveWirelessDownloader)
        {
            // An out parameter must be assigned on every path, so it starts false and is set only
            // when the guard fails.
            isActiveWirelessDownloader = false;

            // WirelessDownloaderが起動中かどうかチェックを行います。
            if (this.IsActiveOtherProcess())
            {
                // A true result from IsActiveOtherProcess means no mutex was obtained.
                isActiveWirelessDownloader = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mutexハンドルを取得する
        /// </summary>
        /// <param name="mutexName">Mutex名</param>
        /// <returns>Mutexハンドル</returns>
        /// <remarks>このメソッドを呼んだ自身が作ったミューテックスでない場合は、mutexをClose()して破棄</remarks>
        private Mutex GetActivateMutex(string mutexName)
        {
            try
            {
                if (mutexName == null) return null;
                bool createdMutex = false;
                // initiallyOwned is true, so when createdMutex comes back true this thread owns
                // the mutex. When it comes back false, another holder created the name first.
                Mutex activateMutex = new Mutex(true, mutexName, out createdMutex);
                if (activateMutex == null) return null;
                if (!createdMutex)
                {
                    // The handle is closed because it refers to a mutex this object does not own,
                    // so the method returns null.
                    activateMutex.Close();
                    activateMutex = null;
                }
                return activateMutex;
            }
            catch (Exception)
            {
                // Any exception yields null, which IsActiveOtherProcess reports as another process
                // being active.
                return null;
            }
        }

        /// <summary>
        /// 多重起動防止約定名のMutexを保持していないかどうか
        /// </summary>
        /// <returns>true: 保持していない、false: 保持している</returns>
        private bool IsActiveOtherProcess()
        {

            // The field works as a memo: once this object holds the mutex, later calls report no
            // other process without touching the mutex again.
            if (this.wirelessDownloaderMutex == null)
            {
                // アプリケーションが多重起動していないかチェックを行います。
                this.wirelessDownloaderMutex = this.GetActivateMutex(WirelessDownloaderMutexName);
                if (this.wirelessDownloaderMutex == null)
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
            return false;
        }

        #region IDisposable members
        #region Destructor logic

        /// <summary>
        /// The finalizer reuses Dispose so the handle is closed even when Dispose was never called.
        /// </summary>
        ~Activator()
        {
            // 破棄
            this.Dispose();
        }
        #endregion Destructor logic
        /// <summary>
        /// アプリケーション多重起動防止とメールボックス多重起動防止用アクティベートオブジェクトを破棄します。
        /// </summary>
        public void Dispose()
        {
            // WirelessDownloaderが多重起動防止用Mutexを破棄
            if (this.wirelessDownloaderMutex != null)
            {
                this.wirelessDownloaderMutex.Close();
                // Nulling the field makes Dispose idempotent, so the finalizer does nothing after
                // an explicit Dispose.
                this.wirelessDownloaderMutex = null;
            }
        }

        #endregion IDisposable members
    }
}
