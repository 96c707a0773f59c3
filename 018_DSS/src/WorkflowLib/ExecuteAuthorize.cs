/*
 * Grants a process exclusive use of a named function, such as dictation, by holding a named mutex
 * until Dispose. GetAuthorize returns an instance only when the mutex is newly owned, and null
 * when another holder already has it or creation throws. In a remote session it first takes a
 * matching mutex on the client side through ClientControlWrapper, and releases it again whenever
 * the local step fails. Dispose releases the client mutex before the local one.
 */
using System;
using System.Threading;

using DSS.UtilityLib;
using DSS.FileOperationLib.Log;
using Mutex = DSS.UpdateManagerLibrary.Mutex;

namespace DSS.WorkflowLib
{
	/// <summary>
	/// 機能実行認証管理クラス。
	/// 例えば、ディクテーション機能は１つのPCで共有して同時にディクテーションは実行できないことに対応するのに使用する。
	/// </summary>
    sealed public class ExecuteAuthorize : IDisposable
	{
        public const string DictationName = "MINOZA-DICTATION";
        public const string TranscriptionName = "TRANSCRIPTION_MUTEX";
        public const string SCPClientName = "MinozaAdministrationCenterClient";

		Mutex mutex = null;

        /// <summary>
        /// 対象アプリケーション機能の実行権を取得。
        /// </summary>
        /// <param name="name">管理名</param>
        /// <returns>成功：実行認証管理クラスを、クライアント機の場合は失敗：null</returns>
        static public ExecuteAuthorize GetAuthorize(string name)
        {
            if (name == null)
            {
                return null;
            }

            ExecuteAuthorize authorize = null;
            IntPtr clientMutex = IntPtr.Zero;
            // Outside a local session the client-side mutex is taken first; a refusal there ends
            // the call with null before the local mutex is touched.
            if (RemoteSession.Session != RemoteMode.Local)
            {
                // リモートセッションの場合、クライアント側で実行制限Mutexを取得する
                if (ClientControlWrapper.Initialize())
                {
                    if (!ClientControlWrapper.GetMutex(name, out clientMutex))
                    {
                        // 取得失敗
                        Logging.Error("ExecuteAuthorize", "GetAuthorize", "クライアント側のMutex取得 失敗");
                        ClientControlWrapper.Terminate();
                        return null;
                    }
                }
                else
                {
                    // The failure is only logged, and the check continues with the local mutex
                    // alone, with no client mutex held.
                    Logging.Error("ExecuteAuthorize", "GetAuthorize", "ClientControlWrapper.Initialize() 失敗");
                }
            }

            try
            {
                bool own = false;
                // own reports whether this call became the owner; false means another holder
                // already has the name, so the handle is closed and null is returned.
                Mutex mutex = new Mutex(true, name, out own);

                if (mutex != null)
                {
                    if (own)
                    {
                        authorize = new ExecuteAuthorize(mutex, clientMutex);
                    }
                    else
                    {
                        // 既に起動してた
                        mutex.Close();
                        mutex = null;
                    }
                }
            }
            catch (Exception)
            {
            }
            
            // Covers both a name that was already held and an exception during creation, so the
            // client-side mutex is not left held.
            if (authorize == null && clientMutex != IntPtr.Zero)
            {
                // Mutex取得に失敗したので開放
                ClientControlWrapper.ReleaseMutex(clientMutex);
                ClientControlWrapper.Terminate();
            }

            return authorize;
        }

        /// <summary>
        /// アプリケーションの実行権を取得。
        /// </summary>
        /// <returns>成功：実行認証管理クラス、失敗：null</returns>
        static public ExecuteAuthorize GetAuthorize()
        {
            return GetAuthorize(DictationName);
        }

        /// <summary>クライアントで実行制限のため取得しているMutexへのポインタ</summary>
        IntPtr clientMutex = IntPtr.Zero;

        ExecuteAuthorize(Mutex mutex, IntPtr clientMutex)
        {
            this.mutex = mutex;
            this.clientMutex = clientMutex;
        }

        ~ExecuteAuthorize()
        {
            Dispose();
        }

        /// <summary>
        /// Releases the client mutex and terminates the wrapper first, then the local mutex. Each
        /// field is reset, so repeated calls, including the finalizer's, do nothing more.
        /// </summary>
        public void Dispose()
        {
            if (clientMutex != IntPtr.Zero)
            {
                ClientControlWrapper.ReleaseMutex(clientMutex);
                ClientControlWrapper.Terminate();
                clientMutex = IntPtr.Zero;
            }

            if (mutex != null)
            {
                // Let go before closing: Mono keeps a named mutex that a thread still owns after
                // its handles are closed, so it would stay held. Off the owning thread (the
                // finalizer) there is nothing to let go.
                try
                {
                    mutex.ReleaseMutex();
                }
                catch (ApplicationException)
                {
                }
                mutex.Close();
                mutex = null;
            }
        }
	}
}
