/*
 * Decides whether the file downloader may start, treating named mutexes as markers of running
 * programs. Activate first tries to create and own the OAC client mutex; if that fails, startup is
 * refused and the out flag is set. In standalone mode it then probes the dictation and
 * transcription mutexes, creating and closing each at once only to test whether it already exists.
 * The OAC mutex is kept in oacMutex for the object's lifetime and released by Dispose or the
 * finalizer.
 */
using System;
using System.Reflection;
using System.Threading;
using Mutex = DSS.UpdateManagerLibrary.Mutex;

namespace DSS.App.FileDownloader
{
	/// <summary>重複起動防止用クラス.</summary>
	public class Activator : IDisposable
	{
		#region 定数

		/// <summary>OACClient用Mutex名称.</summary>
		private const string OACClientMutexName = "MinozaAdministrationCenterClient";
		/// <summary>DictationModule用Mutex名称.</summary>
		private const string DictationModuleMutexName = "MINOZA-DICTATION";
		/// <summary>TranscriptionModule用Mutex名称.</summary>
		private const string TranscriptionModuleMutexName = "TRANSCRIPTION_MUTEX";

		#endregion

		#region 変数

		/// <summary>OAC用Mutex.</summary>
		private Mutex oacMutex;

		#endregion

		#region プロパティ

		/// <summary>動作モード.</summary>
		public InstallMode CurrentMode { get; set; }

		#endregion

		#region コンストラクタ

		/// <summary>コンストラクタ.</summary>
		public Activator()
		{
			// デフォルトはスタンドアローンとする.
			CurrentMode = InstallMode.Standalone;
		} // Activator()

		/// <summary>コンストラクタ.</summary>
		/// <param name="mode">動作モード</param>
		public Activator(InstallMode mode)
			: this()
		{
			// Runs after the parameterless constructor, so the Standalone default is overwritten
			// by the given mode.
			CurrentMode = mode;
		} // Activator()

		#endregion

		#region パブリック・メソッド

		/// <summary>起動が可能がどうか、チェックする.</summary>
		/// <param name="isActiveFileDownloader">　FileDownloaderが起動中化どうか、預かる変数</param>
		/// <returns>起動可能状態ならば、true。
		/// 既に起動している場合or、アンインストール操作中ならば、false。</returns>
		public bool Activate(out bool isActiveFileDownloader)
		{
			// Assigned before any check because an out parameter must be set on every return path;
			// only the OAC-mutex case reports true.
			isActiveFileDownloader = false;

			// 既に起動しているならば、falseを返す.
			if (this.IsActiveOtherProcess())
			{
				isActiveFileDownloader = true;
				return (false);
			}

			// In Enterprise mode the dictation and transcription checks are skipped, so only the
			// OAC mutex decides.
			if (InstallMode.Standalone == CurrentMode)
			{
				if (this.IsActiveDictationModule())
				{
					// Releases the OAC mutex acquired just above, so a refused instance does not
					// go on holding it.
					this.Dispose();
					return (false);
				}
				else if (this.IsActiveTranscriptionModule())
				{
					this.Dispose();
					return (false);
				}
			}

			return (true);
		} // Activate()

		#endregion

		#region プライベート・メソッド

		/// <summary>Mutexを新規作成して取得する.</summary>
		/// <param name="mutexName">mutex名称</param>
		/// <returns>新規作成して取得できたならば、そのMutex。
		/// 既に存在する（起動されている状態）か作成に失敗したならば、null。</returns>
		private Mutex GetActivateMutex(string mutexName)
		{
			try
			{
				if (null == mutexName)
				{
					return null;
				}

				// Mutex作成が失敗した場合は、起動不可.
				bool isCreated = false;
				// Asks for initial ownership; the check below treats isCreated false as the name
				// already existing.
				Mutex mutex = new Mutex(true, mutexName, out isCreated);
				if (null == mutex)
				{
					return null;
				}

				// Mutexがすでに取得されており新規作成に失敗した場合は、起動不可.
				if (false == isCreated)
				{
					// The handle to the existing mutex is closed and null returned, so callers
					// read null as already running; an exception also yields null and therefore
					// also counts as running.
					mutex.Close();
					mutex = null;
				}

				return (mutex);
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				return null;
			}
		} // GetActivateMutex()

		/// <summary>他のプロセスの起動状態を判定する.</summary>
		/// <returns>他のプロセスが起動中ならば、true。
		/// 他のプロセスが起動していなければ、false。</returns>
		private bool IsActiveOtherProcess()
		{
			// If this object already owns the OAC mutex, no other process is reported, so a second
			// Activate call does not mistake its own mutex for another instance.
			if (null != oacMutex)
			{
				return (false);
			}

			// Kept in the field and not closed, so holding it marks this process as running until
			// Dispose.
			this.oacMutex = this.GetActivateMutex(OACClientMutexName);
			if (null == this.oacMutex)
			{
				return (true);
			}

			return (false);
		} // IsActiveOtherProcess()

		/// <summary>DictationModuleの起動状態を判定する.</summary>
		/// <returns>DictationModuleが起動中ならば、true。
		/// DictationModuleが起動していなければ、false。</returns>
		private bool IsActiveDictationModule()
		{
			return(this.IsActiveMutex(DictationModuleMutexName));
		} // IsActiveDictationModule()

		/// <summary>TranscriptionModuleの起動状態を判定する.</summary>
		/// <returns>TranscriptionModuleが起動中ならば、true。
		/// TranscriptionModuleが起動していなければ、false。</returns>
		private bool IsActiveTranscriptionModule()
		{
			return (this.IsActiveMutex(TranscriptionModuleMutexName));
		} // IsActiveTranscriptionModule()

		/// <summary>各モジュールの起動を確認する</summary>
		/// <param name="mutexName">Mutex名称</param>
		/// <returns>起動している場合、true
		/// 起動していない場合、false</returns>
		private bool IsActiveMutex(string mutexName)
		{
			// Null means the mutex exists or could not be created, and either case counts as
			// active.
			Mutex mutex = this.GetActivateMutex(mutexName);
			if (null == mutex)
			{
				return (true);
			}
			else
			{
				// The probe mutex is closed at once so the check itself does not mark that module
				// as running.
				mutex.Close();
				return (false);
			}
		}
		#endregion

		#region デストラクタ

		/// <summary>デストラクタ.</summary>
		~Activator()
		{
			this.Dispose();
		} // ~Activator()

		#endregion

		#region IDisposable メンバ

		/// <summary>Mutex 解放.</summary>
		public void Dispose()
		{
			// Clearing the field makes repeated calls harmless, e.g. Dispose from Activate
			// followed later by the finalizer.
			if (null != oacMutex)
			{
				this.oacMutex.Close();
				this.oacMutex = null;
			}
		} // Dispose()

		#endregion

		/// <summary>アクティベート_動作モード</summary>
		public enum InstallMode
		{
			/// <summary>スタンドアローン</summary>
			Standalone = 0,
			/// <summary>エンタープライズ</summary>
			Enterprise = 1,
		}
	}
}
