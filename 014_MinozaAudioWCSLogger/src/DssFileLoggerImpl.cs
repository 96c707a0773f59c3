/*
 * Writes leveled log lines for one component to a single file through a FileWriter opened in the
 * constructor. Settings come from DssLoggerSetting. When logging is disabled no writer is opened,
 * and every output method checks EnableLogging first, so nothing touches the null writer. With a
 * command name, the constructor opens a new error-report file instead of the shared log.
 * LogManager calls OutputHeader, then OutputErrorReport for error reports, then OutputInformation
 * before handing the logger out; after that only the level methods run, and each funnels into
 * WriteMessage.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Minoza.Audio.WCSLogger.Util;
using Minoza.Audio.WCSLogger.Diagnosis;

namespace Minoza.Audio.WCSLogger
{
	/// <summary>
	/// Summary description for DssLog.
	/// </summary>
	internal class DssFileLoggerImpl : IDssLog
	{
		#region Field
		/// <summary>
		/// Both are set by the constructor; FileWriter stays null whenever Setting.EnableLogging is
		/// false.
		/// </summary>
		protected DssLoggerSetting Setting = null;
		protected FileWriter FileWriter = null;

		/// <summary>
		/// Guards only the level writes in WriteMessage. The header and report methods write
		/// without it, during creation and before LogManager shares the logger.
		/// </summary>
		private object lockObj = new object();

		/// <summary>
		/// Selects the header text, install version and diagnosis module list; any value other than
		/// WirelessCommunicationService is treated as the Downloader.
		/// </summary>
		protected ComponentType Component;

		/// <summary>
		/// logHeader1 is the title for WirelessCommunicationService, logHeader2 the title for every
		/// other component, and logHeader3 prefixes the version.
		/// </summary>
		private string logSeparator = "################################################################################";
		private string logHeader1 = "#Software: Wireless Communication Service";
		private string logHeader2 = "#Software: Wireless Downloader";
		private string logHeader3 = "#Version : ";
		#endregion
		#region Constructor
		/// <summary>
		/// 指定された名前でオブジェクトを初期化します。
		/// </summary>
		internal DssFileLoggerImpl(ComponentType component, string command = null)
			: this(component, new DssLoggerSetting(component), command)
		{
		}

		/// <summary>
		/// The settings are handed in: the DSS and SOLLATRA names read theirs from another key.
		/// </summary>
		internal DssFileLoggerImpl(ComponentType component, DssLoggerSetting setting, string command = null)
		{
			this.Component = component;

			Setting = setting;
			// Disabled logging leaves FileWriter null. The constructor still succeeds, and each
			// later method's EnableLogging check skips output.
			if (Setting.EnableLogging)
			{
				// Errorレポートでない場合
				if (string.IsNullOrEmpty(command))
				{
					// Normal logger: writes to the settings' output file, starting with a
					// separator line.
					this.FileWriter = new FileWriter(Setting.OutputFileName);
					this.FileWriter.WriteLine(logSeparator);
					return;
				}

				// Error reports go to an ErrorReport folder beside the normal log. For example,
				// with OutputFileName ...\Log\App.log and command Send, the file is
				// ...\Log\ErrorReport\<yyyyMMdd_HHmmssfff>_Send.log.
				string errFileName = Path.Combine(Path.GetDirectoryName(Setting.OutputFileName), "ErrorReport", GetErrorReportFileName(command));

				// The named mutex is held across the existence check, the renaming and the opening
				// of the writer. Another process taking the same lock therefore cannot slip in
				// between them and pick the same file name.
				using (new SessionLock())
				{
					// Errorレポートを既に出力している時
					if (File.Exists(errFileName))
					{
						// ファイル名を未使用のファイル名に変更する
						errFileName = Utility.GetAvoidDuplicationFilePath(errFileName);
					}
					// The possibly renamed path is opened and gets the same opening separator as a
					// normal log.
					this.FileWriter = new FileWriter(errFileName);
					this.FileWriter.WriteLine(logSeparator);
				}
			}
		}

		// エラーレポートのファイル名を作成する
		private string GetErrorReportFileName(string command)
		{
			// Builds yyyyMMdd_HHmmssfff_command.log with each part zero-padded by its D format, so
			// month 3 becomes 03 and millisecond 7 becomes 007; the clock is read once per field.
			return string.Format("{0}{1}{2}_{3}{4}{5}{6}_{7}.log",
				DateTime.Now.Year.ToString("D4"),
				DateTime.Now.Month.ToString("D2"),
				DateTime.Now.Day.ToString("D2"),
				DateTime.Now.Hour.ToString("D2"),
				DateTime.Now.Minute.ToString("D2"),
				DateTime.Now.Second.ToString("D2"),
				DateTime.Now.Millisecond.ToString("D3"),
				command);
		}

		#endregion
		#region Method

		#region Internal Method
		/// <summary>
		/// ヘッダー情報を出力する。
		/// </summary>
		internal virtual void OutputHeader()
		{
			// Writes the product title, then "#Version : " followed by the registry install
			// version, a space and the patch string, then a separator.
			if (Setting.EnableLogging)
			{
				string header = "";
				if (this.Component == ComponentType.WirelessCommunicationService)
				{
					header = this.logHeader1;
				}
				else
				{
					header = this.logHeader2;
				}

				string ver = DSSDiagnosis.GetInstallVersion(this.Component);
				PatchInformation patch = new PatchInformation(this.Component);
				int patchRevision = 0;
				string patchStr = patch.GetPatchInformationString(out patchRevision);

				this.FileWriter.WriteLine(header);
				this.FileWriter.WriteLine(this.logHeader3 + ver + " " + patchStr);
				this.FileWriter.WriteLine(this.logSeparator);
			}
		}

		/// <summary>
		/// エラーレポート情報を出力する。
		/// </summary>
		internal void OutputErrorReport(ErrorReportInformation info)
		{
			// Writes the error section and the request section, each followed by a blank line.
			// CommandName appears twice, as Function and as Method, and Countermeasure is written
			// only when it is non-empty.
			if (Setting.EnableLogging)
			{
				this.FileWriter.WriteLine("===== Error Report =====");
				// 機能
				this.FileWriter.WriteLine("    Function : " + info.CommandName);
				// 原因
				this.FileWriter.WriteLine("    Cause of problem : " + info.Message + " " + info.Remarks);
				if (!string.IsNullOrEmpty(info.Countermeasure))
				{
					this.FileWriter.WriteLine("    Countermeasure : " + info.Countermeasure);
				}
				this.FileWriter.WriteLine("");
				this.FileWriter.WriteLine("===== Request Information =====");
				// olywcsrpcコマンド名
				this.FileWriter.WriteLine("    olywcsrpc : " + info.Olywcsrpc);
				// 機種名
				this.FileWriter.WriteLine("    Model Name : " + info.ModelName);
				// シリアルNo
				this.FileWriter.WriteLine("    Serial No : " + info.SerialNo);
				// RPCマネージャのメソッド名
				this.FileWriter.WriteLine("    Method : " + info.CommandName);
				// リクエストID
				this.FileWriter.WriteLine("    Request ID : " + info.Id);
				this.FileWriter.WriteLine("");
			}
		}

		/// <summary>
		/// 環境情報を出力する。
		/// </summary>
		internal virtual void OutputInformation()
		{
			// Appends the environment report and closes it with a separator. Diagnosis swallows
			// its own failures, so the separator is still written.
			if (Setting.EnableLogging)
			{
				DSSDiagnosis.Diagnosis(this.Component, this.FileWriter);
				this.FileWriter.WriteLine(logSeparator);
			}
		}

		#endregion

		#region Implementation of IDssLog
		/// <summary>
		/// Log出力を強制的に終了させるのに使用する.
		/// </summary>
		public void Dispose()
		{
			// Disposes the settings, which dispose their registry reader, and then the writer. The
			// null checks allow Dispose on a logger whose writer was never opened.
			if(Setting != null) { Setting.Dispose(); }
			if (FileWriter != null) { FileWriter.Dispose(); }
		}

		#region Debug
		/// <summary>
		/// 指定されるメッセージでDEBUGを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		public virtual void Debug(string className, string methodName, string message)
		{
			// Debug output needs both the debug flag, fixed when the settings were built, and
			// logging enabled.
			if (Setting.IsDebugEnabled && Setting.EnableLogging)
			{
				WriteMessage("DEBUG", className, methodName, message);
			}
		}
		/// <summary>
		/// DEBUGを出力します。
		/// </summary>
		/// <param name="format">
		/// フォーマット化された文字列
		/// </param>
		public virtual void Debug(string className, string methodName, string format, params object[] args)
		{
			if (Setting.IsDebugEnabled && Setting.EnableLogging)
			{
				WriteMessage("DEBUG", className, methodName, format, args);
			}
		}
		/// <summary>
		/// 指定されるメッセージでDEBUGを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		/// <param name="exception">例外</param>
		public virtual void Debug(string className, string methodName, string message, Exception exception)
		{
			if (Setting.IsDebugEnabled && Setting.EnableLogging)
			{
				WriteMessage("DEBUG", className, methodName, message, exception);
			}
		}
		#endregion

		#region Info
		/// <summary>
		/// 指定されるメッセージでINFOを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		public virtual void Info(MethodBase method, string message)
		{
			// The MethodBase overloads log the declaring type's short Name, not its full name,
			// with the method name, then call the string overload so the same level checks apply.
			Info(method.DeclaringType.Name, method.Name, message);
		}

		/// <summary>
		/// INFOを出力します。
		/// </summary>
		/// <param name="format">
		/// フォーマット化された文字列
		/// </param>
		public virtual void Info(MethodBase method, string format, params object[] args)
		{
			Info(method.DeclaringType.Name, method.Name, format, args);
		}

		/// <summary>
		/// 指定されるメッセージでINFOを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		/// <param name="exception">例外</param>
		public virtual void Info(MethodBase method, string message, Exception exception)
		{
			Info(method.DeclaringType.Name, method.Name, message, exception);
		}

		/// <summary>
		/// 指定されるメッセージでINFOを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		public virtual void Info(string className, string methodName, string message)
		{
			// Same gate as the other levels: EnableLogging plus this level's flag from
			// DssLoggerSetting.
			if (Setting.EnableLogging && Setting.IsInfoEnabled)
			{
				WriteMessage("INFO", className, methodName, message);
			}
		}

		/// <summary>
		/// INFOを出力します。
		/// </summary>
		/// <param name="format">
		/// フォーマット化された文字列
		/// </param>
		public virtual void Info(string className, string methodName, string format, params object[] args)
		{
			if (Setting.EnableLogging && Setting.IsInfoEnabled)
			{
				WriteMessage("INFO", className, methodName, format, args);
			}
		}

		/// <summary>
		/// 指定されるメッセージでINFOを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		/// <param name="exception">例外</param>
		public virtual void Info(string className, string methodName, string message, Exception exception)
		{
			if (Setting.EnableLogging && Setting.IsInfoEnabled)
			{
				WriteMessage("INFO", className, methodName, message, exception);
			}
		}
		#endregion

		#region Warn
		/// <summary>
		/// 指定されるメッセージでWARNを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		public virtual void Warn(MethodBase method, string message)
		{
			Warn(method.DeclaringType.Name, method.Name, message);
		}

		/// <summary>
		/// WARNを出力します。
		/// </summary>
		/// <param name="format">
		/// フォーマット化された文字列
		/// </param>
		public virtual void Warn(MethodBase method, string format, params object[] args)
		{
			Warn(method.DeclaringType.Name, method.Name, format, args);
		}

		/// <summary>
		/// 指定されるメッセージでWARNを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		/// <param name="exception">例外</param>
		public virtual void Warn(MethodBase method, string message, Exception ex)
		{
			Warn(method.DeclaringType.Name, method.Name, message, ex);
		}

		/// <summary>
		/// 指定されるメッセージでWARNを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		public virtual void Warn(string className, string methodName, string message)
		{
			// WARN is written when the configured level is not greater than LevelWarn in enum
			// order.
			if (Setting.EnableLogging && Setting.IsWarnEnabled)
			{
				WriteMessage("WARN", className, methodName, message);
			}
		}

		/// <summary>
		/// WARNを出力します。
		/// </summary>
		/// <param name="format">
		/// フォーマット化された文字列
		/// </param>
		public virtual void Warn(string className, string methodName, string format, params object[] args)
		{
			if (Setting.EnableLogging && Setting.IsWarnEnabled)
			{
				WriteMessage("WARN", className, methodName, format, args);
			}
		}

		/// <summary>
		/// 指定されるメッセージでWARNを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		/// <param name="exception">例外</param>
		public virtual void Warn(string className, string methodName, string message, Exception exception)
		{
			if (Setting.EnableLogging && Setting.IsWarnEnabled)
			{
				WriteMessage("WARN", className, methodName, message, exception);
			}
		}
		#endregion

		#region Error
		/// <summary>
		/// 指定されるメッセージでERRORを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		public virtual void Error(MethodBase method, string message)
		{
			Error(method.DeclaringType.Name, method.Name, message);
		}

		/// <summary>
		/// ERRORを出力します。
		/// </summary>
		/// <param name="format">
		/// フォーマット化された文字列
		/// </param>
		public virtual void Error(MethodBase method, string format, params object[] args)
		{
			Error(method.DeclaringType.Name, method.Name, format, args);
		}

		/// <summary>
		/// 指定されるメッセージでERRORを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		/// <param name="exception">例外</param>
		public virtual void Error(MethodBase method, string message, Exception exception)
		{
			Error(method.DeclaringType.Name, method.Name, message, exception);
		}

		/// <summary>
		/// 指定されるメッセージでERRORを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		public virtual void Error(string className, string methodName, string message)
		{
			if (Setting.EnableLogging && Setting.IsErrorEnabled)
			{
				WriteMessage("ERROR", className, methodName, message);
			}
		}

		/// <summary>
		/// ERRORを出力します。
		/// </summary>
		/// <param name="format">
		/// フォーマット化された文字列
		/// </param>
		public virtual void Error(string className, string methodName, string format, params object[] args)
		{
			if (Setting.EnableLogging && Setting.IsErrorEnabled)
			{
				WriteMessage("ERROR", className, methodName, format, args);
			}
		}

		/// <summary>
		/// 指定されるメッセージでERRORを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		/// <param name="exception">例外</param>
		public virtual void Error(string className, string methodName, string message, Exception exception)
		{
			if (Setting.EnableLogging && Setting.IsErrorEnabled)
			{
				WriteMessage("ERROR", className, methodName, message, exception);
			}
		}
		#endregion

		#region Fatal
		/// <summary>
		/// 指定されるメッセージでFATALを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		public virtual void Fatal(string className, string methodName, string message)
		{
			// Fatal has only string overloads; IsFatalEnabled is false only when the configured
			// level is greater than LevelFatal.
			if (Setting.EnableLogging && Setting.IsFatalEnabled)
			{
				WriteMessage("FATAL", className, methodName, message);
			}
		}

		/// <summary>
		/// FATALを出力します。
		/// </summary>
		/// <param name="format">
		/// フォーマット化された文字列
		/// </param>
		public virtual void Fatal(string className, string methodName, string format, params object[] args)
		{
			if (Setting.EnableLogging && Setting.IsFatalEnabled)
			{
				WriteMessage("FATAL", className, methodName, format, args);
			}
		}

		/// <summary>
		/// 指定されるメッセージでFATALを出力します。
		/// </summary>
		/// <param name="message">出力するメッセージ</param>
		/// <param name="exception">例外</param>
		public virtual void Fatal(string className, string methodName, string message, Exception exception)
		{
			if (Setting.EnableLogging && Setting.IsFatalEnabled)
			{
				WriteMessage("FATAL", className, methodName, message, exception);
			}
		}
		#endregion
		#endregion
		#endregion

		#region Help Method
		/// <summary>
		/// The line, timestamp included, is formatted before taking the lock, so the lock covers
		/// only the write. Lines from concurrent threads can therefore land slightly out of
		/// timestamp order.
		/// </summary>
		private void WriteMessage(string level, string className, string methodName, string message)
		{
			string line = MessageFormatter.MessageFormat(level, className, methodName, message);
			lock (this.lockObj)
			{
				this.FileWriter.WriteLine(line);
			}
		}

		/// <summary>
		/// A format string that does not match its arguments throws here, before the lock is taken.
		/// </summary>
		private void WriteMessage(string level, string className, string methodName, string format, params object[] args)
		{
			string line = MessageFormatter.MessageFormat(level, className, methodName, format, args);
			lock (this.lockObj)
			{
				this.FileWriter.WriteLine(line);
			}
		}

		/// <summary>
		/// All lines of the message and its exception chain go out under one lock hold, so other
		/// threads' lines cannot interleave inside the block.
		/// </summary>
		private void WriteMessage(string level, string className, string methodName, string message, Exception exception)
		{
			ArrayList list = MessageFormatter.MessageFormat(level, className, methodName, message, exception);
			lock (this.lockObj)
			{
				this.FileWriter.WriteLines(list);
			}
		}
		#endregion

		#region Property

		/// <summary>
		/// Reports the settings' enabled flag; LogManager.IsEnableLogging exposes it per component.
		/// </summary>
		public bool IsEnableLogging
		{
			get { return Setting.EnableLogging; }
		}
		#endregion
	}
}
