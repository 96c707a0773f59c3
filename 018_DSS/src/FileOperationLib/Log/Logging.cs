using System;
using System.Diagnostics;
using System.Reflection;
using DSS.DSSLogger;
using DSS.FileOperationLib.FolderAttributes;
using DSS.UtilityLib;

namespace DSS.FileOperationLib.Log {
	/// <summary>
	///  log class
	/// </summary>
	public class Logging {
		#region Attribute
		/// <summary>
		/// Created on the first call to Init and then kept for the life of the process, so every
		/// later call reuses the same logger. It is never reset to null, so it will not switch if
		/// the component type changes later.
		/// </summary>
		private static IDssLog dsslog;
		/// <summary>
		/// Written in place of a null string, path or argument, so a missing value shows up in the
		/// log instead of as an empty gap.
		/// </summary>
		internal const string msgNull = "(null)";
		internal const string msgTab = "\t";
		internal const string msgNoWorkitems = "No Workitems";
		internal const string msgGetSrcFolder = "Get source folder:";
		internal const string msgGetDestFolder = "Get dest folder:";
		internal const string msgGetFolder = "Get folder:";
		internal const string msgGetItem = "Get item:";	
		internal const string msgVirtualFolder = "Virtual Folder";	
		internal const string msgGetCfgFdFolderList = "GetCfgFdFolderList" ;
		internal const string msgRemoveCfgFdFolder = "RemoveCfgFdFolder";
		internal const string msgMyPCFolderRootIsNull = "myPCFolderRoot is null";
		#endregion

		#region Constractor
		/// <summary>
		///  Initializes a new instance of the <see cref="Logging"/> class.
		/// </summary>
		private Logging() {
		}
		#endregion

		#region Method
		#region Debug-Method
		/// <summary>
		///  Log debug message.
		///  usage:Logging.Debug(MethodBase.GetCurrentMethod(), "Debug message");
		///  category = MethodBase.GetCurrentMethod().DeclaringType.FullName
		/// </summary>
		/// <param name="method">target method</param>
		/// <param name="message">Message string for log</param>
		public static void Debug(MethodBase method, string message) {
			// A null method, or one with no declaring type, throws here before anything is logged.
			// Only the short type name is used, not the full name the summary mentions.
			Debug(method.DeclaringType.Name, method.Name, message);
		}

		/// <summary>
		///  Log debug messages.
		///  usage:Logging.Debug(MethodBase.GetcurrentMethod(),"format string",args);
		///  category = MethodBase.GetCurrentMethod().DeclaringTypepe.FullName
		/// </summary>
		/// <param name="method">Target method.</param>
		/// <param name="message">message string to be formatted.</param>
		/// <param name="exception">The <see cref="Exception"/> to log,including its stack trace.</param>
		public static void Debug(MethodBase method, string message, Exception exception) {
			Debug(method.DeclaringType.Name, method.Name, message, exception);
		}

		/// <summary>
		///  Log debug message.
		///  usage:Logging.Debug(MethodBase.GetCurrentMethod(),"format string",args);
		///  category = MethodBase.GetCurrentMethod().DeclaringType.FullName
		/// </summary>
		/// <param name="method">Target method</param>
		/// <param name="format">Format string</param>
		/// <param name="args">Parameter to format </param>
		public static void Debug(MethodBase method, string format, params object[] args) {
			Debug(method.DeclaringType.Name, method.Name, format, args);
		}

		/// <summary>
		///  Log debug message
		///  usage: Logging.Debug("Dictation_MDXXXXX","subroutine-name","Debug message")
		///  category=program-id
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="message">Message string for log</param>
		public static void Debug(string className, string methodName, string message) {
			// Init runs before every write, so the first log call from any component chooses its
			// logger. The null check after it skips the write if that lookup returns no logger.
			Init();
			if (dsslog != null) {
				dsslog.Debug(className, methodName, message);
			}
		}

		/// <summary>
		///  Log debug messages
		///  usage:Logging.Debug("Dictation_MDXXXXX","subroutine-name","format string","args");
		///  category=program-id
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="message">message string to be formatted</param>
		/// <param name="exception">The<see cref="Exception"/> to log,including its stack trace</param>
		public static void Debug(
			string className,
			string methodName,
			string message,
			Exception exception) {
			Init();
			if (dsslog != null) {
				dsslog.Debug(className, methodName, message, exception);
			}
		}

		/// <summary>
		/// Log debug message
		/// usage:LoggingDebug("Dictation_MDXXXXX,"Subroutine-name","format string",args);
		/// category=program-id
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="format">Format string</param>
		/// <param name="args">Parameter to format</param>
		public static void Debug(string className, string methodName, string format, params object[] args) {
			// The format and args are passed on unformatted. The logger does the formatting, so a
			// mismatch between placeholders and args is not caught here.
			Init();
			if (dsslog != null) {
				dsslog.Debug(className, methodName, format, args);
			}
		}
		#endregion Debug-Method

		#region Info-Method
		/// <summary>
		/// Log info message.
		/// </summary>
		/// <param name="method">Target method</param>
		/// <param name="message">Message string for log.</param>
		public static void Info(MethodBase method, string message) {
			Info(method.DeclaringType.Name, method.Name, message);
		}

		/// <summary>
		/// Log info message.
		/// </summary>
		/// <param name="method">Target method.</param>
		/// <param name="message">Message string for log.</param>
		/// <param name="exception">The <see cref="Exception"/> to log,including its stack trace.</param>
		public static void Info(MethodBase method, string message, Exception exception) {
			Info(method.DeclaringType.Name, method.Name, message, exception);
		}

		/// <summary>
		/// Log info message
		/// </summary>
		/// <param name="method">Target method</param>
		/// <param name="format">Format string</param>
		/// <param name="args">Parameter to format</param>
		public static void Info(MethodBase method, string format, params object[] args) {
			Info(method.DeclaringType.Name, method.Name, format, args);
		}

		/// <summary>
		/// Log info message
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="message">message string for log</param>
		public static void Info(string className, string methodName, string message) {
			Init();
			if (dsslog != null) {
				dsslog.Info(className, methodName, message);
			}
		}

		/// <summary>
		///  Log info message
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="message">Message string for log</param>
		/// <param name="exception">The <see cref="Exception"/> to log,including its stack trace</param>
		public static void Info(string className, string methodName, string message, Exception exception) {
			Init();
			if (dsslog != null) {
				dsslog.Info(className, methodName, message, exception);
			}
		}

		/// <summary>
		/// Log info messages
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="format">format string</param>
		/// <param name="args">parameter to format</param>
		public static void Info(string className, string methodName, string format, params object[] args) {
			Init();
			if (dsslog != null) {
				dsslog.Info(className, methodName, format, args);
			}
		}
		#endregion Info-Method

		#region War-Method
		/// <summary>
		/// Log warn message.
		/// </summary>
		/// <param name="method">Target method.</param>
		/// <param name="message">Message string for log.</param>
		public static void Warn(MethodBase method, string message) {
			Warn(method.DeclaringType.Name, method.Name, message);
		}

		/// <summary>
		/// Log warn message.
		/// </summary>
		/// <param name="method">Target method.</param>
		/// <param name="message">Message string for log.</param>
		/// <param name="exception">The <see cref="Exception"/> to log,including its stack trace.</param>
		public static void Warn(MethodBase method, string message, Exception exception) {
			Warn(method.DeclaringType.Name, method.Name, message, exception);
		}

		/// <summary>
		/// Log warn message.
		/// </summary>
		/// <param name="method">Target method.</param>
		/// <param name="format">Format string.</param>
		/// <param name="args">Parameter to format.</param>
		public static void Warn(MethodBase method, string format, params object[] args) {
			Warn(method.DeclaringType.Name, method.Name, format, args);
		}

		/// <summary>
		/// Log warn message.
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="message">message string for log.</param>
		public static void Warn(string className, string methodName, string message) {
			Init();
			if (dsslog != null) {
				dsslog.Warn(className, methodName, message);
			}
		}

		/// <summary>
		/// Log warn messages.
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="message">message string to be formatted.</param>
		/// <param name="exception">The <see cref="Exception"/> to log, including its stack trace.</param>
		public static void Warn(string className, string methodName, string message, Exception exception) {
			Init();
			if (dsslog != null) {
				dsslog.Warn(className, methodName, message, exception);
			}
		}	

		/// <summary>
		/// Log warn messages.
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="format">Format string.</param>
		/// <param name="args">Parameter to format.</param>
		public static void Warn(string className, string methodName, string format, params object[] args) {
			Init();
			if (dsslog != null) {
				dsslog.Warn(className, methodName, format, args);
			}
		}
		#endregion War-Method

		#region Error-Method
		/// <summary>
		/// Log error message.
		/// </summary>
		/// <param name="method">Target method.</param>
		/// <param name="message">Message string for log.</param>
		public static void Error(MethodBase method, string message) {
			Error(method.DeclaringType.Name, method.Name, message);
		}

		/// <summary>
		/// Log error messages.
		/// </summary>
		/// <param name="method">Target method.</param>
		/// <param name="message">Message string to be formatted.</param>
		/// <param name="exception">The <see cref="Exception"/> to log, including its stack trace.</param>
		public static void Error(MethodBase method, string message, Exception exception) {
			Error(method.DeclaringType.Name, method.Name, message, exception);
		}

		/// <summary>
		/// Log error message.
		/// </summary>
		/// <param name="method">Target method</param>
		/// <param name="format">Format string</param>
		/// <param name="args">Parameter to format</param>
        public static void Error(MethodBase method, string format, params object[] args) {
            Error(method.DeclaringType.Name, method.Name, format, args);
        }

		/// <summary>
		/// Log error message.
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="message">message string for log.</param>
		public static void Error(string className, string methodName, string message) {
			Init();
			if (dsslog != null) {
				dsslog.Error(className, methodName, message);
			}
		}

		/// <summary>
		/// Log error messages.
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="message">message string to be formatted.</param>
		/// <param name="exception">The <see cref="Exception"/> to log, including its stack trace.</param>
		public static void Error(string className, string methodName, string message, Exception exception) {
			Init();
			if (dsslog != null) {
				dsslog.Error(className, methodName, message, exception);
			}
		}

		/// <summary>
		/// Log error messages.
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="format">Format string.</param>
		/// <param name="args">Parameter to format.</param>
		public static void Error(string className, string methodName, string format, params object[] args) {
			Init();
			if (dsslog != null) {
				dsslog.Error(className, methodName, format, args);
			}
		}
		#endregion Error-Method

		#region Fatal-Method

		/// <summary>
		/// Log fatal message.
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="message">Message string for log.</param>
		public static void Fatal(string className, string methodName, string message) {
			Init();
			if (dsslog != null) {
				dsslog.Fatal(className, methodName, message);
			}
		}

		/// <summary>
		/// Log fatal messages.
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="message">message string to be formatted.</param>
		/// <param name="exception">The <see cref="Exception"/> to log, including its stack trace.</param>
		public static void Fatal(string className, string methodName, string message, Exception exception) {
			Init();
			if (dsslog != null) {
				dsslog.Fatal(className, methodName, message, exception);
			}
		}

		/// <summary>
		/// Log fatal messages.
		/// </summary>
		/// <param name="className">class name</param>
		/// <param name="methodName">method name</param>
		/// <param name="format">Format string.</param>
		/// <param name="args">Parameter to format.</param>
		public static void Fatal(string className, string methodName, string format, params object[] args) {
			Init();
			if (dsslog != null) {
				dsslog.Fatal(className, methodName, format, args);
			}
		}
		#endregion Fatal-Method
		#endregion

		#region TOOLS (LOG FUNCTION)
		/// <summary>
		/// Logs only when result is anything other than SUCCESS, so a call site can pass its result
		/// unchecked. Init is also skipped on success, so a successful call never creates the
		/// logger.
		/// </summary>
		internal static void FailedDebug(ResultCode result, string className, string methodName, string format, params object[] args) {
			if (result != ResultCode.SUCCESS) {
				Init();
				if (dsslog != null) {
					dsslog.Debug(className, methodName, format, args);
				}
			}
		}

		internal static void FailedInfo(ResultCode result, string className, string methodName, string format, params object[] args) {
			if (result != ResultCode.SUCCESS) {
				Init();
				if (dsslog != null) {
					dsslog.Info(className, methodName, format, args);
				}
			}
		}

		internal static void FailedWarn(ResultCode result, string className, string methodName, string format, params object[] args) {
			if (result != ResultCode.SUCCESS) {
				Init();
				if (dsslog != null) {
					dsslog.Warn(className, methodName, format, args);
				}
			}
		}

		internal static void FailedError(ResultCode result, string className, string methodName, string format, params object[] args) {
			if (result != ResultCode.SUCCESS) {
				Init();
				if (dsslog != null) {
					dsslog.Error(className, methodName, format, args);
				}
			}
		}

		internal static void FailedFatal(ResultCode result, string className, string methodName, string format, params object[] args) {
			if (result != ResultCode.SUCCESS) {
				Init();
				if (dsslog != null) {
					dsslog.Fatal(className, methodName, format, args);
				}
			}
		}

		/// <summary>
		/// Get instance..
		/// </summary>
		internal static IDssLog Instance {
			// Returns the same logger the Debug, Info, Warn, Error and Fatal methods use. It can
			// still be null if the lookup returned none, so callers must check before using it.
			get {
				Init();
				return dsslog;
			}
		}

		/// <summary>
		/// Convert string null -> "(null)"
		/// </summary>
		/// <param name="str">input string</param>
		/// <returns>If null, "(null)" otherwise source string</returns>
		internal static string Str(string str) {
			if (str == null) {
				return msgNull;
			}
			return str;
		}

		/// <summary>
		/// Convert path null -> "(null)"
		/// </summary>
		/// <param name="path">input path</param>
		/// <returns>If null, "(null)" otherwise source path string</returns>
		internal static string Str(Path path) {
			// A Path whose PathIs is null is treated the same as a null Path. Both give "(null)".
			if (path == null || path.PathIs == null) {
				return msgNull;
			}
			return path.PathIs;
		}

		/// <summary>
		/// Make ("Args: " + arg "," + arg "," + arg)
		/// </summary>
		/// <param name="args">args</param>
		/// <returns>arg string</returns>
		internal static string Args(params object[] args) {
			// With null or no args the loop adds nothing and the result is just "Args: ". For
			// example, Args(1, null, "x") gives "Args: 1, (null), x".
			string argString = string.Empty;
			if (args != null) {
				for (int ii = 0; ii < args.Length; ++ii) {
					// The separator goes before every item except the first, so there is never a
					// trailing comma.
					if (argString.Length > 0) {
						argString += ", ";
					}
					if (args[ii] != null) {
						argString += args[ii].ToString();
					} else {
						argString += msgNull;
					}
				}
			}
			// The prefix is added after the loop, because the loop uses an empty string to tell
			// that it is on the first item.
			argString = argString.Insert(0, "Args: ");
			return argString;
		}

		/// <summary>
		/// Make (result + tab + "Args: " + arg "," + arg "," + arg)
		/// </summary>
		/// <param name="result">result</param>
		/// <param name="args">args</param>
		/// <returns>result args string</returns>
		internal static string ResArgs(object result, params object[] args) {
			string resultArgString = string.Empty;
			// A null result is left out rather than shown as "(null)", so the line starts with the
			// tab. For example, ResArgs(null, 5) gives "\tArgs: 5".
			if (result != null) {
				resultArgString += result.ToString();
			}
			resultArgString += msgTab;
			resultArgString += Args(args);
			return resultArgString;
		}

		/// <summary>
		/// Initialization
		/// </summary>
		private static void Init() {
			// The component type is looked up only once. Any type not listed falls back to the
			// Common logger, so a new component type will log there until a case is added for it.
			if (dsslog == null) {
				switch (AppEnvironment.GetComponentType()) {
					case UtilityLib.ComponentType.DictationModule:
						dsslog = LogManager.GetFileLogger(DSSLogger.ComponentType.DictationToolBar);
						break;
					case UtilityLib.ComponentType.TranscriptionModule:
						dsslog = LogManager.GetFileLogger(DSSLogger.ComponentType.Transcription);
						break;
					case UtilityLib.ComponentType.PlaybackControl:
						dsslog = LogManager.GetFileLogger(DSSLogger.ComponentType.PlayerControl);
						break;
					case UtilityLib.ComponentType.Notification:
						dsslog = LogManager.GetFileLogger(DSSLogger.ComponentType.Notification);
						break;
					default:
						dsslog = LogManager.GetFileLogger(DSSLogger.ComponentType.Common);
						break;
				}
			}
		}
		#endregion
	}
}
