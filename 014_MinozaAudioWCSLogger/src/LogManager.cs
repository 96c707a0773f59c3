using System;
using System.Collections;

namespace Minoza.Audio.WCSLogger
{
	/// <summary>
	///  ロガー生成クラス
	/// </summary>
	public class LogManager
	{
		#region Field

		/// <summary>
		/// 各コンポーネントのハッシュテーブル
		/// </summary>
		private static Hashtable loggerHash = new Hashtable();

		/// <summary>
		/// ロガー終了状態
		/// </summary>
		private static bool releaseLogger = false;
		#endregion

		#region Method
		/// <summary>
		/// 
		/// 指定された名前でファイルに出力するロガーを生成する。
		/// すでにファイルロガーが作成されていたら、そちらを返す。
		/// 
		/// </summary>
		/// <param name="component">コンポーネントの区別</param>
		/// <returns>生成したロガー</returns>
		public static IDssLog GetFileLogger(ComponentType component)
		{
			return GetFileLogger(component, delegate { return new DssFileLoggerImpl(component); });
		}

		/// <summary>
		/// The DSS and SOLLATRA names create their loggers here too, with their own component
		/// types as keys, so that every logger of the process shares this cache and ReleaseLogger.
		/// </summary>
		internal static IDssLog GetFileLogger(object component, Func<DssFileLoggerImpl> create)
		{
			// After ReleaseLogger, each call returns a new DummyLogger that is not cached.
			if (releaseLogger == true)
			{
				return new DummyLogger();
			}
            
			if (loggerHash.ContainsKey(component))
			{
				return (IDssLog)loggerHash[component];
			}

			DssFileLoggerImpl logger = null;

			try
			{
				logger = create();
				logger.OutputHeader();
				logger.OutputInformation();

				loggerHash.Add(component, logger);
			}
			catch
			{
				DummyLogger dummy = new DummyLogger();
				loggerHash.Add(component, dummy);
				return dummy;
			}
            
			return logger;
		}

		/// <summary>
		/// 
		/// 指定された名前でファイルに出力するロガーを生成する。
		/// こちらはエラーレポート直後に呼ばれることを想定したオーバーロード。
		/// 
		/// </summary>
		/// <param name="component">コンポーネントの区別</param>
		/// <returns>生成したロガー</returns>
		public static IDssLog GetFileLogger(ComponentType component, ErrorReportInformation info)
		{
			if (releaseLogger == true)
			{
				return new DummyLogger();
			}

			DssFileLoggerImpl logger = null;

			try
			{
				// Report loggers are never cached; each call opens a new timestamped file that the
				// caller must dispose. A null info throws inside the try and yields a DummyLogger.
				logger = new DssFileLoggerImpl(component, info.CommandName);
				logger.OutputHeader();
				logger.OutputErrorReport(info);
				logger.OutputInformation();
			}
			catch
			{
				return new DummyLogger();
			}

			return logger;
		}

		/// <summary>
		/// 指定したコンポーネントでログ出力が行われているかどうかを取得する
		/// </summary>
		/// <param name="component">対象のプロセスのコンポーネントID</param>
		/// <returns></returns>
		public static bool IsEnableLogging(ComponentType component)
		{
			// Creates and caches the component logger if absent, which writes the header and
			// environment blocks.
			return GetFileLogger(component).IsEnableLogging;
		}

		/// <summary>
		/// 途中でロガーを切る場合。
		/// </summary>
		public static void ReleaseLogger()
		{
			// The flag is set before disposal, so any call from here on gets a dummy. Release
			// cannot be undone.
			releaseLogger = true;
			if (loggerHash != null)
			{
				foreach (IDisposable logger in loggerHash.Values)
				{
					logger.Dispose();
				}
				loggerHash.Clear();
			}
		}
		#endregion
	}
}
