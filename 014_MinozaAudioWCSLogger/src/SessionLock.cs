/*
 * Takes a named mutex in the constructor and releases it in Dispose, for use in a using block.
 * Failures to create or wait are ignored, so the block then runs without the lock; release
 * failures are ignored too.
 */
using System;
using System.Threading;

namespace Minoza.Audio.WCSLogger
{
	/// <summary>
	/// Summary description for SessionLock.
	/// </summary>
	internal class SessionLock : IDisposable
	{
		#region Field
		private Mutex MutexObj;
		private string DssFileLoggerImplMutexName = "Oly_WCS_DssFileLoggerImpl_MutexName";
		#endregion

		#region Method

		/// <summary>
		/// 初期化.
		/// </summary>
		public SessionLock()
		{
			/// Mutex取得失敗時は無視する. 
			try
			{
				MutexObj = new Mutex(false, this.DssFileLoggerImplMutexName);
				MutexObj.WaitOne();
			}
			catch {} 
		}

		/// <summary>
		/// 終了処理.
		/// </summary>
		public void Dispose()
		{
			try
			{
				MutexObj.ReleaseMutex();
				MutexObj.Close();
			}
			catch {}
		}

		#endregion
	}
}
