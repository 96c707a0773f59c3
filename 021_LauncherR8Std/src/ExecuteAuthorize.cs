/*
 * Guards against a second running copy with a named Mutex. GetAuthorize returns an object only to
 * the process whose call created the mutex. Dispose, or the finalizer, closes that mutex.
 */
using System;
using System.Threading;

namespace LauncherR8Std
{
    public sealed class ExecuteAuthorize : IDisposable
    {
        /// <summary>
        /// アプリケーションの起動認可オブジェクトを取得する
        /// 
        /// <param name="name">認可対象のアプリケーションを識別するユニークな文字列</param>
        public static ExecuteAuthorize GetAuthorize(String name)
        {
            // A null name gives null, as does any exception caught below, and App reads either as
            // "do not start".
            if (null == name)
            {
                return null;
            }

            ExecuteAuthorize authorize = null;
            try
            {
                bool isOwner;
                // initiallyOwned is true, and isOwner receives whether this call created the
                // mutex; if the name already exists, isOwner is false.
                Mutex mutex = new Mutex(true, name, out isOwner);
                if (null != mutex)
                {
                    // アプリケーション多重起動判定(初回起動時のみtrue)
                    if (isOwner)
                    {
                        authorize = new ExecuteAuthorize(mutex);
                    }
                    else
                    {
                        mutex.Close();
                        mutex = null;
                    }
                }
            }
            catch (Exception)
            {
                // 何もしない
            }
            return authorize;
        }

        ~ExecuteAuthorize()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Setting the field to null makes later calls no-ops, so Dispose followed by the
            // finalizer closes the handle only once.
            if (null != mutex)
            {
                mutex.Close();
                mutex = null;
            }
        }

        #region private
        private IntPtr clientMutex = IntPtr.Zero;
        private ExecuteAuthorize(Mutex mutex)
        {
            this.mutex = mutex;
        }
        private Mutex mutex;
        #endregion
    }
}
