/*
 * Wraps a named Mutex so that a using block holds a lock shared by every thread and process using
 * the same name. The constructor blocks in WaitOne until ownership is gained, and Dispose releases
 * and closes the mutex. ReleaseMutex only succeeds on the owning thread, and any exception in
 * Dispose is swallowed.
 */
namespace Minoza.Audio.WCSCore.Util
{
    using System;
    using System.Threading;

    /// <summary>
    /// IDisposable interface で管理される排他ロック処理クラス
    /// </summary>
    public sealed class ExclusiveLock : IDisposable
    {
        /// <summary>
        /// ミューテックスオブジェクト
        /// </summary>
        private Mutex MutexObj = null; 

        /// <summary>
        /// 初期化
        /// </summary>
        public ExclusiveLock(string mutexName) 
        {
            try
            {
                MutexObj = new Mutex(false, mutexName);
                MutexObj.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // 放棄されたミューテックスでも所有権は取得済み
            }
            catch
            {
                // Any other failure closes the handle and rethrows, so no half-built lock object
                // reaches the caller.
                if (MutexObj != null) MutexObj.Close();
                throw;
            }
        }

        #region IDisposable メンバ
        /// <summary>
        /// ロック解除を行う
        /// </summary>
        public void Dispose()
        {
            try
            {
                MutexObj.ReleaseMutex();
                MutexObj.Close();
            }
            catch { }
        }
        #endregion
    }
}
