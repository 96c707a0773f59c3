/*
 * Guards against a second running copy by taking a named mutex. Activate asks
 * IsActiveOtherProcess, which creates the mutex through GetActivateMutex and keeps the handle in
 * wirelessDownloaderMutex for the life of this object. If the name already exists, or if creating
 * the mutex throws, another process is treated as active and Activate returns false. Dispose and
 * the finalizer close the held handle, which lets a later process create the name again. Calling
 * Dispose again does nothing, because it sets the field to null.
 */
using System;
using System.Threading;

namespace Minoza.Audio.WD
{
    /// <summary>
    /// WDアクティベータークラス
    /// </summary>
    internal sealed class Activator : IDisposable
    {
        /// <summary>
        /// WD Mutexオブジェクト文字列
        /// </summary>
        private const string WirelessDownloaderMutexName = "Minoza Wireless Downloader Mutex Name";

        /// <summary>
        /// Mutex
        /// </summary>
        private Mutex wirelessDownloaderMutex = null;

        /// <summary>
        /// WDアクティベータ
        /// </summary>
        /// <param name="isActiveWirelessDownloader">true:WD別プロセス有 false:WD別プロセス無</param>
        /// <returns>true:起動成功 false:起動失敗</returns>
        public bool Activate(out bool isActiveWirelessDownloader)
        {
            // The out value stays false on every path where Activate succeeds.
            isActiveWirelessDownloader = false;

            //WD別プロセス存在確認
            if (IsActiveOtherProcess())
            {
                isActiveWirelessDownloader = true;

                // Another copy holds the mutex, so startup must stop; this instance keeps no
                // handle in that case.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mutexハンドル取得
        /// </summary>
        /// <returns name="Mutex">Mutexポインタ</returns>
        private Mutex GetActivateMutex(string mutexName)
        {
            try
            {
                if (mutexName == null)
                {
                    return null;
                }

                bool mutexCreated = false;
                Mutex result;

                // Asks for initial ownership. mutexCreated is true only when this call created the
                // name, and the name has no Global\ prefix, so it is shared by processes in the
                // current session.
                result = new Mutex(true, mutexName, out mutexCreated);
                if (result == null)
                {
                    //Mutex作成失敗

                    return null;
                }

                // The name already existed, so this handle is not owned; it is closed and null is
                // returned to signal the clash.
                if (mutexCreated == false)
                {
                    //Mutex作成失敗

                    result.Close();
                    result = null;
                }

                return result;
            }
            catch (Exception)
            {
                // Any failure to create the mutex is treated like an existing copy, because the
                // caller reads null as another process being active.
                return null;
            }
        }

        /// <summary>
        /// WD別プロセス存在確認
        /// </summary>
        /// <returns>true:WD別プロセス存在 false:WD別プロセス非存在</returns>
        private bool IsActiveOtherProcess()
        {
            //すでにオブジェクトを取得している場合は、自プロセスが起動済み。
            if (this.wirelessDownloaderMutex != null)
            {
                // A repeated call on the same instance reports no other process, so Activate
                // succeeds again without creating a new mutex.
                return false;
            }

            //MuteXによる多重起動チェック

            //Mutex取得
            this.wirelessDownloaderMutex = this.GetActivateMutex(WirelessDownloaderMutexName);

            //mutex取得失敗
            if (this.wirelessDownloaderMutex == null)
            {
                // A null handle is the only signal that another process is running.
                return true;
            }

            return false;
        }

        /// <summary>
        /// デストラクタ処理
        /// </summary>
        ~Activator()
        {
            this.Dispose();
        }

        /// <summary>
        /// 後始末
        /// </summary>
        public void Dispose()
        {
            // The mutex stays held until this point, so the whole run of the application counts as
            // active.
            if (this.wirelessDownloaderMutex != null)
            {
                this.wirelessDownloaderMutex.Close();
                this.wirelessDownloaderMutex = null;
            }
        }
    }
}
